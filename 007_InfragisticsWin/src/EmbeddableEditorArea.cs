/*
 * Editor areas; Element, WholeControl and Editor are aliases of Default, the zero value.
 */
namespace Infragistics.Win
{
	public enum EmbeddableEditorArea
	{
		Default,
		Text,
		Label,
		Prompt,
		Button,
		MaskLiterals,
		Fill,
		DropDown,
		Custom,
		NullText,
		Value,
		Content,
		Border,
		Element = Default,
		WholeControl = Default,
		Editor = Default
	}
}
