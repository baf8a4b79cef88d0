/*
 * Converts a bool to an integer index and back: false is 0 and true is 1.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Windows.Controls;
using System.Windows;
using Microsoft.WindowsAPICodePack.Dialogs;
using ESPRIT_TNG;
using ESPRIT_TNG.UI.WPF.CustomMarkupExtensions;
using System.Windows.Data;
using System.Xml.Serialization;
using System.IO.Compression;
using System.Windows;
using ESPRIT_TNG.UI.WPF.Converters;

namespace ESPRIT_TNG.UI.WPF.Converters
{
	class BoolToIndexConverter : IValueConverter
	{
		public BoolToIndexConverter()
		{
		}


		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
			{
				return 0;
			}
			else
			{
				// A value that is not null and not a bool throws an InvalidCastException here,
				// before the target type is checked.
				bool activeToggle = (bool)value;
				if (targetType != typeof(int))
					return null;

				return activeToggle ? 1 : 0;
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The incoming value must be an int, or this cast throws.
			int pos = (int)value;

			if (targetType == typeof(bool) || targetType == typeof(bool?))
			{
				// -1 means no selection and reads as false, like 0. Any index above 1 returns
				// null.
				if (pos == 0 || pos == -1)
				{
					return false;
				}
				else if (pos == 1)
				{
					return true;
				}
			}

			return null;

		}
	}
}
