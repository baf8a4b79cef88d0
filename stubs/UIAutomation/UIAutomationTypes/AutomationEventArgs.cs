// Stand-in for System.Windows.Automation.AutomationEventArgs and AutomationPropertyChangedEventArgs
// from the framework's UIAutomationTypes: the arguments a provider hands with an event it raises.
using System;

namespace System.Windows.Automation
{
    /// <summary>The arguments of a UI Automation event.</summary>
    public class AutomationEventArgs : EventArgs
    {
        private readonly AutomationEvent eventId;

        /// <summary>Arguments for the given event.</summary>
        public AutomationEventArgs(AutomationEvent eventId)
        {
            this.eventId = eventId;
        }

        /// <summary>The event these arguments go with.</summary>
        public AutomationEvent EventId
        {
            get { return this.eventId; }
        }
    }

    /// <summary>The arguments of a property-changed event: the property, its old and its new value.</summary>
    public class AutomationPropertyChangedEventArgs : AutomationEventArgs
    {
        private readonly AutomationProperty property;
        private readonly object oldValue;
        private readonly object newValue;

        /// <summary>Arguments telling that the property went from oldValue to newValue.</summary>
        public AutomationPropertyChangedEventArgs(AutomationProperty property, object oldValue, object newValue)
            : base(AutomationElementIdentifiers.AutomationPropertyChangedEvent)
        {
            this.property = property;
            this.oldValue = oldValue;
            this.newValue = newValue;
        }

        /// <summary>The property that changed.</summary>
        public AutomationProperty Property
        {
            get { return this.property; }
        }

        /// <summary>The value before the change.</summary>
        public object OldValue
        {
            get { return this.oldValue; }
        }

        /// <summary>The value after the change.</summary>
        public object NewValue
        {
            get { return this.newValue; }
        }
    }
}
