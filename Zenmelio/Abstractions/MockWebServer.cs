/*
 * Supplies the mock-mode addresses through IWebServer. Each getter returns a fixed string, so no
 * state is shared and calls can come in any order; choosing this class over DevWebServer changes
 * only where requests are sent. Mocked addresses are a single path segment under the mock host,
 * with no s1services prefix. The unmocked ones copy the development server's strings exactly, so a
 * change to one of those development addresses has to be made here too. Every address in this
 * class uses https, although several of DevWebServer's use http.
 */
namespace Zenmelio.Abstractions
{
    /// <summary>
    /// Most services point at the mock host, but auth, login, invoices, barcode and app version
    /// still go to the development back office, web companies to another back office host, and form
    /// data to its own host. So mock mode still needs those servers to be reachable.
    /// </summary>
    public class MockWebServer : IWebServer
    {
        #region Properties
        /// <summary>
        /// Same as the development server, so authentication and login always go to the real back
        /// office.
        /// </summary>
        public string AppAuthURL
        {
            get
            {
                return "https://dev-erp.example/s1services";
            }
        }

        public string AppLoginURL
        {
            get
            {
                // AppLoginURL stays on the development host while UserLoginURL below is mocked, so
                // in mock mode an app login and a user login reach different servers.
                return "https://dev-erp.example/s1services";
            }
        }
        public string CancelSessionURL
        {
            get
            {
                return "https://mock-api.example/cancelsession";
            }
        }

        public string FutureSessionsURL
        {
            get
            {
                return "https://mock-api.example/futuresessions";
            }
        }

        public string SubscriptionsURL
        {
            get
            {
                return "https://mock-api.example/subscriptions";
            }
        }

        /// <summary>
        /// Not mocked; this is the development server's address.
        /// </summary>
        public string SubscriptionInvoicesURL
        {
            get
            {
                // Subscriptions themselves come from the mock host, so in mock mode a subscription
                // list and its invoices come from different servers.
                return "https://dev-erp.example/s1services/js/RDCJS/GetSubscriptionInvoices";
            }
        }

        public string GymEventAttendanceURL
        {
            get
            {
                return "https://mock-api.example/sessionmembers";
            }
        }

        public string MemberDashboardURL
        {
            get
            {
                return "https://mock-api.example/memberdashboard";
            }
        }

        public string SetGymEventAttendanceURL
        {
            get
            {
                return "https://mock-api.example/setsessionattendance";
            }
        }

        public string TrainerDashboardURL
        {
            get
            {
                return "https://mock-api.example/trainerdashboard";
            }
        }
        public string UserLoginURL
        {
            get
            {
                return "https://mock-api.example/userlogin";
            }
        }

        public string UserLogoutURL
        {
            get
            {
                return "https://mock-api.example/userlogout";
            }
        }

        public string UserSaltURL
        {
            get
            {
                // The salt lookup is mocked together with UserLoginURL and
                // UserLoginAlternativeURL, so a user login and the salt it uses both come from the
                // mock host.
                return "https://mock-api.example/salt";
            }
        }

        public string SessionsPerYearURL
        {
            get
            {
                return "https://mock-api.example/sessionsperyear";
            }
        }

        public string SessionsPerMonthURL
        {
            get
            {
                return "https://mock-api.example/sessionspermonth";
            }
        }

        public string MessagesURL
        {
            get
            {
                return "https://mock-api.example/messages";
            }
        }

        public string SetPasswordURL
        {
            get
            {
                return "https://mock-api.example/setpassword";
            }
        }

        public string LatestPasswordChangeDateURL
        {
            get
            {
                return "https://mock-api.example/checkpasswordchange";
            }
        }

        public string SubscriptionServicesURL
        {
            get
            {
                return "https://mock-api.example/subscriptionservices";
            }
        }

        public string ServiceEventsURL
        {
            get
            {
                return "https://mock-api.example/serviceevents";
            }
        }

        public string SessionsBookingURL
        {
            get
            {
                return "https://mock-api.example/requestsessionsbooking";
            }
        }
        public string MemberBlockURL
        {
            get
            {
                // This path keeps the mixed-case GetMembersBlock spelling, unlike the other
                // lowercase mock paths. URL paths can be case-sensitive, so the spelling must
                // match what the mock host serves.
                return "https://mock-api.example/GetMembersBlock";
            }
        }

        /// <summary>
        /// Not mocked; this host differs from the development server's.
        /// </summary>
        public string WebCompaniesURL
        {
            get
            {
                return "https://erp.example/s1services/js/PellavanWeb/GetWebCompanies";
            }
        }

        public string SetFormDataURL
        {
            get
            {
                // This is the same string as DevWebServer's SetFormDataURL, so form data posted in
                // mock mode goes to the same host as in development.
                return "https://webform.example/api/mobileclientdata";
            }
        }

        /// <summary>
        /// Not mocked; barcode, invoice and both app version addresses match the development
        /// server's.
        /// </summary>
        public string BarcodeURL
        {
            get
            {
                return "https://dev-erp.example/s1services/js/RDCJS/GetUserBarcode";
            }
        }

        public string InvoiceURL
        {
            get
            {
                return "https://dev-erp.example/s1services/js/RDCJS/GetDocumentPDF";
            }
        }

        public string GetAppVersionURL
        {
            get
            {
                return "https://dev-erp.example/s1services/js/RDCJS/GetAppVersion";
            }
        }

        public string UpdateAppVersionURL
        {
            get
            {
                return "https://dev-erp.example/s1services/js/RDCJS/UpdateAppVersion";
            }
        }

        /// <summary>
        /// The members the fuller IWebServer added; the subscription contracts stay on the ERP
        /// host, as in production.
        /// </summary>
        public string BaseURL
        {
            // Here BaseURL is only the mock host root, while DevWebServer's BaseURL ends in
            // /s1services/js/RDCJS. A path appended to this value therefore lands directly under
            // the host.
            get { return "https://mock-api.example"; }
        }

        public string SubscriptionContractsURL
        {
            // The ScriptJS path lies outside BaseURL in both servers, so this address can't be
            // built from BaseURL in either of them.
            get { return "https://dev-erp.example/s1services/js/ScriptJS/GetSubscriptionContracts"; }
        }

        public string PersonalizedFilesURL
        {
            get { return "https://mock-api.example/personalizedfiles"; }
        }

        public string GymProgramURL
        {
            get { return "https://mock-api.example/gymprogram"; }
        }

        public string RefreshTokenURL
        {
            get { return "https://mock-api.example/refreshtoken"; }
        }

        public string UserLoginAlternativeURL
        {
            // The alternative login is mocked as well, so both user login routes reach the mock
            // host while AppAuthURL and AppLoginURL still reach the development host.
            get { return "https://mock-api.example/userloginalternative"; }
        }

        public string UserRequestURL
        {
            get { return "https://mock-api.example/logrequests"; }
        }

        public string GetEvaluationsURL
        {
            // Reading and posting evaluations use separate mock paths, in the same way as the
            // separate GetEvaluations and PostEvaluations services on the development server.
            get { return "https://mock-api.example/getevaluations"; }
        }

        public string PostEvaluationsURL
        {
            // This is the last mock address; any member added to IWebServer needs a value both
            // here and in DevWebServer.
            get { return "https://mock-api.example/postevaluations"; }
        }
        #endregion
    }
}
