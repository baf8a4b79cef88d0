using System;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Formatted Text UIState values.
	/// </summary>
	[Flags]
	public enum FormattedTextUIState
	{
		HotTracked = 0x1,
		Normal = 0
	}
}
