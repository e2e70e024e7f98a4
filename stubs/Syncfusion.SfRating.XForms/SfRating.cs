// Stand-in for Syncfusion.Xamarin.SfRating (not served here): a star rating whose Value binds
// two-way by default.
using Xamarin.Forms;

namespace Syncfusion.SfRating.XForms
{
    public enum Precision
    {
        Standard,
        Half,
        Exact
    }

    public class SfRatingSettings
    {
        public Color RatedFill { get; set; }
        public Color UnRatedFill { get; set; }
        public double RatedStrokeWidth { get; set; }
        public double UnRatedStrokeWidth { get; set; }
    }

    public class SfRating : View
    {
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(double), typeof(SfRating), 0d, BindingMode.TwoWay);

        public double Value
        {
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        /// <summary>
        /// Plain properties here, so they cannot be bound as in the real control.
        /// </summary>
        public int ItemCount { get; set; } = 5;
        public Precision Precision { get; set; }
        public SfRatingSettings RatingSettings { get; set; }
    }
}
