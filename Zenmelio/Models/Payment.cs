/*
 * Represents one numbered installment of a subscription, with amounts stored as strings and a
 * Unix-epoch due date. The amount strings are parsed lazily into cached doubles, and those parsed
 * values feed the paid, overdue and icon properties, so IsOverdue depends on both the due date and
 * the amount comparison.
 */
using System;
using System.Globalization;
using Zenmelio.Helpers;
using Newtonsoft.Json;
using SQLite;
using Talrira.Common.Helpers;

namespace Zenmelio.Models
{
    [Serializable]
    public class Payment : BaseModel
    {
        public int Order { get; set; }

        public string TotalAmount { get; set; }

        public string PaidAmount { get; set; }

        public long DueDate { get; set; }

        double totalAmountValue = 0;
        [Indexed, JsonIgnore]
        public double TotalAmountValue
        {
            get
            {
                // A cached zero counts as not yet parsed, so a zero or unparsable amount is parsed
                // again on each read. Only digits and a "." separator are accepted: "12.50" gives
                // 12.5, while a sign or comma gives 0.
                if (totalAmountValue == 0)
                {
                    totalAmountValue = Double.TryParse(TotalAmount, NumberStyles.AllowDecimalPoint, new NumberFormatInfo() { NumberDecimalSeparator = "." }, out double result) ? result : 0;
                }
                return totalAmountValue;
            }
        }

        double paidAmountValue = 0;
        [Indexed, JsonIgnore]
        public double PaidAmountValue
        {
            get
            {
                if (paidAmountValue == 0)
                {
                    paidAmountValue = Double.TryParse(PaidAmount, NumberStyles.AllowDecimalPoint, new NumberFormatInfo() { NumberDecimalSeparator = "." }, out double result) ? result : 0;
                }
                return paidAmountValue;
            }
        }

        [Indexed, JsonIgnore]
        public string OrderString => string.Format("{0} {1}", Localization.Strings.PAYMENT._, Order);

        [Indexed, JsonIgnore]
        public long SubscriptionId { get; set; }

        [Ignore, JsonIgnore]
        public DateTime DueDateTime => Time.UnixEpochTimeToDate(DueDate);

        [Ignore, JsonIgnore]
        public bool IsOverdue => PayDayPassed && !IsPaid;

        /// <summary>
        /// Paid once the paid amount reaches the total, e.g. 50 of 50; overpaying also counts as
        /// paid.
        /// </summary>
        [Ignore, JsonIgnore]
        public bool IsPaid => TotalAmountValue <= PaidAmountValue;

        /// <summary>
        /// Today is midnight of the current day, so a due time anywhere within today does not count
        /// as passed.
        /// </summary>
        [Ignore, JsonIgnore]
        public bool PayDayPassed => DateTime.Today > DueDateTime;

        [Ignore, JsonIgnore]
        public string IconByDueDate => IsOverdue ? "attention_icon.png" : "tick_icon.png";
    }
}
