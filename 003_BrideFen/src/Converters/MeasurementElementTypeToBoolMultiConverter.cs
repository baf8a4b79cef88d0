/*
 * Checks with HasFlag whether the first bound MeasurementElementType contains every bit of the
 * second.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace BrideFen.Converters
{
    [ValueConversion(typeof(MeasurementElementType), typeof(bool))]
    public class MeasurementElementTypeToBoolMultiConverter : OneWayMultiValueConverterBase
    {
        public override object Convert(object[] value, Type targetType, object parameter, CultureInfo culture)
        {
            var mainVal = (MeasurementElementType)value[0];
            var detailVal = (MeasurementElementType)value[1];
            // A zero second value always gives true. Both values must be boxed
            // MeasurementElementType, or the casts throw.
            return mainVal.HasFlag(detailVal);
        }
    }
}
