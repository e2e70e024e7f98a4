/*
 * Sends a booking of one or more events to the server and returns the result as a
 * BookingResultType. RequestBooking passes the request straight to the base client's Post, which
 * targets the address that URL reads from the global web-server settings. Current creates the
 * single client the first time it is read.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Zenmelio.Booking;
using Zenmelio.Helpers;

namespace Zenmelio.Web
{
    public class SessionsBookingWebClient : BaseZenmelioWebClient<SessionsBookingWebRequest, SessionsBookingWebResponse, SessionsBookingResponseData>
    {
        public override string URL => GlobalsHelper.Current.WebServer.SessionsBookingURL;

        public static new SessionsBookingWebClient Current
        {
            get
            {
                // The first read stores a new client in instance, and every later read returns
                // that same object.
                instance = instance ?? new SessionsBookingWebClient();
                return instance as SessionsBookingWebClient;
            }
        }

        public Task<SessionsBookingWebResponse> RequestBooking(SessionsBookingWebRequest request)
        {
            return Post(request);
        }
    }

    public class SessionsBookingWebRequest : BaseZenmelioWebRequest<SessionsBookingRequestData>
    {
    }

    public class SessionsBookingWebResponse : BaseZenmelioWebResponse<SessionsBookingResponseData>
    {
    }

    public class SessionsBookingRequestData
    {
        [JsonProperty("SubscriptionId")]
        public long SubscriptionId { get; set; }
        [JsonProperty("EventIds")]
        public List<long> EventIds { get; set; }
        /// <summary>
        /// True puts the member on the waiting list of full events.
        /// </summary>
        [JsonProperty("WaitingList")]
        public bool WaitingList { get; set; }
    }

    public class SessionsBookingResponseData
    {
        /// <summary>
        /// StringEnumConverter writes and reads this value as the enum member's name rather than
        /// its number, so the server's text must match a BookingResultType name.
        /// </summary>
        [JsonProperty("BookingResult")]
        [JsonConverter(typeof(StringEnumConverter))]
        public BookingResultType BookingResult { get; set; }
    }
}
