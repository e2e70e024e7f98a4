/*
 * Same shape as AppAuthWebResponse. Newtonsoft.Json fills Success and ClientID, leaving false and
 * null when they are absent. Data copies both into a new AppLoginResponseData on every read, so
 * changes to the returned object never reach the response.
 */
using Talrira.Common.Web;
using Newtonsoft.Json;

namespace Zenmelio.Web
{
    public class AppLoginWebResponse : WebResponse<AppLoginResponseData>
    {
        #region Properties
        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("clientID")]
        public string ClientID { get; set; }

        public override AppLoginResponseData Data
        {
            get
            {
                return new AppLoginResponseData()
                {
                    Success = Success,
                    ClientID = ClientID
                };
            }
        }
        #endregion
    }

    #region Helper Classes
    public class AppLoginResponseData
    {
        #region Properties
        public bool Success { get; set; }
        public string ClientID { get; set; }
        #endregion
    }
    #endregion
}
