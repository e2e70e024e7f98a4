/*
 * Drives a two-press login screen through MainButtonCommand. In username mode GetUserSalt fetches
 * and keeps a salt, then switches PasswordMode on. In password mode LoginUser sends the hashed
 * credentials, and SaveData writes the user, gym and login locally and sets the globals. On
 * success the loading animation is swapped for the success animation, which exposes
 * AnimationCompleteCommand; when it finishes, FinalizeLogin puts the dashboard for the stored user
 * type in place. IsIdle gates every command while a request is running, and userSalt and userType
 * carry results from one step to the next.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Zenmelio.Database;
using Zenmelio.Helpers;
using Zenmelio.Localization;
using Zenmelio.Models;
using Zenmelio.Views.Pages;
using Zenmelio.Web;
using Talrira.XForms.Database;
using Xamarin.Forms;
using Talrira.Common;
using Talrira.Common.Web;
using Xamarin.Essentials;

namespace Zenmelio.ViewModels.Pages
{
    /// <summary>
    /// Two-step login. The first press fetches the salt for the username, and the second press
    /// sends the salted hash of the password.
    /// </summary>
    public class LoginPageViewModel : ZenmelioPageViewModel
    {
        /// <summary>
        /// Raw text as typed; only the Username getter returns the cleaned form, so every request
        /// uses the cleaned value.
        /// </summary>
        private string username;
        private string password;

        /// <summary>
        /// Only GetUserSalt assigns userSalt, and only LoginUser assigns userType, which
        /// FinalizeLogin reads later.
        /// </summary>
        private string userSalt;
        private UserType userType;

        #region LABELS

        public string UsernameString
        {
            get { return Strings.USERNAME._; }
        }

        public string PasswordString
        {
            get { return Strings.PASSWORD._; }
        }

        public string BackString
        {
            get { return Strings.BACK.Upper;  }
        }

        public string IForgotString
        {
            get { return Strings.I_FORGOT.Upper; }
        }

        /// <summary>
        /// Computed from PasswordMode, so whoever changes PasswordMode must also raise a change for
        /// MainButtonText, as MainButtonPressed and BackButtonCommand do.
        /// </summary>
        public string MainButtonText
        {
            get { return PasswordMode ? Strings.ENTER.Upper : Strings.NEXT.Upper; }
        }
        #endregion LABELS

        public bool PasswordMode { get; set; }
        public bool MainButtonEnabled { get; set; }
        public string AnimationName { get; set; } = GlobalsHelper.LOADING_ANIMATION;
        /// <summary>
        /// False only once AnimationName is the success animation; during loading the animation
        /// keeps looping.
        /// </summary>
        public bool LoopAnimation { get { return AnimationName != GlobalsHelper.SUCCESS_ANIMATION; } }
        
        #region COMMANDS

        /// <summary>
        /// Each read builds a new Command whose canExecute reads IsIdle at the time it is asked.
        /// </summary>
        public Command MainButtonCommand
        {
            get
            {
                return new Command(
                    execute: MainButtonPressed,
                    canExecute: () => IsIdle
                );
            }
        }

        public Command IForgotCommand
        {
            get
            {
                return new Command(
                    execute: IForgotPressed,
                    canExecute: () => IsIdle
                );
            }
        }

        /// <summary>
        /// Null until the success animation is set; MainButtonPressed raises a change for this
        /// property at that point, so the view then receives a command that runs FinalizeLogin.
        /// </summary>
        public Command AnimationCompleteCommand
        {
            get
            {
                return (AnimationName == GlobalsHelper.SUCCESS_ANIMATION) ?
                (new Command(
                    execute: FinalizeLogin
                )) : null;
            }
        }
        #endregion COMMANDS

        #region PROPERTIES

        public string Username
        {
            get
            {
                // Whitespace and apostrophes are removed on every read, so " jo'hn " becomes
                // "john". Before anything is typed it reads as empty.
                return Regex.Replace(username ?? string.Empty, @"\s|'", string.Empty);
            }
            set
            {
                username = value;
                // The button state follows the username only in username mode. It tests the raw
                // field, so text made only of spaces enables the button even though Username then
                // reads as empty.
                if (!PasswordMode)
                {
                    MainButtonEnabled = (username != null && username.Length > 0);
                    OnPropertyChanged(nameof(MainButtonEnabled));
                }
            }
        }

        public string Password
        {
            get { return password; }
            set
            {
                password = value;
                // In password mode the button follows the password. A password of only spaces
                // enables it, and LoginUser later trims it to empty.
                if (PasswordMode)
                {
                    MainButtonEnabled = (!string.IsNullOrEmpty(password));
                    OnPropertyChanged(nameof(MainButtonEnabled));
                }
            }
        }
        #endregion PROPERTIES

        #region METHODS

        /// <summary>
        /// IsIdle stays false after a successful login so that the buttons remain disabled while
        /// the success animation plays. FinalizeLogin then switches the page.
        /// </summary>
        private async void MainButtonPressed()
        {
            // Turning IsIdle off first makes every command's canExecute false for the length of
            // the network call.
            IsIdle = false;
            if (PasswordMode)
            {
                if (await LoginUser())
                {
                    AnimationName = GlobalsHelper.SUCCESS_ANIMATION;
                    OnPropertyChanged(nameof(AnimationName));
                    OnPropertyChanged(nameof(AnimationCompleteCommand));
                    OnPropertyChanged(nameof(LoopAnimation));
                }
                else
                {
                    IsIdle = true;
                }
            }
            else
            {
                // If the salt lookup fails, IsIdle was already reset inside GetUserSalt, and
                // PasswordMode stays false.
                if (await GetUserSalt())
                {
                    PasswordMode = true;
                    IsIdle = true;
                }
            }
            // Raised on every path, including failures, so the view always matches the current
            // mode.
            OnPropertyChanged(nameof(PasswordMode));
            OnPropertyChanged(nameof(MainButtonText));
        }

        private async Task<bool> GetUserSalt()
        {
            // The salt request uses the cleaned but not lowercased name: "John Doe" is sent here
            // as "JohnDoe", while LoginUser sends "johndoe".
            var result = await UserSaltWebClient.Current.UserSalt(new UserSaltWebRequest
            {
                Data = new UserSaltRequestData
                {
                    Username = Username
                }
            });

            // NotFound is tested before the general error check, so an unknown user gets its own
            // message instead of the generic one.
            if (result.Result == ResultCode.NotFound)
            {
                IsIdle = true;
                await View.DisplayAlert(
                    Strings.ERROR.Upper,
                    Strings.NON_EXISTENT_USER._,
                    "OK"
                );
                return false;
            }

            if (result.ResultIsError)
            {
                IsIdle = true;
                await View.DisplayAlert(
                    Strings.ERROR.Upper,
                    Strings.GENERIC_ERROR._,
                    "OK"
                );
                return false;
            }

            // The salt is kept for the second press and passed to SetPasswordPage if a password
            // change is required.
            userSalt = result.Data.Salt;
            return true;
        }

        private async Task<bool> LoginUser()
        {
            // A password cannot be submitted without a salt from the first step.
            if (string.IsNullOrEmpty(userSalt))
            {
                await View.DisplayAlert(
                    Strings.ERROR.Upper,
                    Strings.GENERIC_ERROR._,
                    "OK"
                );
                return false;
            }

            // The username is lowercased and the password trimmed before hashing, so "Secret " and
            // "Secret" produce the same request.
            var requestData = new UserLoginRequestData
            {
                Username = Username.ToLower(),
                Password = Password.Trim(),
                Salt = userSalt
            };

            // The hash step is awaited before the web call, so the request object is only sent
            // after it has run.
            await requestData.HashPassword();

            var result = await UserLoginWebClient.Current.UserLogin(new UserLoginWebRequest
            {
                Data = requestData
            });

            // At this step NotFound means the password was wrong; as with the salt, it is checked
            // before the general error test.
            if (result.Result == ResultCode.NotFound)
            {
                IsIdle = true;
                await View.DisplayAlert(
                    Strings.ERROR.Upper,
                    Strings.INCORRECT_PASSWORD._,
                    "OK"
                );
                return false;
            }

            if (result.ResultIsError)
            {
                IsIdle = true;
                await View.DisplayAlert(
                    Strings.ERROR.Upper,
                    Strings.GENERIC_ERROR._,
                    "OK"
                );
                return false;
            }

            // Stored now because FinalizeLogin runs later, after the success animation ends.
            userType = result.Data.User.Type;
            return await SaveData(result);
        }

        /// <summary>
        /// Writes the user, gym and login to local storage, then to the globals and Preferences.
        /// Returns false when a write fails or when a password change is required.
        /// </summary>
        private async Task<bool> SaveData(UserLoginWebResponse loginResponse)
        {
            // The lookup only decides between insert and update; any error result is treated as no
            // local row and leads to an Insert.
            EntityOperationResult<User> selectUserResult = await UserEntityManager.Current.Select(loginResponse.Data.User.PK);
            // The user row is saved with the returned gym's key, which startup later uses to look
            // up the gym.
            loginResponse.Data.User.GymId = loginResponse.Data.Gym.PK;

            EntityOperationResult<bool> saveUserResult;

            if (selectUserResult.ResultIsError)
            {
                saveUserResult = await UserEntityManager.Current.Insert(loginResponse.Data.User);
            }
            else
            {
                // The server copy of the user replaces the local one, but the message watermark
                // and photo are kept from the local row.
                loginResponse.Data.User.LastCreationDate = selectUserResult.Data.LastCreationDate;
                loginResponse.Data.User.PhotoBase64      = selectUserResult.Data.PhotoBase64;
                
                saveUserResult = await UserEntityManager.Current.Update(loginResponse.Data.User);
            }

            // These failure paths do not reset IsIdle themselves; MainButtonPressed does so when
            // SaveData returns false.
            if (saveUserResult.ResultIsError)
            {
                await View.DisplayAlert(
                    Strings.ERROR.Upper,
                    Strings.GENERIC_ERROR._,
                    "OK"
                );
                return false;
            }

            // A failure here returns false after the user row has already been saved.
            EntityOperationResult<bool> saveGymResult = await GymEntityManager.Current.Insert(loginResponse.Data.Gym);
            if (saveGymResult.ResultIsError)
            {
                await View.DisplayAlert(
                            Strings.ERROR.Upper,
                            Strings.GENERIC_ERROR._,
                            "OK"
                );
                return false;
            }

            // This row is what startup reads back as the latest login, together with its tokens.
            EntityOperationResult<bool> saveLoginResult = await UserLoginEntityManager.Current.Insert(new UserLogin
            {
                UserId = loginResponse.Data.User.PK,
                Expiration = loginResponse.Data.Expiration,
                Token = loginResponse.Data.Token,
                RefreshToken = loginResponse.Data.RefreshToken,
                RefreshTokenExpiryTime = loginResponse.Data.RefreshTokenExpiryTime
            });

            if (saveLoginResult.ResultIsError)
            {
                await View.DisplayAlert(
                            Strings.ERROR.Upper,
                            Strings.GENERIC_ERROR._,
                            "OK"
                );
                return false;
            }

            // The globals change only after all three writes have succeeded.
            GlobalsHelper.Current.User = loginResponse.Data.User;
            GlobalsHelper.Current.Gym = loginResponse.Data.Gym;

            GlobalsHelper.Current.AccessToken = loginResponse.Data.Token;
            GlobalsHelper.Current.RefreshToken = loginResponse.Data.RefreshToken;

            // The tokens are also kept in Preferences so that startup can fall back to them when
            // the saved login row has none.
            Preferences.Set("Token", loginResponse.Data.Token);
            Preferences.Set("RefreshToken", loginResponse.Data.RefreshToken);

            // When a password change is required the user is sent to SetPasswordPage with the old
            // password, and no dashboard is shown. Returning false keeps the success animation
            // from running.
            if (loginResponse.Data.mustChangePassword)
            {
                // Setting Password to empty while in password mode also disables the main button
                // through the setter.
                IsIdle = true;
                var passwordBeforeReset = Password;
                Password = string.Empty;
                await Navigation.PushAsync(new SetPasswordPage(Username, userSalt, passwordBeforeReset));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only leaves password mode. The stored salt and the typed password are kept, and
        /// MainButtonEnabled is not recomputed.
        /// </summary>
        public Command BackButtonCommand
        {
            get
            {
                return new Command(
                    execute: () =>
                    {
                        PasswordMode = false;
                        OnPropertyChanged(nameof(PasswordMode));
                        OnPropertyChanged(nameof(MainButtonText));
                    },
                    canExecute: () => IsIdle
                    );
            }
        }

        /// <summary>
        /// Shows a fixed message only; no request is sent.
        /// </summary>
        private async void IForgotPressed()
        {
            await View.DisplayAlert(
                        null,
                        Strings.CONTACT_GYM._,
                        "OK"
            );
        }

        private void FinalizeLogin()
        {
            // Replacing MainPage drops the login navigation stack, so the user cannot go back to
            // this page.
            Application.Current.MainPage = GlobalsHelper.Current.GetDashboardPageByUserType(userType);
        }

        #endregion METHODS
    }
}
