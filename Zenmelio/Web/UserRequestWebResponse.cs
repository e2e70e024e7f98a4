/*
 * Response envelope for a user request, carrying an empty payload.
 */
using Talrira.Common.Web;

namespace Zenmelio.Web
{
    public class UserRequestWebResponse : BaseZenmelioWebResponse<UserRequestResponseData>
    {
    }
}
