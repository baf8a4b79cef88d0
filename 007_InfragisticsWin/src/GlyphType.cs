namespace Infragistics.Win
{
	public enum GlyphType
	{
		CheckBox,
		RadioButton
	}
}
