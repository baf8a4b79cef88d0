using System;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Zoom Panel Messages values.
	/// </summary>
	[Flags]
	public enum ZoomPanelMessages
	{
		MouseWheelZoom = 0x1,
		MousePan = 0x2,
		All = 0x3
	}
}
