/*
 * Keeps a process-wide list of ILocalizable objects and the active locale, which starts as Greek;
 * ChangeLocale pushes a new locale to each registered object, and LocalizedString reads
 * CurrentLocale to pick its text.
 */
using Zenmelio.Abstractions;
using System;
using System.Collections.Generic;

namespace Zenmelio.Localization
{
    public static class LocaleManager
    {
        private static List<ILocalizable> Localizables = new List<ILocalizable>();
        internal static Locale CurrentLocale = Locale.EL;

        public static void Register(ILocalizable localizable)
        {
            // Duplicates are skipped, judged by the object's Equals.
            if(Localizables.Contains(localizable))
            {
                return;
            }

            Localizables.Add(localizable);
        }

        public static void Unregister(ILocalizable localizable)
        {
            if(!Localizables.Contains(localizable))
            {
                return;
            }

            Localizables.Remove(localizable);
        }

        public static void ChangeLocale(Locale newLocale)
        {
            // Locale has no Equals override, so this compares references; passing the current
            // instance does nothing.
            if(CurrentLocale == newLocale)
            {
                return;
            }

            CurrentLocale = newLocale;
            // Walks backward so that removing a null entry does not shift entries not yet visited.
            for(int i = Localizables.Count - 1; i > -1; i--)
            {
                if(Localizables[i] != null)
                    Localizables[i].ChangeLocale(CurrentLocale);
                else
                    Localizables.RemoveAt(i);
            }
        }

        public static void Clear()
        {
            // Only drops registrations; CurrentLocale stays as it was.
            Localizables = new List<ILocalizable>();
        }
    }
}
