/*
 * Lets designers and property grids edit an SVector3 as text and serialize it as code. The text
 * holds three numbers split by one separator character and is parsed and formatted in the given
 * culture. For the invariant culture that character is a space; otherwise it is the first
 * character of the culture's list separator. ConvertTo writes what ConvertFrom reads, but with at
 * most four decimals, so a round trip through text can round values. CreateInstance and
 * GetProperties let a grid expand the vector into X, Y and Z and rebuild it from the edited
 * values.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using BrateTor;

namespace BrateTor.SimNCApiBasics.Design
{
    public class SVector3Converter : TypeConverter
    {
        public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
        {
            return ( sourceType == typeof( string ) ) || base.CanConvertFrom( context, sourceType );
        }

        public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
        {
            if ( value.GetType() == typeof( string ) ) {
                // An empty culture name means the invariant culture. Only the first separator
                // character is used, and empty entries are dropped. With separator ";" the text
                // "1; 2;;3" gives "1", " 2" and "3", which are trimmed and parsed; any count other
                // than three throws.
                string listSep = ( ( culture.Name == "" ) ? " " : culture.TextInfo.ListSeparator );
                string[] coords = ( value as string ).Split( new char[] { listSep[ 0 ] }, StringSplitOptions.RemoveEmptyEntries );
                if ( coords.Length != 3 )
                    throw new ArgumentException( Resources.ERR_3_ELEMENTS );
                return new SVector3( Double.Parse( coords[ 0 ].Trim(), culture ), Double.Parse( coords[ 1 ].Trim(), culture ), Double.Parse( coords[ 2 ].Trim(), culture ) );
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
            SVector3 vector = (SVector3)value;
            if ( destinationType == typeof( string ) ) {
                // The format "0.####" keeps at most four decimals and drops trailing zeros, so
                // 1.234567 becomes "1.2346" and 2.0 becomes "2".
                string[] data = new string[] { 
                    vector.X.ToString( "0.####", culture ), vector.Y.ToString( "0.####", culture ), vector.Z.ToString( "0.####", culture )
                };
                return string.Join( ( culture.Name == "" ? " " : culture.TextInfo.ListSeparator ).Substring( 0, 1 ), data );
            }

            if ( destinationType == typeof( InstanceDescriptor ) ) {
                // Designer serialization emits a call to the three-double constructor held in
                // SVector3ConstructorInfo.
                return new InstanceDescriptor( SVector3ConstructorInfo, new object[] { vector.X, vector.Y, vector.Z } );
            }

            return base.ConvertTo( context, culture, value, destinationType );
        }



        public override object CreateInstance( ITypeDescriptorContext context, IDictionary propertyValues )
        {
            if ( propertyValues == null ) {
                throw new ArgumentNullException( "propertyValues" );
            }
            object obj2 = propertyValues[ "X" ];
            // X, Y and Z must each be present and boxed as a double; an int value such as 1 fails
            // here instead of being converted.
            if ( ( ( obj2 == null ) || !typeof( Double ).IsAssignableFrom( obj2.GetType() ) ) ) {
                throw new ArgumentException();
            }
            object obj3 = propertyValues[ "Y" ];
            if ( ( ( obj3 == null ) || !typeof( Double ).IsAssignableFrom( obj3.GetType() ) ) ) {
                throw new ArgumentException();
            }
            object obj4 = propertyValues[ "Z" ];
            if ( ( ( obj4 == null ) || !typeof( Double ).IsAssignableFrom( obj4.GetType() ) ) ) {
                throw new ArgumentException();
            }
            return new SVector3( (double)obj2, (double)obj3, (double)obj4 );
        }



        public override bool GetPropertiesSupported( ITypeDescriptorContext context )
        {
            return true;
        }



        public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object value, Attribute[] attributes )
        {
            return TypeDescriptor.GetProperties( typeof( SVector3 ), attributes ).Sort( new string[] { "X", "Y", "Z" } ); ;
        }



        private static readonly ConstructorInfo SVector3ConstructorInfo = typeof( SVector3 ).GetConstructor( new Type[] { typeof( Double ), typeof( Double ), typeof( Double ) } );
    }
}
