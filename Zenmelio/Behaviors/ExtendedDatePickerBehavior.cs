/*
 * Ties one ExtendedDatePicker to its error state. Picking a date clears IsError, and every
 * property change on the picker repaints its text: red while IsError is set, black otherwise.
 */
using Zenmelio.Views.Controls;
using Xamarin.Forms;

namespace Zenmelio.Behaviors
{
    /// <summary>
    /// Marks an ExtendedDatePicker red while IsError is set and clears the error once a date is
    /// picked.
    /// </summary>
    public class ExtendedDatePickerBehavior : Behavior<ExtendedDatePicker>
    {
        ExtendedDatePicker control;

        protected override void OnAttachedTo(ExtendedDatePicker bindable)
        {
            bindable.DateSelected += HandleDateSelected;
            bindable.PropertyChanged += OnPropertyChanged;
            // This is kept for OnPropertyChanged. Detaching does not reset it, but no handler runs
            // afterwards because both events are unhooked.
            control = bindable;
        }

        void HandleDateSelected(object sender, DateChangedEventArgs e)
        {
            ((ExtendedDatePicker)sender).IsError = false;
        }

        protected override void OnDetachingFrom(ExtendedDatePicker bindable)
        {
            bindable.DateSelected -= HandleDateSelected;
            bindable.PropertyChanged -= OnPropertyChanged;
        }

        void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (control != null)
            {
                control.TextColor = control.IsError ? Color.Red : Color.Black;
            }
        }
    }
}
