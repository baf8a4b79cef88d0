// Stand-in for System.Windows.Automation.AutomationElementIdentifiers from the framework's
// UIAutomationTypes: the element properties and events that parts 007-029 name, each with its
// UI Automation id (all distinct: 007 maps ids back to these field names).
using System;

namespace System.Windows.Automation
{
    /// <summary>The identifiers of the properties and events of every UI Automation element.</summary>
    public static class AutomationElementIdentifiers
    {
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty RuntimeIdProperty = new AutomationProperty(30000, "AutomationElementIdentifiers.RuntimeIdProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty BoundingRectangleProperty = new AutomationProperty(30001, "AutomationElementIdentifiers.BoundingRectangleProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty ProcessIdProperty = new AutomationProperty(30002, "AutomationElementIdentifiers.ProcessIdProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty ControlTypeProperty = new AutomationProperty(30003, "AutomationElementIdentifiers.ControlTypeProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty LocalizedControlTypeProperty = new AutomationProperty(30004, "AutomationElementIdentifiers.LocalizedControlTypeProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty NameProperty = new AutomationProperty(30005, "AutomationElementIdentifiers.NameProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty AcceleratorKeyProperty = new AutomationProperty(30006, "AutomationElementIdentifiers.AcceleratorKeyProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty AccessKeyProperty = new AutomationProperty(30007, "AutomationElementIdentifiers.AccessKeyProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty HasKeyboardFocusProperty = new AutomationProperty(30008, "AutomationElementIdentifiers.HasKeyboardFocusProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsKeyboardFocusableProperty = new AutomationProperty(30009, "AutomationElementIdentifiers.IsKeyboardFocusableProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsEnabledProperty = new AutomationProperty(30010, "AutomationElementIdentifiers.IsEnabledProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty AutomationIdProperty = new AutomationProperty(30011, "AutomationElementIdentifiers.AutomationIdProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty ClassNameProperty = new AutomationProperty(30012, "AutomationElementIdentifiers.ClassNameProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty HelpTextProperty = new AutomationProperty(30013, "AutomationElementIdentifiers.HelpTextProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty ClickablePointProperty = new AutomationProperty(30014, "AutomationElementIdentifiers.ClickablePointProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty CultureProperty = new AutomationProperty(30015, "AutomationElementIdentifiers.CultureProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsControlElementProperty = new AutomationProperty(30016, "AutomationElementIdentifiers.IsControlElementProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsContentElementProperty = new AutomationProperty(30017, "AutomationElementIdentifiers.IsContentElementProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty LabeledByProperty = new AutomationProperty(30018, "AutomationElementIdentifiers.LabeledByProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsPasswordProperty = new AutomationProperty(30019, "AutomationElementIdentifiers.IsPasswordProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty NativeWindowHandleProperty = new AutomationProperty(30020, "AutomationElementIdentifiers.NativeWindowHandleProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty ItemTypeProperty = new AutomationProperty(30021, "AutomationElementIdentifiers.ItemTypeProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsOffscreenProperty = new AutomationProperty(30022, "AutomationElementIdentifiers.IsOffscreenProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty OrientationProperty = new AutomationProperty(30023, "AutomationElementIdentifiers.OrientationProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty FrameworkIdProperty = new AutomationProperty(30024, "AutomationElementIdentifiers.FrameworkIdProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsRequiredForFormProperty = new AutomationProperty(30025, "AutomationElementIdentifiers.IsRequiredForFormProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty ItemStatusProperty = new AutomationProperty(30026, "AutomationElementIdentifiers.ItemStatusProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsDockPatternAvailableProperty = new AutomationProperty(30027, "AutomationElementIdentifiers.IsDockPatternAvailableProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsExpandCollapsePatternAvailableProperty = new AutomationProperty(30028, "AutomationElementIdentifiers.IsExpandCollapsePatternAvailableProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsGridItemPatternAvailableProperty = new AutomationProperty(30029, "AutomationElementIdentifiers.IsGridItemPatternAvailableProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsGridPatternAvailableProperty = new AutomationProperty(30030, "AutomationElementIdentifiers.IsGridPatternAvailableProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsInvokePatternAvailableProperty = new AutomationProperty(30031, "AutomationElementIdentifiers.IsInvokePatternAvailableProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsMultipleViewPatternAvailableProperty = new AutomationProperty(30032, "AutomationElementIdentifiers.IsMultipleViewPatternAvailableProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsRangeValuePatternAvailableProperty = new AutomationProperty(30033, "AutomationElementIdentifiers.IsRangeValuePatternAvailableProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsScrollPatternAvailableProperty = new AutomationProperty(30034, "AutomationElementIdentifiers.IsScrollPatternAvailableProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsScrollItemPatternAvailableProperty = new AutomationProperty(30035, "AutomationElementIdentifiers.IsScrollItemPatternAvailableProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsSelectionItemPatternAvailableProperty = new AutomationProperty(30036, "AutomationElementIdentifiers.IsSelectionItemPatternAvailableProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsSelectionPatternAvailableProperty = new AutomationProperty(30037, "AutomationElementIdentifiers.IsSelectionPatternAvailableProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsTablePatternAvailableProperty = new AutomationProperty(30038, "AutomationElementIdentifiers.IsTablePatternAvailableProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsTableItemPatternAvailableProperty = new AutomationProperty(30039, "AutomationElementIdentifiers.IsTableItemPatternAvailableProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsTextPatternAvailableProperty = new AutomationProperty(30040, "AutomationElementIdentifiers.IsTextPatternAvailableProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsTogglePatternAvailableProperty = new AutomationProperty(30041, "AutomationElementIdentifiers.IsTogglePatternAvailableProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsTransformPatternAvailableProperty = new AutomationProperty(30042, "AutomationElementIdentifiers.IsTransformPatternAvailableProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsValuePatternAvailableProperty = new AutomationProperty(30043, "AutomationElementIdentifiers.IsValuePatternAvailableProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsWindowPatternAvailableProperty = new AutomationProperty(30044, "AutomationElementIdentifiers.IsWindowPatternAvailableProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsItemContainerPatternAvailableProperty = new AutomationProperty(30108, "AutomationElementIdentifiers.IsItemContainerPatternAvailableProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsVirtualizedItemPatternAvailableProperty = new AutomationProperty(30109, "AutomationElementIdentifiers.IsVirtualizedItemPatternAvailableProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsSynchronizedInputPatternAvailableProperty = new AutomationProperty(30110, "AutomationElementIdentifiers.IsSynchronizedInputPatternAvailableProperty");
        /// <summary>Identifies the event.</summary>
        public static readonly AutomationEvent ToolTipOpenedEvent = new AutomationEvent(20000, "AutomationElementIdentifiers.ToolTipOpenedEvent");
        /// <summary>Identifies the event.</summary>
        public static readonly AutomationEvent ToolTipClosedEvent = new AutomationEvent(20001, "AutomationElementIdentifiers.ToolTipClosedEvent");
        /// <summary>Identifies the event.</summary>
        public static readonly AutomationEvent StructureChangedEvent = new AutomationEvent(20002, "AutomationElementIdentifiers.StructureChangedEvent");
        /// <summary>Identifies the event.</summary>
        public static readonly AutomationEvent MenuOpenedEvent = new AutomationEvent(20003, "AutomationElementIdentifiers.MenuOpenedEvent");
        /// <summary>Identifies the event.</summary>
        public static readonly AutomationEvent AutomationPropertyChangedEvent = new AutomationEvent(20004, "AutomationElementIdentifiers.AutomationPropertyChangedEvent");
        /// <summary>Identifies the event.</summary>
        public static readonly AutomationEvent AutomationFocusChangedEvent = new AutomationEvent(20005, "AutomationElementIdentifiers.AutomationFocusChangedEvent");
        /// <summary>Identifies the event.</summary>
        public static readonly AutomationEvent AsyncContentLoadedEvent = new AutomationEvent(20006, "AutomationElementIdentifiers.AsyncContentLoadedEvent");
        /// <summary>Identifies the event.</summary>
        public static readonly AutomationEvent MenuClosedEvent = new AutomationEvent(20007, "AutomationElementIdentifiers.MenuClosedEvent");
        /// <summary>Identifies the event.</summary>
        public static readonly AutomationEvent LayoutInvalidatedEvent = new AutomationEvent(20008, "AutomationElementIdentifiers.LayoutInvalidatedEvent");
    }
}
