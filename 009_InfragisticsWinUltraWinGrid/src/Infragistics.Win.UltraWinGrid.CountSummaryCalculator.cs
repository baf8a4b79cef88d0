#region Using directives

using System;								  

#endregion

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Calculates count summary.
	/// </summary>
	internal class CountSummaryCalculator : ICustomSummaryCalculator
	{
		#region Private Data Members

		private int count = 0;

		#endregion // Private Data Members

		#region Constructor

		internal CountSummaryCalculator( )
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
			// Count restarts at zero for each pass. With no matching rows, the result is 0.
			this.count = 0;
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
			
			// Skip null values if ignore nulls is set to true.
			//
			if ( summarySettings.IgnoreNulls )
			{
				// The cell is read only when nulls are ignored. Otherwise every row of the band
				// counts, whatever its value.
				object v = row.GetCellValue( summarySettings.SourceColumn );
				if ( null == v || v is System.DBNull )
					return;
			}

			this.count++;
		}

		#endregion // AggregateCustomSummary

		#region EndCustomSummary

		/// <summary>
		/// Calculates the count.
		/// </summary>
		/// <param name="summarySettings">Summary settings.</param>
		/// <param name="rows">Rows.</param>
		/// <returns>Count.</returns>
		public object EndCustomSummary( SummarySettings summarySettings,
			RowsCollection rows )
		{
			return this.count;
		}

		#endregion // EndCustomSummary

		#endregion // ICustomSummaryCalculator Members
	}
}
