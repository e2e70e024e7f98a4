/*
 * Response wrapper and payload for evaluations. The payload deserializes a list of questionnaire
 * DTOs from the "Questionnaires" key.
 */
using Zenmelio.Models;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Zenmelio.Web
{
    public class GetEvaluationsWebResponse : BaseZenmelioWebResponse<GetEvaluationsResponseData>
    { }

    public class GetEvaluationsResponseData
    {
        [JsonProperty("Questionnaires")]
        public List<QuestionnaireDto> Questionnaires { get; set; }
    }
}
