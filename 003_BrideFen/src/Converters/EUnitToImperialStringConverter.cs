/*
 * Localizes an EUnit value with an imperial-specific resource string. When no such string exists,
 * it falls back to the metric converter's text.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using BrideFen.Properties;

namespace BrideFen.Converters
{
    [ValueConversion(typeof(Metadata.EUnit), typeof(string))]
    public class EUnitToImperialStringConverter : OneWayValueConverterBase
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ConvertToString(value);
        }

        public string ConvertToString(object value)
        {
            var typ = typeof(Metadata.EUnit);
            // Example: a member named X gives the key EN_EUnit_X_Imperial.
            var key = string.Format(CultureInfo.InvariantCulture, @"EN_{0}_{1}_Imperial", typ.Name, Enum.GetName(typ, value));
            // On a miss, a new metric converter is created for each call. It tries EN_EUnit_X and
            // finally falls back to the enum's own ToString.
            return Resources.ResourceManager.GetString(key) ??
                   new EUnitToMetricStringConverter().ConvertToString(value);
        }
    }
}
