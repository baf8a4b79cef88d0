using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace Infragistics.Win
{
	/// <summary>
	/// Lays out an image child and a text child inside ChildElementRect. Content, alignment,
	/// padding, borders and scaling come from the provider. The static helpers measure text, images
	/// and combined sizes.
	/// </summary>
	public class ImageAndTextUIElement : UIElement
	{
		/// <summary>
		/// This delegate allowed us to have expected behavior of Measure calls (i.e. 
		/// measurements will take into account the row layoutstyle, taking an
		/// ellipses into consideration, etc.
		/// </summary>
		/// <param name="g">Graphics context</param>
		/// <param name="f">Font</param>
		/// <param name="sf">StringFormat instance</param>
		/// <param name="text">Text to measure</param>
		/// <returns>The size of given text</returns>
		public delegate System.Drawing.Size MeasureStringDelegate( System.Drawing.Graphics g, System.Drawing.Font f, System.Drawing.StringFormat sf, string text );

		/// <summary>
		/// Binds a measuring context into a MeasureStringDelegate. If an owner is given,
		/// measurement goes through the owner and its context. Otherwise it uses the control's GDI
		/// draw-string flags and the layout area captured at creation.
		/// </summary>
		internal class MeasureStringCallback
		{
			private EmbeddableEditorOwnerBase owner;
			private object ownerContext;

			private GdiDrawStringFlags flags;
			private System.Drawing.Size layoutArea;

			private MeasureStringCallback( EmbeddableEditorOwnerBase owner, object ownerContext )
			{
				this.owner = owner;
				this.ownerContext = ownerContext;
			}

			private MeasureStringCallback( System.Windows.Forms.Control ctrl, System.Drawing.Size layoutArea )
			{
				this.flags = DrawUtility.GetGdiDrawStringFlags( ctrl );
				this.layoutArea = layoutArea;
			}

			private System.Drawing.Size MeasureString( System.Drawing.Graphics g, System.Drawing.Font f, System.Drawing.StringFormat sf, string text )
			{
				if ( this.owner != null )
				{
					// Size.Ceiling rounds each dimension up, so 10.2 x 13.6 becomes 11 x 14.
					// Truncating instead would clip the last pixel of text.
					return System.Drawing.Size.Ceiling( DrawUtility.MeasureString( g, text, f, sf, this.owner, this.ownerContext ) );
				}

				// Reached only when the instance was built from a control. The flags and layout
				// area are fixed when the delegate is created.
				return System.Drawing.Size.Ceiling( DrawUtility.MeasureString( g, text, f, this.layoutArea, sf, this.flags ) );
			}


			internal static ImageAndTextUIElement.MeasureStringDelegate CreateDelegate( EmbeddableEditorOwnerBase owner, object ownerContext )
			{
				return new ImageAndTextUIElement.MeasureStringDelegate( new MeasureStringCallback( owner, ownerContext ).MeasureString );
			}

			internal static ImageAndTextUIElement.MeasureStringDelegate CreateDelegate( System.Windows.Forms.Control ctrl, System.Drawing.Size layoutArea )
			{
				return new ImageAndTextUIElement.MeasureStringDelegate( new MeasureStringCallback( ctrl, layoutArea ).MeasureString );
			}
		}



		/// <summary>
		/// Specialized UIElement for overlapping image element
		/// </summary>
		public class ImageAndTextDependentImageUIElement : ImageUIElementBase
		{
			/// <summary>
			/// The parent whose provider supplies this image's content.
			/// </summary>
			private ImageAndTextUIElement imageAndTextElement = null;

			/// <summary>
			/// Creates a new instance
			/// </summary>
			/// <param name="parent"></param>
			public ImageAndTextDependentImageUIElement(ImageAndTextUIElement parent) : base( parent )
			{
				this.imageAndTextElement = parent;
			}
		
			/// <summary>
			/// Image accessor
			/// </summary>
			public override System.Drawing.Image Image 
			{
				get 
				{
					IUIElementImageAndTextProvider provider = this.imageAndTextElement.Provider;
					if ( null != provider )
						return provider.GetImage( this.imageAndTextElement );

					return null;
				}
				set 
				{
					// The image always comes from the provider, so it cannot be assigned.
					throw new NotSupportedException( Shared.SR.GetString("LE_NotSupportedException_41") );
				}
			}

			/// <summary>
			/// Callback for adjusting the rendering area of the image. Calls the provider adjust
			/// method
			/// </summary>
			/// <param name="displayRect">The Rect to be adjusted</param>
			protected override void AdjustImageDisplayRect( ref System.Drawing.Rectangle displayRect )
			{
				IUIElementImageAndTextProvider provider = this.imageAndTextElement.Provider;
				if ( null != provider )
					provider.AdjustImageDisplayRect( this.imageAndTextElement, ref displayRect );
			}

			/// <summary>
			/// Get the <see cref="System.Drawing.Imaging.ImageAttributes"/> used to draw 
			/// an image or a element's background
			/// </summary>
			/// <param name="drawParams">UIElement draw params.</param>
			/// <returns>An ImageAttributes instance. - or - null if no image attribute need to applied.</returns>
			/// <remarks><p class="body">The caller of this method must dispose of the return value if it is not null.</p></remarks>
			protected internal override System.Drawing.Imaging.ImageAttributes GetImageAttributes( ref UIElementDrawParams drawParams )
			{
				// The base may return null, and that value is passed unchanged to
				// AdjustImageAttributes. Overrides must accept null. The caller disposes a
				// non-null result.
				System.Drawing.Imaging.ImageAttributes attributes = base.GetImageAttributes( ref drawParams );

				if ( null != this.imageAndTextElement )
					this.imageAndTextElement.AdjustImageAttributes( ref drawParams, attributes );

				return attributes;
			}

			/// <summary>
			/// Initializes the caller's <see cref="AppearanceData"/> structure with settings appropriate
			/// for this element and any of its contained child elements, if the specified structure's 
			/// settings are left as default.
			/// </summary>
			/// <param name="appearance">The <see cref="AppearanceData"/> to be initialized</param>
			/// <param name="requestedProps">Mask whose bits indicate<br />
			/// which properties are to be resolved. Only requestedProps that have not
			/// been assigned values in the appearance parameter will be resolved from the
			/// element.</param>
			protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				IUIElementImageAndTextProvider provider = this.imageAndTextElement.Provider;

				if ( null != provider )
				{
					// The shadow settings are set before the base call so that the base resolves
					// with them.
					this.ReserveShadowSpace = provider.ReserveShadowSpace( this.imageAndTextElement );
					this.Shadowed = provider.ShadowImage( this.imageAndTextElement );
				}

				base.InitAppearance( ref appearance, ref requestedProps );
			}

			/// <summary>
			/// Intersects the passed rect with the children element rects
			/// </summary>
			/// <param name="invalidRect">The bounding cliprect</param>
			/// <param name="rightToLeftOffset"></param>
			/// <param name="zoomFactor"></param>
			/// <returns></returns>
			protected override System.Drawing.Rectangle IntersectInvalidRect( System.Drawing.Rectangle invalidRect, int rightToLeftOffset, float zoomFactor = 1f )
			{
				if ( null != this.imageAndTextElement )
					return this.imageAndTextElement.IntersectChildElementInvalidRect( this, invalidRect, rightToLeftOffset, zoomFactor );

				return base.IntersectInvalidRect( invalidRect, rightToLeftOffset, zoomFactor );
			}

			/// <summary>
			/// Draws the image. Calls before and after draw drects for the parent if parent is 
			/// a cell instance.
			/// </summary>
			/// <param name="drawParams"></param>
			protected override void DrawImage(ref UIElementDrawParams drawParams)
			{
				ImageAndTextUIElement imageAndTextElement = this.imageAndTextElement;
				bool drawNotifications = imageAndTextElement != null && imageAndTextElement.WantsDrawNotifications;

				// BeforeDrawChild and AfterDrawChild are called as a pair around the base draw,
				// and only when the parent wants notifications.
				if (drawNotifications)
					imageAndTextElement.BeforeDrawChild(ref drawParams, DrawPhase.BeforeDrawImage);

				base.DrawImage(ref drawParams);

				if (drawNotifications)
					imageAndTextElement.AfterDrawChild(ref drawParams, DrawPhase.AfterDrawImage);
			}

			/// <summary>
			/// Returns true if the element needs to be clipped on self-draw, false otherwise
			/// </summary>
			protected override bool ClipSelf
			{
				get 
				{ 
					// Return !imageAndTextElement.WantsDrawNotifications. If we don't need to 
					// callback later, we have to clip so we don't draw over neigboring elements.
					if ( null != this.imageAndTextElement )
						return !this.imageAndTextElement.WantsDrawNotifications;

					return base.ClipSelf;
				}
			}
		}


		/// <summary>
		/// Specialized UIElement for overlapping text element
		/// </summary>
		public class ImageAndTextDependentTextUIElement : TextUIElementBase
		{
			/// <summary>
			/// The parent whose provider supplies this text's content.
			/// </summary>
			private ImageAndTextUIElement imageAndTextElement = null;

			/// <param name="parent"></param>
			public ImageAndTextDependentTextUIElement( ImageAndTextUIElement parent ) : base( parent )
			{
				this.imageAndTextElement = parent;
			}
		
			/// <summary>
			/// Overridden to return the HotkeyPrefix property from the provider
			/// </summary>
			public override System.Drawing.Text.HotkeyPrefix HotkeyPrefix 
			{
				get 
				{ 
					IUIElementImageAndTextProvider provider = this.imageAndTextElement.Provider;
					if ( null != provider )
						return provider.HotkeyPrefix( this.imageAndTextElement );

					return System.Drawing.Text.HotkeyPrefix.None; 
				}
				set 
				{
					// The dependent text properties always come from the provider, so their
					// setters throw.
					throw new NotSupportedException( Shared.SR.GetString("LE_NotSupportedException_42") );
				}
			}

			/// <summary>
			/// Returns true if the text is multi line
			/// </summary>
			public override bool MultiLine 
			{
				get 
				{ 
					IUIElementImageAndTextProvider provider = this.imageAndTextElement.Provider;
					return null != provider && provider.IsMultiLine( this.imageAndTextElement );
				}
				set 
				{
					throw new NotSupportedException( Shared.SR.GetString("LE_NotSupportedException_43") );
				}
			}

			/// <summary>
			/// Returns the text padding.
			/// </summary>
			public override System.Drawing.Size Padding 
			{
				get 
				{ 
					IUIElementImageAndTextProvider provider = this.imageAndTextElement.Provider;
					if ( null != provider )
						return provider.GetTextPadding( this.imageAndTextElement );

					return System.Drawing.Size.Empty;
				}
				set 
				{
					throw new NotSupportedException( Shared.SR.GetString("LE_NotSupportedException_44") );
				}
			}

			/// <summary>
			/// Returns the text to be displayed. Obtains the text from the provider.
			/// </summary>
			public override string Text 
			{
				get 
				{ 
					IUIElementImageAndTextProvider provider = this.imageAndTextElement.Provider;
					if ( null != provider )
						return provider.GetText( this.imageAndTextElement );

					return String.Empty; 
				}
				set 
				{
					throw new NotSupportedException( Shared.SR.GetString("LE_NotSupportedException_45") );
				}
			}

			/// <summary>
			/// Returns true if the text needs to be rendered vertically
			/// </summary>
			public override bool Vertical 
			{
				get 
				{
					IUIElementImageAndTextProvider provider = this.imageAndTextElement.Provider;
					return null != provider && provider.IsVertical( this.imageAndTextElement );
				}
				set 
				{
					throw new NotSupportedException( Shared.SR.GetString("LE_NotSupportedException_142") );
				}
			}

			/// <summary>
			/// Returns true if the text needs to be wrapped.
			/// </summary>
			public override bool WrapText 
			{
				get 
				{ 
					IUIElementImageAndTextProvider provider = this.imageAndTextElement.Provider;
					return null != provider && provider.WrapText( this.imageAndTextElement );
				}
				set 
				{
					throw new NotSupportedException( Shared.SR.GetString("LE_NotSupportedException_46") );
				}
			}


			/// <summary>
			/// Callback for adjusting the rendering area of the text. Calls the provider adjust
			/// method
			/// </summary>
			/// <param name="displayRect">The Rect to be adjusted</param>
			protected override void AdjustTextDisplayRect( ref System.Drawing.Rectangle displayRect )
			{
				IUIElementImageAndTextProvider provider = this.imageAndTextElement.Provider;
				if ( null != provider )
					provider.AdjustTextDisplayRect( this.imageAndTextElement, ref displayRect );
			}
    
			/// <summary>
			/// Intersects the passed rect with the children element rects
			/// </summary>
			/// <param name="invalidRect">The bounding cliprect</param>
			/// <param name="rightToLeftOffset"></param>
			/// <param name="zoomFactor"></param>
			/// <returns></returns>
			protected override System.Drawing.Rectangle IntersectInvalidRect( System.Drawing.Rectangle invalidRect, int rightToLeftOffset, float zoomFactor = 1f )
			{
				if ( null != this.imageAndTextElement )
					return this.imageAndTextElement.IntersectChildElementInvalidRect( this, invalidRect, rightToLeftOffset, zoomFactor );

				return base.IntersectInvalidRect( invalidRect, rightToLeftOffset, zoomFactor );
			}

			/// <summary>
			/// Draws the foreground element. Called the before and after draw functions
			/// for the parent if the parent is a cell.
			/// </summary>
			/// <param name="drawParams"></param>
			protected override void DrawForeground(ref UIElementDrawParams drawParams)
			{
				ImageAndTextUIElement imageAndTextElement = this.imageAndTextElement;
				bool drawNotifications = imageAndTextElement != null && imageAndTextElement.WantsDrawNotifications;

				// BeforeDrawChild and AfterDrawChild are called as a pair around the base draw,
				// and only when the parent wants notifications.
				if (drawNotifications)
					imageAndTextElement.BeforeDrawChild(ref drawParams, DrawPhase.BeforeDrawForeground);

				base.DrawForeground(ref drawParams);

				if (drawNotifications)
					imageAndTextElement.AfterDrawChild(ref drawParams, DrawPhase.AfterDrawForeground);
			}
		}

		#region Private Variables

		private ImageAndTextDependentTextUIElement textElement;
		private ImageAndTextDependentImageUIElement imageElement;
		private IUIElementImageAndTextProvider provider;
		private bool drawsBackColor = false;
		private bool drawsImageBackground = false;
		private bool translateAlignments = false;

		// This will determine if the image's aspect ratio should be maintained
		// when it is sized.
		//
		private bool maintainAspectRatio = false;

		private bool shouldUseTypographicFormatString;

		private UIElementBorderStyle borderStyle = UIElementBorderStyle.None;

		#endregion //Private Variables

		#region Constructor

		/// <summary>
		/// Creates a new instance
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="imageAndtextProvider">The <see cref="IUIElementImageAndTextProvider"/> instance for the element</param>
		public ImageAndTextUIElement( IUIElementImageAndTextProvider imageAndtextProvider, UIElement parent ) : base( parent )
		{
			// A null provider throws ArgumentNullException.
			this.InitProvider( imageAndtextProvider );
			this.borderStyle = UIElementBorderStyle.None;
		}

		/// <summary>
		/// Creates a new instance
		/// </summary>
		/// <param name="parent"></param>
		protected ImageAndTextUIElement( UIElement parent ) : base( parent )
		{
		}
		#endregion //Constructor

		#region Public properties

		/// <summary>
		/// Image and text provider for the instance.
		/// </summary>
		public IUIElementImageAndTextProvider Provider
		{
			get { return this.provider; }
		}

		/// <summary>
		/// Border Style to be used for the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle 
		{
			get 
			{
				// None means "ask the provider". Setting None therefore cannot suppress a border
				// style the provider returns. Any other stored value wins over the provider.
				if ( null != this.provider && this.borderStyle == UIElementBorderStyle.None )
					return provider.GetBorderStyle( this );

				return this.borderStyle;
			}
			set 
			{
				// Integer values cast outside the enum are rejected.
				if ( !Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
					throw new ArgumentException();

				this.borderStyle = value;
			}
		}


		/// <summary>
		/// Returns the border sides
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			// Without a provider this is 0, so no border sides are drawn.
			get { return ( null != this.provider ) ? this.provider.GetBorderSides( this ) : 0; }
		}

		/// <summary>
		/// Returns the child element corresp. to the text bits of the item's display
		/// </summary>
		public ImageAndTextDependentTextUIElement TextElement
		{
			get
			{
				// The text child is recreated when it has been disposed. A new instance takes the
				// current typographic flag.
				if ( null == this.textElement || this.textElement.Disposed )
				{
					this.textElement = new ImageAndTextDependentTextUIElement( this );
					this.textElement.ShouldUseTypographicFormatString = this.ShouldUseTypographicFormatString;
				}

				return this.textElement;
			}
		}

		/// <summary>
		/// Returns the child element corresp. to the Image bits of the item's display
		/// </summary>
		public ImageAndTextDependentImageUIElement ImageElement
		{
			get
			{

				// The image child is recreated when it has been disposed.
				if ( null == this.imageElement || this.imageElement.Disposed )
					this.imageElement = new ImageAndTextDependentImageUIElement( this );

				return this.imageElement;
			}
		}

		/// <summary>
		/// Indicates if a typographic format string will be used to measure and draw the string.
		/// </summary>
		/// <remarks>
		/// <p class="body">When the ShouldUseTypographicFormatString property is set to true, 
		/// an additional character is appended to your string before the OS attempts to measure it. 
		/// The reason for this is due to an OS defect in the returned bounding rectangle.</p> 
		/// </remarks>
		/// <remarks>
		/// <p class="body">Please note that this property is a no-op when the <see cref="ITextEditorControl.UseAppStyling"/>
		/// metric is true as the OS automatically adjusts the return values.</p>
		/// </remarks>
		public bool ShouldUseTypographicFormatString 
		{
			get { return this.shouldUseTypographicFormatString; }
			set
			{
				if ( this.shouldUseTypographicFormatString != value )
				{
					this.shouldUseTypographicFormatString = value;

					// Only an existing text element is updated. One created later picks up the
					// flag in TextElement.
					if ( null != this.textElement )
						this.textElement.ShouldUseTypographicFormatString = this.ShouldUseTypographicFormatString;
				}
			}
		}

		#endregion //Public properties

		#region Overridden Properties

		/// <summary>
		/// Clip children. Always returns true for Drag/Negative UIElements
		/// </summary>
		protected override bool ClipChildren 
		{
			get { return true; }
		}

		/// <summary>
		/// Returns the cursor for the element under the mouse.
		/// </summary>
		public override Cursor Cursor 
		{
			get 
			{
				Cursor curCursor = null;
					
				// The provider's cursor wins. A null cursor falls back to the base cursor.
				if ( null != this.provider )
					curCursor = provider.GetCursor( this );

				if ( curCursor != null )
					return curCursor;

				return base.Cursor;
			}
		}

		#endregion //Overridden Properties

		#region DrawsBackColor
		/// <summary>
		/// Returns or sets a flag controlling whether the image back color is drawn.
		/// </summary>
		public virtual bool DrawsBackColor
		{
			get { return this.drawsBackColor; }
			set
			{
				if ( this.drawsBackColor == value ) return;
				this.drawsBackColor = value;
				// Invalidation is skipped while drawing, so changing the flag during paint does
				// not queue another paint.
				if ( !this.IsDrawing )
					this.Invalidate();
			}
		}
		#endregion //DrawsBackColor

		#region DrawsImageBackground

		/// <summary>
		/// Returns or sets a flag controlling whether the background for the image is drawn.
		/// </summary>
		/// <remarks>If DrawsImageBackground is false, the background image is not drawn within the same element as the backcolor etc. 
		/// If DrawsImageBackground is true, the background image is drawn within that element. DrawsImageBackground is false by default,
		/// so that background brushes can be drawn with the same element.</remarks>
		public virtual bool DrawsImageBackground
		{
			get { return this.drawsImageBackground; }
			set
			{
				if ( this.drawsImageBackground == value ) return;
				this.drawsImageBackground = value;
				// Invalidation is skipped while drawing, so changing the flag during paint does
				// not queue another paint.
				if ( !this.IsDrawing )
					this.Invalidate();
			}
		}
		#endregion //DrawsImageBackground

		/// <summary>
		/// Sets the TranslateAlignment flag
		/// </summary>
		public bool TranslateAlignments
		{
			get { return this.translateAlignments; }
			set { this.translateAlignments = value; }
		}
 

		#region ChildElementRect

		/// <summary>
		/// Returns the rect for the children
		/// </summary>
		protected virtual System.Drawing.Rectangle ChildElementRect 
		{
			get { return this.RectInsideBorders; }
		}

		#endregion //ChildElementRect

		#region MaintainAspectRatio
		/// <summary>
		/// Returns or sets whether or not to maintain the aspect ratio of the image when scaling.
		/// </summary>
		public bool MaintainAspectRatio 
		{
			get { return this.maintainAspectRatio; }
			set
			{
				// The new value takes effect at the next PositionChildElements, where it is copied
				// to the image element.
				if ( this.maintainAspectRatio != value )
					this.maintainAspectRatio = value;
			}
		}

		#endregion //MaintainAspectRatio

		#region Methods

		/// <summary>
		/// CallBack for adjusting image attributes. Calls the provider adjust method
		/// </summary>
		/// <param name="drawParams">Draw params for the element</param>
		/// <param name="attributes">Image Attrib to change.</param>
		protected internal virtual void AdjustImageAttributes ( ref UIElementDrawParams drawParams, System.Drawing.Imaging.ImageAttributes attributes ) 
		{
		}

		/// <summary>
		/// Initializes the caller's <see cref="AppearanceData"/> structure with settings appropriate
		/// for this element and any of its contained child elements, if the specified structure's 
		/// settings are left as default.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> to be initialized</param>
		/// <param name="requestedProps">Mask whose bits indicate<br />
		/// which properties are to be resolved. Only requestedProps that have not
		/// been assigned values in the appearance parameter will be resolved from the
		/// element.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Without a provider the appearance is left unchanged.
			if ( this.provider == null )
				return;

			this.provider.InitElementAppearance( this, ref appearance, ref requestedProps );

			// Only for vertical text with TranslateAlignments set are the resolved text alignments
			// rewritten for the rotated layout. Defaults become Left and Middle first, as in
			// PositionChildElements.
			if ( this.TranslateAlignments && this.provider.IsVertical( this ) )
			{
				HAlign halign = appearance.TextHAlign;
				VAlign valign = appearance.TextVAlign;

				if ( halign == HAlign.Default )
						halign = HAlign.Left;

				if ( valign == VAlign.Default )
					valign = VAlign.Middle;

				DrawUtility.VerticalTranslateAlignment( ref halign, ref valign, this.TextElement.RotatedResolved );

				appearance.TextHAlign = halign;
				appearance.TextVAlign = valign;
			}
		}
 
		/// <summary>
		/// Helper method to set the data provider
		/// </summary>
		/// <param name="provider"></param>
		public void InitProvider( IUIElementImageAndTextProvider provider )
		{
			if ( null == provider )
				throw new ArgumentNullException();

			this.provider = provider;
		}
		#endregion //Methods

		#region Positioning/Metrics

		/// <summary>
		/// Repositions the child elements if needed.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Children from the previous layout are dropped first. Without a provider the element
			// is left with no children.
			this.ChildElements.Clear();

			IUIElementImageAndTextProvider provider = this.provider;

			if ( provider == null )
				return;

			System.Drawing.Rectangle rect = this.ChildElementRect;

			System.Drawing.Size padding = provider.GetPadding( this );
			// Inflating by negative padding shrinks the rect on all sides. A 100x20 rect with
			// padding 4x2 becomes 92x16 at an offset of (4,2).
			rect.Inflate( -padding.Width, -padding.Height );

			AppearanceData appearanceData = new AppearanceData();
			
			AppearancePropFlags flags = AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign | 
				AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign; 

            provider.InitElementAppearance(this, ref appearanceData, ref flags);

			Image image = provider.GetImage( this );

			bool vertical = provider.IsVertical( this );

			VAlign imageVAlign = appearanceData.ImageVAlign;
			HAlign imageHAlign = appearanceData.ImageHAlign;
			VAlign textVAlign = appearanceData.TextVAlign;
			HAlign textHAlign = appearanceData.TextHAlign;

			// Default alignments are resolved before the vertical translation, so the translation
			// works on concrete values.
			if ( textHAlign == HAlign.Default )
				textHAlign = HAlign.Left;
			if ( textVAlign == VAlign.Default )
				textVAlign = VAlign.Middle;

			if ( imageHAlign == HAlign.Default )
				imageHAlign = HAlign.Left;
			if ( imageVAlign == VAlign.Default )
				imageVAlign = VAlign.Middle;

			TextPlacement textPlacement = provider.GetTextPlacement( this );
			bool useTextPlacement = provider.UseTextPlacement( this );
			bool rotateText = provider.RotateText( this );

			// The translation here uses the provider's RotateText, which is also set on the text
			// element below. InitAppearance uses the text element's RotatedResolved instead.
			if ( vertical && this.TranslateAlignments )
			{
				DrawUtility.VerticalTranslateTextPlacement( ref textPlacement, rotateText );

				DrawUtility.VerticalTranslateAlignment( ref imageHAlign, ref imageVAlign, rotateText );

				DrawUtility.VerticalTranslateAlignment( ref textHAlign, ref textVAlign, rotateText );
			}				

			if ( image != null)
			{
				ImageUIElementBase er = this.ImageElement;

				er.MaintainAspectRatio = this.maintainAspectRatio;
				// These are set on the image element before ReserveShadowSpace is read back
				// further down.
				this.ImageElement.Shadowed = this.provider.ShadowImage( this );
				this.ImageElement.ReserveShadowSpace = this.provider.ReserveShadowSpace( this );

				System.Drawing.Size imgSize = image.Size; 

				System.Drawing.Size scaledSize = provider.GetScaledImageSize( this );

				switch ( provider.ScaleImage( this ) )
				{
					case ScaleImage.Always:
						er.Scaled = true;
						break;

					case ScaleImage.Never:
						er.Scaled = false;
						break;

					case ScaleImage.OnlyWhenNeeded:
						// OnlyWhenNeeded only ever scales down. A 32x32 image with a scaled size
						// of 16x16 is scaled. With 48x48 it is not scaled, so it is never
						// enlarged. With 40x16 it is scaled, because one smaller dimension is
						// enough.
						if ( scaledSize.Width < imgSize.Width ||
							scaledSize.Height < imgSize.Height )
						{
							er.Scaled = true;
						}
						else
						{
							er.Scaled = false;
						}
						break;
				}

				if ( er.Scaled )
					imgSize = scaledSize;

                // Shadow space is added to the image size before padding, so the image rect, and
                // the width or height taken from the text, includes the shadow. Here 2 pixels are
                // added to each dimension.
                if (ImageElement.ReserveShadowSpace ) 
				{
					imgSize.Width += 2;
					imgSize.Height += 2;
				}


				// A zero or negative image size adds no image child and leaves the whole padded
				// rect for the text.
				if ( imgSize.Width > 0 && imgSize.Height > 0 )
				{
					if ( useTextPlacement )
					{
						// With text placement in use, the placement overrides the provider's image
						// alignment on one axis. The text-rect cut further down assumes the image
						// was pushed to that edge.
						switch ( textPlacement )
						{
							case TextPlacement.AboveImage:
								// image gets pushed down
								imageVAlign = VAlign.Bottom;
								break;

							case TextPlacement.BelowImage:
								// image gets pushed up
								imageVAlign = VAlign.Top;
								break;

							case TextPlacement.LeftOfImage:
								// image gets pushed right
								imageHAlign = HAlign.Right;
								break;

							case TextPlacement.RightOfImage:
								// image gets pushed left
								imageHAlign = HAlign.Left;
								break;
						}
					}

					System.Drawing.Size imgPadding = provider.GetImagePadding( this );

					// Image padding is applied on both sides. A 16x16 image with padding 2x2 gives
					// a 20x20 image rect. Alignment and the text cut use this padded rect, while
					// the image child gets the rect inflated back to 16x16.
					System.Drawing.Size imageRectSize = imgSize;

					imageRectSize.Height += imgPadding.Height * 2;
					imageRectSize.Width += imgPadding.Width * 2;

					// the rect to be used for the image and text
					System.Drawing.Rectangle imageRect = new System.Drawing.Rectangle(rect.Location, imageRectSize);

					DrawUtility.AdjustHAlign( imageHAlign, ref imageRect, rect );

					DrawUtility.AdjustVAlign( imageVAlign, ref imageRect, rect );

					// The provider may move the image rect only when the rendering area is not
					// larger than the image.
					if ( !er.IsRenderingAreaLargerThanImage )
					{
						// adjust the image position
						provider.AdjustImageDisplayRect( this, ref imageRect );
					}			

					System.Drawing.Rectangle imageContentsRect = imageRect;

					imageContentsRect.Inflate( -imgPadding.Width, -imgPadding.Height );

					er.Rect = imageContentsRect;

					this.ChildElements.Add( er );	

					// adjust the rect for the text
					if ( useTextPlacement )
					{
						switch ( textPlacement )
						{
							case TextPlacement.Default:
							case TextPlacement.LeftOfImage:
							case TextPlacement.RightOfImage:
								// In the Default, LeftOfImage and RightOfImage cases the text
								// loses the full padded image width. Only LeftOfImage keeps X,
								// because there the image was pushed to the right edge. For
								// example, a rect at X=0 that is 100 wide, with an imageRect 20
								// wide, gives text at X=20 with width 80, or at X=0 with width 80
								// for LeftOfImage.
								rect.Width -= imageRect.Width;
								// The text rect should only be moved to the right, not the left
								if ( textPlacement != TextPlacement.LeftOfImage )
									rect.X += imageRect.Width;
								break;

							case TextPlacement.AboveImage:
							case TextPlacement.BelowImage:
								rect.Height -= imageRect.Height;
								if ( textPlacement == TextPlacement.BelowImage )
									rect.Y += imageRect.Height;
								break;
						}
					}
					else
					{
						// Without text placement, the text rect is reduced only when the image
						// sits against an edge. An image centred both ways leaves the text
						// spanning the whole rect, so the two overlap. When the image is not
						// horizontally centred, its horizontal alignment alone decides the cut and
						// the vertical alignment is ignored.
						if ( imageVAlign != VAlign.Middle || imageHAlign != HAlign.Center )
						{
							if ( imageHAlign == HAlign.Center )
							{
								if ( imageVAlign == VAlign.Top )
								{
									rect.Height -= imageRect.Height;
									rect.Y += imageRect.Height;
								}
								else if ( imageVAlign == VAlign.Bottom )
								{
									rect.Height -= imageRect.Height;
								}
							}
							else
							{
								switch ( imageHAlign )
								{
									case HAlign.Left:
										rect.Width -= imageRect.Width;
										rect.X += imageRect.Width;
										break;
									case HAlign.Right:
										rect.Width -= imageRect.Width;
										break;
								}

							}
						}
					}
				}
			}

			// only create the text element if it'll have text
			if ( rect.Width <= 0 || rect.Height <= 0 )
				return;

			// Reached only with a positive width and height. An image that takes the whole rect
			// leaves the image as the only child.
			this.TextElement.Rect = rect;

			this.TextElement.Rotated = rotateText;
			
			this.ChildElements.Add( this.TextElement );

		}

        #endregion //Positioning/Metrics

        #region DrawBackColor

        /// <summary>
        /// Draws the background color, calls the virtual method
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // Obviously we shouldn'tbe drawing if this flag is false
            if (!this.drawsBackColor)
                return;

            base.DrawBackColor(ref drawParams);
        }

        #endregion //DrawBackColor

        #region DrawImageBackground

        /// <summary>
        /// Draws the image background element. Calls the virtual implementation.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            // Same issue as in DrawBackColor above
            if (!this.drawsImageBackground)
                return;

            base.DrawImageBackground(ref drawParams);
        }

        #endregion //DrawImageBackground

        #region IntersectChildElementInvalidRect

        /// <summary>
        /// Intersects the passed rect with the offset and zoomed rect of the child element
        /// </summary>
        protected virtual System.Drawing.Rectangle IntersectChildElementInvalidRect(UIElement element, System.Drawing.Rectangle invalidRect, int rightToLeftOffset, float zoomFactor = 1f)
        {
            System.Drawing.Rectangle elementRect = element.Rect;
            // The element rect is shifted by the right-to-left offset before zooming. A rect at
            // X=10 with offset 5 is zoomed from X=15.
            elementRect.Offset(rightToLeftOffset, 0);

            return Rectangle.Intersect(invalidRect, Utilities.GetRectangleForZoomFactor(elementRect, zoomFactor, false));
        }

        #endregion //IntersectChildElementInvalidRect	

        #region BeforeDrawChild

        /// <summary>
		/// Called on the parent before the element is drawn
		/// </summary>
		protected virtual void BeforeDrawChild(ref UIElementDrawParams drawParams, DrawPhase phase) 
		{
		}

		#endregion //BeforeDrawChild	
    
		#region AfterDrawChild

		/// <summary>
		/// Called on the parent after the element has been drawn
		/// </summary>
		protected virtual void AfterDrawChild(ref UIElementDrawParams drawParams, DrawPhase phase) 
		{
		}

		#endregion //AfterDrawChild	
    
		#region WantsDrawNotifications

		/// <summary>
		/// Returns true if the element will be drawing child elements.
		/// </summary>
		protected virtual bool WantsDrawNotifications
		{
			// An override returning true gets Before/After callbacks around child drawing. It also
			// turns off self-clipping of the image child.
			get { return false; }
		}

		#endregion //WantsDrawNotifications
    
		#region CalculateTextSize

		#region Convienence overloads

		/// <summary>
		/// Calculates the size required for rendering the text
		/// </summary>
		/// <param name="text">String to be rendered</param>
		/// <param name="hotkey">The <see cref="System.Drawing.Text.HotkeyPrefix"/> to be used for rendering the text</param>
		/// <param name="vertical">Indicates whether the text will be rendered vertically</param>
		/// <param name="control">The associated control</param>
		/// <param name="appearance">Appearance structure</param>
		/// <returns>The <see cref="System.Drawing.Size"/> needed to draw the text</returns>
		public static System.Drawing.Size CalculateTextSize( string text, System.Drawing.Text.HotkeyPrefix hotkey, bool vertical,
			System.Windows.Forms.Control control, ref AppearanceData appearance )
		{
			return ImageAndTextUIElement.CalculateTextSize( text, hotkey, vertical, control, ref appearance, System.Drawing.Size.Empty );
		}

		/// <summary>
		/// Calculates the size required for rendering the text
		/// </summary>
		/// <param name="text">String to be rendered</param>
		/// <param name="hotkey">The <see cref="System.Drawing.Text.HotkeyPrefix"/> to be used for rendering the text</param>
		/// <param name="vertical">Indicates whether the text will be rendered vertically</param>
		/// <param name="control">The associated control</param>
		/// <param name="appearance">Appearance structure</param>
		/// <param name="layoutArea">The size of the area in which the text will be displayed</param>
		/// <returns>The <see cref="System.Drawing.Size"/> needed to draw the text</returns>
		public static System.Drawing.Size CalculateTextSize( string text, System.Drawing.Text.HotkeyPrefix hotkey, bool vertical,
			System.Windows.Forms.Control control, ref AppearanceData appearance, System.Drawing.Size layoutArea )
		{
			return ImageAndTextUIElement.CalculateTextSize( text, hotkey, vertical, control, ref appearance, false, layoutArea );
		}

		/// <summary>
		/// Calculates the size required for rendering the text
		/// </summary>
		/// <param name="text">String to be rendered</param>
		/// <param name="hotkey">The <see cref="System.Drawing.Text.HotkeyPrefix"/> to be used for rendering the text</param>
		/// <param name="vertical">Indicates whether the text will be rendered vertically</param>
		/// <param name="control">The associated control</param>
		/// <param name="appearance">Appearance structure</param>
		/// <param name="wrapText">Indicates whether the text will be wrapped</param>
		/// <param name="layoutArea">The size of the area in which the text will be displayed</param>
		/// <returns>The <see cref="System.Drawing.Size"/> needed to draw the text</returns>
		public static System.Drawing.Size CalculateTextSize( string text, System.Drawing.Text.HotkeyPrefix hotkey, bool vertical,
			System.Windows.Forms.Control control, ref AppearanceData appearance, bool wrapText, System.Drawing.Size layoutArea )
		{
			return ImageAndTextUIElement.CalculateTextSize( text, hotkey, vertical, control, ref appearance, null, wrapText, layoutArea );
		}

		/// <summary>
		/// Measures the string using the callback.
		/// </summary>
		/// <param name="text">String to be rendered</param>
		/// <param name="hotkey">The <see cref="System.Drawing.Text.HotkeyPrefix"/> to be used for rendering the text</param>
		/// <param name="vertical">Indicates whether the text will be rendered vertically</param>
		/// <param name="g">The associated control</param>
		/// <param name="font">The <see cref="System.Drawing.Font"/> to be used</param>
		/// <param name="appearance">Appearance structure</param>
		/// <param name="measureString">A <see cref="MeasureStringDelegate"/> which will be used to measure the string</param>
		/// <returns>The <see cref="System.Drawing.Size"/> needed to draw the text</returns>
		public static System.Drawing.Size CalculateTextSize( string text, System.Drawing.Text.HotkeyPrefix hotkey, bool vertical,
			System.Drawing.Graphics g, System.Drawing.Font font, ref AppearanceData appearance, MeasureStringDelegate measureString )
		{
			return ImageAndTextUIElement.CalculateTextSize( text, hotkey, vertical, g, font, ref appearance, measureString, System.Drawing.Size.Empty );
		}

		/// <summary>
		/// Measures the string using the callback.
		/// </summary>
		/// <param name="text">String to be rendered</param>
		/// <param name="hotkey">The <see cref="System.Drawing.Text.HotkeyPrefix"/> to be used for rendering the text</param>
		/// <param name="vertical">Indicates whether the text will be rendered vertically</param>
		/// <param name="g">The associated control</param>
		/// <param name="font">The <see cref="System.Drawing.Font"/> to be used</param>
		/// <param name="appearance">Appearance structure</param>
		/// <param name="measureString">A <see cref="MeasureStringDelegate"/> which will be used to measure the string</param>
		/// <param name="layoutArea">The size of the area in which the text will be displayed</param>
		/// <returns>The <see cref="System.Drawing.Size"/> needed to draw the text</returns>
		public static System.Drawing.Size CalculateTextSize( string text, System.Drawing.Text.HotkeyPrefix hotkey, bool vertical,
			System.Drawing.Graphics g, System.Drawing.Font font, ref AppearanceData appearance, MeasureStringDelegate measureString, System.Drawing.Size layoutArea )
		{
			return ImageAndTextUIElement.CalculateTextSize( text, hotkey, vertical, g, font, ref appearance, measureString, false, layoutArea );
		}

		/// <summary>
		/// Measures the string using the callback.
		/// </summary>
		/// <param name="text">String to be rendered</param>
		/// <param name="hotkey">The <see cref="System.Drawing.Text.HotkeyPrefix"/> to be used for rendering the text</param>
		/// <param name="vertical">Indicates whether the text will be rendered vertically</param>
		/// <param name="embeddableUIElementBase">The associated <see cref="EmbeddableUIElementBase"/> associated with the text.</param>
		/// <param name="font">The <see cref="System.Drawing.Font"/> to be used</param>
		/// <param name="appearance">Appearance structure</param>
		/// <param name="measureString">Will be ignored</param>
		/// <param name="wrapText">Indicates whether the text will be wrapped</param>
		/// <returns>The <see cref="System.Drawing.Size"/> needed to draw the text</returns>
		public static System.Drawing.Size CalculateTextSize( string text, System.Drawing.Text.HotkeyPrefix hotkey, bool vertical,
			EmbeddableUIElementBase embeddableUIElementBase, System.Drawing.Font font, ref AppearanceData appearance, 
			MeasureStringDelegate measureString, bool wrapText )
		{
			// The cached graphics is released in the finally block even if measuring throws. It
			// must not be used after this method returns.
			System.Drawing.Graphics g = embeddableUIElementBase.Owner.GetCachedGraphics( embeddableUIElementBase.OwnerContext );

			try
			{
				// A supplied callback is used as is. Only when it is null is one built from the
				// element's owner and owner context.
				if ( null == measureString )
					measureString = MeasureStringCallback.CreateDelegate( embeddableUIElementBase.Owner, embeddableUIElementBase.OwnerContext );

				return ImageAndTextUIElement.CalculateTextSize( text, hotkey, vertical, g, font, ref appearance, measureString, wrapText );
			}
			finally
			{
				embeddableUIElementBase.Owner.ReleaseCachedGraphics( g );
			}
		}

		/// <summary>
		/// Measures the string using the callback.
		/// </summary>
		/// <param name="text">String to be rendered</param>
		/// <param name="hotkey">The <see cref="System.Drawing.Text.HotkeyPrefix"/> to be used for rendering the text</param>
		/// <param name="vertical">Indicates whether the text will be rendered vertically</param>
		/// <param name="g">The associated control</param>
		/// <param name="font">The <see cref="System.Drawing.Font"/> to be used</param>
		/// <param name="appearance">Appearance structure</param>
		/// <param name="measureString">A <see cref="MeasureStringDelegate"/> which will be used to measure the string</param>
		/// <param name="wrapText">Indicates whether the text will be wrapped</param>
		/// <returns>The <see cref="System.Drawing.Size"/> needed to draw the text</returns>
		public static System.Drawing.Size CalculateTextSize( string text, System.Drawing.Text.HotkeyPrefix hotkey, bool vertical,
			System.Drawing.Graphics g, System.Drawing.Font font, ref AppearanceData appearance, MeasureStringDelegate measureString,
			bool wrapText )
		{
			return ImageAndTextUIElement.CalculateTextSize( text, hotkey, vertical, g, font, ref appearance, measureString, wrapText, System.Drawing.Size.Empty );
		}

		/// <summary>
		/// Measures the string using the callback.
		/// </summary>
		/// <param name="text">String to be rendered</param>
		/// <param name="hotkey">The <see cref="System.Drawing.Text.HotkeyPrefix"/> to be used for rendering the text</param>
		/// <param name="vertical">Indicates whether the text will be rendered vertically</param>
		/// <param name="g">The associated control</param>
		/// <param name="font">The <see cref="System.Drawing.Font"/> to be used</param>
		/// <param name="appearance">Appearance structure</param>
		/// <param name="measureString">A <see cref="MeasureStringDelegate"/> which will be used to measure the string</param>
		/// <param name="wrapText">Indicates whether the text will be wrapped</param>
		/// <param name="layoutArea">The size of the area in which the text will be displayed</param>
		/// <returns>The <see cref="System.Drawing.Size"/> needed to draw the text</returns>
		public static System.Drawing.Size CalculateTextSize( string text, System.Drawing.Text.HotkeyPrefix hotkey, bool vertical,
			System.Drawing.Graphics g, System.Drawing.Font font, ref AppearanceData appearance, MeasureStringDelegate measureString,
			bool wrapText, System.Drawing.Size layoutArea )
		{
			return ImageAndTextUIElement.CalculateTextSize( text, hotkey, vertical, g, font, ref appearance, measureString, wrapText, GdiDrawStringFlags.None, layoutArea );
		}

		/// <summary>
		/// Measures the string using the callback.
		/// </summary>
		/// <param name="text">String to be rendered</param>
		/// <param name="hotkey">The <see cref="System.Drawing.Text.HotkeyPrefix"/> to be used for rendering the text</param>
		/// <param name="vertical">Indicates whether the text will be rendered vertically</param>
		/// <param name="g">The associated control</param>
		/// <param name="font">The <see cref="System.Drawing.Font"/> to be used</param>
		/// <param name="appearance">Appearance structure</param>
		/// <param name="measureString">A <see cref="MeasureStringDelegate"/> which will be used to measure the string</param>
		/// <param name="wrapText">Indicates whether the text will be wrapped</param>
		/// <param name="drawStringFlags">Indicates flags which are used when measuring a string.</param>
		/// <returns>The <see cref="System.Drawing.Size"/> needed to draw the text</returns>
		internal static System.Drawing.Size CalculateTextSize( string text, System.Drawing.Text.HotkeyPrefix hotkey, bool vertical,
			System.Drawing.Graphics g, System.Drawing.Font font, ref AppearanceData appearance, MeasureStringDelegate measureString,
			bool wrapText, GdiDrawStringFlags drawStringFlags )
		{
			return ImageAndTextUIElement.CalculateTextSize( text, hotkey, vertical, g, font, ref appearance, measureString, wrapText, drawStringFlags, System.Drawing.Size.Empty );
		}

		/// <summary>
		/// Measures the string using the callback.
		/// </summary>
		/// <param name="text">String to be rendered</param>
		/// <param name="hotkey">The <see cref="System.Drawing.Text.HotkeyPrefix"/> to be used for rendering the text</param>
		/// <param name="vertical">Indicates whether the text will be rendered vertically</param>
		/// <param name="g">The associated control</param>
		/// <param name="font">The <see cref="System.Drawing.Font"/> to be used</param>
		/// <param name="appearance">Appearance structure</param>
		/// <param name="measureString">A <see cref="MeasureStringDelegate"/> which will be used to measure the string</param>
		/// <param name="wrapText">Indicates whether the text will be wrapped</param>
		/// <param name="drawStringFlags">Indicates flags which are used when measuring a string.</param>
		/// <param name="layoutArea">The size of the area in which the text will be displayed</param>
		/// <returns>The <see cref="System.Drawing.Size"/> needed to draw the text</returns>
		internal static System.Drawing.Size CalculateTextSize( string text, System.Drawing.Text.HotkeyPrefix hotkey, bool vertical,
			System.Drawing.Graphics g, System.Drawing.Font font, ref AppearanceData appearance, MeasureStringDelegate measureString,
			bool wrapText, GdiDrawStringFlags drawStringFlags, System.Drawing.Size layoutArea )
		{
			System.Drawing.StringFormat sf = null;
			System.Drawing.Font localFont = null;

			System.Drawing.Size size = System.Drawing.Size.Empty;
			bool hasText = text != null && text.Length > 0;

			// Null or empty text returns Empty only when there is no callback. The Control and
			// embeddable overloads always supply a callback, so their empty text is still
			// measured, and the callback must accept null or empty text.
			if ( !hasText && measureString == null )
				return System.Drawing.Size.Empty;

			if ( g == null || font == null )
				return System.Drawing.Size.Empty;

			try
			{
				// overridden font                        
				localFont = appearance.CreateFont( font );

				// CreateFont may return null, in which case the caller's font is used. A non-null
				// font belongs to this method and is disposed in the finally block. The caller's
				// font is never disposed here.
				if ( localFont != null )
					font = localFont;

				sf = new System.Drawing.StringFormat();

				// Text is measured on one line unless wrapping is requested. With wrapping, the
				// result depends on the layout area or on the callback's own bounds.
				if ( !wrapText )
						sf.FormatFlags |= System.Drawing.StringFormatFlags.NoWrap;

				if ( vertical )
					sf.FormatFlags |= System.Drawing.StringFormatFlags.DirectionVertical;

				sf.HotkeyPrefix = hotkey;

				// We need to take into account any ellipses that will be drawn, so use the measureString callback when we can.
				if ( measureString != null )
				{					
					// The callback gets the StringFormat built here, which is disposed when this
					// method returns. The callback must not keep a reference to it.
					size = measureString( g, font, sf, text );
				}
				else
					size = System.Drawing.Size.Ceiling( DrawUtility.MeasureString( g, text, font, layoutArea, sf, drawStringFlags ) );
			}
			finally
			{
				// overridden font                        
				if ( localFont != null ) ((IDisposable)localFont).Dispose();
				
				if ( sf != null)
					sf.Dispose();
			}

			return size;
		}


		/// <summary>
		/// Calculates the size required for rendering the text
		/// </summary>
		/// <param name="text">String to be rendered</param>
		/// <param name="hotkey">The <see cref="System.Drawing.Text.HotkeyPrefix"/> to be used for rendering the text</param>
		/// <param name="vertical">Indicates whether the text will be rendered vertically</param>
		/// <param name="control">Control requesting sizing.</param>
		/// <param name="appearance">Appearance structure</param>
		/// <param name="measureString">Callback to invoke for text sizing.</param>
		/// <returns>The <see cref="System.Drawing.Size"/> needed to draw the text</returns>
		public static System.Drawing.Size CalculateTextSize( string text, System.Drawing.Text.HotkeyPrefix hotkey, bool vertical,
			System.Windows.Forms.Control control, ref AppearanceData appearance, MeasureStringDelegate measureString )
		{
			return ImageAndTextUIElement.CalculateTextSize( text, hotkey, vertical, control, ref appearance, measureString, false );
		}

		/// <summary>
		/// Calculates the size required for rendering the text
		/// </summary>
		/// <param name="text">String to be rendered</param>
		/// <param name="hotkey">The <see cref="System.Drawing.Text.HotkeyPrefix"/> to be used for rendering the text</param>
		/// <param name="vertical">Indicates whether the text will be rendered vertically</param>
		/// <param name="control">Control requesting sizing.</param>
		/// <param name="appearance">Appearance structure</param>
		/// <param name="measureString">Callback to invoke for text sizing.</param>
		/// <param name="wrapText">Indicates that the text should wrap</param>
		/// <returns>The <see cref="System.Drawing.Size"/> needed to draw the text</returns>
		public static System.Drawing.Size CalculateTextSize( string text, System.Drawing.Text.HotkeyPrefix hotkey, bool vertical,
			System.Windows.Forms.Control control, ref AppearanceData appearance, MeasureStringDelegate measureString,
			bool wrapText )
		{
			return ImageAndTextUIElement.CalculateTextSize( text, hotkey, vertical, control, ref appearance, measureString, wrapText, System.Drawing.Size.Empty );
		}

		/// <summary>
		/// Calculates the size required for rendering the text
		/// </summary>
		/// <param name="text">String to be rendered</param>
		/// <param name="hotkey">The <see cref="System.Drawing.Text.HotkeyPrefix"/> to be used for rendering the text</param>
		/// <param name="vertical">Indicates whether the text will be rendered vertically</param>
		/// <param name="control">Control requesting sizing.</param>
		/// <param name="appearance">Appearance structure</param>
		/// <param name="measureString">Callback to invoke for text sizing.</param>
		/// <param name="wrapText">Indicates that the text should wrap</param>
		/// <param name="layoutArea">The size of the area in which the text will be displayed</param>
		/// <returns>The <see cref="System.Drawing.Size"/> needed to draw the text</returns>
		public static System.Drawing.Size CalculateTextSize( string text, System.Drawing.Text.HotkeyPrefix hotkey, bool vertical,
			System.Windows.Forms.Control control, ref AppearanceData appearance, MeasureStringDelegate measureString,
			bool wrapText, System.Drawing.Size layoutArea )
		{
			return ImageAndTextUIElement.CalculateTextSize( text, hotkey, vertical, control, ref appearance, measureString, wrapText, GdiDrawStringFlags.None, layoutArea );
		}

		/// <summary>
		/// Calculates the size required for rendering the text
		/// </summary>
		/// <param name="text">String to be rendered</param>
		/// <param name="hotkey">The <see cref="System.Drawing.Text.HotkeyPrefix"/> to be used for rendering the text</param>
		/// <param name="vertical">Indicates whether the text will be rendered vertically</param>
		/// <param name="control">Control requesting sizing.</param>
		/// <param name="appearance">Appearance structure</param>
		/// <param name="measureString">Callback to invoke for text sizing.</param>
		/// <param name="wrapText">Indicates that the text should wrap</param>
		/// <param name="drawStringFlags">Indicates flags which are used when measuring a string.</param>
		/// <param name="layoutArea">The size of the area in which the text will be displayed</param>
		/// <returns>The <see cref="System.Drawing.Size"/> needed to draw the text</returns>
		internal static System.Drawing.Size CalculateTextSize( string text, System.Drawing.Text.HotkeyPrefix hotkey, bool vertical,
			System.Windows.Forms.Control control, ref AppearanceData appearance, MeasureStringDelegate measureString,
			bool wrapText, GdiDrawStringFlags drawStringFlags, System.Drawing.Size layoutArea )
		{
			System.Drawing.Graphics g = null;
			// control.Font is read before the try block, so a null control throws before any
			// graphics is taken.
			System.Drawing.Font font = control.Font;

			try
			{
				g = DrawUtility.GetCachedGraphics( control );

				// If no cached graphics is available, Empty is returned rather than measuring with
				// a null Graphics.
				if ( null == g )
					return System.Drawing.Size.Empty;

				// The callback is built from this control and layout area, so the fallback
				// measurement in the core overload is not used from here.
				if ( null == measureString )
					measureString = MeasureStringCallback.CreateDelegate( control, layoutArea );

				return ImageAndTextUIElement.CalculateTextSize( text, hotkey, vertical, g, font, ref appearance, measureString, wrapText, drawStringFlags, layoutArea );
			}
			finally
			{
				if ( null != g )
					DrawUtility.ReleaseCachedGraphics( g );
			}			
		}
		#endregion //Convienence overloads

		#endregion //CalculateTextSize

		#region CalculateImageSize

		/// <summary>
		/// Calculates the size required for rendering the image
		/// </summary>
		/// <param name="img">Image to be rendered</param>
		/// <param name="scaleimage"><see cref="ScaleImage"/> enum indicating how the image needs to be scaled.</param>
		/// <param name="scaledImageSize">The size to scale the image to</param>
		/// <param name="reserveShadowSpace"> Indicates if space for shadow needs to be accounted for, if so, an additional 1 pixel will be 
		/// added to the height and width of the returned rectangle</param>
		/// <returns></returns>
		public static System.Drawing.Size CalculateImageSize( System.Drawing.Image img, ScaleImage scaleimage, 
			System.Drawing.Size scaledImageSize, bool reserveShadowSpace)
		{
			if ( img == null)
				return System.Drawing.Size.Empty;

			System.Drawing.Size imgSize = img.Size;

			bool scale = false;

			switch ( scaleimage  )
			{
				case ScaleImage.Always:
					scale = true;
					break;
					
				case ScaleImage.OnlyWhenNeeded:
					// Uses the same scale-down rule as the layout. Never, or any other value,
					// keeps the image's own size.
					if ( scaledImageSize.Width < imgSize.Width || scaledImageSize.Height < imgSize.Height )
					{
						scale = true;
					}
					break;
			}
			
			if ( scale )
				imgSize = scaledImageSize;

			if ( reserveShadowSpace)
			{
				// Measuring adds 1 pixel per dimension for shadow space, as documented above.
				imgSize.Width += 1; 
				imgSize.Height += 1;
			}

			return imgSize;
		}

		#endregion //CalculateImageSize

		#region CalculateImageAndTextSize

		#region Button overloads

		/// <summary>
		/// Overloaded. Calculates the overall size for a button containing an image, text and a border
		/// </summary>
		/// <param name="imgSize">the size of the imagew</param>
		/// <param name="textSize">the size of the text</param>
		/// <param name="imagePadding">padding for the image</param>
		/// <param name="textPadding">padding for the text</param>
		/// <param name="padding">overall padding</param>
		/// <param name="borderSides">the border sides that should be included</param>
		/// <param name="vertical">indicates if the text is vertical</param>
		/// <param name="buttonStyle">border style for the element being measured</param>
		/// <param name="buttonType">type of button</param>
		/// <param name="imageAlignment">positioning of the image relative to the text.</param>
		/// <returns>The calculated size</returns>
		public static System.Drawing.Size CalculateButtonImageAndTextSize ( System.Drawing.Size imgSize, System.Drawing.Size textSize,
			System.Drawing.Size imagePadding,
			System.Drawing.Size textPadding, System.Drawing.Size padding, 
			bool vertical, UIElementButtonStyle buttonStyle, UIElementButtonType buttonType, 
            System.Windows.Forms.Border3DSide borderSides, System.Drawing.ContentAlignment imageAlignment )
		{
			UIElementBorderWidths borders;
			TextPlacement textPlacement;

			// adjust for position offset 
			if ( textSize.Width > 0 &&
				textSize.Height > 0 )
			{
				// get the position offset
				System.Drawing.Size offset = DrawCache.GetButtonTextOffset (
					default(UIElementButtonState),
					buttonStyle, 
					buttonType,
					true ); // assume hot tracking

				// Offsets are added only for parts with positive size, so a button without text or
				// image does not grow for that part. The default button state with hot tracking is
				// assumed, so the size covers the hot-tracked offset.
				textSize.Width += offset.Width;
				textSize.Height += offset.Height;
			}

			if ( imgSize.Width > 0 &&
				imgSize.Height > 0 )
			{
				// get the position offset
				System.Drawing.Size offset = DrawCache.GetButtonImageOffset (
					default(UIElementButtonState),
					buttonStyle, 
					buttonType,
					true ); // assume hot tracking

				imgSize.Width += offset.Width;
				imgSize.Height += offset.Height;
			}

            borders = DrawUtility.CalculateButtonBorderWidths(buttonStyle, default(UIElementButtonState), borderSides, null, true); // assume hot tracking

			// Image alignment is mapped to where the text goes. A left image puts the text to its
			// right, and a right image puts it to the left. TopCenter and BottomCenter stack the
			// image and text vertically. MiddleCenter and any other value map to Default with
			// overlap on, so the size becomes the larger of image and text, not their sum.
			switch ( imageAlignment )
			{
				case System.Drawing.ContentAlignment.TopLeft:
				case System.Drawing.ContentAlignment.MiddleLeft:
				case System.Drawing.ContentAlignment.BottomLeft:
					textPlacement = TextPlacement.RightOfImage;
					break;
					
				case System.Drawing.ContentAlignment.TopRight:
				case System.Drawing.ContentAlignment.MiddleRight:
				case System.Drawing.ContentAlignment.BottomRight:
					textPlacement = TextPlacement.LeftOfImage;
					break;

				case System.Drawing.ContentAlignment.BottomCenter:
					textPlacement = TextPlacement.AboveImage;
					break;

				case System.Drawing.ContentAlignment.TopCenter:
					textPlacement = TextPlacement.BelowImage;
					break;
			
				default:
					textPlacement = TextPlacement.Default;
					break;
			}

			return InternalCalculateImageAndTextSize( 
				imgSize, 
				textSize, 
				imagePadding, 
				textPadding, 
				padding, 
				textPlacement, 
				vertical, 
				borders,
				textPlacement == TextPlacement.Default );
		}

		/// <summary>
		/// Overloaded. Calculates the overall size for a element containing an image, text and a border
		/// </summary>
		/// <param name="imgSize">the size of the imagew</param>
		/// <param name="textSize">the size of the text</param>
		/// <param name="imagePadding">padding for the image</param>
		/// <param name="textPadding">padding for the text</param>
		/// <param name="padding">overall padding</param>
		/// <param name="borderSides">the border sides that should be included</param>
		/// <param name="vertical">indicates if the text is vertical</param>
		/// <param name="buttonStyle">border style for the element being measured</param>
		/// <param name="buttonType">type of button</param>
		/// <param name="textPlacement">Place the text above/below/left/right of the element.</param>
		/// <returns>The calculated size</returns>
		public static System.Drawing.Size CalculateButtonImageAndTextSize ( System.Drawing.Size imgSize, System.Drawing.Size textSize,
			System.Drawing.Size imagePadding,
			System.Drawing.Size textPadding, 
			System.Drawing.Size padding, 
			bool vertical, 
			UIElementButtonStyle buttonStyle, 
			UIElementButtonType buttonType, 
			System.Windows.Forms.Border3DSide borderSides, 
			TextPlacement textPlacement )
		{
			UIElementBorderWidths borders;

			// adjust for position offset 
			if ( textSize.Width > 0 &&
				textSize.Height > 0 )
			{
				// get the position offset
				System.Drawing.Size offset = DrawCache.GetButtonTextOffset (
					default(UIElementButtonState),
					buttonStyle, 
					buttonType,
					true ); // assume hot tracking

				textSize.Width += offset.Width;
				textSize.Height += offset.Height;
			}

			if ( imgSize.Width > 0 &&
				imgSize.Height > 0 )
			{
				// get the position offset
				System.Drawing.Size offset = DrawCache.GetButtonImageOffset (
					default(UIElementButtonState),
					buttonStyle, 
					buttonType,
					true ); // assume hot tracking

				imgSize.Width += offset.Width;
				imgSize.Height += offset.Height;
			}

            borders = DrawUtility.CalculateButtonBorderWidths(buttonStyle, default(UIElementButtonState), borderSides, null, true); // assume hot tracking

			// This overload never overlaps. Default here lays the image and text side by side.
			return InternalCalculateImageAndTextSize( 
				imgSize, 
				textSize, 
				imagePadding, 
				textPadding, 
				padding, 
				textPlacement, 
				vertical, 
				borders,
				false );
		}

		#endregion //Button overloads

		#region With borderSides

		/// <summary>
		/// Calculates the overall size for a element containing an image, text and a border
		/// </summary>
		/// <param name="imgSize">the size of the imagew</param>
		/// <param name="textSize">the size of the text</param>
		/// <param name="imagePadding">padding for the image</param>
		/// <param name="textPadding">padding for the text</param>
		/// <param name="padding">overall padding</param>
		/// <param name="borderStyle">border style for the element being measured</param>
		/// <param name="vertical">indicates if the text is vertical</param>
		/// <param name="borderSides">the border sides that should be included</param>
		/// <param name="textPlacement">Place the text above/below/left/right of the element.</param>
		/// <returns>The calculated size</returns>
		public static System.Drawing.Size CalculateImageAndTextSize ( System.Drawing.Size imgSize, System.Drawing.Size textSize,
			System.Drawing.Size imagePadding,
			System.Drawing.Size textPadding, System.Drawing.Size padding, 
			bool vertical, UIElementBorderStyle borderStyle, System.Windows.Forms.Border3DSide borderSides, TextPlacement textPlacement )
		{
			UIElementBorderWidths borders = DrawUtility.CalculateBorderWidths (borderStyle, borderSides) ;

			return ImageAndTextUIElement.InternalCalculateImageAndTextSize ( 
				imgSize, 
				textSize, 
				imagePadding, 
				textPadding, 
				padding, 
				textPlacement, 
				vertical, 
				borders,
				false );
		}

		/// <summary>
		/// Overloaded. Calculates the overall size for a element containing an image, text and a border
		/// </summary>
		/// <param name="imgSize">the size of the imagew</param>
		/// <param name="textSize">the size of the text</param>
		/// <param name="imagePadding">padding for the image</param>
		/// <param name="textPadding">padding for the text</param>
		/// <param name="padding">overall padding</param>
		/// <param name="borderStyle">border style for the element being measured</param>
		/// <param name="vertical">indicates if the text is vertical</param>
		/// <param name="borderSides">the border sides that should be included</param>
		/// <param name="imageAlignment">positioning of the image relative to the text.</param>
		/// <returns>The calculated size</returns>
		public static System.Drawing.Size CalculateImageAndTextSize ( System.Drawing.Size imgSize, System.Drawing.Size textSize,
			System.Drawing.Size imagePadding,
			System.Drawing.Size textPadding, System.Drawing.Size padding, 
			bool vertical, UIElementBorderStyle borderStyle, System.Windows.Forms.Border3DSide borderSides, System.Drawing.ContentAlignment imageAlignment )
		{
			UIElementBorderWidths borders = DrawUtility.CalculateBorderWidths (borderStyle, borderSides) ;
			TextPlacement textPlacement;

			switch ( imageAlignment )
			{
				case System.Drawing.ContentAlignment.TopLeft:
				case System.Drawing.ContentAlignment.MiddleLeft:
				case System.Drawing.ContentAlignment.BottomLeft:
					textPlacement = TextPlacement.RightOfImage;
					break;
					
				case System.Drawing.ContentAlignment.TopRight:
				case System.Drawing.ContentAlignment.MiddleRight:
				case System.Drawing.ContentAlignment.BottomRight:
					textPlacement = TextPlacement.LeftOfImage;
					break;

				case System.Drawing.ContentAlignment.BottomCenter:
					textPlacement = TextPlacement.AboveImage;
					break;

				case System.Drawing.ContentAlignment.TopCenter:
					textPlacement = TextPlacement.BelowImage;
					break;
			
				default:
					textPlacement = TextPlacement.Default;
					break;
			}

			return ImageAndTextUIElement.InternalCalculateImageAndTextSize ( 
				imgSize, 
				textSize, 
				imagePadding, 
				textPadding, 
				padding, 
				textPlacement, 
				vertical, 
				borders, 
				textPlacement == TextPlacement.Default);
		}

		#endregion //With borderSides

		#region InternalCalculateImageAndTextSize
	
		private static System.Drawing.Size InternalCalculateImageAndTextSize( 
				System.Drawing.Size imgSize, 
				System.Drawing.Size textSize,
				System.Drawing.Size imagePadding,
				System.Drawing.Size textPadding, 
				System.Drawing.Size padding, 
				TextPlacement textPlacement, 
				bool vertical, 
				UIElementBorderWidths borders, 
				bool overlap )
		{
			// Worked example: a 16x16 image with padding 2x2 becomes 20x20, and 50x13 text with no
			// padding stays the same. Placed side by side that gives 70x20, borders of 1 on each
			// side give 72x22, and overall padding of 3x3 gives 78x28.
			System.Drawing.Size dsize = System.Drawing.Size.Empty;
			
			// Vertical text swaps the placement axes, with rotation taken as false. AboveImage
			// then behaves as a side-by-side placement.
			if ( vertical )
				DrawUtility.VerticalTranslateTextPlacement( ref textPlacement, false );

			// Include the padding (will likely be 0,0 for text, default for image
			if ( !imgSize.IsEmpty && 
				!imagePadding.IsEmpty &&
				imgSize.Width > 0 && 
				imgSize.Height > 0 )
			{
				// Padding is added to both sides and only for a part with positive size, so an
				// absent image or text adds no padding.
				imgSize.Width += imagePadding.Width * 2;
				imgSize.Height += imagePadding.Height * 2;
			}

			if ( !textSize.IsEmpty && 
				!textPadding.IsEmpty &&
				textSize.Width > 0 &&
				textSize.Height > 0 )
			{
				textSize.Width += textPadding.Width * 2;
				textSize.Height += textPadding.Height * 2;
			}

			if ( overlap )
			{
				// Overlapping image and text share one area, so each dimension is the larger of
				// the two.
				dsize.Width = System.Math.Max( textSize.Width, imgSize.Width);
				dsize.Height = System.Math.Max(imgSize.Height, textSize.Height);
			}
			else switch ( textPlacement )
			{
				case TextPlacement.AboveImage:
				case TextPlacement.BelowImage:
					// Stacked: the width is the wider part and the height is the sum.
					dsize.Width += System.Math.Max(textSize.Width, imgSize.Width);
					dsize.Height += textSize.Height + imgSize.Height;
					break;
				
				case TextPlacement.Default:
				case TextPlacement.LeftOfImage:
				case TextPlacement.RightOfImage:
					// Side by side: the height is the taller part and the width is the sum. Any
					// placement value not listed leaves the size at zero before borders and
					// padding.
					dsize.Height += System.Math.Max(textSize.Height, imgSize.Height);
					dsize.Width += textSize.Width + imgSize.Width;
					break;
			}

			// Add in the border sizes
			dsize.Width	+= borders.Left + borders.Right;
			dsize.Height += borders.Top + borders.Bottom;

			// Include the overall padding
			if ( !padding.IsEmpty )
			{
				dsize.Width		+= padding.Width * 2;
				dsize.Height	+= padding.Height * 2;
			}

			return dsize;
		}
		
		
		#endregion // InternalCalculateImageAndTextSize

		#endregion //CalculateImageAndTextSize

	}
}
