/*
 * Describes a navigation bar's state as combinable bit flags; None means none is set.
 */
using System;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Ultra Navigation Bar States values.
	/// </summary>
	[Flags]
	public enum UltraNavigationBarStates
	{
		None = 0,
		/// <summary>
		/// Each member is its own bit, so InEditMode | EditorHasText equals 0x3.
		/// </summary>
		InEditMode = 0x1,
		EditorHasText = 0x2,
		LocationExpanded = 0x4,
		FirstLocationButtonActive = 0x8,
		LastLocationButtonActive = 0x10,
		FirstLocationListItemActive = 0x20,
		LastLocationListItemActive = 0x40,
		ActiveLocationHasDropDownButton = 0x80,
		HotTracking = 0x100,
		LocationActive = 0x200,
		PreviousLocationsDropDownVisible = 0x400,
		PreviousLocationsDropDownHasSelectedItem = 0x800
	}
}
