/*
 * Base for single-value converters that only convert from source to target. ConvertBack throws
 * NotSupportedException naming the concrete class, so a TwoWay binding using a subclass fails when
 * it pushes a value back.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace BrideFen.Converters
{
    public abstract class OneWayValueConverterBase : IValueConverter
    {
        public abstract object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture,
                                                          "The class \"{0}\" does not support the method \"{1}\"", GetType().FullName, nameof(ConvertBack)));
        }
    }
}
