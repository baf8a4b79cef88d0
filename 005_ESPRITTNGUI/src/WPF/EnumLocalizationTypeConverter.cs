using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using ESPRIT_TNG.Properties;

namespace ESPRIT_TNG.UI.WPF
{
    /// <summary>
    /// Shows an enum value as its localized text: the resource "Type_Value" where there is one,
    /// else the value's name. Converting back finds the value with that text.
    /// </summary>
    public class EnumLocalizationTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is Enum))
                return null;
            var text = Resources.ResourceManager.GetString(value.GetType().Name + "_" + value, culture);
            return string.IsNullOrEmpty(text) ? value.ToString() : text;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!targetType.IsEnum)
                return null;
            return Enum.GetValues(targetType).Cast<object>()
                .FirstOrDefault(v => Equals(Convert(v, typeof(string), parameter, culture), value));
        }
    }
}
