using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ESPRIT_TNG.UI.WPF
{
    /// <summary>
    /// Shows an editor part only for the custom setting type given as the converter parameter.
    /// </summary>
    public class CSTypeTabSelector : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Equals(value, parameter) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
