/*
 * Signs in as a trainer and checks the dashboard, saving attendance and logging out. The
 * dashboard's expected events come from the seeded classes of trainer 2001 that start today or
 * later, in start order. For attendance, an event is selected, one member's switch is turned on
 * and the result is saved, and then each member's booking state is read from the seeded data.
 * Logout is checked on the phone and against the store's token lookup.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xunit;
using Zenmelio.BackOffice;
using Zenmelio.Helpers;
using Zenmelio.Localization;
using Zenmelio.ViewModels.Pages;
using Zenmelio.Views.Controls;
using Zenmelio.Views.Pages;

namespace Zenmelio.Tests
{
    public class TrainerTests
    {
        [Fact]
        public async Task TheTrainerDashboardListsTheTrainersClassesFromToday()
        {
            await using var app = await AppSession.Start();
            await app.Login("nikos", "trainer123");

            // A class counts if it starts at or after local midnight, so classes earlier today are
            // included.
            var expected = app.Store.Seed.Classes.Where(c => c.TrainerId == 2001 && c.Start >= DateTime.Today).OrderBy(c => c.Start).Select(c => c.Id);
            Assert.Equal(expected, app.ViewModel<DashboardTrainerPageViewModel>().GymEvents.Select(e => e.PK));
        }

        [Fact]
        public async Task AttendanceMarksTheCheckedMembersPresentAndTheOtherBookedMembersAbsent()
        {
            await using var app = await AppSession.Start();
            await app.Login("nikos", "trainer123");
            var dashboard = app.ViewModel<DashboardTrainerPageViewModel>();

            await app.Do(() => dashboard.SelectedEvent = dashboard.GymEvents.Single(e => e.PK == 300));
            Assert.IsType<GymEventAttendancePage>(app.Page);
            var attendance = app.ViewModel<GymEventAttendancePageViewModel>();
            Assert.Equal(new long[] { 700, 701, 702 }, attendance.EventAttendance.Select(s => s.PK));
            // The last member waits; the trainer does not.
            Assert.True(attendance.EventAttendance.Last().isOnWaiting);
            Assert.False(GlobalsHelper.Current.User.isOnWaiting);

            var maria = attendance.EventAttendance.Single(s => s.PK == 700);
            // Only the switch of booking 700 is turned on; 701 stays off, and 702 is on the
            // waiting list.
            await app.Do(() => ((Layout<View>)app.Cell(app.Find<ListView>(), maria).View).Children.OfType<Switch>().Single().IsToggled = true);
            await app.TapButton(Strings.SAVE.Upper);
            await app.Answer(Strings.YES.Upper);

            Assert.Equal(Strings.ATTENDANCE_SAVE_SUCCESS._, app.Alert.Message);
            // The checked member becomes Presence, the unchecked booked member Absence, and the
            // waiting-list booking keeps WaitingList.
            Assert.Equal(new[] { Attendance.Presence, Attendance.Absence, Attendance.WaitingList },
                new long[] { 700, 701, 702 }.Select(id => app.Store.Seed.Bookings.Single(b => b.Id == id).Attendance));
        }

        [Fact]
        public async Task ATrainerLogsOutOnThePhoneOnly()
        {
            await using var app = await AppSession.Start();
            await app.Login("nikos", "trainer123");
            var token = GlobalsHelper.Current.AccessToken;

            await app.Do(() => app.Find<DashboardHeaderButton>(b => b.LabelText == Strings.EXIT.Upper).Children.OfType<Button>().Single().SendClicked());

            Assert.IsType<StartPage>(app.Page);
            // The store still resolves the old token, so logout ended nothing on the server. The
            // restart still lands on the start page because the phone's login was cleared.
            Assert.NotNull(app.Store.UserByAccessToken(token));
            await app.Restart();
            Assert.IsType<StartPage>(app.Page);
        }
    }
}
