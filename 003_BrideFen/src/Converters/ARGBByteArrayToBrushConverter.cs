/*
 * Builds a solid brush from a byte array whose entries are read in the order alpha, red, green,
 * blue.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace BrideFen.Converters
{
    [ValueConversion(typeof(byte[]), typeof(Brush))]
    public class ARGBByteArrayToBrushConverter : OneWayValueConverterBase
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var array = (byte[])value;
            // Needs at least four bytes or the indexing throws, and extra bytes are ignored.
            // Example: {255, 255, 0, 0} gives opaque red.
            return new SolidColorBrush(new Color { A = array[0], R = array[1], G = array[2], B = array[3] });
        }
    }
}
