/*
 * Maps true to full opacity and false to half opacity.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace BrideFen.Converters
{
    [ValueConversion(typeof(bool), typeof(double))]
    public class BooleanToOpacityConverter: OneWayValueConverterBase
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The 1 is widened to double, so both branches return a boxed double (1.0 or 0.5).
            return (bool) value ? 1 : 0.5;
        }
    }
}
