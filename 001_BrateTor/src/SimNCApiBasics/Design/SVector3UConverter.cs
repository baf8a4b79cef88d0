/*
 * Uses the same text conversion as SVector3Converter, but scales every vector to unit length and
 * rejects a zero vector with an ArgumentException.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using BrateTor;

namespace BrateTor.SimNCApiBasics.Design
{
	public class SVector3UConverter :
		SVector3Converter
	{
		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType ) {
			SVector3 v = (SVector3)value;
			// NormQ is used as the squared length and is square-rooted before dividing, so (3, 0,
			// 4) gives 25, then 5, and becomes (0.6, 0, 0.8). When a property is being shown, the
			// scaled vector is written back to the edited object so that it matches the displayed
			// text.
			double norm = v.NormQ;
			if ( BS.IsZero( norm ) ) throw new ArgumentException( Resources.ERR_NOT_NULL );

			if ( !BS.IsEqual( norm, 1 ) ) {
				norm = Math.Sqrt( norm );
				v.X /= norm; v.Y /= norm; v.Z /= norm;
				if ( context != null && context.PropertyDescriptor != null ) context.PropertyDescriptor.SetValue( context.Instance, v );
			}
			return base.ConvertTo( context, culture, v, destinationType );
		}

		public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value ) {
			if ( value.GetType() == typeof(string) ) {
				string listSep = ( culture.Name == "" ) ? " " : culture.TextInfo.ListSeparator;
				string[] coords = ( value as string ).Split( new char[] { listSep[ 0 ] }, StringSplitOptions.RemoveEmptyEntries );
				if ( coords.Length != 3 ) throw new ArgumentException( Resources.ERR_3_ELEMENTS );
				double x = Double.Parse( coords[ 0 ].Trim(), culture );
				double y = Double.Parse( coords[ 1 ].Trim(), culture );
				double z = Double.Parse( coords[ 2 ].Trim(), culture );
				// Parsed text is scaled the same way, so "0 3 4" becomes (0, 0.6, 0.8).
				double norm = x * x + y * y + z * z;
				if ( BS.IsZero( norm ) ) throw new ArgumentException( Resources.ERR_NOT_NULL );
				norm = Math.Sqrt( norm ); x /= norm; y /= norm; z /= norm;
				return new SVector3( x, y, z );
			}
			else
				return base.ConvertFrom( context, culture, value );
		}
	}
}
