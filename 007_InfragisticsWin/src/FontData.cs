#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// Holds the font settings of an appearance: a name, a size and four style values. Each
	/// setting left at its default value is taken from the base font when a font is created.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[Serializable]
	public class FontData : SubObjectBase, ICloneable, ISerializable
	{
		#region Private Members

		private const string DefaultAsString = "Default";

		private string name;
		private float sizeInPoints;
		private DefaultableBoolean bold;
		private DefaultableBoolean italic;
		private DefaultableBoolean underline;
		private DefaultableBoolean strikeout;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="FontData"/> class with no settings.
		/// </summary>
		public FontData()
		{
		}

		/// <summary>
		/// Reads back the settings that <see cref="ISerializable.GetObjectData"/> wrote.
		/// </summary>
		protected FontData( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
				SettingsSerializer.SetObjectData( this, entry );
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// The name of the font, or null to use the base font's name.
		/// </summary>
		[DefaultValue(null)]
		[Localizable(true)]
		[TypeConverter(typeof(FontConverter.FontNameConverter))]
		public string Name
		{
			get { return this.name; }
			set
			{
				if ( value != null && value.Length == 0 )
					value = null;

				if ( this.name != value )
				{
					this.name = value;
					this.NotifyPropChange(FontDataPropIds.Name);
				}
			}
		}

		/// <summary>
		/// The size of the font in points, or 0 to use the base font's size.
		/// </summary>
		[Localizable(true)]
		public float SizeInPoints
		{
			get { return this.sizeInPoints; }
			set
			{
				if ( value < 0 )
					throw new ArgumentOutOfRangeException("value");

				if ( this.sizeInPoints != value )
				{
					this.sizeInPoints = value;
					this.NotifyPropChange(FontDataPropIds.SizeInPoints);
				}
			}
		}

		/// <summary>
		/// Whether the font is bold.
		/// </summary>
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean Bold
		{
			get { return this.bold; }
			set { this.SetStyle(ref this.bold, value, FontDataPropIds.Bold); }
		}

		/// <summary>
		/// Whether the font is italic.
		/// </summary>
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean Italic
		{
			get { return this.italic; }
			set { this.SetStyle(ref this.italic, value, FontDataPropIds.Italic); }
		}

		/// <summary>
		/// Whether the font is underlined.
		/// </summary>
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean Underline
		{
			get { return this.underline; }
			set { this.SetStyle(ref this.underline, value, FontDataPropIds.Underline); }
		}

		/// <summary>
		/// Whether the font is struck out.
		/// </summary>
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean Strikeout
		{
			get { return this.strikeout; }
			set { this.SetStyle(ref this.strikeout, value, FontDataPropIds.Strikeout); }
		}

		/// <summary>
		/// The <see cref="Bold"/> setting as a string, for localized designer code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DefaultValue(DefaultAsString)]
		[Localizable(true)]
		public string BoldAsString
		{
			get { return this.Bold.ToString(); }
			set { this.Bold = ParseDefaultableBoolean(value); }
		}

		/// <summary>
		/// The <see cref="Italic"/> setting as a string, for localized designer code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DefaultValue(DefaultAsString)]
		[Localizable(true)]
		public string ItalicAsString
		{
			get { return this.Italic.ToString(); }
			set { this.Italic = ParseDefaultableBoolean(value); }
		}

		/// <summary>
		/// The <see cref="Underline"/> setting as a string, for localized designer code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DefaultValue(DefaultAsString)]
		[Localizable(true)]
		public string UnderlineAsString
		{
			get { return this.Underline.ToString(); }
			set { this.Underline = ParseDefaultableBoolean(value); }
		}

		/// <summary>
		/// The <see cref="Strikeout"/> setting as a string, for localized designer code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DefaultValue(DefaultAsString)]
		[Localizable(true)]
		public string StrikeoutAsString
		{
			get { return this.Strikeout.ToString(); }
			set { this.Strikeout = ParseDefaultableBoolean(value); }
		}

		/// <summary>
		/// The font flags of the settings that differ from their defaults.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AppearancePropFlags NonDefaultSettings
		{
			get
			{
				AppearancePropFlags flags = 0;

				if ( this.name != null )
					flags |= AppearancePropFlags.FontName;
				if ( this.sizeInPoints > 0 )
					flags |= AppearancePropFlags.FontSize;
				if ( this.bold != DefaultableBoolean.Default )
					flags |= AppearancePropFlags.FontBold;
				if ( this.italic != DefaultableBoolean.Default )
					flags |= AppearancePropFlags.FontItalic;
				if ( this.underline != DefaultableBoolean.Default )
					flags |= AppearancePropFlags.FontUnderline;
				if ( this.strikeout != DefaultableBoolean.Default )
					flags |= AppearancePropFlags.FontStrikeout;

				return flags;
			}
		}

		#endregion Properties

		#region Methods

		#region FromFont

		/// <summary>
		/// Returns a <see cref="FontData"/> that holds every setting of the given font.
		/// </summary>
		public static FontData FromFont( Font font )
		{
			FontData fontData = new FontData();

			if ( font != null )
				fontData.MergeFont( font, true );

			return fontData;
		}

		#endregion FromFont

		#region MergeFont

		/// <summary>
		/// Copies the settings of the font into this object. When <paramref name="overwrite"/> is
		/// false, only the settings still at their defaults are taken from the font.
		/// </summary>
		public void MergeFont( Font font, bool overwrite )
		{
			if ( font == null )
				return;

			if ( overwrite || this.name == null )
				this.Name = font.Name;
			if ( overwrite || this.sizeInPoints <= 0 )
				this.SizeInPoints = font.SizeInPoints;
			if ( overwrite || this.bold == DefaultableBoolean.Default )
				this.Bold = font.Bold ? DefaultableBoolean.True : DefaultableBoolean.False;
			if ( overwrite || this.italic == DefaultableBoolean.Default )
				this.Italic = font.Italic ? DefaultableBoolean.True : DefaultableBoolean.False;
			if ( overwrite || this.underline == DefaultableBoolean.Default )
				this.Underline = font.Underline ? DefaultableBoolean.True : DefaultableBoolean.False;
			if ( overwrite || this.strikeout == DefaultableBoolean.Default )
				this.Strikeout = font.Strikeout ? DefaultableBoolean.True : DefaultableBoolean.False;
		}

		#endregion MergeFont

		#region Merge

		/// <summary>
		/// Copies the settings of the source that are set and still at their defaults here.
		/// </summary>
		public void Merge( FontData source )
		{
			if ( source == null )
				return;

			if ( this.name == null && source.name != null )
				this.Name = source.name;
			if ( this.sizeInPoints <= 0 && source.sizeInPoints > 0 )
				this.SizeInPoints = source.sizeInPoints;
			if ( this.bold == DefaultableBoolean.Default )
				this.Bold = source.bold;
			if ( this.italic == DefaultableBoolean.Default )
				this.Italic = source.italic;
			if ( this.underline == DefaultableBoolean.Default )
				this.Underline = source.underline;
			if ( this.strikeout == DefaultableBoolean.Default )
				this.Strikeout = source.strikeout;
		}

		#endregion Merge

		#region CreateFont

		/// <summary>
		/// Creates the font that these settings make of the base font. Returns null when nothing
		/// differs from the base font, so the caller keeps using the base font.
		/// </summary>
		public Font CreateFont( Font baseFont )
		{
			return this.CreateFont( baseFont, 1.0f );
		}

		/// <summary>
		/// Creates the font that these settings make of the base font, with its size scaled by
		/// the factor. Returns null when the result would equal the base font.
		/// </summary>
		public Font CreateFont( Font baseFont, float scalingFactor )
		{
			if ( baseFont == null )
				baseFont = System.Windows.Forms.Control.DefaultFont;

			if ( scalingFactor == 1.0f && !this.IsFontDifferentThanBase( baseFont ) )
				return null;

			string fontName = this.ResolveName( baseFont );
			float size = this.ResolveSize( baseFont ) * scalingFactor;
			FontStyle style = this.ResolveStyle( baseFont );

			try
			{
				return new Font( fontName, size, style, GraphicsUnit.Point, baseFont.GdiCharSet, baseFont.GdiVerticalFont );
			}
			catch ( ArgumentException )
			{
				// The family may not support the style: fall back to the base font's family.
				return new Font( baseFont.FontFamily, size, baseFont.Style, GraphicsUnit.Point, baseFont.GdiCharSet, baseFont.GdiVerticalFont );
			}
		}

		#endregion CreateFont

		#region IsFontDifferentThanBase

		/// <summary>
		/// Returns true if a setting of this object gives a font other than the base font.
		/// </summary>
		public bool IsFontDifferentThanBase( Font baseFont )
		{
			if ( baseFont == null )
				return this.ShouldSerialize();

			return !string.Equals( this.ResolveName( baseFont ), baseFont.Name, StringComparison.OrdinalIgnoreCase )
				|| this.ResolveSize( baseFont ) != baseFont.SizeInPoints
				|| this.ResolveStyle( baseFont ) != baseFont.Style;
		}

		#endregion IsFontDifferentThanBase

		#region IsSameFont

		/// <summary>
		/// Returns true if both objects hold the same settings.
		/// </summary>
		public bool IsSameFont( FontData fontData )
		{
			if ( fontData == null )
				return !this.ShouldSerialize();

			return string.Equals( this.name, fontData.name, StringComparison.OrdinalIgnoreCase )
				&& this.sizeInPoints == fontData.sizeInPoints
				&& this.bold == fontData.bold
				&& this.italic == fontData.italic
				&& this.underline == fontData.underline
				&& this.strikeout == fontData.strikeout;
		}

		/// <summary>
		/// Returns true if these settings and the other's give the same font from the base font.
		/// </summary>
		public bool IsSameFont( Font baseFont, FontData fontData )
		{
			if ( fontData == null )
				return !this.IsFontDifferentThanBase( baseFont );

			if ( baseFont == null )
				return this.IsSameFont( fontData );

			return string.Equals( this.ResolveName( baseFont ), fontData.ResolveName( baseFont ), StringComparison.OrdinalIgnoreCase )
				&& this.ResolveSize( baseFont ) == fontData.ResolveSize( baseFont )
				&& this.ResolveStyle( baseFont ) == fontData.ResolveStyle( baseFont );
		}

		/// <summary>
		/// Returns true if <paramref name="font"/> is the font that these settings, scaled by both
		/// factors, make of the base font.
		/// </summary>
		public bool IsSameFont( Font baseFont, Font font, float scalingFactor, float zoomFactor )
		{
			if ( font == null || baseFont == null )
				return false;

			float size = this.ResolveSize( baseFont ) * scalingFactor * zoomFactor;

			return string.Equals( this.ResolveName( baseFont ), font.Name, StringComparison.OrdinalIgnoreCase )
				&& Math.Abs( size - font.SizeInPoints ) < 0.01f
				&& this.ResolveStyle( baseFont ) == font.Style;
		}

		#endregion IsSameFont

		#region IsSameAs

		/// <summary>
		/// Returns true if every setting of this object equals that of the font.
		/// </summary>
		public bool IsSameAs( Font font )
		{
			if ( font == null )
				return false;

			return string.Equals( this.name, font.Name, StringComparison.OrdinalIgnoreCase )
				&& this.sizeInPoints == font.SizeInPoints
				&& this.bold == ( font.Bold ? DefaultableBoolean.True : DefaultableBoolean.False )
				&& this.italic == ( font.Italic ? DefaultableBoolean.True : DefaultableBoolean.False )
				&& this.underline == ( font.Underline ? DefaultableBoolean.True : DefaultableBoolean.False )
				&& this.strikeout == ( font.Strikeout ? DefaultableBoolean.True : DefaultableBoolean.False );
		}

		#endregion IsSameAs

		#region ShouldSerialize / Reset

		/// <summary>
		/// Returns true if any setting differs from its default.
		/// </summary>
		public bool ShouldSerialize()
		{
			return this.NonDefaultSettings != 0;
		}

		/// <summary>
		/// Returns true if <see cref="SizeInPoints"/> is set.
		/// </summary>
		public bool ShouldSerializeSizeInPoints()
		{
			return this.sizeInPoints > 0;
		}

		/// <summary>
		/// Clears <see cref="SizeInPoints"/>.
		/// </summary>
		public void ResetSizeInPoints()
		{
			this.SizeInPoints = 0;
		}

		/// <summary>
		/// Clears every setting.
		/// </summary>
		public void Reset()
		{
			this.Name = null;
			this.SizeInPoints = 0;
			this.Bold = DefaultableBoolean.Default;
			this.Italic = DefaultableBoolean.Default;
			this.Underline = DefaultableBoolean.Default;
			this.Strikeout = DefaultableBoolean.Default;
		}

		#endregion ShouldSerialize / Reset

		#region Clone

		/// <summary>
		/// Returns a copy of the settings, with no listeners.
		/// </summary>
		public FontData Clone()
		{
			FontData clone = new FontData();
			clone.name = this.name;
			clone.sizeInPoints = this.sizeInPoints;
			clone.bold = this.bold;
			clone.italic = this.italic;
			clone.underline = this.underline;
			clone.strikeout = this.strikeout;
			return clone;
		}

		object ICloneable.Clone()
		{
			return this.Clone();
		}

		#endregion Clone

		#region ToString

		/// <summary>
		/// Returns the settings that are set, for the property grid.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			if ( this.name != null )
				sb.Append( this.name );
			if ( this.sizeInPoints > 0 )
				sb.Append( sb.Length > 0 ? ", " : "" ).Append( this.sizeInPoints ).Append( "pt" );
			AppendStyle( sb, this.bold, "Bold" );
			AppendStyle( sb, this.italic, "Italic" );
			AppendStyle( sb, this.underline, "Underline" );
			AppendStyle( sb, this.strikeout, "Strikeout" );

			return sb.ToString();
		}

		private static void AppendStyle( System.Text.StringBuilder sb, DefaultableBoolean value, string name )
		{
			if ( value == DefaultableBoolean.Default )
				return;

			sb.Append( sb.Length > 0 ? ", " : "" ).Append( name ).Append( '=' ).Append( value == DefaultableBoolean.True );
		}

		#endregion ToString

		#region Private helpers

		private void SetStyle( ref DefaultableBoolean field, DefaultableBoolean value, FontDataPropIds propId )
		{
			if ( !Enum.IsDefined( typeof(DefaultableBoolean), value ) )
				throw new InvalidEnumArgumentException( "value", (int)value, typeof(DefaultableBoolean) );

			if ( field != value )
			{
				field = value;
				this.NotifyPropChange( propId );
			}
		}

		private static DefaultableBoolean ParseDefaultableBoolean( string value )
		{
			if ( value == null || value.Length == 0 )
				return DefaultableBoolean.Default;

			try
			{
				return (DefaultableBoolean)Enum.Parse( typeof(DefaultableBoolean), value, true );
			}
			catch ( ArgumentException )
			{
				return DefaultableBoolean.Default;
			}
		}

		private string ResolveName( Font baseFont )
		{
			return this.name != null ? this.name : baseFont.Name;
		}

		private float ResolveSize( Font baseFont )
		{
			return this.sizeInPoints > 0 ? this.sizeInPoints : baseFont.SizeInPoints;
		}

		private FontStyle ResolveStyle( Font baseFont )
		{
			FontStyle style = baseFont.Style;
			style = ApplyStyle( style, FontStyle.Bold, this.bold );
			style = ApplyStyle( style, FontStyle.Italic, this.italic );
			style = ApplyStyle( style, FontStyle.Underline, this.underline );
			style = ApplyStyle( style, FontStyle.Strikeout, this.strikeout );
			return style;
		}

		private static FontStyle ApplyStyle( FontStyle style, FontStyle flag, DefaultableBoolean value )
		{
			if ( value == DefaultableBoolean.True )
				return style | flag;
			if ( value == DefaultableBoolean.False )
				return style & ~flag;
			return style;
		}

		#endregion Private helpers

		#endregion Methods

		#region ISerializable

		/// <summary>
		/// Writes every setting that is set.
		/// </summary>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			SettingsSerializer.GetObjectData( this, info );
		}

		#endregion ISerializable
	}
}
