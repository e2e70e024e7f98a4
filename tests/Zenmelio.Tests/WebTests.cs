/*
 * Integration tests that start an app session and check how web calls handle an expired access
 * token and an error answer.
 */
using System;
using System.Threading.Tasks;
using Talrira.Common.Web;
using Xunit;
using Zenmelio.Database;
using Zenmelio.Helpers;
using Zenmelio.ViewModels.Pages;
using Zenmelio.Views.Pages;
using Zenmelio.Web;

namespace Zenmelio.Tests
{
    public class WebTests
    {
        [Fact]
        public async Task AnExpiredAccessTokenIsRenewedSavedAndTheCallRepeated()
        {
            // The two-second token lifetime lets the three-second wait below expire the token; the
            // session is disposed when the test ends.
            await using var app = await AppSession.Start(accessTokenLifetime: TimeSpan.FromSeconds(2));
            app.NoPendingQuestionnaires();
            await app.Login("maria", "member123");
            var expired = GlobalsHelper.Current.AccessToken;

            await Task.Delay(TimeSpan.FromSeconds(3));
            await app.Tab(TabbedMemberPage.Page.FutureSessions);

            // A filled list shows that the tab's call succeeded even though it started with the
            // expired token.
            Assert.Equal(3, app.ViewModel<FutureSessionsPageViewModel>().DataSource.Count);
            Assert.NotEqual(expired, GlobalsHelper.Current.AccessToken);
            // The store must map the new token to a user, so the token was not merely changed on
            // the client.
            Assert.NotNull(app.Store.UserByAccessToken(GlobalsHelper.Current.AccessToken));
            // App saves the renewed tokens to the latest login, off the UI thread.
            for (int i = 0; i < 50 && (await UserLoginEntityManager.Current.GetLatestLogin()).Data.Token != GlobalsHelper.Current.AccessToken; i++)
                await Task.Delay(100);
            // The loop above waits at most 50 × 100 ms, about five seconds; if saving takes
            // longer, the asserts below fail.
            var login = (await UserLoginEntityManager.Current.GetLatestLogin()).Data;
            Assert.Equal(GlobalsHelper.Current.AccessToken, login.Token);
            Assert.Equal(GlobalsHelper.Current.RefreshToken, login.RefreshToken);
        }

        [Fact]
        public async Task AnErrorAnswerReachesTheCallerWithItsResultCode()
        {
            await using var app = await AppSession.Start();

            // The unknown username comes back as a response that carries its error code.
            var response = await UserSaltWebClient.Current.UserSalt(new UserSaltWebRequest { Data = new UserSaltRequestData { Username = "nobody" } });

            Assert.True(response.ResultIsError);
            Assert.Equal(ResultCode.NotFound, response.Result);
        }
    }
}
