/*
 * Opens the member's subscriptions tab and checks a subscription's payment details and the
 * download of an invoice. Setting a selection on the list view model opens the matching details
 * page. The invoice PDF is read from the phone's downloads folder under a name made from the
 * member's name and the invoice code.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xunit;
using Zenmelio.ViewModels.Pages;
using Zenmelio.Views.Controls;
using Zenmelio.Views.Pages;

namespace Zenmelio.Tests
{
    public class SubscriptionsTests
    {
        static async Task<AppSession> Subscriptions()
        {
            var app = await AppSession.SignedInMember();
            await app.Tab(TabbedMemberPage.Page.Subscriptions);
            return app;
        }

        [Fact]
        public async Task ASubscriptionShowsWhatRemainsToPayAndFlagsTheOverduePayment()
        {
            await using var app = await Subscriptions();
            var list = app.ViewModel<SubscriptionsPageViewModel>();
            // Four subscriptions are seeded, and at least one of them is privileged.
            Assert.Equal(4, list.DataSource.Count);
            Assert.True(list.HasPrivilegedSubscription);

            await app.Do(() => list.SelectedSubscription = list.DataSource.Single(s => s.PK == 501));

            Assert.IsType<SubscriptionDetailsPage>(app.Page);
            var subscription = app.ViewModel<SubscriptionDetailsPageViewModel>().Subscription;
            Assert.True(subscription.NeedsAttention);
            // Subscription 501 has 200.00 left to pay, and the second of its three payments is
            // overdue. That sets NeedsAttention and gives that payment the attention icon.
            // OrderString numbers the payments from 1.
            Assert.Equal("200.00", subscription.RemainingAmount);
            Assert.Equal(new[] { false, true, false }, subscription.Payments.Select(p => p.IsOverdue));
            Assert.Equal(new[] { "tick_icon.png", "attention_icon.png", "tick_icon.png" }, subscription.Payments.Select(p => p.IconByDueDate));
            Assert.Equal(Localization.Strings.PAYMENT._ + " 2", subscription.Payments[1].OrderString);
        }

        [Fact]
        public async Task AnInvoiceIsListedAndItsPdfDownloaded()
        {
            await using var app = await Subscriptions();
            // The toggle's last button switches the list to invoices.
            await app.Do(() => app.Find<SubscriptionsButtonToggle>().Content.LogicalChildren.OfType<Button>().Last().SendClicked());
            var list = app.ViewModel<SubscriptionsPageViewModel>();
            Assert.True(list.AreInvoicesVisible);

            await app.Do(() => list.SelectedSubscriptionInvoices = list.SubscriptionsInvoices.Single(s => s.PK == 501));
            var details = app.ViewModel<SubscriptionInvoicesDetailsPageViewModel>();
            // Both invoices of subscription 501 are listed, in the order given here.
            Assert.Equal(new[] { "INV-4502", "INV-4501" }, details.Invoices.Select(i => i.InvoiceCode));
            await app.Do(() => details.SelectedInvoice = details.Invoices.Last());

            var pdf = File.ReadAllText(Path.Combine(app.Phone.Downloads, "Maria Kosta-INV-4501.pdf"));
            Assert.StartsWith("%PDF", pdf);
            Assert.Contains("Invoice INV-4501", pdf);
            // Once the file has been written, the selection is expected to return to null.
            Assert.Null(details.SelectedInvoice);
        }
    }
}
