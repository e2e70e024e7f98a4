using Zenmelio.Droid.Renderers;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

//REFERÊNCIA: desabilitar o underline do EditText
[assembly: ExportRenderer(typeof(TimePicker), typeof(TimePickerRendererDroid))]
namespace Zenmelio.Droid.Renderers
{
    /// <summary>
    /// Time picker renderer droid.
    /// </summary>
    public class TimePickerRendererDroid : TimePickerRenderer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TimePickerRendererDroid"/> class.
        /// </summary>
        /// <param name="context">Context.</param>
        public TimePickerRendererDroid(Context context) : base(context)
        {
        }

        /// <summary>
        /// When the element change.
        /// </summary>
        /// <param name="e">E.</param>
        protected override void OnElementChanged(ElementChangedEventArgs<TimePicker> e)
        {
            // Styling needs the native control the base creates.
            base.OnElementChanged(e);
            // Applies to every TimePicker, since the renderer is exported for the base TimePicker
            // type.
            if (Control != null)
            {
                //centraliza o placholder
                Control.Gravity = Android.Views.GravityFlags.CenterHorizontal;
                //muda a cor do hint
                Control.SetHintTextColor(Helpers.ViewHelper.TEXT_LIGHT_COLOR.ToAndroid());
                // Tint list from API 21; older versions tint the background drawable.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                {
                    //muda de cor o underline
                    Control.BackgroundTintList = Android.Content.Res.ColorStateList.ValueOf(Android.Graphics.Color.White);
                }
                else
                {
                    Control.Background.SetColorFilter(Android.Graphics.Color.White, PorterDuff.Mode.SrcAtop);
                }
            }
        }
    }
}
