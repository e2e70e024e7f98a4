namespace Zenmelio.Abstractions
{
    /// <summary>
    /// Passes push notifications on to registered observers and keeps the one that launched the
    /// app.
    /// </summary>
    public interface INotificationsService
    {
        //In android the initialization method must be called
        // within MainAplication
        // Current implementation doesn't call this method 
        // since the initialization is done automatically and early by FirebasePushNotifications plugin
        void Initialize();

        //Registers an observer for notifications
        void Register(INotificationsObserver observer);

        //Unregisters an observer for notifications
        void Unregister(INotificationsObserver observer);

        //Method that retrieves an INotification instance
        // not null if current notification was opened upon application creation
        INotification GetActiveNotification();

        //Method that resets the active notification instance
        //should be called after is still is handled by MainPage
        void ActiveNotificationHandled();
    }
}
