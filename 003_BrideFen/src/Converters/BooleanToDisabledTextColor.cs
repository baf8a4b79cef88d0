/*
 * Maps a boolean to a text brush from the predefined Brushes set: false gives black and true gives
 * gray.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace BrideFen.Converters
{
    [ValueConversion(typeof(bool), typeof(Brush))]
    public class BooleanToDisabledTextColor : OneWayValueConverterBase
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value ? Brushes.Black : Brushes.Gray;
        }
    }
}
