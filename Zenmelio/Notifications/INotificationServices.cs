/*
 * Declares an asynchronous call that returns a token string.
 */
using System.Threading.Tasks;

namespace Zenmelio.Notifications
{
    public interface INotificationServices
    {
        Task<string> GetToken();
    }
}
