/*
 * Client for the gym event attendance endpoint. It takes a request built by the caller and sends
 * it through the base Post rather than PostAnonymous, then returns the typed attendance response.
 * Current lazily creates one instance and reuses it.
 */
using System.Threading.Tasks;

using Talrira.Common;
using Talrira.Common.Web;

using Zenmelio.Helpers;

using Newtonsoft.Json;

namespace Zenmelio.Web
{
    public class GymEventAttendanceWebClient : BaseZenmelioWebClient<GymEventAttendanceWebRequest, GymEventAttendanceWebResponse, GymEventAttendanceResponseData>
    {
        #region Properties

        public override string URL { get { return GlobalsHelper.Current.WebServer.GymEventAttendanceURL; } }

        public static GymEventAttendanceWebClient Current
        {
            get
            {
                instance = instance ?? new GymEventAttendanceWebClient();

                return (instance as GymEventAttendanceWebClient);
            }
        }

        #endregion

        #region Methods

        public Task<GymEventAttendanceWebResponse> GymEventAttendance(GymEventAttendanceWebRequest gymEventAttendanceWebRequest)
        {
            // The caller sets Data.EventId before this call, while UserId fills itself from the
            // current user.
            return Post(gymEventAttendanceWebRequest);
        }

        #endregion
    }
}
