/*
 * Request wrapper whose constructor assigns a fresh payload to Data, so a new request starts with
 * a non-null payload.
 */
using Newtonsoft.Json;
using Zenmelio.Helpers;

namespace Zenmelio.Web
{
    public class PersonalizedFilesWebRequest : BaseZenmelioWebRequest<PersonalizedFilesWebRequestData>
    {
        public PersonalizedFilesWebRequest() : base()
        {
            Data = new PersonalizedFilesWebRequestData();
        }
    }
}
