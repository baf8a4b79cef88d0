using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Security.Permissions;

using System.Runtime.Serialization;
using Infragistics.Shared.Serialization;
using Infragistics.Shared;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.ComponentModel.Design.Serialization;


namespace Infragistics.Win
{
	/// <summary>
	/// Arguments for the UIElementButton.DrawGlyph event.
	/// </summary>
	public struct GlyphDrawingInfo
	{
		/// <summary>
		/// Initializes a new <see cref="GlyphDrawingInfo"/> struct.
		/// </summary>
		public GlyphDrawingInfo(Graphics graphics, Rectangle destRect, UIElementButtonState uiElementButtonState, short alphaLevel, AlphaBlendMode alphaBlendMode, ColorRenderMode colorRenderMode, Rectangle invalidRect, bool flatMode)
		{
			// All values are fixed when the struct is constructed; the struct has no setters.
			this.graphics = graphics;
			this.destRect = destRect;
			this.uiElementButtonState = uiElementButtonState;
			this.alphaLevel = alphaLevel;
			this.alphaBlendMode = alphaBlendMode;
			this.colorRenderMode = colorRenderMode;
			this.invalidRect = invalidRect;
			this.flatMode = flatMode;
		}

		private Graphics graphics;
		private Rectangle destRect;
		private UIElementButtonState uiElementButtonState;
		private short alphaLevel;
		private AlphaBlendMode alphaBlendMode;
		private ColorRenderMode colorRenderMode;
		private Rectangle invalidRect;
		private bool flatMode;

		/// <summary>
		/// The <see cref="System.Drawing.Graphics"/> where the drawing takes place.
		/// </summary>
		public Graphics Graphics { get { return this.graphics; } }
		/// <summary>
		/// The area for which the glyph will be drawn on the <see cref="Graphics"/> surface.
		/// </summary>
		public Rectangle DestRect { get { return this.destRect; } }
		/// <summary>
		/// An enumerated constant that specifies the button state.
		/// </summary>
		public UIElementButtonState UIElementButtonState { get { return this.uiElementButtonState; } }
		/// <summary>
		/// An enumerated constant that specifies the state of the glyph image.
		/// </summary>
		public System.Windows.Forms.ButtonState ButtonState { get { return XPThemes.ButtonStateFromElementButtonState(this.UIElementButtonState, this.FlatMode); } }
		/// <summary>
		/// Alpha value in use. Ranges from 255 (solid) to 0 (transparent).
		/// </summary>
		public short AlphaLevel { get { return this.alphaLevel; } }
		/// <summary>
		/// Specifies how the transparency effects should be optimized.
		/// </summary>
		public AlphaBlendMode AlphaBlendMode { get { return this.alphaBlendMode; } }
		/// <summary>
		/// Indicates whether the colors in the specified <see cref="System.Drawing.Image"/> should be passed through without any translation.
		/// </summary>
		public ColorRenderMode ColorRenderMode { get { return this.colorRenderMode; } }
		/// <summary>
		/// The rectangle, relative to the destination <see cref="Graphics"/> context, that defines the region to be invalidated.
		/// </summary>
		public Rectangle InvalidRect { get { return this.invalidRect; } }
		/// <summary>
		/// Specifies drawing via SolidFill and ControlPaint.DrawFrameControl methods with flat style instead of using DrawControlPaintGlyph method.
		/// </summary>
		public bool FlatMode { get { return this.flatMode; } }
	}


	#region GlyphInfoBase
    /// <summary>
    /// The base class for glyphs shown on UIElementButtons.
    /// </summary>
	[TypeConverter(typeof(GlyphInfoBase.GlyphInfoTypeConverter))]
	[Serializable]
	[SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Required by implementation.")]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "object model will remain the same")]
	[SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = "NamespaceForTypeConverter is the accepted name for this construct.")]
	public abstract class GlyphInfoBase : IDisposable
	{
		#region Constants

		/// <summary>
		/// The standard glyph size of the glyphs.
		/// </summary>
		public static readonly Size DefaultGlyphSize = new Size( 13, 13 );

		#endregion // Constants

		#region Member Vars

		private Size glyphSize;
		private GlyphType glyphType;

		private string description;

		#endregion // Member Vars

		#region Constructor

        /// <summary>
        /// Initializes a new <see cref="GlyphInfoBase"/>.
        /// </summary>
        /// <param name="glyphType">The type of the glyph.</param>
        /// <param name="glyphSize">The size of the glyph image.</param>
        /// <param name="description">The description text.</param>
		public GlyphInfoBase(GlyphType glyphType, Size glyphSize, string description)
		{
			this.glyphType = glyphType;
			this.glyphSize = glyphSize;
			this.description = description;
		}

		#endregion // Constructor

		#region Protected Constructor

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressMessage("Microsoft.Usage", "CA2237:MarkISerializableTypesWithSerializable", Justification = "This type is [Serializable]")]
		protected GlyphInfoBase(SerializationInfo info, StreamingContext context)
		{
			// Entries are matched by name, so the order in which they were written does not
			// matter. A missing entry leaves the field at its default, for example a null
			// description. CombinedGlyphImage is skipped here because building it needs GlyphType
			// and GlyphSize, which the derived constructor can rely on only after this loop has
			// finished.
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "GlyphType":
						// Falls back to the check box type, matching the default used by RowCount.
						this.glyphType = (GlyphType)Utils.DeserializeProperty(entry, typeof(GlyphType), GlyphType.CheckBox);
						break;
					case "GlyphSize":
						this.glyphSize = (Size)Utils.DeserializeProperty(entry, typeof(Size), GlyphInfoBase.DefaultGlyphSize);
						break;
					case "Description":
						this.description = (string)Utils.DeserializeProperty(entry, typeof(string), string.Empty);
						break;

					case "CombinedGlyphImage":
						// This will be left for the derived class to handle.
						break;
				}
			}
		}

		#endregion // Protected Constructor

        #region Properties

        /// <summary>
        /// Returns a user-friendly description of the glyph.
        /// </summary>
		public string Description
		{
			// May be null when created through the public constructor with a null description.
			get { return this.description; }
		}

		/// <summary>
		/// Gets the glyph size.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The GlyphSize property returns the width and height, in pixels, of the
		/// glyph as it appears on the screen.  This size is used as the minimum
		/// size for the UIElementButton that contains the glyph.
		/// </p>
		/// </remarks>
		public virtual Size GlyphSize
		{
			get { return this.glyphSize; }
		}

		/// <summary>
		/// Gets the glyph type.
		/// </summary>
		public GlyphType GlyphType
		{
			get { return this.glyphType; }
		}

		#endregion // Properties

        #region Methods

        /// <summary>
        /// Draws the glyph on a Graphics surface at the specified location.
        /// </summary>
        /// <param name="g">The Graphics surface to draw the glyph on.</param>
        /// <param name="destRect">The area for which the glyph will be drawn on the GraphicsContext.</param>
        /// <param name="buttonState">The current <see cref="UIElementButtonState"/>.</param>
        public void DrawGlyph(Graphics g, Rectangle destRect, UIElementButtonState buttonState)
		{
			// Alpha 255 means fully opaque. The destination rectangle also serves as the invalid
			// rectangle, so the whole glyph area is repainted.
			this.DrawGlyph(g, destRect, buttonState, 255, ColorRenderMode.Color, destRect);
		}

        /// <summary>
        /// Draws the glyph on a Graphics surface at the specified location.
        /// </summary>
        /// <param name="g">The Graphics surface to draw the glyph on.</param>
        /// <param name="destRect">The area for which the glyph will be drawn on the GraphicsContext.</param>
        /// <param name="buttonState">The current <see cref="UIElementButtonState"/>.</param>
        /// <param name="alphaLevel">Alpha value in use. Ranges from 255 (solid) to 0 (transparent).</param>
        /// <param name="colorRenderMode">Indicates whether the colors in the specified <see cref="Image"/> should be passed through without any translation.</param>
        /// <param name="invalidRect">The rectangle, relative to the destination GraphicsContext, that defines the region to be invalidated.</param>
        public void DrawGlyph(Graphics g, Rectangle destRect, UIElementButtonState buttonState, short alphaLevel, ColorRenderMode colorRenderMode, Rectangle invalidRect)
		{
			// Callers using this overload always get the flat style and the optimized blend mode.
			// Use the GlyphDrawingInfo overload to choose otherwise.
			GlyphDrawingInfo glyphDrawingInfo = new GlyphDrawingInfo(g, destRect, buttonState, alphaLevel, AlphaBlendMode.Optimized, colorRenderMode, invalidRect, true);

			this.DrawGlyph(glyphDrawingInfo);
		}

        /// <summary>
        /// General method for drawing the glyph. Derived types will use this method.
        /// </summary>
        public abstract void DrawGlyph(GlyphDrawingInfo glyphDrawingInfo);

		#endregion // Methods

		#region Base Overrides

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
		public override string ToString()
		{
			// Falls back to the type name when no description was given or deserialized.
			if (this.description != null)
				return this.description;
			return base.ToString ();
		}

		#endregion // Base Overrides

		#region IDisposable Members

        /// <summary>
        /// Dispose the object.
        /// </summary>
		public virtual void Dispose()
		{
		}

		/// <summary>
		/// The explicit interface member forwards to the virtual Dispose, so derived overrides also
		/// run through a using block.
		/// </summary>
		void IDisposable.Dispose()
		{
			this.Dispose();
		}

		#endregion

		#region GlyphInfoTypeConverter
        /// <summary>
        /// Converter from one type to another.
        /// </summary>
        public sealed class GlyphInfoTypeConverter : TypeConverter
        {
			/// <summary>
			/// Returns a value indicating whether this converter can convert an object to the specified type.
			/// </summary>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Returns a value indicating whether this converter can convert an object in the 
			/// given source type to a string using the specified context.
			/// </summary>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				// This must be checked before the comparison below, as the TypeConverter contract
				// requires.
				if (destinationType == null)
					throw new ArgumentNullException("destinationType");

				if (destinationType == typeof(InstanceDescriptor) &&
					value is GlyphInfoBase )
				{
					MemberInfo[] members = null;

					// Compared by reference against the shared static glyphs, so designer code
					// refers to the existing static member instead of building a copy. An equal
					// but separate instance falls through to the constructor-based paths below.
					if (value == UIElementDrawParams.StandardCheckBoxGlyphInfo)
						members = typeof(UIElementDrawParams).GetMember("StandardCheckBoxGlyphInfo");
					else if (value == UIElementDrawParams.StandardRadioButtonGlyphInfo)
						members = typeof(UIElementDrawParams).GetMember("StandardRadioButtonGlyphInfo");
					else if (value == UIElementDrawParams.Office2007CheckBoxGlyphInfo)
						members = typeof(UIElementDrawParams).GetMember("Office2007CheckBoxGlyphInfo");
					else if (value == UIElementDrawParams.Office2007RadioButtonGlyphInfo)
						members = typeof(UIElementDrawParams).GetMember("Office2007RadioButtonGlyphInfo");
					else if (value == UIElementDrawParams.ScenicRibbonCheckBoxGlyphInfo)
						members = typeof(UIElementDrawParams).GetMember("ScenicRibbonCheckBoxGlyphInfo");
					else if (value == UIElementDrawParams.ScenicRibbonRadioButtonGlyphInfo)
						members = typeof(UIElementDrawParams).GetMember("ScenicRibbonRadioButtonGlyphInfo");
                    else if (value == UIElementDrawParams.Office2010CheckBoxGlyphInfo)
                        members = typeof(UIElementDrawParams).GetMember("Office2010CheckBoxGlyphInfo");
                    else if (value == UIElementDrawParams.Office2010RadioButtonGlyphInfo)
                        members = typeof(UIElementDrawParams).GetMember("Office2010RadioButtonGlyphInfo");
                    else if (value == UIElementDrawParams.Office2013CheckBoxGlyphInfo)
                        members = typeof(UIElementDrawParams).GetMember("Office2013CheckBoxGlyphInfo");
                    else if (value == UIElementDrawParams.Office2013RadioButtonGlyphInfo)
                        members = typeof(UIElementDrawParams).GetMember("Office2013RadioButtonGlyphInfo");
					
					// GetMember returns an empty array if the member name is not found. In that
					// case the code falls through to the constructor-based descriptors below.
					if ( members != null && members.Length > 0 )
					{
						MemberInfo memberInfo = members[0];
						return new InstanceDescriptor(memberInfo, null, true);
					}


					ImageGlyphInfo glyphInfo = value as ImageGlyphInfo;

					if (glyphInfo != null)
					{
						
						// Check box and radio button glyphs are written using the (Bitmap, string)
						// constructor. Their glyph size is recomputed from the image when loaded,
						// so the size itself is not emitted.
						if (glyphInfo is CheckBoxImageGlyphInfo || glyphInfo is RadioButtonImageGlyphInfo)
						{
							ConstructorInfo ci = glyphInfo.GetType().GetConstructor(new Type[] { typeof(System.Drawing.Bitmap), typeof(string) });

							return new InstanceDescriptor(ci, new Object[] { glyphInfo.CombinedGlyphImage, glyphInfo.Description }, true);
						}
						else
						{
							// For generic ImageGlyphInfo objects, attempt to construct a new instance
							// from the GlyphType, GlyphSize, CombinedGlyphImage and Description
							ConstructorInfo ci = typeof(ImageGlyphInfo).GetConstructor(new Type[] {
								typeof(GlyphType),
								typeof(Size),
								typeof(System.Drawing.Bitmap),
								typeof(string) });

							// If the lookup finds no matching constructor, conversion falls back
							// to the base converter rather than emitting an incomplete descriptor.
							if (ci != null)
								return new InstanceDescriptor(ci, new Object[] { glyphInfo.GlyphType, glyphInfo.GlyphSize, glyphInfo.CombinedGlyphImage, glyphInfo.Description }, true);
						}
					}
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
        }
		#endregion GlyphInfoTypeConverter
    }
	#endregion GlyphInfoBase

	#region StandardGlyphInfo
    /// <summary>
    /// This is the standard glyph for drawing check boxes and radio buttons.
    /// </summary>
	public class StandardGlyphInfo : GlyphInfoBase
	{
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		internal StandardGlyphInfo(GlyphType glyphType) : base ( glyphType, DefaultGlyphSize, SR.GetString( "StandardGlyphInfo_Default_Description" ) )
		{

		}

		#endregion
		#region Methods

		/// <summary>
		/// Draws the glyph using this <see cref="GlyphDrawingInfo"/>.
		/// </summary>
		public override void DrawGlyph(GlyphDrawingInfo glyphDrawingInfo)
		{
			UIElementDrawParams.ControlPaintGlyph glyph;

			// A check box picks the plain or the mixed system glyph according to a bit of the
			// button state. A radio button always uses the radio glyph.
			switch (this.GlyphType)
			{
				case Win.GlyphType.CheckBox:
					glyph = 0 != (16 & (int)glyphDrawingInfo.UIElementButtonState) ?
						UIElementDrawParams.ControlPaintGlyph.CheckBox :
						UIElementDrawParams.ControlPaintGlyph.MixedCheckBox;
					break;
				case Win.GlyphType.RadioButton:
					glyph = UIElementDrawParams.ControlPaintGlyph.RadioButton;
					break;
				// Any other glyph type falls back to the mixed check box glyph, so something is
				// still drawn.
				default: // should not occur.
					glyph = UIElementDrawParams.ControlPaintGlyph.MixedCheckBox;
					break;
			}

			UIElementDrawParams.DrawControlPaintGlyph(
				glyphDrawingInfo.Graphics,
				glyph,
				glyphDrawingInfo.DestRect,
				glyphDrawingInfo.ButtonState,
				glyphDrawingInfo.AlphaLevel,
				glyphDrawingInfo.AlphaBlendMode,
				glyphDrawingInfo.InvalidRect,
				glyphDrawingInfo.ColorRenderMode,
				glyphDrawingInfo.FlatMode );
		}

		#endregion
	}
	#endregion StandardGlyphInfo

	#region ImageGlyphInfoBase

    /// <summary>
    /// This is the basic <see cref="GlyphInfoBase"/> that gets drawn from an image.
    /// </summary>
	[Serializable]
	public class ImageGlyphInfo : GlyphInfoBase, ISerializable
	{
		#region Constants

        /// <summary>
        /// The five visual-state columns are disabled, normal, mouse over, pressed, and pressed and
        /// over. GetStorageRect, CombineGlyphImages and the size checks all assume this count.
        /// </summary>
        private static readonly int visualStateCount = 5;

		#endregion // Constants

		#region Member Vars

		private Image combinedGlyphImage;
		private Rectangle glyphRect = Rectangle.Empty;

		#endregion // Member Vars

		#region Constructors

		/// <summary>
		/// Constructs a new instance of <see cref="ImageGlyphInfo"/>.
		/// </summary>
		/// <param name="combinedGlyphImage">A <see cref="Bitmap"/> that contains all of the state images for glyph. This
		/// parameter cannot be null.</param>
		public ImageGlyphInfo(GlyphType glyphType, Size glyphSize, Bitmap combinedGlyphImage) :
			this(glyphType, glyphSize, combinedGlyphImage, SR.GetString("ImageGlyphInfo_Default_Description"))
		{
		}

		/// <summary>
		/// Constructs a new instance of <see cref="ImageGlyphInfo"/> from a <see cref="Bitmap"/>.
		/// </summary>
		/// <param name="glyphType">This should be a member of <see cref="GlyphType" />.</param>
		/// <param name="glyphSize">The default size of each glyph.</param>
		/// <param name="combinedGlyphImage">A <see cref="Bitmap"/> that contains all of the state images for glyph. This
		/// parameter cannot be null.</param>
		/// <param name="description">The description of the glyph.</param>
		public ImageGlyphInfo(GlyphType glyphType, Size glyphSize, Bitmap combinedGlyphImage, String description)
			: base(glyphType, glyphSize, description)
		{
			this.InitializeFrom(combinedGlyphImage);
		}


		#endregion // Constructors

		#region Protected Constructor

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressMessage("Microsoft.Usage", "CA2237:MarkISerializableTypesWithSerializable", Justification = "This type is [Serializable]")]
		protected ImageGlyphInfo(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// This runs after the base constructor, so GlyphType and GlyphSize are already
			// restored when InitializeFrom validates the image size against them.
			foreach (SerializationEntry entry in info)
			{
				string name = entry.Name;
				// serialized representation of the image
				switch (name)
				{
					case "CombinedGlyphImage":
						Image img = (Image)Utils.DeserializeObjectProperty(entry);
						this.InitializeFrom(img);
						break;
					//The following values are intentionally ignored.
					//The entries will be expanded in the order it is serialized. The deserialize constructor
					//in the base class contains the step to set these values and expand
					//the entries. .NET won't stop twice to let us expand it twice.
					case "GlyphType":
					case "GlyphSize":
					case "Description":
						break;
				}
			}
		}

		#endregion // Protected Constructor

		#region Properties

		/// <summary>
		/// Computed from GlyphSize on first use and then cached. This is the source rectangle of a
		/// single-glyph bitmap, always anchored at (0, 0).
		/// </summary>
		private Rectangle GlyphRect
		{
			get
			{
				if (this.glyphRect.IsEmpty)
					this.glyphRect = new Rectangle(0, 0, this.GlyphSize.Width, this.GlyphSize.Height);
				return this.glyphRect;
			}
		}

		/// <summary>
		/// Gets the row count in CombinedGlyphImage.
		/// </summary>
		internal int RowCount
		{
			// Must agree with the row counts hard-coded in
			// CalculateGlyphSizeFromCombinedGlyphImage and CombineGlyphImages, because images
			// validated there are later indexed with this value.
			get
			{
				// based on GlyphType, the ImageGlyphInfo will have a known number of rows.
				switch (this.GlyphType)
				{
					case GlyphType.CheckBox:
						return 3;
					case GlyphType.RadioButton:
						return 2;
					default:
						Debug.Assert(false, "The cases in ImageGlyphInfo need to be updated.");
						return 3;
				}
			}
		}

		/// <summary>
		/// Gets the CombinedGlyphImage
		/// </summary>
		internal Image CombinedGlyphImage
		{
			// Created lazily at the size InitializeFrom expects, so it happens only when no image
			// was supplied or deserialized. The instance owns this bitmap and disposes it in
			// Dispose.
			get
			{
				if (this.combinedGlyphImage == null)
				{
					// Example: a 13x13 radio button gives a 65x26 blank bitmap.
					combinedGlyphImage = new Bitmap(this.GlyphSize.Width * visualStateCount, this.GlyphSize.Height * this.RowCount);


					// 02/03/06 - Clear the image. if the glyphsize is too small, you can get 
					// a black background if left to its own devices.
					// 
					// set the backing store to be transparent.
					using (Graphics graphics = Graphics.FromImage(combinedGlyphImage))
					{
						// 02/03/06 - We need to set the entire image to transparent
						// first. Otherwise it's left undefined and can result in odd behavior
						// when drawing if the image contains non transparent pixels.
						graphics.Clear(Color.Transparent);
					}

				}
				return this.combinedGlyphImage;
			}
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Accepts null and stores it as is; the CombinedGlyphImage getter then builds a blank
		/// transparent image on demand. A non-null image must be exactly 5 glyph widths by RowCount
		/// glyph heights, or an ArgumentException is thrown and the field is left unchanged. For a
		/// 13x13 check box that is 65x39; for a radio button it is 65x26.
		/// </summary>
		internal void InitializeFrom(Image combinedGlyphImage)
		{
			// GlyphSize and GlyphType must already be set by the base constructor, because
			// RowCount depends on GlyphType.
			System.Drawing.Size imageSize = new Size(this.GlyphSize.Width * visualStateCount, this.GlyphSize.Height * this.RowCount);

			if (combinedGlyphImage != null)
			{
				if (combinedGlyphImage.Size.Width != imageSize.Width ||
					combinedGlyphImage.Size.Height != imageSize.Height)
				{
					string message = "The specified image is the wrong size. The correct image size is {0}. The actual image size is {1}.";

					message = string.Format(message, imageSize.ToString(), combinedGlyphImage.Size.ToString());
					throw new ArgumentException(message, "combinedGlyphImage");
				}
			}

			this.combinedGlyphImage = combinedGlyphImage;
		}

		/// <summary>
		/// Returns a <see cref="Bitmap"/> of the specified button state.
		/// </summary>
		/// <param name="buttonState">The <see cref="UIElementButtonState"/> to get a <see cref="Bitmap"/> for.</param>
		/// <returns>Returns a <see cref="Bitmap"/> of the specified button state.</returns>
		public Bitmap GetGlyphImage(UIElementButtonState buttonState)
		{
			Rectangle srcRect = this.GetStorageRect(buttonState);
			// Returns a new bitmap that the caller owns and must dispose. Each call allocates a
			// fresh one.
			Bitmap b = new Bitmap(this.GlyphSize.Width, this.GlyphSize.Height);
			Graphics bitmapGraphics = Graphics.FromImage(b);
			try
			{
				// The new bitmap is cleared first so that transparent parts of the cell stay
				// transparent in the copy.
				bitmapGraphics.Clear(Color.Transparent);
				bitmapGraphics.DrawImage(this.CombinedGlyphImage, this.GlyphRect, srcRect, GraphicsUnit.Pixel);
			}
			finally
			{
				bitmapGraphics.Dispose();
			}
			return b;
		}

		/// <summary>
		/// Saves the <see cref="CombinedGlyphImage"/> to the specified file.
		/// </summary>
		/// <param name="fileName">The file name to save the image to. This parameter cannot be null.</param>
		public void SaveCombinedImage(string fileName)
		{
			// Always writes BMP format, whatever extension the file name has. Reading the property
			// creates a blank image if none was set.
			this.CombinedGlyphImage.Save(fileName, ImageFormat.Bmp);
		}

		/// <summary>
		/// Derives the single-glyph size from a combined image by dividing by 5 columns and by the
		/// row count for the glyph type. For example, a 65x39 check box image gives 13x13, and a
		/// 65x26 radio button image also gives 13x13. Both dimensions must divide evenly, or an
		/// ArgumentException is thrown. This runs before the base constructor, so it cannot use
		/// instance members.
		/// </summary>
		internal static Size CalculateGlyphSizeFromCombinedGlyphImage(GlyphType glyphType, Bitmap combinedGlyphImage)
		{
			int rowCount;
			int colCount = visualStateCount;

			switch (glyphType)
			{
				case GlyphType.CheckBox:
					rowCount = 3;
					break;
				case GlyphType.RadioButton:
					rowCount = 2;
					break;
				default:
					Debug.Assert(false, "GlyphType UI implementations not handled.");
					rowCount = 3;
					break;
			}

			Size combinedGlyphSize = combinedGlyphImage.Size;

			string message;

			// A width that is not a multiple of 5 would leave a partial column, for example 66 % 5
			// = 1, so it is rejected.
			int remainderOfValidWidth = combinedGlyphSize.Width % colCount;
			if (remainderOfValidWidth != 0)
			{
				message = string.Format("The specified image is not a valid width. The width must be evenly divisible by the number of visual states for the glyph: ({0})", colCount.ToString());
				throw new ArgumentException(message, "combinedGlyphImage");
			}

			// The same rule applies to the height, measured against 3 rows for a check box or 2
			// for a radio button.
			int remainderOfValidHeight = combinedGlyphSize.Height % rowCount;
			if (remainderOfValidHeight != 0)
			{
				message = string.Format("The specified image is not a valid height. The width must be evenly divisible by the number of value states for the glyph: ({0})", rowCount.ToString());
				throw new ArgumentException(message, "combinedGlyphImage");
			}

			int width = combinedGlyphSize.Width / colCount;
			int height = combinedGlyphSize.Height / rowCount;

			return new Size(width, height);
		}

		/// <summary>
		/// Builds one bitmap from a [row, col] array of single-state images. The array must be
		/// exactly RowCount by 5, and every non-null image must match glyphSize. The caller owns
		/// the returned bitmap.
		/// </summary>
		internal static Bitmap CombineGlyphImages(Size glyphSize, GlyphType glyphType, Image[,] images)
		{
			int rowCount;
			int colCount = visualStateCount;


			switch (glyphType)
			{
				case GlyphType.CheckBox:
					rowCount = 3;
					break;
				case GlyphType.RadioButton:
					rowCount = 2;
					break;
				default:
					Debug.Assert(false, "GlyphType UI implementations not handled.");
					rowCount = 3;
					break;
			}

			int imageRows = images.GetLength(0);
			int imageCols = images.GetLength(1);

			if (imageRows != rowCount)
				throw new ArgumentException(string.Format("The images array contains an incorrect number of rows. {2}Actual rows: '{0}'{2}Expected rows: '{1}'", imageRows, rowCount, Environment.NewLine + "\t"));
			if (imageCols != colCount)
				throw new ArgumentException(string.Format("The images array contains an incorrect number of columns. {2}Actual columns: '{0}'{2}Expected columns: '{1}'", imageCols, colCount, Environment.NewLine + "\t"));

			// Example: a 13x13 glyph in a 3x5 array gives a 65x39 bitmap.
			Bitmap combinedGlyphImage = new Bitmap(glyphSize.Width * imageCols, glyphSize.Height * imageRows);
			Rectangle sourceRect = new Rectangle(Point.Empty, glyphSize);

			try
			{
				// set the backing store to be transparent.
				using (Graphics graphics = Graphics.FromImage(combinedGlyphImage))
				{
					// 02/03/06 - We need to set the entire image to transparent
					// first. Otherwise it's left undefined and can result in odd behavior
					// when drawing if the image contains non transparent pixels.
					graphics.Clear(Color.Transparent);

					// The clear above must happen before any cell is drawn. Otherwise cells left
					// null would keep undefined pixels instead of staying transparent.
					for (int row = 0; row < rowCount; row++)
					{
						for (int col = 0; col < colCount; col++)
						{
							Image image = images[row, col];
							// A null entry is allowed. Its cell simply stays transparent, so that
							// state draws nothing.
							if (image != null)
							{
								if (image.Width != glyphSize.Width ||
									image.Height != glyphSize.Height)
								{
									throw new ArgumentException("All images in the images array must be the same size as specified by glyphSize.");
								}

								Rectangle destination = GetStorageRect(row, col, glyphSize);
								graphics.DrawImage(image, destination, sourceRect, GraphicsUnit.Pixel);
							}
						}
					}
				}
			}
			catch
			{
				// On any failure, including a size mismatch part way through, the partly built
				// bitmap is disposed before rethrowing, so it is never leaked.
				if (combinedGlyphImage != null)
					combinedGlyphImage.Dispose();

				throw;
			}

			return combinedGlyphImage;
		}

		/// <summary>
		/// Maps a button state to one cell of the combined image. Columns are checked in priority
		/// order: Inactive first, then MouseDownAndOver, then MouseDown, then MouseOver, and
		/// otherwise normal. So a disabled glyph always uses column 0, whatever mouse flags are
		/// also set. MouseDownAndOver must be tested before MouseDown and MouseOver, because the
		/// two single-flag tests would also match the combined state.
		/// </summary>
		private Rectangle GetStorageRect(UIElementButtonState buttonState)
		{
			int col = -1;
			int row = -1;

			// The visual states supported are: disabled, normal, mouse over, pressed, and pressed+mouse over
			if ((buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive)
				col = 0;
			else if ((buttonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
				col = 4;
			else if ((buttonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown)
				col = 3;
			else if ((buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
				col = 2;
			else
				col = 1;

			// Indeterminate takes precedence over StateButtonDown, so a state carrying both flags
			// uses the indeterminate row (2). With neither flag, the unchecked row (0) is used.
			if ((buttonState & UIElementButtonState.Indeterminate) == UIElementButtonState.Indeterminate)
				row = 2;
			else if ((buttonState & UIElementButtonState.StateButtonDown) == UIElementButtonState.StateButtonDown)
				row = 1;
			else
				row = 0;

			// This happens when the glyph type is Radio btn or check box but the Indeterminiate or 
			// StateButtonDown from the above conditions are true. This will make row a 2 for unchecked
			// indeterminate glyph (most common) which will throw an index out of bounds exception.
			//
			if (row >= this.RowCount)
				row = 0;

			// Example with the 13x13 default size: MouseOver | StateButtonDown gives col 2, row 1,
			// so the source cell is (26, 13, 13, 13).
			Rectangle storageRect = GetStorageRect(row, col, this.GlyphSize);

			return storageRect;
		}

		/// <summary>
		/// Cells are laid out left to right by visual state and top to bottom by check state, each
		/// exactly glyphSize. For example, row 2, col 4 at 13x13 gives (52, 26, 13, 13).
		/// </summary>
		private static Rectangle GetStorageRect(int row, int col, Size glyphSize)
		{
			Rectangle r = new Rectangle(glyphSize.Width * col, glyphSize.Height * row, glyphSize.Width, glyphSize.Height);
			return r;
		}

		/// <summary>
		/// Fills only the cell for this state. The other cells of the combined image are untouched.
		/// </summary>
		private void EraseGlyph(UIElementButtonState buttonState)
		{
			Rectangle storageRect = this.GetStorageRect(buttonState);

			Graphics graphics = Graphics.FromImage(this.CombinedGlyphImage);
			try
			{
				graphics.FillRectangle(SystemBrushes.Window, storageRect);
			}
			finally
			{
				graphics.Dispose();
			}
		}

		/// <summary>
		/// The size check comes before EraseGlyph, so a wrongly sized glyph throws without changing
		/// the combined image.
		/// </summary>
		private void SetGlyphImage(UIElementButtonState buttonState, Bitmap glyph)
		{
			if (glyph != null &&
				(glyph.Size.Width != this.GlyphSize.Width ||
				glyph.Size.Height != this.GlyphSize.Height))
			{
				string message = "The specified image is the wrong size. The correct image size is {0}. The actual image size is {1}.";

				message = string.Format(message, this.GlyphSize.ToString(), glyph.Size.ToString());
				throw new ArgumentException(message, "glyph");
			}


			// Always erase the glyph, in the event that the caller passed in null.
			this.EraseGlyph(buttonState);

			// EraseGlyph has already filled the cell with the window background color, so passing
			// null leaves that fill rather than transparency.
			Rectangle storageRect = this.GetStorageRect(buttonState);

			if (glyph == null)
				return;

			Graphics graphics = Graphics.FromImage(this.CombinedGlyphImage);
			try
			{
				//									dest,			source,		 srcUnit
				graphics.DrawImage(glyph, storageRect, this.GlyphRect, GraphicsUnit.Pixel);
			}
			finally
			{
				graphics.Dispose();
			}
		}

		#endregion Methods

        #region Base Overrides

        /// <summary>
        /// Dispose the object.
        /// </summary>
		public override void Dispose()
		{
			// Disposes the combined image that this instance owns, including one passed in through
			// a constructor. Callers must not keep using a bitmap they handed over.
			base.Dispose();

			if (this.combinedGlyphImage != null)
			{
				this.combinedGlyphImage.Dispose();
			}
		}

		/// <summary>
		/// Draws the glyph using this <see cref="GlyphDrawingInfo"/>.
		/// </summary>
		public override void DrawGlyph(GlyphDrawingInfo glyphDrawingInfo)
		{
			// Only the cell for the current state is copied from the combined image. DestRect may
			// differ in size from GlyphSize, and the cell is drawn into DestRect.
			Rectangle sourceRect = this.GetStorageRect(glyphDrawingInfo.UIElementButtonState);

			DrawUtility.DrawImage(
				glyphDrawingInfo.Graphics,
				this.CombinedGlyphImage,
				glyphDrawingInfo.AlphaLevel,
				glyphDrawingInfo.DestRect,
				sourceRect,
				glyphDrawingInfo.InvalidRect,
				null,
				false,
				glyphDrawingInfo.ColorRenderMode);
		}

		/// <summary>
		/// one method that should be defined for serializers
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// These key names must stay identical to the case labels in the deserialization
			// constructors, or the values are silently dropped on load. Reading CombinedGlyphImage
			// here forces the lazy blank image to be created if none exists.
			Utils.SerializeProperty(info, "GlyphType", this.GlyphType);
			Utils.SerializeProperty(info, "GlyphSize", this.GlyphSize);
			Utils.SerializeObjectProperty(info, "CombinedGlyphImage", this.CombinedGlyphImage);
			Utils.SerializeProperty(info, "Description", Description);
		}

		#endregion
	}
	#endregion // ImageGlyphInfo

	#region CheckBoxImageGlyphInfo
	/// <summary>
	/// Represents a set of images that can be used for drawing a <see cref="CheckBoxUIElement"/>.
	/// </summary>
	[Serializable]
	public class CheckBoxImageGlyphInfo : ImageGlyphInfo
	{
		#region Constructors

		/// <summary>
		/// Contructs a new <see cref="CheckBoxImageGlyphInfo"/> from fifteen images.
		/// </summary>
		/// <param name="glyphSize">The default size of each glyph.</param>
		/// <param name="disabledUnchecked">The image to use when the <see cref="CheckBoxUIElement"/> is disabled and in the unchecked state. This parameter can be null.</param>
		/// <param name="disabledChecked">The image to use when the <see cref="CheckBoxUIElement"/> is disabled and in the checked state. This parameter can be null.</param>
		/// <param name="disabledIndeterminate">The image to use when the <see cref="CheckBoxUIElement"/> is disabled and in the indeterminate state. This parameter can be null.</param>
		/// <param name="normalUnchecked">The image to use when the <see cref="CheckBoxUIElement"/> is in it's normal state and is unchecked. This parameter can be null.</param>
		/// <param name="normalChecked">The image to use when the <see cref="CheckBoxUIElement"/> is in it's normal state and is checked. This parameter can be null.</param>
		/// <param name="normalIndeterminate">The image to use when the <see cref="CheckBoxUIElement"/> is in it's normal state and is in the indeterminate state. This parameter can be null.</param>
		/// <param name="mouseOverUnchecked">The image to use when the <see cref="CheckBoxUIElement"/> is in the mouse over state and is unchecked. This parameter can be null.</param>
		/// <param name="mouseOverChecked">The image to use when the <see cref="CheckBoxUIElement"/> is in the mouse over state and is checked. This parameter can be null.</param>
		/// <param name="mouseOverIndeterminate">The image to use when the <see cref="CheckBoxUIElement"/> is in the mouse over state and is indeterminate. This parameter can be null.</param>
		/// <param name="mouseDownUnchecked">The image to use when the <see cref="CheckBoxUIElement"/> is pressed and is unchecked. This parameter can be null.</param>
		/// <param name="mouseDownChecked">The image to use when the <see cref="CheckBoxUIElement"/> is pressed and is checked. This parameter can be null.</param>
		/// <param name="mouseDownIndeterminate">The image to use when the <see cref="CheckBoxUIElement"/> is pressed and is indeterminate. This parameter can be null.</param>
		/// <param name="mouseDownAndOverUnchecked">The image to use when the <see cref="CheckBoxUIElement"/> is pressed and the mouse is over the <see cref="CheckBoxUIElement"/>, and the <see cref="CheckBoxUIElement"/> is unchecked. This parameter can be null.</param>
		/// <param name="mouseDownAndOverChecked">The image to use when the <see cref="CheckBoxUIElement"/> is pressed and the mouse is over the <see cref="CheckBoxUIElement"/>, and the <see cref="CheckBoxUIElement"/> is checked. This parameter can be null.</param>
		/// <param name="mouseDownAndOverIndeterminate">The image to use when the <see cref="CheckBoxUIElement"/> is pressed and the mouse is over the <see cref="CheckBoxUIElement"/>, and the <see cref="CheckBoxUIElement"/> is indeterminate. This parameter can be null.</param>
		public CheckBoxImageGlyphInfo(
			Size glyphSize,
			Image disabledUnchecked,
			Image disabledChecked,
			Image disabledIndeterminate,
			Image normalUnchecked,
			Image normalChecked,
			Image normalIndeterminate,
			Image mouseOverUnchecked,
			Image mouseOverChecked,
			Image mouseOverIndeterminate,
			Image mouseDownUnchecked,
			Image mouseDownChecked,
			Image mouseDownIndeterminate,
			Image mouseDownAndOverUnchecked,
			Image mouseDownAndOverChecked,
			Image mouseDownAndOverIndeterminate
			)
			:
			base(
			GlyphType.CheckBox,
			glyphSize,
			CombineGlyphImages(
			glyphSize,
			GlyphType.CheckBox,
			disabledUnchecked,
			disabledChecked,
			disabledIndeterminate,
			normalUnchecked,
			normalChecked,
			normalIndeterminate,
			mouseOverUnchecked,
			mouseOverChecked,
			mouseOverIndeterminate,
			mouseDownUnchecked,
			mouseDownChecked,
			mouseDownIndeterminate,
			mouseDownAndOverUnchecked,
			mouseDownAndOverChecked,
			mouseDownAndOverIndeterminate),
			SR.GetString("CheckBoxImageGlyphInfo_Default_Description") )
		{

		}


		/// <summary>
		/// Contructs a new <see cref="CheckBoxImageGlyphInfo"/> from fifteen images.
		/// </summary>
		/// <param name="glyphSize">The default size of each glyph.</param>
		/// <param name="disabledUnchecked">The image to use when the <see cref="CheckBoxUIElement"/> is disabled and in the unchecked state. This parameter can be null.</param>
		/// <param name="disabledChecked">The image to use when the <see cref="CheckBoxUIElement"/> is disabled and in the checked state. This parameter can be null.</param>
		/// <param name="disabledIndeterminate">The image to use when the <see cref="CheckBoxUIElement"/> is disabled and in the indeterminate state. This parameter can be null.</param>
		/// <param name="normalUnchecked">The image to use when the <see cref="CheckBoxUIElement"/> is in it's normal state and is unchecked. This parameter can be null.</param>
		/// <param name="normalChecked">The image to use when the <see cref="CheckBoxUIElement"/> is in it's normal state and is checked. This parameter can be null.</param>
		/// <param name="normalIndeterminate">The image to use when the <see cref="CheckBoxUIElement"/> is in it's normal state and is in the indeterminate state. This parameter can be null.</param>
		/// <param name="mouseOverUnchecked">The image to use when the <see cref="CheckBoxUIElement"/> is in the mouse over state and is unchecked. This parameter can be null.</param>
		/// <param name="mouseOverChecked">The image to use when the <see cref="CheckBoxUIElement"/> is in the mouse over state and is checked. This parameter can be null.</param>
		/// <param name="mouseOverIndeterminate">The image to use when the <see cref="CheckBoxUIElement"/> is in the mouse over state and is indeterminate. This parameter can be null.</param>
		/// <param name="mouseDownUnchecked">The image to use when the <see cref="CheckBoxUIElement"/> is pressed and is unchecked. This parameter can be null.</param>
		/// <param name="mouseDownChecked">The image to use when the <see cref="CheckBoxUIElement"/> is pressed and is checked. This parameter can be null.</param>
		/// <param name="mouseDownIndeterminate">The image to use when the <see cref="CheckBoxUIElement"/> is pressed and is indeterminate. This parameter can be null.</param>
		/// <param name="mouseDownAndOverUnchecked">The image to use when the <see cref="CheckBoxUIElement"/> is pressed and the mouse is over the <see cref="CheckBoxUIElement"/>, and the <see cref="CheckBoxUIElement"/> is unchecked. This parameter can be null.</param>
		/// <param name="mouseDownAndOverChecked">The image to use when the <see cref="CheckBoxUIElement"/> is pressed and the mouse is over the <see cref="CheckBoxUIElement"/>, and the <see cref="CheckBoxUIElement"/> is checked. This parameter can be null.</param>
		/// <param name="mouseDownAndOverIndeterminate">The image to use when the <see cref="CheckBoxUIElement"/> is pressed and the mouse is over the <see cref="CheckBoxUIElement"/>, and the <see cref="CheckBoxUIElement"/> is indeterminate. This parameter can be null.</param>
		/// <param name="description">The description of the glyph.</param>
		public CheckBoxImageGlyphInfo(
			Size glyphSize,
			Image disabledUnchecked,
			Image disabledChecked,
			Image disabledIndeterminate,
			Image normalUnchecked,
			Image normalChecked,
			Image normalIndeterminate,
			Image mouseOverUnchecked,
			Image mouseOverChecked,
			Image mouseOverIndeterminate,
			Image mouseDownUnchecked,
			Image mouseDownChecked,
			Image mouseDownIndeterminate,
			Image mouseDownAndOverUnchecked,
			Image mouseDownAndOverChecked,
			Image mouseDownAndOverIndeterminate,
			string description
			)
			:
			base(
			GlyphType.CheckBox,
			glyphSize,
			CombineGlyphImages(
			glyphSize,
			GlyphType.CheckBox,
			disabledUnchecked,
			disabledChecked,
			disabledIndeterminate,
			normalUnchecked,
			normalChecked,
			normalIndeterminate,
			mouseOverUnchecked,
			mouseOverChecked,
			mouseOverIndeterminate,
			mouseDownUnchecked,
			mouseDownChecked,
			mouseDownIndeterminate,
			mouseDownAndOverUnchecked,
			mouseDownAndOverChecked,
			mouseDownAndOverIndeterminate),
			description)
		{

		}

		/// <summary>
		/// Contructs a new <see cref="CheckBoxImageGlyphInfo"/> from a combined image.
		/// </summary>
		/// <param name="combinedGlyphImage">A <see cref="Bitmap"/> that contains all of the state images for glyph. This
		/// parameter cannot be null.</param>
		/// <param name="description">The description of the glyph.</param>
		public CheckBoxImageGlyphInfo(
			Bitmap combinedGlyphImage,
			string description
			)
			:
			base(
			GlyphType.CheckBox,
			CalculateGlyphSizeFromCombinedGlyphImage(GlyphType.CheckBox, combinedGlyphImage),
			combinedGlyphImage,
			description)
		{

		}

		#endregion // Constructors

		#region Protected Constructor

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressMessage("Microsoft.Usage", "CA2237:MarkISerializableTypesWithSerializable", Justification = "This type is [Serializable]")]
		protected CheckBoxImageGlyphInfo(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Every entry is already consumed by the two base constructors. This loop deliberately
			// restores nothing more.
			foreach (SerializationEntry entry in info)
			{
				string name = entry.Name;
				//The following values are intentionally ignored.
				//The entries will be expanded in the order it is serialized. The deserialize constructor
				//in the base class contains the step to set these values and expand
				//the entries. .NET won't stop twice to let us expand it twice.
				switch (name)
				{
					case "CombinedGlyphImage":
					case "GlyphType":
					case "GlyphSize":
					case "Description":
						break;
				}
			}
		}

		#endregion // Protected Constructor


		#region Methods

		private static Bitmap CombineGlyphImages(
			Size glyphSize,
			GlyphType glyphType,
			Image disabledUnchecked,
			Image disabledChecked,
			Image disabledIndeterminate,
			Image normalUnchecked,
			Image normalChecked,
			Image normalIndeterminate,
			Image mouseOverUnchecked,
			Image mouseOverChecked,
			Image mouseOverIndeterminate,
			Image mouseDownUnchecked,
			Image mouseDownChecked,
			Image mouseDownIndeterminate,
			Image mouseDownAndOverUnchecked,
			Image mouseDownAndOverChecked,
			Image mouseDownAndOverIndeterminate
			)
		{
			// The layout must match GetStorageRect: row 0 is unchecked, row 1 is checked and row 2
			// is indeterminate; columns follow the five visual states.
			Image[,] images = new Image[3, 5];

			// the images parameter is indexed as follows: images[row,col]
			// rows: unchecked, checked, indeterminate
			// cols: disabled, normal, mouse over, pressed, pressed and over
			//
			images[0, 0] = disabledUnchecked;
			images[1, 0] = disabledChecked;
			images[2, 0] = disabledIndeterminate;
			images[0, 1] = normalUnchecked;
			images[1, 1] = normalChecked;
			images[2, 1] = normalIndeterminate;
			images[0, 2] = mouseOverUnchecked;
			images[1, 2] = mouseOverChecked;
			images[2, 2] = mouseOverIndeterminate;
			images[0, 3] = mouseDownUnchecked;
			images[1, 3] = mouseDownChecked;
			images[2, 3] = mouseDownIndeterminate;
			images[0, 4] = mouseDownAndOverUnchecked;
			images[1, 4] = mouseDownAndOverChecked;
			images[2, 4] = mouseDownAndOverIndeterminate;

			// Any of the fifteen images may be null; that state's cell is then left transparent.
			return CombineGlyphImages(glyphSize, glyphType, images);
		}


		#endregion

		#region Properties

		/// <summary>
		/// The checked state of the glyph with a disabled state.
		/// </summary>
		public Bitmap CheckedDisabled { get { return this.GetGlyphImage(UIElementButtonState.Inactive | UIElementButtonState.StateButtonDown); } }

		/// <summary>
		/// The checked state of the glyph.
		/// </summary>
		public Bitmap CheckedNormal { get { return this.GetGlyphImage(UIElementButtonState.StateButtonDown); } }

		/// <summary>
		/// The checked state of the glyph with a mouse over state.
		/// </summary>
		public Bitmap CheckedMouseOver { get { return this.GetGlyphImage(UIElementButtonState.MouseOver | UIElementButtonState.StateButtonDown); } }

		/// <summary>
		/// The checked state of the glyph with a pressed state.
		/// </summary>
		public Bitmap CheckedPressed { get { return this.GetGlyphImage(UIElementButtonState.MouseDown | UIElementButtonState.StateButtonDown); } }

		/// <summary>
		/// The checked state of the glyph with a pressed and over state.
		/// </summary>
		public Bitmap CheckedPressedAndOver { get { return this.GetGlyphImage(UIElementButtonState.MouseDown | UIElementButtonState.MouseOver | UIElementButtonState.StateButtonDown); } }

		/// <summary>
		/// The unchecked state of the glyph with a disabled state.
		/// </summary>
		public Bitmap UncheckedDisabled { get { return this.GetGlyphImage(UIElementButtonState.Inactive); } }

		/// <summary>
		/// The unchecked state of the glyph.
		/// </summary>
		public Bitmap UncheckedNormal { get { return this.GetGlyphImage(0); } }

		/// <summary>
		/// The unchecked state of the glyph with a mouse over state.
		/// </summary>
		public Bitmap UncheckedMouseOver { get { return this.GetGlyphImage(UIElementButtonState.MouseOver); } }

		/// <summary>
		/// The unchecked state of the glyph with a pressed state.
		/// </summary>
		public Bitmap UncheckedPressed { get { return this.GetGlyphImage(UIElementButtonState.MouseDown); } }

		/// <summary>
		/// The unchecked of the glyph with a pressed and over state.
		/// </summary>
		public Bitmap UncheckedPressedAndOver { get { return this.GetGlyphImage(UIElementButtonState.MouseDownAndOver); } }

		/// <summary>
		/// The indeterminate state of the glyph with a disabled state.
		/// </summary>
		public Bitmap IndeterminateDisabled { get { return this.GetGlyphImage(UIElementButtonState.Inactive | UIElementButtonState.Indeterminate); } }

		/// <summary>
		/// The indeterminate state of the glyph.
		/// </summary>
		public Bitmap IndeterminateNormal { get { return this.GetGlyphImage(UIElementButtonState.Indeterminate); } }

		/// <summary>
		/// The indeterminate state of the glyph with a mouse over state.
		/// </summary>
		public Bitmap IndeterminateMouseOver { get { return this.GetGlyphImage(UIElementButtonState.MouseOver | UIElementButtonState.Indeterminate); } }

		/// <summary>
		/// The indeterminate state of the glyph with a pressed state.
		/// </summary>
		public Bitmap IndeterminatePressed { get { return this.GetGlyphImage(UIElementButtonState.MouseDown | UIElementButtonState.Indeterminate); } }

		/// <summary>
		/// The indeterminate state of the glyph with a pressed and over state.
		/// </summary>
		public Bitmap IndeterminatePressedAndOver { get { return this.GetGlyphImage(UIElementButtonState.MouseDown | UIElementButtonState.MouseOver | UIElementButtonState.Indeterminate); } }

		#endregion
	}
	#endregion CheckBoxImageGlyphInfo
}
