/*
 * Runs the app's startup sequence when the initialization page appears. It sets up font scaling
 * and safe-area padding, records a version string, and initializes the database. It then awaits,
 * in order, the calendar settings load, the app version gate and the login check. The login check
 * ends by replacing Application.MainPage: a still-logged-in user gets the dashboard for their user
 * type, and a failed lookup of the latest login or of the user gets a StartPage after the failure
 * is logged to the server. Results are shared through GlobalsHelper.Current and static
 * SessionBookingMessageViewModel properties rather than returned.
 */
using System;
using System.Threading.Tasks;
using Zenmelio.Abstractions;
using Zenmelio.Database;
using Zenmelio.Helpers;
using Zenmelio.Models;
using Zenmelio.Views.Pages;
using Zenmelio.Web;
using Talrira.XForms.Database;

namespace Zenmelio.ViewModels.Pages
{
    public class InitializationPageViewModel : ZenmelioPageViewModel
    {
        /// <summary>
        /// Being async void, this returns to the page lifecycle at the first incomplete await, and
        /// the remaining steps then run one after another in the background.
        /// </summary>
        public async override void ViewAppearing()
        {
            base.ViewAppearing();
            Talrira.XForms.Helpers.FontHelper.TeraFactor = 2.2F;
            Talrira.XForms.Helpers.FontHelper.Initialize(9.7F, 0.55F);

            // ViewHelper is initialized before ViewHelper.Current is read for the page padding.
            ViewHelper.Initialize();
            View.Padding = ViewHelper.Current.GetSafePagePadding(View);

            // Joins the runtime platform and OS version with a dash, then appends the installed
            // app version after a space.
            GlobalsHelper.Current.Version = Xamarin.Forms.Device.RuntimePlatform + "-" + Xamarin.Essentials.DeviceInfo.VersionString + " " + Xamarin.Essentials.VersionTracking.CurrentVersion;

            // The database is initialized first. The steps after it run strictly in this order, so
            // the version gate can hold the user at the update prompt before the login check ever
            // swaps the main page.
            await DBManager.Current.Initialize();
            await GetCalendarSettings();
            await CheckCurrentAppVersion();
            await CheckForLoggedUser();
        }

        /// <summary>
        /// Keeps a per-install device token in Preferences, then routes to the dashboard or the
        /// start page based on the latest stored login. Without internet access, it alerts the user
        /// and ends the app.
        /// </summary>
        private async Task CheckForLoggedUser()
        {
            var tokenId = Xamarin.Essentials.Preferences.Get("UniqueDeviceTokenId", string.Empty);

            // On first launch no token is stored yet, so a new GUID is generated and saved, and
            // every later launch reuses it.
            if (string.IsNullOrEmpty(tokenId))
            {
                tokenId = Guid.NewGuid().ToString();
                Xamarin.Essentials.Preferences.Set("UniqueDeviceTokenId", tokenId);
            }

            GlobalsHelper.Current.UniqueDeviceTokenId = tokenId;

            // Only NetworkAccess.Internet counts as online; any other state, including constrained
            // or local-only access, takes the offline branch.
            if (Xamarin.Essentials.Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet)
            {
                EntityOperationResult<UserLogin> getLatestLoginResult = await UserLoginEntityManager.Current.GetLatestLogin();
                // Short-circuiting means Data.IsLogged is read only when the result type is not
                // Error. An Error result, or a login marked as not logged, both go to the start
                // page.
                if ((getLatestLoginResult.Type != EntityOperationResultType.Error) && (getLatestLoginResult.Data.IsLogged))
                {
                    await HandleLoggedUser(getLatestLoginResult.Data);
                    return;
                }
                else
                {
                    // No user is known here, so UserName is "0". Data carries the result type as
                    // text.
                    var userRequestData = new UserRequestData
                    {
                        UserName = "0",
                        DeviceId = GlobalsHelper.Current.DeviceTokenId,
                        Location = "UserLoginEntityManager.Current.GetLatestLogin",
                        Data = getLatestLoginResult.Type + ""
                    };

                    await UserRequestsWebClient.Current.UserRequestLog(userRequestData).ConfigureAwait(false);
                    // The preceding await uses ConfigureAwait(false), so it may resume off the UI
                    // thread; the page swap is therefore posted to the main thread.
                    Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() =>
                        Xamarin.Forms.Application.Current.MainPage = new ZenmelioNavigationPage(new StartPage()));
                }
            }
            else
            {
                // The alert is shown on the current main page. Once OK is tapped, Android kills
                // the process and other platforms abort the current thread.
                await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("ZENMELIO", "Δεν υπάρχει σύνδεση στο διαδίκτυο. Παρακαλώ επαναφέρετε την σύνδεση και δοκιμάστε ξανά.", "OK");
                if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android)
                {
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
                else
                {
                    System.Threading.Thread.CurrentThread.Abort();
                }
            }
        }

        private async Task HandleLoggedUser(UserLogin latestLogin)
        {
            // Both tokens fall back to values saved in Preferences when the login record holds an
            // empty one.
            GlobalsHelper.Current.AccessToken = string.IsNullOrEmpty(latestLogin.Token) ? Xamarin.Essentials.Preferences.Get("Token", "") : latestLogin.Token;
            GlobalsHelper.Current.RefreshToken = string.IsNullOrEmpty(latestLogin.RefreshToken) ? Xamarin.Essentials.Preferences.Get("RefreshToken", "") : latestLogin.RefreshToken;

            EntityOperationResult<User> getUserResult = await UserEntityManager.Current.Select(latestLogin.UserId);
            if (!getUserResult.ResultIsError)
            {
                GlobalsHelper.Current.User = getUserResult.Data;

                // The password-change check runs before the gym is loaded, so a user who must log
                // out never reaches the dashboard.
                bool mustLogout = await MustLogoutUserDueToLatestPasswordChange(getUserResult.Data, latestLogin);
                if (mustLogout)
                    await ForceLogoutUser(getUserResult.Data);
                else
                {
                    EntityOperationResult<Gym> gymResult = await GymEntityManager.Current.Select(getUserResult.Data.GymId);
                    GlobalsHelper.Current.Gym = gymResult.Data;
                    // The dashboard page is picked from the user's type after the user and gym are
                    // stored globally.
                    Xamarin.Forms.Application.Current.MainPage = GlobalsHelper.Current.GetDashboardPageByUserType(getUserResult.Data.Type);
                }
            }
            else
            {
                var userRequestData = new UserRequestData
                {
                    UserName = latestLogin.UserId.ToString(),
                    DeviceId = GlobalsHelper.Current.DeviceTokenId,
                    Location = "UserEntityManager.Current.Select(latestLogin.UserId)",
                    Data = getUserResult.Type + ""
                };

                await UserRequestsWebClient.Current.UserRequestLog(userRequestData).ConfigureAwait(false);
                Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() =>
                    Xamarin.Forms.Application.Current.MainPage = new ZenmelioNavigationPage(new StartPage()));
            }
        }

        /// <summary>
        /// Asks the server for the latest password change date for the user's type and returns true
        /// when it is later than the stored login's UnixTime. For example, a change at 500 against
        /// a login at 400 returns true and logs the event, while equal values return false. A
        /// server error also returns false, so the user stays logged in.
        /// </summary>
        private async Task<bool> MustLogoutUserDueToLatestPasswordChange(User user, UserLogin latestLogin)
        {
            var latestPasswordChangeWebResponse = await LatestPasswordChangeWebClient.Current.LatestPasswordChange(new LatestPasswordChangeWebRequest
            {
                Data = new LatestPasswordChangeRequestData
                {
                    Type = user.Type
                }
            });

            if (!latestPasswordChangeWebResponse.ResultIsError)
            {
                bool reply = latestPasswordChangeWebResponse.Data.Date > latestLogin.UnixTime;
                if(reply)
                {
                    var userRequestData = new UserRequestData
                    {
                        UserName = user.PK + "",
                        DeviceId = GlobalsHelper.Current.DeviceTokenId,
                        Location = "LatestPasswordChangeWebClient Request Logout",
                        Data = string.Format("UnixTime {0} LatestPasswordChange Responce {1}", latestLogin.UnixTime, latestPasswordChangeWebResponse.Data.Date)
                    };

                    await UserRequestsWebClient.Current.UserRequestLog(userRequestData).ConfigureAwait(false);
                }
                return (reply);
            }
            else
                return false;
        }

        /// <summary>
        /// Clears the local login first; only trainers also send a logout request to the server.
        /// The event is then logged, and the app returns to the start page on the main thread.
        /// </summary>
        private async Task ForceLogoutUser(User user)
        {
            await UserLoginEntityManager.Current.LogoutCurrentUser();

            if (user.Type == UserType.Trainer)
            {
                await UserLogoutWebClient.Current.UserLogout(new UserLogoutWebRequest
                {
                    Data = new UserLogoutRequestData()
                });
            }

            var userRequestData = new UserRequestData
            {
                UserName = user.PK + "",
                DeviceId = GlobalsHelper.Current.DeviceTokenId,
                Location = "ForceLogoutUser",
                Data = ""
            };

            await UserRequestsWebClient.Current.UserRequestLog(userRequestData).ConfigureAwait(false);
            Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() =>
                Xamarin.Forms.Application.Current.MainPage = new ZenmelioNavigationPage(new StartPage()));
        }

        /// <summary>
        /// Compares the server's version for the current platform with the installed one.
        /// Version.Parse compares component by component as numbers, so 2.10 counts as newer than
        /// 2.9. Accepting opens the store and then calls this method again, which repeats the
        /// prompt until the installed version is no longer lower; declining ends the app. If the
        /// server call fails, the gate is skipped.
        /// </summary>
        private async Task CheckCurrentAppVersion()
        {
            GetAppVersionWebResponse appVersionResult = await GetAppVersionWebClient.Current.GetAppVersion();
            if (!appVersionResult.ResultIsError)
            {
                if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android)
                {
                    if (Version.Parse(appVersionResult.Data.AndroidVersion) > Version.Parse(Xamarin.Essentials.VersionTracking.CurrentVersion))
                    {
                        var userAnswer = await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(
                            "ZENMELIO",
                            "Νέα έκδοση διαθέσιμη. Παρακαλώ ενημερώστε την εφαρμογή για να συνεχίσετε.",
                            "Ενημέρωση", "Άκυρο");

                        if (userAnswer)
                        {
                            await Xamarin.Forms.DependencyService.Get<ILatest>().OpenAppInStore();
                            await CheckCurrentAppVersion();
                        }
                        else
                        {
                            System.Diagnostics.Process.GetCurrentProcess().Kill();
                        }
                    }
                }
                else
                {
                    // Every non-Android platform is compared against IOSVersion.
                    if (Version.Parse(appVersionResult.Data.IOSVersion) > Version.Parse(Xamarin.Essentials.VersionTracking.CurrentVersion))
                    {
                        var userAnswer = await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(
                            "ZENMELIO",
                            "Νέα έκδοση διαθέσιμη. Παρακαλώ ενημερώστε την εφαρμογή για να συνεχίσετε.",
                            "Ενημέρωση", "Άκυρο");
                        if (userAnswer)
                        {
                            await Xamarin.Forms.DependencyService.Get<ILatest>().OpenAppInStore();
                            await CheckCurrentAppVersion();
                        }
                        else
                        {
                            System.Threading.Thread.CurrentThread.Abort();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Settings row 1 holds the calendar value and its display value. The presence of row 2
        /// records that calendar permission has already been requested. Any exception thrown while
        /// awaiting these steps is caught and ignored, so startup continues.
        /// </summary>
        private async Task GetCalendarSettings()
        {
            try
            {
                var data = await SettingsManager.Current.Select(1).ConfigureAwait(false);
                if (data != null && data.Data != null)
                {
                    SessionBookingMessageViewModel.CalendarValue = data.Data.Value;
                    SessionBookingMessageViewModel.CalendarDisplayValue = data.Data.SeccondValue;
                }

                bool askForPermission = false;
                var permissionAsked = await SettingsManager.Current.Select(2).ConfigureAwait(false);
                // A missing row 2 means the permission has never been requested on this install.
                if (permissionAsked.Data is null)
                {
                    askForPermission = true;
                }

                // The permission status check is marshalled to the main thread because the earlier
                // awaits may have resumed elsewhere.
                Xamarin.Essentials.PermissionStatus status = await Xamarin.Essentials.MainThread.InvokeOnMainThreadAsync(
                    () => Xamarin.Essentials.Permissions.CheckStatusAsync<Xamarin.Essentials.Permissions.CalendarWrite>()).ConfigureAwait(false);
               
                SessionBookingMessageViewModel.CalendarPermission = (status == Xamarin.Essentials.PermissionStatus.Granted);
                if (askForPermission && !SessionBookingMessageViewModel.CalendarPermission)
                {
                    // The request is posted rather than awaited, so this method returns before the
                    // user answers. CalendarPermission is updated later, and row 2 is inserted
                    // afterwards so that later launches do not ask again.
                    Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var requestedStatus = await Xamarin.Essentials.Permissions.RequestAsync<Xamarin.Essentials.Permissions.CalendarWrite>().ConfigureAwait(false);
                        status = requestedStatus;
                        SessionBookingMessageViewModel.CalendarPermission = (status == Xamarin.Essentials.PermissionStatus.Granted);

                        if (askForPermission)
                        {
                            Settings settings = new Settings
                            {
                                PK = 2,
                                Value = "PermisionSetting",
                                SeccondValue = "PermisionSetting"
                            };
                            await SettingsManager.Current.Insert(settings);
                        }
                    });
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
