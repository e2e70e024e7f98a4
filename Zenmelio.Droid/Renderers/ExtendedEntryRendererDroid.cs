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
[assembly: ExportRenderer(typeof(ExtendedEntry), typeof(ExtendedEntryRendererDroid))]
namespace Zenmelio.Droid.Renderers
{
    /// <summary>
    /// Extended entry renderer droid.
    /// </summary>
    public class ExtendedEntryRendererDroid : EntryRenderer
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ExtendedEntryRendererDroid"/> class.
        /// </summary>
        /// <param name="context">Context.</param>
        public ExtendedEntryRendererDroid(Context context)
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
            // The base runs first, and the tint is then recomputed from IsError on each property
            // change.
            base.OnElementPropertyChanged(sender, e);

            if (Control == null)
            {
                return;
            }

            // The cast assumes this renderer only serves ExtendedEntry, as its export registers
            // it.
            var extendedEntry = (ExtendedEntry)Element;
            // Red marks the error state; any other value restores the black underline.
            if (extendedEntry.IsError)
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
        /// When the element change.
        /// </summary>
        /// <param name="e">E.</param>
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            if (Control != null)
            {
                // Returns on detach so styling applies only while an element is attached.
                if (Control == null || e.NewElement == null)
                {
                    return;
                }

                // Tint list from API 21, SrcAtop color filter on older versions.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                {
                    // muda a cor da tint para preto
                    Control.BackgroundTintList = Android.Content.Res.ColorStateList.ValueOf(Color.Black);
                }
                else
                {
                    Control.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcAtop);
                }

                //desabilitar o cursor version api < 29
                if (Build.VERSION.SdkInt >= BuildVersionCodes.Q)
                {
                    //Disable TextCursor for Android Q
                    Control.SetTextCursorDrawable(0);
                }
                else
                {
                    // disable TextCursor for Android lower than Q
                    var cursorDrawableResProperty = Android.Runtime.JNIEnv.GetFieldID(Android.Runtime.JNIEnv.FindClass(typeof(Android.Widget.TextView)), "mCursorDrawableRes", "I");
                    // Before API 29 the private mCursorDrawableRes field of TextView is zeroed
                    // through JNI to hide the cursor.
                    Android.Runtime.JNIEnv.SetField(Control.Handle, cursorDrawableResProperty, 0);
                }
            }
        }
    }
}
