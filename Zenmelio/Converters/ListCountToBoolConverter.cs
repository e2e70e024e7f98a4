using System;
using System.Collections;
using System.Globalization;
using Xamarin.Forms;

namespace Zenmelio.Converters
{
    /// <summary>
    /// True for a list with items; false for an empty list or none.
    /// </summary>
    public class ListCountToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is ICollection list && list.Count > 0;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }
}
