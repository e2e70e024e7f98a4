using System.ComponentModel;
using Zenmelio.Droid.Renderers;
using Zenmelio.Views.Controls;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;

//REFERÊNCIA: desabilitar o underline do EditText
[assembly: ExportRenderer(typeof(ExtendedPicker), typeof(ExtendedPickerRendererDroid))]
namespace Zenmelio.Droid.Renderers
{
    /// <summary>
    /// Extended picker renderer droid.
    /// </summary>
    public class ExtendedPickerRendererDroid : PickerRenderer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedPickerRendererDroid"/>
        /// class.
        /// </summary>
        /// <param name="context">Context.</param>
        public ExtendedPickerRendererDroid(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// When the control is responsible to hold a text.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The base applies its own updates first; the error tint is applied after it.
            base.OnElementPropertyChanged(sender, e);

            if (Control == null)
            {
                return;
            }

            // The cast assumes only ExtendedPicker uses this renderer, as its export registers it.
            var extendedPicker = (ExtendedPicker)Element;
            // A red underline while IsError is true, black otherwise, rechecked on every property
            // change.
            if (extendedPicker.IsError)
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
        /// When the control changes.
        /// </summary>
        /// <param name="e">E.</param>
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Picker> e)
        {
            // Styling needs the native control the base creates.
            base.OnElementChanged(e);

            // The hint is centred and black and the underline black from the start, before any
            // error state.
            if (Control != null)
            {
                //centraliza o placholder
                Control.Gravity = Android.Views.GravityFlags.CenterHorizontal;
                //muda a cor do hint
                Control.SetHintTextColor(Color.Black);

                // Tint list from API 21; older versions use a color filter.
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
