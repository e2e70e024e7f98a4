using Zenmelio.Droid.Renderers;
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(ListView), typeof(ListViewRendererDroid))]
namespace Zenmelio.Droid.Renderers
{
    /// <summary>
    /// List view renderer droid.
    /// </summary>
    public class ListViewRendererDroid : ListViewRenderer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ListViewRendererDroid"/> class.
        /// </summary>
        /// <param name="context">Context.</param>
        public ListViewRendererDroid(Context context) : base(context)
        {
        }

        /// <summary>
        /// When the Element change.
        /// </summary>
        /// <param name="e">E.</param>
        protected override void OnElementChanged(ElementChangedEventArgs<ListView> e)
        {
            // The scroll bar is hidden only once the native list exists.
            base.OnElementChanged(e);

            if (Control != null)
            {
                // Applies to every Xamarin.Forms ListView, since this renderer is exported for the
                // base ListView type.
                Control.VerticalScrollBarEnabled = false;
            }
        }
    }
}
