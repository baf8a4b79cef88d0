using System;
using Infragistics.Shared;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	#region RowReferenceBase Class

	/// <summary>
	/// Base of the calc references of rows: a data row's and a group-by row's.
	/// </summary>
	internal abstract class RowReferenceBase : UltraGridRefBase
	{
		#region Member Variables

		private UltraGridRow row;

		#endregion // Member Variables

		#region Constructor

		internal RowReferenceBase( UltraGridRow row ) : base( row.Layout, row )
		{
			this.row = row;
		}

		#endregion // Constructor

		#region Properties

		internal UltraGridRow Row
		{
			get { return this.row; }
		}

		internal override int ParserInstanceVersion
		{
			get
			{
				RowsCollection rows = this.row.ParentCollection;
				return null != rows ? rows.CalcReference.ParserInstanceVersion : 0;
			}
		}

		/// <summary>
		/// The band's key with the row's index.
		/// </summary>
		public override string ElementName
		{
			get { return this.row.Band.Key + "(" + this.row.Index + ")"; }
		}

		/// <summary>
		/// The reference of the rows collection holding the row.
		/// </summary>
		public override RefBase BaseParent
		{
			get
			{
				RowsCollection rows = this.row.ParentCollection;
				return null != rows ? rows.CalcReference : null;
			}
		}

		/// <summary>
		/// True when the row is gone.
		/// </summary>
		public override bool IsDisposedReference
		{
			get { return this.row.Disposed || !this.row.IsStillValid; }
		}

		#endregion // Properties

		#region Find methods

		/// <summary>
		/// Returns the reference of the row's cell in the column with the name, else asks the parent.
		/// </summary>
		public override IUltraCalcReference FindItem( string name )
		{
			UltraGridBand band = this.row.Band;
			if ( this.row.SupportsCells && band.Columns.Exists( name ) )
				return this.row.Cells[band.Columns[name]].CalcReference;

			return null != this.BaseParent ? this.BaseParent.FindItem( name ) : null;
		}

		/// <summary>
		/// Asks the parent.
		/// </summary>
		public override IUltraCalcReference FindAll( string name )
		{
			return null != this.BaseParent ? this.BaseParent.FindAll( name ) : null;
		}

		/// <summary>
		/// Asks the parent.
		/// </summary>
		public override IUltraCalcReference FindSummaryItem( string name )
		{
			return null != this.BaseParent ? this.BaseParent.FindSummaryItem( name ) : null;
		}

		/// <summary>
		/// Asks the parent.
		/// </summary>
		public override IUltraCalcReference FindItem( string name, string index )
		{
			return null != this.BaseParent ? this.BaseParent.FindItem( name, index ) : null;
		}

		/// <summary>
		/// Asks the parent.
		/// </summary>
		public override IUltraCalcReference FindItem( string name, int index, bool isRelative )
		{
			return null != this.BaseParent ? this.BaseParent.FindItem( name, index, isRelative ) : null;
		}

		/// <summary>
		/// Resolves a reference met by a formula of a cell of the row; null leaves it to the cell.
		/// </summary>
		internal virtual IUltraCalcReference ResolveReferenceHelper( IUltraCalcReference reference, ResolveReferenceType referenceType, UltraGridCell cell )
		{
			return null;
		}

		#endregion // Find methods
	}

	#endregion // RowReferenceBase Class

	#region RowReference Class

	/// <summary>
	/// The calc reference of a data row.
	/// </summary>
	internal class RowReference : RowReferenceBase
	{
		// True while a cell reference writes a formula result into one of the row's cells.
		internal bool inCellReferenceValueSet;

		internal RowReference( UltraGridRow row ) : base( row )
		{
		}
	}

	#endregion // RowReference Class

	#region GroupByRowReference Class

	/// <summary>
	/// The calc reference of a group-by row.
	/// </summary>
	internal class GroupByRowReference : RowReferenceBase
	{
		internal GroupByRowReference( UltraGridGroupByRow groupByRow ) : base( groupByRow )
		{
		}

		/// <summary>
		/// The group-by column's key with the row's index.
		/// </summary>
		public override string ElementName
		{
			get { return ( (UltraGridGroupByRow)this.Row ).Column.Key + "(" + this.Row.Index + ")"; }
		}
	}

	#endregion // GroupByRowReference Class

	#region RowsCollectionReference Class

	/// <summary>
	/// The calc reference of a rows collection.
	/// </summary>
	internal class RowsCollectionReference : UltraGridRefBase
	{
		private RowsCollection rows;
		private int parserInstanceVersion;

		internal RowsCollectionReference( RowsCollection rows ) : base( rows.Layout, rows )
		{
			this.rows = rows;
		}

		internal RowsCollection Rows
		{
			get { return this.rows; }
		}

		/// <summary>
		/// Changes when the rows are re-parented, so references parsed against them are parsed again.
		/// </summary>
		internal override int ParserInstanceVersion
		{
			get
			{
				UltraGridRow parentRow = this.rows.ParentRow;
				RowsCollection parentRows = null != parentRow ? parentRow.ParentCollection : null;
				return this.parserInstanceVersion + ( null != parentRows ? parentRows.CalcReference.ParserInstanceVersion : 0 );
			}
		}

		internal void BumpParserInstanceVersion( )
		{
			this.parserInstanceVersion++;
		}

		/// <summary>
		/// The band's key.
		/// </summary>
		public override string ElementName
		{
			get { return this.rows.Band.Key; }
		}

		/// <summary>
		/// The parent row's reference, or the band's for the root rows.
		/// </summary>
		public override RefBase BaseParent
		{
			get
			{
				UltraGridRow parentRow = this.rows.ParentRow;
				return null != parentRow ? (RefBase)parentRow.CalcReference : this.rows.Band.CalcReference;
			}
		}

		/// <summary>
		/// True when the rows are gone.
		/// </summary>
		public override bool IsDisposedReference
		{
			get { return this.rows.Disposed; }
		}

		/// <summary>
		/// Asks the band.
		/// </summary>
		public override IUltraCalcReference FindItem( string name )
		{
			return this.rows.Band.CalcReference.FindItem( name );
		}

		/// <summary>
		/// Asks the band.
		/// </summary>
		public override IUltraCalcReference FindAll( string name )
		{
			return this.rows.Band.CalcReference.FindAll( name );
		}

		/// <summary>
		/// Asks the band.
		/// </summary>
		public override IUltraCalcReference FindSummaryItem( string name )
		{
			return this.rows.Band.CalcReference.FindSummaryItem( name );
		}

		/// <summary>
		/// Returns the reference of the cell of the column with the name in the row at the index.
		/// </summary>
		public override IUltraCalcReference FindItem( string name, string index )
		{
			int i;
			return int.TryParse( index, out i ) ? this.FindItem( name, i, false ) : this.FindItem( name );
		}

		/// <summary>
		/// Returns the reference of the cell of the column with the name in the row at the index.
		/// </summary>
		public override IUltraCalcReference FindItem( string name, int index, bool isRelative )
		{
			UltraGridRow row = index >= 0 && index < this.rows.Count ? this.rows[index] : null;
			return null != row ? row.CalcReference.FindItem( name ) : null;
		}
	}

	#endregion // RowsCollectionReference Class
}
