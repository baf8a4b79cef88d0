/*
 * Twenty-three identifiers numbered 0 to 22 in listed order; only Expanded is set explicitly.
 */
namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Group Box Property Ids values.
	/// </summary>
	public enum GroupBoxPropertyIds
	{
		Expanded = 0,
		ExpansionIndicator,
		ExpansionIndicatorCollapsed,
		ExpansionIndicatorExpanded,
		HeaderClickAction,
		HeaderCollapsedAppearance,
		HeaderExpandedAppearance,
		HeaderHotTrackingAppearance,
		UseHotTracking,
		HotTracking,
		ShowFocus,
		Appearance,
		BorderStyle,
		CaptionAlignment,
		ContentAreaAppearance,
		HeaderAppearance,
		HeaderBorderStyle,
		HeaderPosition,
		/// <summary>
		/// Text is 18, and inserting a member above it would renumber it and every later member.
		/// </summary>
		Text,
		UseMnemonic,
		VerticalTextOrientation,
		ViewStyle,
		WrapText
	}
}
