/*
 * Wraps a request payload of type TData, serialized under the JSON key data.
 */
using Newtonsoft.Json;

namespace Talrira.Common.Web
{
    public class WebRequest<TData> : WebObject
    {
        [JsonProperty("data")]
        public TData Data { get; set; }
    }
}
