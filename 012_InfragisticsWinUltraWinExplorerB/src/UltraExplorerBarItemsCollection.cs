using System;
using System.Runtime.Serialization;
using System.Collections;
using System.Security.Permissions;
using System.ComponentModel;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using Rectangle = System.Drawing.Rectangle;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// UltraExplorerBarItemsCollection
	/// </summary>
	[Serializable()]	
	public class UltraExplorerBarItemsCollection : KeyedSubObjectsCollectionBase, IList, ICollection, IEnumerable, ISerializable, IComparer
	{
		#region Private Members
        private UltraExplorerBarGroup group = null;
		private int initialCapacity = 10;
		private int sortGroupSettingVersion;
		private int sortControlSettingVersion;
		private int sortItemsVersion;
		private int itemsVersion;
		private int sortCollectionVersion;
        private int collectionVersion;

        private ItemsCollectionUiaProviderStub itemsCollectionUiaProviderStub;

        #endregion // Private Members

		#region Constructor
		/// <summary>
		/// Creates an instance of the UltraExplorerBarItemsCollection
		/// </summary>
		public UltraExplorerBarItemsCollection( UltraExplorerBarGroup group )
		{
            this.group = group;
		}

		#endregion Constructor

		#region Deserialization Contructor

		/// <summary>
		/// Protected constructor, primarily provided to allow run-time deserialization of objects derived from this type that may implement ISerializable.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected UltraExplorerBarItemsCollection(SerializationInfo info, StreamingContext context)
		{
			// Restores entries in the order the formatter returns them; each entry is appended as
			// it is found, so a null result from deserializing an entry is skipped rather than
			// added. Entries of other types are matched by name, and unknown names are ignored.
			SerializationInfoEnumerator e = info.GetEnumerator();

			// go through the serialization info deserializing as we encounter the persisted data
			while (e.MoveNext())
			{
				SerializationEntry currentEntry = e.Current;

				// An entry counts as an item when its declared type is the item type or derives
				// from it, so items of derived types are restored here too.
				if (currentEntry.ObjectType == typeof(UltraExplorerBarItem) ||                                                   
					currentEntry.ObjectType.IsSubclassOf(typeof(UltraExplorerBarItem)))
				{
					UltraExplorerBarItem oItem = (UltraExplorerBarItem)Utils.DeserializeProperty(currentEntry, typeof(UltraExplorerBarItem), null);

					if (oItem != null)
						this.List.Add(oItem);
				}
				else
				{
					switch (currentEntry.Name)
					{
						case "Count":

							// force the collection's internal initial list capacity if not already set
							initialCapacity = Math.Max(initialCapacity, (int)Utils.DeserializeProperty(currentEntry, typeof(int), initialCapacity));
							break;

						case "Tag":

							this.DeserializeTag(currentEntry);
							break;
					}
				}
			}
		}

		#endregion	// Deserialization Contructor

		#region ISerializable Implementation

		/// <summary>
		/// For ISerializable -- called during object serialization so that this collection can be persisted.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void	ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The count is written first so that, on reading, the capacity can be raised before
			// the items are appended. Each item is stored under its index as text, so the names
			// run "0", "1", "2" and so on.
			Utils.SerializeProperty(info, "Count", this.Count);

			// Indexing through this[i] sorts first, so the items are persisted in the current
			// sorted order whenever a sort is active.
			for (int i = 0; i < this.Count; i++)
				Utils.SerializeProperty(info, i.ToString(), this[i]);
            
			this.SerializeTag(info);

			// Derived classes add their own data last, after the count, the items and the tag.
			this.GetObjectData(info, context);
		}

		#endregion	// ISerializable Implementation

        #region Base Class Overrides

		#region InitialCapacity

		/// <summary>
		/// Specifies the initial capacity of the collection.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		  Browsable( false ) ]
		protected override int InitialCapacity
		{
			get
			{
				return initialCapacity;
			}
		}

		#endregion //InitialCapacity

		#region AllowDuplicateKeys

		/// <summary>
		/// UltraExplorerBarItemsCollections can contain more than one item with the same key.
		/// </summary>
		public override bool AllowDuplicateKeys
		{
			get
			{
				return true;
			}
		}

		#endregion //AllowDuplicateKeys

		#region AllowEmptyKeys

		/// <summary>
		/// UltraExplorerBarItemsCollections can have more than one item without a key specified.
		/// </summary>
		public override bool AllowEmptyKeys
		{
			get
			{
				return true;
			}
		}

		#endregion // AllowEmptyKeys      
  
		#endregion // Base Class Overrides

        #region Properties

        #region ExplorerBar

		/// <summary>
		/// Returns the instance of the UltraExplorerBar this collection object is associated with.
		/// </summary>
		public UltraExplorerBar ExplorerBar
		{
			get
			{
                if ( this.group == null )
                    return null;

                return group.ExplorerBar;
			}
		}

		#endregion // ExplorerBar

        #region Group

        /// <summary>
        /// Returns the instance of the UltraExplorerBarGroup this collection object is associated with.
        /// </summary>
        public UltraExplorerBarGroup Group
        {
            get
            {
                return this.group;
            }
        }

        #endregion // Group

		#region Item (by index)
		/// <summary>
		/// Returns the instance of the UltraExplorerBarItem stored at the specified index.
		/// </summary>
		public UltraExplorerBarItem this[ int index ]
		{
			get
			{
				// Sorting happens lazily on read, so an index can point at a different item after
				// entries are added, text changes, or sort settings change.
				Sort();

				return this.GetItem( index ) as UltraExplorerBarItem;
			}
		}
		#endregion // Item (by index)

		#region Item (by key)
		/// <summary>
		/// Returns the first instance of the UltraExplorerBarItem associated with the specified key.
		/// </summary>
		public UltraExplorerBarItem this[ string key ]
		{
			get
			{
				Sort();

				return this.GetItem( key ) as UltraExplorerBarItem;
			}
		}

		#endregion // Item (by key)

		#region TryGetValue
		/// <summary>
		/// Returns true and the item with the specified key when the collection holds one, else false and null.
		/// </summary>
		public bool TryGetValue( string key, out UltraExplorerBarItem item )
		{
			item = this.Exists( key ) ? this[ key ] : null;
			return item != null;
		}
		#endregion // TryGetValue

        #region IsReadOnly
        /// <summary>
		/// Not supported for UltraExplorerBarItemsCollection
		/// </summary>
		public override bool IsReadOnly
		{
			get 
			{
				return false;
			}
		}

		#endregion // IsReadOnly

        #endregion  // Properties

		#region Methods

		#region Add
		/// <summary>
		/// Creates a new object.
		/// </summary>
		/// <returns>A new UltraExplorerBarItem.</returns>
		public UltraExplorerBarItem Add( )
		{
			// The new item has an empty key; the collection accepts empty and duplicate keys.
			return this.Add( string.Empty );
		}

		/// <summary>
		/// Adds a new object to the collection.
		/// </summary>
		/// <param name="item">An UltraExplorerBarItem object.</param>
		/// <returns>The index of the UltraExplorerBarItem in the collection.</returns>
		public int Add( UltraExplorerBarItem item )
		{
			// make sure the object's not null
			if( item == null )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_14") );

			return this.AddHelper( item );
		}

		/// <summary>
		/// Creates a new object with the specified key.
		/// </summary>
		/// <param name="key">Associates a string with the object.</param>
		/// <returns>A new UltraExplorerBarItem.</returns>
		public UltraExplorerBarItem Add( string key )
		{
			UltraExplorerBarItem item = new UltraExplorerBarItem( key );

            int retVal = this.AddHelper( item );

			// AddHelper returns -1 when the ItemAdding event is cancelled, and then null is
			// returned instead of the item.
			if ( retVal > -1 )
				return item;

			return null;
		}

		/// <summary>
		/// Creates a new object with the specified key.
		/// </summary>
		/// <param name="key">Associates a string with the object.</param>
		/// <param name="text">Text of the group item</param>
		/// <returns>A new UltraExplorerBarItem.</returns>
		public UltraExplorerBarItem Add( string key, string text )
		{
			UltraExplorerBarItem item = new UltraExplorerBarItem( key );
			item.Text = text;

            int retVal = this.AddHelper( item );

			if ( retVal > -1 )
				return item;

			return null;
		}
		#endregion // Add

        #region AddRange
		/// <summary>
		/// Adds an array of items to the collection.
		/// </summary>
		/// <param name="items">Array of items to add.</param>
		public void AddRange( UltraExplorerBarItem[] items )
		{
            try 
            {
                // Verification of visible groups is suspended while many items are added. The
                // finally block turns it back on and forces one full recheck, even when an add
                // throws part way through.
                if( this.ExplorerBar != null )
                    this.ExplorerBar.VisibleGroupsManager.SuspendVisibleGroupVerification = true;

                foreach( UltraExplorerBarItem item in items )
                {
                    // Null entries in the array are skipped silently, unlike Add(item), which
                    // throws on null.
                    if ( null == item )
                        continue;

                    this.AddHelper(item);
                }
            }
            finally
            {
                if( this.ExplorerBar != null )
                {
                    this.ExplorerBar.VisibleGroupsManager.SuspendVisibleGroupVerification = false;
                    this.ExplorerBar.VisibleGroupsManager.VisibleGroupsDirty = true;
                    this.ExplorerBar.ActivateableGroupsAndItemsDirty = true;
                    this.ExplorerBar.VisibleGroupsManager.VerifyVisibleGroups();

                    // Only one Items notification is raised here when an explorer bar is attached,
                    // although each AddHelper call also raises its own.
                    this.NotifyPropChange(PropertyIds.Items);
                }
            }		
		}
		#endregion // AddRange
                
        #region Clear

        /// <summary>
        /// Removes all items from the collection.
        /// </summary>
        public void Clear()
        {
            // Every item is unhooked from change notifications before the list is emptied, so
            // removed items no longer cause Items notifications. No cancellable Removing events
            // are fired for a clear.
            foreach( UltraExplorerBarItem item in this )
            {
                item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;                
            }            

            // InternalClear
            this.InternalClear();

            // Raise prop change notification
            //
            this.NotifyPropChange(PropertyIds.Items );
        }
        #endregion // Clear

        #region GetEnumerator
        new public UltraExplorerBarItemEnumerator GetEnumerator()
			{
            // The collection is sorted before enumeration starts, so the enumerator sees the
            // sorted order.
            this.Sort();

            return new UltraExplorerBarItemEnumerator(this); 
        }
        #endregion // GetEnumerator

        #region Insert

        /// <summary>
        /// Inserts an object into the collection at a specific location.
        /// </summary>
        /// <param name="index">The location at which the object is to be inserted.</param>
        /// <returns>The newly created object.</returns>
        public UltraExplorerBarItem Insert(int index)
        {
            UltraExplorerBarItem item = new UltraExplorerBarItem();

            int retVal = this.InsertHelper(item, index);

            // InsertHelper returns -1 when the ItemAdding event is cancelled, and then null is
            // returned instead of the item.
            if (retVal > -1)
                return item;

            return null;

        }

        /// <summary>
        /// Inserts an object into the collection at a specific location.
        /// </summary>
        /// <param name="index">The location at which the object is to be inserted.</param>
        /// <param name="key">Associates a string with the object.</param>
        /// <returns>The newly created object.</returns>
        public UltraExplorerBarItem Insert(int index, string key)
        {
            UltraExplorerBarItem item = new UltraExplorerBarItem(key);

            int retVal = this.InsertHelper(item, index);

            if (retVal > -1)
                return item;

            return null;

        }

        /// <summary>
        /// Inserts an object into the collection at a specific location.
        /// </summary>
        /// <param name="index">The location at which the object is to be inserted.</param>
        /// <param name="key">Associates a string with the object.</param>
        /// <param name="text">Text of the group item</param>
        /// <returns>The newly created object.</returns>
        public UltraExplorerBarItem Insert(int index, string key, string text)
        {
            UltraExplorerBarItem item = new UltraExplorerBarItem(key);

            item.Text = text;

            int retVal = this.InsertHelper(item, index);

            if (retVal > -1)
                return item;

            return null;

        }
        /// <summary>
        /// Inserts an UltraExplorerBarItem into the collection at a specific location.
        /// </summary>
        /// <param name="index">The location at which the object is to be inserted.</param>
        /// <param name="item">An UltraExplorerBarItem instance to store in the collection.</param>
        public void	Insert( int index, UltraExplorerBarItem item )
        {
            // make sure the object's not null
            if ( item == null )
                throw new ArgumentException( SR.GetString("LE_V2_Exception_15") );

            this.InsertHelper(item, index);
        }
        #endregion // Insert

        #region Remove
        /// <summary>
        /// Removes an UltraExplorerBarItem from the collection.
        /// </summary>
		/// <param name="item">The UltraExplorerBarItem instance to remove from the collection.</param>
        public void Remove( UltraExplorerBarItem item )
        {
            // make sure the value is not null
            if  ( item == null )
                throw new ArgumentException( SR.GetString("LE_V2_Exception_16") );
            
            this.RemoveHelper(item);
        }

		/// <summary>
		/// Removes an element at a specific location from the collection.
		/// </summary>
		/// <param name="index">An integer value representing the zero-based index of the object to be removed.</param>
		public void	RemoveAt( int index )
		{
			// make sure the index is within range
			if ( index < 0 || index > ( Count - 1 ) )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_17") );

			// find out if the object is not null
			UltraExplorerBarItem item = this.GetItem( index ) as UltraExplorerBarItem;

			if ( item == null )		
				// null means the element at the index-th position is
				// of the wrong type for this collection
				throw new ArgumentException( SR.GetString("LE_V2_Exception_18") );
			
            // This goes through the same cancellable path as Remove, so ItemRemoving can veto it.
            this.RemoveHelper(item);
		}
        #endregion // Remove


        #region Helper Methods

        internal int AddHelper(UltraExplorerBarItem item)
        {
            CancelableItemEventArgs e = new CancelableItemEventArgs(item, false);

            // The Adding and Added events are not fired while an item is being repositioned or
            // when the collection is not yet attached to an explorer bar.
            if ( this.ExplorerBar != null && item != null && !item.IsBeingRepositioned )
            {
				this.ExplorerBar.FireEvent( UltraExplorerBarEventIds.ItemAdding, e );
			}

            // Cancelling ItemAdding leaves the collection unchanged and returns -1.
            if ( !e.Cancel )
            {
                // Check/uncheck the other items before we actually add one so we can check if more
                // than one item is checked.
                //
                if ( item.Checked && null != item.Group && null != item.ExplorerBar )
                {
                    UltraExplorerBarItem itemToUncheck = item.ExplorerBar.GetItemToUncheck( this.Group );
                    if ( null != itemToUncheck )
                        item.ExplorerBar.CheckItem( itemToUncheck, false, false );
                }

                // Call InternalAdd before firing Added event.
                //
                int ret = this.InternalAdd(item);

                if ( this.ExplorerBar != null && item != null && !item.IsBeingRepositioned )
                {
                    this.ExplorerBar.FireEvent( UltraExplorerBarEventIds.ItemAdded, 
                        new ItemEventArgs(item) );	
                }

                item.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                // Bumping this version makes the next read re-sort the list.
                ++this.collectionVersion;
            
                // Raise prop change notification
                //
                this.NotifyPropChange(PropertyIds.Items);

                return ret;
            }

            return -1;
		}

        internal void ChangeIndexOf( UltraExplorerBarItem item, int newIndex )
        {
            int currentIndex = this.IndexOf( item );

            // IndexOf is called before the null check, so it runs even when the item is null.
            if ( item == null || currentIndex == -1 )        
                throw new ArgumentException( "Can't reposition item - item not in collection!" );

            if ( newIndex < 0 )              
                throw new ArgumentException( "Can't reposition item - invalid index specified" );

            // With one item there is nothing to move, so no notification is raised. A newIndex
            // past the end is not checked here and is left to InternalInsert.
            if ( this.Count == 1 )
                return;

            if ( currentIndex != newIndex )
            {
                // The item is removed before it is inserted, so newIndex refers to a position in
                // the list without the item. Example: moving from 0 to 2 in a list of four puts
                // the item third.
                this.InternalRemoveAt( currentIndex );
                this.InternalInsert( newIndex, item );
            }

            // Raise prop change notification
            //
            this.NotifyPropChange(PropertyIds.Items );
        }


        /// <summary>
        /// Called after deserialization to attach the restored items to their group and hook their
        /// change notifications, which the deserialization constructor does not do.
        /// </summary>
        internal void Initialize( UltraExplorerBarGroup group )
        {
            this.group = group;

            foreach( UltraExplorerBarItem item in this )
            {                
                item.Initialize( this );
                item.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }            
        }


        internal int InsertHelper( UltraExplorerBarItem item, int index )
        {
            CancelableItemEventArgs e = new CancelableItemEventArgs(item, false);

            if ( null != item && !item.IsBeingRepositioned && null != this.ExplorerBar )
            {
                this.ExplorerBar.FireEvent(UltraExplorerBarEventIds.ItemAdding, e);
            }
			
            if  ( !e.Cancel )
            {
                // Check/uncheck the other items before we actually add one so we can check if more
                // than one item is checked.
                //
                if ( item.Checked && null != item.Group && null != item.ExplorerBar )
                {
                    UltraExplorerBarItem itemToUncheck = item.ExplorerBar.GetItemToUncheck( this.Group );
                    if ( null != itemToUncheck )
                        item.ExplorerBar.CheckItem( itemToUncheck, false, false );
                }

                // Call InternalInsert before firing Added event.
                //
                this.InternalInsert(index, item);

                if ( this.ExplorerBar != null  && item != null && !item.IsBeingRepositioned )
                {
                    this.ExplorerBar.FireEvent( UltraExplorerBarEventIds.ItemAdded, 
                        new ItemEventArgs(item) );	
                }                
                
                item.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                
                ++this.collectionVersion;

                // Raise prop change notification
                //
                this.NotifyPropChange(PropertyIds.Items);
                
                // This returns the requested index, not the position after sorting.
                return index;
            }
            else
                return -1;

        }


        internal void RemoveHelper(UltraExplorerBarItem item)
        {                       
            CancelableItemEventArgs e = new CancelableItemEventArgs(item, false);

            if ( null != item && !item.IsBeingRepositioned && null != this.ExplorerBar )
            {
                this.ExplorerBar.FireEvent( UltraExplorerBarEventIds.ItemRemoving, e );
            }
			
            if ( !e.Cancel )
            {
                // If the item is active then turn it off before we remove it from the collection
                if ( this.ExplorerBar != null &&
                    item.Active &&
                    !this.ExplorerBar.IsItemDragging )
                {                    
                    item.Active = false;
                }

                // Call InternalRemove before firing Removed event.
                //
                this.InternalRemove(item);

                if ( null != item && !item.IsBeingRepositioned && null != this.ExplorerBar )
                {
                    this.ExplorerBar.FireEvent( UltraExplorerBarEventIds.ItemRemoved, 
                        new ItemEventArgs(item) );	
                }                
                                
                item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;                
                ++this.collectionVersion;

                // Raise prop change notification
                //
                this.NotifyPropChange(PropertyIds.Items);
            }    
        }


        protected override void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
        {
            // Only a Text change makes the sorted order stale. This bumps sortItemsVersion, while
            // the Sort check compares sortItemsVersion with itemsVersion.
            if ( null != propChangeInfo.FindPropId( PropertyIds.Text ) )
            {
                ++this.sortItemsVersion;
            }
            
            this.NotifyPropChange(PropertyIds.Items, propChangeInfo);
        }

		/// <summary>
		/// Called when object is being serialized - derived classes can override this to serialize additional information.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, SerializationFormatter=true)]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
		}

		#region Sort

		private void Sort()
		{
			if ( this.ExplorerBar == null )
				return;

			// ItemSort None leaves insertion order in place, and the version counters are not
			// updated.
			if ( this.Group.SettingsResolved.ItemSort == ItemSortType.None )
				return;

			if ( this.Count > 0 )
			{
				// The list is re-sorted only when one of four counters has moved: the collection's
				// own counter, the item counter, the group's sort settings, or the control's sort
				// settings. Otherwise reads do not pay for a sort.
				if ( this.sortCollectionVersion != this.collectionVersion       ||
					this.sortItemsVersion != this.itemsVersion					||
					this.sortGroupSettingVersion != this.Group.ItemSortVersion	||
					this.sortControlSettingVersion != this.ExplorerBar.ItemSortVersion )
				{
					this.List.Sort( this );

					// The group is told after the order changes, and before the recorded versions
					// are updated.
					this.Group.OnItemsCollectionSorted();

					this.sortCollectionVersion  = this.collectionVersion;
					this.sortItemsVersion = this.itemsVersion;

					this.sortGroupSettingVersion = this.Group.ItemSortVersion;
					this.sortControlSettingVersion = this.ExplorerBar.ItemSortVersion;
				}
			}
		}

		#endregion // Sort

        #endregion // Helper Methods

        #endregion // Methods

        #region IList Interface Implementation

        int IList.		Add (Object value)
		{
			if ( value == null )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_14") );

			UltraExplorerBarItem item = value as UltraExplorerBarItem;

			if  (item == null)
				throw new  ArgumentException( SR.GetString("LER_Exception_4", value.GetType().Name ) );

			// The call goes through the typed Add, so ItemAdding and ItemAdded events fire for it.
			return Add(item);
		}

		void  IList.	Insert(int index, Object value)
		{
			// make sure the value is not null
			if  ( value == null )
				throw new  ArgumentException( SR.GetString("LE_V2_Exception_19") );

			UltraExplorerBarItem item = value as UltraExplorerBarItem;

			if  (item == null)
				throw new  ArgumentException( SR.GetString("LER_Exception_5", value.GetType().Name ) );
            
			// The call goes through the typed Insert, so ItemAdding and ItemAdded events fire for it.
			this.Insert( index, item );
		}

		bool IList. IsFixedSize
		{
			get
			{
				return false;
			}
		}

		void IList. Remove(Object value)
		{
			// make sure the value is not null
			if  ( value == null )
				throw new  ArgumentException( SR.GetString("LE_V2_Exception_16") );

			// find out if value is of UltraExplorerBarItem type
			UltraExplorerBarItem item = value as UltraExplorerBarItem;

			if  (item == null)
				throw new  ArgumentException( SR.GetString("LER_Exception_6", value.GetType().Name ) );

			Remove(item);
		}

		object IList.	 this[int index]
		{
			get
			{
				// Unlike the typed indexer, this does not sort first, so it reads the stored
				// order.
				return this.GetItem(index);
			}
			set
			{
				throw new NotSupportedException( SR.GetString("LE_V2_Exception_20") );
			}
		}
        #endregion // IList Interface Implementation

        #region IComparer Implementation

        int IComparer.Compare( object x, object y )
		{
			int r = 0;
			// A comparer set in the resolved group settings replaces the default text comparison.
			// Descending order still applies to its result.
			IComparer comparer = this.Group.SettingsResolved.ItemSortComparer;
			if ( comparer != null )
				r = comparer.Compare( x, y );
			else
			{
				UltraExplorerBarItem item1 = x as UltraExplorerBarItem;
				UltraExplorerBarItem item2 = y as UltraExplorerBarItem;

				// Non-items and identical references compare as equal, and the Descending flip is
				// skipped for them.
				if ( item1 == null || item2 == null || item1 == item2 )
					return 0;

				// The text comparison is case-sensitive and uses the current culture, so the order
				// can differ between cultures.
				r = String.Compare( item1.Text, item2.Text, false, System.Globalization.CultureInfo.CurrentCulture );
			}

			// Descending negates the result, so the order is reversed without a second comparer.
			if ( this.Group.SettingsResolved.ItemSort == ItemSortType.Descending )
				return -r;

			return r;
		}

		#endregion // IComparer Implementation

        #region UIAutomation

        #region ItemsCollectionUiaProviderStub
        
        internal class ItemsCollectionUiaProviderStub : FragmentUIAProviderStub
        {
            internal ItemsCollectionUiaProviderStub( UltraExplorerBarItemsCollection items ) : 
                base( items )  { }

            public UltraExplorerBarItemsCollection Items
            {
                get { return this.Context as UltraExplorerBarItemsCollection; }
            }

            /// <summary>
            /// Walks from the starting item in one direction and returns the nearest item whose
            /// VisibleResolved is true. A null start means the walk begins just outside the list,
            /// so that the first or last visible item is found.
            /// </summary>
            private UltraExplorerBarItem GetRelatedVisibleItem( UltraExplorerBarItem startingItem, bool forward )
            {
                UltraExplorerBarItem item = null;

                // Get the starting index.
                //
                int startingIndex;
                if ( null != startingItem )
                    startingIndex = startingItem.Index;
                else
                    startingIndex = forward ? -1 : this.Items.Count;

                int step = forward ? 1 : -1;

                for ( int i = startingIndex + step;
                    i >= 0 && i < this.Items.Count;
                    i += step )
                {
                    // The indexer sorts, so navigation follows the displayed sorted order.
                    item = this.Items[i];

                    if ( item.VisibleResolved )
                        break;

                    item = null;
                }

                if ( null != item )
                    return item;

                return null;
            }

            #region Base class overrides

            public override bool IsDelegatingProvider
            {
                get { return true; }
            }

            public override Rectangle GetBoundingRectangle()
            {
                // The list has no bounds of its own here; an empty rectangle is returned.
                return Rectangle.Empty;
            }

            public override ControlType GetControlType()
            {
                return ControlType.List;
            }

            public override IRawElementProviderFragment GetFirstChild()
            {
                if ( this.Items.Count == 0 )
                    return null;

                UltraExplorerBarItem item = this.GetRelatedVisibleItem(null, true);
                if ( null != item )
                    return item.GetUiaProviderStub().Provider;
                return null;
            }

            public override IRawElementProviderFragment GetLastChild()
            {
                if ( this.Items.Count == 0 )
                    return null;

                UltraExplorerBarItem item = this.GetRelatedVisibleItem(null, false);
                if ( null != item )
                    return item.GetUiaProviderStub().Provider;
                return null;
            }

            public override IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                UltraExplorerBar explorerBar = this.Items.ExplorerBar;
                
                if ( null == explorerBar )
                    return null;
                return explorerBar.UIAutomationProvider as IRawElementProviderFragmentRoot;
            }

            protected override bool GetIsEnabled()
            {
                return true;
            }

            protected override bool GetIsKeyboardFocusable()
            {
                return true;
            }

            protected override System.Windows.Forms.Control GetMarshallingControl()
            {
                return this.Items.ExplorerBar;
            }

            public override IRawElementProviderFragment GetParent()
            {
                UltraExplorerBarGroup group = this.Items.Group;
                if ( null != group )
                {
                    // If this provider is getting created as a result of the flyout getting
                    // displaying, we need to return a different container provider.
                    //
                    if ( group.ExplorerBar.IsOutlookNavigationPaneStyle &&
                            group.ExplorerBar.IsNavigationPaneFlyoutVisible )
                        return group.GetGroupFlyoutUiaProviderStub().Provider;
                    else    
                        return group.GetUiaProviderStub().Provider;
                }

                return null;
            }

            public override IRawElementProviderFragment NavigateChildren( FragmentUIAProviderStub childStub, bool forward )
            {
                UltraExplorerBarItem.ItemUiaProviderStub itemProviderStub = childStub
                    as UltraExplorerBarItem.ItemUiaProviderStub;
                
                if ( null != itemProviderStub )
                {
                    UltraExplorerBarItem currentItem = itemProviderStub.Item;                    
                    UltraExplorerBarItem targetItem = this.GetRelatedVisibleItem( currentItem, forward );
                    if ( null != targetItem )
                        return targetItem.GetUiaProviderStub().Provider;
                    return null;
                }
                // Children that are not items are left to the base navigation.
                return base.NavigateChildren( childStub, forward );
            }

			#endregion //Base class overrides
        }

        #endregion //ItemsCollectionUiaProviderStub

        #region GetUiaProviderStub

        internal ItemsCollectionUiaProviderStub GetUiaProviderStub()
        {
            return GetUiaProviderStub( true );
        }

        internal ItemsCollectionUiaProviderStub GetUiaProviderStub( bool createIfNeeded )
        {
            // The provider is created once on first request and reused afterwards. Passing false
            // returns null if it was never created.
            if ( null == this.itemsCollectionUiaProviderStub && createIfNeeded )
                this.itemsCollectionUiaProviderStub = new ItemsCollectionUiaProviderStub( this );

            return this.itemsCollectionUiaProviderStub;
        }

        #endregion //GetUiaProviderStub

        bool System.Collections.IList.Contains( object value )
        {
            return this.Contains( value );
        }

        #endregion //UIAutomation

        /// <summary>
		/// Enumerates the items in an UltraExplorerBarItemsCollection
		/// </summary>
        public class UltraExplorerBarItemEnumerator : DisposableObjectEnumeratorBase
			{
			#region Constructor
			/// <summary>
			/// Creates an instance of the UltraExplorerBarItemEnumerator
			/// </summary>
			/// <param name="items">An UltraExplorerBarItemsCollection instance</param>
            public UltraExplorerBarItemEnumerator(UltraExplorerBarItemsCollection items)
				: base(items)
			{
			}

			#endregion // Constructor

			#region Current
            /// <summary>
            /// Returns the current item in the enumeration
            /// </summary>
            public new UltraExplorerBarItem Current {get {return (UltraExplorerBarItem)((System.Collections.IEnumerator)this).Current;}}
			#endregion // Current
			}
	}
}
