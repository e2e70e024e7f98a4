/*
 * Lists the member's session counts month by month for one chosen year. Years runs from the
 * current year down to the member's first year. Setting SelectedYear starts a web fetch, and the
 * reply's month strings become MonthUserSessions rows. The first time the tab gets focus it
 * selects the newest year, and that triggers the first load. Tapping a month that has sessions
 * opens SessionsMonthHistoryPage for it.
 */
using Zenmelio.Helpers;
using Zenmelio.Models;
using Zenmelio.Views.Pages;
using Zenmelio.Web;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Zenmelio.Localization;

namespace Zenmelio.ViewModels.Pages
{
    public class SessionsHistoryPageViewModel : ZenmelioPageViewModel
    {
        public string Title { get; } = Strings.SESSIONS_RECORDS._;

        public List<int> Years { get; set; }
        public ObservableCollection<MonthUserSessions> MonthsData { get; set; }
        public bool ListIsRefreshing { get; set; }
        public Command RefreshCommand { get; set; }

        private int selectedYear;

        public int SelectedYear
        {
            get => selectedYear;
            set
            {
                // Years before 2000 and repeats of the current year are ignored, so choosing the
                // same year again does not refetch; RefreshCommand does that.
                if (value < 2000 || selectedYear == value)
                    return;

                selectedYear = value;
                OnPropertyChanged(nameof(SelectedYear));

                // The fetch is started and not awaited, so the setter returns at once and the list
                // fills in when the reply arrives.
                FetchDataPerYear().ConfigureAwait(false);
            }
        }

        private MonthUserSessions selectedMonthSessions;

        public MonthUserSessions SelectedMonthSessions
        {
            get => selectedMonthSessions;
            set
            {
                selectedMonthSessions = value;

                // A null selection or a month with zero sessions only stores the value; no detail
                // page opens.
                if (selectedMonthSessions == null || selectedMonthSessions.NumSessions == 0)
                    return;

                Navigation.PushAsync(new SessionsMonthHistoryPage(SelectedMonthSessions));
            }
        }

        public SessionsHistoryPageViewModel()
        {
            InitializeYears();

            RefreshCommand = new Command(async () => await FetchDataPerYear());
        }

        public override void ViewReceivedTabFocus()
        {
            base.ViewReceivedTabFocus();

            // selectedYear starts at 0, so only the first focus picks a year; Years[0] is the
            // newest year because InitializeYears counts down.
            if (SelectedYear == 0)
                SelectedYear = Years[0];
        }

        private void InitializeYears()
        {
            var CurrentYear = System.DateTime.Today.Year;
            var UserSince = GlobalsHelper.Current.User.MemberSince;

            Years = new List<int>();
            // If MemberSince is two years before the current year, the list holds three years,
            // newest first.
            for (var Year = CurrentYear; Year >= UserSince; Year--)
                Years.Add(Year);
        }

        private async Task FetchDataPerYear()
        {
            IsIdle = false;

            // The refreshing flag is cleared as soon as a fetch starts, so the pull-to-refresh
            // indicator stops while the request runs.
            ListIsRefreshing = false;
            OnPropertyChanged("ListIsRefreshing");

            var attendanceWebResponse = await SessionsPerYearWebClient.Current
                .SessionsPerYear(new SessionsPerYearWebRequest
                {
                    Data = new SessionsPerYearRequestData
                    {
                        Year = SelectedYear
                    }
                });

            // On success IsIdle is restored by UpdateListData; the error path restores it itself.
            if (!attendanceWebResponse.ResultIsError)
            {
                UpdateListData(attendanceWebResponse.Data.Months);
            }
            else
            {
                Helpers.Log.ToAppCenter(attendanceWebResponse);

                IsIdle = true;

                // A DataMissingError is logged but shows no alert, and the list keeps its previous
                // months.
                if (attendanceWebResponse.Result != Talrira.Common.Web.ResultCode.DataMissingError)
                    await View.DisplayAlert(Strings.ERROR._, Strings.GENERIC_DATA_FETCH_ERROR._, "OK");
            }
        }

        private void UpdateListData(List<string> months)
        {
            IsIdle = false;

            var monthsSessions = new List<MonthUserSessions>();
            // Each entry's position becomes its zero-based MonthIndex, and its text is parsed as a
            // count: ["4", "0"] gives month 0 with 4 sessions and month 1 with none. Text that is
            // not a number makes int.Parse throw.
            for (var monthIndex = 0; monthIndex < months.Count; monthIndex++)
                monthsSessions.Add(new MonthUserSessions
                {
                    MonthIndex = monthIndex,
                    Year = SelectedYear,
                    NumSessions = int.Parse(months[monthIndex])
                });

            MonthsData = new ObservableCollection<MonthUserSessions>(monthsSessions);
            OnPropertyChanged("MonthsData");

            IsIdle = true;
        }
    }
}
