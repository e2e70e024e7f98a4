/*
 * Drives the member's booking flow end to end through an AppSession: upcoming sessions, event
 * search, reserving, waiting lists, cancelling and calendar entries. UpcomingSessions signs a
 * member in and opens the FutureSessions tab. Search walks from the booking button to the events
 * page, and Reserve selects one event and confirms it. Results are checked in the view models, in
 * the alerts through localized strings, and in app.Store's seeded data, where the member's
 * bookings carry user id 1001.
 */
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xunit;
using Zenmelio.BackOffice;
using Zenmelio.Localization;
using Zenmelio.Models;
using Zenmelio.ViewModels.Controls;
using Zenmelio.ViewModels.Pages;
using Zenmelio.Views.Controls;
using Zenmelio.Views.Pages;

namespace Zenmelio.Tests
{
    public class SessionsTests
    {
        /// <summary>
        /// The defaults are the account most tests use; the blocked-member test passes other
        /// credentials.
        /// </summary>
        static async Task<AppSession> UpcomingSessions(string username = "maria", string password = "member123")
        {
            var app = await AppSession.SignedInMember(username, password);
            await app.Tab(TabbedMemberPage.Page.FutureSessions);
            return app;
        }

        /// <summary>
        /// Single throws, and so fails the test, if the store holds no booking or several bookings
        /// of user 1001 for that class.
        /// </summary>
        static BackOffice.Booking BookingOf(AppSession app, long classId) =>
            app.Store.Seed.Bookings.Single(b => b.UserId == 1001 && b.ClassId == classId);

        /// <summary>Searches the subscription's first service and shows the events, as the booking pages do.</summary>
        static async Task<BookingEventsPageViewModel> Search(AppSession app, string subscription)
        {
            await app.TapButton(Strings.BOOK_SESSION.Upper);
            Assert.IsType<BookingSearchPage>(app.Page);
            // Before a service is picked the search cannot run: a tap does nothing.
            Assert.False(app.ViewModel<BookingSearchPageViewModel>().SearchButtonCommand.CanExecute(null));
            await app.TapButton(Strings.SEARCH.Upper);
            Assert.IsType<BookingSearchPage>(app.Page);
            // The subscription is picked by name, so the service picker that follows lists that
            // subscription's services.
            await app.Do(() => app.Find<Picker>(p => p.Title == Strings.SUBSCRIPTION._).SelectedItem =
                app.ViewModel<BookingSearchPageViewModel>().Subscriptions.Single(s => s.Name == subscription));
            await app.Do(() => app.Find<Picker>(p => p.Title == Strings.SERVICE._).SelectedIndex = 0);
            await app.TapButton(Strings.SEARCH.Upper);
            Assert.IsType<BookingEventsPage>(app.Page);
            return app.ViewModel<BookingEventsPageViewModel>();
        }

        static async Task Reserve(AppSession app, BookingEventsPageViewModel events, long classId)
        {
            // The cell is selected on the events view model; tapping reserve then raises a confirm
            // alert, which is answered with OK.
            await app.Do(() => events.SelectedCategoryEvents.Single(c => c.Event.PK == classId).IsSelected = true);
            await app.TapButton(Strings.RESERVE.Upper);
            Assert.Equal(Strings.CONFIRM.Upper, app.Alert.Title);
            await app.Answer("OK");
        }

        [Fact]
        public async Task UpcomingSessionsListBookedThenWaitingListSessions()
        {
            await using var app = await UpcomingSessions();

            var sessions = app.ViewModel<FutureSessionsPageViewModel>().DataSource;

            // Booked sessions 700 and 703 come before waiting-list session 707, and each kind is
            // shown with its own cell type.
            Assert.Equal(new long[] { 700, 703, 707 }, sessions.Select(s => s.PK));
            Assert.Equal(SessionAttendance.WaitingList, sessions.Last().UserAttendance);
            Assert.IsType<SessionWaitingListViewCell>(app.Cell(app.Find<ListView>(), sessions.Last()));
            Assert.IsType<SessionBookedViewCell>(app.Cell(app.Find<ListView>(), sessions.First()));
        }

        [Fact]
        public async Task ACancelledSessionIsFreedOnTheServerAndLeavesTheList()
        {
            await using var app = await UpcomingSessions();
            var session = app.ViewModel<FutureSessionsPageViewModel>().DataSource.Single(s => s.PK == 703);

            // The cell holds exactly one button, the cancel button, and it asks for confirmation
            // before the booking is cancelled.
            await app.Do(() => ((Layout<View>)app.Cell(app.Find<ListView>(), session).View).Children.OfType<Button>().Single().SendClicked());
            Assert.Equal(Strings.CONFIRM_CANCELLATION._, app.Alert.Message);
            await app.Answer(Strings.YES._);

            // List entry 703 stands for class 303 in the store; once confirmed, that booking is
            // marked Cancellation and the entry leaves the list.
            Assert.Equal(Attendance.Cancellation, BookingOf(app, 303).Attendance);
            Assert.DoesNotContain(app.ViewModel<FutureSessionsPageViewModel>().DataSource, s => s.PK == 703);
        }

        [Fact]
        public async Task ABookedClassTakesASlotAndShowsAmongTheUpcomingSessions()
        {
            await using var app = await UpcomingSessions();
            var events = await Search(app, "Pilates 10 sessions");
            // Free slots are read before reserving, so a drop of exactly one can be checked
            // afterwards.
            var freeSlots = app.Store.FreeSlots(app.Store.Class(301));

            // The rule's toast shows a second after the events, and a new size does not hide it.
            var toast = app.Find<BookingInfoToast>();
            Assert.True(app.OnUi(() => toast.Opacity) > 0);
            await app.Do(() => toast.Layout(new Rectangle(0, 0, 300, 120)));
            Assert.True(app.OnUi(() => toast.IsVisible && toast.Opacity > 0));

            await Reserve(app, events, 301);
            // Success is shown as a label and dismissed through its close text, which returns to
            // the upcoming sessions page.
            Assert.Equal("Η κράτηση ολοκληρώθηκε με επιτυχία!", app.Find<Label>(l => l.Text.StartsWith("Η κράτηση")).Text);
            await app.TapText("Κλείσιμο");

            Assert.IsType<FutureSessionsPage>(app.Page);
            // The new booking starts as Pending, takes one free slot and shows up among the
            // upcoming sessions.
            Assert.Equal(Attendance.Pending, BookingOf(app, 301).Attendance);
            Assert.Equal(freeSlots - 1, app.Store.FreeSlots(app.Store.Class(301)));
            Assert.Contains(app.ViewModel<FutureSessionsPageViewModel>().DataSource, s => s.GymEventId == 301);
        }

        [Fact]
        public async Task AFullClassIsJoinedThroughItsWaitingList()
        {
            await using var app = await UpcomingSessions();
            var events = await Search(app, "Pilates 10 sessions");
            // Full class 302 is absent from the events shown by default.
            Assert.DoesNotContain(events.SelectedCategoryEvents, c => c.Event.PK == 302);

            // After choosing the second toggle option, class 302 can be selected; Reserve would
            // throw otherwise.
            await app.Do(() => app.Find<ButtonToggleGroup>().SelectedIndex = 1);
            await Reserve(app, events, 302);
            await app.TapText("Κλείσιμο");

            Assert.Equal(Attendance.WaitingList, BookingOf(app, 302).Attendance);
            Assert.Contains(app.ViewModel<FutureSessionsPageViewModel>().DataSource, s => s.GymEventId == 302 && s.UserAttendance == SessionAttendance.WaitingList);
        }

        [Fact]
        public async Task ABookingPastTheSubscriptionsSessionsIsRefused()
        {
            await using var app = await UpcomingSessions();
            // Reserving through the two-session subscription is expected to be refused with the
            // sessions-excess message and to leave no booking of user 1001 for class 301.
            var events = await Search(app, "Pilates 2 sessions");

            await Reserve(app, events, 301);

            Assert.Equal(Strings.BOOKING_DENIED_DUE_TO_SESSIONS_EXCESS._, app.Alert.Message);
            Assert.DoesNotContain(app.Store.Seed.Bookings, b => b.UserId == 1001 && b.ClassId == 301);
        }

        [Fact]
        public async Task ABlockedMemberCannotOpenTheBooking()
        {
            // A different member, whom the test expects to be blocked from booking.
            await using var app = await UpcomingSessions("petros", "member456");

            await app.TapButton(Strings.BOOK_SESSION.Upper);

            Assert.Equal(Strings.PLEASECONTACTSUPPORT._, app.Alert.Message);
            // After the alert the app stays on the upcoming sessions page.
            Assert.IsType<FutureSessionsPage>(app.Page);
        }

        [Fact]
        public async Task ABookedSessionGoesToTheChosenCalendarWhichIsRememberedAtTheNextStart()
        {
            await using var app = await UpcomingSessions();
            var events = await Search(app, "Pilates 10 sessions");
            await Reserve(app, events, 301);
            // Calendar events are counted first, so Skip can pick out the single event added by
            // the tap.
            var added = Plugin.Calendars.CrossCalendars.Current.Events.Count;

            await app.TapText("Προσθήκη σε ημερολόγιο");
            var calendars = app.Find<ListView>();
            // Only one calendar is offered; selecting it adds an event there at the class's start
            // time.
            Assert.Equal(new[] { "Personal" }, calendars.ItemsSource.Cast<Plugin.Calendars.Abstractions.Calendar>().Select(c => c.Name));
            await app.Do(() => calendars.SelectedItem = calendars.ItemsSource.Cast<object>().Single());

            var entry = Plugin.Calendars.CrossCalendars.Current.Events.Skip(added).Single();
            Assert.Equal("Personal", entry.Key.Name);
            Assert.Equal(app.Store.Class(301).Start, entry.Value.Start);

            // A new run of the app starts without the choice in memory and reads it back.
            SessionBookingMessageViewModel.CalendarValue = "";
            await app.Restart();
            Assert.Equal("Personal", SessionBookingMessageViewModel.CalendarValue);
        }
    }
}
