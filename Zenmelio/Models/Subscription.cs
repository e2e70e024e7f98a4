/*
 * Models a user's subscription, either by time or by sessions, with a cost string, session counts,
 * Unix-epoch dates and attached payments. Display properties pick text, icon and info by Type,
 * while NeedsAttention and RemainingAmount are computed from Payments, which is marked Ignore so
 * it is not stored as a column.
 */
using Zenmelio.Helpers;
using Zenmelio.Localization;
using Newtonsoft.Json;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using Talrira.Common.Helpers;

namespace Zenmelio.Models
{
    [Serializable]
    public class Subscription : BaseModel
    {
        public string Name { get; set; }

        public SubscriptionType Type { get; set; }

        public string TotalCost { get; set; }

        public double TotalSessions { get; set; }

        public double AttendedSessions { get; set; }

        public long StartDate { get; set; }

        public long EndDate { get; set; }

        public bool IsOpen { get; set; }

        public bool IsPriviledged { get; set; }

        /// <summary>
        /// False when Payments is null; otherwise true if any payment is overdue.
        /// </summary>
        public bool NeedsAttention => Payments != null && Payments.Exists(payment => payment.IsOverdue);

        [Ignore, JsonIgnore]
        public string RemainingAmount
        {
            get
            {
                // With no payment list the result is "0.00", and it never goes negative: a cost of
                // 100 with 120 paid gives "0.00", with 40 paid "60.00".
                if (Payments == null)
                    return "0.00";
                var paidAmount = Payments.Sum(p => { return p.PaidAmountValue; });
                var remainingAmount = TotalCostValue - paidAmount;
                return remainingAmount > 0 ? remainingAmount.ToString("0.00", new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = "." }) : "0.00";
            }
        }

        [Indexed, JsonIgnore]
        public double TotalCostValue
        {
            get
            {
                // Parsed on every read; only digits and a "." separator are accepted, anything
                // else gives 0.
                if (!Double.TryParse(TotalCost, System.Globalization.NumberStyles.AllowDecimalPoint, new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = "." }, out double result))
                    return 0;
                return result;
            }
        }

        [Ignore, JsonIgnore]
        public string TypeName => Type == SubscriptionType.ByTime ? Strings.TIME_SUBSCRIPTION._ : Strings.SESSIONS_SUBSCRIPTION._;

        [Ignore, JsonIgnore]
        public string TypeIcon => Type == SubscriptionType.ByTime ? "subscription_type1_icon.png" : "subscription_type2_icon.png";

        /// <summary>
        /// Session subscriptions show remaining sessions with one decimal, e.g. 10 total minus 3.5
        /// attended gives "6.5".
        /// </summary>
        [Ignore, JsonIgnore]
        public string TypeInfo => Type == SubscriptionType.ByTime ? Time.UnixEpochTimeToDate(EndDate).ToString("dd.MM.yyyy") : (TotalSessions - AttendedSessions).ToString("0.0");

        [Ignore, JsonIgnore]
        public string TypeInfoPrefix => Type == SubscriptionType.ByTime ? Strings.TIME_SUBSCRIPTION_INFO_PREFIX._ : Strings.SESSIONS_SUBSCRIPTION_INFO_PREFIX._;

        [JsonIgnore]
        public long UserId { get; set; }

        [Ignore]
        public List<Payment> Payments { get; set; }
    }
}
