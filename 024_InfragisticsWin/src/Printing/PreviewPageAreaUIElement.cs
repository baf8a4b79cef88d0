using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Printing
{
	// This UIElement represents the page area of the print preview 
	// that displays the layout of the preview pages
	//
	public class PreviewPageAreaUIElement : UIElement
	{
		// Private members
		//
		PreviewMouseAction		currentMouseAction;		// determines which operation will be performed
		Point					mouseDownLocation;		// Tracks the location where the mouse was pressed
		/// <summary>
		/// Holds a zero-based page index; -1 means the press did not land on a page, and
		/// OnPreviewMouseActionEnded restores -1.
		/// </summary>
		int						mouseDownPageNumber = -1;
		int						mouseDownScrollValueX;	// Tracks the horizontal scroll offset where the mouse was pressed
		int						mouseDownScrollValueY;	// Tracks the vertical scroll offset where the mouse was pressed
		double					mouseDownZoom;			// Tracks the zoom where the mouse was pressed
		Rectangle				mouseSelectionRect;		// Used by Snapshot and Zoom actions.

		// Timer responsible for monitoring the mouse when its outside the Page Area
		Timer					timer;
		/// <summary>
		/// Set only by a Snapshot press; it limits the selection via GetMaxSelectionRect and is
		/// handed to ProcessSnapshot on release.
		/// </summary>
		SnapshotInfo			snapshotInfo;
		/// <summary>
		/// Limits the scrolling done by OnTimerTick while a drag is outside the area; Empty when no
		/// drag is active.
		/// </summary>
		ScrollRange				maxScrollRange;

		/// <summary>
		/// The first tick waits this long before auto-scroll starts, so a brief exit from the area
		/// does not scroll at once.
		/// </summary>
		const int				InitialTimerInterval	= 500;	// ms
		/// <summary>
		/// After the first tick the timer runs at this faster rate until the mouse comes back
		/// inside or the action ends.
		/// </summary>
		const int				ScrollTimerInterval		= 20;	// ms

		PageOffsetInfo			pageOffsetInfo;
		TextUIElement			textElement;
		/// <summary>
		/// Non-empty only while the snapshot confirmation overlay is showing; OnOverlayTimerTick
		/// clears it.
		/// </summary>
		Rectangle				overlayRect;

		/// <summary>
		/// Create a PreviewPageAreaUIElement.
		/// </summary>
		/// <param name="parent">An UltraPrintPreviewControlUIElement the constitutes the parent of this object.</param>
		public PreviewPageAreaUIElement( UltraPrintPreviewControlUIElement parent )
			: base( parent )
		{
		}

		private UltraPrintPreviewControlBase PreviewControl
		{
			get { return this.Control as UltraPrintPreviewControlBase; }
		}

		/// <summary>
		/// Created on first use and reused on each layout pass, so the message element keeps its
		/// alignment and wrapping settings.
		/// </summary>
		private TextUIElement TextElement
		{
			get 
			{ 
				if ( textElement == null )
				{
					this.textElement = new TextUIElement( this, string.Empty );
					this.textElement.TextHAlign = HAlign.Center;
					this.textElement.TextVAlign = VAlign.Middle;
					this.textElement.FocusableMouseButtons = MouseButtons.None;
					this.textElement.MultiLine = true;
					this.textElement.WrapText = true;
				}

				return this.textElement; 
			}
		}

		internal PreviewMouseAction CurrentMouseAction
		{
			get { return this.currentMouseAction; }
		}

		#region InitAppearance

		/// <summary>
		/// This method resolves appearances based on the DisplayStyleResolved property. 
		/// </summary>
		/// <param name="appearance">The Appearance object to be resolved.</param>
		/// <param name="requestedProps">Flags that determine which properties should be resolved to.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.PreviewControl.ResolvePageAreaAppearance( ref appearance, ref requestedProps );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Called after a prior call to <b>InvalidateItemAllRegions</b> to give the 
		/// item a chance to reposition any child element it uses to present the item
		/// as a recursive process.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Clear the childeElements collection, and retrieve
			// it into a usable variable
			//
			ArrayList existingElements = childElementsCollection != null
				? childElementsCollection
				: null;
			// The old children stay in existingElements so page and page-number elements can be
			// reused below; anything not reused is dropped.
			childElementsCollection = null;

			// Check whether the Page Area is out of sight
			// 
			Rectangle rect = RectInsideBorders;
			// A zero or negative size means nothing can be shown, so the area is left with no
			// children.
			if ( rect.Width <= 0 || rect.Height <= 0 ) return;
			
			// Check whether there are any Pages at all.
			// If not, only display the bestFit zoom msg
			//
			UltraPrintPreviewControlBase preview = PreviewControl;
			// With no pages the area shows only the page area message, if one is set.
			if ( preview == null || preview.PageCount == 0 )
			{
				this.AddPageAreaMessageElement();
				return;
			}

			PreviewMetrics metrics				= preview.Metrics;
			Size		   pageBorderSize		= preview.PageBorderSize;
			int			   firstVisibleRow		= metrics.FirstVisibleRow;
			int			   maxVisibleRow		= metrics.MaximumVisibleRow;
			float		   zoom					= (float)metrics.VisibleZoom;
			Size		   visibleRowAreaSize	= metrics.VisibleRowAreaSize;
			int			   horizontalOffset		= metrics.HorizontalOffset;

			// Horizontally center the visible rows within the rectangle
			//
			int initialAdditionalLeft = 0;
			// The inset is 4 pixels on the top and left for the border and shadow, and 2 pixels on
			// the right and bottom for the shadow.
			Rectangle innerRect = Rectangle.FromLTRB( 
				rect.Left + 4, rect.Top + 4, rect.Right - 2, rect.Bottom - 2 ); // 4:Borders and page shadow; 2: Page shadow.
			// For example, a 300-pixel row area inside a 500-pixel inner rect gives a left offset
			// of (500 - 300) / 2 = 100.
			if ( visibleRowAreaSize.Width < innerRect.Width )
				initialAdditionalLeft = ( innerRect.Width - visibleRowAreaSize.Width ) / 2;

			// Vertical start offset of the first visible row. This is usually calculated by the
			// metrics class. 
			//
			int initialTop = rect.Top + metrics.FirstVisibleRowVerticalOffset;
			if ( visibleRowAreaSize.Height < innerRect.Height ) // Center the visible area vertically
				initialTop += ( innerRect.Height - visibleRowAreaSize.Height ) / 2;
			
			// Process the visible rows
			// 
			bool drawShadows = true;
			int extraRowWidth		= metrics.PageNumberExtraRowWidth;
			int extraRowHeight		= metrics.PageNumberExtraRowHeight;
			Size pageNumberSize		= metrics.PageNumberTextSize;
			PageNumberDisplayStyle displayStyle = preview.Settings.PageNumberDisplayStyleResolved;
			bool pageNumberBelowEachPage	= displayStyle == PageNumberDisplayStyle.BelowEachPage;
			bool pageNumberLeftOfRow		= displayStyle == PageNumberDisplayStyle.LeftOfRow;

			for ( int row = firstVisibleRow; row <= maxVisibleRow; row++ )
			{
				Size rowSize = metrics.GetRowSize(row);
				// Rows that end above the visible top take no space on screen, but initialTop
				// still moves past them below.
				if ( initialTop + rowSize.Height > rect.Y )
				{
					int firstPageInRow	= metrics.GetFirstPageInRow( row );
					int lastPageInRow	= metrics.GetLastPageInRow( row );
					int left			= horizontalOffset + rect.Left;

					// Add page number element first as the only or left-most item
					#region PageNumberLeftOfRow
					if ( pageNumberLeftOfRow )
					{
						// Reuse PreviewPageNumbeUIElements.
						// 
						PreviewPageNumberUIElement pageNumberElement = ExtractExistingElement( existingElements, typeof( PreviewPageNumberUIElement ), true ) as PreviewPageNumberUIElement;
						// The row label shows the page number of the first page in the row.
						int pageNumber = preview.GetPreviewPage( firstPageInRow ).PageNumber;
						if ( null == pageNumberElement )
							pageNumberElement = new PreviewPageNumberUIElement( this, pageNumber );
						else
							pageNumberElement.Initialize( pageNumber );

						int pageNumberTop = initialTop + ( rowSize.Height - pageNumberSize.Height ) / 2;
						pageNumberElement.Rect = new Rectangle( left, pageNumberTop, pageNumberSize.Width, pageNumberSize.Height );
						this.ChildElements.Add( pageNumberElement );
					}

					#endregion // PageNumberLeftOfRow

					// Create some space if the PageNumberDisplayStyle is set to LeftOfRow.
					// This will make it easier for the user to identify which page number
					// corresponds to which page as they are located some distance apart
					//					
					left += extraRowWidth;
					// The centering offset is added to every row, so all rows stay centered as one
					// block.
					left += initialAdditionalLeft;

					// Only allow extra space if between pages if 
					// the width of the rows is less than the row area width
					if ( rowSize.Width < visibleRowAreaSize.Width )
						left += (visibleRowAreaSize.Width - rowSize.Width) / 2;

					// Process each page in the row
					for ( int page = firstPageInRow; page <= lastPageInRow; page++ )
					{
						UltraPreviewPageInfo pageInfo = preview.GetPreviewPage( page );
						// The display size changes with the zoom; the border is added after
						// scaling, so the border width does not change with zoom.
						Size pageSize = metrics.ConvertToDisplaySize( pageInfo.PhysicalSize, zoom );

						// Add the Page border to the Page Size
						//
						pageSize += pageBorderSize;

						// Make space for a drop-shadow
						//
						Rectangle pageFrameRect = new Rectangle( left, initialTop, pageSize.Width, pageSize.Height );
						// The 2 extra pixels match the 2-pixel shadow strips placed at the right
						// and bottom edges below.
						if ( drawShadows )
						{
							pageFrameRect.Width		+= 2;
							pageFrameRect.Height	+= 2;
						}
						
						// Determine the initial rect
						//
						Rectangle initialPageFrameRect = pageFrameRect;

						// If the PageNumberDisplayStyle is set to BelowEachPage,
						// reserve space below the page
						//
						if ( pageNumberBelowEachPage )
							initialPageFrameRect.Height += extraRowHeight;

						// If the height of the resultant rectangle is less than
						// that of the row, vertically center it
						//
						if ( initialPageFrameRect.Height < rowSize.Height )
						{
							// Pages shorter than the row are centered vertically. pageFrameRect
							// moves with initialPageFrameRect so the shadows stay with the page.
							int additionalTop = ( rowSize.Height - initialPageFrameRect.Height ) / 2;

							initialPageFrameRect.Y	+= additionalTop;
							pageFrameRect.Y			+= additionalTop;
						}

						// If the newly defined rect intersects with the display rect,
						// add a page element to it
						//
						if ( initialPageFrameRect.IntersectsWith( rect ) )
						{
							// The page rect leaves out the shadow and the page number space; the
							// frame rect includes them.
							Rectangle pageRect	= 
								new Rectangle( left, pageFrameRect.Y, pageSize.Width, pageSize.Height );

						    // Reuse PreviewPageFrameUIElement elements wherever possible.
						    // 
						    PreviewPageFrameUIElement pageElement = ExtractExistingElement( existingElements, typeof( PreviewPageFrameUIElement ), true, pageInfo ) as PreviewPageFrameUIElement;
						    if ( null == pageElement )
						        pageElement = new PreviewPageFrameUIElement( this, pageInfo );
						    else
						        pageElement.Initialize( pageInfo );
							pageElement.Rect				= initialPageFrameRect;
							pageElement.PageRect			= pageRect;

							if ( pageNumberBelowEachPage )
							{
								// The number sits 8 pixels above the bottom of the reserved strip
								// and is centered horizontally under the page.
								pageElement.PageNumberRect		= new Rectangle( 
									initialPageFrameRect.Left + ( initialPageFrameRect.Width - pageNumberSize.Width ) / 2,
									initialPageFrameRect.Bottom - ( pageNumberSize.Height + 8 ),
									pageNumberSize.Width,
									pageNumberSize.Height );
							}
							else
							{
								// An empty rect stops the frame element from adding a page-number
								// child.
								pageElement.PageNumberRect		= Rectangle.Empty;
							}

							if ( drawShadows )
							{
								// The strips are offset 2 pixels from the page corner so the
								// shadow looks cast down and to the right.
								pageElement.ShadowRightRect		= new Rectangle( pageFrameRect.Right - 2 , pageFrameRect.Top + 2, 2, pageSize.Height );
								pageElement.ShadowBottomRect	= new Rectangle( pageFrameRect.Left + 2, pageFrameRect.Bottom - 2, pageSize.Width, 2 );
							}
							else
							{
								pageElement.ShadowRightRect		= Rectangle.Empty;
								pageElement.ShadowBottomRect	= Rectangle.Empty;
							}
							this.ChildElements.Add( pageElement );
						}
						
						// The loop moves past the frame width, which includes the shadow, plus a
						// 6-pixel gap whether or not the page was added.
						left += pageFrameRect.Width + 6; // 6: Margins

						// Stop if the visible width is covered
						//
						if ( left >= rect.Right ) break;
					}
				}
				initialTop +=  rowSize.Height;

				// Leave a 6 pixel distance between rows
				//
				initialTop += 6;

				// Return if the initial top is beyond the 
				// bounds of the visible area
				//
				if ( initialTop >= rect.Bottom ) break;
			}

			// The message element is added after the pages so it is placed on top of them.
			AddPageAreaMessageElement();
		}

		#endregion // PositionChildElements

		#region SupportsHorizontalMousePanning

		/// <summary>
		/// Overridden. Clip the children to avoid drawing on the scroll bars once we render beyond the stuff inside the scrollbars.
		/// </summary>
		protected override bool ClipChildren
		{
			get { return true; }
		}

		/// <summary>
		/// Overridden. Determines whether the element supports horizontal mouse panning.
		/// </summary>
		protected override bool SupportsHorizontalMousePanning
		{
			get 
			{ 
				UltraPrintPreviewControlBase preview = PreviewControl;
				return preview != null && preview.SupportsHorizontalMousePanning;
			}
		}

		#endregion // SupportsHorizontalMousePanning

		#region SupportsVerticalMousePanning

		/// <summary>
		/// Overridden. Determines whether the element supports vertical mouse panning.
		/// </summary>
		protected override bool SupportsVerticalMousePanning
		{
			get 
			{ 
				UltraPrintPreviewControlBase preview = PreviewControl;
				return preview != null && preview.SupportsVerticalMousePanning;
			}
		}

		#endregion // SupportsVerticalMousePanning

		#region OnMousePanHorizontal

		/// <summary>
		/// Handles horizontal mouse panning.
		/// </summary>
		/// <param name="delta">Number of horizontal mouse wheel clicks. This indicates the panning orientation as well as distance.
		/// Positive values imply panning to the left and negative values imply panning to the right.</param>
		protected override void OnMousePanHorizontal( int delta )
		{
			this.PreviewControl.ProcessHorizontalMousePan( delta );
		}

		#endregion // OnMousePanHorizontal

		#region OnMousePanVertical

		/// <summary>
		/// Handles vertical mouse panning.
		/// </summary>
		/// <param name="delta">Number of vertical mouse wheel clicks. This indicates the panning orientation as well as distance.
		/// Positive values imply panning up and negative values imply panning down.</param>
		protected override void OnMousePanVertical( int delta )
		{
			this.PreviewControl.ProcessVerticalMousePan( delta );
		}

		#endregion // OnMousePanVertical

		#region OnMouseDown

		/// <param name="e"></param>
		/// <param name="adjustableArea"></param>
		/// <param name="captureMouseForElement"></param>
		/// <returns></returns>
		protected internal override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// A new press ends any capture still held from an earlier action, which resets the
			// action state.
			if ( this.currentMouseAction != PreviewMouseAction.None && this.HasCapture )
                this.ControlElement.TerminateCapture();

			if ( e.Button == MouseButtons.Left )
			{
				this.mouseDownLocation = new Point( e.X, e.Y );

				ControlUIElementBase controlElement = this.ControlElement;
				UltraPrintPreviewControlBase preview = controlElement.Control as UltraPrintPreviewControlBase; 
				// The action is decided once at press time; changing the setting mid-drag has no
				// effect until the next press.
				this.currentMouseAction = preview.Metrics.PreviewMouseActionResolved;
				if ( this.currentMouseAction != PreviewMouseAction.None )
				{
					// These starting values are the base for Hand panning, for the selection-rect
					// math, and for the "view changed" checks on release.
					this.mouseDownScrollValueX = preview.Metrics.HorizontalScrollInfo.Value;
					this.mouseDownScrollValueY = preview.Metrics.VerticalScrollInfo.Value;
					this.mouseDownZoom = preview.Metrics.VisibleZoom;

					controlElement.CaptureMouseForElement( this );
					// If capture did not take, the action is cancelled at once so no state from
					// this press stays behind.
					if ( controlElement.ElementWithMouseCapture == this )
					{						
						captureMouseForElement	= this;
						Cursor.Current			= this.Cursor;
						
						switch( this.currentMouseAction )
						{
							case PreviewMouseAction.DynamicZoom:
							{
								if ( preview.PageCount > 0 )
									this.pageOffsetInfo = preview.Metrics.CreatePageOffsetInfo( new Point( e.X - this.Rect.X, e.Y - this.Rect.Y ) );
								else
									this.pageOffsetInfo = null;
							}
							break;
							case PreviewMouseAction.Snapshot:
							{
								UIElement elementAtMouseDownLocation = this.ElementFromPoint( new Point(e.X, e.Y) );

								// Page numbers are one-based; the stored value is zero-based.
								if ( elementAtMouseDownLocation is PreviewPageUIElement )
									this.mouseDownPageNumber = ((PreviewPageUIElement)elementAtMouseDownLocation).Page.PageNumber - 1;

								this.snapshotInfo	= preview.Metrics.CreateSnapshotInfo(
									new Point( e.X - this.Rect.X, e.Y - this.Rect.Y ), elementAtMouseDownLocation );
								if ( this.snapshotInfo != null )
									this.maxScrollRange = this.snapshotInfo.ScrollRange;
							}
							break;
							case PreviewMouseAction.ZoomOut:
							case PreviewMouseAction.ZoomIn:
							{
								if ( preview.PageCount > 0 )
								{
									this.maxScrollRange	= preview.Metrics.CalculateVisibleAreaScrollRange();
									// Called at once so the selection rect starts at a point and
									// the timer state is set before any move.
									this.ProcessMouseMove( e.X, e.Y );
								}
								else
									this.maxScrollRange = ScrollRange.Empty;
							}
							break;
						}
					}
					else
						this.OnPreviewMouseActionEnded();

					// The press is handled here; the base class does not see it.
					return true;
				}
			}

			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}

		#endregion // OnMouseDown

		#region OnMouseMove

		/// <param name="e"></param>
		protected internal override void OnMouseMove( MouseEventArgs e )
		{
			if ( this.currentMouseAction != PreviewMouseAction.None )
				this.ProcessMouseMove( e.X, e.Y );


			base.OnMouseMove( e );
		}

		#endregion // OnMouseMove

		#region OnMouseUp

		/// <param name="e"></param>
		/// <returns></returns>
		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			UltraPrintPreviewControlBase preview = (UltraPrintPreviewControlBase)this.PreviewControl;
			if ( preview == null ) return false;

			switch( this.currentMouseAction )
			{
				case PreviewMouseAction.Snapshot:
				{
					// Generate a bitmap of the snapshot; also add it to the clipboard
					// if its a single-click based transaction
					//
					this.overlayRect = Rectangle.Empty;
					// A click with no drag and no scroll copies the whole element; a drag copies
					// only the selected region.
					if	(
						this.mouseDownLocation	== new Point( e.X, e.Y ) &&
						this.mouseDownScrollValueX	== preview.Metrics.HorizontalScrollInfo.Value &&
						this.mouseDownScrollValueY	== preview.Metrics.VerticalScrollInfo.Value
						)
					{
						if ( preview.Metrics.CopyElementToClipboard( this ) )
							this.overlayRect = this.Rect;
					}
					else
					{
						Rectangle modifiedMouseSelectionRect = this.mouseSelectionRect;
						// Selection coordinates are control-relative; metrics expects them
						// relative to this element.
						modifiedMouseSelectionRect.Offset( -this.Rect.Left, -this.Rect.Top );
						this.overlayRect = preview.Metrics.ProcessSnapshot( this.snapshotInfo, modifiedMouseSelectionRect );
					}

					// To provide a visible feedback that the snapshot was successfully
					// created, display an overlay rectangle (a rectangle that has the snapshot
					// rect that was created, and a message in it) for a very brief amount of time.
					//
					if ( !this.overlayRect.Size.IsEmpty )
					{
						// Each snapshot uses its own timer, which releases itself in
						// OnOverlayTimerTick. It is separate from the auto-scroll timer.
						Timer timer = Utilities.CreateTimer();
						timer.Tick += new EventHandler( this.OnOverlayTimerTick );
						timer.Interval = 800; // Display for 800 milliseconds
						timer.Start();
					}
				}
				break;
				
				case PreviewMouseAction.ZoomIn:
				{
					Rectangle modifiedMouseSelectionRect = this.mouseSelectionRect;					
					modifiedMouseSelectionRect.Offset( -this.Rect.Left, -this.Rect.Top );
					preview.Metrics.ProcessZoomIn( modifiedMouseSelectionRect );
				}
				break;
				
				case PreviewMouseAction.ZoomOut:
				{
					Rectangle modifiedMouseSelectionRect = this.mouseSelectionRect;
					modifiedMouseSelectionRect.Offset( -this.Rect.Left, -this.Rect.Top );
					preview.Metrics.ProcessZoomOut( modifiedMouseSelectionRect );
				}
				break;
				
				case PreviewMouseAction.Hand:
				case PreviewMouseAction.DynamicZoom:
				{
					// If the UI of the control has been modified by the operation, then
					// add it to the ViewHistory
					//
					if	(
						this.mouseDownLocation != new Point( e.X, e.Y ) ||
						this.mouseDownZoom != preview.Metrics.VisibleZoom ||
						this.mouseDownScrollValueX != preview.Metrics.HorizontalScrollInfo.Value ||
						this.mouseDownScrollValueY != preview.Metrics.VerticalScrollInfo.Value
						)
					{
						preview.Metrics.AddToViewHistory();
					}
				}
				break;
									
			} // switch( this.currentMouseAction )

			// The state is reset before the base handler runs, so any re-entrant move sees no
			// active action.
			this.OnPreviewMouseActionEnded();

			return base.OnMouseUp( e );
		}

		#endregion // OnMouseUp

		#region OnOverlayTimerTick

		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnOverlayTimerTick( object sender, EventArgs e )
		{
			Timer timer = sender as Timer;
			// The handler is detached before disposing, so the timer holds no reference to this
			// element.
			timer.Tick -= new EventHandler( this.OnOverlayTimerTick );
			timer.Stop();
			timer.Dispose();
			this.overlayRect = Rectangle.Empty;
			this.Invalidate();
		}

		#endregion // OnOverlayTimerTick

		#region OnCaptureAborted

		protected internal override void OnCaptureAborted()
		{
			// Losing capture ends the action the same way releasing the button does, stopping the
			// auto-scroll timer.
			this.OnPreviewMouseActionEnded();

			base.OnCaptureAborted ();
		}

		#endregion // OnCaptureAborted

		#region CancelCaptureOnEscape

		/// <summary>
		/// Gets a value indicating whether mouse capture should be terminated if the escape key is pressed.
		/// </summary>
		public override bool CancelCaptureOnEscape
		{
			get 
			{
				switch( this.currentMouseAction )
				{
					// Escape does not cancel pan and dynamic zoom, which change the view live.
					case PreviewMouseAction.Hand:
					case PreviewMouseAction.DynamicZoom:
						return false;

					case PreviewMouseAction.Snapshot:
					case PreviewMouseAction.ZoomOut:
					case PreviewMouseAction.ZoomIn:
						return true;
				}

				return true;
			}
		}

		#endregion // CancelCaptureOnEscape

		#region OnAfterDraw

		/// <summary>
		/// Over-ridden. Used to draw the rectangle when the Snapshot or Zoom buttons are being clicked
		/// </summary>
		/// <param name="defaultDrawParams"></param>
		protected override void OnAfterDraw( ref Infragistics.Win.UIElementDrawParams defaultDrawParams )
		{
			// Draw the selection rect.
			//
			if ( !this.mouseSelectionRect.Size.IsEmpty )
				defaultDrawParams.DrawBorders( 
					UIElementBorderStyle.Dotted, Border3DSide.All, 
					SystemColors.WindowFrame, SystemColors.WindowFrame, 
					this.mouseSelectionRect, defaultDrawParams.InvalidRect );

			// If there is to be an overlay for the snapshot display it here
			//
			if ( !this.overlayRect.Size.IsEmpty )
			{
				AppearanceData ad = new AppearanceData( );

				// An alpha of 170 out of 255 darkens the region but leaves the snapshot content
				// visible underneath.
				ad.BackColor = Color.FromArgb( 170, 0, 0, 0 ); // semi-transparent black

				defaultDrawParams.DrawBackColor( ref ad, this.overlayRect, 
					Rectangle.Intersect( this.overlayRect, defaultDrawParams.InvalidRect ), this.Enabled, null );

				// Get a message from the SR resources, and draw it in the center of the rect
				//
				string message = Infragistics.Shared.SR.GetString( "PrintPreview_Snapshot_Text" );
				if ( message != null && message.Length > 0 )
				{
					SizeF stringSize = DrawUtility.MeasureString(
						defaultDrawParams.Graphics, message, defaultDrawParams.Font,
						this.overlayRect.Size, DrawUtility.GetGdiDrawStringFlags( this ) );

					// Padding of 8 x 4 pixels; the 3,2 offset below roughly centers the text
					// within it.
					stringSize.Height += 4;
					stringSize.Width += 8;

					Rectangle textRect = this.overlayRect;
					// The text box is reduced and centered only in the directions where the text
					// is smaller than the overlay; otherwise it fills the overlay.
					if ( stringSize.Height < textRect.Height )
					{
						textRect.Y += ( textRect.Height - (int)stringSize.Height ) / 2;
						textRect.Height = (int)stringSize.Height;

					}
					
					if ( stringSize.Width < textRect.Width )
					{
						textRect.X += ( textRect.Width - (int)stringSize.Width ) / 2;
						textRect.Width = (int)stringSize.Width;
					}

					// Draw an opaque rect behind the string
					//
					ad.BackColor = Color.FromArgb( 255, 0, 0, 0 ); // opaque black
					defaultDrawParams.DrawBackColor( ref ad, textRect,
						Rectangle.Intersect( textRect, defaultDrawParams.InvalidRect ), this.Enabled, null );

					// Draw the message in white within the opaque rect
					//
					textRect.Offset( 3, 2 );
					DrawUtility.DrawString( defaultDrawParams.Graphics, message, defaultDrawParams.Font,
						textRect, Color.White, DrawUtility.GetGdiDrawStringFlags( this ) );
				}
			}

			base.OnAfterDraw( ref defaultDrawParams );
		}

		#endregion // OnAfterDraw


		#region UIRole

		/// <summary>
		/// Provide a hook to an AppStyling UIRole
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get { return Infragistics.Win.Misc.StyleUtils.GetRole(this.PreviewControl, Infragistics.Win.Misc.StyleUtils.Role.PrintPreviewPageArea); }
		}


		#endregion //UIRole

		#region OnPreviewMouseActionEnded

		private void OnPreviewMouseActionEnded( )
		{
			if ( this.currentMouseAction == PreviewMouseAction.None )
				return;

			// Remove the selection rect
			//
			this.mouseSelectionRect = Rectangle.Empty;
			// Reset so stale values cannot affect the "view changed" checks of the next action.
			this.mouseDownZoom = 0.0D;
			this.mouseDownLocation = Point.Empty;
			this.mouseDownScrollValueX = 0;
			this.mouseDownScrollValueY = 0;

			this.currentMouseAction = PreviewMouseAction.None;

			// if there was a clip, terminate it
			//
			this.maxScrollRange = ScrollRange.Empty;
			this.snapshotInfo = null;
			this.mouseDownPageNumber = -1;
			this.pageOffsetInfo = null;
			this.Invalidate( false );
			// Stops auto-scroll even if the mouse is still outside the area.
			this.StopTimer( );
		}

		#endregion // OnPreviewMouseActionEnded

		#region Timer methods

		private void StartTimer( )
		{
			this.StopTimer( );
			this.timer = Utilities.CreateTimer();
			this.timer.Tick += new EventHandler( this.OnTimerTick );
			this.timer.Interval = InitialTimerInterval;
			this.timer.Start( );
		}

		private void OnTimerTick( object sender, EventArgs e )
		{
			UltraPrintPreviewControlBase preview = PreviewControl;
			if ( preview == null || preview.IsDisposed )
				return;

			// Switch to the fast interval after the first delay has passed.
			if ( this.timer.Interval == InitialTimerInterval )
				this.timer.Interval = ScrollTimerInterval;

			// If the mouse has gone beyond the visible rect, scroll it accordingly
			//
			Point mouseLocation = preview.PointToClient( Control.MousePosition );
			Rectangle rect = this.Rect;
			if ( mouseLocation.X < rect.Left )
                preview.Metrics.ScrollHorizontal( ScrollBarAction.LineUp, this.maxScrollRange );
			else if ( mouseLocation.X >= rect.Right )
                preview.Metrics.ScrollHorizontal( ScrollBarAction.LineDown, this.maxScrollRange );
			if ( mouseLocation.Y < rect.Top )
                preview.Metrics.ScrollVertical( ScrollBarAction.LineUp, this.maxScrollRange );
			else if ( mouseLocation.Y >= rect.Bottom )
                preview.Metrics.ScrollVertical( ScrollBarAction.LineDown, this.maxScrollRange );

			// Recomputes the selection after scrolling so it stretches to the new scroll position.
			this.ProcessMouseMove( mouseLocation.X, mouseLocation.Y );
		}

		private void StopTimer( )
		{
			if ( this.timer == null )
				return;

			this.timer.Stop( );
			this.timer.Tick -= new EventHandler( this.OnTimerTick );
			this.timer.Dispose( );
			this.timer = null;
		}

		/// <summary>
		/// Over-ridden. Dispose the UIElement.
		/// </summary>
		protected override void OnDispose()
		{
			this.StopTimer( );
			base.Dispose( );
		}

		#endregion // Timer methods

		#region ProcessMouseMove

		/// <param name="x"></param>
		/// <param name="y"></param>
		private void ProcessMouseMove( int x, int y )
		{
			ControlUIElementBase controlElement = this.ControlElement;
			
			// Moves arriving after capture is lost are ignored.
			if ( controlElement == null || controlElement.ElementWithMouseCapture != this )
				return;

			UltraPrintPreviewControlBase preview = (UltraPrintPreviewControlBase)controlElement.Control;
			switch( this.currentMouseAction )
			{
				
				case PreviewMouseAction.Hand:
				{
					// Dragging right or down lowers the scroll value, so the content follows the
					// pointer.
					int deltaX		= this.mouseDownLocation.X - x;
					int deltaY		= this.mouseDownLocation.Y - y;
					int xValue		= this.mouseDownScrollValueX + deltaX;
					int yValue		= this.mouseDownScrollValueY + deltaY;

					preview.Metrics.Scroll( xValue, yValue, true );
				}
				break;
				
				case PreviewMouseAction.DynamicZoom:
				{
					int deltaY = this.mouseDownLocation.Y - y;
					double changedZoom;
					// With no vertical movement, the zoom and scroll are left as they are.
					if ( 0 == deltaY ) 
						return;
					else if ( deltaY > 0 )
						changedZoom = this.mouseDownZoom *
							Math.Pow( (double)preview.MaximumZoom / this.mouseDownZoom, (double)deltaY / Utilities.GetPrimaryScreen().Bounds.Height );
					else
						changedZoom = this.mouseDownZoom *
							Math.Pow( (double)preview.MinimumZoom / this.mouseDownZoom, Math.Abs((double)deltaY) / Utilities.GetPrimaryScreen().Bounds.Height );

					preview.Metrics.SetZoom( changedZoom );

					// Scrolls so the point under the original press stays under the cursor at the
					// new zoom.
					preview.Metrics.ScrollUsingPageOffsetInfo( this.pageOffsetInfo );
 					preview.Update( );
				}
				break;
					
				case PreviewMouseAction.Snapshot:
				case PreviewMouseAction.ZoomOut:
				case PreviewMouseAction.ZoomIn:
				{
					// Check whether a timer must be started or stopped
					//
					Rectangle rect = this.Rect;
					// The timer runs only while the pointer is outside the area, and is not
					// restarted if it is already running.
					if ( rect.Contains( x, y ) )
						this.StopTimer( );
					else if ( this.timer == null )
						this.StartTimer( );


					// Calculate the XY coordinates
					//
					Size deltaScrollSize = new Size(
						preview.Metrics.HorizontalScrollInfo.Value - this.mouseDownScrollValueX,
						preview.Metrics.VerticalScrollInfo.Value - this.mouseDownScrollValueY );

					// The rect is built from the press point moved by the scroll since the press.
					// Width and height may be negative when dragging up or left.
					Size finalDelta = new Size(
						deltaScrollSize.Width + ( x - this.mouseDownLocation.X ),
						deltaScrollSize.Height + ( y - this.mouseDownLocation.Y ) );

					Point upperLeft = new Point( 
						this.mouseDownLocation.X - deltaScrollSize.Width,
						this.mouseDownLocation.Y - deltaScrollSize.Height );

					Rectangle newlyModifiedRect = new Rectangle( upperLeft, finalDelta );

					// If its a Snapshot, restrict the modified rect to the bounds of the Page Area
					//
					if ( this.currentMouseAction != PreviewMouseAction.Snapshot )
						this.mouseSelectionRect = newlyModifiedRect;
					else
					{
						Rectangle maxRect = preview.Metrics.GetMaxSelectionRect( this.snapshotInfo );
						// Normalize makes the size positive before clipping; zoom selections are
						// passed on without normalizing.
						this.mouseSelectionRect = Rectangle.Intersect( Infragistics.Win.Misc.Utilities.Normalize( newlyModifiedRect ), maxRect );
					}

					// invalidate the control to draw the new rectangle
					//
					preview.Invalidate( );
				}
				break;
			}
		}

		#endregion // ProcessMouseMove

		#region AddPageAreaMessageElement Method

		private void AddPageAreaMessageElement( )
		{
			string pageAreaMessage = this.PreviewControl.PageAreaMessage;
			if ( pageAreaMessage != null && pageAreaMessage.Length > 0 )
			{
				this.TextElement.Text = pageAreaMessage;
				this.TextElement.Rect = this.Rect;
				this.ChildElements.Add( this.TextElement );
			}
		}

		#endregion AddPageAreaMessageElement Method
	}
}
