/*
 * Logout response envelope carrying an empty UserLogoutResponseData payload.
 */
using Talrira.Common.Web;

namespace Zenmelio.Web
{
    public class UserLogoutWebResponse : BaseZenmelioWebResponse<UserLogoutResponseData>
    {
    }
}  
