/*
 * Shows a byte value (0 to 255) as a whole-number percentage string and parses such strings back
 * into a byte.
 */
using System;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Globalization;

namespace ALDATO.Design {
	class PercentageConverter : TypeConverter {
		/// <summary>
		/// Accepts one to three digits directly followed by '%', with optional surrounding
		/// whitespace only; no sign, decimals or space before '%'.
		/// </summary>
		private static readonly Regex rxValue = new Regex("^\\s*(\\d{1,3})\\%\\s*$", RegexOptions.Compiled);

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			if(sourceType == typeof(string)) return true;
			return base.CanConvertFrom(context,sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
			// A null input becomes 0.
			if(value == null) return (byte)0;
			if(value is string) {
				var strValue = value as string;
				var m = rxValue.Match(strValue);
				if(!m.Success) throw new FormatException(Properties.Resources.MSG_NonPercentageVector);
				var @int = long.Parse(m.Groups[1].Value, culture);
				// Percent is scaled to 0..255 with rounding and then clamped. For example, 50%
				// gives 127.5+0.5, floored to 128, and 999% clamps to 255.
				@int = (long)Math.Max(0, Math.Min(Math.Floor(@int*255/100.0+0.5),255));
				return (byte)@int;
			}
			return base.ConvertFrom(context, culture, value);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
			if(destinationType == typeof(string)) return true;
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
			if(destinationType == typeof(string)) {
				double?dblValue = Convert.ToDouble(value);
				// 128 gives 50.196+0.5, floored to 50, so it displays "50%" and round-trips with
				// ConvertFrom. A null value converts to 0 and displays "0%".
				dblValue = (double)Math.Max(0, Math.Min(Math.Floor(dblValue.Value*100/255+0.5),100));
                return string.Format("{0}%",(int)dblValue.Value);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

}
