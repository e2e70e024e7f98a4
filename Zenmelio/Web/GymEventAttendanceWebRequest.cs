/*
 * Typed request wrapper whose Data is a GymEventAttendanceRequestData payload.
 */
using Newtonsoft.Json;

using Zenmelio.Helpers;

namespace Zenmelio.Web
{
    public class GymEventAttendanceWebRequest : BaseZenmelioWebRequest<GymEventAttendanceRequestData>
    { }
}
