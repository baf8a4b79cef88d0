/*
 * Tracks a column-header drag in Details view. StartColumnDrag must come first. It fires the
 * cancelable ColumnMoving event, checks that the cursor is over a header and records where in that
 * header it was grabbed. OnColumnDragMove then updates the drop target as the cursor moves.
 * EndColumnDrag repositions the column and fires ColumnMoved, then clears all drag state. The
 * dragged column is always the selection manager's SelectedColumn. A drag counts as in progress
 * only while the internal flag is set and a column is selected. The header area reads this state
 * to draw the floating header.
 */
using System;

using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.UltraWinListView
{
	internal class UltraListViewColumnDragManager
	{
		private UltraListView		listView;
		/// <summary>
		/// Set only by a successful StartColumnDrag, and cleared on failure and by EndColumnDrag.
		/// </summary>
		private bool				columnDragInProgress = false;
		private UltraListViewColumnBase dropTargetColumn;
		/// <summary>
		/// The horizontal offset from the dragged header's left edge to the cursor at drag start.
		/// The header area subtracts it from the mouse X so the floating header stays under the
		/// same grab point.
		/// </summary>
		private int							dragSourceColumnPixelDelta;

		internal UltraListViewColumnDragManager( UltraListView listView )
		{
			this.listView = listView;
		}

		public int DragSourceColumnPixelDelta { get { return this.dragSourceColumnPixelDelta; } }
		
		/// <summary>
		/// Returns whether a drag operation is in progress. Read-only.
		/// </summary>
		public bool IsDragInProgress { get { return this.DragSourceColumn != null; } }

		/// <summary>
		/// Compares indexes in VisibleColumns. For example, source index 1 with target 3 gives
		/// After, and target 0 gives Before. The result is None when either column is missing or
		/// both are the same.
		/// </summary>
		public ColumnDragDirection DragDirection
		{
			get
			{
				UltraListViewColumnBase srcColumn = this.DragSourceColumn;
				UltraListViewColumnBase dstColumn = this.DropTargetColumn;
				
				if ( null != srcColumn &&
				     null != dstColumn &&
				     srcColumn != dstColumn )
				{
	                VisibleColumnsCollection	columnsCollection	= this.listView.VisibleColumns;
					int							indexSrc			= columnsCollection.IndexOf( srcColumn );
					int							indexDst			= columnsCollection.IndexOf( dstColumn );

					if ( indexDst >= indexSrc )
						return ColumnDragDirection.After;

					return ColumnDragDirection.Before;
				}

				return ColumnDragDirection.None;
			}
		}


		public UltraListViewColumnBase SelectedColumn
		{
			get
			{				
				return this.listView.SelectionManager.SelectedColumn;
			}
		}

		/// <summary>
		/// Returns null unless a drag has started, even when a column is selected.
		/// </summary>
		public UltraListViewColumnBase DragSourceColumn
		{
			get
			{				
				UltraListViewColumnBase columnTmp = this.SelectedColumn;
				
				if (false == this.columnDragInProgress || columnTmp == null)
				{
					return null;
				}

				return columnTmp;
			}
		}

		public UltraListViewColumnBase DropTargetColumn
		{
			get
			{				
				return this.dropTargetColumn;
			}
			// Child elements are always dirtied, even when the value does not change, so the
			// header area repositions its headers and the floating header on each assignment.
			set
			{
				if (value != this.dropTargetColumn)
				{
					this.dropTargetColumn = value;
				}
				this.listView.UIElement.DirtyChildElements(true);

			}
		}
		
		public bool StartColumnDrag( Point cursorPosition )
		{
			// The flag is cleared first, so every early return below leaves no drag in progress.
			this.columnDragInProgress = false;

			// Selected column is set on down state in the selection manager, which also cancels the edit mode
			//
			if ( null == this.SelectedColumn )
				return false;

			ColumnMovingEventArgs args = new ColumnMovingEventArgs( this.SelectedColumn );

			// Synchronously dispatch the ColumnMoving event
			//
			this.listView.EventManager.FireEvent( UltraListViewEventIds.ColumnMoving, args );
			
			// Abort if canceled
			//
			if ( args.Cancel )
				return false;
			
			// Validate column drag start
			//
			UltraListViewColumnHeaderUIElement uiColumnHeader = this.ColumnHeaderElementFromPoint( cursorPosition );

			if ( null == uiColumnHeader )
				return false;

			// Compute relative delta of cursor position withing header
			//
			this.dragSourceColumnPixelDelta = cursorPosition.X - uiColumnHeader.Rect.X;

			this.columnDragInProgress = true;

			return this.columnDragInProgress;
		}
		
		/// <summary>
		/// Does nothing unless a drag is in progress or the cursor is over a header. Hovering over
		/// the dragged column's own header clears the target, and any other header becomes the
		/// target.
		/// </summary>
		public void OnColumnDragMove( Point cursorPos )
		{
			UltraListViewColumnBase	columnSrc	= this.DragSourceColumn;

			if ( null != columnSrc )
			{
				UIElement						uiHitUnknown	= this.listView.UIElement.ElementFromPoint( cursorPos );
				UltraListViewColumnHeaderUIElement	uiColumnHeader  = this.ColumnHeaderElementFromPoint(cursorPos );
				
				if ( null != uiColumnHeader )
				{
					UltraListViewColumnBase		columnDst = uiColumnHeader.Column;

					if ( columnDst != columnSrc )
					{
						this.DropTargetColumn = columnDst;
					}
					else 
					{					
						this.DropTargetColumn = null;
					}
				}
			}
		}
		
		/// <summary>
		/// Without a selected column, only the flag is reset. Otherwise, when the drag is not
		/// canceled and a target exists, the source column is moved to the target's index in
		/// VisibleColumns and ColumnMoved is raised. The finally block resets the flag, selection,
		/// target and offset, including on the early return inside the try.
		/// </summary>
		public void EndColumnDrag( bool canceled )
		{
			UltraListViewColumnBase columnSrc = this.SelectedColumn;
			if (columnSrc == null)
			{
				this.columnDragInProgress = false;
				return;
			}
			try
			{
				if (!canceled)
				{					
					UltraListViewColumnBase		columnSrcDrag	= this.DragSourceColumn;
					UltraListViewColumnBase		columnDstDrop	= this.DropTargetColumn;

					if (columnDstDrop == null)
					{
						return;
					}

					VisibleColumnsCollection	columnsCollection	= this.listView.VisibleColumns;

					int							indexDst			= columnsCollection.IndexOf( columnDstDrop );
					
					this.listView.RepositionColumnInDetailsView(columnSrcDrag, indexDst);

					ColumnMovedEventArgs args = new ColumnMovedEventArgs( columnSrcDrag );

					// Synchronously dispatch the ColumnMoved event				
					this.listView.EventManager.FireEvent( UltraListViewEventIds.ColumnMoved, args );
				}
			}
			finally
			{
				this.columnDragInProgress	= false;
				this.listView.SelectionManager.SelectedColumn	= null;
				this.DropTargetColumn		= null;
				this.dragSourceColumnPixelDelta	= 0;
			}
		}

		/// <summary>
		/// Only the X coordinate matters. The point is moved onto the header area's top edge before
		/// testing. The floating drag header is skipped, so the header underneath it is found.
		/// </summary>
		public UltraListViewColumnHeaderUIElement ColumnHeaderElementFromPoint( Point point )
		{
			UltraListViewColumnHeaderAreaUIElement uiAreaColumnHeader = this.listView.UIElement.GetDescendant( typeof(UltraListViewColumnHeaderAreaUIElement) ) as UltraListViewColumnHeaderAreaUIElement;

			if ( null == uiAreaColumnHeader )
				return null;

			point = new Point( point.X, uiAreaColumnHeader.RectInsideBorders.Y );

			for ( int i = 0; i < uiAreaColumnHeader.ChildElements.Count; i++ )
			{
				UltraListViewColumnHeaderUIElement uiColumnHeader = uiAreaColumnHeader.ChildElements[i] as UltraListViewColumnHeaderUIElement;

				if ( null == uiColumnHeader || uiColumnHeader is UltraListViewDragColumnHeaderUIElement )
					continue;

				if ( uiColumnHeader.Rect.Contains(point) )
				{
					return uiColumnHeader;
				}
			}

			return null;
		}		
	}
}
