/*
 * Touch gesture modes as bit flags, combined with bitwise OR. Each member between None and All
 * takes its own single bit.
 */
namespace Infragistics.Win
{
	[System.Flags]
	public enum GestureModes
	{
		None = 0,
		PressAndHold = 0x1,
		Pan = 0x2,
		Zoom = 0x4,
		PanNoInertia = 0x8,
		Rotate = 0x10,
		TwoFingerTap = 0x20,
		DoubleTap = 0x40,
		Panning = 0x80,
		PressAndTap = 0x100,
		Rotating = 0x200,
		ScrollbarClickLeft = 0x400,
		ScrollbarClickRight = 0x800,
		ScrollbarDragLeft = 0x1000,
		ScrollbarDragRight = 0x2000,
		ScrollbarWheelLeft = 0x4000,
		ScrollbarWheelRight = 0x8000,
		Zooming = 0x10000,
		/// <summary>
		/// 0x1FFFF is the OR of the seventeen single-bit members from 0x1 through 0x10000; for
		/// example, Pan | Zoom gives 0x6.
		/// </summary>
		All = 0x1FFFF
	}
}
