/*
 * Adds a bindable IsError flag to Entry, false by default; ExtendedEntryBehavior colors
 * placeholder and text from it and clears it once text is entered.
 */
using Zenmelio.Localization;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Zenmelio.Views.Controls
{
    public class ExtendedEntry : Entry
    {

        //user defined assignment indicator for error
        public static readonly BindableProperty IsErrorProperty =
            BindableProperty.Create(nameof(IsError),
                                    typeof(bool),
                                    typeof(ExtendedEntry),
                                    false);

        /// <summary>
        /// Setting this raises PropertyChanged, which triggers the behavior's recoloring.
        /// </summary>
        public bool IsError
        {
            get { return (bool)GetValue(IsErrorProperty); }
            set { SetValue(IsErrorProperty, value); }
        }

    }
}
