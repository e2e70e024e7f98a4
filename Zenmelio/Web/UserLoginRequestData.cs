/*
 * Login request body with the username, the password and the device identifiers taken from the
 * global helper.
 */
using Newtonsoft.Json;
using System.Threading.Tasks;
using Talrira.Common.Crypto;
using Zenmelio.Helpers;

namespace Zenmelio.Web
{
    public class UserLoginRequestData
    {
        [JsonProperty("Username")]
        public string Username { get; set; }

        [JsonProperty("Password")]
        public string Password { get; set; }

        [JsonProperty("DeviceID")]
        public string DeviceUid { get { return GlobalsHelper.Current.DeviceTokenId; } }

        [JsonProperty("UniqueDeviceTokenId")]
        public string UniqueDeviceTokenId { get { return GlobalsHelper.Current.UniqueDeviceTokenId; } }
        
        /// <summary>
        /// Left out of the JSON; it is used only to hash the password.
        /// </summary>
        [JsonIgnore]
        public string Salt { get; set; }

        /// <summary>
        /// Replaces Password with its SHA-256 hash using Salt, so set Salt first and call this once
        /// before sending; a second call would hash the already hashed value.
        /// </summary>
        public async Task HashPassword()
        {
            Password = await HashEngine.SHA256Async(Password, Salt);
        }
    }
}
