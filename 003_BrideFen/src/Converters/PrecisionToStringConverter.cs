/*
 * Treats the bound string as a composite format, fills it with zero and adds a plus-minus prefix.
 * For example, {0:0.000} gives ± 0.000 with the UI culture's decimal separator.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Data;

namespace BrideFen.Converters
{
    [ValueConversion(typeof(string), typeof(string))]
    public class PrecisionToStringConverter : OneWayValueConverterBase
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return "± " + string.Format(Thread.CurrentThread.CurrentUICulture, (string)value, 0);
        }
    }
}
