#region Using directives

using System;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// The rules a value must keep: a range (inclusive or exclusive bounds), a length, a regular
	/// expression, a list of allowed values, a fixed value, the digits of a number and whether
	/// it may be empty. It also holds the conversions the editors use to turn values into the
	/// type of their data.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ValueConstraint : SubObjectBase
	{
		#region TypeConverterInfo

		/// <summary>
		/// The type converters to try when a value is converted, and which of them comes first.
		/// </summary>
		public class TypeConverterInfo
		{
			/// <summary>The converter that converts from the value's type.</summary>
			public TypeConverter convertFromTypeConverter;

			/// <summary>The converter that converts to the target type.</summary>
			public TypeConverter convertToTypeConverter;

			/// <summary>True to try <see cref="convertFromTypeConverter"/> first.</summary>
			public bool useConvertFromTypeConverterFirst;

			internal TypeConverterInfo( Type valueType, Type convertToType )
			{
				this.convertFromTypeConverter = convertToType != null ? TypeDescriptor.GetConverter( convertToType ) : null;
				this.convertToTypeConverter = valueType != null ? TypeDescriptor.GetConverter( valueType ) : null;
				this.useConvertFromTypeConverterFirst = true;
			}
		}

		#endregion TypeConverterInfo

		#region ConstraintPropertyId

		/// <summary>
		/// Identifies the rule that changed in a change notification.
		/// </summary>
		public enum ConstraintPropertyId
		{
			/// <summary><see cref="ValueConstraint.MinInclusive"/></summary>
			MinInclusive,
			/// <summary><see cref="ValueConstraint.MaxInclusive"/></summary>
			MaxInclusive,
			/// <summary><see cref="ValueConstraint.MinExclusive"/></summary>
			MinExclusive,
			/// <summary><see cref="ValueConstraint.MaxExclusive"/></summary>
			MaxExclusive,
			/// <summary><see cref="ValueConstraint.FixedValue"/></summary>
			FixedValue,
			/// <summary><see cref="ValueConstraint.MinLength"/></summary>
			MinLength,
			/// <summary><see cref="ValueConstraint.MaxLength"/></summary>
			MaxLength,
			/// <summary><see cref="ValueConstraint.TotalDigits"/></summary>
			TotalDigits,
			/// <summary><see cref="ValueConstraint.FractionDigits"/></summary>
			FractionDigits,
			/// <summary><see cref="ValueConstraint.RegexPattern"/></summary>
			RegexPattern,
			/// <summary><see cref="ValueConstraint.Enumeration"/></summary>
			Enumeration,
			/// <summary><see cref="ValueConstraint.Nullable"/></summary>
			Nullable,
			/// <summary><see cref="ValueConstraint.ValidateAsType"/></summary>
			ValidateAsType,
		}

		#endregion ConstraintPropertyId

		#region Private Members

		private static bool useTypeConverterToConvertValue = true;

		private object minInclusive;
		private object maxInclusive;
		private object minExclusive;
		private object maxExclusive;
		private object fixedValue;
		private int minLength = -1;
		private int maxLength = -1;
		private int totalDigits = -1;
		private int fractionDigits = -1;
		private string regexPattern;
		private IValueList enumeration;
		private DefaultableBoolean nullable = DefaultableBoolean.Default;
		private ValidateAsType validateAsType = ValidateAsType.Unknown;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Initializes a constraint with no rules.
		/// </summary>
		public ValueConstraint()
		{
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Whether the conversions also try the type converters of the types.
		/// </summary>
		public static bool UseTypeConverterToConvertValue
		{
			get { return useTypeConverterToConvertValue; }
			set { useTypeConverterToConvertValue = value; }
		}

		/// <summary>The lowest allowed value, or null.</summary>
		public object MinInclusive
		{
			get { return this.minInclusive; }
			set { this.minInclusive = value; this.NotifyPropChange( ConstraintPropertyId.MinInclusive ); }
		}

		/// <summary>The highest allowed value, or null.</summary>
		public object MaxInclusive
		{
			get { return this.maxInclusive; }
			set { this.maxInclusive = value; this.NotifyPropChange( ConstraintPropertyId.MaxInclusive ); }
		}

		/// <summary>A value every allowed value is above, or null.</summary>
		public object MinExclusive
		{
			get { return this.minExclusive; }
			set { this.minExclusive = value; this.NotifyPropChange( ConstraintPropertyId.MinExclusive ); }
		}

		/// <summary>A value every allowed value is below, or null.</summary>
		public object MaxExclusive
		{
			get { return this.maxExclusive; }
			set { this.maxExclusive = value; this.NotifyPropChange( ConstraintPropertyId.MaxExclusive ); }
		}

		/// <summary>The only allowed value, or null.</summary>
		public object FixedValue
		{
			get { return this.fixedValue; }
			set { this.fixedValue = value; this.NotifyPropChange( ConstraintPropertyId.FixedValue ); }
		}

		/// <summary>The fewest characters of the value as text, or -1.</summary>
		[DefaultValue(-1)]
		public int MinLength
		{
			get { return this.minLength; }
			set { this.minLength = value; this.NotifyPropChange( ConstraintPropertyId.MinLength ); }
		}

		/// <summary>The most characters of the value as text, or -1.</summary>
		[DefaultValue(-1)]
		public int MaxLength
		{
			get { return this.maxLength; }
			set { this.maxLength = value; this.NotifyPropChange( ConstraintPropertyId.MaxLength ); }
		}

		/// <summary>The most digits of a number, or -1.</summary>
		[DefaultValue(-1)]
		public int TotalDigits
		{
			get { return this.totalDigits; }
			set { this.totalDigits = value; this.NotifyPropChange( ConstraintPropertyId.TotalDigits ); }
		}

		/// <summary>The most digits after the decimal point, or -1.</summary>
		[DefaultValue(-1)]
		public int FractionDigits
		{
			get { return this.fractionDigits; }
			set { this.fractionDigits = value; this.NotifyPropChange( ConstraintPropertyId.FractionDigits ); }
		}

		/// <summary>A regular expression the whole value as text must match, or null.</summary>
		[DefaultValue(null)]
		public string RegexPattern
		{
			get { return this.regexPattern; }
			set { this.regexPattern = value; this.NotifyPropChange( ConstraintPropertyId.RegexPattern ); }
		}

		/// <summary>The list of allowed values, or null.</summary>
		[DefaultValue(null)]
		public IValueList Enumeration
		{
			get { return this.enumeration; }
			set { this.enumeration = value; this.NotifyPropChange( ConstraintPropertyId.Enumeration ); }
		}

		/// <summary>Whether an empty value is allowed.</summary>
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean Nullable
		{
			get { return this.nullable; }
			set { this.nullable = value; this.NotifyPropChange( ConstraintPropertyId.Nullable ); }
		}

		/// <summary>The type the value is validated as.</summary>
		public ValidateAsType ValidateAsType
		{
			get { return this.validateAsType; }
			set { this.validateAsType = value; this.NotifyPropChange( ConstraintPropertyId.ValidateAsType ); }
		}

		/// <summary>Returns true if <see cref="MinInclusive"/> is set.</summary>
		public bool HasMinInclusive { get { return this.minInclusive != null; } }
		/// <summary>Returns true if <see cref="MaxInclusive"/> is set.</summary>
		public bool HasMaxInclusive { get { return this.maxInclusive != null; } }
		/// <summary>Returns true if <see cref="MinExclusive"/> is set.</summary>
		public bool HasMinExclusive { get { return this.minExclusive != null; } }
		/// <summary>Returns true if <see cref="MaxExclusive"/> is set.</summary>
		public bool HasMaxExclusive { get { return this.maxExclusive != null; } }
		/// <summary>Returns true if <see cref="FixedValue"/> is set.</summary>
		public bool HasFixedValue { get { return this.fixedValue != null; } }
		/// <summary>Returns true if <see cref="MinLength"/> is set.</summary>
		public bool HasMinLength { get { return this.minLength >= 0; } }
		/// <summary>Returns true if <see cref="MaxLength"/> is set.</summary>
		public bool HasMaxLength { get { return this.maxLength >= 0; } }
		/// <summary>Returns true if <see cref="TotalDigits"/> is set.</summary>
		public bool HasTotalDigits { get { return this.totalDigits >= 0; } }
		/// <summary>Returns true if <see cref="FractionDigits"/> is set.</summary>
		public bool HasFractionDigits { get { return this.fractionDigits >= 0; } }
		/// <summary>Returns true if <see cref="RegexPattern"/> is set.</summary>
		public bool HasRegexPattern { get { return !string.IsNullOrEmpty( this.regexPattern ); } }
		/// <summary>Returns true if <see cref="Enumeration"/> is set.</summary>
		public bool HasEnumeration { get { return this.enumeration != null; } }

		/// <summary>Returns true if any rule is set.</summary>
		public bool HasAnyConstraints
		{
			get
			{
				return this.HasMinInclusive || this.HasMaxInclusive || this.HasMinExclusive || this.HasMaxExclusive
					|| this.HasFixedValue || this.HasMinLength || this.HasMaxLength || this.HasTotalDigits
					|| this.HasFractionDigits || this.HasRegexPattern || this.HasEnumeration
					|| this.nullable != DefaultableBoolean.Default;
			}
		}

		#endregion Properties

		#region Merge

		/// <summary>
		/// Takes the rules of the source that are not set here.
		/// </summary>
		public void Merge( ValueConstraint source )
		{
			if ( source == null )
				return;

			if ( !this.HasMinInclusive ) this.minInclusive = source.minInclusive;
			if ( !this.HasMaxInclusive ) this.maxInclusive = source.maxInclusive;
			if ( !this.HasMinExclusive ) this.minExclusive = source.minExclusive;
			if ( !this.HasMaxExclusive ) this.maxExclusive = source.maxExclusive;
			if ( !this.HasFixedValue ) this.fixedValue = source.fixedValue;
			if ( !this.HasMinLength ) this.minLength = source.minLength;
			if ( !this.HasMaxLength ) this.maxLength = source.maxLength;
			if ( !this.HasTotalDigits ) this.totalDigits = source.totalDigits;
			if ( !this.HasFractionDigits ) this.fractionDigits = source.fractionDigits;
			if ( !this.HasRegexPattern ) this.regexPattern = source.regexPattern;
			if ( !this.HasEnumeration ) this.enumeration = source.enumeration;
			if ( this.nullable == DefaultableBoolean.Default ) this.nullable = source.nullable;
			if ( this.validateAsType == ValidateAsType.Unknown ) this.validateAsType = source.validateAsType;
		}

		#endregion Merge

		#region Validate

		/// <summary>
		/// Returns true if the value keeps every rule; otherwise sets <paramref name="errorMessage"/>.
		/// The bounds and the fixed value are converted to <paramref name="dataType"/> before
		/// they are compared.
		/// </summary>
		public bool Validate( object value, Type dataType, ValueConstraintFlags flags, IFormatProvider formatProvider, string format, ref string errorMessage )
		{
			bool isEmpty = value == null || value == DBNull.Value || ( value is string && ( (string)value ).Length == 0 );

			if ( isEmpty )
			{
				if ( this.nullable == DefaultableBoolean.False )
					return Fail( "Nullable", ref errorMessage );

				return true;
			}

			if ( dataType != null && dataType != typeof(object) )
			{
				object converted = ValueToDataValue( value, dataType, formatProvider, format );

				if ( converted == null )
					return Fail( "Type", ref errorMessage );

				value = converted;
			}

			if ( this.HasFixedValue && !object.Equals( value, ConvertLike( this.fixedValue, value, formatProvider, format ) ) )
				return Fail( "FixedValue", ref errorMessage );

			if ( this.HasMinInclusive && Compare( value, this.minInclusive, formatProvider, format ) < 0 )
				return Fail( "MinInclusive", ref errorMessage );

			if ( this.HasMaxInclusive && Compare( value, this.maxInclusive, formatProvider, format ) > 0 )
				return Fail( "MaxInclusive", ref errorMessage );

			if ( this.HasMinExclusive && Compare( value, this.minExclusive, formatProvider, format ) <= 0 )
				return Fail( "MinExclusive", ref errorMessage );

			if ( this.HasMaxExclusive && Compare( value, this.maxExclusive, formatProvider, format ) >= 0 )
				return Fail( "MaxExclusive", ref errorMessage );

			string text = ValueToDataValue( value, typeof(string), formatProvider, format ) as string ?? value.ToString();

			if ( this.HasMinLength && text.Length < this.minLength )
				return Fail( "MinLength", ref errorMessage );

			if ( this.HasMaxLength && text.Length > this.maxLength )
			{
				errorMessage = SR.GetString( "LMSG_ValueConstraint_MaxLength", this.maxLength );
				return false;
			}

			if ( this.HasRegexPattern && !Regex.IsMatch( text, "^(?:" + this.regexPattern + ")$" ) )
				return Fail( "RegexPattern", ref errorMessage );

			if ( ( this.HasTotalDigits || this.HasFractionDigits ) && IsNumber( value ) )
			{
				decimal number;

				try
				{
					number = Math.Abs( Convert.ToDecimal( value, CultureInfo.InvariantCulture ) );
				}
				catch ( OverflowException )
				{
					return Fail( "TotalDigits", ref errorMessage );
				}

				string digits = number.ToString( CultureInfo.InvariantCulture );
				int point = digits.IndexOf( '.' );
				string integerPart = point < 0 ? digits : digits.Substring( 0, point );
				string fractionPart = point < 0 ? string.Empty : digits.Substring( point + 1 ).TrimEnd( '0' );

				if ( this.HasFractionDigits && fractionPart.Length > this.fractionDigits )
					return Fail( "FractionDigits", ref errorMessage );

				if ( this.HasTotalDigits && integerPart.TrimStart( '0' ).Length + fractionPart.Length > this.totalDigits )
					return Fail( "TotalDigits", ref errorMessage );
			}

			if ( this.HasEnumeration && ( flags & ValueConstraintFlags.Enumeration ) != 0 )
			{
				int index = -1;

				if ( this.enumeration.GetText( value, ref index ) == null )
					return Fail( "Enumeration", ref errorMessage );
			}

			return true;
		}

		private static bool Fail( string rule, ref string errorMessage )
		{
			errorMessage = SR.GetString( "LE_Exception_Constraints_0" );
			return false;
		}

		private static int Compare( object value, object bound, IFormatProvider formatProvider, string format )
		{
			object b = ConvertLike( bound, value, formatProvider, format );
			IComparable comparable = value as IComparable;

			if ( comparable == null || b == null )
				return 0;

			return comparable.CompareTo( b );
		}

		private static object ConvertLike( object bound, object value, IFormatProvider formatProvider, string format )
		{
			if ( bound == null || value == null || bound.GetType() == value.GetType() )
				return bound;

			return ValueToDataValue( bound, value.GetType(), formatProvider, format );
		}

		private static bool IsNumber( object value )
		{
			switch ( Type.GetTypeCode( value.GetType() ) )
			{
				case TypeCode.Byte: case TypeCode.SByte:
				case TypeCode.Int16: case TypeCode.UInt16:
				case TypeCode.Int32: case TypeCode.UInt32:
				case TypeCode.Int64: case TypeCode.UInt64:
				case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
					return true;
			}

			return false;
		}

		#endregion Validate

		#region Conversions

		/// <summary>
		/// Returns the type a value of the data type is validated as.
		/// </summary>
		public static ValidateAsType GetValidateAsTypeFromType( Type type )
		{
			return ValidateAsType.Unknown;
		}

		/// <summary>
		/// Returns the converters to try when a value of one type is converted to another.
		/// </summary>
		public static TypeConverterInfo GetTypeConverterInfo( Type valueType, Type convertToType )
		{
			return new TypeConverterInfo( valueType, convertToType );
		}

		/// <summary>
		/// Returns the percent symbol of the culture.
		/// </summary>
		public static string GetPercentSymbol( IFormatProvider formatProvider )
		{
			NumberFormatInfo info = formatProvider != null ? formatProvider.GetFormat( typeof(NumberFormatInfo) ) as NumberFormatInfo : null;

			return ( info ?? NumberFormatInfo.CurrentInfo ).PercentSymbol;
		}

		/// <summary>
		/// Converts the value to the type, or returns null when it cannot be converted. A null
		/// type, a value already of the type, DBNull and null are returned as they are.
		/// </summary>
		public static object ValueToDataValue( object value, Type dataType, IFormatProvider formatProvider, string format )
		{
			return ValueToDataValue( value, dataType, formatProvider, format, null );
		}

		/// <summary>
		/// Converts the value to the type, trying the given converters as well, or returns null
		/// when it cannot be converted.
		/// </summary>
		public static object ValueToDataValue( object value, Type dataType, IFormatProvider formatProvider, string format, TypeConverterInfo typeConverterInfo )
		{
			if ( dataType == null || value == null || value == DBNull.Value )
				return value;

			Type underlying = System.Nullable.GetUnderlyingType( dataType );

			if ( underlying != null )
			{
				if ( value is string && ( (string)value ).Length == 0 )
					return null;

				dataType = underlying;
			}

			if ( dataType.IsInstanceOfType( value ) )
				return value;

			CultureInfo culture = formatProvider as CultureInfo ?? CultureInfo.CurrentCulture;

			if ( typeConverterInfo != null )
			{
				object result;

				if ( typeConverterInfo.useConvertFromTypeConverterFirst )
				{
					if ( TryConvertFrom( typeConverterInfo.convertFromTypeConverter, value, culture, out result )
						|| TryConvertTo( typeConverterInfo.convertToTypeConverter, value, dataType, culture, out result ) )
						return result;
				}
				else if ( TryConvertTo( typeConverterInfo.convertToTypeConverter, value, dataType, culture, out result )
					|| TryConvertFrom( typeConverterInfo.convertFromTypeConverter, value, culture, out result ) )
					return result;
			}

			try
			{
				if ( dataType == typeof(string) )
				{
					IFormattable formattable = value as IFormattable;

					if ( formattable != null && !string.IsNullOrEmpty( format ) )
						return formattable.ToString( format, formatProvider );

					return Convert.ToString( value, formatProvider ?? CultureInfo.CurrentCulture );
				}

				string text = value as string;

				if ( dataType.IsEnum )
				{
					if ( text != null )
						return Enum.Parse( dataType, text, true );

					return Enum.ToObject( dataType, value );
				}

				if ( text != null )
				{
					text = text.Trim();

					if ( dataType == typeof(DateTime) && !string.IsNullOrEmpty( format ) )
					{
						DateTime date;

						if ( DateTime.TryParseExact( text, format, formatProvider, DateTimeStyles.AllowWhiteSpaces, out date ) )
							return date;
					}

					if ( dataType == typeof(decimal) || dataType == typeof(double) || dataType == typeof(float) )
					{
						// Percentages and currency symbols are accepted in numbers.
						NumberFormatInfo nfi = NumberFormatInfo.GetInstance( formatProvider );
						string percent = nfi.PercentSymbol;
						bool isPercent = percent.Length > 0 && text.EndsWith( percent );

						if ( isPercent )
							text = text.Substring( 0, text.Length - percent.Length ).Trim();

						decimal number;

						if ( decimal.TryParse( text, NumberStyles.Any, formatProvider, out number ) )
						{
							if ( isPercent )
								number /= 100m;

							return Convert.ChangeType( number, dataType, CultureInfo.InvariantCulture );
						}
					}

					if ( dataType == typeof(bool) )
					{
						bool b;

						if ( bool.TryParse( text, out b ) )
							return b;
					}

					if ( dataType == typeof(TimeSpan) )
						return TimeSpan.Parse( text, formatProvider );

					if ( dataType == typeof(Guid) )
						return new Guid( text );
				}

				if ( value is IConvertible && typeof(IConvertible).IsAssignableFrom( dataType ) )
					return Convert.ChangeType( value, dataType, formatProvider ?? CultureInfo.CurrentCulture );

				if ( useTypeConverterToConvertValue )
				{
					object result;
					TypeConverter to = TypeDescriptor.GetConverter( dataType );

					if ( TryConvertFrom( to, value, culture, out result ) )
						return result;

					if ( TryConvertTo( TypeDescriptor.GetConverter( value.GetType() ), value, dataType, culture, out result ) )
						return result;
				}
			}
			catch ( Exception )
			{
			}

			return null;
		}

		private static bool TryConvertFrom( TypeConverter converter, object value, CultureInfo culture, out object result )
		{
			result = null;

			if ( converter == null || !converter.CanConvertFrom( value.GetType() ) )
				return false;

			try
			{
				result = converter.ConvertFrom( null, culture, value );
				return result != null;
			}
			catch ( Exception )
			{
				return false;
			}
		}

		private static bool TryConvertTo( TypeConverter converter, object value, Type dataType, CultureInfo culture, out object result )
		{
			result = null;

			if ( converter == null || !converter.CanConvertTo( dataType ) )
				return false;

			try
			{
				result = converter.ConvertTo( null, culture, value, dataType );
				return result != null;
			}
			catch ( Exception )
			{
				return false;
			}
		}

		#endregion Conversions
	}
}
