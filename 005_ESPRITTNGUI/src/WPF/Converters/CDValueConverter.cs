/*
 * Formats a custom setting's stored string value for display, according to the setting's type. The
 * values array must hold the EspCustomSettingType in slot 0 and the Constant list in slot 1. Slot
 * 1 is only used for user-defined enums. Slot 2 holds the raw value text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using EspritTNGCustomDataIO.Classes;
using EspritTNGCustomDataIO.Enums;
using static System.Convert;

namespace ESPRIT_TNG.UI.WPF.Converters
{
    internal class CDValueConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var type = (EspCustomSettingType) values[0];

            if (type == EspCustomSettingType.Boolean)
            {
				// Only the exact string "True" displays as True. Anything else, including null or
				// "true", displays as False.
				if ("True".Equals(values[2]))
				{
					return "True";
				}
				else
				{
					return "False";
				}
			}
            else if (type == EspCustomSettingType.Integer || type == EspCustomSettingType.String)
                return values[2];
            else if (type == EspCustomSettingType.UserDefinedEnum)
            {
                // The stored text is an integer, matched against each constant's Value, and that
                // constant's Caption is shown. For example, "2" shows the caption of the constant
                // whose Value is 2, or an empty string if no constant matches. A missing list or
                // unparsable text returns an exception object as the value.
                var constants = values[1] as IEnumerable<Constant>;
                if (constants == null)
                    return new ArgumentNullException("Internal Data Error (CDType Converter 1.0)");
                int intValue;
                if (!int.TryParse(values[2] as string, out intValue))
                    return new ArgumentNullException("Internal Data Error (CDType Converter 1.0)");
                var constant = constants.FirstOrDefault(c => c.Value == intValue);
                return constant != null ? constant.Caption : "";
            }


            else if (type == EspCustomSettingType.Double)
            {
                // The text is parsed with the invariant culture, so it uses a period as the
                // decimal separator. It is shown with three decimals in the current culture, so
                // "1.5" becomes "1.500" in English.
                var doubleValue = System.Convert.ToDouble((string)values[2], CultureInfo.InvariantCulture);
                var stringValue = doubleValue.ToString("F3");
                return stringValue;
            }
            // Any setting type not handled above throws.
            throw new ArgumentOutOfRangeException();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
