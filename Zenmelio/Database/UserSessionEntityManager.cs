using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenmelio.Helpers;
using Zenmelio.Models;
using Talrira.Common.Helpers;
using Talrira.XForms.Database;

namespace Zenmelio.Database
{
    public class UserSessionEntityManager : EntityManager<UserSession>
    {
        /// <summary>
        /// Replaces the signed-in user's stored sessions with the given ones.
        /// </summary>
        public async Task<EntityOperationResult<bool>> InsertNewUserSessions(List<UserSession> sessions)
        {
            var userId = GlobalsHelper.Current.User.PK;
            var allSessions = await Select();

            // If the select fails, nothing is deleted and the new list is still stored on top.
            if (!allSessions.ResultIsError)
            {
                foreach (var session in allSessions.Data.Where(s => s.UserId == userId))
                {
                    await Delete(session);
                }
            }

            sessions.ForEach(session => session.UserId = userId);
            return await InsertAll(sessions);
        }

        /// <summary>
        /// The user's sessions from today on, earliest first; Data is empty, never null, when the
        /// select fails. By default only sessions still to take place (booked or on the waiting
        /// list); onlyActive false keeps the cancelled ones too.
        /// </summary>
        public async Task<EntityOperationResult<List<UserSession>>> GetFutureUserSessions(long userId, bool onlyActive = true)
        {
            var sessionsResult = await Select();
            long today = Time.DateToUnixEpochTime(System.DateTime.Today);

            return new EntityOperationResult<List<UserSession>>
            {
                Type = sessionsResult.Type,
                Exception = sessionsResult.Exception,
                Data = sessionsResult.ResultIsError ? new List<UserSession>() : sessionsResult.Data
                    .Where(session => session.UserId == userId && session.StartDate > today && (!onlyActive || session.IsActive))
                    .OrderBy(session => session.StartDate)
                    .ToList()
            };
        }

        /// <summary>
        /// Removes a session the server has cancelled from the user's stored sessions.
        /// </summary>
        public async Task<EntityOperationResult<bool>> CancelUserSession(long userId, long sessionPk)
        {
            var sessionResult = await Select(sessionPk);

            if (sessionResult.ResultIsError || sessionResult.Data.UserId != userId)
            {
                return new EntityOperationResult<bool> { Type = EntityOperationResultType.NotFound };
            }

            return await Delete(sessionResult.Data);
        }

        public static new UserSessionEntityManager Current
        {
            get
            {
                instance = instance ?? new UserSessionEntityManager();
                return instance as UserSessionEntityManager;
            }
        }
    }
}
