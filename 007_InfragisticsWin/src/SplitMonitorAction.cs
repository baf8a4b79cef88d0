namespace Infragistics.Win
{
	public enum SplitMonitorAction
	{
		/// <summary>
		/// Values follow declaration order from 0, and None is the type's default.
		/// </summary>
		None,
		PutMainWindowOnMonitorOfLargerArea,
		ShiftToMonitorWithExclusionRect,
		UseMonitorWithLargerDropRectPortion,
		AdjustActualDropDownSize,
		AnimateOnce,
		DropDown,
		MoveMonitorAwayAndClose,
		QuitAlwaysAnimate,
		Reposition,
		ShiftToMonitorWithCursor,
		UseMonitorWithCursor
	}
}
