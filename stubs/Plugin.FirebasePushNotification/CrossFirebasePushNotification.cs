// Stand-in for Plugin.FirebasePushNotification (not served here): this phone's push service. It
// keeps the subscribed topics, has a device token, and delivers the notifications the phone
// stand-in sends: received while the app runs, or opened from the tray.
using System;
using System.Collections.Generic;

namespace Plugin.FirebasePushNotification
{
    public static class CrossFirebasePushNotification
    {
        public static PushNotificationService Current { get; } = new PushNotificationService();
    }

    public class PushNotificationService
    {
        public List<string> Topics { get; } = new List<string>();

        public string Token { get; } = Guid.NewGuid().ToString("N");

        // This phone keeps its token.
        public event EventHandler<FirebasePushNotificationTokenEventArgs> OnTokenRefresh
        {
            add { }
            remove { }
        }

        public event EventHandler<FirebasePushNotificationDataEventArgs> OnNotificationReceived;
        public event EventHandler<FirebasePushNotificationResponseEventArgs> OnNotificationOpened;

        public void Subscribe(string topic)
        {
            if (!Topics.Contains(topic))
                Topics.Add(topic);
        }

        /// <summary>A notification arrives while the app is open.</summary>
        public void Receive(IDictionary<string, object> data) =>
            OnNotificationReceived?.Invoke(this, new FirebasePushNotificationDataEventArgs(data));

        /// <summary>The person taps a notification in the tray.</summary>
        public void Open(IDictionary<string, object> data) =>
            OnNotificationOpened?.Invoke(this, new FirebasePushNotificationResponseEventArgs(data));
    }

    public class FirebasePushNotificationTokenEventArgs : EventArgs
    {
        public FirebasePushNotificationTokenEventArgs(string token) { Token = token; }
        public string Token { get; }
    }

    public class FirebasePushNotificationDataEventArgs : EventArgs
    {
        public FirebasePushNotificationDataEventArgs(IDictionary<string, object> data) { Data = data; }
        public IDictionary<string, object> Data { get; }
    }

    public class FirebasePushNotificationResponseEventArgs : EventArgs
    {
        public FirebasePushNotificationResponseEventArgs(IDictionary<string, object> data) { Data = data; }
        public IDictionary<string, object> Data { get; }
    }
}
