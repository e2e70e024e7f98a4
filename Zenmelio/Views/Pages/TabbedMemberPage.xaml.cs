/*
 * Hosts the member's tabbed screens and routes notifications to them. The constructor publishes
 * the instance through the static Current property and registers it as an observer with the
 * notifications service. When a notification is opened, its type picks the Messages or
 * FutureSessions tab. On appearing, a notification held by the service is applied and then marked
 * handled. Every tab change forwards focus to the new tab if that tab implements
 * ITabControlledPage.
 */
using System;
using Zenmelio.Abstractions;
using Zenmelio.Helpers;
using Zenmelio.Notifications;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using TabbedPage = Xamarin.Forms.TabbedPage;
using Xamarin.Forms.Xaml;

namespace Zenmelio.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TabbedMemberPage : TabbedPage, INotificationsObserver
    {
        #region Properties

        public static TabbedMemberPage Current { get; private set; }

        private ITabControlledPage ActiveTabPage => CurrentPage as ITabControlledPage;

        #endregion

        #region Constant definitions

        /// <summary>
        /// Member order must match the order of the Children tabs, since SetCurrentPage uses the
        /// cast value as an index; for example Messages is 4, the fifth tab.
        /// </summary>
        public enum Page
        {
            Dashboard, FutureSessions, Subscriptions, SessionsHistory, Messages
        }

        #endregion

        #region Constructor

        public TabbedMemberPage()
        {
            InitializeComponent();

            // Each new instance replaces the previous one here, so Current refers to the last page
            // constructed.
            Current = this;
            this.On<Android>().SetBarItemColor(Color.FromHex("#AAAAAA"));
            this.On<Android>().SetBarSelectedItemColor(ViewHelper.APP_COLOR);

            GlobalsHelper.Current.NotificationsService.Register(this);
        }

        #endregion

        #region Events

        protected override void OnAppearing()
        {
            base.OnAppearing();
            CheckForActiveNotification();
        }

        #endregion

        private void CheckForActiveNotification()
        {
            var activeNotification = GlobalsHelper.Current.NotificationsService.GetActiveNotification();
            if (activeNotification != null)
            {
                NotificationOpened(activeNotification);
                // Marking it handled after switching keeps the same notification from switching
                // tabs again on a later OnAppearing.
                GlobalsHelper.Current.NotificationsService.ActiveNotificationHandled();
            }
        }

        public void SetCurrentPage( Page page)
        {
            CurrentPage = Children[(int) page];
        }

        #region Tab event handler

        protected override void OnCurrentPageChanged()
        {
            base.OnCurrentPageChanged();
            // Tabs that do not implement ITabControlledPage get no focus call.
            ActiveTabPage?.ReceivedTabFocus();
        }

        #endregion

        #region Notifications

        public void NotificationReceived(INotification notification)
        {
            // The alert is UI work, so it is dispatched to the main thread and shown on whichever
            // tab is visible.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await CurrentPage?.DisplayAlert(notification.Title, notification.Body, "OK");
            });
        }

        public void NotificationOpened(INotification notification)
        {
            // Any other notification type leaves the current tab unchanged.
            switch (notification.Type)
            {
                case NotificationType.Message:
                    SetCurrentPage(Page.Messages);
                    break;
                case NotificationType.Session:
                    SetCurrentPage(Page.FutureSessions);
                    break;
            }
        }

        public void NotificationTokenUpdated(string token)
        {
        }

        #endregion
    }
}
