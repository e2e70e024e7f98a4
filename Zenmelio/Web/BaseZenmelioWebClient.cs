using System.Threading.Tasks;
using Talrira.Common.Web;
using Zenmelio.Helpers;

namespace Zenmelio.Web
{
    /// <summary>
    /// Base of the back-office clients: Post sends the signed-in user's bearer token, PostAnonymous
    /// sends none.
    /// </summary>
    public class BaseZenmelioWebClient<TRequest, TResponse, TData> : WebServiceClient<TRequest, TResponse>
        where TResponse : BaseZenmelioWebResponse<TData>, new()
    {
        /// <summary>
        /// An Unauthorized answer (an expired token) renews the tokens and repeats the call once.
        /// </summary>
        public async Task<TResponse> Post(TRequest request)
        {
            var token = GlobalsHelper.Current.AccessToken;
            var response = await PostJson(request, token);

            if (response.Result == ResultCode.Unauthorized && await RefreshTokenWebClient.Current.RenewTokens(token))
            {
                response = await PostJson(request, GlobalsHelper.Current.AccessToken);
            }

            return response;
        }

        public Task<TResponse> PostAnonymous(TRequest request)
        {
            return PostJson(request);
        }
    }
}
