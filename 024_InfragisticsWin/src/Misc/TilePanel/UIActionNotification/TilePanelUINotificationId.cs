namespace Infragistics.Win.Misc.TilePanel.UIActionNotification
{
	/// <summary>
	/// Tile Panel UINotification values.
	/// </summary>
	public enum TilePanelUINotification
	{
		TileHeaderButtonClicked = 0,
		TileHeaderButtonClicking
	}
}
