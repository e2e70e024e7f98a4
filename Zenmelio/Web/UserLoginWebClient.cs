/*
 * Client created on first use that posts a login request without authentication to the login URL
 * held in the global web server settings.
 */
using System.Threading.Tasks;
using Talrira.Common.Web;
using Zenmelio.Helpers;

namespace Zenmelio.Web
{
    public class UserLoginWebClient : BaseZenmelioWebClient<UserLoginWebRequest, UserLoginWebResponse, UserLoginResponseData>
    {
        #region  Properties 
        /// <summary>
        /// Read on every access, so a change to the configured server applies to the next call.
        /// </summary>
        public override string URL { get { return GlobalsHelper.Current.WebServer.UserLoginURL; } }
        #endregion

        #region  Singleton Accessor 
        
        /// <summary>
        /// Gets the current.
        /// </summary>
        /// <value>The current.</value>
        public static UserLoginWebClient Current
        {
            get
            {
                // The inherited instance field is filled on first access and reused afterwards;
                // the cast turns it back into this client type.
                instance = instance ?? new UserLoginWebClient();
                return (instance as UserLoginWebClient);
            }
        }
        #endregion


        public Task<UserLoginWebResponse> UserLogin (UserLoginWebRequest userLoginWebRequest)
        {
            // Uses the anonymous post path and passes the caller's request on unchanged.
            return PostAnonymous(userLoginWebRequest);
        }        
    }
}
