using Android.Content;
using Pellavan.ApplicationBadge;

namespace Zenmelio.Droid.Dependencies
{
    /// <summary>
    /// Keeps the app's badge count in its preferences (Android has no launcher badge of its own).
    /// </summary>
    public class BadgeUpdaterAndroid : IBadgeUpdater
    {
        readonly ISharedPreferences preferences;

        public BadgeUpdaterAndroid(Context context)
        {
            preferences = context.GetSharedPreferences("badge", FileCreationMode.Private);
        }

        public void SetBadge(int num) => preferences.Edit().PutInt("count", num).Apply();

        public int GetBadge() => preferences.GetInt("count", 0);
    }
}
