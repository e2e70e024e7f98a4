using System.ComponentModel;
using Zenmelio.Droid.Renderers;
using Zenmelio.Localization;
using Zenmelio.Views.Controls;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;

//REFERÊNCIA: desabilitar o underline do EditText
[assembly: ExportRenderer(typeof(ExtendedDatePicker), typeof(ExtendedDatePickerRendererDroid))]
namespace Zenmelio.Droid.Renderers
{
    /// <summary>
    /// Extended date picker renderer droid.
    /// </summary>
    public class ExtendedDatePickerRendererDroid : DatePickerRenderer
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ExtendedDatePickerRendererDroid"/> class.
        /// </summary>
        /// <param name="context">Context.</param>
        public ExtendedDatePickerRendererDroid(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// When the element is responsible to hold a text.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The base handles the property first so the tint below wins over any styling it
            // applies.
            base.OnElementPropertyChanged(sender, e);

            if (Control == null)
            {
                return;
            }

            // The cast assumes this renderer is only attached to ExtendedDatePicker, as its export
            // registers it.
            var extendedDatePicker = (ExtendedDatePicker)Element;
            // Every property change reapplies the tint, so the underline turns red while IsError
            // is true and goes back to black once it is false.
            if (extendedDatePicker.IsError)
            {
                if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                {
                    // muda a cor da tint para vermelho
                    Control.BackgroundTintList = Android.Content.Res.ColorStateList.ValueOf(Color.Red);
                }
                else
                {
                    Control.Background.SetColorFilter(Color.Red, PorterDuff.Mode.SrcAtop);
                }
            }
            else
            {
                if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                {
                    // muda a cor da tint para preto
                    Control.BackgroundTintList = Android.Content.Res.ColorStateList.ValueOf(Color.Black);
                }
                else
                {
                    Control.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcAtop);
                }
            }
        }

        /// <summary>
        /// When the element changes.
        /// </summary>
        /// <param name="e">E.</param>
        protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
        {
            // The base creates the native control; the placeholder text and colors are set on it
            // afterwards.
            base.OnElementChanged(e);

            // The label text is written into the control itself, so the field shows the birth date
            // caption until a date replaces it.
            if (Control != null)
            {
                //display do label holder
                Control.Text = Strings.BIRTH_DATE._;
                //centraliza o placholder
                Control.Gravity = Android.Views.GravityFlags.CenterHorizontal;
                //muda a cor do hint
                Control.SetHintTextColor(Color.Black);

                // Same tint split as elsewhere: a tint list from API 21, a color filter below.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                {
                    // muda a cor da tint para preto
                    Control.BackgroundTintList = Android.Content.Res.ColorStateList.ValueOf(Color.Black);
                }
                else
                {
                    Control.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcAtop);
                }
            }
        }
    }
}
