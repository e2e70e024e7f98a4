/*
 * Sends an alternative login request and returns the same response types the client declares for
 * ordinary login, UserLoginWebResponse carrying UserLoginResponseData. UserLoginAlternative hands
 * the caller's request to PostAnonymous rather than Post.
 */
using Zenmelio.Helpers;
using Talrira.Common.Web;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Zenmelio.Web
{
    public class UserLoginAlternativeWebClient : BaseZenmelioWebClient<UserLoginAlternativeWebRequest, UserLoginWebResponse, UserLoginResponseData>
    {
        public override string URL => GlobalsHelper.Current.WebServer.UserLoginAlternativeURL;

        public static new UserLoginAlternativeWebClient Current
        {
            get
            {
                // Creates the client while the inherited instance field is null; the as cast
                // yields null rather than throwing on another type.
                instance = instance ?? new UserLoginAlternativeWebClient();
                return instance as UserLoginAlternativeWebClient;
            }
        }


        public Task<UserLoginWebResponse> UserLoginAlternative(UserLoginAlternativeWebRequest userLoginWebRequest)
        {
            // Calls PostAnonymous instead of Post, unlike the other clients here.
            return this.PostAnonymous(userLoginWebRequest);
        }
    }

    public class UserLoginAlternativeWebRequest : BaseZenmelioWebRequest<UserLoginAlternativeRequestData>
    {

    }

    public class UserLoginAlternativeWebResponse : BaseZenmelioWebResponse<UserLoginResponseData>
    {

    }
}
