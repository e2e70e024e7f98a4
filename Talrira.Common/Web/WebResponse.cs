using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Talrira.Common.Web
{
    /// <summary>
    /// Result is written as the member name, so renaming a member changes the wire format. Success
    /// is 0, which is the default of a new response.
    /// </summary>
    public enum ResultCode
    {
        Success,        // Operation successful - no error
        Failure,        // Operation completed unsuccessfully, unspecified failure
        BadRequest,     // Incorrectly formatted request
        NotFound,       // Requested item could not be located
        Timeout,        // Request timed out awaiting response
        Unauthorized,   // Not authorized to perform the requested operation
        NO_RESULTS,     // The query found nothing
        DataMissingError // There is no data for what was asked
    }
    public interface IWebResponse
    {

        [JsonProperty("result")]
        ResultCode Result { get; set; }

        [JsonProperty("message")]
        string Message { get; set; }
    }

    public class WebResponse<TData> : WebObject, IWebResponse
    {
        public string Message { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public ResultCode Result { get; set; }

        [JsonProperty("data")]
        public virtual TData Data { get; set; }

        /// <summary>
        /// The value is derived from Result only. The empty setter lets assignments and
        /// deserialization pass without effect.
        /// </summary>
        [JsonIgnore]
        public virtual bool ResultIsError { get => Result != ResultCode.Success; set { } }
    }
}
