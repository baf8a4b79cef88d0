/*
 * Modifier key flags; each combined member is the OR of its bits, so AltCtrl 6 is Alt 4 | Ctrl 2.
 */
namespace Infragistics.Win
{
	[System.Flags]
	public enum SpecialKeys
	{
		None = 0,
		Shift = 1,
		Ctrl = 2,
		ShiftCtrl = 3,
		Alt = 4,
		AltShift = 5,
		AltCtrl = 6,
		All = 7
	}
}
