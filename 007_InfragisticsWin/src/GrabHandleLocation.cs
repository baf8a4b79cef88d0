/*
 * Grab handle positions. None is first and zero, so an unset value means no handle.
 */
namespace Infragistics.Win
{
	public enum GrabHandleLocation
	{
		None,
		BottomRight,
		BottomLeft,
		TopLeft,
		TopRight,
		Bottom,
		Left,
		Right,
		Top,
		BottomCenter,
		TopCenter,
		LeftSide,
		RightSide
	}
}
