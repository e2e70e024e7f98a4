using System.ComponentModel;
using Zenmelio.Droid.Renderers;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;

//REFERÊNCIA: desabilitar o underline do EditText
[assembly: ExportRenderer(typeof(Picker), typeof(PickerRendererDroid))]
namespace Zenmelio.Droid.Renderers
{
    /// <summary>
    /// PickerRenderer droid.
    /// </summary>
    public class PickerRendererDroid : PickerRenderer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PickerRendererDroid"/> class.
        /// </summary>
        /// <param name="context">Context.</param>
        public PickerRendererDroid(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// When the element change.
        /// </summary>
        /// <param name="e">E.</param>
        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            // The base creates the native control, which is then centred and tinted white.
            base.OnElementChanged(e);

            if (Control != null)
            {
                //centraliza o placholder
                Control.Gravity = Android.Views.GravityFlags.CenterHorizontal;
                //muda a cor do hint
                Control.SetHintTextColor(Helpers.ViewHelper.TEXT_LIGHT_COLOR.ToAndroid());

                // Tint list from API 21; a SrcAtop filter keeps older versions white too.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                {
                    // muda a cor da tint para branco
                    Control.BackgroundTintList = Android.Content.Res.ColorStateList.ValueOf(Color.White);
                }
                else
                {
                    Control.Background.SetColorFilter(Color.White, PorterDuff.Mode.SrcAtop);
                }
            }
        }

        /// <summary>
        ///when the element change.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (Control != null)
            {
                // The hint uses the light text color once an item is selected and white while
                // nothing is chosen.
                if (Element.SelectedItem != null)
                {
                    Control.SetHintTextColor(Helpers.ViewHelper.TEXT_LIGHT_COLOR.ToAndroid());
                }
                else
                {
                    Control.SetHintTextColor(Color.White);
                }
            }
        }
    }
}
