using Zenmelio.Models;
using Zenmelio.Web;
using System.Threading.Tasks;
using System.Collections.Generic;
using Zenmelio.ViewModels.Controls;
using Zenmelio.Booking;

namespace Zenmelio.Abstractions
{
    /// <summary>
    /// Holds the subscription and event lists for booking and the calls that refresh them.
    /// </summary>
    public interface IBookingManager
    {
        //The list of fetched Subscriptions
        List<Subscription> Subscriptions { get; }

        //The list of Selected Serviced Sessions based on the Selected Subscarition
        List<Service> SelectedSubscriptionServices { get; }

        //The list of returned Available GymEvents based on the service request criteria
        List<GymEvent> AvailableEvents { get; }

        //The list of GymEvents the user has been queud to
        List<GymEvent> WaitingListEvents { get; }

        //Method that forces an update on the Subscription List
        Task<bool> UpdateSubscriptions();

        //Method that selects a speciofic subscription and 
        //updates the selected subscription services and supplementary information
        Task<string> UpdateSelectedSubscription(Subscription subscription);

        //Method that forces an update on the AvailableEvents based on the service request criteria
        Task<bool> FetchEvents(ServiceEventsRequestData eventsRequest);

        //Method that requests a booking for the specific selected GymEvents
        //Based on the waitingList parameter it either places the user on a waitingList
        // or processes a "hard" booking
        //Returns a BookingResultType enum indicating the actual booking result
        Task<BookingResultType> RequestBooking(List<GymEvent> events, bool waitingList);

        //The service rule enforcer
        IBookingRuleEnforcer ServiceRuleEnforcer { get; }

        //used for clearing up resources
        void Clear();
    }
}
