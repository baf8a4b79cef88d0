#region Using directives

using System;

#endregion

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Calculates max summary.
	/// </summary>
	internal class MaximumSummaryCalculator : ICustomSummaryCalculator
	{
		#region Private Data Members

		private object max = null;

		#endregion // Private Data Members

		#region Constructor

		internal MaximumSummaryCalculator( )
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
			// There is no first-time flag. A null max simply takes the next value, so nulls never
			// win once a value is seen.
			this.max = null;
		}

		#endregion // BeginCustomSummary

		#region AggregateCustomSummary

		/// <summary>
		/// Aggregates the row for calculations.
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
			
			// If the current max is null or DBNull, take the new value.
			if ( null == this.max || this.max is System.DBNull )
			{
				// A leading null is replaced by the next row's value, which may itself be null.
				this.max = v;
				return;
			}

			// If the new value is null or DBNull, return.
			if ( null == v || v is System.DBNull )
				return;
				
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
					// If the conversion fails, the original value is kept and is compared as a
					// string below.
					v = System.Convert.ChangeType( v, columnType, summarySettings.SourceColumn.FormatInfo );
				}
				catch ( System.Exception )
				{
					// Ignore exceptions
				}
			}

			// Before comparing, ensure that both classes implement IComparable and both are of
			// same class type, else compare their string values. This is to avoid 
			// "At least one object must implement IComparable" exception should one of them
			// not implement the IComparable or if both are not of the same types.
			//
			if ( ( v is System.IComparable ) && v.GetType( ) == this.max.GetType( ) )
			{
				if ( ((IComparable)v).CompareTo( this.max ) > 0 )
					this.max = v;
			}
			else
			{
				String value1 = this.max.ToString( );
				String value2 = v.ToString( );

				// The string fallback compares using the current culture. For example, "9" beats
				// "10".
				if ( 0 < string.Compare( value2, value1, false, System.Globalization.CultureInfo.CurrentCulture ) )
					this.max = v;

			}
		}

		#endregion // AggregateCustomSummary

		#region EndCustomSummary

		/// <summary>
		/// Calculates and returns the max.
		/// </summary>
		/// <param name="summarySettings">Summary settings.</param>
		/// <param name="rows">Rows.</param>
		/// <returns>Calculated max.</returns>
		public object EndCustomSummary( SummarySettings summarySettings,
			RowsCollection rows )
		{
			return this.max;
		}

		#endregion // EndCustomSummary

		#endregion // ICustomSummaryCalculator Members
	}
}
