using System;
using System.Collections;
using System.Drawing;

namespace Infragistics.Win.Layout
{
	/// <summary>
	/// Helps rearranging the items of a grid-bag layout by dragging: where a drop over an item
	/// lands (<see cref="GetDropLocation"/>), the area of dragged elements
	/// (<see cref="GetBoundingRect"/>), and moving the items a moved or resized item now covers
	/// (<see cref="EnsureItemDoesntOverlap"/>). An instance ties a drag to its
	/// <see cref="IGridBagLayoutDragManager"/> for the time of the operation.
	/// </summary>
	public class GridBagLayoutDragStrategy : IDisposable
	{
		#region DropLocation

		/// <summary>
		/// Where a dragged item goes relative to the item it is dropped on.
		/// </summary>
		public enum DropLocation
		{
			/// <summary>Not over an item.</summary>
			None,
			/// <summary>Before the item in reading order (left, or right for right-to-left).</summary>
			Before,
			/// <summary>After the item in reading order.</summary>
			After,
			/// <summary>Above the item.</summary>
			Above,
			/// <summary>Below the item.</summary>
			Below
		}

		#endregion DropLocation

		#region Members

		private IGridBagLayoutDragManager dragManager;

		// Where the mouse was, on the screen, when the drag began.
		private Point dragStart;

		#endregion Members

		#region Constructor

		/// <summary>
		/// Creates a strategy for a drag run by <paramref name="dragManager"/>.
		/// </summary>
		public GridBagLayoutDragStrategy( IGridBagLayoutDragManager dragManager )
		{
			if ( dragManager == null )
				throw new ArgumentNullException( "dragManager" );

			this.dragManager = dragManager;
			this.dragStart = System.Windows.Forms.Control.MousePosition;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// The manager of the layout being dragged in; null once disposed.
		/// </summary>
		public IGridBagLayoutDragManager GridBagLayoutDragManager
		{
			get { return this.dragManager; }
		}

		/// <summary>
		/// How far the mouse has moved across since the drag began.
		/// </summary>
		public int CurrentDeltaX
		{
			get { return System.Windows.Forms.Control.MousePosition.X - this.dragStart.X; }
		}

		/// <summary>
		/// How far the mouse has moved down since the drag began.
		/// </summary>
		public int CurrentDeltaY
		{
			get { return System.Windows.Forms.Control.MousePosition.Y - this.dragStart.Y; }
		}

		#endregion Properties

		#region Static helpers

		/// <summary>
		/// The side of <paramref name="itemRect"/> nearest to <paramref name="point"/>, measured
		/// relative to the item's size so wide and tall items split evenly: the left part is
		/// Before (After when <paramref name="rightToLeft"/>), the right part After, the top Above
		/// and the bottom Below. An empty rectangle gives None.
		/// </summary>
		public static DropLocation GetDropLocation( Point point, Rectangle itemRect, bool rightToLeft )
		{
			if ( itemRect.Width <= 0 || itemRect.Height <= 0 )
				return DropLocation.None;

			double x = ( point.X - itemRect.Left ) / (double)itemRect.Width;
			double y = ( point.Y - itemRect.Top ) / (double)itemRect.Height;

			double left = x;
			double right = 1.0 - x;
			double top = y;
			double bottom = 1.0 - y;

			double min = Math.Min( Math.Min( left, right ), Math.Min( top, bottom ) );

			if ( min == left )
				return rightToLeft ? DropLocation.After : DropLocation.Before;

			if ( min == right )
				return rightToLeft ? DropLocation.Before : DropLocation.After;

			return min == top ? DropLocation.Above : DropLocation.Below;
		}

		/// <summary>
		/// The union of the elements' rectangles (their clip rectangles when
		/// <paramref name="useClipRects"/> is true); empty without elements.
		/// </summary>
		public static Rectangle GetBoundingRect( UIElement[] elements, bool useClipRects )
		{
			Rectangle bounds = Rectangle.Empty;

			if ( elements == null )
				return bounds;

			foreach ( UIElement element in elements )
			{
				if ( element == null )
					continue;

				Rectangle rect = useClipRects ? element.ClipRect : element.Rect;

				if ( rect.IsEmpty )
					continue;

				bounds = bounds.IsEmpty ? rect : Rectangle.Union( bounds, rect );
			}

			return bounds;
		}

		/// <summary>
		/// Moves the items that the cells of <paramref name="item"/> now cover out of its way:
		/// to the right of it when <paramref name="isXDragging"/>, else below it, and in turn the
		/// items those cover. The constraints in <paramref name="constraints"/> (layout item to
		/// <see cref="GridBagConstraint"/>) are changed in place. <paramref name="itemsBeingMoved"/>
		/// holds the chain of items already moving, so none is pushed by an item it pushes;
		/// callers pass null.
		/// </summary>
		public static void EnsureItemDoesntOverlap( ILayoutItem item, ILayoutItem[] layoutItems, Hashtable constraints, bool isXDragging, Hashtable itemsBeingMoved )
		{
			if ( item == null || layoutItems == null || constraints == null )
				return;

			GridBagConstraint gc = constraints[item] as GridBagConstraint;

			if ( gc == null )
				return;

			if ( itemsBeingMoved == null )
				itemsBeingMoved = new Hashtable();

			itemsBeingMoved[item] = item;

			try
			{
				Rectangle cells = GetCells( gc );

				foreach ( ILayoutItem other in layoutItems )
				{
					if ( other == null || other == item || itemsBeingMoved.ContainsKey( other ) )
						continue;

					GridBagConstraint otherGc = constraints[other] as GridBagConstraint;

					if ( otherGc == null || !cells.IntersectsWith( GetCells( otherGc ) ) )
						continue;

					if ( isXDragging )
						otherGc.OriginX = cells.Right;
					else
						otherGc.OriginY = cells.Bottom;

					EnsureItemDoesntOverlap( other, layoutItems, constraints, isXDragging, itemsBeingMoved );
				}
			}
			finally
			{
				itemsBeingMoved.Remove( item );
			}
		}

		/// <summary>
		/// The cells a resolved constraint covers; spans below one count as one cell.
		/// </summary>
		private static Rectangle GetCells( GridBagConstraint gc )
		{
			return new Rectangle( Math.Max( 0, gc.OriginX ), Math.Max( 0, gc.OriginY ), Math.Max( 1, gc.SpanX ), Math.Max( 1, gc.SpanY ) );
		}

		#endregion Static helpers

		#region IDisposable

		/// <summary>
		/// Ends the strategy's tie to the drag manager.
		/// </summary>
		public void Dispose()
		{
			this.dragManager = null;
		}

		#endregion IDisposable
	}
}
