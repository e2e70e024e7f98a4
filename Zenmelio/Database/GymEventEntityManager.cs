/*
 * Reads stored gym events and filters them in memory to one gym's upcoming events, sorted by start
 * time. It also exposes a shared manager created on first access.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenmelio.Models;
using Talrira.Common.Helpers;
using Talrira.XForms.Database;

namespace Zenmelio.Database {

    public class GymEventEntityManager : EntityManager<GymEvent> {
        [System.Obsolete("No need to save gym events. Should be used only while online")]
        public async Task<EntityOperationResult<List<GymEvent>>> GetGymEvents(long gymId) {
            var eventsResult = await Select();
            // Midnight of today as Unix time. Because the filter uses StartDate > today, an event
            // starting exactly at midnight is left out, but one an hour later is kept.
            long today = Time.DateToUnixEpochTime(System.DateTime.Today);
            if (!eventsResult.ResultIsError) {
                var data = eventsResult.Data.Where((gymEvent) => gymEvent.StartDate > today && gymEvent.GymId == gymId)
                    .OrderBy((gymEvent) => gymEvent.StartDate).ToList();
                return new EntityOperationResult<List<GymEvent>>() {
                    Data = data,
                };
            }
            else {
                // A failed select yields an empty list, and the select's error is not passed on.
                return new EntityOperationResult<List<GymEvent>>() {
                    Data = new List<GymEvent>(),
                };
            }
        }
		
		
        public static GymEventEntityManager Current {
            get {
                instance = instance ?? new GymEventEntityManager();
                return instance as GymEventEntityManager;
            }
        }
    }
}
