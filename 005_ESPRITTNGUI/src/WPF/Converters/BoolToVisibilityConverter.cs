/*
 * Maps a bool to a Visibility. By default true gives Visible and false gives Collapsed, and the
 * converter parameter can replace either value.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ESPRIT_TNG.UI.WPF.Converters
{
	internal class BoolToVisibilityConverter : IValueConverter
	{
		public BoolToVisibilityConverter()
		{
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
		  
			var trueValue = Visibility.Visible;
			var falseValue = Visibility.Collapsed;

			// Any input that is not a bool, including null, gives Hidden.
			if (!(value is bool))
				return Visibility.Hidden;
		   
		   
			// The parameter is a comma-separated list of Visibility names. One entry sets the
			// false value, and two entries set it from the second entry. Three entries with a
			// non-empty third set true from the third and false from the first. For example,
			// "Hidden,,Collapsed" maps true to Collapsed and false to Hidden.
			var invert = parameter?.ToString() ?? "";
			var values = invert.Split(',');

		   
			if (string.IsNullOrEmpty(invert))
				return (bool) value ? trueValue : falseValue;


			var numberOfValues = values.Length;

			if (numberOfValues > 1)
			{
				if (!string.IsNullOrEmpty(values[1]))
					Enum.TryParse(values[1], out falseValue);
			}
			else
			{
				Enum.TryParse(values[0], out falseValue);
			}

			if (numberOfValues > 2)
			{
				if (!string.IsNullOrEmpty(values[2]))
				{
					Enum.TryParse(values[2], out trueValue);
					Enum.TryParse(values[0], out falseValue);
				}
			}

			return  (bool) value ? trueValue : falseValue ;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
