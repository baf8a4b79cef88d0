using System;
using System.Text.RegularExpressions;
using Infragistics.Shared;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win
{
	using Microsoft.VisualBasic.CompilerServices;
	using Microsoft.VisualBasic;

	/// <summary>
	/// Compares one or more values with a value to determine if a condition is true.
	/// </summary>
	[ TypeConverter(typeof(OperatorCondition.OperatorConditionTypeConverter)) ]
	[ Serializable() ]
	[ LocalizedDescription("LD_OperatorCondition_ClassDescription") ]
	public class OperatorCondition : ICondition, ICloneable, ISerializable
	{
		#region Private Members

		private object compareValue;
		private ConditionOperator conditionOperator;

		// caching variables
		private System.Text.RegularExpressions.Regex	cachedRegEx;
		private System.Text.RegularExpressions.RegexOptions cachedRegExOptions;
		private string									cachedRegExPattern;

		private const ConditionOperator DefaultConditionOperator = ConditionOperator.Equals;
		private bool isCaseSensitive = true;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new condition.
		/// </summary>
		/// <param name="conditionOperator">A member of the <see cref="Infragistics.Win.ConditionOperator"/> enumeration specifying the type of condition.</param>
		/// <param name="compareValue">The value to compare the selected data against.</param>
		public OperatorCondition(ConditionOperator conditionOperator, object compareValue)
		{
			this.conditionOperator = conditionOperator;
			this.compareValue = compareValue;
		}

		/// <summary>
		/// Initializes a new condition.
		/// </summary>
		/// <param name="conditionOperator">A member of the <see cref="Infragistics.Win.ConditionOperator"/> enumeration specifying the type of condition.</param>
		/// <param name="compareValue">The value to compare the selected data against.</param>
		/// <param name="isCaseSensitive">A flag that determines if the condition comparison is case sensitive.</param>
		public OperatorCondition(ConditionOperator conditionOperator, object compareValue, bool isCaseSensitive) : this(conditionOperator, compareValue)
		{
			 this.isCaseSensitive = isCaseSensitive;
		}

		/// <summary>
		/// Deserializes an object.
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> object that contains the serialized information.</param>
		/// <param name="context">A value that describes the source of the stream.</param>
		protected OperatorCondition(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "CompareValue" : this.compareValue = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty(entry); break;
					case "ConditionOperator" : this.conditionOperator = (ConditionOperator)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(ConditionOperator), OperatorCondition.DefaultConditionOperator); break;
					case "IsCaseSensitive" : this.isCaseSensitive = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), true); break;
				}
			}
		}

 
		/// <summary>
		/// An Infragistics internal constructor.
		/// </summary>
		/// <param name="conditionOperator"></param>
		/// <param name="compareValue"></param>
		/// <param name="isCaseSensitive"></param>
		/// <param name="compareType"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public OperatorCondition(ConditionOperator conditionOperator,
			object compareValue, bool isCaseSensitive, Type compareType)
		{
			this.conditionOperator = conditionOperator;
			this.isCaseSensitive = isCaseSensitive;

            this.compareValue = ValueConstraint.ValueToDataValue(compareValue, compareType, null, string.Empty);
		}
		#endregion Constructor

		#region Public Events

		/// <summary>
		/// Indicates that a property on the object changed value.
		/// </summary>
		public event EventHandler PropertyChanged;

		#endregion Public Events

		#region Public Properties
		#region IsCaseSensitive
		/// <summary>
		/// Determines if the condition comparison is done in a case sensitive manner.
		/// </summary>
		/// <value>A boolean value indicating if the evaluation is case sensitive.</value>
		[LocalizedDescription("LD_OperatorCondition_P_IsCaseSensitive")]
		[LocalizedCategory("LC_Behavior")]
		public bool IsCaseSensitive
		{
			get
			{
				return this.isCaseSensitive;
			}

			set
			{
				if ( this.isCaseSensitive != value )
				{
					this.isCaseSensitive = value;
					this.FirePropertyChanged();
				}
			}
		}
		#endregion IsCaseSensitive

		#region CompareValue

		/// <summary>
		/// The value to which the data is compared.
		/// </summary>
		/// <value>The value to which the data is compared.</value>
		[Editor( typeof(PrimitiveTypeUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(PrimitiveTypeConverter))]
		[LocalizedDescription("LD_OperatorCondition_P_CompareValue")]
		[LocalizedCategory("LC_Behavior")]
		public object CompareValue
		{
			get
			{
				return this.compareValue;
			}

			set
			{
				if ( this.compareValue != value )
				{
					this.compareValue = value;
					this.FirePropertyChanged();
				}
			}
		}

		#endregion CompareValue

		#region ConditionOperator

		/// <summary>
		/// Returns or sets the operator used to compare Compare Value against Value 1.
		/// </summary>
		/// <value>A value indicating the operator used to compare Compare Value against Value 1.</value>
		[LocalizedDescription("LD_OperatorCondition_P_ConditionOperator")]
		[LocalizedCategory("LC_Behavior")]
		public ConditionOperator ConditionOperator
		{
			get
			{
				return this.conditionOperator;
			}

			set
			{
				if ( this.conditionOperator != value )
				{
					this.conditionOperator = value;
					this.FirePropertyChanged();
				}
			}
		}

		#endregion ConditionOperator

		#endregion Public Properties

		#region Private Methods

		/// <summary>
		/// Returns null for a null value so callers can treat a missing operand as no match;
		/// lowercasing uses the current culture, matching the culture used by StartsWith.
		/// </summary>
		private static string ConvertToString( object val, bool convertToLower)
		{
			string s = val != null ? val.ToString() : null;
			
			if ( convertToLower && s != null )
				s = s.ToLower(System.Globalization.CultureInfo.CurrentCulture);

			return s;
		}
		private bool EvaluateMatchAsCompatibleTypes(object val1, object val2)
		{
			// This makes the evaluation non-discriminating (i.e. '5' = 5) for the comparison
			// operators. If either value is numeric, both values are converted to double before
			// comparing; if that fails or the types still differ, their string values are compared.
			// This is necessary for the cases where a user is say comparing against a string value
			// which they entered in the design-time editor in which case it would be a string even 
			// if the data was an int or double.
			bool needsSpecialProcessing =
				this.conditionOperator == ConditionOperator.Equals ||
				this.conditionOperator == ConditionOperator.NotEquals ||
				this.conditionOperator == ConditionOperator.GreaterThan ||
				this.conditionOperator == ConditionOperator.GreaterThanOrEqualTo ||
				this.conditionOperator == ConditionOperator.LessThan ||
				this.conditionOperator == ConditionOperator.LessThanOrEqualTo;

			if (!needsSpecialProcessing)
				return this.EvaluateMatch(this.conditionOperator, val1, val2);

			// Null and DBNull never satisfy an ordering or equality operator here, so both Equals
			// and NotEquals return false when either side is missing.
			if (val1 == null || val2 == null ||
				val1 == DBNull.Value || val2 == DBNull.Value)
				return false;

			object val1b = val1;
			object val2b = val2;

			// When either side is numeric, both are converted to double so that a string such as
			// "5" entered in the designer equals the int 5, and 10 compares greater than "9"
			// numerically rather than as text.
			if (Utilities.IsNumericType(val1b.GetType())
				|| Utilities.IsNumericType(val2b.GetType()))
			{
				val1b = ValueConstraint.ValueToDataValue(val1, typeof(double),
					null, string.Empty);
				val2b = ValueConstraint.ValueToDataValue(val2, typeof(double),
					null, string.Empty);

				// A null result means one side could not become a double, for example "abc"
				// against 5; both originals then fall back to their string forms and compare as
				// text.
				if (val1b == null || val2b == null)
				{
					val1b = val1.ToString();
					val2b = val2.ToString();
				}
			}

			// Values of different types, such as a DateTime against a string, are compared as
			// strings so that DefaultCompare never sees two unrelated types.
			if (val1b.GetType() != val2b.GetType())
			{
				val1b = val1b.ToString();
				val2b = val2b.ToString();
			}

			return this.EvaluateMatch(this.conditionOperator, val1b, val2b);
		}

		internal static bool EvaluateMatchHelper(ConditionOperator conditionOperator, object value, object compareValue, bool caseSensitive)
		{
			System.Text.RegularExpressions.Regex cachedRegEx = null;
			string cachedRegExPattern = null; 
			// The initial options value is never equal to the one built in the Match case, because
			// that one always includes ExplicitCapture, so the first Match call with these fresh
			// locals always builds a new Regex.
			RegexOptions cachedRegexOptions = caseSensitive ? RegexOptions.IgnoreCase : RegexOptions.None;

			return EvaluateMatchHelper(conditionOperator, value, compareValue, caseSensitive, ref cachedRegEx, ref cachedRegExPattern, ref cachedRegexOptions);
		}

		/// <summary>
		/// The three ref parameters form a one-entry cache of the last Regex built; a new Regex is
		/// created only when the pattern text or the options differ from the cached pair.
		/// </summary>
		internal static bool EvaluateMatchHelper( ConditionOperator conditionOperator, object value, object compareValue, bool caseSensitive,
			ref System.Text.RegularExpressions.Regex cachedRegEx, ref string cachedRegExPattern, ref RegexOptions cachedRegExOptions )
		{
			object val1 = value;
			object val2 = compareValue;

			bool match = false;

			switch ( conditionOperator )
			{
				case ConditionOperator.Contains:

					string s1 = ConvertToString( val1, !caseSensitive);
					string s2 = ConvertToString( val2, !caseSensitive);

					// Case-insensitive containment works by lowercasing both strings first; a null
					// on either side gives no match.
					match = s1 != null &&s2 != null && s1.IndexOf(s2) >= 0;
					break;

				// Each negated operator inverts its positive form, so a null operand, which makes
				// the positive form false, makes the negated form true.
				case ConditionOperator.DoesNotContain:

					match = !OperatorCondition.EvaluateMatchHelper(ConditionOperator.Contains, val1, val2, caseSensitive, ref cachedRegEx,
						ref cachedRegExPattern, ref cachedRegExOptions);
					break;

				case ConditionOperator.DoesNotEndWith:

					match = !OperatorCondition.EvaluateMatchHelper(ConditionOperator.EndsWith, val1, val2, caseSensitive, ref cachedRegEx,
						ref cachedRegExPattern, ref cachedRegExOptions);
					break;

				case ConditionOperator.DoesNotMatch:

					match = !OperatorCondition.EvaluateMatchHelper(ConditionOperator.Match, val1, val2, caseSensitive, ref cachedRegEx,
						ref cachedRegExPattern, ref cachedRegExOptions);
					break;

				case ConditionOperator.DoesNotStartWith:

					match = !OperatorCondition.EvaluateMatchHelper(ConditionOperator.StartsWith, val1, val2, caseSensitive, ref cachedRegEx,
						ref cachedRegExPattern, ref cachedRegExOptions);
					break;

				case ConditionOperator.EndsWith:

					string s1e = ConvertToString( val1, !caseSensitive);
					string s2e = ConvertToString( val2, !caseSensitive);

					match = s1e != null && s2e != null && s1e.EndsWith(s2e);
					break;

				case ConditionOperator.Equals:
					
					// Two nulls count as equal here before DefaultCompare is consulted; Matches
					// filters out nulls earlier, so only direct callers of the helper reach this
					// case.
					match =	( val1 == null && val2 == null ) ||
							Utilities.DefaultCompare(val1, val2, !caseSensitive) == 0;

					break;

				case ConditionOperator.GreaterThan:
					match = Utilities.DefaultCompare(val1, val2, !caseSensitive) > 0;
					break;

				case ConditionOperator.GreaterThanOrEqualTo:
					match = Utilities.DefaultCompare(val1, val2, !caseSensitive) >= 0;
					break;

				case ConditionOperator.LessThan:
					match = Utilities.DefaultCompare(val1, val2, !caseSensitive) < 0;
					break;

				case ConditionOperator.LessThanOrEqualTo:
					match = Utilities.DefaultCompare(val1, val2, !caseSensitive) <= 0;
					break;

				case ConditionOperator.Like:
				{
					string s1_2nd = ConvertToString(val1, !caseSensitive);
					string s2_2nd = ConvertToString(val2, !caseSensitive);

					try
					{
						// StrLike applies Visual Basic Like wildcards: "?" matches one character,
						// "*" any run and "#" one digit. Binary comparison is case-sensitive and
						// Text is not.
						match = s1_2nd != null && s2_2nd != null && 
							Microsoft.VisualBasic.CompilerServices.StringType.StrLike(
							s1_2nd, s2_2nd,	caseSensitive? Microsoft.VisualBasic.CompareMethod.Binary :
								Microsoft.VisualBasic.CompareMethod.Text);
					}
					catch
					{
						// A malformed Like pattern, such as an unclosed bracket, yields no match
						// instead of an exception.
						match = false;
					}
					break;
				}

				case ConditionOperator.Match:
				{
					// use the compare value as is if it is already a regex
					if (    val1 != null && 
							val2 != null )
					{
						// A compare value that is already a Regex is used as is, so its own
						// options apply and the cache is skipped.
						Regex expression = val2 as Regex;

						if ( expression == null )
						{
							// When case-insensitive, the input is lowercased and IgnoreCase is
							// added; the pattern text is used as written.
							string pattern = ConvertToString(val2, false);
							
							if ( pattern != null )
							{
								// ExplicitCapture is always on because only IsMatch is used and
								// unnamed groups are never read.
								RegexOptions options = RegexOptions.ExplicitCapture;

								if ( false == caseSensitive )
									options |= RegexOptions.IgnoreCase;

								if (    cachedRegEx != null &&
										cachedRegExPattern == pattern &&
										cachedRegExOptions == options )
								{
									expression = cachedRegEx;
								}
								else
								{
									try
									{
										expression = new Regex( pattern, options );
									}
									catch
									{
										// An invalid pattern leaves expression null, and that null
										// is cached too, so the same bad pattern is not recompiled
										// on the next call; expression stays null and the result
										// stays false.
										match = false;
									}
									// cache off the last Regex we created
									cachedRegEx = expression;
									cachedRegExPattern = pattern;
									cachedRegExOptions = options;
								}
							}
						}

						if ( expression != null )
						{
							string sourcePattern = ConvertToString(val1, !caseSensitive);
							match = sourcePattern != null &&  expression.IsMatch(sourcePattern);
						}
					}
					break;
				}

				case ConditionOperator.NotEquals:

					match =	false == OperatorCondition.EvaluateMatchHelper( ConditionOperator.Equals, val1, val2, caseSensitive, 
						ref cachedRegEx, ref cachedRegExPattern, ref cachedRegExOptions );
					break;

                case ConditionOperator.NotLike:
                    match = !OperatorCondition.EvaluateMatchHelper(ConditionOperator.Like, val1, val2, caseSensitive,
                        ref cachedRegEx, ref cachedRegExPattern, ref cachedRegExOptions);
                    break;

				case ConditionOperator.StartsWith:
				{
					string s1s = ConvertToString( val1, !caseSensitive);
					string s2s = ConvertToString( val2, !caseSensitive);
					
					// A prefix longer than the value can never match, and checking this first
					// keeps the length passed to string.Compare within range.
					if ( s1s != null && s2s != null && s1s.Length >= s2s.Length )
					{
						match = string.Compare( s1s, 0, s2s, 0, s2s.Length, !caseSensitive, System.Globalization.CultureInfo.CurrentCulture) == 0;
					}

					break;

				}
                // Unlike the other cases this ignores the compare value. Null, DBNull and any
                // value whose ToString is empty all count as empty.
                case ConditionOperator.IsNullOrEmpty:
                    return
                        val1 == null ||
                        val1 == DBNull.Value ||
                        string.IsNullOrEmpty(val1.ToString());
			}
            
			return match;
		}

		private bool EvaluateMatch(ConditionOperator conditionOperator, object val1, object val2)
		{
			return OperatorCondition.EvaluateMatchHelper( conditionOperator, val1, val2, this.IsCaseSensitive,
				ref this.cachedRegEx, ref this.cachedRegExPattern, ref this.cachedRegExOptions );
		}
		#endregion Private Methods

		#region Internal Methods

		/// <summary>
		/// Sets both fields without raising PropertyChanged, unlike the property setters.
		/// </summary>
		internal void Initialize(ConditionOperator conditionOperator, object compareValue)
		{
			this.conditionOperator = conditionOperator;
			this.compareValue = compareValue;
		}

		#endregion Internal Methods

		#region Protected Methods
		#region ShouldSerializeCompareValue
		/// <summary>
		/// Determines if the Compare Value should be serialized.
		/// </summary>
		/// <returns>True if the Value should be serialized</returns>
		protected bool ShouldSerializeCompareValue()
		{
			return this.CompareValue != null;
		}
		#endregion ShouldSerializeCompareValue

		#region ShouldSerializeConditionOperator
		/// <summary>
		/// Determines if the ConditionOperator should be serialized.
		/// </summary>
		/// <returns>True if the ConditionOperator should be serialized</returns>
		protected bool ShouldSerializeConditionOperator()
		{
			return this.ConditionOperator != OperatorCondition.DefaultConditionOperator;
		}
		#endregion ShouldSerializeConditionOperator

		#region ShouldSerializeIsCaseSensitive
		/// <summary>
		/// Determines if the IsCaseSensitive should be serialized.
		/// </summary>
		/// <returns>True if the IsCaseSensitive should be serialized</returns>
		protected bool ShouldSerializeIsCaseSensitive()
		{
			// True is the default from the field initializer, so only false is written. The
			// deserializing constructor falls back to true when the entry is absent.
			return this.IsCaseSensitive != true;
		}
		#endregion ShouldSerializeIsCaseSensitive

		#region FirePropertyChanged
		/// <summary>
		/// Fires the PropertyChanged event.
		/// </summary>
		protected void FirePropertyChanged()
		{
			if ( this.PropertyChanged != null )
				this.PropertyChanged(this, EventArgs.Empty);
		}
		#endregion FirePropertyChanged
		#endregion Protected Methods

		#region ICloneable Members 

		/// <summary>
		/// Returns a copy of this object.
		/// </summary>
		/// <returns>A copy of this <see cref="OperatorCondition"/>.</returns>
		public object Clone()
		{
			// A compare value that implements ICloneable is copied so the clone does not share
			// mutable state. The regex cache is not copied and is rebuilt on the first Match.
			OperatorCondition newObj = new OperatorCondition( this.ConditionOperator,
				this.CompareValue is ICloneable ? ((ICloneable)this.CompareValue).Clone() : this.CompareValue );

			newObj.IsCaseSensitive = this.IsCaseSensitive;
			return newObj;
		}
		#endregion ICloneable Members 

		#region ICondition Members

		/// <summary>
		/// Determines whether the specified value meets the condition.
		/// </summary>
		/// <param name="value">The value to evaluate.</param>
		/// <param name="contextProvider">The context of the evaluation.</param>
		/// <returns>True if the value meets the condition.</returns>
		public bool Matches( object value, IConditionContextProvider contextProvider )
		{
			return this.EvaluateMatchAsCompatibleTypes(value, this.compareValue);
		}

		#endregion ICondition Members

		#region OperatorConditionTypeConverter Class

		/// <summary>
		/// OperatorConditionTypeConverter
		/// </summary>
		public class OperatorConditionTypeConverter : TypeConverter
		{
			/// <summary>
			/// Returns whether this converter can convert the object to the specified type.
			/// </summary>
			/// <param name="context"></param>
			/// <param name="destinationType"></param>
			/// <returns></returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if ( destinationType == typeof(InstanceDescriptor) )
					return true;

				return base.CanConvertTo (context, destinationType);
			}

			/// <summary>
			/// Converts the specified value object to the specified type.
			/// </summary>
			/// <param name="context"></param>
			/// <param name="culture"></param>
			/// <param name="value"></param>
			/// <param name="destinationType"></param>
			/// <returns></returns>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if ( destinationType == null )
					throw new ArgumentNullException("destinationType");

				if ( destinationType == typeof(InstanceDescriptor) && value is OperatorCondition )
				{
					OperatorCondition condition = value as OperatorCondition;

					ConstructorInfo constructor = typeof(OperatorCondition).GetConstructor(new Type[] { typeof(ConditionOperator), typeof(object), typeof(bool), typeof(Type) } );
					if ( constructor != null )
					{
						object compareValue = condition.CompareValue;

						// Designer code calls the four-argument constructor and passes the runtime
						// type, so the stored value is converted back to that type on load. A null
						// value is passed as typeof(object).
						return new InstanceDescriptor(constructor, new object[] { condition.ConditionOperator, 
							compareValue, condition.IsCaseSensitive, compareValue != null ? compareValue.GetType() : typeof(object) }, true);
					}
				}

				return base.ConvertTo (context, culture, value, destinationType);
			}
		}
		#endregion // OperatorConditionTypeConverter Class

		#region ISerializable Members
		/// <summary>
		/// Serializes this <b>OperatorCondition.</b>
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> object that contains the serialized data.</param>
		/// <param name="context">A <see cref="StreamingContext"/> that indicates where the serialized data is stored.</param>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.ShouldSerializeCompareValue())
				Infragistics.Shared.Serialization.Utils.SerializeObjectProperty(info, "CompareValue", this.CompareValue);

			if (this.ShouldSerializeConditionOperator())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "ConditionOperator", this.ConditionOperator);

			if (this.ShouldSerializeIsCaseSensitive())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "IsCaseSensitive", this.IsCaseSensitive);
		}

		#endregion ISerializable Members
	}
}
