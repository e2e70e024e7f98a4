/*
 * Static calendar settings kept for the whole app run: a permission flag and a calendar value and
 * display text, both starting empty.
 */
using System;

namespace Zenmelio.ViewModels.Pages
{
    public static class SessionBookingMessageViewModel
    {
        public static bool CalendarPermission { get; set; }
        public static string CalendarValue { get; set; } = String.Empty;
        public static string CalendarDisplayValue { get; set; } = String.Empty;
    }
}
