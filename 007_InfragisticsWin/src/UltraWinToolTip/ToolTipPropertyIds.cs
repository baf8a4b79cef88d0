/*
 * Identifies tooltip settings by name; members number consecutively from zero, starting at
 * Appearance.
 */
namespace Infragistics.Win.UltraWinToolTip
{
	public enum ToolTipPropertyIds
	{
		Appearance,
		ToolTipTitleAppearance,
		Enabled,
		ToolTipImage,
		ToolTipTextStyle,
		ToolTipTitle,
		AutoPopDelay,
		DisplayStyle,
		InitialDelay,
		ToolTipInfo,
		ToolTipText,
		ToolTipTextFormatted
	}
}
