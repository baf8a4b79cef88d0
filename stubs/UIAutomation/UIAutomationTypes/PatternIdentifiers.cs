// Stand-in for the control pattern identifier classes of the framework's UIAutomationTypes
// (InvokePatternIdentifiers and the rest): each pattern, and the pattern properties and events
// that parts 007-029 name, with their UI Automation ids.
using System;

namespace System.Windows.Automation
{
    /// <summary>The identifiers of the Invoke pattern.</summary>
    public static class InvokePatternIdentifiers
    {
        /// <summary>Identifies the pattern.</summary>
        public static readonly AutomationPattern Pattern = new AutomationPattern(10000, "InvokePatternIdentifiers.Pattern");
        /// <summary>Identifies the event.</summary>
        public static readonly AutomationEvent InvokedEvent = new AutomationEvent(20009, "InvokePatternIdentifiers.InvokedEvent");
    }

    /// <summary>The identifiers of the Selection pattern.</summary>
    public static class SelectionPatternIdentifiers
    {
        /// <summary>Identifies the pattern.</summary>
        public static readonly AutomationPattern Pattern = new AutomationPattern(10001, "SelectionPatternIdentifiers.Pattern");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty SelectionProperty = new AutomationProperty(30059, "SelectionPatternIdentifiers.SelectionProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty CanSelectMultipleProperty = new AutomationProperty(30060, "SelectionPatternIdentifiers.CanSelectMultipleProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsSelectionRequiredProperty = new AutomationProperty(30061, "SelectionPatternIdentifiers.IsSelectionRequiredProperty");
        /// <summary>Identifies the event.</summary>
        public static readonly AutomationEvent InvalidatedEvent = new AutomationEvent(20013, "SelectionPatternIdentifiers.InvalidatedEvent");
    }

    /// <summary>The identifiers of the Value pattern.</summary>
    public static class ValuePatternIdentifiers
    {
        /// <summary>Identifies the pattern.</summary>
        public static readonly AutomationPattern Pattern = new AutomationPattern(10002, "ValuePatternIdentifiers.Pattern");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty ValueProperty = new AutomationProperty(30045, "ValuePatternIdentifiers.ValueProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsReadOnlyProperty = new AutomationProperty(30046, "ValuePatternIdentifiers.IsReadOnlyProperty");
    }

    /// <summary>The identifiers of the RangeValue pattern.</summary>
    public static class RangeValuePatternIdentifiers
    {
        /// <summary>Identifies the pattern.</summary>
        public static readonly AutomationPattern Pattern = new AutomationPattern(10003, "RangeValuePatternIdentifiers.Pattern");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty ValueProperty = new AutomationProperty(30047, "RangeValuePatternIdentifiers.ValueProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsReadOnlyProperty = new AutomationProperty(30048, "RangeValuePatternIdentifiers.IsReadOnlyProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty MinimumProperty = new AutomationProperty(30049, "RangeValuePatternIdentifiers.MinimumProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty MaximumProperty = new AutomationProperty(30050, "RangeValuePatternIdentifiers.MaximumProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty LargeChangeProperty = new AutomationProperty(30051, "RangeValuePatternIdentifiers.LargeChangeProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty SmallChangeProperty = new AutomationProperty(30052, "RangeValuePatternIdentifiers.SmallChangeProperty");
    }

    /// <summary>The identifiers of the Scroll pattern.</summary>
    public static class ScrollPatternIdentifiers
    {
        /// <summary>Identifies the pattern.</summary>
        public static readonly AutomationPattern Pattern = new AutomationPattern(10004, "ScrollPatternIdentifiers.Pattern");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty HorizontalScrollPercentProperty = new AutomationProperty(30053, "ScrollPatternIdentifiers.HorizontalScrollPercentProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty HorizontalViewSizeProperty = new AutomationProperty(30054, "ScrollPatternIdentifiers.HorizontalViewSizeProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty VerticalScrollPercentProperty = new AutomationProperty(30055, "ScrollPatternIdentifiers.VerticalScrollPercentProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty VerticalViewSizeProperty = new AutomationProperty(30056, "ScrollPatternIdentifiers.VerticalViewSizeProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty HorizontallyScrollableProperty = new AutomationProperty(30057, "ScrollPatternIdentifiers.HorizontallyScrollableProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty VerticallyScrollableProperty = new AutomationProperty(30058, "ScrollPatternIdentifiers.VerticallyScrollableProperty");
    }

    /// <summary>The identifiers of the ExpandCollapse pattern.</summary>
    public static class ExpandCollapsePatternIdentifiers
    {
        /// <summary>Identifies the pattern.</summary>
        public static readonly AutomationPattern Pattern = new AutomationPattern(10005, "ExpandCollapsePatternIdentifiers.Pattern");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty ExpandCollapseStateProperty = new AutomationProperty(30070, "ExpandCollapsePatternIdentifiers.ExpandCollapseStateProperty");
    }

    /// <summary>The identifiers of the Grid pattern.</summary>
    public static class GridPatternIdentifiers
    {
        /// <summary>Identifies the pattern.</summary>
        public static readonly AutomationPattern Pattern = new AutomationPattern(10006, "GridPatternIdentifiers.Pattern");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty RowCountProperty = new AutomationProperty(30062, "GridPatternIdentifiers.RowCountProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty ColumnCountProperty = new AutomationProperty(30063, "GridPatternIdentifiers.ColumnCountProperty");
    }

    /// <summary>The identifiers of the GridItem pattern.</summary>
    public static class GridItemPatternIdentifiers
    {
        /// <summary>Identifies the pattern.</summary>
        public static readonly AutomationPattern Pattern = new AutomationPattern(10007, "GridItemPatternIdentifiers.Pattern");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty RowProperty = new AutomationProperty(30064, "GridItemPatternIdentifiers.RowProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty ColumnProperty = new AutomationProperty(30065, "GridItemPatternIdentifiers.ColumnProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty RowSpanProperty = new AutomationProperty(30066, "GridItemPatternIdentifiers.RowSpanProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty ColumnSpanProperty = new AutomationProperty(30067, "GridItemPatternIdentifiers.ColumnSpanProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty ContainingGridProperty = new AutomationProperty(30068, "GridItemPatternIdentifiers.ContainingGridProperty");
    }

    /// <summary>The identifiers of the MultipleView pattern.</summary>
    public static class MultipleViewPatternIdentifiers
    {
        /// <summary>Identifies the pattern.</summary>
        public static readonly AutomationPattern Pattern = new AutomationPattern(10008, "MultipleViewPatternIdentifiers.Pattern");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty CurrentViewProperty = new AutomationProperty(30071, "MultipleViewPatternIdentifiers.CurrentViewProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty SupportedViewsProperty = new AutomationProperty(30072, "MultipleViewPatternIdentifiers.SupportedViewsProperty");
    }

    /// <summary>The identifiers of the Window pattern.</summary>
    public static class WindowPatternIdentifiers
    {
        /// <summary>Identifies the pattern.</summary>
        public static readonly AutomationPattern Pattern = new AutomationPattern(10009, "WindowPatternIdentifiers.Pattern");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty CanMaximizeProperty = new AutomationProperty(30073, "WindowPatternIdentifiers.CanMaximizeProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty CanMinimizeProperty = new AutomationProperty(30074, "WindowPatternIdentifiers.CanMinimizeProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty WindowVisualStateProperty = new AutomationProperty(30075, "WindowPatternIdentifiers.WindowVisualStateProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty WindowInteractionStateProperty = new AutomationProperty(30076, "WindowPatternIdentifiers.WindowInteractionStateProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsModalProperty = new AutomationProperty(30077, "WindowPatternIdentifiers.IsModalProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsTopmostProperty = new AutomationProperty(30078, "WindowPatternIdentifiers.IsTopmostProperty");
        /// <summary>Identifies the event.</summary>
        public static readonly AutomationEvent WindowOpenedEvent = new AutomationEvent(20016, "WindowPatternIdentifiers.WindowOpenedEvent");
        /// <summary>Identifies the event.</summary>
        public static readonly AutomationEvent WindowClosedEvent = new AutomationEvent(20017, "WindowPatternIdentifiers.WindowClosedEvent");
    }

    /// <summary>The identifiers of the SelectionItem pattern.</summary>
    public static class SelectionItemPatternIdentifiers
    {
        /// <summary>Identifies the pattern.</summary>
        public static readonly AutomationPattern Pattern = new AutomationPattern(10010, "SelectionItemPatternIdentifiers.Pattern");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty IsSelectedProperty = new AutomationProperty(30079, "SelectionItemPatternIdentifiers.IsSelectedProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty SelectionContainerProperty = new AutomationProperty(30080, "SelectionItemPatternIdentifiers.SelectionContainerProperty");
        /// <summary>Identifies the event.</summary>
        public static readonly AutomationEvent ElementAddedToSelectionEvent = new AutomationEvent(20010, "SelectionItemPatternIdentifiers.ElementAddedToSelectionEvent");
        /// <summary>Identifies the event.</summary>
        public static readonly AutomationEvent ElementRemovedFromSelectionEvent = new AutomationEvent(20011, "SelectionItemPatternIdentifiers.ElementRemovedFromSelectionEvent");
        /// <summary>Identifies the event.</summary>
        public static readonly AutomationEvent ElementSelectedEvent = new AutomationEvent(20012, "SelectionItemPatternIdentifiers.ElementSelectedEvent");
    }

    /// <summary>The identifiers of the Dock pattern.</summary>
    public static class DockPatternIdentifiers
    {
        /// <summary>Identifies the pattern.</summary>
        public static readonly AutomationPattern Pattern = new AutomationPattern(10011, "DockPatternIdentifiers.Pattern");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty DockPositionProperty = new AutomationProperty(30069, "DockPatternIdentifiers.DockPositionProperty");
    }

    /// <summary>The identifiers of the Table pattern.</summary>
    public static class TablePatternIdentifiers
    {
        /// <summary>Identifies the pattern.</summary>
        public static readonly AutomationPattern Pattern = new AutomationPattern(10012, "TablePatternIdentifiers.Pattern");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty RowHeadersProperty = new AutomationProperty(30081, "TablePatternIdentifiers.RowHeadersProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty ColumnHeadersProperty = new AutomationProperty(30082, "TablePatternIdentifiers.ColumnHeadersProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty RowOrColumnMajorProperty = new AutomationProperty(30083, "TablePatternIdentifiers.RowOrColumnMajorProperty");
    }

    /// <summary>The identifiers of the TableItem pattern.</summary>
    public static class TableItemPatternIdentifiers
    {
        /// <summary>Identifies the pattern.</summary>
        public static readonly AutomationPattern Pattern = new AutomationPattern(10013, "TableItemPatternIdentifiers.Pattern");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty RowHeaderItemsProperty = new AutomationProperty(30084, "TableItemPatternIdentifiers.RowHeaderItemsProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty ColumnHeaderItemsProperty = new AutomationProperty(30085, "TableItemPatternIdentifiers.ColumnHeaderItemsProperty");
    }

    /// <summary>The identifiers of the Text pattern.</summary>
    public static class TextPatternIdentifiers
    {
        /// <summary>Identifies the pattern.</summary>
        public static readonly AutomationPattern Pattern = new AutomationPattern(10014, "TextPatternIdentifiers.Pattern");
        /// <summary>Identifies the event.</summary>
        public static readonly AutomationEvent TextSelectionChangedEvent = new AutomationEvent(20014, "TextPatternIdentifiers.TextSelectionChangedEvent");
        /// <summary>Identifies the event.</summary>
        public static readonly AutomationEvent TextChangedEvent = new AutomationEvent(20015, "TextPatternIdentifiers.TextChangedEvent");
    }

    /// <summary>The identifiers of the Toggle pattern.</summary>
    public static class TogglePatternIdentifiers
    {
        /// <summary>Identifies the pattern.</summary>
        public static readonly AutomationPattern Pattern = new AutomationPattern(10015, "TogglePatternIdentifiers.Pattern");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty ToggleStateProperty = new AutomationProperty(30086, "TogglePatternIdentifiers.ToggleStateProperty");
    }

    /// <summary>The identifiers of the Transform pattern.</summary>
    public static class TransformPatternIdentifiers
    {
        /// <summary>Identifies the pattern.</summary>
        public static readonly AutomationPattern Pattern = new AutomationPattern(10016, "TransformPatternIdentifiers.Pattern");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty CanMoveProperty = new AutomationProperty(30087, "TransformPatternIdentifiers.CanMoveProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty CanResizeProperty = new AutomationProperty(30088, "TransformPatternIdentifiers.CanResizeProperty");
        /// <summary>Identifies the property.</summary>
        public static readonly AutomationProperty CanRotateProperty = new AutomationProperty(30089, "TransformPatternIdentifiers.CanRotateProperty");
    }

    /// <summary>The identifiers of the ScrollItem pattern.</summary>
    public static class ScrollItemPatternIdentifiers
    {
        /// <summary>Identifies the pattern.</summary>
        public static readonly AutomationPattern Pattern = new AutomationPattern(10017, "ScrollItemPatternIdentifiers.Pattern");
    }

    /// <summary>The identifiers of the ItemContainer pattern.</summary>
    public static class ItemContainerPatternIdentifiers
    {
        /// <summary>Identifies the pattern.</summary>
        public static readonly AutomationPattern Pattern = new AutomationPattern(10019, "ItemContainerPatternIdentifiers.Pattern");
    }

    /// <summary>The identifiers of the VirtualizedItem pattern.</summary>
    public static class VirtualizedItemPatternIdentifiers
    {
        /// <summary>Identifies the pattern.</summary>
        public static readonly AutomationPattern Pattern = new AutomationPattern(10020, "VirtualizedItemPatternIdentifiers.Pattern");
    }

    /// <summary>The identifiers of the SynchronizedInput pattern.</summary>
    public static class SynchronizedInputPatternIdentifiers
    {
        /// <summary>Identifies the pattern.</summary>
        public static readonly AutomationPattern Pattern = new AutomationPattern(10021, "SynchronizedInputPatternIdentifiers.Pattern");
        /// <summary>Identifies the event.</summary>
        public static readonly AutomationEvent InputReachedTargetEvent = new AutomationEvent(20020, "SynchronizedInputPatternIdentifiers.InputReachedTargetEvent");
        /// <summary>Identifies the event.</summary>
        public static readonly AutomationEvent InputReachedOtherElementEvent = new AutomationEvent(20021, "SynchronizedInputPatternIdentifiers.InputReachedOtherElementEvent");
        /// <summary>Identifies the event.</summary>
        public static readonly AutomationEvent InputDiscardedEvent = new AutomationEvent(20022, "SynchronizedInputPatternIdentifiers.InputDiscardedEvent");
    }
}
