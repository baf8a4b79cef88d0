namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Tile Panel Event ID values.
	/// </summary>
	public enum TilePanelEventID
	{
		TileStateChanging = 0,
		TileMoving,
		TileMoved,
		TileClosing,
		TileClosed,
		TileStateChanged,
		TileDragged,
		TileDragging,
		TileDragOverPosition,
		TileDropped
	}
}
