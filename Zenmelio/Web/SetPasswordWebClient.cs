/*
 * Sends a password change to the password endpoint. The caller fills SetPasswordRequestData with
 * the username and the old and hashed passwords. SetPassword then posts the request through the
 * inherited Post and returns the typed response, whose payload class has no members.
 */
using Zenmelio.Helpers;
using Newtonsoft.Json;
using System.Threading.Tasks;
using Talrira.Common.Web;

namespace Zenmelio.Web
{
    public class SetPasswordWebClient : BaseZenmelioWebClient<SetPasswordWebRequest, SetPasswordWebResponse, SetPasswordResponseData>
    {
        public override string URL => GlobalsHelper.Current.WebServer.SetPasswordURL;

        public static new SetPasswordWebClient Current
        {
            get
            {
                // Creates the client only when the inherited instance field is null; as returns
                // null instead of throwing if the field holds another client type.
                instance = instance ?? new SetPasswordWebClient();
                return instance as SetPasswordWebClient;
            }
        }

        public async Task<SetPasswordWebResponse> SetPassword(SetPasswordWebRequest setPasswordWebRequest)
        {
            return await Post(setPasswordWebRequest);
        }
    }

    public class SetPasswordWebRequest : BaseZenmelioWebRequest<SetPasswordRequestData>
    {

    }

    public class SetPasswordWebResponse : BaseZenmelioWebResponse<SetPasswordResponseData>
    {

    }

    /// <summary>
    /// The caller sets all three fields; none is taken from GlobalsHelper, unlike the UserId on
    /// other request types.
    /// </summary>
    public class SetPasswordRequestData
    {
        [JsonProperty("Username")]
        public string Username { get; set; }
        [JsonProperty("HashedPassword")]
        public string HashedPassword { get; set; }
        [JsonProperty("OldPassword")]
        public string OldPassword { get; set; }
    }

    public class SetPasswordResponseData
    {

    }
}
