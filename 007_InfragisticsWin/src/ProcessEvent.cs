namespace Infragistics.Win
{
	[System.Flags]
	public enum ProcessEvent
	{
		Click = 0x1,
		Disposed = 0x2,
		DoubleClick = 0x4,
		FontChanged = 0x8,
		GotFocus = 0x10,
		KeyDown = 0x20,
		LostFocus = 0x40,
		MouseEnter = 0x80,
		MouseHover = 0x100,
		MouseLeave = 0x200,
		MouseMove = 0x400,
		ParentChanged = 0x800,
		Resize = 0x1000,
		VisibleChanged = 0x2000
	}
}
