/*
 * Header version of the dashboard button. Its behavior comes from BaseDashboardButton, and its
 * constructor only loads the XAML layout.
 */
using Zenmelio.Helpers;
using Xamarin.Forms.Xaml;
using Talrira.XForms.Helpers;

namespace Zenmelio.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardHeaderButton : BaseDashboardButton
    {
        public DashboardHeaderButton()
        {
            InitializeComponent();
        }
    }
}
