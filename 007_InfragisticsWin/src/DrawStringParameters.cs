using System.Drawing;





using System.Runtime.CompilerServices;

namespace Infragistics.Win
{
	/// <summary>
	/// Structure encapsulating parameters for <see cref="Brush"/> drawing methods of <see cref="Graphics"/>.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// This structure lets you encapsulate parameters that pertain to <see cref="Brush"/>-based text drawing methods in the 
	/// <see cref="Graphics"/> class. You can use these parameters in the <see cref="Infragistics.Win.DrawUtility.DrawString(DrawStringParameters)"/> 
	/// Utility method.
	/// </para>
	/// <para class="body">
	/// The constructors for the <see cref="Graphics"/> methods that accept a <see cref="Brush"/> object require the input of a <see cref="string"/>, 
	/// <see cref="Font"/> object, <see cref="Brush"/> object, <see cref="RectangleF"/> object, and 
	/// <see cref="StringFormat"/> object.
	/// </para>
	/// <para class="body">
	/// The constructor of the <see cref="DrawStringParameters"/> structure takes the <see cref="Graphics"/> object to draw on or null, 
	/// the text to draw, the font to use for the text, the brush that is used to draw the text, a RectangleF structure
	/// that specifies the drawable area's location and size, the StringFormat object that is used to align text or null, 
	/// the <see cref="GdiDrawStringFlags"/> and a <see cref="TextOrientationInfo"/>.
	/// </para>
	/// <para class="body">
	/// After setting values and calling any of the members that require DrawStringParameter objects, you can reuse the object to call 
	/// another method. To do so, set the properties of the object that you want to change.
	/// </para>
	/// </remarks>
	public struct DrawStringParameters
	{
		#region Private Members

		private RectangleF layoutBounds;
		private SolidBrush brush;
		private GdiDrawStringFlags drawStringFlags;
		private Font font;
		private StringFormat format;
		private Graphics graphics;
		private string text;
		TextOrientationInfo textOrientation;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="DrawStringParameters"/> struct that enables you to encapsulate parameters to use 
		/// with the <see cref="Brush"/>-based draw string method of <see cref="Graphics"/>.
		/// </summary>
		/// <param name="graphics">
		/// <see cref="Graphics"/> object to draw on, or null.
		/// </param>
		/// <param name="text">
		/// Text that is drawn.
		/// </param>
		/// <param name="font">
		/// <see cref="Font"/> object that determines the text format.
		/// </param>
		/// <param name="brush">
		/// <see cref="SolidBrush"/> object that indicates an area on the drawing surface.
		/// </param>
		/// <param name="layoutBounds">
		/// <see cref="RectangleF"/> structure that indicates the drawing surface for the text.
		/// </param>
		/// <param name="format">
		/// <see cref="StringFormat"/> object or null.
		/// </param>
		/// <param name="drawStringFlags">
		/// <see cref="GdiDrawStringFlags"/>.
		/// </param>
		/// <param name="textOrientation">
		/// <see cref="TextOrientationInfo"/>.
		/// </param>
		/// <remarks>
		/// <para class="body">
		/// This Constructor let you set the custom drawing parameters.
		/// </para>
		/// </remarks>
		public DrawStringParameters( Graphics graphics, string text, Font font, SolidBrush brush, RectangleF layoutBounds, StringFormat format, GdiDrawStringFlags drawStringFlags, TextOrientationInfo textOrientation )
		{
			// Every field is copied as given; a null format or orientation is resolved only when
			// read through FormatResolved or TextOrientationResolved.
			this.graphics = graphics;
			this.text = text;
			this.font = font;
			this.brush = brush;
			this.layoutBounds = layoutBounds;
			this.format = format;
			this.drawStringFlags = drawStringFlags;
			this.textOrientation = textOrientation;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Holds the <see cref="SolidBrush"/> that indicates a drawing area.
		/// </summary>
		public SolidBrush Brush
		{
			get
			{
				return this.brush;
			}
			set
			{
				this.brush = value;
			}
		}

		/// <summary>
		/// Holds a <see cref="GdiDrawStringFlags"/> enumeration value indicating other drawing behavior.
		/// </summary>
		public GdiDrawStringFlags DrawStringFlags
		{
			get
			{
				return this.drawStringFlags;
			}
			set
			{
				this.drawStringFlags = value;
			}
		}

		/// <summary>
		/// Holds a <see cref="Font"/> object that indicates text font type.
		/// </summary>
		public Font Font
		{
			get
			{
				return this.font;
			}
			set
			{
				this.font = value;
			}
		}

		/// <summary>
		/// Holds a <see cref="StringFormat"/> object that indicates text formatting details.
		/// </summary>
		public StringFormat Format
		{
			get
			{
				return this.format;
			}
			set
			{
				this.format = value;
			}
		}

		/// <summary>
		/// A null Format falls back to StringFormat.GenericDefault, so drawing code never has to
		/// check for null.
		/// </summary>
		internal StringFormat FormatResolved { get { return format ?? StringFormat.GenericDefault; } }

		/// <summary>
		/// Holds a <see cref="Graphics"/> object that indicates a drawing surface to use to draw an item.
		/// </summary>
		public Graphics Graphics
		{
			get
			{
				return this.graphics;
			}
			set
			{
				this.graphics = value;
			}
		}

		/// <summary>
		/// Holds a <see cref="RectangleF"/> structure that indicates the area in which to draw the text. Used to indicate text location and size.
		/// </summary>
		public RectangleF LayoutBounds
		{
			get
			{
				return this.layoutBounds;
			}
			set
			{
				this.layoutBounds = value;
			}
		}

		/// <summary>
		/// Returns or sets the <see cref="PointF"/> defining the upper-left corner of this <see cref="LayoutBounds"/>.
		/// </summary>
		public PointF LayoutLocation
		{
			get
			{
				return this.LayoutBounds.Location;
			}
			set
			{
				// Skips rebuilding LayoutBounds when the location has not changed; the size is
				// kept.
				if ( this.LayoutLocation == value )
					return;

				this.LayoutBounds = new RectangleF( value, this.LayoutSize );
			}
		}

		/// <summary>
		/// Returns or sets the <see cref="SizeF"/> with the width and height of this <see cref="LayoutBounds"/>.
		/// </summary>
		public SizeF LayoutSize
		{
			get
			{
				return this.LayoutBounds.Size;
			}
			set
			{
				// Keeps the current location and replaces only the size, e.g. location (10, 5)
				// with size 80 x 20 gives bounds at (10, 5), 80 wide and 20 high.
				if ( this.LayoutSize == value )
					return;

				this.LayoutBounds = new RectangleF( this.LayoutLocation, value );
			}
		}

		/// <summary>
		/// Holds a string that indicates the text to draw.
		/// </summary>
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				this.text = value;
			}
		}

		/// <summary>
		/// Returns or sets a <see cref="TextOrientationInfo"/> to be used to draw text horizontally, vertically or at an angle.
		/// </summary>
		public TextOrientationInfo TextOrientation
		{
			get
			{
				return this.textOrientation;
			}
			set
			{
				this.textOrientation = value;
			}
		}

		/// <summary>
		/// A null orientation is treated as horizontal text.
		/// </summary>
		internal TextOrientationInfo TextOrientationResolved { get { return this.textOrientation ?? TextOrientationInfo.Horizontal; } }

		#endregion Properties
	}
}
