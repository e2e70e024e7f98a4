/*
 * Login request envelope carrying a UserLoginRequestData payload.
 */
using Talrira.Common.Web;

namespace Zenmelio.Web
{
    public class UserLoginWebRequest : BaseZenmelioWebRequest<UserLoginRequestData>
    {
    }
}
