/*
 * Eighteen identifiers numbered 0 to 17 in listed order; Enabled is 0 and so also the default
 * value.
 */
namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Panel Property Ids values.
	/// </summary>
	public enum PanelPropertyIds
	{
		Enabled = 0,
		LargeChange,
		Maximum,
		Minimum,
		SmallChange,
		Value,
		Visible,
		AutoSize,
		Appearance,
		HorizontalScrollProperties,
		ScrollBarLook,
		VerticalScrollProperties,
		AutoScroll,
		AutoScrollMargin,
		AutoScrollMinSize,
		AutoSizeMode,
		BorderStyle,
		GesturesEnabled
	}
}
