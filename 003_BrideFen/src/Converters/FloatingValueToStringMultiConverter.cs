/*
 * Formats the first double or float among the bound values, using the first string among them as
 * the composite format.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace BrideFen.Converters
{
    [ValueConversion(typeof(object), typeof(string))]
    public class FloatingValueToStringMultiConverter : OneWayMultiValueConverterBase
    {
        public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var convVal = values.FirstOrDefault(x => x is double || x is float);
            var formatVal = values.FirstOrDefault(x => x is string);
            // Both must be present, but their positions in the array do not matter. Example: [2.5,
            // "{0:F1} mm"] gives 2.5 mm.
            if (convVal == null || formatVal == null)
            {
                throw new ArgumentException("Unable to convert value.");
            }
            return string.Format(CultureInfo.DefaultThreadCurrentUICulture, (string)formatVal, convVal);
        }
    }
}
