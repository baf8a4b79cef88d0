/*
 * Track bar state bits; each is a distinct power of two, so they combine with bitwise OR.
 */
namespace Infragistics.Win
{
	[System.Flags]
	public enum TrackBarState
	{
		NullValue = 0x1,
		Horizontal = 0x2,
		Vertical = 0x4,
		ThumbDrag = 0x8
	}
}
