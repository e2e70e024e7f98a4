/*
 * Response envelope carrying a UserSaltResponseData payload.
 */
using Talrira.Common.Web;

namespace Zenmelio.Web
{
    public class UserSaltWebResponse : BaseZenmelioWebResponse<UserSaltResponseData>
    {
    }   
}
