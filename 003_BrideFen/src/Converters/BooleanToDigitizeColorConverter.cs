/*
 * Picks a background brush from a boolean: false gives the shared white brush, and true gives a
 * solid brush with RGB FF DC B9.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace BrideFen.Converters
{
    [ValueConversion(typeof(bool), typeof(System.Windows.Media.Brush))]
    public class BooleanToDigitizeColorConverter : OneWayValueConverterBase
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A new brush is created on each true conversion. The white one is the frozen, shared
            // Brushes instance.
            return !(bool)value
                ? Brushes.White
                : new SolidColorBrush(Color.FromRgb(0xff, 0xdc, 0xb9));
        }
    }
}
