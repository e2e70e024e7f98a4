/*
 * Supplies fixed sample values for a page to bind to: one subscription with eight scheduled
 * payments, plus label and prompt strings. Nothing is loaded or computed beyond building these
 * objects.
 */
using System;

using Zenmelio.Localization;
using Zenmelio.Models;

using Plugin.Calendars.Abstractions;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Zenmelio.Views.Pages
{
    public class VM
    {
        /// <summary>
        /// Expression-bodied, so each read builds a new Subscription, and changes made to a
        /// returned instance are lost on the next read. Amounts are strings. Payment 1 is fully
        /// paid, payments 2 and 3 are paid 110.13 of 120.13, and payments 4 to 8 leave PaidAmount
        /// unset, with the last three sharing one DueDate.
        /// </summary>
        public Subscription Subscription => new Subscription
        {
            EndDate = 1539972785,
            Name = "Μηνιαια συνδρομη gold full extra shit",
            TotalCost = "813.25",
            AttendedSessions = 5,
            TotalSessions = 10,
            IsOpen = true,
            Type = SubscriptionType.BySessions,
            Payments = new System.Collections.Generic.List<Payment>
            {
                new Payment
                {
                    DueDate = 1530882785,
                    Order = 1,
                    PaidAmount = "120.13",
                    TotalAmount = "120.13"
                },
                new Payment
                {
                    DueDate = 1531892785,
                    Order = 2,
                    PaidAmount = "110.13",
                    TotalAmount = "120.13"
                },
                new Payment
                {
                    DueDate = 1542892785,
                    Order = 3,
                    PaidAmount = "110.13",
                    TotalAmount = "120.13"
                },
                new Payment
                {
                    DueDate = 1557892785,
                    Order = 4,
                    TotalAmount = "120.13"
                },
                new Payment
                {
                    DueDate = 1567892785,
                    Order = 5,
                    TotalAmount = "120.13"
                },
                new Payment
                {
                    DueDate = 1577892785,
                    Order = 6,
                    TotalAmount = "20.13"
                },
                new Payment
                {
                    DueDate = 1577892785,
                    Order = 7,
                    TotalAmount = "20.13"
                },
                new Payment
                {
                    DueDate = 1577892785,
                    Order = 8,
                    TotalAmount = "20.13"
                }
            }
        };
        /// <summary>
        /// Settable, unlike the two labels below, so a bound page can replace the prompt text.
        /// </summary>
        public string PromptString { get; set; } = "Please enter your new password";
        /// <summary>
        /// Get-only with initializers, so both labels are read from Strings once, when the VM is
        /// created. Each ends with the platform newline, so any appended text starts on a new line.
        /// </summary>
        public string TotalAmountString { get; } = $"{Strings.TOTAL_AMOUNT.Upper}{Environment.NewLine}";
        public string RemainingAmountString { get; } = $"{Strings.REMAINING_AMOUNT.Upper}{Environment.NewLine}";
        public string VerifyPasswordString { get; set; } = "Verify Password";
        public string EnterPasswordString { get; set; } = "Enter Password";
    }
}
