/*
 * Forty-two identifiers numbered 0 to 41 in listed order; only Appearance has an explicit value.
 */
namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Navigation Bar Property Ids values.
	/// </summary>
	public enum NavigationBarPropertyIds
	{
		Appearance = 0,
		HotTrackAppearance,
		PressedAppearance,
		/// <summary>
		/// Undefined is 3, not 0, so an unassigned field of this type holds Appearance rather than
		/// Undefined.
		/// </summary>
		Undefined,
		AutoSize,
		EditModeAppearance,
		ActiveLocation,
		DrawsFocusRect,
		ExpandedLocation,
		ImageSize,
		PathSeparator,
		SelectedLocationImageVisible,
		SelectedLocation,
		LocationSettings,
		ActionButtonSettings,
		PreviousLocationsSettings,
		ActionButtons,
		PreviousLocations,
		RootLocation,
		ItemAdded,
		ItemRemoved,
		CollectionCleared,
		ToolTipText,
		Visible,
		Settings,
		DisplayText,
		IncludeTextInFullPath,
		Text,
		Locations,
		ActiveAppearance,
		SelectedAppearance,
		LocationsDropDownListAppearance,
		MaximumTextButtonWidth,
		MaximumDropDownItems,
		TextButtonDisplayStyle,
		DropDownButtonVisible,
		DropDownButtonAppearance,
		DropDownButtonHotTrackAppearance,
		DropDownButtonPressedAppearance,
		MaximumItems,
		DropDownListAppearance,
		/// <summary>
		/// DropDownButtonToolTipText is 41; new members go after it so that no existing number
		/// moves.
		/// </summary>
		DropDownButtonToolTipText
	}
}
