using System.Drawing;

namespace Infragistics.Win.UltraWinListBar
{
    /// <summary>
    /// UIElement that displays the image of an <see cref="Item"/>.
    /// </summary>
    public class ItemImageUIElement : ImageUIElement
	{
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <b>ItemImageUIElement</b> class.
        /// </summary>
        public ItemImageUIElement( UIElement parent, System.Drawing.Image image )
			: base( parent, image )
		{			
		}

        #endregion //Constructor	

		#region DrawBackColor

		/// <summary>
        /// Draws the back color only while the mouse is over or pressed on the item in flat mode.
        /// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
            // Outside flat mode this draws nothing, so no back color is painted at all.
            if (this.ControlElement.UltraControl.IsFlatMode)
            {
                // Only an image directly inside an ItemUIElement on an UltraListBar is drawn,
                // because the casts below depend on that.
                if (this.Parent == null ||
                    !(this.Parent is ItemUIElement) ||
                    !(this.Control is UltraListBar))
                    return;

                ItemUIElement itemElem = (ItemUIElement)this.Parent;

                // Mouse In or MouseDown should cause the element to have it's BackColor
                bool mouseDown = ( (itemElem.ButtonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown);
                // The item's mouse flags count as hover too, so moving the mouse over the text
                // also highlights the image.
                bool mouseIn   = ( (itemElem.ButtonState & UIElementButtonState.MouseOver  ) == UIElementButtonState.MouseOver) ||
                                 itemElem.Item.MouseInItemText || itemElem.Item.MouseInItemImage;

                if (mouseDown || mouseIn)
                {
                    drawParams.DrawBackColor(drawParams.InvalidRect);                    
                }					
            }
        }
        #endregion //DrawBackColor	
    
        #region PositionChildElements

        /// <summary>
        /// Positions the child elements.
        /// </summary>
        protected override void PositionChildElements()
		{
			// we don't have any child elements
        }
        #endregion //PositionChildElements

        #region Item
		/// <summary>
		/// Returns the Item that the image element is associated with
		/// </summary>
		public Item Item
		{
			get
			{
				// Null if no Item is in this element's context chain. InitAppearance does not
				// check for this.
				return (Item)this.GetContext(typeof(Item));
			}
        }
        #endregion //Item		

        #region AdjustImageDisplayRect

        /// <summary>
        /// Allows an element to adjust the display rect of the image.
        /// </summary>
        /// <param name="displayRect">The display rect of the image.</param>
        protected override void AdjustImageDisplayRect(ref System.Drawing.Rectangle displayRect)
        {
            // Without an UltraListBar the display rect is left unchanged.
            if (this.Parent == null ||
                !(this.Control is UltraListBar))
                return;

            UltraListBar listBar = (UltraListBar)this.Control;
            UIElementButtonStyle buttonStyle = listBar.ItemButtonStyleResolved;

            // The display rect becomes the smallest client area inside the button borders for the
            // resolved button style.
            displayRect = DrawUtility.CalculateSmallestButtonClientRect(buttonStyle, this.Rect, this);
        }
        #endregion // AdjustImageDisplayRect

		#region DrawBorders

		/// <summary>
		/// OVerridden so borders don't use 3D effects.
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
            // Same guard as the back color, because the borders need the parent's button state and
            // the control's button style.
            if (this.Parent == null ||
                !(this.Parent is ItemUIElement) ||
                !(this.Control is UltraListBar))
                return;

            ItemUIElement itemElem = (ItemUIElement)this.Parent;
            UltraListBar listBar = (UltraListBar)this.Control;

            UIElementButtonStyle buttonStyle = listBar.ItemButtonStyleResolved;

            drawParams.DrawButtonBorders(buttonStyle, itemElem.ButtonState);
		}
		#endregion //DrawBorders	
    
        #region InitAppearance

        /// <summary>
        /// OVerridden so the element knows if it needs to indicate if scaling of the image is required.
        /// </summary>
        /// <param name="appearance">The appearance data.</param>
        /// <param name="requestedProps">The requested appearance properties.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // SetupFlags fills both flags. Only extraSmallImages is used to pick the expected
            // size.
            bool isFlatMode = false;
            bool extraSmallImages = false;

            this.Item.Group.UIElement.SetupFlags(ref isFlatMode, ref extraSmallImages);

            Size flatModeSize;
            // When the image rect is exactly the expected size, scaling is turned off. Otherwise
            // it is on. For example, a 16x16 rect with extraSmallImages false gives Scaled =
            // false.
            if (extraSmallImages)
                flatModeSize = new Size(32,32);
            else
                flatModeSize = new Size(16,16);

            if (this.ImageRect.Size == flatModeSize)
                this.Scaled = false;
            else
                this.Scaled = true;
        }
        #endregion // InitAppearance	

        #region EnsureImageSize

        /// <summary>
        /// Enlarges the element so that its image display rect can hold an image of the specified size.
        /// </summary>
        internal void EnsureImageSize(System.Drawing.Size imageSize)
		{
            // Only the size is changed. The location is kept.
            Size originalSize = this.Rect.Size;

            // Calculate the size of this element
            Rectangle imageElementRect = this.Rect;
            // Measures how much of the element the borders take up, by computing the display rect
            // from the current rect.
            this.AdjustImageDisplayRect( ref imageElementRect );

            Size displayRectSize = imageElementRect.Size;

            // Grows the element by the shortfall. For example, a 20x20 element with an 18x18
            // display rect needs 22x22 to show a 20x20 image.
            Size newDisplayRectSize = originalSize;

            // Increase the calculated rect width so it has the space it needs to display the image.
			// If there's already enough space, we don't need to do anything
            if (displayRectSize.Width < imageSize.Width)
				newDisplayRectSize.Width += imageSize.Width - displayRectSize.Width;

            // Increase the calculated rect height
			// If there's already enough space, we don't need to do anything
			if (displayRectSize.Height < imageSize.Height)
				newDisplayRectSize.Height += imageSize.Height - displayRectSize.Height;
			
            // If we didn't adjust the size, don't make any call to reset the rect
            if (newDisplayRectSize != originalSize)
                this.Rect = new Rectangle(this.Rect.Location, newDisplayRectSize);
		}
        #endregion EnsureImageSize	
    }
}
