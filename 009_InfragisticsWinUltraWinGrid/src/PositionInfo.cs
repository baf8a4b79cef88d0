namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Where a header is to be placed when columns or groups are dragged: the group it goes into,
	/// the level within the group, and the visible position within the level. -1 and null mean
	/// not placed.
	/// </summary>
	internal class PositionInfo
	{
		internal short Level;
		internal short VisiblePos;
		internal UltraGridGroup Group;
	}
}
