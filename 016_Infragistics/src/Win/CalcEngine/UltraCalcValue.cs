using System;
using System.ComponentModel;
using System.Globalization;

using System.Security.Permissions;
using System.Runtime.Serialization.Formatters;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// A class that acts like an <see cref="Object"/> but has some additional methods for getting typed values.
	/// For example the value returned by ToDouble() will be the double value assigned to the <see cref="UltraCalcValue"/>
	/// or if that object was not set then 0.
	/// </summary>
	public class UltraCalcValue : IComparable, IConvertible
	{
		/// <summary>
		/// 1462 days (4 years and one day for leap year) between the 1900 and 1904 dates systems.
		/// </summary>
		private const double OffsetFor1904DateSystem = 1462;

		/// <summary>
		/// The minimum allowable double value to represent a date.
		/// </summary>
		private const double MinOaDate = -657435; //January 1, 100 A.D

		/// <summary>
		/// The maximum allowable double value to represent a date.
		/// </summary>
		private const double MaxOaDate = 2958466;

		private object value;

		/// <summary>
		/// Converts the object to an <see cref="IUltraCalcReference"/> if it holds a reference.
		/// </summary>
		/// <param name="willUseValueInCalculations">If this value is true then when the value is set to a reference then
		/// the value that is returned will convert the call to the referenced object's <see cref="IUltraCalcReference.Value"/> object.</param>
		/// <param name="errorValue">An object to be populated with the <see cref="UltraCalcErrorValue"> error value</see> if the object being operated on is an error value.</param>
		/// <returns>An <see cref="IUltraCalcReference"/> or null.</returns>
		private IUltraCalcReference ToReference( bool willUseValueInCalculations, out UltraCalcErrorValue errorValue )
		{
			// The flag is not consulted here, so references resolve the same way whether or not
			// the value feeds a calculation, and errorValue always comes back null.
			errorValue = null;
			// An error value held here is raised as an exception by the helper, so callers never
			// get it through errorValue.
			return this.ToReferenceHelper();
		}

		/// <summary>
        /// Initializes a new instance of the <see cref="UltraCalcValue"/> class.
		/// </summary>
		/// <param name="value">An object being wrapped or null.</param>
		public UltraCalcValue( object value )
		{
			this.Initialize(value);
		}

		internal void Initialize( object value )
		{
			// Exceptions are never stored as they are; they are turned into an error value so the
			// wrapper only ever holds data.
			if ( value is Exception)
			{
				this.ExceptionHandler(value as Exception); 
				return;
			}

			this.value = value;
		}

		/// <summary>
        /// Initializes a new instance of the <see cref="UltraCalcValue"/> class.
		/// </summary>
		public UltraCalcValue()
			: this( null ) { }


		/// <summary>
		/// Converts the value to an int using the current culture info.
		/// </summary>
		/// <returns>An integer.</returns>
		/// <exception cref="InvalidCastException">The value held cannot be converted to an int.</exception>
		/// <exception cref="OverflowException">The value being converted is beyond the limits and int.</exception>
		public int ToInt()
		{
			return this.ToInt( this.Culture );
		}

		/// <summary>
		/// Converts the value to an int using the specified IFormatProvider.
		/// </summary>
		/// <param name="provider">The provider.</param>
		/// <returns>An integer.</returns>
		/// <exception cref="InvalidCastException">The value held cannot be converted to an int.</exception>
		/// <exception cref="OverflowException">The value being converted is beyond the limits and int.</exception>
		public int ToInt( IFormatProvider provider)
		{
			// The conversion goes through decimal, so the cast to int truncates toward zero (2.7
			// gives 2, -2.7 gives -2), and a value outside the int range throws OverflowException.
			return (int)this.ToDecimal(provider);
		}

		/// <summary>
		/// Handler used by the constructor.
		/// </summary>
		/// <param name="e">The exception that caused this error.</param>
		private void ExceptionHandler(Exception e)
		{
			// An error exception already carries its error value, so that value is unwrapped
			// rather than wrapped a second time.
			if (e is UltraCalcErrorException)
			{
				this.value = ((UltraCalcErrorException)e).Value;
				return;
			}

			// Order matters: DivideByZeroException derives from ArithmeticException, so it must be
			// tested first to map to Div rather than Num.
			if (e is DivideByZeroException)
			{
				this.value = new UltraCalcErrorValue(UltraCalcErrorCode.Div, e.Message, e);
			}
			else if (e is ArithmeticException)
			{
				this.value = new UltraCalcErrorValue(UltraCalcErrorCode.Num, e.Message, e);
			}
			else if (e is InvalidCastException)
			{
				this.value = new UltraCalcErrorValue(UltraCalcErrorCode.Num, e.Message, e);
			}
			else if (e is FormatException)
			{
				this.value = new UltraCalcErrorValue(UltraCalcErrorCode.Value, e.Message, e);
			}
			else if (e is UltraCalcValueException)
			{
				this.value = new UltraCalcErrorValue(UltraCalcErrorCode.Value, e.Message, e);
			}
			else if (e is UltraCalcNumberException)
			{
				this.value = new UltraCalcErrorValue(UltraCalcErrorCode.Num, e.Message, e);
			}
			else
			{
				// Any other exception type falls back to the Value error code.
				this.value = new UltraCalcErrorValue(UltraCalcErrorCode.Value, e.Message, e);
			}
		}

		/// <summary>
		/// Converts the object to an <see cref="IUltraCalcReference"/> if it holds a reference.
		/// </summary>
		/// <returns>An <see cref="IUltraCalcReference"/> or null.</returns>
		/// <remarks>
		/// <para>If the object does not hold an <see cref="IUltraCalcReference"/> an exception will be thrown.</para>
		/// </remarks>
		public IUltraCalcReference ToReference()
		{
			UltraCalcErrorValue errorValue;
			IUltraCalcReference reference = this.ToReference( true, out errorValue );

			// The helper already returns an error reference rather than null, so this fallback is
			// reached only if a stored reference is itself null.
			if (reference != null)
				return reference;

			// Intentionally create a new reference as to not cause natural references
			// to cache the result of using this fake error reference.
			return CreateReferenceError();
		}

		/// <summary>
		/// Converts the object to an <see cref="IUltraCalcReference"/> if it holds a reference.
		/// </summary>
		/// <param name="willUseValueInCalculations">If this value is true then when the value is set to a reference then
		/// the value that is returned will convert the call to the referenced object's <see cref="IUltraCalcReference.Value"/> object.</param>
		/// <returns>An <see cref="IUltraCalcReference"/> or null.</returns>
		internal IUltraCalcReference ToReference(bool willUseValueInCalculations)
		{
			UltraCalcErrorValue errorValue;
			return this.ToReference( willUseValueInCalculations, out errorValue );
		}

		private IUltraCalcReference ToReferenceHelper()
		{
			// A UCReference wrapper is unwrapped first so its inner reference is returned rather
			// than the wrapper.
			if (this.value is UCReference)
			{
				return ((UCReference)this.value).Reference;
			}

			if (this.value is IUltraCalcReference)
			{
				return (IUltraCalcReference)this.value;
			}

			// RaiseException always throws, so an error value never reaches the error reference
			// below.
			if (this.value is UltraCalcErrorValue)
			{
				((UltraCalcErrorValue)this.value).RaiseException();
			}

			return CreateReferenceError();
		}

		private static IUltraCalcReference CreateReferenceError()
		{
			// A new instance is built on each call so that no real reference ever caches this
			// error reference.
			return new UltraCalcReferenceError(Infragistics.Shared.SR.GetString("Value_UCErrorCode_Reference"), Infragistics.Shared.SR.GetString("Error_InvalidReference"));
		}
		
		/// <summary>
		/// Converts the object to a <see cref="UltraCalcErrorValue"/> if it holds an error value.
		/// </summary>
		/// <returns>An <see cref="UltraCalcErrorValue"/> or null.</returns>
		public UltraCalcErrorValue ToErrorValue()
		{
			object resolvedValue = this.GetResolvedValue();

			return resolvedValue as UltraCalcErrorValue;
		}

		/// <summary>
		/// Converts the value to a string using the current culture info.
		/// </summary>
		/// <returns>A string of the value.</returns>
		public override string ToString()
		{
			return this.ToString( this.Culture );
		}

		/// <summary>
		/// Returns true if the <see cref="UltraCalcValue"/> holds a reference.
		/// </summary>
		public bool IsReference
		{
			get
			{
				// This is false for anything that is not a reference, including an error value, so
				// the error path in the helper is never reached from here.
				if ( this.value is IUltraCalcReference )
				{
					UltraCalcErrorValue errorValue;
					return null != this.ToReference( false, out errorValue );
				}

				return false;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="UltraCalcValue"/> holds an error.
		/// </summary>
		public bool IsError
		{
			get
			{
				// Passing false means no exception is raised on an error, so this check can report
				// the error instead of throwing.
				return IsErrorHelper(this.GetResolvedValue(false));
			}
		}

		internal static bool IsErrorHelper(object resolvedValue)
		{
			return resolvedValue is UltraCalcErrorValue;
		}

		/// <summary>
		/// Returns true if the <see cref="UltraCalcValue"/> holds a null value.
		/// </summary>
		public bool IsNull
		{
			get
			{
				object resolvedValue = this.GetResolvedValue(false);

				return IsNullHelper(resolvedValue);
			}
		}

		internal static bool IsNullHelper(object resolvedValue)
		{
			if (Utilities.IsNullResolved(resolvedValue))
				return true;

			// In Excel value mode an empty string is not treated as null; only null and DBNull
			// are.
			if (UltraCalcValue.UseExcelValueCompatibility)
				return false;

			string stringValue = resolvedValue as string;

			// Outside Excel mode an empty string counts as null, which makes it convert to 0 or
			// false.
			return stringValue != null && stringValue.Length == 0;
		}

		/// <summary>
		/// Returns true if the <see cref="UltraCalcValue"/> holds a DBNull value.
		/// </summary>
		public bool IsDBNull
		{
			get
			{
				object resolvedValue = this.GetResolvedValue(false);

				return resolvedValue == DBNull.Value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="UltraCalcValue"/> holds a string value.
		/// </summary>
		public bool IsString
		{
			get
			{
				object resolvedValue = this.GetResolvedValue(false);

				return IsStringHelper(resolvedValue);
			}
		}

		internal static bool IsStringHelper(object resolvedValue)
		{
			if (resolvedValue is string)
				return true;

			// Any IConvertible whose type code is String also counts as a string, not just
			// System.String itself.
			if (resolvedValue is IConvertible)
				return System.TypeCode.String == ((IConvertible)resolvedValue).GetTypeCode();

			return false;
		}

		/// <summary>
		/// Returns true if the <see cref="UltraCalcValue"/> holds a boolean value.
		/// </summary>
		public bool IsBoolean
		{
			get
			{
				return IsBooleanHelper(this.GetResolvedValue(false));
			}
		}

		internal static bool IsBooleanHelper(object resolvedValue)
		{
			return resolvedValue is IConvertible && System.TypeCode.Boolean == ((IConvertible)resolvedValue).GetTypeCode();
		}

		/// <summary>
		/// Returns true if the <see cref="UltraCalcValue"/> holds a DateTime value.
		/// </summary>
		public bool IsDateTime
		{
			get
			{
				object resolvedValue = this.GetResolvedValue(false);

				return resolvedValue is IConvertible && System.TypeCode.DateTime == ((IConvertible)resolvedValue).GetTypeCode();
			}
		}

		/// <summary>
		/// Returns the value wrapped by this object or null if no value happens to be wrapped.
		/// </summary>
		/// <remarks>
		/// <para>Sometimes the value held can be an <see cref="IUltraCalcReference"/> object.</para>
		/// </remarks>
		public object Value
		{
			get
			{
				return this.value;
			}
		}

		/// <summary>
		/// Checks to see whether 2 UltraCalcValues are equal. first the are checked for if they are the same type and then using IComparable
		/// to see if they are equal if they are not equal then both of them are converted to doubles. if that works then tah is compared and return
		/// else return false
		/// </summary>
		/// <param name="x">first ultracalcvalue object </param>
		/// <param name="y">second ultracalc value object</param>
		/// <returns>true if they are same false if not</returns>
		public static bool AreValuesEqual( UltraCalcValue x, UltraCalcValue y )
		{
			// Two nulls are equal; a single null never equals a non-null value.
			if (x == null)
				return y == null;

			if (y == null)
				return false;

			object xResolvedValue = x.GetResolvedValue();
			object yResolvedValue = y.GetResolvedValue();

			double doubleValue, doubleValue2;

			// In Excel mode two strings that differ only in case are equal, compared with the
			// culture. When they differ, the checks below still run.
			if (UltraCalcValue.UseExcelValueCompatibility &&
				x.IsString && y.IsString)
			{
				string xStringValue = xResolvedValue.ToString();
				string yStringValue = yResolvedValue.ToString();

				if (Utilities.StringCompare(xStringValue, yStringValue, x.Culture, CompareOptions.IgnoreCase) == 0)
				{
					return true;
				}
			}

			// Values of the same type are compared directly, so for example 1.0 and 1.0 match
			// without any conversion.
			if (xResolvedValue is IComparable && yResolvedValue is IComparable &&
				xResolvedValue.GetType() == yResolvedValue.GetType())
			{
				return ((IComparable)xResolvedValue).CompareTo(yResolvedValue) == 0;
			}

			// In Excel mode an empty value equals an empty string or False, but not 0.
			if (UltraCalcValue.UseExcelValueCompatibility)
			{
				// If both of the values are either empty, 0, or False, then they're considered the same
				if (xResolvedValue == null)
				{
					if (yResolvedValue == null ||
						(yResolvedValue is string && (string)yResolvedValue == string.Empty) ||
						(yResolvedValue is bool && !(bool)yResolvedValue))
						return true;
				}
				else if (yResolvedValue == null)
				{
					if ((xResolvedValue is string && (string)xResolvedValue == string.Empty) ||
						(xResolvedValue is bool && !(bool)xResolvedValue))
						return true;
				}

				// A boolean or string never equals a value of a different kind in Excel mode, so
				// "1" does not equal 1, nor True equal 1.
				if (x.IsBoolean ^ y.IsBoolean ||
					x.IsString ^ y.IsString )
				{
					// If one is a boolean or string and the other's not, they're not equal.
					return false;
				}
			}

			// Outside Excel mode values of different types are compared as doubles, so "1" equals
			// 1.0 here.
			if (x.ToDouble(out doubleValue) && y.ToDouble(out doubleValue2))
			{
				return doubleValue == doubleValue2;
			}

			// This is the last resort when either side cannot become a double. The text forms are
			// compared ordinally and case-sensitively.
			return string.Equals( x.ToString(), y.ToString() );
		}

		#region CompareTo

		/// <summary>
		/// Compares this object and another.
		/// </summary>
		/// <param name="value">Another object whose value is to be compared to this object.</param>
		/// <returns>-1 if the value&lt;s: this object, -1; another object, 1; as <see cref="Double"/>. Otherwise, 0.</returns>
		int IComparable.CompareTo( object value )
		{
			// An argument that is not an UltraCalcValue throws InvalidCastException here.
			return this.CompareTo( (UltraCalcValue)value );
		}

		/// <summary>
		/// Compares this object and another.
		/// </summary>
		/// <param name="value">Another <see cref="UltraCalcValue"/> object whose value is to be compared to this object.</param>
		/// <returns>-1 if the value&lt;s: this object, -1; another object, 1; as <see cref="Double"/>. Otherwise, 0.</returns>
		public int CompareTo(UltraCalcValue value)
		{
			return CompareTo(this, value);
		}

		/// <summary>
		/// Compares the values of two <see cref="UltraCalcValue"/> objects.
		/// </summary>
		/// <param name="x">The first <see cref="UltraCalcValue"/> object to compare.</param>
		/// <param name="y">The second <see cref="UltraCalcValue"/> object to compare.</param>
		/// <returns>-1 if the value&lt;s: this object, -1; another object, 1; as <see cref="Double"/>. Otherwise, 0.</returns>
		public static int CompareTo(UltraCalcValue x, UltraCalcValue y)
		{
			// Reference if they are the same, return 0; otherwise (if they're not both null), continue.
			if (x == y)
				return 0;

			// A null value sorts before any non-null one.
			if (x == null)
				return -1;

			if (y == null)
				return 1;

			object xResolvedValue = x.GetResolvedValue();
			object yResolvedValue = y.GetResolvedValue();

			return CompareToHelper(x, xResolvedValue, y, yResolvedValue);
		}

		internal static int CompareToHelper(UltraCalcValue x, object resolvedXValue, UltraCalcValue y, object resolvedYValue)
		{
			// The culture of x is used for both sides so the two values are formatted and parsed
			// alike.
			CultureInfo cultureInfo = x.Culture;
			double xDoubleValue, yDoubleValue;
			Exception exception;

			if (UltraCalcValue.UseExcelValueCompatibility)
			{
				// In Excel mode booleans sort after strings, and strings sort after numbers,
				// regardless of content.
				bool xIsBool = IsBooleanHelper(resolvedXValue);
				bool yIsBool = IsBooleanHelper(resolvedYValue);

				if (xIsBool && !yIsBool)
				{
					return 1;
				}
				else if (yIsBool && !xIsBool)
				{
					return -1;
				}

				bool xIsString = IsStringHelper(resolvedXValue);
				bool yIsString = IsStringHelper(resolvedYValue);

				if (xIsString && !yIsString)
				{
					return 1;
				}
				else if (yIsString && !xIsString)
				{
					return -1;
				}
				else if (xIsString && yIsString)
				{
					string xStringValue = x.ToStringHelper(resolvedXValue, cultureInfo);
					string yStringValue = y.ToStringHelper(resolvedYValue, cultureInfo);

					// This is a culture-sensitive comparison using the current culture, not the
					// culture of x.
					return string.Compare(xStringValue, yStringValue);
				}
			}

			// The exception out value is discarded; a failed conversion just falls through to the
			// next step.
			if (x.ToDoubleHelper(resolvedXValue, out xDoubleValue, cultureInfo, out exception) &&
				y.ToDoubleHelper(resolvedYValue, out yDoubleValue, cultureInfo, out exception))
			{
				// Both sides are rounded to their displayed value first, so tiny floating-point
				// differences compare as equal.
				xDoubleValue = MathUtilities.RoundToExcelDisplayValue(xDoubleValue);
				yDoubleValue = MathUtilities.RoundToExcelDisplayValue(yDoubleValue);

				return xDoubleValue.CompareTo(yDoubleValue);
			}

			// If either side is not numeric, values of the same type use their own comparer, and
			// everything else is compared as text.
			if (resolvedXValue != null && 
				resolvedYValue != null &&
				resolvedXValue.GetType() == resolvedYValue.GetType())
			{
				IComparable comparable = resolvedXValue as IComparable;

				if (comparable != null)
					return comparable.CompareTo(resolvedYValue);
			}

			string xString = x.ToStringHelper(resolvedXValue, cultureInfo);
			string yString = y.ToStringHelper(resolvedYValue, cultureInfo);

			// CompareOrdinal is faster but doesn't support globalization. We need globalization 
			// support in case a user has a formula with characters from multiple language sets
			return string.Compare( xString, yString );
		}

		#endregion

		#region IsSameValue

		/// <summary>
		/// Is used  by the IDispatch interface to determine if two objects are the same
		/// this will handle the case of mixing strings and doubles.
		/// </summary>
		/// <param name="value">The value to compare with this object</param>
		/// <returns>True if they are the same</returns>
		public bool IsSameValue( UltraCalcValue value )
		{
			return AreValuesEqual( this, value );
		}

		#endregion

		/// <summary>
		/// Evaluates the stored value of current object.
		/// </summary>
		/// <returns>
		/// <para>
		/// If the value is a reference will return the resolved reference's <see cref="UltraCalcValue"/>... otherwise, returns 
		/// the object held for this check or null if nothing has been assigned to the property.
		/// </para>
		/// </returns>
		public object GetResolvedValue()
		{
			return this.GetResolvedValue(true, false);
		}

		/// <summary>
		/// Converts the value to a double using the current culture info.
		/// </summary>
		/// <returns>A double representation of the value.</returns>
		/// <exception cref="InvalidCastException">The value cannot be converted to a double.</exception>
		/// <exception cref="OverflowException">The value given is beyond the limits and double or it is a string and it is longer that 15 digits.</exception>
		/// <exception cref="FormatException">The specified string is not in the proper format.</exception>
		/// <exception cref="ArgumentNullException">The specified value is a String and is null.</exception>
		public double ToDouble()
		{
			return this.ToDouble( this.Culture );
		}

		/// <summary>
		/// Converts the value to a double using the specified IFormatProvider
		/// </summary>
		/// <returns>A double representation of the value.</returns>
		/// <param name="provider">An IFormatProvider</param>
		/// <exception cref="InvalidCastException">The value cannot be converted to a double.</exception>
		/// <exception cref="OverflowException">The value given is beyond the limits and double or it is a string and it is longer that 15 digits.</exception>
		/// <exception cref="FormatException">The specified string is not in the proper format.</exception>
		/// <exception cref="ArgumentNullException">The specified value is a String and is null.</exception>
		public double ToDouble( IFormatProvider provider )
		{
			double value;
			Exception exception;

			if (this.ToDouble(out value, provider, out exception))
				return value;

			throw exception ?? new InvalidCastException();
		}

		/// <summary>
		/// Converts the value to a double and returns a value indicating whether the conversion succeeded.
		/// </summary>
		/// <param name="result">The double value resulting from the conversion. If the conversion fails, 0 will be returned.</param>
		/// <returns>A boolean indicating the success of the conversion.</returns>
		public bool ToDouble( out double result )
		{
			Exception exception;
			return this.ToDouble(out result, this.Culture, out exception);
		}

		private bool ToDouble(out double result, IFormatProvider provider, out Exception exception)
		{	
			object resolvedValue = this.GetResolvedValue();

			return this.ToDoubleHelper(resolvedValue, out result, provider, out exception);
		}

		internal bool ToDoubleHelper(object resolvedValue, out double result, IFormatProvider provider, out Exception exception)
		{
			exception = null;

			// A double is returned at once, before any null or string checks.
			if (resolvedValue is double)
			{
				result = (double)resolvedValue;
				return true;
			}

			// Null and DBNull, and outside Excel mode an empty string, convert to 0 and count as
			// success.
			if (IsNullHelper(resolvedValue))
			{
				result = 0;
				return true;
			}

			string stringValue = resolvedValue as string;

			if (stringValue != null)
			{
				if (MathUtilities.DoubleTryParse(stringValue, provider, out result))
					return true;

				// We want to throw a format exception instead of returning false
				// This is consistent with the way Excel works.
				exception = new FormatException();
				return false;
			}

			// In Excel mode dates become serial numbers. DateTime.MinValue and dates outside the
			// serial range fail with ArgumentOutOfRangeException.
			if (UltraCalcValue.UseExcelValueCompatibility && resolvedValue is DateTime)
			{
				double? actualResult = UltraCalcValue.DateTimeToExcelDate((DateTime)resolvedValue);

                if (!actualResult.HasValue)
				{
					exception = new ArgumentOutOfRangeException();
					result = 0.0;
					return false;
				}

				result = actualResult.Value;

				return true;
			}

			try
			{
				IConvertible convertible = resolvedValue as IConvertible;

				if (convertible != null)
				{
					result = convertible.ToDouble(provider);

					return true;
				}
				else
				{
					// A non-convertible object fails with no exception, so the public overload
					// throws InvalidCastException instead.
					result = 0;

					return false;
				}
			}
			catch (Exception ex)
			{
				// Conversion exceptions are captured and returned rather than thrown, so the
				// try-style overloads never throw from this point.
				exception = ex;
				result = 0;
				return false;
			}
		}

		/// <summary>
		/// Converts the value to a DateTime using the current culture info.
		/// </summary>
		/// <returns>A DateTime representation of the value.</returns>
		/// <exception cref="InvalidCastException">The value cannot be converted to a DateTime.</exception>
		/// <exception cref="ArgumentOutOfRangeException">The year, month, or day is out of range.</exception>
		/// <exception cref="ArgumentException">The string does not contain a string representation of a valid date.</exception>
		public DateTime ToDateTime()
		{
			return this.ToDateTime( this.Culture );
		}

		/// <summary>
		/// Converts the value to a DateTime using the specified IFormatProvider.
		/// </summary>
		/// <returns>A DateTime representation of the value.</returns>
		/// <exception cref="InvalidCastException">The value cannot be converted to a DateTime.</exception>
		/// <exception cref="ArgumentOutOfRangeException">The year, month, or day is out of range.</exception>
		/// <exception cref="ArgumentException">The string does not contain a string representation of a valid date.</exception>
		public DateTime ToDateTime( IFormatProvider provider )
		{	
			DateTime dateTime;

			if (!this.ToDateTimeHelper(provider, out dateTime, false, false))
				throw new InvalidCastException();

			return dateTime;
		}

		internal bool ToDateTimeHelper(IFormatProvider provider, out DateTime dateTime, bool useTryParseForString  = true, bool allowZero = false)
		{
            // Raising on error means an error value throws here instead of being converted.
            object resolvedValue = this.GetResolvedValue(true, true);
            
			if (resolvedValue is DateTime)
			{
				dateTime = (DateTime) resolvedValue;
				return true;
			}

			if (UltraCalcValue.UseExcelValueCompatibility)
			{
				double excelDate;
				Exception exception;

				// In Excel mode numbers and numeric strings are read as serial dates. allowZero
				// allows serials in [0, 1) to be time-only values before the 1900 minimum.
				if (this.ToDouble( out excelDate, provider, out exception ))
				{
					DateTime? actualResult = UltraCalcValue.ExcelDateToDateTime(excelDate, true, allowZero && excelDate >= 0 && excelDate < 1);

					if (!actualResult.HasValue)
					{
						dateTime = DateTime.MinValue;
						return false;
					}

					dateTime = actualResult.Value;

					return true;
				}
			}

			// A long is read as DateTime ticks, not as a serial date.
			if (resolvedValue is Int64)
			{
				try
				{
					dateTime = new DateTime( (Int64)resolvedValue );
					return true;
				}
				catch ( ArgumentOutOfRangeException )
				{
					dateTime = DateTime.MinValue;
					return false;
				}
			}

			// With useTryParseForString false, as in ToDateTime, strings go to IConvertible and a
			// bad format throws rather than returning false.
			if (useTryParseForString && resolvedValue is string)
			{
				bool result = DateTime.TryParse((string)resolvedValue, provider, DateTimeStyles.None, out dateTime);
				return result;
			}

			if (resolvedValue is IConvertible)
			{
				dateTime = ((IConvertible)resolvedValue).ToDateTime(provider);
				return true;
			}

			dateTime = DateTime.MinValue;

			return false;
		}

		/// <summary>
		/// Converts the value to a float using the current culture info.
		/// </summary>
		/// <returns>A float.</returns>
		/// <exception cref="InvalidCastException">The value held cannot be converted to a float.</exception>
		/// <exception cref="OverflowException">The value being converted is beyond the limits and float.</exception>
		public float ToSingle()
		{
			return this.ToSingle( this.Culture );
		}

		/// <summary>
		/// Converts the value to a float using the specified IFormatProvider.
		/// </summary>
		/// <param name="provider">The provider.</param>
		/// <returns>A float.</returns>
		/// <exception cref="InvalidCastException">The value held cannot be converted to a float.</exception>
		/// <exception cref="OverflowException">The value being converted is beyond the limits and float.</exception>
		public float ToSingle(IFormatProvider provider)
		{
			// A double beyond the float range becomes infinity; the cast itself does not throw.
			return (float)this.ToDouble(provider);
		}

		/// <summary>
		/// Converts the value to a bool using the current culture info.
		/// </summary>
		/// <returns>A bool representation of the value.</returns>
		/// <exception cref="InvalidCastException">The value cannot be converted to a bool.</exception>
		/// <exception cref="ArgumentNullException">The specified value is a String and is null.</exception>
		public bool ToBoolean()
		{
			return this.ToBoolean( this.Culture );
		}

		/// <summary>
		/// Converts the value to a bool using the specified IFormatProvider
		/// </summary>
		/// <param name="provider">An IFormatProvider</param>
		/// <returns>A bool representation of the value.</returns>
		/// <exception cref="InvalidCastException">The value cannot be converted to a bool.</exception>
		/// <exception cref="ArgumentNullException">The specified value is a String and is null.</exception>
		public bool ToBoolean( IFormatProvider provider )
		{
            object resolvedValue = this.GetResolvedValue(true, true);

			if (resolvedValue is bool)
				return (bool)resolvedValue;

			if (IsNullHelper(resolvedValue))
			{
				return false;
			}

			string stringValue = resolvedValue as string;

			if (stringValue != null)
			{
				bool result;

				// Only "True" and "False" parse here, ignoring case. In Excel mode any other text
				// throws FormatException.
				if (bool.TryParse(stringValue, out result))
					return result;

				if (UseExcelValueCompatibility)
				{
					throw new FormatException();
				}
			}

			// Outside Excel mode, unparsed text falls through to a numeric conversion, so "0" is
			// false and "2" is true.
			return this.ToDouble(provider) != 0;
		}

		/// <summary>
		/// Converts the value to a Int32 using the current culture info.
		/// </summary>
		/// <returns>An Int32 representation of the value.</returns>
		public int ToInt32()
		{
			return this.ToInt32( this.Culture );
		}

		/// <summary>
		/// Converts the value to a Int32 using the specified IFormatProvider.
		/// </summary>
		/// <param name="provider">The provider.</param>
		/// <returns>An Int32.</returns>
		public int ToInt32( IFormatProvider provider )
		{
			return (int)this.ToDecimal(provider);
		}

		/// <summary>
		/// Converts the value to a short using the current culture info.
		/// </summary>
		/// <returns>An short representation of the value.</returns>
		public short ToInt16()
		{
			return this.ToInt16( this.Culture );
		}

		/// <summary>
		/// Converts the value to a short using the specified IFormatProvider.
		/// </summary>
		/// <param name="provider">The provider.</param>
		/// <returns>A <see cref="Int16"/>.</returns>
		public short ToInt16( IFormatProvider provider)
		{
			// The cast from decimal truncates, and a value outside the short range throws
			// OverflowException; the same holds for the other integer casts.
			return (short)this.ToDecimal(provider);
		}

		/// <summary>
		/// Converts the value to a string using the specified IFormatProvider.
		/// </summary>
		/// <param name="provider">The provider.</param>
		/// <returns>A string representation of the value.</returns>
		public string ToString( IFormatProvider provider )
		{
            object resolvedValue = this.GetResolvedValue();

			return this.ToStringHelper(resolvedValue, provider);
		}

		internal string ToStringHelper(object resolvedValue, IFormatProvider provider)
		{
			if (UltraCalcValue.UseExcelValueCompatibility)
			{
				if (resolvedValue is bool)
				{
					bool boolValue = (bool)resolvedValue;

					// In Excel mode booleans print in upper case, as TRUE or FALSE.
					return boolValue.ToString(provider).ToUpper();
				}

				double doubleValue;
				Exception exception;

				// In Excel mode dates print as their serial number, for example 1900-01-01 prints
				// as "1".
				if (resolvedValue is DateTime && this.ToDoubleHelper(resolvedValue, out doubleValue, provider, out exception))
				{
					return doubleValue.ToString(provider);
				}
			}

			// The IConvertible check comes before the error checks; error values are not
			// IConvertible, so they reach their own branches.
			if (resolvedValue is IConvertible)
				return ((IConvertible)resolvedValue).ToString(provider);

			if (resolvedValue is UltraCalcErrorValue)
				return ((UltraCalcErrorValue)resolvedValue).ToString();

			if (resolvedValue is UltraCalcErrorException)
				return ((UltraCalcErrorException)resolvedValue).ToString();

			// Null prints as an empty string, while DBNull is IConvertible and uses its own string
			// form.
			if (resolvedValue == null)
				return "";

			return resolvedValue.ToString();
		}

		/// <summary>
		/// Converts the value to a byte using the current culture info.
		/// </summary>
		/// <returns>A byte representation of the value.</returns>
		public byte ToByte()
		{
			return this.ToByte( this.Culture );
		}

		/// <summary>
		/// Converts the value to a byte using the specified IFormatProvider.
		/// </summary>
		/// <param name="provider">The provider.</param>
		/// <returns>A byte.</returns>
		public byte ToByte( IFormatProvider provider ) 
		{
			return (byte)this.ToDecimal(provider);
		}

		/// <summary>
		/// Converts the value to a char using the current culture info.
		/// </summary>
		/// <returns>A char representation of the value.</returns>
		public char ToChar()
		{
			return this.ToChar( this.Culture );
		}

		/// <summary>
		/// Converts the value to a char using the specified IFormatProvider.
		/// </summary>
		/// <param name="provider">An IFormatProvider</param>
		/// <returns>A char.</returns>
		public char ToChar( IFormatProvider provider ) 
		{
            object resolvedValue = this.GetResolvedValue( true, true );

			IConvertible convertible = resolvedValue as IConvertible;
			if (convertible != null)
				return convertible.ToChar(provider);

			throw new InvalidCastException();
		}

		/// <summary>
		/// Converts the value to a long using the current culture info.
		/// </summary>
		/// <returns>A long representation of the value.</returns>
		public Int64 ToInt64( ) 
		{
			return this.ToInt64( this.Culture );
		}

		/// <summary>
		/// Converts the value to a long representation.
		/// </summary>
		/// <param name="provider">The provider.</param>
		/// <returns>A long.</returns>
		public Int64 ToInt64( IFormatProvider provider ) 
		{	
			// Outside Excel mode a DateTime converts to its Ticks, the reverse of the
			// long-to-DateTime path in ToDateTimeHelper.
			if (!UltraCalcValue.UseExcelValueCompatibility)
			{
				object resolvedValue = this.GetResolvedValue( true, true );

				if (resolvedValue is DateTime)
					return ((DateTime)resolvedValue).Ticks;
				else
					return (long)this.ToDecimal(provider);
			}

			return (long)this.ToDecimal(provider);
		}

		/// <summary>
		/// Converts the value to a decimal using the current culture info.
		/// </summary>
		/// <returns>A decimal representation of the value.</returns>
		public decimal ToDecimal()
		{
			return this.ToDecimal( this.Culture );
		}

		/// <summary>
		/// Converts the string value to decimal. Culture info will be considered.
		/// </summary>
		/// <param name="result">The result of the conversion.</param>
		/// <returns>True if the conversion succeeded</returns>
		public bool ToDecimal( out decimal result )
		{
			Exception exception;
			return this.ToDecimalHelper(out result, this.Culture, out exception);
		}

		/// <summary>
		/// Converts the value to a decimal using the specified IFormatProvider.
		/// </summary>
		/// <param name="provider">The provider.</param>
		/// <returns>A decimal.</returns>
		public decimal ToDecimal( IFormatProvider provider )
		{			
			decimal result;
			Exception exception;

			if (this.ToDecimalHelper(out result, provider, out exception))
				return result;

			if (exception == null)
				throw new InvalidCastException();

			throw exception;
		}

		private bool ToDecimalHelper(out decimal result, IFormatProvider provider, out Exception exception)
		{
			exception = null;

			object resolvedValue = this.GetResolvedValue( true, true );
			
			// Null-like values count as zero, so all integer conversions of an empty value give 0.
			if (IsNullHelper(resolvedValue))
			{
				result = 0;
				return true;
			}

			if (UltraCalcValue.UseExcelValueCompatibility)
			{
				if (resolvedValue is DateTime)
				{
					double? actualResult = UltraCalcValue.DateTimeToExcelDate((DateTime)resolvedValue);

					if (!actualResult.HasValue)
					{
						exception = new ArgumentOutOfRangeException();
						result = 0.0m;
						return false;
					}

					result = (decimal)actualResult.Value;
						return true;
				}
			}

			if (resolvedValue is IConvertible)
			{
				try
				{
					result = ((IConvertible)resolvedValue).ToDecimal(provider);
					return true;
				}
				catch (FormatException e)
				{
					string s;
					decimal decVal;

					// In Excel mode a string the culture parser rejects gets one more try with the
					// engine's own decimal parser.
					if (UseExcelValueCompatibility
						&& (s = resolvedValue as string) != null
						&& MathUtilities.DecimalTryParse(s, provider, out decVal))
					{
						result = decVal;
						return true;
					}

					exception = e;
					result = 0;
					return false;
				}
			}
			else
			{
				result = 0;
				return false;
			}
		}

		#region DateTimeToExcelDate

		/// <summary>
		/// Converts a <see cref="DateTime"/> value to an equivalent Excel date value.
		/// </summary>
		/// <param name="dateValue">The date to be converted</param>
		/// <returns>The converted date value, or null if the date value was out of range.</returns>
		public static double? DateTimeToExcelDate(DateTime dateValue)
		{
			return DateTimeToExcelDate(dateValue, true);
		}

		/// <summary>
		/// Converts a <see cref="DateTime"/> value to an equivalent Excel date value.
		/// </summary>
		/// <param name="dateValue">The date to be converted</param>
		/// <param name="shouldCorrect1900Dates">Whether January 1, 1900 to February 28, 1900 dates should be corrected to account for the fictitious Feb. 29, 1900 serial date value.</param>
		/// <returns>The converted date value, or null if the date value was out of range.</returns>
		public static double? DateTimeToExcelDate(DateTime dateValue, bool shouldCorrect1900Dates)
		{
			return DateTimeToExcelDate(dateValue, shouldCorrect1900Dates, false);
		}

		internal static double? DateTimeToExcelDate(DateTime dateValue, bool shouldCorrect1900Dates, bool adjustFor1904System)
		{
			double excelDateValue;

			// Account for DateTime.MinValue by returning null.
			//
			if (dateValue.Ticks == 0)
				return null;

			try
			{
				excelDateValue = dateValue.ToOADate();
			}
			catch
			{
				return null;
			}

			bool shouldCorrect = (shouldCorrect1900Dates);
			bool didCorrect = false;

			// Serial dates count a 29 February 1900 that did not exist, so dates before 1 March
			// 1900 are shifted down one. For example, the OA date 2 for 1900-01-01 becomes serial
			// 1.
			if (shouldCorrect && dateValue < new DateTime(1900, 3, 1))
			{
				excelDateValue = excelDateValue - 1;
			}

			// didCorrect is never set, so a result of zero always returns null. After the shift,
			// 1899-12-31 lands on 0.
			if (!didCorrect && excelDateValue == 0)
				return null;

			// Dates which are too far in the past return null.
			if (excelDateValue < 0)
				return null;

			return excelDateValue;
		}

		#endregion // DateTimeToExcelDate

		#region ExcelDateToDateTime ... ToString

		/// <summary>
		/// Converts an Excel date value to its <see cref="DateTime"/> equivalent.  The
		/// correction for January 1, 1900 to February 28, 1900 dates will be applied.
		/// </summary>
		/// <param name="excelDate">The Excel date value to be converted</param>
		/// <returns>The date value, or null if the value is out of range.</returns>
		public static DateTime? ExcelDateToDateTime(double excelDate)
		{
			return ExcelDateToDateTime(excelDate, true);
		}

		/// <summary>
		/// Converts an Excel date value to its <see cref="DateTime"/> equivalent optionally applying
		/// the correction for January 1, 1900 to February 28, 1900 dates.
		/// </summary>
		/// <param name="excelDate">The Excel date value to be converted</param>
		/// <param name="shouldCorrect1900Dates">Whether to apply the correction for January 1, 1900 to February 28, 1900 dates.</param>
		/// <returns>The date value, or null if the value is out of range.</returns>
		public static DateTime? ExcelDateToDateTime(double excelDate, bool shouldCorrect1900Dates)
		{
			return ExcelDateToDateTime(excelDate, shouldCorrect1900Dates, false);
		}

		internal static DateTime? ExcelDateToDateTime(double excelDate, bool shouldCorrect1900Dates, bool allowDateBeforeMinimum)
		{
			bool shouldCorrect = (shouldCorrect1900Dates);

			// Both bounds are exclusive, so the minimum and maximum constants themselves are
			// rejected.
			if (excelDate >= MaxOaDate || excelDate <= MinOaDate)
				return null;

			DateTime result;

			try
			{
				result = Utilities.DateTimeFromOADate(excelDate);
			}
			catch
			{
				return null;
			}

			// This is the reverse of the 1900 shift, for serials from 0 up to 1 March 1900. For
			// example, serial 1 gives OA date 1 (1899-12-31), which is pushed to 1900-01-01.
			if (shouldCorrect && result < new DateTime(1900, 3, 1) && excelDate >= 0)
				result = result.AddDays(1);

			// Results before 1900 are rejected unless a caller allows them, for example time-only
			// serials.
			if (!allowDateBeforeMinimum && result < new DateTime(1900, 1, 1))
				return null;

			return result;
		}

		#endregion // ExcelDateToDateTime ... ToString

		#region ExcelDateToTimeOfDay

		/// <summary>
		/// Converts an Excel date value to its <see cref="TimeSpan"/> equivalent.
		/// </summary>
		/// <param name="excelDate">The Excel date value to be converted.</param>
		/// <param name="useDayInfo"><strong>true</strong> to incorporate the number of days into the <see cref="TimeSpan"/> value; otherwise <strong>false</strong> to only use the time-of-day value.</param>
		/// <returns>The time-only <see cref="TimeSpan"/> value.</returns>
		public static TimeSpan ExcelDateToTimeOfDay(double excelDate, bool useDayInfo = false)
		{
			// Only non-negative serials are reduced to their fractional day, for example 3.25
			// becomes 0.25, which is 6 hours.
			if (!useDayInfo && excelDate >= 0)
				excelDate = excelDate % 1;

			try
			{
				return TimeSpan.FromDays(excelDate);
			}
			catch
			{
				// Overflow from very large serials gives a zero time rather than an exception.
				return TimeSpan.Zero;
			}
		}

		#endregion // ExcelDateToTimeOfDay

		#region TimeOfDayToExcelDate

		/// <summary>
		/// Converts a <see cref="TimeSpan"/> value to an equivalent Excel date serial value.
		/// </summary>
		/// <param name="timeValue">The <see cref="TimeSpan"/> value to convert.</param>
		/// <param name="useDayInfo"><strong>true</strong> to incorporate the number of days into the Excel date value; otherwise <strong>false</strong> to only use the time-only portion of the Excel date value.</param>
		/// <returns>The serial date value.</returns>
		public static double TimeOfDayToExcelDate(TimeSpan timeValue, bool useDayInfo = false)
		{
			double excelDate = timeValue.TotalDays;

			// Only totals of one day or more are reduced, for example 30 hours gives 1.25 and then
			// 0.25. Negative spans are kept as they are.
			if (!useDayInfo && excelDate >= 1)
				excelDate = excelDate % 1;

			return excelDate;
		}

		#endregion // TimeOfDayToExcelDate

		#region GetResolvedValue

		internal object GetResolvedValue(bool willUseValueInCalculations)
		{
			return this.GetResolvedValue(willUseValueInCalculations, false);
		}

		internal object GetResolvedValue(bool willUseValueInCalculations, bool raiseExceptionOnError)
		{
			return this.GetResolvedValue(this, willUseValueInCalculations, raiseExceptionOnError);
		}

		private object GetResolvedValue(UltraCalcValue originalValue, bool willUseValueInCalculations, bool raiseExceptionOnError)
		{
			object valueToReturn;
			
			// References are followed one level at a time through each referenced value. A chain
			// of references that loops back on itself has no guard here.
			if ( this.value is IUltraCalcReference )
			{
				UltraCalcErrorValue errorValue;
				IUltraCalcReference reference = this.ToReference( willUseValueInCalculations, out errorValue );

				if ( null == reference )
					return errorValue;

				UltraCalcValue referenceValue = reference.Value;

				// A reference with no value resolves to null, which the converters treat as empty.
				if (null == referenceValue)
					return null;

				return referenceValue.GetResolvedValue(originalValue, willUseValueInCalculations, raiseExceptionOnError);
			}
			else
			{
				valueToReturn = this.value;
			}

			if (raiseExceptionOnError)
			{
				UltraCalcErrorValue errorValue = valueToReturn as UltraCalcErrorValue;

				if (errorValue != null)
					errorValue.RaiseException();
			}

			return valueToReturn;
		}

		#endregion // GetResolvedValue

		#region EditorBrowsable UseExcelFormulaCompatibility

		private static bool useExcelFormulaCompatibility = false;

		/// <summary>
		/// Converts will occur to attempt to mimic the behavior of Excel. Ex. an empty string will be equivalent
		/// to the value 0. By default, this setting is off.
		/// </summary>
		/// <remarks>
		/// <para>This property is a master switch to enable/disable the other two Excel compatibility modes contained in
		/// this class. For more granularity in your control over compatibility enabling/disabling you can set the properties
		/// UseExcelValueCompatibility and UseExcelFunctionCompatibility</para>
		/// <para>Excel compatibility mode 1: Value compatibility</para>
		/// <para>This mode is where the conversion occurs such that a value will be converted to have a different value to attempt
		/// to mimic that of Excel; for example an empty string will return the value 0 if you call ToInt().</para>
		/// <para>Excel compatibility mode 2: Function compatibility</para>
		/// <para>This mode influences the behavior of specific functions which have a different result when this setting is enabled. An example
		/// is the LEFT function. which when called with a negative length will throw a InvalidArgumentException if mode is off but will return
		/// an empty string just like in Excel if the mode is on.</para>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public static bool UseExcelFormulaCompatibility
		{
			get
			{
				return useExcelFormulaCompatibility;
			}
			set
			{
				useExcelFormulaCompatibility = value;
				// Setting the master switch overwrites both finer switches. Setting those directly
				// later does not update this one.
				UltraCalcValue.UseExcelValueCompatibility = value;
				UltraCalcValue.UseExcelFunctionCompatibility = value;
			}
		}

		#endregion // EditorBrowsable UseExcelFormulaCompatibility

		#region UseExcelValueCompatibility

		/// <summary>
		/// Converts will occur to attempt to mimic the behavior of Excel. Ex. an empty string will be equivalent
		/// to the value 0. By default, this setting is off.
		/// </summary>
		/// <remarks>
		/// <para>Excel compatibility mode 1: Value compatibility</para>
		/// <para>This mode is where the conversion occurs such that a value will be converted to have a different value to attempt
		/// to mimic that of Excel; for example an empty string will return the value 0 if you call ToInt().</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static bool UseExcelValueCompatibility = false;

		#endregion

		#region UseExcelFunctionCompatibility

		/// <summary>
		/// Converts will occur to attempt to mimic the behavior of Excel. Ex. an empty string will be equivalent
		/// to the value 0. By default, this setting is off.
		/// </summary>
		/// <remarks>
		/// <para>Excel compatibility mode 2: Function compatibility</para>
		/// <para>This mode influences the behavior of specific functions which have a different result when this setting is enabled. An example
		/// is the LEFT function. which when called with a negative length will throw a InvalidArgumentException if mode is off but will return
		/// an empty string just like in Excel if the mode is on.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static bool UseExcelFunctionCompatibility = false;

		#endregion // UseExcelFunctionCompatibility

		#region Static Methods

		#region UltraCalcValue.Empty

		/// <summary>
		/// A static field to represent a value that is Empty.
		/// </summary>
		internal static readonly UltraCalcValue Empty = new UltraCalcValue();

		#endregion // UltraCalcValue.Empty

		#endregion Static Methods

		#region Culture

		// The culture is read-only and will only use the current culture
		// if the UseExcelValueCompatibility setting is on
		internal System.Globalization.CultureInfo Culture
		{
			get
			{
				// Outside Excel mode conversions always use the invariant culture, so the user's
				// locale does not change the results.
				if (UseExcelValueCompatibility)
					return Utilities.CurrentCulture;

				return System.Globalization.CultureInfo.InvariantCulture;
			}
		}
		#endregion // Culture

		#region IConvertible Members

		ulong IConvertible.ToUInt64(IFormatProvider provider)
		{
			return (ulong)this.ToDecimal(provider);
		}

		sbyte IConvertible.ToSByte(IFormatProvider provider)
		{
			return (sbyte)this.ToDecimal(provider);
		}

		ushort IConvertible.ToUInt16(IFormatProvider provider)
		{
			return (ushort)this.ToDecimal(provider);
		}

		uint IConvertible.ToUInt32(IFormatProvider provider)
		{
			return (uint)this.ToDecimal(provider);
		}

		/// <summary>
		/// Gets the type code.
		/// </summary>
		/// <returns></returns>
		public TypeCode GetTypeCode()
		{
			object value = this.GetResolvedValue(false);

			// Values that are not IConvertible, such as error values, report Empty.
			if (value == null|| !(value is IConvertible))
			{
				return TypeCode.Empty;
			}

			return ((IConvertible)value).GetTypeCode();
		}

		/// <summary>
		/// Converts to type.
		/// </summary>
		/// <param name="conversionType">Type of the conversion.</param>
		/// <param name="provider">The provider.</param>
		/// <returns></returns>
		public object ToType(Type conversionType, IFormatProvider provider)
		{
			// An error value throws here rather than being converted.
			object value = this.GetResolvedValue(true, true);

			IConvertible convertible = value as IConvertible;

			if (convertible != null)
				return convertible.ToType(conversionType, provider);

			throw new InvalidCastException();
		}

		#endregion // IConvertible Members
	}
}
