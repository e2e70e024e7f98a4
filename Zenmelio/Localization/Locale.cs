/*
 * Describes a language with a code, display names and a function that uppercases text for it;
 * English keeps the default ToUpper, while Greek also strips accents.
 */
using System;
using System.Text.RegularExpressions;

namespace Zenmelio.Localization
{
    public class Locale
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Used by any locale that does not set its own converter, EN included.
        /// </summary>
        public Func<string, string> UpperConvertor { get; set; } = (str => str.ToUpper());
        public static readonly Locale EL = new Locale
        {
            Code = "el",
            Name = "Ελληνικά",
            Description = "Greek",
            UpperConvertor = (str => {
                str = str.ToUpper();
                // After uppercasing, accented Greek capitals are swapped for plain ones, e.g.
                // "Ώρα" becomes "ΏΡΑ" then "ΩΡΑ"; the final fallback to Ω only ever sees Ώ.
                var regex = new Regex("Ά|Έ|Ό|Ί|Ή|Ύ|Ώ");
                return regex.Replace(str, (match => match.Value == "Ά" ? "Α" : match.Value == "Έ" ? "Ε" : match.Value == "Ό" ? "Ο" : match.Value == "Ί" ? "Ι" : match.Value == "Ή" ? "Η" : match.Value == "Ύ" ? "Υ" : "Ω"));
            })
        };
        public static readonly Locale EN = new Locale
        {
            Code = "en",
            Name = "English",
            Description = "English"
        };

        public override string ToString()
        {
            return Description;
        }
    }
}
