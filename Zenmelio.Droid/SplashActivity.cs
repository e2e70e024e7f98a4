/*
 * Launcher activity that shows the splash theme in portrait, then starts MainActivity and finishes
 * itself. Extras from the launching intent are copied over so any data they carry reaches
 * MainActivity. NoHistory and Finish keep the splash out of the back stack, and SingleTop reuses a
 * MainActivity already at the top.
 */
using System.Runtime.CompilerServices;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Zenmelio.Droid
{
    [Activity(Theme = "@style/Theme.Splash", 
              Icon = "@mipmap/icon", 
              Label = "Zenmelio", 
              MainLauncher = true,
              NoHistory = true,
              ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class SplashActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            RequestedOrientation = ScreenOrientation.Portrait;
            base.OnCreate(bundle);

            Intent mainActivity = new Intent(this, typeof(MainActivity));

			//força o início da tela principal
			if (Intent.Extras != null)
			{
                mainActivity.PutExtras(Intent.Extras);
			}
            mainActivity.SetFlags(ActivityFlags.SingleTop);
            StartActivity(mainActivity);

            Finish();
        }
    }
}
