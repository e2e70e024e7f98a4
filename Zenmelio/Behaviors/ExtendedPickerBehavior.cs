/*
 * Attached to an ExtendedPicker, this behavior clears IsError once an item is selected. On any
 * property change it sets the title red while IsError is set and black otherwise, acting on the
 * picker stored at attach time.
 */
using System;
using Zenmelio.Views.Controls;
using Xamarin.Forms;

namespace Zenmelio.Behaviors
{
    public class ExtendedPickerBehavior : Behavior<ExtendedPicker>
    {
        ExtendedPicker control;

        protected override void OnAttachedTo(ExtendedPicker bindable)
        {
            bindable.SelectedIndexChanged += HandleSelectedIndexChanged;
            bindable.PropertyChanged += OnPropertyChanged;
            control = bindable;
        }

        /// <summary>
        /// SelectedItem is null when no index is selected, so resetting the selection to none
        /// leaves IsError unchanged.
        /// </summary>
        void HandleSelectedIndexChanged(object sender, EventArgs e)
        {
            //if the selection, remove the error marking
            if (control.SelectedItem != null)
            {
                ((ExtendedPicker)sender).IsError = false;
            }
        }

        protected override void OnDetachingFrom(ExtendedPicker bindable)
        {
            bindable.SelectedIndexChanged -= HandleSelectedIndexChanged;
            bindable.PropertyChanged -= OnPropertyChanged;
        }

        /// <summary>
        /// Fires for every property, IsError included, so the title color always follows the flag.
        /// </summary>
        void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (control != null)
            {
                if (control.IsError)
                {
                    control.TitleColor = Color.Red;
                }
                else
                {
                    control.TitleColor = Color.Black;
                }
            }
        }
    }
}
