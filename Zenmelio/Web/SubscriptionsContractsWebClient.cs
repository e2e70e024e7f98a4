/*
 * Fetches subscription contracts. GetSubscriptionContracts builds a request with empty data and
 * posts it, and the response lists SubscriptionContracts under the "subscriptions" key. Unlike the
 * other subscription requests, this one carries no user key.
 */
using Zenmelio.Helpers;
using Zenmelio.Models;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Threading.Tasks;
using Talrira.Common.Web;

namespace Zenmelio.Web
{
    public class SubscriptionContractsWebClient : BaseZenmelioWebClient<SubscriptionContractsWebRequest, SubscriptionContractsWebResponse, SubscriptionContractsResponseData>
    {
        public override string URL => GlobalsHelper.Current.WebServer.SubscriptionContractsURL;


        public Task<SubscriptionContractsWebResponse> GetSubscriptionContracts()
        {
            // The caller supplies nothing, and the data object has no members, so Newtonsoft
            // writes it as an empty JSON object.
            return this.Post(new SubscriptionContractsWebRequest { Data = new SubscriptionContractsRequestData() });
        }

        public static new SubscriptionContractsWebClient Current
        {
            get
            {
                // Creates the client while the inherited instance field is null; the as cast gives
                // null instead of throwing on another type.
                instance = instance ?? new SubscriptionContractsWebClient();
                return instance as SubscriptionContractsWebClient;
            }
        }
    }
    public class SubscriptionContractsWebRequest : BaseZenmelioWebRequest<SubscriptionContractsRequestData>
    {

    }

    public class SubscriptionContractsWebResponse : BaseZenmelioWebResponse<SubscriptionContractsResponseData>
    {

    }

    /// <summary>
    /// Has no properties, so no user key or filter is sent with this request.
    /// </summary>
    public class SubscriptionContractsRequestData
    {
    }

    public class SubscriptionContractsResponseData
    {
        [JsonProperty("subscriptions")]
        public List<SubscriptionContracts> Subscriptions { get; set; }
    }
}
