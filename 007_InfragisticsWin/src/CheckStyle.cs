/*
 * Check display: none, a two-state check box, or three states.
 */
namespace Infragistics.Win
{
	public enum CheckStyle
	{
		None,
		CheckBox,
		TriState
	}
}
