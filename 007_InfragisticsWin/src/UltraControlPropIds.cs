namespace Infragistics.Win
{
	/// <summary>
	/// Members take implicit values from 0 in declaration order. Inserting or reordering members
	/// changes the number behind every later id.
	/// </summary>
	public enum UltraControlPropIds
	{
		UseAppStyling,
		CreationFilter,
		CursorFilter,
		DrawFilter,
		StyleLibraryName,
		StyleSetName,
		SupportThemes,
		TextRenderingMode,
		UseOsThemes,
		AlphaBlendEnabled,
		AlphaBlendMode,
		Appearance,
		BorderStyle,
		Bounds,
		FlatMode,
		Font,
		RightToLeft,
		SupportsZooming,
		UseFlatMode
	}
}
