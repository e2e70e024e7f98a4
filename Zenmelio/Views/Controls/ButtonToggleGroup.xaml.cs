/*
 * Shows two buttons as a two-way toggle, with the left button for "available" and the right for
 * "waiting list". SelectedIndex is the shared state: changing it disables the chosen button,
 * enables the other and slides the underline element under the choice. A click sets SelectedIndex
 * and then runs the optional ButtonCommand.
 */
using Zenmelio.Abstractions;
using Zenmelio.Helpers;
using Zenmelio.Localization;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Zenmelio.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ButtonToggleGroup : ContentView, ILocalizable
    {
        /// <summary>
        /// List order fixes each button's index, so leftButton is 0 and rightButton is 1. The list
        /// is null until the constructor fills it after InitializeComponent.
        /// </summary>
        readonly List<Button> buttons;

        public static readonly BindableProperty ButtonCommandProperty =
            BindableProperty.Create(
                nameof(ButtonCommand),
                typeof(ICommand),
                typeof(ButtonToggleGroup),
                propertyChanged: null);

        public ICommand ButtonCommand
        {
            get => (ICommand)GetValue(ButtonCommandProperty);
            set => SetValue(ButtonCommandProperty, value);
        }

        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(
                nameof(SelectedIndex),
                typeof(int),
                typeof(ButtonToggleGroup),
                defaultValue: 0,
                propertyChanged: (b, o, n) => (b as ButtonToggleGroup).SelectedIndexChanged());

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        void SelectedIndexChanged()
        {
            // Skips work while the list is still null, such as when XAML sets SelectedIndex during
            // InitializeComponent.
            if (buttons is null)
                return;

            for (int i = 0; i < buttons.Count; i++)
                buttons[i].IsEnabled = SelectedIndex != i;

            // Moves the underline one button width per index over 250 ms. For example, a width of
            // 150 and index 1 gives an offset of 150.
            line.TranslateTo(buttons[0].Width * SelectedIndex, 0, 250);
        }

        public ButtonToggleGroup()
        {
            InitializeComponent();

            buttons = new List<Button>() { leftButton, rightButton };

            ChangeLocale();

            // Applies the starting index to the button states and the underline position, because
            // the default value raises no change callback.
            SelectedIndexChanged();
        }

        void ButtonClicked(object sender, EventArgs e)
        {
            SelectedIndex = buttons.IndexOf(sender as Button);

            // Runs after SelectedIndex is updated, so a bound command already sees the new index.
            // It receives a null parameter.
            if (ButtonCommand != null && ButtonCommand.CanExecute(null))
                ButtonCommand.Execute(null);
        }

        public void ChangeLocale(Locale locale = null)
        {
            leftButton.Text = Strings.AVAILABLE.Upper;
            rightButton.Text = Strings.WAITING_LIST.Upper;
        }
    }
}
