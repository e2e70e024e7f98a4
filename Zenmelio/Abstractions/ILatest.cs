/*
 * Declares version checks against the installed version number, asynchronous lookups of the latest
 * number (optionally by app name), and opening the app in its store.
 */
using System.Threading.Tasks;

namespace Zenmelio.Abstractions
{
    public interface ILatest
    {
        string InstalledVersionNumber { get; }

        Task<string> GetLatestVersionNumber();
        Task<string> GetLatestVersionNumber(string appName);
        bool IsUsingLatestVersion();
        Task OpenAppInStore();
        Task OpenAppInStore(string appName);
    }
}
