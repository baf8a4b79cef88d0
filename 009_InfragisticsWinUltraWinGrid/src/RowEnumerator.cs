using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Used to enumerate a collection of rows.
	/// </summary>
	public class RowEnumerator : IEnumerator
	{
		private IEnumerator	enumerator;

		/// <summary>
		/// Constructor for RowsCollection row enumerators.
		/// </summary>
		/// <param name="rows">The row collection to be enumerated</param>
		public RowEnumerator(RowsCollection rows)
		{
			// Rows come from the collection's sparse array enumerator, so the order and the set of
			// rows seen follow that sparse array rather than an indexer walk.
			this.enumerator = rows.SparseArray.GetEnumerator(rows.SparseArray);
		}

		/// <summary>
		/// Constructor for SelectedRowsCollection row enumerators.
		/// </summary>
		/// <param name="rows">The selected row collection to be enumerated</param>
		public RowEnumerator(SelectedRowsCollection rows)
		{
			// The explicit cast picks the non-generic IEnumerable implementation, so Current is
			// cast to UltraGridRow on each read.
			this.enumerator = ((IEnumerable)rows).GetEnumerator();
		}

		/// <summary>
		/// Resets the row enumerator. 
		/// </summary>
		public void Reset()
		{
			this.enumerator.Reset();
		}
		object IEnumerator.Current
		{
			get { return this.enumerator.Current; }
		}

		/// <summary>
		/// Gets the current UltraGridRow
		/// </summary>
		public UltraGridRow Current
		{ 
			// Throws InvalidCastException if the underlying item is not an UltraGridRow.
			get { return (UltraGridRow)this.enumerator.Current; }
		}
        

		/// <summary>
		/// Move the enumerator on to the next row.
		/// </summary>
		/// <returns>True if there was a row to move to.</returns>
		public bool MoveNext()
		{
			return this.enumerator.MoveNext();
		}
	}

}
