/*
 * Request body for a login by user id. The two device identifiers are not stored; each is read
 * from the global helper whenever the property is read, including during serialization.
 */
using Newtonsoft.Json;
using Zenmelio.Helpers;

namespace Zenmelio.Web
{
    public class UserLoginAlternativeRequestData
    {
        [JsonProperty("UserId")]
        public long UserId { get; set; }

        [JsonProperty("DeviceID")]
        public string DeviceUid { get { return GlobalsHelper.Current.DeviceTokenId; } }

        [JsonProperty("UniqueDeviceTokenId")]
        public string UniqueDeviceTokenId { get { return GlobalsHelper.Current.UniqueDeviceTokenId; } }
    }
}
