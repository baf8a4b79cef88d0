using System;
using Infragistics.Shared;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	#region ColumnReference

	/// <summary>
	/// Reference object for a column: the formula of the column, which each cell's
	/// CellReference is calculated by, and the range of the column's cells. Names are looked up
	/// through the band's reference, the column's parent in the calc network.
	/// </summary>
	internal class ColumnReference : FormulaRefBase
	{
		private UltraGridColumn column;

		// Raised when the column moves in a way that changes its absolute name.
		private int parserInstanceVersion;

		/// <summary>
		/// Internal constructor.  Should only be called by UltraGridColumn.
		/// </summary>
		/// <param name="column">The column that this references</param>
		internal ColumnReference( UltraGridColumn column ) : base( column.Layout, column, column.FormulaHolder )
		{
			this.column = column;
		}

		/// <summary>
		/// This reference's column.
		/// </summary>
		internal UltraGridColumn Column
		{
			get { return this.column; }
		}

		internal override UltraGridColumn ColumnContext
		{
			get { return this.column; }
		}

		internal override int ParserInstanceVersion
		{
			get { return this.parserInstanceVersion; }
		}

		internal void BumpParserInstanceVersion( )
		{
			this.parserInstanceVersion++;
		}

		#region Public Methods and Properties

		/// <summary>
		/// Overridden <see cref="IUltraCalcReference.ElementName"/> property: the column's key.
		/// </summary>
		public override string ElementName
		{
			get { return this.column.Key; }
		}

		/// <summary>
		/// Overridden <see cref="IUltraCalcReference.BaseParent"/> property: the band's reference.
		/// </summary>
		public override RefBase BaseParent
		{
			get { return this.column.Band.CalcReference; }
		}

		/// <summary>
		/// A column reference enumerates the cells of the column.
		/// </summary>
		public override bool IsEnumerable
		{
			get { return true; }
		}

		/// <summary>
		/// Returns the cells of the column in the scope.
		/// </summary>
		public override IUltraCalcReferenceCollection ScopedReferences( RefParser scopeRP )
		{
			return new RefCellCollection( this, this.column, scopeRP );
		}

		/// <summary>
		/// Overridden <see cref="IUltraCalcReference.IsDisposedReference"/> property: true once
		/// the column or its band is disposed.
		/// </summary>
		public override bool IsDisposedReference
		{
			get { return this.column.Disposed || null == this.column.Band || this.column.Band.Disposed; }
		}

		#endregion Public Methods and Properties

		public override int GetHashCode( )
		{
			return this.column.GetHashCode( );
		}

		public override bool Equals( object obj )
		{
			if ( obj is RefUnAnchored )
				return obj.Equals( this );

			ColumnReference columnRef = obj as ColumnReference;
			return null != columnRef && this.column == columnRef.column;
		}
	}

	#endregion // ColumnReference

	#region NestedColumnReference

	/// <summary>
	/// Reference to the cells of a column among the rows of one rows collection, such as the
	/// column a summary of those rows sums.
	/// </summary>
	internal class NestedColumnReference : UltraGridRefBase
	{
		private RowsCollection rows;
		private UltraGridColumn column;

		/// <summary>
		/// The rows the reference was asked for; null when it was found through the rows' own
		/// collection.
		/// </summary>
		internal RowsCollection rowsParameter;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="rows">The rows whose cells are referenced</param>
		/// <param name="column">The column of the cells</param>
		/// <param name="rowsAreParameter">True when the rows were passed in by the referencing object</param>
		internal NestedColumnReference( RowsCollection rows, UltraGridColumn column, bool rowsAreParameter )
			: base( column.Layout, column )
		{
			this.rows = rows;
			this.column = column;
			this.rowsParameter = rowsAreParameter ? rows : null;
		}

		internal RowsCollection Rows
		{
			get { return this.rows; }
		}

		internal UltraGridColumn Column
		{
			get { return this.column; }
		}

		internal override UltraGridColumn ColumnContext
		{
			get { return this.column; }
		}

		internal override int ParserInstanceVersion
		{
			get { return this.rows.CalcReference.ParserInstanceVersion; }
		}

		/// <summary>
		/// The column's key.
		/// </summary>
		public override string ElementName
		{
			get { return this.column.Key; }
		}

		/// <summary>
		/// The reference of the rows.
		/// </summary>
		public override RefBase BaseParent
		{
			get { return this.rows.CalcReference; }
		}

		/// <summary>
		/// The reference enumerates the cells of the column among the rows.
		/// </summary>
		public override bool IsEnumerable
		{
			get { return true; }
		}

		/// <summary>
		/// Returns the cells of the column in the scope.
		/// </summary>
		public override IUltraCalcReferenceCollection ScopedReferences( RefParser scopeRP )
		{
			return new RefCellCollection( this, this.column, scopeRP );
		}

		/// <summary>
		/// True when the rows or the column are gone.
		/// </summary>
		public override bool IsDisposedReference
		{
			get { return this.rows.Disposed || this.column.Disposed; }
		}

		public override int GetHashCode( )
		{
			return this.rows.GetHashCode( ) ^ this.column.GetHashCode( );
		}

		public override bool Equals( object obj )
		{
			if ( obj is RefUnAnchored )
				return obj.Equals( this );

			NestedColumnReference other = obj as NestedColumnReference;
			return null != other && this.rows == other.rows && this.column == other.column;
		}
	}

	#endregion // NestedColumnReference
}
