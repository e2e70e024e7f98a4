/*
 * Shows one subscription by handing it to the view model supplied by the generic base page.
 */
using Zenmelio.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Zenmelio.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubscriptionDetailsPage : ZenmelioPage<ViewModels.Pages.SubscriptionDetailsPageViewModel>
    {
        public SubscriptionDetailsPage(Subscription subscription)
        {
            // Set before InitializeComponent, so the view model already holds the subscription
            // when the XAML content is built.
            ViewModel.Subscription = subscription;
            InitializeComponent();
        }
    }
}
