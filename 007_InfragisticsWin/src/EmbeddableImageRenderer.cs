#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// An editor that shows a value as an image and does not edit it. The value may be an
	/// <see cref="Image"/>, the bytes of an image, the path of an image file or an index or key
	/// into the owner's image list; <see cref="DefaultImage"/> is shown when it is none of those.
	/// </summary>
	public class EmbeddableImageRenderer : EmbeddableEditorBase
	{
		#region Private Members

		private object editorValue;
		private Image defaultImage;
		private bool drawBorderShadow;
		private byte borderShadowDepth = 3;
		private Color borderShadowColor = Color.Empty;
		private bool maintainAspectRatio = true;
		private ScaleImage scaleImage = ScaleImage.OnlyWhenNeeded;
		private bool renderGrayScaleDisabledImages = true;

		#endregion Private Members

		#region Constructors

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public EmbeddableImageRenderer() : this( null )
		{
		}

		/// <summary>
		/// Initializes a new instance with a default owner.
		/// </summary>
		public EmbeddableImageRenderer( EmbeddableEditorOwnerBase defaultOwner ) : base( defaultOwner )
		{
			this.EditorSharedObjectName = "EmbeddableImageRenderer";
		}

		#endregion Constructors

		#region Properties

		/// <summary>The image shown when the value gives none.</summary>
		[DefaultValue(null)]
		public Image DefaultImage
		{
			get { return this.defaultImage; }
			set { this.defaultImage = value; }
		}

		/// <summary>Whether a shadow is drawn under the image.</summary>
		[DefaultValue(false)]
		public bool DrawBorderShadow
		{
			get { return this.drawBorderShadow; }
			set { this.drawBorderShadow = value; }
		}

		/// <summary>The width of the shadow, in pixels.</summary>
		[DefaultValue((byte)3)]
		public byte BorderShadowDepth
		{
			get { return this.borderShadowDepth; }
			set { this.borderShadowDepth = value; }
		}

		/// <summary>The color of the shadow, or empty for the default.</summary>
		public Color BorderShadowColor
		{
			get { return this.borderShadowColor; }
			set { this.borderShadowColor = value; }
		}

		/// <summary>Whether a scaled image keeps its proportions.</summary>
		[DefaultValue(true)]
		public bool MaintainAspectRatio
		{
			get { return this.maintainAspectRatio; }
			set { this.maintainAspectRatio = value; }
		}

		/// <summary>When the image is scaled to the element.</summary>
		[DefaultValue(ScaleImage.OnlyWhenNeeded)]
		public ScaleImage ScaleImage
		{
			get { return this.scaleImage; }
			set { this.scaleImage = value; }
		}

		/// <summary>Whether the image is drawn in gray when the element is disabled.</summary>
		[DefaultValue(true)]
		public bool RenderGrayScaleDisabledImages
		{
			get { return this.renderGrayScaleDisabledImages; }
			set { this.renderGrayScaleDisabledImages = value; }
		}

		/// <summary>Returns false: the renderer takes no focus.</summary>
		public override bool CanFocus
		{
			get { return false; }
		}

		/// <summary>Returns false: the renderer takes no focus.</summary>
		public override bool Focused
		{
			get { return false; }
		}

		/// <summary>Returns null: there is no text being edited.</summary>
		public override string CurrentEditText
		{
			get { return null; }
		}

		#endregion Properties

		#region Image resolution

		/// <summary>
		/// Returns the image the value stands for, or null. <paramref name="disposeImage"/> is
		/// true when the image, and the stream it was read from, were made here and belong to
		/// the caller.
		/// </summary>
		public Image GetImage( object value, EmbeddableEditorOwnerBase owner, object ownerContext, out Stream imageStream, out bool disposeImage )
		{
			imageStream = null;
			disposeImage = false;

			if ( value == null || value == DBNull.Value )
				return null;

			Image image = value as Image;

			if ( image != null )
				return image;

			byte[] bytes = value as byte[];

			if ( bytes != null )
			{
				image = ImageFromBytes( bytes, out imageStream );
				disposeImage = image != null;
				return image;
			}

			Icon icon = value as Icon;

			if ( icon != null )
			{
				disposeImage = true;
				return icon.ToBitmap();
			}

			ImageList imageList = owner != null ? owner.GetImageList( ownerContext ) : null;

			if ( imageList != null )
			{
				if ( value is int )
				{
					int index = (int)value;
					return index >= 0 && index < imageList.Images.Count ? imageList.Images[index] : null;
				}

				string key = value as string;

				if ( key != null && imageList.Images.ContainsKey( key ) )
					return imageList.Images[key];
			}

			string path = value as string;

			if ( !string.IsNullOrEmpty( path ) && File.Exists( path ) )
			{
				try
				{
					imageStream = new MemoryStream( File.ReadAllBytes( path ) );
					image = Image.FromStream( imageStream );
					disposeImage = true;
					return image;
				}
				catch ( Exception )
				{
					if ( imageStream != null )
						imageStream.Dispose();
					imageStream = null;
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the image shown when the value gives none.
		/// </summary>
		public Image GetDefaultImageResolved( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return this.defaultImage;
		}

		/// <summary>
		/// Returns the color drawn transparent: the owner's, else none.
		/// </summary>
		public Color GetResolvedTransparentColor( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return owner != null ? owner.GetImageTransparentColor( ownerContext ) : Color.Transparent;
		}

		/// <summary>
		/// Returns the color of the shadow: the setting, else gray.
		/// </summary>
		public Color GetBorderShadowColorResolved( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return this.borderShadowColor.IsEmpty ? SystemColors.ControlDark : this.borderShadowColor;
		}

		/// <summary>
		/// Resolves the appearance of the renderer's element from its owner.
		/// </summary>
		public static void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			if ( owner != null )
				owner.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Default, false, null );

			if ( ( requestedProps & AppearancePropFlags.ImageHAlign ) != 0 )
			{
				appearance.ImageHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.ImageVAlign ) != 0 )
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}
		}

		private static Image ImageFromBytes( byte[] bytes, out Stream stream )
		{
			stream = null;

			// Images stored by databases often carry an OLE object header before the picture;
			// the picture starts at the first image signature.
			int offset = FindImageStart( bytes );

			try
			{
				stream = new MemoryStream( bytes, offset, bytes.Length - offset );
				return Image.FromStream( stream );
			}
			catch ( Exception )
			{
				if ( stream != null )
					stream.Dispose();
				stream = null;
				return null;
			}
		}

		private static int FindImageStart( byte[] bytes )
		{
			byte[][] signatures =
			{
				new byte[] { 0x42, 0x4D },                   // BMP
				new byte[] { 0x89, 0x50, 0x4E, 0x47 },       // PNG
				new byte[] { 0xFF, 0xD8, 0xFF },             // JPEG
				new byte[] { 0x47, 0x49, 0x46, 0x38 },       // GIF
			};

			for ( int i = 0; i < Math.Min( bytes.Length, 512 ); i++ )
			{
				foreach ( byte[] signature in signatures )
				{
					if ( i + signature.Length > bytes.Length )
						continue;

					bool match = true;

					for ( int j = 0; j < signature.Length && match; j++ )
						match = bytes[i + j] == signature[j];

					if ( match )
						return i;
				}
			}

			return 0;
		}

		#endregion Image resolution

		#region EmbeddableEditorBase

		/// <summary>Returns false: the renderer does not edit.</summary>
		public override bool CanEditType( Type type )
		{
			return false;
		}

		/// <summary>Returns true for the types a value can be shown from.</summary>
		public override bool CanRenderType( Type type )
		{
			if ( this.DataFilter != null )
				return true;

			return type == null || type == typeof(object) || typeof(Image).IsAssignableFrom( type )
				|| type == typeof(byte[]) || type == typeof(Icon) || type == typeof(string) || type == typeof(int);
		}

		/// <summary>Returns false: the renderer takes no focus.</summary>
		public override bool Focus()
		{
			return false;
		}

		/// <summary>Returns the element that draws the value.</summary>
		public override EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement )
		{
			EmbeddableImageRendererUIElement element = previousElement as EmbeddableImageRendererUIElement;

			if ( element == null )
				return new EmbeddableImageRendererUIElement( parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );

			if ( element.Parent != parentElement )
				element.InitParent( parentElement );

			element.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
			return element;
		}

		/// <summary>Returns the type of the element that draws the value.</summary>
		public override Type GetEmbeddableElementType()
		{
			return typeof(EmbeddableImageRendererUIElement);
		}

		/// <summary>Returns false: the renderer takes no keys.</summary>
		public override bool IsInputKey( Keys keyData )
		{
			return false;
		}

		/// <summary>Returns the value held.</summary>
		protected override object GetEditorValue()
		{
			return this.editorValue;
		}

		/// <summary>Holds the value without conversion.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SetEditorValueInternal( object newVal )
		{
			this.editorValue = newVal;
		}

		/// <summary>
		/// Returns the size of the value's image, with the shadow, or empty when there is none.
		/// </summary>
		protected override Size GetSize( ref EmbeddableEditorBase.EditorSizeInfo sizeInfo )
		{
			EmbeddableEditorOwnerBase owner = sizeInfo.Owner;
			object ownerContext = sizeInfo.OwnerContext;

			if ( owner == null )
				return Size.Empty;

			Stream stream;
			bool dispose;
			Image image = this.GetImage( owner.GetValue( ownerContext ), owner, ownerContext, out stream, out dispose ) ?? this.defaultImage;

			try
			{
				if ( image == null )
					return Size.Empty;

				Size size = image.Size;

				if ( this.drawBorderShadow )
					size += new Size( this.borderShadowDepth, this.borderShadowDepth );

				return size;
			}
			finally
			{
				if ( dispose && image != null )
					image.Dispose();
				if ( stream != null )
					stream.Dispose();
			}
		}

		/// <summary>Returns a renderer with the same settings.</summary>
		public override EmbeddableEditorBase Clone( EmbeddableEditorOwnerBase defaultOwner )
		{
			EmbeddableImageRenderer clone = new EmbeddableImageRenderer( defaultOwner );
			clone.InitializeFrom( this );
			return clone;
		}

		/// <summary>Takes the settings of the source.</summary>
		protected override void InitializeFrom( EmbeddableEditorBase source )
		{
			base.InitializeFrom( source );

			EmbeddableImageRenderer renderer = source as EmbeddableImageRenderer;

			if ( renderer == null )
				return;

			this.defaultImage = renderer.defaultImage;
			this.drawBorderShadow = renderer.drawBorderShadow;
			this.borderShadowDepth = renderer.borderShadowDepth;
			this.borderShadowColor = renderer.borderShadowColor;
			this.maintainAspectRatio = renderer.maintainAspectRatio;
			this.scaleImage = renderer.scaleImage;
			this.renderGrayScaleDisabledImages = renderer.renderGrayScaleDisabledImages;
		}

		#endregion EmbeddableEditorBase
	}
}
