/*
 * Posts a session's attendance list to the attendance endpoint. The caller builds a
 * SetGymEventAttendanceWebRequest around SetGymEventAttendanceRequestData and passes it to
 * SetSessionAttendance, which hands it to the inherited Post. The request data adds the current
 * user's key and a string form of the event id when it is serialized, and the response payload
 * class has no members.
 */
using Zenmelio.Helpers;
using Zenmelio.Models;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Talrira.Common.Web;

namespace Zenmelio.Web
{
    public class SetGymEventAttendanceWebClient : BaseZenmelioWebClient<SetGymEventAttendanceWebRequest, SetGymEventAttendanceWebResponse, SetSessionAttendanceResponseData>
    {
        /// <summary>
        /// An expression-bodied property, so it reads GlobalsHelper again on each access; a changed
        /// server configuration applies to the next call.
        /// </summary>
        public override string URL => GlobalsHelper.Current.WebServer.SetGymEventAttendanceURL;

        public static new SetGymEventAttendanceWebClient Current
        {
            get
            {
                // Creates the client only when the inherited instance field is null; the as cast
                // yields null rather than throwing if the field holds another type.
                instance = instance ?? new SetGymEventAttendanceWebClient();
                return instance as SetGymEventAttendanceWebClient;
            }
        }

        public Task<SetGymEventAttendanceWebResponse> SetSessionAttendance(SetGymEventAttendanceWebRequest request)
        {
            return Post(request);
        }
    }

    public class SetGymEventAttendanceWebRequest : BaseZenmelioWebRequest<SetGymEventAttendanceRequestData>
    {
    }

    public class SetGymEventAttendanceWebResponse : BaseZenmelioWebResponse<SetSessionAttendanceResponseData>
    {

    }
    public class SetGymEventAttendanceRequestData
    {
        [JsonProperty("UserId")]
        public long UserId { get => GlobalsHelper.Current.User.PK; }
        [JsonProperty("sessionId")]
        public string GymEventIdString { get => GymEventId.ToString(); }
        [JsonProperty("isOnWaiting")]
        public bool isOnWaiting { get; set; } = false;
        [JsonIgnore]
        public long GymEventId { get; set; }
        [JsonProperty("members")]
        public List<UserSessionAttendance> Members { get; set; }
    }

    public class SetSessionAttendanceResponseData
    {

    }


}
