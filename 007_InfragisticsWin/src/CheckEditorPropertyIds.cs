/*
 * Ids for a check editor's appearance properties, one per state.
 */
namespace Infragistics.Win
{
	public enum CheckEditorPropertyIds
	{
		Appearance,
		CheckedAppearance,
		HotTrackingAppearance,
		IndeterminateAppearance
	}
}
