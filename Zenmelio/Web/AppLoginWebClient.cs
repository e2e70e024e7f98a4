/*
 * Binds AppLoginWebRequest and AppLoginWebResponse to GlobalsHelper.Current.WebServer.AppLoginURL,
 * read afresh on each URL access, so whichever IWebServer is current supplies the endpoint;
 * Current lazily creates one shared instance.
 */
using Zenmelio.Helpers;
using Talrira.Common.Web;

namespace Zenmelio.Web
{
    public class AppLoginWebClient : WebServiceClient<
        AppLoginWebRequest,
        AppLoginWebResponse>
    {
        #region Properties
        public override string URL
        {
            get
            {
                return GlobalsHelper.Current.WebServer.AppLoginURL;
            }
        }
        #endregion

        #region Singleton
        public static AppLoginWebClient Current
        {
            get
            {
                // INSTANCE
                instance = instance ?? new AppLoginWebClient();

                // RETURN
                return instance as AppLoginWebClient;
            }
        }
        #endregion
    }
}
