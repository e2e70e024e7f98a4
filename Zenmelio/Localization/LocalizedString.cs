/*
 * Maps locales to text; _ picks the current locale's entry, throwing KeyNotFoundException if it is
 * absent, and Upper uppercases it with that locale's converter.
 */
using System.Collections.Generic;

namespace Zenmelio.Localization
{
    public class LocalizedString : Dictionary<Locale, string>
    {
        public string _
        {
            get => this[LocaleManager.CurrentLocale];
        }

        public string Upper
        {
            get => LocaleManager.CurrentLocale.UpperConvertor(_);
        }
    }
}
