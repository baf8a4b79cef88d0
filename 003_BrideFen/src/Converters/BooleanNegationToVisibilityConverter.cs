/*
 * Inverts the bound boolean and passes the result to the ToVisability extension to get a
 * Visibility. Null or non-bool values make the cast throw.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace BrideFen.Converters
{
    [ValueConversion(typeof(bool), typeof(System.Windows.Visibility))]
    public class BooleanNegationToVisibilityConverter : OneWayValueConverterBase
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (!(bool)value).ToVisability();
        }
    }
}
