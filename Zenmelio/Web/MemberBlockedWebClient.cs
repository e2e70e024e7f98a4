/*
 * Checks whether the signed-in member is blocked. GetMemberBlocked posts an empty data object
 * through Post, and the answer reports the state as text rather than as a JSON boolean.
 */
using System.Threading.Tasks;
using Newtonsoft.Json;
using Zenmelio.Helpers;

namespace Zenmelio.Web
{
    public class MemberBlockedWebClient : BaseZenmelioWebClient<MemberBlockedWebRequest, MemberBlockedWebResponse, MemberBlockedResponseData>
    {
        public override string URL => GlobalsHelper.Current.WebServer.MemberBlockURL;

        public static new MemberBlockedWebClient Current
        {
            get
            {
                instance = instance ?? new MemberBlockedWebClient();
                return instance as MemberBlockedWebClient;
            }
        }

        public Task<MemberBlockedWebResponse> GetMemberBlocked()
        {
            return Post(new MemberBlockedWebRequest { Data = new MemberBlockedRequestData() });
        }
    }

    public class MemberBlockedWebRequest : BaseZenmelioWebRequest<MemberBlockedRequestData>
    {
    }

    public class MemberBlockedWebResponse : BaseZenmelioWebResponse<MemberBlockedResponseData>
    {
    }

    public class MemberBlockedRequestData
    {
    }

    /// <summary>
    /// IsBlocked has to be compared as text or parsed; bool.Parse and bool.TryParse accept "True"
    /// and "False" in any letter case.
    /// </summary>
    public class MemberBlockedResponseData
    {
        /// <summary>
        /// "True" or "False", as text.
        /// </summary>
        [JsonProperty("IsBlocked")]
        public string IsBlocked { get; set; }
    }
}
