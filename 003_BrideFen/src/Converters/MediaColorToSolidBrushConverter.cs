/*
 * Wraps a bound WPF color in a new SolidColorBrush on each conversion. The value must be a boxed
 * Color, or the unboxing throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace BrideFen.Converters
{
    [ValueConversion(typeof(System.Windows.Media.Color), typeof(string))]
    public class MediaColorToSolidBrushConverter : OneWayValueConverterBase
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new SolidColorBrush((System.Windows.Media.Color)value);
        }
    }
}
