using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace BrideFen.Converters
{
	/// <summary>
	/// Return Collapsed if the string is null or empty, otherwise Visible.
	/// </summary>
	[ValueConversion(typeof(string), typeof(Visibility))]
	public class StringIsNullOrEmptyToVisibilityConverter : OneWayValueConverterBase
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Any non-string value, such as a number, counts as empty and collapses the target.
			return string.IsNullOrEmpty(value as string) ? Visibility.Collapsed : Visibility.Visible;
		}
	}

}
