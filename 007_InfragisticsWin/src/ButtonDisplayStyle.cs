namespace Infragistics.Win
{
	public enum ButtonDisplayStyle
	{
		Never,
		Always,
		OnMouseEnter,
		OnRowActivate,
		OnCellActivate
	}
}
