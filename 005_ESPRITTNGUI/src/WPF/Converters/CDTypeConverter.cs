/*
 * Casts an EspCustomSettingType to its int value and back. It returns null when the input has the
 * wrong type or the target type does not match exactly.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using EspritTNGCustomDataIO.Classes;
using EspritTNGCustomDataIO.Enums;
using static System.Convert;

namespace ESPRIT_TNG.UI.WPF.Converters
{
	internal class CDTypeConverter : IValueConverter
	{
		#region IValueConverter Members

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (!(value is EspCustomSettingType) || targetType != typeof(int)) return null;
			return (int) (EspCustomSettingType) value;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (!(value is int) || targetType != typeof(EspCustomSettingType)) return null;
			// The int is not checked against the defined members, so any number becomes an enum
			// value.
			return (EspCustomSettingType)((int)value);
		}

		#endregion
	}
}
