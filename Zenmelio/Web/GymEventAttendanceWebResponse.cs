/*
 * Typed response wrapper whose payload is a GymEventAttendanceResponseData.
 */
using Newtonsoft.Json;

using Zenmelio.Models;

namespace Zenmelio.Web
{
    public class GymEventAttendanceWebResponse : BaseZenmelioWebResponse<GymEventAttendanceResponseData>
    { }
}
