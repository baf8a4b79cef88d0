/*
 * Holds two shared converters for custom style properties. The default one turns values into
 * strings and back, and chooses how by checking the value's runtime type (when writing) or the
 * property's declared PropertyType (when reading) against a fixed list of known types. Any other
 * type falls back to its TypeDescriptor converter. Reset values come from the property's
 * DefaultValue or from a per-type fallback, and ShouldSerialize compares against that same
 * baseline. The opaque-color converter rejects partly transparent colors and then defers to the
 * default validation. AppStyleProperty.ConverterResolved hands out Default whenever a property has
 * no converter of its own.
 */
namespace Infragistics.Win.AppStyling.Definitions
{
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using System.Drawing;
	using System.Windows.Forms;

	internal class Converters
	{
		#region Member Variables

		private static readonly AppStylePropertyConverter defaultConverter;
		private static readonly AppStylePropertyConverter opaqueColorConverter;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Both instances are created once, hold no state and are shared by every property that
		/// uses them.
		/// </summary>
		static Converters()
		{
			defaultConverter = new DefaultConverter();
			opaqueColorConverter = new OpaqueColorConverter();
		}
		#endregion Constructor

		#region Properties

		public static AppStylePropertyConverter Default
		{
			get
			{
				return defaultConverter;
			}
		}

		internal static AppStylePropertyConverter OpaqueColors
		{
			get
			{
				return opaqueColorConverter;
			}
		}
		#endregion Properties

		#region Internal Converter Classes

		internal class DefaultConverter : AppStylePropertyConverter
		{
			/// <summary>
			/// NamedColor is tested before Color. A Color whose name counts as custom keeps that
			/// name; any other Color goes through ColorConverter. A null value, or one nothing can
			/// convert, gives null.
			/// </summary>
			public override string ConvertToString(AppStyleProperty property, object value)
			{
				if (value == null)
					return null;

				if (value is String)
					return (string)value;
				
				if (value is NamedColor)
					return ((NamedColor)value).Original.Name;
				
				// handle system colors such as "ControlText" explicitly
				//
				if (value is Color)
					return NamedColor.IsCustomColor(((Color)value).Name) ? ((Color)value).Name : StyleUtilities.ConvertToString(new ColorConverter(), value);

				if (value is Cursor)
					return StyleUtilities.CursorToXmlString((Cursor)value);
				if (value is Icon)
					return StyleUtilities.ValueToSerializedByteArray(value);
				if (value is Image)
					return StyleUtilities.ValueToSerializedByteArray(value);
				if (value is ImageBackgroundStretchMargins)
					return StyleUtilities.ConvertToString(new ImageBackgroundStretchMargins.ImageBackgroundStretchMarginsConverter(), value);

				if (value is GlyphInfoBase)
					return StyleUtilities.ConvertGlyphInfoToString((GlyphInfoBase)value);

				// For types with custom converters, try to use those 
				//
				TypeConverter cvt = TypeDescriptor.GetConverter(value);
				// Errors thrown by a type's own converter are swallowed, so the method returns
				// null instead of failing.
				if (null != cvt && cvt.CanConvertTo(null, typeof(string)))
				{
					try
					{
						return StyleUtilities.ConvertToString(cvt, value);
					}
					catch
					{
					}
				}

				return null;
			}

			/// <summary>
			/// The string's contents play no part in choosing the parser; only the declared type
			/// does. A null property, or a type with no converter that accepts strings, gives null.
			/// Int values are parsed with NumberStyles.Integer under StyleUtilities.CultureInfo,
			/// and that branch sits outside any try/catch.
			/// </summary>
			public override object ConvertFromString(AppStyleProperty property, string value)
			{
				System.Type t = null != property ? property.PropertyType : null;

				if (null != t)
				{
					if (t == typeof(string))
						return value;
					else if (t == typeof(Color))
						return StyleUtilities.ParseColor(value);
					else if (t == typeof(Icon))
						return StyleUtilities.ParseIcon(value);
					else if (t == typeof(Image))
						return StyleUtilities.ParseImage(value);
					else if (typeof(Enum).IsAssignableFrom(t))
						return StyleUtilities.ParseEnum(t, value);
					else if (t == typeof(Cursor))
						return StyleUtilities.ParseCursor(value);
					else if (t == typeof(float))
						return StyleUtilities.ParseFloat(value);
					else if (t == typeof(short))
						return StyleUtilities.ParseShort(value);
					else if (t == typeof(int))
						return int.Parse(value, System.Globalization.NumberStyles.Integer, StyleUtilities.CultureInfo);
					else if (t == typeof(ImageBackgroundStretchMargins))
						return StyleUtilities.ParseStretchMargins(value);
					else if (t == typeof(GlyphInfoBase))
						return StyleUtilities.ParseGlyphInfo(value);
					else
					{
						TypeConverter cvt = TypeDescriptor.GetConverter(t);
						if (null != cvt && cvt.CanConvertFrom(null, typeof(string)))
						{
							try
							{
								return StyleUtilities.ConvertFromString(cvt, value);
							}
							catch
							{
							}
						}
					}
				}

				return null;
			}

			/// <summary>
			/// A non-null DefaultValue wins. If it is ICloneable, a clone is returned, so the
			/// stored default object itself is not handed out. Without a DefaultValue, Color gives
			/// Color.Empty, Cursor gives Cursors.Default, stretch margins give
			/// ImageBackgroundStretchMargins.Empty, DefaultableInteger gives its Default, and
			/// everything else gives null.
			/// </summary>
			public override object GetResetValue(AppStyleProperty property)
			{
				System.Type type = null == property ? null : property.PropertyType;

				if (null != property && null != property.DefaultValue)
				{
					if (property.DefaultValue is System.ICloneable)
						return ((System.ICloneable)property.DefaultValue).Clone();
					return property.DefaultValue;
				}

				if (type == typeof(string))
					return null;
				else if (type == typeof(Color))
					return Color.Empty;
				else if (type == typeof(Icon))
					return null;
				else if (type == typeof(Image))
					return null;
				else if (type == typeof(Cursor))
					return Cursors.Default;
				else if (type == typeof(ImageBackgroundStretchMargins))
					return ImageBackgroundStretchMargins.Empty;
				else if (typeof(Enum).IsAssignableFrom(type) || type.IsPrimitive)
					return null;
				else if (type == typeof(Font))
					return null;
				else if (type == typeof(Infragistics.Win.DefaultableInteger))
					return Infragistics.Win.DefaultableInteger.Default;
				else if (type == typeof(GlyphInfoBase))
					return null;

				return null;
			}

			/// <summary>
			/// A null value is never serialized. When the property has a DefaultValue, only values
			/// that differ from it by StyleUtilities.Equals are written. Without one, strings,
			/// icons, images, fonts, sizes, enums and primitives are always written. A Color is
			/// written only if it is not Empty: Color.Red gives true, Color.Empty gives false.
			/// Types not listed give false.
			/// </summary>
			public override bool ShouldSerialize(AppStyleProperty property, object value)
			{
				if (value != null)
				{
					if (null != property && null != property.DefaultValue)
						return !StyleUtilities.Equals(property.DefaultValue, value);

					if (value is String)
						return true;
					else if (value is Color)
					{
						Color emptyColor = Color.Empty; // for CS0176
						return !emptyColor.Equals(value);
					}
					else if (value is Cursor)
						return !Cursors.Default.Equals(value);
					else if (value is ImageBackgroundStretchMargins)
						return !ImageBackgroundStretchMargins.Empty.Equals(value);
					else if (value is Icon)
						return true;
					else if (value is Image)
						return true;
					else if (value is Font)
						return true;
					else if (value is Size)
						return true;
					else if (value is Infragistics.Win.DefaultableInteger)
						return !((Infragistics.Win.DefaultableInteger)value).IsDefault;
					else
					{
						Type t = value.GetType();

						if (typeof(Enum).IsAssignableFrom(t) || t.IsPrimitive)
							return true;
					}
				}

				return false;
			}

			/// <summary>
			/// errorMessage is reset first so that a stale message never survives. If the
			/// constraint fails, false is returned with the constraint's message. Otherwise a null
			/// value is swapped through the ref parameter for the reset value, so a Color property
			/// receives Color.Empty.
			/// </summary>
			public override bool Validate(AppStyleProperty property, ref object value, ref string errorMessage)
			{
				errorMessage = null;

				if (null != property.Constraint)
				{
					bool result = property.Constraint.Validate(value,
						property.PropertyType,
						ValueConstraintFlags.All,
						StyleUtilities.CultureInfo,
						null,
						ref errorMessage);

					if (!result)
						return false;
				}

				if (value == null)
					value = this.GetResetValue(property);

				return true;
			}
		}

		internal class OpaqueColorConverter : DefaultConverter
		{
			/// <summary>
			/// A Color with alpha below 255 fails unless it is Empty. For example,
			/// Color.FromArgb(128, 255, 0, 0) is rejected, while Color.Empty (alpha 0) and opaque
			/// colors go on to the base validation.
			/// </summary>
			public override bool Validate(AppStyleProperty property, ref object value, ref string errorMessage)
			{
				if ((value is Color) &&
					(((Color)value).A < 255) &&
					!((Color)value).IsEmpty)
				{
					errorMessage = Infragistics.Shared.SR.GetString("TransparentColorsNotSupported");
					return false;
				}
				else
					return base.Validate(property, ref value, ref errorMessage);
			}
		}
		#endregion Internal Converter Classes
	}
}
