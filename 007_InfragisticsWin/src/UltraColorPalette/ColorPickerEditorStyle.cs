namespace Infragistics.Win.UltraColorPalette
{
	/// <summary>
	/// What a <see cref="Infragistics.Win.ColorPickerEditor"/> drops down: the tabbed color
	/// picker (Legacy, the default) or an UltraColorPalette (Advanced).
	/// </summary>
	public enum ColorPickerEditorStyle
	{
		Default,
		Legacy,
		Advanced,
		ToolbarTool
	}
}
