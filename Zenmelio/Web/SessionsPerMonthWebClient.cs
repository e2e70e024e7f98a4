/*
 * Asks the server for the sessions of one calendar month. SessionsPerMonth hands the request,
 * which carries Year and Month, to the base client's Post, and the reply's data holds a list of
 * UserSession. Current builds the client on first read and reuses it afterwards.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Zenmelio.Helpers;
using Zenmelio.Models;

namespace Zenmelio.Web
{
    public class SessionsPerMonthWebClient : BaseZenmelioWebClient<SessionsPerMonthWebRequest, SessionsPerMonthWebResponse, SessionsPerMonthResponseData>
    {
        /// <summary>
        /// Expression-bodied, so every read looks the address up again in the global settings
        /// rather than keeping a value from construction.
        /// </summary>
        public override string URL => GlobalsHelper.Current.WebServer.SessionsPerMonthURL;

        public static new SessionsPerMonthWebClient Current
        {
            get
            {
                instance = instance ?? new SessionsPerMonthWebClient();
                return instance as SessionsPerMonthWebClient;
            }
        }

        public Task<SessionsPerMonthWebResponse> SessionsPerMonth(SessionsPerMonthWebRequest request)
        {
            return Post(request);
        }
    }

    public class SessionsPerMonthWebRequest : BaseZenmelioWebRequest<SessionsPerMonthRequestData>
    {
    }

    public class SessionsPerMonthWebResponse : BaseZenmelioWebResponse<SessionsPerMonthResponseData>
    {
    }

    public class SessionsPerMonthRequestData
    {
        [JsonProperty("Year")]
        public int Year { get; set; }
        /// <summary>
        /// 1 to 12.
        /// </summary>
        [JsonProperty("Month")]
        public int Month { get; set; }
    }

    public class SessionsPerMonthResponseData
    {
        [JsonProperty("Sessions")]
        public List<UserSession> Sessions { get; set; }
    }
}
