/*
 * Declares a helper class with an empty constructor and no members.
 */
using Zenmelio.Helpers;
using Zenmelio.Models;

namespace Zenmelio.Web
{
    public class AppAuthHelper
    {
        public AppAuthHelper()
        {
        }
    }
}
