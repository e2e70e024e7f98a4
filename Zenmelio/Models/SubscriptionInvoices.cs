using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Zenmelio.Abstractions;
using Zenmelio.Localization;
using Newtonsoft.Json;
using SQLite;
using Xamarin.Forms;
using Talrira.Common.Helpers;

namespace Zenmelio.Models
{
    /// <summary>
    /// Invoice list for one subscription; the display-only properties below are excluded from both
    /// JSON and the SQLite table and are recomputed from Type and StartDate on every read.
    /// </summary>
    [Serializable]
    public class SubscriptionInvoices : BaseModel
    {
        public string Name { get; set; }
        public SubscriptionType Type { get; set; }
        public long StartDate { get; set; }
        public long EndDate { get; set; }
        /// <summary>
        /// Kept as text, so no arithmetic on the cost is done in this model.
        /// </summary>
        public string TotalCost { get; set; }
        public double TotalSessions { get; set; }
        public double AttendedSessions { get; set; }
        public bool IsOpen { get; set; }
        public bool IsPriviledged { get; set; }

        /// <summary>
        ///     Not real data, just for simplifying displaying.
        /// </summary>
        [JsonIgnore, Ignore]
        public string TypeName => Type == SubscriptionType.BySessions ? Strings.SESSIONS_SUBSCRIPTION._ : Strings.TIME_SUBSCRIPTION._;

        /// <summary>
        ///     Not real data, just for simplifying displaying.
        /// </summary>
        [JsonIgnore, Ignore]
        public string TypeIcon => Type == SubscriptionType.BySessions ? "subscription_type2_icon.png" : "subscription_type1_icon.png";

        /// <summary>
        ///     Not real data, just for simplifying displaying.
        /// </summary>
        [JsonIgnore, Ignore]
        public string TypeInfo => Time.UnixEpochTimeToDate(StartDate).ToString("dd.MM.yyyy");

        /// <summary>
        ///     Not real data, just for simplifying displaying.
        /// </summary>
        [JsonIgnore, Ignore]
        public string TypeInfoPrefix => Strings.SESSIONS_SUBSCRIPTION_START._;

        /// <summary>
        /// Not stored in this model's table; must be loaded and assigned separately.
        /// </summary>
        [Ignore]
        public List<Invoice> Invoices { get; set; }
    }
}
