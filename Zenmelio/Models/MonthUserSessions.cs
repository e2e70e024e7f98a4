/*
 * Holds one year's session count for a month and derives display values from it: a count label
 * capped at "+99" above 99, the month name looked up by MonthIndex, and an indicator color.
 */
using Xamarin.Forms;
using static Zenmelio.Helpers.GlobalsHelper;
using static Zenmelio.Helpers.ViewHelper;

namespace Zenmelio.Models
{
    public class MonthUserSessions
    {
        public int MonthIndex { get; set; }

        public int NumSessions { get; set; }

        public int Year { get; set; }

        public string NumSessionsString {
            get
            {
                if (NumSessions > 99)
                    return "+99";
                return NumSessions.ToString();
            }
        }
        public string Month => MONTH_NAMES[MonthIndex]._;

        public Color IndicatorColor
        {
            get
            {
                // Twelve or fewer sessions gives orange; thirteen or more gives green.
                if (NumSessions <= 12)
                    return ORANGE_COLOR;
                else
                    return GREEN_COLOR;
            }
        }
    }
}
