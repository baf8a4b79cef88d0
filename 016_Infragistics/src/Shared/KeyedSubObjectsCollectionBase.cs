using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace Infragistics.Shared
{
	/// <summary>
	/// Abstract base class for collections that list <see cref="IKeyedSubObject"/>-derived objects that may be referenced to by a string key.
	/// </summary>
	[DesignerSerializer("Infragistics.Shared.KeyedSubObjectsCollectionCodeDomSerializer, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	public abstract class KeyedSubObjectsCollectionBase : SubObjectsCollectionBase
	{
		#region Private Members

        // In the case where we have tons and tons of items in our collection, we'll perform
        // a costs string compare operation on every item in our collection to check for duplicate
        // keys.  This gets extremely slow in these conditions, but if we store off the 
        // keys in a lookup table where they can be efficiently found, it should vastly improve
        // performance.  We'll invalidate the dictionary of keys when our list changes.
        // A key item we wanted to look out for is when a key changes after it has been added
        // to our collection.  In that case, we'll have to make sure we keep the cache
        // up to date.
        // 
		private bool						cachedKeysDictionaryNeedsRebuilding = true;
        /// <summary>
        /// Maps each cached key to its item. It is built lazily by VerifyCachedKeys and stays null
        /// until the first access through KeyDictionary while caching is in effect.
        /// </summary>
        private Dictionary<string, IKeyedSubObject> keyDictionary;

        #endregion Private Members

        #region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		protected KeyedSubObjectsCollectionBase()
		{
		}

		#endregion Constructor

		#region Properties

        #region Public

        /// <summary>
		/// Indicates whether duplicate keys are allowed (default is false). Derived classes can
		/// override and return true to override the default behavior.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool AllowDuplicateKeys
		{
			get { return false; }
		}

		/// <summary>
		/// Indicates whether empty keys are allowed (default is true). Derived classes can
		/// override and return false to override the default behavior.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool AllowEmptyKeys
		{
			get { return true; }
		}

		/// <summary>
		/// Indicates whether multiple items without keys are allowed in the collection (default is 'AllowEmptyKeys'). Derived classes can
		/// override to override the default behavior.
		/// </summary>
		protected virtual bool AllowMultipleEmptyKeys
		{
			get { return AllowEmptyKeys; }
		}

		#endregion Public

        #region Internal

        #region InternStrings
        /// <summary>
        /// Indicates whether keys are compared using interned lowercase strings (default is true). Derived classes can
        /// override and return false to override the default behavior.
        /// </summary>
        protected virtual bool InternStrings
        {
            get { return true; }
        } 
        #endregion InternStrings

        #endregion Internal

        #region Private

        #region KeyDictionary

        /// <summary>
        /// Every read goes through VerifyCachedKeys first, so a cache marked stale by OnListChanged
        /// is rebuilt before anything is looked up.
        /// </summary>
        private Dictionary<string, IKeyedSubObject> KeyDictionary
        {
            get
            {
                this.VerifyCachedKeys();
                return this.keyDictionary;
            }
        }

        #endregion KeyDictionary

        #region UseCachedKeysResolved

        /// <summary>
        /// Caching applies only when duplicates are disallowed, because the dictionary holds one
        /// item per key and could not represent two items sharing a key.
        /// </summary>
        private bool UseCachedKeysResolved
        {
            get
            {
                // There is no need to cache the keys if dupliates are allowed
                if (this.AllowDuplicateKeys)
                    return false;

                return this.CacheKeys;
            }
        }
        #endregion UseCachedKeysResolved

        #endregion Private

        #endregion Properties

        #region Methods

        #region Public methods

        #region IndexOf

        /// <summary>
        /// Determines the index of a specific item in the collection. 
        /// Case insensitive comparisons are used when determing if key matches
        /// </summary>
        /// <param name="key">The key of the item to retrieve.</param>
        /// <returns>The index of the item, or -1 if the key isn't in this collection.</returns>
        public virtual int IndexOf(string key)
        {
            return this.IndexOf(key, this.InternStrings);
        }

		/// <summary>
		/// Determines the index of a specific item in the collection.
		/// </summary>
		/// <param name="key">The key of the item to retrieve.</param>
		/// <returns>The index of the item, or -1 if the key isn't in this collection.</returns>
        private int IndexOf(string key, bool useStringInternment)
		{
			// A null or empty key never matches, even when the collection holds items whose key is
			// empty.
			if ( key == null || key.Length < 1 )
				return -1;

			string keyLowered = null;

			// With interning, the probe is lowered in the invariant culture and interned, so it
			// can be matched against KeyLowercaseInterned by reference. For example, "Name" and
			// "NAME" both become the same interned "name".
			if ( useStringInternment )
				keyLowered = string.Intern( key.ToLower( System.Globalization.CultureInfo.InvariantCulture ) );
	
			

			for ( int i = 0; i < this.List.Count; i++ )
			{
				IKeyedSubObject item = (IKeyedSubObject)this.GetItem( i );
				// Only items that expose IKeyedSubObjectEx take the interned path. Other items
				// fall back to a current-culture, case-insensitive compare, so both kinds of item
				// can sit in one collection.
				if ( useStringInternment && item is IKeyedSubObjectEx )
				{
					if ( keyLowered == ((IKeyedSubObjectEx)item).KeyLowercaseInterned )
						return i;
				}
				else
				{
					if ( string.Compare( ((IKeyedSubObject)this.GetItem( i )).Key, key, true, System.Globalization.CultureInfo.CurrentCulture ) == 0 )
						return i; 
				}
			}

			return -1; 

        }


        #endregion // IndexOf

        #region GetItem

        /// <summary>
        /// Returns the item at the specified key.
        /// </summary>
        /// <param name="key">The key of the item to retrieve.</param>
        /// <returns>The item with the specified key, if found.</returns>
        /// <exception cref="ArgumentException">Thrown when the key does not exist in the <see cref="KeyedSubObjectsCollectionBase"/>.</exception>
        protected virtual IKeyedSubObject GetItem(string key)
        {
            // The cached path lowers and interns the key only when InternStrings is true, which
            // keeps the lookup key in the same form that GetItemKey stored. Here key must not be
            // null, because ToLower is called on it.
            if (this.UseCachedKeysResolved)
            {
                if (this.InternStrings)
                    key = string.Intern(key.ToLower(System.Globalization.CultureInfo.InvariantCulture));

                // This path throws the same ArgumentException as the uncached path when the key is
                // missing.
                return this.GetItemUsingCachedKeys(key, true);
            }

            int index = this.IndexOf(key);

            if (index < 0)
                throw new ArgumentException(SR.GetString("LE_ArgumentException_10", key), SR.GetString("LE_ArgumentException_11"));
            else
                return (IKeyedSubObject)this.List[index];
        }

        #endregion GetItem

        #region Exists

        /// <summary>
        /// Indicates if an item with the specified key has been added to this collection.
        /// </summary>
        /// <param name="key">The key to check for existing collection</param>
        /// <returns>True if the item is in the collection and false if not.</returns>
        public virtual bool Exists(string key)
        {
            // The key is passed through without lowering or interning. Matching still ignores case
            // because the dictionary uses a case-insensitive comparer.
            if (this.UseCachedKeysResolved)
            {
                IKeyedSubObject result = this.GetItemUsingCachedKeys(key, false);
                return (result != null);
            }
            return this.IndexOf(key) >= 0;
        }

        #endregion Exists

        #region ValidateKey

		/// <summary>
		/// Used for validation when adding a new object.
		/// </summary>
		/// <param name="key">The key to validate for an add operation.</param>
        protected internal void ValidateKey(string key)
		{
			this.ValidateKey( key, null );
		}

        /// <summary>
		/// Used for validation when adding a new object.
		/// </summary>
		/// <param name="key">The key to validate for an add operation.</param>
		/// <param name="ignoreObject">Optional item to exclude from the check for existing items (may be null).</param>
        protected internal void ValidateKey(string key, IKeyedSubObject ignoreObject)
		{
			if ( key == null || key.Length < 1 )
			{
				// An empty key is rejected only when AllowEmptyKeys is false. Otherwise it still
				// goes on to the uniqueness check below.
				if ( this.AllowEmptyKeys == false )
					throw new ArgumentException( SR.GetString("LE_ArgumentException_12"), SR.GetString("LE_ArgumentException_14") );
			}

			if ( this.AllowDuplicateKeys == false )
				this.ValidateKeyDoesNotExist( key, ignoreObject );
        }

		#endregion ValidateKey

		#region ValidateKeyDoesNotExist

		/// <summary>
		/// Throws an exception if a key already exists in the collection.
		/// </summary>
		/// <param name="key">The key to validate.</param>
		/// <remarks>Derived classes will implement this method to validate the uniqueness of new keys.</remarks>
		protected internal void ValidateKeyDoesNotExist( string key )
		{
			this.ValidateKeyDoesNotExist( key, null );
		}

		/// <summary>
		/// Throws an exception if a key already exists in the collection.
		/// </summary>
		/// <param name="key">The key to validate.</param>
		/// <param name="ignoreObject">Optional item to exclude from the check for existing items (may be null).</param>
		/// <remarks>Derived classes will implement this method to validate the uniqueness of new keys.</remarks>
		protected internal virtual void ValidateKeyDoesNotExist( string key, IKeyedSubObject ignoreObject )
		{
            // With caching on, uniqueness is checked by a dictionary lookup instead of scanning
            // the list, and empty keys are handled by that method's own rules.
            if( this.UseCachedKeysResolved )
            {
                this.ValidateKeyDoesNotExistUsingCachedKeys(key, ignoreObject);
                return;
            }

            // If empty keys are acceptable, we'll still want to validate that multiple empty
            // keys shouldn't exist in the collection.
            // 
            if (key == null || key.Length == 0)
            {
                // When several empty keys are allowed, an empty key falls through to IndexOf,
                // which always returns -1 for it, so it passes the check.
                if (this.AllowMultipleEmptyKeys == false)
                {
                    for (int i = 0, count = this.List.Count; i < count; i++)
                    {
                        // This cast assumes every stored item derives from KeyedSubObjectBase, not
                        // merely that it implements IKeyedSubObject.
                        string existingKey = ((KeyedSubObjectBase)this.List[i]).Key;

                        if (existingKey == null || existingKey.Length <= 0)
                        {
                            // Don't throw an exception if the duplicate is the current element.
                            //
                            if (this.List[i] != ignoreObject)
                                throw new ArgumentException(SR.GetString("LE_ArgumentException_15"));
                        }
                    }

                    return;
                }
            }

            // Interning is forced off here, so the check uses a current-culture, case-insensitive
            // string compare on every item.
            int index = this.IndexOf(key, false);

            if (index >= 0)
            {
                // Don't throw an exception if the duplicate is the current element and is NOT null
                //
                if (ignoreObject != null)
                {
                    // Any exception from the index lookup is swallowed, and the duplicate is then
                    // reported as an ArgumentException.
                    try
                    {
                        // Compare the indexes rather than the objects.
                        //
                        if ( index == this.IndexOf( ignoreObject ) )
                            return;
                    }
                    catch ( Exception )
                    {
                    }
                }
                throw new ArgumentException(SR.GetString("LE_ArgumentException_13"), SR.GetString("LE_ArgumentException_14"));
            }
		}
		#endregion ValidateKeyDoesNotExist

        #endregion Public methods

        #region Protected methods and properties

        #region All

		/// <summary>
		/// Returns an array of all of the items in the collection.
		/// </summary>
		/// <value>The all.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override object[] All
		{
			get
			{
                return base.All;
			}
			set
			{
				// verify that the collction is writable
				if (this.IsReadOnly)
					throw new NotSupportedException();

				// The old items are notified of their removal and the key cache is invalidated as
				// the list is cleared. Each new item is then validated and added in array order.
				this.InternalClear();

				if ( null != value && value.Length > 0 )
				{
					foreach (IKeyedSubObject item in value)
					{
						InternalAdd(item);
					}
				}
			}
		}

		#endregion All

		#region CreateArray

		/// <summary>
		/// Returns an empty array of the type specific to this collection that can be used to keep the collection's  All property from boxing elements.
		/// </summary>
		/// <returns>An empty array of the type specific to this collection that can be used to keep the collection's  All property from boxing elements.</returns>
		protected override object[] CreateArray()
		{
			return new IKeyedSubObject[this.Count];
		}

		#endregion CreateArray

        #region CopyTo

        /// <summary>
        /// Copies all the items in this collection to an IKeyedObject-derived array starting off the specified index.
        /// </summary>
        /// <param name="array">The IKeyedObject-derived array to copy items to.</param>
        /// <param name="index">The starting index in the array to write the items to.</param>
        public virtual void CopyTo(IKeyedSubObject[] array, int index)
        {
            this.List.CopyTo(array, index);
        }

        #endregion CopyTo       

        #region Contains

        /// <summary>
        /// Determines whether an element is in the SubObjectsCollectionBase.
        /// </summary>
        /// <param name="value">The Object to check if contained in this collection.</param>
        /// <returns>true if the item is found in the collection; otherwise, false.</returns>
        public bool Contains(IKeyedSubObject value)
        {
            return this.List.Contains(value);
        }

        #endregion Contains

        #region IndexOf

        /// <summary>
        /// Determines the index of a specific item in the collection.
        /// </summary>
        /// <param name="value">The Object to locate in the SubObjectsCollectionBase.</param>
        /// <returns>The index of the item, or -1 if the key isn't in this collection.</returns>
        public int IndexOf(IKeyedSubObject value)
        {
            return this.List.IndexOf(value);
        }

        #endregion IndexOf

        #region InternalAdd

        /// <summary>
        /// Internal routine that performs the actual add.
        /// </summary>
        /// <param name="obj">An IKeyedObject-derived object to add to the collection.</param>
        /// <returns>The index of the new object</returns>
        protected int InternalAdd(IKeyedSubObject obj)
		{
			if (obj == null)
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_15") );

			// The key is validated before the item enters the list, so a duplicate or rejected key
			// leaves the collection unchanged.
			this.ValidateKey( obj.Key );
			int index = this.List.Add(obj);

			obj.OnAddedToCollection( this );

            // The new item is added to the cache incrementally. This assumes the dictionary
            // already exists; if it is still null, as before any KeyDictionary access, the indexer
            // call fails.
            if (this.UseCachedKeysResolved)
                this.AddItemToCache(obj);
			
			return index;
        }

        #endregion InternalAdd

        #region InternalInsert
        
        /// <summary>
        /// Inserts an item in the collection at a specified index.
        /// </summary>
        /// <param name="index">The index to insert the item at.</param>
        /// <param name="value">A IKeyedObject-derived object to insert.</param>
        protected void InternalInsert(int index, IKeyedSubObject value)
        {
            // No null check is made here, so a null value fails when its Key is read.
            this.ValidateKey(value.Key);
            this.List.Insert(index, value);
            value.OnAddedToCollection(this);

            if (this.UseCachedKeysResolved)
                this.AddItemToCache(value);
		}

		#endregion InternalInsert

		#region InternalClear
		
		/// <summary>
		/// Internal routine that performs the actual clear.
		/// </summary>
		protected void InternalClear()
		{
			// JJD 10/08/03 - Added support for IKeyedObject notifications
			for ( int i = 0; i < this.Count; i++ )
				((IKeyedSubObject)this.GetItem( i ) ).OnRemovedFromCollection( this );

			this.List.Clear();

            // A clear only marks the cache stale, and the next KeyDictionary access rebuilds it.
            if (this.UseCachedKeysResolved)
                this.OnListChanged();
        }

		#endregion InternalClear

		#region InternalRemove
		
		/// <summary>
		/// Internal routine that performs the actual remove.
		/// </summary>
		/// <param name="value">An <see cref="IKeyedSubObject"/> derived object to remove from the collection</param>
		protected void InternalRemove(IKeyedSubObject value)
		{
			// JJD 10/08/03 - Added support for IKeyedObject notifications
			value.OnRemovedFromCollection( this );

			this.List.Remove(value);

            if (this.UseCachedKeysResolved)
                this.RemoveItemFromCache(value);
        }

		#endregion InternalRemove

		#region InternalRemoveAt

		/// <summary>
		/// Internal routine that performs the actual remove.
		/// </summary>
		/// <param name="index">Removes the item in the collection at the specified index.</param>
		protected void InternalRemoveAt(int index)
		{
			// The item is fetched before removal, so its key can still be dropped from the cache
			// afterwards.
			IKeyedSubObject item = (IKeyedSubObject)this.GetItem( index );

			// JJD 10/08/03 - Added support for IKeyedObject notifications
			item.OnRemovedFromCollection( this );
			
			this.List.RemoveAt(index);

            if (this.UseCachedKeysResolved)
                this.RemoveItemFromCache(item);
        }

        #endregion InternalRemoveAt

        #region CacheKeys
        /// <summary>
		/// Returns true if we should cache the keys of items in the collectio
		/// </summary>
		/// <remarks>This is virtual, allowing derived classes to set cache keys on and off based on circumstances</remarks>
		protected virtual bool CacheKeys
		{
			get { return false; }
        }
        #endregion CacheKeys

        #region OnKeyChanging
        /// <summary>
        /// Fires right before an item's key is changing. This will allow us to update the
        /// collections keys cache, if cached properties are being used.
        /// </summary>
        protected internal void OnKeyChanging(IKeyedSubObject item, string oldKey, string newKey)
        {
            if (!this.UseCachedKeysResolved)
                return;

            // The old key is removed before the new one is added, so an item whose key changes
            // only in case is not left stored under both spellings. The key strings are used
            // exactly as passed in.
            this.RemoveItemFromCache(oldKey);

            this.AddItemToCache(item, newKey);
        }
        #endregion OnKeyChanging

        #region OnListChanged
        /// <summary>
        /// Invalidates the cached keys.
        /// </summary>
        protected void OnListChanged()
        {
            cachedKeysDictionaryNeedsRebuilding = true;
        }
        #endregion OnListChanged

        #region PreventSerialization

        /// <summary>
        /// Gets a flag indicating whether the collection should be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal virtual bool PreventSerialization { get { return false; } }

        #endregion PreventSerialization
        #endregion Protected methods and properties

        #region Private methods

        #region Item Caching Methods
        #region AddItemToCache

        private void AddItemToCache(IKeyedSubObject item)
        {
            string key = this.GetItemKey(item);
            this.AddItemToCache(item, key);
        }

        private void AddItemToCache(IKeyedSubObject item, string key)
        {
            // A null key is stored as an empty string, so null and empty keys share one dictionary
            // slot.
            if (key == null)
                key = string.Empty;

            // We should only allow one empty key if AllowMultipleEmptyKeys = false
            //
            if (this.AllowMultipleEmptyKeys && key.Length == 0)
                return;

            // The indexer overwrites any existing entry instead of throwing as Add would, so the
            // last item stored under a key wins.
            this.keyDictionary[key] = item;
        }
        #endregion AddItemToCache

        #region GetItemKey
        private string GetItemKey(IKeyedSubObject item)
        {
            string key;

            if (this.InternStrings && item is IKeyedSubObjectEx)
                key = ((IKeyedSubObjectEx)item).KeyLowercaseInterned;
            else
                key = item.Key;

            return key;
        }
        #endregion GetItemKey

        #region GetItemUsingCache

        private IKeyedSubObject GetItemUsingCachedKeys(string key, bool throwException)
        {
            // Ignore the empty key if multiple empty keys are allowed
            //
            IKeyedSubObject result = null;
            bool foundResult = false;
            // Null and empty keys are never looked up, so an item with an empty key cannot be
            // found through the cache.
            if (key != null && key.Length > 0)
                foundResult = this.KeyDictionary.TryGetValue(key, out result);

            if (foundResult)
                return result;
            if (throwException)
                throw new ArgumentException(SR.GetString("LE_ArgumentException_10", key), SR.GetString("LE_ArgumentException_11"));
            return null;
        }
        #endregion GetItemUsingCache

        #region RemoveItemFromCache

        private void RemoveItemFromCache(IKeyedSubObject item)
        {
            string key = this.GetItemKey(item);
            this.RemoveItemFromCache(key);
        }

        private void RemoveItemFromCache(string key)
        {
            if (key == null)
                key = string.Empty;

            // Ignore the empty key if multiple empty keys are allowed
            //
            if (this.AllowMultipleEmptyKeys && key.Length == 0)
                return;

            // Removing a key that is not present does nothing.
            this.keyDictionary.Remove(key);
        }
        #endregion RemoveItemFromCache

        #region VerifyCachedKeys

        private void VerifyCachedKeys()
        {
            if (!this.cachedKeysDictionaryNeedsRebuilding)
                return;
            // The flag is cleared before the caching check. If caching is off at this point, no
            // rebuild happens until the next OnListChanged.
            this.cachedKeysDictionaryNeedsRebuilding = false;

            if (!this.UseCachedKeysResolved)
                return;

            // The comparer ignores case in the current culture, which differs from the invariant
            // lowering used when keys are interned.
            this.keyDictionary = new Dictionary<string, IKeyedSubObject>(this.Count, StringComparer.CurrentCultureIgnoreCase);

            for (int i = 0; i < this.List.Count; i++)
            {
                IKeyedSubObject item = (IKeyedSubObject)this.GetItem(i);
                this.AddItemToCache(item);
            }
        }
        #endregion VerifyCachedKeys

        #region ValidateKeyDoesNotExistUsingCache
        private void ValidateKeyDoesNotExistUsingCachedKeys(string key, IKeyedSubObject ignoreObject)
        {
            // Convert null keys to empty strings
            // We use the empty string as the key if null, so to retrieve an EmptyKeyItem, pass empty string not null
            //
            if (key == null)
                key = string.Empty;

            IKeyedSubObject existingItem = null;
            // A null key was mapped to an empty string above. The empty key is found here only
            // when multiple empty keys are disallowed, since only then is it cached.
            bool keyExists = this.KeyDictionary.TryGetValue(key, out existingItem);

            if (!keyExists)
                return;

            // Don't throw an exception if the duplicate is the current element.
            //
            if (existingItem == ignoreObject)
                return;

            throw new ArgumentException(SR.GetString("LE_ArgumentException_13"), SR.GetString("LE_ArgumentException_14"));

        } 
        #endregion ValidateKeyDoesNotExistUsingCache

        #endregion Item Caching Methods

        #endregion Private methods

        #endregion Methods
    }
}
