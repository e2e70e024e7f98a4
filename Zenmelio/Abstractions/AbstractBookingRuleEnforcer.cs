using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.ComponentModel;

using Zenmelio.ViewModels.Controls;

namespace Zenmelio.Abstractions
{
    /// <summary>
    /// Represents a booking rule enforcer blueprint.
    /// </summary>
    public abstract class AbstractBookingRuleEnforcer : IBookingRuleEnforcer, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets a message with information about the rule.
        /// </summary>
        public abstract string RuleInfo { get; }

        /// <summary>
        /// Gets a value indicating whether the rules are abided by or not.
        /// </summary>
        public abstract bool RulesAreAbidedBy { get; }

        /// <summary>
        /// Event that is raised when a property changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The regulated booking event view models.
        /// </summary>
        protected IList<BookingEventCellViewModel> eventViewModels;

        /// <summary>
        /// Applies the rule enforcer on the associated view.
        /// </summary>
        public abstract void Apply();

        /// <param name="eventViewModels">The regulated view models.</param>
        public void Regulate(IList<BookingEventCellViewModel> eventViewModels)
        {
            // Kept so Clear can later unsubscribe from these same view models. A null list throws
            // here, since Count is read below without a check.
            this.eventViewModels = eventViewModels;

            for (int i = 0; i < eventViewModels.Count; i++)
            {
                // Every change on any regulated view model goes to the derived handler, which
                // decides what the change means for the rule.
                eventViewModels[i].PropertyChanged += EventViewModelPropertyChanged;
            }

            // Raised once the new list is hooked up, so bound views re-read RulesAreAbidedBy even
            // before any view model changes.
            OnPropertyChanged(nameof(RulesAreAbidedBy));
        }

        /// <summary>
        /// The method that will handle any changes made to the view models.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        protected abstract void EventViewModelPropertyChanged(object sender, PropertyChangedEventArgs e);

        /// <summary>
        /// Call on property change.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The handler field is read once, so no call is made when nothing has subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Clear any subscriptions to the view models.
        /// </summary>
        public virtual void Clear()
        {
            // With no list held, the lifted comparison against null is false, so Clear before
            // Regulate, or twice in a row, does nothing.
            for (int i = 0; i < eventViewModels?.Count; i++)
            {
                eventViewModels[i].PropertyChanged -= EventViewModelPropertyChanged;
            }

            eventViewModels = null;
        }
    }
}
