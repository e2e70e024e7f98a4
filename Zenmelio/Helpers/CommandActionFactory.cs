/*
 * Sends a phone number or a web link to the operating system after a confirmation alert on the
 * current main page. MakePhoneCall keeps only digits and plus signs, stops on an empty result and
 * asks first only on Android. OpenWeblink asks every time.
 */
using Zenmelio.Localization;
using System;
using System.Text.RegularExpressions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Zenmelio.Helpers
{
    static class CommandActionFactory
    {
        public static async void MakePhoneCall(string number)
        {
            // Keeps the digits and the plus sign: "+30 210 1234" gives "+302101234". Null input
            // throws ArgumentNullException.
            var cleanNumber = Regex.Replace(number, @"[^+\d]", "");

            if (String.IsNullOrEmpty(cleanNumber))
                return;

            // On other platforms the number goes straight to the dialer with no alert.
            if (Device.RuntimePlatform == Device.Android)
            {
                var callConfirmationResult = await Application.Current.MainPage.DisplayAlert(cleanNumber, null, Strings.CALL._, Strings.CANCEL._);

                if (!callConfirmationResult)
                    return;
            }          

            await Launcher.OpenAsync(new Uri("tel:" + cleanNumber));
        }

        public static async void OpenWeblink(String link)
        {
            var confirmationResult = await Application.Current.MainPage.DisplayAlert(Strings.OPEN_WEB_LINK_VERIFICATION._, null, Strings.OPEN._, Strings.CANCEL._);

            if (!confirmationResult)
                return;

            // new Uri throws UriFormatException when the link is relative or malformed.
            await Browser.OpenAsync(new Uri(link));
        }
    }
}
