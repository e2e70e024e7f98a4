using System.Threading.Tasks;
using Xamarin.Forms;
using Xunit;
using Zenmelio.BackOffice;
using Zenmelio.Localization;
using Zenmelio.Views.Pages;

namespace Zenmelio.Tests
{
    public class LoginTests
    {
        [Fact]
        public async Task AMemberSignsInInTwoStepsAfterAnUnknownNameAndAWrongPassword()
        {
            // Start rather than SignedInMember, so the login steps themselves are what gets
            // driven; clearing the questionnaires keeps one from popping up after sign-in.
            await using var app = await AppSession.Start();
            app.NoPendingQuestionnaires();

            await app.TapButton(Strings.ENTER.Upper);
            // The login page opens with an empty user name.
            Assert.Equal("", app.ViewModel<ViewModels.Pages.LoginPageViewModel>().Username);
            await app.Do(() => app.Find<Entry>().Text = "nobody");
            await app.TapButton(Strings.NEXT.Upper);
            Assert.Equal(Strings.NON_EXISTENT_USER._, app.Alert.Message);
            await app.Answer("OK");
            // Find sees only visible elements, so no password entry means the page stayed on the
            // name step.
            Assert.Null(app.Find<Entry>(e => e.IsPassword));

            // Typed with a capital M, yet the test ends on maria's dashboard, so the name step
            // accepts it.
            await app.Do(() => app.Find<Entry>().Text = "Maria");
            await app.TapButton(Strings.NEXT.Upper);
            await app.Do(() => app.Find<Entry>(e => e.IsPassword).Text = "wrong");
            await app.TapButton(Strings.ENTER.Upper);
            Assert.Equal(Strings.INCORRECT_PASSWORD._, app.Alert.Message);
            await app.Answer("OK");

            // After a wrong password the name step is kept, and only the password is typed again.
            await app.Do(() => app.Find<Entry>(e => e.IsPassword).Text = "member123");
            await app.TapButton(Strings.ENTER.Upper);

            Assert.IsType<DashboardMemberPage>(app.Page);
            Assert.Equal("Maria Kosta", Helpers.GlobalsHelper.Current.User.Name);
        }

        [Fact]
        public async Task AFirstLoginMustSetAValidNewPasswordAndThenSignsInWithIt()
        {
            await using var app = await AppSession.Start();
            // This seeded account must change its password, so login leads to SetPasswordPage
            // instead of the dashboard.
            await app.Login("eleni", "welcome1");
            Assert.IsType<SetPasswordPage>(app.Page);

            // Finds the two fields by their placeholders and runs the OK command directly, each
            // step in its own settled Do.
            async Task SetPassword(string password, string verification)
            {
                await app.Do(() =>
                {
                    app.Find<Entry>(e => e.Placeholder == Strings.NEW_PASSWORD._).Text = password;
                    app.Find<Entry>(e => e.Placeholder == Strings.VERIFY_PASSWORD._).Text = verification;
                });
                await app.Do(() => app.ViewModel<ViewModels.Pages.SetPasswordPageViewModel>().OkButtonCommand.Execute(null));
            }

            await SetPassword("secret1", "secret2");
            Assert.Equal(Strings.UNEQUAL_PASSWORDS._, app.Alert.Message);
            await app.Answer("OK");
            // The entries match but are too short: "abc" has 3 characters and is rejected, while
            // the 7-character "secret1" is accepted next.
            await SetPassword("abc", "abc");
            Assert.Equal(Strings.INVALID_PASSWORD_LENGTH._, app.Alert.Message);
            await app.Answer("OK");
            await SetPassword("secret1", "secret1");
            Assert.Equal(Strings.PASSWORD_CHANGED._, app.Alert.Message);
            await app.Answer("OK");

            // After the change the app goes back to login rather than on to the dashboard.
            Assert.IsType<LoginPage>(app.Page);
            var eleni = app.Store.UserByName("eleni");
            Assert.False(eleni.MustChangePassword);
            // The store keeps a salted hash, so Store.Hash of the user's salt and the new password
            // must equal the stored hash.
            Assert.Equal(Store.Hash(eleni.Salt, "secret1"), eleni.PasswordHash);

            // The login page comes back at its password step, so only the new password is entered.
            await app.Do(() => app.Find<Entry>(e => e.IsPassword).Text = "secret1");
            await app.TapButton(Strings.ENTER.Upper);
            Assert.IsType<DashboardMemberPage>(app.Page);
        }
    }
}
