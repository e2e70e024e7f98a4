/*
 * Web service client typed to send BearerTokenWebRequest and read BearerTokenWebResponse.
 */
namespace Talrira.Common.Web
{
    public class BearerTokenWebServiceClient : WebServiceClient<BearerTokenWebRequest, BearerTokenWebResponse>
    {
        public BearerTokenWebServiceClient()
        {

        }
    }
}
