// Stand-in for System.Windows.Automation.AutomationIdentifier and its kinds (AutomationEvent,
// AutomationPattern, AutomationProperty) from the framework's UIAutomationTypes: an identifier is
// an object holding its UI Automation id and its programmatic name.
using System;

namespace System.Windows.Automation
{
    /// <summary>An identifier of UI Automation: its numeric id and its programmatic name.</summary>
    public class AutomationIdentifier : IComparable
    {
        private readonly int id;
        private readonly string programmaticName;

        internal AutomationIdentifier(int id, string programmaticName)
        {
            this.id = id;
            this.programmaticName = programmaticName;
        }

        /// <summary>The numeric id of the identifier.</summary>
        public int Id
        {
            get { return this.id; }
        }

        /// <summary>The name of the identifier, e.g. "AutomationElementIdentifiers.NameProperty".</summary>
        public string ProgrammaticName
        {
            get { return this.programmaticName; }
        }

        /// <summary>Orders identifiers by their id.</summary>
        public int CompareTo(object obj)
        {
            return this.id - ((AutomationIdentifier)obj).id;
        }

        /// <summary>Identifiers of one kind are equal when their ids are.</summary>
        public override bool Equals(object obj)
        {
            AutomationIdentifier other = obj as AutomationIdentifier;
            return other != null && other.GetType() == this.GetType() && other.id == this.id;
        }

        /// <summary>The hash of the id.</summary>
        public override int GetHashCode()
        {
            return this.id;
        }
    }

    /// <summary>Identifies a UI Automation event.</summary>
    public class AutomationEvent : AutomationIdentifier
    {
        internal AutomationEvent(int id, string programmaticName) : base(id, programmaticName)
        {
        }
    }

    /// <summary>Identifies a UI Automation control pattern.</summary>
    public class AutomationPattern : AutomationIdentifier
    {
        internal AutomationPattern(int id, string programmaticName) : base(id, programmaticName)
        {
        }
    }

    /// <summary>Identifies a UI Automation property.</summary>
    public class AutomationProperty : AutomationIdentifier
    {
        internal AutomationProperty(int id, string programmaticName) : base(id, programmaticName)
        {
        }
    }
}
