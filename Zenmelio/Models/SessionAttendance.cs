using Zenmelio.Localization;
using Talrira.Common;

namespace Zenmelio.Models
{
    /// <summary>
    /// Attendance state of one booked session.
    /// </summary>
    public enum SessionAttendance
    {
        //the state of a session which haven't taken place yet
        Pending,
        Presence,
        Absense,
        Cancellation,
        WaitingList
    }
}
