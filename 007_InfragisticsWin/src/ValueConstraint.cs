#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// Restrictions on the values an editor or a style property accepts: a list of allowed values,
	/// a fixed value, inclusive and exclusive bounds, lengths, a regular expression, digit counts,
	/// whether null is allowed and the type the value is checked as. It also holds the conversion
	/// of values to a data type that the editors share.
	/// </summary>
	public class ValueConstraint
	{
		#region Nested types

		/// <summary>
		/// The type converters to try when a value is converted to a data type.
		/// </summary>
		public class TypeConverterInfo
		{
			/// <summary>Converts from the value's type into the data type.</summary>
			internal TypeConverter convertFromTypeConverter;

			/// <summary>Converts the value into the data type.</summary>
			internal TypeConverter convertToTypeConverter;

			/// <summary>Whether the convert-from converter is tried before the convert-to one.</summary>
			internal bool useConvertFromTypeConverterFirst = true;
		}

		#endregion // Nested types

		#region Member variables

		private static bool useTypeConverterToConvertValue = true;

		private IValueList enumeration;
		private object fixedValue;
		private object maxExclusive;
		private object maxInclusive;
		private object minExclusive;
		private object minInclusive;
		private int maxLength = -1;
		private int minLength = -1;
		private int totalDigits = -1;
		private int fractionDigits = -1;
		private string regexPattern;
		private DefaultableBoolean nullable = DefaultableBoolean.Default;
		private ValidateAsType validateAsType = ValidateAsType.None;

		#endregion // Member variables

		#region Constraints

		/// <summary>
		/// The list of allowed values; a value must be the data value of one of its items.
		/// </summary>
		public IValueList Enumeration
		{
			get { return this.enumeration; }
			set { this.enumeration = value; }
		}

		public bool HasEnumeration
		{
			get { return null != this.enumeration; }
		}

		/// <summary>
		/// The only value allowed.
		/// </summary>
		public object FixedValue
		{
			get { return this.fixedValue; }
			set { this.fixedValue = value; }
		}

		public bool HasFixedValue
		{
			get { return IsSet(this.fixedValue); }
		}

		/// <summary>
		/// Values must be less than this.
		/// </summary>
		public object MaxExclusive
		{
			get { return this.maxExclusive; }
			set { this.maxExclusive = value; }
		}

		public bool HasMaxExclusive
		{
			get { return IsSet(this.maxExclusive); }
		}

		/// <summary>
		/// Values must be less than or equal to this.
		/// </summary>
		public object MaxInclusive
		{
			get { return this.maxInclusive; }
			set { this.maxInclusive = value; }
		}

		public bool HasMaxInclusive
		{
			get { return IsSet(this.maxInclusive); }
		}

		/// <summary>
		/// Values must be greater than this.
		/// </summary>
		public object MinExclusive
		{
			get { return this.minExclusive; }
			set { this.minExclusive = value; }
		}

		public bool HasMinExclusive
		{
			get { return IsSet(this.minExclusive); }
		}

		/// <summary>
		/// Values must be greater than or equal to this.
		/// </summary>
		public object MinInclusive
		{
			get { return this.minInclusive; }
			set { this.minInclusive = value; }
		}

		public bool HasMinInclusive
		{
			get { return IsSet(this.minInclusive); }
		}

		/// <summary>
		/// The greatest length of the value's text; -1 for none.
		/// </summary>
		public int MaxLength
		{
			get { return this.maxLength; }
			set { this.maxLength = value; }
		}

		public bool HasMaxLength
		{
			get { return this.maxLength >= 0; }
		}

		/// <summary>
		/// The least length of the value's text; -1 for none.
		/// </summary>
		public int MinLength
		{
			get { return this.minLength; }
			set { this.minLength = value; }
		}

		public bool HasMinLength
		{
			get { return this.minLength >= 0; }
		}

		/// <summary>
		/// The most digits a number may have; -1 for no limit.
		/// </summary>
		public int TotalDigits
		{
			get { return this.totalDigits; }
			set { this.totalDigits = value; }
		}

		public bool HasTotalDigits
		{
			get { return this.totalDigits >= 0; }
		}

		/// <summary>
		/// The most digits a number may have after the decimal point; -1 for no limit.
		/// </summary>
		public int FractionDigits
		{
			get { return this.fractionDigits; }
			set { this.fractionDigits = value; }
		}

		public bool HasFractionDigits
		{
			get { return this.fractionDigits >= 0; }
		}

		/// <summary>
		/// A regular expression the whole text of the value must match.
		/// </summary>
		public string RegexPattern
		{
			get { return this.regexPattern; }
			set { this.regexPattern = value; }
		}

		public bool HasRegexPattern
		{
			get { return null != this.regexPattern && this.regexPattern.Length > 0; }
		}

		/// <summary>
		/// Whether null (or DBNull) is allowed; only False rejects it.
		/// </summary>
		public DefaultableBoolean Nullable
		{
			get { return this.nullable; }
			set { this.nullable = value; }
		}

		/// <summary>
		/// The kind of value the value must convert to, whatever the data type is.
		/// </summary>
		public ValidateAsType ValidateAsType
		{
			get { return this.validateAsType; }
			set { this.validateAsType = value; }
		}

		private bool HasValidateAsType
		{
			get { return ValidateAsType.None != this.validateAsType && ValidateAsType.Unknown != this.validateAsType; }
		}

		/// <summary>
		/// Whether any restriction is set.
		/// </summary>
		public bool HasAnyConstraints
		{
			get
			{
				return this.HasEnumeration || this.HasFixedValue
					|| this.HasMaxExclusive || this.HasMaxInclusive || this.HasMinExclusive || this.HasMinInclusive
					|| this.HasMaxLength || this.HasMinLength || this.HasTotalDigits || this.HasFractionDigits
					|| this.HasRegexPattern || DefaultableBoolean.False == this.nullable || this.HasValidateAsType;
			}
		}

		private static bool IsSet(object value)
		{
			return null != value && !(value is DBNull);
		}

		#endregion // Constraints

		#region Merge

		/// <summary>
		/// Takes each restriction of source that this instance does not set; restrictions set here
		/// are kept.
		/// </summary>
		public void Merge(ValueConstraint source)
		{
			this.Merge(source, ValueConstraintFlags.All);
		}

		/// <summary>
		/// Like <see cref="Merge(ValueConstraint)"/>, except that the enumeration of source is
		/// taken only when flags include <see cref="ValueConstraintFlags.Enumeration"/>.
		/// </summary>
		public void Merge(ValueConstraint source, ValueConstraintFlags flags)
		{
			if (null == source || source == this)
				return;

			if (!this.HasEnumeration && 0 != (flags & ValueConstraintFlags.Enumeration))
				this.enumeration = source.enumeration;
			if (!this.HasFixedValue)
				this.fixedValue = source.fixedValue;
			if (!this.HasMaxExclusive)
				this.maxExclusive = source.maxExclusive;
			if (!this.HasMaxInclusive)
				this.maxInclusive = source.maxInclusive;
			if (!this.HasMinExclusive)
				this.minExclusive = source.minExclusive;
			if (!this.HasMinInclusive)
				this.minInclusive = source.minInclusive;
			if (!this.HasMaxLength)
				this.maxLength = source.maxLength;
			if (!this.HasMinLength)
				this.minLength = source.minLength;
			if (!this.HasTotalDigits)
				this.totalDigits = source.totalDigits;
			if (!this.HasFractionDigits)
				this.fractionDigits = source.fractionDigits;
			if (!this.HasRegexPattern)
				this.regexPattern = source.regexPattern;
			if (DefaultableBoolean.Default == this.nullable)
				this.nullable = source.nullable;
			if (!this.HasValidateAsType)
				this.validateAsType = source.validateAsType;
		}

		/// <summary>
		/// Takes every restriction of source, replacing the ones set here. With cloneEnumeration
		/// an enumeration that is a <see cref="ValueList"/> is copied; otherwise it is shared.
		/// </summary>
		public void InitializeFrom(ValueConstraint source, bool cloneEnumeration)
		{
			if (null == source || source == this)
				return;

			ValueList valueList = source.enumeration as ValueList;
			this.enumeration = cloneEnumeration && null != valueList ? valueList.Clone() : source.enumeration;
			this.fixedValue = source.fixedValue;
			this.maxExclusive = source.maxExclusive;
			this.maxInclusive = source.maxInclusive;
			this.minExclusive = source.minExclusive;
			this.minInclusive = source.minInclusive;
			this.maxLength = source.maxLength;
			this.minLength = source.minLength;
			this.totalDigits = source.totalDigits;
			this.fractionDigits = source.fractionDigits;
			this.regexPattern = source.regexPattern;
			this.nullable = source.nullable;
			this.validateAsType = source.validateAsType;
		}

		#endregion // Merge

		#region Validate

		/// <summary>
		/// Checks the value against the restrictions. The value and the bounds are compared as
		/// dataType (the value's own type when null). Returns false and sets errorMsg when a
		/// restriction is not met.
		/// </summary>
		public bool Validate(object value, Type dataType, ValueConstraintFlags flags, IFormatProvider formatProvider, string format, ref string errorMsg)
		{
			if (!IsSet(value))
			{
				if (DefaultableBoolean.False == this.nullable)
					return Fail(ref errorMsg, "LMSG_ValueConstraint_Nullable");

				return true;
			}

			Type type = null != dataType ? UnderlyingType(dataType) : value.GetType();
			if (typeof(object) == type)
				type = value.GetType();

			object typedValue = ValueToDataValue(value, type, formatProvider, format);

			// a value of a known kind must convert to it
			ValidateAsType typeKind = GetValidateAsTypeFromType(type);
			if (null == typedValue && ValidateAsType.Unknown != typeKind && ValidateAsType.None != typeKind)
				return Fail(ref errorMsg, "LMSG_ValueConstraint_DataType", type.Name);

			if (this.HasValidateAsType && null == ValueToDataValue(value, GetTypeFromValidateAsType(this.validateAsType), formatProvider, format))
				return Fail(ref errorMsg, "LMSG_ValueConstraint_DataType", this.validateAsType);

			if (null == typedValue)
				typedValue = value;

			if (this.HasFixedValue && 0 != Compare(typedValue, this.fixedValue, type, formatProvider, format))
				return Fail(ref errorMsg, "LMSG_ValueConstraint_FixedValue", this.fixedValue);

			if (this.HasEnumeration && 0 != (flags & ValueConstraintFlags.Enumeration) && !this.IsInEnumeration(typedValue, type, formatProvider, format))
				return Fail(ref errorMsg, "LMSG_ValueConstraint_Enumeration");

			if (this.HasMinInclusive && Compare(typedValue, this.minInclusive, type, formatProvider, format) < 0)
				return Fail(ref errorMsg, "LMSG_ValueConstraint_MinInclusive", this.minInclusive);

			if (this.HasMinExclusive && Compare(typedValue, this.minExclusive, type, formatProvider, format) <= 0)
				return Fail(ref errorMsg, "LMSG_ValueConstraint_MinExclusive", this.minExclusive);

			if (this.HasMaxInclusive && Compare(typedValue, this.maxInclusive, type, formatProvider, format) > 0)
				return Fail(ref errorMsg, "LMSG_ValueConstraint_MaxInclusive", this.maxInclusive);

			if (this.HasMaxExclusive && Compare(typedValue, this.maxExclusive, type, formatProvider, format) >= 0)
				return Fail(ref errorMsg, "LMSG_ValueConstraint_MaxExclusive", this.maxExclusive);

			if (this.HasMinLength || this.HasMaxLength)
			{
				int length = GetLength(typedValue, formatProvider, format);

				if (this.HasMinLength && length < this.minLength)
					return Fail(ref errorMsg, "LMSG_ValueConstraint_MinLength", this.minLength);

				if (this.HasMaxLength && length > this.maxLength)
					return Fail(ref errorMsg, "LMSG_ValueConstraint_MaxLength", this.maxLength);
			}

			if (this.HasRegexPattern)
			{
				string text = ToText(typedValue, formatProvider, format);
				if (!Regex.IsMatch(text, "^(?:" + this.regexPattern + ")$"))
					return Fail(ref errorMsg, "LMSG_ValueConstraint_RegexPattern", this.regexPattern);
			}

			if (this.HasTotalDigits || this.HasFractionDigits)
			{
				int total, fraction;
				if (CountDigits(typedValue, out total, out fraction))
				{
					if (this.HasTotalDigits && total > this.totalDigits)
						return Fail(ref errorMsg, "LMSG_ValueConstraint_TotalDigits", this.totalDigits);

					if (this.HasFractionDigits && fraction > this.fractionDigits)
						return Fail(ref errorMsg, "LMSG_ValueConstraint_FractionDigits", this.fractionDigits);
				}
			}

			return true;
		}

		private static bool Fail(ref string errorMsg, string resourceName, params object[] args)
		{
			errorMsg = SR.GetString(resourceName, args);
			return false;
		}

		private bool IsInEnumeration(object typedValue, Type type, IFormatProvider formatProvider, string format)
		{
			for (int i = 0, count = this.enumeration.ItemCount; i < count; i++)
			{
				object item = this.enumeration.GetValue(i);
				if (IsSet(item) && 0 == Compare(typedValue, item, type, formatProvider, format))
					return true;
			}

			return false;
		}

		/// <summary>
		/// Compares the value with the bound converted to the type; values that can't be ordered
		/// are compared by their text.
		/// </summary>
		private static int Compare(object typedValue, object bound, Type type, IFormatProvider formatProvider, string format)
		{
			object typedBound = ValueToDataValue(bound, type, formatProvider, format);
			if (null == typedBound)
				typedBound = bound;

			IComparable comparable = typedValue as IComparable;
			if (null != comparable && null != typedBound && typedValue.GetType() == typedBound.GetType())
				return comparable.CompareTo(typedBound);

			if (object.Equals(typedValue, typedBound))
				return 0;

			return string.CompareOrdinal(ToText(typedValue, formatProvider, format), ToText(typedBound, formatProvider, format));
		}

		private static string ToText(object value, IFormatProvider formatProvider, string format)
		{
			IFormattable formattable = value as IFormattable;
			if (null != formattable && null != format && format.Length > 0)
				return formattable.ToString(format, formatProvider);

			return Convert.ToString(value, formatProvider ?? CultureInfo.CurrentCulture);
		}

		private static int GetLength(object value, IFormatProvider formatProvider, string format)
		{
			Array array = value as Array;
			if (null != array)
				return array.Length;

			return ToText(value, formatProvider, format).Length;
		}

		/// <summary>
		/// Counts the significant digits of a number and those after its decimal point.
		/// </summary>
		private static bool CountDigits(object value, out int total, out int fraction)
		{
			total = fraction = 0;

			decimal number;
			try
			{
				if (!(value is IConvertible) || value is string || value is bool || value is DateTime || value is char)
					return false;

				number = Convert.ToDecimal(value, CultureInfo.InvariantCulture);
			}
			catch (Exception)
			{
				return false;
			}

			string text = Math.Abs(number).ToString(CultureInfo.InvariantCulture);
			int point = text.IndexOf('.');
			string integral = point >= 0 ? text.Substring(0, point) : text;
			string fractional = point >= 0 ? text.Substring(point + 1).TrimEnd('0') : string.Empty;

			integral = integral.TrimStart('0');
			fraction = fractional.Length;
			total = integral.Length + fraction;
			return true;
		}

		#endregion // Validate

		#region Static members

		/// <summary>
		/// Whether values are converted with type converters (and formatted through the shared
		/// utilities) before the framework's conversions are tried.
		/// </summary>
		public static bool UseTypeConverterToConvertValue
		{
			get { return useTypeConverterToConvertValue; }
			set { useTypeConverterToConvertValue = value; }
		}

		/// <summary>
		/// Returns the converters for converting a value of valueType into convertToType.
		/// </summary>
		public static TypeConverterInfo GetTypeConverterInfo(Type valueType, Type convertToType)
		{
			TypeConverterInfo info = new TypeConverterInfo();

			if (null != convertToType)
				info.convertFromTypeConverter = TypeDescriptor.GetConverter(convertToType);
			if (null != valueType)
				info.convertToTypeConverter = TypeDescriptor.GetConverter(valueType);

			return info;
		}

		/// <summary>
		/// The percent symbol of the format provider (or of the current culture).
		/// </summary>
		public static string GetPercentSymbol(IFormatProvider formatProvider)
		{
			return NumberFormatInfo.GetInstance(formatProvider).PercentSymbol;
		}

		/// <summary>
		/// The kind of value a data type is checked as: None without a type, Unknown for types
		/// that are not checked by kind.
		/// </summary>
		public static ValidateAsType GetValidateAsTypeFromType(Type type)
		{
			if (null == type)
				return ValidateAsType.None;

			type = UnderlyingType(type);

			switch (Type.GetTypeCode(type))
			{
				case TypeCode.String:
				case TypeCode.Char:
					return ValidateAsType.Text;
				case TypeCode.Boolean:
					return ValidateAsType.Boolean;
				case TypeCode.Byte:
				case TypeCode.SByte:
				case TypeCode.Int16:
				case TypeCode.UInt16:
				case TypeCode.Int32:
				case TypeCode.UInt32:
				case TypeCode.Int64:
				case TypeCode.UInt64:
					return ValidateAsType.Integer;
				case TypeCode.Single:
				case TypeCode.Double:
				case TypeCode.Decimal:
					return ValidateAsType.Decimal;
				case TypeCode.DateTime:
					return ValidateAsType.DateTime;
			}

			if (typeof(TimeSpan) == type)
				return ValidateAsType.TimeSpan;

			return ValidateAsType.Unknown;
		}

		private static Type GetTypeFromValidateAsType(ValidateAsType validateAsType)
		{
			switch (validateAsType)
			{
				case ValidateAsType.Text:
					return typeof(string);
				case ValidateAsType.Boolean:
					return typeof(bool);
				case ValidateAsType.Integer:
					return typeof(long);
				case ValidateAsType.Decimal:
					return typeof(decimal);
				case ValidateAsType.DateTime:
					return typeof(DateTime);
				case ValidateAsType.TimeSpan:
					return typeof(TimeSpan);
			}

			return null;
		}

		private static Type UnderlyingType(Type type)
		{
			Type underlying = System.Nullable.GetUnderlyingType(type);
			return null != underlying ? underlying : type;
		}

		/// <summary>
		/// Converts the value to convertToType. Null and DBNull give null (DBNull for the DBNull
		/// type); a value that can't be converted gives null.
		/// </summary>
		public static object ValueToDataValue(object valueToConvert, Type convertToType, IFormatProvider formatProvider, string format)
		{
			return ValueToDataValue(valueToConvert, convertToType, formatProvider, format, null);
		}

		/// <summary>
		/// As above, trying the given type converters first.
		/// </summary>
		public static object ValueToDataValue(object valueToConvert, Type convertToType, IFormatProvider formatProvider, string format, TypeConverterInfo typeConverterInfo)
		{
			if (null == convertToType)
				return valueToConvert;

			if (!IsSet(valueToConvert))
				return typeof(DBNull) == convertToType ? (object)DBNull.Value : null;

			Type type = UnderlyingType(convertToType);

			if (type.IsInstanceOfType(valueToConvert))
				return valueToConvert;

			CultureInfo culture = formatProvider as CultureInfo;

			if (useTypeConverterToConvertValue && null != typeConverterInfo)
			{
				object converted;
				if (typeConverterInfo.useConvertFromTypeConverterFirst)
				{
					if (ConvertFrom(typeConverterInfo.convertFromTypeConverter, valueToConvert, culture, out converted)
						|| ConvertTo(typeConverterInfo.convertToTypeConverter, valueToConvert, type, culture, out converted))
						return converted;
				}
				else
				{
					if (ConvertTo(typeConverterInfo.convertToTypeConverter, valueToConvert, type, culture, out converted)
						|| ConvertFrom(typeConverterInfo.convertFromTypeConverter, valueToConvert, culture, out converted))
						return converted;
				}
			}

			try
			{
				if (typeof(string) == type)
					return ToText(valueToConvert, formatProvider, format);

				string text = valueToConvert as string;

				if (type.IsEnum)
				{
					if (null != text)
						return Enum.Parse(type, text.Trim(), true);

					return Enum.ToObject(type, Convert.ChangeType(valueToConvert, Enum.GetUnderlyingType(type), CultureInfo.InvariantCulture));
				}

				if (null != text)
				{
					text = text.Trim();
					if (0 == text.Length)
						return null;

					object parsed = ParseText(text, type, formatProvider, format);
					if (null != parsed)
						return parsed;
				}
				else if (valueToConvert is IConvertible && typeof(IConvertible).IsAssignableFrom(type) && typeof(DBNull) != type)
				{
					return Convert.ChangeType(valueToConvert, type, formatProvider ?? CultureInfo.CurrentCulture);
				}
			}
			catch (Exception)
			{
			}

			if (useTypeConverterToConvertValue)
			{
				object converted;
				if (ConvertFrom(TypeDescriptor.GetConverter(type), valueToConvert, culture, out converted)
					|| ConvertTo(TypeDescriptor.GetConverter(valueToConvert), valueToConvert, type, culture, out converted))
					return converted;
			}

			return null;
		}

		private static object ParseText(string text, Type type, IFormatProvider formatProvider, string format)
		{
			IFormatProvider provider = formatProvider ?? CultureInfo.CurrentCulture;

			switch (Type.GetTypeCode(type))
			{
				case TypeCode.DateTime:
					DateTime date;
					if (null != format && format.Length > 0 && DateTime.TryParseExact(text, format, provider, DateTimeStyles.AllowWhiteSpaces, out date))
						return date;
					return DateTime.Parse(text, provider, DateTimeStyles.AllowWhiteSpaces);
				case TypeCode.Boolean:
					return bool.Parse(text);
				case TypeCode.Char:
					return 1 == text.Length ? (object)text[0] : null;
				case TypeCode.Byte:
				case TypeCode.SByte:
				case TypeCode.Int16:
				case TypeCode.UInt16:
				case TypeCode.Int32:
				case TypeCode.UInt32:
				case TypeCode.Int64:
				case TypeCode.UInt64:
				case TypeCode.Decimal:
					decimal number = decimal.Parse(text, NumberStyles.Any, provider);
					return Convert.ChangeType(number, type, provider);
				case TypeCode.Single:
				case TypeCode.Double:
					double real = double.Parse(text, NumberStyles.Any, provider);
					return Convert.ChangeType(real, type, provider);
			}

			if (typeof(TimeSpan) == type)
				return TimeSpan.Parse(text);

			if (typeof(Guid) == type)
				return new Guid(text);

			return null;
		}

		private static bool ConvertFrom(TypeConverter converter, object value, CultureInfo culture, out object converted)
		{
			converted = null;
			try
			{
				if (null != converter && converter.CanConvertFrom(value.GetType()))
				{
					converted = converter.ConvertFrom(null, culture, value);
					return null != converted;
				}
			}
			catch (Exception)
			{
			}

			return false;
		}

		private static bool ConvertTo(TypeConverter converter, object value, Type type, CultureInfo culture, out object converted)
		{
			converted = null;
			try
			{
				if (null != converter && converter.CanConvertTo(type))
				{
					converted = converter.ConvertTo(null, culture, value, type);
					return null != converted && type.IsInstanceOfType(converted);
				}
			}
			catch (Exception)
			{
			}

			return false;
		}

		#endregion // Static members
	}
}
