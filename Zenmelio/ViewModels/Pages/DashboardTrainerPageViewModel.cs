/*
 * Runs the trainer dashboard: it loads gym events from the backend on construction and on refresh,
 * lists them by start date, and opens an attendance page when an event is selected. A failed load
 * is logged and shown as an alert, and the previous list is kept.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Zenmelio.Database;
using Zenmelio.Helpers;
using Zenmelio.Localization;
using Zenmelio.Models;
using Zenmelio.Views.Pages;
using Zenmelio.Web;
using Newtonsoft.Json;
using Xamarin.Forms;
using Talrira.Common;

namespace Zenmelio.ViewModels.Pages
{
    public class DashboardTrainerPageViewModel : BaseDashboardViewModel
    {
        #region Private Fields
        GymEvent selectedEvent;
        #endregion
        #region Public Properties

        public ObservableCollection<GymEvent> GymEvents { get; set; }
        public ICommand RefreshCommand { get; set; }
		public bool ListIsRefreshing { get; set; }
		/// <summary>
		/// Setting a non-null event starts navigation without awaiting it, since a setter cannot
		/// await; setting null only clears the value.
		/// </summary>
		public GymEvent SelectedEvent { 
            get => selectedEvent; 
            set {
                selectedEvent = value;
                if (selectedEvent != null) GotoSessionAttendance();
            }
        }

        #endregion

        #region Constructor

        public DashboardTrainerPageViewModel()
        {
            RefreshCommand = new Command(async()=> { await FetchDashboardData(); });
            FetchDashboardData().ConfigureAwait(false);
        }

		#endregion

		#region Private Methods

		async Task FetchDashboardData()
        {
            IsIdle = false;
            // The refresh indicator is cleared and announced before the request starts.
            ListIsRefreshing = false;
            OnPropertyChanged(nameof(ListIsRefreshing));
            //Populate Info From Backend
            var response= await TrainerDashboardWebClient.Current.GetDashboard();
            if (!response.ResultIsError)
            {
                UpdateDashboard(response);
            }
            else
            {
                Helpers.Log.ToAppCenter(response);
                await View.DisplayAlert(Strings.ERROR.Upper, Strings.GENERIC_DATA_FETCH_ERROR._, "OK");
            }
            IsIdle = true;
        }

        /// <summary>
        /// Updates the dashboard base on database information
        /// </summary>
        void UpdateDashboard(TrainerDashboardWebResponse response)
        {
            IsIdle = false;
            // A new collection replaces the old one on each load, so the change notification is
            // what makes the list rebind. Events are sorted ascending by StartDate.
            GymEvents = new ObservableCollection<GymEvent>(response.Data.GymEvents.OrderBy(gymEvent => gymEvent.StartDate));
            OnPropertyChanged(nameof(GymEvents));
            IsIdle = true;
        }

        async Task GotoSessionAttendance()
        {
            IsIdle = false;
            await Navigation.PushAsync(new GymEventAttendancePage(selectedEvent));
            IsIdle = true;
        }
        #endregion
    }
}
