using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenmelio.Abstractions;
using Zenmelio.Localization;
using Zenmelio.Models;
using Zenmelio.Web;

namespace Zenmelio.Booking
{
    /// <summary>
    /// Booking through the back office. The lists and the rule enforcer are never null; the
    /// constructor makes no calls, since GlobalsHelper creates the manager in its static
    /// initialiser.
    /// </summary>
    public class BaseBookingManager : IBookingManager
    {
        Subscription selectedSubscription;

        public List<Subscription> Subscriptions { get; private set; } = new List<Subscription>();
        public List<Service> SelectedSubscriptionServices { get; private set; } = new List<Service>();
        public List<GymEvent> AvailableEvents { get; private set; } = new List<GymEvent>();
        public List<GymEvent> WaitingListEvents { get; private set; } = new List<GymEvent>();
        public IBookingRuleEnforcer ServiceRuleEnforcer { get; private set; } = new ServiceBookingRuleEnforcer(1);

        /// <summary>
        /// Keeps the member's open subscriptions, the ones that can book.
        /// </summary>
        public async Task<bool> UpdateSubscriptions()
        {
            var response = await SubscriptionsWebClient.Current.GetSubscriptions();
            if (response.ResultIsError)
                return false;

            Subscriptions = response.Data.Subscriptions.Where(subscription => subscription.IsOpen).ToList();
            return true;
        }

        /// <summary>
        /// Fetches the services the subscription may book. Returns null, or the message to show
        /// when they could not be fetched.
        /// </summary>
        public async Task<string> UpdateSelectedSubscription(Subscription subscription)
        {
            selectedSubscription = subscription;
            SelectedSubscriptionServices = new List<Service>();

            var response = await SubscriptionServicesWebClient.Current.GetSubscriptionServices(new SubscriptionServicesWebRequest
            {
                Data = new SubscriptionServicesRequestData { SubscriptionId = subscription.PK }
            });
            if (response.ResultIsError)
                return Strings.GENERIC_DATA_FETCH_ERROR._;

            SelectedSubscriptionServices = response.Data.Services;
            return null;
        }

        /// <summary>
        /// Fetches the events of the requested service, and takes that service's booking rule.
        /// </summary>
        public async Task<bool> FetchEvents(ServiceEventsRequestData eventsRequest)
        {
            var response = await ServiceEventsWebClient.Current.GetServiceEvents(new ServiceEventsWebRequest { Data = eventsRequest });
            if (response.ResultIsError)
                return false;

            var service = SelectedSubscriptionServices.FirstOrDefault(s => s.PK == eventsRequest.ServiceId);
            ServiceRuleEnforcer.Clear();
            ServiceRuleEnforcer = new ServiceBookingRuleEnforcer(service?.NumSubServices ?? 1);
            AvailableEvents = response.Data.AvailableEvents;
            WaitingListEvents = response.Data.WaitingListEvents;
            return true;
        }

        public async Task<BookingResultType> RequestBooking(List<GymEvent> events, bool waitingList)
        {
            var response = await SessionsBookingWebClient.Current.RequestBooking(new SessionsBookingWebRequest
            {
                Data = new SessionsBookingRequestData
                {
                    SubscriptionId = selectedSubscription?.PK ?? 0,
                    EventIds = events.Select(gymEvent => gymEvent.PK).ToList(),
                    WaitingList = waitingList
                }
            });

            return response.ResultIsError ? BookingResultType.Failure : response.Data.BookingResult;
        }

        public void Clear()
        {
            ServiceRuleEnforcer.Clear();
            selectedSubscription = null;
            Subscriptions = new List<Subscription>();
            SelectedSubscriptionServices = new List<Service>();
            AvailableEvents = new List<GymEvent>();
            WaitingListEvents = new List<GymEvent>();
        }
    }
}
