/*
 * Combinable button state bits. None and Normal are both zero, so a state with no bits reads as
 * either. MouseDownAndOver is MouseDown plus MouseOver (0x3). Members are tested with a bitwise
 * and, as the color palette's button appearance does.
 */
namespace Infragistics.Win
{
	[System.Flags]
	public enum UIElementButtonState
	{
		None = 0,
		Normal = 0,
		MouseOver = 0x1,
		MouseDown = 0x2,
		Inactive = 0x8,
		StateButtonDown = 0x10,
		Indeterminate = 0x40,
		HotTracked = 0x80,
		Selected = 0x100,
		MouseOverButton = 0x200,
		Pressed = 0x400,
		PressedElement = 0x800,
		Hot = 0x1000,
		Disabled = 0x2000,
		Active = 0x4000,
		DroppedDown = 0x8000,
		Pushed = 0x10000,
		StateButtonUp = 0x20000,
		Checked = 0x40000,
		Chevron = 0x80000,
		DefaultActionButton = 0x100000,
		DrawFocus = 0x200000,
		FlatNonDocked = 0x400000,
		HotTracking = 0x800000,
		MouseCaptured = 0x1000000,
		MouseOverElement = 0x2000000,
		PopupActive = 0x4000000,
		MouseDownAndOver = MouseDown | MouseOver
	}
}
