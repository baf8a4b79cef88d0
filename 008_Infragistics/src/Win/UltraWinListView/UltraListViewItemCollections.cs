using System;
using System.ComponentModel;
using Infragistics.Shared;
using System.Collections;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// A collection class that represents either Selected items.
	/// </summary>
	public class UltraListViewSelectedItemsCollection : UltraListViewStateSpecificItemsCollectionBase
	{
		#region Private Vars

		private bool isMainControlInstance;

		#endregion Private Vars

		#region Constructor

		internal UltraListViewSelectedItemsCollection( UltraListView listView, bool isMainControlInstance )
			: base( listView )
		{
			this.isMainControlInstance = isMainControlInstance;
		}

		#endregion Constructor

		#region Methods

		/// <summary>
		/// Adds an item to the collection.
		/// </summary>
		/// <param name="item">The item to be added.</param>
		public int Add( UltraListViewItem item )
		{
			return ( this.Add( item, false ) );
		}

		/// <summary>
		/// Adds an item to the collection, specifying whether to clear the existing selection.
		/// </summary>
		/// <param name="item">The item to be added.</param>
		/// <param name="clearExistingSelection">True if the existing selection should be cleared.</param>
		public int Add( UltraListViewItem item, bool clearExistingSelection )
		{
            // An item already in the list is not added again; its current position is returned
            // instead.
            int index = this.List.IndexOf( item );
            if (index >= 0)
                return index;

			// The control's own selection goes through the selection manager so selection events
			// and state stay consistent; a detached copy just holds a plain list.
			if ( this.isMainControlInstance )
			{
				// When the selection manager reports a change, -1 is returned rather than an
				// index.
				bool selectionChanged = this.ListView.SelectionManager.SelectItem( item, clearExistingSelection, false );

				// If the selection did not change then the item was added
                //
				if ( !selectionChanged )
					return (this.List.IndexOf( item ));

				else return -1; // The selection did change because of an existing item was removed
			}
			else
			{
				return this.List.Add( item );
			}
		}

		/// <summary>
		/// Adds items to the collection.
		/// </summary>
		/// <param name="items">The items to be added.</param>
		public void AddRange( UltraListViewItem[] items )
		{
			this.AddRange( items, true );
		}

		/// <summary>
		/// Adds items to the collection, specifying whether to clear the existing selection.
		/// </summary>
		/// <param name="items">The items to be added.</param>
		/// <param name="clearExistingSelection">True if the existing selection should be cleared.</param>
		public void AddRange( UltraListViewItem[] items, bool clearExistingSelection )
		{
			// A copy that is not the control's selection ignores AddRange, so nothing is added to
			// it.
			if ( this.isMainControlInstance )
			{
				bool selectionChanged = this.ListView.SelectionManager.SelectRange( items, clearExistingSelection, false );
			}
		}

		/// <summary>
		/// Removes an item from the collection.
		/// </summary>
		/// <param name="item">The item to remove.</param>
		public void Remove( UltraListViewItem item )
		{
            int index = this.List.IndexOf( item );
            if (index >= 0)
			{
				// Items not in the list are ignored; the control's selection is changed only
				// through the selection manager.
				if ( this.isMainControlInstance ) 
					this.ListView.SelectionManager.DeselectItem( item, false );

				else this.List.Remove( item );
			}
		}

		/// <summary>
		/// Removes all items from the collection.
		/// </summary>
		public new void Clear()
		{
			// Clearing an empty selection does nothing, so no clear-selection work is started for
			// it.
			if ( this.List.Count > 0 )
			{
				if ( this.isMainControlInstance )
					this.ListView.SelectionManager.ClearSelection();
				else
				{
					this.List.Clear();
				}
			}
		}

		/// <summary>
		/// Replaces this list's contents with a snapshot of the source in the same order; a null
		/// source leaves the list unchanged.
		/// </summary>
		internal void InitializeFrom( UltraListViewSelectedItemsCollection source )
		{
			if ( null != source )
			{
				this.List.Clear();
				for ( int i = 0; i < source.Count; i++ )
				{
					this.List.Add( source[i] );
				}
			}
		}

		/// <summary>
		/// Sorts the collection in order of the indexes of its items.  You can sort selected
		/// items by index to re-order them when a multiple selection exists.
		/// </summary>
		public void Sort()
		{
			// Orders items by their Index in the list control, which may differ from the order in
			// which they were selected.
			this.List.Sort( new SortByIndexComparer() );
		}

		private class SortByIndexComparer : IComparer		
		{	
			#region IComparer Members
			int IComparer.Compare(object x, object y)
			{
				UltraListViewItem x_item = x as UltraListViewItem;
				UltraListViewItem y_item = y as UltraListViewItem;

				// Nulls sort before items; two nulls or the same item compare equal.
				if ( x_item == y_item )
					return 0;
				
				if ( null == x_item )
					return -1;

				if ( null == y_item )
					return 1;

				return x_item.Index.CompareTo( y_item.Index );
			}
			#endregion
		}

		/// <summary>
		/// Sets the checked state of all the items in the collection.
		/// </summary>
		/// <param name="checkState">The checked state to set.</param>
		public void SetCheckState( CheckState checkState ) 
		{
			// The check state is applied to an array copy, so the call does not walk this
			// collection while the checked items collection changes.
			UltraListViewItem[] items = new UltraListViewItem[ this.Count ];
			CopyTo( items, 0 );

			this.ListView.CheckedItems.SetCheckState( items, checkState );
		}

		#endregion Methods

		#region Properties

		#region IsReadOnly

		/// <summary>
		/// Returns whether the collection is readonly.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		#endregion IsReadOnly

		#region IsMainControlInstance

		/// <summary>
		/// Returns whether this instance of the collection represent the SelectedItems of the UltraListView control.
		/// </summary>
		internal bool IsMainControlInstance
		{
			get
			{
				// Unlike the field set in the constructor, this is worked out from the control's
				// current SelectedItems.
				return this == this.ListView.SelectedItems;
			}
		}

		#endregion IsMainControlInstance

		#region First

		/// <summary>
		/// Gets the first item in the collection.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraListViewItem First
		{
			get
			{

				if (this.Count <= 0)
					return null;

				return this[0];
			}

		}

		#endregion First

		#region Last

		/// <summary>
		/// Gets the last item in the collection.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraListViewItem Last
		{
			get
			{
				if (this.Count <= 0)
					return null;

				return this[this.Count - 1];
			}

		}

		#endregion Last

		#endregion Properties
	}

	#region UltraListViewCheckedItemsCollection

	/// <summary>
	/// A collection class that represents checked items.
	/// </summary>
	public class UltraListViewCheckedItemsCollection : UltraListViewStateSpecificItemsCollectionBase
	{
		internal UltraListViewCheckedItemsCollection( UltraListView listView )
			:
			base( listView )
		{
		}

		/// <summary>
		/// Recalculates the list of items in the collection.
		/// </summary>
		protected internal override void VerifyCollection( )
		{
			// The list is rebuilt only when it is marked dirty; the flag is cleared first.
			if ( this.IsDirty )
			{
				this.IsDirty = false;

				UltraListViewItemsCollection allItems = this.ListView.Items;
				int count = allItems.Count;

				// Clear the list in order not to fire List changed events
				//
				this.List.Clear();

				// Checked items keep the order of the control's Items collection. Only Checked
				// counts here; other check states are left out.
				for ( int i = 0; i < count; i++ )
				{
					UltraListViewItem item = allItems[i];
					if ( item.CheckState == CheckState.Checked ) 
						this.List.Add(item);
				}
			}
		}

		#region SetCheckState

		/// <summary>
		/// Sets the check state of items in this collection.
		/// </summary>
		/// <param name="items">The items to populate this collection with.</param>
		/// <param name="checkState">The checkstate to apply to specified items.</param>
		/// <exception cref="ArgumentNullException">The specified array of items is null</exception>
		/// <exception cref="Exception">A specified item is null or is not contained in the Items collection of the ListView</exception>
		public void SetCheckState( UltraListViewItem[] items, CheckState checkState )
		{
			if ( null == items )
				throw new ArgumentNullException( "items" );

			UltraListView listView = this.ListView;

			UltraListViewItemsCollection allItems = listView.Items;

			for ( int i = 0; i < items.Length; i++ )
			{
				UltraListViewItem item = items[ i ];
				// Every item must be non-null and belong to this control's Items collection, or an
				// exception is thrown. Items earlier in the array have already had their state set
				// by then, and no notification is raised.
				if ( item == null || item.ItemsCollection == null || item.ItemsCollection != allItems )
					throw new Exception( SR.GetString( "UltraListViewCheckedItemsCollection_Exception_SetCheckState" ) );

				// No per-item notification is passed here; one notification for the whole control
				// follows the loop.
				item.SetCheckState( checkState, false );
			}

			// Raised once, even for an empty array.
			listView.NotifyCheckStateChanged( );
		}

		#endregion SetCheckState
    }


	#endregion UltraListViewCheckedItemsCollection
}
