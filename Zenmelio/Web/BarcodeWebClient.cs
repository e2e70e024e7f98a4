/*
 * Asks the back office for the signed-in member's card image. GetBarcode posts an empty data
 * object through the token-carrying Post, and the answer's data carries the image text described
 * on BarcodeImage.
 */
using System.Threading.Tasks;
using Newtonsoft.Json;
using Zenmelio.Helpers;

namespace Zenmelio.Web
{
    public class BarcodeWebClient : BaseZenmelioWebClient<BarcodeWebRequest, BarcodeWebResponse, BarcodeResponseData>
    {
        /// <summary>
        /// Read on every access, so each call goes to the web server configured at that moment.
        /// </summary>
        public override string URL => GlobalsHelper.Current.WebServer.BarcodeURL;

        /// <summary>
        /// Created on first use and then reused from instance.
        /// </summary>
        public static new BarcodeWebClient Current
        {
            get
            {
                instance = instance ?? new BarcodeWebClient();
                return instance as BarcodeWebClient;
            }
        }

        /// <summary>
        /// A fresh empty data object each time; the bearer token is the only thing that tells the
        /// server which member is meant.
        /// </summary>
        public Task<BarcodeWebResponse> GetBarcode()
        {
            return Post(new BarcodeWebRequest { Data = new BarcodeRequestData() });
        }
    }

    public class BarcodeWebRequest : BaseZenmelioWebRequest<BarcodeRequestData>
    {
    }

    public class BarcodeWebResponse : BaseZenmelioWebResponse<BarcodeResponseData>
    {
    }

    public class BarcodeRequestData
    {
    }

    public class BarcodeResponseData
    {
        /// <summary>
        /// A base64 image of the member's card, or empty when the member has none.
        /// </summary>
        [JsonProperty("BarcodeImage")]
        public string BarcodeImage { get; set; }
    }
}
