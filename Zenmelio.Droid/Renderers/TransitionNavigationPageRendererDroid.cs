using System.ComponentModel;
using Zenmelio.Droid.Renderers;
using Zenmelio.Views.Controls;
using Android.Content;
using Android.Views;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.AppCompat;

[assembly: Xamarin.Forms.ExportRendererAttribute(typeof(TransitionNavigationPage), typeof(TransitionNavigationPageRendererDroid))]
namespace Zenmelio.Droid.Renderers
{
    /// <summary>
    /// Transition navigation page renderer droid.
    /// </summary>
    public class TransitionNavigationPageRendererDroid : Xamarin.Forms.Platform.Android.AppCompat.NavigationPageRenderer
    {
        /// <summary>
        /// The type of the transition.
        /// </summary>
        private TransitionType _transitionType = TransitionType.SlideFromLeft;

        /// <summary>
        /// Initializes a new instance of the <see cref="TransitionNavigationPageRendererDroid"/> class.
        /// </summary>
        /// <param name="context">Context.</param>
        public TransitionNavigationPageRendererDroid(Context context) : base(context)
        {
        }

        /// <summary>
        ///  On the element property changed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Only the transition type is tracked here; other properties go to the base alone.
            if (e.PropertyName == TransitionNavigationPage.TransitionTypeProperty.PropertyName)
            {
                UpdateTransitionType();
            }
        }

        /// <summary>
        /// Setups the page transition.
        /// </summary>
        /// <param name="transaction">Transaction.</param>
        /// <param name="isPush">If set to <c>true</c> is push.</param>
        protected override void SetupPageTransition(AndroidX.Fragment.App.FragmentTransaction transaction, bool isPush)
        {
            // Each pair of values is swapped between push and pop, so a pop plays the push
            // animations in reverse.
            if (isPush)
            {
                // Xamarin.Forms' slide animations, by their generated Resource constants.
                transaction.SetCustomAnimations(Resource.Animation.EnterFromLeft, Resource.Animation.ExitToRight, Resource.Animation.EnterFromRight, Resource.Animation.ExitToLeft);
            }
            else
            {
                transaction.SetCustomAnimations(Resource.Animation.EnterFromRight, Resource.Animation.ExitToLeft, Resource.Animation.EnterFromLeft, Resource.Animation.ExitToRight);
            }
        }

        /// <summary>
        /// Updates the type of the transition.
        /// </summary>
        private void UpdateTransitionType()
        {
            var navigationPage = (TransitionNavigationPage)Element;
            // The stored type is not read by SetupPageTransition, which always uses the same
            // animations.
            _transitionType = navigationPage.TransitionType;
        }
    }
}
