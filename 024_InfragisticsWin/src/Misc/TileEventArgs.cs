using System.Drawing;
using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.Misc
{
	#region TileEventArgs

	/// <summary>
	/// Base of the event args of the <see cref="UltraTile"/> events that can't be cancelled.
	/// </summary>
	public class TileEventArgs : UIActionEventArgs
	{
		private UltraTile tile;

		/// <summary>
		/// Creates args for the given tile and the action that raised the event.
		/// </summary>
		public TileEventArgs(UltraTile tile, UIAction action) : base(action)
		{
			this.tile = tile;
		}

		/// <summary>
		/// The tile the event is raised for.
		/// </summary>
		public UltraTile Tile
		{
			get { return this.tile; }
		}
	}

	#endregion // TileEventArgs

	#region TileCancelEventArgs

	/// <summary>
	/// Base of the event args of the <see cref="UltraTile"/> events that a handler can cancel.
	/// </summary>
	public class TileCancelEventArgs : UIActionCancelableEventArgs
	{
		private UltraTile tile;

		/// <summary>
		/// Creates args for the given tile and the action that raised the event.
		/// </summary>
		public TileCancelEventArgs(UltraTile tile, UIAction action) : base(action)
		{
			this.tile = tile;
		}

		/// <summary>
		/// The tile the event is raised for.
		/// </summary>
		public UltraTile Tile
		{
			get { return this.tile; }
		}
	}

	#endregion // TileCancelEventArgs

	#region TileClosingEventArgs / TileClosedEventArgs

	/// <summary>
	/// Event args of the TileClosing event.
	/// </summary>
	public class TileClosingEventArgs : TileCancelEventArgs
	{
		/// <summary>
		/// Creates args for the tile about to be closed.
		/// </summary>
		public TileClosingEventArgs(UltraTile tile, UIAction action) : base(tile, action) { }
	}

	/// <summary>
	/// Event args of the TileClosed event.
	/// </summary>
	public class TileClosedEventArgs : TileEventArgs
	{
		/// <summary>
		/// Creates args for the tile that was closed.
		/// </summary>
		public TileClosedEventArgs(UltraTile tile, UIAction action) : base(tile, action) { }
	}

	#endregion // TileClosingEventArgs / TileClosedEventArgs

	#region TileDraggingEventArgs / TileDraggedEventArgs

	/// <summary>
	/// Event args of the TileDragging event, raised before a tile starts to be dragged.
	/// </summary>
	public class TileDraggingEventArgs : TileCancelEventArgs
	{
		/// <summary>
		/// Creates args for the tile about to be dragged.
		/// </summary>
		public TileDraggingEventArgs(UltraTile tile, UIAction action) : base(tile, action) { }
	}

	/// <summary>
	/// Event args of the TileDragged event, raised once a tile drag has started.
	/// </summary>
	public class TileDraggedEventArgs : TileEventArgs
	{
		/// <summary>
		/// Creates args for the tile being dragged.
		/// </summary>
		public TileDraggedEventArgs(UltraTile tile, UIAction action) : base(tile, action) { }
	}

	#endregion // TileDraggingEventArgs / TileDraggedEventArgs

	#region TileDragOverPositionEventArgs

	/// <summary>
	/// Event args of the TileDragOverPosition event, raised when a dragged tile reaches a new position.
	/// </summary>
	public class TileDragOverPositionEventArgs : TileEventArgs
	{
		private Point newPosition;
		private UltraTile otherTile;
		private bool allowDrop = true;

		/// <summary>
		/// Creates args for the dragged tile, the position it is over and the tile that stands there, if any.
		/// </summary>
		public TileDragOverPositionEventArgs(UltraTile tile, Point newPosition, UltraTile otherTile, UIAction action)
			: base(tile, action)
		{
			this.newPosition = newPosition;
			this.otherTile = otherTile;
		}

		/// <summary>
		/// The position in normal mode that the tile is dragged over.
		/// </summary>
		public Point NewPosition
		{
			get { return this.newPosition; }
		}

		/// <summary>
		/// The tile at <see cref="NewPosition"/>, which swaps places with the dragged tile; null if there is none.
		/// </summary>
		public UltraTile OtherTile
		{
			get { return this.otherTile; }
		}

		/// <summary>
		/// Whether the tile may move to <see cref="NewPosition"/>. True unless a handler clears it.
		/// </summary>
		public bool AllowDrop
		{
			get { return this.allowDrop; }
			set { this.allowDrop = value; }
		}
	}

	#endregion // TileDragOverPositionEventArgs

	#region TileDroppedEventArgs

	/// <summary>
	/// Event args of the TileDropped event, raised when a dragged tile is released.
	/// </summary>
	public class TileDroppedEventArgs : TileEventArgs
	{
		private Point oldPosition;
		private bool shouldAnimate = true;

		/// <summary>
		/// Creates args for the dropped tile and the position in normal mode it had before the drag.
		/// </summary>
		public TileDroppedEventArgs(UltraTile tile, Point oldPosition, UIAction action) : base(tile, action)
		{
			this.oldPosition = oldPosition;
		}

		/// <summary>
		/// The position in normal mode the tile had when the drag started.
		/// </summary>
		public Point OldPosition
		{
			get { return this.oldPosition; }
		}

		/// <summary>
		/// Whether the tile animates into its place.
		/// </summary>
		public bool ShouldAnimate
		{
			get { return this.shouldAnimate; }
			set { this.shouldAnimate = value; }
		}
	}

	#endregion // TileDroppedEventArgs

	#region TileMovingEventArgs / TileMovedEventArgs

	/// <summary>
	/// Event args of the TileMoving event, raised before a tile moves to another position in normal mode.
	/// </summary>
	public class TileMovingEventArgs : TileCancelEventArgs
	{
		private Point newPosition;
		private bool shouldAnimate = true;

		/// <summary>
		/// Creates args for the tile and the position it is about to move to.
		/// </summary>
		public TileMovingEventArgs(UltraTile tile, Point newPosition, UIAction action) : base(tile, action)
		{
			this.newPosition = newPosition;
		}

		/// <summary>
		/// The position in normal mode the tile moves to.
		/// </summary>
		public Point NewPosition
		{
			get { return this.newPosition; }
		}

		/// <summary>
		/// Whether the move is animated.
		/// </summary>
		public bool ShouldAnimate
		{
			get { return this.shouldAnimate; }
			set { this.shouldAnimate = value; }
		}
	}

	/// <summary>
	/// Event args of the TileMoved event.
	/// </summary>
	public class TileMovedEventArgs : TileEventArgs
	{
		private Point oldPosition;

		/// <summary>
		/// Creates args for the tile and the position in normal mode it had before it moved.
		/// </summary>
		public TileMovedEventArgs(UltraTile tile, Point oldPosition, UIAction action) : base(tile, action)
		{
			this.oldPosition = oldPosition;
		}

		/// <summary>
		/// The position in normal mode the tile had before it moved.
		/// </summary>
		public Point OldPosition
		{
			get { return this.oldPosition; }
		}
	}

	#endregion // TileMovingEventArgs / TileMovedEventArgs

	#region TileStateChangingEventArgs / TileStateChangedEventArgs

	/// <summary>
	/// Event args of the TileStateChanging event.
	/// </summary>
	public class TileStateChangingEventArgs : TileCancelEventArgs
	{
		private TileState newState;
		private bool shouldAnimate = true;

		/// <summary>
		/// Creates args for the tile and the state it is about to take.
		/// </summary>
		public TileStateChangingEventArgs(UltraTile tile, TileState newState, UIAction action) : base(tile, action)
		{
			this.newState = newState;
		}

		/// <summary>
		/// The state the tile changes to.
		/// </summary>
		public TileState NewState
		{
			get { return this.newState; }
		}

		/// <summary>
		/// Whether the change is animated.
		/// </summary>
		public bool ShouldAnimate
		{
			get { return this.shouldAnimate; }
			set { this.shouldAnimate = value; }
		}
	}

	/// <summary>
	/// Event args of the TileStateChanged event.
	/// </summary>
	public class TileStateChangedEventArgs : TileEventArgs
	{
		private TileState previousState;

		/// <summary>
		/// Creates args for the tile and the state it had before.
		/// </summary>
		public TileStateChangedEventArgs(UltraTile tile, TileState previousState, UIAction action) : base(tile, action)
		{
			this.previousState = previousState;
		}

		/// <summary>
		/// The state the tile had before the change.
		/// </summary>
		public TileState PreviousState
		{
			get { return this.previousState; }
		}
	}

	#endregion // TileStateChangingEventArgs / TileStateChangedEventArgs
}
