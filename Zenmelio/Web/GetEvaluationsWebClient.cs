/*
 * Client for the evaluations endpoint. GetEvaluations builds its own request, whose payload
 * carries only the current user's id, and posts it through the base client's anonymous path. The
 * typed response carries the questionnaires. Current lazily creates one instance and reuses it.
 */
using System.Threading.Tasks;

using Talrira.Common;

using Zenmelio.Helpers;

namespace Zenmelio.Web
{
    public class GetEvaluationsWebClient : BaseZenmelioWebClient<GetEvaluationsWebRequest, GetEvaluationsWebResponse, GetEvaluationsResponseData>
    {
        #region Properties

        public override string URL { get { return GlobalsHelper.Current.WebServer.GetEvaluationsURL; } }

        public static GetEvaluationsWebClient Current
        {
            get
            {
                instance = instance ?? new GetEvaluationsWebClient();

                return (instance as GetEvaluationsWebClient);
            }
        }

        #endregion

        #region Methods

        public Task<GetEvaluationsWebResponse> GetEvaluations()
        {
            // The call is anonymous, yet the payload still identifies the user through UserId.
            return PostAnonymous(new GetEvaluationsWebRequest()
            {
                Data = new GetEvaluationsRequestData()
            });
        }

        #endregion
    }
}
