/*
 * Creating an instance subscribes it to connectivity changes. The static instance subscribes when
 * the type is first used, and its handler reads the new NetworkAccess value and discards it.
 */
using Xamarin.Essentials;

namespace Zenmelio.Helpers
{
    public class ConnectivityHelper
    {
        public static ConnectivityHelper Current => instance;

        private static ConnectivityHelper instance = new ConnectivityHelper();

        public ConnectivityHelper()
        {
            Connectivity.ConnectivityChanged += ConnectivityChanged;
        }

        private async void ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            _ = e.NetworkAccess;
        }
    }
}
