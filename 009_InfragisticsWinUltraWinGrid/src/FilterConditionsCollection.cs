using System;
using System.ComponentModel;
using System.Drawing.Design;										   
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

using System.Text.RegularExpressions;
using System.Globalization;
using System.Text;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Class used to determine whether the <see cref="UltraGridRow"/> matches a criteria.
	/// </summary>
	[ Serializable() ]
#pragma warning disable 436 // Type conflicts with imported type
	public class FilterCondition : SubObjectBase, ISerializable, ICloneable
#pragma warning restore 436
	{
		private FilterConditionsCollection		parentCollection = null;
		private object							compareValue;
		private FilterComparisionOperator		comparisionOperator;
		
		private Regex							cachedRegex = null;
		private string							cachedRegexPattern = null;
		private RegexOptions					cachedRegexOptions = RegexOptions.None;

		private bool					lastConversionSuccessfull = false;
		private object					lastAttemptedValueForConversion = null;
		private object					lastConvertedValue = null;
		private System.Type				lastConversionDataType = null;
		private UltraGridColumn			column = null;

		private DefaultableBoolean _ignoreDiacritics;

		internal FilterCondition( FilterConditionsCollection parentCollection, FilterComparisionOperator comparisionOperator, object compareValue )
		{
			if ( null == parentCollection )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_43"), SR.GetString("LE_ArgumentNullException_328") );

			if (!Enum.IsDefined(typeof(FilterComparisionOperator), comparisionOperator))
				throw new System.ComponentModel.InvalidEnumArgumentException(SR.GetString("LE_ArgumentException_129"), (int)comparisionOperator, typeof(FilterComparisionOperator));

			ValidateSearchPattern(comparisionOperator, compareValue );

			this.comparisionOperator	= comparisionOperator;
			this.compareValue			= compareValue;

			this.Initialize( parentCollection );
		}
		/// <summary>
		/// Initializes a filter condition that defines when a hidden row is shown in the UltraGrid.
		/// </summary>
		/// <param name="column">The column that is compared with the <paramref name="compareValue"/>. Cannot be null.</param>
		/// <param name="comparisionOperator">Determines the comparison operator between the value in the <paramref name="column"/> and <paramref name="compareValue"/></param>
		/// <param name="compareValue">The value that is compared with the value in the <paramref name="column"/>. If this is a string, only the portion of the text before the first NULL character is used.</param>
		public FilterCondition( UltraGridColumn column, FilterComparisionOperator comparisionOperator, object compareValue)
		{
			if (!Enum.IsDefined(typeof(FilterComparisionOperator), comparisionOperator))
				throw new System.ComponentModel.InvalidEnumArgumentException(SR.GetString("LE_ArgumentException_129"), (int)comparisionOperator, typeof(FilterComparisionOperator));

			if (null == column)
				throw new ArgumentNullException("column");

			ValidateSearchPattern(comparisionOperator, compareValue);

			this.comparisionOperator = comparisionOperator;
			this.compareValue = compareValue;
			this.column = column;
		}

		/// <summary>
		/// Initializes a filter condition that defines when a hidden row is shown in the UltraGrid.
		/// </summary>
		/// <param name="comparisionOperator">Determines the comparison operator between the column and the given value.</param>
		/// <param name="compareValue">The value that is compared with the column. If this is a string, only the portion of the text before the first NULL character is used.</param>
		public FilterCondition( FilterComparisionOperator comparisionOperator, object compareValue )
		{
			this.comparisionOperator	= comparisionOperator;
			this.compareValue			= compareValue;
		}

		/// <summary>
		/// Initializes a new instance of a <see cref="FilterCondition"/>.
		/// </summary>
		/// <param name="comparisonOperator">Determines the comparison operator between the column and the given value.</param>
		/// <param name="specialOperand">The compare value for the condition.</param>
		public FilterCondition(FilterComparisionOperator comparisonOperator, SpecialFilterOperand specialOperand)
			: this(comparisonOperator, specialOperand as object)
		{
		}
 
		/// <summary>
		/// Initializes a new instance of a <see cref="FilterCondition"/>.
		/// </summary>
		public FilterCondition() 
		{
		}

		#region Constructors

		// deserialization constructor
		//
		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		protected FilterCondition( SerializationInfo info, StreamingContext context )
		{
			SerializationInfoEnumerator e = info.GetEnumerator();

			while ( e.MoveNext() )
			{
				SerializationEntry entry = e.Current;
				string entryName = entry.Name;

				switch ( entryName )
				{
					case "CompareValue":
						this.compareValue = 
							Utils.DeserializeObjectProperty( entry );

						if (this.compareValue != null && compareValue is string)
						{
							SpecialFilterOperand operand = SpecialFilterOperands.GetRegisteredOperand((string)this.compareValue);
							if (operand != null)
								this.compareValue = operand;
						}
						break;
					case "ComparisionOperator":
						this.comparisionOperator = (FilterComparisionOperator)Utils.DeserializeProperty( entry, typeof(FilterComparisionOperator), this.comparisionOperator );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
				}
			}
		}
		#endregion // Constructors

		#region Methods

		/// <summary>
		/// Determines whether the given row matches the filter condition.
		/// </summary>
		/// <param name="row"></param>
		/// <returns>True when the given row matches the filter condition.</returns>
		public virtual bool MeetsCriteria(UltraGridRow row)
		{
			return this.MeetsCriteriaHelper(row);
		}

		/// <summary>
		/// Custom conditions always match here, and so does a condition with no column or a column
		/// from another band; only a condition tied to a column of the row's own band can exclude
		/// the row.
		/// </summary>
		private bool MeetsCriteriaHelper(UltraGridRow row)
		{
			if (FilterComparisionOperator.Custom == this.ComparisionOperator)
				return true;

			UltraGridColumn column = this.Column;

			// The parent collection hasn't been set yet, past column matching behavior.
			if (null == column)
				return true;

			// The column belongs to another band, past column matching behavior.
			if (column.Band != row.Band)
				return true;

			bool isVariantComparison;
			// Equals, NotEquals and the four ordering operators compare typed values; every other
			// operator (Like, Match, StartsWith, EndsWith, Contains and their negations) goes down
			// the string branch below.
			switch (this.ComparisionOperator)
			{
				case FilterComparisionOperator.Equals:
				case FilterComparisionOperator.NotEquals:
				case FilterComparisionOperator.LessThan:
				case FilterComparisionOperator.LessThanOrEqualTo:
				case FilterComparisionOperator.GreaterThan:
				case FilterComparisionOperator.GreaterThanOrEqualTo:
				case FilterComparisionOperator.Custom:
					isVariantComparison = true;
					break;
				default:
					isVariantComparison = false;
					break;
			}

			bool matched = false;
			object filterValue = this.CompareValue;

			SpecialFilterOperand specialOperand = filterValue as SpecialFilterOperand;

			// Get the value of the filterValue column if the filterValue is a column.
			UltraGridColumn filterValueColumn = filterValue as UltraGridColumn;
			// A column used as the compare value is replaced by that column's value in the same
			// row, so the condition compares two cells of one row rather than a cell with a
			// constant.
			if (filterValueColumn != null)
			{
				bool iValueIsWasGuess = false;
				filterValue = UltraGridBand.GetValueForFilterComparision(row, filterValueColumn, ref iValueIsWasGuess);
			}

			if (isVariantComparison)
			{
				bool iValueIsWasGuess = false;

				object val = UltraGridBand.GetValueForFilterComparision( row, column, ref iValueIsWasGuess );

				// Blank and non-blank markers and a column-level RowFilterComparer bypass all type
				// conversion; the marker or the comparer handles the raw cell value directly.
				bool isVariantEvaluation = !(filterValue is BlanksClass) && !(filterValue is NonBlanksClass)
					&& null == column.RowFilterComparer;

				if (isVariantEvaluation)
				{
					EmbeddableEditorBase editor = column.GetEditor(row);
					// When the editor does not compare by value, both sides are reduced to their
					// ToString forms, with null and DBNull kept as they are, and no further
					// conversion is tried.
					if (null != editor && !editor.ComparesByValue(column.EditorOwnerInfo, null))
					{
						if (null != filterValue && !(filterValue is System.DBNull))
							filterValue = filterValue.ToString();

						if (null != val && !(val is System.DBNull))
							val = val.ToString();

						isVariantEvaluation = false;
					}
				}
		
				// this should reduce the number of variant evaluations
				if (isVariantEvaluation)
				{
					// Conversion is only attempted when both sides are non-null, non-DBNull and of
					// different types; matching types or a null on either side go straight to
					// Evaluate.
					if (filterValue == null || val == null ||
						filterValue is DBNull || val is DBNull ||
						filterValue.GetType() == val.GetType())
					{
						isVariantEvaluation = false;
					}
				}
		
				if (isVariantEvaluation)
				{
					if (specialOperand == null && filterValue.GetType() != column.DataType)
					{
						// Optimization. If the data type of the filter value is different
						// than that of the column's and the data  member is the same, then
						// there is actually no need to re-try the conversion because we
						// know that the conversion will fail anyways. So compare the data
						// type and the filter value to see whether they match the last time
						// if the conversion was not successfull, then don't re-try. But as
						// another futher optimization, if they match the last time around
						// and the conversion was sucessfull then get the converted value,
						// which avoids invoking the TypeConverters (which wouldn't work for
						// the case where the conversion failed given the data types are the
						// same and the filter value hasn't changed).
						//
						if ( lastConversionDataType == column.DataType && lastAttemptedValueForConversion == filterValue )
						{
							// A cached failed conversion leaves the filter value in its original
							// type, and the string or decimal fallbacks below then handle the
							// mismatch.
							if ( lastConversionSuccessfull && null != lastConvertedValue )
								filterValue = lastConvertedValue;
						}
						else
						{
							object temp = column.ConvertValueToDataType(filterValue);

							lastAttemptedValueForConversion = filterValue;
							lastConversionDataType			= column.DataType;
							// ConvertValueToDataType signals failure with null, so success is
							// recorded as a non-null result.
							lastConversionSuccessfull		= temp != null;

							if ( null != temp )
								filterValue = temp;

							// Store last converted value.
							//
							lastConvertedValue = filterValue;
						}
					}

					if ( val.GetType() != column.DataType )
					{
						// A cell value that cannot be converted to the column's data type stays as
						// it is; only the filter value's conversion is cached.
						object temp = column.ConvertValueToDataType(val);

						if ( null != temp )
							val = temp;
					}

					if (specialOperand == null && filterValue.GetType() != val.GetType())
					{
						// For columns typed as object holding numbers, both sides are tried as
						// decimal so that, for example, int 5 and string "5.0" compare equal
						// numerically instead of as text.
						if ( typeof(object) == column.DataType && Utilities.IsNumericType( val.GetType() ) )
						{
							try
							{
								object convertedFilterValue = ValueConstraint.ValueToDataValue( filterValue, typeof(decimal), column.FormatInfo, column.Format );

								object convertedValue = null;
								// The cell value is only converted when the filter value
								// converted, because a numeric comparison needs both sides.
								if ( null != convertedFilterValue )
									convertedValue = ValueConstraint.ValueToDataValue( val, typeof(decimal), column.FormatInfo, column.Format );

								if ( null != convertedFilterValue && null != convertedValue )
								{
									filterValue = convertedFilterValue;
									val = convertedValue;

									isVariantEvaluation = false;
								}
							}
							// Ignore any exceptions
							//
							catch { }
						}

						// This is the last resort for mismatched types: both sides are compared as
						// strings, so 10 against "9" orders as text and "10" sorts before "9".
						if ( isVariantEvaluation )
						{

							filterValue = filterValue.ToString();

							val = val.ToString();
						}
					}
				}

				if ( specialOperand != null )
				{
					// A special operand rejects any cell whose runtime type it does not support; a
					// null cell is still passed on to Match.
					if ( val != null && !specialOperand.SupportsDataType( val.GetType() ) )
						return false;

					return specialOperand.Match( this.ComparisionOperator, val );
				}
				else
				{
					matched = this.Evaluate( val, filterValue );
				}
			}
			else
			{
				// String operators may test the display text, the underlying value, or both,
				// depending on the resolved FilterComparisonStyle; the value test only runs if the
				// display-text test did not match.
				FilterComparisonStyle filterComparisonStyle = this.Column.FilterComparisonStyleResolved;

				bool testOrigValue;
				bool testDisplayValue;
				testOrigValue = filterComparisonStyle != FilterComparisonStyle.DisplayTextOnly;
				testDisplayValue = filterComparisonStyle != FilterComparisonStyle.ValueOnly;

				// If we are making a string comparision make sure the compare value is a string.
				if (!(filterValue is string))
				{
					bool is_was_guess = true;

					// If the column has a value list, we need to convert the compare value
					// to the editor value since that is what will be returned from the column.
					//
					filterValue = UltraGridBand.GetValueForFilterComparisionHelper( filterValue, null, column, ref is_was_guess );
					
					// A non-string compare value is mapped through the column (for example through
					// a value list) and turned into a string only when that mapping was not a
					// guess; otherwise the mapped value is passed as it is, and Evaluate later
					// converts it with ToString.
					if ( !is_was_guess )
						filterValue = filterValue.ToString();
				}

				if ( testDisplayValue )
				{
					bool is_was_guess = true;

					object value = UltraGridBand.GetValueForFilterComparision(row, column, ref is_was_guess);

					if ( !is_was_guess )
						value = value.ToString();

					// Diacritics are stripped from both sides only after both have become strings;
					// a non-string side becomes null through the "as string" cast.
					if (IgnoreDiacriticsResolved)
					{
						value = Utilities.StripDiacritics(value as string);
						filterValue = Utilities.StripDiacritics(filterValue as string);
					}
					matched = Evaluate(value, filterValue);
				}

				if ( testOrigValue && !matched )
				{
					bool is_was_guess = false;

					// This second pass compares the ToString of the raw value, so a row whose
					// display text failed can still match on its stored value; it throws if the
					// value is null.
					object value = UltraGridBand.GetValueForFilterComparision(row, column, ref is_was_guess);
						
					string valueAsString = value.ToString();
				
					matched = this.Evaluate( valueAsString, filterValue );
				}
			}
			
			return matched;
		}

		/// <summary>
		/// Creates a copy of the current FilterCondition.
		/// </summary>
		/// <returns>A copy of the current FilterCondition</returns>
		public virtual object Clone()
		{
			// MemberwiseClone shares the compare value, parent collection and column with the
			// source; only the regex cache is reset so the copy builds its own.
			FilterCondition newFilterCondition = (FilterCondition)base.MemberwiseClone();
			
			newFilterCondition.cachedRegex			 = null;
			newFilterCondition.cachedRegexPattern	 = null;
		
			return newFilterCondition;
		}

		#endregion //Methods

		#region Properties

		/// <summary>
		/// Gets or sets a value that determines how to compare the value(s) against each other.
		/// </summary>
		/// <seealso cref="CompareValue"/>
		public FilterComparisionOperator ComparisionOperator
		{
			get
			{
				return this.comparisionOperator;
			}

			set
			{
				// Setting the same operator again raises no change notification; a new operator is
				// validated before it is stored.
				if ( value != this.comparisionOperator )
				{
					if (!Enum.IsDefined(typeof(FilterComparisionOperator), value))
						throw new System.ComponentModel.InvalidEnumArgumentException(SR.GetString("LE_ArgumentException_104"), (int)value, typeof(FilterComparisionOperator));

					this.comparisionOperator = value;

					this.NotifyPropChange( PropertyIds.ComparisionOperator );
				}
			}
		}

		/// <summary>
		/// Gets or sets the value that will be compared for each row against the cell values in the column being filtered. The column being filtered is determined via the <see cref="Column"/> property.
		/// </summary>
		/// <seealso cref="FilterCondition.Column"/>
		/// <seealso cref="FilterCondition.ComparisionOperator"/>
		public object CompareValue
		{
			get
			{
				return this.compareValue;
			}

			set
			{
				// This compares references, so assigning an equal but separately boxed value still
				// raises a change notification.
				if ( value != this.compareValue )
				{
					this.compareValue = value;

					this.NotifyPropChange( PropertyIds.CompareValue );
				}
			}
		}

		/// <summary>
		/// Gets or sets the special operand to be used when comparing rows.
		/// </summary>
		public SpecialFilterOperand SpecialOperand
		{
			get { return this.CompareValue as SpecialFilterOperand; }
			set { this.CompareValue = value; }
		}

		/// <summary>
		/// Returns the related UltraGridColumn for this item.
		/// </summary>
		public UltraGridColumn Column
		{
			get
			{
				// A column passed to the constructor takes precedence; otherwise the column comes
				// from the parent collection, and a detached condition has none.
				if ( this.column == null )
				{
					if (this.ParentCollection == null)
						return null;

					return this.ParentCollection.Column;
				}
				else
				{
					return this.column;
				}
			}
		}

		/// <summary>
		/// Returns a value that when passed into the a <see cref="FilterCondition"/> object's <see cref="FilterCondition.CompareValue"/> property matches blank (null or zero-length string) cell values.
		/// </summary>
		public static object BlankCellValue
		{
			get
			{
				return Infragistics.Win.UltraWinGrid.BlanksClass.Value;
			}
		}

		/// <summary>
		/// Returns a value that when passed into the a <see cref="FilterCondition"/> object's <see cref="FilterCondition.CompareValue"/> property matches non-blank (non-null and has values other than the '\0' character) cell values.
		/// </summary>
		public static object NonBlankCellValue
		{
			get
			{
				return Infragistics.Win.UltraWinGrid.NonBlanksClass.Value;
			}
		}

		/// <summary>
		/// Returns a value that when passed into the a <see cref="FilterCondition"/> object's <see cref="FilterCondition.CompareValue"/> property will match rows that dataerrors on cells within that row.
		/// </summary>
		public static object ErrorCellValue
		{
			get
			{
				return Infragistics.Win.UltraWinGrid.ErrorsClass.Value;
			}
		}

		/// <summary>
		/// Returns a value that when passed into the a <see cref="FilterCondition"/> object's <see cref="FilterCondition.CompareValue"/> property will match rows that do NOT have dataerrors on cells within that row.
		/// </summary>
		public static object NonErrorCellValue
		{
			get
			{
				return Infragistics.Win.UltraWinGrid.NonErrorsClass.Value;
			}
		}

		#endregion // Properties

		#region Private Properties

		/// <summary>
		/// Returns the parent collection.
		/// </summary>
		private FilterConditionsCollection ParentCollection
		{
			get
			{
				return this.parentCollection;
			}
		}

		#endregion // Private Properties

		#region Private Methods

		internal static FilterComparisionOperator GetFilterComparisonOperator(object operatorValue)
		{
			// A value that is not a FilterComparisionOperator falls back to Equals rather than
			// throwing.
			FilterComparisionOperator compareOperator = 
				(operatorValue is FilterComparisionOperator) ? 
				(FilterComparisionOperator)(FilterComparisionOperator)operatorValue : 
				FilterComparisionOperator.Equals;
			return compareOperator;
		}

		internal void ToString(System.Text.StringBuilder sb, bool includeColumnName)
		{
			ToString(this.Column, sb, includeColumnName, this.ComparisionOperator, this.CompareValue);
		}

		internal static void ToString(UltraGridColumn column, System.Text.StringBuilder sb, bool includeColumnName, object comparisonOperator, object compareValue)
		{
			includeColumnName = includeColumnName && column != null;

			
			string strCompareValue;

			// Null, DBNull and the DBNull marker all print as the DBNull marker's text, and the
			// empty-string marker prints as nothing between the quotes, giving output such as Name
			// Equals ''.
			if (compareValue == null || System.DBNull.Value == compareValue || compareValue is DBNullClass)
				strCompareValue = DBNullClass.Value.ToString();
			else if (compareValue is EmptyStringClass)
				strCompareValue = string.Empty;
			else
				strCompareValue = compareValue.ToString();

			string strOperator = GetOperatorName(column, GetFilterComparisonOperator(comparisonOperator));

			if (includeColumnName)
				sb.Append(ColumnValueListDataValue.ToString(column)).Append(' ');

			sb.Append(strOperator).Append(' ');
			sb.Append('\'').Append(strCompareValue).Append('\'');
		}

		/// <summary>
		/// Returns a string representation of the current <see cref="FilterCondition"/> instance.
		/// </summary>
		/// <returns>A string representation of the current <see cref="FilterCondition"/> instance.</returns>
		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			this.ToString(sb, true);
			return sb.ToString();
		}

		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.SerializeTag( info );

			Utils.SerializeProperty( info, "ComparisionOperator",
				this.ComparisionOperator );

			// If the column is a column in the band, serialize the compare value as a
			// serialized column id. SerializedColumnID structure stores the column
			// index in the band. This way, when deserializing, we can convert the
			// that index to the column object.
			object propertyValue = this.CompareValue;

			// A column compare value is stored as a serialized column id, and Initialize later
			// turns that id back into a column of the owning band; a DateOperand is stored by its
			// Name so the deserializing constructor can look it up again as a registered operand.
			if ( propertyValue is UltraGridColumn )
			{
				UltraGridColumn column = (UltraGridColumn)propertyValue;

				if ( column.Band != null )
					propertyValue = column.Band.GetSerializedColumnId( column );
			}
			else if ( propertyValue is DateOperand )
				propertyValue = ( (DateOperand)propertyValue ).Name;

			Utils.SerializeObjectProperty( info, "CompareValue",
				propertyValue );
		}

		/// <summary>
		/// The column and parent collection are left untouched, so the copy stays bound to this
		/// condition's own column; the regex cache is reset because the pattern may have changed.
		/// </summary>
		internal void InitializeFrom(FilterCondition source)
		{
			// Only copy the Tag property if it's specifically modified.
			//
			if ( source.ShouldSerializeTag( ) )
				this.tagValue = source.tagValue;

			this.comparisionOperator	= source.comparisionOperator;
			this.compareValue			= source.compareValue;

			// force cache regenerataion
			//
		    this.cachedRegex			= null;
		    this.cachedRegexPattern		= null;
		}

		private int CompareValues(object val1, object val2)
		{
			// This uses the column field directly, so a condition without an explicitly set or
			// initialized column ignores the collection's RowFilterComparer and falls back to the
			// default comparer.
			if ( null != this.column && null != this.column.RowFilterComparer )
				return this.column.RowFilterComparer.Compare( val1, val2 );

			return RowsCollection.RowsSortComparer.DefaultCompare(val1, val2, false, this.IsCaseInsensitive);
		}

		private bool IsCaseInsensitive
		{
			get
			{
				UltraGridColumn c = this.Column;
				// A condition with no column compares case-insensitively by default.
				return c == null || FilterComparisonType.CaseInsensitive == c.FilterComparisonTypeResolved;
			}
		}

		private static string ConvertToString( object val )
		{
			return ConvertToString( val, false );
		}

		private static string ConvertToString( object val, bool convertToLower )
		{
			string s = 			val != null ? val.ToString() : null;

			// Lowercasing uses the current culture, matching the culture used by the StartsWith
			// comparison.
			if ( convertToLower && null != s )
				s = s.ToLower( CultureInfo.CurrentCulture );
		
			return s;
		}

		private bool Evaluate(object val1, object val2)
		{
			return this.Evaluate( this.ComparisionOperator, val1, val2 );
		}

		private bool Evaluate(FilterComparisionOperator comparisonOperator, object val1, object val2)
		{
			bool result = true;

			switch( comparisonOperator )
			{
				case FilterComparisionOperator.Equals:
				{
					// Special handling of the BlanksClass/NonBlanksClass operators
					//
					bool isBlank = val2 is BlanksClass;

					// Blank matches null, DBNull and the empty string; non-blank is its exact
					// complement, so for example "  " counts as non-blank.
					if (isBlank ||
						val2 is NonBlanksClass)
					{
						bool valueIsNull =	val1 == null ||
							System.DBNull.Value == val1 ||
							(val1 is string && ((string)val1).Length == 0);

						result = isBlank ? valueIsNull : !valueIsNull;

						break;
					}

					// Two nulls are equal without calling the comparer; any other pair, including
					// a single null, is left to CompareValues.
					result = val1 == null && val2 == null || this.CompareValues(val1, val2) == 0;

					break;
				}
				case FilterComparisionOperator.GreaterThan:
				{
					result = this.CompareValues( val1, val2 ) > 0;
					break;
				}
				case FilterComparisionOperator.GreaterThanOrEqualTo:
				{
					result = this.CompareValues( val1, val2 ) >= 0;
					break;
				}
				case FilterComparisionOperator.LessThan:
				{
					result = this.CompareValues( val1, val2 ) < 0;
					break;
				}
				case FilterComparisionOperator.LessThanOrEqualTo:
				{
					result = this.CompareValues( val1, val2 ) <= 0;
					break;
				}
				case FilterComparisionOperator.Like:
				{
					string value1 = ConvertToString( val1 );
					string value2 = ConvertToString( val2 );

                    try
                    {
                        // An invalid wildcard pattern or a null operand makes Like return false
                        // instead of throwing, so NotLike then returns true for the same input.
                        System.Text.RegularExpressions.Regex regex = WildcardToRegexConverter.Convert(value2, this.IsCaseInsensitive);
                        result = regex.IsMatch(value1);
                    }
                    catch
                    {
                        result = false;
                    }
                    break;
				}
				case FilterComparisionOperator.Match:
				{
					result = false;

					// Match is false when either operand is null, so DoesNotMatch is true for null
					// cells.
					if (val1 != null && val2 != null)
					{
						// see if the compare value is already a regex obj
						//
						Regex regExp = val2 as Regex;

						// if not, convert it to a string and use that as the regex pattern
						//
						if ( regExp == null )
						{
							string pattern = ConvertToString( val2, false );

							if (pattern != null)
							{
								// cache test pass option
								//
								RegexOptions regexOptions = this.GetRegexOptions();

								// attempt to use the last generated regex
								//
								if (	this.cachedRegex != null			&& 
										this.cachedRegexPattern == pattern	&&
										this.cachedRegexOptions == regexOptions )
								{
									regExp = this.cachedRegex;
								}
								else
								{
									// no matching regex, so create a new one and
									// cache off some info about the regex
									//
									regExp = new Regex( pattern, regexOptions );
									
									this.cachedRegex			= regExp;
									this.cachedRegexPattern		= pattern;
									this.cachedRegexOptions	= regexOptions;
								}
							}
						}

						if ( regExp != null )
						{
							string value = ConvertToString( val1, false );
							// Return false if value is null
							//
							result = value != null && regExp.IsMatch( value );
						}
					}

					break;
				}
				case FilterComparisionOperator.NotEquals:
				{
					result = !this.Evaluate( FilterComparisionOperator.Equals, val1, val2 );
					break;
				}
				case FilterComparisionOperator.NotLike:
				{
					// Negate the results if NotLike is being evaluated
					result = !this.Evaluate( FilterComparisionOperator.Like, val1, val2 );
					break;
				}
				case FilterComparisionOperator.DoesNotMatch:
				{
					// Negate the results if NotMatch is being evaluated
					result = !this.Evaluate( FilterComparisionOperator.Match, val1, val2 );
					break;
				}
				case FilterComparisionOperator.StartsWith:
				{
					result = false;

					string value1 = ConvertToString( val1, false );
					string value2 = ConvertToString( val2, false );

					// Return false if either value is null
					//
					if (value1 != null && value2 != null)
					{
						// Make sure value1 is at least as long as the value2
						if (value1.Length >= value2.Length)
						{
							// Use Compare since value1 may only slightly bigger than value2
							result = string.Compare( value1, 0, 
								value2, 0, 
								value2.Length, 
								this.IsCaseInsensitive, CultureInfo.CurrentCulture) == 0;
						}
					}

					break;
				}
				case FilterComparisionOperator.DoesNotStartWith:
				{
					result = !this.Evaluate( FilterComparisionOperator.StartsWith, val1, val2 );
					break;
				}
				case FilterComparisionOperator.EndsWith:
				{
					bool ignoreCase = this.IsCaseInsensitive;
				
					string value1 = ConvertToString( val1, ignoreCase );
					string value2 = ConvertToString( val2, ignoreCase );

					// Return false if either value is null
					//
					result = value1 != null && value2 != null && value1.EndsWith( value2 );

					break;
				}
				case FilterComparisionOperator.DoesNotEndWith:
				{
					result = !this.Evaluate( FilterComparisionOperator.EndsWith, val1, val2 );
					break;
				}
				case FilterComparisionOperator.Contains:
				{
					bool ignoreCase = this.IsCaseInsensitive;
				
					string value1 = ConvertToString( val1, ignoreCase );
					string value2 = ConvertToString( val2, ignoreCase );

					// Return false if either value is null
					//
					result = value1 != null && value2 != null && value1.IndexOf( value2 , System.StringComparison.Ordinal) >= 0;
					break;
				}

				case FilterComparisionOperator.DoesNotContain:
				{
					result = !this.Evaluate( FilterComparisionOperator.Contains, val1, val2 );
					break;
				}
			}
			return result;
		}

		private RegexOptions GetRegexOptions()
		{
			// ExplicitCapture is used here and in ValidateSearchPattern, so a pattern that passed
			// validation compiles the same way when it is evaluated, apart from IgnoreCase.
			RegexOptions regexOptions = RegexOptions.ExplicitCapture;
			if (this.IsCaseInsensitive)
				regexOptions |= RegexOptions.IgnoreCase;
			return regexOptions;
		}

		#endregion //Private Methods

		#region Private/Internal Methods

		internal void Initialize( FilterConditionsCollection parentCollection )
		{
			this.parentCollection = parentCollection;
			// A null parent clears the column, so detaching a condition also drops a column given
			// to the constructor.
			this.column = this.parentCollection != null ? this.parentCollection.Column : null;

			
			// This turns a column id, whether deserialized or set by InitializeFrom, back into the
			// matching column of this band; it only runs once a column and band are known.
			if ( this.compareValue is SerializedColumnID && null != column && null != this.column.Band )
				this.compareValue = this.column.Band.GetMatchingColumn( (SerializedColumnID)compareValue );
		}

		internal static void ValidateSearchPattern(FilterComparisionOperator comparisonOperator, object compareValue)
		{
			switch (comparisonOperator)
			{
				case FilterComparisionOperator.Like:
				case FilterComparisionOperator.NotLike:
				{
					try
					{
						// The pattern is only checked for syntax by a trial match; a null compare
						// value throws NullReferenceException here and inside the catch, not
						// ArgumentException.
						Microsoft.VisualBasic.CompilerServices.StringType.StrLike("testString", compareValue.ToString(), Microsoft.VisualBasic.CompareMethod.Text);
					}
					catch
					{
						throw new System.ArgumentException(SR.GetString("RowFilterPatternException", compareValue.ToString()));
					}
					break;
				}
				case FilterComparisionOperator.Match:
				case FilterComparisionOperator.DoesNotMatch:
				{
					try
					{
						// The constructed Regex is thrown away; it exists only to reject bad
						// patterns before the condition is stored.
						new System.Text.RegularExpressions.Regex(compareValue.ToString(), System.Text.RegularExpressions.RegexOptions.ExplicitCapture);
					}
					catch
					{
						throw new System.ArgumentException(SR.GetString("RowFilterRegexException", compareValue.ToString()));
					}
					break;
				}
			}
		}

		internal bool InternalEquals(FilterCondition fc)
		{
			// Conditions are equal only when the runtime type, the compare value type (when both
			// are non-null), the operator and the compare result all agree.
			if (fc.GetType() != this.GetType())
				return false;

			// Ok, the types are identical.
			// Now we must compare both their
			// compare values and operators.
			if (fc.CompareValue != null && this.CompareValue != null && fc.CompareValue.GetType() != this.CompareValue.GetType())
				return false;
			if (this.ComparisionOperator != fc.ComparisionOperator)
				return false;
			if (this.CompareValues(this.CompareValue, fc.CompareValue) != 0)
				return false;
			return true;
		}

		private static string GetOperatorName(UltraGridColumn column, FilterComparisionOperator filterOperator)
		{
			string operatorName;
			switch (filterOperator)
			{
				case FilterComparisionOperator.Equals:
					operatorName = SR.GetString("RowFilterDropDown_Operator_Equals");
					break;
				case FilterComparisionOperator.GreaterThan:
					operatorName = SR.GetString("RowFilterDropDown_Operator_GreaterThan");
					break;
				case FilterComparisionOperator.GreaterThanOrEqualTo:
					operatorName = SR.GetString("RowFilterDropDown_Operator_GreaterThanOrEqualTo");
					break;
				case FilterComparisionOperator.LessThan:
					operatorName = SR.GetString("RowFilterDropDown_Operator_LessThan");
					break;
				case FilterComparisionOperator.LessThanOrEqualTo:
					operatorName = SR.GetString("RowFilterDropDown_Operator_LessThanOrEqualTo");
					break;
				case FilterComparisionOperator.Like:
					operatorName = SR.GetString("RowFilterDropDown_Operator_Like");
					break;
				case FilterComparisionOperator.Match:
					operatorName = SR.GetString("RowFilterDropDown_Operator_Match");
					break;
				case FilterComparisionOperator.NotEquals:
					operatorName = SR.GetString("RowFilterDropDown_Operator_NotEquals");
					break;
				default:
					// Operators without a fixed resource string are named by the layout, or by the
					// enum name when there is no column or layout.
					operatorName = column != null && column.Layout != null ? column.Layout.GetFilterComparisonOperatorName(filterOperator) : filterOperator.ToString();
					break;
			}

			return operatorName;
		}

		internal DefaultableBoolean IgnoreDiacritics
		{
			get { return _ignoreDiacritics; }
			set
			{
				if ( _ignoreDiacritics != value )
				{
					_ignoreDiacritics = value;
				}
			}
		}

		internal bool IgnoreDiacriticsResolved
		{
			get
			{
				// An explicit setting on the condition wins, then the band override, then the
				// layout override; with none of them set, diacritics are kept.
				if ( this.IgnoreDiacritics != DefaultableBoolean.Default )
					return this.IgnoreDiacritics == DefaultableBoolean.True;

				UltraGridBand band = this.GetBand();
				if ( band != null )
				{
					if ( band.HasOverride )
					{
						UltraGridOverride overrideObj = band.Override;
						if ( overrideObj.FilterIgnoreDiacritics != DefaultableBoolean.Default )
							return overrideObj.FilterIgnoreDiacritics == DefaultableBoolean.True;
					}

					UltraGridLayout layout = band.Layout;
					if ( layout != null )
					{
						UltraGridOverride layoutOverride = layout.Override;
						if ( layout.HasOverride && layoutOverride.FilterIgnoreDiacritics != DefaultableBoolean.Default )
							return layoutOverride.FilterIgnoreDiacritics == DefaultableBoolean.True;
					}
				}

				return false;
			}
		}

		private UltraGridBand GetBand()
		{
			FilterConditionsCollection parentCollection = this.ParentCollection;
			if ( parentCollection != null )
			{
				UltraGridColumn column = parentCollection.Column;
				if ( column != null )
					return column.Band;
			}

			return null;
		}

		#endregion //Private/Internal Methods    
	}

	/// <summary>
	/// Provides support for treating a <see cref="FilterCondition"/> as a condition that filters rows based on the status of dataerrors on the cells of a row.
	/// </summary>
	/// <seealso cref="UltraGridBand.ColumnFilters"/>
	/// <seealso cref="UltraGridRow.GetDataErrorInfo"/>
	/// <seealso cref="IDataErrorInfo"/>
	/// <seealso cref="UltraGridBand.SyncWithCurrencyManager"/>
	[Serializable()]
#pragma warning disable 436 // Type conflicts with imported type
	public class DataErrorFilterCondition : FilterCondition
#pragma warning restore 436
	{
		/// <summary>
		/// Creates an instance of a <see cref="DataErrorFilterCondition"/>&gt;
		/// </summary>
		/// <param name="shouldMatchError">Indicates whether rows with dataerrors should match or rows without dataerrors should match.</param>
		public DataErrorFilterCondition( bool shouldMatchError ) : base( )
		{
			// Initialize the ComparisonOperator to Equals.
			//
			this.ComparisionOperator = FilterComparisionOperator.Equals;

			if ( shouldMatchError )
				this.CompareValue = ErrorCellValue;
			else
				this.CompareValue = NonErrorCellValue;
		}

		#region Deserialization Constructor
		// deserialization constructor
		//
		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		protected DataErrorFilterCondition( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}
		#endregion // Deserialization Constructor
		
		/// <summary>
		/// Gets or sets the comparison operator. For DataErrorFilterCondition, only Equals and NotEquals are allowed.
		/// </summary>
		public new FilterComparisionOperator ComparisionOperator
		{
			get { return base.ComparisionOperator; }
			set
			{
				// Only Equals and NotEquals are accepted; this also runs from the constructor, so
				// the constructor's assignment goes through this check.
				if ( FilterComparisionOperator.Equals != value && FilterComparisionOperator.NotEquals != value )
					throw new ArgumentException( SR.GetString( "LE_DataErrorFilterCondition_InvalidComparisionOperator" ) );

				base.ComparisionOperator = value;
			}
		}

		/// <summary>
		/// Determines whether the given row matches the filter condition.
		/// </summary>
		/// <param name="row"></param>
		/// <returns>True when the given row matches the filter condition.</returns>
		public override bool MeetsCriteria( UltraGridRow row )
		{
			IDataErrorInfo dataErrorInfo = row.GetDataErrorInfo( );
			
			// Without error information or a column, only the non-error condition matches, so a
			// row that cannot report errors counts as error-free.
			if ( null != dataErrorInfo && null != this.Column )
			{
				string error = row.GetDataError( this.Column );
				switch ( this.ComparisionOperator )
				{
					case FilterComparisionOperator.Equals:
						// Null and an empty string both count as no error.
						return this.CompareValue is ErrorsClass && !string.IsNullOrEmpty(error)
							|| this.CompareValue is NonErrorsClass && string.IsNullOrEmpty( error );
					case FilterComparisionOperator.NotEquals:
						return !( this.CompareValue is ErrorsClass && !string.IsNullOrEmpty( error ) )
							&& !( this.CompareValue is NonErrorsClass && string.IsNullOrEmpty( error ) );
				}

				// Any other operator matches no rows; the setter blocks others, but the
				// deserializing constructor does not.
				return false;
			}

			// This means the dataErrorInfo or the column is null. In that case filter on rows that do not comply with
			// the DataErrorFilterCondition.
			// 
			return this.CompareValue is NonErrorsClass;
		}
	}

	/// <summary>
	/// A collection of <see cref="FilterCondition"/> objects.
	/// </summary>
	/// <remarks>
	/// This collection is used by the <see cref="UltraGridBand"/> object's <see cref="UltraGridBand.ColumnFilters"/> property.
	/// </remarks>
	[Serializable()]
#pragma warning disable 436 // Type conflicts with imported type
	public class FilterConditionsCollection : SubObjectsCollectionBase,
	    ISerializable
#pragma warning restore 436
	{
		private ColumnFilter columnFilter = null;

		internal FilterConditionsCollection( ColumnFilter columnFilter )
		{			
			if ( null == columnFilter )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_130"), SR.GetString("LE_ArgumentNullException_329") );

			// set the column
			//
			this.columnFilter = columnFilter;
		}

		#region Constructors

		// deserialization constructor
		//
		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		protected FilterConditionsCollection( SerializationInfo info, StreamingContext context )
		{
			SerializationInfoEnumerator e = info.GetEnumerator();

			while ( e.MoveNext() )
			{
				SerializationEntry entry = e.Current;

				// look for FilterCondition objects
				//
				if ( entry.ObjectType == typeof(FilterCondition)  || 
					typeof(FilterCondition).IsAssignableFrom(entry.ObjectType) )
				{
						// Conditions are found by entry type, not by name, so the numeric entry
						// names written by GetObjectData are not needed to restore them; the order
						// follows the serialized entries.
						FilterCondition item = (FilterCondition)Utils.DeserializeProperty( entry, typeof( FilterCondition ), null );

					// Deserialized items are added without Initialize or a change-event hookup, so
					// they have no parent or column until they are initialized.
					if ( item != null )
						this.InternalAdd( item );
				}
				else
				{
					switch ( entry.Name )
					{
						case "Tag":
							this.DeserializeTag( entry );
							break;
					}	
				}
			}
		}	
		#endregion // Constructors

		#region Properties
		
		/// <summary>
		/// Returns the <see cref="ColumnFilter"/> object that this <see cref="FilterConditionsCollection"/> collection is associated with.
		/// </summary>
		internal ColumnFilter ColumnFilter
		{
			get
			{
				return this.columnFilter;
			}
		}

		internal UltraGridColumn Column
		{
			get
			{
				return ((ColumnFilter)this.ColumnFilter).Column;
			}
		}

		#endregion
		
		#region SubObjectCollection overrides

		// SUPPORT GROWTH-BY-DOUBLING
		//
		/// <summary>
		/// The recommended initial capacity for the buffer used to store filter condition objects.
		/// </summary>
		protected override int InitialCapacity
		{
			get 
			{
				return 2;
			}
		}
		#endregion // SubObjectCollection overrides

		#region Base class overrides
		/// <summary>
		/// Returns true if the FilterConditionsCollection is read-only.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				// IsReadOnly always returns true, yet Add, Remove and Clear below still change the
				// collection.
				return true;
			}
		}

		/// <summary>
		/// Called when a property of a sub object has changed.
		/// </summary>		
		/// <param name="propChange">Property change object.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{			
			this.NotifyPropChange( PropertyIds.FilterConditions );
		}

		#endregion // Base class overrides

		#region Methods

		/// <summary>
		/// Method used to serialize the current collection
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.SerializeTag( info );

			// serialize all the FilterCondition objects in the collection
			//
			for ( int i = 0; i < this.Count; i++ )
				Utils.SerializeProperty( info, i.ToString( ), this[ i ] );
		}

		internal void InitializeFrom(FilterConditionsCollection source)
		{
			// Only copy the Tag property if it's specifically modified.
			//
			if ( source.ShouldSerializeTag( ) )
				this.tagValue = source.tagValue;

			// clear the collection
			//
			this.Clear();

			// set all the filter conditions
			//
			for(int i = 0; i < source.Count; i++)
			{
				// Each copied condition gets a fresh regex cache, and a column compare value is
				// turned into an id so that Add, through Initialize, maps it to this band's column
				// of the same id.
				FilterCondition newFilterCond = (FilterCondition)source[i].Clone( );

				// Column object's are not shared among different bands. Each band maintains
				// a separate collection of column objects. Use the columns from this band.
				//
				UltraGridColumn c = newFilterCond.CompareValue as UltraGridColumn;
				if ( null != c )
				{
					UltraGridBand band = c.Band;
					if ( null != band )
						newFilterCond.CompareValue = band.GetSerializedColumnId( c );
				}

				this.Add( newFilterCond );
			}
		}

		/// <summary>
		/// Adds a new filter to the collection, which in turn gets applied to the respective <see cref="UltraGridColumn"/> object.
		/// </summary>
		/// <param name="filterCondition">The filter being added to the collection.</param>
		public void Add( FilterCondition filterCondition )
		{
			// Initialize must come first, so the condition has its column and resolved column id
			// before it is stored and before listeners are told.
			filterCondition.Initialize( this );

			this.InternalAdd( filterCondition );
			
			// hook up to its property changed notifications
			//
			this.FilterConditionAdded( filterCondition );
		}
		
		/// <summary>
		/// Adds a new filter to the collection, which in turn gets applied to the respective <see cref="UltraGridColumn"/> object.
		/// </summary>
		/// <param name="comparisonOperator">Determines the comparison operator between the column and the given value.</param>
		/// <param name="specialOperand">The compare value for the condition.</param>
		/// <returns>The <see cref="FilterCondition"/> that was added.</returns>
		public FilterCondition Add( FilterComparisionOperator comparisonOperator, SpecialFilterOperand specialOperand )
		{
			return this.Add(comparisonOperator, specialOperand as object);
		}
		
		/// <summary>
		/// Adds new filter to the collection, which in turn gets applied to the respective <see cref="UltraGridColumn"/> object.
		/// </summary>
		/// <param name="comparisionOperator">Determines the comparison operator between the column and the given value.</param>
		/// <param name="compareValue">The value that is compared with the column. If this is a string, only the portion of the text before the first NULL character is used.</param>
		/// <returns></returns>
		public FilterCondition Add( FilterComparisionOperator comparisionOperator, object compareValue )
		{
			FilterCondition newItem = new FilterCondition( 
				this,
				comparisionOperator,
				compareValue );

			// The constructor already called Initialize with this collection, so the item only
			// needs to be stored and hooked up.
			this.InternalAdd( newItem );

			// hook up to its property changed notifications
			//			
			this.FilterConditionAdded( newItem );
			
			return newItem;
		}

		/// <summary>
		/// Hooks up to the property change notifications of an added FilterCondition.
		/// </summary>
		/// <param name="filterCondition">The FilterCondition being added to the collection.</param>
		private void FilterConditionAdded( FilterCondition filterCondition )
		{
			// hook up to its property changed notifications
			//			
			filterCondition.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.NotifyPropChange( PropertyIds.Add );
		}

		/// <summary>
		/// Removes all objects from the collection.
		/// </summary>
		/// <remarks>
		/// Since the contents of the collection is displayed as text in the filter table (if it is on display) in the 
		/// UltraGrid layout, clearing the collection will clear the text in the filter table as well.
		/// </remarks>
		public void Clear()
		{
			// Clearing an empty collection still resets the column filter's edit-mode info, but
			// raises no Clear notification.
			if ( 0 >= this.Count )
			{
				this.ColumnFilter.ClearEditModeInfo( );
				return;
			}

			// We need to remove our event handlers before
			// clearing the collection.
			//
			for (int i = 0; i < this.Count; ++i)
			{
				FilterCondition fc = this[i];
				// A new delegate built from the same target and method is equal to the one added,
				// so this removal detaches the handler.
				fc.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			}

			// clear the list
			//
			this.InternalClear();

			this.NotifyPropChange(PropertyIds.Clear);
		}

		/// <summary>
		/// Removes an individual object from the collection.
		/// </summary>
		/// <param name="index">The index of the <see cref="FilterCondition"/> object that you want removed.</param>
		public void RemoveAt( int index )
		{
			this.Remove( this[ index ] );
		}

		/// <summary>
		/// Removes an individual object from the collection.
		/// </summary>
		/// <param name="filterCondition">The <see cref="FilterCondition"/> object that you want removed.</param>
		public void Remove( FilterCondition filterCondition )
		{
			// The handler is only detached if the condition is in this collection; the removal and
			// the Remove notification happen either way.
			if(this.Contains(filterCondition))
				filterCondition.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			this.InternalRemove( filterCondition );

			this.NotifyPropChange(PropertyIds.Remove);
		}

		#endregion //Methods

		#region Indexer
		/// <summary>
		/// Indexer (C#) - used to reference individual <see cref="FilterCondition"/> objects by index within the collection.
		/// </summary>
		public FilterCondition this[ int index ]
		{
			get
			{
				return (FilterCondition)this.GetItem( index );
			}
		}	
		#endregion //Indexer		
		
		#region CopyTo
		/// <summary>
		/// Copies the elements of the FilterConditionsCollection to an Array i.e. Creates a one dimensional array.
		/// </summary>
		/// <param name="array">The object that is to receive the items from the FilterConditionsCollection.</param>
		/// <param name="index">The zero-based index in Array at which copying begins.</param>
		public void CopyTo( FilterCondition[] array , int index )
		{
			base.CopyTo( array, index );	
		}
		#endregion
	}
}
