using System;
using Zenmelio.ViewModels.Controls;
using System.Collections.Generic;
using System.ComponentModel;

namespace Zenmelio.Abstractions
{
    /// <summary>
    /// Raises property changes so the view can react when RulesAreAbidedBy or RuleInfo changes.
    /// </summary>
    public interface IBookingRuleEnforcer : INotifyPropertyChanged
    {
        //A description for the rule enforcer
        string RuleInfo { get; }

        //Flags wether the client is able to proceed with a booking or not
        bool RulesAreAbidedBy { get; }

        //The regulatory method
        //Receives the eventViewmodels that represent the available events
        //It should turn on/off their properties where neccessary 
        // so they don't appear as selectable
        //It should set the properties of the ruleEnforcer so to inform the client 
        // on wether he/she is able to proceed with the booking or not
        void Regulate(IList<BookingEventCellViewModel> eventViewModels);

        //Applies rules to the applicable business logic where neccessary
        void Apply();

        //Clears up any data that are not required anymore
        void Clear();
    }
}
