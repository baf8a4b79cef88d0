using System;
using System.Collections;

namespace Infragistics.Shared
{
	/// <summary>
	/// A list whose slots may stay empty (null) until an item is needed, at which point an
	/// <see cref="ICreateItemCallback"/> creates it.
	/// </summary>
	/// <remarks>
	/// <p class="body">When owner data is used, the array keeps each item's last known index as the
	/// item's owner data (see <see cref="ISparseArrayItem"/>), so <see cref="IndexOf"/> finds an item
	/// without searching when it has not moved; a stale index is corrected by the search.</p>
	/// </remarks>
	public class SparseArray
	{
		#region Member Variables

		private ArrayList list = new ArrayList();
		private bool useOwnerData;
		private int scrollCount = -1;

		#endregion //Member Variables

		#region Constructors

		/// <summary>
		/// Creates a sparse array that does not use owner data.
		/// </summary>
		public SparseArray() : this( false )
		{
		}

		/// <summary>
		/// Creates a sparse array.
		/// </summary>
		/// <param name="useOwnerData">True to keep each item's index as its owner data.</param>
		public SparseArray( bool useOwnerData )
		{
			this.useOwnerData = useOwnerData;
		}

		#endregion //Constructors

		#region Properties

		/// <summary>
		/// Returns the number of slots, empty or not.
		/// </summary>
		public int Count
		{
			get { return this.list.Count; }
		}

		/// <summary>
		/// Gets or sets the item in the specified slot; an empty slot reads as null.
		/// </summary>
		public object this[int index]
		{
			get { return this.list[index]; }
			set
			{
				this.list[index] = value;
				this.OnItemPlaced( value, index );
			}
		}

		/// <summary>
		/// Returns the items of the filled slots, in order.
		/// </summary>
		public IEnumerable NonNullItems
		{
			get
			{
				foreach ( object item in this.list )
				{
					if ( item != null )
						yield return item;
				}
			}
		}

		/// <summary>
		/// Returns the number of scroll positions of all slots: an <see cref="ISparseArrayMultiItem"/>
		/// counts its <see cref="ISparseArrayMultiItem.ScrollCount"/>, any other slot counts one.
		/// </summary>
		public int ScrollCount
		{
			get
			{
				if ( this.scrollCount < 0 )
				{
					int count = 0;

					foreach ( object item in this.list )
					{
						ISparseArrayMultiItem multiItem = item as ISparseArrayMultiItem;
						count += multiItem != null ? multiItem.ScrollCount : 1;
					}

					this.scrollCount = count;
				}

				return this.scrollCount;
			}
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Adds an item, or an empty slot for null, to the end.
		/// </summary>
		/// <returns>The index of the new slot.</returns>
		public int Add( object item )
		{
			int index = this.list.Add( item );
			this.OnItemPlaced( item, index );
			return index;
		}

		/// <summary>
		/// Adds the items to the end.
		/// </summary>
		public void AddRange( ICollection items )
		{
			this.list.AddRange( items );
			this.DirtyScrollCount();
		}

		/// <summary>
		/// Inserts an item, or an empty slot for null, at the specified index.
		/// </summary>
		public void Insert( int index, object item )
		{
			this.list.Insert( index, item );
			this.DirtyScrollCount();
		}

		/// <summary>
		/// Removes the slot at the specified index.
		/// </summary>
		public void RemoveAt( int index )
		{
			this.list.RemoveAt( index );
			this.DirtyScrollCount();
		}

		/// <summary>
		/// Removes <paramref name="count"/> slots starting at <paramref name="index"/>.
		/// </summary>
		public void RemoveRange( int index, int count )
		{
			this.list.RemoveRange( index, count );
			this.DirtyScrollCount();
		}

		/// <summary>
		/// Removes all slots.
		/// </summary>
		public void Clear()
		{
			this.list.Clear();
			this.DirtyScrollCount();
		}

		/// <summary>
		/// Adds empty slots until the array holds <paramref name="newCount"/> slots.
		/// </summary>
		public void Expand( int newCount )
		{
			if ( newCount > this.list.Count )
			{
				this.list.AddRange( new object[newCount - this.list.Count] );
				this.DirtyScrollCount();
			}
		}

		/// <summary>
		/// Returns true if the item is in the array.
		/// </summary>
		public bool Contains( object item )
		{
			return this.IndexOf( item ) >= 0;
		}

		/// <summary>
		/// Returns the index of the item, or -1 if it is not in the array.
		/// </summary>
		public int IndexOf( object item )
		{
			if ( item == null )
				return -1;

			if ( this.useOwnerData )
			{
				object ownerData = this.GetOwnerData( item );

				if ( ownerData is int )
				{
					int hint = (int)ownerData;

					if ( hint >= 0 && hint < this.list.Count && this.list[hint] == item )
						return hint;
				}
			}

			int index = this.list.IndexOf( item );

			if ( index >= 0 && this.useOwnerData )
				this.SetOwnerData( item, index );

			return index;
		}

		/// <summary>
		/// Copies the slots into an array of the specified element type.
		/// </summary>
		public Array ToArray( Type type )
		{
			return this.list.ToArray( type );
		}

		/// <summary>
		/// Returns an enumerator over all slots that creates the item of each empty slot through the callback.
		/// </summary>
		public IEnumerator GetEnumerator( ICreateItemCallback callback )
		{
			for ( int i = 0; i < this.list.Count; i++ )
			{
				object item = this.list[i];

				if ( item == null && callback != null )
				{
					item = callback.CreateItem( this, i );
					this[i] = item;
				}

				yield return item;
			}
		}

		/// <summary>
		/// Marks the cached <see cref="ScrollCount"/> as out of date, as when an item's scroll count changes.
		/// </summary>
		public void DirtyScrollCount()
		{
			this.scrollCount = -1;
		}

		/// <summary>
		/// Restores the owner data of the items after the array has been deserialized.
		/// </summary>
		public void OnDeserializationComplete()
		{
			for ( int i = 0; i < this.list.Count; i++ )
				this.OnItemPlaced( this.list[i], i );
		}

		/// <summary>
		/// Returns the owner data this array stored on the item.
		/// </summary>
		protected virtual object GetOwnerData( object item )
		{
			ISparseArrayItem sparseItem = item as ISparseArrayItem;
			return sparseItem != null ? sparseItem.GetOwnerData( this ) : null;
		}

		/// <summary>
		/// Stores owner data of this array on the item.
		/// </summary>
		protected virtual void SetOwnerData( object item, object ownerData )
		{
			ISparseArrayItem sparseItem = item as ISparseArrayItem;

			if ( sparseItem != null )
				sparseItem.SetOwnerData( ownerData, this );
		}

		private void OnItemPlaced( object item, int index )
		{
			if ( item != null && this.useOwnerData )
				this.SetOwnerData( item, index );

			this.DirtyScrollCount();
		}

		#endregion //Methods
	}
}
