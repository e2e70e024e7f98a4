using System;
using Xamarin.Forms;

namespace Zenmelio.Views.Controls
{
    /// <summary>
    /// Date picker that can hold no date (NullableDate null) and an IsError flag that
    /// ExtendedDatePickerBehavior shows as red colouring.
    /// </summary>
    public class ExtendedDatePicker : DatePicker
    {
        public static readonly BindableProperty NullableDateProperty =
            BindableProperty.Create(nameof(NullableDate), typeof(DateTime?), typeof(ExtendedDatePicker), null, BindingMode.TwoWay,
                propertyChanged: (b, o, n) => { if (n is DateTime date) ((ExtendedDatePicker)b).Date = date; });

        public static readonly BindableProperty IsErrorProperty =
            BindableProperty.Create(nameof(IsError), typeof(bool), typeof(ExtendedDatePicker), false);

        public DateTime? NullableDate
        {
            get => (DateTime?)GetValue(NullableDateProperty);
            set => SetValue(NullableDateProperty, value);
        }

        public bool IsError
        {
            get => (bool)GetValue(IsErrorProperty);
            set => SetValue(IsErrorProperty, value);
        }

        public ExtendedDatePicker()
        {
            // A picked date becomes the nullable date.
            DateSelected += (sender, e) => NullableDate = e.NewDate;
        }
    }
}
