/*
 * Shows a boolean as a localized resource string: true gives IC_On and false gives IC_Off.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using BrideFen.Properties;

namespace BrideFen.Converters
{
    [ValueConversion(typeof(bool), typeof(string))]
    public class BooleanToOnOffStringConverter : OneWayValueConverterBase
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (bool)value ? Resources.IC_On : Resources.IC_Off;
        }
    }
}
