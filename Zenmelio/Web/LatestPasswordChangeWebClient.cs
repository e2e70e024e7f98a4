/*
 * Asks when the user's password was last changed. The caller sets the user type in the request,
 * and LatestPasswordChange sends it through Post with the bearer token. The answer gives the
 * change time as epoch seconds. A caller turning it into a time has to treat 0 as no change at
 * all, not as the epoch itself.
 */
using System.Threading.Tasks;
using Newtonsoft.Json;
using Zenmelio.Helpers;
using Zenmelio.Models;

namespace Zenmelio.Web
{
    public class LatestPasswordChangeWebClient : BaseZenmelioWebClient<LatestPasswordChangeWebRequest, LatestPasswordChangeWebResponse, LatestPasswordChangeResponseData>
    {
        public override string URL => GlobalsHelper.Current.WebServer.LatestPasswordChangeDateURL;

        public static new LatestPasswordChangeWebClient Current
        {
            get
            {
                instance = instance ?? new LatestPasswordChangeWebClient();
                return instance as LatestPasswordChangeWebClient;
            }
        }

        public Task<LatestPasswordChangeWebResponse> LatestPasswordChange(LatestPasswordChangeWebRequest request)
        {
            return Post(request);
        }
    }

    public class LatestPasswordChangeWebRequest : BaseZenmelioWebRequest<LatestPasswordChangeRequestData>
    {
    }

    public class LatestPasswordChangeWebResponse : BaseZenmelioWebResponse<LatestPasswordChangeResponseData>
    {
    }

    public class LatestPasswordChangeRequestData
    {
        /// <summary>
        /// The kind of user whose password is asked about; a request that leaves it unset sends the
        /// enum's default value.
        /// </summary>
        [JsonProperty("Type")]
        public UserType Type { get; set; }
    }

    public class LatestPasswordChangeResponseData
    {
        /// <summary>
        /// Epoch seconds of the user's last password change, 0 if never.
        /// </summary>
        [JsonProperty("Date")]
        public long Date { get; set; }
    }
}
