// Stand-in for Xamarin.Essentials on these machines: the device services the app calls, for a phone
// that is this computer. Preferences and granted permissions are kept in files in the app's documents
// folder (beside its database), so they survive a restart of the app.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Xamarin.Essentials
{
    static class AppFolder
    {
        // The folder the app keeps its database in (DBManager), read on every call.
        public static string File(string name) =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), name);

        public static Dictionary<string, string> Read(string name)
        {
            var path = File(name);
            return System.IO.File.Exists(path)
                ? JsonConvert.DeserializeObject<Dictionary<string, string>>(System.IO.File.ReadAllText(path))
                : new Dictionary<string, string>();
        }

        public static void Write(string name, Dictionary<string, string> values) =>
            System.IO.File.WriteAllText(File(name), JsonConvert.SerializeObject(values));
    }

    public static class Preferences
    {
        const string FileName = "preferences.json";

        public static string Get(string key, string defaultValue) =>
            AppFolder.Read(FileName).TryGetValue(key, out var value) ? value : defaultValue;

        public static void Set(string key, string value)
        {
            var values = AppFolder.Read(FileName);
            values[key] = value;
            AppFolder.Write(FileName, values);
        }
    }

    public static class AppInfo
    {
        /// <summary>The installed version; the phone stand-in sets it.</summary>
        public static string VersionString { get; set; } = "1.0.0";
    }

    public static class VersionTracking
    {
        public static string CurrentVersion => AppInfo.VersionString;
    }

    public static class DeviceInfo
    {
        public static string VersionString => "13";
    }

    public struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density)
        {
            Width = width;
            Height = height;
            Density = density;
        }

        public double Width { get; }
        public double Height { get; }
        public double Density { get; }
    }

    public static class DeviceDisplay
    {
        // A 1080 x 2340 phone screen at density 3 (360 x 780 device-independent units).
        public static DisplayInfo MainDisplayInfo => new DisplayInfo(1080, 2340, 3);
    }

    public enum NetworkAccess
    {
        Unknown,
        None,
        Local,
        ConstrainedInternet,
        Internet
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess access)
        {
            NetworkAccess = access;
        }

        public NetworkAccess NetworkAccess { get; }
    }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess => NetworkAccess.Internet;

        // This computer's network never changes while the app runs.
        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged
        {
            add { }
            remove { }
        }
    }

    public static class MainThread
    {
        public static void BeginInvokeOnMainThread(Action action) =>
            Xamarin.Forms.Device.BeginInvokeOnMainThread(action);

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask) =>
            Xamarin.Forms.Device.InvokeOnMainThreadAsync(funcTask);
    }

    public enum PermissionStatus
    {
        Unknown,
        Denied,
        Disabled,
        Granted,
        Restricted
    }

    public static class Permissions
    {
        const string FileName = "permissions.json";

        public abstract class BasePermission
        {
        }

        public class CalendarWrite : BasePermission
        {
        }

        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new() =>
            Task.FromResult(AppFolder.Read(FileName).ContainsKey(typeof(TPermission).Name) ? PermissionStatus.Granted : PermissionStatus.Denied);

        /// <summary>The person using this phone grants what the app asks for.</summary>
        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new()
        {
            var granted = AppFolder.Read(FileName);
            granted[typeof(TPermission).Name] = nameof(PermissionStatus.Granted);
            AppFolder.Write(FileName, granted);
            return Task.FromResult(PermissionStatus.Granted);
        }
    }

    public static class Launcher
    {
        /// <summary>What the app asked to open, newest last.</summary>
        public static List<Uri> Opened { get; } = new List<Uri>();

        public static Task OpenAsync(Uri uri)
        {
            Opened.Add(uri);
            return Task.CompletedTask;
        }
    }

    public enum BrowserLaunchMode
    {
        SystemPreferred,
        External
    }

    public static class Browser
    {
        /// <summary>The pages the app asked to open, newest last.</summary>
        public static List<Uri> Opened { get; } = new List<Uri>();

        public static Task OpenAsync(Uri uri)
        {
            Opened.Add(uri);
            return Task.CompletedTask;
        }

        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode) => OpenAsync(new Uri(uri));
    }
}
