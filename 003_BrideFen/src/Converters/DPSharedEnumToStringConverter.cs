using System;
using System.Globalization;
using System.Text;

namespace BrideFen.Converters
{
    public class DPSharedEnumToStringConverter<T> : OneWayValueConverterBase where T : struct, IComparable, IFormattable, IConvertible
    {
        /// <summary>
        /// Converts a <see cref="enum"/> to <see cref="string"/>
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>System.Object.</returns>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Type type = typeof(T);

            // T may be any struct meeting the constraints, so non-enum types are accepted at
            // compile time and show as empty text here.
            if (!(type.IsEnum))
            {
                return "";
            }


            // Invariant culture keeps the key independent of the UI culture. For an enum Color
            // with value Red, the key is "EN_Color_Red".
            string resourceKey = string.Format(CultureInfo.InvariantCulture, "EN_{0}_{1}", type.Name, Enum.GetName(type, value));
            // If no resource has this key, the raw enum name from ToString is shown instead.
            return BrideFen.Properties.Resources.ResourceManager.GetString(resourceKey) ?? value.ToString();
        }
    }
}
