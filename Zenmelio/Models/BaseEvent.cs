/*
 * Holds an event's name, start time and service id as they come from JSON and are stored in
 * SQLite, and derives display strings from the start time. DayOfWeek, MonthDate and Hours all read
 * Date, which converts StartDate once and then keeps the result.
 */
using System;
using Zenmelio.Helpers;
using Talrira.Common.Helpers;

namespace Zenmelio.Models
{
    public class BaseEvent : BaseModel
    {
        /// <summary>
        /// Cache behind Date; DateTime.MinValue means it has not been computed yet.
        /// </summary>
        private DateTime date;

        [Newtonsoft.Json.JsonProperty("name")]
        public string Name { get; set; }
        [Newtonsoft.Json.JsonProperty("startDate")]
        public long StartDate { get; set; }
        [Newtonsoft.Json.JsonProperty("serviceId")]
        public long ServiceId { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        [SQLite.Ignore]
        public string DayOfWeek => GlobalsHelper.SHORT_DAY_NAMES[Date.DayOfWeek]._;
        [Newtonsoft.Json.JsonIgnore]
        [SQLite.Ignore]
        public string MonthDate => $"{Date.Day} {GlobalsHelper.SHORT_MONTH_NAMES[Date.Month]._}";
        [Newtonsoft.Json.JsonIgnore]
        [SQLite.Ignore]
        public string Hours => Date.ToString("HH:mm");

        [Newtonsoft.Json.JsonIgnore]
        [SQLite.Ignore]
        public DateTime Date
        {
            get
            {
                // Converted on first read only, so a StartDate assigned after that first read is
                // not picked up.
                if (date == DateTime.MinValue)
                {
                    date = Time.UnixEpochTimeToDate(StartDate);
                }

                return date;

            }
        }
    }
}
