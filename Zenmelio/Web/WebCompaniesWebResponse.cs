/*
 * Response envelope carrying a WebCompaniesResponseData payload.
 */
using Talrira.Common.Web;

namespace Zenmelio.Web
{
    public class WebCompaniesWebResponse : BaseZenmelioWebResponse<WebCompaniesResponseData>
    {
    }   
}
