/*
 * Backs the attendance screen for one gym event: setting SelectedEvent downloads that event's
 * attendance list, which is turned into UserSession rows and shown with non-waiting members first.
 * The user marks attendance on those rows, and after confirming, the attended rows are sent back
 * to the server. While converting the rows it also updates the app user's own waiting-list flag,
 * and the save request later sends that flag. IsIdle is false during fetches and saves and is set
 * back to true when they end, including after a fetch error.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Zenmelio.Localization;
using Zenmelio.Models;
using Zenmelio.Web;
using Xamarin.Forms;
using Zenmelio.Helpers;

namespace Zenmelio.ViewModels.Pages
{
    public class GymEventAttendancePageViewModel : ZenmelioPageViewModel
    {
        #region Variables

        // Localizable Strings
        public string Title => Strings.ATTENDANCE_REGISTRATION._;

        public string SaveString => Strings.SAVE.Upper;

        GymEvent selectedEvent;
        public GymEvent SelectedEvent
        {
            get => selectedEvent;
            // Assigning an event is what starts loading, and FetchEventData reads
            // SelectedEvent.PK, so the event must be set before any fetch. Each assignment also
            // replaces RefreshCommand with a new command that runs the same action.
            set
            {
                selectedEvent = value;
                OnPropertyChanged(nameof(SelectedEvent));

                RefreshCommand = new Command(async () => await FetchEventData());
                // The fetch is started without awaiting, so the setter returns before the data
                // arrives.
                FetchEventData().ConfigureAwait(false);
            }
        }

        public ObservableCollection<UserSession> EventAttendance { get; set; }
        public ICommand BackButtonCommand { get; set; }
        public ICommand SaveEventAttendanceCommand { get; set; }
        public bool EventHasMembers { get; set; }

        // Refresh
        public ICommand RefreshCommand { get; set; }
        public bool ListIsRefreshing { get; set; }

        #endregion


        #region Constructors

        public GymEventAttendancePageViewModel()
        {
            // The can-execute predicate reads IsIdle, which is false while data loads or saves.
            BackButtonCommand = new Command(async () => await Navigation.PopAsync(), () => IsIdle);
            SaveEventAttendanceCommand = new Command(async () => await SaveSessionAttendanceRequest());

            RefreshCommand = new Command(async () => await FetchEventData());

            // Raised here so bindings read the initial false value.
            OnPropertyChanged(nameof(EventHasMembers));
        }
        #endregion


        #region Fetch Methods

        /// <summary>
        /// The main method for gathering the list of users attendance for the selected gym event.
        /// 
        /// Fetches the gym event attendance data from the API.
        /// </summary>
        private async Task FetchEventData()
        {
            IsIdle = false;

            // Stop the list from refreshing
            ListIsRefreshing = false;
            OnPropertyChanged(nameof(ListIsRefreshing));

            // Fetch the data from the remote Web API
            var gymEvents = await GymEventAttendanceWebClient.Current.GymEventAttendance(new GymEventAttendanceWebRequest
            {
                Data = new GymEventAttendanceRequestData()
                {
                    EventId = SelectedEvent.PK
                }
            });

            // If no errors update the list, otherwise alert the user
            if (!gymEvents.ResultIsError)
            {
                // Each fetch sets EventHasMembers, so a later empty result reports no members.
                EventHasMembers = gymEvents.Data.UsersAttendance.Count > 0;
                OnPropertyChanged(nameof(EventHasMembers));

                // On success, UpdateListData sets IsIdle back to true; the error branch does this
                // itself.
                UpdateListData(gymEvents.Data.UsersAttendance);
            }
            else
            {
                IsIdle = true;

                Log.ToAppCenter(gymEvents);

                await View.DisplayAlert(Strings.ERROR._, Strings.GENERIC_DATA_FETCH_ERROR._, "OK");
            }
        }

        /// <summary>
        /// Runs synchronously and gives every row the GymEventId of selectedEvent, which is the
        /// event whose attendance was just fetched.
        /// </summary>
        private void UpdateListData(List<UserSessionAttendance> sessionAttendance)
        {
            IsIdle = false;

            List<UserSession> userSessions = new List<UserSession>();

            sessionAttendance.ForEach(userAttendance =>
            {
                // Attended maps to Presence and everything else to Pending; waiting-list state
                // is carried separately on both the session and its User.
                userSessions.Add(new UserSession { PK = userAttendance.SessionId, GymEventId = selectedEvent.PK, IsTrial = userAttendance.IsTrial, isOnWaiting = userAttendance.isOnWaiting, User = new User { Name = userAttendance.Name, isOnWaiting = userAttendance.isOnWaiting }, UserAttendance = userAttendance.Attended ? SessionAttendance.Presence : SessionAttendance.Pending });

                // Make sure our app member status is aware of its waitinglist state: only the app
                // user's own row tells it.
                if (userAttendance.UserId == GlobalsHelper.Current.User.PK)
                    GlobalsHelper.Current.User.isOnWaiting = userAttendance.isOnWaiting;
            });

            // OrderBy on the bool puts false before true, so members not on the waiting list come
            // first; the sort is stable, so the server's order is kept within each group.
            EventAttendance = new ObservableCollection<UserSession>(userSessions.OrderBy(i => i.isOnWaiting));
            OnPropertyChanged(nameof(EventAttendance));
            OnPropertyChanged("isOnWaiting");
            OnPropertyChanged(nameof(User));

            IsIdle = true;
        }
        #endregion


        #region Save Attendance

        /// <summary>
        /// Nothing is sent unless the user answers yes to the confirmation.
        /// </summary>
        private async Task SaveSessionAttendanceRequest()
        {
            var saveQuestion = await View.DisplayAlert(Strings.ATTENTION._,
                                        Strings.SESSION_ATTENDANCE_SAVE_CONFIRMATION._,
                                        Strings.YES.Upper, Strings.NO.Upper);

            if(saveQuestion)
                await SaveSessionAttendance();
        }

        private async Task SaveSessionAttendance()
        {
            IsIdle = false;

            // Only rows marked as attended are sent, each with Attended true. For example, with
            // row A attended, row B not attended and row C attended while waiting, Members holds A
            // and C, and C keeps its waiting flag. The top-level isOnWaiting is the app user's
            // flag from the last UpdateListData.
            var request = new SetGymEventAttendanceWebRequest
            {
                Data = new SetGymEventAttendanceRequestData
                {
                    GymEventId = SelectedEvent.PK,
                    isOnWaiting = GlobalsHelper.Current.User.isOnWaiting,
                    Members = EventAttendance
                        .Where(userSession => userSession.UserHasAttended)
                        .Select(userSession => new UserSessionAttendance
                        {
                            SessionId = userSession.PK,
                            Attended = userSession.UserHasAttended,
                            isOnWaiting = userSession.isOnWaiting
                        }).ToList()
                }
            };

            var setGymEventAttendanceWebResponse = await SetGymEventAttendanceWebClient.Current.SetSessionAttendance(request);

            // IsIdle is restored before the result alert, so it does not wait for the user to
            // dismiss the alert.
            IsIdle = true;
            if (!setGymEventAttendanceWebResponse.ResultIsError)
            {
                await View.DisplayAlert(Strings.SUCCESS._, Strings.ATTENDANCE_SAVE_SUCCESS._, "OK");
            }
            else
            {
                await View.DisplayAlert(Strings.ERROR._, Strings.GENERIC_ERROR._, "OK");
            }
        }
        #endregion
    }
}
