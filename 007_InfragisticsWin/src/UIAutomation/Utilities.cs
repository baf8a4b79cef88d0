/*
 * Translates this library's own automation id enums into the framework's UI Automation identifier
 * objects and provider interface types, and wraps the calls that raise automation events so
 * callers pass enum values instead of framework objects. Each raise method first checks
 * AutomationInteropProvider.ClientsAreListening, then resolves the enum through the matching
 * switch-based lookup, and drops the event silently when that lookup yields null. The shared
 * static state is small: a lazily built table from identifier Id to field name that
 * GetPropertyName reads, a runtime id counter, and a flag that lets VerifyAutomationCache run its
 * sweep only on the first call. Further helpers convert a System.Drawing Rectangle to a Rect and a
 * CheckState to a ToggleState, and reach from a UIElement or proxy to its fragment root, stub or
 * marshalling control.
 */
using System.Drawing;

namespace Infragistics.Win.UIAutomation
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Automation.Provider;
    using System.Windows.Forms;
    using Infragistics.Win.UIAutomation.Proxies;
    using Infragistics.Win.UIAutomation.Stubs;

	/// <summary>
	/// Class containing helper methods for building UI Automation support.
	/// </summary>
    public static class Utilities
    {
        #region Member Variables

        /// <summary>
        /// Lazily filled map from an AutomationIdentifier's numeric Id to the name of the public
        /// static field of AutomationElementIdentifiers that holds it. It stays null until the
        /// AutomationElementIdentifierIds getter first runs, and nothing here clears it afterwards.
        /// </summary>
        private static Dictionary<Int32, String> automationElementIdentifierIds;
        /// <summary>
        /// Last runtime id handed out by GenerateNextRuntimeId. It starts at 0, so the first id
        /// issued is 1.
        /// </summary>
        private static Int32 currentRuntimeIdCounter;

        // Used to determine whether the automation cache has already been
        // verified.
        private static Boolean automationCacheVerified;

        #endregion Member Variables

        #region AutomationElementIdentifierIds

        /// <summary>
        /// Builds the Id-to-name table on first access by reflecting over
        /// AutomationElementIdentifiers, then returns that same instance on every later access.
        /// Only that one class is scanned, so identifiers declared on pattern classes such as
        /// ValuePatternIdentifiers never appear in the table.
        /// </summary>
        private static Dictionary<Int32, String> AutomationElementIdentifierIds
        {
            get
            {
                // The null check makes the build lazy: reflection runs on the first read, not
                // during static initialization of Utilities.
                if (Utilities.automationElementIdentifierIds == null)
                {
                    Utilities.automationElementIdentifierIds = new Dictionary<Int32, String>();

                    // Public static fields only, which is where the framework keeps its
                    // element-level property and event identifier objects.
                    FieldInfo[] fieldInfos = typeof(AutomationElementIdentifiers)
                        .GetFields(BindingFlags.Static | BindingFlags.Public);

                    foreach (FieldInfo fieldInfo in fieldInfos)
                    {
                        // AutomationProperty and AutomationEvent both derive from
                        // AutomationIdentifier, so this test keeps property and event fields alike
                        // and skips fields of any other type.
                        if (typeof(AutomationIdentifier).IsAssignableFrom( fieldInfo.FieldType ))
                        {
                            // GetValue(null) works because the fields are static and need no
                            // instance.
                            AutomationIdentifier automationIdentifier = (AutomationIdentifier)fieldInfo.GetValue(null);

                            // Keyed by the numeric Id so that GetPropertyName can turn the raw int
                            // a UI Automation client passes back into a readable field name; for
                            // example, the Id of NameProperty yields "NameProperty".
                            // Dictionary.Add throws ArgumentException if two fields share an Id.
                            Utilities.automationElementIdentifierIds.Add(automationIdentifier.Id, fieldInfo.Name);
                        }
                    }
                }

                return Utilities.automationElementIdentifierIds;
            }
        }
        #endregion AutomationElementIdentifierIds

        #region GenerateNextRuntimeId

        /// <summary>
        /// Hands out integers in the range 1 to Int32.MaxValue by incrementing the shared counter.
        /// When the counter reaches Int32.MaxValue it is reset to 0 before the pre-increment, so
        /// the id after 2147483647 is 1 again. Zero and negative numbers are never returned, but
        /// ids do repeat after this wraparound.
        /// </summary>
        internal static Int32 GenerateNextRuntimeId()
        {
            // Resetting before the increment keeps ++ from moving past Int32.MaxValue, which would
            // wrap to Int32.MinValue in an unchecked context or throw OverflowException in a
            // checked one.
            if (Utilities.currentRuntimeIdCounter == Int32.MaxValue)
                Utilities.currentRuntimeIdCounter = 0;

            // Pre-increment returns the new value, so the counter always holds the last id given
            // out.
            return ++Utilities.currentRuntimeIdCounter;
        }

        #endregion GenerateNextRuntimeId

        #region GetAutomationEvent

        /// <summary>
        /// Resolves the library's event enum to the framework's AutomationEvent object, the form
        /// that AutomationInteropProvider.RaiseAutomationEvent needs. General element events come
        /// from AutomationElementIdentifiers, while pattern-specific events come from the matching
        /// pattern identifier class. RaiseUIAutomationEvent relies on a null result to skip values
        /// that are not mapped here.
        /// </summary>
        internal static AutomationEvent GetAutomationEvent(AutomationEventIds automationEventId)
        {
            switch (automationEventId)
            {
                // Each case returns a static readonly object owned by the framework, so every call
                // hands back the same instance for a given id.
                case AutomationEventIds.AsyncContentLoadedEventId:
                    return AutomationElementIdentifiers.AsyncContentLoadedEvent;
                case AutomationEventIds.AutomationFocusChangedEventId:
                    return AutomationElementIdentifiers.AutomationFocusChangedEvent;
                case AutomationEventIds.AutomationPropertyChangedEventId:
                    return AutomationElementIdentifiers.AutomationPropertyChangedEvent;
                // The enum name carries the pattern prefix because this event object lives on
                // InvokePatternIdentifiers rather than on AutomationElementIdentifiers.
                case AutomationEventIds.InvokePatternInvokedEventId:
                    return InvokePatternIdentifiers.InvokedEvent;
                case AutomationEventIds.LayoutInvalidatedEventId:
                    return AutomationElementIdentifiers.LayoutInvalidatedEvent;
                case AutomationEventIds.MenuClosedEventId:
                    return AutomationElementIdentifiers.MenuClosedEvent;
                case AutomationEventIds.MenuOpenedEventId:
                    return AutomationElementIdentifiers.MenuOpenedEvent;
                case AutomationEventIds.SelectionItemPatternElementAddedToSelectionEventId:
                    return SelectionItemPatternIdentifiers.ElementAddedToSelectionEvent;
                case AutomationEventIds.SelectionItemPatternElementRemovedFromSelectionEventId:
                    return SelectionItemPatternIdentifiers.ElementRemovedFromSelectionEvent;
                case AutomationEventIds.SelectionItemPatternElementSelectedEventId:
                    return SelectionItemPatternIdentifiers.ElementSelectedEvent;
                case AutomationEventIds.SelectionPatternInvalidatedEventId:
                    return SelectionPatternIdentifiers.InvalidatedEvent;
                case AutomationEventIds.StructureChangedEventId:
                    return AutomationElementIdentifiers.StructureChangedEvent;
                case AutomationEventIds.SynchronizedInputPatternInputDiscardedEventId:
                    return SynchronizedInputPatternIdentifiers.InputDiscardedEvent;
                case AutomationEventIds.SynchronizedInputPatternInputReachedOtherElementEventId:
                    return SynchronizedInputPatternIdentifiers.InputReachedOtherElementEvent;
                case AutomationEventIds.SynchronizedInputPatternInputReachedTargetEventId:
                    return SynchronizedInputPatternIdentifiers.InputReachedTargetEvent;
                case AutomationEventIds.TextPatternTextChangedEventId:
                    return TextPatternIdentifiers.TextChangedEvent;
                case AutomationEventIds.TextPatternTextSelectionChangedEventId:
                    return TextPatternIdentifiers.TextSelectionChangedEvent;
                case AutomationEventIds.ToolTipClosedEventId:
                    return AutomationElementIdentifiers.ToolTipClosedEvent;
                case AutomationEventIds.ToolTipOpenedEventId:
                    return AutomationElementIdentifiers.ToolTipOpenedEvent;
                case AutomationEventIds.WindowPatternWindowClosedEventId:
                    return WindowPatternIdentifiers.WindowClosedEvent;
                case AutomationEventIds.WindowPatternWindowOpenedEventId:
                    return WindowPatternIdentifiers.WindowOpenedEvent;
            }
 
            // Any value not listed above ends here, including an integer cast to the enum that
            // matches no member. Callers treat null as "no event".
            return null;
        }
        #endregion //GetAutomationEvent

        #region GetAutomationPattern

        /// <summary>
        /// Maps the library's pattern enum to the framework's AutomationPattern object. It lists
        /// the same 21 pattern ids, in the same order, as GetInterfaceType, so together the two
        /// pair each pattern object with its provider interface. Adding a case to one method
        /// without the other leaves that lookup returning null for the new pattern.
        /// </summary>
        internal static AutomationPattern GetAutomationPattern(AutomationPatternIds automationPatternId)
        {
            switch (automationPatternId)
            {
                case AutomationPatternIds.DockPatternId:
                    return DockPatternIdentifiers.Pattern;
                case AutomationPatternIds.ExpandCollapsePatternId:
                    return ExpandCollapsePatternIdentifiers.Pattern;
                case AutomationPatternIds.GridItemPatternId:
                    return GridItemPatternIdentifiers.Pattern;
                case AutomationPatternIds.GridPatternId:
                    return GridPatternIdentifiers.Pattern;
                case AutomationPatternIds.InvokePatternId:
                    return InvokePatternIdentifiers.Pattern;
                case AutomationPatternIds.ItemContainerPatternId:
                    return ItemContainerPatternIdentifiers.Pattern;
                case AutomationPatternIds.MultipleViewPatternId:
                    return MultipleViewPatternIdentifiers.Pattern;
                case AutomationPatternIds.RangeValuePatternId:
                    return RangeValuePatternIdentifiers.Pattern;
                case AutomationPatternIds.ScrollItemPatternId:
                    return ScrollItemPatternIdentifiers.Pattern;
                case AutomationPatternIds.ScrollPatternId:
                    return ScrollPatternIdentifiers.Pattern;
                case AutomationPatternIds.SelectionItemPatternId:
                    return SelectionItemPatternIdentifiers.Pattern;
                case AutomationPatternIds.SelectionPatternId:
                    return SelectionPatternIdentifiers.Pattern;
                case AutomationPatternIds.SynchronizedInputPatternId:
                    return SynchronizedInputPatternIdentifiers.Pattern;
                case AutomationPatternIds.TableItemPatternId:
                    return TableItemPatternIdentifiers.Pattern;
                case AutomationPatternIds.TablePatternId:
                    return TablePatternIdentifiers.Pattern;
                case AutomationPatternIds.TextPatternId:
                    return TextPatternIdentifiers.Pattern;
                case AutomationPatternIds.TogglePatternId:
                    return TogglePatternIdentifiers.Pattern;
                case AutomationPatternIds.TransformPatternId:
                    return TransformPatternIdentifiers.Pattern;
                case AutomationPatternIds.ValuePatternId:
                    return ValuePatternIdentifiers.Pattern;
                case AutomationPatternIds.VirtualizedItemPatternId:
                    return VirtualizedItemPatternIdentifiers.Pattern;
                case AutomationPatternIds.WindowPatternId:
                    return WindowPatternIdentifiers.Pattern;
            }
 
            // Unlisted values give null. VerifyAutomationCache discards this result, so a null
            // here raises nothing there.
            return null;
        }
        #endregion //GetAutomationPattern

        #region GetAutomationPropertyIdentifier

        /// <summary>
        /// Maps the library's property enum to the framework's AutomationProperty object.
        /// Element-wide properties come from AutomationElementIdentifiers and pattern properties
        /// from each pattern's identifier class. RaiseAutomationPropertyChangedEvent needs this
        /// object to build its event args and gives up when this method returns null.
        /// </summary>
        internal static AutomationProperty GetAutomationProperty(AutomationPropertyIds automationPropertyId)
        {
            switch (automationPropertyId)
            {
                // The cases follow the alphabetical order of the enum member names rather than
                // grouping by category; the order has no effect on the result.
                case AutomationPropertyIds.AcceleratorKeyPropertyId:
                    return AutomationElementIdentifiers.AcceleratorKeyProperty;
                case AutomationPropertyIds.AccessKeyPropertyId:
                    return AutomationElementIdentifiers.AccessKeyProperty;
                case AutomationPropertyIds.AutomationIdPropertyId:
                    return AutomationElementIdentifiers.AutomationIdProperty;
                case AutomationPropertyIds.BoundingRectanglePropertyId:
                    return AutomationElementIdentifiers.BoundingRectangleProperty;
                case AutomationPropertyIds.ClassNamePropertyId:
                    return AutomationElementIdentifiers.ClassNameProperty;
                case AutomationPropertyIds.ClickablePointPropertyId:
                    return AutomationElementIdentifiers.ClickablePointProperty;
                case AutomationPropertyIds.ControlTypePropertyId:
                    return AutomationElementIdentifiers.ControlTypeProperty;
                case AutomationPropertyIds.CulturePropertyId:
                    return AutomationElementIdentifiers.CultureProperty;
                // Members named with a pattern prefix resolve to that pattern's identifier class,
                // not to AutomationElementIdentifiers.
                case AutomationPropertyIds.DockPatternDockPositionPropertyId:
                    return DockPatternIdentifiers.DockPositionProperty;
                case AutomationPropertyIds.ExpandCollapsePatternExpandCollapseStatePropertyId:
                    return ExpandCollapsePatternIdentifiers.ExpandCollapseStateProperty;
                case AutomationPropertyIds.FrameworkIdPropertyId:
                    return AutomationElementIdentifiers.FrameworkIdProperty;
                case AutomationPropertyIds.GridItemPatternColumnPropertyId:
                    return GridItemPatternIdentifiers.ColumnProperty;
                case AutomationPropertyIds.GridItemPatternColumnSpanPropertyId:
                    return GridItemPatternIdentifiers.ColumnSpanProperty;
                case AutomationPropertyIds.GridItemPatternContainingGridPropertyId:
                    return GridItemPatternIdentifiers.ContainingGridProperty;
                case AutomationPropertyIds.GridItemPatternRowPropertyId:
                    return GridItemPatternIdentifiers.RowProperty;
                case AutomationPropertyIds.GridItemPatternRowSpanPropertyId:
                    return GridItemPatternIdentifiers.RowSpanProperty;
                case AutomationPropertyIds.GridPatternColumnCountPropertyId:
                    return GridPatternIdentifiers.ColumnCountProperty;
                case AutomationPropertyIds.GridPatternRowCountPropertyId:
                    return GridPatternIdentifiers.RowCountProperty;
                case AutomationPropertyIds.HasKeyboardFocusPropertyId:
                    return AutomationElementIdentifiers.HasKeyboardFocusProperty;
                case AutomationPropertyIds.HelpTextPropertyId:
                    return AutomationElementIdentifiers.HelpTextProperty;
                case AutomationPropertyIds.IsContentElementPropertyId:
                    return AutomationElementIdentifiers.IsContentElementProperty;
                case AutomationPropertyIds.IsControlElementPropertyId:
                    return AutomationElementIdentifiers.IsControlElementProperty;
                // The Is...PatternAvailable flags concern patterns but are element-level
                // properties, so they resolve on AutomationElementIdentifiers.
                case AutomationPropertyIds.IsDockPatternAvailablePropertyId:
                    return AutomationElementIdentifiers.IsDockPatternAvailableProperty;
                case AutomationPropertyIds.IsEnabledPropertyId:
                    return AutomationElementIdentifiers.IsEnabledProperty;
                case AutomationPropertyIds.IsExpandCollapsePatternAvailablePropertyId:
                    return AutomationElementIdentifiers.IsExpandCollapsePatternAvailableProperty;
                case AutomationPropertyIds.IsGridItemPatternAvailablePropertyId:
                    return AutomationElementIdentifiers.IsGridItemPatternAvailableProperty;
                case AutomationPropertyIds.IsGridPatternAvailablePropertyId:
                    return AutomationElementIdentifiers.IsGridPatternAvailableProperty;
                case AutomationPropertyIds.IsInvokePatternAvailablePropertyId:
                    return AutomationElementIdentifiers.IsInvokePatternAvailableProperty;
                case AutomationPropertyIds.IsItemContainerPatternAvailablePropertyId:
                    return AutomationElementIdentifiers.IsItemContainerPatternAvailableProperty;
                case AutomationPropertyIds.IsKeyboardFocusablePropertyId:
                    return AutomationElementIdentifiers.IsKeyboardFocusableProperty;
                case AutomationPropertyIds.IsMultipleViewPatternAvailablePropertyId:
                    return AutomationElementIdentifiers.IsMultipleViewPatternAvailableProperty;
                case AutomationPropertyIds.IsOffscreenPropertyId:
                    return AutomationElementIdentifiers.IsOffscreenProperty;
                case AutomationPropertyIds.IsPasswordPropertyId:
                    return AutomationElementIdentifiers.IsPasswordProperty;
                case AutomationPropertyIds.IsRangeValuePatternAvailablePropertyId:
                    return AutomationElementIdentifiers.IsRangeValuePatternAvailableProperty;
                case AutomationPropertyIds.IsRequiredForFormPropertyId:
                    return AutomationElementIdentifiers.IsRequiredForFormProperty;
                case AutomationPropertyIds.IsScrollItemPatternAvailablePropertyId:
                    return AutomationElementIdentifiers.IsScrollItemPatternAvailableProperty;
                case AutomationPropertyIds.IsScrollPatternAvailablePropertyId:
                    return AutomationElementIdentifiers.IsScrollPatternAvailableProperty;
                case AutomationPropertyIds.IsSelectionItemPatternAvailablePropertyId:
                    return AutomationElementIdentifiers.IsSelectionItemPatternAvailableProperty;
                case AutomationPropertyIds.IsSelectionPatternAvailablePropertyId:
                    return AutomationElementIdentifiers.IsSelectionPatternAvailableProperty;
                case AutomationPropertyIds.IsSynchronizedInputPatternAvailablePropertyId:
                    return AutomationElementIdentifiers.IsSynchronizedInputPatternAvailableProperty;
                case AutomationPropertyIds.IsTableItemPatternAvailablePropertyId:
                    return AutomationElementIdentifiers.IsTableItemPatternAvailableProperty;
                case AutomationPropertyIds.IsTablePatternAvailablePropertyId:
                    return AutomationElementIdentifiers.IsTablePatternAvailableProperty;
                case AutomationPropertyIds.IsTextPatternAvailablePropertyId:
                    return AutomationElementIdentifiers.IsTextPatternAvailableProperty;
                case AutomationPropertyIds.IsTogglePatternAvailablePropertyId:
                    return AutomationElementIdentifiers.IsTogglePatternAvailableProperty;
                case AutomationPropertyIds.IsTransformPatternAvailablePropertyId:
                    return AutomationElementIdentifiers.IsTransformPatternAvailableProperty;
                case AutomationPropertyIds.IsValuePatternAvailablePropertyId:
                    return AutomationElementIdentifiers.IsValuePatternAvailableProperty;
                case AutomationPropertyIds.IsVirtualizedItemPatternAvailablePropertyId:
                    return AutomationElementIdentifiers.IsVirtualizedItemPatternAvailableProperty;
                case AutomationPropertyIds.IsWindowPatternAvailablePropertyId:
                    return AutomationElementIdentifiers.IsWindowPatternAvailableProperty;
                case AutomationPropertyIds.ItemStatusPropertyId:
                    return AutomationElementIdentifiers.ItemStatusProperty;
                case AutomationPropertyIds.ItemTypePropertyId:
                    return AutomationElementIdentifiers.ItemTypeProperty;
                case AutomationPropertyIds.LabeledByPropertyId:
                    return AutomationElementIdentifiers.LabeledByProperty;
                case AutomationPropertyIds.LocalizedControlTypePropertyId:
                    return AutomationElementIdentifiers.LocalizedControlTypeProperty;
                case AutomationPropertyIds.MultipleViewPatternCurrentViewPropertyId:
                    return MultipleViewPatternIdentifiers.CurrentViewProperty;
                case AutomationPropertyIds.MultipleViewPatternSupportedViewsPropertyId:
                    return MultipleViewPatternIdentifiers.SupportedViewsProperty;
                case AutomationPropertyIds.NamePropertyId:
                    return AutomationElementIdentifiers.NameProperty;
                case AutomationPropertyIds.NativeWindowHandlePropertyId:
                    return AutomationElementIdentifiers.NativeWindowHandleProperty;
                case AutomationPropertyIds.OrientationPropertyId:
                    return AutomationElementIdentifiers.OrientationProperty;
                case AutomationPropertyIds.ProcessIdPropertyId:
                    return AutomationElementIdentifiers.ProcessIdProperty;
                case AutomationPropertyIds.RangeValuePatternIsReadOnlyPropertyId:
                    return RangeValuePatternIdentifiers.IsReadOnlyProperty;
                case AutomationPropertyIds.RangeValuePatternLargeChangePropertyId:
                    return RangeValuePatternIdentifiers.LargeChangeProperty;
                case AutomationPropertyIds.RangeValuePatternMaximumPropertyId:
                    return RangeValuePatternIdentifiers.MaximumProperty;
                case AutomationPropertyIds.RangeValuePatternMinimumPropertyId:
                    return RangeValuePatternIdentifiers.MinimumProperty;
                case AutomationPropertyIds.RangeValuePatternSmallChangePropertyId:
                    return RangeValuePatternIdentifiers.SmallChangeProperty;
                case AutomationPropertyIds.RangeValuePatternValuePropertyId:
                    return RangeValuePatternIdentifiers.ValueProperty;
                case AutomationPropertyIds.RuntimeIdPropertyId:
                    return AutomationElementIdentifiers.RuntimeIdProperty;
                case AutomationPropertyIds.ScrollPatternHorizontallyScrollablePropertyId:
                    return ScrollPatternIdentifiers.HorizontallyScrollableProperty;
                case AutomationPropertyIds.ScrollPatternHorizontalScrollPercentPropertyId:
                    return ScrollPatternIdentifiers.HorizontalScrollPercentProperty;
                case AutomationPropertyIds.ScrollPatternHorizontalViewSizePropertyId:
                    return ScrollPatternIdentifiers.HorizontalViewSizeProperty;
                case AutomationPropertyIds.ScrollPatternVerticallyScrollablePropertyId:
                    return ScrollPatternIdentifiers.VerticallyScrollableProperty;
                case AutomationPropertyIds.ScrollPatternVerticalScrollPercentPropertyId:
                    return ScrollPatternIdentifiers.VerticalScrollPercentProperty;
                case AutomationPropertyIds.ScrollPatternVerticalViewSizePropertyId:
                    return ScrollPatternIdentifiers.VerticalViewSizeProperty;
                case AutomationPropertyIds.SelectionItemPatternIsSelectedPropertyId:
                    return SelectionItemPatternIdentifiers.IsSelectedProperty;
                case AutomationPropertyIds.SelectionItemPatternSelectionContainerPropertyId:
                    return SelectionItemPatternIdentifiers.SelectionContainerProperty;
                case AutomationPropertyIds.SelectionPatternCanSelectMultiplePropertyId:
                    return SelectionPatternIdentifiers.CanSelectMultipleProperty;
                case AutomationPropertyIds.SelectionPatternIsSelectionRequiredPropertyId:
                    return SelectionPatternIdentifiers.IsSelectionRequiredProperty;
                case AutomationPropertyIds.SelectionPatternSelectionPropertyId:
                    return SelectionPatternIdentifiers.SelectionProperty;
                case AutomationPropertyIds.TableItemPatternColumnHeaderItemsPropertyId:
                    return TableItemPatternIdentifiers.ColumnHeaderItemsProperty;
                case AutomationPropertyIds.TableItemPatternRowHeaderItemsPropertyId:
                    return TableItemPatternIdentifiers.RowHeaderItemsProperty;
                case AutomationPropertyIds.TablePatternColumnHeadersPropertyId:
                    return TablePatternIdentifiers.ColumnHeadersProperty;
                case AutomationPropertyIds.TablePatternRowHeadersPropertyId:
                    return TablePatternIdentifiers.RowHeadersProperty;
                case AutomationPropertyIds.TablePatternRowOrColumnMajorPropertyId:
                    return TablePatternIdentifiers.RowOrColumnMajorProperty;
                case AutomationPropertyIds.TogglePatternToggleStatePropertyId:
                    return TogglePatternIdentifiers.ToggleStateProperty;
                case AutomationPropertyIds.TransformPatternCanMovePropertyId:
                    return TransformPatternIdentifiers.CanMoveProperty;
                case AutomationPropertyIds.TransformPatternCanResizePropertyId:
                    return TransformPatternIdentifiers.CanResizeProperty;
                case AutomationPropertyIds.TransformPatternCanRotatePropertyId:
                    return TransformPatternIdentifiers.CanRotateProperty;
                case AutomationPropertyIds.ValuePatternIsReadOnlyPropertyId:
                    return ValuePatternIdentifiers.IsReadOnlyProperty;
                case AutomationPropertyIds.ValuePatternValuePropertyId:
                    return ValuePatternIdentifiers.ValueProperty;
                case AutomationPropertyIds.WindowPatternCanMaximizePropertyId:
                    return WindowPatternIdentifiers.CanMaximizeProperty;
                case AutomationPropertyIds.WindowPatternCanMinimizePropertyId:
                    return WindowPatternIdentifiers.CanMinimizeProperty;
                case AutomationPropertyIds.WindowPatternIsModalPropertyId:
                    return WindowPatternIdentifiers.IsModalProperty;
                case AutomationPropertyIds.WindowPatternIsTopmostPropertyId:
                    return WindowPatternIdentifiers.IsTopmostProperty;
                case AutomationPropertyIds.WindowPatternWindowInteractionStatePropertyId:
                    return WindowPatternIdentifiers.WindowInteractionStateProperty;
                case AutomationPropertyIds.WindowPatternWindowVisualStatePropertyId:
                    return WindowPatternIdentifiers.WindowVisualStateProperty;
            }

            // Unlisted values return null, which makes RaiseAutomationPropertyChangedEvent return
            // without raising anything.
            return null;
        }
        #endregion GetAutomationPropertyIdentifier

        #region GetExpectedType

        /// <summary>
        /// Gives the CLR type that a property's value is expected to have;
        /// RaiseAutomationPropertyChangedEvent uses it only inside a Debug.Assert. Text properties
        /// map to String, geometry to Rect or System.Windows.Point, flags and pattern-availability
        /// properties to Boolean, and range values and scroll percentages to Double.
        /// ControlTypePropertyId, OrientationPropertyId and TogglePatternToggleStatePropertyId map
        /// to their framework types.
        /// </summary>
        private static Type GetExpectedType(AutomationPropertyIds automationPropertyId)
        {
            switch (automationPropertyId)
            {
                // ValuePatternValuePropertyId sits with the text properties because a Value
                // pattern's value is a string. RangeValuePatternValuePropertyId, by contrast, is
                // Double below.
                case AutomationPropertyIds.LocalizedControlTypePropertyId:
                case AutomationPropertyIds.NamePropertyId:
                case AutomationPropertyIds.AcceleratorKeyPropertyId:
                case AutomationPropertyIds.AccessKeyPropertyId:
                case AutomationPropertyIds.AutomationIdPropertyId:
                case AutomationPropertyIds.ClassNamePropertyId:
                case AutomationPropertyIds.HelpTextPropertyId:
                case AutomationPropertyIds.ItemTypePropertyId:
                case AutomationPropertyIds.FrameworkIdPropertyId:
                case AutomationPropertyIds.ItemStatusPropertyId:
                case AutomationPropertyIds.ValuePatternValuePropertyId:
                    return typeof(String);
                case AutomationPropertyIds.BoundingRectanglePropertyId:
                    return typeof(Rect);
                case AutomationPropertyIds.ClickablePointPropertyId:
                    // Fully qualified because both System.Drawing and System.Windows are imported
                    // and each declares a Point, so the bare name would be ambiguous.
                    return typeof(System.Windows.Point);
                case AutomationPropertyIds.ControlTypePropertyId:
                    return typeof(ControlType);
                case AutomationPropertyIds.HasKeyboardFocusPropertyId:
                case AutomationPropertyIds.IsKeyboardFocusablePropertyId:
                case AutomationPropertyIds.IsEnabledPropertyId:
                case AutomationPropertyIds.IsControlElementPropertyId:
                case AutomationPropertyIds.IsContentElementPropertyId:
                case AutomationPropertyIds.IsPasswordPropertyId:
                case AutomationPropertyIds.IsOffscreenPropertyId:
                case AutomationPropertyIds.IsRequiredForFormPropertyId:
                case AutomationPropertyIds.IsDockPatternAvailablePropertyId:
                case AutomationPropertyIds.IsExpandCollapsePatternAvailablePropertyId:
                case AutomationPropertyIds.IsGridItemPatternAvailablePropertyId:
                case AutomationPropertyIds.IsGridPatternAvailablePropertyId:
                case AutomationPropertyIds.IsInvokePatternAvailablePropertyId:
                case AutomationPropertyIds.IsMultipleViewPatternAvailablePropertyId:
                case AutomationPropertyIds.IsRangeValuePatternAvailablePropertyId:
                case AutomationPropertyIds.IsScrollPatternAvailablePropertyId:
                case AutomationPropertyIds.IsScrollItemPatternAvailablePropertyId:
                case AutomationPropertyIds.IsSelectionItemPatternAvailablePropertyId:
                case AutomationPropertyIds.IsSelectionPatternAvailablePropertyId:
                case AutomationPropertyIds.IsTablePatternAvailablePropertyId:
                case AutomationPropertyIds.IsTableItemPatternAvailablePropertyId:
                case AutomationPropertyIds.IsTextPatternAvailablePropertyId:
                case AutomationPropertyIds.IsTogglePatternAvailablePropertyId:
                case AutomationPropertyIds.IsTransformPatternAvailablePropertyId:
                case AutomationPropertyIds.IsValuePatternAvailablePropertyId:
                case AutomationPropertyIds.IsWindowPatternAvailablePropertyId:
                // The read-only flags and IsSelected of the pattern properties are Booleans too,
                // so they share this group with the element flags.
                case AutomationPropertyIds.ValuePatternIsReadOnlyPropertyId:
                case AutomationPropertyIds.RangeValuePatternIsReadOnlyPropertyId:
                case AutomationPropertyIds.SelectionItemPatternIsSelectedPropertyId:
                case AutomationPropertyIds.IsItemContainerPatternAvailablePropertyId:
                case AutomationPropertyIds.IsVirtualizedItemPatternAvailablePropertyId:
                case AutomationPropertyIds.IsSynchronizedInputPatternAvailablePropertyId:
                    return typeof(Boolean);
                case AutomationPropertyIds.OrientationPropertyId:
                    return typeof(OrientationType);
                case AutomationPropertyIds.RangeValuePatternValuePropertyId:
                case AutomationPropertyIds.RangeValuePatternMinimumPropertyId:
                case AutomationPropertyIds.RangeValuePatternMaximumPropertyId:
                case AutomationPropertyIds.RangeValuePatternLargeChangePropertyId:
                case AutomationPropertyIds.RangeValuePatternSmallChangePropertyId:
                case AutomationPropertyIds.ScrollPatternHorizontalScrollPercentPropertyId:
                case AutomationPropertyIds.ScrollPatternVerticalScrollPercentPropertyId:
                    return typeof(Double);
                case AutomationPropertyIds.TogglePatternToggleStatePropertyId:
                    return typeof(ToggleState);
                // These ids are listed explicitly but fall through with default. Each of them,
                // like any id not listed at all, gets null.
                case AutomationPropertyIds.RuntimeIdPropertyId:
                case AutomationPropertyIds.ProcessIdPropertyId:
                case AutomationPropertyIds.CulturePropertyId:
                case AutomationPropertyIds.LabeledByPropertyId:
                case AutomationPropertyIds.NativeWindowHandlePropertyId:
                case AutomationPropertyIds.ScrollPatternHorizontalViewSizePropertyId:
                case AutomationPropertyIds.ScrollPatternVerticalViewSizePropertyId:
                case AutomationPropertyIds.ScrollPatternHorizontallyScrollablePropertyId:
                case AutomationPropertyIds.ScrollPatternVerticallyScrollablePropertyId:
                case AutomationPropertyIds.SelectionPatternSelectionPropertyId:
                case AutomationPropertyIds.SelectionPatternCanSelectMultiplePropertyId:
                case AutomationPropertyIds.SelectionPatternIsSelectionRequiredPropertyId:
                case AutomationPropertyIds.GridPatternRowCountPropertyId:
                case AutomationPropertyIds.GridPatternColumnCountPropertyId:
                case AutomationPropertyIds.GridItemPatternRowPropertyId:
                case AutomationPropertyIds.GridItemPatternColumnPropertyId:
                case AutomationPropertyIds.GridItemPatternRowSpanPropertyId:
                case AutomationPropertyIds.GridItemPatternColumnSpanPropertyId:
                case AutomationPropertyIds.GridItemPatternContainingGridPropertyId:
                case AutomationPropertyIds.DockPatternDockPositionPropertyId:
                case AutomationPropertyIds.ExpandCollapsePatternExpandCollapseStatePropertyId:
                case AutomationPropertyIds.MultipleViewPatternCurrentViewPropertyId:
                case AutomationPropertyIds.MultipleViewPatternSupportedViewsPropertyId:
                case AutomationPropertyIds.WindowPatternCanMaximizePropertyId:
                case AutomationPropertyIds.WindowPatternCanMinimizePropertyId:
                case AutomationPropertyIds.WindowPatternWindowVisualStatePropertyId:
                case AutomationPropertyIds.WindowPatternWindowInteractionStatePropertyId:
                case AutomationPropertyIds.WindowPatternIsModalPropertyId:
                case AutomationPropertyIds.WindowPatternIsTopmostPropertyId:
                case AutomationPropertyIds.SelectionItemPatternSelectionContainerPropertyId:
                case AutomationPropertyIds.TablePatternRowHeadersPropertyId:
                case AutomationPropertyIds.TablePatternColumnHeadersPropertyId:
                case AutomationPropertyIds.TablePatternRowOrColumnMajorPropertyId:
                case AutomationPropertyIds.TableItemPatternRowHeaderItemsPropertyId:
                case AutomationPropertyIds.TableItemPatternColumnHeaderItemsPropertyId:
                case AutomationPropertyIds.TransformPatternCanMovePropertyId:
                case AutomationPropertyIds.TransformPatternCanResizePropertyId:
                case AutomationPropertyIds.TransformPatternCanRotatePropertyId:
                default:
                    break;
            }

            // Null means no expected type is recorded for the id.
            return null;
        }
        #endregion GetExpectedType

        #region GetInterfaceType

        /// <summary>
        /// Returns the provider interface that a provider implements to expose the pattern; for
        /// example, ValuePatternId gives IValueProvider. Unlisted values give null.
        /// </summary>
        internal static Type GetInterfaceType(AutomationPatternIds patternId)
        {
            switch (patternId)
            {
                case AutomationPatternIds.DockPatternId:
                    return typeof(IDockProvider);
                case AutomationPatternIds.ExpandCollapsePatternId:
                    return typeof(IExpandCollapseProvider);
                case AutomationPatternIds.GridItemPatternId:
                    return typeof(IGridItemProvider);
                case AutomationPatternIds.GridPatternId:
                    return typeof(IGridProvider);
                case AutomationPatternIds.InvokePatternId:
                    return typeof(IInvokeProvider);
                case AutomationPatternIds.ItemContainerPatternId:
                    return typeof(IItemContainerProvider);
                case AutomationPatternIds.MultipleViewPatternId:
                    return typeof(IMultipleViewProvider);
                case AutomationPatternIds.RangeValuePatternId:
                    return typeof(IRangeValueProvider);
                case AutomationPatternIds.ScrollItemPatternId:
                    return typeof(IScrollItemProvider);
                case AutomationPatternIds.ScrollPatternId:
                    return typeof(IScrollProvider);
                case AutomationPatternIds.SelectionItemPatternId:
                    return typeof(ISelectionItemProvider);
                case AutomationPatternIds.SelectionPatternId:
                    return typeof(ISelectionProvider);
                case AutomationPatternIds.SynchronizedInputPatternId:
                    return typeof(ISynchronizedInputProvider);
                case AutomationPatternIds.TableItemPatternId:
                    return typeof(ITableItemProvider);
                case AutomationPatternIds.TablePatternId:
                    return typeof(ITableProvider);
                case AutomationPatternIds.TextPatternId:
                    return typeof(ITextProvider);
                case AutomationPatternIds.TogglePatternId:
                    return typeof(IToggleProvider);
                case AutomationPatternIds.TransformPatternId:
                    return typeof(ITransformProvider);
                case AutomationPatternIds.ValuePatternId:
                    return typeof(IValueProvider);
                case AutomationPatternIds.VirtualizedItemPatternId:
                    return typeof(IVirtualizedItemProvider);
                case AutomationPatternIds.WindowPatternId:
                    return typeof(IWindowProvider);
            }

            return null;
        }
        #endregion //GetInterfaceType

        #region GetPropertyName

        /// <summary>
        /// Turns a raw numeric identifier Id into the name of the AutomationElementIdentifiers
        /// field that holds it, for readable output. The first call forces the lazy table to be
        /// built. Because the table holds element properties and events, event Ids resolve too. Ids
        /// of pattern-class properties, such as ValuePatternIdentifiers.ValueProperty, get the
        /// fallback text.
        /// </summary>
        internal static String GetPropertyName(Int32 propertyId)
        {
            String identifierName;

            // TryGetValue avoids the KeyNotFoundException that the indexer would throw for an Id
            // missing from the table.
            if (Utilities.AutomationElementIdentifierIds.TryGetValue(propertyId, out identifierName))
                return identifierName;

            // Fixed fallback for Ids the table lacks, so this method never throws for an unknown
            // Id and never returns null.
            return "Unknown property id";
        }
        #endregion GetPropertyName

        #region RectFromRectangle

        /// <summary>
        /// Converts a System.Drawing Rectangle in integer pixels to a WPF Rect of doubles, the type
        /// GetExpectedType records for BoundingRectangle. Rectangle.IsEmpty is true only when X, Y,
        /// Width and Height are all zero. That case becomes Rect.Empty, whose width and height are
        /// negative infinity, rather than a zero-sized rect at the origin.
        /// </summary>
        internal static Rect RectFromRectangle(Rectangle rectangle)
        {
            if (rectangle.IsEmpty)
                return Rect.Empty;

            // Each int converts exactly to Double. Rectangle(10, 20, 30, 40) becomes Rect(10, 20,
            // 30, 40), and a zero-sized rectangle at (5, 5) is not empty and becomes Rect(5, 5, 0,
            // 0). A negative Width or Height makes the Rect constructor throw ArgumentException.
            return new Rect((Double)rectangle.X, (Double)rectangle.Y, (Double)rectangle.Width, (Double)rectangle.Height);
        }

        #endregion RectFromRectangle

        #region VerifyAutomationCache

        /// <summary>
        /// This method verifies that all properties, events, and
        /// patterns expected by this library are actually available
        /// in the cache of UIA types in this build. If any are not,
        /// an exception will be generated to pinpoint the issue. This
        /// way we'll find problems quickly rather than later down the road
        /// when the library produces a failure at runtime.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void VerifyAutomationCache()
        {
            // The flag limits the sweep to the first call. It is set before the loops, so if a
            // lookup throws, later calls still return at once without retrying.
            if  ( Utilities.automationCacheVerified )
                return;

            Utilities.automationCacheVerified = true;

            // Enum.GetValues yields every declared member, so each property, event and pattern
            // enum value passes through its switch. The returned objects are discarded. The
            // sweep's effect is to read the static identifier fields, which runs the static
            // initialization of the classes that declare them, so a failure there surfaces here as
            // a TypeInitializationException.
            AutomationPropertyIds[] supportedProperties = (AutomationPropertyIds[])Enum.GetValues(typeof(AutomationPropertyIds));

            foreach (AutomationPropertyIds supportedProperty in supportedProperties)
                GetAutomationProperty(supportedProperty);

            // Same sweep over events, with GetAutomationEvent's results dropped.
            AutomationEventIds[] supportedEvents = (AutomationEventIds[])Enum.GetValues(typeof(AutomationEventIds));

            foreach(AutomationEventIds supportedEvent in supportedEvents)
                GetAutomationEvent(supportedEvent);

            // Same sweep over patterns. GetInterfaceType is not part of the sweep.
            AutomationPatternIds[] supportedPatterns = (AutomationPatternIds[])Enum.GetValues(typeof(AutomationPatternIds));

            foreach (AutomationPatternIds supportedPattern in supportedPatterns)
                GetAutomationPattern(supportedPattern);
        }

        #endregion VerifyAutomationCache

        #region Public methods
     
        #region ConvertCheckStateToToggleState

        /// <summary>
        /// Converts a <see cref="CheckState"/> instance to a <see cref="ToggleState"/> instance.
        /// </summary>
        /// <param name="checkState">check state</param>
        /// <returns>toggle state that is equivalent to the specified check state</returns>
        public static ToggleState ConvertCheckStateToToggleState(CheckState checkState)
        {
            // Unchecked maps to Off and Checked maps to On. Everything else falls through to
            // Indeterminate, meaning CheckState.Indeterminate or any integer cast to CheckState
            // that matches no member.
            if (checkState == CheckState.Unchecked)
                return ToggleState.Off;

            if (checkState == CheckState.Checked)
                return ToggleState.On;

            return ToggleState.Indeterminate;
        }
        #endregion ConvertCheckStateToToggleState

        #region GetFragmentRootFromUIElement

        /// <summary>
        /// Gets the fragment root associated witth the specified element
        /// </summary>
        /// <param name="element">UI Element to be inspected</param>
        /// <returns>UI Automation fragment root</returns>
        public static IRawElementProviderFragmentRoot GetFragmentRootFromUIElement(UIElement element)
        {
            // Goes from the element's owning control to that control's automation provider. The
            // element must be non-null because its Control is read directly. A Control that is
            // null or does not implement IProvideUIAutomation yields null here.
            IProvideUIAutomation control = element.Control as IProvideUIAutomation;

            if (control == null)
                return null;

            // Only a provider that is also a fragment root is returned. A provider that is merely
            // a fragment or a simple provider gives null, as does a null UIAutomationProvider.
            IRawElementProviderFragmentRoot rawElementProvider = control.UIAutomationProvider as IRawElementProviderFragmentRoot;

            if (rawElementProvider == null)
                return null;

            return rawElementProvider;
        }
        #endregion GetFragmentRootFromUIElement

        #region GetMarshallingControl

        /// <summary>
        /// Gets marshalling control from the stub corresponding to the specified proxy
        /// </summary>
        /// <param name="proxy">proxy object</param>
        /// <returns>marshalling control from the corresponding stub</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static Control GetMarshallingControl(IRawElementProviderFragment proxy)
        {
            // Only a FragmentUIAProviderProxy is handled. Any other fragment gives null, and so
            // does a null proxy, because the as operator on null yields null. Otherwise the
            // marshalling control is read from the proxy's Stub.
            FragmentUIAProviderProxy fragmentProxy = proxy as FragmentUIAProviderProxy;

            if (fragmentProxy == null)
                return null;

            return fragmentProxy.Stub.MarshallingControl;
        }
        #endregion // GetMarshallingControl

        #region GetStub

        /// <summary>
        /// Gets the stub corresponding to the specified proxy
        /// </summary>
        /// <param name="proxy">proxy object</param>
        /// <returns>corresponding stub</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static FragmentUIAProviderStub GetStub(IRawElementProviderFragment proxy)
        {
            // Same type test as GetMarshallingControl, but this returns the Stub itself, so
            // callers can reach more of it than the marshalling control.
            FragmentUIAProviderProxy fragmentProxy = proxy as FragmentUIAProviderProxy;

            if (fragmentProxy == null)
                return null;

            return fragmentProxy.Stub;
        }
        #endregion // GetStub

        #region RaiseUIAutomationEvent

        /// <summary>
        /// Raises the specified UI Automation event, if there are client listeners.
        /// </summary>
        /// <param name="automationEventId">automation event identifier</param>
        /// <param name="provider">provider object</param>
        /// <remarks>
        /// <para class="body">This method check whether there are clients listening, and if so, it will get the event identifier
        /// and then raise the event.</para>
        /// </remarks>
        public static void RaiseUIAutomationEvent(AutomationEventIds automationEventId, IRawElementProviderFragment provider)
        {
            // ClientsAreListening is checked first so that, when no UI Automation client is
            // attached, no enum lookup and no event args allocation happen at all.
            if (!AutomationInteropProvider.ClientsAreListening)
                return;

            // An id with no mapping ends the call silently rather than throwing.
            AutomationEvent automationEvent = GetAutomationEvent(automationEventId);

            if (automationEvent == null)
                return;

            // The args carry only the event identifier. The provider is passed as the event
            // source; this works because IRawElementProviderFragment extends
            // IRawElementProviderSimple, the type RaiseAutomationEvent takes.
            AutomationEventArgs automationEventArgs = new AutomationEventArgs(automationEvent);
            AutomationInteropProvider.RaiseAutomationEvent(automationEvent, provider, automationEventArgs);
        }
        #endregion RaiseUIAutomationEvent

        #region RaiseAutomationPropertyChangedEvent

        /// <summary>
        /// Raise the specified UI Automation event for a property change, if there are client listeners.
        /// </summary>
        /// <param name="provider">provider object</param>
        /// <param name="automationPropertyId">automation property identifier</param>
        /// <param name="oldValue">old property value</param>
        /// <param name="newValue">new property value</param>
        /// <remarks>
        /// <para class="body">This method check whether there are clients listening, and if so, it will get the event identifier
        /// and then raise the event, based on the property value types.</para>
        /// </remarks>
        public static void RaiseAutomationPropertyChangedEvent(IRawElementProviderFragment provider, AutomationPropertyIds automationPropertyId, Object oldValue, Object newValue)
        {
            // Same early exit as RaiseUIAutomationEvent: when nothing is listening, nothing is
            // computed.
            if (!AutomationInteropProvider.ClientsAreListening)
                return;

            // The expected type is used only in the assertion below. The oldValue and newValue
            // arguments are passed on as given, neither checked against that type nor converted.
            Type expectedType = Utilities.GetExpectedType(automationPropertyId);

            // Debug.Assert runs only in builds with DEBUG defined. In those builds, ids that
            // GetExpectedType maps to null, such as ProcessIdPropertyId or the Window pattern
            // properties, trigger the assertion. Release builds carry on and raise the event.
            Debug.Assert(expectedType != null);

            // An unmapped property id makes the method return without raising anything.
            AutomationProperty automationPropertyIdentifier = GetAutomationProperty(automationPropertyId);

            if (automationPropertyIdentifier == null)
                return;

            // The args bundle the property identifier with both values. Nothing compares oldValue
            // with newValue, so the event is raised even when they are equal.
            AutomationPropertyChangedEventArgs eventArgs = new AutomationPropertyChangedEventArgs(automationPropertyIdentifier, oldValue, newValue);
            // This call takes an IRawElementProviderSimple; the fragment qualifies because its
            // interface extends that one.
            AutomationInteropProvider.RaiseAutomationPropertyChangedEvent(provider, eventArgs);
           
        }
        #endregion // RaiseAutomationPropertyChangedEvent
        #endregion Public methods
    }
}
