/*
 * Response payload holding the list of user sessions, deserialized from the JSON "sessions" key.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

using Zenmelio.Models;

namespace Zenmelio.Web
{
    public class FutureSessionsResponseData
    {
        [JsonProperty("sessions")]
        public  List<UserSession> Sessions { get; set; }
    }
}
