using System;
using System.Collections;
using System.Collections.Generic;

using SortByVisibleIndexComparer = Infragistics.Win.UltraWinListView.VisibleItemsCollection.SortByVisibleIndexComparer;

namespace Infragistics.Win.UltraWinListView
{
	#region VisibleItemsCollection Class 

	/// <summary>
	/// Represents a collection of visible items in the list.
	/// </summary>
	internal class VisibleItemsCollection : System.Collections.CollectionBase
	{
		#region Private Variables

		// Private Variables
		//
		protected	bool			isDirty				= true;
		/// <summary>
		/// The owning list view. The IsDirty setter also dirties its scroll manager and metrics.
		/// </summary>
		private		UltraListView	listView			= null;
		private		bool			isVerifying			= false;

		#endregion // Private Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="VisibleItemsCollection"/> instance.
		/// </summary>
		/// <param name="listView">The <see cref="UltraListView"/> instance.</param>
		internal VisibleItemsCollection( UltraListView listView )
		{
			this.listView = listView;
		}

		#endregion // Constructor

		#region Methods	
	
		#region Public Methods

		#region this

		/// <summary>
		/// Indexer
		/// </summary>
		public UltraListViewItem this[ int index ]
		{
			get
			{
				return this.List[ index ] as UltraListViewItem;
			}
		}

		#endregion // this

		#region First

		/// <summary>
		/// Returns the first visible item or null if there aren't any.
		/// </summary>
		public UltraListViewItem First
		{
			get
			{
				if ( this.Count == 0 )
					return null;
				else
					return this[ 0 ];
			}
		}

		#endregion // First

		#region Last

		/// <summary>
		/// Returns the last visible item or null if there aren't any.
		/// </summary>
		public UltraListViewItem Last
		{
			get
			{
				if ( this.Count == 0 )
					return null;
				else
					return this[ this.Count - 1 ];
			}
		}

		#endregion // Last

		#region IsDirty

		// The setter for IsDirty is declared virtual so that it can be overridden in the GroupVisibleItemsCollection.
		//
		/// <summary>
		/// Gets or sets whehter this collection needs to be updated.
		/// </summary>
		public virtual bool IsDirty
		{
			get
			{
				return this.isDirty;
			}
			set
			{
				this.isDirty = value;
				// Marking the items dirty also invalidates scrolling and the container size, since
				// both depend on how many items are visible.
				this.listView.ScrollManager.IsDirty = value;					
				listView.Metrics.DirtyContainerSize( );
			}
		}

		#endregion // IsDirty

		#region VerifyCollection

		/// <summary>
		/// Verifies the contents of the collections are up to date. Returns true if
		/// the collection was verified and returns false if reentrancy wasn't
		/// preserved.
		/// </summary>
		/// <returns>True if the collection was verified, false otherwise.</returns>
		public bool VerifyCollection()
		{
			if ( this.isVerifying )
				return false;

			// If we are in suspend collection update mode then don't verify the collection. 
			//
			if (this.listView.versionNumberManager.SuspendCollectionUpdates)
				return true;

			// Reads the virtual property, so the group override can detect a changed sort version
			// and rebuild.
			if (!this.IsDirty)
				return true;

			try
			{
				this.isVerifying	= true;
				// Sets the field rather than the property, so a rebuild does not dirty the scroll
				// manager and metrics again.
				this.isDirty		= false;

				this.List.Clear( );

				this.PopulateList( );

				return true;
			}
			finally
			{
				this.isVerifying = false;
			}
		}

		#endregion // VerifyCollection

		#endregion // Public Methods

		#region Private/Internal Methods

		// This method will populate the list
		protected internal virtual void PopulateList()
		{
			// In group mode the top-level list is the concatenation of each visible group's
			// visible items, in group order.
			if ( this.listView.ShowGroupsResolved )
			{
				UltraListViewItemsCollection items = this.listView.Items;
				int count = items.Count;

				for ( int i = 0; i < count; i++ )
				{
					UltraListViewItem item = items[i];

					// Every item is reset first, so an item left out of all visible groups ends
					// with no visible index.
					item.SetVisibleIndex( -1 );
					item.SetVisibleIndexInGroup( -1 );
				}

				VisibleGroupsCollection visibleGroups = this.listView.VisibleGroups;
				int visibleGroupsCount = visibleGroups.Count;

				for ( int i = 0; i < visibleGroupsCount; i++ )
				{
					UltraListViewGroup group = visibleGroups[i];
					GroupVisibleItemsCollection groupVisibleItems = group.VisibleItems;
					count = groupVisibleItems.Count;

					for ( int j = 0; j < count; j++ )
					{
						UltraListViewItem item = groupVisibleItems[j];

						// The return value of List.Add is the item's position in the top-level
						// list.
						int visibleIndex = this.List.Add( item );

						// The VisibleIndex determines whether an item is visible in the
						// top-level visible items list and a separate index indicates which
						// index in the group the item is visible in.
						//
						item.SetVisibleIndex( visibleIndex );

						// Records the item's position within its own group, separate from its
						// top-level index.
						item.SetVisibleIndexInGroup( j );
					}
				}

				// In group mode the ungrouped path below is skipped.
				return;
			}

			// Get the number of items
			UltraListViewItemsCollection itemsColl = this.listView.Items;
			int itemsColCount = itemsColl.Count;


			ItemSettingsResolved resolvedProps = listView.ItemSettingsResolved;

			
			// Loop through each of the items and add it to the visible collection
			// if it is visible.			
			for ( int i = 0; i < itemsColCount; i++ )
			{
				// Get the item at the current index
				UltraListViewItem itemsCollItem = itemsColl[ i ];

				// If this item is not visible reset its VisibleIndex and skip it.
				//
				if ( !resolvedProps.IsVisible( itemsCollItem, false ) )
				{
					// A hidden item gets -1, so its old visible index cannot be mistaken for a
					// current one.
					itemsCollItem.SetVisibleIndex( -1 );
					continue;
				}

				// Store the index of the item in the visible collection
				int visibleCollectionItemIndex = this.List.Add( itemsCollItem );

				itemsCollItem.SetVisibleIndex( visibleCollectionItemIndex );
			}
		}
		
		public int IndexOf( object obj )
		{
			// Using explicit loop to do Object.Equals instead of using object.IndexOf.
			// We want IndexOf to do Object.Equals un place of Object.RefernceEquals.
			// This allows finding WeakReferenced objects in the list.
			//
			for ( int i = 0; i < this.List.Count; i++ )
				if ( object.Equals( this.List[i], obj ) )
					return i;

			return -1;
		}

		#endregion // Private/Internal Methods

		
		#region SortByVisibleIndexComparer Class

		/// <summary>
		/// Class that implements the IComparer interface .
		/// This will be used in sorting the Item's depending on their visible indexes.
		/// </summary>	
		internal class SortByVisibleIndexComparer : IComparer
		{
			/// <summary>
			/// True to compare items by their index within their group, false to compare by
			/// top-level visible index.
			/// </summary>
			private bool useGroupIndex;

			internal SortByVisibleIndexComparer( bool useGroupIndex )
			{
				this.useGroupIndex = useGroupIndex;
			}
	
			#region Implementation of IComparer method.

			int IComparer.Compare( object x, object y )
			{
				UltraListViewItem xItem = x as UltraListViewItem;
				UltraListViewItem yItem = y as UltraListViewItem;

				// Arguments that are not items become null here. Two such values compare as equal.
				if ( xItem == yItem )
					return 0;

				if ( xItem == null )
					return -1;

				if ( yItem == null )
					return 1;

				int xVI = this.useGroupIndex ? xItem.VisibleIndexInGroup : xItem.VisibleIndex;
				int yVI = this.useGroupIndex ? yItem.VisibleIndexInGroup : yItem.VisibleIndex;

				return xVI.CompareTo( yVI );
			}

			#endregion // Implementation of IComparer method.
		}

		#endregion // SortByVisibleIndexComparer Class

		#endregion // Methods
	}

	#endregion // VisibleItemsCollection Class 

	#region GroupVisibleItemsCollection Class

	/// <summary>
	/// Represents a collection of visible items within a group in the list.
	/// </summary>
	internal class GroupVisibleItemsCollection : VisibleItemsCollection
	{
		#region Private Variables

		private UltraListViewGroup group = null;

		#endregion // Private Variables

		#region Constructor

		internal GroupVisibleItemsCollection( UltraListViewGroup group )
			: base( group.Control )
		{
			this.group = group;
		}

		#endregion // Constructor

		#region Methods	

		#region Private/Internal Methods

		// This method will populate the list
		protected internal override void PopulateList()
		{
			// The group's owning list view supplies the resolved item settings used for
			// visibility.
			UltraListView listView = this.group.Control;

			UltraListViewItemsSubsetCollection allItems = this.group.Items;
			int count = allItems.Count;

			ItemSettingsResolved resolvedProps = listView.ItemSettingsResolved;

			for ( int i = 0; i < count; i++ )
			{
				UltraListViewItem item = allItems[i];
				
				// Uses the one-argument IsVisible overload, unlike the top-level ungrouped path,
				// which passes false. This method does not set visible indexes; the top-level list
				// assigns them.
				if ( resolvedProps.IsVisible( item ) )
					this.List.Add( item );
			}
		}

		#endregion // Private/Internal Methods

		#endregion // Methods

		#region Properties

		#region Public Properties

		// This setter is declared virtual in the VisibleItemCollection class  (the base class).
		//
		public override bool IsDirty
		{
			get
			{
				// If the items have been added or removed, the group collection version number was incremented.
				// Compare the group collection version number with unsynchronized sort collection versions.
				if ( this.group.ItemsSortCollectionVersion != this.group.Control.versionNumberManager.GroupItemsSortCollectionVersion )
					this.isDirty = true;

				return this.isDirty;
			}
			set
			{
				this.isDirty = value;
			}
		}

		#endregion // Public Properties

		#endregion // Properties
	}

	#endregion // GroupVisibleItemsCollection Class
}
