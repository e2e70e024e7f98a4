/*
 * Request envelope carrying a UserSaltRequestData payload.
 */
using Talrira.Common.Web;

namespace Zenmelio.Web
{
    public class UserSaltWebRequest : BaseZenmelioWebRequest<UserSaltRequestData>
    {        
    }
}
