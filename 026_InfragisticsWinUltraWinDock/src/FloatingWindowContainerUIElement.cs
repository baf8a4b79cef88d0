using Infragistics.Win;
using Infragistics.Win.Layout;
using System.Drawing;
using System.Windows.Forms;
namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// The UI element for the FloatingWindowContainer class.
    /// </summary>
    public class FloatingWindowContainerUIElement : ControlUIElementBase
    {
        #region Private Data Members

        private FormResizeData resizeData;

        #endregion Private Data Members

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="floatingWindow">The floating window that the UI element represents.</param>
        /// <param name="manager">The ultra docking manager the owns this structure.</param>
        public FloatingWindowContainerUIElement(FloatingWindowContainer floatingWindow, UltraDockManager manager)
            : base(floatingWindow, manager)
        {
        }

        #endregion Constructor

        #region Public Methods and Properties

        /// <summary>
        /// The related DockAreaPane.
        /// </summary>
        public DockAreaPane DockAreaPane
        {
            // This assumes the hosting control is always a FloatingWindowContainer; any other
            // control throws InvalidCastException here.
            get { return ((FloatingWindowContainer)this.Control).DockAreaPane; }
        }

        /// <summary>
        /// Indicates whether the ui element is adjustable on borders.
        /// </summary>
        public override bool Adjustable
        {
            get
            {
                DockAreaPane pane = this.DockAreaPane;
                // Only an explicit True makes the borders adjustable; Default and False both turn
                // resizing off. A null dock area also counts as not adjustable.
                return pane != null && pane.SettingsResolved.AllowResize == DefaultableBoolean.True;
            }
        }

        /// <summary>
        /// Returns a Rectangle describing the area (relative to the ui element) within which descendant elements are positioned.
        /// </summary>
        /// <remarks>
        /// <para class="body">By default this value is initially identical to the Rect of the element. However, derived element classes may reduce this area to accommodate borders or other non-client area adornments.
        /// </para>
        /// </remarks>
        public override Rectangle RectInsideBorders
        {
            get
            {
                // Children are laid out inside the control's DisplayRectangle, so the border area
                // outside it is left free for resize hit-testing and theme drawing.
                return this.Control.DisplayRectangle;
            }
        }

        private FormResizeData ResizeData
        {
            get
            {
                // Created on first use. The cast requires the control to be a Form, because
                // FormResizeData moves it through Bounds.
                if (this.resizeData == null)
                    this.resizeData = new FormResizeData((Form)this.Control);

                return this.resizeData;
            }
        }

        /// <summary>
        /// Returns a value that defines the borders to be drawn.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.Raised;
            }
        }

        private BorderEdge GetAdjustableAreaFromPoint(Point pt)
        {
            if (!this.Adjustable) return BorderEdge.None;

            // Each edge zone is as deep as the system frame border. For example, with a 4-pixel
            // border and a Rect starting at Y=0, any Y from 0 to 4 lies on the top edge.
            Size borderSize = SystemInformation.FrameBorderSize;
            Rectangle rect = this.Rect;
            bool isTopEdge = pt.Y <= rect.Y + borderSize.Height;
            bool isBottomEdge = pt.Y >= rect.Bottom - borderSize.Height;
            bool isLeftEdge = pt.X <= rect.X + borderSize.Width;
            bool isRightEdge = pt.X >= rect.Right - borderSize.Height;

            // Near a corner, the zone widens by one caption button. With a 4-pixel border and
            // 16-pixel buttons, a point on the top edge with X up to 20 becomes TopLeft instead of
            // Top.
            if ((isBottomEdge || isTopEdge) && !(isLeftEdge || isRightEdge))
            {
                Size szCaptionButton = SystemInformation.ToolWindowCaptionButtonSize;
                isLeftEdge = pt.X <= rect.X + borderSize.Width + szCaptionButton.Width;
                isRightEdge = pt.X >= rect.Right - borderSize.Height - szCaptionButton.Width;
            }
            else if ((isLeftEdge || isRightEdge) && !(isTopEdge || isBottomEdge))
            {
                Size szCaptionButton = SystemInformation.ToolWindowCaptionButtonSize;
                isTopEdge = pt.Y <= rect.Y + borderSize.Height + szCaptionButton.Height;
                isBottomEdge = pt.Y >= rect.Bottom - borderSize.Height - szCaptionButton.Height;
            }

            // Top is tested before bottom and left before right. On a window small enough for
            // zones to overlap, the top and left edges win.
            if (isTopEdge)
            {
                if (isLeftEdge)
                    return BorderEdge.TopLeft;
                else if (isRightEdge)
                    return BorderEdge.TopRight;
                else
                    return BorderEdge.Top;
            }
            else if (isBottomEdge)
            {
                if (isLeftEdge)
                    return BorderEdge.BottomLeft;
                else if (isRightEdge)
                    return BorderEdge.BottomRight;
                else
                    return BorderEdge.Bottom;
            }
            else if (isLeftEdge)
                return BorderEdge.Left;
            else if (isRightEdge)
                return BorderEdge.Right;
            else
                return BorderEdge.None;
        }

        /// <summary>
        /// Returns the cursor to display for the position of the mouse
        /// </summary>
        /// <param name="point">(/// required) The position of the mouse in the client</param>
        /// <returns>null to allow the default cursor to be displayed</returns>
        public override Cursor GetAdjustableCursor(Point point)
        {
            // Returning null here leaves the default cursor in place.
            if (!this.Adjustable) return null;

            switch (GetAdjustableAreaFromPoint(point))
            {
                case BorderEdge.Top:
                case BorderEdge.Bottom:
                    return Cursors.SizeNS;
                case BorderEdge.TopLeft:
                case BorderEdge.BottomRight:
                    return Cursors.SizeNWSE;
                case BorderEdge.TopRight:
                case BorderEdge.BottomLeft:
                    return Cursors.SizeNESW;
                case BorderEdge.Left:
                case BorderEdge.Right:
                    return Cursors.SizeWE;
            }

            return null;
        }

        /// <summary>
        ///  Returns true if the specified point is an adjustable area based on the adjustable options for the ui element.
        /// </summary>
        public override bool PointInAdjustableArea(Point point)
        {
            if (!this.Adjustable) return false;

            return GetAdjustableAreaFromPoint(point) != BorderEdge.None;
        }

        #endregion Public Methods and Properties

        #region Private Methods

        /// <summary>
        /// Draws the borders of the element.
        /// </summary>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            base.DrawBorders(ref drawParams);
        }

        /// <summary>
        /// The borderwidths of the elmement.
        /// </summary>
        /// <param name="style">The border of the element</param>
        /// <param name="sides">The sides to draw</param>
        /// <returns>The widths of the borders.</returns>
        public override UIElementBorderWidths GetBorderWidths(UIElementBorderStyle style, Border3DSide sides)
        {
            // The widths depend only on the system frame border. The style and sides arguments are
            // not used.
            UIElementBorderWidths widths = new UIElementBorderWidths();
            Size borderSize = SystemInformation.FrameBorderSize;

            widths.Left = widths.Right = borderSize.Width;
            widths.Top = widths.Bottom = borderSize.Height;

            return widths;
        }

        /// <summary>
        /// Raised when the AppearanceData needs to be initialized.
        /// </summary>
        /// <param name="appearance">The appearance data to initialize.</param>
        /// <param name="requestedProps">The properties that are still requested.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The border color is filled in only when nothing earlier set it and it is still
            // requested. Clearing the flag then stops the base from overwriting it.
            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) && (requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor)
            {
                // Focus chooses between the active and inactive system border colors, matching how
                // normal windows look.
                if (this.Control.Focused)
                    appearance.BorderColor = SystemColors.ActiveBorder;

                else
                    appearance.BorderColor = SystemColors.InactiveBorder;

                requestedProps &= ~AppearancePropFlags.BorderColor;
            }

            base.InitAppearance(ref appearance, ref requestedProps);
        }
        
        /// <summary>
        /// Raises the OnMouseMove method. 
        /// </summary>
        /// <param name="e">A MouseEventArgs that contains information about the mousemove message.</param>
        protected internal override void OnMouseMove(MouseEventArgs e)
        {
            // Mouse moves are passed on only while this element holds capture, which is granted
            // only after StartResize succeeds.
            if (this.Control != null && 
                !this.Control.IsDisposed && 
                !this.Control.Disposing &&
                this.HasCapture)
            {
                // The point is converted to screen coordinates because FormResizeData works
                // against the form's Bounds.
                this.ResizeData.ProcessMouseMove(this.Control.PointToScreen(new Point(e.X, e.Y)));
            }

            base.OnMouseMove(e);
        }

        /// <summary>
        /// Raised when the user releases the mouse button
        /// </summary>
        /// <param name="e">A MouseEventArgs that contains information about the mouse up.</param>
        /// <returns>True to indicate that the event was processed and no action was taken</returns>
        protected internal override bool OnMouseUp(MouseEventArgs e)
        {
            if (this.Control == null || 
                this.Control.IsDisposed || 
                this.Control.Disposing)
            {
                // If the control is gone, the resize is canceled. Canceling restores the original
                // bounds instead of using a client point that can no longer be converted.
                this.ResizeData.EndResize( Point.Empty, true );
            }
            else
            {
                this.ResizeData.EndResize(this.Control.PointToScreen(new Point(e.X, e.Y)), false);
            }

            return base.OnMouseUp(e);
        }

        /// <summary>
        /// Raised when mouse capture was lost while performing a drag/drop operation. 
        /// </summary>
        protected internal override void OnCaptureAborted()
        {
            // When capture is lost, the resize is canceled and the window returns to its original
            // bounds.
            this.ResizeData.EndResize( Point.Empty, true);
            base.OnCaptureAborted();
        }

        /// <summary>
        /// Raised when the user presses the left mouse button 
        /// </summary>
        /// <param name="e">A MouseEventArgs that contains information about the mouse down.</param>
        /// <param name="adjustableArea">True if the user pressed the adjusable area of the element</param>
        /// <param name="captureMouseForElement">If handled and an element is returned, that element will get OnMouseMove, OnMouseUp and OnCaptureAborted calls until OnCaptureAborted or OnMouseUp returns true..
        /// </param>
        /// <returns>True to indicate that the event was processed and no action was taken</returns>
        protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // Only a left-button press on an adjustable border starts a resize; everything else
            // goes to the base behavior.
            if (!adjustableArea || (e.Button & MouseButtons.Left) != MouseButtons.Left)
                return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

            if (this.Control == null || this.Control.IsDisposed || this.Control.Disposing)
                return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

            Point pt = new Point(e.X, e.Y);
            BorderEdge edge = GetAdjustableAreaFromPoint(pt);
            DockAreaPane pane = this.DockAreaPane;
            

            if (pane != null && pane.SettingsResolved.AllowResize != DefaultableBoolean.False)
            {
                Size minSize = pane.MinimumSizeResolved;
                Size maxSize = pane.MaximumSizeResolved;

                // Adjust the sizing limit to account for the control border.
                //
                Size borderSize = new Size(this.Control.Size.Width - this.Control.DisplayRectangle.Width, this.Control.Size.Height - this.Control.DisplayRectangle.Height);

                // A limit of zero means no limit. A zero minimum stays 0, and a zero maximum
                // becomes the system's largest trackable window size.
                if (minSize.Width > 0)
                    minSize.Width += borderSize.Width;

                if (minSize.Height > 0)
                    minSize.Height += borderSize.Height;

                if (maxSize.Width > 0)
                    maxSize.Width += borderSize.Width;
                else
                    maxSize.Width = SystemInformation.MaxWindowTrackSize.Width;

                if (maxSize.Height > 0)
                    maxSize.Height += borderSize.Height;
                else
                    maxSize.Height = SystemInformation.MaxWindowTrackSize.Height;

                // Deactivate the active window since the container 
                // will get the mouse capture.
                
                pane.Manager.NotifyPossibleActivePaneChange();
                
                // Repainting now means the first reversible frame is drawn over an up-to-date
                // window, so it does not leave trails.
                this.Control.Update();

                // StartResize fails only when the point is on no edge; the press then goes to the
                // base.
                if (this.ResizeData.StartResize(this.Control.PointToScreen(pt), edge, minSize, maxSize))
                {
                    // Taking capture routes the later move, up and capture-lost calls to this
                    // element until the resize ends.
                    captureMouseForElement = this;
                    return true;
                }
            }

            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }

        /// <summary>
        /// Raises the DrawTheme method
        /// </summary>
        /// <param name="drawParams">UIElementDrawaParams</param>
        /// <returns>True to indicate that the event was processed and no default theme drawing should occur</returns>
        protected override bool DrawTheme(ref UIElementDrawParams drawParams)
        {
            FloatingWindowContainer floatingWindow = (FloatingWindowContainer)this.Control;
            bool isActive = floatingWindow.DockAreaPane != null && floatingWindow.DockAreaPane.IsActive;
            Rectangle rect = this.Rect;
            UIElementBorderWidths widths = this.GetBorderWidths(this.BorderStyle, Border3DSide.All);

            // Draw the left elements
            //
            rect.Width = widths.Left;
            // The left part is drawn first as a probe. If the theme cannot draw it, returning
            // false lets the normal border drawing run, and the other parts are not attempted.
            bool themeApplied = Win.XPThemes.Window.DrawWindowFrame(true, ThemedWindow.FramePart.Left, isActive, ref drawParams, rect, drawParams.InvalidRect);

            // The left elements wasn't supported so the element cannot be drawn with th ethemes
            if (!themeApplied)
                return false;

            // Draw the right elements
            //
            rect = this.Rect;
            rect.X = rect.Right - widths.Right;
            rect.Width = widths.Right;
            // The results for the right, bottom and top parts are ignored once the left part has
            // succeeded.
            Win.XPThemes.Window.DrawWindowFrame(true, ThemedWindow.FramePart.Right, isActive, ref drawParams, rect, drawParams.InvalidRect);

            // Draw the bottom elements
            //
            rect = this.Rect;
            rect.Y = rect.Bottom - widths.Bottom;
            rect.Height = widths.Bottom;
            Win.XPThemes.Window.DrawWindowFrame(true, ThemedWindow.FramePart.Bottom, isActive, ref drawParams, rect, drawParams.InvalidRect);

            // Draw the top elements
            //
            rect = this.Rect;
            rect.Height = widths.Top;
            ThemedWindow.WindowEnabledState enabledState;
            // A disabled state takes priority over active or inactive, so a disabled window never
            // shows an active caption.
            if (!this.Enabled)
                enabledState = ThemedWindow.WindowEnabledState.Disabled;
            else if (isActive)
                enabledState = ThemedWindow.WindowEnabledState.Active;
            else
                enabledState = ThemedWindow.WindowEnabledState.Inactive;

            Win.XPThemes.Window.DrawWindowCaption(true, ThemedWindow.WindowState.Normal, enabledState, ref drawParams, rect, drawParams.InvalidRect);

            return true;
        }

        #endregion Private Methods
    }
}
