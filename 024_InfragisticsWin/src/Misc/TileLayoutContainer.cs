using System.Drawing;
using Infragistics.Win.Layout;

namespace Infragistics.Win.Misc
{
	#region TileLayoutContainer

	/// <summary>
	/// The container in which the <see cref="UltraTilePanel"/> lays out the tiles of one state: the
	/// scrolled client area of the tile container panel of that state.
	/// </summary>
	internal class TileLayoutContainer : ILayoutContainer
	{
		private UltraTilePanel panel;
		private TileState state;

		internal TileLayoutContainer(UltraTilePanel panel, TileState state)
		{
			this.panel = panel;
			this.state = state;
		}

		public Rectangle GetBounds(object containerContext)
		{
			TileContainerPanel container = this.panel.GetTileContainer(this.state);
			if (container == null)
				return Rectangle.Empty;

			return new Rectangle(container.AutoScrollPosition, container.ClientSize);
		}

		/// <summary>
		/// Moves a tile to its cell; an empty cell is recorded as an empty tile area, or as the
		/// drop area of the tile being dragged.
		/// </summary>
		public void PositionItem(ILayoutItem item, Rectangle rect, object containerContext)
		{
			TileLayoutItem tileItem = item as TileLayoutItem;
			if (tileItem != null)
			{
				this.panel.SetTileBounds(tileItem.Tile, rect);
				return;
			}

			EmptyTileAreaLayoutItem emptyItem = item as EmptyTileAreaLayoutItem;
			if (emptyItem == null)
				return;

			if (emptyItem.IsDropArea)
				this.panel.DropAreaBounds = rect;
			else
				this.panel.EmptyTileAreasBounds.Add(rect);
		}
	}

	#endregion // TileLayoutContainer

	#region EmptyTileAreaLayoutItem

	/// <summary>
	/// A cell of the normal tiles that no tile takes, or the cell of the tile being dragged.
	/// </summary>
	internal class EmptyTileAreaLayoutItem : ILayoutItem
	{
		private bool isDropArea;

		internal EmptyTileAreaLayoutItem() : this(false)
		{
		}

		internal EmptyTileAreaLayoutItem(bool isDropArea)
		{
			this.isDropArea = isDropArea;
		}

		internal bool IsDropArea
		{
			get { return this.isDropArea; }
		}

		public bool IsVisible
		{
			get { return true; }
		}

		public Size MinimumSize
		{
			get { return Size.Empty; }
		}

		public Size PreferredSize
		{
			get { return Size.Empty; }
		}
	}

	#endregion // EmptyTileAreaLayoutItem

	#region EmptyTileAreaLayoutConstraint

	/// <summary>
	/// The cell of an <see cref="EmptyTileAreaLayoutItem"/>.
	/// </summary>
	internal class EmptyTileAreaLayoutConstraint : IGridPositionLayoutConstraint
	{
		private Point position;

		internal EmptyTileAreaLayoutConstraint(Point position)
		{
			this.position = position;
		}

		public int Column
		{
			get { return this.position.X; }
		}

		public int Row
		{
			get { return this.position.Y; }
		}
	}

	#endregion // EmptyTileAreaLayoutConstraint
}
