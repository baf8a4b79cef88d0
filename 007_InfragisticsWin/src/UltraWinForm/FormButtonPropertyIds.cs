/*
 * Ten form-button property ids valued by order: Undefined 0, RestoreButtonAppearances 9.
 */
namespace Infragistics.Win.UltraWinForm
{
	public enum FormButtonPropertyIds
	{
		Undefined,
		Appearance,
		HotTrackAppearance,
		PressedAppearance,
		CloseButtonAppearances,
		ContextHelpButtonAppearances,
		DefaultButtonAppearances,
		MaximizeButtonAppearances,
		MinimizeButtonAppearances,
		RestoreButtonAppearances
	}
}
