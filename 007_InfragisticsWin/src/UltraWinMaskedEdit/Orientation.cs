/*
 * Fill directions for edit sections; NumberSection reports RightToLeft, so its digits fill from
 * the right.
 */
namespace Infragistics.Win.UltraWinMaskedEdit
{
	public enum Orientation
	{
		LeftToRight,
		RightToLeft
	}
}
