using System;
using System.Collections;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// Abstract base class for collections of sub objects.
	/// </summary>
	/// <remarks>
	/// <p class="body">Derived classes add, insert and remove items through the protected <b>Internal</b>
	/// methods, and hook or unhook their items' notifications themselves.</p>
	/// </remarks>
	public abstract class SubObjectsCollectionBase : DisposableObjectCollectionBase
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="SubObjectsCollectionBase"/> class.
		/// </summary>
		protected SubObjectsCollectionBase()
		{
		}

		#endregion //Constructor

		#region All

		/// <summary>
		/// Gets or sets the items of the collection as an array.
		/// </summary>
		/// <exception cref="NotSupportedException">Thrown when setting the items of a read-only collection.</exception>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual object[] All
		{
			get
			{
				object[] array = this.CreateArray();
				this.List.CopyTo( array, 0 );
				return array;
			}
			set
			{
				if ( this.IsReadOnly )
					throw new NotSupportedException();

				this.List.Clear();

				if ( value != null )
				{
					foreach ( object item in value )
						this.InternalAdd( item );
				}
			}
		}

		#endregion //All

		#region CreateArray

		/// <summary>
		/// Returns an empty array, sized to the collection, of the type the <see cref="All"/> property returns.
		/// </summary>
		protected virtual object[] CreateArray()
		{
			return new object[this.List.Count];
		}

		#endregion //CreateArray

		#region Internal methods

		/// <summary>
		/// Adds an item to the end of the collection.
		/// </summary>
		/// <param name="obj">The item to add.</param>
		/// <returns>The index of the new item.</returns>
		protected int InternalAdd( object obj )
		{
			return this.List.Add( obj );
		}

		/// <summary>
		/// Inserts an item at the specified index.
		/// </summary>
		protected void InternalInsert( int index, object obj )
		{
			this.List.Insert( index, obj );
		}

		/// <summary>
		/// Removes an item from the collection.
		/// </summary>
		protected void InternalRemove( object obj )
		{
			this.List.Remove( obj );
		}

		/// <summary>
		/// Removes the item at the specified index.
		/// </summary>
		protected void InternalRemoveAt( int index )
		{
			this.List.RemoveAt( index );
		}

		/// <summary>
		/// Removes all items from the collection.
		/// </summary>
		protected void InternalClear()
		{
			this.List.Clear();
		}

		#endregion //Internal methods
	}
}
