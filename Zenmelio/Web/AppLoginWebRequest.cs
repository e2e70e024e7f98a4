/*
 * All four fields are get-only literals that Newtonsoft.Json writes under their JsonProperty
 * names, so every serialized login body is identical; sending other credentials means changing
 * these getters.
 */
using Newtonsoft.Json;
using Talrira.Common.Web;

namespace Zenmelio.Web
{
    public class AppLoginWebRequest
    {
        #region Properties
        [JsonProperty("service")]
        public string Service
        {
            get
            {
                return "login";
            }
        }

        [JsonProperty("username")]
        public string Username
        {
            get
            {
                return "YOUR_USERNAME";
            }
        }

        [JsonProperty("password")]
        public string Password
        {
            get
            {
                return "YOUR_PASSWORD";
            }
        }

        [JsonProperty("appId")]
        public string AppId
        {
            get
            {
                return "YOUR_APP_ID";
            }
        }
        #endregion

    }
}
