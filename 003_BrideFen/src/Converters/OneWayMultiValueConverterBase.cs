/*
 * Base for multi-binding converters that only convert forward. Subclasses implement Convert and
 * inherit a ConvertBack that throws NotSupportedException naming the concrete class.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace BrideFen.Converters
{
    public abstract class OneWayMultiValueConverterBase : IMultiValueConverter
    {
        public abstract object Convert(object[] values, Type targetType, object parameter, CultureInfo culture);

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture,
                                                          string.Format("The class \"{0}\" does not support the method \"{1}\"", GetType().FullName,
                                                                        nameof(ConvertBack))));
        }

        /// <summary>
        /// Guard that subclasses can call first. It throws ArgumentException when fewer values than
        /// expected arrive (two by default), while extra values pass.
        /// </summary>
        protected void CheckValuesLength(object[] values, int expectedLength = 2)
        {
            bool b = values.Length < expectedLength;
            if (b)
            {
                throw new ArgumentException("values");
            }
        }
    }
}
