/*
 * Five display styles by order: CheckBox is 0, StateButton 4.
 */
namespace Infragistics.Win.UltraWinEditors
{
	public enum StateButtonDisplayStyle
	{
		CheckBox,
		CheckBoxTriState,
		StateButtonTriState,
		RadioButton,
		StateButton
	}
}
