using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// UI element that represents the portion of the preview page that is currently visible in the preview area.
	/// </summary>
	public class PreviewPageViewBoxUIElement : AdjustableUIElement
	{
		/// <summary>
		/// Constructor for PreviewPageViewBoxUIElement
		/// </summary>
		/// <param name="parent"></param>
		public PreviewPageViewBoxUIElement( PreviewPageUIElement parent )
			: base( parent, true, true )
		{
		}

        private UltraPrintPreviewControlBase PreviewControl
        {
            get
            {
                return this.Control as UltraPrintPreviewControlBase;
            }
        }

        private UltraPreviewPageInfo Page
        {
            // This assumes the parent is always a PreviewPageUIElement, which the constructor
            // enforces.
            get
            {
                PreviewPageUIElement pageElement = this.Parent as PreviewPageUIElement;

                return pageElement.Page;
            }
        }


		/// <summary>
		/// Returns or sets the border style for the element.
		/// </summary>
		/// <remarks>
		/// <para class="body">The default implementation of this property returns the resolved page view box border style defined by the control.</para>
		/// </remarks>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.PreviewControl.PageViewBoxBorderStyleResolved;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Inintialize the structure with the default values
		/// </summary>
		/// <param name="appearance">AppearanceData structure</param>
		/// <param name="requestedProps">An enumerated list that dictates to the objects InitAppearance method which properties are being requested of it</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
            // When the view box belongs to a thumbnail, let the thumbnail resolve
            // the view box appearance first.
            // 
            UltraPrintPreviewThumbnail thumbnail = this.PreviewControl as UltraPrintPreviewThumbnail;
            if ( null != thumbnail )
                thumbnail.ResolveViewBoxAppearance( ref appearance, ref requestedProps );

			// Resolve the cursor here so it can be styled.
			// 
			if ( Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.Cursor ) )
			{
				// During a drag the cursor is a closed hand. Otherwise it is an open hand only
				// when dragging is possible: with Free mode, or with RestrictWithinPage when the
				// box does not already cover the whole page.
				if ( this.viewBeingRepositioned )
					appearance.Cursor = this.PreviewControl.GetCursor( CursorType.HandClosed );
				else
				{
                    ViewBoxDragMode dragMode = null == thumbnail ? ViewBoxDragMode.None : thumbnail.ViewBoxDragModeResolved;
					if ( dragMode == ViewBoxDragMode.Free ||
						( dragMode == ViewBoxDragMode.RestrictWithinPage &&
						  Rectangle.Intersect( this.RectInsideBorders, ((UIElement)this.Parent).RectInsideBorders ) 
						  != ((UIElement)this.Parent).RectInsideBorders ) )
					{
						appearance.Cursor = this.PreviewControl.GetCursor( CursorType.HandOpen );
					}
				}

				// The cursor flag is cleared only when a cursor was actually set, which lets base
				// resolution supply one otherwise.
				if ( null != appearance.Cursor )
					requestedProps &= ~AppearancePropFlags.Cursor;
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}


		/// <summary>
		/// Gets the rect in client area that is to be adjusted when this element is being adjusted.
		/// </summary>
		public override Rectangle RectInsideBorders
		{
			get
			{
				// Matches the 2 px inflation applied by the page element, so this rectangle is the
				// visible area the box represents.
				Rectangle rectInsideBorder = this.Rect;

				rectInsideBorder.Inflate( -2, -2 );

				return rectInsideBorder;
			}
		}

		/// <summary>
		/// Called after the border for the element is drawn.
		/// </summary>
		/// <param name="drawParams">Structure containing parameters that can be refernced while drawing.</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			base.DrawBorders( ref drawParams );

			// Ensure that the border is always in view
			//
			drawParams.DrawBorders( this.BorderStyle, this.BorderSides, Rectangle.Inflate( this.Rect, -1, -1 ) );
		}





		/// <summary>
		/// Gets a value that indicates whether the element should support adjustments from its left border.
		/// </summary>
		protected override bool SupportsLeftRightAdjustmentsFromLeftBorder
		{ 
			get
			{
				return true;
			}
		}
		/// <summary>
		/// Gets a value that indicates whether the element should support adjustments from its top border.
		/// </summary>
		protected override bool SupportsUpDownAdjustmentsFromTopBorder  
		{ 
			get
			{
				return true;
			}
		}




		/// <summary>
		/// Called during mouse move processing to show the drag bars while the element is being adjusted. Allows derived classes to suppress the drawing while being resized.
		/// </summary>
		protected override bool DrawAdjustmentBarWhileSizing
		{
			get
			{ 
				return false;
			}
		}
		/// <summary>
		/// Overriden. Returns true if the element supports interactive sizing.
		/// </summary>
		public override bool Adjustable
		{
			get
			{
				// Interactive sizing is disabled.
				return false;
			}
		}
		/// <summary>
		/// Called when the user depresses the mouse button.
		/// </summary>
		/// <param name="e">Event parameters</param>
		/// <param name="adjustableArea">If true, the mouse was depressed inside an area which can be adjusted.</param>
		/// <param name="captureMouseForElement"></param>
		/// <returns></returns>
		protected internal override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( this.InternalProcessMouseDown( e, adjustableArea, ref captureMouseForElement ) )
				return true;

			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement );
		}


		/// <summary>
		/// Drag state is captured at mouse down and cleared by OnRepositionEnded. Every move is
		/// measured from these starting values, not from the previous move.
		/// </summary>
		bool viewBeingRepositioned;
		Point mouseDownLocation;
		int mouseDownScrollValueX;
		int mouseDownScrollValueY;
		Rectangle mouseDownInsideBorderRect;
		Point lastMousePoint;
		ScrollRange mouseDownPreviewScrollRange;

		/// <summary>
		/// Handles the mouse down event
		/// </summary>
		/// <param name="e">MouseEventArgs</param>
		/// <returns>True if mouse down event was handled. False otherwise.</returns>
		/// 
		internal bool InternalProcessMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// A left click outside an adjustable area is always reported as handled, even when no
			// drag starts.
			if ( !adjustableArea && System.Windows.Forms.MouseButtons.Left == e.Button )
			{
				ControlUIElementBase cue = this.ControlElement;

				// Allow the view box to be dragged when the control is a thumbnail.
				// 
				if ( null != cue && cue.Control is UltraPrintPreviewThumbnail )
				{
					UltraPrintPreviewThumbnail thumbnail = cue.Control as UltraPrintPreviewThumbnail;
                    ViewBoxDragMode dragMode = null == thumbnail ? ViewBoxDragMode.None : thumbnail.ViewBoxDragModeResolved;

					if ( null != thumbnail.PreviewControl )
					{
						// The same test as the cursor logic in InitAppearance, so the drag starts
						// exactly when an open hand is shown.
						if ( dragMode == ViewBoxDragMode.Free ||
							( dragMode == ViewBoxDragMode.RestrictWithinPage &&
							  Rectangle.Intersect( this.RectInsideBorders, ((UIElement)this.Parent).RectInsideBorders )
							  != ((UIElement)this.Parent).RectInsideBorders ) )
						{
							this.viewBeingRepositioned	= true;
							this.mouseDownLocation		= new Point( e.X, e.Y );
							this.lastMousePoint			= this.mouseDownLocation;

							cue.CaptureMouseForElement( this );

							this.mouseDownScrollValueX	= thumbnail.PreviewControl.Metrics.HorizontalScrollInfo.Value;
                            this.mouseDownScrollValueY = thumbnail.PreviewControl.Metrics.VerticalScrollInfo.Value;

							this.mouseDownInsideBorderRect = this.RectInsideBorders;

							// Store away the preview's page scroll range.
							//
							PreviewPageUIElement myPageElem = this.GetAncestor( typeof( PreviewPageUIElement ) ) as PreviewPageUIElement;
							if ( null != myPageElem )
                                this.mouseDownPreviewScrollRange = thumbnail.PreviewControl.Metrics.CalculatePageScrollRange(myPageElem.Page);
							else
								this.mouseDownPreviewScrollRange = ScrollRange.Empty;
						}
					}

					// If the capture did not take, the drag state is reset at once, so it is never
					// left half set.
					if ( cue.ElementWithMouseCapture == this )
					{						
						captureMouseForElement = this;
						// Set the cursor whenever we capture it. This will cause it to have
						// the closed hand cusor whenever we capture it.
						//
						System.Windows.Forms.Cursor.Current = this.Cursor;
					}
					else
						this.OnRepositionEnded();
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// Overriden. Called when mouse moves.
		/// </summary>
		/// <param name="e"></param>
		protected internal override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			// Repeated move events at the same point are ignored, which avoids needless scrolling
			// and repainting.
			if ( this.viewBeingRepositioned && 
				this.lastMousePoint != new Point(e.X, e.Y) )
			{
				Rectangle pageRectInsideBorders = this.Parent.RectInsideBorders;
				Rectangle mouseDownInsideBorderRect = this.mouseDownInsideBorderRect;
				Rectangle currentInsideBorderRect = mouseDownInsideBorderRect;

				int xMove = e.X - this.mouseDownLocation.X;
				int yMove = e.Y - this.mouseDownLocation.Y;

				this.lastMousePoint = new Point( e.X, e.Y );

				// Offset the current inside border window by the move amount.
				//
				currentInsideBorderRect.Offset( xMove, yMove );

				ControlUIElementBase cue = this.ControlElement;

				// Do the adjustment of the clip window within the page rectangle only when the 
				// appropriate flag is set.
				// 
				UltraPrintPreviewThumbnail thumbnail = cue.Control as UltraPrintPreviewThumbnail;
				bool restrictWithinPage = thumbnail.ViewBoxDragModeResolved == ViewBoxDragMode.RestrictWithinPage;

				// The box is clamped to the page on each axis. For example, box right 110 with
				// page right 100 shifts the box left by 10.
				if ( restrictWithinPage )
				{
					// Adjust the current rectangle so it doesn't exceed the page border.
					//
					if ( currentInsideBorderRect.Right > pageRectInsideBorders.Right )
						currentInsideBorderRect.X -= currentInsideBorderRect.Right -
							pageRectInsideBorders.Right;
					else if ( currentInsideBorderRect.Left < pageRectInsideBorders.Left )
						currentInsideBorderRect.X -= currentInsideBorderRect.Left -
							pageRectInsideBorders.Left;

					if ( currentInsideBorderRect.Bottom > pageRectInsideBorders.Bottom )
						currentInsideBorderRect.Y -= currentInsideBorderRect.Bottom -
							pageRectInsideBorders.Bottom;
					else if ( currentInsideBorderRect.Top < pageRectInsideBorders.Top )
						currentInsideBorderRect.Y -= currentInsideBorderRect.Top -
							pageRectInsideBorders.Top;
				}

                // Scrolling uses the total offset since mouse down together with the scroll values
                // saved then, so rounding errors do not build up across moves.
                if (thumbnail.Metrics.ScrollPreviewControl( this.Page, currentInsideBorderRect.Left - mouseDownInsideBorderRect.Left, currentInsideBorderRect.Top - mouseDownInsideBorderRect.Top, this.mouseDownScrollValueX, this.mouseDownScrollValueY, restrictWithinPage, this.mouseDownPreviewScrollRange) )
				{
					// Now reposition our view element so it's in the proper position
					//
					cue.DirtyChildElements(false);

					// Update forces an immediate repaint so the box keeps up with the mouse.
					cue.Control.Invalidate( ((UIElement)this.Parent).Rect );
					cue.Control.Update();
				}
			}

			base.OnMouseMove( e );
		}

		/// <summary>
		/// Called when the user releases the mouse button.
		/// </summary>
		/// <param name="e">Event parameters</param>
		protected internal override bool OnMouseUp( System.Windows.Forms.MouseEventArgs e )
		{
			if ( this.viewBeingRepositioned )
			{
				UltraPrintPreviewThumbnail thumbnail = this.ControlElement.Control as
					UltraPrintPreviewThumbnail;

				if ( null != thumbnail && null != thumbnail.PreviewControl )
				{
					// If we did a scroll while doing mouse down and up, add that to the
					// history.
					//
					if ( this.mouseDownScrollValueX != thumbnail.PreviewControl.Metrics.HorizontalScrollInfo.Value
						|| this.mouseDownScrollValueY != thumbnail.PreviewControl.Metrics.VerticalScrollInfo.Value  )
					{
						thumbnail.PreviewControl.Metrics.AddToViewHistory();
					}
				}

				if ( null != thumbnail )
					thumbnail.EnsureCurrentPreviewPageIsInView();

				this.OnRepositionEnded();
			}

			return base.OnMouseUp( e );
		}

		/// <summary>
		/// Overridden. Called when capture is aborted.
		/// </summary>
		protected internal override void OnCaptureAborted()
		{
			if ( this.viewBeingRepositioned )
				this.OnRepositionEnded();

			base.OnCaptureAborted();
		}

		/// <summary>
		/// Returns a boolean indicating whether capture should be aborted when the user presses the escape key.
		/// </summary>
		public override bool CancelCaptureOnEscape
		{
			get
			{
				// Escape does not cancel capture during a drag.
				if ( this.viewBeingRepositioned )
					return false;

				return true;
			}
		}

        /// <summary>
        /// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> used to resolve appearances for the element.
        /// </summary>		
        /// <remarks>
        /// <p class="body">The following <see cref="AppStyling.ControlStyle"/> flags are supported for applying style settings to this element:</p>
        /// <ul>
        /// <li><see cref="AppStyling.ControlStyle.Default"/></li>
        /// <li><see cref="AppStyling.ControlStyle.Office2003"/></li>
        /// <li><see cref="AppStyling.ControlStyle.OfficeXP"/></li>
        /// <li><see cref="AppStyling.ControlStyle.Web"/></li>
        /// <li><see cref="AppStyling.ControlStyle.WindowsVista"/></li>
        /// <li><see cref="AppStyling.ControlStyle.Windows7"/></li>
        /// <li><see cref="AppStyling.ControlStyle.Windows8"/></li>
        /// <li><see cref="AppStyling.ControlStyle.Windows10"/></li>
        /// </ul>
        /// </remarks>
        public override UIRole UIRole
        {
            get
            {
                //Role - PrintPreview APP-STYLING
                return StyleUtils.GetRole(this.PreviewControl, StyleUtils.Role.PrintPreviewPageViewBox);
            }
        }

		private void OnRepositionEnded()
		{
			this.viewBeingRepositioned		= false;
			this.mouseDownLocation			= Point.Empty;
			this.mouseDownInsideBorderRect	= Rectangle.Empty;
			this.mouseDownScrollValueX		= 0;
			this.mouseDownScrollValueY		= 0;
			this.lastMousePoint				= new Point( 0, 0 );

			// Dirtying the page area makes the view box positions be recomputed from the final
			// scroll position.
			PreviewPageAreaUIElement pageAreaElement = this.GetAncestor( typeof( PreviewPageAreaUIElement ) ) as PreviewPageAreaUIElement;
			if ( null != pageAreaElement )
				pageAreaElement.DirtyChildElements( true );
		}
    }
}
