using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinToolbars
{
    #region GalleryToolItemCollection

    /// <summary>
    /// A collection of <see cref="GalleryToolItem"/> instances.
    /// </summary>
    /// <seealso cref="GalleryToolItem"/>
    [ Serializable, ListBindable( false )
      , System.ComponentModel.Editor( "Infragistics.Win.UltraWinToolbars.GalleryToolItemCollectionUITypeEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) )
    ]
    public class GalleryToolItemCollection : Infragistics.Shared.KeyedSubObjectsCollectionBase, System.Runtime.Serialization.ISerializable, System.Collections.IList
    {
        #region Member vars

        private PopupGalleryTool owner;
        private int             initialCapacity =   5;
        private List<GalleryToolItem> deserializedItems;
        private int             version;

        #endregion Member vars

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public GalleryToolItemCollection(PopupGalleryTool owner)
        {
            // set member var
            this.owner = owner;
        }

        /// <summary>
        /// Called during deserialization to initialize a new instance from deserialized data.
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Serialization context</param>
        protected GalleryToolItemCollection( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
        {
            // enumerate the deserialized items
            System.Runtime.Serialization.SerializationInfoEnumerator e = info.GetEnumerator();

            // Entries are told apart by the type of their value, not by their name, so the
            // index-named entries written by GetObjectData are picked up whatever their order
            // among the other entries.
            while ( e.MoveNext() )
            {
                System.Runtime.Serialization.SerializationEntry entry = e.Current;

                if ( entry.Value is GalleryToolItem )
                {
                    // Deserialized items are only buffered here. They join the collection in
                    // Initialize, once the owning gallery tool is known.
                    GalleryToolItem item = (GalleryToolItem)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( GalleryToolItem ), null );

                    if ( item != null )
                        this.DeserializedItems.Add( item );
                }
                else
                {
                    switch( entry.Name )
                    {
                        case "Count":
                        {
                            // If the value cannot be read, the current initial capacity is used as
                            // the count.
                            int count = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( int ), this.initialCapacity );

                            // adjust the initial capacity to the max size.
                            //
                            this.initialCapacity = Math.Max( this.initialCapacity, count );

                            // The null check keeps items already buffered by entries read before
                            // "Count". Those entries created the list through DeserializedItems.
                            if ( 0 < count && null == this.deserializedItems )
                                this.deserializedItems = new List<GalleryToolItem>( count );

                            break;
                        }
                        case "Tag":
                        {
                            base.DeserializeTag( entry );
                            break;
                        }
                    }
                }
            }
        }
        #endregion Constructors

        #region ISerializable interface

        /// <summary>
        /// Writes "Count" first, then each item under its zero-based index as a string key ("0",
        /// "1", ...), then the tag. The deserializing constructor depends on this layout.
        /// </summary>
        [SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
        void System.Runtime.Serialization.ISerializable.GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
        {
            // serialize the count
            Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Count", this.Count );

            for ( int i = 0; i < this.Count; ++i )
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, i.ToString(), this[i] );

            base.SerializeTag( info );
        }
        #endregion // ISerializable interface

        #region KeyedSubObjectsCollectionBase Overrides

        /// <summary>
        /// Returns false to indicate that items added to the collection must have unique keys. (read-only)
        /// </summary>
        /// <value>Returns true to prevent duplicates, false to allow duplicate keys. The default is true.</value>
        public override bool AllowDuplicateKeys { get { return false; } }

        /// <summary>
        /// Indicates whether empty, null or white space strings are allowed as valid keys. (read-only)
        /// </summary>
        /// <value>Returns true to allow empty keys, false otherwise. The default is false.</value>
        /// <remarks>
        /// <para class="body">
        /// This property modifies the behavior of the collection and how keys are validated.
        /// </para>
        /// <para class="body">
        /// When AllowEmptyKeys is false (the default) and empty or null key is provided, an auto
        /// generated key will be used. When AllowEmptyKeys is true, empty, null and white space
        /// strings will be treated as valid keys and no auto generation of keys will be performed.
        /// </para>
        /// <para class="body">
        /// Note: When AllowEmptyKeys is true, be sure there are no collisions in the keys you are providing.
        /// </para>
        /// <para class="note">
        /// Note: Empty, null and white space strings can only be used if AllowDuplicateKeys is set to true. When AllowDuplicateKeys is true, adding duplicate keys will overwrite the existing item using the given key.
        /// </para>
        /// <para class="note">
        /// Note: To access an item by key in the collection, use the indexer overload with the given key as the method parameter (i.e., collection["key"]).
        /// </para>
        /// <para class="body">
        /// Please note that this property should only be set when the 
        /// collection is empty. Attempting to set it after the collection 
        /// already has items in it will result in an InvalidOperationException 
        /// being thrown.
        /// </para>
        /// </remarks>
        /// <exception cref="System.InvalidOperationException">
        /// Thrown if attempting to set this property when the collection is not empty.
        /// </exception>
        public override bool AllowEmptyKeys { get { return false; } }

        /// <summary>
        /// Returns the initial capacity of the collection as set by the constructor. (read-only)
        /// </summary>
        protected override int InitialCapacity
        {
            get { return this.initialCapacity; }
        }

        /// <summary>
        /// Indicates whether the collection is read-only. (read-only)
        /// </summary>
        public override bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Called when the object is being disposed.
        /// </summary>
        protected override void OnDispose()
        {
            // Passing true makes InternalClear dispose every item and skip the change
            // notification, because the collection itself is going away.
            this.InternalClear( true );

            base.OnDispose();
        }

        /// <summary>
        /// Called when a subobject property has changed.
        /// </summary>
        /// <param name="propChange">Information about the change being made</param>
        protected override void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChange )
        {
            // Any change inside a contained item also bumps Version, so Version changes whether
            // the collection or one of its items changes.
            ++this.version;
            this.NotifyPropChange( PropertyIds.GalleryToolItem, propChange );

            base.OnSubObjectPropChanged( propChange );
        }

        /// <summary>
        /// Returns true if the collection has no members.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        protected internal override bool PreventSerialization 
        {
            get
            {
                // An empty collection is not written out at all.
                return 0 == this.Count;
            }
        }
        #endregion KeyedSubObjectsCollectionBase Overrides

        #region Methods

        #region Public Methods

        #region Add

        /// <summary>
        /// Adds a new GalleryToolItem to the collection.
        /// </summary>
        /// <param name="item">The GalleryToolItem to add</param>
        /// <returns>The zero based insertion index of the new GalleryToolItem</returns>
        public int Add( GalleryToolItem item )
        {
            // The index is taken before the insert. Appending at Count places the item last, so
            // the returned value is its final position.
            int newIndex = this.Count;
            this.InternalAdd(newIndex, item );

            return newIndex;
        }

        /// <summary>
        /// Adds a new (empty) instance of GalleryToolItem to the collection.
        /// </summary>
        /// <param name="key">The value to be used as the key for the new item.</param>
        /// <returns>The newly created instance of GalleryToolItem</returns>
        public GalleryToolItem Add( string key )
        {
            GalleryToolItem newItem = new GalleryToolItem( key );
            this.Add( newItem );
            return newItem;
        }

        /// <summary>
        /// Adds an array of new GalleryToolItem instances to the collection.
        /// </summary>
        /// <param name="items">The array to add</param>
        public void AddRange( GalleryToolItem[] items )
        {
            // verify the parameter
            if ( items == null )
                throw new ArgumentNullException( "items" );

            // Items are added one at a time. If one fails (null, disposed or already owned), the
            // items before it stay in the collection.
            foreach ( GalleryToolItem group in items )
                this.Add( group );
        } 
        #endregion //Add

        /// <summary>
        /// Removes all members from the collection.
        /// </summary>
        public void Clear()
        {
            this.InternalClear( false );
        }

        #region Insert

        /// <summary>
        /// Inserts a new GalleryToolItem into the collection.
        /// </summary>
        /// <param name="index">The zero based index into the collection where the new group should be inserted.</param>
        /// <param name="item">The GalleryToolItem to insert into the collection</param>
        public void Insert( int index, GalleryToolItem item )
        {
            // call the internal method
            this.InternalAdd( index, item );
        }

        /// <summary>
        /// Inserts a new (empty) instance of GalleryToolItem into the collection.
        /// </summary>
        /// <param name="index">The zero based index into the collection where the new group should be inserted.</param>
        /// <param name="key">The value to be used as the key for the new item.</param>
        /// <returns>The newly created instance of GalleryToolItem</returns>
        public GalleryToolItem Insert( int index, string key )
        {
            GalleryToolItem newItem = new GalleryToolItem( key );
            this.Insert( index, newItem );
            return newItem;
        } 
        #endregion //Insert

        /// <summary>
        /// Removes the specified item from the collection.
        /// </summary>
        /// <param name="item">The item to remove</param>
        public void Remove( GalleryToolItem item )
        {
            this.InternalRemove( item );
        }

        /// <summary>
        /// Removes the item at the specified index.
        /// </summary>
        /// <param name="index">Zero based index of the item to remove.</param>
        public void RemoveAt( int index )
        {
            // An out-of-range index fails in the indexer before anything is removed.
            GalleryToolItem item = this[index];

            if ( item != null )
                this.InternalRemove( item );
        }

		/// <summary>
		/// Resets the specified property to its default value.
		/// This method is invoked by the Visual Studio designer when the Reset option is chosen from the context menu of a property.
		/// </summary>
		public void Reset()
        {
            // The tag is reset before the items are cleared. Clear raises the Items notification,
            // so listeners see the tag already reset.
            this.ResetTag();
            this.Clear();
        }

		/// <summary>
		/// Returns true if any properties of the collection or its contained items has been modified from its default setting.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property is not intended to be used by application code, but rather by the Visual Studio designer to determine
		/// if the associated control property should be streamed to the design file.
		/// </p>
		/// </remarks>
		public bool ShouldSerialize()
        {
            // The collection is worth persisting if either the tag or at least one item differs
            // from the default.
            return this.ShouldSerializeTag()
                || 0 < this.Count;
        }
        #endregion // Public Methods

        #region Internal Methods

        /// <summary>
        /// Each item is cloned, so the new collection never shares item instances with this one.
        /// Going through Add also hooks each clone up to the new owner.
        /// </summary>
        internal GalleryToolItemCollection Clone(PopupGalleryTool newOwner)
        {
            GalleryToolItemCollection clone = new GalleryToolItemCollection(newOwner);

            foreach (GalleryToolItem item in this)
                clone.Add(item.Clone());
            return clone;
        }

        /// <summary>
        /// The owner is set before the buffered items are added, because the items may need the
        /// gallery tool once they are in the collection.
        /// </summary>
        internal void Initialize(PopupGalleryTool galleryTool)
        {
            // Buffered items go straight to the base collection. This skips the ownership check,
            // the handler hookup and the notification that InternalAdd performs.
            this.owner = galleryTool;
            // add the deserialized items
            foreach ( GalleryToolItem item in this.DeserializedItems )
                base.InternalAdd( item );
        }

        /// <summary>
        /// Collection helper called via Insert/Add.
        /// </summary>
        internal void InternalAdd(int index, GalleryToolItem item)
        {
            // verify the parameter and its state
            if (item == null)
                throw new ArgumentNullException("item");

            // A disposed item, or one that already belongs to another collection, is rejected
            // before any state changes. Version and the handlers stay untouched on failure.
            item.VerifyNotDisposed();
            item.VerifyNotOwned();

            // Version is bumped before the insert, so it has already changed when the notification
            // below reaches listeners.
            ++this.version;

            // hookup the sub object prop change handler
            //
            item.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            // do the insert
            //
            base.InternalInsert(index, item);
            
            // notify listeners of the prop change
            this.NotifyPropChange(PropertyIds.Items);
        }

        /// <summary>
        /// When isDisposing is true, every item is disposed and no notification is raised.
        /// Otherwise the items survive but are detached from this collection.
        /// </summary>
        internal void InternalClear(bool isDisposing)
        {
            // The active item is cleared first, so the owner never keeps pointing at an item that
            // this loop is about to dispose.
            ++this.version;

			// clear the active item before the items are disposed
			if ( null != this.owner )
				this.owner.ClearActiveItem( false, GalleryArea.Preview );

			// unhook prop change notifications
			foreach (GalleryToolItem item in this)
			{
				// unhook the sub object prop change listener
				item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				// Items are disposed only when the collection itself is being disposed. A plain
				// Clear leaves them usable, so they can be added elsewhere.
				if (isDisposing)
					item.Dispose();
			}

            // The base list is emptied only after every item has been unhooked. Clearing first
            // would leave nothing to enumerate.
            base.InternalClear();

			// only notify the prop change when not disposing
			if (false == isDisposing)
                this.NotifyPropChange(PropertyIds.Items);
        }

        /// <summary>
        /// Null is ignored silently. Removing an item always disposes it, so a removed item cannot
        /// be added again.
        /// </summary>
        internal void InternalRemove( GalleryToolItem item )
        {
            // safety check
            if ( null == item )
                return;

            // bump the 'version' member var
            ++this.version;

            // updated the ActiveItem.
            //
            if ( null != this.owner && this.owner.ActiveItem == item )
                this.owner.ClearActiveItem( false, GalleryArea.Preview );

            // remove the item from the base collection
            base.InternalRemove( item );

            // unhook the sub object prop change listener
            item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            // dispose the item
            item.Dispose();

            // notify listeners of the change(s)
            this.NotifyPropChange( PropertyIds.Items );
        }
        #endregion // Internal Methods

        #endregion // Methods

        #region Properties

        #region Public Properties

        /// <summary>
        /// Returns an item based on its index in the collection. (read-only)
        /// </summary>
        public GalleryToolItem this[int index]
        {
            // An out-of-range index is handled by the base GetItem.
            get { return (GalleryToolItem)this.GetItem(index); }
        }

        /// <summary>
        /// Returns an item based on its key in the collection. (read-only)
        /// </summary>
        public GalleryToolItem this[string key]
        {
            // Lookup is by the item's key. Keys must be unique and non-empty, as the overrides
            // above require.
            get { return (GalleryToolItem)this.GetItem(key); }
        }

        /// <summary>
        /// Returns the UltraToolbarManager object that holds all of the subobjects.
        /// </summary>
        [ System.ComponentModel.Browsable(false)
        , System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )
        ]
        public UltraToolbarsManager ToolbarsManager { get { return this.owner.ToolbarsManager; } }
        #endregion // Public Properties

        #region Internal Properties

        internal PopupGalleryTool GalleryTool
        {
            get { return this.owner; }
        }

        /// <summary>
        /// Created on first use so a collection that was never deserialized holds no list. It is
        /// sized from InitialCapacity, which the "Count" entry may have raised.
        /// </summary>
        private List<GalleryToolItem> DeserializedItems 
        {
            get 
            { 
                // Reusing an existing list keeps the items already buffered during
                // deserialization.
                this.deserializedItems = this.deserializedItems ?? new List<GalleryToolItem>( this.InitialCapacity );
                return this.deserializedItems; 
            } 
        }

        /// <summary>
        /// Bumped on every add, insert, remove, clear and change inside an item. Callers can
        /// compare two readings to tell whether anything changed.
        /// </summary>
        internal int Version 
        {
            get { return this.version; }
        }
        #endregion // Internal Properties

        #endregion // Properties

        #region IList Members

        /// <summary>
        /// The non-generic IList path accepts only GalleryToolItem. Null and other types are
        /// rejected before anything is changed.
        /// </summary>
        int System.Collections.IList.Add( object value )
        {
            if ( value == null )
                throw new ArgumentNullException( "value", "Can't add a null value to a Items collection" );

            GalleryToolItem item = value as GalleryToolItem;
            if ( null == item )
                throw new ArgumentException( string.Format( "Can't add a '{0}' object to a Items collection", value.GetType().Name ) );

            return this.Add( item );
        }

        void System.Collections.IList.Insert( int index, object value )
        {
            if ( value == null )
                throw new ArgumentNullException( "value", "Can't insert a null value into a Items collection" );

            GalleryToolItem item = value as GalleryToolItem;
            if ( null == item )
                throw new ArgumentException( string.Format( "Can't insert a '{0}' object to a Items collection", value.GetType().Name ) );

            this.Insert( index, item );
        }

        bool System.Collections.IList.IsFixedSize
        {
            get { return false; }
        }

        void System.Collections.IList.Remove( object value )
        {
            if ( value == null )
                throw new ArgumentNullException( "Can't remove a null value from a Items collection" );

            GalleryToolItem item = value as GalleryToolItem;
            if ( null == item )
                throw new ArgumentException( string.Format( "Can't remove a '{0}' object from a Items collection", value.GetType().Name ) );

            this.Remove( item );
        }

        object System.Collections.IList.this[int index]
        {
            get { return this[ index ]; }
            // Replacing an item by index is not allowed. Callers have to remove and then insert
            // instead.
            set { throw new NotSupportedException( "Set not supported in Items collection" ); }
        }

        bool System.Collections.IList.Contains( object value )
        {
            // Delegates to the base collection's own membership test.
            return base.Contains( value );
        }

        #endregion // IList Members

    } // GalleryToolItemCollection

    #endregion GalleryToolItemCollection

    #region GalleryToolItemGroupCollection

    /// <summary>
    /// A collection of <see cref="GalleryToolItemGroup"/> instances.
    /// </summary>
    /// <remarks>
    /// <p class="body">
    /// This collection contains the primary contents of a <see cref="PopupGalleryTool"/> instance. All gallery items, 
    /// including separators and header items are contained within groups.
    /// </p>
    /// </remarks>
    /// <seealso cref="GalleryToolItemGroup"/>
    [ Serializable, ListBindable( false )
      , System.ComponentModel.Editor( "Infragistics.Win.UltraWinToolbars.GalleryToolItemGroupCollectionUITypeEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) )
    ]
    public class GalleryToolItemGroupCollection : Infragistics.Shared.KeyedSubObjectsCollectionBase, System.Runtime.Serialization.ISerializable, System.Collections.IList, IEnumerable<GalleryToolItemGroup>
    {
        #region Member vars

        private PopupGalleryTool owningGallery;
        private int             initialCapacity = 5;
        private List<GalleryToolItemGroup> deserializedGroups;
        private int             version;

        #endregion Member vars

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public GalleryToolItemGroupCollection(PopupGalleryTool owner)
        {
            this.owningGallery = owner;
        }

        /// <summary>
        /// Called during deserialization to initialize a new instance from deserialized data.
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Serialization context</param>
        protected GalleryToolItemGroupCollection( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
        {
            // enumerate the deserialized items
            System.Runtime.Serialization.SerializationInfoEnumerator e = info.GetEnumerator();

            while ( e.MoveNext() )
            {
                System.Runtime.Serialization.SerializationEntry entry = e.Current;

                // As in the item collection, entries are recognised by value type. Groups are
                // buffered until Initialize.
                if ( entry.Value is GalleryToolItemGroup )
                {
                    GalleryToolItemGroup group = (GalleryToolItemGroup)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( GalleryToolItemGroup ), null );

                    if ( group != null )
                        this.DeserializedGroups.Add( group );
                }
                else
                {
                    switch( entry.Name )
                    {
                        case "Count":
                        {
                            // If the value cannot be read, the current initial capacity is used as
                            // the count.
                            int count = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( int ), this.initialCapacity );

                            // adjust the initial capacity to the max size.
                            this.initialCapacity = Math.Max( this.initialCapacity, count );

                            // A positive count allocates a new list sized to the count, replacing
                            // whatever list the field held.
                            if ( 0 < count )
                                this.deserializedGroups = new List<GalleryToolItemGroup>( count );

                            break;
                        }
                        case "Tag":
                        {
                            base.DeserializeTag( entry );
                            break;
                        }
                    }
                }
            }
        }
        #endregion Constructors

        #region ISerializable interface

        /// <summary>
        /// Same layout as the item collection: "Count", then groups under index keys, then the tag.
        /// </summary>
        [SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
        void System.Runtime.Serialization.ISerializable.GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
        {
            // serialize the count
            Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Count", this.Count );

            for ( int i = 0; i < this.Count; ++i )
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, i.ToString(), this[i] );

            base.SerializeTag( info );
        }
        #endregion // ISerializable interface

        #region KeyedSubObjectsCollectionBase Overrides

        /// <summary>
        /// Returns false to indicate that items added to the collection must have unique keys. (read-only)
        /// </summary>
        /// <value>Returns true to prevent duplicates, false to allow duplicate keys. The default is true.</value>
        public override bool AllowDuplicateKeys { get { return false; } }

        /// <summary>
        /// Indicates whether empty, null or white space strings are allowed as valid keys. (read-only)
        /// </summary>
        /// <value>Returns true to allow empty keys, false otherwise. The default is false.</value>
        /// <remarks>
        /// <para class="body">
        /// This property modifies the behavior of the collection and how keys are validated.
        /// </para>
        /// <para class="body">
        /// When AllowEmptyKeys is false (the default) and empty or null key is provided, an auto
        /// generated key will be used. When AllowEmptyKeys is true, empty, null and white space
        /// strings will be treated as valid keys and no auto generation of keys will be performed.
        /// </para>
        /// <para class="body">
        /// Note: When AllowEmptyKeys is true, be sure there are no collisions in the keys you are providing.
        /// </para>
        /// <para class="note">
        /// Note: Empty, null and white space strings can only be used if AllowDuplicateKeys is set to true. When AllowDuplicateKeys is true, adding duplicate keys will overwrite the existing item using the given key.
        /// </para>
        /// <para class="note">
        /// Note: To access an item by key in the collection, use the indexer overload with the given key as the method parameter (i.e., collection["key"]).
        /// </para>
        /// <para class="body">
        /// Please note that this property should only be set when the 
        /// collection is empty. Attempting to set it after the collection 
        /// already has items in it will result in an InvalidOperationException
        /// being thrown.
        /// </para>
        /// </remarks>
        /// <exception cref="System.InvalidOperationException">
        /// Thrown if attempting to set this property when the collection is not empty.
        /// </exception>
        public override bool AllowEmptyKeys { get { return false; } }

        /// <summary>
        /// Returns the initial capacity of the collection as set by the constructor. (read-only)
        /// </summary>
        protected override int InitialCapacity
        {
            get { return this.initialCapacity; }
        }

        /// <summary>
        /// Indicates whether the collection is read-only. (read-only)
        /// </summary>
        public override bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Called when the object is being disposed.
        /// </summary>
        protected override void OnDispose()
        {
            // Disposes every group and raises no notification.
            this.InternalClear( true );

            base.OnDispose();
        }

        /// <summary>
        /// Called when a subobject property has changed.
        /// </summary>
        /// <param name="propChange">Information about the change being made</param>
        protected override void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChange )
        {
            // A change inside any group, including inside its items, bumps Version and is passed
            // on as a Groups change.
            ++this.version;
            this.NotifyPropChange( PropertyIds.Groups, propChange );

            base.OnSubObjectPropChanged( propChange );
        }

        /// <summary>
        /// Returns true if the collection has no members.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        protected internal override bool PreventSerialization 
        {
            get
            {
                return 0 == this.Count;
            }
        }
        #endregion KeyedSubObjectsCollectionBase Overrides

        #region Methods

        #region Public Methods

        #region Add

        /// <summary>
        /// Adds a new GalleryToolItemGroup to the collection.
        /// </summary>
        /// <param name="group">The GalleryToolItemGroup to add</param>
        /// <returns>The zero based insertion index of the new GalleryToolItemGroup</returns>
        public int Add( GalleryToolItemGroup group )
        {
            // The index is taken before the insert, so the returned value is where the group ends
            // up.
            int newIndex = this.Count;
            this.InternalAdd( newIndex, group );

            return newIndex;
        }

        /// <summary>
        /// Adds a new (empty) instance of GalleryToolItemGroup to the collection.
        /// </summary>
        /// <param name="key">The value to be used as the key for the new group.</param>
        /// <returns>The newly created instance of GalleryToolItemGroup</returns>
        public GalleryToolItemGroup Add( string key )
        {
            GalleryToolItemGroup newGroup = new GalleryToolItemGroup( key );
            this.Add( newGroup );
            return newGroup;
        }

        /// <summary>
        /// Adds an array of new GalleryToolItemGroup instances to the collection.
        /// </summary>
        /// <param name="groups">The array to add</param>
        public void AddRange( GalleryToolItemGroup[] groups )
        {
            // verify the parameter
            if ( groups == null )
                throw new ArgumentNullException( "groups" );

            // Groups are added one by one. If one fails, the earlier groups stay added.
            foreach ( GalleryToolItemGroup group in groups )
                this.Add( group );
        } 
        #endregion //Add

        /// <summary>
        /// Removes all members from the collection.
        /// </summary>
        public void Clear()
        {
            this.InternalClear( false );
        }

        #region Insert
        /// <summary>
        /// Inserts a new GalleryToolItemGroup into the collection.
        /// </summary>
        /// <param name="index">The zero based index into the collection where the new group should be inserted.</param>
        /// <param name="group">The GalleryToolItemGroup to insert into the collection</param>
        public void Insert( int index, GalleryToolItemGroup group )
        {
            // call the internal method
            this.InternalAdd( index, group );
        }

        /// <summary>
        /// Inserts a new (empty) instance of GalleryToolItemGroup into the collection.
        /// </summary>
        /// <param name="index">The zero based index into the collection where the new group should be inserted.</param>
        /// <param name="key">The value to be used as the key for the new group.</param>
        /// <returns>The newly created instance of GalleryToolItemGroup</returns>
        public GalleryToolItemGroup Insert( int index, string key )
        {
            GalleryToolItemGroup newGroup = new GalleryToolItemGroup( key );
            this.Insert( index, newGroup );
            return newGroup;
        } 
        #endregion //Insert

        /// <summary>
        /// Removes the specified group from the collection.
        /// </summary>
        /// <param name="group">The group to remove</param>
        public void Remove( GalleryToolItemGroup group )
        {
            this.InternalRemove( group );
        }

        /// <summary>
        /// Removes the group at the specified index.
        /// </summary>
        /// <param name="index">Zero based index of the group to remove.</param>
        public void RemoveAt( int index )
        {
            // An out-of-range index fails in the indexer before anything is removed.
            GalleryToolItemGroup group = this[index];

            if ( group != null )
                this.InternalRemove( group );
        }

		/// <summary>
		/// Resets the specified property to its default value.
		/// This method is invoked by the Visual Studio designer when the Reset option is chosen from the context menu of a property.
		/// </summary>
		public void Reset()
        {
            // The tag is reset before Clear raises the Groups notification.
            this.ResetTag();
            this.Clear();
        }

		/// <summary>
		/// Returns true if any properties of the collection or its contained items has been modified from its default setting.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property is not intended to be used by application code, but rather by the Visual Studio designer to determine
		/// if the associated control property should be streamed to the design file.
		/// </p>
		/// </remarks>
		public bool ShouldSerialize()
        {
            return this.ShouldSerializeTag()
                || 0 < this.Count;
        }
        #endregion // Public Methods

        #region Internal Methods

        /// <summary>
        /// Each group is cloned and added through Add, so the clones get hooked up under the new
        /// owner.
        /// </summary>
        internal GalleryToolItemGroupCollection Clone(PopupGalleryTool newOwner)
        {
            GalleryToolItemGroupCollection clone = new GalleryToolItemGroupCollection(newOwner);

            foreach (GalleryToolItemGroup item in this)
                clone.Add(item.Clone());
            return clone;
        }

        internal GalleryToolItemGroup FindFirstGroup(bool mustBeFilteredIn, bool mustHaveItems)
        {
            // Scans forward from index 0 and returns the first group that passes the filters.
            return this.FindGroup(0, 1, mustBeFilteredIn, mustHaveItems);
        }

        /// <summary>
        /// Walks from startIndex in steps of increment and stops when the index leaves the range 0
        /// to Count-1. A start outside that range returns null without checking anything.
        /// </summary>
        internal GalleryToolItemGroup FindGroup(int startIndex, int increment, bool mustBeFilteredIn, bool mustHaveItems)
        {
            //  An increment of zero will cause an infinite loop
            if (0 == increment)
                throw new ArgumentException("The search will never terminate with a zero increment", "increment");

            // With no groups defined, the gallery tool's DefaultGroup stands in as the only group,
            // at index 0.
            if (0 == this.Count)
            {
                //  Support the default group if no other groups are defined.
                if (null == this.GalleryTool.DefaultGroup)
                    return null;

                // The mustBeFilteredIn flag is not applied to the default group. Only the item
                // count is checked.
                if (mustHaveItems && 0 == this.GalleryTool.DefaultGroup.Items.Count)
                    return null;

                // Only a search starting at index 0 can find the default group. FindLastGroup on
                // an empty collection passes -1, so it returns null even when a default group
                // exists.
                if (0 != startIndex)
                    return null;

                return this.GalleryTool.DefaultGroup;
            }

            // The bounds check works in both directions. For example, with Count 3 and increment
            // -1 starting at 2, the indexes 2, 1 and 0 are checked, then the loop stops at -1.
            for (int index = startIndex; 0 <= index && index < this.Count; index += increment)
            {
                GalleryToolItemGroup group = this[index];

                if (mustBeFilteredIn && !group.IsFilteredIn)
                    continue;

                if (mustHaveItems && 0 == group.Items.Count)
                    continue;

                return group;
            }
            return null;
        }

        internal GalleryToolItemGroup FindLastGroup(bool mustBeFilteredIn, bool mustHaveItems)
        {
            // On an empty collection this passes -1 as the start index.
            return this.FindGroup(this.Count - 1, -1, mustBeFilteredIn, mustHaveItems);
        }

        /// <summary>
        /// Reconnects every group's own sub-objects, for groups that were added without going
        /// through InternalAdd.
        /// </summary>
        internal void HookupAllSubObjects()
        {
            foreach (GalleryToolItemGroup group in this)
                group.HookupAllSubObjects();
        }

        internal void Initialize(PopupGalleryTool galleryTool)
        {
            // The owner is set before the buffered groups are added. The base add bypasses the
            // ownership check, the handler hookup and the notification.
            this.owningGallery = galleryTool;
            // add the deserialized items
            foreach ( GalleryToolItemGroup group in this.DeserializedGroups )
                base.InternalAdd( group );
        }

        /// <summary>
        /// Collection helper called via Insert/Add.
        /// </summary>
        internal void InternalAdd(int index, GalleryToolItemGroup group)
        {
            // verify the parameter and its state
            if (group == null)
                throw new ArgumentNullException("group");

            // A disposed group, or one that already belongs to another collection, is rejected
            // before Version or the handlers change.
            group.VerifyNotDisposed();
            group.VerifyNotOwned();

            ++this.version;

            // hookup the sub object prop change handler
            //
            group.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            // do the insert
            //
            base.InternalInsert(index, group);

            // The group's sub-objects are hooked up only after the group is in the collection.
            group.HookupAllSubObjects();
            
            // notify listeners of the prop change
            this.NotifyPropChange(PropertyIds.Groups);
        }

        /// <summary>
        /// Groups are disposed only when the collection itself is being disposed. Otherwise their
        /// sub-objects are unhooked and the groups stay usable.
        /// </summary>
        internal void InternalClear(bool isDisposing)
        {
            // Unlike the item collection, nothing on the gallery tool is cleared here.
            ++this.version;

            // unhook prop change notifications and the parent item
            foreach (GalleryToolItemGroup group in this)
            {
                // unhook the sub object prop change listener
                group.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                // Dispose and UnhookAllSubObjects are alternatives. A disposed group does not also
                // get unhooked by this loop.
                if (isDisposing)
                    group.Dispose();
                else
                    group.UnhookAllSubObjects();
            }

            // The base list is cleared only after every group has been unhooked.
            base.InternalClear();

            // only notify the prop change when not disposing
            if (false == isDisposing)
                this.NotifyPropChange(PropertyIds.Groups);
        }

        /// <summary>
        /// Null is ignored silently. The removed group is unhooked, not disposed, so it can be
        /// added to a collection again.
        /// </summary>
        internal void InternalRemove( GalleryToolItemGroup group )
        {
            // safety check
            if ( null == group )
                return;

            // bump the 'version' member var
            ++this.version;

            // remove the item from the base collection
            base.InternalRemove( group );

            // unhook the sub object prop change listener
            group.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            // unhook the group's sub objects
            group.UnhookAllSubObjects();

            // notify listeners of the change(s)
            this.NotifyPropChange( PropertyIds.Groups );
        } 
        #endregion // Internal Methods

        #endregion // Methods

        #region Properties

        #region Public Properties

        /// <summary>
        /// Returns an item based on its index in the collection. (read-only)
        /// </summary>
        public GalleryToolItemGroup this[int index]
        {
            // An out-of-range index is handled by the base GetItem.
            get { return (GalleryToolItemGroup)this.GetItem(index); }
        }

        /// <summary>
        /// Returns an item based on its key in the collection. (read-only)
        /// </summary>
        public GalleryToolItemGroup this[string key]
        {
            get { return (GalleryToolItemGroup)this.GetItem(key); }
        }

        /// <summary>
        /// Returns the UltraToolbarManager object that holds all of the subobjects.
        /// </summary>
        [ System.ComponentModel.Browsable(false)
        , System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )
        ]
        public UltraToolbarsManager ToolbarsManager { get { return this.owningGallery.ToolbarsManager; } }
        #endregion // Public Properties

        #region Internal Properties

        internal PopupGalleryTool GalleryTool
        {
            get { return this.owningGallery; }
        }

        /// <summary>
        /// Created on first use and sized from InitialCapacity.
        /// </summary>
        private List<GalleryToolItemGroup> DeserializedGroups 
        {
            get 
            { 
                // Reusing an existing list keeps the groups already buffered.
                this.deserializedGroups = this.deserializedGroups ?? new List<GalleryToolItemGroup>( this.InitialCapacity );
                return this.deserializedGroups; 
            } 
        }

        /// <summary>
        /// Bumped on every structural change and on every change inside a group.
        /// </summary>
        internal int Version 
        {
            get { return this.version; }
        }
        #endregion // Internal Properties

        #endregion // Properties

        #region IList Members

        /// <summary>
        /// The non-generic IList path accepts only GalleryToolItemGroup.
        /// </summary>
        int System.Collections.IList.Add( object value )
        {
            if ( value == null )
                throw new ArgumentNullException( "value", "Can't add a null value to a Groups collection" );

            GalleryToolItemGroup group = value as GalleryToolItemGroup;
            if ( null == group )
                throw new ArgumentException( string.Format( "Can't add a '{0}' object to a Groups collection", value.GetType().Name ) );

            return this.Add( group );
        }

        void System.Collections.IList.Insert( int index, object value )
        {
            if ( value == null )
                throw new ArgumentNullException( "value", "Can't insert a null value into a Groups collection" );

            GalleryToolItemGroup group = value as GalleryToolItemGroup;
            if ( null == group )
                throw new ArgumentException( string.Format( "Can't insert a '{0}' object to a Groups collection", value.GetType().Name ) );

            this.Insert( index, group );
        }

        bool System.Collections.IList.IsFixedSize
        {
            get { return false; }
        }

        void System.Collections.IList.Remove( object value )
        {
            if ( value == null )
                throw new ArgumentNullException( "Can't remove a null value from a Groups collection" );

            GalleryToolItemGroup group = value as GalleryToolItemGroup;
            if ( null == group )
                throw new ArgumentException( string.Format( "Can't remove a '{0}' object from a Groups collection", value.GetType().Name ) );

            this.Remove( group );
        }

        object System.Collections.IList.this[int index]
        {
            get { return this[ index ]; }
            // Replacing a group by index is not allowed. Callers have to remove and then insert
            // instead.
            set { throw new NotSupportedException( "Set not supported in Groups collection" ); }
        }

        bool System.Collections.IList.Contains( object value )
        {
            return base.Contains( value );
        }

        #endregion // IList Members

        /// <summary>
        /// Reads through the indexer on each step, so the walk uses Count and the contents as they
        /// are at that moment rather than a snapshot.
        /// </summary>
        IEnumerator<GalleryToolItemGroup> IEnumerable<GalleryToolItemGroup>.GetEnumerator()
        {
            for (int i = 0; i < this.Count; i++)
                yield return this[i];
        }
    } // GalleryToolItemGroupCollection

    #endregion GalleryToolItemGroupCollection
}
