using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Zenmelio.Abstractions;
using Zenmelio.Localization;
using Zenmelio.Models;
using Zenmelio.ViewModels.Controls;

namespace Zenmelio.Booking
{
    /// <summary>
    /// The booking rule of a service with NumSubServices sub-services: one session for a plain
    /// service; for more, up to that many sessions, each of another sub-service and an hour apart
    /// from the others (a serial pair). Events that can't join the selection are deemphasized and a
    /// pick of one is undone.
    /// </summary>
    public class ServiceBookingRuleEnforcer : AbstractBookingRuleEnforcer
    {
        /// <summary>
        /// A session lasts an hour, so consecutive sessions start an hour apart.
        /// </summary>
        const long SessionLength = 3600;

        readonly int numSubServices;

        public ServiceBookingRuleEnforcer(int numSubServices)
        {
            this.numSubServices = Math.Max(1, numSubServices);
        }

        public override string RuleInfo =>
            numSubServices == 1 ? Strings.SESSION_NUM_BOOKING_RULE._ : Strings.SERIAL_PAIR_BOOKING_RULE._;

        public override bool RulesAreAbidedBy
        {
            get
            {
                var selectedCount = eventViewModels?.Count(cell => cell.IsSelected) ?? 0;
                return selectedCount >= 1 && selectedCount <= numSubServices;
            }
        }

        public override void Apply()
        {
            if (eventViewModels == null)
                return;

            var selected = eventViewModels.Where(cell => cell.IsSelected).Select(cell => cell.Event).ToList();

            foreach (var cell in eventViewModels)
            {
                cell.IsDeemphasized = !cell.IsSelected && !CanJoin(cell.Event, selected);
            }
        }

        protected override void EventViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(BookingEventCellViewModel.IsSelected))
                return;

            var cell = (BookingEventCellViewModel)sender;
            if (cell.IsSelected && cell.IsDeemphasized)
            {
                // Undoing the pick raises this handler again, which applies the rule.
                cell.IsSelected = false;
                return;
            }

            Apply();
            OnPropertyChanged(nameof(RulesAreAbidedBy));
        }

        bool CanJoin(GymEvent gymEvent, List<GymEvent> selected) =>
            selected.Count < numSubServices &&
            selected.All(other => other.ServiceId != gymEvent.ServiceId && Math.Abs(other.StartDate - gymEvent.StartDate) == SessionLength);
    }
}
