/*
 * Yields a CellReference for one column's cell in each row picked by a RefRowIterator. The
 * iterator is built from the scope parser and the reference being enumerated. Count walks the
 * whole sequence.
 */
using System;
using System.Collections;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Wraps a single column to provide an IEnumerator for the column.
	/// </summary>
	internal class RefCellCollection : Infragistics.Win.CalcEngine.IUltraCalcReferenceCollection
	{
		private UltraGridColumn column;
		private Infragistics.Win.CalcEngine.RefParser scopeRP;
		private UltraGridRefBase referenceBeingEnumerated;

		public RefCellCollection(UltraGridRefBase referenceBeingEnumerated, UltraGridColumn column, Infragistics.Win.CalcEngine.RefParser scopeRP )
		{
			this.referenceBeingEnumerated = referenceBeingEnumerated;
			this.column = column;
			this.scopeRP = scopeRP;
		}

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return new RefCellCollectionEnumerator(this);
		}

		#endregion

		/// <summary>
		/// The number of cells the enumerator walks through.
		/// </summary>
		public int Count
		{
			get
			{
				int count = 0;
				// Each call builds a fresh enumerator, so the cost grows with the row count and
				// nothing is cached.
				IEnumerator e = this.GetEnumerator();
				while ( e.MoveNext() )
					count++;

				return count;
			}
		}

		#region RefCellCollectionEnumerator

		private class RefCellCollectionEnumerator : IEnumerator
		{
			private RefCellCollection collection;
			private UltraGridCell cell;
			private RefRowIterator rowIterator;

			internal RefCellCollectionEnumerator(RefCellCollection collection)
			{
				this.collection = collection;

				// Built once per enumerator, and Reset rewinds it rather than creating a new one.
				this.rowIterator = RefRowIterator.CreateRowIterator( collection.column.Layout, collection.scopeRP,
					collection.referenceBeingEnumerated );
			}

			#region IEnumerator Members

			public object Current
			{
				get
				{
					// Throws before the first MoveNext, after Reset, or after MoveNext has failed.
					if (this.cell == null)
						throw new InvalidOperationException();
					return RefUtils.GetCellReference(this.cell);
				}
			}

			public bool MoveNext()
			{
				if (!rowIterator.MoveNext())
					return false;

				// A null cell for a row returns false and ends the enumeration at that row.
				this.cell = rowIterator.Current.Cells[this.collection.column];
				
				return (this.cell != null);				
			}

			public void Reset()
			{
				// Cleared so Current throws until MoveNext succeeds again.
				this.cell = null;
				// reset the row iterator since the current row
				// has probably changed since this column may be band-level
				this.rowIterator.Reset();
			}

			#endregion
		}
		#endregion
	}
}
