using System;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Control UIState values.
	/// </summary>
	[Flags]
	public enum ControlUIState
	{
		Normal = 0,
		HotTracked = 0x1,
		EditMode = 0x2
	}
}
