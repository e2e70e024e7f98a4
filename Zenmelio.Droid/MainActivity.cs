/*
 * Hosts the Xamarin.Forms app on Android. OnCreate starts the platform libraries and renderers,
 * loads App, then gives the launch intent to the push plugin. OnNewIntent gives each later intent
 * to the same plugin. Permission results go to Xamarin.Essentials before the base class sees them.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Pellavan.ApplicationBadge;
using Plugin.CurrentActivity;
using Plugin.FirebasePushNotification;
using Zenmelio.Droid.Dependencies;

namespace Zenmelio.Droid
{
    /// <summary>
    /// The app's screen, started by SplashActivity (which forwards its extras); single top, so a
    /// tapped notification reaches the running activity through OnNewIntent.
    /// </summary>
    [Activity(Theme = "@style/MainTheme",
              Icon = "@mipmap/icon",
              Label = "Zenmelio",
              MainLauncher = false,
              LaunchMode = LaunchMode.SingleTop,
              ScreenOrientation = ScreenOrientation.Portrait,
              ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Every library and renderer here is initialised before LoadApplication, so the App
            // constructor and its first pages can use them.
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            CrossCurrentActivity.Current.Init(this, savedInstanceState);
            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
            FFImageLoading.Forms.Platform.CachedImageRenderer.Init(true);
            Lottie.Forms.Droid.AnimationViewRenderer.Init();
            LabelHtml.Forms.Plugin.Droid.HtmlLabelRenderer.Initialize();

            // The app resets the badge while it starts, so the badge must be ready first.
            BadgeManager.Initialize(new BadgeUpdaterAndroid(this));
            LoadApplication(new App());

            // This runs after LoadApplication, so a notification that launched the activity is
            // handled once the app exists.
            FirebasePushNotificationManager.ProcessIntent(this, Intent);
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            // This passes the new intent rather than the Intent property, which still holds the
            // intent the activity was created with.
            FirebasePushNotificationManager.ProcessIntent(this, intent);
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // Essentials gets the result first so its pending permission request can complete; the
            // base call then keeps the activity's own handling.
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}
