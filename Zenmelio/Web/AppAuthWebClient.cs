/*
 * Binds AppAuthWebRequest and AppAuthWebResponse to GlobalsHelper.Current.WebServer.AppAuthURL,
 * read afresh on each URL access, so whichever IWebServer is current supplies the endpoint;
 * Current lazily creates one shared instance.
 */
using Zenmelio.Helpers;
using Talrira.Common.Web;

namespace Zenmelio.Web
{
    public class AppAuthWebClient : WebServiceClient<
        AppAuthWebRequest,
        AppAuthWebResponse>
    {
        #region Properties
        public override string URL
        {
            get
            {
                return GlobalsHelper.Current.WebServer.AppAuthURL;
            }
        }
        #endregion

        #region Singleton
        public static AppAuthWebClient Current
        {
            get
            {
                // INSTANCE
                instance = instance ?? new AppAuthWebClient();

                // RETURN
                return instance as AppAuthWebClient;
            }
        }
        #endregion
    }
}
