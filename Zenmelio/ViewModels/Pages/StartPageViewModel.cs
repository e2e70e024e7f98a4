/*
 * Start screen before sign-in. It exposes upper-case labels, fixed site links, and commands that
 * open the login page, the form page or a web link; each command runs only while the view model is
 * idle.
 */
using System.Collections.Generic;
using System.Net.Http;
using Xamarin.Forms;
using Talrira.Common.Web;

using Zenmelio.Localization;
using Newtonsoft.Json;
using Zenmelio.Web;
using Zenmelio.Views.Pages;
using Zenmelio.Helpers;
using static Zenmelio.Helpers.CommandActionFactory;

namespace Zenmelio.ViewModels.Pages
{
    public class StartPageViewModel : ZenmelioPageViewModel
    {
        public string EnterString => Strings.ENTER.Upper;
        public string InterestString => Strings.INTEREST.Upper;
        public string GymsString => Strings.GYMS.Upper;
        public string TermsString => Strings.TERMS.Upper;

        public string SiteString { get; } = "www.fitclub.example";
        public string GymsLink { get; } = "https://fitclub.example/clubs/";
        public string TermsLink { get; } = "https://fitclub.example/privacy-policy/";
        public string SiteLink { get; } = "http://fitclub.example/";

        /// <summary>
        /// Names of the properties this view model reports as depending on the locale;
        /// InterestString is not one of them.
        /// </summary>
        protected override List<string> LocaleDependentProperties { get; } = new List<string>()
        {
            "EnterString",
            "GymsString",
            "TermsString"
        };

        /// <summary>
        /// Each read of these command properties builds a new Command instance.
        /// </summary>
        public Command GotoLoginCommand
        {
            get => new Command(GotoLogin, () => IsIdle);
        }

        public Command GoToFormCommand
        {
            get => new Command(GoToForm, () => IsIdle);
        }

        public Command<string> OpenWebLinkCommand
        {
            get => new Command<string>(OpenWeblink, (str) => IsIdle);
        }

        private void GotoLogin()
        {
            // The push is not awaited, so the command returns before navigation finishes.
            Navigation.PushAsync(new LoginPage());
        }

        private void GoToForm()
        {
            Navigation.PushAsync(new FormPage());
        }
    }
}
