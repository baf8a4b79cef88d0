using System;
using System.Collections.Generic;
using System.Globalization;

using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	#region RefUtils

	/// <summary>
	/// Helpers of the grid's calc references: finding the bands, columns, rows and summaries a
	/// reference names, the references of grid objects, and converting values to and from the
	/// calc engine.
	/// </summary>
	internal sealed class RefUtils
	{
		private RefUtils( )
		{
		}

		#region UltraCalcCulture

		/// <summary>
		/// The culture reference names are normalized and compared in.
		/// </summary>
		internal static CultureInfo UltraCalcCulture
		{
			get { return CultureInfo.InvariantCulture; }
		}

		#endregion // UltraCalcCulture

		#region Names

		private static bool IsSameName( string name, string referenceName )
		{
			return null != name && null != referenceName
				&& 0 == string.Compare( name, referenceName, true, UltraCalcCulture );
		}

		#endregion // Names

		#region Formulas

		internal static void AddFormulaHelper( IUltraCalcManager calcManager, IUltraCalcFormula formula )
		{
			if ( null != calcManager && null != formula )
				calcManager.AddFormula( formula );
		}

		internal static void RemoveFormulaHelper( IUltraCalcManager calcManager, IUltraCalcFormula formula )
		{
			if ( null != calcManager && null != formula )
				calcManager.RemoveFormula( formula );
		}

		#endregion // Formulas

		#region Values

		/// <summary>
		/// Wraps a grid value for the calc engine; null goes in as DBNull.
		/// </summary>
		internal static UltraCalcValue GetCalcValue( object value, IUltraCalcReference reference )
		{
			UltraCalcValue calcValue = value as UltraCalcValue;
			if ( null != calcValue )
				return calcValue;

			return new UltraCalcValue( null == value ? DBNull.Value : value );
		}

		/// <summary>
		/// Returns the value a calc result stands for; an error result returns null with useError
		/// set, so the caller stores its error value instead.
		/// </summary>
		internal static object GetValueFormCalcValue( UltraCalcValue value, IFormatProvider formatInfo, out bool useError, IUltraCalcReference reference )
		{
			useError = false;

			if ( null == value )
				return null;

			if ( value.IsError )
			{
				useError = true;
				return null;
			}

			return value.GetResolvedValue( );
		}

		/// <summary>
		/// Returns the calculated value of a cell's formula; an error result returns the error
		/// with isErrorValue set.
		/// </summary>
		internal static object GetFormulaCalcValue( CellReference reference, out bool isErrorValue, IFormatProvider formatInfo )
		{
			isErrorValue = false;

			UltraCalcValue value = null != reference ? reference.Value : null;
			if ( null == value )
				return null;

			if ( value.IsError )
			{
				isErrorValue = true;
				return value.ToErrorValue( );
			}

			bool useError;
			return GetValueFormCalcValue( value, formatInfo, out useError, reference );
		}

		#endregion // Values

		#region References

		/// <summary>
		/// Returns the reference an unanchored or wrapping reference stands for, else the reference itself.
		/// </summary>
		internal static IUltraCalcReference GetUnderlyingReference( IUltraCalcReference reference )
		{
			RefBase refBase = reference as RefBase;
			return null != refBase ? refBase.WrappedReference : reference;
		}

		internal static RefBase GetRowReference( UltraGridRow row )
		{
			return null != row ? row.CalcReference : null;
		}

		internal static RowsCollectionReference GetRowsReference( RowsCollection rows )
		{
			return null != rows ? rows.CalcReference : null;
		}

		internal static IUltraCalcReference GetCellReference( UltraGridCell cell )
		{
			return null != cell ? cell.CalcReference : null;
		}

		internal static RefBase GetColumnReference( UltraGridColumn column )
		{
			return null != column ? column.CalcReference : null;
		}

		internal static RefBase GetSummarySettingsReference( SummarySettings summary )
		{
			return null != summary ? summary.CalcReference : null;
		}

		/// <summary>
		/// Returns the reference of the cells of the named column among the rows, or null when the
		/// rows' band has no such column.
		/// </summary>
		internal static IUltraCalcReference GetNestedColumnReference( RowsCollection rows, string name )
		{
			UltraGridColumn column = null != rows ? GetColumn( rows.Band, name, false ) : null;
			return null != column ? new NestedColumnReference( rows, column, false ) : null;
		}

		/// <summary>
		/// Returns the reference of the rows' value of the summary, or null.
		/// </summary>
		internal static IUltraCalcReference GetSummaryValueReference( RowsCollection rows, SummarySettings summary )
		{
			if ( null == rows || null == summary )
				return null;

			SummaryValue summaryValue = rows.SummaryValues.GetSummaryValueFor( summary );
			return null != summaryValue ? summaryValue.CalcReference : null;
		}

		/// <summary>
		/// Returns the reference of the rows' value of the named summary, or null.
		/// </summary>
		internal static IUltraCalcReference GetSummaryValueReference( RowsCollection rows, string name )
		{
			return null != rows ? GetSummaryValueReference( rows, GetSummarySettings( rows.Band, name ) ) : null;
		}

		#endregion // References

		#region Bands, columns, summaries

		/// <summary>
		/// Returns the band with the name: a root band when parentBand is null, else the child band
		/// of parentBand's chaptered column with the name.
		/// </summary>
		internal static UltraGridBand GetBand( UltraGridLayout layout, UltraGridBand parentBand, string name )
		{
			if ( null == parentBand )
			{
				BandsCollection bands = layout.SortedBands;
				for ( int i = 0; i < bands.Count; i++ )
				{
					UltraGridBand band = bands[i];
					if ( null == band.ParentBand && IsSameName( name, band.CalcReferenceName ) )
						return band;
				}

				return null;
			}

			UltraGridColumn column = GetColumn( parentBand, name, false );
			return null != column && column.IsChaptered ? layout.SortedBands.GetChildBand( column ) : null;
		}

		/// <summary>
		/// Returns the band's column with the name, or null; with throwIfNotFound an unknown name
		/// throws.
		/// </summary>
		internal static UltraGridColumn GetColumn( UltraGridBand band, string name, bool throwIfNotFound )
		{
			if ( null != band )
			{
				foreach ( UltraGridColumn column in band.Columns )
				{
					if ( IsSameName( name, column.FormulaHolder.ReferenceName ) || IsSameName( name, column.Key ) )
						return column;
				}
			}

			if ( throwIfNotFound )
				throw new UltraCalcException( Infragistics.Shared.SR.GetString( "LER_Calc_InvalidReference", name ) );

			return null;
		}

		/// <summary>
		/// Returns the band's summary with the name, or null.
		/// </summary>
		internal static SummarySettings GetSummarySettings( UltraGridBand band, string name )
		{
			if ( null == band || !band.HasSummaries )
				return null;

			foreach ( SummarySettings summary in band.Summaries )
			{
				if ( IsSameName( name, summary.Key ) )
					return summary;
			}

			return null;
		}

		#endregion // Bands, columns, summaries

		#region Rows

		/// <summary>
		/// The index formulas know the row by: its list index or its index in its collection.
		/// </summary>
		internal static int GetRowCalcIndex( UltraGridRow row, FormulaRowIndexSource rowIndexSource )
		{
			if ( null == row )
				return -1;

			return FormulaRowIndexSource.ListIndex == rowIndexSource && !row.IsGroupByRow ? row.ListIndex : row.Index;
		}

		internal static int GetRowCalcIndex( UltraGridRow row )
		{
			return null != row ? GetRowCalcIndex( row, row.Band.FormulaRowIndexSourceResolved ) : -1;
		}

		/// <summary>
		/// Returns the row with the calc index among the rows, or null.
		/// </summary>
		internal static UltraGridRow GetRow( RowsCollection rows, int index, FormulaRowIndexSource rowIndexSource )
		{
			if ( null == rows || index < 0 )
				return null;

			if ( FormulaRowIndexSource.ListIndex == rowIndexSource && !rows.IsGroupByRows )
				return rows.GetRowWithListIndex( index );

			return index < rows.Count ? rows[index] : null;
		}

		internal static UltraGridRow GetRow( RowsCollection rows, int index )
		{
			return null != rows ? GetRow( rows, index, rows.Band.FormulaRowIndexSourceResolved ) : null;
		}

		/// <summary>
		/// True when each name of the criteria names a column of the row's band, or the group-by
		/// row's column, whose value in the row has the text of the criterion's value.
		/// </summary>
		internal static bool DoesRowMatchCriteria( UltraGridRow row, RefParser.NameValuePair[] criteria )
		{
			if ( null == criteria )
				return true;

			foreach ( RefParser.NameValuePair pair in criteria )
			{
				object value;
				UltraGridGroupByRow groupByRow = row as UltraGridGroupByRow;

				if ( null != groupByRow )
				{
					if ( !IsSameName( pair.Name, groupByRow.Column.FormulaHolder.NormalizedCalcReferenceName )
						&& !IsSameName( pair.Name, groupByRow.Column.Key ) )
						return false;

					value = groupByRow.Value;
				}
				else
				{
					UltraGridColumn column = GetColumn( row.Band, pair.Name, false );
					if ( null == column )
						return false;

					value = row.GetCellValue( column );
				}

				string text = null == value || DBNull.Value == value ? string.Empty : Convert.ToString( value, UltraCalcCulture );
				if ( !IsSameName( pair.Value ?? string.Empty, text ) )
					return false;
			}

			return true;
		}

		/// <summary>
		/// Returns the tuples of the reference, with a tuple for each group-by column of a grouped
		/// band after the band's tuple, so the group-by rows are walked before the rows in them.
		/// Tuples before the root band (the grid's name) are left out.
		/// </summary>
		internal static List<RefTuple> InsertGroupByColumnTuples( UltraGridLayout layout, RefParser rp, UltraGridBand referenceBeingEnumeratedBand )
		{
			List<RefTuple> tuples = new List<RefTuple>( );
			if ( null == rp )
				return tuples;

			UltraGridBand band = null;

			foreach ( RefTuple tuple in rp )
			{
				UltraGridBand tupleBand = null;

				if ( null == band )
				{
					tupleBand = GetBand( layout, null, tuple.Name );

					// Nothing before the root band is a row level.
					if ( null == tupleBand )
						continue;
				}
				else if ( RefTuple.RefScope.Chapter != tuple.Scope )
					tupleBand = GetBand( layout, band, tuple.Name );

				tuples.Add( tuple );

				if ( null == tupleBand )
					continue;

				band = tupleBand;

				if ( band.HasGroupBySortColumns )
				{
					foreach ( UltraGridColumn column in band.SortedColumns )
					{
						if ( column.IsGroupByColumn )
							tuples.Add( new RefTuple( column.FormulaHolder.ReferenceName ) );
					}
				}
			}

			return tuples;
		}

		#endregion // Rows
	}

	#endregion // RefUtils
}
