using System;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// Use this object to handle tab drag and drop operations.
	/// </summary>
	public class TabDragManager : Infragistics.Shared.DisposableObject
	{
		#region Constructor

		/// <summary>
		/// The manager is required and stays fixed for the life of this object.
		/// </summary>
		public TabDragManager( TabManager manager )
		{
			if ( manager == null )
				throw new ArgumentNullException( "manager", "A valid 'TabManager' must be specified." );

			tabManager = manager;
		}

		#endregion Constructor

		#region Private Data Members

		private TabManager tabManager;

		private Control dragSourceControl;

		private ITabItem tabBeingDragged;

		private bool isDragging;

		private ITabItem dropTab;

		private DragDropIndicatorManager indicatorManager;

		private bool isValidDropLocation;

		private bool isDropPointBeforeDropTab;

		private Timer scrollTimer;

		/// <summary>
		/// lastHitTest supplies the scroll direction to the timer tick; lastPoint lets
		/// ProcessMouseMove skip repeated calls at the same position.
		/// </summary>
		TabHitTestInfo lastHitTest;
		Point lastPoint;

		#endregion Private Data Members

		#region Publics

		#region IsDragging

		public virtual bool IsDragging
		{
			get
			{
				return isDragging;
			}
		}

		#endregion IsDragging

		#region Tab

		public ITabItem Tab
		{
			get
			{
				return tabBeingDragged;
			}
		}

		#endregion Tab

		#region TabManager

		public TabManager TabManager
		{
			get
			{
				return tabManager;
			}
		}

		#endregion TabManager

		#endregion Publics

		#region Protected

		#region IndicatorManager

		protected DragDropIndicatorManager IndicatorManager
		{
			get
			{
				return indicatorManager;
			}
		}

		#endregion IndicatorManager

		#region ScrollTimer

		protected Timer ScrollTimer
		{
			get
			{
				if ( scrollTimer == null )
				{
					scrollTimer = Utilities.CreateTimer( );
					// Created on first use and disposed in DragEnded, so each drag gets a new
					// timer.
					scrollTimer.Tick += new EventHandler( OnScrollTimerTick );
				}

				return scrollTimer;
			}
		}

		/// <summary>
		/// Lets callers test for the timer without the ScrollTimer getter creating one.
		/// </summary>
		protected bool HasScrollTimer
		{
			get
			{
				return scrollTimer != null;
			}
		}

		#endregion ScrollTimer

		#region DragSourceControl

		protected Control DragSourceControl
		{
			get
			{
				return dragSourceControl;
			}
		}

		#endregion DragSourceControl

		#endregion Protected

		/// <summary>
		/// Start a drag operation
		/// </summary>
		/// <param name="tabOffset">Offset between the cursor and the tab.</param>
		/// <param name="tabToDrag">Tab to drag.</param>
		/// <param name="tabElement">Tab element for which the drag was initiated.</param>		
		public bool StartDrag( Point tabOffset, ITabItem tabToDrag, UIElement tabElement )
		{
			// The tab and source control are recorded only when InitiateDrag succeeds; otherwise
			// both are cleared, so ProcessMouseMove returns early.
			this.isDragging = this.InitiateDrag( tabOffset, tabToDrag, tabElement );

			if ( this.isDragging )
			{
				this.tabBeingDragged = tabToDrag;

				this.dragSourceControl = tabElement.Control;
			}
			else
			{
				this.dragSourceControl = null;
				this.tabBeingDragged = null;
			}

			return this.isDragging;
		}

		protected virtual bool InitiateDrag( Point tabOffset, ITabItem tabToDrag, UIElement tabElement )
		{
			// The indicator orientation is the reverse of the tab layout: horizontal tabs get a
			// vertical drop indicator.
			System.Windows.Forms.Orientation tabGorient = this.tabManager.IsVerticalTab ? Orientation.Horizontal : Orientation.Vertical;
			this.indicatorManager = new DragDropIndicatorManager( tabOffset, tabElement, tabGorient, tabElement.Control );
			return true;
		}

		private void OnScrollTimerTick( object sender, System.EventArgs e )
		{
			this.OnScrollTimerTick( );
		}

		/// <summary>
		/// Called when the scroll timer ticks.
		/// </summary>
		protected virtual void OnScrollTimerTick( )
		{
			// If we are dragging and the right for scrolling.
			//
			if ( this.IsDragging &&
				DragScrollDirection.None != this.lastHitTest.ScrollDirection )
			{
				// Each tick scrolls by one tab; the tick rate comes from GetScrollInterval.
				Infragistics.Win.UltraWinTabs.ScrollType scrollType = DragScrollDirection.Next == this.lastHitTest.ScrollDirection
					? ScrollType.Forward
					: ScrollType.Backward;
				
				this.TabManager.ScrollTabs( scrollType, 1 );
			}
		}

		/// <summary>
		/// Returns the appropriate scroll interval for the given distance from the edge of a scroll button.
		/// </summary>
		private static int GetScrollInterval( int distance )
		{
			// Smaller distances scroll more slowly: 10 gives 500 ms, 150 gives 100 ms, and 300 or
			// more gives 25 ms.
			if ( distance < 20 ) return 500;
			if ( distance < 100 ) return 200;
			if ( distance < 200 ) return 100;
			if ( distance < 300 ) return 50;
			return 25;
		}

		private void ForceControlUpdate( )
		{
			// Skipped when the control is gone or being disposed, so Update is never called on it.
			if ( this.dragSourceControl == null || this.dragSourceControl.IsDisposed || this.dragSourceControl.Disposing )
				return;

			this.dragSourceControl.Update( );
		}

		public virtual void ProcessMouseMove( System.Windows.Forms.MouseEventArgs e )
		{
			if ( this.dragSourceControl == null )
				return;

			// Uses the current screen mouse position, converted to client coordinates, rather than
			// the event's point.
			Point point = Control.MousePosition;
			Point clientPoint = this.dragSourceControl.PointToClient( point );

			// Avoid doing pointless work if the mouse hasn't moved since the last ProcessMouseMove
			// was called. This could happen when the tabs canot be scrolled to the direction they
			// are being dragged. In that case the clipped tabs would continue to light up in an
			// endless loop thus making drag move continuously after the mouse has stopped moving.
			// 
			if ( clientPoint == this.lastPoint )
				return;

			if ( this.indicatorManager != null && indicatorManager.IsDragIndicatorVisible )
			{
				UIElement strip = this.tabManager.TabGroupElement;
				if ( strip != null )
				{
					System.Windows.Forms.Control stripControl = strip.Control;
					if ( stripControl != null && !stripControl.IsDisposed && stripControl.IsHandleCreated )
					{
						// Repaints the area of the old drag indicator with a 5 px margin. Negative
						// spacing adds its size, so spacing -3 inflates by 8 px per side.
						Rectangle r = stripControl.RectangleToClient( this.indicatorManager.DragIndicatorRectangle );
						r.Inflate( 5, 5 );

						// Tab spacing sets negative to indicate that we should draw the tabs overlapping.
						// In that case handle it accordingly.
						// 
						int spacing = this.tabManager.InterTabSpacingResolved;
						if ( spacing < 0 )
							r.Inflate( -spacing, -spacing );

						if ( r.IntersectsWith(strip.DrawingRect ) && ! Infragistics.Win.UltraControlBase.IsUpdatingHelper( stripControl ) )
							stripControl.Invalidate(r, false);
					}
				}
			}

			TabHitTestInfo hitTest = this.TabManager.HitTest( clientPoint );

			UIElement element = hitTest.Element;
			ITabItem overTab = hitTest.Tab;

			// With no tab under the cursor, a drop is invalid, the cursor shows No, and
			// auto-scrolling runs if the cursor is in a scroll area.
			if ( element == null || overTab == null )
			{
				this.isValidDropLocation = false;
				this.dropTab = null;

				if ( this.indicatorManager != null )
				{
					if ( this.indicatorManager.IsDropIndicatorVisible )
					{
						// Repaints synchronously so the drop indicator shown before is cleared
						// from the control.
						ForceControlUpdate( );
					}

					this.indicatorManager.HideDropIndicator( );
				}

				if ( Cursor.Current != Cursors.No )
					Cursor.Current = Cursors.No;

				// A negative distance stops scrolling, the same as having no direction.
				if ( hitTest.ScrollDirection == DragScrollDirection.None ||
					hitTest.Distance < 0 )
				{
					// Disable the timer.
					//
					if ( this.HasScrollTimer )
						this.ScrollTimer.Enabled = false;
				}
				else
				{
					int scrollInterval = GetScrollInterval( hitTest.Distance );
					// The timer is restarted only when it is off or its interval changed, so small
					// moves at the same speed band do not reset its countdown.
					if ( ! this.HasScrollTimer || !this.ScrollTimer.Enabled || this.ScrollTimer.Interval != scrollInterval )
					{
						this.ScrollTimer.Interval = scrollInterval;
						this.ScrollTimer.Enabled = true;
					}
				}
			}
			else
			{
				// Disable the timer.
				//
				if ( this.HasScrollTimer )
					this.ScrollTimer.Enabled = false;

				this.isValidDropLocation = true;
				this.dropTab = overTab;

				// The element's rectangle in client coordinates of the drag source control,
				// widened below to the parent's extent across the strip.
				Rectangle screenRect = element.DrawingRect;
				bool vertTabs = tabManager.IsVerticalTab;
				if ( element.Parent != null )
				{
					Rectangle parentClip = element.Parent.DrawingRect;

					// In Outlook bar grabbing the tab by the bottom half of the tab caused house
					// keeping tab to be chosen. So we need to clamp the vertical extent to the vertical 
					// extent of the drawing rect of the parent.
					//
					if ( vertTabs )
					{
						screenRect.X = parentClip.X;
						screenRect.Width = parentClip.Width;
					}
					else
					{
						screenRect.Y = parentClip.Y;
						screenRect.Height = parentClip.Height;
					}
				}

				Rectangle absScreenRect = dragSourceControl.RectangleToScreen( screenRect );

				IndicatorAlignment insert;
				if ( vertTabs )
				{
					// The first half of the tab gives Near and the second half Far, and Far grows
					// the rectangle by one pixel. For a tab at X 100 with width 60, clientPoint.X below 130
					// is Near.
					if ( clientPoint.Y < screenRect.Y + screenRect.Height / 2 )
						insert = IndicatorAlignment.Near;
					else
					{
						absScreenRect.Height += 1;
						insert = IndicatorAlignment.Far;
					}
				}
				else
				{
					if ( clientPoint.X < screenRect.X + screenRect.Width / 2 )
						insert = IndicatorAlignment.Near;
					else
					{
						absScreenRect.Width += 1;
						insert = IndicatorAlignment.Far;
					}
				}

				TabOrientation tabOri = this.tabManager.TabOrientationResolved;
				// Near means "before the drop tab" for TopLeft, BottomLeft, LeftTop and RightTop;
				// the other orientations reverse it.
				switch ( tabOri )
				{
					case TabOrientation.TopLeft: isDropPointBeforeDropTab = insert == IndicatorAlignment.Near; break;
					case TabOrientation.TopRight: isDropPointBeforeDropTab = insert == IndicatorAlignment.Far; break;

					case TabOrientation.BottomLeft: isDropPointBeforeDropTab = insert == IndicatorAlignment.Near; break;
					case TabOrientation.BottomRight: isDropPointBeforeDropTab = insert == IndicatorAlignment.Far; break;

					case TabOrientation.LeftTop: isDropPointBeforeDropTab = insert == IndicatorAlignment.Near; break;
					case TabOrientation.LeftBottom: isDropPointBeforeDropTab = insert == IndicatorAlignment.Far; break;

					case TabOrientation.RightTop: isDropPointBeforeDropTab = insert == IndicatorAlignment.Near; break;
					case TabOrientation.RightBottom: isDropPointBeforeDropTab = insert == IndicatorAlignment.Far; break;
				}

				// If there are overlapping tabs (negative inter tab spacing), then adjust the 
				// drop indicator.
				// 			
				if ( this.indicatorManager != null )
				{					
					int spacing = tabManager.InterTabSpacingResolved;
					// With nonzero spacing, the indicator moves into the gap between tabs, except
					// before the first or after the last visible tab on the row. For spacing 5 on
					// TopLeft, "before" moves X by -3 and "after" by +2; odd spacing gives the
					// extra pixel to the "before" side.
					if ( 0 != spacing )
					{
						int row = tabManager.GetTabItemRowNumber( overTab );
						if ( ( isDropPointBeforeDropTab && tabManager.GetFirstVisibleTabOnRow( row ) != overTab )
							|| ( ! isDropPointBeforeDropTab && tabManager.GetLastVisibleTabOnRow( row ) != overTab ) )
						{
							switch ( tabOri )
							{
								case TabOrientation.TopLeft:
								case TabOrientation.BottomLeft:
									if ( isDropPointBeforeDropTab )
										absScreenRect.X -= spacing - spacing / 2;
									else
										absScreenRect.X += spacing / 2;
									break;

								case TabOrientation.TopRight:
								case TabOrientation.BottomRight:
									if ( isDropPointBeforeDropTab )
										absScreenRect.X += spacing - spacing / 2;
									else
										absScreenRect.X -= spacing / 2;
									break;

								case TabOrientation.LeftTop:
								case TabOrientation.RightTop:
									if ( isDropPointBeforeDropTab )
										absScreenRect.Y -= spacing - spacing / 2;
									else
										absScreenRect.Y += spacing / 2;
									break;

								case TabOrientation.LeftBottom:
								case TabOrientation.RightBottom:
									if ( isDropPointBeforeDropTab )
										absScreenRect.Y += spacing - spacing / 2;
									else
										absScreenRect.Y -= spacing / 2;
									break;
							}
						}
					}

					if ( this.indicatorManager != null )
					{
						this.indicatorManager.ShowDropIndicator( absScreenRect, insert );

						// The update is forced only when the hovered element changes, to avoid a
						// synchronous repaint on every move.
						if ( lastHitTest.Element != hitTest.Element )
							ForceControlUpdate( );
					}
				}

				if ( Cursor.Current != Cursors.Arrow )
					Cursor.Current = Cursors.Arrow;
			}

			// Kept for OnScrollTimerTick, which scrolls based on the last hit test.
			this.lastHitTest = hitTest;

			// The drag indicator follows the mouse in screen coordinates.
			if ( this.indicatorManager != null )
				this.indicatorManager.ShowDragIndicator( point );

			// Remember the last point for which we did all this.
			// 
			this.lastPoint = clientPoint;
		}

		public virtual void CancelDrag( )
		{
			this.DragEnded( );
		}

		protected virtual void DragEnded( )
		{
			// The timer and indicator are disposed and cleared, so the next drag creates new ones.
			this.isDragging = false;

			if ( this.HasScrollTimer )
			{
				this.scrollTimer.Enabled = false;

				this.scrollTimer.Dispose( );
				this.scrollTimer = null;
			}

			if ( this.indicatorManager != null )
			{
				this.indicatorManager.Dispose( );
				this.indicatorManager = null;
			}

			this.isValidDropLocation = false;

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Gets whether the drag operation should be cancelled when an Escape key is pressed.
		/// </summary>
		public virtual bool CancelOnEscape
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Perform the drag and drop processing.
		/// </summary>		
		public virtual void ProcessDrop( )
		{
			// A drop happens only if the last mouse move was over a tab; dropping a tab onto
			// itself changes nothing.
			if ( this.isValidDropLocation )
			{
				ITabItem tabToDrop = this.tabBeingDragged;
 
				if ( tabToDrop != this.dropTab )
				{
					RelativePosition position = isDropPointBeforeDropTab ? RelativePosition.Before : RelativePosition.After;

					// In right-to-left layout, Before and After swap so the visual side matches.
					if ( this.TabManager.RightToLeft )
						position = position == RelativePosition.After ? RelativePosition.Before : RelativePosition.After;

					this.TabManager.MoveTabItem( tabToDrop, dropTab, position );
				}
			}

			// DragEnded runs whether or not a tab was moved.
			this.DragEnded( );
		}

		protected override void OnDispose()
		{
			// Disposing during a drag ends it, releasing the timer and indicator.
			this.CancelDrag();
		}
	}

	#region TabHitTestInfo

	/// <summary>
	/// Provides information about what a TabHitTest finds.
	/// </summary>
	public struct TabHitTestInfo
	{
		#region Private Variables

		private ITabItem tab;
		private UIElement tabElement;
		private DragScrollDirection scrollDirection;
		private int distance;
		private System.Drawing.Rectangle rowAreaRect;

		#endregion

		#region Public Properties

		#region Tab

		/// <summary>
		/// Gets or sets the tab that the cursor is over.
		/// </summary>
		public ITabItem Tab
		{
			get
			{
				return this.tab;
			}
			set
			{
				this.tab = value;
			}
		}

		#endregion Tab

		#region Element

		/// <summary>
		/// Gets or sets the tab element that the cursor is over.
		/// </summary>
		public UIElement Element
		{
			get
			{
				return this.tabElement;
			}
			set
			{
				this.tabElement = value;
			}
		}

		#endregion Element

		#region ScrollDirection

		///<summary>
		///Indicates that we are in the scroll area and tell us the direction to scroll.
		///</summary>
		public DragScrollDirection ScrollDirection
		{
			get
			{
				return this.scrollDirection;
			}
			set 
			{
				this.scrollDirection = value;
			}
		}

		#endregion ScrollDirection

		#region Distance

		///<summary>
		///The distance from the cursor to the edge of the scroll button.
		///</summary>
		public int Distance
		{
			get
			{
				return this.distance;
			}
			set
			{
				this.distance = value;
			}
		}

		#endregion Distance

		#region RowAreaRect

		/// <summary>
		/// Gets or sets the area consumed by the row being hit tested.
		/// </summary>
		public System.Drawing.Rectangle RowAreaRect
		{
			get
			{
				return this.rowAreaRect;
			}
			set
			{
				this.rowAreaRect = value;
			}
		}

		#endregion RowAreaRect

		#endregion Public Properties
	}

	#endregion TabHitTestInfo
}
