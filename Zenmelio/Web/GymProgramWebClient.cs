/*
 * Client for the gym program endpoint. GetGymProgram forwards a request built by the caller
 * through the base Post and returns the typed response. Current lazily creates one instance and
 * reuses it.
 */
using Zenmelio.Helpers;
using System.Threading.Tasks;

namespace Zenmelio.Web
{
    public class GymProgramWebClient : BaseZenmelioWebClient<GymProgramWebRequest, GymProgramWebResponse, GymProgramResponseData>
    {
        #region Properties

        public override string URL { get { return GlobalsHelper.Current.WebServer.GymProgramURL; } }

        public static GymProgramWebClient Current
        {
            get
            {
                instance = instance ?? new GymProgramWebClient();

                return (instance as GymProgramWebClient);
            }
        }

        #endregion

        #region Methods

        public Task<GymProgramWebResponse> GetGymProgram(GymProgramWebRequest gymProgramWebRequest)
        {
            // The request is passed along unchanged; filling its payload is the caller's job.
            return Post(gymProgramWebRequest);
        }

        #endregion
    }
}
