using System.Collections.Generic;
using System.Threading.Tasks;
using Pellavan.ApplicationBadge;
using Plugin.FirebasePushNotification;
using Xunit;
using Zenmelio.Views.Pages;

namespace Zenmelio.Tests
{
    public class PushTests
    {
        [Fact]
        public async Task AReceivedNotificationIsShownAndAnOpenedOneSwitchesToItsTab()
        {
            await using var app = await AppSession.SignedInMember();
            await app.Do(() => BadgeManager.SetBadge(3));

            await app.Do(() => CrossFirebasePushNotification.Current.Receive(new Dictionary<string, object> { ["title"] = "Reminder", ["body"] = "Class at 18:00", ["badge"] = "1" }));
            Assert.Equal("Reminder", app.Alert.Title);
            Assert.Equal("Class at 18:00", app.Alert.Message);
            Assert.Equal(0, app.Phone.Badge);
            await app.Answer("OK");

            await app.Do(() => CrossFirebasePushNotification.Current.Open(new Dictionary<string, object> { ["title"] = "News", ["body"] = "New message", ["badge"] = "1", ["type"] = "2" }));
            Assert.IsType<MessagesPage>(app.Page);
            // The opened notification stays active for the next appearance of the member pages; a
            // new process would not have it, but the next test runs in this one.
            Helpers.GlobalsHelper.Current.NotificationsService.ActiveNotificationHandled();
        }
    }
}
