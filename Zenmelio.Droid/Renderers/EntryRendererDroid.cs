using Zenmelio.Droid.Renderers;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;

//REFERÊNCIA: desabilitar o underline do EditText
[assembly: ExportRenderer(typeof(Entry), typeof(EntryRendererDroid))]
namespace Zenmelio.Droid.Renderers
{
    /// <summary>
    /// Entry renderer droid.
    /// </summary>
    public class EntryRendererDroid : EntryRenderer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EntryRendererDroid"/> class.
        /// </summary>
        /// <param name="context">Context.</param>
        public EntryRendererDroid(Context context)
            : base(context)
        {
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
                // Returns when the renderer is detached from its element, so styling only applies
                // to a live entry.
                if (Control == null || e.NewElement == null)
                {
                    return;
                }

                // API 21 and later tint the underline through the tint list; older versions use a
                // SrcAtop color filter.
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
                    // Below API 29 the private TextView field holding the cursor resource id is
                    // set to 0 through JNI, since no public setter exists there.
                    Android.Runtime.JNIEnv.SetField(Control.Handle, cursorDrawableResProperty, 0);
                }
            }
        }
    }
}
