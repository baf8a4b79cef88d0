namespace Infragistics.Win
{
	using System.Windows.Forms;
	using System.Drawing;

	/// <summary>
	/// Represents a specialized <see cref="CheckBoxUIElement"/> that supports an optional <see cref="ImageUIElement"/>
	/// </summary>
	public class CheckBoxWithImageUIElement : CheckBoxUIElement
	{
		private ImageUIElement			imageElement;
		private bool					positionImageInsideTextRect;
		private System.Drawing.ContentAlignment imageAlign = ContentAlignment.MiddleLeft;

        /// <summary>
        /// Initializes a new <see cref="CheckBoxWithImageUIElement"/>.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="glyphType">The type of glyph to display inside the element.</param>
        public CheckBoxWithImageUIElement(UIElement parent, GlyphType glyphType)
            : base(parent, glyphType)
        {
        }

		/// <summary>
		/// Initializes a new <see cref="CheckBoxWithImageUIElement"/>
		/// </summary>
		/// <param name="parent">The parent element</param>
		public CheckBoxWithImageUIElement(UIElement parent)
            : this(parent, GlyphType.CheckBox)
		{
		}

		/// <summary>
		/// Initializes a new <see cref="CheckBoxWithImageUIElement"/>
		/// </summary>
		/// <param name="parent">The parent element</param>
		/// <param name="positionImageInsideTextRect">Position image inside the TextRect or outside of it</param>
		public CheckBoxWithImageUIElement(UIElement parent, bool positionImageInsideTextRect)
            : base(parent, GlyphType.CheckBox)
		{
			// Uses the property setter instead of chaining to another constructor, so the glyph is
			// always a check box here.
			this.PositionImageInsideTextRect = positionImageInsideTextRect;
		}

		/// <summary>
		/// Prepares this instance for garbage collection. When overriden in a derived class, 
		/// it should clean up resources but call this implementation in the base class before exiting.
		/// </summary>
		protected override void OnDispose()
		{
			if ( this.imageElement != null )
			{
				this.imageElement.Dispose();
				this.imageElement = null;
			}

			base.OnDispose();
		}

		/// <summary>
		/// Repositions any positioned child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// Cleared before the base layout, which discards the collection and adds the indicator
			// and text again.
			this.ChildElements.Clear();
			base.PositionChildElements();

			if ( this.HasImage )
			{
				// Aligned against the text rect the base layout just set, so this must come after
				// base.PositionChildElements.
				Rectangle rect = this.GetImageRectAligned();

				if ( this.PositionImageInsideTextRect == false && this.HasTextElement )
				{
					Rectangle txtRect = this.textElement.Rect;
					// This is the previously assigned image rect, which still holds the image's
					// size.
					Rectangle imgRect = this.ImageElement.Rect;

					if ( this.ImageAlign == ContentAlignment.BottomCenter ||
						this.ImageAlign == ContentAlignment.BottomRight ||
						this.ImageAlign == ContentAlignment.BottomLeft )
					{
						// Bottom images shorten the text from below; top images also move it down
						// by the image height.
						txtRect.Height -= imgRect.Height;
					}
					else if ( this.ImageAlign == ContentAlignment.TopCenter ||
						this.ImageAlign == ContentAlignment.TopRight ||
						this.ImageAlign == ContentAlignment.TopLeft )
					{
						txtRect.Height -= imgRect.Height;
						txtRect.Y += imgRect.Height;
					}
					else if ( this.ImageAlign == ContentAlignment.MiddleLeft ||
						this.ImageAlign == ContentAlignment.MiddleRight )
					{
						txtRect.Width -= imgRect.Width;
						txtRect.X += imgRect.Width;
					}

					if ( this.ImageAlign == ContentAlignment.MiddleRight )
					{
						// A middle-right image moves the text back left by the image width, so the
						// image gets the right-hand strip.
						txtRect.Offset( -imgRect.Width, 0 );
					}

					this.textElement.Rect = txtRect;
				}

				Rectangle rectInsideAncestorBorders = this.RectInsideBorders;

				// Clamp the image to the area inside the borders, cropping rather than moving on
				// the right and bottom edges.
				if ( rect.X < rectInsideAncestorBorders.X )
				{
					rect.X = rectInsideAncestorBorders.X;
				}
				if ( rect.Y < rectInsideAncestorBorders.Y )
				{
					rect.Y = rectInsideAncestorBorders.Y;
				}
				if ( rect.Right > rectInsideAncestorBorders.Right )
				{
					rect.Width -= rect.Right - rectInsideAncestorBorders.Right;
				}
				if ( rect.Bottom > rectInsideAncestorBorders.Bottom )
				{
					rect.Height -= rect.Bottom - rectInsideAncestorBorders.Bottom;
				}

				this.ImageElement.Rect = rect;

				// Inserted first so the image sits beneath the indicator and text.
				this.ChildElements.Insert( 0, this.ImageElement );
			}

		}

		/// <summary>
		/// Gets the element responsible for drawing the image
		/// </summary>
		/// <value>An <see cref="ImageUIElement"/> resposible for drawing the <see cref="Image"/> of the <see cref="CheckBoxWithImageUIElement"/></value>
		public ImageUIElement ImageElement
		{
			get 
			{
				// Created on first access, so reading Image or HasImage always leaves an image
				// element in place.
				if ( this.imageElement == null )
					this.imageElement = new ImageUIElement( this, null );

				return this.imageElement;
			}
		}

		private bool HasImage
		{
			get
			{
				return this.ImageElement.Image != null;
			}
		}

		private bool HasTextElement
		{
			get
			{
				return this.textElement != null;
			}
		}

		private bool HasText
		{
			get
			{
				return this.textElement != null && this.textElement.Text != null && this.textElement.Text.Length > 0;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating where to position the image
		/// </summary>
		/// <value>A boolean indicating if image should be positioned within the text element or immediately outside of it</value>
		public bool PositionImageInsideTextRect
		{
			get 
			{
				return this.positionImageInsideTextRect;
			}

			set 
			{
				this.positionImageInsideTextRect = value; 
			}
		}

		/// <summary>
		/// Gets or sets the Image that for the element
		/// </summary>
		/// <value>An <see cref="Image"/> that will be drawn as an element of this <see cref="CheckBoxWithImageUIElement"/></value>
		public System.Drawing.Image Image
		{
			get 
			{ 
				return this.ImageElement.Image;
			}

			set
			{
				this.ImageElement.Image = value;
				// The rect holds the image size at the origin; layout later reads only its size
				// and reassigns the position.
				if ( this.HasImage )
					this.ImageElement.Rect = new System.Drawing.Rectangle( new System.Drawing.Point( 0, 0 ), this.ImageElement.Image.Size );
				else
					this.ImageElement.Rect = new Rectangle();

				// Skip the invalidate while painting, as the other setters do.
				this.DirtyChildElements( !this.IsDrawing );
			}
		}

		/// <summary>
		/// Gets or sets the alignment of the contained image
		/// </summary>
		/// <value>A <see cref="ContentAlignment"/> that specifies how the <see cref="Image"/> of this
		/// <see cref="CheckBoxWithImageUIElement"/> should be horizontally and vertically aligned within the area reserved for the image.</value>
		public ContentAlignment ImageAlign
		{
			get 
			{
				return this.imageAlign;
			}

			set
			{
				if ( value != this.imageAlign )
				{
					this.imageAlign = value;
					this.DirtyChildElements( );
				}
			}
		}

		/// <summary>
		/// Returns the rectangle that the image can occupy inside the element
		/// </summary>
		private Rectangle GetImageRectAligned( )
		{
			Rectangle imgRect = this.ImageElement.Rect;
			// Half sizes use integer division; a 15-pixel image centred on midpoint 50 starts at
			// 43.
			int imagewidth = imgRect.Width / 2;
			int imageheight = imgRect.Height / 2;
			Rectangle alignedRect = imgRect;
			Rectangle rectInside;
			// With text present the image aligns inside the text area, otherwise inside the
			// borders.
			if ( this.HasText )
				rectInside = this.textElement.Rect;
			else
				rectInside = this.RectInsideBorders;

			int midWidth = rectInside.Left + rectInside.Width / 2;
			int midheight = rectInside.Top + rectInside.Height / 2;

			switch ( this.ImageAlign )
			{
				case System.Drawing.ContentAlignment.BottomCenter:
					alignedRect.X = midWidth - imagewidth;
					alignedRect.Y = rectInside.Bottom - imgRect.Height;
					break;
				case System.Drawing.ContentAlignment.BottomLeft:
					alignedRect.X = rectInside.X;
					alignedRect.Y = rectInside.Bottom - imgRect.Height;
					break;
				case System.Drawing.ContentAlignment.BottomRight:
					alignedRect.X = rectInside.Right - imgRect.Width;
					alignedRect.Y = rectInside.Bottom - imgRect.Height;
					break;
				case System.Drawing.ContentAlignment.MiddleCenter:
					alignedRect.X = midWidth - imagewidth;
					alignedRect.Y = midheight - imageheight;
					break;
				case System.Drawing.ContentAlignment.MiddleLeft:
					alignedRect.X = rectInside.X;
					alignedRect.Y = midheight - imageheight;
					break;
				case System.Drawing.ContentAlignment.MiddleRight:
					alignedRect.X = rectInside.Right - imgRect.Width;
					alignedRect.Y = midheight - imageheight;
					break;
				case System.Drawing.ContentAlignment.TopLeft:
					alignedRect.X = rectInside.X;
					alignedRect.Y = rectInside.Top;
					break;
				case System.Drawing.ContentAlignment.TopCenter:
					alignedRect.X = midWidth - imagewidth;
					alignedRect.Y = rectInside.Top;
					break;
				case System.Drawing.ContentAlignment.TopRight:
					alignedRect.X = rectInside.Right - imgRect.Width;
					alignedRect.Y = rectInside.Top;
					break;
			}
			return alignedRect;
		}
		/// <summary>
		/// Calculates and returns the required size to draw this editor, if the
		/// MultilineEditor properties are set to k EntireEditor
		/// </summary>
		/// <returns>Returns the preffered size for this editor</returns>
		public System.Drawing.Size GetPrefferedSize( System.Drawing.Font sizeFont )
		{
			return this.GetPrefferedSize( sizeFont, false );
		}

		/// <summary>
		/// Calculates and returns the required size to draw this editor, if the
		/// MultilineEditor properties are set to k EntireEditor
		/// </summary>
		/// <param name="sizeFont">The font used to draw the text</param>
		/// <param name="includeImageHeight">Whether or not the height of the image should be included</param>
		/// <returns>Returns the preffered size for this editor</returns>
		public System.Drawing.Size GetPrefferedSize( System.Drawing.Font sizeFont, bool includeImageHeight )
		{
			Graphics graphics =  null;
			StringFormat format = null;
			SizeF stringSizeF = Size.Empty;

			// A direct cast: an ancestor of another type throws, while a missing one gives null
			// and uses the control's graphics.
			EmbeddableUIElementBase ultraPopup = (EmbeddableUIElementBase)this.GetAncestor( typeof(EmbeddableUIElementBase) );

			try
			{
				if ( ultraPopup != null )
					graphics = ultraPopup.Owner.GetCachedGraphics( ultraPopup.OwnerContext );
				else
					graphics = DrawUtility.GetCachedGraphics( this.Control );

				// Without a graphics surface no measurement is possible and the size is empty.
				if ( graphics == null )
					return Size.Empty;

				format = new StringFormat( StringFormatFlags.NoWrap );
				if ( this.Vertical )
					format.FormatFlags |= StringFormatFlags.DirectionVertical;

				stringSizeF = DrawUtility.MeasureString( graphics,
					this.Text,
					sizeFont,
					Size.Empty,
					format,
					DrawUtility.GetGdiDrawStringFlags( ultraPopup ) );
			}
			finally
			{
				// The graphics must go back to whichever cache supplied it.
				if ( graphics != null )
				{
					if ( ultraPopup != null )
						ultraPopup.Owner.ReleaseCachedGraphics( graphics );
					else
						DrawUtility.ReleaseCachedGraphics( graphics );
				}

				if ( format != null )
					format.Dispose();
			}

			Size preferredSize = new Size(0,0);

			Size checkSize = this.CheckSize;

			// A non-short-circuit AND; both operands are plain booleans, so the result matches &&.
			if ( this.HasImage & includeImageHeight )
			{
				if ( this.Image.Size.Height > stringSizeF.Height )
					preferredSize.Height = this.Image.Size.Height;
				else
					preferredSize.Height = (int)stringSizeF.Height;

				if ( checkSize.Height > preferredSize.Height )
					preferredSize.Height = checkSize.Height;
			}
			else
				preferredSize.Height = (int)stringSizeF.Height;

			// Width is text plus check plus 4 pixels; 40.6 wide text with a 13-pixel check gives
			// 57.
			preferredSize.Width = (int)(stringSizeF.Width+(checkSize.Width+4));

			if ( this.HasImage )
			{
				preferredSize.Width += this.Image.Width;

				// Include the image height only if includeImageHeight is true.
				// 
				if ( includeImageHeight )
				{
					if ( this.Image.Height > preferredSize.Height )
						preferredSize.Height = this.Image.Height;
				}
			}

			return preferredSize;
		}
	}
}
