/*
 * Turns a WPF color into display text. Predefined colors show their Colors property name, and all
 * other colors show their channels in hex.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace BrideFen.Converters
{
    [ValueConversion(typeof(System.Windows.Media.Color), typeof(string))]
    public class MediaColorToStringConverter : OneWayValueConverterBase
    {
        private readonly Hashtable colorPropertiesHashtable;

        /// <summary>
        /// Builds a reverse map from color value to property name by reflecting over the static
        /// Colors properties. When two names share a value, the first property returned keeps it.
        /// </summary>
        public MediaColorToStringConverter()
        {
            var typ = typeof(Colors);
            var colorProperties = typ.GetProperties();

            colorPropertiesHashtable = new Hashtable(colorProperties.Length);
            
            foreach (var colorProp in colorProperties)
            {
                var propValue = (System.Windows.Media.Color)colorProp.GetValue(null, null);
                if (!colorPropertiesHashtable.ContainsKey(propValue))
                {
                    colorPropertiesHashtable.Add(propValue, colorProp.Name);
                }
            }
        }

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var color = (System.Windows.Media.Color)value;
            // Color has value equality, so a boxed key matches any color with the same channel
            // values.
            if (colorPropertiesHashtable.ContainsKey(color))
            {
                return colorPropertiesHashtable[color];
            }

            // Opaque colors omit alpha: R 18, G 52, B 86 gives #12 34 56, and the same color with
            // alpha 128 gives #80 12 34 56.
            return
                color.A == 255
                    ? string.Format(CultureInfo.InvariantCulture, "#{0:X2} {1:X2} {2:X2}", color.R, color.G, color.B)
                    : string.Format(CultureInfo.InvariantCulture, "#{0:X2} {1:X2} {2:X2} {3:X2}", color.A, color.R, color.G, color.B);
        }
    }
}
