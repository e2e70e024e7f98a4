/*
 * Entity manager for Gym rows; adds nothing to its base.
 */
using Talrira.XForms.Database;

namespace Zenmelio.Database
{
    public class GymEntityManager: EntityManager<Models.Gym>
    {
    }
}
