/*
 * Captures an UltraTilePanel's layout settings in one serializable object. The nested streamer's
 * constructor copies each of the panel's private fields into a streamer field of the same name, so
 * the panel's state at that moment is what gets persisted. Being nested in the partial panel class
 * is what lets it read those private fields directly.
 */
namespace Infragistics.Win.Misc
{
	using System;
	using System.Drawing;
	using Infragistics.Win.UltraWinScrollBar;

	public partial class UltraTilePanel
	{
		#region UltraTilePanelStreamer

		/// <summary>
		/// The persisted layout of an <see cref="UltraTilePanel"/>: SaveAsBinary and SaveAsXml write
		/// it, and the load methods read it back through InitializeFrom.
		/// </summary>
		[Serializable]
		internal class UltraTilePanelStreamer
		{
			internal bool animationsEnabled;
			internal AppearancesCollection appearances;
			internal AppearancesManager appearancesManager;
			internal Color backColorInternal;
			internal UIElementBorderStyle borderStyle;
			internal UIElementBorderStyle dropAreaBorderStyle;
			internal UIElementBorderStyle emptyTileAreaBorderStyle;
			internal TileOrientation largeTileOrientation;
			internal LargeTilePosition largeTilePosition;
			internal int maximumColumns;
			internal int maximumRows;
			internal int maximumVisibleLargeTiles;
			internal int minimumColumns;
			internal int minimumRows;
			internal Size minimumTileSize;
			internal ScrollBarLook scrollBarLook;
			internal TileCollection tiles;
			internal UltraTileSettings tileSettings;

			/// <summary>
			/// Every line reads from panel, so it must not be null. A field added to the streamer
			/// also needs an assignment here, or it is persisted at its type's default value.
			/// </summary>
			internal UltraTilePanelStreamer(UltraTilePanel panel)
			{
				this.animationsEnabled = panel.animationsEnabled;
				this.appearances = panel.appearances;
				this.appearancesManager = panel.appearancesManager;
				this.backColorInternal = panel.backColorInternal;
				this.borderStyle = panel.borderStyle;
				this.dropAreaBorderStyle = panel.dropAreaBorderStyle;
				this.emptyTileAreaBorderStyle = panel.emptyTileAreaBorderStyle;
				this.largeTileOrientation = panel.largeTileOrientation;
				this.largeTilePosition = panel.largeTilePosition;
				this.maximumColumns = panel.maximumColumns;
				this.maximumRows = panel.maximumRows;
				this.maximumVisibleLargeTiles = panel.maximumVisibleLargeTiles;
				this.minimumColumns = panel.minimumColumns;
				this.minimumRows = panel.minimumRows;
				this.minimumTileSize = panel.minimumTileSize;
				this.scrollBarLook = panel.scrollBarLook;
				this.tiles = panel.tiles;
				this.tileSettings = panel.tileSettings;
			}
		}

		#endregion // UltraTilePanelStreamer
	}
}
