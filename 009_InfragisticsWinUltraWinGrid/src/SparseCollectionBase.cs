using System;
using System.Collections;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Base of the selected rows and cells collections: a sub-object collection that can also
	/// remove by index, add a whole range and sort.
	/// </summary>
	public abstract class SparseCollectionBase : SubObjectsCollectionBase
	{
		/// <summary>
		/// Initial capacity of the list.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 20; }
		}

		internal void InternalRemove( int index )
		{
			this.InternalRemoveAt( index );
		}

		internal void InternalAddRange( ICollection items )
		{
			this.List.AddRange( items );
		}

		/// <summary>
		/// Sorts the items with the comparer.
		/// </summary>
		protected void Sort( IComparer comparer )
		{
			this.List.Sort( comparer );
		}
	}
}
