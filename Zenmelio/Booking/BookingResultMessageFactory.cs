/*
 * Maps each BookingResultType that RequestBooking can return to its localized message for the
 * member. Each named result has its own message.
 */
using Zenmelio.Localization;

namespace Zenmelio.Booking
{
    /// <summary>
    /// The message shown to the member for each booking result.
    /// </summary>
    public static class BookingResultMessageFactory
    {
        public static string GetMessage(BookingResultType result)
        {
            switch (result)
            {
                case BookingResultType.Success:
                    return Strings.BOOKING_SUCCESS._;
                case BookingResultType.NumberOfAllowedSessionsExceeded:
                    return Strings.BOOKING_DENIED_DUE_TO_SESSIONS_EXCESS._;
                case BookingResultType.NoAvailableSlots:
                    return Strings.BOOKING_DENIED_DUE_TO_UNAVAILABLE_SLOTS._;
                case BookingResultType.noTMO2DaysContinues:
                    return Strings.NOTMOTWODAYSCONTINUES._;
                case BookingResultType.noTMO2ReservationsInWeek:
                    return Strings.NOTMOTWORESERVATIONINWEEK._;
                // Failure and any other unlisted result fall here, including the Failure that
                // RequestBooking returns when the call itself fails.
                default:
                    return Strings.GENERIC_ERROR._;
            }
        }
    }
}
