/*
 * Request envelope carrying an empty WebCompaniesRequestData payload.
 */
using Talrira.Common.Web;

namespace Zenmelio.Web
{
    public class WebCompaniesWebRequest : BaseZenmelioWebRequest<WebCompaniesRequestData>
    {
    }
}
