/*
 * Newtonsoft.Json serializes this body under the JsonProperty names, including the get-only
 * properties. Only ClientID is settable; service, COMPANY, BRANCH, MODULE and REFID are fixed
 * literals, so auth requests differ only by ClientID.
 */
using Newtonsoft.Json;
using Talrira.Common.Web;

namespace Zenmelio.Web
{
    public class AppAuthWebRequest
    {
        #region Properties
        /// <summary>
        /// AppAuthURL equals AppLoginURL, so this value is what separates this call from the login
        /// call.
        /// </summary>
        [JsonProperty("service")]
        public string Service
        {
            get
            {
                return "authenticate";
            }
        }

        [JsonProperty("clientID")]
        public string ClientID { get; set; }

        [JsonProperty("COMPANY")]
        public string Company
        {
            get
            {
                return "1100";
            }
        }

        [JsonProperty("BRANCH")]
        public string Branch
        {
            get
            {
                return "1101";
            }
        }

        [JsonProperty("MODULE")]
        public string Module
        {
            get
            {
                return "0";
            }
        }

        [JsonProperty("REFID")]
        public string RefId
        {
            get
            {
                return "1010";
            }
        }
        #endregion

    }
}
