/*
 * Acts as the root element of a floating toolbar window: it draws the window border, lays out one
 * caption child and turns mouse input into toolbar list popups or window resizing. A resize runs
 * in order: OnMouseDown finds which border was hit, stores the toolbar metrics and the screen
 * point of the press, and calls OnResizeBegin. Each OnMouseMove then converts mouse travel into a
 * size change, limits it, moves and resizes the window, and advances the stored point. OnMouseUp
 * or OnCaptureAborted clears the metrics and calls OnResizeEnd. Task pane toolbars also get
 * diagonal resizing through wider corner zones.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Draws the outline and title bar of a floating toolbar.
	/// </summary>
    public class FloatingToolbarUIElement : ControlUIElementBase
    {
        /// <summary>
        /// Single edges are separate bits and corners are their unions, e.g. TopLeft 0x5 = Top 0x1
        /// | Left 0x4 and BottomRight 0xA = Bottom 0x2 | Right 0x8; the value 0 means the point is
        /// on no border.
        /// </summary>
        [Flags]
        private enum ResizeBorder
        {
            Top = 0x1,
            Bottom = 0x2,
            Left = 0x4,
            TopLeft = 0x5,
            BottomLeft = 0x6,
            Right = 0x8,
            TopRight = 0x9,
            BottomRight = 0xA,
        }

        /// <summary>
        /// Owning window; ToolbarsManager, border drawing and resizing all reach the toolbar
        /// through it.
        /// </summary>
        private FloatingToolbarWindowBase floatingToolbarWindow;

		// Use a cached field so we don't always have to recreate this object.
        private FloatingToolbarCaptionAreaUIElement captionArea;

        /// <summary>
        /// Metrics taken at mouse down from the toolbar's FloatingSize; set to null again when the
        /// mouse is released or capture is aborted.
        /// </summary>
        private UltraToolbarBase.ToolbarMetrics resizeMetrics;
        /// <summary>
        /// Screen point that mouse travel is measured from; each move shifts it by the size change
        /// actually applied, so travel that was limited away keeps counting toward the next step.
        /// </summary>
        private Point capturePointInScreenCoords;
        private ResizeBorder resize;
        /// <summary>
        /// Size change applied by the previous move; the top and bottom cases read it to ignore
        /// small mouse movements right after a step.
        /// </summary>
        private Size lastSizeDelta;

		// Used so we have consistent behavior on all sides.
        private const int ResizeProximity = 3;

		// Task panes use a different proximity for the corners.
        private const int CornerResizeProximity = 10;

        /// <summary>
        /// The window serves both as this element's control and as the source of the toolbars
        /// manager passed to the base.
        /// </summary>
        internal FloatingToolbarUIElement(FloatingToolbarWindowBase floatingToolbarWindow)
            : base(floatingToolbarWindow, floatingToolbarWindow.Toolbar.ToolbarsManager)
        {
            this.floatingToolbarWindow = floatingToolbarWindow;
        }

        /// <summary>
        /// False only for a task pane toolbar whose AllowResize is off; any other toolbar, or a
        /// missing window, reports resizable.
        /// </summary>
        public override bool Adjustable
        {
            get
            {
				// Task pane toolbars can support resizing.
				return
					this.floatingToolbarWindow == null ||
					!(this.floatingToolbarWindow.Toolbar is UltraTaskPaneToolbar) ||
					((UltraTaskPaneToolbar)this.floatingToolbarWindow.Toolbar).AllowResize;
            }
        }

		/// <summary>
		/// Gets a value determining whether this element and its decendents use touch specific layout metrics.
		/// </summary>
        public override bool AreTouchMetricsEnabled
        {
            get { return this.ToolbarsManager.TouchMetricsEnabledResolved; }
        }

        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                // If we are using the Office2000 theme, use the base border. Otherwise the 
                // border is drawn in DrawBorders so we know the colors.
                if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
                    return UIElementBorderStyle.Raised;

                return UIElementBorderStyle.None;
            }
        }

        protected override int ChildElementArrayCapacity
        {
            get { return 1; }
        }

        /// <summary>
        /// Office2000 uses the base raised border; other styles draw four single lines here with a
        /// pen from the MS colors, or SystemColors.Control when those colors are null.
        /// </summary>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000)
            {
                base.DrawBorders(ref drawParams);
                return;
            }

            Pen borderPen;

            // Draw a line inset 2 pixels from each side.
			// Is the element being drawn as a task pane?
			if ( this.ToolbarsManager.MSColors != null )
			{
				// Task pane toolbars take the task pane border color, others the light dock area
				// gradient color.
				if ( this.floatingToolbarWindow.Toolbar is UltraTaskPaneToolbar )
					borderPen = drawParams.GetPen( DrawCache.PenType.Solid, this.ToolbarsManager.MSColors.TaskPaneBorder );
				else
					borderPen = drawParams.GetPen( DrawCache.PenType.Solid, this.ToolbarsManager.MSColors.DockAreaGradientLight );
			}
        	else
                borderPen = drawParams.GetPen( DrawCache.PenType.Solid, SystemColors.Control );

			// Do not allow for cross-thread Graphics access.
			Graphics g = drawParams.Graphics;

			// Coordinates start at 0, so each line sits two pixels inside the edge: for a Rect 100
			// wide, the left line is at x 2 and the right line at x 97, leaving pixels 98 and 99
			// outside it. Each line stops one pixel short of the next, so the four corner pixels
			// of the outline are not drawn.
			Rectangle rect = this.Rect;
			g.DrawLine( borderPen, ResizeProximity, 2, rect.Right - ( ResizeProximity + 1 ), 2 );
			g.DrawLine( borderPen, rect.Right - ResizeProximity, ResizeProximity, rect.Right - ResizeProximity, rect.Bottom - ( ResizeProximity + 1 ) );
			g.DrawLine( borderPen, rect.Right - ( ResizeProximity + 1 ), rect.Bottom - ResizeProximity, ResizeProximity, rect.Bottom - ResizeProximity );
			g.DrawLine( borderPen, 2, rect.Bottom - ( ResizeProximity + 1 ), 2, ResizeProximity );
		}

        /// <summary>
        /// Cursor for the border under the point; GetResizeBorder returns 0 away from the border,
        /// which gives null.
        /// </summary>
        public override Cursor GetAdjustableCursor(Point point)
        {
            switch (this.GetResizeBorder(point))
            {
                case ResizeBorder.Left:
                case ResizeBorder.Right:
                    return Cursors.SizeWE;

                case ResizeBorder.Top:
                case ResizeBorder.Bottom:
                    return Cursors.SizeNS;
                case ResizeBorder.TopLeft:
                case ResizeBorder.BottomRight:
                    return Cursors.SizeNWSE;
                case ResizeBorder.TopRight:
                case ResizeBorder.BottomLeft:
                    return Cursors.SizeNESW;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only fills BackColor when it was requested and not already set, then clears the request
        /// flag so the color is not resolved again.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
                appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) == false)
            {
                if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000)
                {
                    appearance.BackColor = SystemColors.Control;
                }
                else if (this.ToolbarsManager.MSColors != null)
                {
                    appearance.BackColor = this.ToolbarsManager.MSColors.FloatingToolbarCaption;
                }
                else
                {
                    appearance.BackColor = SystemColors.ControlDark;
                }

                requestedProps &= ~AppearancePropFlags.BackColor;
            }
        }

        /// <summary>
        /// Ends a resize the same way OnMouseUp does, so OnResizeEnd still runs when capture is
        /// lost mid-drag.
        /// </summary>
        protected internal override void OnCaptureAborted()
        {
            this.resizeMetrics = null;

            if (this.floatingToolbarWindow != null && this.floatingToolbarWindow.Toolbar != null)
                this.floatingToolbarWindow.Toolbar.OnResizeEnd();
            
            base.OnCaptureAborted();
        }

        /// <summary>
        /// Focus loss is ignored while the manager is dragging this same floating window.
        /// </summary>
        protected override void OnLostFocus()
        {
            if (this.ToolbarsManager != null &&
                this.ToolbarsManager.FloatingWindowBeingDragged == this.floatingToolbarWindow)
                return;

            base.OnLostFocus();
        }

        /// <summary>
        /// A right click first opens the customize dialog's toolbar list when it is shown;
        /// otherwise, outside customize and design mode, it opens the manager's toolbar list popup.
        /// Otherwise it falls through to the base.
        /// </summary>
        protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            if ((e.Button & MouseButtons.Right) == MouseButtons.Right)
            {
                if (this.ToolbarsManager.Customizing == true && this.ToolbarsManager.CustomizeDialog.ShouldDisplayToolbarList == true)
                {
                    Point pointInControlCoords = new Point(e.X, e.Y);
                    Point pointInScreenCoords = this.Control.PointToScreen(pointInControlCoords);
                    this.ToolbarsManager.CustomizeDialog.DisplayToolbarList(pointInScreenCoords);

                    return true;
                }

                // Don't show this menu when in design mode.
                if (this.ToolbarsManager.Customizing == false && this.ToolbarsManager.IsDesignMode == false)
                {
                    Point pointInControlCoords = new Point(e.X, e.Y);
                    Point pointInScreenCoords = this.Control.PointToScreen(pointInControlCoords);
                    this.ToolbarsManager.ShowToolbarListPopup(pointInScreenCoords, (ToolBase)null, (Control)null);

                    return true;
                }
            }

            if (adjustableArea == true)
            {
                if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
                {
                    Point pointInControlCoords = new Point(e.X, e.Y);
                    // Pressing inside the adjustable area but outside every border zone gives 0,
                    // so no capture is taken.
                    this.resize = this.GetResizeBorder(new Point(e.X, e.Y));

                    if (this.resize == (ResizeBorder)0)
                        return false;

                    // Metrics start from the current FloatingSize; later moves change this same
                    // object instead of rebuilding it.
                    this.resizeMetrics = this.floatingToolbarWindow.Toolbar.GetMetrics(this.floatingToolbarWindow.Toolbar.FloatingSize, Size.Empty);
                    this.capturePointInScreenCoords = this.floatingToolbarWindow.PointToScreen(pointInControlCoords);
                    // Taking capture is what lets OnMouseMove pass its ElementWithMouseCapture
                    // check.
                    captureMouseForElement = this;

                    this.floatingToolbarWindow.Toolbar.OnResizeBegin();

                    return true;
                }
            }

            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }

        protected internal override void OnMouseEnter()
        {
            if (this.floatingToolbarWindow != null)
                this.floatingToolbarWindow.OnControlElementMouseEnter();

            base.OnMouseEnter();
        }

        protected internal override void OnMouseLeave()
        {
            if (this.floatingToolbarWindow != null)
                this.floatingToolbarWindow.OnControlElementMouseLeave();

            base.OnMouseLeave();
        }

        /// <summary>
        /// Uses Control.MousePosition in screen coordinates rather than e, so the result does not
        /// depend on where the window has moved to.
        /// </summary>
        protected internal override void OnMouseMove(MouseEventArgs e)
        {
            if (this.ControlElement.ElementWithMouseCapture == this)
            {
                Rectangle r;
                Point mousePosition = Control.MousePosition;

                if (mousePosition == this.capturePointInScreenCoords)
                    return;

                Size deltaSize = Size.Empty;

                switch (this.resize)
                {
                    case ResizeBorder.Left:
                        deltaSize.Width = this.capturePointInScreenCoords.X - mousePosition.X;
                        break;

                    case ResizeBorder.Right:
                        deltaSize.Width = mousePosition.X - this.capturePointInScreenCoords.X;
                        break;

                    case ResizeBorder.Top:
						// For non task pane toolbars, moves close to the top edge just after a
						// step are ignored. With top 100 and a last height change of +20, y from
						// 101 to 123 is skipped; with -20, y from 77 to 99 is skipped.
						if ( false == (this.floatingToolbarWindow.Toolbar is UltraTaskPaneToolbar) )
						{
							if ( lastSizeDelta.Height > 0 )
							{
								r = this.floatingToolbarWindow.Bounds;
								if ( mousePosition.Y > r.Top && mousePosition.Y < r.Top + lastSizeDelta.Height + 4 )
									return;
							}
							else if ( lastSizeDelta.Height < 0 )
							{
								r = this.floatingToolbarWindow.Bounds;
								if ( mousePosition.Y > r.Top - ( 4 - lastSizeDelta.Height ) && mousePosition.Y < r.Top )
									return;
							}
						}

                        deltaSize.Height = this.capturePointInScreenCoords.Y - mousePosition.Y;
                        break;

                    case ResizeBorder.Bottom:
						// Same check on the bottom: with bottom 300 and +20, y from 277 to 299 is
						// skipped; with -20 the limit is 300 - (-20 + 4) = 316, so y from 301 to
						// 315 is skipped.
						if ( false == ( this.floatingToolbarWindow.Toolbar is UltraTaskPaneToolbar ) )
						{
							if ( lastSizeDelta.Height > 0 )
							{
								r = this.floatingToolbarWindow.Bounds;
								if ( mousePosition.Y < r.Bottom && mousePosition.Y > r.Bottom - ( lastSizeDelta.Height + 4 ) )
									return;
							}
							else if ( lastSizeDelta.Height < 0 )
							{
								r = this.floatingToolbarWindow.Bounds;
								if ( mousePosition.Y > r.Bottom && mousePosition.Y < r.Bottom - ( lastSizeDelta.Height + 4 ) )
									return;
							}
						}

                        deltaSize.Height = mousePosition.Y - this.capturePointInScreenCoords.Y;
                        break;

                    // Corner values combine one horizontal and one vertical delta; Left and Top
                    // use capture minus mouse, so dragging outward gives a positive growth.
                    default:
                        r = this.floatingToolbarWindow.Bounds;
                        if ((this.resize & ResizeBorder.Left) != 0)
                            deltaSize.Width = this.capturePointInScreenCoords.X - mousePosition.X;
                        else if ((this.resize & ResizeBorder.Right) != 0)
                            deltaSize.Width = mousePosition.X - this.capturePointInScreenCoords.X;

                        if ((this.resize & ResizeBorder.Top) != 0)
                            deltaSize.Height = this.capturePointInScreenCoords.Y - mousePosition.Y;
                        else if ((this.resize & ResizeBorder.Bottom) != 0)
                            deltaSize.Height = mousePosition.Y - this.capturePointInScreenCoords.Y;
                        break;
                }

                // No travel on the dragged axes, so nothing changes.
                if (deltaSize.IsEmpty)
                    return;

				// Initialize these values here so the compiler won't complain below.
                Size size = Size.Empty;
                Size calculatedInitialSize = Size.Empty;

                // Task panes start from their computed window size, add the raw delta, and let
                // EnforceFloatingSizeMinMax limit the result.
                if (this.floatingToolbarWindow.Toolbar is UltraTaskPaneToolbar)
                {
                    UltraTaskPaneToolbar taskPaneToolbar = this.floatingToolbarWindow.Toolbar as UltraTaskPaneToolbar;
                    calculatedInitialSize = this.floatingToolbarWindow.Toolbar.CalculateFloatingWindowSize();
                    size = calculatedInitialSize;
                    size.Width += deltaSize.Width;
                    size.Height += deltaSize.Height;

					size = taskPaneToolbar.EnforceFloatingSizeMinMax( calculatedInitialSize, size );
                }
                else
                {
                    // Other toolbars use the metrics stored at mouse down; padding is taken off
                    // before CalculateFloatingMetrics and added back afterward, so
                    // calculatedInitialSize ends up as the size before the call, while
                    // resizeMetrics.Size is read as the new size.
                    calculatedInitialSize = this.resizeMetrics.Size;

					// Account for padding when getting the size available for the lines/preview.
					ToolbarSettingsResolved settings = this.floatingToolbarWindow.Toolbar.SettingsResolved;

					calculatedInitialSize.Width -= settings.PaddingLeftResolved + settings.PaddingRightResolved;
					calculatedInitialSize.Height -= settings.PaddingTopResolved + settings.PaddingBottomResolved;

					this.resizeMetrics.CalculateFloatingMetrics( calculatedInitialSize, deltaSize );

					// Account for padding when getting the size available for the lines/preview.
					calculatedInitialSize.Width += settings.PaddingLeftResolved + settings.PaddingRightResolved;
					calculatedInitialSize.Height += settings.PaddingTopResolved + settings.PaddingBottomResolved;

                    size = this.resizeMetrics.Size;
                }
            
                // When limiting leaves the size unchanged, the capture point is not moved, so
                // mouse travel keeps adding up until it is enough for a step; the window size is
                // just applied again.
                if (size == calculatedInitialSize)
                {
                    this.floatingToolbarWindow.SetWindowSize();
                    return;
                }

                Point p = Point.Empty;
                Size sizeDelta = Size.Empty;

                // Applied change, which can differ from the raw mouse delta after limiting.
                sizeDelta.Width = size.Width - calculatedInitialSize.Width;
                sizeDelta.Height = size.Height - calculatedInitialSize.Height;

                // Dragging a left or top edge also moves the window origin by the opposite of the
                // change. Example: dragging the left edge from x 500 to 480 grows the width by 20,
                // so p.X is -20 and the capture X becomes 480.
                if ((this.resize & ResizeBorder.Right) != 0)
                {
                    this.capturePointInScreenCoords.X += sizeDelta.Width;
                }
                else if ((this.resize & ResizeBorder.Left) != 0)
                {
                    p.X = -sizeDelta.Width;
                    this.capturePointInScreenCoords.X += p.X;
                }

                if ((this.resize & ResizeBorder.Bottom) != 0)
                {
                    this.capturePointInScreenCoords.Y += sizeDelta.Height;
                }
                else if ((this.resize & ResizeBorder.Top) != 0)
                {
                    p.Y = -sizeDelta.Height;
                    this.capturePointInScreenCoords.Y += p.Y;
                }

                r = this.floatingToolbarWindow.Bounds;
                r.X += p.X;
                r.Y += p.Y;
                r.Width += sizeDelta.Width;
                r.Height += sizeDelta.Height;
                this.lastSizeDelta = sizeDelta;
                
                this.floatingToolbarWindow.Toolbar.InternalSetFloatingSize(size);
                // Marks the children dirty so the caption is laid out again for the new size.
                this.DirtyChildElements(true);

                // Taken before SetWindowSize, so these are the bounds before this step.
                Rectangle oldBounds = this.floatingToolbarWindow.Bounds;

                this.floatingToolbarWindow.SetWindowSize();

                // Keeps the edge opposite the dragged one in place: for Left the new X is the old
                // Right minus the new Width, which also covers a width that SetWindowSize ended up
                // making different from the requested one.
                if ((this.resize & ResizeBorder.Right) != 0)
                {
                    r.X = oldBounds.X;
                }
                else if ((this.resize & ResizeBorder.Left) != 0)
                {
                    r.X = oldBounds.Right - this.floatingToolbarWindow.Width; 
                }

                if ((this.resize & ResizeBorder.Bottom) != 0)
                {
                    r.Y = oldBounds.Y;
                }
                else if ((this.resize & ResizeBorder.Top) != 0)
                {
                    r.Y = oldBounds.Bottom - this.floatingToolbarWindow.Height;
                }

                this.floatingToolbarWindow.Location = r.Location;
                // Repaints right away so the window keeps up with the drag.
                this.floatingToolbarWindow.Update();

                this.ToolbarsManager.FireEvent( ToolbarEventIds.ToolbarModified, new ToolbarModifiedEventArgs( this.floatingToolbarWindow.Toolbar, ToolbarChangeType.Resized ) );
            }
        }

        /// <summary>
        /// Clears the metrics and calls OnResizeEnd on every release, whether or not a resize was
        /// in progress.
        /// </summary>
        protected internal override bool OnMouseUp(MouseEventArgs e)
        {
            this.resizeMetrics = null;

            if (this.floatingToolbarWindow != null && this.floatingToolbarWindow.Toolbar != null)
                this.floatingToolbarWindow.Toolbar.OnResizeEnd();
            
            return base.OnMouseUp(e);
        }

        protected override bool OnPreMouseDown( ref MouseMessageInfo msgInfo )
        {
			// In design mode a press on the window first makes sure the component is selected in
			// the designer.
			if ( this.ToolbarsManager != null && this.ToolbarsManager.IsDesignMode )
				this.ToolbarsManager.EnsureComponentIsSelectedInDesigner();

			return base.OnPreMouseDown( ref msgInfo );
        }

        /// <summary>
        /// Tearaway windows hosting a PopupControlContainerToolBase are not resizable here. For
        /// other windows, any point within 3 pixels of an edge counts: with a Rect from y 0 to 100,
        /// y up to 3 or from 97 on.
        /// </summary>
        public override bool PointInAdjustableArea(Point point)
        {
            ToolBase tearawayTool = this.floatingToolbarWindow.Toolbar.TearawayToolOwner;
            if (tearawayTool != null)
            {
                ToolBase underlyingTool = tearawayTool.UnderlyingTool;

                if (underlyingTool is PopupControlContainerToolBase)
                    return false;
            }

            Rectangle r = this.Rect;

			// Use a constant here so we have the same checks on all 4 sides.
			if ( point.Y <= r.Top + ResizeProximity || point.Y >= r.Bottom - ResizeProximity )
                return true;

			if ( point.X <= r.Left + ResizeProximity || point.X >= r.Right - ResizeProximity )
                return true;

            return false;
        }

        /// <summary>
        /// Children are cleared first, so a hidden caption leaves the element with no children;
        /// otherwise the caption is inset 3 pixels and given the manager's caption height, e.g.
        /// Rect (0,0,120,80) gives caption (3,3,114,h).
        /// </summary>
        protected override void PositionChildElements()
        {
            Rectangle captionRect = this.Rect;

            this.ChildElements.Clear();

            if (this.floatingToolbarWindow == null || 
                this.floatingToolbarWindow.Toolbar.ShowFloatingWindowCaption == false)
                return;

			captionRect.Inflate( -ResizeProximity, -ResizeProximity );

            captionRect.Height = this.ToolbarsManager.FloatingToolbarCaptionHeight;

            this.CaptionArea.Rect = captionRect;
            this.ChildElements.Add(this.CaptionArea);
        }

        /// <summary>
        /// Task panes check both axes. Within 3 pixels of a side edge, the vertical corner zone
        /// grows to 10 pixels; otherwise the top and bottom zone is 3 and the horizontal zone grows
        /// to 10. In a 200x300 rect, both (2,8) and (8,2) give TopLeft, and (50,2) gives Top alone.
        /// </summary>
        private ResizeBorder GetResizeBorder( Point point )
        {
            Rectangle windowRegion = this.Rect;

            if (this.floatingToolbarWindow != null && this.floatingToolbarWindow.Toolbar is UltraTaskPaneToolbar)
            {
				bool horizontallyAtEdge = point.X <= windowRegion.Left + ResizeProximity;
				bool horizontallyNearEdge = !horizontallyAtEdge && point.X >= windowRegion.Right - ResizeProximity;

				bool verticallyAtEdge;
				bool verticallyNearEdge;

				if ( horizontallyAtEdge || horizontallyNearEdge )
				{
					verticallyAtEdge = point.Y <= windowRegion.Top + CornerResizeProximity;
					verticallyNearEdge = !verticallyAtEdge && point.Y >= windowRegion.Bottom - CornerResizeProximity;
				}
				else
				{
					verticallyAtEdge = point.Y <= windowRegion.Top + ResizeProximity;
					verticallyNearEdge = !verticallyAtEdge && point.Y >= windowRegion.Bottom - ResizeProximity;

					horizontallyAtEdge = point.X <= windowRegion.Left + CornerResizeProximity;
					horizontallyNearEdge = !horizontallyAtEdge && point.X >= windowRegion.Right - CornerResizeProximity;
				}

				ResizeBorder borderType = (ResizeBorder)0;
				if ( horizontallyAtEdge )
				{
					borderType |= ResizeBorder.Left;
				}
				else if ( horizontallyNearEdge )
				{
					borderType |= ResizeBorder.Right;
				}

				if ( verticallyAtEdge )
				{
					borderType |= ResizeBorder.Top;
				}
				else if ( verticallyNearEdge )
				{
					borderType |= ResizeBorder.Bottom;
				}

				return borderType;
            }
            else
            {
				// Use a constant here so we have the same checks on all 4 sides.
				if ( point.Y <= windowRegion.Top + ResizeProximity )
					return ResizeBorder.Top;

				if ( point.Y >= windowRegion.Bottom - ResizeProximity )
					return ResizeBorder.Bottom;

				if ( point.X <= windowRegion.Left + ResizeProximity )
					return ResizeBorder.Left;

				if ( point.X >= windowRegion.Right - ResizeProximity )
					return ResizeBorder.Right;
            }

			return (ResizeBorder)0;
        }

        /// <summary>
        /// Reached through the window's toolbar, so the window and toolbar must be set before it is
        /// read.
        /// </summary>
        public UltraToolbarsManager ToolbarsManager
        {
            get { return this.floatingToolbarWindow.Toolbar.ToolbarsManager; }
        }

        /// <summary>
        /// Created on first use and reused on every layout pass afterward.
        /// </summary>
        private FloatingToolbarCaptionAreaUIElement CaptionArea
        {
            get
            {
                if (this.captionArea == null)
                    this.captionArea = new FloatingToolbarCaptionAreaUIElement(this, this.floatingToolbarWindow);

                return this.captionArea;
            }
        }
    }
}
