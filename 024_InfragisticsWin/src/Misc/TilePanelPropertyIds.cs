/*
 * Names the properties of the tile panel and its tiles by identifier. Values run from zero in
 * declaration order, so LargeTiles is 0 and StateChangeButtonNormalHotTrackAppearance is 39.
 */
namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Tile Panel Property Ids values.
	/// </summary>
	public enum TilePanelPropertyIds
	{
		/// <summary>
		/// Only this member has an explicit value, so inserting a member anywhere shifts every
		/// later value by one.
		/// </summary>
		LargeTiles = 0,
		Tiles,
		Appearance,
		BorderStyle,
		HeaderAppearance,
		HeaderExtent,
		HeaderPosition,
		ShowCloseButton,
		ShowStateChangeButton,
		MaximumSize,
		ShowTileShadow,
		Settings,
		PositionInNormalMode,
		State,
		AllowMoving,
		Caption,
		Control,
		EmptyTileAreaAppearance,
		ImageList,
		DropAreaBorderStyle,
		EmptyTileAreaBorderStyle,
		LargeTileOrientation,
		LargeTilePosition,
		MaximumColumns,
		MaximumRows,
		MinimumColumns,
		MinimumRows,
		MaximumVisibleLargeTiles,
		MinimumTileSize,
		ScrollBarLook,
		TileSettings,
		Appearances,
		AnimationsEnabled,
		DropAreaAppearance,
		CloseButtonAppearance,
		CloseButtonHotTrackAppearance,
		StateChangeButtonLargeAppearance,
		StateChangeButtonLargeHotTrackAppearance,
		StateChangeButtonNormalAppearance,
		StateChangeButtonNormalHotTrackAppearance
	}
}
