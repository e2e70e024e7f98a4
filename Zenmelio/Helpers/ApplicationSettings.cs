/*
 * Wraps the Xamarin.Essentials app version and preference store behind IApplicationSettings. The
 * version comparison is ordinal and null-safe, and a key that was never saved reads back as an
 * empty string.
 */
using Zenmelio.Abstractions;
using Xamarin.Essentials;

namespace Zenmelio.Helpers
{
    public class ApplicationSettings : IApplicationSettings
    {
        public string CurrentVersion => AppInfo.VersionString;

        public bool CurrentVersionEquals(string version)
        {
            return System.String.Equals(CurrentVersion, version);
        }

        public void SaveValue(string key, string value)
        {
            Preferences.Set(key, value);
        }

        public object RetrieveValue(string key)
        {
            return Preferences.Get(key, "");
        }
    }
}
