// Stand-in for Plugin.Calendars (not served here): this phone's calendars, an editable one and a
// read-only one, keeping the events added to them while the phone runs.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Calendars.Abstractions;

namespace Plugin.Calendars
{
    public static class CrossCalendars
    {
        public static DeviceCalendars Current { get; } = new DeviceCalendars();
    }

    public class DeviceCalendars
    {
        /// <summary>
        /// Fixed calendars in this stub, where the real plugin reads the device's own calendars.
        /// </summary>
        readonly List<Calendar> calendars = new List<Calendar>
        {
            new Calendar { Name = "Personal", AccountName = "phone", CanEditEvents = true },
            new Calendar { Name = "Holidays", AccountName = "phone", CanEditEvents = false }
        };

        /// <summary>Every event added, with its calendar, oldest first.</summary>
        public List<KeyValuePair<Calendar, CalendarEvent>> Events { get; } = new List<KeyValuePair<Calendar, CalendarEvent>>();

        public Task<IList<Calendar>> GetCalendarsAsync() => Task.FromResult<IList<Calendar>>(calendars.ToArray());

        public Task AddOrUpdateEventAsync(Calendar calendar, CalendarEvent calendarEvent)
        {
            var stored = calendars.Find(c => c.Name == calendar.Name);
            if (stored == null || !stored.CanEditEvents)
                throw new ArgumentException("The calendar cannot be edited", nameof(calendar));

            // The event is kept only in this in-memory list, where the real plugin writes it to
            // the device.
            Events.Add(new KeyValuePair<Calendar, CalendarEvent>(stored, calendarEvent));
            return Task.CompletedTask;
        }
    }
}

namespace Plugin.Calendars.Abstractions
{
    public class Calendar
    {
        public string Name { get; set; }
        public string AccountName { get; set; }
        public bool CanEditEvents { get; set; }
    }

    public class CalendarEvent
    {
        public string Name { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public List<CalendarEventReminder> Reminders { get; set; }
    }

    public class CalendarEventReminder
    {
        public TimeSpan TimeBefore { get; set; }
    }
}
