#region Using directives

using System;

#endregion

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Calculates min.
	/// </summary>
	internal class MinimumSummaryCalculator : ICustomSummaryCalculator
	{
		#region Private Data Members

		private object min = null;
		private bool firstTime = true;

		#endregion // Private Data Members

		#region Constructor

		internal MinimumSummaryCalculator( )
		{
		}

		#endregion // Constructor

		#region ICustomSummaryCalculator Members

		#region BeginCustomSummary

		/// <summary>
		/// Begines summary.
		/// </summary>
		/// <param name="summarySettings">Summary settings.</param>
		/// <param name="rows">Rows.</param>
		public void BeginCustomSummary( SummarySettings summarySettings,
			RowsCollection rows )
		{
			this.min = null;
			// firstTime lets the first row's value be taken as is, even when it is null.
			this.firstTime = true;
		}

		#endregion // BeginCustomSummary

		#region AggregateCustomSummary

		/// <summary>
		/// Aggregates the values from the row for calculation.
		/// </summary>
		/// <param name="summarySettings">Summary settings.</param>
		/// <param name="row">Row.</param>
		public void AggregateCustomSummary( SummarySettings summarySettings,
			UltraGridRow row )
		{
			if ( null == row || null == summarySettings )
				return;

			if ( null == summarySettings.SourceColumn )
				return;

			if ( row.Band != summarySettings.SourceColumn.Band )
				return;

			// Passing in the column so cell value resolves correctly for dynamically bound
			// unbound columns.
			// 
			object v = row.GetCellValue( summarySettings.SourceColumn );
			
			// Empty strings are treated like nulls here. When IgnoreNulls is off, they go on into
			// the comparison.
			if ( null == v || v is System.DBNull || ( v is string && ((string)v).Length <= 0 ) )
			{
				// Do nothing if ignore nulls is set to true.
				if ( summarySettings.IgnoreNulls )
					return;
			}
			
			if ( this.firstTime )
			{
				this.min = v;
				this.firstTime = false;
				return;
			}

			// Once the minimum is null or DBNull it stays that way, so a null ranks below every
			// value.
			if ( this.min is DBNull || null == this.min )
				return;

			// A null arriving later replaces any real minimum, for the same reason.
			if ( null == v || v is DBNull )
			{
				this.min = v;
				return;
			}
				
			// Get the underlying data type of the column.
			//
			Type columnType = Utilities.GetUnderlyingType( summarySettings.SourceColumn.DataType );

			// Try to convert the value to the column's data type if they are not of the same
			// types already.
			//
			if ( v.GetType( ) != columnType )
			{
				try
				{
					// If the conversion fails, the original value is kept and falls through to the
					// string comparison below.
					v = System.Convert.ChangeType( v, columnType, summarySettings.SourceColumn.FormatInfo );
				}
				catch ( System.Exception )
				{
					// Ignore all errors.
				}
			}

			// Before comparing, ensure that both classes implement IComparable and both are of
			// same class type, else compare their string values. This is to avoid 
			// "At least one object must implement IComparable" exception should one of them
			// not implement the IComparable or if both are not of the same types.
			//
			if ( ( v is System.IComparable ) && ( v.GetType( ) == this.min.GetType( ) ) )
			{
				if ( ((IComparable)v).CompareTo( this.min ) < 0 )
					this.min = v;
			}
			else
			{
				String value1 = this.min.ToString( );
				String value2 = v.ToString( );

				// A culture-aware string comparison is used for mixed or non-comparable types. For
				// example, "10" sorts before "9".
				if ( 0 > string.Compare( value2, value1, false, System.Globalization.CultureInfo.CurrentCulture ) )
					this.min = v;

			}
		}

		#endregion // AggregateCustomSummary

		#region EndCustomSummary

		/// <summary>
		/// Calculates and returns the min.
		/// </summary>
		/// <param name="summarySettings">Summary settings.</param>
		/// <param name="rows">Rows.</param>
		/// <returns>Min.</returns>
		public object EndCustomSummary( SummarySettings summarySettings, 
			RowsCollection rows )
		{
			return this.min;
		}

		#endregion // EndCustomSummary

		#endregion // ICustomSummaryCalculator Members
	}
}
