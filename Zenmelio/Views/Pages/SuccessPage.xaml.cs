/*
 * Popup that dismisses itself five seconds after construction, or sooner when Close_Tapped fires,
 * passing a null result either way.
 */
using System;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.UI.Views;
using static Zenmelio.Helpers.ViewHelper;

namespace Zenmelio.Views.Pages
{
    public partial class SuccessPage : Popup
    {
        public SuccessPage()
        {
            InitializeComponent();

            // Not awaited, so the constructor returns at once while the delay runs.
            AutoDismiss();
        }

        private async void AutoDismiss()
        {
            await Task.Delay(5000);
            Dismiss(null);
        }

        private void Close_Tapped(object sender, EventArgs e)
        {
            Dismiss(null);
        }
    }
}
