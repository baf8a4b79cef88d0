using Infragistics.Win.FormattedLinkLabel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Infragistics.Win
{
	#region ImageAndFormattedTextUIElementEx

	/// <summary>
	/// An <see cref="ImageAndFormattedTextUIElement"/> that is its own provider: the value, image,
	/// alignments and wrapping it shows are set on the element itself. Inside a
	/// <see cref="ImageAndFormattedTextButtonUIElementBase"/> it takes the button's provider and
	/// sends the image-attribute hook to the owning button.
	/// </summary>
	public class ImageAndFormattedTextUIElementEx : ImageAndFormattedTextUIElement, IUIElementImageAndFormattedTextProvider
	{
		#region Member Variables

		private ImageAndFormattedTextButtonUIElementBase owner;
		private ParsedFormattedTextValue value;
		private Image image;
		private ScaleImage scaleImage = ScaleImage.Never;
		private Size scaledImageSize = Size.Empty;
		private Size imagePadding = Size.Empty;
		private bool wrapText;
		private HAlign textHAlign = HAlign.Default;
		private VAlign textVAlign = VAlign.Default;
		private HAlign imageHAlign = HAlign.Default;
		private VAlign imageVAlign = VAlign.Default;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Initializes a new element that provides its own value and image.
		/// </summary>
		/// <param name="parent">Parent ui element.</param>
		public ImageAndFormattedTextUIElementEx( UIElement parent ) : base( parent )
		{
			this.InitProvider( this );
		}

		internal ImageAndFormattedTextUIElementEx( ImageAndFormattedTextButtonUIElementBase owner, IUIElementImageAndFormattedTextProvider imageAndFormattedTextProvider, UIElement parent )
			: base( imageAndFormattedTextProvider, parent )
		{
			this.owner = owner;
		}

		#endregion // Constructors

		#region Properties

		/// <summary>The formatted text shown by the element.</summary>
		public ParsedFormattedTextValue Value
		{
			get { return this.value; }
			set { this.value = value; this.DirtyChildElements(); }
		}

		/// <summary>The image shown beside the text.</summary>
		public Image Image
		{
			get { return this.image; }
			set { this.image = value; this.DirtyChildElements(); }
		}

		/// <summary>When the image is scaled.</summary>
		public ScaleImage ScaleImage
		{
			get { return this.scaleImage; }
			set { this.scaleImage = value; this.DirtyChildElements(); }
		}

		/// <summary>The size the image is scaled to.</summary>
		public Size ScaledImageSize
		{
			get { return this.scaledImageSize; }
			set { this.scaledImageSize = value; this.DirtyChildElements(); }
		}

		/// <summary>The padding around the image.</summary>
		public Size ImagePadding
		{
			get { return this.imagePadding; }
			set { this.imagePadding = value; this.DirtyChildElements(); }
		}

		/// <summary>Whether the text wraps within the element.</summary>
		public bool WrapText
		{
			get { return this.wrapText; }
			set { this.wrapText = value; this.DirtyChildElements(); }
		}

		/// <summary>Horizontal alignment of the text.</summary>
		public HAlign TextHAlign
		{
			get { return this.textHAlign; }
			set { this.textHAlign = value; this.DirtyChildElements(); }
		}

		/// <summary>Vertical alignment of the text.</summary>
		public VAlign TextVAlign
		{
			get { return this.textVAlign; }
			set { this.textVAlign = value; this.DirtyChildElements(); }
		}

		/// <summary>Horizontal alignment of the image.</summary>
		public HAlign ImageHAlign
		{
			get { return this.imageHAlign; }
			set { this.imageHAlign = value; this.DirtyChildElements(); }
		}

		/// <summary>Vertical alignment of the image.</summary>
		public VAlign ImageVAlign
		{
			get { return this.imageVAlign; }
			set { this.imageVAlign = value; this.DirtyChildElements(); }
		}

		#endregion // Properties

		#region AdjustImageAttributes

		/// <summary>
		/// Sends the image-attribute hook to the owning button, if any, so subclasses of the button
		/// change the image by overriding the owner's method.
		/// </summary>
		protected internal override void AdjustImageAttributes( ref UIElementDrawParams drawParams, ImageAttributes attributes )
		{
			if ( null != this.owner )
				this.owner.AdjustImageAttributes( ref drawParams, attributes );
			else
				base.AdjustImageAttributes( ref drawParams, attributes );
		}

		#endregion // AdjustImageAttributes

		#region IUIElementImageAndFormattedTextProvider

		void IUIElementImageAndFormattedTextProvider.AdjustImageDisplayRect( ImageAndFormattedTextUIElement element, ref Rectangle displayRect ) { }
		void IUIElementImageAndFormattedTextProvider.AdjustTextDisplayRect( ImageAndFormattedTextUIElement element, ref Rectangle displayRect ) { }
		Image IUIElementImageAndFormattedTextProvider.GetImage( ImageAndFormattedTextUIElement element ) { return this.image; }
		Size IUIElementImageAndFormattedTextProvider.GetImagePadding( ImageAndFormattedTextUIElement element ) { return this.imagePadding; }
		Size IUIElementImageAndFormattedTextProvider.GetPadding( ImageAndFormattedTextUIElement element ) { return Size.Empty; }
		Size IUIElementImageAndFormattedTextProvider.GetScaledImageSize( ImageAndFormattedTextUIElement element ) { return this.scaledImageSize; }
		Size IUIElementImageAndFormattedTextProvider.GetTextPadding( ImageAndFormattedTextUIElement element ) { return Size.Empty; }
		TextPlacement IUIElementImageAndFormattedTextProvider.GetTextPlacement( ImageAndFormattedTextUIElement element ) { return TextPlacement.RightOfImage; }
		ParsedFormattedTextValue IUIElementImageAndFormattedTextProvider.GetValue( ImageAndFormattedTextUIElement element ) { return this.value; }
		bool IUIElementImageAndFormattedTextProvider.ReserveShadowSpace( ImageAndFormattedTextUIElement element ) { return false; }
		ScaleImage IUIElementImageAndFormattedTextProvider.ScaleImage( ImageAndFormattedTextUIElement element ) { return this.scaleImage; }
		bool IUIElementImageAndFormattedTextProvider.ShadowImage( ImageAndFormattedTextUIElement element ) { return false; }
		bool IUIElementImageAndFormattedTextProvider.UseTextPlacement( ImageAndFormattedTextUIElement element ) { return true; }
		DefaultableBoolean IUIElementImageAndFormattedTextProvider.WrapText( ImageAndFormattedTextUIElement element ) { return this.wrapText ? DefaultableBoolean.True : DefaultableBoolean.False; }
		Border3DSide IUIElementProvider.GetBorderSides( UIElement element ) { return (Border3DSide)0; }
		UIElementBorderStyle IUIElementProvider.GetBorderStyle( UIElement element ) { return UIElementBorderStyle.None; }
		Cursor IUIElementProvider.GetCursor( UIElement element ) { return null; }

		void IUIElementProvider.InitElementAppearance( UIElement element, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( HAlign.Default != this.textHAlign && 0 != ( requestedProps & AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = this.textHAlign;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}
			if ( VAlign.Default != this.textVAlign && 0 != ( requestedProps & AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = this.textVAlign;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}
			if ( HAlign.Default != this.imageHAlign && 0 != ( requestedProps & AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = this.imageHAlign;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}
			if ( VAlign.Default != this.imageVAlign && 0 != ( requestedProps & AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = this.imageVAlign;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}
		}

		#endregion // IUIElementImageAndFormattedTextProvider
	}

	#endregion // ImageAndFormattedTextUIElementEx
}
