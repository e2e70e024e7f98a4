/*
 * Client created on first use that posts a logout request without authentication to the logout URL
 * held in the global web server settings.
 */
using System.Threading.Tasks;
using Talrira.Common.Web;
using Zenmelio.Helpers;

namespace Zenmelio.Web
{
    public class UserLogoutWebClient : BaseZenmelioWebClient<UserLogoutWebRequest, UserLogoutWebResponse, UserLogoutResponseData>
    {
        #region  Properties 
        /// <summary>
        /// Read on every access, so a change to the configured server applies to the next call.
        /// </summary>
        public override string URL { get { return GlobalsHelper.Current.WebServer.UserLogoutURL; } }
        #endregion

        #region  Singleton Accessor 
        /// <summary>
        /// Gets the current.
        /// </summary>
        /// <value>The current.</value>
        public static UserLogoutWebClient Current
        {
            get
            {
                // The inherited instance field is filled on first access and reused afterwards;
                // the cast turns it back into this client type.
                instance = instance ?? new UserLogoutWebClient();
                return (instance as UserLogoutWebClient);
            }
        }
        #endregion


        public Task<UserLogoutWebResponse> UserLogout(UserLogoutWebRequest userLogoutWebRequest)
        {
            // Uses the anonymous post path and passes the caller's request on unchanged.
            return PostAnonymous(userLogoutWebRequest);
        }
        
    }
}
