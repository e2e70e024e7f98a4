/*
 * Salt lookup reply: the salt used to hash the password, whether the account has a password, and
 * an email.
 */
using Newtonsoft.Json;

namespace Zenmelio.Web
{
    public class UserSaltResponseData
    {
        [JsonProperty("salt")]
        public string Salt { get; set; }
        
        [JsonProperty("hasPassword")]
        public bool HasPassword { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }
    }
}
