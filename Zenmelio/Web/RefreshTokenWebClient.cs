using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xamarin.Forms;
using Zenmelio.Helpers;

namespace Zenmelio.Web
{
    /// <summary>
    /// Renews the access and refresh tokens; App saves the new ones to the latest login on "SaveTokens".
    /// </summary>
    public class RefreshTokenWebClient : BaseZenmelioWebClient<RefreshTokenWebRequest, RefreshTokenWebResponse, RefreshTokenResponseData>
    {
        static readonly SemaphoreSlim renewing = new SemaphoreSlim(1, 1);

        public override string URL => GlobalsHelper.Current.WebServer.RefreshTokenURL;

        public static new RefreshTokenWebClient Current
        {
            get
            {
                instance = instance ?? new RefreshTokenWebClient();
                return instance as RefreshTokenWebClient;
            }
        }

        /// <summary>
        /// Renews the expired access token, one renewal at a time: a call that finds it renewed
        /// meanwhile by another only repeats. Returns false when the server refuses the tokens;
        /// they are then left as they are.
        /// </summary>
        public async Task<bool> RenewTokens(string expiredToken)
        {
            await renewing.WaitAsync();
            try
            {
                if (GlobalsHelper.Current.AccessToken != expiredToken)
                    return true;

                var response = await PostAnonymous(new RefreshTokenWebRequest
                {
                    Data = new RefreshTokenRequestData
                    {
                        AccessToken = GlobalsHelper.Current.AccessToken,
                        RefreshToken = GlobalsHelper.Current.RefreshToken
                    }
                });

                if (response.ResultIsError)
                    return false;

                GlobalsHelper.Current.AccessToken = response.Data.accessToken;
                GlobalsHelper.Current.RefreshToken = response.Data.refreshToken;
                MessagingCenter.Send(this, "SaveTokens", response.Data);
                return true;
            }
            finally
            {
                renewing.Release();
            }
        }
    }

    public class RefreshTokenWebRequest : BaseZenmelioWebRequest<RefreshTokenRequestData>
    {
    }

    public class RefreshTokenWebResponse : BaseZenmelioWebResponse<RefreshTokenResponseData>
    {
    }

    public class RefreshTokenRequestData
    {
        [JsonProperty("accessToken")]
        public string AccessToken { get; set; }
        [JsonProperty("refreshToken")]
        public string RefreshToken { get; set; }
    }

    public class RefreshTokenResponseData
    {
        public string accessToken { get; set; }
        public long accessTokenDateExpire { get; set; }
        public string refreshToken { get; set; }
        public long RefreshTokenDateExpire { get; set; }
    }
}
