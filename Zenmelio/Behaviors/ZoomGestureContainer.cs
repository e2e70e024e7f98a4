/*
 * This ContentView adds a pinch recognizer and zooms its Content by setting Scale and
 * TranslationX/Y. At the start of a pinch it captures the content's current scale. While the pinch
 * runs, it adds each step's scale change, keeping the scale at least 1, and shifts the content so
 * the pinch point stays roughly in place, clamped so no gap opens at the left or top. When the
 * pinch ends, the translation is saved as the offset for the next pinch.
 */
using System;
using Xamarin.Forms;

namespace Zenmelio.Behaviors
{
    public class ZoomGestureContainer : ContentView
    {
        /// <summary>
        /// Each container keeps its own scale and offset.
        /// </summary>
        public double currentScale = 2;
        public double startScale = 1;
        public double xOffset = 0;
        public double yOffset = 0;

        public ZoomGestureContainer()
        {
            var pinchGesture = new PinchGestureRecognizer();
            pinchGesture.PinchUpdated += OnPinchUpdated;
            GestureRecognizers.Add(pinchGesture);
        }

        void OnPinchUpdated(object sender, PinchGestureUpdatedEventArgs e)
        {
            if (e.Status == GestureStatus.Started)
            {
                // A pinch goes on from the scale the content shows.
                startScale = Content.Scale;
                currentScale = startScale;
            }
            if (e.Status == GestureStatus.Running)
            {

                // e.Scale is the change since the previous update, so 1.1 then 1.1 from startScale
                // 1 gives 1.2.
                currentScale += (e.Scale - 1) * startScale;
                currentScale = Math.Max(1, currentScale);

                // Converts the pinch origin, given as a fraction of the container, into a fraction
                // of the content. With Width 300, content width 300, startScale 2 and xOffset
                // -150, an origin of 0.5 maps to (0.5+0.5)*0.5 = 0.5.
                double renderedX = Content.X + xOffset;
                double deltaX = renderedX / Width;
                double deltaWidth = Width / (Content.Width * startScale);
                double originX = (e.ScaleOrigin.X - deltaX) * deltaWidth;

                double renderedY = Content.Y + yOffset;
                double deltaY = renderedY / Height;
                double deltaHeight = Height / (Content.Height * startScale);
                double originY = (e.ScaleOrigin.Y - deltaY) * deltaHeight;

                // Shifts by the origin's share of the added width. With originX 0.5, width 300 and
                // scale 1→1.2, this gives 0 - 150*0.2 = -30.
                double targetX = xOffset - (originX * Content.Width) * (currentScale - startScale);
                double targetY = yOffset - (originY * Content.Height) * (currentScale - startScale);

                // Keeps translation between -(width*(scale-1)) and 0. At scale 1.2 and width 300,
                // that range is [-60, 0].
                Content.TranslationX = Math.Min(0, Math.Max(targetX, -Content.Width * (currentScale - 1)));
                Content.TranslationY = Math.Min(0, Math.Max(targetY, -Content.Height * (currentScale - 1)));
                Content.Scale = currentScale;

            }
            // Stored offsets make the next pinch continue from the current pan position.
            if (e.Status == GestureStatus.Completed)
            {
                xOffset = Content.TranslationX;
                yOffset = Content.TranslationY;
            }
        }

    }
}
