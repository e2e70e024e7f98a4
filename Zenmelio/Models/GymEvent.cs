/*
 * Event with a count of free slots, whose GymId comes from the currently selected gym.
 */
using Zenmelio.Helpers;

namespace Zenmelio.Models
{
    public class GymEvent : BaseEvent
    {
        public int AvailableSlots { get; set; }

        /// <summary>
        /// Read again on every access and null when no gym is set. It is left out of JSON.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public long? GymId => GlobalsHelper.Current.Gym?.PK;
    }
}
