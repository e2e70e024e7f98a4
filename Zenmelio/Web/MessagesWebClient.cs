/*
 * Fetches only the messages newer than the member's watermark. GetUserMessages posts a fresh
 * request through the token-carrying Post, and the answer lists those messages. It reads the same
 * watermark as the dashboard call, so both calls ask from the same point.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Zenmelio.Helpers;
using Zenmelio.Models;

namespace Zenmelio.Web
{
    public class MessagesWebClient : BaseZenmelioWebClient<MessagesWebRequest, MessagesWebResponse, MessagesResponseData>
    {
        public override string URL => GlobalsHelper.Current.WebServer.MessagesURL;

        public static new MessagesWebClient Current
        {
            get
            {
                instance = instance ?? new MessagesWebClient();
                return instance as MessagesWebClient;
            }
        }

        public Task<MessagesWebResponse> GetUserMessages()
        {
            return Post(new MessagesWebRequest { Data = new MessagesRequestData() });
        }
    }

    public class MessagesWebRequest : BaseZenmelioWebRequest<MessagesRequestData>
    {
    }

    public class MessagesWebResponse : BaseZenmelioWebResponse<MessagesResponseData>
    {
    }

    /// <summary>
    /// The getter reads the watermark at serialization time. For example, -1 asks for every
    /// message, while any later value leaves out all messages created up to it.
    /// </summary>
    public class MessagesRequestData
    {
        /// <summary>
        /// The watermark: only messages created after it are asked for (-1 asks for all).
        /// </summary>
        [JsonProperty("LastCreationDate")]
        public long LastCreationDate { get => GlobalsHelper.Current.User.LastCreationDate; }
    }

    /// <summary>
    /// Messages stays null if the answer has no Messages field.
    /// </summary>
    public class MessagesResponseData
    {
        [JsonProperty("Messages")]
        public List<Message> Messages { get; set; }
    }
}
