using Zenmelio.Droid.Renderers;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

//REFERÊNCIA: desabilitar o underline do EditText
[assembly: ExportRenderer(typeof(DatePicker), typeof(DatePickerRendererDroid))]
namespace Zenmelio.Droid.Renderers
{
    /// <summary>
    /// Date picker renderer droid.
    /// </summary>
    public class DatePickerRendererDroid : DatePickerRenderer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DatePickerRendererDroid"/> class.
        /// </summary>
        /// <param name="context">Context.</param>
        public DatePickerRendererDroid(Context context) : base(context)
        {
        }

        /// <summary>
        ///When the elemente change.
        /// </summary>
        /// <param name="e">E.</param>
        protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
        {
            // Styling runs after the base call because the native control only exists once the
            // base has created it.
            base.OnElementChanged(e);
            // Control is null until the native view is created, so nothing is styled before then.
            if (Control != null)
            {
                //centraliza o placholder
                Control.Gravity = Android.Views.GravityFlags.CenterHorizontal;
                //muda a cor do hint
                Control.SetHintTextColor(Helpers.ViewHelper.TEXT_LIGHT_COLOR.ToAndroid());
                // BackgroundTintList exists from API 21; older versions tint the background
                // drawable with a color filter instead.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                {
                    //muda de cor o underline
                    Control.BackgroundTintList = Android.Content.Res.ColorStateList.ValueOf(Android.Graphics.Color.White);
                }
                else
                {
                    // Assumes the control has a background drawable; a null background would throw
                    // here.
                    Control.Background.SetColorFilter(Android.Graphics.Color.White, PorterDuff.Mode.SrcAtop);
                }
            }
        }
    }
}
