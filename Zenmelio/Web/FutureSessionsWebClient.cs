/*
 * Fetches the signed-in member's upcoming sessions. GetSessions posts an empty data object through
 * Post, which adds the bearer token and renews it once on an Unauthorized answer.
 */
using System.Threading.Tasks;
using Zenmelio.Helpers;

namespace Zenmelio.Web
{
    public class FutureSessionsWebClient : BaseZenmelioWebClient<FutureSessionsWebRequest, FutureSessionsWebResponse, FutureSessionsResponseData>
    {
        public override string URL => GlobalsHelper.Current.WebServer.FutureSessionsURL;

        public static new FutureSessionsWebClient Current
        {
            get
            {
                instance = instance ?? new FutureSessionsWebClient();
                return instance as FutureSessionsWebClient;
            }
        }

        /// <summary>
        /// Nothing in the data narrows the request, so the token is all the server gets to pick the
        /// member.
        /// </summary>
        public Task<FutureSessionsWebResponse> GetSessions()
        {
            return Post(new FutureSessionsWebRequest { Data = new FutureSessionsRequestData() });
        }
    }

    public class FutureSessionsWebRequest : BaseZenmelioWebRequest<FutureSessionsRequestData>
    {
    }
}
