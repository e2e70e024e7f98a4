/*
 * Drives the booking search page through the shared BookingManager. The constructor starts loading
 * the subscriptions, picking a subscription fetches its services, and picking a service enables
 * Search. Search fetches the events and pushes the events page. The manager keeps the fetched
 * lists, so after each call this view model copies them into its own properties and raises their
 * change notices. IsIdle is cleared for each load and set again afterwards, and failures are shown
 * as alerts.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Zenmelio.Helpers;
using Zenmelio.Localization;
using Zenmelio.Models;
using Zenmelio.Views.Pages;
using Zenmelio.Web;

namespace Zenmelio.ViewModels.Pages
{
    /// <summary>
    /// First step of a booking: a subscription, one of its services, the days and the hours. Search
    /// fetches the events and shows them on the events page.
    /// </summary>
    public class BookingSearchPageViewModel : ZenmelioPageViewModel
    {
        private Subscription selectedSubscription;
        private Service selectedService;

        public string SelectServiceString => Strings.SELECT_SERVICE.Upper;
        public string SubscriptionString => Strings.SUBSCRIPTION._;
        public string ServiceString => Strings.SERVICE._;
        public string DaysRangeString => Strings.DAYS_RANGE._;
        public string TimeRangeString => Strings.TIME_RANGE._;
        public string SearchString => Strings.SEARCH.Upper;
        public string CleanString => Strings.CLEAR.Upper;

        public List<Subscription> Subscriptions { get; set; }
        public List<Service> Services { get; set; }
        public DateRange DateRange { get; set; }
        public TimeRange TimeRange { get; set; }
        public bool EnableSearch { get; set; }
        public bool EnableClean { get; set; }

        public Command CloseButtonCommand { get; set; }
        public Command SearchButtonCommand { get; set; }
        public Command ClearButtonCommand { get; set; }

        public Subscription SelectedSubscription
        {
            get => selectedSubscription;
            set
            {
                selectedSubscription = value;
                OnPropertyChanged(nameof(SelectedSubscription));
                // A null subscription, as Clear sets, only empties the selection; services are
                // fetched only for a real one. The fetch is not awaited, so the setter returns
                // before the services arrive.
                if (value != null)
                    UpdateServices(value).ConfigureAwait(false);
            }
        }

        public Service SelectedService
        {
            get => selectedService;
            set
            {
                selectedService = value;
                OnPropertyChanged(nameof(SelectedService));
                // SearchButtonCommand's CanExecute reads EnableSearch, so ChangeCanExecute must
                // follow this update for the button to track the picked service.
                EnableSearch = value != null;
                OnPropertyChanged(nameof(EnableSearch));
                SearchButtonCommand.ChangeCanExecute();
            }
        }

        public BookingSearchPageViewModel()
        {
            // The busy overlay holds the page while it loads; EnableSearch and EnableClean gate the
            // buttons, and search runs only once a service is picked.
            CloseButtonCommand = new Command(Close);
            SearchButtonCommand = new Command(async () => await Search(), () => EnableSearch);
            ClearButtonCommand = new Command(Clear);

            ResetRanges();
            // Not awaited: the page shows while the subscriptions load.
            LoadSubscriptions().ConfigureAwait(false);
        }

        private async Task LoadSubscriptions()
        {
            IsIdle = false;
            var loaded = await GlobalsHelper.Current.BookingManager.UpdateSubscriptions();
            Subscriptions = GlobalsHelper.Current.BookingManager.Subscriptions;
            OnPropertyChanged(nameof(Subscriptions));
            IsIdle = true;

            if (!loaded)
                await View.DisplayAlert(Strings.ERROR.Upper, Strings.GENERIC_DATA_FETCH_ERROR._, "OK");
        }

        private async Task UpdateServices(Subscription subscription)
        {
            IsIdle = false;
            // The old service is dropped first, which also disables Search, because its list is
            // about to be replaced.
            SelectedService = null;
            var error = await GlobalsHelper.Current.BookingManager.UpdateSelectedSubscription(subscription);
            // The manager empties its list before the call, so after a failed fetch this is an
            // empty list, not the previous subscription's services.
            Services = GlobalsHelper.Current.BookingManager.SelectedSubscriptionServices;
            OnPropertyChanged(nameof(Services));
            // Clear becomes available once a subscription has been picked, whether or not its
            // services loaded.
            EnableClean = true;
            OnPropertyChanged(nameof(EnableClean));
            IsIdle = true;

            if (error != null)
                await View.DisplayAlert(Strings.ERROR.Upper, error, "OK");
        }

        private async Task Search()
        {
            // Both selections are read without a null check; the command is enabled only while a
            // service is picked.
            IsIdle = false;
            var found = await GlobalsHelper.Current.BookingManager.FetchEvents(new ServiceEventsRequestData
            {
                SubscriptionId = SelectedSubscription.PK,
                ServiceId = SelectedService.PK,
                DateRange = DateRange,
                TimeRange = TimeRange
            });

            // On success, the manager already holds the new events and the service's rule enforcer
            // when the events page is pushed.
            if (found)
                await Navigation.PushAsync(new BookingEventsPage());
            else
                await View.DisplayAlert(Strings.ERROR.Upper, Strings.GENERIC_DATA_FETCH_ERROR._, "OK");
            IsIdle = true;
        }

        private void Clear()
        {
            // Setting the subscription to null fetches nothing, and clearing the service also
            // disables Search.
            SelectedSubscription = null;
            SelectedService = null;
            Services = null;
            OnPropertyChanged(nameof(Services));
            ResetRanges();
            EnableClean = false;
            OnPropertyChanged(nameof(EnableClean));
        }

        /// <summary>
        /// The coming week, at any hour.
        /// </summary>
        private void ResetRanges()
        {
            // Example: opened on a Monday, the days run to the next Monday and can be chosen from
            // today up to a month ahead. The hours run from 00:00 to 23:59.
            DateRange = new DateRange { Start = DateTime.Today, End = DateTime.Today.AddDays(7), Min = DateTime.Today, Max = DateTime.Today.AddMonths(1) };
            TimeRange = new TimeRange { Start = TimeSpan.Zero, End = new TimeSpan(23, 59, 0), Min = TimeSpan.Zero, Max = new TimeSpan(23, 59, 0) };
            OnPropertyChanged(nameof(DateRange));
            OnPropertyChanged(nameof(TimeRange));
        }

        private async void Close()
        {
            IsIdle = false;
            // The manager drops its lists, its selection and its rule state before the modal
            // closes, so the next search starts empty.
            GlobalsHelper.Current.BookingManager.Clear();
            await Navigation.PopModalAsync();
            IsIdle = true;
        }
    }
}
