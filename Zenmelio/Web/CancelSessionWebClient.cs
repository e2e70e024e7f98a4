/*
 * Cancels one of the member's booked sessions through the token-carrying Post. The caller builds
 * the whole request, including the session id as text. The answer carries no data, so success can
 * only be read from the envelope's result and message.
 */
using System.Threading.Tasks;
using Newtonsoft.Json;
using Zenmelio.Helpers;

namespace Zenmelio.Web
{
    public class CancelSessionWebClient : BaseZenmelioWebClient<CancelSessionWebRequest, CancelSessionWebResponse, CancelSessionResponseData>
    {
        public override string URL => GlobalsHelper.Current.WebServer.CancelSessionURL;

        public static new CancelSessionWebClient Current
        {
            get
            {
                instance = instance ?? new CancelSessionWebClient();
                return instance as CancelSessionWebClient;
            }
        }

        /// <summary>
        /// The request is passed on as given; nothing here fills in or checks SessionId.
        /// </summary>
        public Task<CancelSessionWebResponse> CancelSession(CancelSessionWebRequest request)
        {
            return Post(request);
        }
    }

    public class CancelSessionWebRequest : BaseZenmelioWebRequest<CancelSessionRequestData>
    {
    }

    public class CancelSessionWebResponse : BaseZenmelioWebResponse<CancelSessionResponseData>
    {
    }

    public class CancelSessionRequestData
    {
        /// <summary>
        /// The UserSession id, as text.
        /// </summary>
        [JsonProperty("SessionId")]
        public string SessionId { get; set; }
    }

    /// <summary>
    /// Empty on purpose of shape: the call's outcome lives only in the envelope around it.
    /// </summary>
    public class CancelSessionResponseData
    {
    }
}
