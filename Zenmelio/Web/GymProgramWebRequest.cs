/*
 * Request and response types for the gym program call. The request data is empty, and the answer
 * lists Files with a separate TotalCount beside them, the same shape PersonalizedFilesResponseData
 * uses.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenmelio.Models;

namespace Zenmelio.Web
{
    public class GymProgramWebRequest : BaseZenmelioWebRequest<GymProgramRequestData>
    {
    }

    public class GymProgramWebResponse : BaseZenmelioWebResponse<GymProgramResponseData>
    {
    }

    public class GymProgramRequestData
    {
    }

    public class GymProgramResponseData
    {
        [JsonProperty("TotalCount")]
        public int TotalCount { get; set; }
        [JsonProperty("Files")]
        public List<File> Files { get; set; }
    }
}
