/*
 * Attendance response payload: the assigned trainer's id, plus a per-member attendance list read
 * from "members".
 */
using System.Collections.Generic;

using Newtonsoft.Json;

using Zenmelio.Models;

namespace Zenmelio.Web
{
    public class GymEventAttendanceResponseData
    {
        [JsonProperty("assignedTrainerId")]
        public long AssignedTrainerId { get; set; }

        [JsonProperty("members")]
        public List<UserSessionAttendance> UsersAttendance { get; set; }
    }
}
