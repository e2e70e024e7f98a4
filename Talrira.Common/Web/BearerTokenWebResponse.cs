/*
 * Maps a token reply onto the generic WebResponse shape. The reply's access_token, token_type and
 * expires_in sit at the top level of the JSON, and the result and message members come from the
 * base class.
 */
using Newtonsoft.Json;
using System.Linq;

namespace Talrira.Common.Web
{
    public class BearerTokenWebResponse : WebResponse<BearerTokenWebResponseData>
    {
        /// <summary>
        /// Data returned from the web service,
        /// use WebResponse.Result to check response success code
        /// </summary>
        [JsonProperty("access_token")]
        public string Access_Token { get; set; }
        [JsonProperty("token_type")]
        public string Token_Type { get; set; }
        [JsonProperty("expires_in")]
        public int Expires_In { get; set; }
        /// <summary>
        /// Built anew on each read from the three top-level token fields, so changes to the
        /// returned object do not change this response.
        /// </summary>
        public override BearerTokenWebResponseData Data => new BearerTokenWebResponseData()
        {
            Access_Token = this.Access_Token,
            Token_Type = this.Token_Type,
            Expires_In = this.Expires_In
        };
    }

    public class BearerTokenWebResponseData
    {
        public string Access_Token { get; set; }
        public string Token_Type { get; set; }
        public int Expires_In { get; set; }
    }
}
