/*
 * Wraps the given questionnaires and the SessionReview flag in one request, taking UserId from the
 * signed-in user when the request is serialized. The request goes out through PostAnonymous, so no
 * bearer token is attached and an Unauthorized answer is neither renewed nor repeated. The answer
 * has no data, so only the envelope's result shows success.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Zenmelio.Helpers;
using Zenmelio.Models;

namespace Zenmelio.Web
{
    /// <summary>
    /// Sends a member's answers, or refusals, to the questionnaires GetEvaluationsWebClient fetched.
    /// </summary>
    public class PostEvaluationsWebClient : BaseZenmelioWebClient<PostEvaluationsWebRequest, PostEvaluationsWebResponse, PostEvaluationsResponseData>
    {
        public override string URL => GlobalsHelper.Current.WebServer.PostEvaluationsURL;

        public static new PostEvaluationsWebClient Current
        {
            get
            {
                instance = instance ?? new PostEvaluationsWebClient();
                return instance as PostEvaluationsWebClient;
            }
        }

        /// <summary>
        /// The list is sent as given; an empty list still produces a request that names the user.
        /// </summary>
        public Task<PostEvaluationsWebResponse> PostEvaluations(List<Questionnaire> questionnaires, bool sessionReview)
        {
            // Anonymous, like GetEvaluationsWebClient: the data names the user.
            return PostAnonymous(new PostEvaluationsWebRequest
            {
                Data = new PostEvaluationsRequestData
                {
                    Questionnaires = questionnaires,
                    SessionReview = sessionReview
                }
            });
        }
    }

    public class PostEvaluationsWebRequest : BaseZenmelioWebRequest<PostEvaluationsRequestData>
    {
    }

    public class PostEvaluationsWebResponse : BaseZenmelioWebResponse<PostEvaluationsResponseData>
    {
    }

    public class PostEvaluationsRequestData
    {
        /// <summary>
        /// Read from User.PK when Json.NET serializes the request, so a user must be set before
        /// PostEvaluations runs.
        /// </summary>
        [JsonProperty("UserId")]
        public long UserId { get { return GlobalsHelper.Current.User.PK; } }
        [JsonProperty("Questionnaires")]
        public List<Questionnaire> Questionnaires { get; set; }
        /// <summary>
        /// Passed through from the caller unchanged.
        /// </summary>
        [JsonProperty("SessionReview")]
        public bool SessionReview { get; set; }
    }

    public class PostEvaluationsResponseData
    {
    }
}
