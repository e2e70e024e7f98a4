using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Zenmelio.Helpers;
using Zenmelio.Models;

namespace Zenmelio.Web
{
    public class ServiceEventsWebClient : BaseZenmelioWebClient<ServiceEventsWebRequest, ServiceEventsWebResponse, ServiceEventsResponseData>
    {
        public override string URL => GlobalsHelper.Current.WebServer.ServiceEventsURL;

        public static new ServiceEventsWebClient Current
        {
            get
            {
                instance = instance ?? new ServiceEventsWebClient();
                return instance as ServiceEventsWebClient;
            }
        }

        public Task<ServiceEventsWebResponse> GetServiceEvents(ServiceEventsWebRequest request)
        {
            return Post(request);
        }
    }

    public class ServiceEventsWebRequest : BaseZenmelioWebRequest<ServiceEventsRequestData>
    {
    }

    public class ServiceEventsWebResponse : BaseZenmelioWebResponse<ServiceEventsResponseData>
    {
    }

    /// <summary>
    /// The search of the booking page: a service of a subscription, the days (epoch seconds) and
    /// the hours of the day.
    /// </summary>
    public class ServiceEventsRequestData
    {
        [JsonProperty("SubscriptionId")]
        public long SubscriptionId { get; set; }
        [JsonProperty("ServiceId")]
        public long ServiceId { get; set; }
        [JsonProperty("DateRange")]
        public DateRange DateRange { get; set; }
        [JsonProperty("TimeRange")]
        public TimeRange TimeRange { get; set; }
    }

    public class ServiceEventsResponseData
    {
        /// <summary>
        /// Events with free slots.
        /// </summary>
        [JsonProperty("AvailableEvents")]
        public List<GymEvent> AvailableEvents { get; set; }
        /// <summary>
        /// Full events, which take a place on the waiting list.
        /// </summary>
        [JsonProperty("WaitingListEvents")]
        public List<GymEvent> WaitingListEvents { get; set; }
    }
}
