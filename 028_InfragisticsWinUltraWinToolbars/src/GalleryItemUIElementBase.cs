using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Notifications;
using Infragistics.Win.UltraWinToolTip;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// A UI element that represents an item in a gallery.
    /// </summary>
    public abstract class GalleryItemUIElementBase : UIElement
    {
        #region Members

        private bool mouseDownAndHasntLeft;
        private bool toolTipDisplayed;

        #endregion // Members

        #region Constructor

        internal GalleryItemUIElementBase(UIElement parent, GalleryToolItem item)
            : base(parent)
        {
            // The item is stored as the primary context. Item and NotificationBadgeProvider both
            // read it back from there.
            base.PrimaryContext = item;
        }

        #endregion // Constructor

        #region Abstract

        /// <summary>
        /// Gets the gallery tool for which this item belongs.
        /// </summary>
        protected internal abstract PopupGalleryTool GalleryTool { get; }

        #endregion // Abstract

        #region Public

        #region BorderStyle

        /// <summary>
        /// Overridden. Returns the UIElementBorderStyle to use to draw the item.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                // The Vista styles draw their own rounded borders, so they return early no matter
                // what state the item is in.
                PopupGalleryTool tool = this.GalleryTool;
                if (tool != null)
                {
                    UIElementButtonStyle style = tool.ButtonStyle;
                    if (style == UIElementButtonStyle.WindowsVista || style == UIElementButtonStyle.WindowsVistaToolbarButton)
                        return UIElementBorderStyle.Rounded1;
                }

                bool active, pressed, selected;
                this.GetStateFlags(out active, out pressed, out selected );

                // Selection only counts when the entire item is highlighted.
                selected &= this.DisplayItemSelected;

                // When GalleryTool is null, the item falls through to the default borders below.
                if (tool != null && tool.ButtonStyle == UIElementButtonStyle.Windows7RibbonButton)
				{
                    // A Windows 7 ribbon item gets a solid border only while it is both selected
                    // and active. In every other state it has no border.
                    if (selected & active)
                        return UIElementBorderStyle.Solid;
                    else
                        return UIElementBorderStyle.None;
				}
				else
				{
                    // Selected and pressed items get no border from the base, because DrawBorders
                    // paints custom edges for them.
                    if (selected || pressed)
                        return UIElementBorderStyle.None;
                    else
                        return UIElementBorderStyle.Rounded1;
				}
            }
        }
        #endregion // BorderStyle

        #region ClipSelf

        /// <summary>
        /// Overridden. Returns true if the prepared clipping region should be applied to the IsEnabled, Clip, 
        /// and ClipRegion values of Graphics before painting.
        /// </summary>
        protected override bool ClipSelf
        {
            get
            {
                // MRU drop down clipped when default window theme
                // style is opaque.
                // We need to clip the item otherwise the onenote gradient background
                // is drawn into the parent background image. The problem is that when 
                // we select an item we only dirty the item uielement. When opaque styles
                // are enabled we cannot remove the background that is drawn using 
                // the default backcolor of the form meaning those tools would 
                // display yellow.
                // The other problem is that since we aren't clipping the item, if 
                // a transparent item is displayed before an opaque item, the 
                // transparent item would remain transparent which would mean it would
                // not look transparent. We have to clip the item to prevent the 
                // transparent area from being drawn.
                // This is probably a situation where the opaque high contrast styles 
                // will cause us to behave differently.
                //
                PopupGalleryTool tool = this.GalleryTool;
                // Only the Windows 7 ribbon style is left unclipped. A missing tool still clips.
                return tool == null || tool.ButtonStyle != UIElementButtonStyle.Windows7RibbonButton;
            }
        }
		#endregion // ClipSelf
		
		#region DrawBorders

		/// <summary>
        /// Draws the element borders.
        /// </summary>
        /// <param name="drawParams">The parameter used for drawing the element.</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            // draw the borders first
            base.DrawBorders(ref drawParams);

            // these button styles provide their own borders
            PopupGalleryTool tool = this.GalleryTool;
			// Vista styles already have their borders, so the custom edges below would be painted
			// twice.
			if ( tool != null &&
                    ( tool.ButtonStyle == UIElementButtonStyle.WindowsVista 
                    || tool.ButtonStyle == UIElementButtonStyle.WindowsVistaToolbarButton ) )
            {
                return;
            }

            // The fixed edge colours below would override the system's high contrast colours, so
            // they are skipped.
            if (Utilities.IsHighContrast)
                return;
			
			bool active, pressed, selected;
            this.GetStateFlags(out active, out pressed, out selected );

            // Selection counts only under entire-item highlighting, which matches the test in
            // BorderStyle.
            selected &= this.DisplayItemSelected;

            // there are special colors if the item is selected.
            if (selected)
            {
                // These are 1-pixel strips for the outer left edge, top, right edge and bottom.
                // The rect names do not match the sides they cover. With a 40x30 rect at (0,0),
                // the left strip is (0,1,1,27) and the bottom strip is (2,29,36,1).
                Rectangle clipRightRect = new Rectangle(this.Rect.X, this.Rect.Y + 1, 1, this.Rect.Height - 3);
                Rectangle clipTopRect = new Rectangle(this.Rect.X + 1, this.Rect.Y, this.Rect.Width - 2, 1);
                Rectangle rightBarRect = new Rectangle(this.Rect.Right - 1, this.Rect.Y + 1, 1, this.Rect.Height - 3);
                Rectangle bottomRect = new Rectangle(this.Rect.X + 2, this.Rect.Bottom - 1, this.Rect.Width - 4, 1);
				
                AppearanceData appearance = new AppearanceData();
                appearance.BackColor = Color.FromArgb(141, 120, 87);
                appearance.BackColor2 = Color.FromArgb(200, 186, 164);
                appearance.BackGradientStyle = GradientStyle.BackwardDiagonal;
					
                // Each strip is clipped to the invalid rect so that only the dirty area is
                // repainted.
                drawParams.DrawBackColor(ref appearance, clipRightRect, Rectangle.Intersect(clipRightRect, drawParams.InvalidRect), true);
                drawParams.DrawBackColor(ref appearance, rightBarRect, Rectangle.Intersect(rightBarRect, drawParams.InvalidRect), true);
				
                // The inner highlight sits 1 pixel inside the outer edge and is reused for both
                // sides.
                clipRightRect = new Rectangle(this.Rect.X + 1, this.Rect.Y + 1, 1, this.Rect.Height - 1);
                rightBarRect = new Rectangle(this.Rect.Right - 2, this.Rect.Y + 1, 1, this.Rect.Height - 1);

                appearance.BackColor = Color.FromArgb(240, 172, 99);
                appearance.BackColor2 = Color.FromArgb(253, 173, 17);
					
                drawParams.DrawBackColor(ref appearance, clipRightRect, Rectangle.Intersect(clipRightRect, drawParams.InvalidRect), true);
                drawParams.DrawBackColor(ref appearance, rightBarRect, Rectangle.Intersect(rightBarRect, drawParams.InvalidRect), true);
				
                appearance.BackColor = Color.FromArgb(139, 118, 84);
                appearance.BackGradientStyle = GradientStyle.Horizontal;

                drawParams.DrawBackColor(ref appearance, clipTopRect, Rectangle.Intersect(clipTopRect, drawParams.InvalidRect), true);

                appearance.BackColor = Color.FromArgb(253, 173, 17);

                drawParams.DrawBackColor(ref appearance, bottomRect, Rectangle.Intersect(bottomRect, drawParams.InvalidRect), true);
            }
            else if (pressed)
            {
                // For the pressed state, the edges are inset by 1 pixel on every side and
                // shortened by 2 at the corners, which leaves the corners rounded.
                Rectangle width1 = new Rectangle(this.Rect.X + 1, this.Rect.Y + 2, 1, this.Rect.Height - 4);
                Rectangle height1 = new Rectangle(this.Rect.X + 2, this.Rect.Y + 1, this.Rect.Width - 4, 1);
                Rectangle width1Right = new Rectangle(this.Rect.Right - 2, this.Rect.Y + 2, 1, this.Rect.Height - 4);
                Rectangle height1Bottom = new Rectangle(this.Rect.X + 2, this.Rect.Bottom - 2, this.Rect.Width - 4, 1);
				
                AppearanceData appearance = new AppearanceData();
                appearance.BackColor = Color.FromArgb(255, 209, 127);
                appearance.BackColor2 = Color.FromArgb(255, 237, 220);
                appearance.BackGradientStyle = GradientStyle.ForwardDiagonal2;
					
                drawParams.DrawBackColor(ref appearance, width1, Rectangle.Intersect(width1, drawParams.InvalidRect), true);
                drawParams.DrawBackColor(ref appearance, width1Right, Rectangle.Intersect(width1Right, drawParams.InvalidRect), true);
				
                appearance.BackColor = Color.FromArgb(255, 247, 182);
                appearance.BackGradientStyle = GradientStyle.Horizontal;

                drawParams.DrawBackColor(ref appearance, height1, Rectangle.Intersect(height1, drawParams.InvalidRect), true);

                appearance.BackColor = Color.FromArgb(255, 213, 135);
                appearance.BackColor2 = Color.FromArgb(255, 241, 216);
                appearance.BackGradientStyle = GradientStyle.ForwardDiagonal;

                drawParams.DrawBackColor(ref appearance, height1Bottom, Rectangle.Intersect(height1Bottom, drawParams.InvalidRect), true);
            }
        }
        #endregion // DrawBorders
		
		#region InitAppearance

		/// <summary>
        /// Initializes the appearance for the gallery item.
        /// </summary>
        /// <param name="appearance">The <see cref="AppearanceData"/> that is to be populated with property values from the element's hierarchy.</param>
        /// <param name="requestedProps">The properties that need to be resolved.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // This is routed through the internal method so that GetItemTitleHeight and
            // PositionChildElements resolve the same state-aware appearance.
            this.InitAppearanceInternal(ref appearance, ref requestedProps);
        }
		#endregion // InitAppearance		
        
        #region OnAfterDraw

        /// <summary>
        /// Called when the element has been drawn.
        /// </summary>
        /// <param name="drawParams">Contains information required to draw the element.</param>
        protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
        {
            // The customize-dialog marker is drawn after the base, so it sits on top of the item's
            // content.
            UltraToolbarsManager manager = this.ToolbarsManager;
            
            // if we are currently customizing and the item being drawn by this element is
            // the selected item in the customize dialog, draw a rectangle around the item
            //
            if ( manager != null && manager.Customizing && 
				manager.CustomizeDialog != null && manager.CustomizeDialog.SelectedObject == (object)this.Item )
            {
                using (Pen pen = Utilities.CreatePen(SystemColors.ControlText, 2))
                {
                    // With a 2-pixel pen the rect is deflated by 1, so the whole stroke stays
                    // inside the item.
                    drawParams.Graphics.DrawRectangle(pen, Rectangle.Inflate(this.Rect, -1, -1));
                }
            }

            base.OnAfterDraw(ref drawParams);
        }
        #endregion // OnAfterDraw

        #region OnMouseDown

        /// <summary>
        /// Invoked when the user presses a mouse's button while the mouse is over this element.
        /// </summary>
        /// <param name="e">A <see cref="System.Windows.Forms.MouseEventArgs"/> that contains information about the mouse event</param>
        /// <param name="adjustableArea">True if the mouse's location is within a border area</param>
        /// <param name="captureMouseForElement">An object that allows the element that is processing this method to specify another object that is to receive subsequent mouse messages.</param>
        /// <returns>True if no other element is to process the mouse down event. False if other elements are to process the event.</returns>
        protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            if (e.Button == MouseButtons.Left)
            {
                // This flag makes GetStateFlags report the pressed state until the mouse is
                // released or leaves.
                this.mouseDownAndHasntLeft = true;
                base.DirtyChildElements();
            }

            // The tooltip is hidden when a button is pressed so that it does not cover the item
            // being clicked.
            this.HideToolTip();

            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }
        #endregion // OnMouseDown

        #region OnMouseEnter

        /// <summary>
        /// Invoked when the mouse enters an element.
        /// </summary>
        /// <remarks>
        /// <p class="body">This method is invoked when the control is notified of a <see cref="System.Windows.Forms.Control.MouseEnter"/> event.</p>
        /// </remarks>
        protected internal override void OnMouseEnter()
        {
            // The item is activated on enter only if the cursor has really moved. This stops a
            // scroll or relayout that puts the item under a still cursor from changing the active
            // item.
            Point pt = Control.PointToClient(Control.MousePosition);

			if (pt != this.LastMousePosition)
				this.ActivateItem();

			base.OnMouseEnter();
        }
        #endregion // OnMouseEnter
		
		#region OnMouseHover

		/// <summary>
		/// Invoked when the mouse hovers over the element
		/// </summary>
		protected internal override void OnMouseHover()
		{
			if (null != this.ToolbarsManager && false == this.ToolbarsManager.Customizing)
			{
				// Immediate mode lets DisplayToolTip show the tip at once. HideToolTip turns it
				// off again when the mouse leaves or a button is pressed.
				this.ToolbarsManager.ImmediateToolTipDisplayMode = true;
                this.DisplayToolTip();
			}

			base.OnMouseHover();
		}
		#endregion // OnMouseHover

        #region OnMouseLeave

        /// <summary>
        /// Invoked when the mouse leaves an element.
        /// </summary>
        /// <remarks>
        /// <p class="body">This method is invoked when the control is notified of a <see cref="System.Windows.Forms.Control.MouseLeave"/> event.</p>
        /// </remarks>
        protected internal override void OnMouseLeave()
        {
            if (!this.IgnoreMouseEvents)
            {
                // The active item is cleared only when this element owns it, so leaving an
                // inactive item does not clear the active item of another element.
                if (this.Item.IsActive(this.GalleryTool, this.Group, this.ItemLocation))
                {
                    // We should clear the flag when the mouse leaves or else when 
                    // highlighting the entire item we're waiting for an activation.
                    //
                    this.mouseDownAndHasntLeft = false;

                    this.GalleryTool.ClearActiveItem(false, this.ItemLocation);
                }

                base.DirtyChildElements();
            }

            // The tooltip is hidden even when mouse events are ignored, so a tip never outlives
            // the cursor.
            this.HideToolTip();

			base.OnMouseLeave();
        }
        #endregion // OnMouseLeave

		#region OnMouseMove

		/// <summary>
		/// Invoked when a mouse is moved.
		/// </summary>
		/// <param name="e"></param>
		protected internal override void OnMouseMove( MouseEventArgs e )
		{
			Point pt = new Point( e.X, e.Y );

			// A move to the same position is ignored, which stops repeated move messages from
			// re-activating the item.
			if ( pt != this.LastMousePosition && false == this.IgnoreMouseEvents )
			{
				if ( this.Rect.Contains( new Point( e.X, e.Y ) ) )
				{
                    // Let's get the item that should be associated with this element

                    GalleryToolMenuItem menuItem = this.GetContext(typeof(GalleryToolMenuItem)) as GalleryToolMenuItem;

                    // The owning menu item is activated first so that the menu agent's active item
                    // matches the gallery item under the mouse.
                    if (menuItem != null && this.GalleryTool.MenuAgent.ActiveMenuItem != menuItem)
                    {
                        menuItem.Activate();
                    }

					this.ActivateItem();
				}
			}

			// The position is recorded on every move. The base implementation discards it, so only
			// derived types that store it get the filtering above.
			this.LastMousePosition = pt;
			base.OnMouseMove( e );        
		}
		#endregion // OnMouseMove

		#region OnMouseUp

		/// <summary>
		/// Invoked when the mouse button is released over the element.
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			// The pressed flag is cleared before any return, so a release outside the item also
			// drops the pressed look.
			this.mouseDownAndHasntLeft = false;

			// Only a release over an enabled item counts as a click. Any other button swallows the
			// release without a click.
			if ( this.Enabled && this.Rect.Contains( new Point( e.X, e.Y ) ) )
			{
				PopupGalleryTool tool = this.GalleryTool;

				switch ( e.Button )
				{
					case MouseButtons.Left:
                        // The group comes from the element context rather than the Group property,
                        // which returns null in the base.
                        tool.ClickItem(this.Item, (GalleryToolItemGroup)this.GetContext(typeof(GalleryToolItemGroup)), this.ItemLocation);

                        // If the preview is visible, then we need to bring the item into view.
                        //
                        if (tool.IsPreviewVisible)
                            tool.PreviewInfo.BringIntoView(this.Item);

						return true;
				}

				return false;
			}

			return base.OnMouseUp( e );
		}
		#endregion // OnMouseUp

        #region Region

        /// <summary>
        /// Returns the region defining the element's area. This region is used in a number of hit-testing type methods.
        /// </summary>
        public override Region Region
        {
            get
            {
                // Hit-testing always uses the rounded shape, whatever border style is drawn.
                return DrawUtility.CreateBorderRegion(this.Rect, UIElementBorderStyle.Rounded1);
            }
        }
        #endregion // Region

        #region RectInsideBorders

        /// <summary>
        /// Property: Returns the Rectangle representing the area inside all borders.
        /// </summary>
        /// <remarks>
        /// <p class="body">Returns a rectangle representing that area of the element that lies within the boundaries of all the element's borders. 
        /// The result will not depend on the border style. It returns just the actual rectangle available for sizing and positioning child 
        /// elements, so a call to DrawBorders or PositionChildElements will reference this rectangle.</p>
        /// </remarks>
        public override Rectangle RectInsideBorders
        {
            get
            {
                Rectangle rect = this.Rect;

				// The item is always drawn with some amount of margin.
				//
                rect.Inflate(-2, -2);

                return rect;
            }
        }
        #endregion // RectInsideBorders

        #region WantsMouseHoverNotification

        /// <summary>
        /// Returns true if the element wants to receive the MouseHover notification. By Default ToolBase object returns false.
        /// </summary>
        protected override bool WantsMouseHoverNotification
        {
            get
            {
                // Hover is suppressed while customizing, so no tooltip replaces the one that shows
                // the customize settings.
                return ! ToolbarsManager.Customizing;
            }
        }
        #endregion // WantsMouseHoverNotification

        #region NotificationBadgeProvider

        /// <summary>
        /// Returns the object that provides the notification badge for this element.
        /// </summary>
        protected override INotificationBadgeProvider NotificationBadgeProvider
        {
            get { return this.PrimaryContext as INotificationBadgeProvider; }
        }
        #endregion // NotificationBadgeProvider

        #endregion // Public

        #region Internal

        #region Item

        /// <summary>
        /// Gets the item for which this element was created.
        /// </summary>
        public GalleryToolItem Item
        {
            get { return this.PrimaryContext as GalleryToolItem; }
        }
        #endregion // Item

        #region ItemLocation

        /// <summary>
        /// Gets the location of the item within the gallery.
        /// </summary>
        public abstract GalleryArea ItemLocation { get; }
        #endregion // ItemLocation

        #region Group

        /// <summary>
        /// Gets the item group, for menus, the owning item.
        /// </summary>
        protected internal virtual GalleryToolItemGroup Group
        {
            get { return null; }
        }
        #endregion // Group

        #region ShowText
        /// <summary>
        /// Returns true if the element and its item are configured to display text.
        /// </summary>
        internal abstract bool ShowText { get; }
        #endregion // ShowText

		#region CanActivate

		/// <summary>
		/// Gets a value indicating whether the item associated with this element can be activated.
		/// </summary>
		protected bool CanActivate
		{
			// GalleryTool is read without a null check, so this must not be called before the
			// element has a gallery tool.
			get { return this.GalleryTool.CanActivateItem(this.Item, this.Group, this.ItemLocation) && ! this.IgnoreMouseEvents; }
		}
		#endregion // CanActivate

		#region DisplayItemSelected

		private bool DisplayItemSelected
		{
			get 
			{
				// Selection is only shown when the resolved style highlights the entire item.
				return SelectionDisplayStyle.HighlightEntireItem == 
					GalleryToolItemSettings.ResolveSelectionDisplayStyle(this.GalleryTool, this.Group, this.Item);
			}
		}
		#endregion // DisplayItemSelected

		#region GetStateFlags

		internal void GetStateFlags( out bool active, out bool pressed, out bool selected )
		{
			// The local pressed flag is passed in so that the item's state includes a press this
			// element has not yet finished.
			this.Item.GetStateFlags(this.GalleryTool, this.Group, this.ItemLocation, this.mouseDownAndHasntLeft, 
				out active, out pressed, out selected );
		}
        #endregion // GetStateFlags

        #region IgnoreMouseEvents

        /// <summary>
        /// Gets a value indicating whether the mouse should have no affect on the item.
        /// </summary>
        protected internal virtual bool IgnoreMouseEvents
        {
            // Derived elements return true to make the item unresponsive to hover and clicks.
            get { return false; }
        }
        #endregion // IgnoreMouseEvents

        #region InitAppearanceInternal

        internal void InitAppearanceInternal(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            bool isActive;
            bool isPressed;
            bool isSelected;

            // first resolve the state of the item
            //
            this.GetStateFlags(out isActive, out isPressed, out isSelected);

            // The item's own appearance is resolved first so that its values win over anything the
            // base resolves from the element's hierarchy.
            this.Item.ResolveAppearance(ref appearance, ref requestedProps, this.UIRole, this.Group, 
				isSelected && this.DisplayItemSelected, isPressed, isActive);

            base.InitAppearance(ref appearance, ref requestedProps);

            // exclude the text appearance flags that might have been resolved from the item
            requestedProps &= ~(
                AppearancePropFlags.FontData | AppearancePropFlags.TextHAlign |
                AppearancePropFlags.TextVAlign | AppearancePropFlags.TextTrimming |
                AppearancePropFlags.TextOrientation);
        }
        #endregion // InitAppearanceInternal

        #region LastMousePosition
        /// <summary>
        /// Gets or sets the last point of the mouse
        /// </summary>
        protected internal virtual Point LastMousePosition
        {
            // The base keeps no position, so the checks on moves and on enter always compare with
            // Point.Empty.
            get { return Point.Empty; }
            set { }
        }
        #endregion // LastMousePosition

        #region ToolbarsManager

        /// <summary>
        /// Returns the associated <see cref="UltraToolbarsManager"/> 
        /// </summary>
        protected UltraToolbarsManager ToolbarsManager
        {
            get { return this.GalleryTool.ToolbarsManager; }
        }
        #endregion // ToolbarsManager

        #endregion // Internal

        #region Private

        #region ActivateItem

        /// <summary>
        /// Activates the item associated with this element if it can be activated.
        /// </summary>
        protected virtual void ActivateItem()
        {
            if (this.CanActivate)
            {
                // SetActiveItemInternal may deactivate a sibling item, so the parent is dirtied
                // and both items repaint.
                this.GalleryTool.SetActiveItemInternal(this.Item, this.ItemLocation);

                // ensure the entire tool is updated
                this.Parent.DirtyChildElements();
            }
        }
        #endregion // ActivateItem

        #region DisplayToolTip

        private void DisplayToolTip()
        {
            // A tooltip is shown only once per hover, and only in immediate mode, which
            // OnMouseHover sets.
            if (!this.toolTipDisplayed && this.ToolbarsManager.ImmediateToolTipDisplayMode)
            {
                string toolTipText = this.Item.ToolTipText;
                string toolTipTitle = this.Item.ToolTipTitle;
                string toolTipTextFormatted = this.Item.ToolTipTextFormatted;

                // The tooltip is skipped when all three texts are null or empty, so a blank tip is
                // never shown.
                if ((toolTipText != null && toolTipText.Length > 0)
                    || (toolTipTitle != null && toolTipTitle.Length > 0)
                    || (toolTipTextFormatted != null && toolTipTextFormatted.Length > 0)
                    )
                {
					this.ToolbarsManager.DisplayToolTipHelper(toolTipText, toolTipTitle, toolTipTextFormatted, null, 
						// make sure we exclude the current item's rect
						true, this.ToolTipExclusionRect, this.ToolTipLocation);

                    this.toolTipDisplayed = true;
                }
            }
        }
		#endregion // DisplayToolTip

        #region GetImageRect

        private Rectangle GetImageRect(Image image, ref Rectangle rectWork)
        {
            // The text placement decides which side of the work rect the image takes. The rect is
            // passed by ref and gives up that space.
            TextPlacement textPlacement = GalleryToolItemSettings.ResolveTextPlacement(this.GalleryTool, this.Group, this.Item);

            Size imageSize = GalleryToolItemSettings.ResolveImageAreaSize(this.GalleryTool, this.Group, this.Item);
            // An empty configured size falls back to the image size plus 2 pixels of margin on
            // each side. A 16x16 image gives 20x20.
            if (imageSize.IsEmpty)
            {
                if (image != null)
                {
                    imageSize = image.Size;
                    imageSize.Width += 4;
                    imageSize.Height += 4;
                }
                else
                {
                    // if there is not an image then just use the entire area
                    return Rectangle.Empty;
                }
            }

            // The image area is clamped to the work rect, so the remaining width or height never
            // goes below zero.
            if (imageSize.Width > rectWork.Width)
                imageSize.Width = rectWork.Width;

            if (imageSize.Height > rectWork.Height)
                imageSize.Height = rectWork.Height;

            Rectangle imageRect = Rectangle.Empty;

            switch( textPlacement )
            {
            // the title will be displayed ABOVE the image
                case TextPlacement.AboveImage:
                    // With the title above the image, the image takes the bottom slice, centred
                    // horizontally. For a 60x50 work rect and a 20x20 image, the image is at x+20
                    // and the text keeps a height of 30.
                    rectWork.Height -= imageSize.Height;
                    imageRect = new Rectangle(rectWork.Left + (rectWork.Width - imageSize.Width) / 2, rectWork.Bottom, imageSize.Width, imageSize.Height);
                    break;

                // the title will be displayed BELOW the image
                case TextPlacement.BelowImage:
                    {
                        Point loc = rectWork.Location;
                        loc.Offset((rectWork.Width - imageSize.Width) / 2, 0);

                        imageRect = new Rectangle(loc, imageSize);

                        // reduce the size of the work rectangle
                        rectWork.Y += imageSize.Height;
                        rectWork.Height -= imageSize.Height;
                    }
                    break;

                // the title will be displayed ON THE LEFT side of the image
                case TextPlacement.LeftOfImage:
                    // With the title to the left, the image takes the right slice, centred
                    // vertically.
                    rectWork.Width -= imageSize.Width;
                    imageRect = new Rectangle(rectWork.Right, rectWork.Top + (rectWork.Height - imageSize.Height) / 2, imageSize.Width, imageSize.Height);
                    break;

                // the title will be displayed ON THE RIGHT side of the image
                case TextPlacement.RightOfImage:
                    {
                        Point loc = rectWork.Location;
                        loc.Offset(0, (rectWork.Height - imageSize.Height) / 2);

                        imageRect = new Rectangle(loc, imageSize);

                        rectWork.X += imageSize.Width;
                        rectWork.Width -= imageSize.Width;
                    }
                    break;
            }

            // An unhandled placement leaves the rect empty, so no image element is added and the
            // work rect is left whole.
            return imageRect;
        }
        #endregion // GetImageRect

        #region GetItemTitleHeight

        private int GetItemTitleHeight()
        {
            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags requestedProps = 
                AppearancePropFlags.FontData | AppearancePropFlags.TextTrimming |
                AppearancePropFlags.FontSizeDelta | AppearancePropFlags.TextVAlign;

            this.InitAppearance(ref appearance, ref requestedProps);

            // "Wj" covers both the ascender and descender height, so the measured line height fits
            // any title.
            return this.ToolbarsManager.MeasureString(ref appearance, null, "Wj").Height;
        }
        #endregion // GetItemTitleHeight

        #region PositionChildElements

        /// <summary>
        /// Invoked when the element should position its child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            UIElementsCollection oldChildElements = this.ChildElements;
            // The old children are kept only so they can be reused. Whatever is not extracted
            // below is dropped.
            this.childElementsCollection = null;

            Rectangle rectWork = this.RectInsideBorders;
            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.Image;

            this.InitAppearance(ref appearance, ref requestedProps);

            Image image = null;

            // Large or small image lists are chosen according to the gallery setting. Only an
            // image that has been set gets resolved.
            if (appearance.Image != null)
            {
                if (this.GalleryTool.UseLargeImagesInItems)
                    image = appearance.GetImage(this.GalleryTool.ToolbarsManager.ImageListLargeResolved);
                else
                    image = appearance.GetImage(this.GalleryTool.ToolbarsManager.ImageListSmallResolved);
            }

            Rectangle rectOuter;

			// Without text, the image takes the whole inner rect, even when there is no image.
			if (this.ShowText)
				rectOuter = this.GetImageRect(image, ref rectWork);
			else
                rectOuter = rectWork;

            if (!rectOuter.IsEmpty)
            {
                PopupGalleryItemImageUIElement imageElement = (PopupGalleryItemImageUIElement)UIElement.ExtractExistingElement(oldChildElements, typeof(PopupGalleryItemImageUIElement), true);

                if (imageElement == null)
                    imageElement = new PopupGalleryItemImageUIElement(this, this.Item);

                imageElement.Rect = rectOuter;

                this.ChildElements.Add(imageElement);
            }


			// Without text there is no title or description, so layout stops here.
			if (false == this.ShowText)
				return;

			TextUIElement textElement = (TextUIElement)UIElement.ExtractExistingElement(oldChildElements, typeof(TextUIElement), true);

			if (textElement == null)
				textElement = new TextUIElement(this, this.Item.Title);
            else
                textElement.Text = this.Item.Title;

            Rectangle rectText = rectWork;
            // The title gets one measured line at the top of the remaining rect. The description
            // gets everything below it.
            rectText.Height = this.GetItemTitleHeight();

            rectWork.Y += rectText.Height; 
            rectWork.Height -= rectText.Height;

            textElement.Rect = rectText;

            this.ChildElements.Add(textElement);

            // The description is added only when it is present, so the title line is kept either
            // way.
            if (this.Item.FormattedDescription != null)
            {
                PopupGalleryItemDescriptionUIElement descriptionElement = (PopupGalleryItemDescriptionUIElement)UIElement.ExtractExistingElement(oldChildElements, typeof(PopupGalleryItemDescriptionUIElement), true);

                if (descriptionElement == null)
                    descriptionElement = new PopupGalleryItemDescriptionUIElement(this);

                descriptionElement.Value = this.Item.FormattedDescription;

                descriptionElement.Rect = rectWork;

                this.ChildElements.Add(descriptionElement);
            }
        }
        #endregion // PositionChildElements

        #region ToolTipLocation

        /// <summary>
        /// Returns the location at which the tooltip should be displayed.
        /// </summary>
        protected virtual Point ToolTipLocation
        {
            get
            {
                Point loc = Cursor.Position;
                // The tooltip is moved 20 pixels below the cursor so that it does not sit under
                // the pointer.
                loc.Offset(0, 20);
                return loc;
            }
        }
        #endregion // ToolTipLocation

        #region HideToolTip

        private void HideToolTip()
        {
			UltraToolbarsManager tm = this.ToolbarsManager;

			if (null == tm)
				return;

            // don't hide the tooltip if we're customizing since the 
            // tooltip is just showing the customized settings
            if (tm.Customizing)
                return;

            if (this.toolTipDisplayed)
            {
				tm.HideToolTip();
                this.toolTipDisplayed = false;
            }

            // we reset the property regardless of whether or not we hid the tooltip themselves
            // since we want to always return this to false in OnMouseLeave
            tm.ImmediateToolTipDisplayMode = false;
        }
        #endregion // HideToolTip

        #region ToolTipExclusionRect

        /// <summary>
        /// Returns the rectangle that the tooltip should avoid when showing itself.
        /// </summary>
        /// <value>An empty rectangle by default; derived classes can override.</value>
        protected virtual Rectangle ToolTipExclusionRect 
        { 
            get
			{
				return Rectangle.Empty;
			}
        }
        #endregion // ToolTipExclusionRect

        #endregion // Private
    }
}
