/*
 * Turns a boolean flag and a style name, given as the converter parameter, into a FontStyle. It
 * falls back to Normal when the flag is off.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace BrideFen.Converters
{
    [ValueConversion(typeof(bool), typeof(FontStyles))]
    public sealed class BooleanToFontStyleConverter : OneWayValueConverterBase
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null parameter or a false value returns Normal before the parameter is ever cast
            // to string.
            if (parameter == null || !(bool)value)
            {
                return FontStyles.Normal;
            }
                // Matching ignores case. For example, true with parameter Italic is lowered to
                // italic and yields FontStyles.Italic, while any unknown name throws
                // ArgumentException.
                switch (((string)parameter).ToLowerInvariant())
                {
                    case "normal":
                        return FontStyles.Normal;
                    case "italic":
                        return FontStyles.Italic;
                    case "oblique":
                        return FontStyles.Oblique;
                    default:
                        throw new ArgumentException("fontName");
                }
        }
    }
}
