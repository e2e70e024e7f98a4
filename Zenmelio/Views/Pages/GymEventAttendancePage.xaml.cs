/*
 * Builds the XAML-defined attendance page for one gym event and passes that event to the page's
 * view model.
 */
using Zenmelio.Models;
using Xamarin.Forms;
using Talrira.XForms.Constants;
using Xamarin.Forms.Xaml;
using Zenmelio.Localization;
using Zenmelio.ViewModels.Pages;
using Zenmelio.Helpers;

namespace Zenmelio.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GymEventAttendancePage : ZenmelioPage<GymEventAttendancePageViewModel>
    {
        public GymEventAttendancePage(GymEvent session) : base()
        {
            InitializeComponent();
            // Assigned after InitializeComponent, so the XAML elements already exist when the
            // event is set.
            ViewModel.SelectedEvent = session;
        }
    }
}
