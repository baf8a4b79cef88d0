using System;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Navigation Bar Button UIState values.
	/// </summary>
	[Flags]
	public enum NavigationBarButtonUIState
	{
		Normal = 0,
		Pressed = 0x1,
		HotTracked = 0x2
	}
}
