/*
 * Adds a string-typed entry point to the EUnit enum converter, so the imperial converter can reuse
 * this lookup as its fallback.
 */
using System;
using System.Windows.Data;

namespace BrideFen.Converters
{
    [ValueConversion(typeof(Metadata.EUnit), typeof(string))]
    public class EUnitToMetricStringConverter : EnumToStringConverter<Metadata.EUnit>
    {
        public string ConvertToString(object value)
        {
            return (string)Convert(value, typeof(Metadata.EUnit), null, null);
        }
    }
}
