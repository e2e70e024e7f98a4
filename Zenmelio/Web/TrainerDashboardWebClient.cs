/*
 * Loads the trainer dashboard for the current user. GetDashboard builds a request whose only field
 * is the user key, taken from GlobalsHelper at serialization, and posts it. The response maps the
 * JSON "sessions" array onto a list of GymEvent objects.
 */
using Zenmelio.Helpers;
using Zenmelio.Models;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Threading.Tasks;
using Talrira.Common.Web;

namespace Zenmelio.Web
{
    public class TrainerDashboardWebClient : BaseZenmelioWebClient<TrainerDashboardWebRequest, TrainerDashboardWebResponse, TrainerDashboardResponseData>
    {
        public override string URL => GlobalsHelper.Current.WebServer.TrainerDashboardURL;


        public Task<TrainerDashboardWebResponse> GetDashboard()
        {
            return this.Post(new TrainerDashboardWebRequest { Data = new TrainerDashboardRequestData() });
        }

        public static new TrainerDashboardWebClient Current
        {
            get
            {
                // Creates the client while the inherited instance field is null; as returns null
                // rather than throwing on a mismatched instance.
                instance = instance ?? new TrainerDashboardWebClient();
                return instance as TrainerDashboardWebClient;
            }
        }
    }
    public class TrainerDashboardWebRequest : BaseZenmelioWebRequest<TrainerDashboardRequestData>
    {

    }

    public class TrainerDashboardWebResponse : BaseZenmelioWebResponse<TrainerDashboardResponseData>
    {

    }

    public class TrainerDashboardRequestData
    {
        [JsonProperty("UserId")]
        public long UserId { get => Zenmelio.Helpers.GlobalsHelper.Current.User.PK; }
    }

    public class TrainerDashboardResponseData
    {
        /// <summary>
        /// The server's "sessions" key is deserialized into GymEvents; renaming the JSON name would
        /// leave this list null.
        /// </summary>
        [JsonProperty("sessions")]
        public List<GymEvent> GymEvents { get; set; }
    }
}
