/*
 * Backs the future-sessions page: on pull-to-refresh, or when the page appears while idle, it
 * downloads the sessions, stores them in the local database and then rebuilds the list from that
 * database, so the list still shows local data when the download fails. Booking first asks the
 * server whether the member is blocked, then opens the booking search modally. A cell starts a
 * cancellation by publishing a "SessionCellButtonClicked" message; after the user confirms, the
 * session is cancelled on the server and then locally. IsIdle is false while each of these
 * operations runs and is set back to true when it ends.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Zenmelio.Database;
using Zenmelio.Helpers;
using Zenmelio.Localization;
using Zenmelio.Models;
using Zenmelio.Views.Pages;
using Zenmelio.Web;
using Xamarin.Forms;

namespace Zenmelio.ViewModels.Pages
{
    public class FutureSessionsPageViewModel : ZenmelioPageViewModel
    {
        // Localizable values
        public string Title => Strings.SESSIONS._;

        public string NoSessionsString => Strings.NO_FUTURE_SESSIONS.Upper;

        public string BookSessionString => Strings.BOOK_SESSION.Upper;
        
        // Variables
        public ObservableCollection<UserSession> DataSource { get; set; }
        public Command RefreshCommand { get; set; }
        public Command BookSessionCommand { get; set; }
        public bool ListIsRefreshing { get; set; }
        public bool DataListIsEmpty{ get; set; }

        public FutureSessionsPageViewModel()
        {
            RefreshCommand = new Command(async () => await FetchSessionsData());

            // The can-execute predicate reads IsIdle, which stays false while the blocked check
            // and the navigation run.
            BookSessionCommand = new Command(async () => await NavigateToBookingPage(), () => IsIdle);

            // Cells publish the tapped UserSession with this message, and the handler asks for
            // confirmation before cancelling anything.
            MessagingCenter.Subscribe<UserSession>(this, "SessionCellButtonClicked", async (session) => await CancellationRequest(session));
		}

        private async Task NavigateToBookingPage()
        {
	        IsIdle = false;

			var memberBlockedResult = await MemberBlockedWebClient.Current.GetMemberBlocked();

			if (!memberBlockedResult.ResultIsError)
			{
				// The comparison ignores case, so "false" or "FALSE" lets the member book, while
				// any other value, such as "True", shows the contact-support alert.
				if (memberBlockedResult.Data.IsBlocked.ToUpper() != "False".ToUpper())
				{
					IsIdle = true;

					await View.DisplayAlert(Strings.ATTENTION._, Strings.PLEASECONTACTSUPPORT._, "OK");

				}
				else
				{
					await Navigation.PushModalAsync(new NavigationPage(new BookingSearchPage()));
					IsIdle = true;
				}
			}
			else
			{
				Log.ToAppCenter(memberBlockedResult);

				IsIdle = true;

				await View.DisplayAlert(Strings.ERROR._, Strings.GENERIC_DATA_FETCH_ERROR._, "OK");
			}


			
		}

		private async Task FetchSessionsData()
		{
			IsIdle = false;

            // Stop the list from refreshing
            ListIsRefreshing = false;
            // The notification lets the bound list stop its refresh spinner.
            OnPropertyChanged(nameof(ListIsRefreshing));
            
            // Fetch the sessions from the remote Web API
            var sessions = await FutureSessionsWebClient.Current.GetSessions();

			if (!sessions.ResultIsError)
			{
				// Store the sessions locally
				var operationResult =
					await UserSessionEntityManager.Current.InsertNewUserSessions(sessions.Data.Sessions);

				if (operationResult.ResultIsError) Log.M(operationResult.Exception);
			}
			else if (sessions.Result != Talrira.Common.Web.ResultCode.NO_RESULTS)
			{
				Log.ToAppCenter(sessions);

				await View.DisplayAlert(Strings.ERROR.Upper, Strings.GENERIC_DATA_FETCH_ERROR._, "OK");
			}

			// Regardless of a successful web request our data is updated, so let's update the ui!
			await UpdateSessions();
        }

		public override void ViewAppearing()
		{
			base.ViewAppearing();

			// Make sure we only update our data while the page is idle, prevent the get request from running multiple times if we switch app tabs fast
			if(IsIdle)
				FetchSessionsData().ConfigureAwait(false);
		}

		private async Task UpdateSessions()
		{
			IsIdle = false;

			var futureSessions = await UserSessionEntityManager.Current.GetFutureUserSessions(GlobalsHelper.Current.User.PK, false);

			// Rows are sorted by the underlying value of the UserAttendance enum, which groups
			// them by attendance state.
			DataSource = new ObservableCollection<UserSession>(futureSessions.Data.OrderBy(session => session.UserAttendance));

			DataListIsEmpty = DataSource.Count == 0;

			OnPropertyChanged(nameof(DataSource));
			OnPropertyChanged(nameof(DataListIsEmpty));
			IsIdle = true;
		}

		private async Task CancellationRequest(UserSession session)
        {
			var deleteQuestion = await View.DisplayAlert(Strings.ATTENTION._,
										Strings.CONFIRM_CANCELLATION._,
										Strings.YES._, Strings.NO._);

			if (deleteQuestion)
			{
				IsIdle = false;

				// The server request carries the session key as a string.
				var request = new CancelSessionWebRequest
				{
					Data = new CancelSessionRequestData
					{
						SessionId = session.PK.ToString()
					}
				};

				var cancelResult = await CancelSessionWebClient.Current.CancelSession(request);

				if (!cancelResult.ResultIsError)
				{
					// The local record is cancelled only after the server accepts, so a failed
					// server call leaves the local session untouched.
					await UserSessionEntityManager.Current.CancelUserSession(GlobalsHelper.Current.User.PK, session.PK);
				}
				else
				{
					await View.DisplayAlert(Strings.ERROR.Upper, Strings.CANCELLATION_ERROR._, "OK");
				}

				// Display the latest data, whether the request was ok or not.
				await UpdateSessions();
			}

		}
    }
}
