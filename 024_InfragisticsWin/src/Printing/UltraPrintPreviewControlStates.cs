/*
 * Flags for the print preview control's current state; each value other than None is its own bit,
 * so several combine in one value and are tested with a bitwise and.
 */
using System;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// Ultra Print Preview Control States values.
	/// </summary>
	[Flags]
	public enum UltraPrintPreviewControlStates
	{
		None = 0,
		Pages = 0x1,
		MouseActionHand = 0x2,
		PreviousViewExists = 0x4,
		NextViewExists = 0x8,
		MultiplePages = 0x10,
		NotLastPage = 0x20,
		MouseActionNone = 0x40,
		MouseActionDynamicZoom = 0x80,
		MouseActionSnapshot = 0x100,
		MouseActionZoomIn = 0x200,
		MouseActionZoomOut = 0x400,
		HasPreviousView = 0x800,
		HasNextView = 0x1000,
		HasPreviousPage = 0x2000,
		HasNextPage = 0x4000
	}
}
