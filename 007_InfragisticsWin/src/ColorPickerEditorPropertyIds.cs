/*
 * Ids for the color picker editor's Appearance and BorderStyle properties.
 */
namespace Infragistics.Win
{
	public enum ColorPickerEditorPropertyIds
	{
		Appearance,
		BorderStyle
	}
}
