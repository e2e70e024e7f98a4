/*
 * Attendance request payload. UserId comes from the current global user, and the numeric EventId
 * travels as a string.
 */
using Newtonsoft.Json;

using Zenmelio.Models;
using Zenmelio.Helpers;

namespace Zenmelio.Web
{
    public class GymEventAttendanceRequestData
    {
        [JsonProperty("UserId")]
        public long UserId { get { return GlobalsHelper.Current.User.PK; } }

        /// <summary>
        /// For example, EventId 42 is sent as "SessionId": "42"; the long property itself is
        /// excluded from the JSON.
        /// </summary>
        [JsonProperty("SessionId")]
        public string EventIdString { get { return EventId.ToString(); } }
        [JsonIgnore]
        public long EventId { get; set; }
    }
}
