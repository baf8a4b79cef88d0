using System;
using System.Globalization;
using System.Windows.Data;

namespace BrideFen.Converters
{
	/// <summary>
	/// Converts an zero-based index to a one-based index representation. 
	/// </summary>
	[ValueConversion(typeof(int), typeof(string))]
	public class ZeroBasedIntToOneBasedIntConverter : OneWayValueConverterBase
	{
		/// <summary>
		/// The value must be an int; the result is an int for non-negative input and a string dash
		/// otherwise.
		/// </summary>
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var val = (int)value;
			if (val >= 0)
			{
				// For example, index 0 is shown as 1.
				val = val + 1;
				return val;
			}
			else
				return "-";
		}
	}

}
