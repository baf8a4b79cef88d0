/*
 * Twelve style-setting property ids valued by order, Style 0 to
 * MaximizedMdiChildFormCaptionButtonsAppearances 11; inserting a member renumbers those after it.
 */
namespace Infragistics.Win.UltraWinForm
{
	public enum FormStyleSettingsPropertyIds
	{
		Style,
		CaptionAreaActiveAppearance,
		CaptionAreaAppearance,
		MaximizedMdiChildFormCaptionAreaAppearance,
		Caption,
		CaptionButtonsAppearances,
		CaptionInactive,
		DefaultCaptionButtonsAppearances,
		FormBorderAppearance,
		FormDisplayStyle,
		IsGlassSupported,
		MaximizedMdiChildFormCaptionButtonsAppearances
	}
}
