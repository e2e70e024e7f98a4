/*
 * A header bar built on a Grid, with a title label and left and right icon buttons defined in
 * XAML. Five bindable properties drive these children: each property's change callback copies the
 * new value straight onto the matching child. Setting an icon character also makes that button
 * visible. InitializeComponent must run before any callback so that the named children exist.
 */
using System.Windows.Input;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Talrira.XForms.Helpers;

using Talrira.XForms.Controls;
using Zenmelio.Helpers;

namespace Zenmelio.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PageHeader : Grid
    {
        /// <summary>
        /// The default is an empty string, and the change callback only runs when the value differs
        /// from the current one. Until Title is set to something else, titleLabel keeps its XAML
        /// text.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create("Title", typeof(string), typeof(PageHeader), string.Empty, BindingMode.TwoWay, null,
                (b, o, n) => (b as PageHeader).OnTitleChanged((string)n));

        /// <summary>
        /// The default is null, and the cast in the callback passes null through unchanged.
        /// </summary>
        public static readonly BindableProperty LeftButtonIconCharProperty =
            BindableProperty.Create("LeftButtonIconChar", typeof(string), typeof(PageHeader), null, BindingMode.TwoWay, null,
                (b, o, n) => (b as PageHeader).OnLeftButtonIconCharChanged((string)n));

        public static readonly BindableProperty RightButtonIconCharProperty =
            BindableProperty.Create("RightButtonIconChar", typeof(string), typeof(PageHeader), null, BindingMode.TwoWay, null,
                (b, o, n) => (b as PageHeader).OnRightButtonIconCharChanged((string)n));

        public static readonly BindableProperty LeftButtonCommandProperty =
            BindableProperty.Create("LeftButtonCommand", typeof(ICommand), typeof(PageHeader), null, BindingMode.TwoWay, null,
                (b, o, n) => (b as PageHeader).OnLeftButtonCommandChanged((ICommand)n));

        public static readonly BindableProperty RightButtonCommandProperty =
            BindableProperty.Create("RightButtonCommand", typeof(ICommand), typeof(PageHeader), null, BindingMode.TwoWay, null,
                (b, o, n) => (b as PageHeader).OnRightButtonCommandChanged((ICommand)n));
                
        public PageHeader()
        {
            InitializeComponent();
        }
        void OnTitleChanged(string newValue)
        {
            titleLabel.Text = newValue;
        }

        void OnLeftButtonIconCharChanged(string newValue)
        {
            leftButton.IconCharCode = newValue;
            // Every change, including one back to null, leaves the button visible, because this
            // method never hides it.
            leftButton.IsVisible = true;
        }

        void OnRightButtonIconCharChanged(string newValue)
        {
            rightButton.IconCharCode = newValue;
            rightButton.IsVisible = true;
        }

        void OnLeftButtonCommandChanged(ICommand newValue)
        {
            // The button holds the command object itself. Assigning a new command replaces the old
            // one, and null leaves the button with no command.
            leftButton.Command = newValue;
        }

        void OnRightButtonCommandChanged(ICommand newValue)
        {
            rightButton.Command = newValue;
        }

        /// <summary>
        /// These wrappers only forward to GetValue and SetValue. Bindings that set the properties
        /// directly still reach the callbacks above.
        /// </summary>
        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string LeftButtonIconChar
        {
            get => (string)GetValue(LeftButtonIconCharProperty);
            set => SetValue(LeftButtonIconCharProperty, value);
        }

        public string RightButtonIconChar
        {
            get => (string)GetValue(RightButtonIconCharProperty);
            set => SetValue(RightButtonIconCharProperty, value);
        }

        public ICommand LeftButtonCommand
        {
            get => (ICommand)GetValue(LeftButtonCommandProperty);
            set => SetValue(LeftButtonCommandProperty, value);
        }

        public ICommand RightButtonCommand
        {
            get => (ICommand)GetValue(RightButtonCommandProperty);
            set => SetValue(RightButtonCommandProperty, value);
        }
    }
}
