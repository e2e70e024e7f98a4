/*
 * Android implementation of INotificationServices, registered with the Xamarin.Forms
 * DependencyService. GetToken completes at once with an empty string and never reaches the push
 * plugin.
 */
using System.Threading.Tasks;
using Zenmelio.Droid.Dependencies;
using Zenmelio.Notifications;
using Plugin.FirebasePushNotification;
using Xamarin.Forms;

//para funcionar o dependency
[assembly: Dependency(typeof(NotificationServicesAndroid))]
namespace Zenmelio.Droid.Dependencies
{
    public class NotificationServicesAndroid : INotificationServices
    {
        public Task<string> GetToken()
        {
            return Task.FromResult(string.Empty);
        }
    }
}
