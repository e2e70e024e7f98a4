/*
 * Logout request envelope carrying a UserLogoutRequestData payload.
 */
using Talrira.Common.Web;

namespace Zenmelio.Web
{
    public class UserLogoutWebRequest : BaseZenmelioWebRequest<UserLogoutRequestData>
    {
    }
}
