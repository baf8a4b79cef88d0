using System;
using System.Drawing.Design;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

namespace Infragistics.Shared
{
	/// <summary>
	/// Identifies properties that can be changed at designtime.
	/// </summary>
	[TypeConverter(typeof( Infragistics.Shared.DateTimeIncrementTypeConverter))]
	public class DateTimeIncrement
	{
		// The 7 ints that make up the date and time.
		// 
		private int years;
		private int months;
		private int days;
		private int hours;
		private int minutes;
		private int seconds;
		private int milliseconds;

        /// <summary>
		/// Initializes a new <see cref="DateTimeIncrement"/>
		/// </summary>
		public DateTimeIncrement()
		{
		}

		/// <summary>
		/// Initializes a new <see cref="DateTimeIncrement"/>
		/// </summary>
		public DateTimeIncrement(int years, int months, int days, int hours, int minutes, int seconds, int milliseconds)
		{
			//made exception message localizable
			if (years < 0 || months < 0 || days < 0 || hours < 0 || minutes < 0 || seconds < 0 || milliseconds < 0)
				throw new NotSupportedException(SR.GetString("LE_NotSupportedException_2"));

			// Set the adjustment values.
			// 
			this.years = years;
			this.months = months;
			this.days = days;
			this.hours = hours;
			this.minutes = minutes;
			this.seconds = seconds;
			this.milliseconds = milliseconds;
		}

		/// <summary>
		/// Returns or sets the Years.
		/// </summary>
		[DefaultValue(0)]
		public int Years
		{
			get
			{
				return this.years;
			}
			set
			{
				//made exception message localizable
				// Can't be negative.
				if (value < 0)
					throw new NotSupportedException(SR.GetString("LE_NotSupportedException_3"));

				this.years = value;
			}
		}

		/// <summary>
		/// Returns or sets the Months.
		/// </summary>
		[DefaultValue(0)]
		public int Months
		{
			get
			{
				return this.months;
			}
			set
			{
				//made exception message localizable
				// Can't be negative.
				if (value < 0)
					throw new NotSupportedException(SR.GetString("LE_NotSupportedException_3"));

				this.months = value;
			}
		}

		/// <summary>
		/// Returns or sets the Days.
		/// </summary>
		[DefaultValue(0)]
		public int Days
		{
			get
			{
				return this.days;
			}
			set
			{
				//made exception message localizable
				// Can't be negative.
				if (value < 0)
					throw new NotSupportedException(SR.GetString("LE_NotSupportedException_3"));

				this.days = value;
			}
		}

		/// <summary>
		/// Returns or sets the Hours.
		/// </summary>
		[DefaultValue(0)]
		public int Hours
		{
			get
			{
				return this.hours;
			}
			set
			{
				//made exception message localizable
				// Can't be negative.
				if (value < 0)
					throw new NotSupportedException(SR.GetString("LE_NotSupportedException_3"));

				this.hours = value;
			}
		}

		/// <summary>
		/// Returns or sets the Minutes.
		/// </summary>
		[DefaultValue(0)]
		public int Minutes
		{
			get
			{
				return this.minutes;
			}
			set
			{
				//made exception message localizable
				// Can't be negative.
				if (value < 0)
					throw new NotSupportedException(SR.GetString("LE_NotSupportedException_3"));

				this.minutes = value;
			}
		}

		/// <summary>
		/// Returns or sets the Seconds.
		/// </summary>
		[DefaultValue(0)]
		public int Seconds
		{
			get
			{
				return this.seconds;
			}
			set
			{
				//made exception message localizable
				// Can't be negative.
				if (value < 0)
					throw new NotSupportedException(SR.GetString("LE_NotSupportedException_3"));

				this.seconds = value;
			}
		}

		/// <summary>
		/// Returns or sets the Milliseconds.
		/// </summary>
		[DefaultValue(0)]
		public int Milliseconds
		{
			get
			{
				return this.milliseconds;
			}
			set
			{
				//made exception message localizable
				// Can't be negative.
				if (value < 0)
					throw new NotSupportedException(SR.GetString("LE_NotSupportedException_3"));

				this.milliseconds = value;
			}
		}

		[Browsable(false)]
		public bool IsZero
		{
			get
			{
				// All seven parts equal to zero means no step; ShouldSerialize uses this to skip
				// writing the default.
				return this.years == 0 && this.months == 0 && this.days == 0 && this.hours == 0 && this.minutes == 0 && this.seconds == 0 && this.milliseconds == 0;
			}
		}

		/// <summary>
		/// Returns a new instance of a DateTimeIncrement initialized with values from the specified string.
		/// </summary>
		public static Infragistics.Shared.DateTimeIncrement Parse(string value)
		{
			return DateTimeIncrement.Parse(value, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Same as Parse, with the parts separated by the given culture's list separator.
		/// </summary>
		internal static Infragistics.Shared.DateTimeIncrement Parse(string value, CultureInfo culture)
		{
			// A null string gives null, while an empty or blank string gives a zero increment.
			if (value == null)
			{
				return null;
			}
			string s = value.Trim();
			if (s.Length == 0)
			{
				return new DateTimeIncrement();
			}

			//made exception message localizable
			// Check valid comma separation.
			// 
			string separator = culture.TextInfo.ListSeparator;
			// Only the first character of the culture's list separator is used. For example "1, 2,
			// 3" with ',' parses as years 1, months 2, days 3, and int.Parse accepts the spaces
			// around each number.
			string[] numbers = s.Split(separator[0]);
			// Fewer than seven numbers are allowed; the missing trailing parts stay 0.
			if (numbers.Length > 7)
				throw new FormatException(SR.GetString("LE_FormatException_1", separator[0]));
			int[] intValues = new int[7];

			// Check for 7 valid integers.
			// 
			try
			{
				for (int i = 0; i < numbers.Length; i++)
				{
					intValues[i] = int.Parse(numbers[i]);
				}
			}
			catch // Don't care what particular problem caused the exception.
			{
				// A non-number, an overflow, or an empty item such as "1,,2" all end up as this
				// one FormatException.
				throw new FormatException(SR.GetString("LE_FormatException_1", separator[0]));
			}

			// Return them here.
			// 
			return new DateTimeIncrement(intValues[0], intValues[1], intValues[2], intValues[3], intValues[4], intValues[5], intValues[6]);
		}

		#region Instance Overrides

		#region Equals
		// Override.
		/// <summary>
		/// Returns if this instance is equal to the compared instance.
		/// </summary>
		/// <param name="obj">The <see cref="Object"/> to compare the current instance to.</param>
		/// <returns>True if this instance is equal to the compared instance.</returns>
		public override bool Equals(object obj)
		{
			// Reference check.
			// 
			if (this == obj)
				return true;

			// Null comparison.
			// 
			DateTimeIncrement other = obj as DateTimeIncrement;
			if (other == null)
				return false;

			// Compare the fields.
			// 
			return this.Years == other.Years &&
				this.Months == other.Months &&
				this.Days == other.Days &&
				this.Hours == other.Hours &&
				this.Minutes == other.Minutes &&
				this.Seconds == other.Seconds &&
				this.Milliseconds == other.Milliseconds;
		}
		#endregion //Equals

		#region GetHashCode

		/// <summary>
		/// Ensures if two objects return the same value for Equals they also return the same hashcode.
		/// </summary>
		/// <returns>The hashcode for the object.</returns>
		public override int GetHashCode()
		{
			// Values are combined with OR, and minutes, seconds and milliseconds reuse the 0, 8
			// and 16 bit shifts. Many different increments collide, but equal ones always hash
			// alike.
			return this.years.GetHashCode() | this.months.GetHashCode() << 8 | this.days.GetHashCode() << 16 | this.hours.GetHashCode() << 24 | this.minutes.GetHashCode() | this.seconds.GetHashCode() << 8 | this.milliseconds.GetHashCode() << 16;
		}
		#endregion //GetHashCode

		#region ToString

		/// <summary>
		/// Returns the value of the object formatted.
		/// </summary>
		/// <returns>Returns the value of the object formatted.</returns>
		public override string ToString()
		{
			string separator = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
			// The format matches what Parse reads: the first separator character, then a space.
			// Index 0 is the separator and 1 to 7 are the seven parts.
			return String.Format( "{1}{0} {2}{0} {3}{0} {4}{0} {5}{0} {6}{0} {7}", separator[0], years, months, days, hours, minutes, seconds, milliseconds );
		}
		#endregion //ToString

		#endregion //Instance Overrides

		// Helper to get the actual date and time.
		// 
		public DateTime AdjustDateTime(bool up, DateTime date)
		{
			// The sign is applied to every part. Down subtracts the same amounts in the same
			// order, largest unit first.
			int increment = up ? 1 : -1;
			DateTime returnValue;
			
			try
			{
				// Years and months come first, so month-end clamping happens before days are
				// added. For example, Jan 31 plus 1 month and 1 day gives Feb 28 plus 1, which is
				// Mar 1 in a non-leap year.
				returnValue = date.AddYears(this.years * increment);
				returnValue = returnValue.AddMonths(this.months * increment);
				returnValue = returnValue.AddDays(this.days * increment);
				returnValue = returnValue.AddHours(this.hours * increment);
				returnValue = returnValue.AddMinutes(this.minutes * increment);
				returnValue = returnValue.AddSeconds(this.seconds * increment);
				returnValue = returnValue.AddMilliseconds(this.Milliseconds * increment);
			}
			catch (ArgumentOutOfRangeException)
			{
				// Going past the range clamps to the limit in the direction of travel instead of
				// throwing.
				returnValue = up ? DateTime.MaxValue : DateTime.MinValue;
			}

			return returnValue;
		}


		#region ShouldSerialize
		/// <summary>
		/// Designer naming pattern: the value is written only when it is not zero.
		/// </summary>
		public bool ShouldSerialize()
		{
			return !this.IsZero;
		}
		#endregion //ShouldSerialize

		#region Reset

		/// <summary>
		/// Resets the value
		/// </summary>
		public void Reset()
		{
			years   = months = days = hours = minutes = seconds = milliseconds = 0;
		}

		#endregion //Reset
	}
	/// <summary>
	/// Summary description for DateTimeIncrementTypeConverter.
	/// </summary>
	public sealed class DateTimeIncrementTypeConverter : ExpandableObjectConverter
	{
		#region GetPropertiesSupported
		// Overridden.
		/// <summary>
		/// Returns a boolean indicating whether properties should be obtained for the given object. For Infragistics always true is returned.
		/// </summary>
		/// <param name="context">The context to check.</param>
		/// <returns>Always true.</returns>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		#endregion GetPropertiesSupported

		#region GetProperties
		// Return the properties for the type converter.
		// 
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			PropertyDescriptorCollection returnValue = null;
			DateTimeIncrement dti = value as DateTimeIncrement;
			if (dti != null)
			{
				PropertyDescriptorCollection datePropCollection = TypeDescriptor.GetProperties(dti);
				// Exactly seven slots are used. If the type exposed fewer matching properties,
				// null entries would remain.
				PropertyDescriptor[] sortedPropertyDescriptors = new PropertyDescriptor[7];
				int i = 0;
				foreach (PropertyDescriptor descriptor in datePropCollection)
				{
					switch (descriptor.Name)
					{
						case "Years":
						case "Months":
						case "Days":
						case "Hours":
						case "Minutes":
						case "Seconds":
						case "Milliseconds":
							sortedPropertyDescriptors[i] = descriptor;
							i++;
							break;
						default:
							break;
					}
				}
				// Sorting by name puts the parts from largest to smallest unit instead of
				// alphabetical order.
				returnValue = new PropertyDescriptorCollection(sortedPropertyDescriptors).Sort(
                    new string[] { "Years", "Months", "Days", "Hours", "Minutes", "Seconds", "Milliseconds" });
			}
			return returnValue;
		}
		#endregion GetProperties

		#region CanConvertTo
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (typeof(string) == destinationType)
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}
		#endregion CanConvertTo

		#region ConvertTo
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (typeof(string) == destinationType)
			{
				if (value is DateTimeIncrement)
				{
					// A null culture falls back to the current culture, which is what Parse always
					// uses. Converting with another culture can produce text that Parse will not
					// read back.
					if (culture == null)
					{
						culture = CultureInfo.CurrentCulture;
					}
					string separator = culture.TextInfo.ListSeparator;
					DateTimeIncrement newValue = (DateTimeIncrement)value;
					return String.Format("{1}{0} {2}{0} {3}{0} {4}{0} {5}{0} {6}{0} {7}", 
						separator[0], 
						newValue.Years, 
						newValue.Months, 
						newValue.Days, 
						newValue.Hours, 
						newValue.Minutes, 
						newValue.Seconds, 
						newValue.Milliseconds);
				}
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
		#endregion ConvertTo

		#region CanConvertFrom
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (typeof(string) == sourceType)
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}
		#endregion CanConvertFrom

		#region ConvertFrom
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string)
			{
				// The text is read with the given culture's separator, matching ConvertTo.
				return DateTimeIncrement.Parse((string)value, culture ?? CultureInfo.CurrentCulture);
			}
			return base.ConvertFrom(context, culture, value);
		}
		#endregion ConvertFrom
	}
}
