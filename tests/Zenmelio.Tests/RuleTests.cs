/*
 * Exercises the booking rule, local session storage and page disposal without a signed-in app
 * session. xUnit builds a new instance for each test, so the constructor starts the phone platform
 * afresh each time with a new data folder under the temp path, and no test sees another's files.
 * Cells builds booking cells for tomorrow. ServiceBookingRuleEnforcer is attached to them with
 * Regulate and then observed through selection, de-emphasis and RulesAreAbidedBy. Each storage
 * test opens its own new SQLite file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Talrira.Common.Helpers;
using Talrira.XForms.Database;
using Xunit;
using Zenmelio.Booking;
using Zenmelio.Database;
using Zenmelio.Helpers;
using Zenmelio.Models;
using Zenmelio.ViewModels.Controls;

namespace Zenmelio.Tests
{
    public class RuleTests
    {
        // The rules run inside the app, on the phone's platform (colours and fonts depend on it).
        public RuleTests() => Phone.PhonePlatform.Start(new Phone.PhoneOptions
        {
            Server = "http://127.0.0.1:9",
            Version = "1.0.0",
            Data = Path.Combine(Path.GetTempPath(), "zenmelio-test-" + Guid.NewGuid().ToString("N"))
        });

        /// <summary>
        /// Unix epoch time of tomorrow at the given hour, counted from local midnight; hour 18
        /// gives tomorrow 18:00, so every event built from it lies in the future whenever the test
        /// runs.
        /// </summary>
        static long Tomorrow(int hour) => Time.DateToUnixEpochTime(DateTime.Today.AddDays(1).AddHours(hour));

        /// <summary>
        /// Each tuple becomes a cell whose event PK is its position plus one; Cells((10, 9), (10,
        /// 18)) gives PKs 1 and 2 of service 10, starting at 09:00 and 18:00 tomorrow.
        /// </summary>
        static List<BookingEventCellViewModel> Cells(params (long service, int hour)[] events) =>
            events.Select((e, i) => new BookingEventCellViewModel { Event = new GymEvent { PK = i + 1, ServiceId = e.service, StartDate = Tomorrow(e.hour) } }).ToList();

        [Fact]
        public void AOneSessionServiceAllowsOnePickAndUndoesASecond()
        {
            var cells = Cells((10, 9), (10, 18), (10, 19));
            // Three sessions of one service with a limit of one; before any pick the rule is
            // expected to be unmet.
            var rule = new ServiceBookingRuleEnforcer(1);
            rule.Regulate(cells);
            Assert.False(rule.RulesAreAbidedBy);

            cells[0].IsSelected = true;
            Assert.True(rule.RulesAreAbidedBy);
            // After the single allowed pick, the other two cells are greyed out.
            Assert.Equal(new[] { false, true, true }, cells.Select(c => c.IsDeemphasized));

            // A pick past the limit is expected to be reverted at once, leaving the cell
            // unselected.
            cells[2].IsSelected = true;
            Assert.False(cells[2].IsSelected);

            // Unpicking makes the rule unmet again and lifts every de-emphasis.
            cells[0].IsSelected = false;
            Assert.False(rule.RulesAreAbidedBy);
            Assert.All(cells, c => Assert.False(c.IsDeemphasized));
        }

        [Fact]
        public void APairServiceAllowsASecondSessionOfAnotherServiceAnHourApart()
        {
            // PKs 1 to 5: service 21 at 10:00 and 13:00, and service 22 at 11:00, 14:00 and 09:00.
            var cells = Cells((21, 10), (22, 11), (21, 13), (22, 14), (22, 9));
            var rule = new ServiceBookingRuleEnforcer(2);
            rule.Regulate(cells);

            cells[0].IsSelected = true;
            // After picking service 21 at 10:00, the 13:00 and 14:00 cells are greyed, while
            // service 22 at 11:00 and at 09:00 stay open, each an hour from the pick.
            Assert.Equal(new[] { false, false, true, true, false }, cells.Select(c => c.IsDeemphasized));

            cells[1].IsSelected = true;
            Assert.True(rule.RulesAreAbidedBy);
            // With both picks made the rule is met, and every other cell is greyed, including
            // service 22 at 09:00.
            Assert.Equal(new[] { false, false, true, true, true }, cells.Select(c => c.IsDeemphasized));

            // After Clear, unpicking is expected not to lift the greying of cell 5, so changes
            // made after Clear are no longer acted on.
            rule.Clear();
            cells[1].IsSelected = false;
            Assert.True(cells[4].IsDeemphasized);
        }

        [Fact]
        public async Task TheSignedInUsersSessionsAreReplacedListedFromTodayAndCancelledAlone()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sqlite");
            await UserSessionEntityManager.Current.Initialize(path, false);
            // The signed-in user is PK 1. Session 90 belongs to user 2 and is inserted directly
            // with its own UserId.
            GlobalsHelper.Current.User = new User { PK = 1 };
            var sessions = UserSessionEntityManager.Current;
            await sessions.Insert(new UserSession { PK = 90, UserId = 2, StartDate = Tomorrow(9) });
            // Session 91 goes through InsertNewUserSessions and is absent from every later listing
            // for user 1, so the next call with four sessions is expected to replace it.
            await sessions.InsertNewUserSessions(new List<UserSession> { new UserSession { PK = 91, StartDate = Tomorrow(9) } });

            await sessions.InsertNewUserSessions(new List<UserSession>
            {
                new UserSession { PK = 1, StartDate = Tomorrow(18) },
                new UserSession { PK = 2, StartDate = Tomorrow(8), UserAttendance = SessionAttendance.Cancellation },
                new UserSession { PK = 3, StartDate = Time.DateToUnixEpochTime(DateTime.Today.AddDays(-1)) },
                new UserSession { PK = 4, StartDate = Tomorrow(7), UserAttendance = SessionAttendance.WaitingList }
            });

            // The default listing is in start order (4 at 07:00, then 1 at 18:00) and leaves out
            // cancelled session 2 and yesterday's session 3. Passing false keeps the cancelled
            // one, giving 4, 2, 1. User 2 keeps only session 90.
            Assert.Equal(new long[] { 4, 1 }, (await sessions.GetFutureUserSessions(1)).Data.Select(s => s.PK));
            Assert.Equal(new long[] { 4, 2, 1 }, (await sessions.GetFutureUserSessions(1, false)).Data.Select(s => s.PK));
            Assert.Single((await sessions.GetFutureUserSessions(2)).Data);

            // User 1 may cancel its own session 1. Cancelling user 2's session 90 is reported as
            // an error and leaves that session in user 2's list.
            Assert.False((await sessions.CancelUserSession(1, 1)).ResultIsError);
            Assert.True((await sessions.CancelUserSession(1, 90)).ResultIsError);
            Assert.Equal(new long[] { 4 }, (await sessions.GetFutureUserSessions(1)).Data.Select(s => s.PK));
            Assert.Single((await sessions.GetFutureUserSessions(2)).Data);
        }

        /// <summary>
        /// A SQLiteEntity subclass with a required Text, used to see how SQLiteSet handles keys and
        /// failed rows.
        /// </summary>
        class Note : Talrira.XForms.Persistence.SQLiteEntity
        {
            [SQLite.NotNull]
            public string Text { get; set; }
        }

        /// <summary>
        /// An IEntity with an explicit primary key, used with EntityManager.
        /// </summary>
        class Entry : IEntity
        {
            [SQLite.PrimaryKey]
            public long PK { get; set; }
            [SQLite.NotNull]
            public string Text { get; set; }
        }

        [Fact]
        public async Task StoredRowsKeepTheirKeysAndABatchWithAFailedRowIsAnError()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sqlite");
            var notes = new Talrira.XForms.Persistence.SQLiteSet<Note>();
            await notes.Initialize(path);
            await notes.Add(new Note { PK = 1, Text = "first" });
            // A second Add with the same PK replaces the row instead of adding one; a separate
            // connection reads back only the later text.
            await notes.Add(new Note { PK = 1, Text = "again" });
            Assert.Equal(new[] { "again" }, (await new SQLite.SQLiteAsyncConnection(path).Table<Note>().ToListAsync()).Select(n => n.Text));
            // The second note has no Text, so it breaks NotNull, and the whole batch is reported
            // as an error.
            Assert.True((await notes.Add(new[] { new Note { PK = 2, Text = "ok" }, new Note { PK = 3 } })).ResultIsError);

            var entries = new EntityManager<Entry>();
            await entries.Initialize(path, false, true);
            await entries.Insert(new Entry { PK = 1, Text = "given" });
            // An entry with no PK set is stored too, and Select returns both entries in the order
            // they were inserted.
            await entries.Insert(new Entry { Text = "generated" });
            Assert.Equal(new[] { "given", "generated" }, (await entries.Select()).Data.Select(e => e.Text));
            // new Entry() leaves Text null, so this batch is expected to report an error.
            Assert.True((await entries.InsertAll(new[] { new Entry { Text = "ok" }, new Entry() })).ResultIsError);
        }

        [Fact]
        public void APageWhoseViewModelWasClearedIsDisposedQuietly()
        {
            // The test passes only if disposing does not throw when BindingContext has been
            // cleared to null.
            var page = new Views.Pages.LoginPage { BindingContext = null };
            page.Dispose();
        }
    }
}
