/*
 * Supplies the server addresses the app calls, building each one anew whenever its property is
 * read. Most properties append a fixed path to BaseURL, which takes the "BaseURL" app setting when
 * that holds a non-empty string and a built-in host otherwise. SetFormDataURL resolves its host
 * from the "WebFormURL" setting in the same way. The contract, app-version update, auth and login
 * addresses are fixed strings that no setting changes. No state is kept, so a changed setting
 * shows up on the next property read.
 */
namespace Zenmelio.Abstractions
{
    /// <summary>
    /// Endpoint list for the production server; most addresses are built on BaseURL.
    /// </summary>
    public class ProductionWebServer : IWebServer
    {
        /// <summary>
        /// Turns a missing, empty or non-string setting into null, since the as-cast yields null
        /// for any other type, so callers can fall back with ?? instead of using an empty host.
        /// </summary>
        static string Configured(string setting)
        {
            // The settings store is queried on every call, so each endpoint read repeats this
            // lookup.
            var value = Helpers.GlobalsHelper.Current.Settings.RetrieveValue(setting) as string;
            return string.IsNullOrEmpty(value) ? null : value;
        }

        public string BaseURL
        {
            // Nothing is cached here, so each endpoint property below calls Configured again and
            // reflects the setting as it is at that moment.
            get
            {
                // Every BaseURL-based endpoint changes along with this value. The app setting
                // "BaseURL" points it at another server; while it is empty this address stays.
                return Configured("BaseURL") ?? "https://api.gymclient.example";
            }
        }

        public string GetAppVersionURL
        {
            get { return BaseURL + "/api/Authenticate/GetAppVersion"; }
        }

        public string LatestPasswordChangeDateURL
        {
            get { return BaseURL + "/api/Authenticate/checkpasswordchange-an"; }
        }

        public string UserLogoutURL
        {
            get
            {
                return BaseURL + "/api/Authenticate/logout";
            }
        }

        public string UserLoginURL
        {
            get { return BaseURL + "/api/Authenticate/login"; }
        }

        public string UserSaltURL
        {
            get { return BaseURL + "/api/Authenticate/user-salt"; }
        }

        public string MemberBlockURL
        {
            get { return BaseURL + "/api/Authenticate/GetMembersBlock-an"; }
        }

        public string RefreshTokenURL
        {
            // Like every Authenticate and Booking endpoint here, this shares the BaseURL host, so
            // pointing the setting elsewhere moves login, token refresh and booking calls
            // together.
            get { return BaseURL + "/api/Authenticate/refresh-token"; }
        }

        public string SetPasswordURL
        {
            get { return BaseURL + "/api/Authenticate/setpassword-an"; }
        }

        public string UserLoginAlternativeURL
        {
            get { return BaseURL + "/api/Authenticate/loginalternative"; }
        }

        public string BarcodeURL
        {
            get { return BaseURL + "/api/Booking/GetUserBarcode-an"; }
        }

        public string FutureSessionsURL
        {
            get { return BaseURL + "/api/Booking/GetFutureSessions-an"; }
        }

        public string GymEventAttendanceURL
        {
            get { return BaseURL + "/api/Booking/GetSessionMembers-an"; }
        }

        public string GymProgramURL
        {
            get { return BaseURL + "/api/Booking/GetGymProgram-an"; }
        }

        public string MemberDashboardURL
        {
            get { return BaseURL + "/api/Booking/GetMemberDashboard-an"; }
        }

        public string MessagesURL
        {
            get { return BaseURL + "/api/Booking/GetCustomerMessages-an"; }
        }

        public string PersonalizedFilesURL
        {
            get { return BaseURL + "/api/Booking/GetPersonalizedFiles-an"; }
        }

        public string ServiceEventsURL
        {
            get { return BaseURL + "/api/Booking/GetServiceEvents-an"; }
        }

        public string SessionsBookingURL
        {
            get { return BaseURL + "/api/Booking/RequestSessionsBooking-an"; }
        }

        public string SessionsPerMonthURL
        {
            get { return BaseURL + "/api/Booking/GetSessionsPerMonth-an"; }
        }

        public string SessionsPerYearURL
        {
            get { return BaseURL + "/api/Booking/GetNumSessionsPerYear-an"; }
        }

        public string SetGymEventAttendanceURL
        {
            get { return BaseURL + "/api/Booking/SetSessionAttendance-an"; }
        }

        public string SubscriptionInvoicesURL
        {
            get { return BaseURL + "/api/Booking/GetSubscriptionInvoices-an"; }
        }

        public string SubscriptionsURL
        {
            get { return BaseURL + "/api/Booking/GetSubscriptions-an"; }
        }

        public string TrainerDashboardURL
        {
            get { return BaseURL + "/api/Booking/GetTrainerDashboard-an"; }
        }

        public string CancelSessionURL
        {
            get { return BaseURL + "/api/Booking/CancelSession-an"; }
        }

        public string SubscriptionServicesURL
        {
            get { return BaseURL + "/api/Booking/GetSubscriptionServices-an"; }
        }

        public string WebCompaniesURL
        {
            get { return BaseURL + "/api/Booking/GetWebCompanies"; }
        }

        public string InvoiceURL
        {
            get { return BaseURL + "/api/Booking/GetDocumentPDF-an"; }
        }

        /// <summary>
        /// Form data goes to a separate host, not to BaseURL.
        /// </summary>
        public string SetFormDataURL
        {
            get { return (Configured("WebFormURL") ?? "https://webform.gymclient.example") + "/api/mobileclientdata"; }
        }

        /// <summary>
        /// The contract and app-version calls go to a different host, not to BaseURL.
        /// </summary>
        public string SubscriptionContractsURL
        {
            // This address and UpdateAppVersionURL ignore both settings, so they stay on this host
            // even when BaseURL is redirected.
            get { return "https://erp.gymclient.example/s1services/js/ScriptJS/GetSubscriptionContracts"; }
        }

        public string UpdateAppVersionURL
        {
            get { return "https://erp.gymclient.example/s1services/js/ScriptJS/UpdateAppVersion"; }
        }

        /// <summary>
        /// The auth and login properties return the same address.
        /// </summary>
        public string AppAuthURL
        {
            // The address is hard-coded with no path suffix, so it does not follow any setting.
            get { return "https://erp.gymclient.example/s1services"; }
        }

        public string AppLoginURL
        {
            get { return "https://erp.gymclient.example/s1services"; }
        }

        public string UserRequestURL
        {
            // The log-request and evaluation endpoints return to the BaseURL host, under the same
            // Authenticate path as login.
            get { return BaseURL + "/api/Authenticate/logrequests";  }
        }

        public string GetEvaluationsURL
        {
            get { return BaseURL + "/api/Authenticate/getevaluations"; }
        }

        public string PostEvaluationsURL
        {
            get { return BaseURL + "/api/Authenticate/postevaluations"; }
        }
    }
}
