/*
 * Request payload carrying a platform type string under the JSON key "type".
 */
using System;

using Newtonsoft.Json;

namespace Zenmelio.Web
{
    public class GetAppVersionRequestData
    {
        [JsonProperty("type")]
        public string Type { get; set; }
    }
}
