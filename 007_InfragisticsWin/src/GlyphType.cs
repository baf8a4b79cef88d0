/*
 * Glyph types; CheckOff aliases CheckBox, and Option and OptionSet alias RadioButton.
 */
namespace Infragistics.Win
{
	public enum GlyphType
	{
		CheckBox,
		RadioButton,
		CheckOff = CheckBox,
		Option = RadioButton,
		OptionSet = RadioButton
	}
}
