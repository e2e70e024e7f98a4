/*
 * Fetches the services attached to one subscription. Unlike the other subscription calls, the
 * caller must build the request and set SubscriptionId. GetSubscriptionServices forwards that
 * request to the inherited Post, and the response lists Service items under the "services" key.
 */
using Zenmelio.Helpers;
using Zenmelio.Models;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Threading.Tasks;
using Talrira.Common.Web;

namespace Zenmelio.Web
{
    public class SubscriptionServicesWebClient : BaseZenmelioWebClient<SubscriptionServicesWebRequest, SubscriptionServicesWebResponse, SubscriptionServicesResponseData>
    {
        public override string URL => GlobalsHelper.Current.WebServer.SubscriptionServicesURL;

        public static new SubscriptionServicesWebClient Current
        {
            get
            {
                // Creates the client while the inherited instance field is null; as returns null
                // rather than throwing if the field holds a different client.
                instance = instance ?? new SubscriptionServicesWebClient();
                return instance as SubscriptionServicesWebClient;
            }
        }

        public Task<SubscriptionServicesWebResponse> GetSubscriptionServices(SubscriptionServicesWebRequest subscriptionServicesWebRequest)
        {
            return Post(subscriptionServicesWebRequest);
        }
    }

    public class SubscriptionServicesWebRequest : BaseZenmelioWebRequest<SubscriptionServicesRequestData>
    {

    }

    public class SubscriptionServicesWebResponse : BaseZenmelioWebResponse<SubscriptionServicesResponseData>
    {

    }

    public class SubscriptionServicesRequestData
    {
        /// <summary>
        /// Caller-supplied and left at 0 if never set, so a request built without it asks for
        /// subscription 0.
        /// </summary>
        [JsonProperty("SubscriptionId")]
        public long SubscriptionId { get; set; }
    }

    public class SubscriptionServicesResponseData
    {
        [JsonProperty("services")]
        public List<Service> Services { get; set; }
    }
}
