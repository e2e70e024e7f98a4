/*
 * Detail page for a subscription invoice: the constructor hands the invoice to the view model,
 * then builds the XAML layout.
 */
using Xamarin.Forms.Xaml;
using Zenmelio.Models;
using Zenmelio.ViewModels.Pages;

namespace Zenmelio.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubscriptionInvoicesDetailsPage : ZenmelioPage<SubscriptionInvoicesDetailsPageViewModel>
    {

        public SubscriptionInvoicesDetailsPage(SubscriptionInvoices subscriptionInvoices)
        {
            // Set before InitializeComponent so the invoice is present when the XAML controls are
            // created.
            ViewModel.SubscriptionInvoices = subscriptionInvoices;

            InitializeComponent();
        }
    }
}
