/*
 * One-way converter that inverts a boolean. The value must be a boxed bool, so null or any other
 * type makes the cast throw.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace BrideFen.Converters
{
    [ValueConversion(typeof(bool), typeof(bool))]
    public class BooleanNegationConverter : OneWayValueConverterBase
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }
    }
}
