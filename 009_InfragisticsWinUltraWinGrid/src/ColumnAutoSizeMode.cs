namespace Infragistics.Win.UltraWinGrid
{
	public enum ColumnAutoSizeMode
	{
		Default = 0,
		None = 1,
		VisibleRows = 2,
		SiblingRowsOnly = 3,
		AllRowsInBand = 4
	}
}
