namespace Zenmelio.Abstractions
{
    /// <summary>
    /// Defines the properties to use for serving the application.
    /// </summary>
    public interface IWebServer
    {
        #region Properties
        /// <summary>
        /// The auth and login services share one base URL in both servers; the request body's
        /// "service" field is what tells them apart.
        /// </summary>
        string AppAuthURL { get; }
        string AppLoginURL { get; }

        /// <summary>
        /// Every member is read-only, so an implementation fixes its addresses and the app switches
        /// servers by choosing a different implementation.
        /// </summary>
        string CancelSessionURL { get; }

        string FutureSessionsURL { get; }

        string SubscriptionsURL { get; }

        string SubscriptionInvoicesURL { get; }

        string GymEventAttendanceURL { get; }

        string MemberDashboardURL { get; }

        string SetGymEventAttendanceURL { get; }

        string TrainerDashboardURL { get; }
        string UserLoginURL { get; }

        string UserLogoutURL { get; }
        string UserSaltURL { get; }
        string SessionsPerYearURL { get; }
        string SessionsPerMonthURL { get; }

        string MessagesURL { get; }

        string SetPasswordURL { get; }
        string LatestPasswordChangeDateURL { get; }
        string SubscriptionServicesURL { get; }

        string ServiceEventsURL { get; }

        string SessionsBookingURL { get; }

        string MemberBlockURL { get; }
        string WebCompaniesURL { get; }

        string SetFormDataURL { get; }

        string BarcodeURL { get; }
        string InvoiceURL { get; }

        string GetAppVersionURL { get; }
        string UpdateAppVersionURL { get; }
        #endregion
    }
}
