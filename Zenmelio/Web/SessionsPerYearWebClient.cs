/*
 * Fetches the per-month totals of one year. SessionsPerYear posts a request holding only Year
 * through the base client's Post to the address in the global settings. The reply's data is a list
 * of month counts as strings. Current lazily creates one shared client.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Zenmelio.Helpers;

namespace Zenmelio.Web
{
    public class SessionsPerYearWebClient : BaseZenmelioWebClient<SessionsPerYearWebRequest, SessionsPerYearWebResponse, SessionsPerYearResponseData>
    {
        public override string URL => GlobalsHelper.Current.WebServer.SessionsPerYearURL;

        public static new SessionsPerYearWebClient Current
        {
            get
            {
                // On the first read, instance is still empty and gets a new client, and later
                // reads return the stored one.
                instance = instance ?? new SessionsPerYearWebClient();
                return instance as SessionsPerYearWebClient;
            }
        }

        public Task<SessionsPerYearWebResponse> SessionsPerYear(SessionsPerYearWebRequest request)
        {
            return Post(request);
        }
    }

    public class SessionsPerYearWebRequest : BaseZenmelioWebRequest<SessionsPerYearRequestData>
    {
    }

    public class SessionsPerYearWebResponse : BaseZenmelioWebResponse<SessionsPerYearResponseData>
    {
    }

    public class SessionsPerYearRequestData
    {
        [JsonProperty("Year")]
        public int Year { get; set; }
    }

    public class SessionsPerYearResponseData
    {
        /// <summary>
        /// Attended sessions per month as text, January first.
        /// </summary>
        [JsonProperty("Months")]
        public List<string> Months { get; set; }
    }
}
