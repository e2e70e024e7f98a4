/*
 * Applies a CustomFrame's per-corner radii to the native frame on Android. Element attachment and
 * changes to the matching properties both lead to UpdateCornerRadius, which converts each corner
 * to pixels and writes all four into the background drawable.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Zenmelio.Behaviors;
using Zenmelio.Droid.Renderers;
using Xamarin.Forms.Platform.Android;
using Android.Graphics.Drawables;
using Android.Content;
using Xamarin.Forms.Platform.Android.AppCompat;

[assembly: ExportRenderer(typeof(CustomFrame), typeof(CustomFrameRendererDroid))]
namespace Zenmelio.Droid.Renderers
{
    /// <summary>
    /// CUSTOM RENDERER § CUSTOM FRAME FOR ANDROID
    /// </summary>
    public class CustomFrameRendererDroid : Xamarin.Forms.Platform.Android.AppCompat.FrameRenderer
    {
        public CustomFrameRendererDroid(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Frame> e)
        {
            base.OnElementChanged(e);

            // Runs only once a new element and its native control both exist, because the radii
            // are read from one and applied to the other.
            if (e.NewElement != null && Control != null)
            {
                UpdateCornerRadius();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Property names are compared as literal strings, so only a change to one of these two
            // names triggers a redraw.
            if (e.PropertyName == "CornerRadius" || e.PropertyName == "CustomFrame")
            {
                UpdateCornerRadius();
            }
        }

        private void UpdateCornerRadius()
        {
            // Only a GradientDrawable background can take radii; with any other background, a null
            // element or a null CornerRadius, the corners stay unchanged.
            if (Control?.Background is GradientDrawable drawable)
            {
                var customFrame = Element as CustomFrame;
                var cornerRadius = customFrame?.CornerRadius;

                if (cornerRadius == null)
                {
                    return;
                }

                float topLeft = Control.Context.ToPixels(cornerRadius.Value.TopLeft);
                float topRight = Control.Context.ToPixels(cornerRadius.Value.TopRight);
                float bottomLeft = Control.Context.ToPixels(cornerRadius.Value.BottomLeft);
                float bottomRight = Control.Context.ToPixels(cornerRadius.Value.BottomRight);

                // SetCornerRadii expects x/y pairs in the order top-left, top-right, bottom-right,
                // bottom-left, so each value appears twice. A TopLeft of 8 on a density-2 screen
                // puts 16, 16 first.
                var radii = new float[] { topLeft, topLeft, topRight, topRight, bottomRight, bottomRight, bottomLeft, bottomLeft };
                drawable.SetCornerRadii(radii);
            }
        }
    }
}
