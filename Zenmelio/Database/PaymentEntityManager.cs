/*
 * Entity manager for Payment rows; adds nothing to its base.
 */
using Zenmelio.Models;
using Talrira.XForms.Database;

namespace Zenmelio.Database
{
    public class PaymentEntityManager : EntityManager<Payment>
    {
    }
}
