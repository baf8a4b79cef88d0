using System;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Button UIState values.
	/// </summary>
	[Flags]
	public enum ButtonUIState
	{
		Normal = 0,
		HotTracked = 0x1,
		Pressed = 0x2
	}
}
