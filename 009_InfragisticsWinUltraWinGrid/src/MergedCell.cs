using System;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A run of cells of one column, in consecutive rows of one rows collection, that are drawn
	/// as one merged cell.
	/// </summary>
	internal class MergedCell
	{
		#region State

		/// <summary>
		/// The changes of a row that a merged cell reacts to.
		/// </summary>
		internal enum State
		{
			/// <summary>The row was redrawn or changed; the merged cells over it are drawn again.</summary>
			Invalidate
		}

		#endregion // State

		#region Private Members

		private MergedCellsCollection parentCollection;
		private UltraGridRow startRow;
		private UltraGridRow endRow;

		#endregion // Private Members

		#region Constructor

		internal MergedCell( MergedCellsCollection parentCollection, UltraGridRow startRow, UltraGridRow endRow )
		{
			if ( null == parentCollection )
				throw new ArgumentNullException( "parentCollection" );

			this.parentCollection = parentCollection;
			this.startRow = startRow;
			this.endRow = endRow;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns the merged cells of the column in the rows collection this one belongs to.
		/// </summary>
		internal MergedCellsCollection ParentCollection
		{
			get { return this.parentCollection; }
		}

		/// <summary>
		/// Returns the column of the merged cells.
		/// </summary>
		internal UltraGridColumn Column
		{
			get { return this.parentCollection.Column; }
		}

		/// <summary>
		/// Returns the band of the merged cells.
		/// </summary>
		internal UltraGridBand Band
		{
			get { return this.Column.Band; }
		}

		/// <summary>
		/// Returns the first row of the merged cell.
		/// </summary>
		internal UltraGridRow StartRow
		{
			get { return this.startRow; }
		}

		/// <summary>
		/// Returns the last row of the merged cell.
		/// </summary>
		internal UltraGridRow EndRow
		{
			get { return this.endRow; }
		}

		#endregion // Properties

		#region ResolveAppearance

		/// <summary>
		/// Resolves the appearance of the merged cell: the merged-cell appearance of its column
		/// in its first row, for the given state.
		/// </summary>
		internal void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps, CellState cellState )
		{
			this.startRow.ResolveMergedCellAppearance( this.Column, ref appData, ref requestedProps, cellState );
		}

		#endregion // ResolveAppearance
	}

	/// <summary>
	/// The merged cells of one column in one rows collection.
	/// </summary>
	internal class MergedCellsCollection
	{
		private UltraGridColumn column;

		// The index at which the merged cell element last found a cell element among a row's
		// child elements; the next search starts there.
		internal int likelyCellElementIndex;

		internal MergedCellsCollection( UltraGridColumn column )
		{
			if ( null == column )
				throw new ArgumentNullException( "column" );

			this.column = column;
		}

		internal UltraGridColumn Column
		{
			get { return this.column; }
		}
	}
}
