/*
 * Client created on first use that asks for the company list without authentication at the
 * companies URL held in the global web server settings.
 */
using System.Threading.Tasks;
using Talrira.Common.Web;
using Zenmelio.Helpers;

namespace Zenmelio.Web
{
    public class WebCompaniesWebClient : BaseZenmelioWebClient<WebCompaniesWebRequest, WebCompaniesWebResponse, WebCompaniesResponseData>
    {
        #region  Properties 
        /// <summary>
        /// Read on every access, so a change to the configured server applies to the next call.
        /// </summary>
        public override string URL { get { return GlobalsHelper.Current.WebServer.WebCompaniesURL; } }
        #endregion

        public Task<WebCompaniesWebResponse> GetWebCompanies()
        {
            // The envelope carries an empty payload, so the caller supplies nothing.
            return PostAnonymous(new WebCompaniesWebRequest());
        }

        #region  Singleton Accessor 

        /// <summary> Gets the current.
        /// </summary>
        /// <value>The current.</value>
        public static WebCompaniesWebClient Current
        {
            get
            {
                // The inherited instance field is filled on first access and reused afterwards;
                // the cast turns it back into this client type.
                instance = instance ?? new WebCompaniesWebClient();
                return (instance as WebCompaniesWebClient);
            }
        }
        #endregion


    }
}
