/*
 * Outcomes of a booking request: success, failure, or specific refusals.
 */
namespace Zenmelio.Booking
{
    public enum BookingResultType
    {
        Success,
        Failure,
        NumberOfAllowedSessionsExceeded,
        NoAvailableSlots,
        noTMO2DaysContinues,
        noTMO2ReservationsInWeek
    }
}
