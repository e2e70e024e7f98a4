using System;
using System.Net;

namespace Zenmelio.Droid.Dependencies
{
    /// <summary>
    /// A WebClient that accepts gzip and deflate answers and unpacks them.
    /// </summary>
    public class GZipWebClient : WebClient
    {
        protected override WebRequest GetWebRequest(Uri address)
        {
            var request = (HttpWebRequest)base.GetWebRequest(address);
            request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            return request;
        }
    }
}
