/*
 * Lets a signed-in user change their password. The caller sets Username, UserSalt and OldPassword;
 * the view binds Password and Verification. OK trims both entries, checks that they match and are
 * at least five characters long, then hashes the new and old passwords with SHA-256 salted with
 * UserSalt and sends both hashes to SetPasswordWebClient. The page closes only after the server
 * accepts the change. Each failure shows an alert and leaves the page open.
 */
using Zenmelio.Abstractions;
using Zenmelio.Localization;
using Zenmelio.Web;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Talrira.Crypto.Abstractions;
using Talrira.Crypto.PCL;
using Talrira.Crypto.Salting;

namespace Zenmelio.ViewModels.Pages
{
    public class SetPasswordPageViewModel : ZenmelioPageViewModel
    {
        public string Username { get; set; }
        public string UserSalt { get; set; }

        public string OldPassword { get; set; }

        public string PromptString { get; } = Strings.CHANGE_PASSWORD_PROMPT._;
        public string NewPasswordString { get; } = Strings.NEW_PASSWORD._;
        public string VerifyPasswordString { get; } = Strings.VERIFY_PASSWORD._;

        /// <summary>
        /// Both start as empty strings, not null, so trimming an untouched field yields "" and
        /// validation reports it.
        /// </summary>
        public string Password { get; set; } = "";
        public string Verification { get; set; } = "";

        public ICommand BackButtonCommand { get; set; }
        public ICommand OkButtonCommand { get; set; }

        public SetPasswordPageViewModel()
        {
            BackButtonCommand = new Command(async () => await Navigation.PopAsync());
            OkButtonCommand = new Command(async () => await OkButtonTapped());
        }

        private async Task OkButtonTapped()
        {
            IsIdle = false;

            // Trimming happens before validation and hashing, so " abcd " counts as four
            // characters and fails the length rule.
            string password = GetCleanPassword(Password);
            string verification = GetCleanPassword(Verification);

            if (!(await ValidatePassword(password, verification)))
            {
                IsIdle = true;
                return;
            }

            if (await SendPassword(password))
            {
                // Any failure has already shown its alert, so the page stays open with the entries
                // kept.
                await Navigation.PopAsync();
            }

            IsIdle = true;
        }

        private string GetCleanPassword(string passwordString)
        {
            return passwordString.Trim();
        }

        private async Task<bool> SendPassword(string password)
        {
            string passwordHash = "";
            string oldPasswordHash = "";

            var crypto = new PCLCryptoService();

            try
            {
                // Both hashes use the same salt built from UserSalt. OldPassword is hashed exactly
                // as given, without trimming.
                passwordHash =
                    await crypto.SHA256Async(password, new Salt(new SaltingStart(), UserSalt, null));

                oldPasswordHash =
                    await crypto.SHA256Async(OldPassword, new Salt(new SaltingStart(), UserSalt, null));
            }
            catch (Exception)
            {
                await View.DisplayAlert(Strings.ERROR._, Strings.GENERIC_ERROR._, "OK");
                return false;
            }

            var apiResult = await SetPasswordWebClient.Current
                .SetPassword(new SetPasswordWebRequest
                {
                    Data = new SetPasswordRequestData
                    {
                        Username = Username,
                        HashedPassword = passwordHash,
                        OldPassword = oldPasswordHash
                    }
                });

            if (apiResult.ResultIsError)
            {
                await View.DisplayAlert(Strings.ERROR._, Strings.GENERIC_ERROR._, "OK");
                return false;
            }

            await View.DisplayAlert(Strings.SUCCESS._, Strings.PASSWORD_CHANGED._, "OK");
            return true;
        }

        private async Task<bool> ValidatePassword(string password, string verification)
        {
            // The mismatch check runs first, so two different short passwords report a mismatch
            // rather than a length error.
            if (!password.Equals(verification))
            {
                await View.DisplayAlert(Strings.ERROR._, Strings.UNEQUAL_PASSWORDS._, "OK");
                return false;
            }

            // "abcd" is rejected and "abcde" passes; there is no upper limit.
            if (password.Length < 5)
            {
                await View.DisplayAlert(Strings.ERROR._, Strings.INVALID_PASSWORD_LENGTH._, "OK");
                return false;
            }

            return true;
        }
    }
}
