namespace Infragistics.Win.Misc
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
