/*
 * Declares an asynchronous download of a URL for a username and invoice code.
 */
using System.Threading.Tasks;

namespace Zenmelio.Abstractions
{
    public interface IDownloader
    {
        Task DownloadFile(string url, string username, string invoiceCode);
    }
}
