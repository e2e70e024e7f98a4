/*
 * Request wrapper and its payload. The payload's UserId is read from the current global user when
 * it is serialized.
 */
using Zenmelio.Helpers;
using Newtonsoft.Json;

namespace Zenmelio.Web
{
    public class GetEvaluationsWebRequest : BaseZenmelioWebRequest<GetEvaluationsRequestData>
    { }

    public class GetEvaluationsRequestData
    {
        [JsonProperty("UserId")]
        public long UserId { get { return GlobalsHelper.Current.User.PK; } }
    }
}
