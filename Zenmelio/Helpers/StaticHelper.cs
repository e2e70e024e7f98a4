/*
 * Holds two app-wide statics: a loaded-now flag and a stored subscription query result.
 */
using System.Collections.Generic;
using Zenmelio.Models;

namespace Zenmelio.Helpers {
    public static class StaticHelper {
        public static bool IsLoadedNow { get; set; } = false;
        public static Talrira.XForms.Database.EntityOperationResult<List<Subscription>> subscriptionsResults;
    }
}
