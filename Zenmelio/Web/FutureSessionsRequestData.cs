/*
 * Carries only UserId, read from GlobalsHelper.Current.User.PK each time it is serialized, with no
 * setter.
 */
using Newtonsoft.Json;

using Zenmelio.Helpers;

namespace Zenmelio.Web
{
    public class FutureSessionsRequestData
    {
        [JsonProperty("UserId")]
        public long UserId { get { return GlobalsHelper.Current.User.PK; } }     
    }
}
