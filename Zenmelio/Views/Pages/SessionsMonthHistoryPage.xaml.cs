using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Zenmelio.Converters;
using Zenmelio.Models;
using Zenmelio.ViewModels.Pages;
using Zenmelio.Views.Controls;

namespace Zenmelio.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SessionsMonthHistoryPage : ZenmelioPage<SessionsMonthHistoryPageViewModel>
    {
        //--------------------//
        #region Public constructors
        //--------------------//

        public SessionsMonthHistoryPage(MonthUserSessions selectedMonthSessions)
        {
            // Init xaml
            InitializeComponent();

            // Set the group to display
            ViewModel.SelectedMonthSessions = selectedMonthSessions;
        }

        #endregion
        //--------------------//
    }
}
