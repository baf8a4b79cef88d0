namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.Serialization;
    using System.Collections;
       using System.Drawing.Design;
    using System.ComponentModel.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using System.Security.Permissions;

    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;

    

	/// <summary>
	/// A collection of <see cref="GalleryToolItem"/> objects.
	/// <para class="body"><see cref="GalleryToolItemKeysCollection"/> objects are returned by the:
	/// <list type="bullet">
	/// <item><term><see cref="GalleryToolItemGroup.ItemKeys"/></term></item>
	/// <item><term><see cref="PopupGalleryTool.ItemKeys"/></term></item>
	/// </list>
	/// </para>
	/// </summary>
	/// <seealso cref="GalleryToolItemGroup"/>
	/// <seealso cref="PopupGalleryTool"/>
	/// <seealso cref="GalleryToolItem"/>
	/// <seealso cref="GalleryToolItemCollection"/>
    [Serializable()]
    [ListBindable(false)]
    [Editor(typeof(GalleryToolItemKeysCollection.GalleryToolItemKeysCollectionUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public class GalleryToolItemKeysCollection : KeyedSubObjectsCollectionBase, ISerializable, IList, ICollection, IEnumerable
    {
        #region Member Variables

        private bool isHookedToGallery = false;
        private object owner;

        private List<string> itemKeys = new List<string>();
        private int lastItemsVersion = -1;

        private PopupGalleryTool cachedGalleryTool;
        private GalleryToolItemGroup cachedGroup;

        #endregion Member Variables

        #region Constructor

        /// <summary>
        /// Creates a new instance of this collection.
        /// </summary>
        /// <param name="owner">The <see cref="PopupGalleryTool"/> owner of this collection.</param>
        public GalleryToolItemKeysCollection(PopupGalleryTool owner)
        {
            this.owner = owner;

            UltraToolbarsManager toolbarsManager = owner.ToolbarsManager;
            if (toolbarsManager != null && toolbarsManager.Initialized)
                this.isHookedToGallery = true;
        }

        /// <summary>
        /// Creates a new instance of this collection.
        /// </summary>
        /// <param name="owner">The owner of this collection.</param>
        public GalleryToolItemKeysCollection(GalleryToolItemGroup owner)
        {
            Initialize(owner);
        }

        /// <summary>
        /// Used for serialization of items.
        /// </summary>
        /// <seealso cref="GalleryToolItem"/>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Streaming context</param>
        protected GalleryToolItemKeysCollection(SerializationInfo info, StreamingContext context)
        {
            // Each key was written under its index as the entry name, so any string-valued entry
            // other than "Tag" is treated as a key. The only other entry read is "Tag".
            foreach (SerializationEntry entry in info)
            {
                if (entry.Name != "Tag" && entry.Value is string)
                {
                    string key = (string)Utils.DeserializeProperty(entry, typeof(string), null);

                    if (key != null)
                        this.Add(key);
                }
                else
                    switch (entry.Name)
                    {
                        case "Tag":
                            this.DeserializeTag(entry);
                            break;
                    }
            }
        }

        #endregion Constructor

        #region ISerializable Members

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
            for (int i = 0; i < this.Count; i++)
            {
                // Entry names are the position, "0", "1", …, and the values are the item keys.
                Utils.SerializeProperty(info, i.ToString(), this[i].Key);
            }

            this.SerializeTag(info);
        }

        #endregion ISerializable Members

        #region Base Overrides

        /// <summary>
        /// Returns a boolean indicating if duplicate keys are allowed.
        /// </summary>
        public override bool AllowDuplicateKeys
        {
            get { return false; }
        }

        /// <summary>
        /// Returns whether empty keys are supported.
        /// </summary>
        public override bool AllowEmptyKeys
        {
            get { return false; }
        }

        /// <summary>
        /// Property: number of items in the collection.
        /// </summary>
        public override int Count
        {
            get
            {
                VerifyContents();
                return base.Count;
            }
        }

        /// <summary>
        /// Gets the initial capacity for the collection.
        /// </summary>
        protected override int InitialCapacity
        {
            get
            {
                return 5;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="GalleryToolItemKeysCollection"/> is read-only.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Resets the cached items gallery tool.
        /// </summary>
        protected override void OnDispose()
        {
            PopupGalleryTool galleryItem = this.GalleryTool;
            if (galleryItem != null)
            {
                isHookedToGallery = false;
            }

            this.InternalClear(false, true);

            this.owner = null;
            this.cachedGalleryTool = null;
            this.cachedGroup = null;

            base.OnDispose();
        }

        /// <summary>
        /// Returns true if serialization of the collection should be prevented.
        /// </summary>
        /// <seealso cref="GalleryToolItem"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal override bool PreventSerialization
        {
            get
            {
                return 0 == this.Count;
            }
        }

        #endregion Base Overrides

        #region Public Methods

        /// <summary>
        /// Adds a <see cref="GalleryToolItem"/> to the collection
        /// </summary>
        /// <param name="key">The item to add to the collection. The item must already exist in the gallery</param>
        /// <returns>The <see cref="GalleryToolItem"/> which was added.</returns>
        public GalleryToolItem Add(string key)
        {
            // When hooked, the key must resolve to an item already in the gallery or an
            // ArgumentException is thrown. When not hooked, only the key is stored, unchecked, and
            // null is returned.
            if (this.isHookedToGallery)
            {
                GalleryToolItem item = this.GalleryTool.Items[key];
                if (item != null)
                {
                    this.InternalAdd(this.Count, item);
                    return item;
                }
                else
                    throw new System.ArgumentException("An item with the specified key does not exist in the gallery.");
            }
            else
            {
                this.itemKeys.Add(key);
            }

            return null;
        }

        /// <summary>
        /// Adds a range of keys to the collection.
        /// </summary>
        /// <param name="keys">Array of keys of <see cref="GalleryToolItem"/> objects to add</param>
        public void AddRange(string[] keys)
        {
            foreach (string key in keys)
                this.Add(key);
        }

        /// <summary>
        /// Clears the collection.
        /// </summary>
        new public void Clear()
        {
            this.InternalClear(true, true);
        }

        /// <summary>
        /// Inserts a key at the specified index.
        /// </summary>
        /// <param name="index">The index of the insert.</param>
        /// <param name="key">The key to insert.</param>
        public void Insert(int index, string key)
        {
            // Follows the same hooked/unhooked split as Add. In the unhooked state the index
            // addresses itemKeys directly.
            if (this.isHookedToGallery)
            {
                GalleryToolItem item = this.GalleryTool.Items[key];
                if (item != null)
                {
                    this.InternalAdd(index, item);
                }
                else
                    throw new System.ArgumentException("An item with the specified key does not exist in the gallery.");
            }
            else
                this.itemKeys.Insert(index, key);
        }
        
        
        /// <summary>
        /// Removes an item from the collection
        /// </summary>
        /// <param name="key">The item to remove from the collection</param>
        public void Remove(string key)
        {
            // A key that is not present is ignored in both states.
            if (this.isHookedToGallery)
            {
                GalleryToolItem item = this[key];
                if (item != null)
                    this.InternalRemove(item);
            }
            else
                this.itemKeys.Remove(key);
        }

        /// <summary>
        /// Removes an item from the collection
        /// </summary>
        /// <param name="index">The index of the item to remove from the collection</param>
        public void RemoveAt(int index)
        {
            if (this.isHookedToGallery)
            {
                GalleryToolItem item = this[index];
                if (item != null)
                    this.InternalRemove(item);
            }
            else
                this.itemKeys.RemoveAt(index);
        }
        
        
        /// <summary>
        /// Returns the collection to a default state
        /// </summary>
        public void Reset()
        {
            this.ResetTag();
            this.Clear();
        }

		/// <summary>
		/// Returns true if the collection contains any <see cref="GalleryToolItem"/>
		/// objects whose settings differ from defaults.
		/// </summary>
        public bool ShouldSerialize()
        {
            return this.ShouldSerializeTag() || 0 < this.Count;
        }

        #endregion Public Methods

        #region Internal Methods

        /// <summary>
        /// Makes a new copy of this collection but without the reference to the original owner.
        /// </summary>
        /// <param name="newGroup"></param>
        /// <returns></returns>
        internal GalleryToolItemKeysCollection Clone( GalleryToolItemGroup newGroup )
        {
            // The new collection's hook state comes from this one, not from newGroup, so a hooked
            // clone reuses the same item instances.
            GalleryToolItemKeysCollection newKeys = new GalleryToolItemKeysCollection(newGroup);
            newKeys.isHookedToGallery = this.isHookedToGallery;
            if (this.isHookedToGallery)
            {
                foreach (GalleryToolItem item in this)
                    newKeys.InternalAdd(newKeys.Count, item);
            }
            else
                newKeys.itemKeys = new List<string>(this.itemKeys); 
            

            return newKeys;
        }

        /// <summary>
        /// Returns the number of columns in the specified row
        /// </summary>
        /// <param name="row">The row to get the columns for</param>
        /// <param name="layoutColumns">The number of columns in the layout</param>
        /// <returns>The number of columns filled in row.</returns>
        internal int GetColumnsInRow(int row, int layoutColumns)
        {
            // Items fill rows left to right. A new row starts when adding the next item's
            // ColumnSpan would go past layoutColumns, unless the row is still empty. For example,
            // with 4 columns and spans 2,2,3,1 the rows are [2,2] and [3,1], so
            // GetColumnsInRow(0)=4.
            int virtualRow = 0;
            int columnsInRow = 0;
            foreach (GalleryToolItem item in this)
            {
                // The columnsInRow != 0 check lets an item wider than the layout sit alone in its
                // own row instead of looping forever.
                if (columnsInRow != 0 && columnsInRow + item.ColumnSpan > layoutColumns)
                {
                    if (virtualRow == row)
                        return columnsInRow;

                    columnsInRow = 0;
                    virtualRow++;
                }

                columnsInRow += item.ColumnSpan;
            }

            // This is reached for the last row, and also for a row past the end, where the last
            // row's width is returned.
            return columnsInRow;

        }

        /// <summary>
        /// Returns the item at the specified location
        /// </summary>
        /// <param name="row">The row of the item to return</param>
        /// <param name="column">The the solum of the item to return</param>
        /// <param name="layoutColumns">The number of columns in the layout</param>
        /// <returns>Returns the item at the specified location</returns>
        internal GalleryToolItem GetItem(int row, int column, int layoutColumns)
        {
            int virtualRow = 0;
            int virtualColumn = 0;
            foreach (GalleryToolItem item in this)
            {
                if (virtualColumn != 0 &&
                    virtualColumn + item.ColumnSpan > layoutColumns)
                {
                    virtualColumn = 0;
                    virtualRow++;
                }

                // Returns the item whose span covers the column. For example, with spans 2,1 in
                // row 0, column 1 gives the first item and column 2 gives the second.
                if (virtualRow == row && 
                    virtualColumn + item.ColumnSpan >= column + 1)
                {
                    return item;
                }

                virtualColumn += item.ColumnSpan;
            }

            return null;
        }

        /// <summary>
        /// Gets an array of keys that the collection contains
        /// </summary>
        /// <returns>A new array of all keys contained in the collection.</returns>
        internal string[] GetKeys()
        {
            return this.itemKeys.ToArray();
        }

        /// <summary>
        /// Returns the number of rows used by this collection.
        /// </summary>
        /// <param name="layoutColumns">The number of columns in the layout.</param>
        /// <returns>The number of rows filled in by this collection given the specified number of columns.</returns>
        internal int GetRows(int layoutColumns)
        {
            // An empty collection has zero rows. Otherwise counting starts at one, and each wrap
            // adds another row.
            int rows = 0;

            if (0 < this.Count)
            {
                rows++;
                int columnsInRow = 0;

                foreach (GalleryToolItem item in this)
                {
                    if (columnsInRow != 0 && columnsInRow + item.ColumnSpan > layoutColumns)
                    {
                        columnsInRow = 0;
                        rows++;
                    }

                    columnsInRow += item.ColumnSpan;
                }
            }

            return rows;
        }


        /// <summary>
        /// Returns the virtual location for the specified item based on the current number of columns
        /// </summary>
        /// <param name="item">The item to get the virtual loction for</param>
        /// <param name="layoutColumns">The number of columns in the layout</param>
        /// <returns>The virtual location for the specified item</returns>
        internal Point GetVirtualLocation(GalleryToolItem item, int layoutColumns)
        {
            //Verify that this list contains the specified item
            if (!this.Contains(item))
            {
                return Point.Empty;
            }

            Point virtualLocation = new Point(0,0);
            foreach (GalleryToolItem curItem in this)
            {
                if (0 != virtualLocation.X && 
                    virtualLocation.X + curItem.ColumnSpan > layoutColumns)
                {
                    virtualLocation.X = 0;
                    virtualLocation.Y++;
                }

                if (curItem == item)
                    return virtualLocation;

                virtualLocation.X += curItem.ColumnSpan;
            }

            return virtualLocation;
        }

        /// <summary>
        /// Resolves the keys stored before the toolbars manager was initialized. It does nothing
        /// until the manager exists and is initialized, and it runs only once per unhooked period.
        /// </summary>
        internal void HookupAllSubObjects()
        {
            UltraToolbarsManager toolbarsManager = this.GalleryTool.ToolbarsManager;
            if (toolbarsManager == null ||
                !toolbarsManager.Initialized)
                return;

            if (this.isHookedToGallery)                         
                return;
            
            if (this.GalleryTool == null)
                throw new InvalidOperationException("This collection's associated owner does not belong to a gallery");
			

            // The flag is set before AddRange so that Add takes the hooked path and looks each key
            // up. itemKeys is cleared first because InternalAdd inserts each key again.
            this.isHookedToGallery = true;

            // Keys are copied to an array because itemKeys is cleared and then refilled while the
            // copy is iterated.
            string[] keys = this.itemKeys.ToArray();
            this.itemKeys.Clear();
            this.AddRange(keys);
        }

        /// <summary>
        /// Initializes the tool
        /// </summary>
        /// <param name="owningGroup">The group that contains the specified items</param>
        internal void Initialize(GalleryToolItemGroup owningGroup)
        {
            this.ResetCache();
            this.owner = owningGroup;
            PopupGalleryTool gallery = owningGroup.GalleryTool;
            if (gallery != null)
            {
                UltraToolbarsManager toolbarsManager = gallery.ToolbarsManager;
                if (toolbarsManager != null && toolbarsManager.Initialized)
                    isHookedToGallery = true;
            }
        }

        internal void InternalAdd(int index, GalleryToolItem item)
        {
            item.VerifyNotDisposed();
            this.VerifyContents();

            // This way we'll know when its properties change.
            //
            item.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            base.InternalInsert(index, item);

            // itemKeys is kept in step with the base list: same index, same order. InternalRemove
            // and VerifyContents rely on this when they remove keys by position.
            this.itemKeys.Insert(index, item.Key);
            // Notify the toolbarsmanager that this collection changed so it
            // can keep track of visible items...
            //
            this.NotifyPropChange(PropertyIds.Items);
        }

        /// <summary>
        /// notifyListeners also controls the contents check, so dispose and unhook clear without
        /// touching the gallery or raising a change.
        /// </summary>
        internal void InternalClear(bool notifyListeners, bool removeKeys)
        {
            if (notifyListeners)
                this.VerifyContents();

            // Handlers are removed before base.InternalClear while the items are still reachable
            // through enumeration.
            foreach (GalleryToolItem tool in this)
                tool.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            base.InternalClear();

            // UnhookAllSubObjects passes false here so the keys survive while the resolved items
            // are dropped; HookupAllSubObjects can later resolve them again.
            if (removeKeys)
                this.itemKeys.Clear();

            
            if (notifyListeners)
                this.NotifyPropChange(PropertyIds.Items);
        }

        internal void InternalRemove(GalleryToolItem item)
        {
            if (item == null)
            {
                return;
            }

            this.VerifyContents();
            // The index is taken before base.InternalRemove so the matching key can be removed
            // from itemKeys at the same position.
            int index = this.IndexOf(item);
            if (0 <= index)
            {
                base.InternalRemove(item);
                this.itemKeys.RemoveAt(index);
            }

            // The handler is unhooked even when the item was not found, so a stray subscription is
            // still released.
            item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            // Notify the toolbarsmanager that this collection changed so it
            // can keep track of visible items...
            //
            this.NotifyPropChange(PropertyIds.Items);
        }

        /// <summary>
        /// Navigates in the specified direction.
        /// </summary>
        /// <param name="startItem">The item to start from</param>
        /// <param name="direction">The direction to navigate</param>
        /// <param name="wrapAround">True if navigation should wrap around. False to stop on the start item.</param>
        /// <param name="layoutColumns">The number of columns in the layout</param>
        /// <returns>The <see cref="GalleryToolItem"/> in the collection at the specified location or null if it can't be found.</returns>
        internal GalleryToolItem NavigateFromItem(GalleryToolItem startItem, NavigationAction direction, bool wrapAround, int layoutColumns)
        {
            return NavigateFromItem(startItem, direction, this.GetVirtualLocation(startItem, layoutColumns).X, wrapAround, layoutColumns);
        }

        /// <summary>
        /// Useful for navigation with the keyboard.  Differs from NavigateFromItem in that the start is given in terms of a virtual grid
        /// location.
        /// </summary>
        /// <param name="startItem"></param>
        /// <param name="direction"></param>
        /// <param name="startingColumn"></param>
        /// <param name="wrapAround"></param>
        /// <param name="layoutColumns"></param>
        /// <returns>The item being navigated to or null.</returns>
        internal GalleryToolItem NavigateFromItem(GalleryToolItem startItem, NavigationAction direction, int startingColumn, bool wrapAround, int layoutColumns)
        {
            // The virtual location is a representation of the grid, ignoring any column spans...
            // Without a start item there is no current location.
            //
            Point virtualLocation;
            // A null start item gives (-1,-1). Each direction then picks its own entry point, such
            // as the last row for Up or the first row for Down.
            if (startItem == null)
            {
                virtualLocation = new Point(-1, -1);
            }
            else
                virtualLocation = this.GetVirtualLocation(startItem, layoutColumns);


            switch (direction)
            {
                case NavigationAction.Up:

                    // Our original row (call this first so that we force contents to verify, but make sure to do it before we make any...
                    //
                    int rows = this.GetRows(layoutColumns);

                    int newRow = virtualLocation.Y;
                    // With no current row, Up starts from one past the last row so the first
                    // decrement lands on the last row.
                    if (newRow < 0)
                        newRow = rows;

                    // If we are already at the virtual top, get last item...
                    //
                    if (startingColumn < 0)
                        startingColumn = this.GetColumnsInRow(rows - 1, layoutColumns) - 1;


                    // Step through rows until we find one that has a valid item in the current column...
                    // We do this to allow for cases where an item in the starting column may span multiple rows, so we need to
                    // ignore those rows until we get to the last row operated...
                    //
                    do
                    {
                        --newRow;
                        if (newRow < 0)
                            return null;
                    } while (startingColumn >= this.GetColumnsInRow(newRow, layoutColumns));

                    virtualLocation.Y = newRow;
                    virtualLocation.X = startingColumn;

                    break;

                case NavigationAction.Down:

                    // Our original row (call this first so that we force contents to verify, but make sure to do it before we make any...
                    //
                    int rows2 = this.GetRows(layoutColumns);

                    int newRow2 = virtualLocation.Y;
                    if (newRow2 < 0)
                        newRow2 = -1;

                    // If we are already at the virtual start, get first item...
                    //
                    if (startingColumn < 0)
                        startingColumn = 0;


                    // Step through rows until we find one that has a valid item in the current column...
                    // We do this to allow for cases where an item in the starting column may span multiple rows, so we need to
                    // ignore those rows until we get to the last row operated...
                    //
                    do
                    {
                        ++newRow2;
                        // Moving past the last row returns null.
                        if (newRow2 >= rows2)
                            return null;

                    } while (startingColumn >= this.GetColumnsInRow(newRow2, layoutColumns));

                    virtualLocation.Y = newRow2;
                    virtualLocation.X = startingColumn;

                    break;

                case NavigationAction.Left:

                    if (virtualLocation.Y < 0)
                        virtualLocation.Y = this.GetRows(layoutColumns) - 1;

                    // This moves one virtual column left, so from inside a wide item it can land
                    // on that same item. At column 0 it wraps to the row's last column, or stays
                    // at 0.
                    virtualLocation.X = startingColumn - 1;
                    if (virtualLocation.X < 0)
                    {
                        if (wrapAround)
                            virtualLocation.X = this.GetColumnsInRow(virtualLocation.Y, layoutColumns) - 1;
                        else
                            virtualLocation.X = 0;
                    }

                    break;


                case NavigationAction.Right:
                    if (virtualLocation.Y < 0)
                        virtualLocation.Y = 0;

                    if (startItem == null)
                        virtualLocation.X = 0;
                    else
                        virtualLocation.X = startingColumn + startItem.ColumnSpan;

                    // Past the row end, Right wraps to column 0 of the same row, or is clamped to
                    // the last column.
                    if (virtualLocation.X >= this.GetColumnsInRow(virtualLocation.Y, layoutColumns))
                    {
                        if (wrapAround)
                            virtualLocation.X = 0;
                        else
                            virtualLocation.X = this.GetColumnsInRow(virtualLocation.Y, layoutColumns) - 1;
                    }

                    break;


                case NavigationAction.Home:
                    virtualLocation.Y = 0;
                    virtualLocation.X = 0;

                    break;

                case NavigationAction.End:
                    // End resolves to the last column of the last row. On an empty collection
                    // GetItem then returns null.
                    virtualLocation.Y = this.GetRows(layoutColumns) - 1;
                    virtualLocation.X = this.GetColumnsInRow(virtualLocation.Y, layoutColumns) - 1;

                    break;

                default:
                    return null;
            }
            // Every direction ends by mapping the virtual cell back to the item that covers it. A
            // cell with no item yields null.
            return this.GetItem(virtualLocation.Y, virtualLocation.X, layoutColumns);
        }

        /// <summary>
        /// Leaves the stored keys in place so a later HookupAllSubObjects restores the same list.
        /// </summary>
        internal void UnhookAllSubObjects()
        {
            if (!isHookedToGallery)
                return;
                
            this.isHookedToGallery = false;
            this.InternalClear(false, false);
        }

        #endregion Internal Methods

        #region Private Methods

        /// <summary>
        /// Clears the cachedGalleryTool
        /// </summary>
        private void ResetCache()
        {
            this.cachedGalleryTool = null;
            this.cachedGroup = null;
        }

        /// <summary>
        /// Drops any item that has been disposed or is no longer in the gallery's Items. Count,
        /// both indexers, enumeration and the mutators all call this first, so callers never see a
        /// stale item.
        /// </summary>
        private void VerifyContents()
        {
            PopupGalleryTool galleryTool = this.GalleryTool;

            if (galleryTool == null)
                return;

            GalleryToolItemCollection galleryItems = galleryTool.Items;
            // Pruning runs only when the gallery's item collection version differs from the one
            // last seen, so repeated reads cost one comparison until the gallery changes.
            if (galleryItems.Version != this.lastItemsVersion)
            {
				this.lastItemsVersion = galleryItems.Version;

                // Walks by index with i-- after each removal so the slot just vacated is
                // rechecked; the parallel itemKeys entry is removed at the same index to keep both
                // lists aligned.
                for (int i = 0; i < base.Count; i++)
                {
                    GalleryToolItem item = this.GetItem(i) as GalleryToolItem;
                    if ( (item.Disposed || !galleryItems.Contains(item) ))
                    {
                        this.InternalRemoveAt(i);
                        this.itemKeys.RemoveAt(i);
                        i--;
                    }
                }
            
            }
        }

        #endregion Private Methods

        #region Public Properties

        /// <summary>
        /// Retrieves a <see cref="GalleryToolItem"/> from the collection.
        /// </summary>
        public GalleryToolItem this[int index]
        {
            get
            {
                this.VerifyContents();
                return (GalleryToolItem)this.GetItem(index);
            }
        }

        /// <summary>
        /// Retrieves a <see cref="GalleryToolItem"/> from the collection.
        /// </summary>
        public GalleryToolItem this[string key]
        {
            get
            {
                this.VerifyContents();
                return (GalleryToolItem)this.GetItem(key);
            }
        }

        /// <summary>
        /// Returns a reference to the owning <see cref="UltraToolbarsManager"/>
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraToolbarsManager ToolbarsManager
        {
            get
            {
                if (this.GalleryTool != null)
                    return this.GalleryTool.ToolbarsManager;

                return null;
            }
        }

        /// <summary>
        /// Gets the parent <see cref="PopupGalleryTool"/> for this collection
        /// </summary>
        internal PopupGalleryTool GalleryTool
        {
            get
            {
                if (this.cachedGalleryTool != null)
                    return this.cachedGalleryTool;
                // The owner is either a PopupGalleryTool or a GalleryToolItemGroup. Once a gallery
                // is found it is cached until ResetCache or dispose, and a null result is not
                // cached.
                PopupGalleryTool galleryTool = this.owner as PopupGalleryTool;
                if (null == galleryTool)
                    galleryTool = ((GalleryToolItemGroup)this.owner).GalleryTool;

                this.cachedGalleryTool = galleryTool;
                return galleryTool;
            }
        }

        /// <summary>
        /// Gets the parent <see cref="GalleryToolItemGroup"/>
        /// </summary>
        internal GalleryToolItemGroup Group
        {
            get
            {
                if (this.cachedGroup != null)
                    return this.cachedGroup;

                this.cachedGroup = this.owner as GalleryToolItemGroup;
                return this.cachedGroup;
            }
        }

        /// <summary>
        /// Returns the last version
        /// </summary>
        internal int LastItemsVersion
        {
            get
            {
                this.VerifyContents();
                return this.lastItemsVersion;
            }            
        }

        #endregion Public Properties

        #region IList Members

        int System.Collections.IList.Add(object value)
        {
            if (value == null)
                throw new ArgumentNullException("value", "Can't add a null value to a ItemKeys collection");

            string key = value as string;

            if (key != null)
            {
                this.Add(key);

                // Add puts new entries at the end, so the new index is Count - 1 in both states.
                // In the unhooked state Count reads the base list, not itemKeys.
                return this.Count - 1;
            }

            GalleryToolItem item = value as GalleryToolItem;
            if (item == null)
            {
                throw new ArgumentException(string.Format("Can't add a '{0}' object to a ItemKeys collection", value.GetType().Name));
            }

            // A GalleryToolItem is added through its key, so it still has to exist in the gallery
            // when hooked.
            this.Add(item.Key);

            return this.Count - 1;
        }

        void System.Collections.IList.Insert(int index, object value)
        {
            if (value == null)
                throw new ArgumentNullException("value", "Can't insert a null value into a ItemKeys collection");

            string key = value as string;

            if (key != null)
            {
                this.Insert(index, key);
                return;
            }

            GalleryToolItem item = value as GalleryToolItem;
            if (item == null)
            {
                throw new ArgumentException(string.Format("Can't insert a '{0}' object to a ItemKeys collection", value.GetType().Name));
            }

            this.Insert(index, item.Key);
        }

        bool System.Collections.IList.IsFixedSize
        {
            get
            {
                return false;
            }
        }

        void System.Collections.IList.Remove(object value)
        {
            if (value == null)
                throw new ArgumentNullException("Can't remove a null value from a ItemKeys collection");

            string key = value as string;

            if (key != null)
            {
                this.Remove(key);
                return;
            }

            GalleryToolItem item = value as GalleryToolItem;
            if (item == null)
                throw new ArgumentException(string.Format("Can't remove a '{0}' object from a ItemKeys collection", value.GetType().Name));

            this.Remove(item.Key);
        }

        object System.Collections.IList.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                throw new System.NotSupportedException("Set not supported in ItemKeys collection");

            }
        }

        IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // The enumerator runs the contents check on every step, so items removed from the
            // gallery during enumeration are skipped.
            return new GalleryToolItemKeysCollectionEnumerator(this);
        }

        bool System.Collections.IList.Contains(object value)
        {
            return base.Contains(value);
        }

        #endregion


		#region ItemsCollectionEnumerator Class

		private class GalleryToolItemKeysCollectionEnumerator : IEnumerator
		{
			#region Member Variables

			/// <summary>
			/// The items collection enumerated by this enumerator.
			/// </summary>
			private GalleryToolItemKeysCollection items;

			/// <summary>
			/// The current position of the enumerator.
			/// </summary>
			private int position = -1;

			#endregion Member Variables

			#region Constructor
			

			/// <summary>
			/// Constructor: creates a new instance of ItemsCollectionEnumerator.
			/// </summary>
			/// <param name="items">collection to enumerate</param>
			public GalleryToolItemKeysCollectionEnumerator(GalleryToolItemKeysCollection items)
			{
				this.items = items;
			}

			#endregion Constructor

			#region IEnumerator Members

			/// <summary>
			/// Moves to the next item in the collection.
			/// </summary>
			/// <returns>true if another items exists in the collection</returns>
			public bool MoveNext()
			{
				this.items.VerifyContents();
				// Count is read again on each step, so the end of enumeration follows any pruning
				// done by the contents check.
				if (this.position < this.items.Count - 1)
				{
					this.position++;
					return true;
				}
				else
				{
					return false;
				}
			}

			/// <summary>
			/// Returns the enumerator to its original state.
			/// </summary>
			public void Reset()
			{
				this.position = -1;
			}

			/// <summary>
			/// Gets the current <see cref="GalleryToolItem"/> item.
			/// </summary>
			object System.Collections.IEnumerator.Current
			{
				get
				{
					this.items.VerifyContents();
					return this.items.GetItem(this.position);
				}
			}

			#endregion IEnumerator Members

		}

		#endregion ItemsCollectionEnumerator Class

  #region GalleryToolItemKeysCollectionUITypeEditor


        /// <summary>
        /// A custom design time type editor which uses the <see cref="GalleryToolItemKeysCollectionEditorForm"/> to edit the item keys.
        /// </summary>
        public sealed class GalleryToolItemKeysCollectionUITypeEditor : UITypeEditor
        {

            #region Private Methods

            // Context saved for forwarding component change notifications.
            private ITypeDescriptorContext context;


            /// <summary>
            /// Gets the editor style used by the <see cref="EditValue"/> method.
            /// </summary>
            /// <param name="context">An <see cref="ITypeDescriptorContext"/> that can be used to gain additional context information.</param>
            /// <returns>A <see cref="UITypeEditorEditStyle"/> value that indicates the style of editor used by the <see cref="EditValue"/> method. If the <see cref="UITypeEditor"/> does not support this method, then <see cref="UITypeEditor.GetEditStyle"/> will return <see cref="UITypeEditorEditStyle.None"/>.</returns>
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }

            bool ignoreChangedEvents;
            bool ignoreChangingEvents;

            /// <summary>
            /// Edits the specified object's value using the editor style indicated by the <see cref="UITypeEditor.GetEditStyle"/> method.
            /// </summary>
            /// <param name="context">An <see cref="ITypeDescriptorContext"/> that can be used to gain additional context information.</param>
            /// <param name="provider">An <see cref="IServiceProvider"/> that this editor can use to obtain services.</param>
            /// <param name="value">The object to edit.</param>
            /// <returns></returns>
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                if (provider != null)
                {
                    // Access the Property Browser's UI display service, which can be
                    // used to display any Windows Form.
                    IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)(provider.GetService(typeof(IWindowsFormsEditorService)));

                    // If we cannot access the UI display service, simply return
                    // the value we passed in.
                    if (edSvc == null)
                        return value;

                    this.context = context;

                    // Determine the value type, ensuring we only try to display
                    // systems we know how to handle.
                    GalleryToolItemKeysCollection currItems = value as GalleryToolItemKeysCollection;
                    if (currItems == null)
                        return value;

                    // The keys are captured before the dialog opens so a cancel can restore the
                    // original list with Clear and AddRange.
                    string[] originalKeys = new string[currItems.Count];
                    for (int i = 0; i < originalKeys.Length; i++)
                    {
                        originalKeys[i] = currItems[i].Key;
                    }

                    // Create the editor form for the collection.
                    GalleryToolItemKeysCollectionEditorForm itemEditorForm = new GalleryToolItemKeysCollectionEditorForm(currItems);

                    // If the dialog is not accepted, the original keys are restored.
                    //
                    bool success = true;
                    try
                    {
                        // Hook the component change events while the dialog is shown so
                        // that changes are forwarded to the edited instance.
                        //
                        if (context != null)
                        {
                            IComponentChangeService changeService = (IComponentChangeService)context.GetService(typeof(IComponentChangeService));
                            if (changeService != null)
                            {
                                // The flags are reset for each edit so one change notification
                                // from this session can be forwarded.
                                ignoreChangingEvents = false;
                                ignoreChangedEvents = false;

                                changeService.ComponentChanged += new ComponentChangedEventHandler(OnComponentChanged);
                                changeService.ComponentChanging += new ComponentChangingEventHandler(OnComponentChanging);
                            }
                        }


                        // OK keeps the edits. Any other result falls through, success becomes
                        // false, and the finally block restores the snapshot.
                        if (edSvc.ShowDialog(itemEditorForm) == DialogResult.OK)
                        {
                            return value;
                        }

                        success = false;

                    }
                    finally
                    {
                        // The restore sits in finally so it also runs if showing the dialog throws
                        // after success was set to false.
                        if (!success)
                        {
                            currItems.Clear();
                            currItems.AddRange(originalKeys);
                        }

                        // Unhook from the component change events.
                        //
                        if (context != null)
                        {
                            IComponentChangeService changeService = (IComponentChangeService)context.GetService(typeof(IComponentChangeService));
                            if (changeService != null)
                            {
                                // Removing with a new delegate works because delegates built from
                                // the same instance method on the same target compare equal.
                                changeService.ComponentChanged -= new ComponentChangedEventHandler(OnComponentChanged);
                                changeService.ComponentChanging -= new ComponentChangingEventHandler(OnComponentChanging);
                            }
                        }


                        itemEditorForm.Dispose();
                    }
                }

                return value;
            }

            /// <summary>
            /// A change made to another component while the dialog is open is reported once as a
            /// change of the edited instance. The flag blocks re-entry from the notification this
            /// raises.
            /// </summary>
            private void OnComponentChanged(object sender, ComponentChangedEventArgs e)
            {
                // If I force a component changed event, don't forward it back on yourself.
                //
                if (this.ignoreChangedEvents)
                    return;


                // If the change came from the instance being edited, don't do any thing.
                //
                if (sender == this.context.Instance)
                    return;
                
                // Ignore further events and fire a notify change for the instance we started with
                this.ignoreChangedEvents = true;
                this.context.OnComponentChanged();

            }

            private void OnComponentChanging(object sender, ComponentChangingEventArgs e)
            {
                // If I force a component changing event, don't forward it back on yourself.
                //
                if (this.ignoreChangingEvents)
                    return;


                // If the change came from the instance being edited, don't do any thing.
                //
                if (sender == this.context.Instance)
                    return;
                
                // Ignore further events and fire a notify change for the instance we started with
                this.ignoreChangingEvents = true;
                this.context.OnComponentChanging();

            }


            #endregion Private Methods

        }
        #endregion GalleryToolItemKeysCollectionUITypeEditor
    }
}
