using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using Zenmelio.BackOffice;
using Zenmelio.Database;
using Zenmelio.Localization;
using Zenmelio.Models;
using Zenmelio.ViewModels.Pages;
using Zenmelio.Views.Pages;

namespace Zenmelio.Tests
{
    public class HistoryAndMessagesTests
    {
        [Fact]
        public async Task AYearShowsItsMonthsAndAMonthItsSessionsGroupedByAttendance()
        {
            await using var app = await AppSession.SignedInMember();
            await app.Tab(TabbedMemberPage.Page.SessionsHistory);
            var history = app.ViewModel<SessionsHistoryPageViewModel>();

            // A year without sessions answers DataMissingError: no alert, and the shown year stays.
            await app.Do(() => history.SelectedYear = 2023);
            Assert.Null(app.Alert);

            // Three days ago is in the current month except on its first three days, when it falls
            // in the previous month: on 2 March it gives February, and on 1 to 3 January it also
            // gives the previous year.
            var month = DateTime.Today.AddDays(-3);
            // The member's seeded bookings whose class starts in that month and year. They are
            // read from the store before the app is driven, and they give the expected values for
            // both the month count and the grouped page.
            var bookings = app.Store.Seed.Bookings.Where(b => b.UserId == 1001 && app.Store.Class(b.ClassId).Start.Year == month.Year && app.Store.Class(b.ClassId).Start.Month == month.Month).ToList();
            await app.Do(() => history.SelectedYear = month.Year);
            var months = history.MonthsData;
            // One entry per month, so a month sits at index month minus 1; March is months[2].
            Assert.Equal(12, months.Count);
            // The month's count includes only bookings with Presence attendance.
            Assert.Equal(bookings.Count(b => b.Attendance == Attendance.Presence), months[month.Month - 1].NumSessions);

            // Selecting a month pushes the month page, which is asserted next.
            await app.Do(() => history.SelectedMonthSessions = months[month.Month - 1]);

            Assert.IsType<SessionsMonthHistoryPage>(app.Page);
            var groups = app.ViewModel<SessionsMonthHistoryPageViewModel>().GroupedSessions;
            // Pending and WaitingList bookings are left out. The rest are grouped by their
            // attendance cast to SessionAttendance and ordered by that enum's value, so the page's
            // groups must come in the same order and with the same counts.
            var expected = bookings.Where(b => b.Attendance != Attendance.Pending && b.Attendance != Attendance.WaitingList)
                .GroupBy(b => (SessionAttendance)b.Attendance).OrderBy(g => g.Key);
            Assert.Equal(expected.Select(g => g.Key), groups.Select(g => g.Key.Attendance));
            Assert.Equal(expected.Select(g => g.Count()), groups.Select(g => g.NumItems));
        }

        [Fact]
        public async Task MessagesAreListedNewestFirstReadAndDeleted()
        {
            await using var app = await AppSession.SignedInMember();
            await app.Tab(TabbedMemberPage.Page.Messages);
            var list = app.ViewModel<MessagesPageViewModel>();
            // Two seeded messages, newest first: Holiday hours comes before Welcome, and neither
            // is read at the start.
            Assert.Equal(new[] { "Holiday hours", "Welcome" }, list.Messages.Select(m => m.Title));
            Assert.All(list.Messages, m => Assert.False(m.IsRead));

            // Opening the first message shows its detail page and marks it read in the phone's
            // local database, not only in the view model.
            await app.Do(() => list.SelectedMessage = list.Messages.First());
            Assert.IsType<MessageDetailsPage>(app.Page);
            Assert.True((await MessagesEntityManager.Current.GetUserMessages()).Data.Single(m => m.Title == "Holiday hours").IsRead);

            // Deleting asks for confirmation and then reports success. Each alert must be answered
            // with OK before the next one shows, and after the second the app is back on the list.
            await app.Do(() => app.ViewModel<MessageDetailsPageViewModel>().DeleteButtonCommand.Execute(null));
            Assert.Equal(Strings.CONFIRM_MESSAGE_DELETION._, app.Alert.Message);
            await app.Answer("OK");
            Assert.Equal(Strings.MESSAGE_DELETION_SUCCESS._, app.Alert.Message);
            await app.Answer("OK");

            Assert.IsType<MessagesPage>(app.Page);
            Assert.Equal(new[] { "Welcome" }, app.ViewModel<MessagesPageViewModel>().Messages.Select(m => m.Title));

            // The next fetches ask only for messages after the watermark: the deleted one stays
            // deleted and none is stored twice, on the tab again and at a new start.
            await app.Tab(TabbedMemberPage.Page.Dashboard);
            await app.Tab(TabbedMemberPage.Page.Messages);
            // Restart starts the app again on the same phone and data folder, so the local
            // database carries over.
            await app.Restart();
            await app.Tab(TabbedMemberPage.Page.Messages);
            Assert.Equal(new[] { "Welcome" }, app.ViewModel<MessagesPageViewModel>().Messages.Select(m => m.Title));
            // Checks the rows stored locally as well as the list on screen.
            Assert.Equal(new[] { "Welcome" }, (await MessagesEntityManager.Current.Select()).Data.Select(m => m.Title));
        }
    }
}
