/*
 * Code-behind for the subscriptions page bound to its view model; it clears list selection after
 * each tap and blocks the hardware back button.
 */
using Zenmelio.Helpers;
using Zenmelio.ViewModels.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Zenmelio.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubscriptionsPage
        : ZenmelioPage<SubscriptionsPageViewModel>
    {
        public SubscriptionsPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clearing the selection leaves no highlighted row and lets a repeat tap on the same row
        /// raise the event again.
        /// </summary>
        private void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            (sender as ListView).SelectedItem = null;
        }

        /// <summary>
        /// Returning true marks the press as handled, so the page is not popped.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }
    }
}
