/*
 * Maps a boolean to a font weight. Note that true means Normal and false means Bold.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace BrideFen.Converters
{
    [ValueConversion(typeof(bool), typeof(FontWeight))]
    public class BooleanToFontWeightConverter : OneWayValueConverterBase
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert((bool)value);
        }

        /// <summary>
        /// Static overload so code can get the same weight without going through the binding
        /// interface.
        /// </summary>
        public static FontWeight Convert(bool isNormal)
        {
            return isNormal ? FontWeights.Normal : FontWeights.Bold;
        }
    }
}
