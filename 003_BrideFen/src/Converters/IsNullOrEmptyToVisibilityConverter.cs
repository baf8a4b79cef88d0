using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace BrideFen.Converters
{
	/// <summary>
	/// Return Collapsed if the value is null, otherwise Visible.
	/// </summary>
	[ValueConversion(typeof(string), typeof(Visibility))]
	public class IsNullOrEmptyToVisibilityConverter : OneWayValueConverterBase
	{
		/// <summary>
		/// Only null collapses; an empty string stays Visible despite the class name.
		/// </summary>
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value == null ? Visibility.Collapsed : Visibility.Visible;
		}
	}
}
