/*
 * Callbacks for a received or opened notification and for an updated token string.
 */
namespace Zenmelio.Abstractions
{
    public interface INotificationsObserver
    {
        void NotificationReceived(INotification notification);
        void NotificationOpened(INotification notification);
        void NotificationTokenUpdated(string token);
    }
}
