/*
 * Entity manager for Settings rows whose Current getter creates one instance on first access and
 * returns it.
 */
using Zenmelio.Models;
using Talrira.XForms.Database;

namespace Zenmelio.Database
{
    public class SettingsManager:EntityManager<Models.Settings>
    {
        public static SettingsManager Current
        {
            get
            {
                instance = instance ?? new SettingsManager();
                return instance as SettingsManager;
            }
        }
    }
}
