/*
 * User record persisted through SQLite and JSON; members marked Ignore get no column and
 * JsonIgnore ones are left out of JSON, so the related gym, session and subscription lists travel
 * with neither.
 */
using System;
using System.Collections.Generic;

using Zenmelio.Abstractions;

using Newtonsoft.Json;

using SQLite;

namespace Zenmelio.Models
{
    public class User : BaseModel
    {
        public string Name { get; set; } 
        public UserType Type { get; set; } 

        private int memberSince;
        public int MemberSince
        {
            // Any stored year of 2000 or earlier, including the default 0, reads as the current
            // year; e.g. 0 gives this year, 2015 gives 2015.
            get => memberSince <= 2000 ? DateTime.Now.Year : memberSince;
            set => memberSince = value;
        }

        public bool isOnWaiting { get; set; }

        [JsonIgnore]
        public string PhotoBase64 { get; set; }

        [JsonIgnore]
        public long GymId { get; set; }

        [JsonIgnore]
        [Ignore]
        public Gym Gym { get; set; }
        [JsonIgnore]
        [Ignore]
        public List<GymEvent> Sessions { get; set; }
        [JsonIgnore]
        [Ignore]
        public List<Subscription> Subscriptions { get; set; }

        public override string ToString()
        {
            return $"|Name:{Name}|Type:{Type}|";
        }

        /// <summary>
        /// Both start at -1 rather than 0 until assigned.
        /// </summary>
        [JsonIgnore]
        public long LatestMessageId { get; set; } = -1;
        [JsonIgnore]
        public long LastCreationDate { get; set; } = -1;
    }
}
