/*
 * Fetches the member's personalised files through the token-carrying Post, from a request the
 * caller builds. The answer holds the files and a TotalCount, the same shape as the gym program
 * answer.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Zenmelio.Helpers;
using Zenmelio.Models;

namespace Zenmelio.Web
{
    public class PersonalizedFilesWebClient : BaseZenmelioWebClient<PersonalizedFilesWebRequest, PersonalizedFilesWebResponse, PersonalizedFilesResponseData>
    {
        public override string URL => GlobalsHelper.Current.WebServer.PersonalizedFilesURL;

        public static new PersonalizedFilesWebClient Current
        {
            get
            {
                instance = instance ?? new PersonalizedFilesWebClient();
                return instance as PersonalizedFilesWebClient;
            }
        }

        /// <summary>
        /// Passes the caller's request on unchanged; Post supplies the bearer token and repeats the
        /// call once after a renewal.
        /// </summary>
        public Task<PersonalizedFilesWebResponse> GetPersonalizedFiles(PersonalizedFilesWebRequest request)
        {
            return Post(request);
        }
    }

    public class PersonalizedFilesWebResponse : BaseZenmelioWebResponse<PersonalizedFilesResponseData>
    {
    }

    public class PersonalizedFilesWebRequestData
    {
    }

    /// <summary>
    /// TotalCount arrives from the server as its own field, apart from Files, so nothing here makes
    /// it equal Files.Count.
    /// </summary>
    public class PersonalizedFilesResponseData
    {
        [JsonProperty("TotalCount")]
        public int TotalCount { get; set; }
        [JsonProperty("Files")]
        public List<File> Files { get; set; }
    }
}
