/*
 * Reports whether a double has a fractional part.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace BrideFen.Converters
{
    [ValueConversion(typeof(double), typeof(bool))]
    public class FloatingToBooleanConverter : OneWayValueConverterBase
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var val = (double)value;
            // Example: 2.5 gives true and 3.0 gives false. NaN and the infinities give false,
            // because the difference is NaN.
            return Math.Abs(val - Math.Round(val)) > 0;
        }
    }
}
