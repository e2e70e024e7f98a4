/*
 * Base page for screens with a view model. It hides the navigation bar, keeps its content inside
 * the safe page padding, and passes tab focus on to its view model.
 */
using Xamarin.Forms;
using Talrira.XForms.Mvvm;
using Zenmelio.Helpers;
using Zenmelio.Abstractions;
using Zenmelio.ViewModels.Pages;

namespace Zenmelio.Views.Pages
{
    public class ZenmelioPage<TViewModel> : BaseContentPage<TViewModel>, ITabControlledPage where TViewModel : BaseContentPageViewModel
    {
        #region  Constructors 
        public ZenmelioPage()
        {
            // Set through the attached property so that a hosting navigation page shows no bar for
            // this page.
            SetValue(NavigationPage.HasNavigationBarProperty, false);
        }
        #endregion
                
        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            base.LayoutChildren(x, y, width, height);
            // Runs after the base layout on every layout pass, so the padding follows the helper's
            // current safe padding for this page.
            Padding = ViewHelper.Current.GetSafePagePadding(this);
        }

        #region  Public Methods 
        /// <summary>
        /// Does nothing when the view model is not a ZenmelioPageViewModel.
        /// </summary>
        public virtual void ReceivedTabFocus()
        {
            (ViewModel as ZenmelioPageViewModel)?.ViewReceivedTabFocus();
        }
        #endregion        
    }
}
