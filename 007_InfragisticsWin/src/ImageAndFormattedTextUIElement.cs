#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using Infragistics.Shared;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.AppStyling;
#endregion Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// UIElement that draws the image and FormattedTextValue.
	/// </summary>
	public class ImageAndFormattedTextUIElement : UIElement
	{
		#region Member Variables

		private ImageAndFormattedTextDependentTextUIElement		textElement;
		private ImageAndFormattedTextDependentImageUIElement	imageElement;
		private IUIElementImageAndFormattedTextProvider			provider;
		private UIElementBorderStyle							borderStyle = UIElementBorderStyle.None;

		private bool											drawsBackColor		= false;
		private bool											drawsImageBackground = false;
		private bool											translateAlignments;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="ImageAndFormattedTextUIElement"/>
		/// </summary>
		/// <param name="imageAndtextProvider">Interface implemeneted by the value type.</param>
		/// <param name="parent">Parent ui element.</param>
		public ImageAndFormattedTextUIElement( IUIElementImageAndFormattedTextProvider imageAndtextProvider, UIElement parent ) : base( parent )
		{
			this.InitProvider( imageAndtextProvider );
			this.borderStyle = UIElementBorderStyle.None;
		}

		/// <summary>
		/// Initializes a new <see cref="ImageAndFormattedTextUIElement"/>
		/// </summary>
		/// <param name="parent">Parent ui element.</param>
		protected ImageAndFormattedTextUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion // Constructor

		#region Base Overrides

		/// <summary>
		/// Specifies the <see cref="IUIElementImageAndFormattedTextProvider"/> object. <b>Read-only</b>
		/// </summary>
		public IUIElementImageAndFormattedTextProvider Provider
		{
			get
			{
				return this.provider;
			}
		}

		/// <summary>
		/// BorderStyle property.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				if ( null != this.provider && UIElementBorderStyle.None == this.borderStyle )
					return this.provider.GetBorderStyle( this );
				else
					return this.borderStyle;
			}
			set
			{
				if ( !Enum.IsDefined( typeof(UIElementBorderStyle), value ) )
					throw new ArgumentException();

				this.borderStyle = value;
			}
		}

		/// <summary>
		/// BorderSides property.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				if ( null != this.provider )
					return this.provider.GetBorderSides( this );
				else
					return (Border3DSide)0;
			}
		}

		/// <summary>
		/// Returns a <see cref="Infragistics.Win.ImageAndFormattedTextUIElement.ImageAndFormattedTextDependentTextUIElement"/>.
		/// </summary>
		public ImageAndFormattedTextDependentTextUIElement TextElement
		{
			get
			{
				// Avoid caching an element which has been disposed
				//
				if ( null == this.textElement || this.textElement.Disposed )
					this.textElement = new ImageAndFormattedTextDependentTextUIElement( this );

				return this.textElement;
			}
		}

		/// <summary>
		/// Returns an <see cref="Infragistics.Win.ImageAndFormattedTextUIElement.ImageAndFormattedTextDependentImageUIElement"/>.
		/// </summary>
		public ImageAndFormattedTextDependentImageUIElement ImageElement
		{
			get
			{
				// Avoid caching an element which has been disposed
				//
				if ( null == this.imageElement || this.imageElement.Disposed )
					this.imageElement = new ImageAndFormattedTextDependentImageUIElement( this );

				return this.imageElement;
			}
		}

		/// <summary>
		/// Returns <b>True</b>.
		/// </summary>
		protected override bool ClipChildren { get { return true; } }

		/// <summary>
		/// Cursor used when the mouse hovers over this element.
		/// </summary>
		public override Cursor Cursor
		{
			get
			{
				Cursor cursor = null;
				if ( null != this.provider )
					cursor = this.provider.GetCursor( this );

				if ( cursor != null )
					return cursor;

				return base.Cursor;
			}
		}

		#endregion // Base Overrides

		#region Properties

		/// <summary>
		/// Determines whether or not the background color should be 
		/// drawn for this element.
		/// </summary>
		public virtual bool DrawsBackColor
		{
			get
			{
				return this.drawsBackColor;
			}
			set
			{
				if ( value == this.drawsBackColor ) 
					return;

				this.drawsBackColor = value; 

				if ( !this.IsDrawing )
					this.Invalidate();
			}
		}

		/// <summary>
		/// Determines whether or not the background for the image should be 
		/// drawn for this element.
		/// </summary>
		public virtual bool DrawsImageBackground
		{
			get
			{
				return this.drawsImageBackground;
			}
			set
			{
				if ( value == this.drawsImageBackground ) 
					return;

				this.drawsImageBackground = value; 

				if ( !this.IsDrawing )
					this.Invalidate();
			}
		}

		/// <summary>
		/// Indicates whether to translate the alignments supplied by the provider to the ones based on the ui
		/// layout's reading order. When the UI layout has right-to-left reading order, the left-to-right
		/// alignments supplied by the provider get reversed. For example, the horizontal text alignment of
		/// left gets translated to right. 
		/// </summary>
		public bool TranslateAlignments
		{
			get	{ return this.translateAlignments; }
			set
			{
				this.translateAlignments = value;
			}
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// This method enables the derived class to do any adjustments to the image attributes.
		/// </summary>
		/// <param name="drawParams">Draw parameters.</param>
		/// <param name="attributes">Image attributes which will be used to draw the image.</param>
		protected internal virtual void AdjustImageAttributes( ref UIElementDrawParams drawParams,
			ImageAttributes attributes )
		{
		}

		#endregion // Methods

		#region Overrides

		/// <summary>
		/// Overridden. Returns the appearance of the HotTrackedArea depending upon the state of the 
		/// Element.
		/// </summary>
		/// <param name="requestedProps">Flags specifying which appearance props are to be resolved.</param>
		/// <param name="appearance">Appearance to initialize.</param>
		protected override void InitAppearance( ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps )
		{
			if ( null != this.provider )
				this.provider.InitElementAppearance( this, ref appearance, ref requestedProps );
		}

		#endregion // Overrides

		#region InitProvider

		/// <summary>
		/// Initializes this element with the specified provider.
		/// </summary>
		/// <param name="provider"><see cref="Infragistics.Win.IUIElementImageAndFormattedTextProvider"/> used to populate this element.</param>
		public void InitProvider( IUIElementImageAndFormattedTextProvider provider )
		{
			if ( null == provider )
				throw new ArgumentNullException();

			this.provider = provider;
		}
		#endregion // InitProvider

		#region PositionChildElements

		// The sub-class can override ChildElementRect to modify the
		// bounding rect of the child elements.
		//
		/// <summary>
		/// Bounding rectangle used to position the child elements.
		/// </summary>
		protected virtual Rectangle ChildElementRect
		{
			get
			{
				return this.RectInsideBorders;
			}
		}

		/// <summary>
		/// Positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Rebuilt from scratch on every layout pass, so a child dropped here (no image, or no
			// room left for text) is simply not re-added rather than left stale.
			this.ChildElements.Clear();

			IUIElementImageAndFormattedTextProvider cache = this.provider;
			// With no provider there is nothing to position; the element then shows only its own
			// background and borders.
			if ( null == cache )
				return;

			Rectangle content = this.ChildElementRect;
			
			Size padding = cache.GetPadding( this );
			// Padding shrinks the content area on both sides, so a padding of 3x2 takes 6 pixels
			// off the width and 4 off the height. Large padding can make the rectangle empty or
			// negative, which the check before adding the text element catches.
			content.Inflate(-padding.Width ,-padding.Height);
			
			AppearanceData appdata = new AppearanceData( );
			// Only the four alignment properties are requested; the provider may clear flags it
			// resolves, so the flags variable must not be reused for other properties afterwards.
			AppearancePropFlags flags = AppearancePropFlags.TextHAlign
				| AppearancePropFlags.TextVAlign | AppearancePropFlags.ImageHAlign
				| AppearancePropFlags.ImageVAlign;

			cache.InitElementAppearance( this, ref appdata, ref flags );

			Image image = cache.GetImage( this );
            
			VAlign valign = appdata.ImageVAlign;
			HAlign halign = appdata.ImageHAlign;
			// Unresolved image alignments fall back to left and middle, which also decides where
			// the text goes when text placement is not used.
			if ( halign == HAlign.Default )
				halign = HAlign.Left;
			if ( valign == VAlign.Default )
				valign = VAlign.Middle;

			TextPlacement textPlacement = cache.GetTextPlacement( this );
			bool useTextPlacement = cache.UseTextPlacement( this );

			if ( null != image )
			{
				ImageUIElementBase imageElement = this.ImageElement;

				imageElement.Shadowed = cache.ShadowImage( this );
				imageElement.ReserveShadowSpace = cache.ReserveShadowSpace( this );
                
				Size imageSize						= image.Size;
				Size scaledImageSize				= cache.GetScaledImageSize(this);
				switch ( cache.ScaleImage( this ) )
				{
					case ScaleImage.Always:
						imageElement.Scaled = true;
						break;
					case ScaleImage.Never:
						imageElement.Scaled = false;
						break;
					case ScaleImage.OnlyWhenNeeded:
						// OnlyWhenNeeded scales when either scaled dimension is smaller than the
						// image, so a 32x32 image with a scaled size of 16x40 is still scaled, to
						// 16x40 as given.
						if (  scaledImageSize.Width < imageSize.Width ||
							scaledImageSize.Height < imageSize.Height )
							imageElement.Scaled = true;
						else
							imageElement.Scaled = false;
						break;
				}
				if (imageElement.Scaled)
					imageSize = scaledImageSize;

				// Two pixels are reserved here, the same as CalculateImageSize adds, so
				// measured sizes and positioned sizes agree when shadow space is reserved.
				if ( imageElement.ReserveShadowSpace )
				{
					imageSize.Width += 2;
					imageSize.Height += 2;
				}
				
				// A zero or negative image size after scaling adds no image element and leaves the
				// whole content area to the text.
				if ( imageSize.Width > 0 && imageSize.Height > 0 )
				{
					// With text placement in use, the text placement overrides the image alignment
					// on one axis so the image sits on the opposite side: text above the image
					// pushes the image to the bottom, text to its left pushes it to the right.
					if ( useTextPlacement )
					{
						switch ( textPlacement )
						{
							case TextPlacement.AboveImage:
								valign = VAlign.Bottom;
								break;
							case TextPlacement.BelowImage:
								valign = VAlign.Top;
								break;
							case TextPlacement.LeftOfImage:
								halign = HAlign.Right;
								break;
							case TextPlacement.RightOfImage:
								halign = HAlign.Left;
								break;
							default:
								break;
						}
					}

					Size imgPadding = cache.GetImagePadding( this );

					// Image padding is added on both sides: a 16x16 image with padding 2x1
					// reserves a 20x18 block, positioned within the content area before the
					// padding is taken back off.
					Size imgAndPaddingSize = imageSize;
					imgAndPaddingSize.Height += imgPadding.Height * 2;
					imgAndPaddingSize.Width += imgPadding.Width * 2;
					Rectangle rect = new Rectangle(content.Location, imgAndPaddingSize);

					// Both alignments are applied to the padded block, so padding stays around the
					// image whatever the alignment.
					DrawUtility.AdjustHAlign( halign, ref rect, content );
					DrawUtility.AdjustVAlign( valign, ref rect, content );

					// Instead of calling AdjustImageDisplayRect with the image bounding rect, just return
					// the image bounding rect and we use it to position the image.
					// 
					if ( !imageElement.IsRenderingAreaLargerThanImage )
						cache.AdjustImageDisplayRect( this, ref rect );

					Rectangle imageRect = rect;
					// The image element gets the block minus its padding, so the padding remains
					// empty space between image and text.
					imageRect.Inflate( -imgPadding.Width, -imgPadding.Height );
					imageElement.Rect = imageRect;

					this.ChildElements.Add( imageElement );

					// The text area is reduced by the whole padded image block along one axis
					// only; the other axis keeps its full extent, so text can run beside the image
					// for its full height or width.
					if ( useTextPlacement )
					{
						switch ( textPlacement )
						{
							case TextPlacement.LeftOfImage:
								content.Width -= rect.Width;
								break;
							// Default placement puts the text to the right of the image, the same
							// as RightOfImage.
							case TextPlacement.Default:
							case TextPlacement.RightOfImage:
								content.Width -= rect.Width;
								content.X += rect.Width;
								break;
							case TextPlacement.AboveImage:
								content.Height -= rect.Height;
								break;
							case TextPlacement.BelowImage:
								content.Height -= rect.Height;
								content.Y += rect.Height;
								break;
							default:
								break;
						}
					}
					else
					{
						
						// Without text placement, the text area is cut only when the image is
						// off-centre. A middle-centre image leaves the full content area to the
						// text, so image and text overlap.
						if ( valign != VAlign.Middle || halign != HAlign.Center )
						{
							// A centred image at the top or bottom takes its height from the text;
							// a centred image in the middle is skipped by the check above.
							if ( halign == HAlign.Center )
							{
								if ( valign == VAlign.Top )
								{
									content.Height -= rect.Height;
									content.Y += rect.Height;
								}
								else if ( valign == VAlign.Bottom )
									content.Height -= rect.Height;
							}
							else
							{
								// A left or right aligned image takes its width from the text
								// whatever its vertical alignment.
								switch ( halign )
								{
									case HAlign.Left:
										content.Width -= rect.Width;
										content.X += rect.Width;
										break;
									case HAlign.Right:
										content.Width -= rect.Width;
										break;
									default:
										break;
								}
							}
						}
					}
				}
			}

			// No text element is added when the image and padding leave no positive area, so text
			// never draws with an empty or negative rectangle.
			if ( content.Width <= 0 || content.Height <= 0 )
				return;

			this.TextElement.Rect = content;

			this.ChildElements.Add( this.TextElement );
		}

		#endregion // PositionChildElements

		#region DrawBackColor / DrawImageBackground

		/// <summary>
		/// Draws the back color only when <see cref="DrawsBackColor"/> is true.
		/// </summary>
		/// <param name="drawParams">Draw parameters.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			if ( !this.drawsBackColor )
				return;

			base.DrawBackColor( ref drawParams );
		}

		/// <summary>
		/// Draws the image background only when <see cref="DrawsImageBackground"/> is true.
		/// </summary>
		/// <param name="drawParams">Draw parameters.</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			if ( !this.drawsImageBackground )
				return;

			base.DrawImageBackground( ref drawParams );
		}

		#endregion // DrawBackColor / DrawImageBackground
		
		#region Utility Methods

		/// <summary>
		/// This functions needs documentation. The controls refers to the calculation
		/// of text widths and its elements.
		/// </summary>
		/// <param name="text"></param>
		/// <param name="g"></param>
		/// <param name="font"></param>
		/// <param name="appearance"></param>
		/// <param name="wrapText"></param>
		/// <param name="layoutArea"></param>
		/// <returns></returns>
		public static Size CalculateTextSize( ParsedFormattedTextValue text, Graphics g, Font font, ref AppearanceData appearance,
			bool wrapText, Size layoutArea )
		{
			return ImageAndFormattedTextUIElement.CalculateTextSize( text, g, font, ref appearance, wrapText, GdiDrawStringFlags.None, layoutArea );
		}

		/// <summary>
		/// See the public version of CalculateTextSize for details.
		/// </summary>
		/// <param name="text"></param>
		/// <param name="g"></param>
		/// <param name="font"></param>
		/// <param name="appearance"></param>
		/// <param name="wrapText"></param>
		/// <param name="drawStringFlags"></param>
		/// <param name="layoutArea"></param>
		/// <returns></returns>
		internal static Size CalculateTextSize( ParsedFormattedTextValue text, Graphics g, Font font, ref AppearanceData appearance,
			bool wrapText, GdiDrawStringFlags drawStringFlags, Size layoutArea )
		{
			StringFormat stringFormat = null;

			Font newFont = null;
			Size layout = Size.Empty;

			// RootNode.GetText(true) is read only when text is not null, so a null value and a
			// value with no text both measure as Size.Empty.
			bool textExists = text != null && text.RootNode.GetText( true ).Length > 0;

			if (!textExists)
				return Size.Empty;

			// Return early without doing any extra work.
			//
			if ( null == g || null == font )
				return Size.Empty;

			try
			{
				// The font built from the appearance is owned here and disposed in the finally
				// block; the font passed in is never disposed.
				newFont = appearance.CreateFont( font );
				if ( newFont != null )
					font = newFont;

				stringFormat = new StringFormat( );
				
				if (!wrapText )	
					stringFormat.FormatFlags |=StringFormatFlags.NoWrap;

				// The width of the layout area limits wrapping; its height is not passed, so the
				// measured height can exceed it.
				layout = text.CalcSize( g, font,
					ref appearance, layoutArea.Width, wrapText ? DefaultableBoolean.True : DefaultableBoolean.False, drawStringFlags );
			}
			finally
			{
				if ( newFont != null )
					newFont.Dispose( );

				if ( null != stringFormat )
					stringFormat.Dispose( );
			}
			return layout;		
		}

		/// <summary>
		/// This functions needs documentation. Functions the same as the public CalculateTextSize; however, 
		/// this method uses a control for its internal use in calculating the text size.
		/// </summary>
		/// <param name="text"></param>
		/// <param name="control"></param>
		/// <param name="appearance"></param>
		/// <param name="wrapText"></param>
		/// <param name="layoutArea"></param>
		/// <returns></returns>
		public static Size CalculateTextSize( ParsedFormattedTextValue text, Control control, ref AppearanceData appearance,
			bool wrapText, Size layoutArea )
		{
			Graphics g = null;
			Font font = control.Font;

			try
			{
				// The cached Graphics must always be handed back, which the finally block does
				// even when measuring throws.
				g = DrawUtility.GetCachedGraphics( control );

				if (g == null)
					return Size.Empty;

				return CalculateTextSize( text, g, font, ref appearance, wrapText, layoutArea );	
			}
			finally
			{
				if (g != null)
					DrawUtility.ReleaseCachedGraphics( g );
			}
		}

		/// <summary>
		/// Calculates the image size given the image and the image sizing parameters.
		/// </summary>
		/// <param name="img">Image to calculate the size of.</param>
		/// <param name="scaleimage">Scale the image.</param>
		/// <param name="scaledImageSize">Size of the scaled image.</param>
		/// <param name="reserveShadowSpace">Reserve shadow space.</param>
		/// <returns>Size of the image to be rendered.</returns>
		public static Size CalculateImageSize( Image img, ScaleImage scaleimage, Size scaledImageSize, bool reserveShadowSpace )
		{
			// A null image measures as Size.Empty, which the combined size calculation then treats
			// as taking no room.
			if ( null == img )
				return Size.Empty;

			Size imageSize = img.Size;
			bool scale = false;

			// Never and any other value leave the natural image size. Unlike
			// PositionChildElements, which only reads the Scaled flag it sets, this is a pure
			// calculation.
			switch ( scaleimage )
			{
				case ScaleImage.Always:
					scale = true;
					break;
				case ScaleImage.OnlyWhenNeeded:
					if ( scaledImageSize.Width < imageSize.Width || scaledImageSize.Height < imageSize.Height )
						scale = true;
					break;
			}

			if ( scale )
				imageSize = scaledImageSize;

			if ( reserveShadowSpace )
			{
				imageSize.Width += 2;
				imageSize.Height += 2;
			}

			return imageSize;
		}

		/// <summary>
		/// Calculates the resultant size from the image and text sizes and the layout parameters. For example,
		/// this method will add the image and text widths together if the image and text positions are left of image
		/// or right of image.
		/// </summary>
		/// <param name="imgSize">Image size excluding the image padding.</param>
		/// <param name="textSize">Text size excluding the text padding.</param>
		/// <param name="imagePadding">Image padding.</param>
		/// <param name="textPadding">Text padding.</param>
		/// <param name="padding">Padding within the borders and/or around the image and text.</param>
		/// <param name="borderStyle">Border styles.</param>
		/// <param name="borderSides">Border sides.</param>
		/// <param name="textPlacement">Text placement and orientation WRT image.</param>
		/// <returns>The size after taking the image, text, padding and borders into account.</returns>
		public static Size CalculateImageAndTextSize( Size imgSize, Size textSize,
			Size imagePadding, Size textPadding, Size padding,
			UIElementBorderStyle borderStyle, Border3DSide borderSides,
			TextPlacement textPlacement )
		{
			UIElementBorderWidths borders = DrawUtility.CalculateBorderWidths( borderStyle, borderSides );
			return InternalCalculateImageAndTextSize( imgSize, textSize, imagePadding, textPadding, padding,
				textPlacement, borders, false );
		}

		/// <summary>
		/// Calculates the resultant size from the image and text sizes and the layout parameters. For example,
		/// this method will add the image and text widths together if the image and text positions are left of image
		/// or right of image.
		/// </summary>
		/// <param name="imgSize">Image size excluding the image padding.</param>
		/// <param name="textSize">Text size excluding the text padding.</param>
		/// <param name="imagePadding">Image padding.</param>
		/// <param name="textPadding">Text padding.</param>
		/// <param name="padding">Padding within the borders and/or around the image and text.</param>
		/// <param name="borderStyle">Border styles.</param>
		/// <param name="borderSides">Border sides.</param>
		/// <param name="imageAlignment">Text position WRT image.</param>
		/// <returns>The size after taking the image, text, padding and borders into account.</returns>
		public static Size CalculateImageAndTextSize( Size imgSize, Size textSize,
			Size imagePadding, Size textPadding, Size padding,
			UIElementBorderStyle borderStyle, Border3DSide borderSides,
			ContentAlignment imageAlignment )
		{
			UIElementBorderWidths borders = DrawUtility.CalculateBorderWidths( borderStyle, borderSides );

			// The image alignment is read as where the image sits, so the text goes on the other
			// side: an image on the left means text to its right.
			TextPlacement textPlacement;
			switch ( imageAlignment )
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.BottomLeft:
					textPlacement = TextPlacement.RightOfImage;
					break;
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					textPlacement = TextPlacement.LeftOfImage;
					break;
				case ContentAlignment.BottomCenter:
					textPlacement = TextPlacement.AboveImage;
					break;
				case ContentAlignment.TopCenter:
					textPlacement = TextPlacement.BelowImage;
					break;
				// Middle-centre maps to Default, and the caller then passes overlap as true so
				// image and text share one area instead of being laid side by side.
				case ContentAlignment.MiddleCenter:
				default:
					textPlacement = TextPlacement.Default;
					break;
			}

			// Overlap holds only for middle-centre here; the TextPlacement overload always passes
			// false, so Default there adds the widths.
			return InternalCalculateImageAndTextSize( imgSize, textSize, imagePadding, textPadding, padding,
				textPlacement, borders, TextPlacement.Default == textPlacement );
		}

		/// <summary>
		/// Calculates the resultant size from the image and text sizes and the layout parameters. For example,
		/// this method will add the image and text widths together if the image and text positions are left of image
		/// or right of image.
		/// </summary>
		/// <param name="imgSize">Image size excluding the image padding.</param>
		/// <param name="textSize">Text size excluding the text padding.</param>
		/// <param name="imagePadding">Image padding.</param>
		/// <param name="textPadding">Text padding.</param>
		/// <param name="padding">Padding within the borders and/or around the image and text.</param>
		/// <param name="buttonStyle">Button style.</param>
		/// <param name="buttonType">Button type.</param>
		/// <param name="borderSides">Border sides.</param>
		/// <param name="imageAlignment">Text position WRT image.</param>
		/// <returns>The size after taking the image, text, padding and borders into account.</returns>
		public static Size CalculateButtonImageAndTextSize( Size imgSize, Size textSize,
			Size imagePadding, Size textPadding, Size padding,
			UIElementButtonStyle buttonStyle, UIElementButtonType buttonType,
			Border3DSide borderSides,
			ContentAlignment imageAlignment )
		{
			// The button offsets are added only to a non-empty part, so a button with no image
			// gets no image offset.
			if ( textSize.Width > 0 && textSize.Height > 0 )
			{
				Size offset = DrawCache.GetButtonTextOffset( UIElementButtonState.Normal, buttonStyle, buttonType, true );
				textSize.Width += offset.Width;
				textSize.Height += offset.Height;
			}

			if ( imgSize.Width > 0 && imgSize.Height > 0 )
			{
				Size offset =  DrawCache.GetButtonImageOffset( UIElementButtonState.Normal, buttonStyle, buttonType, true );
				imgSize.Width += offset.Width;
				imgSize.Height += offset.Height;
			}

			// Button borders are measured in the Normal state, so sizes come out the same whatever
			// the button's current state.
			UIElementBorderWidths borders = DrawUtility.CalculateButtonBorderWidths(
				buttonStyle, UIElementButtonState.Normal, borderSides, null, true );

			TextPlacement textPlacement;
			switch ( imageAlignment )
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.BottomLeft:
					textPlacement = TextPlacement.RightOfImage;
					break;
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					textPlacement = TextPlacement.LeftOfImage;
					break;
				case ContentAlignment.BottomCenter:
					textPlacement = TextPlacement.AboveImage;
					break;
				case ContentAlignment.TopCenter:
					textPlacement = TextPlacement.BelowImage;
					break;
				case ContentAlignment.MiddleCenter:
				default:
					textPlacement = TextPlacement.Default;
					break;
			}

			return InternalCalculateImageAndTextSize( imgSize, textSize, imagePadding, textPadding, padding,
				textPlacement, borders, TextPlacement.Default == textPlacement );
		}

		/// <summary>
		/// Calculates the resultant size from the image and text sizes and the layout parameters. For example,
		/// this method will add the image and text widths together if the image and text positions are left of image
		/// or right of image.
		/// </summary>
		/// <param name="imgSize">Image size excluding the image padding.</param>
		/// <param name="textSize">Text size excluding the text padding.</param>
		/// <param name="imagePadding">Image padding.</param>
		/// <param name="textPadding">Text padding.</param>
		/// <param name="padding">Padding within the borders and/or around the image and text.</param>
		/// <param name="buttonStyle">Button style.</param>
		/// <param name="buttonType">Button type.</param>
		/// <param name="borderSides">Border sides.</param>
		/// <param name="textPlacement">Text placement and orientation WRT image.</param>
		/// <returns>The size after taking the image, text, padding and borders into account.</returns>
		public static Size CalculateButtonImageAndTextSize( Size imgSize, Size textSize,
			Size imagePadding, Size textPadding, Size padding,
			UIElementButtonStyle buttonStyle, UIElementButtonType buttonType,
			Border3DSide borderSides,
			TextPlacement textPlacement )
		{
			// Same offset rules as the ContentAlignment overload, but the caller's placement is
			// used as is, and Default lays image and text side by side.
			if ( textSize.Width > 0 && textSize.Height > 0 )
			{
				Size offset = DrawCache.GetButtonTextOffset( UIElementButtonState.Normal, buttonStyle, buttonType, true );
				textSize.Width += offset.Width;
				textSize.Height += offset.Height;
			}

			if ( imgSize.Width > 0 && imgSize.Height > 0 )
			{
				Size offset = DrawCache.GetButtonImageOffset( UIElementButtonState.Normal, buttonStyle, buttonType, true );
				imgSize.Width += offset.Width;
				imgSize.Height += offset.Height;
			}

			UIElementBorderWidths borders = DrawUtility.CalculateButtonBorderWidths(
				buttonStyle, UIElementButtonState.Normal, borderSides, null, true );

			return InternalCalculateImageAndTextSize( imgSize, textSize, imagePadding, textPadding, padding,
				textPlacement, borders, false );
		}

		private static Size InternalCalculateImageAndTextSize( Size imgSize, Size textSize,
			Size imagePadding, Size textPadding, Size padding,
			TextPlacement textPlacement, UIElementBorderWidths borders, bool overlap )
		{
			Size size = Size.Empty;

			// Padding is added only to a part that has a positive size, so an absent image or text
			// adds neither its size nor its padding.
			if ( !imgSize.IsEmpty && !imagePadding.IsEmpty && imgSize.Width > 0 && imgSize.Height > 0 )
			{
				imgSize.Width += imagePadding.Width * 2;
				imgSize.Height += imagePadding.Height * 2;
			}

			if ( !textSize.IsEmpty && !textPadding.IsEmpty && textSize.Width > 0 && textSize.Height > 0 )
			{
				textSize.Width += textPadding.Width * 2;
				textSize.Height += textPadding.Height * 2;
			}

			if ( overlap )
			{
				// With overlap the larger part decides each dimension: a 16x16 image with 40x12
				// text gives 40x16 before borders and padding.
				size.Width = Math.Max( textSize.Width, imgSize.Width );
				size.Height = Math.Max( imgSize.Height, textSize.Height );
			}
			else
			{
				switch ( textPlacement )
				{
					// Stacked layouts add the heights and keep the wider part: a 16x16 image under
					// 40x12 text gives 40x28.
					case TextPlacement.AboveImage:
					case TextPlacement.BelowImage:
						size.Width += Math.Max( textSize.Width, imgSize.Width );
						size.Height += textSize.Height + imgSize.Height;
						break;
					// Side by side layouts add the widths and keep the taller part: the same image
					// and text give 56x16.
					case TextPlacement.Default:
					case TextPlacement.LeftOfImage:
					case TextPlacement.RightOfImage:
						size.Height += Math.Max( textSize.Height, imgSize.Height );
						size.Width += textSize.Width + imgSize.Width;
						break;
					// An unknown placement leaves the content size at zero, so only borders and
					// padding count.
					default:
						break;
				}
			}

			// Borders are added after the content, then the outer padding on both sides: 56x16
			// content, one-pixel borders all round and padding 2x2 give 62x22.
			size.Width += borders.Left + borders.Right;
			size.Height += borders.Top + borders.Bottom;

			if ( !padding.IsEmpty )
			{
				size.Width += padding.Width * 2;
				size.Height += padding.Height * 2;
			}

			return size;
		}
		#endregion // Utility Methods

		#region IntersectChildElementInvalidRect
		
		/// <summary>
		/// Intersects the child element invalid rect. By default it simply intersects the invalid rect
		/// with child element's rect.
		/// </summary>
		/// <param name="element">Child element.</param>
		/// <param name="invalidRect">Invalid rect passed to the DrawElement method.</param>
		/// <returns>Intersected invalid rect.</returns>
		protected virtual Rectangle IntersectChildElementInvalidRect( UIElement element, Rectangle invalidRect )
		{
			// The default keeps each child's drawing to the part of the invalid area it covers;
			// subclasses can widen this.
			return Rectangle.Intersect( invalidRect, element.Rect );
		}
		#endregion // IntersectChildElementInvalidRect

		#region Before/AfterDrawChild
		
		/// <summary>
		/// Before the child becomes drawed this method is called.
		/// </summary>
		/// <param name="drawParams"></param>
		/// <param name="phase"></param>
		protected virtual void BeforeDrawChild( ref UIElementDrawParams drawParams, DrawPhase phase )
		{
		}

		/// <summary>
		/// After the child has been drawn this method is called.
		/// </summary>
		/// <param name="drawParams"></param>
		/// <param name="phase"></param>
		protected virtual void AfterDrawChild( ref UIElementDrawParams drawParams, DrawPhase phase )
		{
		}
		#endregion // Before/AfterDrawChild

		#region WantsDrawNotifications
		
		/// <summary>
		/// Determines whether BeforeDrawChild and AfterDrawChild methods are called 
		/// for each child.
		/// </summary>
		protected virtual bool WantsDrawNotifications
		{
			get
			{
				// Off by default, which keeps each child element clipped to itself; turning it on
				// also turns off image clipping through ClipSelf.
				return false;
			}
		}
		#endregion // WantsDrawNotifications

		#region Child Objects
		
		#region ImageAndTextDependentImageUIElement

		/// <summary>
		/// UIElement for drawing the image.
		/// </summary>
		public class ImageAndFormattedTextDependentImageUIElement: ImageUIElementBase
		{
			#region Constructor
			/// <summary>
			/// Initializes a new <see cref="ImageAndFormattedTextDependentImageUIElement"/> with an ImageAndTextUIElement as its parent
			/// </summary>
			/// <param name="parent">Parent UIElement</param>
			public ImageAndFormattedTextDependentImageUIElement ( ImageAndFormattedTextUIElement parent ): base ( parent )
			{
				this.imageAndTextElement = parent;
			}
			#endregion Constructor
			
			#region Private Members

			private ImageAndFormattedTextUIElement imageAndTextElement;

			#endregion Private Members

			#region Base Overrides
			
			#region Image

			/// <summary>
			/// Image to be drawn by this element. Image is obtained from the provider.
			/// </summary>
			public override System.Drawing.Image Image
			{
				get
				{
					IUIElementImageAndFormattedTextProvider provider = imageAndTextElement.Provider;
					
					if ( null != provider )
						return provider.GetImage( imageAndTextElement );
					else
						return null;
				}
				set
				{
					// The image always comes from the provider, so setting it directly is
					// rejected.
					throw new NotSupportedException( SR.GetString("LE_NotSupportedException_41") ) ;
				}
			}

			#endregion Image

			#region AdjustImageDisplayRect

			/// <summary>
			/// Returns the display rectangle for the image being drawn.
			/// </summary>
			/// <param name="displayRect"><see cref="System.Drawing.Rectangle"/> that needs to be adjusted by the provider.</param>
			protected override void AdjustImageDisplayRect(ref Rectangle displayRect)
			{
				IUIElementImageAndFormattedTextProvider provider = imageAndTextElement.Provider;
					
				if ( null != provider )
					provider.AdjustImageDisplayRect( imageAndTextElement, ref displayRect );
			}

			#endregion AdjustImageDisplayRect

			#region GetImageAttributes

			/// <summary>
			/// Returns the <see cref="System.Drawing.Imaging.ImageAttributes"/> object used
			/// to draw the image.
			/// </summary>
			/// <param name="drawParams"><see cref="UIElementDrawParams"/> object.</param>
			/// <returns>Returns the <see cref="System.Drawing.Imaging.ImageAttributes"/> object used
			/// to draw the image of the ImageUIElementBase.</returns>
			protected internal override System.Drawing.Imaging.ImageAttributes GetImageAttributes( ref UIElementDrawParams drawParams )
			{
				ImageAttributes attributes = base.GetImageAttributes (ref drawParams);
            
				// The image attributes are passed to the parent so subclasses can change them, for
				// example colours, before drawing.
				if ( null != this.imageAndTextElement )
					this.imageAndTextElement.AdjustImageAttributes( ref drawParams, attributes );

				return attributes;
			}

			#endregion GetImageAttributes

			#region DrawImage

			/// <summary>
			/// Draws the image
			/// </summary>
			/// <param name="drawParams"><see cref="UIElementDrawParams"/></param>
			protected override void DrawImage(ref UIElementDrawParams drawParams)
			{
				ImageAndFormattedTextUIElement imageAndWXRTextUIElement = this.imageAndTextElement;
				// Read once so the before and after calls are either both made or both skipped for
				// one draw.
				bool wantsDrawNotifications = null != imageAndWXRTextUIElement && imageAndWXRTextUIElement.WantsDrawNotifications;

				if ( wantsDrawNotifications )
					imageAndWXRTextUIElement.BeforeDrawChild( ref drawParams, DrawPhase.BeforeDrawImage );

				base.DrawImage( ref drawParams );

				if ( wantsDrawNotifications )
					imageAndWXRTextUIElement.AfterDrawChild( ref drawParams, DrawPhase.AfterDrawImage );
			}

			#endregion DrawImage

			#region IntersectInvalidRect

			/// <summary>
			/// Returns intersection between the specified invalid rect with that of the child element.
			/// </summary>
			/// <param name="invalidRect">rect</param>
			/// <returns>Intersection between the specified invalid rect with that of the child element.</returns>
			protected override System.Drawing.Rectangle IntersectInvalidRect( System.Drawing.Rectangle invalidRect, int rightToLeftOffset, float zoomFactor = 1.0f)
			{
				if ( null != this.imageAndTextElement )
					return this.imageAndTextElement.IntersectChildElementInvalidRect( this, invalidRect );

				return base.IntersectInvalidRect( invalidRect, rightToLeftOffset, zoomFactor );
			}
			#endregion IntersectInvalidRect

			#region InitAppearance

			/// <summary>
			/// Initializes the appearance from IUIElementImageAndTextProvider. 
			/// </summary>
			/// <param name="appearance"></param>
			/// <param name="requestedProps"></param>
			protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
			{
				IUIElementImageAndFormattedTextProvider itProvider = this.imageAndTextElement.Provider;
				if ( null != itProvider )
				{
					// Shadow settings are read again from the provider on each appearance pass, so
					// a provider change is seen without a new layout.
					this.ReserveShadowSpace = itProvider.ReserveShadowSpace( this.imageAndTextElement );
					this.Shadowed = itProvider.ShadowImage( this.imageAndTextElement );
				}

				base.InitAppearance (ref appearance, ref requestedProps);
			}
			#endregion InitAppearance

			#region ClipSelf

			/// <summary>
			/// Overridden. Returns !this.WantsDrawNotifications.
			/// </summary>
			protected override bool ClipSelf
			{
				get
				{
					// When the parent wants draw notifications the image does not clip to itself,
					// so the parent's before and after drawing can reach beyond it.
					if ( null != this.imageAndTextElement )
						return ! this.imageAndTextElement.WantsDrawNotifications;

					return base.ClipSelf;
				}
			}
			#endregion ClipSelf

			#endregion Base Overrides
		}

		#endregion ImageAndTextDependentImageUIElement

		#region ImageAndFormattedTextDependentTextUIElement

		/// <summary>
		/// UIElement for drawing the text.
		/// </summary>
		public class ImageAndFormattedTextDependentTextUIElement : FormattedTextUIElement
		{
			#region Constructor
			/// <summary>
			/// Initializes a new <see cref="ImageAndFormattedTextDependentTextUIElement"/> with an ImageAndFormattedTextUIElement as its parent
			/// </summary>
			/// <param name="parent">Parent UIElement</param>
			public ImageAndFormattedTextDependentTextUIElement ( ImageAndFormattedTextUIElement parent ): base ( parent )
			{
				this.imageAndTextElement = parent;
			}
			#endregion Constructor

			#region Private Members

			private ImageAndFormattedTextUIElement imageAndTextElement;

			#endregion Private Members

			#region Base Overrides

			#region InitCustomAppearance

			/// <summary>
			/// This method allows the derived class to initialize the appearance of the link labels.
			/// </summary>
			/// <param name="appData">The appearance data to initialize.</param>
			/// <param name="flags">Flags specifying which appearance properties to initialize.</param>
			/// <param name="customArea">The Area as defined in LE_FormattedLinkLabel.
			/// </param>
			/// <remarks>
			/// InitAppearance calls this method for links being hot tracked, pressed and visited. If this
			/// method does not initialize any of the properties, then InitAppearance will look at the 
			/// appearance of the containing control for the properties that are left uninitialized.
			/// </remarks>
			/// <seealso cref="UltraFormattedLinkLabel.Appearances.HotFormattedTextAppearance"/>
			/// <seealso cref="UltraFormattedLinkLabel.Appearances.LinkAppearance"/>
			/// <seealso cref="UltraFormattedLinkLabel.Appearances.ActiveFormattedTextAppearance"/>
			protected override void InitCustomAppearance( ref AppearanceData appData, ref AppearancePropFlags flags, string customArea )
			{
				string roleName = null;
				RoleState additionalState;
        
				// Only the four link areas are styled through the Link role with a matching state;
				// any other area returns and leaves the appearance alone.
				switch ( customArea )
				{
					case "Link":
						roleName = "Link";
						additionalState = RoleState.Normal;
						break;
					case "ActiveLink":
						roleName = "Link";
						additionalState = RoleState.Pressed;
						break;
					case "HotTrackedLink":
						roleName = "Link";
						additionalState = RoleState.HotTracked;
						break;
					case "VisitedLink":
						roleName = "Link";
						additionalState = RoleState.VisitedLink;
						break;
					default:
						return;
				}

				ResolutionOrderInfo po;

				UIRole role = StyleUtilities.GetRole( this, roleName, out po );

                // The role's appearance is used only when the resolution order allows styles and a
                // Link role exists.
                if ( po.UseStyleBefore || po.UseStyleAfter )
                	if ( null != role )
                        role.ResolveAppearance( ref appData, ref flags, additionalState );
			}
			#endregion InitCustomAppearance

			#region Value

			/// <summary>
			/// Formatted text to be drawn by the element. This is obtained from the provider.
			/// </summary>
			public override ParsedFormattedTextValue Value
			{
				get 
				{
					IUIElementImageAndFormattedTextProvider provider = imageAndTextElement.Provider;
					if ( null == provider )
						return null;

					ParsedFormattedTextValue retVal = provider.GetValue( imageAndTextElement );
					
					if ( retVal != null )
					{
						Size padding = this.Padding;
						// The text padding is written onto the parsed value's root style on every
						// read, so the provider's current padding always applies to all four
						// sides.
						retVal.RootNode.Style.Padding = new FormattedLinkLabel.StyleInfo.MarginsInfo( padding.Width , padding.Height , padding.Width, padding.Height ); ;
					}

					return retVal;
				}
				set
				{
					// The value always comes from the provider, so setting it directly is
					// rejected.
					throw new NotSupportedException( SR.GetString("LE_NotSupportedException_45") );
				}
			}

			#endregion Value
			
			#region WrapText

			/// <summary>
			/// Indicates whether the text will wrap to fit within the bounds of the parentElement. obtained from the provider.
			/// </summary>
			public override DefaultableBoolean WrapText
			{
				get
				{
					IUIElementImageAndFormattedTextProvider provider = imageAndTextElement.Provider;
					
					if ( null != provider )
						return provider.WrapText( imageAndTextElement );
					else
						return DefaultableBoolean.False;
				}
				set
				{
					throw new NotSupportedException( SR.GetString("LE_NotSupportedException_46") ) ;
				}
			}
			#endregion WrapText

			#region Padding
			/// <summary>
			/// Indicates the spacing between the sides of the formatted text element and the formatted text. <b>Read-only</b>
			/// </summary>
			public Size Padding
			{
				get
				{
					IUIElementImageAndFormattedTextProvider provider = this.imageAndTextElement.Provider;

					if ( null != provider )
						return provider.GetTextPadding( this.imageAndTextElement );
					else
						return Size.Empty;
				}
				set
				{
					// This should be read-only
					throw new NotSupportedException( SR.GetString("LE_NotSupportedException_44") );
				}
			}
			#endregion Padding

			#region IntersectInvalidRect
		
			/// <summary>
			/// Returns intersection between the specified invalid rect with that of the child element.
			/// </summary>
			/// <param name="invalidRect">rect</param>
			/// <returns>Intersection between the specified invalid rect with that of the child element.</returns>
			protected override System.Drawing.Rectangle IntersectInvalidRect( System.Drawing.Rectangle invalidRect, int rightToLeftOffset, float zoomFactor = 1.0f)
			{
				if ( null != this.imageAndTextElement )
					return this.imageAndTextElement.IntersectChildElementInvalidRect( this, invalidRect );

				return base.IntersectInvalidRect( invalidRect, rightToLeftOffset, zoomFactor );
			}
			#endregion IntersectInvalidRect

			#region DrawForeground

			/// <summary>
			/// Draws the foreground, notifying the parent element before and after when it
			/// wants draw notifications.
			/// </summary>
			protected override void DrawForeground(ref UIElementDrawParams drawParams)
			{
				// BeforeDrawChild and AfterDrawChild let the subclasses 
				// perform any special drawing.
				//
				ImageAndFormattedTextUIElement imageAndWXRTextUIElement = this.imageAndTextElement;
				// Read once so the before and after calls are either both made or both skipped for
				// one draw.
				bool wantsDrawNotifications = null != imageAndWXRTextUIElement && imageAndWXRTextUIElement.WantsDrawNotifications;

				if ( wantsDrawNotifications )
					imageAndWXRTextUIElement.BeforeDrawChild( ref drawParams, DrawPhase.BeforeDrawForeground );

				base.DrawForeground (ref drawParams );

				if ( wantsDrawNotifications )
					imageAndWXRTextUIElement.AfterDrawChild( ref drawParams, DrawPhase.AfterDrawForeground );
			}
			#endregion DrawForeground

			#region InitAppearance

			// Call provider.InitElementAppearance to initialize the text appearance
			// as usual and call FormattedTextUIElement's InitAppearance to let it resolve the
			// appearance from appropriate places.
			//
			/// <summary>
			/// Called to resolve the appearance for the provided element.
			/// </summary>
			/// <param name="appData">An AppearanceData structure passed as a ref, which is to be modified with the new appearance specifications.</param>
			/// <param name="flags">AppearancePropFlags which indicate which properties of the AppearanceData structure need to be resolved for this object.</param>
			protected override void InitAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
			{
				// The provider is used without a null check here, unlike the other members. The
				// provider's values are set first, so the base resolution only fills properties
				// still left in the flags.
				this.imageAndTextElement.Provider.InitElementAppearance( this, ref appData, ref flags );

				base.InitAppearance( ref appData, ref flags );
			}
			#endregion InitAppearance

			#endregion Base Overrides
		}

		#endregion ImageAndFormattedTextDependentTextUIElement

		#endregion Child Objects
	}
}
