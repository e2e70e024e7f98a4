/*
 * Holds the endpoint addresses the back-office clients post to. A client's URL property reads one
 * of them at call time, as RefreshTokenWebClient returns
 * GlobalsHelper.Current.WebServer.RefreshTokenURL, so the address follows whichever IWebServer
 * GlobalsHelper holds, and the client code does not change.
 */
namespace Zenmelio.Abstractions
{
    /// <summary>
    /// Every endpoint the app calls; ProductionWebServer provides one set of values.
    /// </summary>
    public interface IWebServer
    {
        string BaseURL { get; }
        string AppAuthURL { get; }
        string AppLoginURL { get; }
        string CancelSessionURL { get; }
        string FutureSessionsURL { get; }
        string SubscriptionsURL { get; }
        string SubscriptionInvoicesURL { get; }
        string SubscriptionContractsURL { get; }
        string GymEventAttendanceURL { get; }
        string MemberDashboardURL { get; }
        string SetGymEventAttendanceURL { get; }
        string TrainerDashboardURL { get; }
        string UserLogoutURL { get; }
        string UserLoginURL { get; }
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
        /// <summary>
        /// This name and GetGymProgram have no URL suffix but still return addresses.
        /// </summary>
        string PersonalizedFilesURL { get; }
        string GymProgramURL { get; }
        /// <summary>
        /// Called through PostAnonymous with no bearer token, because it is used only after the
        /// access token has been refused. A successful answer replaces both the access token and
        /// the refresh token, and the original call is then repeated once.
        /// </summary>
        string RefreshTokenURL { get;  }
        string UserLoginAlternativeURL { get; }
        string UserRequestURL { get;  }
        string GetEvaluationsURL { get; }
        string PostEvaluationsURL { get; }
    }
}
