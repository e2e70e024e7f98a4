/*
 * Response payload with separate version strings for iOS and Android, read from the "ios" and
 * "android" keys.
 */
using Newtonsoft.Json;

namespace Zenmelio.Web
{
    public class GetAppVersionResponseData
    {
        [JsonProperty("ios")]
        public string IOSVersion { get; set; }

        [JsonProperty("android")]
        public string AndroidVersion { get; set; }
    }
}
