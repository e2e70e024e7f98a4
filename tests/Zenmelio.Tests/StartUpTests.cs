/*
 * Checks what the app shows at start: the start page on a new install, an update prompt for an
 * older installed version, and a saved login that is either restored or dropped depending on
 * whether the password changed on the server. Restart runs the app again, so the asserts after it
 * see what the app kept between runs.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using Zenmelio.BackOffice;
using Zenmelio.Database;
using Zenmelio.Views.Pages;

namespace Zenmelio.Tests
{
    public class StartUpTests
    {
        [Fact]
        public async Task ANewInstallationShowsTheStartPage()
        {
            await using var app = await AppSession.Start();

            Assert.IsType<StartPage>(app.Page);
        }

        [Fact]
        public async Task AnOlderInstalledVersionIsAskedToUpdateUntilItIsCurrent()
        {
            await using var app = await AppSession.Start(installedVersion: "2.3.9");

            Assert.Equal("Ενημέρωση", app.Alert.Buttons[0]);
            await app.Answer("Ενημέρωση");

            // Answering Update records a Store event on the phone.
            Assert.Contains(app.Phone.Events, e => e.StartsWith("Store:"));
            // The installed version stays older, so the prompt comes back.
            Assert.NotNull(app.Alert);
            Assert.IsNotType<StartPage>(app.Page);
        }

        [Fact]
        public async Task ASavedLoginIsRestoredToItsDashboardAtTheNextStart()
        {
            await using var app = await AppSession.Start();
            await app.Login("nikos", "trainer123");
            Assert.IsType<DashboardTrainerPage>(app.Page);

            await app.Restart();

            Assert.IsType<DashboardTrainerPage>(app.Page);
            Assert.Equal("Nikos Trainer", app.ViewModel<ViewModels.Pages.DashboardTrainerPageViewModel>().UserName);
        }

        [Fact]
        public async Task APasswordChangedElsewhereSignsTheUserOutAtTheNextStart()
        {
            await using var app = await AppSession.Start();
            await app.Login("nikos", "trainer123");

            // A change time a minute from now is later than the login just made, so at restart the
            // saved login is expected to be dropped and marked as not logged in; the lock keeps
            // the app from touching the store during the write.
            lock (app.Store) app.Store.UserByName("nikos").PasswordChanged = Store.Epoch(DateTime.Now.AddMinutes(1));
            await app.Restart();

            Assert.IsType<StartPage>(app.Page);
            Assert.False((await UserLoginEntityManager.Current.GetLatestLogin()).Data.IsLogged);
        }
    }
}
