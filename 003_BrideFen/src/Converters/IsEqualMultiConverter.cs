/*
 * Returns true when the first two bound values are equal by object.Equals. Extra values are
 * ignored, fewer than two give false, and two nulls count as equal.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace BrideFen.Converters
{
    [ValueConversion(typeof(object), typeof(bool))]
    public class IsEqualMultiConverter : OneWayMultiValueConverterBase
    {
        public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return values.Length >= 2 && object.Equals(values[0], values[1]);
        }
    }
}
