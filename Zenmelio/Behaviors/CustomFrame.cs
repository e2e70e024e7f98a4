using Xamarin.Forms;

namespace Zenmelio.Behaviors
{
    /// <summary>
    /// A frame with a radius per corner (Frame's own CornerRadius is one float); the Android
    /// renderer draws it.
    /// </summary>
    public class CustomFrame : Frame
    {
        public static new readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create("CornerRadius", typeof(CornerRadius), typeof(CustomFrame));

        public new CornerRadius CornerRadius
        {
            get => (CornerRadius)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }
    }
}
