/*
 * Request envelope carrying a UserRequestData payload.
 */
using Zenmelio.Helpers;
using Talrira.Common.Web;

namespace Zenmelio.Web
{
    public class UserRequestsWebRequest : BaseZenmelioWebRequest<UserRequestData>
    {
    }
}
