/*
 * Tab placements; Utilities.IsVerticalTabOrientation treats only the four Left and Right members
 * as vertical.
 */
namespace Infragistics.Win.UltraWinTabs
{
	public enum TabOrientation
	{
		Default,
		LeftBottom,
		RightTop,
		RightBottom,
		LeftTop,
		BottomRight,
		TopLeft,
		BottomLeft,
		TopRight,
		Top
	}
}
