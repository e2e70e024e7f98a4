/*
 * Connects the Firebase push plugin to the app. Initialize subscribes to the "general" topic,
 * hooks the token and notification events, and stores the device token globally. Pushes that are
 * received or opened are parsed by FirebaseNotification.GetFromRawData and passed to registered
 * observers through NotifyObservers, which filters by user. An opened push is also kept as the
 * active notification, read through GetActiveNotification, until ActiveNotificationHandled clears
 * it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenmelio.Abstractions;
using Zenmelio.Helpers;
using Plugin.FirebasePushNotification;
using Pellavan.ApplicationBadge;
using Xamarin.Forms;

namespace Zenmelio.Notifications
{
    public class FirebaseNotificationsService : INotificationsService
    {
        /// <summary>
        /// Registered observers; Register keeps this list free of duplicates.
        /// </summary>
        List<INotificationsObserver> observers;
        /// <summary>
        /// Set only when a push is opened, and cleared by ActiveNotificationHandled.
        /// </summary>
        INotification ActiveNotification;

        public FirebaseNotificationsService()
        {
            observers = new List<INotificationsObserver>();
        }

        public void Initialize()
        {
            CrossFirebasePushNotification.Current.Subscribe("general");
            CrossFirebasePushNotification.Current.OnTokenRefresh += TokenRefreshed;
            CrossFirebasePushNotification.Current.OnNotificationReceived += NotificationReceived;
            CrossFirebasePushNotification.Current.OnNotificationOpened += NotificationOpened;
            
            var deviceToken = string.Empty;
            
            // On iOS the token comes from a platform service, and the code blocks on the async
            // call until it finishes. On other platforms the plugin's token is used, or an empty
            // string when it is null.
            if (Device.RuntimePlatform == Device.iOS)
            {
                deviceToken = DependencyService.Get<INotificationServices>().GetToken().ConfigureAwait(false).GetAwaiter().GetResult();
            }
            else
            {
                deviceToken = CrossFirebasePushNotification.Current.Token ?? "";
            }
            
            GlobalsHelper.Current.DeviceTokenId = deviceToken;
            BadgeManager.ResetBadge();
        }

        void TokenRefreshed(object sender, FirebasePushNotificationTokenEventArgs args)
        {
            Log.M("TOKEN REC");
            // Keeps the stored token current when Firebase issues a new one.
            GlobalsHelper.Current.DeviceTokenId = args.Token ?? "";
        }

        void NotificationOpened(object sender, FirebasePushNotificationResponseEventArgs e)
        {
            Log.M($"Received {e}");
            BadgeManager.ResetBadge();
            // Stored before NotifyObservers does its filtering, so it is kept even when no
            // observer is told. It is null if parsing failed.
            ActiveNotification = FirebaseNotification.GetFromRawData(e.Data);
            NotifyObservers(NotifyObserverOnOpened, ActiveNotification);
        }

        void NotificationReceived(object sender, FirebasePushNotificationDataEventArgs e)
        {
            Log.M($"Received {e}");
            BadgeManager.ResetBadge();
            NotifyObservers(NotifyObserverOnReceived, FirebaseNotification.GetFromRawData(e.Data));
        }

        void NotifyObservers(System.Action<INotificationsObserver, INotification> notifyAction, INotification notification)
        {
            // Nothing is passed on when parsing failed, when no user is signed in, or when the
            // user is a trainer.
            if (notification == null || GlobalsHelper.Current.User == null || GlobalsHelper.Current.User.Type == Models.UserType.Trainer)
            {
                return;
            }
            // Walks the list from the end, so observers are told in reverse order of registration.
            // Null entries are removed as the loop meets them.
            for (int i = observers.Count - 1; i >= 0; i--)
            {
                if (observers[i] != null)
                {
                    notifyAction(observers[i], notification);
                }
                else
                {
                    observers.Remove(observers[i]);
                }
            }
        }

        /// <summary>
        /// NotifyObserverOnReceived and NotifyObserverOnOpened are the two actions NotifyObservers
        /// can apply; each picks which observer callback runs.
        /// </summary>
        void NotifyObserverOnReceived(INotificationsObserver observer, INotification notification)
        {
            observer.NotificationReceived(notification);
        }

        void NotifyObserverOnOpened(INotificationsObserver observer, INotification notification)
        {
            observer.NotificationOpened(notification);
        }

        public void Register(INotificationsObserver observer)
        {
            if (observers.Contains(observer))
                return;

            observers.Add(observer);
        }

        public void Unregister(INotificationsObserver observer)
        {
            if (!observers.Contains(observer))
                return;

            observers.Remove(observer);
        }

        public INotification GetActiveNotification()
        {
            return ActiveNotification;
        }

        public void ActiveNotificationHandled()
        {
            ActiveNotification = null;
        }
    }

}
