namespace Infragistics.Win.Misc.TilePanel.UIActionNotification
{
	/// <summary>
	/// Handles the TileHeaderButtonClicked event of the tile header button.
	/// </summary>
	public delegate void TileHeaderButtonClickedHandler(object sender, TileHeaderButtonClickedEventArgs e);

	/// <summary>
	/// Handles the TileHeaderButtonClicking event of the tile header button.
	/// </summary>
	public delegate void TileHeaderButtonClickingHandler(object sender, TileHeaderButtonClickingEventArgs e);
}
