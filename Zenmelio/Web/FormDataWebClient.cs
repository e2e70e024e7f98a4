/*
 * Sends the given FormData model as the request data through PostAnonymous. As a result no bearer
 * token is attached and an Unauthorized answer is never renewed or repeated. The answer carries no
 * data, so only the envelope's result shows whether the form was accepted.
 */
using System.Threading.Tasks;
using Zenmelio.Helpers;
using Zenmelio.Models;

namespace Zenmelio.Web
{
    /// <summary>
    /// Sends a prospect's interest form to the web form host.
    /// </summary>
    public class FormDataWebClient : BaseZenmelioWebClient<FormDataWebRequest, FormDataWebResponse, FormDataResponseData>
    {
        /// <summary>
        /// Read anew on every call from the configured web server.
        /// </summary>
        public override string URL => GlobalsHelper.Current.WebServer.SetFormDataURL;

        public static new FormDataWebClient Current
        {
            get
            {
                instance = instance ?? new FormDataWebClient();
                return instance as FormDataWebClient;
            }
        }

        public Task<FormDataWebResponse> SetFormData(FormData formData)
        {
            return PostAnonymous(new FormDataWebRequest { Data = formData });
        }
    }

    public class FormDataWebRequest : BaseZenmelioWebRequest<FormData>
    {
    }

    public class FormDataWebResponse : BaseZenmelioWebResponse<FormDataResponseData>
    {
    }

    public class FormDataResponseData
    {
    }
}
