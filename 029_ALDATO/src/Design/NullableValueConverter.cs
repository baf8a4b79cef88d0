/*
 * Makes the converter T null-aware. Blank or whitespace text converts to null, and null converts
 * to the PropEmpty resource text. Everything else is delegated to a single static instance of T
 * shared by all uses of this generic type.
 */
using System;
using System.ComponentModel;
using System.Globalization;

using ALDATO.Properties;

namespace ALDATO.Design {
	class NullableValueConverter<T> : TypeConverter
		where T : TypeConverter, new() {

		static TypeConverter baseTypeConverter = new T();

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			// Strings are always accepted so that blank input reaches ConvertFrom even when T
			// itself cannot read strings.
			if(sourceType == typeof(string)) return true;
			return baseTypeConverter.CanConvertFrom(context, sourceType);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
			if(destinationType == typeof(string)) return true;
			return baseTypeConverter.CanConvertTo(context, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
			if(value is string && string.IsNullOrWhiteSpace(value as string)) return null;
			// Non-blank text still has to be understood by T, and its exceptions propagate.
			return baseTypeConverter.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
			if(destinationType == typeof(string) && value == null) return Resources.PropEmpty;
			return baseTypeConverter.ConvertTo(context, culture, value, destinationType);
		}
	}
}
