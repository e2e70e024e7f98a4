/*
 * Client created on first use that wraps the caller's data in a request envelope and posts it
 * without authentication to the user-request URL held in the global web server settings.
 */
using System.Threading.Tasks;
using Talrira.Common.Web;
using Zenmelio.Helpers;

namespace Zenmelio.Web
{
    public class UserRequestsWebClient : BaseZenmelioWebClient<UserRequestsWebRequest, UserRequestWebResponse, UserRequestResponseData>
    {
        #region  Properties 
        /// <summary>
        /// Read on every access, so a change to the configured server applies to the next call.
        /// </summary>
        public override string URL { get { return GlobalsHelper.Current.WebServer.UserRequestURL; } }
        #endregion

        #region  Singleton Accessor 
        
        /// <summary>
        /// Gets the current.
        /// </summary>
        /// <value>The current.</value>
        public static UserRequestsWebClient Current
        {
            get
            {
                // The inherited instance field is filled on first access and reused afterwards;
                // the cast turns it back into this client type.
                instance = instance ?? new UserRequestsWebClient();
                return (instance as UserRequestsWebClient);
            }
        }
        #endregion

        /// <summary>
        /// Unlike the other clients, this one takes the bare payload and builds the envelope
        /// itself; ConfigureAwait(false) only keeps this method's own continuation off the caller's
        /// context.
        /// </summary>
        public async Task<UserRequestWebResponse> UserRequestLog(UserRequestData userRequestData)
        {
            return await PostAnonymous(new UserRequestsWebRequest
            {
                Data = userRequestData,
            }).ConfigureAwait(false);
        }
    }
}
