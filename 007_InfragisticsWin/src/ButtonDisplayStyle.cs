namespace Infragistics.Win
{
	public enum ButtonDisplayStyle
	{
		Never,
		Always,
		OnMouseEnter,
		OnRowActivate,
		OnCellActivate,
		/// <summary>The buttons show while the editor has the focus (is in edit mode).</summary>
		OnFocus
	}
}
