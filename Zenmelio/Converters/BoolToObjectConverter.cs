using System;
using System.Globalization;
using Xamarin.Forms;

namespace Zenmelio.Converters
{
    /// <summary>
    /// Shows TrueObject for true and FalseObject for false; back, TrueObject gives true and
    /// anything else false (BoolInverter binds two-way).
    /// </summary>
    public class BoolToObjectConverter<T> : IValueConverter
    {
        public T TrueObject { get; set; }
        public T FalseObject { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is bool flag && flag ? TrueObject : FalseObject;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            Equals(value, TrueObject);
    }
}
