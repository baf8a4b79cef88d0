/*
 * Converts SVector2 values for designers and property grids. It turns them into text and back, and
 * into an InstanceDescriptor for generated code. It rebuilds them from an X/Y property dictionary
 * and shows X and Y as sub-properties. For text it uses a space in the invariant culture (empty
 * name) and otherwise the first character of the culture's list separator. Parsing and formatting
 * pick the separator the same way, so text written in a culture reads back in that culture.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using BrateTor;

namespace BrateTor.SimNCApiBasics.Design
{
	/// <summary>
	/// Wandelt 2D-Vektoren wie <see cref="SVector3Converter"/> in Text und zurück: zwei Werte,
	/// getrennt durch Leerzeichen (invariante Kultur) oder das Listentrennzeichen der Kultur.
	/// </summary>
	public class SVector2Converter : TypeConverter
	{
		public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
		{
			return ( sourceType == typeof( string ) ) || base.CanConvertFrom( context, sourceType );
		}

		public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
		{
			if ( value.GetType() == typeof( string ) ) {
				// In a culture whose list separator is ";" and decimal separator is ",", "1,5;2"
				// splits into "1,5" and "2", and these parse as 1.5 and 2.
				string listSep = ( ( culture.Name == "" ) ? " " : culture.TextInfo.ListSeparator );
				// Only the separator's first character splits the text. Empty parts are dropped,
				// so "1  2" with two spaces still gives two values.
				string[] coords = ( value as string ).Split( new char[] { listSep[ 0 ] }, StringSplitOptions.RemoveEmptyEntries );
				if ( coords.Length != 2 )
					throw new ArgumentException( Resources.ERR_2_ELEMENTS );
				return new SVector2( Double.Parse( coords[ 0 ].Trim(), culture ), Double.Parse( coords[ 1 ].Trim(), culture ) );
			}
			else
				return base.ConvertFrom( context, culture, value );
		}

		public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
		{
			return ( destinationType == typeof( string ) ) || ( destinationType == typeof( InstanceDescriptor ) ) || base.CanConvertTo( context, destinationType );
		}

		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
		{
			SVector2 vector = (SVector2)value;
			if ( destinationType == typeof( string ) ) {
				// "0.####" keeps at most four decimals: 1.23456 is written as "1.2346" and 2.0 as
				// "2", so a round trip through text can lose precision.
				string[] data = new string[] { vector.X.ToString( "0.####", culture ), vector.Y.ToString( "0.####", culture ) };
				return string.Join( ( culture.Name == "" ? " " : culture.TextInfo.ListSeparator ).Substring( 0, 1 ), data );
			}

			if ( destinationType == typeof( InstanceDescriptor ) ) {
				// Points at the (double, double) constructor, so the serializer writes the vector
				// as a constructor call with X and Y.
				return new InstanceDescriptor( SVector2ConstructorInfo, new object[] { vector.X, vector.Y } );
			}

			return base.ConvertTo( context, culture, value, destinationType );
		}

		public override object CreateInstance( ITypeDescriptorContext context, IDictionary propertyValues )
		{
			if ( propertyValues == null ) {
				throw new ArgumentNullException( "propertyValues" );
			}
			// Both X and Y must be present as boxed doubles; a boxed int fails the
			// IsAssignableFrom check and throws.
			object obj2 = propertyValues[ "X" ];
			if ( ( ( obj2 == null ) || !typeof( Double ).IsAssignableFrom( obj2.GetType() ) ) ) {
				throw new ArgumentException();
			}
			object obj3 = propertyValues[ "Y" ];
			if ( ( ( obj3 == null ) || !typeof( Double ).IsAssignableFrom( obj3.GetType() ) ) ) {
				throw new ArgumentException();
			}
			return new SVector2( (double)obj2, (double)obj3 );
		}

		public override bool GetPropertiesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object value, Attribute[] attributes )
		{
			// Sorting fixes the order as X then Y in the property grid.
			return TypeDescriptor.GetProperties( typeof( SVector2 ), attributes ).Sort( new string[] { "X", "Y" } );
		}

		private static readonly ConstructorInfo SVector2ConstructorInfo = typeof( SVector2 ).GetConstructor( new Type[] { typeof( Double ), typeof( Double ) } );
	}
}
