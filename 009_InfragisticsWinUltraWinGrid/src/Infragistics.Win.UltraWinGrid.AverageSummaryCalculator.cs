#region Using directives

using System;								  

#endregion

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Calculates average summary.
	/// </summary>
	internal class AverageSummaryCalculator : ICustomSummaryCalculator
	{
		#region Private Data Members

		/// <summary>
		/// Decimal is used for both the sum and the division, so totals of currency values keep
		/// their exact digits.
		/// </summary>
		private decimal sum;
		private int numberOfItems;

		#endregion // Private Data Members

		#region Constructor

		internal AverageSummaryCalculator( )
		{
		}

		#endregion // Constructor

		#region ICustomSummaryCalculator Implementation

		#region BeginCustomSummary

		/// <summary>
		/// Begines the custom summary.
		/// </summary>
		/// <param name="summarySettings">Summary settings.</param>
		/// <param name="rows">Rows.</param>
		public void BeginCustomSummary( SummarySettings summarySettings,
			RowsCollection rows )
		{
			this.sum = 0;
			this.numberOfItems = 0;
		}

		#endregion // BeginCustomSummary

		#region AggregateCustomSummary

		/// <summary>
		/// Aggregates the values from the specified row.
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
			
			if ( null == v || v is System.DBNull )
			{
				// When nulls are not ignored, they count toward the divisor but add nothing. For
				// example, 10, null and 20 give 30 / 3 = 10 rather than 15.
				if ( ! summarySettings.IgnoreNulls )
					this.numberOfItems++;

				return;
			}

			// Convert the value to decimal using the column's format info. double.NaN
			// values are left as they are and so are skipped.
			//
			// ------------------------------------------------------------------
			try
			{
				// NaN cannot be converted to decimal, so it stays a double. The decimal check
				// below then drops it, and it adds nothing to the sum or the count.
				if ( !(v is double) || !double.IsNaN( (double)v ) )
					v = System.Convert.ToDecimal( v, summarySettings.SourceColumn.FormatInfo );
			}
			catch ( System.Exception )
			{
			}
			// ------------------------------------------------------------------
			
			if ( v is decimal )
			{
				// Values that failed to convert are skipped entirely, so they never enter the
				// divisor.
				this.sum += (decimal)v;
				this.numberOfItems++;
			}
		}

		#endregion // AggregateCustomSummary

		#region EndCustomSummary

		/// <summary>
		/// Calculates average.
		/// </summary>
		/// <param name="summarySettings">Summary settings.</param>
		/// <param name="rows">Rows.</param>
		/// <returns>Average.</returns>
		public object EndCustomSummary( SummarySettings summarySettings,
			RowsCollection rows )
		{
			// With no counted items, 0 is returned instead of dividing by zero. Nulls that are
			// counted still make the count non-zero, so all-null rows with IgnoreNulls off average
			// to 0.
			if ( this.numberOfItems <= 0 )
				return 0m;

			decimal avg = this.sum / this.numberOfItems;

			return avg;
		}

		#endregion // EndCustomSummary

		#endregion // ICustomSummaryCalculator Implementation
	}
}
