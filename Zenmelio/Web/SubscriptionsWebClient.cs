/*
 * Fetches the current user's subscriptions. GetSubscriptions builds the request itself and posts
 * it, and the response lists Subscription items under the "subscriptions" key. The only field sent
 * is the user key, read from GlobalsHelper when the request is serialized.
 */
using Zenmelio.Helpers;
using Zenmelio.Models;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Threading.Tasks;
using Talrira.Common.Web;

namespace Zenmelio.Web
{
    public class SubscriptionsWebClient : BaseZenmelioWebClient<SubscriptionsWebRequest, SubscriptionsWebResponse, SubscriptionsResponseData>
    {
        public override string URL => GlobalsHelper.Current.WebServer.SubscriptionsURL;


        public Task<SubscriptionsWebResponse> GetSubscriptions()
        {
            // Needs no arguments, because UserId is computed inside the request data.
            return this.Post(new SubscriptionsWebRequest { Data = new SubscriptionsRequestData() });
        }

        public static new SubscriptionsWebClient Current
        {
            get
            {
                // Creates the client while the inherited instance field is null; as yields null
                // instead of throwing if that field holds another client.
                instance = instance ?? new SubscriptionsWebClient();
                return instance as SubscriptionsWebClient;
            }
        }
    }
    public class SubscriptionsWebRequest : BaseZenmelioWebRequest<SubscriptionsRequestData>
    {

    }

    public class SubscriptionsWebResponse : BaseZenmelioWebResponse<SubscriptionsResponseData>
    {

    }

    public class SubscriptionsRequestData
    {
        [JsonProperty("UserId")]
        public long UserId { get => Zenmelio.Helpers.GlobalsHelper.Current.User.PK; }
    }

    public class SubscriptionsResponseData
    {
        [JsonProperty("subscriptions")]
        public List<Subscription> Subscriptions { get; set; }
    }
}
