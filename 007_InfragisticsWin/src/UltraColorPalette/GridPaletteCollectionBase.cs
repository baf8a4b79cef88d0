using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraColorPalette
{
	/// <summary>
	/// Adding, inserting and removing the rows or columns of a grid palette.
	/// </summary>
	public abstract partial class GridPaletteCollectionBase<T>
	{
		/// <summary>
		/// Adds the item at the end and returns its index.
		/// </summary>
		public int Add( T item )
		{
			if ( item == null )
				throw new ArgumentNullException( "item" );

			item.InitializeParentCollection( this );
			item.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			int index = this.InternalAdd( item );
			this.NotifyPropChange( this.PropertyId );
			return index;
		}

		/// <summary>
		/// Inserts the item at the index.
		/// </summary>
		public void Insert( int index, T item )
		{
			if ( item == null )
				throw new ArgumentNullException( "item" );

			item.InitializeParentCollection( this );
			item.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.InternalInsert( index, item );
			this.NotifyPropChange( this.PropertyId );
		}

		/// <summary>
		/// Removes the item; returns false if it is not in the collection.
		/// </summary>
		public bool Remove( T item )
		{
			if ( item == null || !this.Contains( item ) )
				return false;

			item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalRemove( item );
			item.InitializeParentCollection( null );

			this.NotifyPropChange( this.PropertyId );
			return true;
		}
	}
}
