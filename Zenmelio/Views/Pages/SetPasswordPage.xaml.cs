/*
 * Builds the password-setting page from its XAML, then hands the caller's username, salt and old
 * password to its view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Talrira.XForms.Constants;
using Talrira.XForms.Helpers;
using Zenmelio.Helpers;
using Zenmelio.ViewModels.Pages;
using Zenmelio.Views.Controls;

namespace Zenmelio.Views.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SetPasswordPage : ZenmelioPage<SetPasswordPageViewModel>
	{
		/// <summary>
		/// The three arguments are stored as given, with no null or empty checks.
		/// </summary>
		public SetPasswordPage(string username, string userSalt, string oldPassword)
		{
			InitializeComponent();

			ViewModel.Username = username;

			ViewModel.UserSalt = userSalt;

			ViewModel.OldPassword = oldPassword;
		}
	}
}
