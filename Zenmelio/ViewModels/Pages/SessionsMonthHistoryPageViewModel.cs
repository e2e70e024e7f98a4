/*
 * Shows one month's sessions, grouped by attendance. Setting SelectedMonthSessions sets the title
 * to "{Month} {Year}" and starts a fetch for that month; RefreshCommand repeats the fetch. The
 * reply's sessions are sorted by start date, split into presence, absence and cancellation groups,
 * and put into GroupedSessions. SessionAttendanceCollectionGroup holds one shared descriptor
 * (name, icon, attendance) for each attendance value, and these descriptors serve as the group
 * keys.
 */
using Zenmelio.Helpers;
using Zenmelio.Localization;
using Zenmelio.Models;
using Zenmelio.Web;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using static Zenmelio.Helpers.CommandActionFactory;

namespace Zenmelio.ViewModels.Pages
{
    public class SessionsMonthHistoryPageViewModel : ZenmelioPageViewModel
    {
        public string Title { get; set; }

        public GroupedCollection<CollectionGrouping<SessionAttendanceCollectionGroup, UserSession>> GroupedSessions { get; set; }

        public ICommand BackButtonCommand { get; set; }
        public ICommand RefreshCommand { get; set; }

        public bool ListIsRefreshing { get; set; }

        private MonthUserSessions selectedMonthSessions;

        public MonthUserSessions SelectedMonthSessions
        {
            get => selectedMonthSessions;
            set
            {
                selectedMonthSessions = value;

                // A null month clears the selection without changing the title or fetching.
                if (selectedMonthSessions == null)
                    return;

                Title =
                    $"{selectedMonthSessions.Month} {selectedMonthSessions.Year}";
                OnPropertyChanged("Title");

                // Started without awaiting, so the setter returns before the sessions arrive.
                FetchDataPerMonth().ConfigureAwait(false);
            }
        }

        public SessionsMonthHistoryPageViewModel()
        {
            BackButtonCommand = new Command(
                async () => await Navigation.PopAsync(),
                () => IsIdle);

            // Refresh reads SelectedMonthSessions, so it relies on a month having been set first.
            RefreshCommand = new Command(async () => await FetchDataPerMonth().ConfigureAwait(false));
        }

        private async Task FetchDataPerMonth()
        {
            IsIdle = false;

            ListIsRefreshing = false;
            OnPropertyChanged("ListIsRefreshing");

            var attendanceWebResponse = await SessionsPerMonthWebClient.Current
                .SessionsPerMonth(new SessionsPerMonthWebRequest
                {
                    Data = new SessionsPerMonthRequestData
                    {
                        Year = SelectedMonthSessions.Year,
                        Month = SelectedMonthSessions.MonthIndex + 1
                    }
                });

            if (!attendanceWebResponse.ResultIsError)
            {
                UpdateListData(attendanceWebResponse.Data.Sessions);
            }
            else
            {
                Helpers.Log.ToAppCenter(attendanceWebResponse);

                // IsIdle is restored before the alert, so the back button works while the alert is
                // shown; GroupedSessions keeps its previous content.
                IsIdle = true;
                await View.DisplayAlert(Strings.ERROR._, Strings.GENERIC_DATA_FETCH_ERROR._, "OK");
            }
        }

        private void UpdateListData(List<UserSession> sessions)
        {
            IsIdle = false;

            // Sorting before grouping keeps each group's sessions in start-date order, because
            // GroupBy keeps the source order inside each group. Grouping uses the shared
            // descriptor instances, so every session with the same attendance lands in one group.
            // The groups are then ordered by the numeric value of their Attendance enum.
            GroupedSessions =
                new GroupedCollection<CollectionGrouping<SessionAttendanceCollectionGroup, UserSession>>(
                    sessions.OrderBy(session => session.StartDate)
                    .GroupBy(
                        session => SessionAttendanceCollectionGroup.GetBySessionAttendance(session.UserAttendance),
                        (key, group) => new CollectionGrouping<SessionAttendanceCollectionGroup, UserSession>(key, group.ToList()))
                        .OrderBy(d => d.Key.Attendance));
            OnPropertyChanged("GroupedSessions");

            IsIdle = true;
        }
    }

    public class SessionAttendanceCollectionGroup
    {
        /// <summary>
        /// One instance per attendance value is built once, when the type is first used; the Upper
        /// names are read at that moment.
        /// </summary>
        private static readonly Dictionary<SessionAttendance, SessionAttendanceCollectionGroup> Groups =
            new Dictionary<SessionAttendance, SessionAttendanceCollectionGroup>()
            {
                {
                    SessionAttendance.Presence,
                    new SessionAttendanceCollectionGroup()
                    {
                        Name = Strings.ATTENDANCES.Upper,
                        Icon = "presence_icon",
                        Attendance = SessionAttendance.Presence
                    }
                },
                {
                    SessionAttendance.Absense,
                    new SessionAttendanceCollectionGroup()
                    {
                        Name = Strings.ABSENCES.Upper,
                        Icon = "absence_icon",
                        Attendance = SessionAttendance.Absense
                    }
                },
                {
                    SessionAttendance.Cancellation,
                    new SessionAttendanceCollectionGroup()
                    {
                        Name = Strings.CANCELLATIONS.Upper,
                        Icon = "cancellation_icon",
                        Attendance = SessionAttendance.Cancellation
                    }
                }
            };

        /// <summary>
        /// An attendance value missing from the dictionary makes the indexer throw
        /// KeyNotFoundException.
        /// </summary>
        public static SessionAttendanceCollectionGroup GetBySessionAttendance(SessionAttendance attendance)
        {
            return Groups[attendance];
        }

        public string Name { get; set; }
        public Color Color { get; set; }
        public string Icon { get; set; }
        public SessionAttendance Attendance { get; set; }
    }
}
