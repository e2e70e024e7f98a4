/*
 * Loads the member dashboard in one authenticated call. The request carries only the message
 * watermark, and the answer brings the member's sessions, subscriptions and new messages together.
 * GetDashboard builds a fresh request each time, so the watermark sent is the one current when the
 * request is serialized.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Zenmelio.Helpers;
using Zenmelio.Models;

namespace Zenmelio.Web
{
    public class MemberDashboardWebClient : BaseZenmelioWebClient<MemberDashboardWebRequest, MemberDashboardWebResponse, MemberDashboardResponseData>
    {
        public override string URL => GlobalsHelper.Current.WebServer.MemberDashboardURL;

        public static new MemberDashboardWebClient Current
        {
            get
            {
                instance = instance ?? new MemberDashboardWebClient();
                return instance as MemberDashboardWebClient;
            }
        }

        public Task<MemberDashboardWebResponse> GetDashboard()
        {
            return Post(new MemberDashboardWebRequest { Data = new MemberDashboardRequestData() });
        }
    }

    public class MemberDashboardWebRequest : BaseZenmelioWebRequest<MemberDashboardRequestData>
    {
    }

    public class MemberDashboardWebResponse : BaseZenmelioWebResponse<MemberDashboardResponseData>
    {
    }

    /// <summary>
    /// LastCreationDate has no setter and reads GlobalsHelper.Current.User whenever Json.NET
    /// serializes it, so a user must be set before GetDashboard runs. MessagesRequestData reads the
    /// same watermark.
    /// </summary>
    public class MemberDashboardRequestData
    {
        /// <summary>
        /// The watermark: only messages created after it are asked for (-1 asks for all).
        /// </summary>
        [JsonProperty("LastCreationDate")]
        public long LastCreationDate { get => GlobalsHelper.Current.User.LastCreationDate; }
    }

    /// <summary>
    /// A list missing from the answer is left null by Json.NET, so callers see null rather than an
    /// empty list.
    /// </summary>
    public class MemberDashboardResponseData
    {
        [JsonProperty("Sessions")]
        public List<UserSession> Sessions { get; set; }
        [JsonProperty("Subscriptions")]
        public List<Subscription> Subscriptions { get; set; }
        [JsonProperty("Messages")]
        public List<Message> Messages { get; set; }
    }
}
