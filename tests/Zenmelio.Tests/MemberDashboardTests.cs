using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xunit;
using Zenmelio.BackOffice;
using Zenmelio.Behaviors;
using Zenmelio.Database;
using Zenmelio.Helpers;
using Zenmelio.Localization;
using Zenmelio.ViewModels.Pages;
using Zenmelio.Views.Controls;
using Zenmelio.Views.Pages;

namespace Zenmelio.Tests
{
    public class MemberDashboardTests
    {
        [Fact]
        public async Task TheDashboardCountsAndFlagsWhatNeedsAttentionAndItsButtonsOpenTheirTabs()
        {
            await using var app = await AppSession.SignedInMember();
            var dashboard = app.ViewModel<DashboardMemberPageViewModel>();

            // The counts are the strings shown on the buttons: 4 subscriptions, 3 sessions and 2
            // messages for this member.
            Assert.Equal("4", dashboard.NumSubscriptions);
            Assert.True(dashboard.SubscriptionsNeedAttention);
            Assert.Equal("3", dashboard.NumSessions);
            // The expected flag depends on the clock: it is true when 07:00 today is less than
            // three hours from now, that is from 04:00 on. At 05:00, 07:00 < 08:00 gives true; at
            // 02:00, 07:00 < 05:00 gives false.
            Assert.Equal(DateTime.Today.AddHours(7) < DateTime.Now.AddHours(3), dashboard.SessionsNeedAttention);
            Assert.Equal("2", dashboard.NumMessages);
            Assert.True(dashboard.MessagesNeedAttention);

            // The dashboard button is found by the count it shows, and the Button inside it is
            // clicked.
            await app.Do(() => app.Find<MainDashboardButton>(b => b.ButtonText == "4").Children.OfType<Button>().Single().SendClicked());

            Assert.IsType<SubscriptionsPage>(app.Page);
        }

        [Fact]
        public async Task WithoutTheBackOfficeTheDashboardTellsEachFailureThenCountsWhatIsStored()
        {
            await using var app = await AppSession.SignedInMember();
            await app.StopServer();
            // With the server stopped, every fetch made during this new start fails.
            await app.Restart();

            // Three failures, each shown as its own alert and answered in turn.
            for (int i = 0; i < 3; i++)
                await app.Answer("OK");

            var dashboard = app.ViewModel<DashboardMemberPageViewModel>();
            Assert.True(dashboard.IsIdle);
            // The count comes from data stored during the earlier signed-in run, while the
            // programs, which are not fetched, stay hidden.
            Assert.Equal("4", dashboard.NumSubscriptions);
            Assert.False(dashboard.AreProgramsVisible);
        }

        [Fact]
        public async Task CallingTheGymDialsItsWholeNumberOnceConfirmed()
        {
            await using var app = await AppSession.SignedInMember();

            // The header button labelled with the gym's name asks before calling; answering CALL
            // opens a tel: link with the full number.
            await app.Do(() => app.Find<DashboardHeaderButton>(b => b.LabelText == "Zenmelio Fit Club").Children.OfType<Button>().Single().SendClicked());
            await app.Answer(Strings.CALL._);

            Assert.Equal(new Uri("tel:+302101234567"), Xamarin.Essentials.Launcher.Opened.Last());
        }

        [Fact]
        public async Task AMemberLogsOutOnTheServerAndOnThePhone()
        {
            await using var app = await AppSession.SignedInMember();
            // Kept so the test can check after logout that the server no longer knows this token.
            var token = GlobalsHelper.Current.AccessToken;

            await app.Do(() => app.Find<DashboardHeaderButton>(b => b.LabelText == Strings.EXIT.Upper).Children.OfType<Button>().Single().SendClicked());

            Assert.IsType<StartPage>(app.Page);
            Assert.False((await UserLoginEntityManager.Current.GetLatestLogin()).Data.IsLogged);
            Assert.Null(app.Store.UserByAccessToken(token));
        }

        [Fact]
        public async Task TheBarcodeShowsTheCardOrAsksToContactTheGym()
        {
            await using var app = await AppSession.SignedInMember();
            // The barcode icon is an ImageButton found by its image file name.
            await app.Do(() => app.Find<ImageButton>(b => (b.Source as FileImageSource)?.File == "barcode_icon.png").SendClicked());

            var dashboard = app.ViewModel<DashboardMemberPageViewModel>();
            Assert.True(dashboard.OpenBarcode);
            // The barcode is an image generated into a stream rather than loaded from a file.
            Assert.IsType<StreamImageSource>(dashboard.Barcode);

            // A pinch goes on from the scale each container shows: 2 for the barcode, 1 elsewhere.
            void Pinch(ZoomGestureContainer zoom, double scale)
            {
                // Runs one whole gesture through the recognizer's controller: start, a single
                // update by the given factor around the centre, and end.
                var pinch = (IPinchGestureController)zoom.GestureRecognizers.OfType<PinchGestureRecognizer>().Single();
                pinch.SendPinchStarted(zoom, new Point(0.5, 0.5));
                pinch.SendPinch(zoom, scale, new Point(0.5, 0.5));
                pinch.SendPinchEnded(zoom);
            }
            var barcodeZoom = app.Find<ZoomGestureContainer>();
            // Built in the test and never shown, so it starts from the default scale.
            var other = new ZoomGestureContainer { Content = new Image() };
            await app.Do(() => { Pinch(barcodeZoom, 1.1); Pinch(other, 1.1); });
            // 2 × 1.1 gives 2.2 for the barcode and 1 × 1.1 gives 1.1 for the other container,
            // compared to 3 decimal places.
            Assert.Equal(2.2, barcodeZoom.Content.Scale, 3);
            Assert.Equal(1.1, other.Content.Scale, 3);

            // A second session, signed in as another member, covers the case where the barcode
            // cannot be shown.
            await using var withoutCard = await AppSession.SignedInMember("petros", "member456");
            await withoutCard.Do(() => withoutCard.Find<ImageButton>(b => (b.Source as FileImageSource)?.File == "barcode_icon.png").SendClicked());
            Assert.Equal(Strings.CONTACT_GYM._, withoutCard.Alert.Message);
            Assert.False(withoutCard.ViewModel<DashboardMemberPageViewModel>().OpenBarcode);
        }

        [Fact]
        public async Task ProgramsAndPersonalFilesAreListedAndDownloaded()
        {
            await using var app = await AppSession.SignedInMember();
            Assert.True(app.ViewModel<DashboardMemberPageViewModel>().AreProgramsVisible);

            // The programs frame is the first CustomFrame on the dashboard, and tapping it opens
            // ProgramsPage.
            await app.Do(() => app.Find<CustomFrame>().GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(app.Find<CustomFrame>()));

            Assert.IsType<ProgramsPage>(app.Page);
            var programs = app.ViewModel<ProgramsPageViewModel>();
            Assert.True(programs.IsGymProgramAvailable);
            Assert.Equal(2, programs.Diets.Count);
            Assert.True(programs.AreDietProgramsTwo);
            Assert.EndsWith("program-maria.pdf", programs.PersonalProgram.FilePath);

            await app.Do(() => programs.OpenFileCommand.Execute(programs.GymProgram.FilePath));

            var file = Assert.Single(Directory.GetFiles(app.Phone.Downloads));
            Assert.StartsWith("%PDF", File.ReadAllText(file));
            Assert.Contains("Gym program", File.ReadAllText(file));
        }

        [Fact]
        public async Task AnAnsweredQuestionnaireIsSentAndNotAskedAgain()
        {
            // Questionnaires are not cleared here, so the seeded one pops up after sign-in with
            // its rating controls.
            await using var app = await AppSession.Start();
            await app.Login("maria", "member123");
            Assert.NotNull(app.Find<Syncfusion.SfRating.XForms.SfRating>());

            // All searches the topmost open popup, so every rating in the questionnaire gets 4.
            await app.Do(() => app.All<Syncfusion.SfRating.XForms.SfRating>().ForEach(rating => rating.Value = 4));
            // Submits by tapping its label, then closes the popup with the x icon.
            await app.TapText("Υποβολή");
            await app.TapImage("xiconblack");

            // No rating left visible means the popup has closed.
            Assert.Null(app.Find<Syncfusion.SfRating.XForms.SfRating>());
            // Single: the store holds one questionnaire. Its Answers JSON has a Questions array,
            // and every entry's Answer must be 4.
            var answers = app.Store.Seed.Questionnaires.Single().Answers.Value;
            Assert.All(answers.GetProperty("Questions").EnumerateArray(), q => Assert.Equal(4, q.GetProperty("Answer").GetInt32()));

            await app.Tab(TabbedMemberPage.Page.Messages);
            // Coming back to the dashboard would bring the popup up again if the questionnaire
            // were still pending.
            await app.Tab(TabbedMemberPage.Page.Dashboard);
            Assert.IsType<DashboardMemberPage>(app.Page);
            Assert.Null(app.Find<Syncfusion.SfRating.XForms.SfRating>());
        }

        [Fact]
        public async Task ADeclinedQuestionnaireIsSentAsRefusedAndNotAskedAgain()
        {
            await using var app = await AppSession.Start();
            await app.Login("maria", "member123");

            // Declining is a label tap, and it sends every question with DoesNotConsent true.
            await app.TapText("Δεν επιθυμώ να συμμετάσχω");

            var answers = app.Store.Seed.Questionnaires.Single().Answers.Value;
            Assert.All(answers.GetProperty("Questions").EnumerateArray(), q => Assert.True(q.GetProperty("DoesNotConsent").GetBoolean()));
            // A new start checks that the refusal holds beyond the running app.
            await app.Restart();
            Assert.IsType<DashboardMemberPage>(app.Page);
            Assert.Null(app.Find<Syncfusion.SfRating.XForms.SfRating>());
        }
    }
}
