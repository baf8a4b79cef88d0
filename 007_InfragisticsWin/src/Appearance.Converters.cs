using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public partial class Appearance
	{
		#region AppearanceCursorConverter

		/// <summary>
		/// Type converter of <see cref="AppearanceBase.Cursor"/>: the standard cursors plus
		/// "(none)" for an appearance that leaves the cursor to others.
		/// </summary>
		public class AppearanceCursorConverter : CursorConverter
		{
			/// <summary>
			/// The text shown for no cursor.
			/// </summary>
			internal const string NoneText = "(none)";

			/// <summary>
			/// Converts "(none)" and empty text to no cursor; anything else as the standard converter does.
			/// </summary>
			public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
			{
				string text = value as string;

				if ( text != null )
				{
					text = text.Trim();

					if ( text.Length == 0 || string.Equals( text, NoneText, StringComparison.OrdinalIgnoreCase ) )
						return null;
				}

				return base.ConvertFrom( context, culture, value );
			}

			/// <summary>
			/// Shows no cursor as "(none)".
			/// </summary>
			public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
			{
				if ( value == null && destinationType == typeof( string ) )
					return NoneText;

				return base.ConvertTo( context, culture, value, destinationType );
			}

			/// <summary>
			/// The standard cursors, with no cursor first.
			/// </summary>
			public override StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
			{
				ArrayList values = new ArrayList();
				values.Add( null );

				StandardValuesCollection standard = base.GetStandardValues( context );

				if ( standard != null )
				{
					foreach ( object cursor in standard )
						values.Add( cursor );
				}

				return new StandardValuesCollection( values );
			}
		}

		#endregion AppearanceCursorConverter

		#region AppearanceImageTypeConverter

		/// <summary>
		/// Type converter of <see cref="AppearanceBase.Image"/>, which holds an image, the index of
		/// an image in the control's image list, or the key of one. Text converts to an index when
		/// it is a whole number and to a key otherwise; "(none)" and empty text clear the image.
		/// </summary>
		public class AppearanceImageTypeConverter : TypeConverter
		{
			internal const string NoneText = "(none)";

			/// <summary>
			/// Text and numbers convert to an image setting.
			/// </summary>
			public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
			{
				return sourceType == typeof( string ) || sourceType == typeof( int ) || typeof( Image ).IsAssignableFrom( sourceType ) ||
					base.CanConvertFrom( context, sourceType );
			}

			/// <summary>
			/// The image setting converts to text.
			/// </summary>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				return destinationType == typeof( string ) || base.CanConvertTo( context, destinationType );
			}

			/// <summary>
			/// Text becomes an image list index (a whole number), no image ("(none)", empty) or
			/// an image list key; images and numbers pass through.
			/// </summary>
			public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
			{
				if ( value == null || value is Image || value is int )
					return value;

				string text = value as string;

				if ( text != null )
				{
					text = text.Trim();

					if ( text.Length == 0 || string.Equals( text, NoneText, StringComparison.OrdinalIgnoreCase ) )
						return null;

					int index;

					if ( int.TryParse( text, NumberStyles.Integer, culture ?? CultureInfo.CurrentCulture, out index ) )
						return index;

					return text;
				}

				return base.ConvertFrom( context, culture, value );
			}

			/// <summary>
			/// Shows no image as "(none)", an image by its type name and size, an index as its
			/// number and a key as itself.
			/// </summary>
			public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
			{
				if ( destinationType == typeof( string ) )
				{
					if ( value == null )
						return NoneText;

					Image image = value as Image;

					if ( image != null )
						return string.Format( culture ?? CultureInfo.CurrentCulture, "({0}) {1}x{2}", image.GetType().Name, image.Width, image.Height );

					if ( value is int )
						return ( (int)value ).ToString( culture ?? CultureInfo.CurrentCulture );

					return value.ToString();
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}

			/// <summary>
			/// The setting has no sub-properties to show in the property grid.
			/// </summary>
			public override bool GetPropertiesSupported( ITypeDescriptorContext context )
			{
				return false;
			}
		}

		#endregion AppearanceImageTypeConverter
	}
}
