namespace Infragistics.Win.UltraWinListView
{
	using System;
	using System.ComponentModel;
	using Infragistics.Shared;

	/// <summary>
	/// A <see cref="KeyedSubObjectsCollectionBase"/> derived class used to represent a subset of a <see cref="UltraListViewItemsCollection"/>. 
	/// </summary>
	/// <seealso cref="UltraListViewItemsSubsetCollection.UltraListViewItemsSubsetCollection"/>
	/// <seealso cref="UltraListViewItemsSubsetCollection.Group"/>
	public class UltraListViewItemsSubsetCollection : KeyedSubObjectsCollectionBase
	{	
		#region Member Variables

		private UltraListViewGroup group;
		private int collectionVersion = 0;
        private int sortVersion = 0;
		/// <summary>
		/// A subset starts with room for 50 items.
		/// </summary>
		private int initialCapacity = 50;

		#endregion // Member Variables

		#region Constructor
		/// <summary>
		/// Initializes an instance of <see cref="UltraListViewItemsSubsetCollection"/> class.
		/// </summary>
		internal UltraListViewItemsSubsetCollection(UltraListViewGroup group)
		{
			this.group = group;
		}
		#endregion //Constructor

        #region Properties

        #region IsFixedSize
		/// <summary>
		/// Gets a value indicating if the collection has a fixed size.
		/// </summary>
		public bool IsFixedSize
		{
			get { return false; }
		}
		#endregion IsFixedSize

		#region InitialCapacity
		/// <summary>
		/// Returns the initial capacity of the list. This property always returns 50
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}
		#endregion //InitialCapacity

		#region IsReadOnly
		/// <summary>
		/// Returns true since this collection is read only and cannot be explicitly added or modified.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IsReadOnly
		{
			get { return true; }
		}
		#endregion //IsReadOnly

		#region Group
		/// <summary>
		/// Returns the UltraListViewGroup object.
		/// </summary>
		internal UltraListViewGroup Group
		{
			get { return this.group; }
		}
		#endregion //Group

		#endregion //Properties

        #region Indexer(s)

		#region Indexer[String key]

		/// <summary>
		/// Returns the item from the collection that has the specified key.
		/// </summary>
		/// <param name="key">String key used to identify the item</param>
		/// <returns>UltraListViewItem object</returns>
		public UltraListViewItem this[string key]
		{
			get
			{
				this.VerifyCollection();
				
				return this.GetItem(key) as UltraListViewItem;
			}
		}
		#endregion //Indexer[String key]
			
		#region Indexer[int index]

		/// <summary>
		/// Returns the item from the collection that has the specified index.
		/// </summary>
		/// <param name="index">Integer value used to identify the item</param>
		/// <returns>UltraListViewItem object</returns>
		public UltraListViewItem this[int index]
		{
			get
			{
				this.VerifyCollection();

				return this.GetItem(index) as UltraListViewItem;
			}
		}
		#endregion //Indexer[int index]
	
		#endregion //Indexer(s)
	
		#region Methods

		#region VerifyCollection

        internal void VerifyCollection()
        {
            UltraListView control = this.Group.Control;

            if (control == null)
            {
                // A group with no control holds no items.
                this.InternalClear();
                return;
            }

            // While updates are suspended the subset keeps its current contents, even if stale.
            if (control != null && control.versionNumberManager.SuspendCollectionUpdates)
                return;
            
            // Rebuilds when this subset's version lags the group's, or the group's lags the
            // control's.
            if (control != null && ( 
                this.collectionVersion != this.Group.ItemsCollectionVersion ||
                 this.Group.ItemsCollectionVersion != control.versionNumberManager.GroupItemsCollectionVersion))
            {
				// The group's version is synchronized first, and this subset then copies it so the
				// next call sees them equal.
				this.Group.SynchronizeItemsCollectionVersionNumber();
                this.collectionVersion = this.Group.ItemsCollectionVersion;

                this.Group.VisibleItems.IsDirty = true;

                UltraListViewItemsCollection allItems = control.Items;
                int i, count = allItems.Count;
                
                // reset the items in this gruup collection
                this.InternalClear();

                // The subset is rebuilt from the full item list in its order, so it starts in the
                // control's order.
                for( i = 0; i < count; i++)
                {
                    UltraListViewItem item = allItems[i];
                    UltraListViewGroup group = item.Group;

                    // Membership is by reference to this group; items with no group are skipped.
                    if ( group != null && object.ReferenceEquals(group, this.Group) ) 
                        this.InternalAdd(item);
                }

            }
     
            // Sorting is checked separately from membership, so a sort change alone does not
            // rebuild the subset.
            if (control != null && ( 
                this.sortVersion != this.Group.ItemsSortCollectionVersion ||
                this.Group.ItemsSortCollectionVersion != control.versionNumberManager.GroupItemsSortCollectionVersion))
            {
				this.Group.SynchronizeItemsSortCollectionVersionNumber();
                this.sortVersion = this.Group.ItemsSortCollectionVersion;
                
                UltraListViewColumnBase sortColumn = control.SortColumn;
                if (sortColumn != null)
                    this.List.Sort(new DefaultItemsCollectionSortComparer(control));

                this.Group.VisibleItems.IsDirty = true;
            }

        }
		#endregion //VerifyCollection

		#region GetEnumerator

		/// <summary>
		/// Returns a Enumerator-like object used to iterator through the items in the collection.
		/// </summary>
		/// <returns>UltraListViewSubsetItem object.</returns>
		public new UltraListViewItemEnumerator GetEnumerator()
		{
			return new UltraListViewItemEnumerator(this);
		}
		#endregion //GetEnumerator

		#region UltraListViewItemEnumerator Class

		/// <summary>
		/// Specialized <b>Enumerator</b>-like object used to access the members of the <see cref="UltraListViewItemsSubsetCollection"/>.
		/// </summary>
		/// <remarks>
		/// <para>
		/// An instance of the <see cref="UltraListViewItemEnumerator"/> is created by any enumerable class that 
		/// implements the <see cref="System.Collections.IEnumerator"/> interface. The <see cref="UltraListViewItemEnumerator"/> 
		/// is returned from the <see cref="UltraListViewItemsSubsetCollection.GetEnumerator"/> method.
		/// </para>
		/// </remarks>
		public class UltraListViewItemEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Creates a new instance of the <see cref="UltraListViewItemEnumerator"/>
			/// </summary>
			internal UltraListViewItemEnumerator(UltraListViewItemsSubsetCollection items) : base(items) { }
	        
			#region Current
			/// <summary>
			/// Returns the current item
			/// </summary>
			public UltraListViewItem Current
			{
				get { return (UltraListViewItem)((System.Collections.IEnumerator)this).Current; }
			}
			#endregion Current
		}
		#endregion UltraListViewSubsetItemEnumerator

        #region OnDispose
		protected override void OnDispose()
		{
			base.OnDispose();
		}
		#endregion //OnDispose

		#endregion //Methods
	}
}
