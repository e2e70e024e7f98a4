/*
 * Maps a SessionAttendance to the color of its label in a binding; only the forward direction is
 * supported.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Zenmelio.Helpers;
using Zenmelio.Models;

namespace Zenmelio.Converters
{
    /// <summary>
    /// Green for a presence, red for an absence, orange for a cancellation.
    /// </summary>
    public class SessionAttendanceToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case SessionAttendance.Presence:
                    return ViewHelper.GREEN_COLOR;
                case SessionAttendance.Absense:
                    return ViewHelper.RED_COLOR;
                case SessionAttendance.Cancellation:
                    return ViewHelper.ORANGE_COLOR;
                // A null value, any value that is not a SessionAttendance and any unlisted
                // attendance get the light text color. The constant cases match the boxed enum by
                // its value.
                default:
                    return ViewHelper.TEXT_LIGHT_COLOR;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }
}
