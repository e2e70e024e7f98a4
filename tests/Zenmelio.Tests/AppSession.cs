using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xunit;
using Zenmelio.BackOffice;
using Zenmelio.Localization;
using Zenmelio.Phone;

// The app, Xamarin.Forms and the phone are process-wide: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Zenmelio.Tests
{
    /// <summary>
    /// The app on the phone stand-in's platform, against its own back-office stand-in on a free
    /// loopback port and its own empty data folder, driven as a person would: on the UI thread, then
    /// waiting until the app settles.
    /// </summary>
    public sealed class AppSession : IAsyncDisposable
    {
        WebApplication server;

        public Store Store { get; private set; }
        public PhonePlatform Phone { get; private set; }
        public string Data { get; } = Path.Combine(Path.GetTempPath(), "zenmelio-test-" + Guid.NewGuid().ToString("N"));

        public static async Task<AppSession> Start(string installedVersion = null, TimeSpan? accessTokenLifetime = null)
        {
            var session = new AppSession();
            session.server = BackOfficeServer.Start("http://127.0.0.1:0", accessTokenLifetime);
            session.Store = session.server.Services.GetRequiredService<Store>();
            session.Phone = PhonePlatform.Start(new PhoneOptions { Server = session.server.Urls.First(), Version = installedVersion, Data = session.Data });
            lock (session.Phone.Ui.Crashes) session.Phone.Ui.Crashes.Clear();
            await session.Restart();
            return session;
        }

        /// <summary>A member signed in, with no questionnaire pending to pop up on the dashboard.</summary>
        public static async Task<AppSession> SignedInMember(string username = "maria", string password = "member123")
        {
            var session = await Start();
            session.NoPendingQuestionnaires();
            await session.Login(username, password);
            return session;
        }

        /// <summary>A new start of the app on the same phone (MainActivity again).</summary>
        public async Task Restart()
        {
            await Phone.StartApp();
            await Phone.Settle();
        }

        /// <summary>The back office goes away: every call the phone makes fails.</summary>
        public Task StopServer() => server.StopAsync();

        public async ValueTask DisposeAsync()
        {
            await Phone.Ui.Invoke(() => { foreach (var alert in Phone.Alerts.ToList()) Phone.Alerts.Remove(alert); });
            await server.StopAsync();
            Assert.Empty(Phone.Ui.Crashes);
        }

        // ---- acting ----

        public async Task Do(Action action)
        {
            await Phone.Ui.Invoke(action);
            await Phone.Settle();
        }

        /// <summary>Reads on the UI thread, where the app's objects live.</summary>
        public T OnUi<T>(Func<T> read) => Phone.Ui.IsCurrent ? read() : Phone.Ui.Invoke(read).Result;

        public Page Page => OnUi(() => Phone.VisiblePages().LastOrDefault());

        public TViewModel ViewModel<TViewModel>() where TViewModel : class =>
            OnUi(() => Phone.VisiblePages().Select(p => p.BindingContext).OfType<TViewModel>().LastOrDefault());

        /// <summary>The visible elements of the open popup, or else of the page on screen.</summary>
        public List<T> All<T>(Func<T, bool> match = null) where T : Element => OnUi(() =>
        {
            var popups = NavigationExtensions.OpenPopups;
            Element root = popups.Count > 0 ? popups[popups.Count - 1].Content : Phone.VisiblePages().LastOrDefault();
            var found = new List<T>();
            void Walk(Element element)
            {
                if (element == null || (element is VisualElement visual && (!visual.IsVisible || visual.Opacity == 0)))
                    return;
                if (element is T typed && (match == null || match(typed)))
                    found.Add(typed);
                foreach (var child in element.LogicalChildren)
                    Walk(child);
                if (element is ListView list)
                {
                    Walk(((IListViewController)list).HeaderElement);
                    Walk(((IListViewController)list).FooterElement);
                }
            }
            Walk(root);
            return found;
        });

        public T Find<T>(Func<T, bool> match = null) where T : Element => All(match).FirstOrDefault();

        public Task TapButton(string text) => Do(() => Find<Button>(b => b.Text == text).SendClicked());

        /// <summary>Taps the nearest view with a tap recognizer around the label with this text.</summary>
        public Task TapText(string text) => Do(() =>
        {
            for (Element element = Find<Label>(l => l.Text == text); element != null; element = element.Parent)
            {
                var recognizer = (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                if (recognizer != null)
                {
                    recognizer.SendTapped((View)element);
                    return;
                }
            }
            throw new InvalidOperationException("Nothing tappable around " + text);
        });

        /// <summary>Taps the tappable view around the image with this file name.</summary>
        public Task TapImage(string file) => Do(() =>
        {
            var image = Find<Image>(i => (i.Source as FileImageSource)?.File == file);
            var recognizer = image.GestureRecognizers.OfType<TapGestureRecognizer>().First();
            recognizer.SendTapped(image);
        });

        /// <summary>The cell a list shows for an item, made as the platform makes it.</summary>
        public ViewCell Cell(ListView list, object item) => OnUi(() =>
        {
            var template = list.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, list) : list.ItemTemplate;
            var cell = (ViewCell)template.CreateContent();
            cell.BindingContext = item;
            cell.Parent = list;
            return cell;
        });

        public Task Tab(Views.Pages.TabbedMemberPage.Page tab) => Do(() => Views.Pages.TabbedMemberPage.Current.SetCurrentPage(tab));

        /// <summary>The member has answered every questionnaire, so none pops up on the dashboard.</summary>
        public void NoPendingQuestionnaires()
        {
            lock (Store) Store.Seed.Questionnaires.Clear();
        }

        public Alert Alert => OnUi(() => Phone.Alerts.LastOrDefault());

        public async Task Answer(string button)
        {
            var alert = Alert;
            Assert.NotNull(alert);
            await Do(() => alert.Answer(button));
        }

        /// <summary>Signs in through the start and login pages.</summary>
        public async Task Login(string username, string password)
        {
            await TapButton(Strings.ENTER.Upper);
            await Do(() => Find<Entry>().Text = username);
            await TapButton(Strings.NEXT.Upper);
            await Do(() => Find<Entry>(e => e.IsPassword).Text = password);
            await TapButton(Strings.ENTER.Upper);
        }
    }
}
