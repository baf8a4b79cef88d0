using System;
using System.Globalization;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// Converter settings for the masked edit DisplayCharBase.
	/// </summary>
	public class CharTypeConverter : System.ComponentModel.CharConverter
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CharTypeConverter()
        {
        }

		/// <summary>
		/// Convert from string.
		/// </summary>
		/// <param name="context">Context</param>
		/// <param name="culture">Culture</param>
		/// <param name="value">String value</param>
		/// <returns>If value is a string of length one, returns the char.</returns>
		public override object ConvertFrom( System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, object value )
        {
            if ( value is string )
            {
                string s = (string)value;

                // Only single-character strings are converted here; anything else, including an
                // empty string, goes to CharConverter.
                if ( 1 == s.Length )
                {
                    return s[0];
                }
            }

            return base.ConvertFrom (context, culture, value);
        }
    }
}
