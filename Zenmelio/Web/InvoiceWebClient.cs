/*
 * Looks up where one invoice's PDF can be fetched. The caller builds a request with the integer
 * InvoiceId, and GetInvoice sends it through the token-carrying Post. The answer's data holds the
 * PDF address; the PDF itself is not downloaded here.
 */
using System.Threading.Tasks;
using Newtonsoft.Json;
using Zenmelio.Helpers;

namespace Zenmelio.Web
{
    public class InvoiceWebClient : BaseZenmelioWebClient<InvoiceWebRequest, InvoiceWebResponse, InvoiceResponseData>
    {
        public override string URL => GlobalsHelper.Current.WebServer.InvoiceURL;

        public static new InvoiceWebClient Current
        {
            get
            {
                instance = instance ?? new InvoiceWebClient();
                return instance as InvoiceWebClient;
            }
        }

        /// <summary>
        /// Passes the request through unchanged; an expired token is renewed and the call repeated
        /// once inside Post.
        /// </summary>
        public Task<InvoiceWebResponse> GetInvoice(InvoiceWebRequest request)
        {
            return Post(request);
        }
    }

    public class InvoiceWebRequest : BaseZenmelioWebRequest<InvoiceRequestData>
    {
    }

    public class InvoiceWebResponse : BaseZenmelioWebResponse<InvoiceResponseData>
    {
    }

    public class InvoiceRequestData
    {
        /// <summary>
        /// Sent as a JSON number; a request built without setting it sends 0.
        /// </summary>
        [JsonProperty("InvoiceId")]
        public int InvoiceId { get; set; }
    }

    public class InvoiceResponseData
    {
        /// <summary>
        /// Where the invoice's PDF is fetched from.
        /// </summary>
        [JsonProperty("PdfUrl")]
        public string PdfUrl { get; set; }
    }
}
