/*
 * Holds the token-request fields, which Newtonsoft.Json writes under the lowercase names
 * grant_type, username and password.
 */
using Newtonsoft.Json;

namespace Talrira.Common.Web
{
    public class BearerTokenWebRequest
    {
        [JsonProperty("grant_type")]
        public string Grant_Type { get; set; }
        [JsonProperty("username")]
        public string Username { get; set; }
        [JsonProperty("password")]
        public string Password { get; set; }
    }
}
