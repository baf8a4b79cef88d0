/*
 * Builds the group-by evaluators that a grid column uses when its rows are grouped.
 * CreateEvaluator reads the column's resolved group-by mode and returns a matching private
 * evaluator, or null. Each evaluator computes the value a new group row takes from a member row
 * (GetGroupByValue) and decides whether a later row belongs to an existing group
 * (DoesGroupContainRow). The text evaluators compare strings, case-insensitively only when the
 * column's sort comparison type asks for it. The date evaluators truncate or bucket a DateTime
 * cell value and treat non-date values as DateTime.MinValue. Evaluators implementing
 * IGroupByEvaluatorEx also compare cells for sorting; the date ones do this through a lazily
 * created comparer derived from DateGroupByComparerBase, which reports two dates as equal whenever
 * they fall in the same group.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Holds only the static creator and the private evaluator classes; it keeps no state of its
	/// own.
	/// </summary>
	internal class GroupByEvaluatorFactory
	{
		/// <summary>
		/// Maps the column's resolved GroupByMode to a fresh evaluator instance on each call. A
		/// null column, GroupByMode.Value and any mode not listed in the switch all yield null. The
		/// text-based evaluators copy the column's SortComparisonTypeResolved into a readonly flag
		/// at creation, so an evaluator already created keeps the case rule it was built with.
		/// </summary>
		internal static IGroupByEvaluator CreateEvaluator( UltraGridColumn columnBeingGrouped )
		{
			if (null == columnBeingGrouped)
				return null;

			GroupByMode groupByMode = columnBeingGrouped.GroupByModeResolved;

			if ( groupByMode == GroupByMode.Value )
				return null;

			switch ( groupByMode )
			{
				case GroupByMode.Date:
					return new DateEvaluator();
				case GroupByMode.FirstCharacter:
                    // The number passed is the prefix length; the First2, First3 and First4 modes
                    // differ only in this count.
                    return new FirstCharactersEvaluator( 1, columnBeingGrouped.SortComparisonTypeResolved );
				case GroupByMode.First2Characters:
                    return new FirstCharactersEvaluator(2, columnBeingGrouped.SortComparisonTypeResolved);
				case GroupByMode.First3Characters:
                    return new FirstCharactersEvaluator(3, columnBeingGrouped.SortComparisonTypeResolved);
				case GroupByMode.First4Characters:
                    return new FirstCharactersEvaluator(4, columnBeingGrouped.SortComparisonTypeResolved);
				case GroupByMode.Hour:
					return new HourEvaluator();
				case GroupByMode.Minute:
					return new MinuteEvaluator();
				case GroupByMode.Month:
					return new MonthEvaluator();
				case GroupByMode.Text:
                    return new CellTextEvaluator( columnBeingGrouped.SortComparisonTypeResolved );
				case GroupByMode.OutlookDate:
					return new OutlookDateEvaluator();
				case GroupByMode.Quarter:
					return new QuarterEvaluator();
				case GroupByMode.Second:
					return new SecondEvaluator();
				case GroupByMode.Year:
					return new YearEvaluator();
				default:
					return null;
			}
		}

		#region CellTextEvaluator
		/// <summary>
		/// Groups rows by their full cell text. A null text is treated as empty, so null and empty
		/// cells fall into the same group.
		/// </summary>
		private class CellTextEvaluator : IGroupByEvaluator
		{
            /// <summary>
            /// True only when the sort comparison type was CaseInsensitive; every other type
            /// compares case-sensitively.
            /// </summary>
            private readonly bool isCaseInsensitive;

			internal CellTextEvaluator( SortComparisonType sortComparisonType )
			{
                this.isCaseInsensitive = sortComparisonType == SortComparisonType.CaseInsensitive;
			}
			object IGroupByEvaluator.GetGroupByValue( UltraGridGroupByRow groupByRow, UltraGridRow row )
			{
				// The group key is the cell text, not the cell value, so different values that
				// produce the same text share a group.
				string cellText = row.GetCellText( groupByRow.Column );
				return cellText != null ? cellText : "";
			}
			bool IGroupByEvaluator.DoesGroupContainRow( UltraGridGroupByRow groupByRow, UltraGridRow row )
			{
				string cellText = row.GetCellText( groupByRow.Column );
				cellText = cellText == null ? "" : cellText;
				// Compares the group's value, read as text, with the row's text. With
				// case-insensitivity on, "abc" and "ABC" match. ToString is called on
				// groupByRow.Value directly, so that value must be non-null here.
				return 0 == string.Compare( groupByRow.Value.ToString(), cellText, this.isCaseInsensitive );
			}
		}
		#endregion // CellTextEvaluator
		
		#region DateEvaluator
		/// <summary>
		/// Groups rows by calendar day. The group value is the first member's full DateTime, time
		/// of day included, but membership compares only the Date parts. Its two static helpers are
		/// shared by the other date evaluators.
		/// </summary>
		private class DateEvaluator : IGroupByEvaluator
		{
			object IGroupByEvaluator.GetGroupByValue( UltraGridGroupByRow groupByRow, UltraGridRow row )
			{
				return GetGroupByValueHelper( groupByRow, row );
			}

			/// <summary>
			/// Used by the Hour, Minute, Month, Quarter, Second and Year evaluators to read the
			/// cell as a date. Because every non-date value maps to MinValue, all such rows end up
			/// sharing one group value.
			/// </summary>
			internal static DateTime GetGroupByValueHelper( UltraGridGroupByRow groupByRow, UltraGridRow row )
			{
				// Reads the row's cell value in the grouped column, and falls back to MinValue
				// when it is not a date.
				object cellValue = row.GetCellValue( groupByRow.Column );
				return cellValue is DateTime  ? (DateTime)cellValue : DateTime.MinValue;
			}

			bool IGroupByEvaluator.DoesGroupContainRow( UltraGridGroupByRow groupByRow, UltraGridRow row )
			{
				DateTime dateInGroup, dateInCell;
				if ( DoesGroupContainRowHelper( groupByRow, row, out dateInGroup, out dateInCell ) )
					return true;

				// Example: a group value of 10:00 and a cell of 23:59 on the same day have equal
				// Date parts, so the row matches.
				return dateInCell.Date == dateInGroup.Date;
			}

            /// <summary>
            /// Loads both dates for a containment test. The group's value is unboxed to DateTime,
            /// so it must hold a DateTime; a null or other type throws. A non-date cell becomes
            /// MinValue instead. The method returns false on every path, and callers decide
            /// membership by comparing the out values.
            /// </summary>
            internal static bool DoesGroupContainRowHelper( UltraGridGroupByRow groupByRow, UltraGridRow row, out DateTime dateInGroup, out DateTime dateInCell )
			{   
				object cellValue = row.GetCellValue( groupByRow.Column );
				dateInGroup = (DateTime)groupByRow.Value;
				
				if (!(cellValue is DateTime))
					cellValue = DateTime.MinValue;

				dateInCell = (DateTime)cellValue;

				return false;
			}
		}
		#endregion // DateEvaluator

        #region DateGroupByComparerBase
        /// <summary>
        /// Sort comparer for cells holding dates. It keeps chronological order, except that two
        /// dates the subclass places in the same group compare as 0. A non-DateTime value sorts
        /// before any DateTime, and two non-DateTime values compare as equal. Both Compare
        /// overloads read UltraGridCell.Value and share CompareHelper.
        /// </summary>
        private abstract class DateGroupByComparerBase : IComparer, IComparer<UltraGridCell>
        {
            /// <summary>
            /// Subclasses define the grouping granularity here; it is consulted only when the two
            /// dates are not identical.
            /// </summary>
            protected abstract bool AreInSameGroupBy( DateTime x, DateTime y );

            #region IComparer<UltraGridCell> Members
            public virtual int Compare( UltraGridCell xxCell, UltraGridCell yyCell )
            {
                return this.CompareHelper( xxCell.Value, yyCell.Value );
            }
            #endregion // IComparer<UltraGridCell> Members

            #region IComparer Members
            /// <summary>
            /// The evaluators reach this overload, because their SortComparer properties are typed
            /// as the non-generic IComparer. Each argument is expected to be an UltraGridCell.
            /// </summary>
            public virtual int Compare( object x, object y )
            {
                UltraGridCell xxCell = x as UltraGridCell;
                UltraGridCell yyCell = y as UltraGridCell;

                object xxValue = xxCell.Value;
                object yyValue = yyCell.Value;

                return this.CompareHelper( xxValue, yyValue );
            }

            private int CompareHelper( object xxValue, object yyValue )
            {
                if ( xxValue is DateTime )
                {
                    if ( yyValue is DateTime )
                    {
                        // Example with hour grouping: 10:05 against 10:55 on the same day gives a
                        // CompareTo result of -1, but AreInSameGroupBy is true, so 0 is returned;
                        // 10:55 against 11:05 keeps its -1.
                        int result = ( (IComparable)xxValue ).CompareTo( yyValue );
                        if ( result == 0 || this.AreInSameGroupBy( (DateTime)xxValue, (DateTime)yyValue ) )
                            return 0;

                        return result;
                    }

                    // A date sorts after a non-date.
                    return 1;
                }

                if ( yyValue is DateTime )
                    return -1;

                // Neither value is a date, so they are treated as equal.
                return 0;
            }
            #endregion // IComparer Members
        } 
        #endregion // DateGroupByComparerBase
		
		#region FirstCharactersEvaluator
		/// <summary>
		/// Groups rows by the first numChars characters of the cell text. Texts shorter than that
		/// are kept whole, and a null text becomes empty.
		/// </summary>
		private class FirstCharactersEvaluator : IGroupByEvaluatorEx
		{
			private readonly int numChars;
            private readonly bool isCaseInsensitive;

			internal FirstCharactersEvaluator( int numChars, SortComparisonType sortComparisonType )
			{
				this.numChars = numChars;
                this.isCaseInsensitive = sortComparisonType == SortComparisonType.CaseInsensitive;

			}
			object IGroupByEvaluator.GetGroupByValue( UltraGridGroupByRow groupByRow, UltraGridRow row )
			{
				return GetFirstCharactersOfCellText( groupByRow, row );
			}
			bool IGroupByEvaluator.DoesGroupContainRow( UltraGridGroupByRow groupByRow, UltraGridRow row )
			{
				// A null group value is read as empty, so it matches rows whose text is null or
				// empty.
				string groupTextString = (groupByRow.Value == null) ? "" : groupByRow.Value.ToString();
				string firstCharactersOfCellText = GetFirstCharactersOfCellText( groupByRow, row );
				return 0 == string.Compare( groupTextString, firstCharactersOfCellText,isCaseInsensitive );
			}
			private string GetFirstCharactersOfCellText( UltraGridGroupByRow groupByRow, UltraGridRow row )
			{
				return this.GetFirstCharactersOfText(row.GetCellText(groupByRow.Column));
			}

            /// <summary>
            /// Example with numChars 2: "Apple" becomes "Ap", while "A" stays "A" because its
            /// length is not greater than the count.
            /// </summary>
            private string GetFirstCharactersOfText(string text)
            {
				if (text == null)
				{
					text = string.Empty;
				}
				else if (this.numChars < text.Length)
				{
					text = text.Substring(0, this.numChars);
				}

                return text;
            }

            /// <summary>
            /// Sorting uses the same prefix truncation and case rule as grouping. So "Apple" and
            /// "apricot" compare as equal under a two-character, case-insensitive evaluator.
            /// </summary>
            int IGroupByEvaluatorEx.Compare( UltraGridCell xxCell, UltraGridCell yyCell )
            {
                string xx = this.GetFirstCharactersOfText(xxCell.Text);
                string yy = this.GetFirstCharactersOfText(yyCell.Text);
                return string.Compare(xx, yy, this.isCaseInsensitive);
            }
		}
		#endregion // FirstCharactersEvaluator

		#region HourEvaluator
		/// <summary>
		/// Groups rows by date plus hour.
		/// </summary>
		private class HourEvaluator : IGroupByEvaluatorEx
		{
            /// <summary>
            /// Created on first use, then reused for every comparison this evaluator makes.
            /// </summary>
            private HourEvaluator.Comparer sortComparer;
            
            object IGroupByEvaluator.GetGroupByValue(UltraGridGroupByRow groupByRow, UltraGridRow row)
            {
                DateTime dt = DateEvaluator.GetGroupByValueHelper(groupByRow, row);
                // Minutes and seconds are zeroed, so 14:05 and 14:59 both yield the 14:00 group
                // value; a non-date cell yields midnight of MinValue.
                return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, 0, 0);
            }

            bool IGroupByEvaluator.DoesGroupContainRow(UltraGridGroupByRow groupByRow, UltraGridRow row)
            {
                DateTime dateInGroup, dateInCell;
                if (DateEvaluator.DoesGroupContainRowHelper(groupByRow, row, out dateInGroup, out dateInCell))
                    return true;

                // Date and Hour are both checked, so the same hour on different days never
                // matches.
                return dateInCell.Date == dateInGroup.Date && dateInCell.Hour == dateInGroup.Hour;
            }

            int IGroupByEvaluatorEx.Compare( UltraGridCell xxCell, UltraGridCell yyCell )
            {
                return this.SortComparer.Compare( xxCell, yyCell );
            }

            private System.Collections.IComparer SortComparer
            {
                get
                {
                    if ( this.sortComparer == null)
                        this.sortComparer = new Comparer();

                    return this.sortComparer;
                }
            }

            /// <summary>
            /// Uses the same rule as DoesGroupContainRow, so cells within one hour of one day sort
            /// as equal.
            /// </summary>
            private class Comparer : DateGroupByComparerBase
            {
                protected override bool AreInSameGroupBy(DateTime x, DateTime y)
                {
                    return x.Date == y.Date && x.Hour == y.Hour;
                }
            }
		}
		#endregion // HourEvaluator
		
		#region MinuteEvaluator
		private class MinuteEvaluator : IGroupByEvaluatorEx
		{
            private MinuteEvaluator.Comparer sortComparer;
            
            object IGroupByEvaluator.GetGroupByValue( UltraGridGroupByRow groupByRow, UltraGridRow row )
			{
				DateTime dt = DateEvaluator.GetGroupByValueHelper( groupByRow, row );
				// Seconds are zeroed, so 14:05:30 becomes 14:05:00.
				return new DateTime( dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, 0 );
			}
			bool IGroupByEvaluator.DoesGroupContainRow( UltraGridGroupByRow groupByRow, UltraGridRow row )
			{
				DateTime dateInGroup, dateInCell;
				if ( DateEvaluator.DoesGroupContainRowHelper( groupByRow, row, out dateInGroup, out dateInCell ) )
					return true;

				// Date, Hour and Minute must all agree; the same minute on another day or in
				// another hour stays apart.
				return dateInCell.Date == dateInGroup.Date && dateInCell.Hour == dateInGroup.Hour && dateInCell.Minute == dateInGroup.Minute;
			}

			int IGroupByEvaluatorEx.Compare( UltraGridCell xxCell, UltraGridCell yyCell )
            {
                return this.SortComparer.Compare( xxCell, yyCell );
            }

            private System.Collections.IComparer SortComparer
            {
                get
                {
                    if ( this.sortComparer == null)
                        this.sortComparer = new Comparer();

                    return this.sortComparer;
                }
            }

            private class Comparer : DateGroupByComparerBase
            {
                protected override bool AreInSameGroupBy(DateTime x, DateTime y)
                {
                    // Matches the membership rule, so cells within the same minute sort as equal.
                    return x.Date == y.Date && x.Hour == y.Hour && x.Minute == y.Minute;
                }
            }
		}
		#endregion // MinuteEvaluator
		
		#region MonthEvaluator
		private class MonthEvaluator : IGroupByEvaluatorEx
		{
            private MonthEvaluator.Comparer sortComparer;
            
            object IGroupByEvaluator.GetGroupByValue( UltraGridGroupByRow groupByRow, UltraGridRow row )
			{
				DateTime dt = DateEvaluator.GetGroupByValueHelper(groupByRow, row);
				// The day is set to 1, so any date in a month maps to that month's first day.
				return new DateTime(dt.Year, dt.Month, 1);
			}

			bool IGroupByEvaluator.DoesGroupContainRow( UltraGridGroupByRow groupByRow, UltraGridRow row )
			{
				DateTime dateInGroup, dateInCell;
				if ( DateEvaluator.DoesGroupContainRowHelper( groupByRow, row, out dateInGroup, out dateInCell ) )
					return true;

				// Year is compared too, so the same month in different years stays in separate
				// groups.
				return dateInCell.Year == dateInGroup.Year && dateInCell.Month == dateInGroup.Month;
			}

			int IGroupByEvaluatorEx.Compare( UltraGridCell xxCell, UltraGridCell yyCell )
            {
                return this.SortComparer.Compare( xxCell, yyCell );
            }

            private System.Collections.IComparer SortComparer
            {
                get
                {
                    if ( this.sortComparer == null )
                        this.sortComparer = new Comparer();
                    return this.sortComparer;
                }
            }

            private class Comparer : DateGroupByComparerBase
            {
                protected override bool AreInSameGroupBy( DateTime x, DateTime y )
                {
                    // The same year-and-month rule as membership, so dates within one month sort
                    // as equal.
                    return x.Year == y.Year && x.Month == y.Month;
                }
            }
		}
		#endregion // MonthEvaluator

		#region OutlookDateEvaluator
		/// <summary>
		/// Labels each date by where it falls relative to today: today, yesterday, a weekday of
		/// this week, weeks or months before or after, older, or none. Rows are grouped by that
		/// label rather than by the date itself.
		/// </summary>
		private class OutlookDateEvaluator : IGroupByEvaluatorEx
		{
            #region member declaration
            /// <summary>
            /// Localized labels, loaded once in the constructor from resource strings. The label
            /// text is what identifies a group.
            /// </summary>
            private readonly string BEYOND_NEXT_MONTH;
            private readonly string NEXT_MONTH;
            private readonly string LATER_THIS_MONTH;
            private readonly string THREE_WEEKS_AWAY;
            private readonly string TWO_WEEKS_AWAY;
            private readonly string NEXT_WEEK;
            private readonly string TODAY;
            private readonly string YESTERDAY;
            private readonly string SUNDAY;
            private readonly string MONDAY;
            private readonly string TUESDAY;
            private readonly string WEDNESDAY;
            private readonly string THURSDAY;
            private readonly string FRIDAY;
            private readonly string SATURDAY; 
            private readonly string LAST_WEEK;
            private readonly string TWO_WEEKS_AGO;
            private readonly string THREE_WEEKS_AGO;
            private readonly string EARLIER_THIS_MONTH;
            private readonly string LAST_MONTH;
            private readonly string OLDER;
            private readonly string NONE;

            /// <summary>
            /// Ordered list of labeled date ranges. GetDateLabel returns the label of the first
            /// range that contains a date, so the order of this list settles any overlaps.
            /// </summary>
            private List<DateInfo> dateInfos = null;
		    /// <summary>
		    /// The day the ranges were last built; MinValue forces a build on the first lookup.
		    /// </summary>
		    private DateTime lastUpdated = DateTime.MinValue; 

		    /// <summary>
		    /// Lazily built map from DayOfWeek to the matching day-name label.
		    /// </summary>
		    private Hashtable dayMap; 
            private System.Collections.IComparer sortComparer;
            #endregion // member declaration
		
            #region ctor
            /// <summary>
            /// Finds the nearest Sunday on or after today. It then formats the seven day-name
            /// labels from one resource format string, using Sunday through Saturday of that week,
            /// so each label lines up with its DayOfWeek key in DayMap.
            /// </summary>
            internal OutlookDateEvaluator()
			{
				DateTime sunday = DateTime.Today;
				while (sunday.DayOfWeek != DayOfWeek.Sunday)
					sunday = sunday.AddDays(1);

                this.SUNDAY = SR.GetString("Outlook_GroupByMode_Description_DayOfWeekFormatString", sunday);
                this.MONDAY = SR.GetString("Outlook_GroupByMode_Description_DayOfWeekFormatString", sunday.AddDays(1));
                this.TUESDAY = SR.GetString("Outlook_GroupByMode_Description_DayOfWeekFormatString", sunday.AddDays(2));
                this.WEDNESDAY = SR.GetString("Outlook_GroupByMode_Description_DayOfWeekFormatString", sunday.AddDays(3));
                this.THURSDAY = SR.GetString("Outlook_GroupByMode_Description_DayOfWeekFormatString", sunday.AddDays(4));
                this.FRIDAY = SR.GetString("Outlook_GroupByMode_Description_DayOfWeekFormatString", sunday.AddDays(5));
                this.SATURDAY = SR.GetString("Outlook_GroupByMode_Description_DayOfWeekFormatString", sunday.AddDays(6));

                this.BEYOND_NEXT_MONTH = SR.GetString("Outlook_GroupByMode_Description_BeyondNextMonth");
                this.NEXT_MONTH = SR.GetString("Outlook_GroupByMode_Description_NextMonth");
                this.LATER_THIS_MONTH = SR.GetString("Outlook_GroupByMode_Description_LaterThisMonth");
				this.THREE_WEEKS_AWAY = SR.GetString("Outlook_GroupByMode_Description_ThreeWeeksAway");
				this.TWO_WEEKS_AWAY = SR.GetString("Outlook_GroupByMode_Description_TwoWeeksAway");
				this.NEXT_WEEK = SR.GetString("Outlook_GroupByMode_Description_NextWeek");
                this.TODAY = SR.GetString("Outlook_GroupByMode_Description_Today");
                this.YESTERDAY = SR.GetString("Outlook_GroupByMode_Description_Yesterday");
				this.LAST_WEEK = SR.GetString("Outlook_GroupByMode_Description_LastWeek");
				this.TWO_WEEKS_AGO = SR.GetString("Outlook_GroupByMode_Description_TwoWeeksAgo");
				this.THREE_WEEKS_AGO = SR.GetString("Outlook_GroupByMode_Description_ThreeWeeksAgo");
				this.EARLIER_THIS_MONTH = SR.GetString("Outlook_GroupByMode_Description_EarlierThisMonth");
				this.LAST_MONTH = SR.GetString("Outlook_GroupByMode_Description_LastMonth");
				this.OLDER = SR.GetString("Outlook_GroupByMode_Description_Older");
				this.NONE = SR.GetString("Outlook_GroupByMode_Description_None");
			}
            #endregion // ctor
			
            #region GetGroupByValue
            object IGroupByEvaluator.GetGroupByValue( UltraGridGroupByRow groupByRow, UltraGridRow row )
			{
				object cellValue = row.GetCellValue( groupByRow.Column );
				// rowDescription starts empty, so a non-null cell that is not a DateTime leaves an
				// empty Description. The chosen label is written to groupByRow.Description before
				// returning, and DoesGroupContainRow later reads it back from there.
				string rowDescription = string.Empty;
				DateTime groupByDate = DateTime.MinValue;
				if (cellValue == null || cellValue is DBNull)
				{
					// Null and DBNull cells form the NONE group, with MinValue as their group
					// value.
					rowDescription = NONE;
				}
				// <cell value is DateTime>
				else if ( cellValue is DateTime )
				{
					groupByDate = (DateTime)cellValue;
					rowDescription = this.GetDateLabel(groupByDate);
				} 
				// </cell value is DateTime>
				groupByRow.Description = rowDescription;
				// The returned date is the first member's full value, or MinValue. Membership is
				// decided by the label, not by this date.
				return groupByDate;
			}
            #endregion // GetGroupByValue

			#region DoesGroupContainRow
			bool IGroupByEvaluator.DoesGroupContainRow( UltraGridGroupByRow groupByRow, UltraGridRow row )
			{
				object cellValue = row.GetCellValue( groupByRow.Column );
				string groupByDescription = groupByRow.Description;
				if (cellValue == null || cellValue is DBNull)
                {
                    // Empty cells belong only to the group labeled NONE.
                    return groupByDescription == NONE;
                }
				else if ( !(cellValue is DateTime ) )
				{
				    // A non-null value that is not a DateTime is accepted by any group.
				    return true;
				}

				// Example: two different dates that both fall in last week yield the same label,
				// so the row matches even though the group's value is another day.
				string rowDescription = this.GetDateLabel( (DateTime)cellValue );
				return rowDescription == groupByDescription;
			}
            #endregion // DoesGroupContainRow

            #region GetDateLabel
            /// <summary>
            /// Rebuilds the range list when the stored day is earlier than today, so labels follow
            /// the calendar day across midnight; between rebuilds, every lookup and sort comparison
            /// uses the same ranges. Returns an empty string if no range contains the date.
            /// </summary>
            private string GetDateLabel( DateTime targetDate )
			{
                if (this.lastUpdated.Date  < DateTime.Today)
                    this.InitDateInfos();

                foreach ( DateInfo di in this.dateInfos )
                    if (di.Contains( targetDate ) )
                        return di.DateLabel;

                return string.Empty;
			}
            #endregion // GetDateLabel

            #region InitDateInfos
            /// <summary>
            /// Builds all ranges from today and the current culture's first day of the week. The
            /// current week's days come first, each as a one-day range, followed by the broader
            /// ranges. Because lookup stops at the first match, a day of this week keeps its own
            /// label even though it also lies inside the month ranges.
            /// </summary>
            private void InitDateInfos()
            {
                #region Determine date ranges
                DayOfWeek firstDayOfWeek = Thread.CurrentThread.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
				DateTime todayDate = DateTime.Today;
				DateTime firstOfThisMonth = new DateTime(todayDate.Year, todayDate.Month, 1);

				DateTime dateIter = todayDate;
				// Steps back at most six days to the culture's first day of the week. With a
				// Sunday week start and today a Wednesday, beginCurrentWeek is three days earlier.
				while (dateIter.DayOfWeek != firstDayOfWeek)
					dateIter = dateIter.AddDays(-1);

				// this is now the start of the current week
				DateTime beginCurrentWeek = dateIter;
                #endregion // Determine date ranges

                this.dateInfos = new List<DateInfo>();

				#region Days in this past week
                DateTime beginDate, endDate;
            	DateTime thisDay = beginCurrentWeek;
				for (int i = 0; i < 7; i++)
				{
					// Only one day in a seven-day span shares today's DayOfWeek, so this marks
					// today alone.
					bool isToday = thisDay.DayOfWeek == todayDate.DayOfWeek;
                    // All these dates are at midnight, so this holds only for the day exactly one
                    // day before today. When today is the first day of the week, yesterday lies
                    // outside this loop and takes its label from the later ranges.
                    bool isYesterday = (todayDate - thisDay) <= TimeSpan.FromDays(1) && (todayDate - thisDay) > TimeSpan.FromDays(0);
                    string label;
					// if current day of week, label as 
					if (isToday)
						label = this.TODAY;
					else if (isYesterday)
						label = this.YESTERDAY;
					else
                    {
                        // Every other day of the current week, past or future, gets its weekday
                        // name.
                        label = this.DayMap[thisDay.DayOfWeek] as string;
					}

                    this.dateInfos.Add(new DateInfo(thisDay, thisDay, label));

					thisDay = thisDay.AddDays(1);

					// bail out if we passed the last day
					if (thisDay.DayOfWeek == firstDayOfWeek)
						break;
				}
				#endregion // Days in this past week

				#region Other week ranges
                beginDate = DateTime.MinValue;
                // The older range covers everything before the first day of last month.
                endDate = firstOfThisMonth.AddMonths(-1).AddDays(-1);
                this.dateInfos.Add(new DateInfo(beginDate, endDate, this.OLDER));

				// Each weekly range spans seven days, counted back from the start of the current
				// week. Because these are added before the month ranges, a date three weeks back
				// gets the week label even if it lies in last month.
				beginDate = beginCurrentWeek.AddDays(-21);	// three weeks ago
				endDate = beginDate.AddDays(6);
                this.dateInfos.Add(new DateInfo(beginDate, endDate, this.THREE_WEEKS_AGO));

				beginDate = beginCurrentWeek.AddDays(-14);	// two weeks ago
				endDate = beginDate.AddDays(6);
                this.dateInfos.Add(new DateInfo(beginDate, endDate, this.TWO_WEEKS_AGO));

				beginDate = beginCurrentWeek.AddDays(-7);	// Last week
				endDate = beginDate.AddDays(6);
                this.dateInfos.Add(new DateInfo(beginDate, endDate, this.LAST_WEEK));

				// Runs from the first of this month to the day before this week began. When the
				// week began in the previous month, begin is after end, so this range contains
				// nothing.
				beginDate = firstOfThisMonth;	// Earlier this month
				endDate = beginCurrentWeek.AddDays(-1);
                this.dateInfos.Add(new DateInfo(beginDate, endDate, this.EARLIER_THIS_MONTH));

				// Covers the whole previous month, but only dates not already claimed by the
				// weekly ranges above receive this label.
				beginDate = firstOfThisMonth.AddMonths(-1);	// Last Month
				endDate = firstOfThisMonth.AddDays(-1);
                this.dateInfos.Add(new DateInfo(beginDate, endDate, this.LAST_MONTH));

				// The forward weekly ranges mirror the backward ones, starting one, two and three
				// weeks after this week begins.
				beginDate = beginCurrentWeek.AddDays(7);	// Next week
				endDate = beginDate.AddDays(6);
                this.dateInfos.Add(new DateInfo(beginDate, endDate, this.NEXT_WEEK));

				beginDate = beginCurrentWeek.AddDays(14);	// two weeks ahead
				endDate = beginDate.AddDays(6);
                this.dateInfos.Add(new DateInfo(beginDate, endDate, this.TWO_WEEKS_AWAY));

				beginDate = beginCurrentWeek.AddDays(21);	// three weeks ahead
				endDate = beginDate.AddDays(6);
                this.dateInfos.Add(new DateInfo(beginDate, endDate, this.THREE_WEEKS_AWAY));

				// Spans the whole current month, but it only catches the days of this month that
				// no earlier range claimed.
				beginDate = firstOfThisMonth;	// Later this month
				endDate = firstOfThisMonth.AddMonths(1).AddDays(-1);
                this.dateInfos.Add(new DateInfo(beginDate, endDate, this.LATER_THIS_MONTH));

				// Covers next month apart from any days the forward weekly ranges already claimed.
				beginDate = firstOfThisMonth.AddMonths(1);	// Next month
				endDate = firstOfThisMonth.AddMonths(2).AddDays(-1);
                this.dateInfos.Add(new DateInfo(beginDate, endDate, this.NEXT_MONTH));

				beginDate = firstOfThisMonth.AddMonths(2);	// Beyond next month
				// MaxValue closes the list, so every later date has a label.
				endDate = DateTime.MaxValue;
                this.dateInfos.Add(new DateInfo(beginDate, endDate, this.BEYOND_NEXT_MONTH));
				#endregion // Other week ranges
                
                // Update last access date.
                //
                this.lastUpdated = todayDate;
            }
            #endregion // InitDateInfos

            #region DayMap
            /// <summary>
            /// Built once on first use, it maps each DayOfWeek to the label formatted in the
            /// constructor.
            /// </summary>
            private Hashtable DayMap
            {
                get
                {
                    if (this.dayMap == null)
                    {
                        this.dayMap = new Hashtable(7);
                        this.dayMap.Add(DayOfWeek.Sunday, this.SUNDAY);
                        this.dayMap.Add(DayOfWeek.Monday, this.MONDAY);
                        this.dayMap.Add(DayOfWeek.Tuesday, this.TUESDAY);
                        this.dayMap.Add(DayOfWeek.Wednesday, this.WEDNESDAY);
                        this.dayMap.Add(DayOfWeek.Thursday, this.THURSDAY);
                        this.dayMap.Add(DayOfWeek.Friday, this.FRIDAY);
                        this.dayMap.Add(DayOfWeek.Saturday, this.SATURDAY);
                    }
                    return this.dayMap;
                }
            }
            #endregion // DayMap

            #region DateInfo
            /// <summary>
            /// Immutable labeled range. Contains compares only the Date parts, so both ends are
            /// inclusive whole days and the time of day is ignored.
            /// </summary>
            private class DateInfo
            {
                private readonly DateTime beginDate;
                private readonly DateTime endDate;
                private readonly string dateLabel;

                internal DateInfo(DateTime begin, DateTime end, string label)
                {
                    this.beginDate = begin;
                    this.endDate = end;
                    this.dateLabel = label;
                }

                internal bool Contains(DateTime date)
                {
                    return (this.beginDate.Date <= date.Date && date.Date <= this.endDate.Date);
                }

                internal string DateLabel
                {
                    get
                    {
                        return this.dateLabel;
                    }
                }
            }
            #endregion // DateInfo

            #region IGroupByEvaluatorEx members

            /// <summary>
            /// Sorts by date, treating dates that share a label as equal.
            /// </summary>
            int IGroupByEvaluatorEx.Compare( UltraGridCell xxCell, UltraGridCell yyCell )
            {
                return this.SortComparer.Compare( xxCell, yyCell );
            }


            private System.Collections.IComparer SortComparer
            {
                get
                {
                    if ( this.sortComparer == null)
                        this.sortComparer = new Comparer( this );

                    return this.sortComparer;
                }
            }

            private class Comparer : DateGroupByComparerBase
            {
                /// <summary>
                /// The owning evaluator, so comparisons use its range list and trigger its daily
                /// rebuild.
                /// </summary>
                private OutlookDateEvaluator evaluator;

                internal Comparer( OutlookDateEvaluator evaluator )
                {
                    this.evaluator = evaluator;
                }

                protected override bool AreInSameGroupBy(DateTime x, DateTime y)
                {
                    string xx = this.evaluator.GetDateLabel( x );
                    string yy = this.evaluator.GetDateLabel( y );

                    // Example: two different dates that both fall in next month get the same
                    // label, so this returns true and the base comparer reports 0.
                    return 0 == string.Compare( xx, yy );
                }
            }
            #endregion // IGroupByEvaluatorEx members
        }
		#endregion // OutlookDateEvaluator
        
		#region QuarterEvaluator
		private class QuarterEvaluator : IGroupByEvaluatorEx
		{
            private QuarterEvaluator.Comparer sortComparer;

			/// <summary>
			/// Returns the first month of the date's quarter: month 5 gives 5 - (4 % 3) = 4, month
			/// 12 gives 12 - (11 % 3) = 10, and month 1 gives 1.
			/// </summary>
			private static int GetQuarterMonth(DateTime dt)
			{
				return dt.Month - ((dt.Month - 1) % 3);
			}

            object IGroupByEvaluator.GetGroupByValue(UltraGridGroupByRow groupByRow, UltraGridRow row)
            {
                DateTime dt = DateEvaluator.GetGroupByValueHelper(groupByRow, row);

                // A non-date cell returns MinValue unchanged. Its month is already 1 and its day
                // 1, so this equals what the general path would produce.
                if (dt == DateTime.MinValue)
                    return dt;

                int quarterMonth = GetQuarterMonth(dt);
                return new DateTime(dt.Year, quarterMonth, 1);
            }
			
			bool IGroupByEvaluator.DoesGroupContainRow( UltraGridGroupByRow groupByRow, UltraGridRow row )
			{
				DateTime dateInGroup, dateInCell;
				if ( DateEvaluator.DoesGroupContainRowHelper( groupByRow, row, out dateInGroup, out dateInCell ) )
					return true;

				// The group value built above holds the first month of a quarter, so the cell's
				// quarter month is compared with the group's Month directly.
				return dateInCell.Year == dateInGroup.Year && GetQuarterMonth(dateInCell) == dateInGroup.Month;
			}

			int IGroupByEvaluatorEx.Compare( UltraGridCell xxCell, UltraGridCell yyCell )
            {
                return this.SortComparer.Compare( xxCell, yyCell );
            }

            private System.Collections.IComparer SortComparer
            {
                get
                {
                    if ( this.sortComparer == null)
                        this.sortComparer = new Comparer();

                    return this.sortComparer;
                }
            }

            private class Comparer : DateGroupByComparerBase
            {
                protected override bool AreInSameGroupBy(DateTime x, DateTime y)
                {
                    // Two dates sort as equal when they share both year and quarter, matching the
                    // membership rule.
                    return x.Year == y.Year && GroupByEvaluatorFactory.QuarterEvaluator.GetQuarterMonth(x) == GroupByEvaluatorFactory.QuarterEvaluator.GetQuarterMonth(y);
                }
            }
		}
		#endregion // QuarterEvaluator
		
		#region SecondEvaluator
		private class SecondEvaluator : IGroupByEvaluatorEx
		{
            private SecondEvaluator.Comparer sortComparer;
            
            object IGroupByEvaluator.GetGroupByValue( UltraGridGroupByRow groupByRow, UltraGridRow row )
			{
				DateTime dt = DateEvaluator.GetGroupByValueHelper( groupByRow, row );
				// Drops the fraction of the second, so two values within the same whole second
				// share a group value.
				return new DateTime( dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second );
			}
			bool IGroupByEvaluator.DoesGroupContainRow( UltraGridGroupByRow groupByRow, UltraGridRow row )
			{
				DateTime dateInGroup, dateInCell;
				if ( DateEvaluator.DoesGroupContainRowHelper( groupByRow, row, out dateInGroup, out dateInCell ) )
					return true;

				// Every part down to the second must agree; the fraction of a second is not
				// compared.
				return dateInCell.Date == dateInGroup.Date && dateInCell.Hour == dateInGroup.Hour && dateInCell.Minute == dateInGroup.Minute && dateInCell.Second == dateInGroup.Second;
			}

			int IGroupByEvaluatorEx.Compare( UltraGridCell xxCell, UltraGridCell yyCell )
            {
                return this.SortComparer.Compare( xxCell, yyCell );
            }

            private System.Collections.IComparer SortComparer
            {
                get
                {
                    if ( this.sortComparer == null)
                        this.sortComparer = new Comparer();

                    return this.sortComparer;
                }
            }

            private class Comparer : DateGroupByComparerBase
            {
                protected override bool AreInSameGroupBy(DateTime x, DateTime y)
                {
                    return x.Date == y.Date && x.Hour == y.Hour && x.Minute == y.Minute && x.Second == y.Second;
                }
            }
		}
		#endregion // SecondEvaluator

		#region YearEvaluator
		private class YearEvaluator : IGroupByEvaluatorEx
		{
            private YearEvaluator.Comparer sortComparer;
            
            object IGroupByEvaluator.GetGroupByValue( UltraGridGroupByRow groupByRow, UltraGridRow row )
			{
				DateTime dt = DateEvaluator.GetGroupByValueHelper( groupByRow, row);
				// Maps every date to January 1 of its year; a non-date cell maps to January 1 of
				// year 1.
				return new DateTime( dt.Year, 1, 1);
			}

			bool IGroupByEvaluator.DoesGroupContainRow( UltraGridGroupByRow groupByRow, UltraGridRow row )
			{
				DateTime dateInGroup, dateInCell;
				if ( DateEvaluator.DoesGroupContainRowHelper( groupByRow, row, out dateInGroup, out dateInCell ) )
					return true;

				// Only the year is checked, so any two dates in the same year match.
				return dateInCell.Year == dateInGroup.Year;
			}

			int IGroupByEvaluatorEx.Compare( UltraGridCell xxCell, UltraGridCell yyCell )
            {
                return this.SortComparer.Compare( xxCell, yyCell );
            }

            private System.Collections.IComparer SortComparer
            {
                get
                {
                    if ( this.sortComparer == null)
                        this.sortComparer = new Comparer();

                    return this.sortComparer;
                }
            }

            private class Comparer : DateGroupByComparerBase
            {
                protected override bool AreInSameGroupBy(DateTime x, DateTime y)
                {
                    return x.Year == y.Year;
                }
            }
		}
		#endregion // YearEvaluator
	}
}
