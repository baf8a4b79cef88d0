using System;
using System.Globalization;
using System.Windows.Data;

namespace BrideFen.Converters
{
	/// <summary>
	/// Return '-' if the string is null or empty.
	/// </summary>
	[ValueConversion(typeof(string), typeof(string))]
	public class StringIsNullOrEmptyToENDashConverter : OneWayValueConverterBase
	{
		/// <summary>
		/// A non-string value is treated like an empty string and also shows the dash.
		/// </summary>
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var str = value as string;
			if (!string.IsNullOrEmpty(str))
				return str;

			return @"-";
		}
	}

}
