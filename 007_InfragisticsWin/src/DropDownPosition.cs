/*
 * Where a drop-down sits relative to an exclusion rectangle, or above-right.
 */
namespace Infragistics.Win
{
	public enum DropDownPosition
	{
		BelowExclusionRect,
		LeftOfExclusionRect,
		RightOfExclusionRect,
		AboveExclusionRect,
		AboveRight
	}
}
