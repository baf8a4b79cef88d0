using System;
using System.ComponentModel;
using System.Globalization;
using Infragistics.Shared.Serialization;

namespace Infragistics.Shared
{
	/// <summary>
	/// Used to convert primitive object to and from a string.
	/// </summary>
	public sealed class PrimitiveTypeConverter : TypeConverter
	{
		#region CanConvertFrom

		/// <summary>
		/// Determines whether this converter can convert an object in the given source type to the native type of the converter using the specified context.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="sourceType">A Type that represents the type from which you wish to convert.</param>
		/// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if ( sourceType == typeof(string) )
				return true;

			return base.CanConvertFrom(context, sourceType);
		}

		#endregion // CanConvertFrom		

		#region CanConvertTo

		/// <summary>
		/// Determines whether this converter can convert the object to the specified type, using the specified context.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="destinationType">A Type that represents the type to which you wish to convert this converter.</param>
		/// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if ( destinationType == typeof(string) )
				return true;

			return base.CanConvertTo(context, destinationType);
		}

		#endregion // CanConvertTo

		#region ConvertFrom

		/// <summary>
		/// Converts the given object to the converter's native type.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="culture">An optional CultureInfo. If not supplied, the current culture is assumed.</param>
		/// <param name="value">The object to convert.</param>
		/// <returns>An Object that represents the converted value.</returns>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// Without a context, instance and property descriptor there is no current value to
			// give a target type, so the input is returned unchanged.
			if ( null == context || 
				null == context.Instance ||
				null == context.PropertyDescriptor )
			{
				return value;
			}

			object curValue = context.PropertyDescriptor.GetValue( context.Instance );

            if (curValue == null)
            {
                // If the value is empty, we should just return null
                //
                if (value == null)
                    return value;
                if (value is string)
                {
                    // When the current value is null, an empty string keeps it null and any other
                    // string is returned as is, unconverted. A non-string input skips this block
                    // and reaches curValue.GetType() while curValue is null.
                    if(((string)value).Length < 1)
                        return curValue;
                    else
                        return value;
                }
            }
            else if (curValue == System.DBNull.Value)
			{
                // If the value is empty, we should just return DBNull.Value
                //
				if (value == null || value == System.DBNull.Value)
					return value;

				if (value is string && ((string)value).Length < 1)
					return curValue;

				return value;
			}
            // Handle cases where the value is empty for our various primitive 
            // types.  In those cases, we just want to return the default value
            //
            else if (value is string && ((string)value).Length < 1)
                return PrimitiveTypeUITypeEditor.GetDefaultValueForType(curValue.GetType());

			try
			{
				// On a failed conversion the property keeps its current value instead of raising
				// an error.
				return Utils.ConvertValue( value, curValue.GetType(), culture );
			}
			catch
			{
				return curValue;
			}
		}

		#endregion // ConvertFrom		

		#region ConvertTo

		/// <summary>
		/// Converts the given value object to the specified type, using the specified context and culture information.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="culture">A CultureInfo. If null is passed, the current culture is assumed.</param>
		/// <param name="value">The Object to convert.</param>
		/// <param name="destinationType">The Type to convert the value parameter to</param>
		/// <returns>An Object that represents the converted value.</returns>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
		{
			object ret;

			if (destinationType == typeof(string))
			{

				// Sometimes Visual Studio will call this method later with a null value.               
				if ( null == value )
					return string.Empty;
                else
                    if (value == null || value == System.DBNull.Value)
                        return SR.GetString("DBNullLiteral");
				
				try
				{
					ret = Utils.ConvertValue( value, destinationType, culture );
				}
				catch
				{
					// If conversion to string fails, the value's own ToString is used.
					ret = value.ToString();
				}
			}
			else 
			{
				return base.ConvertTo(context, culture, value, destinationType);
			}

			return ret;
		}

		#endregion // ConvertTo
	}
}
