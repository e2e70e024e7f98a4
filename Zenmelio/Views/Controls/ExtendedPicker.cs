/*
 * Adds a bindable IsError flag to Picker, false by default; ExtendedPickerBehavior colors the
 * title from it.
 */
using Xamarin.Forms;

namespace Zenmelio.Views.Controls
{
    public class ExtendedPicker : Picker
    {
        //user defined assignment indicator for error
        public static readonly BindableProperty IsErrorProperty =
            BindableProperty.Create(nameof(IsError),
                                    typeof(bool),
                                    typeof(ExtendedPicker),
                                    false);

        /// <summary>
        /// Setting this raises PropertyChanged, the behavior's recolor trigger.
        /// </summary>
        public bool IsError
        {
            get { return (bool)GetValue(IsErrorProperty); }
            set { SetValue(IsErrorProperty, value); }
        }
    }
}
