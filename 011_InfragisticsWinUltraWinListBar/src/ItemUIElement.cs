using System;

using Infragistics.Shared;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinListBar
{
	/// <summary>
    /// UIElement for an item
	/// </summary>
	public class ItemUIElement : ButtonUIElementBase
	{
		#region Private members
		// variables to hold the child elements
		private ItemTextUIElement textElement;
		private ItemImageUIElement imageElement;

	    /// <summary>
	    /// Padding added on every side of a large icon, so the image rect is 32 + 2*2 = 36 pixels
	    /// square.
	    /// </summary>
	    private const int imageBorderSize = 2;

        /// <summary>
        /// Gap between the top of the available area and a large icon in a vertical group.
        /// </summary>
        private const int largeIconPadding = 7;
        private const int largeIconSize = 32;
        /// <summary>
        /// Width of the column one large-icon item takes in a horizontal group; the icon and text
        /// are centred within it.
        /// </summary>
        private const int largeIconHorizontalAreaWidth = 80;

        /// <summary>
        /// Small icons are laid out at 16x16; the large-icon left edge also uses this value as half
        /// the icon width.
        /// </summary>
        private const int smallIconSize = 16;
        private const int smallIconTopPadding = 4;
        private const int smallIconLeftPadding = 6;
        private const int smallIconRightPadding = 2;
		#endregion Private members
		
		#region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">parent</param>
        /// <param name="item"><see cref="Item"/></param>
        public ItemUIElement(UIElement parent, Item item)
            : base(parent)
        {
            // set the primary context, we need to get access to it from a number of places
            this.PrimaryContext = item;

            // The child elements are created once here and kept in fields, so
            // PositionChildElements and the sizing methods can add and find the same instances
            // again.
            this.imageElement = new ItemImageUIElement(this, item.GetImage());
            // Ensure that that child element array is created.
            this.ChildElements.Add(this.imageElement);

            this.textElement = new ItemTextUIElement(this, item.Text);
            // Ensure that that child element array is created.
            this.ChildElements.Add(this.textElement); 
        }

        #endregion Constructor

		#region InitAppearance
        /// <summary>
        /// Called when the element's properties are needed.
        /// </summary>
        /// <param name="appearance">Appearance Data</param>
        /// <param name="requestedProps">Requested Properties</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // initiailze the flag
            if ( (this.ButtonState & Infragistics.Win.UIElementButtonState.MouseDownAndOver) == Infragistics.Win.UIElementButtonState.MouseDownAndOver )
			{
				// Both flags follow the pressed state together, so the image and the text show the
				// same state.
				this.Item.MouseInItemImage = this.Item.MouseInItemText = true;
			}
            else
            {
				this.Item.MouseInItemImage = this.Item.MouseInItemText = false;
			}

            // Set colors based on the button state for flat appearance.
            //
            if ( this.ControlElement.UltraControl.IsFlatMode )
            {
                // get the states as multiple booleans since the mouse can be down and over at the same time
                //
                bool mouseDown = 0 != (this.ButtonState & Infragistics.Win.UIElementButtonState.MouseDown);
                // Down and over are tested separately because either one alone gets the hover look
                // and both together get the pressed look.
                bool mouseOver = 0 != (this.ButtonState & Infragistics.Win.UIElementButtonState.MouseOver);

                if (mouseDown || mouseOver)
                {
				    // Clearing the flag marks the border colour as set, so ResolveAppearance below
				    // does not overwrite the flat-mode highlight.
				    appearance.BorderColor3DBase = Shared.XPItemColor.HighlightBorder;
                    requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
                }

                // Pressed and over gets the pressed colour; dragging off the item while still
                // pressed falls back to the hover colour.
                if (mouseDown && mouseOver)
                {
                    appearance.BackColor = Shared.XPItemColor.HighlightMouseDown;
                    requestedProps &= ~AppearancePropFlags.BackColor;
                }
                else if (mouseOver || mouseDown)
                {
                    appearance.BackColor = Shared.XPItemColor.HighlightMouseOver;
                    requestedProps &= ~AppearancePropFlags.BackColor;
                }
            }

            // resolve the item appearance into the parameter
            this.Item.ResolveAppearance( ref appearance, ref requestedProps );
        }
		#endregion InitAppearance

		#region Item

        /// <summary>
        /// Returns the <see cref="Item"/>
        /// </summary>
        public Item Item
        {
            // The item is stored as the primary context in the constructor, so this lookup depends
            // on that assignment.
            get { return (Item)this.GetContext(typeof(Item)); }
        }
		#endregion Item
		#region PositionChildElements
        /// <summary>
        /// Called when the child elements need to be positioned
        /// </summary>
        protected override void PositionChildElements()
        {
            // The collection is cleared and refilled with the same two elements each time, so the
            // children stay image first, then text.
            if (this.childElementsCollection != null)
            {
                this.ChildElements.Clear();
            }

            this.ChildElements.Add(this.imageElement);
            this.ChildElements.Add(this.textElement);

            // Only items in a Normal style group wrap their caption onto several lines.
            if (this.Item.Group.Style == GroupStyle.Normal)
            {
                this.textElement.MultiLine = true;
            }
            else
            {
                this.textElement.MultiLine = false;
            }
        }
		#endregion PositionChildElements

        #region ClipChildren

        /// <summary>
        /// Determines whether the children should be clipped according to the element's <see cref="UIElement.ClipRect"/>. Always returns true.
        /// </summary>
        protected override bool ClipChildren
        {
            // Text measured wider than the item is cut off at the item's clip rectangle rather
            // than drawn outside it.
            get { return true; }
        }

        #endregion // ClipChildren

        #region Cursor

        /// <summary>
        /// Returns the mouse cursor associated with the element.
        /// </summary>
        public override System.Windows.Forms.Cursor Cursor
        {
            get
            {
				// A fresh AppearanceData that asks only for the cursor, so the item's resolved
				// cursor is returned without changing any shared appearance.
				AppearanceData tmpAppData			= new AppearanceData();
				AppearancePropFlags requestedProps	= AppearancePropFlags.Cursor;
				this.Item.ResolveAppearance( ref tmpAppData, ref requestedProps );

                return tmpAppData.Cursor;
            }
        }

        #endregion // Cursor

        #region DrawBackColor

        /// <summary>
        /// Draws element's back color.
        /// </summary>
        /// <param name="drawParams">Reference to a <see cref="UIElementDrawParams"/> object that contains parameters useful for drawing.</param>
        /// <remarks>
        /// <para class="body">Override just this method to only change back color rendering of the element.</para>
        /// </remarks>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // overriden to cancel the background drawing
            return;
        }
        #endregion DrawBackColor

        #region DrawImageBackground
        /// <summary>
        /// Called when the back color is resolved and the image region will be drawn.
        /// </summary>
        /// <param name="drawParams">Reference to a <see cref="UIElementDrawParams"/> object that contains parameters useful for drawing.</param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            // overriden to cancel the drawing of the image background area
            return;
        }
        #endregion DrawImageBackground



		#region SizeAndPosition

        /// <summary>
        /// Measures only and leaves this element's Rect alone; AdjustSizeAndPosition runs the same
        /// layout and also assigns the result.
        /// </summary>
        internal Rectangle GetSizeAndPosition(bool vertical, bool largeIcons, Rectangle rectAvailable)
        {
            if ( vertical )
            {
                return SizeAndPositionVertical(largeIcons, rectAvailable, false);
            }

            return SizeAndPositionHorizontal(largeIcons, rectAvailable, false);
        }

        internal Rectangle AdjustSizeAndPosition(bool vertical, bool largeIcons, Rectangle rectAvailable)
        {
            if ( vertical )
            {
                return SizeAndPositionVertical(largeIcons, rectAvailable, true);
            }

            return SizeAndPositionHorizontal(largeIcons, rectAvailable, true);
        }

        /// <summary>
        /// Both branches place the image and text children; the returned bounds always take the
        /// full available width and reach down to whichever child ends lower.
        /// </summary>
        private Rectangle SizeAndPositionVertical(bool largeIcons, Rectangle rectAvailable, bool updateSizeAndPosition)
        {
            ItemImageUIElement imageElement = null;
            ItemTextUIElement textElement = null;

            int width, height;
            AppearanceData appData  = new AppearanceData();
			// Only the font is resolved here; it is needed to measure the caption.
			AppearancePropFlags props = AppearancePropFlags.FontData;
            this.Item.ResolveAppearance(ref appData, ref props);

            // get the font to be used
            Font font = ((Control)this.Item.Group.Control).Font;
			// fontNew is only set when the appearance produced its own font; only that font is
			// disposed after measuring, never the control's font.
			Font fontNew = null;
			if( appData.HasFontData )
			{
				fontNew = appData.CreateFont( font );
				if( fontNew != null ) font = fontNew;
			}	
			

            // initiailze height to font height plus default padding to measure the item
            height = font.Height + 1;

            // get the <see cref="ItemTextUIElement"/> from the collection of child elements
            textElement = (ItemTextUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( ItemTextUIElement ), false );
            
            // initiailze the textelement to provide its text
            textElement.Text = this.Item.Text;
            
            // get the <see cref="ItemImageUIElement"/> from the collection of child elements
            imageElement = (ItemImageUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( ItemImageUIElement ), false );

            // initiailze the textelement to provide its image
            imageElement.Image = this.Item.GetImage();

            // The cached Graphics has to be released after measuring; the release follows straight
            // after so nothing is left between them.
            Graphics g = DrawUtility.GetCachedGraphics( this.Item.Group.Control );
            // determine the size of the string
			Size textSize = Size.Ceiling(
                DrawUtility.MeasureString(
                    g, 
                    this.Item.Text,
                    font, 
                    rectAvailable.Width,
                    DrawUtility.GetGdiDrawStringFlags(this)));
            DrawUtility.ReleaseCachedGraphics( g );

            if (fontNew != null)
                fontNew.Dispose();

            // Large icon: the image sits centred near the top and the text below it. Small icon: a
            // 16x16 image on the left with one line of text beside it.
            if (largeIcons)
            {
                // Position the image element
                imageElement.Rect = 
                    new Rectangle( 
					rectAvailable.Left + rectAvailable.Width / 2 - smallIconSize - imageBorderSize, 
                    rectAvailable.Top + largeIconPadding, 
                    largeIconSize + imageBorderSize * 2, 
                    largeIconSize + imageBorderSize * 2);

				// Since we are calculating a multiline text snippet the height
				// will already include the height of font so there is no 
				// need to to add it
                height = textSize.Height + 1;

                // set the text ui to be multiline
                textElement.MultiLine = true;
                
                // calculate the width as the text width plus padding
                width = textSize.Width;
                // Text width is widened by the border padding on both sides; e.g. 60 measured
                // becomes 64.
                width += imageBorderSize*2;
                // calculate the x start position such that the text will be 
                // hcenterd within the available width
				int left = (rectAvailable.Width / 2)-(width/2);

                // Position the child sibling element below the image element
                textElement.Rect = 
					new Rectangle( 
					left,
					imageElement.Rect.Bottom, 
					width, 
					height);
            }
            else 
            {
                // Position the image element
				imageElement.Rect = 
                    new Rectangle( rectAvailable.Left + smallIconLeftPadding, rectAvailable.Top + smallIconTopPadding,
								    smallIconSize, smallIconSize);

                // ensure the the image is 16x16
                imageElement.EnsureImageSize(new Size(smallIconSize, smallIconSize));

                // set the text ui to NOT be multiline
                textElement.MultiLine = false;

                // position the textelement to the right of the image

				// calculate the remaining space available from the the right most point
				// of the image to the right most point in the available area
                int remainingWidth = rectAvailable.Right - (imageElement.Rect.Right + smallIconRightPadding);
                // Text width is limited to the space right of the image less 2, or the measured
                // width plus padding, whichever is smaller. E.g. Right 200 and image right 22
                // leaves 200 - 24 = 176, so the limit is 174.
                width = Math.Min( remainingWidth - 2, textSize.Width + smallIconLeftPadding );

                // Position the child sibling element below the image element
                textElement.Rect = 
                    new Rectangle( 
                        imageElement.Rect.Right + smallIconRightPadding, 
                        imageElement.Rect.Top, 
                        width, 
                        height);
            }

            // calculate the rectangle that bounds the child elements within the available width
            Rectangle rectBounding = new Rectangle(
                rectAvailable.Left, 
                rectAvailable.Top, 
                rectAvailable.Width, 
                Math.Max(textElement.Rect.Bottom,imageElement.Rect.Bottom) - rectAvailable.Top);

            // Only AdjustSizeAndPosition passes true; GetSizeAndPosition only asks for the size.
            if (updateSizeAndPosition)
                this.Rect = rectBounding;

			return rectBounding;
        }

        /// <summary>
        /// In horizontal groups, large-icon items take a column at least
        /// largeIconHorizontalAreaWidth wide and the full available height; small-icon items end at
        /// the right of their text.
        /// </summary>
        private Rectangle SizeAndPositionHorizontal(bool largeIcons, Rectangle rectAvailable, bool updateSizeAndPosition)
        {
            ItemImageUIElement imageElement = null;
            ItemTextUIElement textElement = null;

            int width = 0, height = 0;
            Rectangle rect;

            AppearanceData appData  = new AppearanceData();
			AppearancePropFlags props = AppearancePropFlags.FontData;
            this.Item.ResolveAppearance(ref appData, ref props);

            // get the font to be used
            Font font = ((Control)this.Item.Group.Control).Font;
			Font fontNew = null;
			if( appData.HasFontData )
			{
				fontNew = appData.CreateFont( font );
				if( fontNew != null ) font = fontNew;
			}

            // initiailze height to font height plus default padding to measure the item
            height = font.Height + 1;

            // The cached Graphics is released straight after measuring, before any layout depends
            // on it.
            Graphics g = DrawUtility.GetCachedGraphics( this.Item.Group.Control );
            // with large icons the text is limited to the width of the icon area
            int availableTextWidth = largeIcons ? largeIconHorizontalAreaWidth : rectAvailable.Width;
            Size textSize = Size.Ceiling(
                DrawUtility.MeasureString(
                    g, 
                    this.Item.Text, 
                    font,
                    availableTextWidth,
                    DrawUtility.GetGdiDrawStringFlags(this)));
            DrawUtility.ReleaseCachedGraphics( g );

			// Only a font created from the appearance is disposed; the control's own font stays in
			// use.
			if( fontNew != null )
				fontNew.Dispose();

            // if we need to use large icons we have to draw the image
            // at the top 40 pixels of the item
			if (largeIcons)
			{
				// get the <see cref="ItemImageUIElement"/> from the collection of child elements
				imageElement = (ItemImageUIElement)
					UIElement.ExtractExistingElement(this.childElementsCollection, 
					typeof(ItemImageUIElement), 
					false);

				// initiailze the textelement to provide its image
				imageElement.Image = this.Item.GetImage();

                // The text element is looked up separately in each branch, so every layout path
                // sets the text and the MultiLine flag.
                textElement = (ItemTextUIElement)
                    UIElement.ExtractExistingElement(this.childElementsCollection, 
                    typeof(ItemTextUIElement), 
                    false);

                textElement.MultiLine = true;

                // initiailze the textelement to provide its text
                textElement.Text = this.Item.Text;


				// The image is centred in the 80-pixel column: Left + 40 - 16 - 2 = Left + 22, and
				// 36 wide puts its centre at Left + 40. Vertically the 32-pixel icon is centred on
				// the available height.
				imageElement.Rect = new Rectangle(rectAvailable.Left + largeIconHorizontalAreaWidth / 2 - smallIconSize - imageBorderSize,
													rectAvailable.Top + (rectAvailable.Height/2)-(largeIconSize / 2),
													largeIconSize + imageBorderSize * 2, 
													largeIconSize + imageBorderSize * 2);

				// set the heigt to be the minumum of the desired vs. available
				height = Math.Min(textSize.Height, rectAvailable.Bottom - imageElement.Rect.Bottom);

                // Text wider than the column gives a negative offset and spills left; the column
                // width returned below grows to match.
                width = textSize.Width;
                int left = rectAvailable.Left + largeIconHorizontalAreaWidth / 2 - width/2;

				// Position the child sibling element below the image element
				textElement.Rect = 
					new Rectangle( 
					left,
                    imageElement.Rect.Bottom, 
					width, 
					height);

				// pass back the proposed height  that will contain the subordinate elements
				rect = new Rectangle(rectAvailable.Left, rectAvailable.Top, 
                                     Math.Max(width, largeIconHorizontalAreaWidth), 
                                     rectAvailable.Height );
			} 
            else
            {
                // get the <see cref="ItemImageUIElement"/> from the collection of child elements
                imageElement = (ItemImageUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( ItemImageUIElement ), false );

                // initiailze the textelement to provide its image
                imageElement.Image = this.Item.GetImage();

                // Small-icon layout matches the vertical case, but the returned rectangle ends at
                // the text's right edge instead of taking the full width.
                imageElement.Rect = 
					new Rectangle( 
					rectAvailable.Left + smallIconLeftPadding, rectAvailable.Top + smallIconTopPadding,
					smallIconSize, smallIconSize);

                // ensure the the image is 16x16
                imageElement.EnsureImageSize(new Size(smallIconSize, smallIconSize));

                textElement = (ItemTextUIElement)
                    UIElement.ExtractExistingElement(this.childElementsCollection, 
                    typeof(ItemTextUIElement), 
                    false);


                textElement.MultiLine = false;

                // initiailze the textelement to provide its text
                textElement.Text = this.Item.Text;

				// calculate the remaining space available from the the right most point
				// of the image to the right most point in the available area
				int remainingWidth = rectAvailable.Right - (imageElement.Rect.Right + smallIconRightPadding);
                // As in the vertical layout, the text is capped at 2 pixels short of the space
                // left or the measured width plus padding.
                width = Math.Min( remainingWidth - 2, textSize.Width + smallIconLeftPadding );

				// Position the child sibling element below the image element
				textElement.Rect = 
					new Rectangle( 
					imageElement.Rect.Right + smallIconRightPadding, 
					imageElement.Rect.Top, 
					width, 
					height);

				// pass back the proposed height  that will contain the subordinate elements
				rect = new Rectangle(rectAvailable.Left, rectAvailable.Top, 
                                     textElement.Rect.Right - rectAvailable.Left, 
                                     Math.Max(textElement.Rect.Bottom - rectAvailable.Top, imageElement.Rect.Bottom - rectAvailable.Top));
            }

            if (updateSizeAndPosition)
                this.Rect = rect;

			return rect;
        }

		#endregion SizeAndPosition

        #region OnMouseDown

        /// <summary>
        /// Called when the left mouse button is pushed down.
        /// </summary>
        /// <param name="e"><see cref="MouseEventArgs"/></param>
        /// <param name="adjustableArea">A boolean indicating whether the mouse is over an adjustable area.</param>
        /// <param name="captureMouseForElement">A UIElement reference (disguised in an object type) which when turned into a non-null value will cause the element to capture the mouse. When the mouse is released the MouseUp event will be routed to that element. This allows elements to capture the mouse while the left button is down. If multiple elements capture the mouse, the one whose value is the last one set will win. Elements should only modify this value if their IsMouseCaptureRequired property returns true.</param>
        /// <returns>Returns a boolean value indicating whether the next element should recieve the message.</returns>
        protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // Right-click shows the item's context menu, but only at run time and only when
            // context menus are turned on; any other press goes to the base button handling.
            UltraListBar listBar = this.Control as UltraListBar;

            if ( listBar != null && 
                !listBar.IsDesignMode && 
                listBar.ShowContextMenus &&
                MouseButtons.Right == e.Button )
            {
                listBar.GetItemContextMenu(this.Item).Show( this.Control, new Point(e.X, e.Y) );
            }
            else
                return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);

            // A right-click that opened the menu returns false and does not call the base handler,
            // so it does not set a pressed state.
            return false;
        }

        #endregion OnMouseDown

        /// <summary>
        /// Hit testing only counts the image and text children's clip rectangles, so the empty
        /// space around them does not belong to the item.
        /// </summary>
        private bool PtInChild(Point pt)
        {
            if (this.imageElement != null && imageElement.ClipRect.Contains(pt) ||
                this.textElement != null && textElement.ClipRect.Contains(pt))
                return true;

            return false;
        }

        /// <summary>
        /// Returns the button style.
        /// </summary>
        public override UIElementButtonStyle ButtonStyle
        {
            get { return UIElementButtonStyle.ButtonStyleMouseActiveIndependent; }
        }

        /// <summary>
        /// Called when the mouse button is released.
        /// </summary>
        /// <param name="e"><see cref="MouseEventArgs"/></param>
        /// <returns>Returns a boolean value indicating whether the next element should recieve the message.</returns>
        protected internal override bool OnMouseUp(MouseEventArgs e)
        {
			// Selection only changes when the mouse is released while still down and over this
			// item.
			if ((this.ButtonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
			{
				// because ButtonStyleMouseActiveIndependent is used then 
				// this event will fire even if they mouse down in item A then go to B and
				// mouse up so take into account whether or not the item is selected
				((UltraListBar)this.Control).SelectedItemChanged(this.Item);

                // Handling the selection change can lead to the control being disposed; the base
                // handler is then skipped because it would use the disposed control.
                if (this.Control.IsDisposed)
                              return false;
			}

            return base.OnMouseUp (e);
        }

		/// <summary>
		/// Contains method for the element.
		/// </summary>
		/// <param name="point">The point to test.</param>
		/// <returns>A boolean indicating whether point belongs to this element or not.</returns>
		public override bool Contains(Point point)
		{
            return PtInChild(point);
		}

        /// <summary>
        /// Indicates whether the element has button style means the button state should be reset just as ButtonUIElementBase class implements it.
        /// </summary>
        protected override bool IsButtonStyleMouseActive
        {
            get { return true; }            
        }

    }
}
