using System;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Drawing.Design;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
	#region GalleryToolItemGroupFilterCollection class

	/// <summary>
	/// A collection of <see cref="GalleryToolItemGroupFilter"/> objects which determine how <see cref="GalleryToolItemGroup"/> objects are filtered in a <see cref="PopupGalleryTool"/>.
	/// </summary>
	[Editor("Infragistics.Win.UltraWinToolbars.GalleryToolItemGroupFilterCollectionUITypeEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	[System.ComponentModel.ListBindable(false)]
	[Serializable()]
	public class GalleryToolItemGroupFilterCollection : KeyedSubObjectsCollectionBase, ISerializable, IList, ICollection, IEnumerable
	{
		#region Private Vars

		/// <summary>
		/// This is cleared on dispose, after which ToolbarsManager would dereference null.
		/// </summary>
		private PopupGalleryTool owningGallery;
		/// <summary>
		/// Filters read from a stream are kept here until Initialize adds them, because the owning
		/// gallery is not known while the collection is being deserialized.
		/// </summary>
		private List<GalleryToolItemGroupFilter> deserializedFilters;
        private int initialCapacity = 5;
        /// <summary>
        /// This is increased on every add, remove, clear and child change so that callers holding
        /// an earlier value can detect that the collection changed.
        /// </summary>
        private int version = 0;

		#endregion //Private Vars
		
		#region Constructor

		/// <summary>
		/// Initializes a new <b>GalleryToolItemGroupFilterCollection</b>.
		/// </summary>
		/// <param name="owningGallery">Popup Gallery that owns this collection.</param>
		public GalleryToolItemGroupFilterCollection(PopupGalleryTool owningGallery)
		{
            this.owningGallery = owningGallery;
		}

		#endregion // Constructor

        #region GetObjectData
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Filters are written under their index as the entry name; the reader identifies them
            // by value type, not by name.
            Utils.SerializeProperty(info, "Count", this.Count);

            for (int i = 0; i < this.Count; i++)
            {
                Utils.SerializeProperty(info, i.ToString(), this[i]);
            }

            this.SerializeTag(info);
        }
        #endregion // GetObjectData	

        #region Deserialization Constructor
        /// <summary>
        /// Deserialization constructor
        /// </summary>
        /// <param name="info">serialization info</param>
        /// <param name="context">streaming context</param>
        protected GalleryToolItemGroupFilterCollection(SerializationInfo info, StreamingContext context)
        {
            foreach (SerializationEntry entry in info)
            {
				// Filter entries are recognised by their runtime type, so their names are not used
				// and the order of entries in the stream decides the order of the filters.
				if ( entry.Value is GalleryToolItemGroupFilter )
				{
					GalleryToolItemGroupFilter filter = (GalleryToolItemGroupFilter)Utils.DeserializeProperty(entry, typeof(GalleryToolItemGroupFilter), null);
					if ( filter != null )
						this.DeserializedFilters.Add( filter );
				}
				else
				{
					switch (entry.Name)
					{
						#region Count

						case "Count":
                            {
                                // If the count is missing or smaller than the current capacity,
                                // the capacity stays at 5. For a stored count of 12, the capacity
                                // becomes 12.
                                int count = (int)Utils.DeserializeProperty(entry, typeof(int), this.initialCapacity);

                                this.initialCapacity = Math.Max(this.initialCapacity, count);

                                // This replaces any list already filled by filter entries read
                                // earlier; it relies on Count being read before the filters.
                                if (count > 0)
                                    this.deserializedFilters = new List<GalleryToolItemGroupFilter>(count);
                            }
							break;

						#endregion // Count
						
						#region Tag

						case "Tag":
							this.DeserializeTag(entry);
							break;

						#endregion // Tag
					}
				}
            }
        }
        #endregion // Deserialization Constructor 

		#region Base Overrides

		#region InitialCapacity

		/// <summary>
		/// The initial number of elements that the collection can contain.
		/// </summary>
		protected override int InitialCapacity
		{
            get { return this.initialCapacity; }
		}
																			  
		#endregion //InitialCapacity
				
		#region IsReadOnly
		
		/// <summary>
		/// Returns a boolean indicating whether this collection allows modifications. (always returns false) 
		/// </summary>
		public override bool IsReadOnly
		{
			get 
			{ 
				return false; 
			}
		}

		#endregion // IsReadOnly

		#region AllowDuplicateKeys

		/// <summary>
		/// Returns a value indicating if the collection allows duplicate keys (always returns false)
		/// </summary>
		public override bool AllowDuplicateKeys
		{
			get { return false;	}
		}

		#endregion //AllowDuplicateKeys

		#region AllowEmptyKeys

		/// <summary>
		/// Returns a value indicating if the collection allows empty keys (always returns false)
		/// </summary>
		public override bool AllowEmptyKeys
		{
			get { return false; }
		}

		#endregion // AllowEmptyKeys

		#region OnSubObjectPropChanged

		/// <summary>
		/// Invokes the OnSubObjectPropChanged method on the base class.
		/// </summary>
		/// <param name="propChange">An object implementing the PropChangeInfo interface that provides information about what happened
		/// on the subobject.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
            // Child changes also increase the version, so a cached Version value becomes stale
            // when a filter's text or keys change, not only when filters are added or removed.
            ++this.version;
            this.NotifyPropChange( PropertyIds.Filters, propChange );
			base.OnSubObjectPropChanged( propChange );
		}

		#endregion //OnSubObjectPropChanged

		#region PreventSerialization

		/// <summary>
		/// Indicates whether the collection should be serialized with the instance of the control that owns it.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected internal override bool PreventSerialization
		{
			get
			{
                // An empty collection is not serialized with its owner, even if its Tag is set;
                // ShouldSerialize, by contrast, counts the Tag.
                return this.Count == 0;
			}
		}

		#endregion PreventSerialization

        #region OnDispose

        /// <summary>
        /// Called when the object has been disposed.
        /// </summary>
        protected override void OnDispose()
        {
            // Filters are disposed, not only unhooked, because the collection owns them. No
            // GroupFilters change is raised while disposing.
            this.InternalClear(true);

            this.owningGallery = null;

            base.OnDispose();
        }

        #endregion // OnDispose
		#endregion Base Overrides

		#region Methods

		#region InternalMethods

		#region Clone

		internal GalleryToolItemGroupFilterCollection Clone(PopupGalleryTool newOwner)
		{
			GalleryToolItemGroupFilterCollection clone = new GalleryToolItemGroupFilterCollection(newOwner);

			foreach (GalleryToolItemGroupFilter filter in this)
			{
				// Each filter is cloned rather than shared, because a filter that is already owned
				// would be rejected by Add.
				clone.Add(filter.Clone());
			}

			return clone;
		}

		#endregion Clone

		#region HookupAllSubObjects

		internal void HookupAllSubObjects()
		{
			foreach (GalleryToolItemGroupFilter filter in this)
			{
				filter.HookupAllSubObjects();
			}
		}

		#endregion HookupAllSubObjects

        #region Initialize

        internal void Initialize(PopupGalleryTool galleryTool)
        {
            this.owningGallery = galleryTool;

            // Reading DeserializedFilters creates an empty list if nothing was read, so calling
            // Initialize on a collection that was not deserialized is harmless. The list is not
            // cleared, so calling it twice would try to add the same filters again, and
            // VerifyNotOwned would throw.
            foreach (GalleryToolItemGroupFilter filter in this.DeserializedFilters)
            {
                // Each filter is appended through InternalAdd(int, filter) so its handlers are hooked up.
                this.InternalAdd(this.Count, filter);
            }
        }

        #endregion // Initialize

		#region InternalAdd

		internal void InternalAdd(int index, GalleryToolItemGroupFilter filter)
		{
			if ( null == filter )
				throw new ArgumentNullException( "filter" );

			// Disposed or already-owned filters are rejected before any state changes, so a failed
			// add leaves both the version and the events untouched.
			filter.VerifyNotDisposed();

			filter.VerifyNotOwned();

            ++this.version;

			// need to hook up events before the object is added to the collection
			filter.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			// The insert happens after the handler is attached, so change notifications that fire
			// during insertion already reach this collection.
			this.InternalInsert( index, filter );

			filter.HookupAllSubObjects();

            this.NotifyPropChange(PropertyIds.GroupFilters);
		}

		#endregion InternalAdd

		#region InternalClear

		internal void InternalClear( bool isDisposing )
		{
            ++this.version;

			// Each filter's handler is detached before the base list is cleared, because the
			// filters can no longer be enumerated once the list is emptied.
			foreach( GalleryToolItemGroupFilter filter in this )
			{
				filter.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                if (isDisposing)
                    filter.Dispose();
                else
                    filter.UnhookAllSubObjects();
			}

			this.InternalClear();

            if (isDisposing == false)
                this.NotifyPropChange(PropertyIds.GroupFilters);
		}

		#endregion InternalClear

		#region InternalRemove

		internal void InternalRemove( GalleryToolItemGroupFilter filter )
		{
			// Passing null is a no-op with no version bump or notification.
			if ( null == filter )
				return;

            ++this.version;

			// The filter is removed from the list before it is unhooked; removal also triggers the
			// filter's OnRemovedFromCollection, which clears its group keys.
			base.InternalRemove( filter );

			filter.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			filter.UnhookAllSubObjects();

            this.NotifyPropChange(PropertyIds.GroupFilters);
		}

		#endregion InternalRemove

		#endregion InternalMethods

		#region Add

		/// <summary>
		/// Adds a <see cref="GalleryToolItemGroupFilter"/> to the end of the collection.
		/// </summary>
		/// <param name="filter">The <see cref="GalleryToolItemGroupFilter"/> to be added.</param>
		/// <returns>The index where the <see cref="GalleryToolItemGroupFilter"/> was added to the collection.</returns>
		public int Add( GalleryToolItemGroupFilter filter )
		{
			// The count is read before adding, so it is the new item's index.
			int count = this.Count;
			
			this.InternalAdd(count, filter);

			return count;
		}

		#endregion // Add

		#region Add(string key)

		/// <summary>
		/// Adds a new GalleryToolItemGroupFilter using the specified key.
		/// </summary>
		/// <param name="key">The key of the new element.</param>
		public GalleryToolItemGroupFilter Add( string key )
		{
			// A null or empty key, or one already in the collection, is expected to be rejected by
			// the base collection, since this collection disallows both.
			GalleryToolItemGroupFilter filter = new GalleryToolItemGroupFilter( key );

			this.Add( filter );

			return filter;
		}

		#endregion // Add(string key)

		#region AddRange

		/// <summary>
		/// Adds an array of filters to the end of the collection.	
		/// </summary>
		/// <param name="filters">The <see cref="GalleryToolItemGroupFilter"/> array to be added to the collection</param>
		public void AddRange( GalleryToolItemGroupFilter[] filters )
		{
			foreach ( GalleryToolItemGroupFilter filter in filters )
			{
				this.Add( filter );
			}
		}

		#endregion AddRange

		#region Clear

		/// <summary>
		/// Removes all items from the collection
		/// </summary>
		public void Clear()
		{
			InternalClear( false );
		}

		#endregion Clear

		#region Insert

		/// <summary>
		/// Inserts a <see cref="GalleryToolItemGroupFilter"/> into the collection at the specified index.
		/// </summary>
		/// <param name="index">The index where the <see cref="GalleryToolItemGroupFilter"/> is to be inserted.</param>
		/// <param name="filter">The <see cref="GalleryToolItemGroupFilter"/> to be inserted</param>
		public void Insert( int index, GalleryToolItemGroupFilter filter )
		{
			this.InternalAdd(index, filter);
		}

		#endregion Insert

		#region Insert(int index, string key)

		/// <summary>
		/// Inserts a new <see cref="GalleryToolItemGroupFilter"/> element.
		/// </summary>
		/// <param name="index">The zero-based index to insert the new element into. There is no default value for this parameter.</param>
		/// <param name="key">The key of the new element.</param>
		/// <returns>The <see cref="GalleryToolItemGroupFilter"/> instance.</returns>
		public GalleryToolItemGroupFilter Insert( int index, string key )
		{
			GalleryToolItemGroupFilter filter = new GalleryToolItemGroupFilter( key );

			this.Insert ( index, filter );

			return filter;
		}

		#endregion // Insert(int index, string key)

		#region Remove

		/// <summary>
		/// Removes the first occurence of the specified <see cref="GalleryToolItemGroupFilter"/> from the collection.
		/// </summary>
		/// <param name="filter">The <see cref="GalleryToolItemGroupFilter"/> to be removed</param>
		public void Remove( GalleryToolItemGroupFilter filter )
		{
			this.InternalRemove( filter );
		}

		#endregion Remove

		#region RemoveAt

		/// <summary>
		/// Removes the <see cref="GalleryToolItemGroupFilter"/> at the specified index.
		/// </summary>
		/// <param name="index">The index of the <see cref="GalleryToolItemGroupFilter"/> to be removed</param>
		public void RemoveAt( int index )
		{
			// An index outside the range fails in the indexer before anything is removed.
			GalleryToolItemGroupFilter filter = this[index];

			if ( null != filter )
				this.InternalRemove( filter );
		}

		#endregion RemoveAt

        #region Reset

        /// <summary>
        /// Resets the collection to its default state. Removes all filters and resets the <see cref="GalleryToolItemGroupFilterCollection.Tag"/> property to null.
        /// </summary>
        public void Reset() 
        {
            // Tag is reset before Clear, so the single GroupFilters notification raised by Clear
            // sees the reset Tag.
            this.ResetTag();
            this.Clear();
        }

        #endregion // Reset

        #region ShouldSerialize

        /// <summary>
        /// Returns a boolean flag indicating if this collection should be serialized.
        /// </summary>
        /// <returns>True if the collection is not empty or the Tag needs to be serialized. False otherwise.</returns>
        public bool ShouldSerialize()
        {
            // A non-empty collection or a set Tag is enough for it to be serialized.
            return this.ShouldSerializeTag() || this.Count > 0;
        }
        #endregion // ShouldSerialize	

		#endregion // Methods

		#region Indexer

		/// <summary>
		/// Gets a <see cref="GalleryToolItemGroupFilter"/> instance based on an index.
		/// </summary>
		public GalleryToolItemGroupFilter this[int index]
		{
			get 
			{ 
				return (GalleryToolItemGroupFilter)this.GetItem( index );
			}
		}

		/// <summary>
		/// Gets a <see cref="GalleryToolItemGroupFilter"/> instance based on key.
		/// </summary>
		public GalleryToolItemGroupFilter this[string key]
		{
            get
            {
				return (GalleryToolItemGroupFilter)this.GetItem( key );
            }
		}

		#endregion Indexer

		#region Properties

		#region Public Properties

		#region ToolbarsManager
		/// <summary>
		/// Returns a reference to the UltraToolbarsManager control that this collection is associated with.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			// This throws after disposal or if the collection was built with no gallery.
			get { return this.owningGallery.ToolbarsManager; }
		}
		#endregion

		#endregion

        #region Internal Properties

        #region GalleryTool

        internal PopupGalleryTool GalleryTool
        {
            get
            {
                return this.owningGallery;
            }
        }

        #endregion // GalleryTool

        #region Version

        internal int Version
        {
            get
            {
                return this.version;
            }
        }

        #endregion // Version

        private List<GalleryToolItemGroupFilter> DeserializedFilters
        {
            get
            {
                if ( this.deserializedFilters == null )
                    this.deserializedFilters = new List<GalleryToolItemGroupFilter>(this.InitialCapacity);

                return this.deserializedFilters;
            }
        }

        #endregion Internal Properties

		#endregion Properties
		
		#region IList Implementation
		int IList.Add(object value)
		{
			if ( value == null )
				throw new ArgumentNullException( "value", "Can't add a null value to a GroupFilters collection" );
			
			GalleryToolItemGroupFilter item = value as GalleryToolItemGroupFilter;

			if ( item == null ) 
				throw new ArgumentException( string.Format( "Can't add a '{0}' object to a GroupFilters collection", value.GetType().Name ) );
			
			return this.Add( item );
		}

		void IList.Insert(int index, object value)
		{
			if ( value == null )
				throw new ArgumentNullException( "value", "Can't insert a null value into a GroupFilters collection" );
			
			GalleryToolItemGroupFilter item = value as GalleryToolItemGroupFilter;
			
			if ( item == null )
				throw new ArgumentException( string.Format( "Can't insert a '{0}' object to a GroupFilters collection", value.GetType().Name ) );

			this.Insert( index, item );
		}

		bool IList.IsFixedSize
		{
			get
			{
				return false;
			}
		}

		void IList.Remove(object value)
		{
			if ( value == null )
				throw new ArgumentNullException( "Can't remove a null value from a GroupFilters collection" );
			
			GalleryToolItemGroupFilter item = value as GalleryToolItemGroupFilter;
			
			if ( item == null )
				throw new ArgumentException( string.Format( "Can't remove a '{0}' object from a GroupFilters collection", value.GetType().Name ) );
			
			this.Remove( item );
		}

		object IList.this[int index]
		{
			get	
			{
				return this[index];
			}
			set
			{
				// Replacing by index is not supported; callers must remove and then insert.
				throw new System.NotSupportedException( "Set not supported in GroupFilters collection" );
			}
		}
		bool IList.Contains(object value)
		{
			return base.Contains(value);
		}
		#endregion // IList Implementation
	}

	#endregion // GalleryToolItemGroupFilterCollection class
}
