using Xamarin.Forms;
using Zenmelio.Helpers;
using Zenmelio.Models;

namespace Zenmelio.Booking
{
    /// <summary>
    /// How a booking cell looks for its event: free slots or a full class.
    /// </summary>
    public class BookingCellStyle
    {
        public static readonly BookingCellStyle Free = new BookingCellStyle { AccentColor = ViewHelper.GREEN_COLOR };
        public static readonly BookingCellStyle Full = new BookingCellStyle { AccentColor = ViewHelper.ORANGE_COLOR };

        public Color AccentColor { get; private set; }
    }

    public static class BookingCellStyleFactory
    {
        public static BookingCellStyle GetStyle(GymEvent gymEvent) =>
            gymEvent.AvailableSlots > 0 ? BookingCellStyle.Free : BookingCellStyle.Full;
    }
}
