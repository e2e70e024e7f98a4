#region -- Using Statements --
using Zenmelio.ViewModels.Controls;
using Zenmelio.Views.Pages;
using Xamarin.Essentials;
using Xamarin.Forms;
#endregion

namespace Zenmelio.Views.Controls
{
    /// <summary>
    /// Transition enabled navigation page in Zenmelio design style.
    /// </summary>
    public class TransitionNavigationPage : ZenmelioNavigationPage
    {
        #region -- Public Properties --
#pragma warning disable 1591
        /// <summary>
        /// Registered under the name "TransitionType", which must stay equal to the CLR property
        /// name so that bindings and styles resolve to it. Defaults to SlideFromLeft when never
        /// set.
        /// </summary>
        public static readonly BindableProperty TransitionTypeProperty =
            BindableProperty.Create("TransitionType", typeof(TransitionType), typeof(TransitionNavigationPage), TransitionType.SlideFromLeft);
#pragma warning restore 1591

        /// <summary>
        /// Gets or sets the transition type of this instance.
        /// </summary>
        /// <value>The transition type.</value>
        public TransitionType TransitionType
        {
            // The wrapper only forwards to the bindable property, so values set through bindings
            // or styles are read here too.
            get { return (TransitionType)GetValue(TransitionTypeProperty); }
            set { SetValue(TransitionTypeProperty, value); }
        }
        #endregion -- Public Properties --

        #region -- Construction --
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Zenmelio.Views.Controls.TransitionNavigationPage"/> class.
        /// </summary>
        public TransitionNavigationPage() : base()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Zenmelio.Views.Controls.TransitionNavigationPage"/> class.
        /// </summary>
        /// <param name="root">Root page for this navigation page instance.</param>
        public TransitionNavigationPage(Page root) : base(root)
        {
        }
        #endregion -- Construction --
    }
}
