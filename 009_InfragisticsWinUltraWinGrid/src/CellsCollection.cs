using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	#region CellsCollection Class

	/// <summary>
	/// The cells of a row, one for each column of the row's band.
	/// </summary>
	/// <remarks>
	/// <p class="body">A cell is made the first time it is asked for, so rows whose cells are never
	/// read hold none.</p>
	/// </remarks>
	public class CellsCollection : SubObjectsCollectionBase, IEnumerable<UltraGridCell>
	{
		#region Member Variables

		private UltraGridRow row;
		private UltraGridCell[] cells;

		#endregion // Member Variables

		#region Constructor

		internal CellsCollection( UltraGridRow row )
		{
			if ( null == row )
				throw new ArgumentNullException( "row" );

			this.row = row;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns true: cells come with the band's columns.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return true; }
		}

		/// <summary>
		/// Initial capacity of the list.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 0; }
		}

		/// <summary>
		/// Returns the row of the cells.
		/// </summary>
		public UltraGridRow Row
		{
			get { return this.row; }
		}

		internal UltraGridBand Band
		{
			get { return this.row.BandInternal; }
		}

		/// <summary>
		/// Returns the number of cells: the number of columns of the band.
		/// </summary>
		public override int Count
		{
			get { return this.Band.Columns.Count; }
		}

		/// <summary>
		/// Returns the cell of the column at the index.
		/// </summary>
		public UltraGridCell this[int index]
		{
			get { return this[this.Band.Columns[index]]; }
		}

		/// <summary>
		/// Returns the cell of the column with the key.
		/// </summary>
		public UltraGridCell this[string key]
		{
			get { return this[this.Band.Columns[key]]; }
		}

		/// <summary>
		/// Returns the cell of the column, making it when it was not made yet.
		/// </summary>
		public UltraGridCell this[UltraGridColumn column]
		{
			get
			{
				int index = this.GetColumnIndex( column );

				this.EnsureCapacity( );
				UltraGridCell cell = this.cells[index];
				if ( null == cell || cell.Disposed )
				{
					cell = this.row.CreateCell( column );
					this.cells[index] = cell;
					cell.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return cell;
			}
		}

		#endregion // Properties

		#region Methods

		private int GetColumnIndex( UltraGridColumn column )
		{
			if ( null == column )
				throw new ArgumentNullException( "column" );

			int index = this.Band.Columns.IndexOf( column );
			if ( index < 0 )
				throw new ArgumentOutOfRangeException( "column" );

			return index;
		}

		private void EnsureCapacity( )
		{
			int count = this.Count;
			if ( null == this.cells )
				this.cells = new UltraGridCell[count];
			else if ( this.cells.Length < count )
				Array.Resize( ref this.cells, count );
		}

		/// <summary>
		/// Returns true when the band has a column with the key.
		/// </summary>
		public bool Exists( string key )
		{
			return this.Band.Columns.Exists( key );
		}

		/// <summary>
		/// Returns true when the cell of the column at the index was made.
		/// </summary>
		public bool HasCell( int index )
		{
			return null != this.cells && index >= 0 && index < this.cells.Length
				&& null != this.cells[index] && !this.cells[index].Disposed;
		}

		/// <summary>
		/// Returns true when the cell of the column was made.
		/// </summary>
		public bool HasCell( UltraGridColumn column )
		{
			return null != column && this.HasCell( this.Band.Columns.IndexOf( column ) );
		}

		/// <summary>
		/// Returns true when the cell of the column with the key was made.
		/// </summary>
		public bool HasCell( string key )
		{
			return this.Band.Columns.Exists( key ) && this.HasCell( this.Band.Columns[key] );
		}

		/// <summary>
		/// Returns the cell at the index.
		/// </summary>
		public override object GetItem( int index )
		{
			return this[index];
		}

		/// <summary>
		/// Returns the index of the cell, or -1.
		/// </summary>
		public override int IndexOf( object obj )
		{
			UltraGridCell cell = obj as UltraGridCell;
			return null != cell && cell.Row == this.row ? this.Band.Columns.IndexOf( cell.Column ) : -1;
		}

		/// <summary>
		/// Returns an enumerator over the cells.
		/// </summary>
		public IEnumerator<UltraGridCell> GetEnumerator( )
		{
			for ( int i = 0; i < this.Count; i++ )
				yield return this[i];
		}

		/// <summary>
		/// Disposes the cells that were made.
		/// </summary>
		protected override void OnDispose( )
		{
			if ( null != this.cells )
			{
				foreach ( UltraGridCell cell in this.cells )
				{
					if ( null != cell )
					{
						cell.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						cell.Dispose( );
					}
				}
				this.cells = null;
			}

			base.OnDispose( );
		}

		#endregion // Methods
	}

	#endregion // CellsCollection Class
}
