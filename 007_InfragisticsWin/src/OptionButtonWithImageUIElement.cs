using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>
    /// UIElement used for the pieces that make up a UltraOptionSet control.
    /// </summary>
    public class OptionButtonWithImageUIElement : OptionButtonUIElement
    {
        /// <summary>
        /// UIElement used to display the image.
        /// </summary>
        private ImageUIElement	imageElement;

        private ContentAlignment imageAlign = ContentAlignment.MiddleLeft;

        private bool positionImageInsideTextRect;

		/// <summary>
		/// Initializes a new instance of the <see cref="OptionButtonWithImageUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent of the element.</param>
		public OptionButtonWithImageUIElement( UIElement parent )
            : base( parent )
        { }

        /// <summary>
		/// Initializes a new instance of the <see cref="OptionButtonWithImageUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent of the element.</param>
		/// <param name="positionImageInsideTextRect">True if the image element should be positioned inside the text rectangle.</param>
		public OptionButtonWithImageUIElement( UIElement parent, bool positionImageInsideTextRect )
            : base( parent )
        {
			this.PositionImageInsideTextRect = positionImageInsideTextRect;
        }

        /// <summary>
        /// Called when the element is disposed.
        /// </summary>
        protected override void OnDispose()
        {
            if (null != this.imageElement)
            {
                this.imageElement.Dispose();
                this.imageElement = null;
            }

            base.OnDispose();
        }

        /// <summary>
        /// Helper function used to position the child elements of this object.
        /// </summary>
        protected override void PositionChildElements()
        {
            // remove all elements we added in the base class, they are in
            // the child collection in this order:
            //    ButtonUIElement
            //    TextUIElement
            //
            this.ChildElements.Clear();

            // let base add them back
            //
            base.PositionChildElements();

            // now the image element
            //
            if (this.HasImage)
            {
                Rectangle imageRect;

                Rectangle rectInsideBorders = this.RectInsideBorders;

                imageRect = this.GetImageRectAligned();				

                // When the image sits beside or above/below the text rather than inside it, the
                // text rectangle is shrunk by the image size so the two do not overlap; the image
                // rectangle itself was sized from the image in InternalSetImage.
                if (!this.PositionImageInsideTextRect &&
                     this.HasTextElement)
                {
                    Rectangle textRect = textElement.Rect;
                    Rectangle imgRect = imageRect;

                    if (this.ImageAlign == ContentAlignment.BottomCenter ||
                         this.ImageAlign == ContentAlignment.BottomRight ||
                         this.ImageAlign == ContentAlignment.BottomLeft)
                        textRect.Height -= imgRect.Height;
                    else if (this.ImageAlign == ContentAlignment.TopCenter ||
                         this.ImageAlign == ContentAlignment.TopRight ||
                         this.ImageAlign == ContentAlignment.TopLeft)
                    {
                        // Top-aligned image: the text loses the image height and is pushed down by
                        // it, e.g. a 16 pixel image on text at Y=2 with height 30 leaves text at
                        // Y=18 with height 14.
                        textRect.Height -= imgRect.Height;
                        textRect.Y += imgRect.Height;
                    }
                    else if (this.ImageAlign == ContentAlignment.MiddleLeft ||
                         this.ImageAlign == ContentAlignment.MiddleRight)
                    {
                        // Left or right image: the text loses the image width and moves right by
                        // it; the offset that follows then moves right-aligned text back so the
                        // image gets the right-hand strip.
                        textRect.Width -= imgRect.Width;
                        textRect.X += imgRect.Width;
                    }
                        // A middle-right image shifts the text back left by the image width so the
                        // image gets the right-hand strip.
                        if (this.ImageAlign == ContentAlignment.MiddleRight)
                     textRect.Offset(-imgRect.Width, 0);

                    this.textElement.Rect = textRect;
                }
                        

                // Make sure the rectangle is positioned inside the bordered area.
                //
                if (imageRect.X < rectInsideBorders.X)
                {
                    imageRect.X = rectInsideBorders.X;
                }

                if (imageRect.Y < rectInsideBorders.Y)
                {
                    imageRect.Y = rectInsideBorders.Y;
                }

                if (imageRect.Right > rectInsideBorders.Right)
                {
                    imageRect.Width -= imageRect.Right - rectInsideBorders.Right;
                }


                if (imageRect.Bottom > rectInsideBorders.Bottom)
                {
                    imageRect.Height -= imageRect.Bottom - rectInsideBorders.Bottom;
                }

                this.ImageElement.Rect = imageRect;

                // Inserted at index 0 so the image is the first child, ahead of the button and
                // text elements that the base class added back.
                this.ChildElements.Insert( 0, this.ImageElement );
            }
        }

        /// <summary>
        /// Returns the <see cref="ImageUIElement"/> used to display the image of the element.
        /// </summary>
        public ImageUIElement ImageElement
        {
            get
            {
                // Created on first access, so reading HasImage or Image always allocates an image
                // element even when no image is ever set.
                if (null == this.imageElement)
                    this.imageElement = new ImageUIElement( this, null );

                return this.imageElement;
            }
        }

        private bool HasImage
        {
            get { return null != this.ImageElement.Image; }
        }

        private bool HasTextElement
        {
            get { return null != this.textElement; }
        }

		/// <summary>
		/// Determines whether the image element should be positioned inside the text rect. 
		/// </summary>
		public bool PositionImageInsideTextRect
		{
			get { return this.positionImageInsideTextRect; }
			set { this.positionImageInsideTextRect = value; }
		}

        /// <summary>
        /// Image to display
        /// </summary>
        public Image Image
        {
            get
            {
                return this.ImageElement.Image;
            }
            set
            {
				this.InternalSetImage( value );
                this.DirtyChildElements();
            }
        }

		/// <summary>
		/// Sets the image without dirtying the child elements; the element rectangle is reset to
		/// the image size at the origin, which GetImageRectAligned later uses as the size to align.
		/// </summary>
		internal void InternalSetImage( Image image )
		{
			this.ImageElement.Image = image;

			if ( this.HasImage )
				this.ImageElement.Rect = new Rectangle( new Point( 0, 0 ), this.ImageElement.Image.Size );
			else
				this.ImageElement.Rect = new Rectangle();
		}

        /// <summary>
        /// Determines where the image is displayed.
        /// </summary>
        public ContentAlignment ImageAlign
        {
            get
            {
                return this.imageAlign;
            }
            set
            {
                if (value != this.imageAlign)
                {
                    this.imageAlign = value;
                    this.DirtyChildElements();
                }
            }
        }

        /// <summary>
        /// Aligns the image rectangle within the text rectangle, or within the bordered area when
        /// there is no text element, keeping the current image size; an alignment not listed leaves
        /// the rectangle unmoved.
        /// </summary>
        private Rectangle GetImageRectAligned()
        {
            // Find where the image rectangle should align
            //
            Rectangle rect = new Rectangle( this.ImageElement.Rect.Location, this.ImageElement.Image.Size );

            int halfWidth  = rect.Width / 2;
            int halfHeight = rect.Height / 2;

            Rectangle offset = rect;

            Rectangle bounds;
            if (this.HasTextElement)
                bounds = this.textElement.Rect;
            else
                bounds = this.RectInsideBorders;

            // Centre points of the bounds; e.g. bounds X=10, Width=40 and a 16 pixel image give
            // textCenter 30 and X=22 for a centred image.
            int textCenter = bounds.Left + bounds.Width / 2;
            int textMiddle = bounds.Top + bounds.Height / 2;

            switch (this.ImageAlign)
            {
                case ContentAlignment.BottomCenter:
                    offset.X = textCenter - halfWidth;
                    offset.Y = bounds.Bottom - rect.Height;
                    break;
                case ContentAlignment.BottomLeft:
                    offset.X = bounds.X;
                    offset.Y = bounds.Bottom - rect.Height;
                    break;
                case ContentAlignment.BottomRight:
                    offset.X = bounds.Right - rect.Width;
                    offset.Y = bounds.Bottom - rect.Height;
                    break;
                case ContentAlignment.MiddleCenter:
                    offset.X = textCenter - halfWidth;
                    offset.Y = textMiddle - halfHeight;
                    break;
                case ContentAlignment.MiddleLeft:
                    offset.X = bounds.X;
                    offset.Y = textMiddle - halfHeight;
                    break;
                case ContentAlignment.MiddleRight:
                    offset.X = bounds.Right - rect.Width;
                    offset.Y = textMiddle - halfHeight;
                    break;
                case ContentAlignment.TopLeft:
                    offset.X = bounds.X;
                    offset.Y = bounds.Top;
                    break;
                case ContentAlignment.TopCenter:
                    offset.X = textCenter - halfWidth;
                    offset.Y = bounds.Top;
                    break;
                case ContentAlignment.TopRight:
                    offset.X = bounds.Right - rect.Width;
                    offset.Y = bounds.Top;
                    break;
            }

            return offset;
        }
        
        /// <summary>
        /// Used to get the size of the option set so that it can be a autoresized.
        /// </summary>
        /// <param name="sizeFont">Font used to determine how large the control should be.</param>
        /// <param name="g">Graphics used to determine how large the control should be.</param>
        public Size GetPreferredSize(Font sizeFont, Graphics g)
        {
            return this.GetPreferredSize(sizeFont, false, g);
        }

        /// <summary>
        /// Used to get the size of the option set so that it can be a autoresized.
        /// </summary>
        /// <param name="sizeFont">Font used to determine how large the control should be.</param>
        /// <param name="g">Graphics used to determine how large the control should be.</param>
        public Size GetPreferredSize(Font sizeFont, bool includeImageHeight, Graphics g)
        {
            // includeImageHeight is not passed on; the image height is always included by the call
            // that follows.
            Size optionButtonSize = UIElementDrawParams.GetGlyphSize(GlyphType.RadioButton, this);
            return OptionButtonWithImageUIElement.GetPreferredSize(this.Text, sizeFont, g, this.Image, true, optionButtonSize, this.TextIndentation, null, null, this);
        }

        /// <summary>
        /// Used to get the size of the option set so that it can be a autoresized.
        /// </summary>
        /// <param name="sizeFont">Font used to determine how large the control should be.</param>
        /// <param name="g">Graphics used to determine how large the control should be.</param>
        public Size GetPreferredSize(Font sizeFont, bool includeImageHeight, Graphics g, int maxColumnWidth, int minColumnWidth)
        {
			// A column width limit switches the measurement to wrapped text that fits within the
			// column.
			Size optionButtonSize = UIElementDrawParams.GetGlyphSize(GlyphType.RadioButton, this);

            return OptionButtonWithImageUIElement.GetPreferredSizeHelper(
                this.Text, sizeFont, g, this.Image, true, optionButtonSize, this.TextIndentation,
                maxColumnWidth, minColumnWidth, null, null, this);
        }
        

        internal static Size GetPreferredSize(string text, Font sizeFont, Graphics g, Image image, bool includeImageHeight, Size optionButtonSize, int textIndentation, EmbeddableEditorOwnerBase owner, object ownerContext, UIElement elem)
        {
            return OptionButtonWithImageUIElement.GetPreferredSizeHelper(text, sizeFont, g, image, includeImageHeight, optionButtonSize, textIndentation, 0, 0, owner, ownerContext, elem);
        }
        

        internal static Size GetPreferredSizeHelper(string text, Font sizeFont, Graphics g, Image image, bool includeImageHeight, Size optionButtonSize, int textIndentation,
            int maxColumnWidth, int minColumnWidth, EmbeddableEditorOwnerBase owner, object ownerContext, UIElement elem)
        {
            StringFormat format = null;
            Size textSize	= Size.Empty;
            Size size		= Size.Empty;

            // With no column limits the text is measured on one line without wrapping, and that
            // measurement starts the size; with limits the text is measured later, after the
            // glyph, image and spacing are counted.
            if ( maxColumnWidth == 0 && minColumnWidth == 0 )
            {
                try
                {
                    // Without a Graphics no text can be measured, so an empty size is returned
                    // rather than a size without text.
                    if ( null == g )
                        return Size.Empty;

                    format = new StringFormat( StringFormatFlags.NoWrap );

                    textSize = Size.Ceiling( DrawUtility.MeasureString( g, text, sizeFont, new PointF(0,0), format,
                        null != owner ? DrawUtility.GetGdiDrawStringFlags( owner, ownerContext ) : DrawUtility.GetGdiDrawStringFlags( elem ) ) );
                }
                finally
                {
                    if ( null != format )
                        format.Dispose();
                }

                size = textSize;
            }


            if ( null != image )
            {
                // Image height counts only when requested; the image width is always added beside
                // the text.
                if (includeImageHeight)
                    size.Height = Math.Max( textSize.Height, image.Size.Height );
                size.Width = size.Width + image.Size.Width;

            }


            // the size is the max of the check button or size
            //
            size.Height = Math.Max( size.Height, optionButtonSize.Height );

            // the width is width of the checkbox the width of the text plus 4 for spacing
            size.Width += optionButtonSize.Width;
            // Four pixels of spacing between the glyph and the text.
            size.Width += 4;

            // Text indentation
            size.Width = size.Width + textIndentation;


            if ( 0 < maxColumnWidth || 0 < minColumnWidth)
            {
                // The larger of the two limits is the column width to fit; e.g. min 0 and max 120
                // give 120.
                int maxWidth = minColumnWidth;


                if (minColumnWidth < maxColumnWidth)
                    maxWidth = maxColumnWidth;

                try
                {
                    if ( null == g )
                        return Size.Empty;

                    format = new StringFormat( );

                    // Text gets what remains of the column after the glyph, image, spacing and
                    // indentation, but at least 1 pixel so the measurement width is never zero or
                    // negative; e.g. 120 - 40 leaves 80.
                    int textWidth = Math.Max(maxWidth - size.Width, 1);

                    textSize = Size.Ceiling(
                        DrawUtility.MeasureString( g, text, sizeFont, textWidth, null != owner ? DrawUtility.GetGdiDrawStringFlags( owner, ownerContext ) : DrawUtility.GetGdiDrawStringFlags( elem ) ) );

                    size.Height = Math.Max( textSize.Height, size.Height );
                    size.Width = size.Width + textSize.Width;


                    // The minimum column width is a floor on the result only; nothing here trims a
                    // width above the maximum.
                    if (0 < minColumnWidth)
                    {
                        if (size.Width < minColumnWidth)
                            size.Width = minColumnWidth;		
                    }

                }
                finally
                {
                    if ( null != format )
                        format.Dispose();
                }
            }

            
			// Touch metrics enlarge the item to at least the touch size for rarely used elements.
			if ( null != elem && elem.AreTouchMetricsEnabled )
			{
				Size minSize = Infragistics.Win.Touch.TouchUtilities.GetTouchElementSize( Infragistics.Win.Touch.TouchElementSizes.InfrequentUse );
				size.Height = Math.Max( size.Height, minSize.Height );
				size.Width = Math.Max( size.Width, minSize.Width );
			}


            return size;
        }
    }
}
