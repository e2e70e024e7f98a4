/*
 * Request body that asks for a user's salt by username.
 */
using Newtonsoft.Json;

namespace Zenmelio.Web
{
    public class UserSaltRequestData
    {
        [JsonProperty("username")]
        public string Username { get; set; }
    }
}
