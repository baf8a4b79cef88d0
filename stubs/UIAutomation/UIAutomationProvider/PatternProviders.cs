// Stand-in for the control pattern interfaces of the framework's UIAutomationProvider: whole where
// parts 007-029 implement them, and with only the members the suite calls where it just asks an
// element for one.
using System;
using System.Windows.Automation;

namespace System.Windows.Automation.Provider
{
    /// <summary>An element that can be docked.</summary>
    public interface IDockProvider
    {
        /// <summary>Where the element is docked.</summary>
        DockPosition DockPosition { get; }

        /// <summary>Docks the element.</summary>
        void SetDockPosition(DockPosition dockPosition);
    }

    /// <summary>An element that shows or hides its children.</summary>
    public interface IExpandCollapseProvider
    {
        /// <summary>Hides the children.</summary>
        void Collapse();

        /// <summary>Shows the children.</summary>
        void Expand();

        /// <summary>Whether the children show.</summary>
        ExpandCollapseState ExpandCollapseState { get; }
    }

    /// <summary>A cell or item of a grid.</summary>
    public interface IGridItemProvider
    {
        /// <summary>The row of the item.</summary>
        int Row { get; }

        /// <summary>The column of the item.</summary>
        int Column { get; }

        /// <summary>The number of rows the item spans.</summary>
        int RowSpan { get; }

        /// <summary>The number of columns the item spans.</summary>
        int ColumnSpan { get; }

        /// <summary>The grid that holds the item.</summary>
        IRawElementProviderSimple ContainingGrid { get; }
    }

    /// <summary>A grid of items.</summary>
    public interface IGridProvider
    {
        /// <summary>The number of rows.</summary>
        int RowCount { get; }

        /// <summary>The number of columns.</summary>
        int ColumnCount { get; }
    }

    /// <summary>An element that does one thing when invoked.</summary>
    public interface IInvokeProvider
    {
        /// <summary>Does the element's action.</summary>
        void Invoke();
    }

    /// <summary>A container whose items can be found by a property value.</summary>
    public interface IItemContainerProvider
    {
        /// <summary>The next item after startAfter whose property has the given value, or null.</summary>
        IRawElementProviderSimple FindItemByProperty(IRawElementProviderSimple startAfter, int propertyId, object value);
    }

    /// <summary>An element that shows its content in one of several views.</summary>
    public interface IMultipleViewProvider
    {
        /// <summary>The id of the current view.</summary>
        int CurrentView { get; }

        /// <summary>The ids of the views.</summary>
        int[] GetSupportedViews();
    }

    /// <summary>An element whose value lies in a range.</summary>
    public interface IRangeValueProvider
    {
        /// <summary>Sets the value.</summary>
        void SetValue(double value);

        /// <summary>The value.</summary>
        double Value { get; }

        /// <summary>Whether the value can't be set.</summary>
        bool IsReadOnly { get; }

        /// <summary>The largest value.</summary>
        double Maximum { get; }

        /// <summary>The smallest value.</summary>
        double Minimum { get; }

        /// <summary>The step of a large change.</summary>
        double LargeChange { get; }

        /// <summary>The step of a small change.</summary>
        double SmallChange { get; }
    }

    /// <summary>An item that can be scrolled into view.</summary>
    public interface IScrollItemProvider
    {
        /// <summary>Scrolls the item's container so the item shows.</summary>
        void ScrollIntoView();
    }

    /// <summary>An element that scrolls its content.</summary>
    public interface IScrollProvider
    {
        /// <summary>Scrolls by the given amounts.</summary>
        void Scroll(ScrollAmount horizontalAmount, ScrollAmount verticalAmount);

        /// <summary>Scrolls to the given percentages.</summary>
        void SetScrollPercent(double horizontalPercent, double verticalPercent);

        /// <summary>The horizontal position, in percent.</summary>
        double HorizontalScrollPercent { get; }

        /// <summary>The vertical position, in percent.</summary>
        double VerticalScrollPercent { get; }

        /// <summary>The share of the width that shows, in percent.</summary>
        double HorizontalViewSize { get; }

        /// <summary>The share of the height that shows, in percent.</summary>
        double VerticalViewSize { get; }

        /// <summary>Whether the content scrolls horizontally.</summary>
        bool HorizontallyScrollable { get; }

        /// <summary>Whether the content scrolls vertically.</summary>
        bool VerticallyScrollable { get; }
    }

    /// <summary>An item that can be selected.</summary>
    public interface ISelectionItemProvider
    {
        /// <summary>Selects this item alone.</summary>
        void Select();

        /// <summary>Adds this item to the selection.</summary>
        void AddToSelection();

        /// <summary>Takes this item out of the selection.</summary>
        void RemoveFromSelection();

        /// <summary>Whether the item is selected.</summary>
        bool IsSelected { get; }

        /// <summary>The container whose selection holds the item.</summary>
        IRawElementProviderSimple SelectionContainer { get; }
    }

    /// <summary>A container of selectable items.</summary>
    public interface ISelectionProvider
    {
        /// <summary>The selected items.</summary>
        IRawElementProviderSimple[] GetSelection();

        /// <summary>Whether more than one item can be selected.</summary>
        bool CanSelectMultiple { get; }

        /// <summary>Whether one item at least must be selected.</summary>
        bool IsSelectionRequired { get; }
    }

    /// <summary>An element that takes input only when it reaches it (asked for by type alone).</summary>
    public interface ISynchronizedInputProvider
    {
    }

    /// <summary>A cell of a table.</summary>
    public interface ITableItemProvider : IGridItemProvider
    {
        /// <summary>The headers of the item's row.</summary>
        IRawElementProviderSimple[] GetRowHeaderItems();

        /// <summary>The headers of the item's column.</summary>
        IRawElementProviderSimple[] GetColumnHeaderItems();
    }

    /// <summary>A table: a grid with headers.</summary>
    public interface ITableProvider : IGridProvider
    {
        /// <summary>The row headers.</summary>
        IRawElementProviderSimple[] GetRowHeaders();

        /// <summary>The column headers.</summary>
        IRawElementProviderSimple[] GetColumnHeaders();
    }

    /// <summary>An element that holds text (asked for by type alone).</summary>
    public interface ITextProvider
    {
    }

    /// <summary>An element that toggles between states.</summary>
    public interface IToggleProvider
    {
        /// <summary>Moves to the next state.</summary>
        void Toggle();

        /// <summary>The state.</summary>
        ToggleState ToggleState { get; }
    }

    /// <summary>An element that can be moved, resized or rotated.</summary>
    public interface ITransformProvider
    {
        /// <summary>Moves the element.</summary>
        void Move(double x, double y);

        /// <summary>Resizes the element.</summary>
        void Resize(double width, double height);

        /// <summary>Rotates the element.</summary>
        void Rotate(double degrees);

        /// <summary>Whether the element can be moved.</summary>
        bool CanMove { get; }

        /// <summary>Whether the element can be resized.</summary>
        bool CanResize { get; }

        /// <summary>Whether the element can be rotated.</summary>
        bool CanRotate { get; }
    }

    /// <summary>An element with a value given as text.</summary>
    public interface IValueProvider
    {
        /// <summary>Sets the value.</summary>
        void SetValue(string value);

        /// <summary>The value.</summary>
        string Value { get; }

        /// <summary>Whether the value can't be set.</summary>
        bool IsReadOnly { get; }
    }

    /// <summary>An item that is made real only when asked (asked for by type alone).</summary>
    public interface IVirtualizedItemProvider
    {
    }

    /// <summary>A window.</summary>
    public interface IWindowProvider
    {
        /// <summary>Whether the window can be maximized.</summary>
        bool Maximizable { get; }

        /// <summary>Whether the window can be minimized.</summary>
        bool Minimizable { get; }

        /// <summary>Whether the window is modal.</summary>
        bool IsModal { get; }

        /// <summary>The visual state of the window.</summary>
        WindowVisualState VisualState { get; }

        /// <summary>Whether the window takes input.</summary>
        WindowInteractionState InteractionState { get; }

        /// <summary>Whether the window stays on top.</summary>
        bool IsTopmost { get; }
    }
}
