// Stand-in for System.Windows.Automation.AutomationEventArgs and AutomationPropertyChangedEventArgs
// from the framework's UIAutomationTypes: the arguments a provider hands with an event it raises.
// Only a UI Automation client reads them, and there is none here, so they are only built.
using System;

namespace System.Windows.Automation
{
    /// <summary>The arguments of a UI Automation event.</summary>
    public class AutomationEventArgs : EventArgs
    {
        /// <summary>Arguments for the given event.</summary>
        public AutomationEventArgs(AutomationEvent eventId)
        {
        }
    }

    /// <summary>The arguments of a property-changed event: the property, its old and its new value.</summary>
    public class AutomationPropertyChangedEventArgs : AutomationEventArgs
    {
        /// <summary>Arguments telling that the property went from oldValue to newValue.</summary>
        public AutomationPropertyChangedEventArgs(AutomationProperty property, object oldValue, object newValue)
            : base(AutomationElementIdentifiers.AutomationPropertyChangedEvent)
        {
        }
    }
}
