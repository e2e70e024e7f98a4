/*
 * Code-behind for a Xamarin.Forms page that loads its compiled XAML and ignores the hardware back
 * button.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Plugin.Calendars;


namespace Zenmelio.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FutureSessionsPage : ZenmelioPage<Zenmelio.ViewModels.Pages.FutureSessionsPageViewModel>
    {
        #region --- Constructor(s) ---

        public FutureSessionsPage()
        {

            InitializeComponent();
        }
        #endregion

        #region --- On Button Back Clicked ---

        protected override bool OnBackButtonPressed()
        {
            // Returning true tells Xamarin.Forms the press was handled, so no back navigation
            // happens.
            return true;
        }
        #endregion

    }
}
