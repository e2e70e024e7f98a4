/*
 * Fetches the current user's subscription invoices. GetSubscriptionInvoices builds its own
 * request, so callers pass nothing. Post sends the request, and the response data exposes the
 * invoices listed under the "subscriptions" JSON key. The user key is read from GlobalsHelper only
 * when the request is serialized.
 */
using Zenmelio.Helpers;
using Zenmelio.Models;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Threading.Tasks;
using Talrira.Common.Web;

namespace Zenmelio.Web
{
    public class SubscriptionInvoicesWebClient : BaseZenmelioWebClient<SubscriptionInvoicesWebRequest, SubscriptionInvoicesWebResponse, SubscriptionInvoicesResponseData>
    {
        public override string URL => GlobalsHelper.Current.WebServer.SubscriptionInvoicesURL;


        public Task<SubscriptionInvoicesWebResponse> GetSubscriptionInvoices()
        {
            // The request data has only a computed UserId, so an empty initializer is all that is
            // needed here.
            return this.Post(new SubscriptionInvoicesWebRequest { Data = new SubscriptionInvoicesRequestData() });
        }

        public static new SubscriptionInvoicesWebClient Current
        {
            get
            {
                // Creates the client on first use while the inherited instance field is null; the
                // as cast returns null instead of throwing on a mismatched type.
                instance = instance ?? new SubscriptionInvoicesWebClient();
                return instance as SubscriptionInvoicesWebClient;
            }
        }
    }
    public class SubscriptionInvoicesWebRequest : BaseZenmelioWebRequest<SubscriptionInvoicesRequestData>
    {

    }

    public class SubscriptionInvoicesWebResponse : BaseZenmelioWebResponse<SubscriptionInvoicesResponseData>
    {

    }

    public class SubscriptionInvoicesRequestData
    {
        [JsonProperty("UserId")]
        public long UserId { get => Zenmelio.Helpers.GlobalsHelper.Current.User.PK; }
    }

    public class SubscriptionInvoicesResponseData
    {
        [JsonProperty("subscriptions")]
        public List<SubscriptionInvoices> Subscriptions { get; set; }
    }
}
