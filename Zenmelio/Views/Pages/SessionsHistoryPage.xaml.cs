/*
 * Code-behind for a Xamarin.Forms page that clears the list's selection after each tap and ignores
 * the back button.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Zenmelio.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SessionsHistoryPage : ZenmelioPage<ViewModels.Pages.SessionsHistoryPageViewModel>
    {
        public SessionsHistoryPage()
        {
            InitializeComponent();
        }

        private void ListItemTapped(object sender, ItemTappedEventArgs e)
        {
            var listView = sender as ListView;
            // Clearing the selection removes the tapped row's highlight.
            listView.SelectedItem = null;
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the press as handled, so the page stays open.
            return true;
        }
    }
}
