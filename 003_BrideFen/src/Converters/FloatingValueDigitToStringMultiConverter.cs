/*
 * Formats a double with a fixed number of decimals, where the count comes from a second bound
 * value.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Data;

namespace BrideFen.Converters
{
    [ValueConversion(typeof(int), typeof(string))]
    public class FloatingValueDigitToStringMultiConverter : OneWayMultiValueConverterBase
    {
        public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // values[0] must be a boxed double and values[1] a boxed int. A float or any other
            // type makes the unboxing throw.
            return Convert((double)values[0], (int)values[1], culture);
        }

        public static string Convert(object value, int numberDigits, CultureInfo culture)
        {
            // Two digits build the format {0:0.00}, so 3.14159 shows as 3.14 with the culture's
            // decimal separator. A negative count makes Append throw.
            var formatString = new StringBuilder(@"{0:0.").Append('0', numberDigits).Append(@"}").ToString();
            return string.Format(CultureInfo.DefaultThreadCurrentUICulture, formatString, value);
        }
    }
}
