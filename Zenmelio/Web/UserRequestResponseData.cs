/*
 * Empty payload type, because no reply fields are read.
 */
namespace Zenmelio.Web
{
    public class UserRequestResponseData
    {        
    }
}
