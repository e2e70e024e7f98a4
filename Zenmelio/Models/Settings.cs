/*
 * Stores named settings as records holding a value and a second value, and keeps the setting name
 * used for the event calendar.
 */
using Zenmelio.Helpers;
using SQLite;
using Xamarin.Essentials;
using Xamarin.Forms;
using Talrira.Common.Helpers;
using Talrira.XForms.Helpers;

namespace Zenmelio.Models
{
    public class Settings : BaseModel
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string SeccondValue { get; set; }
        
    }

    public class SettingsConsts
    {
        public static string CalendarName = "EventCalendarName";
    }
}
