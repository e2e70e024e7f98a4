/*
 * Client for the app-version endpoint. GetAppVersion builds a request holding the running
 * platform's name and sends it through the base client's anonymous post. The result is a typed
 * response with one version string per platform. Current lazily creates one instance on first
 * access and reuses it afterwards.
 */
using System;

using System.Threading.Tasks;

using Xamarin.Forms;

using Zenmelio.Helpers;

namespace Zenmelio.Web
{
    public class GetAppVersionWebClient : BaseZenmelioWebClient<GetAppVersionWebRequest, GetAppVersionWebResponse, GetAppVersionResponseData>
    {
        #region Properties

        public override string URL { get { return GlobalsHelper.Current.WebServer.GetAppVersionURL; } }

        public static GetAppVersionWebClient Current
        {
            get
            {
                instance = instance ?? new GetAppVersionWebClient();

                return (instance as GetAppVersionWebClient);
            }
        }

        #endregion

        #region Methods

        public Task<GetAppVersionWebResponse> GetAppVersion()
        {
            return PostAnonymous(new GetAppVersionWebRequest()
            {
                Data = new GetAppVersionRequestData()
                {
                    Type = Device.RuntimePlatform.ToString().ToLower()
                }
            });
        }

        #endregion
    }
}
