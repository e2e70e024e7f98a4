using System;
using Android.App;
using Android.Runtime;
using Plugin.FirebasePushNotification;

namespace Zenmelio.Droid
{
    /// <summary>
    /// Starts the push plugin with the process, before any activity, so notifications that
    /// arrive while the app is closed are handled too.
    /// </summary>
    [Application]
    public class MainApplication : Application
    {
        public MainApplication(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            FirebasePushNotificationManager.Initialize(this, false);
        }
    }
}
