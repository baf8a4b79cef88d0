using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace Infragistics.Win
{
    /// <summary>
    /// Provides a type converter to convert <see cref="ICondition"/> objects to and from various other representations.
    /// </summary>
	public sealed class IConditionTypeConverter : TypeConverter
	{
		#region Base Class Overrides

		#region CanConvertTo

		/// <summary>
		/// Returns whether this converter can convert an object of the given type to the type of this converter.
		/// </summary>
		/// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that provides a format context.</param>
		/// <param name="destinationType">A <see cref="T:System.Type"></see> that represents the type you want to convert to.</param>
		/// <returns>
		/// true if this converter can perform the conversion; otherwise, false.
		/// </returns>
		public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
		{
			// Conversion to the condition types themselves is supported.
			// 
			if ( SupportedTypes.Contains( destinationType ) )
				return true;

			if ( destinationType == typeof( string ) )
				return true;

			return base.CanConvertTo( context, destinationType );
		}

		#endregion // CanConvertTo

		#region ConvertTo

		/// <summary>
		/// Converts the given value object to the specified type.
		/// </summary>
		/// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that provides a format context.</param>
		/// <param name="culture">A <see cref="T:System.Globalization.CultureInfo"></see>. If null is passed, the current culture is assumed.</param>
		/// <param name="value">The <see cref="T:System.Object"></see> to convert.</param>
		/// <param name="destinationType">The <see cref="T:System.Type"></see> to convert the value parameter to.</param>
		/// <returns>
		/// An <see cref="T:System.Object"></see> that represents the converted value.
		/// </returns>
		public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
		{
			if( null == destinationType )
				throw new ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_173") );

            // Returns the value itself when it is a condition, or null otherwise; no conversion
            // between condition types is performed.
            if ( SupportedTypes.Contains( destinationType ) )
                return value as ICondition;

			if ( destinationType == typeof( string ) )
			{
				// The string form is the runtime type's short name, for example "RangeCondition";
				// null gives the localized "none" text.
				if ( null != value )
					return value.GetType( ).Name;

				return Shared.SR.GetString( "LS_IConditionTypeConverter_None" );
			}

			return base.ConvertTo( context, culture, value, destinationType );
		}

		#endregion ConvertTo

		#endregion // Base Class Overrides

		#region SupportedTypes

		internal static IList<Type> SupportedTypes
		{
			get
			{
				// A new array is built on each access, so callers cannot alter the supported set
				// through this list.
				return new Type[] { typeof( OperatorCondition ), typeof( RangeCondition ), typeof( ContainedInListCondition ) };
			}
		}
		
		#endregion // SupportedTypes
	}
}
