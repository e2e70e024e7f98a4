using Talrira.Common.Web;

namespace Zenmelio.Web
{
    /// <summary>
    /// Login response envelope carrying a UserLoginResponseData payload.
    /// </summary>
    public class UserLoginWebResponse : BaseZenmelioWebResponse<UserLoginResponseData>
    {
    }   
}
