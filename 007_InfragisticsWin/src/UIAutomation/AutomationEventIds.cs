/*
 * Identifiers for UI Automation events. Members take implicit values from zero in declared order,
 * so inserting or moving one shifts the value of every later member. StructureChanged and
 * StructureChangedEventId are separate members with different values.
 */
namespace Infragistics.Win.UIAutomation
{
	public enum AutomationEventIds
	{
		StructureChanged,
		AsyncContentLoadedEventId,
		AutomationFocusChangedEventId,
		AutomationPropertyChangedEventId,
		InvokePatternInvokedEventId,
		LayoutInvalidatedEventId,
		MenuClosedEventId,
		MenuOpenedEventId,
		SelectionItemPatternElementAddedToSelectionEventId,
		SelectionItemPatternElementRemovedFromSelectionEventId,
		SelectionItemPatternElementSelectedEventId,
		SelectionPatternInvalidatedEventId,
		StructureChangedEventId,
		SynchronizedInputPatternInputDiscardedEventId,
		SynchronizedInputPatternInputReachedOtherElementEventId,
		SynchronizedInputPatternInputReachedTargetEventId,
		TextPatternTextChangedEventId,
		TextPatternTextSelectionChangedEventId,
		ToolTipClosedEventId,
		ToolTipOpenedEventId,
		WindowPatternWindowClosedEventId,
		WindowPatternWindowOpenedEventId
	}
}
