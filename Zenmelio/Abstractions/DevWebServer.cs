/*
 * Supplies the development-host endpoint addresses behind IWebServer: each property getter returns
 * a fixed string literal, with no fields, shared state or call order to respect. AppAuthWebClient
 * and AppLoginWebClient read their property through GlobalsHelper.Current.WebServer each time
 * their URL is requested, so these addresses take effect only while this class is the current
 * server. Most addresses sit on the dev ERP host under the RDCJS path. A few sit under PellavanWeb
 * or ScriptJS, and one is on a separate web-form host. Every getter spells out its full address,
 * so moving the host means editing each literal.
 */
namespace Zenmelio.Abstractions
{
    /// <summary>
    /// Nothing is built at runtime: reading a property twice yields the same literal, so callers
    /// may read them as often as they like.
    /// </summary>
    public class DevWebServer : IWebServer
    {
        #region Properties
        /// <summary>
        /// Same address as AppLoginURL; the two calls are told apart by the service field in the
        /// request body, "authenticate" in AppAuthWebRequest versus "login" in AppLoginWebRequest.
        /// </summary>
        public string AppAuthURL
        {
            get
            {
                return "https://dev-erp.example/s1services";
            }
        }

        /// <summary>
        /// Points at the service root rather than an RDCJS script path; if this or AppAuthURL is
        /// moved, check whether the other should move with it.
        /// </summary>
        public string AppLoginURL
        {
            get
            {
                return "https://dev-erp.example/s1services";
            }
        }
        public string CancelSessionURL
        {
            get
            {
                return "https://dev-erp.example/s1services/js/RDCJS/CancelSession";
            }
        }

        public string FutureSessionsURL
        {
            get
            {
                return "https://dev-erp.example/s1services/js/RDCJS/GetFutureSessions";
            }
        }

        public string SubscriptionsURL
        {
            get
            {
                return "http://dev-erp.example/s1services/js/RDCJS/GetSubscriptions";
            }
        }

        /// <summary>
        /// The property name and the endpoint segment differ (GetSessionMembers); callers look the
        /// address up by property name, so changing the segment needs no caller change.
        /// </summary>
        public string GymEventAttendanceURL
        {
            get
            {
                return "https://dev-erp.example/s1services/js/RDCJS/GetSessionMembers";
            }
        }

        public string MemberDashboardURL
        {
            get
            {
                return "https://dev-erp.example/s1services/js/RDCJS/GetMemberDashboard";
            }
        }

        /// <summary>
        /// Paired with GymEventAttendanceURL: that one points at GetSessionMembers, this one at
        /// SetSessionAttendance on the same path.
        /// </summary>
        public string SetGymEventAttendanceURL
        {
            get
            {
                return "https://dev-erp.example/s1services/js/RDCJS/SetSessionAttendance";
            }
        }

        public string TrainerDashboardURL
        {
            get
            {
                return "https://dev-erp.example/s1services/js/RDCJS/GetTrainerDashboard";
            }
        }
        public string UserLoginURL
        {
            get
            {
                return "https://dev-erp.example/s1services/js/RDCJS/LoginUser";
            }
        }

        public string UserLogoutURL
        {
            get
            {
                return "https://dev-erp.example/s1services/js/RDCJS/LogoutUser";
            }
        }

        /// <summary>
        /// Name and segment differ here too: UserSaltURL maps to GetSaltForUser.
        /// </summary>
        public string UserSaltURL
        {
            get
            {
                return "https://dev-erp.example/s1services/js/RDCJS/GetSaltForUser";
            }
        }

        public string SessionsPerYearURL
        {
            get
            {
                return "https://dev-erp.example/s1services/js/RDCJS/GetNumSessionsPerYear";
            }
        }

        public string SessionsPerMonthURL
        {
            get
            {
                return "http://dev-erp.example/s1services/js/RDCJS/GetSessionsPerMonth";
            }
        }

        public string MessagesURL
        {
            get
            {
                return "https://dev-erp.example/s1services/js/RDCJS/GetCustomerMessages";
            }
        }

        public string SetPasswordURL
        {
            get
            {
                // The segment is lower case, unlike most RDCJS names; the getter returns it
                // verbatim, so keep its spelling when editing.
                return "https://dev-erp.example/s1services/js/RDCJS/setpassword";
            }
        }

        public string LatestPasswordChangeDateURL
        {
            get
            {
                // Also a lower-case segment whose name differs from the property's.
                return "http://dev-erp.example/s1services/js/RDCJS/checkpasswordchange";
            }
        }

        public string SubscriptionServicesURL
        {
            get
            {
                return "http://dev-erp.example/s1services/js/RDCJS/GetSubscriptionServices";
            }
        }

        public string SubscriptionInvoicesURL
        {
            get
            {
                return "https://dev-erp.example/s1services/js/RDCJS/GetSubscriptionInvoices";
            }
        }

        public string ServiceEventsURL
        {
            get
            {
                return "http://dev-erp.example/s1services/js/RDCJS/GetServiceEvents";
            }
        }

        public string SessionsBookingURL
        {
            get
            {
                return "http://dev-erp.example/s1services/js/RDCJS/RequestSessionsbooking";
            }
        }

        public string MemberBlockURL
        {
            get
            {
                return "http://dev-erp.example/s1services/js/RDCJS/GetMembersBlock";
            }
        }

        public string WebCompaniesURL
        {
            get
            {
                // Sits under the PellavanWeb path rather than RDCJS.
                return "https://dev-erp.example/s1services/js/PellavanWeb/GetWebCompanies";
            }
        }

        public string SetFormDataURL
        {
            get
            {
                // On a separate web-form host with an api path, so editing the ERP host in the
                // other literals leaves this one unchanged.
                return "https://webform.example/api/mobileclientdata";
            }
        }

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
            // No other getter builds on this value; each repeats the prefix in full, so changing
            // BaseURL alone moves no other endpoint.
            get { return "https://dev-erp.example/s1services/js/RDCJS"; }
        }

        public string SubscriptionContractsURL
        {
            // Uses the ScriptJS path instead of RDCJS, so it does not share BaseURL's prefix.
            get { return "https://dev-erp.example/s1services/js/ScriptJS/GetSubscriptionContracts"; }
        }

        public string PersonalizedFilesURL
        {
            get { return "https://dev-erp.example/s1services/js/RDCJS/GetPersonalizedFiles"; }
        }

        public string GymProgramURL
        {
            get { return "https://dev-erp.example/s1services/js/RDCJS/GetGymProgram"; }
        }

        public string RefreshTokenURL
        {
            get { return "https://dev-erp.example/s1services/js/RDCJS/RefreshToken"; }
        }

        public string UserLoginAlternativeURL
        {
            get { return "https://dev-erp.example/s1services/js/RDCJS/LoginUserAlternative"; }
        }

        public string UserRequestURL
        {
            // Name and segment differ: UserRequestURL maps to LogRequests.
            get { return "https://dev-erp.example/s1services/js/RDCJS/LogRequests"; }
        }

        public string GetEvaluationsURL
        {
            // Evaluations use two separate segments, GetEvaluations here and PostEvaluations
            // below, so each literal must be updated on its own.
            get { return "https://dev-erp.example/s1services/js/RDCJS/GetEvaluations"; }
        }

        public string PostEvaluationsURL
        {
            get { return "https://dev-erp.example/s1services/js/RDCJS/PostEvaluations"; }
        }
        #endregion
    }
}
