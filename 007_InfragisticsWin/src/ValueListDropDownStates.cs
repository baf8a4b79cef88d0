/*
 * Bit flags describing a drop-down's state, which can be combined; None is zero.
 */
namespace Infragistics.Win
{
	[System.Flags]
	public enum ValueListDropDownStates
	{
		None = 0,
		FirstItemIsSelected = 0x1,
		HasCheckBoxes = 0x2,
		HasSelectedItem = 0x4,
		IsDroppedDown = 0x8,
		LastItemIsSelected = 0x10
	}
}
