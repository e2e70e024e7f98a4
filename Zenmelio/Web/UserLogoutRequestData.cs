/*
 * Logout request body holding only the device identifiers, read from the global helper on access;
 * the device key here is spelled deviceUID.
 */
using Newtonsoft.Json;
using Zenmelio.Helpers;

namespace Zenmelio.Web
{
    public class UserLogoutRequestData
    {
        [JsonProperty("deviceUID")]
        public string DeviceUid { get { return GlobalsHelper.Current.DeviceTokenId; } }

        [JsonProperty("UniqueDeviceTokenId")]
        public string UniqueDeviceTokenId { get { return GlobalsHelper.Current.UniqueDeviceTokenId; } }
    }
}
