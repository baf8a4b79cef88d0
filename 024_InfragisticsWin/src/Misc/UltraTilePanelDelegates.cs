namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Handles the TileClosed event of the tile panel.
	/// </summary>
	public delegate void TileClosedEventHandler(object sender, TileClosedEventArgs e);

	/// <summary>
	/// Handles the TileClosing event of the tile panel.
	/// </summary>
	public delegate void TileClosingEventHandler(object sender, TileClosingEventArgs e);

	/// <summary>
	/// Handles the TileDragOverPosition event of the tile panel.
	/// </summary>
	public delegate void TileDragOverPositionEventHandler(object sender, TileDragOverPositionEventArgs e);

	/// <summary>
	/// Handles the TileDragged event of the tile panel.
	/// </summary>
	public delegate void TileDraggedEventHandler(object sender, TileDraggedEventArgs e);

	/// <summary>
	/// Handles the TileDragging event of the tile panel.
	/// </summary>
	public delegate void TileDraggingEventHandler(object sender, TileDraggingEventArgs e);

	/// <summary>
	/// Handles the TileDropped event of the tile panel.
	/// </summary>
	public delegate void TileDroppedEventHandler(object sender, TileDroppedEventArgs e);

	/// <summary>
	/// Handles the TileMoved event of the tile panel.
	/// </summary>
	public delegate void TileMovedEventHandler(object sender, TileMovedEventArgs e);

	/// <summary>
	/// Handles the TileMoving event of the tile panel.
	/// </summary>
	public delegate void TileMovingEventHandler(object sender, TileMovingEventArgs e);

	/// <summary>
	/// Handles the TileStateChanged event of the tile panel.
	/// </summary>
	public delegate void TileStateChangedEventHandler(object sender, TileStateChangedEventArgs e);

	/// <summary>
	/// Handles the TileStateChanging event of the tile panel.
	/// </summary>
	public delegate void TileStateChangingEventHandler(object sender, TileStateChangingEventArgs e);
}
