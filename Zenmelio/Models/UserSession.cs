/*
 * Models a user's booking of a gym event, keyed by the indexed user and event ids, plus the JSON
 * shape of an attendance row; the attendance enum drives the active and attended flags.
 */
using System;

using Zenmelio.Abstractions;
using Zenmelio.Localization;

using Newtonsoft.Json;

using SQLite;

using Xamarin.Forms;

using Talrira.Common.Helpers;

namespace Zenmelio.Models
{
    public class UserSession : BaseEvent
    {
        [Indexed]
        public long UserId { get; set; }
        [Indexed]
        public long GymEventId { get; set; }
        public bool IsTrial { get; set; }
        public bool isOnWaiting { get; set; }
        public SessionAttendance UserAttendance { get; set; }
 
        [JsonIgnore]
        [Ignore]
        public User User { get; set; }

        /// <summary>
        /// A session counts as active only while Pending or on the WaitingList; every other
        /// attendance value is settled.
        /// </summary>
        [JsonIgnore]
        [Ignore]
        public bool IsActive => UserAttendance == SessionAttendance.Pending || UserAttendance == SessionAttendance.WaitingList;
        /// <summary>
        /// True once the event Date is less than three hours ahead, past events included; e.g. an
        /// event at 14:00 checked at 11:30 gives 14:00 &lt; 14:30, so true.
        /// </summary>
        public bool NeedsAttention => Date < DateTime.Now.AddHours(3);
        [JsonIgnore]
        [Ignore]
        public bool UserHasAttended
        {
            get => UserAttendance == SessionAttendance.Presence;
            // Setting false clears any other attendance value back to Pending, not only Presence.
            set => UserAttendance = (value == true) ? SessionAttendance.Presence : SessionAttendance.Pending;
        }
    }

    /// <summary>
    /// JSON keys differ from property names here: id maps to UserId and memberSessionId to
    /// SessionId.
    /// </summary>
    public class UserSessionAttendance
    {
        [JsonProperty("id")]
        public long UserId { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("attended")]
        public bool Attended { get; set; }
        [JsonProperty("isTrial")]
        public bool IsTrial { get; set; }
        [JsonProperty("isOnWaiting")]
        public bool isOnWaiting { get; set; }
        [JsonProperty("memberSessionId")]
        public long SessionId { get; set; }
    }
}
