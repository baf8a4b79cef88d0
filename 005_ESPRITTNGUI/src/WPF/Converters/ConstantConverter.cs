/*
 * Translates between a user-defined enum setting's stored value string and the position of its
 * matching constant in the list. The static CurrentCD must hold the setting being edited before
 * the binding runs. Both directions return 0 when no such enum setting is set or the input has the
 * wrong type.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using EspritTNGCustomDataIO.Classes;
using EspritTNGCustomDataIO.Enums;
using static System.Convert;

namespace ESPRIT_TNG.UI.WPF.Converters
{
    internal class ConstantConverter : IValueConverter
    {
        #region Properties

        public static CustomSetting CurrentCD { private get; set; }


        #endregion
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (CurrentCD == null || CurrentCD.Type != EspCustomSettingType.UserDefinedEnum || !(value is string)) return 0;
            int intValue;
            if (!int.TryParse((string) value, out intValue)) return "0";
            // For example, "3" gives the position of the constant whose Value is 3.
            return CurrentCD.UserDefinedEnum.IndexOf(c => c.Value == intValue);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (CurrentCD == null || CurrentCD.Type != EspCustomSettingType.UserDefinedEnum || !(value is int))
                return 0;
            var index = (int) value;
            // A negative index, such as no selection, leaves the source value unchanged.
            if (index < 0) return Binding.DoNothing;
            // The constant at that position has its Value written back as a string. An index past
            // the end makes First throw.
            return CurrentCD.UserDefinedEnum.Skip(index).First().Value.ToString();
        }

        #endregion

    }
}
