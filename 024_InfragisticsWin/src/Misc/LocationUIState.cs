/*
 * Ten distinct single-bit flags that combine freely, for example Selected | Expanded | Pressed
 * gives 0xC2.
 */
using System;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Location UIState values.
	/// </summary>
	[Flags]
	public enum LocationUIState
	{
		/// <summary>
		/// As zero, Normal is tested with ==, never with &amp;.
		/// </summary>
		Normal = 0,
		ListItemHotTracked = 0x1,
		Selected = 0x2,
		ListItemActive = 0x4,
		ButtonActive = 0x8,
		TextButtonHotTracked = 0x10,
		DropDownButtonHotTracked = 0x20,
		Expanded = 0x40,
		Pressed = 0x80,
		Active = 0x100,
		ActiveHighlight = 0x200
	}
}
