/*
 * Code-behind for the trainer dashboard page: it loads the compiled XAML, clears list selection
 * after taps and blocks back navigation.
 */
using Zenmelio.ViewModels.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Zenmelio.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardTrainerPage : ZenmelioPage<DashboardTrainerPageViewModel>
    {
        #region Constructor
        public DashboardTrainerPage()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Resetting SelectedItem after each tap removes the row highlight.
        /// </summary>
        private void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            (sender as ListView).SelectedItem = null;
        }

        /// <summary>
        /// Returning true marks the back press as handled, so it never leaves this page.
        /// </summary>
        protected override bool OnBackButtonPressed() => true;
    }
}
