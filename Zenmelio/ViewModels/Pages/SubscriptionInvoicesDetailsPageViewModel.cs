/*
 * Backs a page that lists one subscription's invoices, newest first. Picking an invoice asks the
 * invoice web client for its PDF link and passes that link to the platform downloader, then clears
 * the selection. While a download runs, IsIdle is false, and the back command reports it can run
 * only while IsIdle is true.
 */
using Zenmelio.Abstractions;
using Zenmelio.Helpers;
using Zenmelio.Models;
using Zenmelio.Web;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

using static Zenmelio.Localization.Strings;

namespace Zenmelio.ViewModels.Pages
{
	public class SubscriptionInvoicesDetailsPageViewModel : ZenmelioPageViewModel
    {
        private SubscriptionInvoices subscriptionInvoices;
        public string Title => SubscriptionInvoices?.TypeName;

        private Invoice selectedInvoice;
        public ICommand BackButtonCommand { get; set; }

        public SubscriptionInvoices SubscriptionInvoices
        {
            get => subscriptionInvoices;
            set
            {
                subscriptionInvoices = value;
                OnPropertyChanged(nameof(SubscriptionInvoices));
            }
        }
        /// <summary>
        /// The list is sorted again on each read, so the invoice with the latest InvoiceDate comes
        /// first.
        /// </summary>
        public IOrderedEnumerable<Invoice> Invoices => SubscriptionInvoices.Invoices.OrderByDescending(x => x.InvoiceDate);
        public Invoice SelectedInvoice
        {
            get => selectedInvoice;
            set
            {
                selectedInvoice = value;
                // The download is started but not awaited here. When the selection is cleared to
                // null, this check stops another download from starting.
                if(selectedInvoice != null)
                    DownloadInvoice();
                OnPropertyChanged(nameof(SelectedInvoice));
            }
        }

        public SubscriptionInvoicesDetailsPageViewModel()
        {
            this.BackButtonCommand = new Command(async () =>
            {
                await this.Navigation.PopAsync();
            }, () => this.IsIdle);
        }
        private async Task DownloadInvoice()
        {
            IsIdle = false;
            InvoiceWebResponse response = await InvoiceWebClient.Current.GetInvoice(new InvoiceWebRequest { Data = new InvoiceRequestData { InvoiceId = selectedInvoice.InvoiceId } });
            if (!response.ResultIsError)
                await DependencyService.Get<IDownloader>().DownloadFile(response.Data.PdfUrl, GlobalsHelper.Current.User.Name, selectedInvoice.InvoiceCode);
            else
            {
                Log.ToAppCenter(response);
                await View.DisplayAlert(ERROR.Upper, GENERIC_DATA_FETCH_ERROR._, "OK");
            }
            // Clearing the selection through the property lets the same invoice be picked again
            // later.
            SelectedInvoice = null;
            IsIdle = true;
        }
    }
}
