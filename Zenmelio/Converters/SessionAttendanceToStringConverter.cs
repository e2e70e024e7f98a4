/*
 * Gives the upper-case label for an absent or cancelled session. Any other value gives an empty
 * string, so a session that took place shows no label.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Zenmelio.Localization;
using Zenmelio.Models;

namespace Zenmelio.Converters
{
    /// <summary>
    /// The label of a session that no longer takes place: absent or cancelled.
    /// </summary>
    public class SessionAttendanceToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case SessionAttendance.Absense:
                    return Strings.ABSENCE.Upper;
                case SessionAttendance.Cancellation:
                    return Strings.CANCELED.Upper;
                // Presence, null and any value that is not a SessionAttendance land here.
                default:
                    return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }
}
