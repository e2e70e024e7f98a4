/*
 * Code-behind for a page typed on LoginPageViewModel that empties the password entry whenever the
 * page is shown.
 */
using Zenmelio.ViewModels.Pages;

namespace Zenmelio.Views.Pages
{
    public partial class LoginPage : ZenmelioPage<LoginPageViewModel>
    {
        #region Public Constructor
        public LoginPage()
        {
            InitializeComponent();
        }
        #endregion

        #region Overriden Methods
        protected override void OnAppearing()
        {
            // Drops any password typed on an earlier visit, so returning here shows an empty
            // field.
            passwordEntry.Text = string.Empty;

            base.OnAppearing();
        }
        #endregion
    }
}
