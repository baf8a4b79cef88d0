#region Using directives

using System;
using System.ComponentModel;
using System.Globalization;

using Infragistics.Win.Misc;
using Infragistics.Win.Printing;

#endregion //Using directives


namespace Infragistics.Win.Design
{
    /// <summary>
    /// Type converter to convert the ZoomProperties object to and from a string
    /// </summary>
    public class ZoomPropertiesTypeConverter : ExpandableObjectConverter
    {		
        #region CanConvertTo

        /// <summary>
        /// Determines whether or not this object can convert to the specified type
        /// </summary>
        /// <param name="context"></param>
        /// <param name="destinationType">Type to check for</param>
        /// <returns>True if this object can convert to the specified type</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // We are only doing string conversions in the type converter 
            // All others will call on it's base class methods.
            if (destinationType == typeof(string))
                return true;

            // Types other than string are left to the expandable converter.
            return base.CanConvertTo(context, destinationType);
        }
		#endregion //CanConvertTo	
        
        #region ConvertTo

        /// <summary>
        /// Converts this object to the specified type
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value">The object being converter</param>
        /// <param name="destinationType">Type to convert to</param>
        /// <returns></returns>
        public override object ConvertTo(
            ITypeDescriptorContext context,
            CultureInfo culture,
            object value,
            Type destinationType)
        {
            // Only a ZoomProperties value converted to string is handled here; everything else,
            // including null, goes to the base converter.
            ZoomProperties prop = destinationType == typeof(string) ? value as ZoomProperties : null; 

            // The string is the type name, not the zoom values, so it cannot be parsed back into a
            // ZoomProperties object.
            if (prop == null)
                return base.ConvertTo(context, culture, value, destinationType);
            else
                // get the name of the object 
                return prop.GetType().Name;
        }
        #endregion //ConvertTo

        #region CanConvertFrom

        /// <summary>
        /// Determines whether or not this object can convert from a specified type
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sourceType">The type of object to convert</param>
        /// <returns>True if the object can be converted from the specified type</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;

            return base.CanConvertFrom(context, sourceType);
        }

        #endregion //CanConvertFrom

        #region ConvertFrom

        /// <summary>
        /// Converts the specified object to an object of this type.
        /// </summary>
        /// <remarks>
        /// This method is really here ensure a null conversion when you try to 
        /// convert "" to an object of this type.  This seems to be done when trying to clear out
        /// a value in a grid.  You will always get a null object back from the grid an no actual
        /// value.  Since an empty string is never movable to this object, we just simply return
        /// null.  If the value is not a string or an empty string, then we should just pass it
        /// on to its base class.
        /// </remarks>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value">The specified object to convert</param>
        /// <returns></returns>
        public override object ConvertFrom(
            ITypeDescriptorContext context,
            CultureInfo culture,
            object value)
        {
            string text = value as string;

            // An empty string converts to null, which clears the value. Any other string goes to
            // the base converter, which may reject it.
            if (text != null && text.Length == 0)
                return null;
            else
                return base.ConvertFrom(context, culture, value);
        }

        #endregion //ConvertFrom	
    }
}
