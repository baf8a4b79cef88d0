/*
 * Ten anchor choices; None is first, so default(AnchorType) is None.
 */
namespace Infragistics.Win.Layout
{
	public enum AnchorType
	{
		None,
		Center,
		Left,
		Bottom,
		Top,
		North,
		Right,
		BottomLeft,
		BottomRight,
		TopRight
	}
}
