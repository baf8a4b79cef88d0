/*
 * Declares twelve named values with no explicit numbers, so each member's value is its position,
 * counting from zero.
 */
namespace Infragistics.Win
{
	public enum SplitMonitorAction
	{
		ShiftToMonitorWithExclusionRect,
		ShiftToMonitorWithCursor,
		UseMonitorWithCursor,
		UseMonitorWithLargerDropRectPortion,
		/// <summary>
		/// None is 4, not 0, so an unset or default field holds ShiftToMonitorWithExclusionRect
		/// instead.
		/// </summary>
		None,
		PutMainWindowOnMonitorOfLargerArea,
		AdjustActualDropDownSize,
		AnimateOnce,
		DropDown,
		MoveMonitorAwayAndClose,
		QuitAlwaysAnimate,
		Reposition
	}
}
