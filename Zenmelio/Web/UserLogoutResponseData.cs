/*
 * Empty payload type, because no logout reply fields are read.
 */
namespace Zenmelio.Web
{
    public class UserLogoutResponseData
    {
    }
}
