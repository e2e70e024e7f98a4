/*
 * Client created on first use that posts a salt lookup without authentication to the salt URL held
 * in the global web server settings.
 */
using System.Threading.Tasks;
using Talrira.Common.Web;
using Zenmelio.Helpers;

namespace Zenmelio.Web
{
    public class UserSaltWebClient : BaseZenmelioWebClient<UserSaltWebRequest, UserSaltWebResponse, UserSaltResponseData>
    {
        #region  Properties 
        /// <summary>
        /// Read on every access, so a change to the configured server applies to the next call.
        /// </summary>
        public override string URL { get { return GlobalsHelper.Current.WebServer.UserSaltURL; } }
        #endregion

        #region  Singleton Accessor 
        
        /// <summary>
        /// Gets the current.
        /// </summary>
        /// <value>The current.</value>
        public static UserSaltWebClient Current
        {
            get
            {
                // The inherited instance field is filled on first access and reused afterwards;
                // the cast turns it back into this client type.
                instance = instance ?? new UserSaltWebClient();
                return (instance as UserSaltWebClient);
            }
        }
        #endregion


        public Task<UserSaltWebResponse> UserSalt(UserSaltWebRequest userSaltWebRequest)
        {
            // Uses the anonymous post path and passes the caller's request on unchanged.
            return PostAnonymous(userSaltWebRequest);
        }        
    }
}
