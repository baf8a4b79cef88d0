/*
 * Localizes enum values by looking up a resource named EN_{enum type name}_{member name}, falling
 * back to the value's ToString. The subclasses below only fix the enum type so that XAML can
 * create them without generic syntax.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using BrideFen.Properties;

namespace BrideFen.Converters
{
    public class EnumToStringConverter<T> : OneWayValueConverterBase where T : struct, IComparable, IFormattable, IConvertible
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var typ = typeof(T);
            // The constraint also admits non-enum structs such as int, and for those every value
            // converts to an empty string.
            if (!typ.IsEnum)
            {
                return string.Empty;
            }
            // A value that matches no member gives a null name, so the key ends in the underscore.
            // A null value makes Enum.GetName throw.
            var key = string.Format(CultureInfo.InvariantCulture, @"EN_{0}_{1}", typ.Name, Enum.GetName(typ, value));
            // DefaultThreadCurrentCulture is null unless it has been set, and ResourceManager then
            // uses the current UI culture. The binding's culture argument is not consulted.
            return Resources.ResourceManager.GetString(key, CultureInfo.DefaultThreadCurrentCulture) ??
                   value.ToString();
        }
    }

    [ValueConversion(typeof(CoolantMode), typeof(string))]
    public class CoolantModeToStringConverter : EnumToStringConverter<CoolantMode>
    {
    }

    [ValueConversion(typeof(MotionType), typeof(string))]
    public class MotionTypeToStringConverter : EnumToStringConverter<MotionType>
    {
    }

    [ValueConversion(typeof(OffsetSide), typeof(string))]
    public class OffsetSideToStringConverter : EnumToStringConverter<OffsetSide>
    {
    }

    [ValueConversion(typeof(StatusItemType), typeof(string))]
    public class StatusItemTypeToStringConverter : EnumToStringConverter<StatusItemType>
    {
    }

    [ValueConversion(typeof(Metadata.UnitSystem), typeof(string))]
    public class UnitSystemToStringConverter : EnumToStringConverter<Metadata.UnitSystem>
    {
    }

    [ValueConversion(typeof(MeasurementElementType), typeof(string))]
    public class MeasurementElementTypeToStringConverter : EnumToStringConverter<MeasurementElementType>
    {
    }
}
