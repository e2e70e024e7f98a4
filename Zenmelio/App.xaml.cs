/*
 * Registers a component license, initializes notifications, loads the XAML resources and shows an
 * initialization page first. On start it sets up the Flurl client for the web server's base URL.
 * It listens for token-refresh messages and saves the new tokens into the latest stored login. If
 * that login can't be read, isn't logged in, or fails to update, it sends a log entry to the
 * server.
 */
using Zenmelio.Converters;
using Zenmelio.Database;
using Zenmelio.Helpers;
using Zenmelio.Models;
using Flurl.Http;
using Flurl.Http.Configuration;
using Syncfusion.Licensing;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Talrira.XForms.Database;

// Every page's XAML is compiled at build time.
[assembly: XamlCompilation(XamlCompilationOptions.Compile)]

namespace Zenmelio
{
    public partial class App : Xamarin.Forms.Application
    {
        public App()
        {
            SyncfusionLicenseProvider.RegisterLicense("YOUR-SYNCFUSION-LICENSE-KEY");

            GlobalsHelper.Current.NotificationsService.Initialize();

            InitializeComponent();

            MainPage = new Views.Pages.InitializationPage();

            // Subscribes for the lifetime of this App instance to "SaveTokens" messages from
            // RefreshTokenWebClient; the async lambda runs as a fire-and-forget handler, so the
            // sender does not wait for the save.
            MessagingCenter.Subscribe<Web.RefreshTokenWebClient, Web.RefreshTokenResponseData>(this, "SaveTokens", async (view, refreshTokenResponseData) => { await SaveTokens(refreshTokenResponseData).ConfigureAwait(false); });
        }

        protected override void OnStart()
        {  
            base.OnStart();
            // Requests Flurl sends to the base URL use a client built by the default HttpClient
            // factory.
            FlurlHttp.ConfigureClient(GlobalsHelper.Current.WebServer.BaseURL, cli => cli.Settings.HttpClientFactory = new DefaultHttpClientFactory());
        }

        private async Task SaveTokens(Web.RefreshTokenResponseData refreshTokenResponseData)
        {
            EntityOperationResult<UserLogin> latestLoginResult = await UserLoginEntityManager.Current.GetLatestLogin();
            // Data is only read when the result is not an error; a readable login with IsLogged
            // false also falls through to the else branch.
            if (latestLoginResult.Type != EntityOperationResultType.Error && latestLoginResult.Data.IsLogged)
            {
                UserLogin latestLogin = latestLoginResult.Data;

                // Both token pairs and their expiry times are overwritten together on the same
                // stored login.
                latestLogin.Expiration = refreshTokenResponseData.accessTokenDateExpire;
                latestLogin.Token = refreshTokenResponseData.accessToken;
                latestLogin.RefreshToken = refreshTokenResponseData.refreshToken;
                latestLogin.RefreshTokenExpiryTime = refreshTokenResponseData.RefreshTokenDateExpire;

                EntityOperationResult<bool> updateResult = await UserLoginEntityManager.Current.Update(latestLogin);
                // A failed update leaves the old tokens stored; only a log entry with the result
                // type is sent.
                if (updateResult.ResultIsError)
                {
                    Web.UserRequestData userRequestData = new Web.UserRequestData()
                    {
                        UserName = GlobalsHelper.Current.User.PK.ToString(),
                        DeviceId = GlobalsHelper.Current.DeviceTokenId,
                        Location = $"SaveTokens End",
                        Data = $"ResultType: {updateResult.Type.ToString()}"
                    };
                    await Web.UserRequestsWebClient.Current.UserRequestLog(userRequestData).ConfigureAwait(false);
                }
            }
            else
            {
                // The logged type may be a non-error when the user simply isn't logged in.
                Web.UserRequestData userRequestData = new Web.UserRequestData()
                {
                    UserName = GlobalsHelper.Current.User.PK.ToString(),
                    DeviceId = GlobalsHelper.Current.DeviceTokenId,
                    Location = $"SaveTokens Error",
                    Data = $"latestLoginResult.Type: {latestLoginResult.Type.ToString()}"
                };
                await Web.UserRequestsWebClient.Current.UserRequestLog(userRequestData).ConfigureAwait(false);
            }
        }
    }
}
