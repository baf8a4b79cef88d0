using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
	#region WeakList

	/// <summary>
	/// A list that holds its items through weak references, so an item in it can still be
	/// collected. Enumerating it yields the items that are still alive.
	/// </summary>
	/// <typeparam name="T">The type of the items</typeparam>
	internal class WeakList<T> : IEnumerable<T> where T : class
	{
		private List<WeakReference> items = new List<WeakReference>( );

		/// <summary>
		/// Adds the item, dropping the entries of items already collected.
		/// </summary>
		internal void Add( T item )
		{
			this.Compact( );
			this.items.Add( new WeakReference( item ) );
		}

		/// <summary>
		/// Removes the item, and the entries of items already collected.
		/// </summary>
		internal void Remove( T item )
		{
			this.items.RemoveAll( delegate( WeakReference entry )
			{
				object target = entry.Target;
				return null == target || target == item;
			} );
		}

		private void Compact( )
		{
			this.items.RemoveAll( delegate( WeakReference entry ) { return !entry.IsAlive; } );
		}

		/// <summary>
		/// Returns the items still alive, as they were when enumeration started.
		/// </summary>
		public IEnumerator<T> GetEnumerator( )
		{
			List<T> alive = new List<T>( this.items.Count );
			foreach ( WeakReference entry in this.items )
			{
				T item = entry.Target as T;
				if ( null != item )
					alive.Add( item );
			}

			return alive.GetEnumerator( );
		}

		IEnumerator IEnumerable.GetEnumerator( )
		{
			return this.GetEnumerator( );
		}
	}

	#endregion // WeakList
}
