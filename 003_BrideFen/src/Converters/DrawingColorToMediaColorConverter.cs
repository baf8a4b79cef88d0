/*
 * Two-way converter between System.Drawing and WPF colors. Each direction is delegated to the
 * ToMediaColor or ToDrawingColor extension method.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace BrideFen.Converters
{
    [ValueConversion(typeof(System.Drawing.Color), typeof(System.Windows.Media.Color))]
    public class DrawingColorToMediaColorConverter : IValueConverter
    {
        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((System.Drawing.Color)value).ToMediaColor();
        }

        /// <summary>
        /// This class implements IValueConverter directly rather than the one-way base, so this
        /// reverse direction works in TwoWay bindings. Each direction unboxes its input, and a
        /// value of the wrong color type throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((System.Windows.Media.Color)value).ToDrawingColor();
        }

        #endregion
    }
}
