#region -- Using Statements --
using System;
using System.Threading.Tasks;
using Zenmelio.Database;
using Zenmelio.Helpers;
using Zenmelio.Localization;
using Zenmelio.Views.Pages;
using Zenmelio.Web;
using Xamarin.Essentials;
using Xamarin.Forms;
#endregion

namespace Zenmelio.ViewModels.Pages
{
    /// <summary>
    /// Base view model for dashboard pages
    /// </summary>
    public class BaseDashboardViewModel : ZenmelioPageViewModel
    {
        /// <summary>
        /// Gets the exit string.
        /// </summary>
        /// <value>The exit string.</value>
        public string ExitString => Strings.EXIT.Upper;
        /// <summary>
        /// Gets or sets the name of the gym.
        /// </summary>
        /// <value>The name of the gym.</value>
        public string GymName { get; set; } = " ";
        /// <summary>
        /// Gets or sets the gym phone.
        /// </summary>
        /// <value>The gym phone.</value>
        public string GymPhone { get; set; } = " ";
        /// <summary>
        /// Gets the call gym command.
        /// </summary>
        /// <value>The call gym command.</value>
        public Command<string> CallGymCommand => new Command<string>(CommandActionFactory.MakePhoneCall);
        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>The name of the user.</value>
        public string UserName { get; set; }
        /// <summary>
        /// Gets or sets the logout command.
        /// </summary>
        /// <value>The logout command.</value>
        public Command LogoutCommand { get; set; }
        /// <summary>
        /// Set once from the current user in the constructor, like the other user and gym values.
        /// </summary>
        public bool isOnWaiting { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseDashboardViewModel"/> class.
        /// </summary>
        public BaseDashboardViewModel() : base()
        {
            // The command wraps the async logout; the UI is not blocked and any exception surfaces
            // from the lambda.
            LogoutCommand = new Command(async () => await Logout());
            OnPropertyChanged(nameof(LogoutCommand));
            // The constructor reads GlobalsHelper.Current.User and Gym directly, so both must
            // already be set when a dashboard model is created.
            UserName = GlobalsHelper.Current.User.Name;
            OnPropertyChanged(nameof(UserName));
            isOnWaiting = GlobalsHelper.Current.User.isOnWaiting;
            OnPropertyChanged(nameof(isOnWaiting));
            GymName = GlobalsHelper.Current.Gym.Name;
            OnPropertyChanged(nameof(GymName));
            GymPhone = GlobalsHelper.Current.Gym.Phone;
            OnPropertyChanged(nameof(GymPhone));
        }
        /// <summary>
        /// Logouts the current user.
        /// </summary>
        /// <returns></returns>
        protected virtual async Task Logout()
        {
            // IsIdle is false only while the local logout runs; it is set back before the server
            // log request starts.
            IsIdle = false;
            await UserLoginEntityManager.Current.LogoutCurrentUser();
            IsIdle = true;
            // Send Log request.
            var requestData = new UserRequestData()
            {
                UserName = "0",
                DeviceId = GlobalsHelper.Current.DeviceTokenId,
                Location = "Logout",
                Data = ""
            };
            // ConfigureAwait(false) may resume on a background thread, which is why the page swap
            // below is marshalled to the main thread.
            await UserRequestsWebClient.Current.UserRequestLog(requestData).ConfigureAwait(false);
            // Replacing MainPage with a fresh start page discards the dashboard navigation stack.
            // This runs once the log request completes; a failed request comes back as a Failure
            // answer, not an exception, so the switch runs either way.
            MainThread.BeginInvokeOnMainThread(() => Application.Current.MainPage = new ZenmelioNavigationPage(new StartPage()));
        }
    }
}
