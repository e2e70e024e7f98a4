/*
 * Runs the member dashboard. On construction it loads the dashboard from the backend and writes
 * sessions, subscriptions and messages into the local database. It then requests personalized
 * files and gym programs, and finally reads the counts back from the database. The numbers and
 * attention flags shown come from UpdateDashboard's database queries, not from the web response.
 * Each time the view appears, the dashboard is refreshed if idle, and pending evaluations are
 * shown as popups one after another. IsIdle is cleared while work runs and set again when it
 * finishes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Zenmelio.Database;
using Zenmelio.Helpers;
using Zenmelio.Localization;
using Zenmelio.Models;
using Zenmelio.Views.Pages;
using Zenmelio.Web;
using FFImageLoading.Forms;
using Newtonsoft.Json;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Talrira.Common;
using static Zenmelio.Web.BarcodeWebClient;
using static Zenmelio.Web.PersonalizedFilesWebClient;
using Log = Zenmelio.Helpers.Log;

namespace Zenmelio.ViewModels.Pages
{
    public class DashboardMemberPageViewModel : BaseDashboardViewModel
    {
        #region Private members

        private GymProgramWebResponse gymProgramWebResponse;
        private PersonalizedFilesWebResponse personalizedFilesWebResponse;


        #endregion
        #region Public properties

        public string SubscriptionsString => Strings.SUBSCRIPTIONS.Upper;
		public string SessionsString => Strings.SESSIONS.Upper;
		public string MessagesString => Strings.MESSAGES.Upper;
		public bool SubscriptionsNeedAttention { get; set; }
		public bool SessionsNeedAttention { get; set; }
		public bool MessagesNeedAttention { get; set; }
		public bool OpenBarcode { get; set; }
        public bool AreProgramsVisible { get; set; }
        public string NumSubscriptions { get; set; } = "0";
		public string NumSessions { get; set; } = "0";
		public string NumMessages { get; set; } = "0";
		public ImageSource Barcode { get; set; }

		public Command GoToFutureSessionsCommand { get; set; }
		public Command GoToSubscriptionsCommand { get; set; }
		public Command GoToMessagesCommand { get; set; }
		public Command GetBarcodeCommand { get; set; }
		public Command CloseBarcodeCommand { get; set; }
		public Command ShowProgramsPageCommand { get; set; }
		#endregion

		#region Constructor

		/// <summary>
		/// Commands are created before their change notifications are raised, so bindings made
		/// earlier receive the real instances. The fetch is started without being awaited, so the
		/// constructor returns before any data arrives.
		/// </summary>
		public DashboardMemberPageViewModel() : base()
        {
			GoToFutureSessionsCommand = new Command(() => { GoToSection(TabbedMemberPage.Page.FutureSessions); });
			GoToSubscriptionsCommand = new Command(() => { GoToSection(TabbedMemberPage.Page.Subscriptions); });
			GoToMessagesCommand = new Command(() => { GoToSection(TabbedMemberPage.Page.Messages); });
            GetBarcodeCommand = new Command(async () => { await FetchBarcodeData(); });
            CloseBarcodeCommand = new Command(CloseBarcode);
            ShowProgramsPageCommand = new Command(ShowProgramsPage);
            OnPropertyChanged(nameof(GoToFutureSessionsCommand));
            OnPropertyChanged(nameof(GoToSubscriptionsCommand));
            OnPropertyChanged(nameof(GoToMessagesCommand));
            OnPropertyChanged(nameof(GetBarcodeCommand));
            OnPropertyChanged(nameof(CloseBarcodeCommand));
            OnPropertyChanged(nameof(ShowProgramsPageCommand));
            FetchDashboardData().ConfigureAwait(false);
        }

        #endregion

        #region Public Methods
        void GoToSection(TabbedMemberPage.Page section)
		{
			TabbedMemberPage.Current.SetCurrentPage(section);
		}

		public override void ViewAppearing()
		{
			base.ViewAppearing();
			// The refresh runs only while idle; during the initial fetch, FetchDashboardData calls
			// UpdateDashboard itself once it finishes.
			if (IsIdle) UpdateDashboard();
			// Evaluations are checked on every appearance, whatever the idle state.
			CheckAndOpenEvaluation();
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Local writes come before UpdateDashboard because the dashboard counts are read from the
		/// database. Database insert failures are only logged. A failed dashboard call waits two
		/// seconds, shows an alert and still goes on to request files and programs, so one run can
		/// show up to three alerts.
		/// </summary>
		async Task FetchDashboardData()
        {
            IsIdle = false;

            //Populate Info From Backend
            var response= await MemberDashboardWebClient.Current.GetDashboard();
            if (!response.ResultIsError)
            {
                var moveUserSessionsResult = await UserSessionEntityManager.Current.InsertNewUserSessions(response.Data.Sessions);
                if (moveUserSessionsResult.ResultIsError)
                {
                    Log.M(moveUserSessionsResult.Exception);
                }
                var moveSubscriptionResult = await SubscriptionEntityManager.Current.InsertNewSubscriptions(response.Data.Subscriptions);
                if (moveSubscriptionResult.ResultIsError)
                {
                    Log.M(moveSubscriptionResult.Exception);
                }

                if (response.Data.Messages.Count > 0)
                {
                    var user = GlobalsHelper.Current.User;
                    // The newest message date is stored on the user before the messages are
                    // inserted; with messages dated 1, 5 and 3 March, LastCreationDate becomes 5
                    // March.
                    user.LastCreationDate = response.Data.Messages.Max(message => message.CreationDate);
                    await Talrira.XForms.Database.EntityManager<User>.Current.Update(user);
                    var moveMessagesResult = await MessagesEntityManager.Current.InsertMessages(response.Data.Messages);
                    if (moveMessagesResult.ResultIsError)
                    {
                        Log.M(moveMessagesResult.Exception);
                    }
                }
            }
            else
            {
                await Task.Delay(2000);
                await View.DisplayAlert(Strings.ERROR.Upper, Strings.GENERIC_DATA_FETCH_ERROR._, "OK");
            }
            personalizedFilesWebResponse = await PersonalizedFilesWebClient.Current.GetPersonalizedFiles(new PersonalizedFilesWebRequest());

            if (personalizedFilesWebResponse.ResultIsError)
            {
                Log.ToAppCenter(personalizedFilesWebResponse);
                await View.DisplayAlert(Strings.ERROR.Upper, Strings.GENERIC_DATA_FETCH_ERROR._, "OK");
            }

            gymProgramWebResponse = await GymProgramWebClient.Current.GetGymProgram(new GymProgramWebRequest());
            if (gymProgramWebResponse.ResultIsError)
            {
                Log.ToAppCenter(gymProgramWebResponse);
                await View.DisplayAlert(Strings.ERROR.Upper, Strings.GENERIC_DATA_FETCH_ERROR._, "OK");
            }

            // An error response carries no Data. The programs button only appears when at least one
            // gym program or personalized file exists, and it is never hidden again here.
            if (personalizedFilesWebResponse.Data?.TotalCount > 0 || gymProgramWebResponse.Data?.TotalCount > 0)
            {
                AreProgramsVisible = true;
                OnPropertyChanged(nameof(AreProgramsVisible));
            }

            // IsIdle is set here and then cleared and set again inside UpdateDashboard.
            IsIdle = true;
            await UpdateDashboard();
        }

        /// <summary>
        /// Updates the dashboard base on database information
        /// </summary>
        async Task UpdateDashboard()
        {
            // Flags are reset first; MessagesNeedAttention stays false when there are no messages,
            // because the block that sets it is then skipped.
            IsIdle = false;
            SubscriptionsNeedAttention = false;
            SessionsNeedAttention = false;
            MessagesNeedAttention = false;

            var subscriptionsResults = await SubscriptionEntityManager.Current.GetUserSubscriptions(GlobalsHelper.Current.User.PK);
            // A null Data leaves NumSubscriptions null rather than "0".
            NumSubscriptions = subscriptionsResults.Data?.Count.ToString();
            SubscriptionsNeedAttention = subscriptionsResults.Data.Exists(subscription => subscription.NeedsAttention);
            // The full subscription result is also kept on StaticHelper for other code to read.
            StaticHelper.subscriptionsResults = subscriptionsResults;
            OnPropertyChanged(nameof(NumSubscriptions));
            OnPropertyChanged(nameof(SubscriptionsNeedAttention));

            var userSessionResults = await UserSessionEntityManager.Current.GetFutureUserSessions(GlobalsHelper.Current.User.PK);
			SessionsNeedAttention = userSessionResults.Data.Exists(session => session.NeedsAttention);
			NumSessions = userSessionResults.Data?.Count.ToString();
			OnPropertyChanged(nameof(NumSessions));
			OnPropertyChanged(nameof(SessionsNeedAttention));

            var userMessageResults = await MessagesEntityManager.Current.GetUserMessages();
            // The badge counts only unread messages, so 5 messages with 2 read gives "3".
            NumMessages = userMessageResults.Data?.Where(message => !message.IsRead).Count().ToString();
            if (userMessageResults.Data?.Count > 0)
            {
                var unreadMessage = userMessageResults.Data?.FirstOrDefault(message => !message.IsRead);
                MessagesNeedAttention = unreadMessage != null;
            }
            OnPropertyChanged(nameof(NumMessages));
            OnPropertyChanged(nameof(MessagesNeedAttention));

            IsIdle = true;
        }

        /// <summary>
        /// The shared base logout runs only after the server confirms. On failure the user stays
        /// signed in and sees an alert. IsIdle is restored before the result is checked.
        /// </summary>
        protected override async Task Logout()
        {
            IsIdle = false;
            var response = await UserLogoutWebClient.Current.UserLogout(new UserLogoutWebRequest() { Data = new UserLogoutRequestData() });
            IsIdle = true;
            if (!response.ResultIsError)
            {
                await base.Logout();
            }
            else await View.DisplayAlert(Strings.LOG_OUT_ERROR._, Strings.LOG_OUT_ERROR_MESSAGE._, "OK");
        }

        /// <summary>
        /// The barcode arrives as a base64 image. It is decoded once, and each time the image is
        /// loaded the stream factory wraps the same bytes in a new MemoryStream. An empty image
        /// shows a contact-the-gym alert and leaves OpenBarcode unchanged.
        /// </summary>
        async Task FetchBarcodeData()
        {
            var response = await BarcodeWebClient.Current.GetBarcode();
            if (!response.ResultIsError)
            {
                if(!string.IsNullOrEmpty(response.Data.BarcodeImage)){
                    var barcodeBytes = Convert.FromBase64String(response.Data.BarcodeImage);
                    Barcode = ImageSource.FromStream(() => new System.IO.MemoryStream(barcodeBytes));
                    OpenBarcode = true;
                    OnPropertyChanged(nameof(Barcode));
                    OnPropertyChanged(nameof(OpenBarcode));
                }
                else
                {
                    await View.DisplayAlert(null, Strings.CONTACT_GYM._, "OK");
                }

            }
            else
            {
                Log.ToAppCenter(response);
                await View.DisplayAlert(Strings.ERROR.Upper, Strings.GENERIC_DATA_FETCH_ERROR._, "OK");
            }
        }

        void CloseBarcode()
        {
            OpenBarcode = false;
            OnPropertyChanged(nameof(OpenBarcode));
        }

        void ShowProgramsPage()
        {
            IsIdle = false;
            // The receiver of the "Transition" message reads these items by position: the
            // transition type, then gym program data, then personalized file data; either data
            // item is null if its request failed.
            ObservableCollection<object> parameters = new ObservableCollection<object>();
            parameters.Add(Views.Controls.TransitionType.SlideFromLeft);
            parameters.Add(gymProgramWebResponse.Data);
            parameters.Add(personalizedFilesWebResponse.Data);
            MessagingCenter.Send(this, "Transition", parameters);
            IsIdle = true;
        }

        /// <summary>
        /// Each popup is awaited, and its result posted, before the next questionnaire opens. The
        /// post result is not checked.
        /// </summary>
        async void CheckAndOpenEvaluation()
        {
            var openEvaluation = false;
            List<QuestionnaireDto> evaluations = null;
            var response = await GetEvaluationsWebClient.Current.GetEvaluations();
            if (!response.ResultIsError && response.Data != null && response.Data.Questionnaires != null && response.Data.Questionnaires.Any())
            {
                evaluations = response.Data.Questionnaires;
                openEvaluation = true;
            }
            if (openEvaluation)
            {
                var displayInfo = DeviceDisplay.MainDisplayInfo;
                foreach (var questionnaireSheet in evaluations)
                {
                    var evaluationPage = new EvaluationPage(questionnaireSheet)
                    {
                        Size = new Size(displayInfo.Width / displayInfo.Density, (displayInfo.Height / displayInfo.Density) -30),
                    };
                    var evaluationResult = (EvaluationPageResult)await Application.Current.MainPage.Navigation.ShowPopupAsync(evaluationPage);
                    await PostEvaluationsWebClient.Current.PostEvaluations(evaluationResult.Questionnaire, evaluationResult.SessionReview);
                }
            }
        }
        #endregion
    }
}
