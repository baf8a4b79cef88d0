/*
 * Shows a zero-based index as a one-based number: 0 becomes 1 and 4 becomes 5. Any negative index
 * is shown as a dash.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace BrideFen.Converters
{
    [ValueConversion(typeof(int), typeof(string))]
    public class IndexToNumberConverter : OneWayValueConverterBase
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var val = (int)value;
            return val >= 0 ? (++val).ToString(CultureInfo.InvariantCulture) : "-";
        }
    }
}
