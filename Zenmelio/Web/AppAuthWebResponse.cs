/*
 * Newtonsoft.Json fills Success and ClientID from the reply, and absent fields stay false and
 * null. Data builds a new AppAuthResponseData on every read, so edits to a returned object never
 * reach the response, and two reads give distinct objects.
 */
using Talrira.Common.Web;
using Newtonsoft.Json;

namespace Zenmelio.Web
{
    public class AppAuthWebResponse : WebResponse<AppAuthResponseData>
    {
        #region Properties
        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("clientID")]
        public string ClientID { get; set; }

        public override AppAuthResponseData Data
        {
            get
            {
                return new AppAuthResponseData()
                {
                    Success = Success,
                    ClientID = ClientID
                };
            }
        }
        #endregion
    }

    #region Helper Classes
    public class AppAuthResponseData
    {
        #region Properties
        public bool Success { get; set; }
        public string ClientID { get; set; }
        #endregion
    }
    #endregion
}
