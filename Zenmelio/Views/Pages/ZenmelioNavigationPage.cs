/*
 * Passes tab focus on to whichever page is on top of the navigation stack and gives the bar white
 * text on a black background. Both constructors run the same styling step.
 */
using Zenmelio.Abstractions;
using Xamarin.Forms;

namespace Zenmelio.Views.Pages
{
    public class ZenmelioNavigationPage : NavigationPage, ITabControlledPage
    {
        #region  Constructors 
        public ZenmelioNavigationPage(Page root) : base(root)
        {
            Initialize();
        }

        public ZenmelioNavigationPage()
        {
            Initialize();
        }
        #endregion

        #region  Properties 
        /// <summary>
        /// Null when the top page does not implement the interface, so the forwarding call then
        /// does nothing.
        /// </summary>
        private ITabControlledPage ActiveTabPage { get { return CurrentPage as ITabControlledPage; } }
        #endregion

        #region  Public Methods 
        private void Initialize()
        {
            BarTextColor = Color.White;
            BackgroundColor = Color.Black;
        }

        public virtual void ReceivedTabFocus()
        {            
            ActiveTabPage?.ReceivedTabFocus();
        }
        #endregion        
    }
}
