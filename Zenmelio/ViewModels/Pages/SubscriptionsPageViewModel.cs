/*
 * Backs a page with three lists that a segment index switches between: the user's subscriptions,
 * invoices and contracts. Subscriptions are fetched from the web, saved through
 * SubscriptionEntityManager and then shown from the local store. Invoices are shown straight from
 * the web response. Choosing an item navigates: subscriptions and invoices push detail pages, and
 * contracts open their PDF link in a browser. IsIdle is lowered while loads and navigation run and
 * raised again afterwards. Most properties are plain auto-properties, so each change is announced
 * by an explicit OnPropertyChanged call.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Linq;
using System.Runtime.CompilerServices;
using Zenmelio.Localization;
using Zenmelio.Database;
using Zenmelio.Web;
using Zenmelio.Helpers;
using Zenmelio.Models;
using Zenmelio.Views.Pages;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Zenmelio.ViewModels.Pages
{
    public class SubscriptionsPageViewModel : ZenmelioPageViewModel
    {
        private Subscription selectedSubscription;
        private SubscriptionInvoices selectedSubscriptionInvoices;
        private Models.SubscriptionContracts selectedSubscriptionContracts;
        /// <summary>
        /// 0 shows subscriptions, 1 shows invoices and 2 shows contracts; see UpdateView.
        /// </summary>
        private int selectedAvailabilityIndex;

        public string Title => Strings.SUBSCRIPTIONS._;
        public string NoSubscriptionsString => Strings.NO_SUBSCRIPTIONS.Upper;
        public string NoContractsString => Strings.NO_CONTRACTS.Upper;

        public ObservableCollection<Subscription> DataSource { get; set; }
        public ObservableCollection<SubscriptionInvoices> SubscriptionsInvoices { get; set; }
        public ObservableCollection<SubscriptionContracts> SubscriptionsContracts { get; set; }

        public ICommand RefreshCommand { get; set; }
        public ICommand RefreshSubscriptionsInvoicesCommand { get; set; }
        public ICommand RefreshSubscriptionsContractsCommand { get; set; }

        public bool ListIsRefreshing { get; set; }
        public bool SubscriptionsInvoicesListIsRefreshing { get; set; }
        public bool SubscriptionsContractsListIsRefreshing { get; set; }

        public bool DataListIsEmpty { get; set; }
        public bool HasPrivilegedSubscription { get; set; }

        public bool AreSubscriptionsVisible { get; set; }
        public bool AreInvoicesVisible { get; set; }
        public bool AreContractsVisible { get; set; }
        public bool HasNotContracts { get; set; }

        public Subscription SelectedSubscription
        {
            get => selectedSubscription;
            set
            {
                selectedSubscription = value;

                // Only a non-null item opens its details. Setting null, as when a list clears its
                // selection, does nothing else. Choosing the same item again navigates again.
                if (selectedSubscription != null)
                {
                    GotoSubscriptionDetails();
                }
            }
        }

        public SubscriptionInvoices SelectedSubscriptionInvoices
        {
            get => selectedSubscriptionInvoices;
            set
            {
                selectedSubscriptionInvoices = value;

                // Same rule as for subscriptions: a non-null invoice group opens its detail page.
                if (selectedSubscriptionInvoices != null)
                {
                    GotoInvoices();
                }
            }
        }
        
        public SubscriptionContracts SelectedSubscriptionContracts
        {
            get => selectedSubscriptionContracts;
            set
            {
                selectedSubscriptionContracts = value;

                // A contract selection opens its PDF instead of pushing a page.
                if (selectedSubscriptionContracts != null)
                {
                    GotoContracts();
                }
            }
        }

        public int SelectedAvailabilityIndex
        {
            get => selectedAvailabilityIndex;
            set 
            {
                selectedAvailabilityIndex = value;
                // Every assignment recomputes which list is visible.
                UpdateView();
            }
        }

        public SubscriptionsPageViewModel() : base()
        {
            // Pull-to-refresh commands; each one reloads a single list.
            RefreshCommand = new Command(async () => await FetchSubscriptions().ConfigureAwait(false));
            RefreshSubscriptionsInvoicesCommand = new Command(async () => await FetchSubscriptionsInvoices().ConfigureAwait(false));
            RefreshSubscriptionsContractsCommand = new Command(async () => await FetchSubscriptionsContracts().ConfigureAwait(false));
        }

        /// <summary>
        /// On tab focus, subscriptions are read from the local store only, with no web call, and
        /// then invoices are fetched from the web. The steps run one after another.
        /// </summary>
        public async override void ViewReceivedTabFocus()
        {
            base.ViewReceivedTabFocus();
            await UpdateSubscriptions();
            await FetchSubscriptionsInvoices();
            await FetchSubscriptionsContracts();
        }

        private async System.Threading.Tasks.Task FetchSubscriptions()
        {
            IsIdle = false;
            // The refreshing flag is cleared at the start, so the pull-to-refresh indicator hides
            // while the request runs.
            ListIsRefreshing = false;
            OnPropertyChanged(nameof(ListIsRefreshing));

            var res = await SubscriptionsWebClient.Current.GetSubscriptions();

            if (!res.ResultIsError)
            {
                // A failed database insert is only logged, and the list below is still reloaded
                // from the store.
                var dbRes = await SubscriptionEntityManager.Current.InsertNewSubscriptions(res.Data.Subscriptions);
                if (dbRes.ResultIsError)
                {
                    Log.M(dbRes.Exception);
                }
            }
            else
            {
                Log.ToAppCenter(res);
                // IsIdle is raised before the alert, so the page does not look busy behind it.
                IsIdle = true;
                await View.DisplayAlert(
                    Strings.ERROR.Upper,
                    Strings.GENERIC_DATA_FETCH_ERROR._,
                    "OK");
            }

            // Runs on both success and failure, so after an error the list shows what is already
            // stored.
            await UpdateSubscriptions();
        }

        private async System.Threading.Tasks.Task FetchSubscriptionsInvoices()
        {
            IsIdle = false;
            SubscriptionsInvoicesListIsRefreshing = false;
            OnPropertyChanged(nameof(SubscriptionsInvoicesListIsRefreshing));

            var res = await SubscriptionInvoicesWebClient.Current.GetSubscriptionInvoices();

            if (res.ResultIsError == false)
            {
                // Sorted by StartDate with the latest first. For example, start dates 10, 30 and
                // 20 are shown as 30, 20, 10.
                SubscriptionsInvoices =
                    new ObservableCollection<SubscriptionInvoices>(res.Data.Subscriptions.OrderByDescending(x => x.StartDate));

            }
            else
            {
                Log.ToAppCenter(res);
                IsIdle = true;
                await View.DisplayAlert(
                    Strings.ERROR.Upper,
                    Strings.GENERIC_DATA_FETCH_ERROR._,
                    "OK");
            }

            // Raised in both branches; after an error the previous collection stays in place.
            OnPropertyChanged(nameof(SubscriptionsInvoices));
            IsIdle = true;
        }
        
        private async System.Threading.Tasks.Task FetchSubscriptionsContracts()
        {
        }

        private async System.Threading.Tasks.Task UpdateSubscriptions()
        {
            IsIdle = false;

            // Requires GlobalsHelper.Current.User to be set, because its PK is read directly.
            var res = await SubscriptionEntityManager.Current.GetUserSubscriptions(GlobalsHelper.Current.User.PK);
            DataSource = new ObservableCollection<Subscription>(res.Data);
            DataListIsEmpty = DataSource.Count == 0;
            // True when at least one stored subscription is marked IsPriviledged.
            HasPrivilegedSubscription = !DataListIsEmpty && DataSource.Any(subscription => subscription.IsPriviledged);

            OnPropertyChanged(nameof(HasPrivilegedSubscription));
            OnPropertyChanged(nameof(DataSource));
            OnPropertyChanged(nameof(DataListIsEmpty));

            IsIdle = true;
        }

        private async void GotoSubscriptionDetails()
        {
            IsIdle = false;
            // The page is built from the field that the SelectedSubscription setter has just
            // assigned.
            await Navigation.PushAsync(new SubscriptionDetailsPage(selectedSubscription));
            IsIdle = true;
        }

        private async void GotoInvoices()
        {
            IsIdle = false;
            await Navigation.PushAsync(new SubscriptionInvoicesDetailsPage(selectedSubscriptionInvoices));
            IsIdle = true;
        }

        private async void GotoContracts()
        {
            IsIdle = false;
            // Any exception from opening the PDF link is caught and shown, so IsIdle is always
            // restored.
            try
            {
                // Opens the contract's PDF link in the platform's preferred browser mode.
                await Browser.OpenAsync(selectedSubscriptionContracts.PdfLink, BrowserLaunchMode.SystemPreferred);
            }
            catch (Exception)
            {
                await View.DisplayAlert(Strings.ERROR.Upper, Strings.GENERIC_ERROR._, "OK");
            }
            IsIdle = true;
        }

        private void UpdateView()
        {
            // Exactly one list is visible for index 0, 1 or 2, and any other index hides all
            // three. For example, index 1 gives false, true, false.
            AreSubscriptionsVisible = SelectedAvailabilityIndex == 0;
            AreInvoicesVisible = SelectedAvailabilityIndex == 1;
            AreContractsVisible = SelectedAvailabilityIndex == 2;
            
            OnPropertyChanged(nameof(AreSubscriptionsVisible));
            OnPropertyChanged(nameof(AreInvoicesVisible));
            OnPropertyChanged(nameof(AreContractsVisible));
        }
    }
}
