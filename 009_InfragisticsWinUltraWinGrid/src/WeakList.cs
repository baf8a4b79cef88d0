using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A list that holds its items through weak references, so an item that is no longer used elsewhere can be
	/// collected; enumerating it skips (and drops) the collected ones.
	/// </summary>
	internal class WeakList<T> : IEnumerable<T> where T : class
	{
		private readonly List<WeakReference> list = new List<WeakReference>( );

		/// <summary>
		/// Adds the item.
		/// </summary>
		internal void Add( T item )
		{
			this.list.Add( new WeakReference( item ) );
		}

		/// <summary>
		/// Removes the item, and any item that has been collected.
		/// </summary>
		internal void Remove( T item )
		{
			this.list.RemoveAll( delegate( WeakReference reference )
			{
				object target = reference.Target;
				return null == target || target == (object)item;
			} );
		}

		/// <summary>
		/// Returns the items that are still alive.
		/// </summary>
		public IEnumerator<T> GetEnumerator( )
		{
			// A copy is walked, so an item may remove itself while the list is enumerated.
			foreach ( WeakReference reference in this.list.ToArray( ) )
			{
				T item = reference.Target as T;

				if ( null != item )
					yield return item;
				else
					this.list.Remove( reference );
			}
		}

		IEnumerator IEnumerable.GetEnumerator( )
		{
			return this.GetEnumerator( );
		}
	}
}
