using System.Threading.Tasks;
using Android.Content;
using Zenmelio.Abstractions;
using Zenmelio.Droid.Dependencies;
using Zenmelio.Web;
using Xamarin.Forms;

[assembly: Dependency(typeof(LatestAndroid))]
namespace Zenmelio.Droid.Dependencies
{
    /// <summary>
    /// The installed version and the Play Store: the store's version comes from the back office
    /// (GetAppVersion), and the store opens at the app's page.
    /// </summary>
    public class LatestAndroid : ILatest
    {
        public string InstalledVersionNumber => Xamarin.Essentials.AppInfo.VersionString;

        public async Task<string> GetLatestVersionNumber() => (await GetAppVersionWebClient.Current.GetAppVersion()).Data?.AndroidVersion;

        public Task<string> GetLatestVersionNumber(string appName) => GetLatestVersionNumber();

        public bool IsUsingLatestVersion() => InstalledVersionNumber == Task.Run(GetLatestVersionNumber).Result;

        public Task OpenAppInStore() => OpenAppInStore(Android.App.Application.Context.PackageName);

        public Task OpenAppInStore(string appName)
        {
            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + appName));
            intent.AddFlags(ActivityFlags.NewTask);
            Android.App.Application.Context.StartActivity(intent);
            return Task.CompletedTask;
        }
    }
}
