// Stand-in for the phone that hosts the app: what Android and Xamarin.Forms' Android platform do
// for it (the UI thread, platform services, page lifecycle, alerts) and what the app asks of its
// host (badge, downloads, the store, settings, the installed version, the app's data folder).
// The text screen (Screen.cs) and the tests drive the app through it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Pellavan.ApplicationBadge;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Zenmelio.Abstractions;

namespace Zenmelio.Phone
{
    public class PhoneOptions
    {
        /// <summary>The back office the app talks to (settings BaseURL and WebFormURL).</summary>
        public string Server { get; set; } = "http://127.0.0.1:5080";
        /// <summary>The installed version; null asks the back office for the store's.</summary>
        public string Version { get; set; }
        /// <summary>The app's documents folder; a fresh folder is a new installation.</summary>
        public string Data { get; set; }
    }

    public class Alert
    {
        public Page Page { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        /// <summary>Accept first, then cancel (alerts), or the sheet's buttons.</summary>
        public List<string> Buttons { get; set; }
        public Action<string> Answer { get; set; }
    }

    public class PhonePlatform : IPlatformServices
    {
        static readonly HttpClient http = new HttpClient();
        readonly HashSet<Page> appeared = new HashSet<Page>();
        readonly List<DateTime> timers = new List<DateTime>();
        static int httpInFlight;

        PhonePlatform(PhoneOptions options)
        {
            Options = options;
            Ui.AfterEach += UpdatePages;
        }

        public static PhonePlatform Current { get; private set; }

        public PhoneOptions Options { get; }
        public UiThread Ui { get; } = new UiThread();
        public List<Alert> Alerts { get; } = new List<Alert>();
        /// <summary>What the app's host was asked to do: dial, browse, download, open the store.</summary>
        public List<string> Events { get; } = new List<string>();
        public int Badge { get; private set; }
        public bool Quit { get; private set; }
        public Application App { get; private set; }
        public string Downloads => Path.Combine(Options.Data, "Download");

        /// <summary>
        /// Sets the phone up once per process (Xamarin.Forms' platform is process-wide); a later
        /// call changes the options, as installing on another phone would.
        /// </summary>
        public static PhonePlatform Start(PhoneOptions options)
        {
            if (Current == null)
            {
                Current = new PhonePlatform(options);
                Current.Ui.Invoke(Current.Initialize).Wait();
            }
            else
            {
                Current.Options.Server = options.Server;
                Current.Options.Version = options.Version;
                Current.Options.Data = options.Data;
            }
            Current.Install();
            return Current;
        }

        void Initialize()
        {
            Device.PlatformServices = this;
            Device.Info = new PhoneDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, PhoneResources>();
            DependencyService.RegisterSingleton<IDownloader>(new PhoneDownloader(this));
            DependencyService.RegisterSingleton<ILatest>(new PhoneStore(this));
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) =>
                Show(page, alert.Title, alert.Message, new[] { alert.Accept, alert.Cancel }.Where(b => b != null).ToList(),
                    answer => alert.SetResult(answer == alert.Accept)));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, sheet) =>
                Show(page, sheet.Title, null, new[] { sheet.Destruction }.Concat(sheet.Buttons).Concat(new[] { sheet.Cancel }).Where(b => b != null).ToList(),
                    answer => sheet.SetResult(answer)));
            DiagnosticListener.AllListeners.Subscribe(new HttpWatch());
        }

        /// <summary>The app's data folder, its settings and its installed version.</summary>
        void Install()
        {
            Directory.CreateDirectory(Options.Data);
            // The documents folder the app asks the system for (Environment.SpecialFolder.MyDocuments).
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", Path.GetFullPath(Options.Data));
            Helpers.GlobalsHelper.Current.Settings.SaveValue("BaseURL", Options.Server);
            Helpers.GlobalsHelper.Current.Settings.SaveValue("WebFormURL", Options.Server);
            Xamarin.Essentials.AppInfo.VersionString = Options.Version ?? StoreVersion() ?? "1.0.0";
        }

        string StoreVersion()
        {
            try
            {
                var answer = http.PostAsync(Options.Server + "/api/Authenticate/GetAppVersion",
                    new StringContent("{\"data\":{\"type\":\"android\"}}", Encoding.UTF8, "application/json")).Result;
                var json = Newtonsoft.Json.Linq.JObject.Parse(answer.Content.ReadAsStringAsync().Result);
                return (string)json["data"]?["android"];
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>What MainActivity does: the badge first, then a new App, started.</summary>
        public Task StartApp() => Ui.Invoke(() =>
        {
            // What the last run of the app had on screen went with its process.
            lock (Alerts) Alerts.Clear();
            Xamarin.CommunityToolkit.Extensions.NavigationExtensions.ForgetOpenPopups();
            appeared.Clear();
            BadgeManager.Initialize(new BadgeCounter(this));
            App = new App();
            App.SendStart();
        });

        // ---- alerts ----

        void Show(Page page, string title, string message, List<string> buttons, Action<string> answer)
        {
            // Like Android's popup manager, only pages of the running app reach the screen.
            if (!IsOnScreen(page))
                return;

            var alert = new Alert { Page = page, Title = title, Message = message, Buttons = buttons };
            alert.Answer = chosen =>
            {
                lock (Alerts) Alerts.Remove(alert);
                answer(chosen);
            };
            lock (Alerts) Alerts.Add(alert);
        }

        bool IsOnScreen(Element element)
        {
            while (element.Parent != null)
                element = element.Parent;
            return element == App;
        }

        // ---- page lifecycle ----

        /// <summary>The pages on screen, outermost first: the top modal page or the main page, then
        /// the current page of each container.</summary>
        public List<Page> VisiblePages()
        {
            var pages = new List<Page>();
            var root = App?.MainPage;
            if (root == null)
                return pages;

            var modals = root.Navigation.ModalStack;
            for (Page page = modals.Count > 0 ? modals[modals.Count - 1] : root; page != null; page = (page as IPageContainer<Page>)?.CurrentPage)
                pages.Add(page);
            return pages;
        }

        IEnumerable<Page> AllPages(Page page)
        {
            if (page == null)
                yield break;
            yield return page;
            foreach (var child in page.LogicalChildren.OfType<Page>().SelectMany(AllPages))
                yield return child;
        }

        /// <summary>
        /// Enables every page the app holds (so its alerts reach the screen) and sends Disappearing
        /// and Appearing as pages leave and come on screen.
        /// </summary>
        void UpdatePages()
        {
            if (App?.MainPage == null)
                return;

            foreach (var page in AllPages(App.MainPage).Concat(App.MainPage.Navigation.ModalStack.SelectMany(AllPages)))
                page.IsPlatformEnabled = true;

            var visible = VisiblePages();
            foreach (var gone in appeared.Except(visible).ToList())
            {
                appeared.Remove(gone);
                gone.SendDisappearing();
            }
            foreach (var page in visible.Where(p => appeared.Add(p)))
                page.SendAppearing();
        }

        // ---- waiting for the app ----

        /// <summary>
        /// Waits until the app is idle: nothing queued on the UI thread, no web call under way, no
        /// timer due within two seconds (an animation ending, a toast) and no busy animation on
        /// screen, or until max passes.
        /// </summary>
        public async Task Settle(double maxSeconds = 20)
        {
            var deadline = DateTime.Now.AddSeconds(maxSeconds);
            var quietSince = DateTime.MaxValue;
            while (DateTime.Now < deadline)
            {
                bool timerDue;
                lock (timers) timerDue = timers.Any(due => due < DateTime.Now.AddSeconds(2));
                bool asking;
                lock (Alerts) asking = Alerts.Count > 0 || Xamarin.CommunityToolkit.Extensions.NavigationExtensions.OpenPopups.Count > 0;
                // An open alert or popup waits for the person, however busy the page behind it looks.
                if (Ui.IsBusy || Volatile.Read(ref httpInFlight) > 0 || timerDue || (!asking && await Ui.Invoke(ShowsBusy)))
                    quietSince = DateTime.MaxValue;
                else if (quietSince == DateTime.MaxValue)
                    quietSince = DateTime.Now;
                else if (DateTime.Now - quietSince > TimeSpan.FromMilliseconds(200))
                    return;
                await Task.Delay(20);
            }
        }

        bool ShowsBusy()
        {
            bool Busy(Element element) =>
                (!(element is VisualElement visual) || visual.IsVisible) &&
                (element is Lottie.Forms.AnimationView animation ? animation.IsPlaying : element.LogicalChildren.Any(Busy));
            var page = VisiblePages().LastOrDefault();
            return page != null && Busy(page);
        }

        class HttpWatch : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
        {
            public void OnNext(DiagnosticListener listener)
            {
                if (listener.Name == "HttpHandlerDiagnosticListener")
                    listener.Subscribe(this);
            }

            public void OnNext(KeyValuePair<string, object> value)
            {
                if (value.Key == "System.Net.Http.Request")
                    Interlocked.Increment(ref httpInFlight);
                else if (value.Key == "System.Net.Http.Response")
                    Interlocked.Decrement(ref httpInFlight);
            }

            public void OnCompleted() { }
            public void OnError(Exception error) { }
        }

        // ---- IPlatformServices ----

        public bool IsInvokeRequired => !Ui.IsCurrent;
        public string RuntimePlatform => Device.Android;
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => Ui.Post(_ => action(), null);

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            var due = DateTime.Now + interval;
            lock (timers) timers.Add(due);
            Timer timer = null;
            timer = new Timer(_ =>
            {
                timer.Dispose();
                BeginInvokeOnMainThread(() =>
                {
                    lock (timers) timers.Remove(due);
                    if (callback())
                        StartTimer(interval, callback);
                });
            }, null, interval, Timeout.InfiniteTimeSpan);
        }

        public Ticker CreateTicker() => new PhoneTicker(this);
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => GetMD5Hash(input);
        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Large: return 22;
                case NamedSize.Title: return 24;
                default: return 17;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => http.GetStreamAsync(uri, cancellationToken);
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException("This phone has no isolated storage");
        public void OpenUriAction(Uri uri) => Record("Opened " + uri);
        public void QuitApplication() => Quit = true;
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(0, 0));

        public void Record(string happening)
        {
            lock (Events) Events.Add(happening);
        }

        // ---- what the phone supplies ----

        class PhoneTicker : Ticker
        {
            readonly PhonePlatform phone;
            Timer timer;

            public PhoneTicker(PhonePlatform phone) { this.phone = phone; }

            protected override void EnableTimer() =>
                timer = new Timer(_ => phone.BeginInvokeOnMainThread(() => SendSignals()), null, 0, 16);

            protected override void DisableTimer() => timer?.Dispose();
        }

        class PhoneDeviceInfo : DeviceInfo
        {
            public override Size PixelScreenSize => new Size(1080, 2340);
            public override Size ScaledScreenSize => new Size(360, 780);
            public override double ScalingFactor => 3;
        }

        class PhoneResources : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        class BadgeCounter : IBadgeUpdater
        {
            readonly PhonePlatform phone;
            public BadgeCounter(PhonePlatform phone) { this.phone = phone; }
            public void SetBadge(int num) => phone.Badge = num;
            public int GetBadge() => phone.Badge;
        }

        /// <summary>Fetches a file into the phone's Download folder, as AndroidDownloader does.</summary>
        class PhoneDownloader : IDownloader
        {
            readonly PhonePlatform phone;
            public PhoneDownloader(PhonePlatform phone) { this.phone = phone; }

            public async Task DownloadFile(string url, string username, string invoiceCode)
            {
                Directory.CreateDirectory(phone.Downloads);
                var name = username == null && invoiceCode == null ? Guid.NewGuid().ToString("N") + ".pdf" : username + "-" + invoiceCode + ".pdf";
                var path = Path.Combine(phone.Downloads, name);
                try
                {
                    File.WriteAllBytes(path, await http.GetByteArrayAsync(url));
                    phone.Record("Downloaded " + path);
                }
                catch (HttpRequestException e)
                {
                    phone.Record("Download failed: " + e.Message);
                }
            }
        }

        /// <summary>The app store of this phone: it shows the app's page; nothing gets installed.</summary>
        class PhoneStore : ILatest
        {
            readonly PhonePlatform phone;
            public PhoneStore(PhonePlatform phone) { this.phone = phone; }

            public string InstalledVersionNumber => Xamarin.Essentials.AppInfo.VersionString;
            public Task<string> GetLatestVersionNumber() => Task.FromResult(phone.StoreVersion());
            public Task<string> GetLatestVersionNumber(string appName) => GetLatestVersionNumber();
            public bool IsUsingLatestVersion() => InstalledVersionNumber == phone.StoreVersion();

            public Task OpenAppInStore()
            {
                phone.Record("Store: the app's page was opened");
                return Task.CompletedTask;
            }

            public Task OpenAppInStore(string appName) => OpenAppInStore();
        }
    }
}
