/*
 * Builds its own two-row grid in code: the tappable button fills the top row, the caption sits in
 * the auto-sized row below, and the attention image is pinned to the button's top-right corner in
 * the same cell. ButtonText becomes the button's text and HasNotification becomes the image's
 * visibility. Both are applied in an Update override that runs the base mapping first.
 */
using Xamarin.Forms;
using Zenmelio.Helpers;

namespace Zenmelio.Views.Controls
{
    /// <summary>
    /// One of the member dashboard's three buttons: a count (ButtonText) above its caption
    /// (LabelText), with an attention mark while HasNotification is set.
    /// </summary>
    public class MainDashboardButton : BaseDashboardButton
    {
        public static readonly BindableProperty ButtonTextProperty =
            BindableProperty.Create(nameof(ButtonText), typeof(string), typeof(MainDashboardButton), propertyChanged: (b, o, n) => ((MainDashboardButton)b).Update());

        public static readonly BindableProperty HasNotificationProperty =
            BindableProperty.Create(nameof(HasNotification), typeof(bool), typeof(MainDashboardButton), propertyChanged: (b, o, n) => ((MainDashboardButton)b).Update());

        public string ButtonText
        {
            get => (string)GetValue(ButtonTextProperty);
            set => SetValue(ButtonTextProperty, value);
        }

        public bool HasNotification
        {
            get => (bool)GetValue(HasNotificationProperty);
            set => SetValue(HasNotificationProperty, value);
        }

        public MainDashboardButton()
        {
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            // Children.Add with no row or column places a view in row 0, column 0; the image added
            // below shares this cell and draws over the button because it comes later in Children.
            Children.Add(new Button { BackgroundColor = Color.White, TextColor = Color.Black, CornerRadius = 12, FontFamily = ViewHelper.FONT_BOLD });
            Children.Add(new Label { TextColor = Color.White, HorizontalTextAlignment = TextAlignment.Center, FontFamily = ViewHelper.FONT_BOLD }, 0, 1);
            Children.Add(new Image { HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Start, Margin = 6 });
            // The file name converts implicitly to an ImageSource, and setting Icon triggers
            // Update, which hands this source to the image.
            Icon = "attention_icon.png";
        }

        /// <summary>
        /// Each child added in the constructor already runs this override, so the image is hidden
        /// from the moment it is added, since HasNotification defaults to false.
        /// </summary>
        protected override void Update()
        {
            base.Update();
            foreach (var child in Children)
            {
                if (child is Button button)
                    button.Text = ButtonText;
                else if (child is Image image)
                    image.IsVisible = HasNotification;
            }
        }
    }
}
