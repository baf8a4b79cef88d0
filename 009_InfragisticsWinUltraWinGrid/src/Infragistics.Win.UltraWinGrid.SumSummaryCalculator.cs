#region Using directives

using System;								  

#endregion

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Calculates sum.
	/// </summary>
	internal class SumSummaryCalculator : ICustomSummaryCalculator
	{
		#region Private Data Members

		private decimal sum;

		#endregion // Private Data Members

		#region Constructor

		internal SumSummaryCalculator( )
		{
		}

		#endregion // Constructor

		#region ICustomSummaryCalculator Members

		#region BeginCustomSummary

		/// <summary>
		/// Begines the custom summary.
		/// </summary>
		/// <param name="summarySettings">Summary settings.</param>
		/// <param name="rows">Rows.</param>
		public void BeginCustomSummary( SummarySettings summarySettings,
			RowsCollection rows )
		{
			// Resets the sum for each pass, because the same instance may be reused across
			// summaries.
			this.sum = 0;
		}

		#endregion // BeginCustomSummary

		#region AggregateCustomSummary

		/// <summary>
		/// Aggregates the values from the rows.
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

			// Rows from other bands are skipped. Only rows of the source column's band contribute.
			if ( row.Band != summarySettings.SourceColumn.Band )
				return;

			// Passing in the column so cell value resolves correctly for dynamically bound
			// unbound columns.
			// 
			object v = row.GetCellValue( summarySettings.SourceColumn );
			
			if ( null == v || v is System.DBNull )
			{
				// Do nothing if value is null.
				return;
			}

			// Convert the value to decimal using the column's format info. double.NaN
			// values are left as they are and so are skipped.
			// --------------------------------------------------------------------------
			try
			{
				// NaN stays a double. Values that fail to convert also keep their original type.
				// Both fail the decimal check below and add nothing.
				if ( !(v is double) || !double.IsNaN( (double)v ) )
					v = System.Convert.ToDecimal( v, summarySettings.SourceColumn.FormatInfo );
			}
			catch ( System.Exception )
			{
			}
			// --------------------------------------------------------------------------
			
			if ( v is decimal )
				this.sum += (decimal)v;
		}

		#endregion // AggregateCustomSummary

		#region EndCustomSummary

		/// <summary>
		/// Calculates and returns the sum.
		/// </summary>
		/// <param name="summarySettings">Summary settings.</param>
		/// <param name="rows">Rows.</param>
		/// <returns>Sum.</returns>
		public object EndCustomSummary( SummarySettings summarySettings,
			RowsCollection rows )
		{
			return this.sum;
		}

		#endregion // EndCustomSummary

		#endregion // ICustomSummaryCalculator Members
	}
}
