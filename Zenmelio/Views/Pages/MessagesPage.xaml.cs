using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Zenmelio.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessagesPage : ZenmelioPage<ViewModels.Pages.MessagesPageViewModel>
    {
        public MessagesPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clearing the selection lets the same message be opened again.
        /// </summary>
        private void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            (sender as ListView).SelectedItem = null;
        }

        protected override bool OnBackButtonPressed()
        {
            // Like the other tabs, the hardware back button never leaves this page.
            return true;
        }
    }
}
