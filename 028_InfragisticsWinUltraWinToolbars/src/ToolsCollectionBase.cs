namespace Infragistics.Win.UltraWinToolbars
{
	#region Using directives

	using System;
	using System.Collections;
	using System.Collections.Specialized;

	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Formatters;

	using System.ComponentModel.Design;
	using System.ComponentModel;
	using System.Globalization;
	using System.Text;

	using System.Windows.Forms;
    using System.Drawing.Design;

    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    using Infragistics.Win;

    using SR = Infragistics.Shared.SR;
    using System.Collections.Generic;

    #endregion // Using directives

    /// <summary>
    /// A base collection of tools.
    /// </summary>
    [TypeConverter(typeof(ToolsCollectionConverter))]
    [Editor(typeof(ToolsCollectionUITypeEditor), typeof(UITypeEditor))]
    [Serializable]
    public abstract class ToolsCollectionBase : KeyedSubObjectsCollectionBase, Infragistics.Win.UIAutomation.IProvideUIAutomation
    {
        #region Private Members

        private IToolsCollectionOwner owner;
        private int initialCapacity = 12;

        private int version = 0;
        private System.Collections.ArrayList unCustomizedTools;
        private System.Collections.Specialized.HybridDictionary keyDictionary;
        private bool synchronizingPopupMenuToolsCollection;
        private bool clearingCollection;
        private bool synchronizeUnCustomizedTools = true;
        private bool isResettingCustomizations;
        private AllowDuplicates allowDuplicates;

        private ToolsCollectionBaseUiaProviderStub uiaProviderStub;

        #endregion // Private Members

        #region Constructors

        /// <summary>
        /// Creates an instance of an object derived from ToolsCollectionBase and	associates it with its owner.
        /// </summary>
        /// <param name="owner">Provides the owner for the collection.</param>
        internal ToolsCollectionBase(IToolsCollectionOwner owner)
        {
            // Initialize the object with the parameters that were set
            this.Initialize(owner);
        }

        /// <summary>
        /// Serialization constructor called when deserializaing a serialized 
        /// ToolsCollectionbase object.
        /// </summary>
        /// <param name="info">The SerializationInfo instance to retrieve data from.</param>
        /// <param name="context">The StreamingContext associated with the serialized data.</param>
        protected ToolsCollectionBase(SerializationInfo info, StreamingContext context)
        {
            // Tools are stored as numbered entries, and the names are ignored. They are added in
            // the order the entries come back, straight into List, with no validation; the owner
            // is bound later through Initialize.
            IEnumerator en = info.GetEnumerator();

            // loop through all the serialization entries and deserialize them
            while (en.MoveNext())
            {
                SerializationEntry entry = (SerializationEntry)en.Current;

                if (entry.ObjectType.IsSubclassOf(typeof(ToolBase)) || entry.Value is ToolBase)
                {
                    ToolBase tool = (ToolBase)Utils.DeserializeProperty(entry, typeof(ToolBase), null);

                    if (tool != null)
                        this.List.Add(tool);
                }
                else switch (entry.Name)
                    {
                        case "Count":
                            // The stored count only raises the initial capacity, which never drops
                            // below 12.
                            this.initialCapacity = Math.Max(this.initialCapacity, (int)Utils.DeserializeProperty(entry, typeof(int), this.initialCapacity));
                            break;
                        case "UnCustomizedTools":
                            // The uncustomized list is restored only if it was written, and that
                            // happens only in the preserve-tree mode of GetObjectData.
                            this.unCustomizedTools = (System.Collections.ArrayList)Utils.DeserializeProperty(entry, typeof(System.Collections.ArrayList), null);
                            break;
                        case "Tag":
                            this.DeserializeTag(entry);
                            break;
                    }
            }
        }

        #endregion Constructors

        #region Public Methods

        #region GetObjectData (CheckSecurity)

        /// <summary>
        /// Called when serializing a ToolsCollectionBase instance.
        /// </summary>
        /// <param name="info">The SerializationInfo instance to populate with data.</param>
        /// <param name="context">The destinationcontext for the serialized data.</param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        protected void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // serialize only the number of tools in the collection. Then when 
            // the de-serialization constructor is called it will create, at most,
            // an array of that size.
            Utils.SerializeProperty(info, "Count", this.Count);

            // A boolean streaming context selects the mode. When true, the uncustomized snapshot
            // and the current tools are both written. Otherwise the snapshot, if any, is written
            // as the tools, so the saved collection loads in its original order.
            bool preserveUncustomizedToolsTree = 
                context.Context is bool ? (bool)context.Context : false;

            bool serializedToolAsIs = false;

            if (preserveUncustomizedToolsTree)
            {
                if (this.unCustomizedTools != null)
                    Utils.SerializeProperty(info, "UnCustomizedTools", this.unCustomizedTools);

                serializedToolAsIs = true;
            }
            else if (this.unCustomizedTools != null)
            {
                for (int i = 0; i < this.unCustomizedTools.Count; i++)
                    Utils.SerializeProperty(info, i.ToString(), this.unCustomizedTools[i]);
            }
            else
                serializedToolAsIs = true;


            if (serializedToolAsIs)
            {
                for (int i = 0; i < this.Count; i++)
                    Utils.SerializeProperty(info, i.ToString(), this[i]);
            }

            this.SerializeTag(info);
        }
        #endregion // GetObjectData

        #region Add

        /// <summary>
        /// Adds a tool to the collection.
        /// </summary>
        /// <param name="tool">The tool to add.</param>
        /// <returns>The index of the added tool.</returns>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public virtual int Add( ToolBase tool )
        {
            if ( null == tool )
                throw new ArgumentException( SR.GetString("LE_V2_Exception_70") );

            return this.AddHelper( tool, true, -1 );
        }
        #endregion // Add

        #region AddRange

        /// <summary>
        /// Adds an array of tools to the collection.
        /// </summary>
        /// <param name="tools">The tools to add.</param>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public virtual void AddRange( ToolBase[] tools )
        {
            if ( tools == null )
                throw new ArgumentNullException( "tools" );

            foreach ( ToolBase tool in tools )
                this.Add( tool );
        }
        #endregion // AddRange

        #region Insert

        /// <summary>
        /// Inserts a tool into the collection at the specified index.
        /// </summary>
        /// <param name="index">The position at which the tool is inserted.</param>
        /// <param name="tool">The tool to insert.</param>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public virtual void Insert( int index, ToolBase tool )
        {
            if ( null == tool )
                throw new ArgumentException( SR.GetString("LE_V2_Exception_70") );

            this.AddHelper( tool, true, index );
        }
        #endregion // Insert

        #region InsertToolForRibbonCustomization

        /// <summary>
        /// Inserts a tool into the collection while a ribbon customization is in progress.
        /// </summary>
        /// <param name="index">The position at which the tool is inserted, or a negative value to append it.</param>
        /// <param name="tool">The tool to insert.</param>
        /// <param name="clone">True to insert a copy of the tool.</param>
        /// <param name="excludedToolKeys">Keys of tools to remove from the inserted popup menu.</param>
        /// <returns>The inserted tool, or null if no ribbon customization is in progress.</returns>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public ToolBase InsertToolForRibbonCustomization( int index, ToolBase tool, bool clone, List<string> excludedToolKeys )
        {
            // With no manager, the insert goes ahead. It returns null only when a manager exists
            // and is not customizing the ribbon.
            if ( null != this.ToolbarsManager && !this.ToolbarsManager.RibbonCustomizationInProgress )
                return null;

            ToolBase newTool = clone ? tool.CloneTool() : tool;

            PopupMenuTool popupMenu = newTool as PopupMenuTool;
            if ( null != popupMenu && null != excludedToolKeys )
            {
                foreach ( string excludedKey in excludedToolKeys )
                {
                    int excludedIndex = popupMenu.Tools.IndexOf( excludedKey );
                    if ( excludedIndex >= 0 )
                        popupMenu.Tools.RemoveAt( excludedIndex );
                }
            }

            MdiMergePlaceholderTool placeholder = newTool as MdiMergePlaceholderTool;
            if ( null != placeholder )
            {
                // The placeholder copies the original's merge props, and it is inserted directly
                // without AddHelper's root-tool handling.
                placeholder.InstanceProps.CopyMergeProps( tool.InstanceProps );

                index = index < 0 ? this.Count : index;
                this.InternalInsert( index, newTool );

                if ( null != this.ToolbarsManager )
                {
                    ToolBase underlyingTool = tool.UnderlyingTool;
                    UltraToolbarsManager childManager = this.ToolbarsManager.ActiveMdiChildManager;

                    // If the active child manager does not own the original's underlying tool, the
                    // child tool with the same key is used. If none exists, the original's
                    // underlying tool is kept.
                    if ( null != childManager &&
                        ( null == underlyingTool || underlyingTool.ToolbarsManager != childManager ) )
                    {
                        int childIndex = childManager.Tools.IndexOf( newTool.Key );
                        if ( childIndex >= 0 )
                            underlyingTool = childManager.Tools[ childIndex ];
                    }

                    newTool.InternalSetUnderlyingTool( underlyingTool );
                }
                else
                    placeholder.DelayUnderlyingToolHookup = true;
            }
            else
                index = this.AddHelper( newTool, false, index );

            newTool = this[ index ];
            newTool.Initialize( this );
            // Only a tool that is not cloned keeps the stock flag. A clone is always a non-stock
            // item.
            newTool.IsStockItem = !clone & tool.IsStockItem;

            // Merge positions are recached against the new order, with caching forced.
            this.CacheMdiMergeToolsPositionsAndOccurrences( this.CloneIntoList(), true );

            return newTool;
        }
        #endregion // InsertToolForRibbonCustomization

        #endregion // Public Methods

        #region Base Class Overrides

        #region CreateArray
        /// <summary>
        /// Returns an array object containing the items in the collection.
        /// </summary>
        /// <returns></returns>
        protected override object[] CreateArray()
        {
            return new ToolBase[this.Count];
        }
        #endregion  // CreateArray

        #region Exists
        /// <summary>
        /// Returns a boolean indicating if a tool exists in the collection with the given key.
        /// </summary>
        /// <param name="key">Key of the tool whose existance is being queried.</param>
        public override bool Exists(string key)
        {
            if (this.keyDictionary != null)
                return this.keyDictionary.Contains(key);

            return base.Exists(key);
        }
        #endregion  // Exists

        #region GetItem

        /// <summary>
        /// Returns the item with the specified key.
        /// </summary>
        /// <param name="key">The key of the item to return.</param>
        protected override IKeyedSubObject GetItem(string key)
        {
            if (this.keyDictionary != null && this.keyDictionary.Contains(key))
                return this.keyDictionary[key] as IKeyedSubObject;

            return base.GetItem(key);
        }
        #endregion // GetItem

        #region IndexOf

        /// <summary>
        /// Retrieves the numeric index of a Tool with the specified key within the collection.
        /// </summary>
        /// <param name="key">The key of the Tool whose numeric index should be returned.</param>
        /// <returns>A numeric value indicating the index of the specified Tool in the ToolsCollection. -1 is returned if the no a Tool whose key is 
        /// equal to key is found.</returns>
        public override int IndexOf(string key)
        {
            // Synchronize first so that the returned index matches the
            // current contents of the collection.
            this.EnsurePopupMenuToolsCollectionInSync();


            if (this.keyDictionary != null)
            {
                if (this.keyDictionary.Contains(key))
                    return ((ToolBase) this.keyDictionary[key]).Index;
                else
                    return -1;
            }

            return base.IndexOf(key ); 
        }
        #endregion  // IndexOf

        #region ToString

        /// <summary>
        /// Returns a string representation of the object.
        /// </summary>
        /// <returns>String representation of the object.</returns>
        public override string ToString()
        {
            return SR.GetString("ToolCount", this.Count );
        }
        #endregion	// ToString
        #endregion // Base Class Overrides

        #region Public Properties

        #region All

        /// <summary>
        /// Returns an array of all the tools in the collection.
        /// </summary>
        public override object[] All
        {
            set
            {
                throw new NotSupportedException( );
            }
        }
        #endregion // All
        #region AllowDuplicateKeys

        /// <summary>
        /// Indicates whether the collection allows duplicate keys.
        /// </summary>
        public override bool AllowDuplicateKeys
        {
            get
            {
                return Infragistics.Win.UltraWinToolbars.AllowDuplicates.Never != this.allowDuplicates;
            }
        }
        #endregion // AllowDuplicateKeys

        #region AllowEmptyKeys

        /// <summary>
        /// Indicates whether the collection allows empty/null keys.
        /// </summary>
        public override bool AllowEmptyKeys
        {
            get
            {
                return null != this.owner && this.owner.AllowEmptyKeysInCollection( this );
            }
        }


        #endregion // AllowEmptyKeys

        #region Count
        /// <summary>
        /// Returns the number of items in the collection.
        /// </summary>
        public override int Count
        {
            get
            {
                // keep the synchronized tools collection in sync even for lazy updates
                this.EnsurePopupMenuToolsCollectionInSync();

                return base.Count;
            }
        }
        #endregion // Count


        #region this [ int index ]

        /// <summary>
        /// Retrieves a tool based on the associated object's index in the collection.
        /// </summary>
        public ToolBase this[int index]
        {
            get
            {
                return (ToolBase)base.GetItem(index);
            }
        }
        #endregion  // this [ int index ]
        #region this [ string key ]
        /// <summary>
        /// Retrieves the ToolBase object specified by the key value passed in.
        /// </summary>
        /// <param name="key">Contains the key value of the item to be returned.</param>
        public ToolBase this[string key]
        {
            get
            {
                // Maintain a HashTable of branded keys to keep lookups from getting exponentially
                // slower as count increases.
                //
                if (null != this.KeyDictionary && this.keyDictionary.Contains(key))
                    return this.keyDictionary[key] as ToolBase;

                return (ToolBase)base.GetItem(key);
            }
        }
        #endregion  // this [ string key ]
        #region InitialCapacity
        /// <summary>
        /// Returns the number of objects the collection was initialized to hold.
        /// </summary>
        protected override int InitialCapacity
        {
            get 
            { 
                return this.initialCapacity; 
            }
        }
        #endregion  // InitialCapacity
        #region IsReadOnly

        /// <summary>
        /// Indicates whether the collection is readonly.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return this.owner.CollectionIsReadOnly(this); }
        }


        #endregion //IsReadOnly

        #region OwnerProperty

        /// <summary>
        /// Returns the object that owns this collection.
        /// </summary>
        public object Owner
        {
            get { return this.owner == null ? null : this.owner.Object; }
        }
        #endregion // OwnerProperty

        /// <summary>
        /// Gets a reference to the UltraToolbarsManager which owns this collection (read-only).
        /// </summary>
        /// <value>An object of type <see cref="UltraToolbarsManager"/></value>
        public UltraToolbarsManager ToolbarsManager
        {
            get
            {
                if (null == this.owner)
                    return null;

                return this.owner.ToolbarsManager;
            }
        }

        #endregion // Public Properties

        #region BumpVersion
        /// <summary>
        /// Only a collection that mirrors nothing owns a version counter. A mirror takes its
        /// version from its source in EnsurePopupMenuToolsCollectionInSync, and bumping it locally
        /// would make the equality check there fail.
        /// </summary>
        internal void BumpVersion()
        {
            if (null == this.ToolsCollectionToSynchronizeWith)
                this.version++;
        }
        #endregion // BumpVersion 
        #region ChangeIndexOf 

        /// <summary>
        /// Changes the index of a specified tool, moving it to a new index postion, as specified by 
        /// the newIndex parameter.
        /// </summary>
        /// <param name="tool">The tool whose index should be changed</param>
        /// <param name="newIndex">The new index for the specified tool.</param> 
        internal void ChangeIndexOf(ToolBase tool, int newIndex)
        {
            this.EnsurePopupMenuToolsCollectionInSync();

            if (this.OwnerIsPopupMenu && !(this.Owner is PopupMenuTool))
                throw new InvalidOperationException(SR.GetString("LE_V2_Exception_79"));

            ToolsCollectionBase collectionToSynchronizeWith = this.ToolsCollectionToSynchronizeWith;

            // A non-root menu instance with nothing to mirror cannot take a reorder, because there
            // is no source to apply it to.
            if ( collectionToSynchronizeWith == null &&
                 this.OwningPopupMenu != null &&
                 !this.OwningPopupMenu.IsRootTool )
                throw new InvalidOperationException( SR.GetString("LE_V2_Exception_78") );

			// Reordering a mirror is applied to the source collection, using the tool at the same
			// index there, and the mirror catches up on its next sync. This relies on the mirror
			// already being in sync, which the call at the top of the method ensures.
			if ( collectionToSynchronizeWith != null)
			{
				collectionToSynchronizeWith.ChangeIndexOf( collectionToSynchronizeWith[ tool.Index ], newIndex );
				return;
			}

            if ( null == tool || !this.Exists( tool.Key ) )
                throw new ArgumentException( SR.GetString("LE_V2_Exception_80") );

            if ( newIndex < 0 )
                throw new ArgumentException( SR.GetString("LE_V2_Exception_81") );

			// With a single tool, no move can change the order, so the uncustomized snapshot and
			// the notification are skipped.
			if ( this.Count == 1 )
                return;

            // This must run before the list changes so that the uncustomized snapshot records the
            // order before the move.
            this.OnAboutToModifyCollection();

            int currentIndex = this.IndexOf( tool );

            if ( currentIndex != newIndex )
            {
                // The tool is removed before it is inserted, so newIndex refers to positions after
                // the removal. Example: moving index 1 to 3 in [A,B,C,D] gives [A,C,D,B].
                this.InternalRemoveAt( currentIndex );
                this.InternalInsert( newIndex, tool );
            }

            this.BumpVersion();

			if ( !this.synchronizingPopupMenuToolsCollection )
				this.NotifyPropChange( PropertyIds.Tools );
        }
		#endregion // ChangeIndexOf

        #region Clear

        /// <summary>
        /// Clears the collection of all items.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public virtual void Clear( )
        {
            if ( this.IsReadOnly )
                throw new InvalidOperationException( SR.GetString("LE_V2_Exception_71") );

            // Clear out all the unCustomized tools.
            // If the manager is customizing then the collection
            // will be cleared but the unCustomized tool will
            // not.
            UltraToolbarsManager manager = this.ToolbarsManager;

            // Outside customize mode a clear also drops the snapshot. Inside customize mode the
            // snapshot survives, so the original order can still be restored.
            if (this.unCustomizedTools != null &&
                manager != null &&
                !manager.Customizing)
                this.ClearUnCustomizedTools();


            // While the flag is set, Count and IndexOf skip the mirror sync, which would otherwise
            // refill the collection during the removal loop.
            this.clearingCollection = true;
            try
            {
                this.LogicallyRemoveAllTools( );

                this.InternalClear();

                if ( null != this.keyDictionary )
                    this.keyDictionary.Clear();
            }
            finally
            {
                this.clearingCollection = false;
            }

            if ( !this.synchronizingPopupMenuToolsCollection )
				this.NotifyPropChange( PropertyIds.Tools );
        }

		#endregion // Clear

		#region CacheMdiMergeToolsPositionsAndOccurrences
		/// <summary>
		/// Records, on each MDI merge tool, its position and its occurrence among tools that share
		/// the same key. Tools that already have a cached index are shifted by the number of
		/// uncached merge tools seen before them. Example: in a list with an uncached merge tool M1
		/// followed by a merge tool M2 cached at 4, M2 becomes 5.
		/// </summary>
		internal void CacheMdiMergeToolsPositionsAndOccurrences( IList<ToolBase> parentTools, bool forceCaching )
		{
			int offsetToAddToPosition = 0;

			Dictionary<string, int> occurrencesPerKey = new Dictionary<string,int>( );


			for ( int i = 0; i < parentTools.Count; i++ )
			{
				ToolBase parentTool = parentTools[i];

				if ( !parentTool.IsMdiMergeTool )
					continue;

				// If the cached position in owner is >= 0 then we need to start
				// adding the offset. Some of the tools might be in the 
				// correct position and some of them are not.
				if ( 0 <= parentTool.CachedOwnerIndex )
					parentTool.CachedOwnerIndex += offsetToAddToPosition;
				else
					offsetToAddToPosition++;


				string normalizedKey = ((IKeyedSubObjectEx)parentTool).KeyLowercaseInterned;

				int occurrenceOffset;
				if ( !occurrencesPerKey.TryGetValue( normalizedKey, out occurrenceOffset ) )
					occurrenceOffset = 0;

				
				// The per-key occurrence counter grows only for tools whose occurrence is not yet
				// cached. A cached tool is shifted by the count of uncached same-key tools before
				// it, in the same way positions are shifted.
				if ( 0 <= parentTool.CachedOwnerOccurrence )
					parentTool.CachedOwnerOccurrence += occurrenceOffset;
				else
				{
					occurrencesPerKey[ normalizedKey ] = occurrenceOffset + 1;
				}



				// When forceCaching is false the tool's own cache routine runs, which may keep
				// existing cached values. When it is true, caching is forced, as after a ribbon
				// customization insert.
				if ( forceCaching )
					parentTool.ForceCacheMdiMergeToolPositionInOwner();
				else
					parentTool.CacheMdiMergeToolPositionInOwner();


			}
		}
		#endregion // CacheMdiMergeToolsPositionsAndOccurrences

        #region CachePositionOnTools

        internal void CacheUnCustomizedToolInfoOnTools()
        {
            // Sanity check that we have a list of uncustomized tools
            if (this.unCustomizedTools == null)
                return;

            foreach (ToolBase tool in this.unCustomizedTools)
            {
                // Only tools that are not currently in a collection need their
                // uncustomized info cached here; the others have had their
                // cached position set previously.
                if ( tool.Index < 0 )
                    tool.CacheUnCustomizedInfo( this );
            }
        }

        #endregion

		#region ContainsOffice2007Tool
		internal bool ContainsOffice2007Tool()
		{
			for (int i = 0, count = this.Count; i < count; i++)
			{
				ToolBase tool = this[i];

				if (null != tool && tool.RequiresOffice2007Support)
					return true;
			}

			return false;
		} 
		#endregion //ContainsOffice2007Tool

		#region ContainsVisibleTools
		internal bool ContainsVisibleTools( bool considerBumpedStatus )
		{
			for ( int i = 0, count = this.Count; i < count; i++ )
			{
				if ( this[i].IsVisible( considerBumpedStatus ) )
					return true;
			}

			ToolsCollection toolsCollection = this as ToolsCollection;
			// A pending new-tool placeholder counts as visible, so a collection holding only the
			// placeholder still shows.
			if ( null != toolsCollection && null != toolsCollection.NewToolPlaceHolder )
				return true;

			return false;
		}
		#endregion // ContainsVisibleTools

		#region DisconnectMergedTools
		internal void DisconnectMergedTools( )
		{
			ToolEnumerator enumerator = this.GetEnumerator();

			while (enumerator.MoveNext())
			{
				ToolBase tool = enumerator.Current;

				// Need to cache all instances for all root tools
				if ( tool.IsRootTool )
				{
					foreach( ToolBase tinstance in tool.SharedProps.ToolInstances )
						tinstance.CacheMdiMergeToolPositionInOwner();
				}

				PopupMenuTool popup = tool as PopupMenuTool;

				// Only recursively disconnect if the tools collection has been created
				if (popup != null)
				{
					popup.IsReplacedByMdiChildMenu = false;

					if (popup.HasToolsCollectionBeenCreated)
					{
						popup.Tools.DisconnectMergedTools( );

						// Only collections owned by the manager bump nested popup versions, which
						// forces instance menus to resync after the disconnect.
						if (this.OwnerIsToolbarsManager)
							popup.Tools.BumpVersion();
					}
				}

				tool.OnMergeDisconnect( );
			}
		}
		#endregion // DisconnectMergedTools
		
		#region GetEnumerator

        /// <summary>
        /// Creates an enumerator that can be used to iterate through the tools in the collection.
        /// </summary>
        /// <returns>An enumerator that can be used to iterate through the collection</returns>
        public ToolEnumerator GetEnumerator()
        {
            return new ToolEnumerator(this);
        }
        #endregion GetEnumerator
        #region GetIndexOfTool
        internal int GetIndexOfTool(ToolBase tool)
        {
            for (int i = 0; i < this.Count; ++i)
            {
                // Matching by shared props finds any instance of the same logical tool, not only
                // the same object.
                if (this[i].SharedProps == tool.SharedProps)
                    return i;
            }

            return -1;
        }

        #endregion //GetIndexOfTool
        #region GetToolThatContainsControl
        internal ToolBase GetToolThatContainsControl(Control containedControl)
        {
            if (containedControl == null)
                throw new ArgumentNullException(SR.GetString("LER_Exception_13"));


			ToolEnumerator enumerator = this.GetEnumerator();

			while (enumerator.MoveNext())
			{
				ToolBase tool = enumerator.Current;

                if (tool.IsControlContainer)
                {
                    // With a shared control, the tool that actually hosts it is returned.
                    // Otherwise this tool and then each of its instances is checked.
                    if (tool.IsContainedControlShared)
                    {
                        if (tool.Control == containedControl)
                            return tool.ToolWithContainedControl;
                    }
                    else if (tool.Control == containedControl)
                        return tool;
                    else
                    {
                        // Check all the instances for the matching tool with control
                        foreach (ToolBase instance in tool.SharedProps.ToolInstances)
                        {
                            if (instance.Control == containedControl)
                                return instance;
                        }
                    }
                }
			}

            return null;
        }
        #endregion //GetToolThatContainsControl
        #region GetOccurrenceNumber
        /// <summary>
        /// Returns the 1-based occurrence of tool among tools with the same key,
        /// case-insensitively, or 0 if the tool is not in this collection. Example: for keys [a, B,
        /// A], the tool at index 2 gives 2.
        /// </summary>
        internal int GetOccurrenceNumber(ToolBase tool)
        {
            int occurrenceNumber = 1;

			string key = ((IKeyedSubObjectEx)tool).KeyLowercaseInterned;
            
            for (int i = 0; i < this.Count; ++i)
            {
                ToolBase loopTool = this[i];

                if (loopTool == tool)
                    return occurrenceNumber;

                if (key == ((IKeyedSubObjectEx)loopTool).KeyLowercaseInterned)
                    occurrenceNumber++;
            }

            return 0;
        }
        #endregion //GetOccurrenceNumber
        #region GetOccurrenceOfTool
        /// <summary>
        /// This is the inverse of GetOccurrenceNumber. occurrenceNumber is 1-based, so 0 or a
        /// number past the last match gives null.
        /// </summary>
        internal ToolBase GetOccurrenceOfTool(string keyLowercaseInterned, int occurrenceNumber)
        {
            int currentOccurrence = 0;

            for (int i = 0; i < this.Count; ++i)
            {
                ToolBase loopTool = this[i];
                
				if ( keyLowercaseInterned == ((IKeyedSubObjectEx)loopTool).KeyLowercaseInterned )
                {
                    currentOccurrence++;
                    if (currentOccurrence == occurrenceNumber)
                    {
                        return loopTool;
                    }
                }
            }
            return null;
        }
        #endregion //GetOccurrenceOfTool
        #region GetToolWithShortcut
        internal ToolBase GetToolWithShortcut( int keyCode, Keys modifierKeys )
        {
			ToolEnumerator enumerator = this.GetEnumerator();

			while (enumerator.MoveNext())
			{
				ToolBase tool = enumerator.Current;

                // The tool might not be hooked up, in which case the tool 
                // will not accurately represent the shortcut keys.
                if (tool.IsHiddenByMdiMerge || tool.UnderlyingTool == null)
                    continue;

				if ( tool.IsShortcutKey( keyCode, modifierKeys ) )
					return tool;
				
				SystemMenuTool systemMenu = tool as SystemMenuTool;
				if ( null != systemMenu )
				{
					ToolBase childTool = systemMenu.Tools.GetToolWithShortcut( keyCode, modifierKeys );
					if ( null != childTool )
						return childTool;
				}
			}

            return null;
        }
        #endregion //GetToolWithShortcut
        #region GetUnsynchronizedTool
        /// <summary>
        /// Returns the tool at the specified index of the collection this collection synchronizes
        /// with (or of this collection when there is none), optionally looking in its list of
        /// uncustomized tools. Returns null if the index is beyond the end of the tools.
        /// </summary>
        /// <param name="toolIndex"></param>
        /// <param name="lookInUnCustomizedToolsList"></param>
        /// <returns></returns>
        internal ToolBase GetUnsynchronizedTool(int toolIndex, bool lookInUnCustomizedToolsList)
        {
            // If toolIndex is past the end of the uncustomized list, that branch throws. Only the
            // live-list branch returns null.
            ToolsCollectionBase tools = this.ToolsCollectionToSynchronizeWith ?? this;

            if (lookInUnCustomizedToolsList)
            {
                return (ToolBase)tools.unCustomizedTools[toolIndex];
            }
            else
            {
                if (toolIndex >= tools.Count)
                    return null;

                return tools[toolIndex];
            }
        }
        #endregion //GetUnsynchronizedTool	

		#region InternalAdd

		internal int InternalAdd(ToolBase tool)
		{
			return this.InternalAdd( tool, -1 );
		}

		internal int InternalAdd(ToolBase tool, int insertAtIndex)
		{
            // Let the owner enforce its requirements.
            if ( !this.owner.CanAddTool( tool, this ) )
                throw new ArgumentException( SR.GetString("LE_V2_Exception_82") );

			// The tool's own check is skipped for the manager and shared-props collections, which
			// can hold any tool.
			if ( null != tool && !this.OwnerIsToolbarsManager && !this.OwnerIsSharedProps && !tool.CanAddToCollection( this ) )
                throw new ArgumentException( SR.GetString("LE_V2_Exception_82") );

			UltraToolbarsManager manager = this.ToolbarsManager;

			// Exception if we're adding an office 2007 tool and the manager isn't compatible.
			if (null != tool 
				&& tool.RequiresOffice2007Support 
				&& this.OwnerIsToolbarsManager
				&& !manager.Initializing
				&& !manager.SupportsOffice2007ViewStyle)
			{
				throw new InvalidOperationException(SR.GetString("LE_Exception_2"));
			}

			tool.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			// The snapshot must be taken before the list changes, so that it reflects the order
			// before this add.
			this.OnAboutToModifyCollection();

			int toolIndex = 0;

			// add tool to list
			if ( insertAtIndex > -1 )
			{
				this.List.Insert( insertAtIndex, tool );
				toolIndex = insertAtIndex;
			}
			else
				toolIndex = this.List.Add( tool );

			tool.OnReAddedToCollection(this);

            // add tool to the dictionary of keys
            if ( null != this.KeyDictionary )
				this.keyDictionary.Add( tool.Key, tool );

			this.BumpVersion();

			// Shared-props instance lists never raise Tools change notifications.
			if ( !this.synchronizingPopupMenuToolsCollection && !this.OwnerIsSharedProps )
				this.NotifyPropChange( PropertyIds.Tools );

            this.owner.OnToolAddedToCollection( tool, this );

			return toolIndex;
		}
		#endregion // InternalAdd

		#region InternalInsertAt

		/// <summary>
		/// Inserts the tool at the specified index after validating the tool and the index.
		/// </summary>
		/// <param name="tool"></param>
		/// <param name="index"></param>
		/// <param name="honorReadOnlyStatus"></param>
		/// <returns></returns>
		internal int InternalInsertAt(ToolBase tool, int index, bool honorReadOnlyStatus)
		{
			if ( null == tool )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_70") );

			if ( index < 0 || index > this.Count )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_83") );
			
			return this.AddHelper( tool, honorReadOnlyStatus, index );
		}
		#endregion // InternalInsertAt

		#region InternalRemove

		internal bool InternalRemove(ToolBase tool, bool notifyListeners)
		{
			if ( null == tool )
				return false;
        
			this.OnAboutToModifyCollection();

			// Make sure the tool is a member of this collection
			if (tool.ParentCollection != this)
			{
				// For menus and toolbars, a tool from another collection is mapped to the tool
				// with the same key and occurrence here. This lets an instance from a sibling menu
				// remove the matching entry.
				if (tool.ParentCollection != null && (this.OwnerIsPopupMenu || this.OwnerIsToolbar))
				{
					int toolOccurence = tool.ParentCollection.GetOccurrenceNumber(tool);

					tool = this.GetOccurrenceOfTool(((IKeyedSubObjectEx)tool).KeyLowercaseInterned, toolOccurence);

					if (tool == null)
						return false;
				}
				else if (!base.Contains(tool))
				{
					// Otherwise the tool is looked up by key, and the member that was actually
					// stored is removed.
					int index = this.IndexOf(tool.Key);
					
					if (index >= 0)
					{
						// if the tool wasn't a member of this collection
						// get the real one that was added to the collection
						tool = this[index];
					}
					else
						return false;
				}
			}

			// raise the tools collection event of the 'Owner'
			owner.OnBeforeToolRemovedFromCollection( tool, this );

			// remove tool from the list and the hash table
			base.InternalRemove(tool);

			if ( null != this.KeyDictionary )
				this.keyDictionary.Remove( tool.Key );

			this.BumpVersion();

			// The removal is mirrored into the uncustomized list only outside customize mode, so
			// during a session the original order stays intact.
			this.SynchronizeUnCustomizedToolsOnRemove( tool );

			tool.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			if ( notifyListeners && !this.synchronizingPopupMenuToolsCollection )
				this.NotifyPropChange( PropertyIds.Tools );

			// Clean up the tearaway tool before notifying the owner of the remove.
			//
			PopupToolBase popupOwner = tool as PopupToolBase;

			// Descendant tearaway toolbars are removed before the owner is told, so the owner
			// never sees a removed popup whose tearaways are still live.
			if (popupOwner != null)
				popupOwner.RemoveDescendantTearawayToolbars();

			// Close the tearaway toolbar, if any, if the tool is being removed.
			UltraToolbarsManager manager = this.ToolbarsManager;

			if ( manager != null && 
				tool is TearawayToolBase && 
				((TearawayToolBase) tool).IsTearawayToolbarCreated )
			{
				manager.Toolbars.Remove( ((TearawayToolBase)tool).TearawayToolbar );
			}

			this.owner.OnToolRemovedFromCollection( tool, this );

			return true;
		}
		#endregion // InternalRemove

		#region Initialize

		/// <summary>
		/// Initializes the collection by setting the owner and registering all the tools it contains to it.
		/// </summary>
		/// <param name="owner"></param>
		internal void Initialize(IToolsCollectionOwner owner)
		{
			// The duplicate-key policy comes from the owner. A collection with no owner never
			// allows duplicates.
			this.owner = owner;

			if ( null != this.owner )
			{
				this.allowDuplicates = this.owner.AllowDuplicateKeysInCollection( this );
			}
			else
			{
				this.allowDuplicates = AllowDuplicates.Never;
			}


			if ( null != this.keyDictionary )
                this.keyDictionary.Clear();

            bool isRootOrMergedToolsCollection = this is RootToolsCollection || this is MergedToolsCollection;

			List<ToolBase> popupTools = new List<ToolBase>( );

			// register all the tools in the list to us
			ToolEnumerator enumerator = this.GetEnumerator();
			while (enumerator.MoveNext())
			{
				ToolBase val = enumerator.Current;

				// Popup menus in root or merged collections are collected for a second pass,
				// because their nested tools refer to other root tools that must be initialized
				// first.
				if ( val is PopupMenuTool & isRootOrMergedToolsCollection )
					popupTools.Add(val);

				val.Initialize( this );
				((SubObjectBase)val).SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

				// add tool to the hash table
				if ( null != this.KeyDictionary )
					this.keyDictionary.Add( val.Key, val );
			}

			// do popup menu tools after other tools have been initialized
			foreach ( ToolBase val in popupTools )
			{
                ((SubObjectBase)val).SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

                // hook up the deserialized tools instance
                PopupMenuTool popupMenuTool = (PopupMenuTool)val;
                popupMenuTool.HookupDeserializedToolsInstance();
				popupMenuTool.InitializeTools(this);
                ((SubObjectBase)val).SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			}

			// Initialize the uncustomized tools and hook up their PropertyChanged events
			if (this.unCustomizedTools != null)
			{
				foreach (ToolBase tool in this.unCustomizedTools)
				{
					tool.Initialize(this);

					UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
					if ( null != toolbarsManager )
					{
						// Uncustomized tools are bound again to the live root tool's shared props,
						// so a deserialized snapshot refers to the current root tools.
						ToolBase rootTool = toolbarsManager.GetRootTool( tool );
						if ( null != rootTool )
						{
							tool.InternalSetSharedProps( rootTool.SharedProps );
							tool.SharedProps.InternalSetRootTool( rootTool );
						}
					}

					((SubObjectBase)tool).SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}
			}
		}
		#endregion // Initialize

		#region MergeAuxiliaryMdiChildTools
		/// <summary>
		/// A second merge pass that is used only after ribbon customization. Every merge
		/// placeholder that still points to itself and was not replaced is merged with each child
		/// tool that compares equal to it.
		/// </summary>
		internal void MergeAuxiliaryMdiChildTools( )
		{
			UltraToolbarsManager manager = this.ToolbarsManager;

			// If the ToolbarsManager has not been ribbon customized, then merging this way is not strictly necessary.
			//
			if ( null == manager || !manager.HasBeenRibbonCustomized )	
				return;	
			
			UltraToolbarsManager childManager = this.ToolbarsManager.ActiveMdiChildManager;

			if ( null == childManager )
				return;

			IComparer<ToolBase> toolsComparer = ToolsCollectionBase.ToolMergeComparer.Instance;
			RootToolsCollection childTools = childManager.Tools;
			
			List<ToolBase> parentTools = this.CloneIntoList();

			foreach (ToolBase parentTool in this.List)
			{
				// Consider only MDI merge placeholder tools that are not hooked up to a child tool.
				//
				if ( !parentTool.IsMdiMergeTool )
					continue;

				if ( parentTool.UnderlyingTool != parentTool || parentTool.WasReplacedDuringMerge )
					continue;
			
				foreach ( ToolBase childTool in childTools )
				{
					int compareResult = toolsComparer.Compare( parentTool, childTool );
					if ( compareResult == 0 )
					{
						int count = -1;
						MenuMergeType mergeType = UltraToolbarsManager.ResolveMergeType( parentTool, childTool );	
						parentTool.MergeWithChildInstanceTool( mergeType, childTool, parentTools, ref count );
					}

				}
			}
		}
		#endregion // MergeAuxiliaryMdiChildTools

        #region MergeMdiChildTools
        /// <summary>
        /// Merges the active MDI child's tools into this collection. Both lists are sorted by
        /// ToolMergeComparer (key, then tool type, then occurrence) and walked once together, so
        /// each child tool is matched to its parent counterpart in linear time.
        /// </summary>
        internal void MergeMdiChildTools(ToolsCollection childToolsCollection)
        {
			// Mirrors are merged through their source and only sync afterwards.
			if ( null != ToolsCollectionToSynchronizeWith )
				return;

			UltraToolbarsManager manager = this.ToolbarsManager;

			// Child tools from any manager other than the active MDI child are ignored.
			if ( null != childToolsCollection && childToolsCollection.ToolbarsManager != manager.ActiveMdiChildManager )
			    return;

			// move the tools into a generic list so we can sort them and quickly look up related tools
			IComparer<ToolBase> toolsComparer = ToolsCollectionBase.ToolMergeComparer.Instance;
			// The merge starts from the uncustomized order when one exists, so the merged result
			// is rebuilt from the original layout and not from the customized one.
			List<ToolBase> parentTools = this.CloneIntoList( true );

            // Only sort if there is more than 1 tool
            //
            if (parentTools.Count > 1)
                Utilities.SortMergeGeneric(parentTools, toolsComparer);

			List<ToolBase> childTools = childToolsCollection == null ? new List<ToolBase>( ) : childToolsCollection.CloneIntoList( );
			// With no child collection, the capacity is sized for the parent count, because the
			// later replacement passes can add entries for parent tools.
			List<MergeToolData> requiredMergeToolsData = new List<MergeToolData>( childToolsCollection == null ? parentTools.Count : childTools.Count );

            // Only sort if there is more than 1 tool
            //
            if (childTools.Count > 1)
			    childTools.Sort( toolsComparer );
			

            bool PopupMenuIsReplacedByMdiChildMenu = this.OwnerIsPopupMenu && this.OwningPopupMenu.IsReplacedByMdiChildMenu;

			// Update the IsHiddenByMdiMerge on the tools of the parent tools collection.
			//
			foreach ( ToolBase parentTool in parentTools )
			{
                // If a child menu replaces this whole popup, every parent tool is hidden.
                // Otherwise only merge placeholders start hidden, until a child tool fills them.
                if (PopupMenuIsReplacedByMdiChildMenu)
                    parentTool.IsHiddenByMdiMerge = true;
                else
                {
                    PopupMenuTool popup = parentTool as PopupMenuTool;

                    if (popup == null || !popup.IsReplacedByMdiChildMenu)
                        parentTool.IsHiddenByMdiMerge = parentTool.IsMdiMergeTool;
                }
			}

			int childToolsCollectionIndex = 0;

			foreach ( ToolBase childTool in childTools )
			{
				// Skip child tools whose keys are excluded from automatic merging.
				if (manager.HasBeenRibbonCustomized )
				{
					if (this.OwnerIsRibbonGroup)
					{
						RibbonGroup group = this.Owner as RibbonGroup;
						if (group.HasNonAutogenerateMergeToolKeys && group.NonAutogenerateMergeToolKeys.Contains(childTool.Key))
							continue;
					}
					else
					{
						QuickAccessToolbar qat = this.Owner as QuickAccessToolbar;

						if (qat != null && qat.HasNonAutogenerateMergeToolKeys && qat.NonAutogenerateMergeToolKeys.Contains(childTool.Key))
							continue;
					}
				}

				PopupControlContainerToolBase childToolAsPopupControlContainerTool = childTool as PopupControlContainerToolBase;
				if ( null != childToolAsPopupControlContainerTool )
					childToolAsPopupControlContainerTool.CleanupForMerge( );


				// Move the parent tools index if necessary. Tools in it might be located before the
				// current child tool.
				//
				while ( childToolsCollectionIndex < parentTools.Count && toolsComparer.Compare( parentTools[childToolsCollectionIndex], childTool ) < 0 )
					++childToolsCollectionIndex;
                
				ToolBase parentTool = childToolsCollectionIndex < parentTools.Count ? parentTools[childToolsCollectionIndex] : null;

                // A popup ribbon group tool never takes part in a match, so the child tool falls
                // through to the add path.
                if (parentTool is PopupRibbonGroupTool)
                    parentTool = null;

				MergeToolData mergeInfo = null;
                
                if ( null != parentTool && 
					( 0 == toolsComparer.Compare( parentTool, childTool ) )
            		 )	
				{
					MenuMergeType mergeType = UltraToolbarsManager.ResolveMergeType( parentTool, childTool );
					mergeInfo = parentTool.MergeWithChildInstanceTool( mergeType, childTool, parentTools, ref childToolsCollectionIndex );
					// After a match the parent index is advanced past the parent tool that was
					// used. MergeWithChildInstanceTool may also move the index itself.
					childToolsCollectionIndex++;
				}
				else 
				{
					//
					// Immediately add any tools that are to be added or replaced.
					//
					MenuMergeType mergeType = childTool.SharedProps.MergeType;
					// Unmatched child tools are added only when their merge type is Default, Add,
					// MergeItems or Replace. Other merge types are dropped.
					if ( MenuMergeType.Default == mergeType || MenuMergeType.Add == mergeType || MenuMergeType.MergeItems == mergeType || MenuMergeType.Replace == mergeType )
						mergeInfo = new MergeToolData( childTool, null, mergeType );
				}

				if ( null != mergeInfo )
					requiredMergeToolsData.Add( mergeInfo );			
			}

			// When the popup is being replaced wholesale, hidden parent tools get no replacement.
			// The check on the uncustomized list below still runs.
			if ( !PopupMenuIsReplacedByMdiChildMenu )
				this.AddReplacementsForTools( false, requiredMergeToolsData );

            // If there are unCustomized tools we want to add in any tools
            // that have been customized out of this tools collection that
            // were in the uncustomized collection. 
            //
            if (this.unCustomizedTools != null)
                this.AddReplacementsForTools(true, requiredMergeToolsData);
            

            List<ToolBase> newTempMergedTools = new List<ToolBase>();

			// Loop over our array of tools that we need to create a new instance of and
			// create them
			for ( int i = 0; i < requiredMergeToolsData.Count; ++i )
			{
				MergeToolData mergeToolData = requiredMergeToolsData[i];
				ToolBase parentTool = mergeToolData.ChildTool;

				ToolBase newTempInstanceTool = parentTool.CreateMergeInstanceTool( manager, mergeToolData );
				if ( null != newTempInstanceTool )
				{
					((SubObjectBase)parentTool).SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					parentTools.Add( newTempInstanceTool );

					newTempMergedTools.Add(newTempInstanceTool);
				}
			}
			
			if ( parentTools.Count > 1 )
			{
				// Sort the parent tools now. The Compare function defined by the ToolMergeOrderComparer handles
				// the ordering they should be ultimately inserted in.
				//				
				Utilities.SortMergeGeneric(parentTools, (IComparer<ToolBase>)ToolMergeOrderComparer.Instance);				
			}

			// Calculate the correct position for the added tools
			//
			if (this.unCustomizedTools != null)
			{
				if (newTempMergedTools.Count > 1)
				{
					// New tools are ordered by their place in the merged parent list, so earlier
					// tools get inserted first and later lookups by preceding tool find them.
					Utilities.SortMergeGeneric(newTempMergedTools, new MergedToolsAddedComparer(parentTools));
				}
            }
			for ( int i = 0; i < newTempMergedTools.Count; ++i )
			{
				ToolBase tempMergedTool = newTempMergedTools[i];
				MergeToolData mergeData = (MergeToolData)tempMergedTool.Tag;

				// With no customization, new tools are appended. Their final order comes from the
				// list written back below.
				int insertAtIndex = this.Count;

                // Position the tool based on the customized position of the
                // merge tool being replaced
                if (this.unCustomizedTools != null)
                {
                    if (mergeData.IsToolBeingReplaced)
                    {
                        // A replacement goes right after the tool it replaces, in the customized
                        // list.
                        insertAtIndex = mergeData.ParentTool.Index + 1;
                    }
                    else
                    {
                        // Otherwise the tool goes after the nearest visible merged-order
                        // predecessor that is present in the customized list. If there is none, it
                        // goes at index 0.
                        insertAtIndex = 0;

                        // scan tools backwards to find a customized tool that precedes us
                        // and insert this tool after it
                        int index = parentTools.IndexOf(tempMergedTool);

                        for (int j = index - 1; j >= 0; j--)
                        {
                            ToolBase tool = parentTools[j];

                            if (tool.VisibleResolved)
                            {
                                int tempInsertAtIndex = this.List.IndexOf(tool);

                                if (tempInsertAtIndex >= 0)
                                {
                                    insertAtIndex = tempInsertAtIndex + 1;
                                    break;
                                }
                            }
                        }
                    }
                }
				
                this.InternalInsert( insertAtIndex, tempMergedTool );
				tempMergedTool.InternalSetUnderlyingTool( mergeData.ChildTool );

				// The Tag held the MergeToolData for the comparers and for the loop above. It is
				// cleared once the data has been used.
				tempMergedTool.Tag = null;
			}


			// Update our tools list to be this newly sorted one.
			//
			ArrayList unCustomizedTools = this.unCustomizedTools != null ? this.unCustomizedTools :this.List;
			unCustomizedTools.Clear();			
			unCustomizedTools.AddRange( parentTools );

			// Restore the underlying tool references on customized
			// tools of the same underlying tool type.
			//
			#region Restore Merged Tool Underlying Tool
			if (this.unCustomizedTools != null)
			{
				foreach (ToolBase tool in this.List)
				{
					if (tool.IsMdiMergeTool
							&& tool.UnderlyingToolRaw == null)
					{
						// Customized merge tools that lost their underlying tool pick it up again
						// from the root tool, but only when type and tool type id match exactly.
						ToolBase rootTool = manager.GetRootTool(tool);

						if (rootTool != null &&
							rootTool.GetType() == tool.GetType() &&
							rootTool.UnderlyingToolTypeID == tool.UnderlyingToolTypeID)
						{
							if (rootTool.UnderlyingToolRaw != null)
							{
								// save off and restore the instance props since
								// they would have been created on demand in the underlying
								// tool setter
								InstanceProps instanceProps = tool.HasInstanceProps ? tool.InstanceProps : null;
								tool.InternalSetUnderlyingTool(rootTool.UnderlyingToolRaw);
								tool.InternalSetInstanceProps(instanceProps);
							}
						}
					}
				}
			}
			#endregion // Restore Merged

			// Runs after the main merge so that placeholders still unhooked can bind to child
			// tools by key.
			this.MergeAuxiliaryMdiChildTools();

			// Positions are cached last, against the final merged order.
			this.CacheMdiMergeToolsPositionsAndOccurrences( parentTools, false );
			this.BumpVersion();
        }

        #endregion // MergeMdiChildTools

		#region ResetCustomizations

		/// <summary>
		/// Restores the order held in the uncustomized snapshot, and clears the cached state on
		/// every tool. Mirrors forward the call to their source.
		/// </summary>
		internal void ResetCustomizations()
		{
			// We need to be sure we are operating on the real tools collection.
			ToolsCollectionBase synchronizeWith = this.ToolsCollectionToSynchronizeWith;
			if ( synchronizeWith != null )
			{
				synchronizeWith.ResetCustomizations( );
				return;
			}

			// If we are already reseting, just return. An example where this can happen is when a toolbar
			// is being removed from the Forms.ControlCollection and subsequently when the toolbar is removed
			// from UltraToolbarsManager.Toolbars collection as a result of the toolbar being removed from the
			// controls collection.
			if ( this.isResettingCustomizations )
				return;

			try
			{
				this.isResettingCustomizations = true;

				// if there are uncustomized tools then restore them
				if (this.unCustomizedTools != null)
				{
					// The raw List is used so that the restore does not run the add/remove hooks,
					// which would edit the snapshot being restored.
					this.List.Clear();
					this.List.AddRange( this.unCustomizedTools );

					foreach(ToolBase tool in this.unCustomizedTools)
					{
                        tool.OnReAddedToCollection( this );
					}

					// Once restored, the snapshot is dropped. The next customization takes a fresh
					// one.
					this.ClearUnCustomizedTools();
				}

				// Call ResetState on the tools so that any cached state such as
				// visible, enabled, etc... are cleared.
				//
				foreach ( ToolBase tool in this )
				{
					tool.ResetCachePositionInOwner();
					tool.ResetState( );
				}

				this.BumpVersion();
				this.NotifyPropChange( PropertyIds.Tools );
			}
			finally
			{
				this.isResettingCustomizations = false;
			}
		}
		#endregion // ResetCustomizations

        #region Remove

        /// <summary>
        /// Remove the specified tool from the collection.
        /// </summary>
        /// <param name="tool">The tool you would like to remove from the collection.</param>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public virtual void Remove( ToolBase tool )
        {
			this.RemoveHelper( tool, true );
        }
        #endregion  // Remove
        #region RemoveAt

        /// <summary>
        /// Removes a tool from the collection by index.
        /// </summary>
        /// <param name="index">The index of the tool to remove.</param>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public virtual void RemoveAt( int index )
        {
            if ( this.IsReadOnly )
                throw new InvalidOperationException( SR.GetString("LE_V2_Exception_72") );

            this.EnsurePopupMenuToolsCollectionInSync();

			if ( index >= this.Count || index < 0 )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_8") );

			ToolBase tool = this[ index ];

			if ( null != tool )
				this.LogicallyRemoveTool( tool, true );
        }
		#endregion // RemoveAt
        #region RemoveHelper

        internal void RemoveHelper(ToolBase tool, bool honorReadOnlyStatus)
        {
			this.RemoveHelper( tool, honorReadOnlyStatus, false );
		}

        internal void RemoveHelper(ToolBase tool, bool honorReadOnlyStatus, bool allowRemoveForTemporaryToolbar)
        {
            if ( honorReadOnlyStatus && this.IsReadOnly )
                throw new InvalidOperationException( SR.GetString("LE_V2_Exception_72") );

			if ( null == tool )
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_84") );

            this.LogicallyRemoveTool( tool, true, allowRemoveForTemporaryToolbar );
        }
        #endregion //RemoveHelper

		#region IsKeyInUnCustomizedList
		internal bool IsKeyInUnCustomizedList( string key )
		{
			if ( null == this.unCustomizedTools )
				return false;

			foreach ( IKeyedSubObjectEx uctool in this.unCustomizedTools )
			{
				// The stored key is already lowercase. The comparison still ignores case, so
				// callers can pass any casing.
				if ( 0 == string.Compare( uctool.KeyLowercaseInterned, key, true, CultureInfo.CurrentCulture ) )
					return true;
			}

			return false;
		}
		#endregion //IsKeyInUnCustomizedList
	
		#region ValidateKeyChange

		/// <summary>
		/// The base check runs first, so an invalid new key leaves the dictionary unchanged. Only
		/// the root tool's entry is moved to the new key.
		/// </summary>
		internal void ValidateKeyChange( ToolBase rootTool, string newKey )
		{
			base.ValidateKeyDoesNotExist(newKey, rootTool);

			// If this tool is the root tool, then move it in the hashtable
			if ( null != this.KeyDictionary && rootTool.SharedProps.RootTool == rootTool )
			{
				if ( this.keyDictionary.Contains( rootTool.Key ) )
					this.keyDictionary.Remove( rootTool.Key );

				this.keyDictionary.Add( newKey, rootTool );
			}

		}
		#endregion // ValidateKeyChange
		#region ValidateKeyIsntUsed


		/// <summary>
		/// A dictionary hit still goes through the base check, which decides whether a duplicate is
		/// an error.
		/// </summary>
		private void ValidateKeyIsntUsed( string key )
		{
			if ( null != this.keyDictionary )
			{
				if ( this.keyDictionary.Contains( key ) )
					base.ValidateKeyDoesNotExist( key );
				return;
			}


            // In case of small collection, there is no need to use hashtable. Its faster to
            // iterate.
            //
            if ( this.Count < 40 )
            {
                base.ValidateKeyDoesNotExist( key );
            }
            // Otherwise only validate when the key we're searching for exists.
            //
            else
            {
                int idx = this.IndexOf( key );

                if ( idx >= 0 )
                    base.ValidateKeyDoesNotExist( key );
            }
		}
		#endregion // ValidateKeyIsntUsed


        #region KeyDictionary
        private HybridDictionary KeyDictionary
        {
            get
            {
                return this.keyDictionary;
            }
        }
        #endregion // KeyDictionary

        #region OwnerIsTemporaryToolbar
        private bool OwnerIsTemporaryToolbar
        {
            get
            {
                if ( this.OwnerIsToolbar )
                {
                    UltraToolbar toolbar = this.owner as UltraToolbar;

                    if ( toolbar != null &&
						(  toolbar.TearawayToolOwner != null ||
						   toolbar.RootToolbars != null ) )
						return true;

                    return false;
                }

                return false;
            }
        }
		#endregion // OwnerIsTemporaryToolbar

        #region OwningPopupMenu

        private PopupMenuTool OwningPopupMenu
        {
            get
            {
                if (this.OwnerIsPopupMenu)
                    return this.owner.Object as PopupMenuTool;

                if (this.OwnerIsToolbar)
                {
                    UltraToolbar toolbar = this.owner as UltraToolbar;

                    if ( toolbar != null && toolbar.TearawayToolOwner != null )
                    {
						if ( toolbar.ToolbarType == ToolbarType.ControlContainerHostForPopupMenu )
							return null;

						// The tearaway toolbar can also be used outside of a popup menu
						// (as the DropDownToolbar).
						if (toolbar.TearawayToolOwner as PopupMenuTool != null)
							return toolbar.TearawayToolOwner as PopupMenuTool;
                    }
                }

                return null;
            }
        }
        #endregion //OwningPopupMenu


        #region OnAboutToModifyCollection

        private void OnAboutToModifyCollection()
        {
			this.VerifyUncustomizedToolsCached( true );
        }

		/// <summary>
		/// Takes a one-time snapshot of the current order as the uncustomized list, and records
		/// each tool's position in it. This snapshot is what ResetCustomizations later restores.
		/// </summary>
		internal void VerifyUncustomizedToolsCached( bool onlyWhenCustomizing )
        {
            UltraToolbarsManager manager = this.ToolbarsManager;

            // if we are in the process of syncronizing to a popup menu then
            // the uncustomized stuff is already done.
            if ( this.synchronizingPopupMenuToolsCollection || null == manager )
				return;

			// When onlyWhenCustomizing is true, which is every call from
			// OnAboutToModifyCollection, changes made outside a customize session are not
			// snapshotted.
			if ( onlyWhenCustomizing && !manager.Customizing )
				return;

            if ( manager.IsDesignMode )
                return;

            // return if the uncustomized tools already exist
			if (this.unCustomizedTools != null)
                return;

			// Only toolbars take a snapshot, and so do application menu areas, popup menus and
			// ribbon groups that mirror nothing. A mirror takes its customizations from its
			// source.
			if (!this.OwnerIsToolbar)
			{
				if (this.OwnerIsApplicationMenuArea || this.OwnerIsPopupMenu || this.OwnerIsRibbonGroup)
				{
					if (this.ToolsCollectionToSynchronizeWith != null)
						return;
				}
				else
					return;
			}

            // An empty collection still gets an empty list, not null. HasUncustomizedTools then
            // reports true and the empty original state can be restored.
            if ( this.Count == 0 )
            {
                this.unCustomizedTools = new System.Collections.ArrayList( 10 );
                return;
            }

			// create copy of the tools list as an array list
			this.unCustomizedTools = this.List.Clone() as System.Collections.ArrayList;


			// Cache the unCustomizedTools positions on the tools.
			//
			for ( int i = 0; i < this.Count; i++ )
			{
                // Merge placeholders record their position through the merge-specific cache, so
                // that merging can later place them again in their own way.
                if (!this[i].IsMdiMergeTool)
				    this[i].CachePositionInOwner();
                else
                    this[i].CacheMdiMergeToolPositionInOwner();
			}
        }

        #endregion // OnAboutToModifyCollection

		#region RemoveToolFromAllInstanceCollections
        private static void RemoveToolFromAllInstanceCollections(ToolBase rootTool)
        {
            object[] tools = rootTool.SharedProps.ToolInstances.All;

            // remove the tool instance from it's parent's collection
            //
            foreach ( ToolBase t in tools )
            {
                // if this is a root tool, then we should already have removed it
                //
                if ( t.IsRootTool )
                    continue;

                ToolsCollectionBase ownerCollection = t.ParentCollection;

                if ( null != ownerCollection && ownerCollection.Owner is UltraTaskPaneToolbar )
                {
                    ownerCollection.RemoveHelper(t, false);
                    continue; 
                }

                if (t.OwnerIsMenuInternal && t.OwningMenuInternal.IsRootTool)
                {
                    ownerCollection.Remove(t);
                }
                else if (t.OwnerIsToolbarInternal)
                {
                    ownerCollection.RemoveHelper(t, false);
                }
                else if (t.OwnerIsRibbonGroup)
                    ownerCollection.RemoveHelper(t, false);
                else if (t.OwnerIsApplicationMenuArea)
                {
					ownerCollection.Remove(t);
                }
                else if (t.OwnerIsApplicationMenu2010NavigationMenu)
                {
                    ownerCollection.Remove(t);
                }
            }
        }
        #endregion // RemoveToolFromAllInstanceCollections
		#region InternalClear

		/// <summary>
		/// Clears the collection, logically removing all tools first unless the owner is a system menu.
		/// </summary>
		internal void ClearInternal()
		{
			this.clearingCollection = true;
			try
			{
				// If this is an application menu, don't want to logically clear
				// tools (because there are none).
				//
				if ( !( this.owner is SystemMenuTool ) )
					this.LogicallyRemoveAllTools( );

				this.InternalClear();

				if ( null != this.keyDictionary )
					this.keyDictionary.Clear( );
			}
			finally
			{
				this.clearingCollection = false;
			}

			if ( !this.synchronizingPopupMenuToolsCollection )
				this.NotifyPropChange( PropertyIds.Tools );
		}

		#endregion // InternalClear

        #region AddHelper

        /// <summary>
        /// Adds or inserts a tool into the collection after validating it.
        /// </summary>
        /// <param name="tool">The tool to add.</param>
        /// <param name="honorReadOnlyStatus">True to throw if the collection is read-only.</param>
        /// <param name="insertAtIndex">The index to insert at, or -1 to append.</param>
        /// <returns>The index of the added tool.</returns>
        protected internal int AddHelper( ToolBase tool, bool honorReadOnlyStatus, int insertAtIndex )
        {
            // Check that we are allowed to add the tool
            //		
            if ( honorReadOnlyStatus && this.IsReadOnly )
                throw new InvalidOperationException( SR.GetString("LE_V2_Exception_73") );

			// An empty key is never allowed here, whatever AllowEmptyKeys reports.
			if ( tool.Key == null || tool.Key.Length < 1 )
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_74") );

            // When only merge placeholders may share keys, make sure no other
            // non-placeholder tool already uses the key.
            if ( this.allowDuplicates == AllowDuplicates.AllowMergePlaceholderDuplicates &&
                 !tool.IsMdiMergeTool )
            {
				string tempToolKeyLowercaseInterned = ((IKeyedSubObjectEx)tool).KeyLowercaseInterned;

				for (int i = 0, count = this.Count; i < count; i++)
				{
					ToolBase otherTool = this[i];

					if (!otherTool.IsMdiMergeTool && tempToolKeyLowercaseInterned == ((IKeyedSubObjectEx)otherTool).KeyLowercaseInterned)
						throw new ArgumentException(SR.GetString("KeyAlreadyExists"));
				}
            }

            int toolIndex = 0;

            UltraToolbarsManager manager = this.ToolbarsManager;
            UltraToolbarsManager toolManager = tool.ToolbarsManager;

            // A collection that is not hooked up (no owner object or no manager) does no root-tool
            // checks. The tool is stored as is, or as a clone if it already belongs to another
            // collection and the owner asks for clones.
            if (this.HookedUp == false)
            {
				if ( insertAtIndex > -1 )
				{
					if ( null != tool.ParentCollection && ( null == this.owner || this.owner.CloneToolsWhenAddedToCollection( this ) ) )
						this.InternalAdd( tool.Clone( true ), insertAtIndex );
					else
						this.InternalAdd( tool, insertAtIndex );

					toolIndex = insertAtIndex;
				}
				else
				{
					if ( null != tool.ParentCollection && ( null == this.owner || this.owner.CloneToolsWhenAddedToCollection( this ) ) )
						toolIndex = this.InternalAdd( tool.Clone( true ) );
					else
						toolIndex = this.InternalAdd( tool );
				}
            }
            else if ( this.OwnerIsToolbarsManager )
            {
                if ( null != toolManager )
                {
					if ( null != manager && toolManager != manager )
						throw new InvalidOperationException( SR.GetString("LE_V2_Exception_76") );

					throw new InvalidOperationException( SR.GetString("LE_V2_Exception_75") );
                }

				ValidateKeyIsntUsed( tool.Key );

				// We need to do this first so the Tools.IndexOf is enough
				tool.SharedProps.InternalSetRootTool( tool );

				if ( insertAtIndex > -1 )
				{
					this.InternalAdd( tool, insertAtIndex );
					toolIndex = insertAtIndex;
				}
				else
					toolIndex = this.InternalAdd( tool );

				// initialize tool instance collections for instancable tools
				if ( !( tool is Infragistics.Win.UltraWinToolbars.PopupMenuTool ) )
					tool.InternalSetInstanceProps( null );

				PopupMenuTool popupTool = tool as PopupMenuTool;
				// Hooking up nested tools waits while the manager initializes, because other root
				// tools may not exist yet.
				if ( null != popupTool && !this.ToolbarsManager.Initializing )
					popupTool.Tools.HookUpTools( );
            }
            else
            {
                if ( null != manager && null != toolManager && toolManager != manager )
                    throw new InvalidOperationException( SR.GetString("LE_V2_Exception_76") );

                // Collections that do not clone, and system tools, store the passed tool itself.
                // All other owners store a fresh instance bound to the root tool's shared props.
                if ( !this.owner.CloneToolsWhenAddedToCollection( this ) 
					// Non instancable tools like the system tools that populate the app menu
					// should not have a collection that is the one associated with the application
					// menu. Instead they should be associated with the tools collection of 
					// the UltraToolbarsManager.
					|| tool is SystemActionTool 
					|| tool is SystemMenuTool)
				{
					if ( insertAtIndex > -1 )
					{
						this.InternalAdd( tool, insertAtIndex );
						toolIndex = insertAtIndex;
					}
					else
						toolIndex = this.InternalAdd( tool );
				}
                else
                {
                    // Instance collections may only hold tools whose root is registered with the
                    // manager.
                    ToolBase rootTool =  this.owner.ToolbarsManager.GetRootTool( tool );
                    if ( null == rootTool )
                        throw new InvalidOperationException( SR.GetString("LE_V2_Exception_77") );

					this.OnAboutToModifyCollection( );

                    // Set the shared props of the tool to be added to the root tool's 
                    // shared props. Also clone that tool and insert it in the list.
                    //
                    tool.InternalSetSharedProps( rootTool.SharedProps );

                    ToolBase newInstanceOfTool = tool.Clone( true );

                    // The tool's position is found by shared props before its instances are
                    // removed. It is used only for the index adjustment below.
                    int placeholderToolIndex = this.GetIndexOfTool( tool );

					ToolsCollectionBase collectionToSynchronizeWith = this.ToolsCollectionToSynchronizeWith;
					if (collectionToSynchronizeWith == null && 
                        this.OwningPopupMenu != null && 
						!this.OwningPopupMenu.IsRootTool )
					{
						throw new InvalidOperationException( SR.GetString("LE_V2_Exception_78") );
					}

					if ( collectionToSynchronizeWith == null )
						collectionToSynchronizeWith = this;

					// If the tool doesn't allow multiple instances, remove its existing
					// instances first and adjust the insertion point if the tool was
					// located before it.
                    if (!tool.AllowMultipleInstancesResolved &&
						!this.OwnerIsTemporaryToolbar )
					{
						tool.SharedProps.RemoveToolInstancesHelper( false );

						// The tool's existing instances are removed, and this can remove the tool
						// at placeholderToolIndex from this list. If that tool was before the
						// target, every later slot shifts down by one. Example: target 5 with the
						// old instance at 2 becomes 4.
						if (placeholderToolIndex > -1 && insertAtIndex > -1 && insertAtIndex > placeholderToolIndex)
							insertAtIndex--;
					}

					if ( insertAtIndex > -1 )
						toolIndex = collectionToSynchronizeWith.InternalAdd( newInstanceOfTool, insertAtIndex );
					else 
						toolIndex = collectionToSynchronizeWith.InternalAdd( newInstanceOfTool );

					// Add the new instance tool to the fellow tools shared props.
                    // 
                    if ( newInstanceOfTool.SharedProps.ToolInstances.IndexOf( newInstanceOfTool ) < 0 )
                        newInstanceOfTool.SharedProps.ToolInstances.AddHelper(newInstanceOfTool, false, -1);

					this.SynchronizeUnCustomizedToolsOnAdd( newInstanceOfTool );
                }
            }

            return toolIndex;
        }

        #endregion //AddHelper

        #region AddReplacementsForTools

        /// <summary>
        /// For parent tools hidden by the merge, this either unhides a matching unused placeholder
        /// or queues a Replace entry with a child tool of the same key and type. With
        /// replaceCustomizedTools set, the customized List is scanned instead of the source list.
        /// </summary>
        private void AddReplacementsForTools( bool replaceCustomizedTools, List<MergeToolData> requiredMergeToolsData )
        {
            UltraToolbarsManager childManager = this.ToolbarsManager.ActiveMdiChildManager;
            RootToolsCollection childTools = childManager == null ? null : childManager.Tools;
            ArrayList sourceTools = this.unCustomizedTools ?? this.List;

            ArrayList toolsToCheck;

            if ( replaceCustomizedTools )
                toolsToCheck = new ArrayList( this.List );
            else
                toolsToCheck = new ArrayList( sourceTools );

            if ( toolsToCheck.Count < 1 )
                return;

            // The sort puts merge-related tools first among tools with the same key, then orders
            // by index. Placeholders are then claimed in a predictable order.
            toolsToCheck.Sort( new AddReplacmentsComparer() );

            // keeps track of the placeholders that have already been used
            BitArray usedPlaceholders = new BitArray( sourceTools.Count );

            for ( int i = 0; i < toolsToCheck.Count; i++ )
            {
                ToolBase tool = (ToolBase)toolsToCheck[i];

                // Only ordinary hidden tools are candidates. Popup menus and placeholders never
                // get replacements here.
                if ( tool is PopupMenuTool || !tool.IsHiddenByMdiMerge || tool.IsMdiMergeTool )
                    continue;

                if ( this.ToolbarsManager.HasBeenRibbonCustomized )
                {
                    if ( this.OwnerIsRibbonGroup )
                    {
                        RibbonGroup group = this.Owner as RibbonGroup;
                        if ( group.HasNonAutogenerateMergeToolKeys && group.NonAutogenerateMergeToolKeys.Contains( tool.Key ) )
                            continue;
                    }
                    else
                    {
                        QuickAccessToolbar qat = this.Owner as QuickAccessToolbar;

                        if ( qat != null && qat.HasNonAutogenerateMergeToolKeys && qat.NonAutogenerateMergeToolKeys.Contains( tool.Key ) )
                            continue;
                    }
                }

                // look for a matching merge placeholder that can take the place of the hidden tool
                bool foundPlaceholder = false;

                for ( int j = 0; j < sourceTools.Count; j++ )
                {
                    if ( usedPlaceholders[j] )
                        continue;

                    ToolBase placeholder = (ToolBase)sourceTools[j];

                    if ( placeholder.IsMdiMergeTool &&
                         placeholder.UnderlyingToolTypeID == tool.UnderlyingToolTypeID &&
                         ((IKeyedSubObjectEx)placeholder).KeyLowercaseInterned == ((IKeyedSubObjectEx)tool).KeyLowercaseInterned )
                    {
                        placeholder.IsHiddenByMdiMerge = false;
                        usedPlaceholders[j] = foundPlaceholder = true;
                        break;
                    }
                }

                // The already-queued check stops a tool from being queued twice when both passes
                // run.
                if ( foundPlaceholder || IsReplacementToolAlreadyInAddList( tool, requiredMergeToolsData ) )
                    continue;

                ToolBase replacementTool = null;

                if ( childTools != null )
                {
                    int childIndex = childTools.IndexOf( tool.Key );

                    if ( childIndex >= 0 )
                    {
                        ToolBase childTool = childTools[ childIndex ];

                        if ( childTool != null && childTool.GetType() == tool.GetType() &&
                             UltraToolbarsManager.ResolveMergeType( tool, childTool ) == MenuMergeType.Replace )
                            replacementTool = childTool;
                    }
                }

                if ( replacementTool != null )
                {
                    tool.WasReplacedDuringMerge = true;
                    requiredMergeToolsData.Add( new MergeToolData( replacementTool, tool, MenuMergeType.Replace, true ) );
                }
            }
        }
        #endregion // AddReplacementsForTools

        #region ClearUnCustomizedTools

        private void ClearUnCustomizedTools()
        {
            if ( this.unCustomizedTools == null )
                return;

            foreach ( ToolBase tool in this.unCustomizedTools )
                tool.ClearUnCustomizedCache();

            this.unCustomizedTools = null;
        }
        #endregion // ClearUnCustomizedTools

        #region CloneIntoList

        internal List<ToolBase> CloneIntoList()
        {
            return this.CloneIntoList( false );
        }

        internal List<ToolBase> CloneIntoList( bool useUnCustomizedList )
        {
            ArrayList source = useUnCustomizedList && this.unCustomizedTools != null ? this.unCustomizedTools : this.List;
            List<ToolBase> tools = new List<ToolBase>( source.Count );

            foreach ( ToolBase tool in source )
                tools.Add( tool );

            return tools;
        }
        #endregion // CloneIntoList

        #region IsReplacementToolAlreadyInAddList

        private static bool IsReplacementToolAlreadyInAddList( ToolBase tool, List<MergeToolData> requiredMergeToolsData )
        {
            foreach ( MergeToolData data in requiredMergeToolsData )
            {
                if ( data.ParentTool == tool && data.IsToolBeingReplaced )
                    return true;
            }

            return false;
        }
        #endregion // IsReplacementToolAlreadyInAddList

        #region SynchronizeUnCustomizedToolsOnAdd

        /// <summary>
        /// Inserts a tool added outside customize mode into the snapshot, directly after the
        /// nearest preceding tool that is also in the snapshot. With no such tool, it goes at the
        /// front.
        /// </summary>
        private void SynchronizeUnCustomizedToolsOnAdd( ToolBase toolAdded )
        {
            if ( !this.synchronizeUnCustomizedTools )
                return;

            UltraToolbarsManager manager = this.ToolbarsManager;

            if ( this.unCustomizedTools == null || manager == null || manager.Customizing )
                return;

            int addedIndex = this.List.IndexOf( toolAdded );
            int unCustomizedIndex = -1;

            // find the closest preceding tool that is also in the uncustomized list
            if ( addedIndex > 0 )
            {
                for ( int i = addedIndex - 1; i >= 0; i-- )
                {
                    ToolBase precedingTool = this.List[i] as ToolBase;

                    unCustomizedIndex = this.unCustomizedTools.IndexOf( precedingTool );

                    if ( unCustomizedIndex >= 0 )
                        break;
                }
            }

            // If no preceding tool is found, -1 becomes 0, which means the front.
            unCustomizedIndex++;

            if ( unCustomizedIndex >= this.unCustomizedTools.Count )
            {
                this.unCustomizedTools.Add( toolAdded );
                return;
            }

            this.unCustomizedTools.Insert( unCustomizedIndex, toolAdded );
        }
        #endregion // SynchronizeUnCustomizedToolsOnAdd

        #region SynchronizeUnCustomizedToolsOnRemove

        private void SynchronizeUnCustomizedToolsOnRemove( ToolBase toolRemoved )
        {
            if ( !this.synchronizeUnCustomizedTools )
                return;

            UltraToolbarsManager manager = this.ToolbarsManager;

            if ( this.unCustomizedTools == null || manager == null || manager.Customizing )
                return;

            if ( this.unCustomizedTools.Contains( toolRemoved ) )
                this.unCustomizedTools.Remove( toolRemoved );
        }
        #endregion // SynchronizeUnCustomizedToolsOnRemove

        #region OnDispose

        /// <summary>
        /// Called when the object is being disposed. Performs any necessary cleanup.
        /// </summary>
        protected override void OnDispose()
        {
			foreach ( ToolBase tool in this )
            {
				tool.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                tool.Dispose();
            }
            this.InternalClear();
            if (this.keyDictionary != null)
            {
                this.keyDictionary.Clear();
                this.keyDictionary = null;
            }
        }
        #endregion // OnDispose

        #region OnSubObjectPropChanged

        /// <summary>
        /// Invoked when a subordinate object notifies listeners of a property change
        /// </summary>
        /// <param name="propChange"></param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // pass the notification along to our listeners
            this.NotifyPropChange(PropertyIds.Tools, propChange);

	        // Invalidate the menus and application menus that contain instances
	        // of a changed root tool.
        	if (this is RootToolsCollection || this is MergedToolsCollection)
			{
				ToolBase tool = propChange.Source as ToolBase;

				if ( null != tool )
				{
					foreach ( ToolBase instanceTool in tool.SharedProps.ToolInstances )
					{
						if ( instanceTool.OwnerIsMenuInternal )
							instanceTool.OwningMenuInternal.Tools.BumpVersion();

						ApplicationMenuAreaBase appMenu = instanceTool.OwningApplicationMenuAreaBase;

						if (null != appMenu)
							appMenu.Tools.BumpVersion();
					}
				}
			}
        }
        #endregion //OnSubObjectPropChanged

        #region Internal Properties

        #region HasCustomizations
        internal bool HasCustomizations
        {
            get
            {
                if ( this.HasUncustomizedTools )
                    return true;

                foreach ( ToolBase tool in this )
                {
                    if ( tool.HasCustomizations )
                        return true;
                }

                return false;
            }
        }
        #endregion // HasCustomizations

        #region HasTools
        internal bool HasTools
        {
            get
            {
                if ( this.Count > 0 )
                    return true;

                if ( this.unCustomizedTools != null && this.unCustomizedTools.Count > 0 )
                    return true;

                return false;
            }
        }
        #endregion // HasTools

        #region HookedUp
        internal bool HookedUp
        {
            get
            {
                // This requires an owner. With a null owner this throws, and so do IsReadOnly and
                // InternalAdd.
                return this.owner.Object != null && this.owner.ToolbarsManager != null;
            }
        }
        #endregion // HookedUp

        #region OwnerIsOptionSet

        internal bool OwnerIsOptionSet
        {
            get
            {
                return this.owner != null ? this.owner.Object is OptionSet : false;
            }
        }
        #endregion // OwnerIsOptionSet

        #region OwnerIsPopupMenu

        internal bool OwnerIsPopupMenu
        {
            get
            {
                if ( this.owner != null && this.owner.Object is ToolBase )
                {
                    ToolBase ownerTool = this.owner.Object as ToolBase;
                    return ownerTool != null && ownerTool.UnderlyingTool is PopupMenuTool;
                }

                return false;
            }
        }
        #endregion //OwnerIsPopupMenu
        #region OwnerIsRibbonGroup

        internal bool OwnerIsRibbonGroup
        {
            get
            {
                return this.owner != null ? this.owner.Object is RibbonGroup : false;
            }
        }
        #endregion //OwnerIsRibbonGroup
        #region OwnerIsToolbar
        internal bool OwnerIsToolbar
        {
            get
            {
				return this.owner != null ? this.owner.Object is UltraToolbarBase : false;
            }
        }
        #endregion //OwnerIsToolbar
        #region OwnerIsToolbarsManager
        internal bool OwnerIsToolbarsManager
        {
            get
            {
                return this.owner != null ? this.owner.Object is UltraToolbarsManager : false;
            }
        }
        #endregion //OwnerIsToolbarsManager
        #region OwnerIsSharedProps
        internal bool OwnerIsSharedProps
        {
            get
            {
                return this.owner != null ? this.owner.Object is Infragistics.Win.UltraWinToolbars.SharedProps : false;
            }
        }
        #endregion OwnerIsSharedProps

        #region OwnerIsApplicationMenuArea
        internal bool OwnerIsApplicationMenuArea
        {
            get
            {
                return this.owner != null ? this.owner.Object is ApplicationMenuArea : false;
            }
        }
        #endregion //OwnerIsApplicationMenuArea

		#region OwnerIsBackStageMenuArea

		internal bool OwnerIsBackStageMenuArea
		{
			get
			{
				return this.owner != null ? this.owner.Object is NavigationMenu : false;
			}
		}
		#endregion //OwnerIsBackStageMenuArea

		#region OwningApplicationMenuArea

		internal ApplicationMenuArea OwningApplicationMenuArea
		{
			get
			{
				return this.owner != null
					? this.owner.Object as ApplicationMenuArea
					: null;
			}
		}
		#endregion // OwningApplicationMenuArea
		
	    #region OwningBackStageArea

		internal NavigationMenu OwningBackStageArea
		{
			get
			{
				return this.owner != null
					? this.owner.Object as NavigationMenu
					: null;
			}
		}
		#endregion // OwningBackStageArea

        #region HasUncustomizedTools
        internal bool HasUncustomizedTools
        {
            get
            {
                return this.unCustomizedTools != null;
            }
        }
        #endregion //HasUncustomizedTools

        #region SynchronizeUnCustomizedTools
        internal bool SynchronizeUnCustomizedTools
        {
            get
            {
                return this.synchronizeUnCustomizedTools;
            }
            set
            {
                this.synchronizeUnCustomizedTools = value;
            }
        }
        #endregion // SynchronizeUnCustomizedTools

        #region UnCustomizedTools
        internal System.Collections.ArrayList UnCustomizedTools
        {
            get
            {
                return this.unCustomizedTools;
            }
        }
        #endregion // UnCustomizedTools

        #region ToolsCollectionToSynchronizeWith

        /// <summary>
        /// Resolves the collection this one mirrors. That is the underlying ribbon group's tools
        /// for a cloned ribbon group, or the root popup menu's tools for a non-root menu instance
        /// or a menu tearaway toolbar. It returns null for system menus, for the root menu itself,
        /// and when no root menu can be found.
        /// </summary>
        private ToolsCollectionBase ToolsCollectionToSynchronizeWith
        {
            get
            {
				object owner = this.Owner;

				if (owner is SystemMenuTool)
					return null;
				
				// ribbon groups get cloned for each instance.
				RibbonGroup ribbonGroup = owner as RibbonGroup;
				if (ribbonGroup != null)
				{
					RibbonGroup underlyingGroup = ribbonGroup.UnderlyingGroup;
					if (underlyingGroup != null)
						return underlyingGroup.Tools;
				}

				PopupMenuTool owningMenu = this.OwningPopupMenu;

				if ( null == owningMenu )
					return null;

                if ( this.OwnerIsPopupMenu && owningMenu.IsRootTool )
                    return null;

                PopupMenuTool rootMenuTool = owningMenu.SharedProps.RootTool as PopupMenuTool;

                if ( null == rootMenuTool )
                    return null;

                return rootMenuTool.Tools;
            }
        }
        #endregion // ToolsToSynchronizeWith
        #region Version
        internal int Version
        {
            get
            {
                return this.version;
            }
        }
        #endregion // Version

        #endregion // Internal Properties

        #region Private Methods

        /// <summary>
        /// Brings a menu-instance collection into line with the collection it mirrors. The mirror
        /// is either the root popup menu's tools or the underlying ribbon group's tools. Each
        /// instance slot must hold a tool that is the same logical tool as the source slot and has
        /// the same instance props. Mismatches are parked, reused, or replaced by fresh clones.
        /// </summary>
        private void EnsurePopupMenuToolsCollectionInSync()
        {
			// We don't want to do this if there is no UltraToolbarsManager or it is 
			// initializing or loading.
			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

			// Skipping during Initializing/Loading matters because the source may still be half
			// built then, and copying it would lock in an incomplete list.
			if ( null == toolbarsManager || toolbarsManager.Initializing || toolbarsManager.Loading )
				return;

            // Count and IndexOf both call back into this method, so the flag stops the List edits
            // below from re-entering. The clearing flag stops the resync from refilling a
            // collection that is being emptied.
            if ( this.synchronizingPopupMenuToolsCollection || this.clearingCollection )
                return;

            ToolsCollectionBase toolsCollectionToSynchronizeWith = this.ToolsCollectionToSynchronizeWith;

            if ( null == toolsCollectionToSynchronizeWith || toolsCollectionToSynchronizeWith == this )
                return;

            // The source may itself mirror another collection, so it is synced first. Otherwise
            // this copy would take a stale version and tool list.
            toolsCollectionToSynchronizeWith.EnsurePopupMenuToolsCollectionInSync();

        	// Dont bother synchronizing if the versions are the same and the number of tools is the same
        	//
			if ( this.Version == toolsCollectionToSynchronizeWith.Version &&
				 this.List.Count == toolsCollectionToSynchronizeWith.List.Count )
				return;

            // While this is set, InternalAdd and the remove paths skip NotifyPropChange and the
            // uncustomized-list bookkeeping. The rebuild below therefore raises no per-tool
            // notifications.
            this.synchronizingPopupMenuToolsCollection = true;

			try
			{
				// list of toolinstances that we don't use in this instance of the menu tool, they will
				// end up getting unhooked at the end of this method.
				//
				List<ToolBase> toolInstancesNotUsed = new List<ToolBase>( this.Count + 1 );

				// The bound is the larger of the two counts so that extra instance slots are
				// visited and trimmed, and missing ones are appended. Example: source 5 and
				// instance 3 gives i = 0..4. Count is read again inside the loop because List
				// changes as it runs.
				for( int i = 0, count = Math.Max( toolsCollectionToSynchronizeWith.Count, this.Count ); i < count; i++ )
				{
					ToolBase realTool	= null;
					ToolBase instance	= null;

					if ( toolsCollectionToSynchronizeWith.Count > i )  
						realTool = toolsCollectionToSynchronizeWith[ i ]; 

					if ( this.Count > i )   
						instance = this[ i ]; 

					if ( null != instance && null != realTool && instance.IsSameLogicalTool( realTool ) &&
						 instance.HasSameInstanceProps( realTool ) )
					{
						// An instance without its own instance props shares the source tool's
						// props, which keeps per-instance settings aligned with the source.
						if ( !instance.HasInstanceProps )
							instance.InternalSetInstanceProps( realTool.InstanceProps );

                        instance.IsHiddenByMdiMerge = realTool.IsHiddenByMdiMerge;
					}
                    else
                    {
						bool foundReal = false;
                        if (realTool != null)
                        {
                            // first search the toolInstancesNotUsed list for this real tool since
							// most of the time tools will be synchronized in the same order from the
							// real to the instance
                            for ( int j = 0; j < toolInstancesNotUsed.Count; j++ )
                            {
                                ToolBase tempInstance = toolInstancesNotUsed[ j ];

                                if (tempInstance.IsSameLogicalTool(realTool) && 
                                    tempInstance.HasSameInstanceProps(realTool))
                                {
                                    // The match is inserted at slot i to restore the source order,
                                    // and it is dropped from the parked list so it cannot be used
                                    // twice.
                                    this.List.Insert(i, tempInstance);
                                    toolInstancesNotUsed.RemoveAt(j);
                                    foundReal = true;

                                    tempInstance.IsHiddenByMdiMerge = realTool.IsHiddenByMdiMerge;
                                    break;
                                }
                            }
                        }

						if ( !foundReal )
						{
							if ( null != instance )
							{
								// i is not advanced here. Each RemoveAt shifts the next instance
								// into slot i, so the loop drains non-matching instances until one
								// matches or the list ends.
								while ( i < this.Count )
								{
									instance = this[i];

									if ( null != realTool && instance.IsSameLogicalTool( realTool ) &&
										 instance.HasSameInstanceProps( realTool ) )
									{
										foundReal = true;
										break;
									}
									else
									{
										toolInstancesNotUsed.Add( instance );

										this.List.RemoveAt( i );
									}
								}
							}

							// No existing instance fits, so a new menu instance is cloned from the
							// source tool and appended. It inherits the owning menu's stock-item
							// flag.
							if ( !foundReal && null != realTool )
							{
								ToolBase tempTool = realTool.CloneForMenuInstance();

                                if (this.OwnerIsPopupMenu)
                                    tempTool.IsStockItem = this.OwningPopupMenu.IsStockItem;

								this.InternalAdd( tempTool );
							}
						}
					}
				}

				// unhook all the unused tool instances
				//
				foreach( ToolBase tempTool in toolInstancesNotUsed )
					tempTool.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			}
			finally
			{
				// This runs in finally so that the version is taken and the flag cleared even if
				// the rebuild throws. Otherwise every later call would return early at the
				// re-entrance check.
				this.version				= toolsCollectionToSynchronizeWith.Version;
				this.synchronizingPopupMenuToolsCollection = false;
			}
		}

		#region LogicallyRemoveTool
		
		private void LogicallyRemoveTool( ToolBase tool, bool notifyListeners )
		{
			this.LogicallyRemoveTool( tool, notifyListeners, false );
		}

		/// <summary>
		/// Removing a root tool from the manager's collection also removes every instance of it
		/// from the toolbars, menus, ribbon groups and application menus that hold one.
		/// </summary>
		private void LogicallyRemoveTool( ToolBase tool, bool notifyListeners, bool allowRemoveForTemporaryToolbar )
		{
			if ( this.OwnerIsToolbarsManager )
			{
				RemoveToolFromAllInstanceCollections(tool);
			}
			else
			{
				if ( tool.HasSharedProps && tool.SharedProps.HasToolInstances )
					tool.SharedProps.ToolInstances.InternalRemove( tool, false );

				PopupMenuTool popupMenuTool = tool as PopupMenuTool;

				// Call a method on the tool to verify its settings tool owner is set correctly.
				//
				if ( null != popupMenuTool )
					popupMenuTool.VerifySettingsToolOwner( );
			}

			PopupToolBase ownerTool = this.Owner as PopupToolBase;

			// For popup-tool owners the removal goes to the mirrored source collection, so every
			// menu instance drops the tool on its next sync. Temporary tearaway toolbars skip this
			// unless the caller allows it explicitly.
			if ( null != ownerTool && ownerTool.IsToolsContainer && ( !this.OwnerIsTemporaryToolbar || allowRemoveForTemporaryToolbar ) )
			{
				// if the collection for this tool is synchronized to another collection then
				// remove it from that collection.
				ToolsCollectionBase toolsCollectionToSynchronizeWith = ToolsCollectionToSynchronizeWith;

				if ( null == toolsCollectionToSynchronizeWith && null != this.OwningPopupMenu && !this.OwningPopupMenu.IsRootTool )
					throw new InvalidOperationException( SR.GetString("LE_V2_Exception_78") );
 
				if (toolsCollectionToSynchronizeWith == null)
					toolsCollectionToSynchronizeWith = this;

				bool removed = toolsCollectionToSynchronizeWith.InternalRemove( tool, false );
                
				// We also need to remove all other tools which have 
				// identical InstanceProps from the tool instances.
				for ( int i = tool.SharedProps.ToolInstances.Count - 1; i >= 0; i-- )
				{
					ToolBase toolInstance = tool.SharedProps.ToolInstances[i];

					if ( toolInstance.HasSameInstanceProps( tool ) )
						tool.SharedProps.ToolInstances.InternalRemove( toolInstance, false );
				}

				// if the popup menu is open we need to refresh the dropdown
				// contents
				if ( ownerTool.IsOpen )
				{
					ownerTool.RefreshDropDownContents( );
				}
				else
				{
					// refresh the first open instance of the popup, if any.
					foreach (PopupToolBase toolInstance in ownerTool.SharedProps.ToolInstances)
					{
						if (toolInstance != null && toolInstance.IsOpen)
						{
							toolInstance.RefreshDropDownContents();
							break;
						}
					}
				}

				// Only call notify if something was actually removed
				if (removed && notifyListeners)
				{
					// Always call notification on the main collection
					toolsCollectionToSynchronizeWith.NotifyPropChange( PropertyIds.Tools );
				}
			}
			else if ( this.OwnerIsApplicationMenuArea ||
				      this.OwnerIsBackStageMenuArea   )
			{
				ApplicationMenuBase appMenu = null;

				if ( this.OwnerIsApplicationMenuArea )
				{
					appMenu = this.OwningApplicationMenuArea.ApplicationMenu;
				}
				else if ( this.OwnerIsBackStageMenuArea )
				{
					appMenu = this.OwningBackStageArea.ApplicationMenu2010;
				}

                bool removed = this.InternalRemove( tool, false );

				if ( appMenu.IsOpen )
				{
					appMenu.RefreshDropDownContents( );
				}

				// Only call notify if something was actually removed; always force a
				// tools changed notification even if the appmenu isn't open.
				if ( removed && notifyListeners )
					this.NotifyPropChange( PropertyIds.Tools );
			}
			else
			{
				this.InternalRemove( tool, notifyListeners );
			}
		}
		#endregion // LogicallyRemoveTool

		#region LogicallyRemoveAllTools
		private void LogicallyRemoveAllTools( )
		{
			object[] tools = this.All;

			// Work from the end up so that all the tools get removed.
			for (int i = tools.Length - 1; i >= 0; i--)
			{
				ToolBase tool = tools[i] as ToolBase;

				this.LogicallyRemoveTool( tool, false );
			}
		}
		#endregion // LogicallyRemoveAllTools
		#endregion // Private Methods

		#region Nested Classes

		#region ToolsCollectionConverter
		/// <summary>
		/// Type converter that exposes each tool of a tools collection as a property.
		/// </summary>
		public class ToolsCollectionConverter : TypeConverter 
		{
			/// <summary>
			/// Indicates that properties are supported.
			/// </summary>
			public override bool GetPropertiesSupported(ITypeDescriptorContext context) 
			{
				return true;
			}

			/// <summary>
			/// Returns a property descriptor for each tool in the collection.
			/// </summary>
			public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) 
			{
				PropertyDescriptorCollection properties = null;

				ToolsCollectionBase collection = value as ToolsCollectionBase;
				if (collection != null && collection.Count > 0) 
				{
					PropertyDescriptor[] pds = new PropertyDescriptor[collection.Count];
					int i = 0;

					// Indexes are left-padded to the width of the largest index, so the names sort
					// in numeric order. Example: with 12 tools the width is 2, and index 3 becomes
					// " 3 - key".
					int maxIndexLength = ( collection.Count - 1 ).ToString( ).Length;

					foreach (ToolBase tool in collection) 
					{
						StringBuilder sb = new StringBuilder( );
						string index = i.ToString( );

						if ( index.Length < maxIndexLength )
							sb.Append( new string( ' ', maxIndexLength - index.Length ) );
						

						sb.Append( index );

						string key = tool.Key;

						if ( null != key && key.Length > 0 )
						{
							sb.Append( " - " );
							sb.Append( key );
						}

						pds[i] = new ToolPropertyDescriptor( tool, sb.ToString( ) );
						i++;
					}
					properties = new PropertyDescriptorCollection(pds);
				}
				return properties;
			}
		}
		#endregion

		#region ToolPropertyDescriptor
		private class ToolPropertyDescriptor : PropertyDescriptor 
		{
			private ToolBase tool;

			public ToolPropertyDescriptor(ToolBase tool, string name) : base(name, null)  
			{
				this.tool = tool;
			}

			public override string Category 
			{
				get { return typeof(ToolBase).Name; }
			}

			public override Type ComponentType 
			{
				get { return typeof(ToolBase); }
			}

			public override bool IsReadOnly 
			{
				get { return false; }
			}

			public override Type PropertyType 
			{
				get { return typeof(ToolBase); }
			}

			public override bool CanResetValue(object component) 
			{
				return true;
			}

			public override object GetValue(object component) 
			{
				return this.tool;
			}

			public override void ResetValue(object component) 
			{
				this.tool.Reset();
			}

			public override void SetValue(object component, object value) 
			{
			}

			public override bool ShouldSerializeValue(object component) 
			{
				return true;
			}
		}
        #endregion // ToolPropertyDescriptor

        #region MergeToolData

        /// <summary>
        /// Pairs a child tool with the parent tool it merges into or replaces. A null parent means
        /// a plain add. It travels in a new tool's Tag until insertion.
        /// </summary>
        internal class MergeToolData
		{
			#region Private Members

			private ToolBase		childTool;
			private ToolBase		parentTool;
            private bool            isToolBeingReplaced;
            private MenuMergeType   mergeType;

			#endregion // Private Members

			#region Constructor
			internal MergeToolData( ToolBase childTool, ToolBase parentTool, MenuMergeType mergeType )
			{
				this.childTool	= childTool;
				this.parentTool	= parentTool;
				this.mergeType  = mergeType;
			}

            internal MergeToolData( ToolBase childTool, ToolBase parentTool, MenuMergeType mergeType, bool isToolBeingReplaced )
            {
                this.childTool = childTool;
                this.parentTool = parentTool;
                this.mergeType = mergeType;
                this.isToolBeingReplaced = isToolBeingReplaced;
            }

			#endregion // Constructor

            #region Internal Properties
        
            internal ToolBase ChildTool { get { return this.childTool; } }
            internal ToolBase ParentTool { get { return this.parentTool; } }
            internal MenuMergeType MergeType { get { return this.mergeType; } }
            
            internal bool IsToolBeingReplaced { get { return this.isToolBeingReplaced; } }                    

            #endregion // Internal Properties								

        }
        #endregion // MergeToolData

        #region ToolMergeComparer

        // Singleton comparer to cut down on memory allocations.
        internal class ToolMergeComparer : IComparer< ToolBase >
        {
            private ToolMergeComparer( ) { }

            /// <summary>
            /// Orders tools by key, then tool type id, then occurrence. Keys are interned lowercase
            /// strings, so a reference compare is enough to detect equal keys. Null tools compare
            /// equal.
            /// </summary>
            public int Compare( ToolBase tool1, ToolBase tool2 )
            {
				if ( null == tool1 || null == tool2 )
					return 0;

				if ( (object)((IKeyedSubObjectEx)tool1).KeyLowercaseInterned == (object)((IKeyedSubObjectEx)tool2).KeyLowercaseInterned )
				{
                    ToolTypeID checkThis = tool1.UnderlyingToolTypeID;
                    ToolTypeID toThis =  tool2.UnderlyingToolTypeID;

                    if (checkThis != toThis)
                    {
                        // If one of the ToolTypeIDs is null then we'll consider it
                        // to be different than its counterpart and sort it accordingly.
                        // This is relevant when a placeholder is just being added to
                        // the collection but the underlying tool has yet to be set.
                        //
                        if (checkThis == null)
                            return -1;
                        else if (toThis == null)
                            return 1;

                        if (checkThis.Index < toThis.Index)
                            return -1;
                        else if (checkThis.Index > toThis.Index)
                            return 1;
                    }

					int occ1 = tool1.OwnerOccurrence;
					int occ2 = tool2.OwnerOccurrence;

					// If both tools are mdi merge tools, and one is a popup menu tool and the owners
					// don't match then it doesn't seem to really make sense to compare the occurrences
					//
					if ( ( tool1 is Infragistics.Win.UltraWinToolbars.PopupMenuTool && tool1.IsMdiMergeTool ) ||
						 ( tool2 is Infragistics.Win.UltraWinToolbars.PopupMenuTool && tool2.IsMdiMergeTool ) && tool1.OwnerInternal != tool2.OwnerInternal )
						return 0;

					if ( occ1 < occ2 ) 
						return -1;
					else if ( occ1 > occ2 ) 
						return 1;
					
					return 0;
                }
				else
					return String.Compare( ((IKeyedSubObjectEx)tool1).KeyLowercaseInterned, ((IKeyedSubObjectEx)tool2).KeyLowercaseInterned, false, CultureInfo.CurrentCulture );
            }

            public static readonly ToolMergeComparer Instance = new ToolMergeComparer( );
        }
        #endregion // ToolMergeComparer

        #region ToolMergeOrderComparer

        // Singleton comparer to cut down on memory allocations.
        private class ToolMergeOrderComparer : IComparer< ToolBase >
        {
            private ToolMergeOrderComparer( ) { }
            
            int IComparer< ToolBase >.Compare( ToolBase tool1, ToolBase tool2 )
            {
				if ( null == tool1 || null == tool2 )
					return 0;

				int mdiOrder1 = tool1.MergeOrderResolved;
				int mdiOrder2 = tool2.MergeOrderResolved;

				if ( mdiOrder1 < mdiOrder2 )
					return -1;
				else if ( mdiOrder1 > mdiOrder2 )
					return 1;

				bool mergedTool1Moved = tool1.WasInstanceCreatedToHostChildTool;
				bool mergedTool2Moved = tool2.WasInstanceCreatedToHostChildTool;
				// Instances created to host a child tool sort after other tools with the same
				// merge order.
				if (mergedTool1Moved != mergedTool2Moved)
				{
					if (mergedTool2Moved)
						return -1;

					if (mergedTool1Moved)
						return 1;
				} 

                int owner1Index = tool1.OwnerIndex;
                int owner2Index = tool2.OwnerIndex;

                // An unknown owner index of -1 is treated as 10000, so tools without a position
                // sort after positioned ones and do not sort first.
                if (owner1Index < 0)
                    owner1Index = 10000;
                if (owner2Index < 0)
                    owner2Index = 10000;

                if (owner1Index < owner2Index)
                    return -1;
                if (owner1Index > owner2Index)
                    return 1;

                // A merge placeholder sorts right after the tool it replaces.
                bool xIsMdiMergeTool = tool1 is MdiMergePlaceholderTool;
                bool yIsMdiMergeTool = tool2 is MdiMergePlaceholderTool;

                if ( xIsMdiMergeTool || yIsMdiMergeTool )
                {
					if ( xIsMdiMergeTool )
					{
						MergeToolData data1 = ((SubObjectBase)tool1).Tag as MergeToolData;

						if ( null != data1 && data1.ParentTool == tool2 )
							return 1;
					}
							
					if ( yIsMdiMergeTool )
					{
						MergeToolData data2 = ((SubObjectBase)tool2).Tag as MergeToolData;

						if ( null != data2 && data2.ParentTool == tool1 )
							return -1;
					}
				}

                return 0;
            }

            public static readonly ToolMergeOrderComparer Instance = new ToolMergeOrderComparer( );
        }
        #endregion // ToolMergeOrderComparer

        #region AddReplacmentsComparer

        private class AddReplacmentsComparer :IComparer
        {
            public int Compare(object x, object y)
            {
                ToolBase xTool = x as ToolBase;
                ToolBase yTool = y as ToolBase;

                // merged tools come first among tools with the same key
                if ( (object)((IKeyedSubObjectEx)xTool).KeyLowercaseInterned == (object)((IKeyedSubObjectEx)yTool).KeyLowercaseInterned )
                {
                    bool isXMergedTool = xTool.IsMdiMergeTool || xTool.UnderlyingToolRaw != null || xTool.WasReplacedDuringMerge;
                    bool isYMergedTool = yTool.IsMdiMergeTool || yTool.UnderlyingToolRaw != null || yTool.WasReplacedDuringMerge;

                    if ( isXMergedTool != isYMergedTool )
                    {
                        if ( isXMergedTool )
                            return -1;
                        else
                            return 1;
                    }
                }

                int xIndex = xTool.Index;
                int yIndex = yTool.Index;

                if (xIndex < yIndex)
                    return -1;

                if (xIndex > yIndex)
                    return 1;

                return 0;
            }

        }
		#endregion // AddReplacmentsComparer

		#region MergedToolsAddedComparer
		private class MergedToolsAddedComparer : IComparer<ToolBase>
		{
			#region Private Members
			List<ToolBase> parentTools;
			#endregion // Private Members

			#region Constructor
			internal MergedToolsAddedComparer(List<ToolBase> parentTools)
			{
				this.parentTools = parentTools;
			}
			#endregion // Constructor

			#region IComparer.Compare
			public int Compare(ToolBase tool1, ToolBase tool2)
			{
				// Tools not in parentTools get -1 and sort first.
				int index1 = parentTools.IndexOf(tool1);
				int index2 = parentTools.IndexOf(tool2);

				if (index1 < index2)
					return -1;

				if (index1 > index2)
					return 1;

				return 0;
			}
			#endregion // IComparer.Compare		 
		}
        #endregion // MergedToolsAddedComparer

        #region ToolsCollectionUITypeEditor
        /// <summary>
        /// Type editor for tools collections that provides no drop-down or modal editing UI.
        /// </summary>
        public sealed class ToolsCollectionUITypeEditor : UITypeEditor
        {
            /// <summary>
            /// Gets the editing style used by the property grid, which is always none.
            /// </summary>
            /// <param name="context">Not used</param>
            /// <returns>UITypeEditorEditStyle.None</returns>
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.None;
            }
        }
        #endregion // ToolsCollectionUITypeEditor

        #endregion // Nested Classes

        #region IProvideUIAutomation Implementation

        internal ToolsCollectionBaseUiaProviderStub AutomationProviderStub
        {
            get
            {
                if (null == this.uiaProviderStub)
                    this.uiaProviderStub = new ToolsCollectionBaseUiaProviderStub(this);

                return this.uiaProviderStub;
            }
        }

        System.Windows.Automation.Provider.IRawElementProviderFragment Infragistics.Win.UIAutomation.IProvideUIAutomation.UIAutomationProvider
        {
            get { return this.AutomationProviderStub.Provider; }
        }

        #endregion IProvideUIAutomation Implementation

        #region ToolsCollectionBaseUiaProviderStub

        internal class ToolsCollectionBaseUiaProviderStub : Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub
        {
            internal ToolsCollectionBaseUiaProviderStub(ToolsCollectionBase toolsCollection)
                : base(toolsCollection)
            { }

            #region Base Class Overrides

            /// <summary>
            /// The id is the parent's automation id followed by " Tools". A null parent id yields "
            /// Tools".
            /// </summary>
            protected override string CreateAutomationId()
            {
                string parentAutomationId = this.GetParent().GetPropertyValue(System.Windows.Automation.AutomationElementIdentifiers.AutomationIdProperty.Id) as string;

                return string.Format("{0} Tools", parentAutomationId);
            }

            public override System.Drawing.Rectangle GetBoundingRectangle()
            {
                return System.Drawing.Rectangle.Empty;
            }

            public override System.Windows.Automation.ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.Group;
            }

            public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                System.Windows.Automation.Provider.IRawElementProviderFragment parent = this.GetParent();

                return parent == null ? null : parent.FragmentRoot;
            }

            protected override bool GetIsEnabled()
            {
                System.Windows.Automation.Provider.IRawElementProviderFragment parent = this.GetParent();

                return parent == null ? false : (bool)parent.GetPropertyValue(System.Windows.Automation.AutomationElementIdentifiers.IsEnabledProperty.Id);
            }

            protected override bool GetIsKeyboardFocusable()
            {
                return false;
            }

            protected override System.Windows.Forms.Control GetMarshallingControl()
            {
                return Infragistics.Win.UIAutomation.Utilities.GetMarshallingControl(this.GetParent());
            }

            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetParent()
            {
                Infragistics.Win.UIAutomation.IProvideUIAutomation parentAsUiaProvider = this.ToolsCollection.Owner as Infragistics.Win.UIAutomation.IProvideUIAutomation;

                return parentAsUiaProvider == null ? null : parentAsUiaProvider.UIAutomationProvider;
            }

            public override bool IsDelegatingProvider
            {
                get { return true; }
            }

            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild()
            {
                ToolsCollectionBase toolsCollection = this.ToolsCollection;

                // With no visible tool, the children are null, even though hidden tools exist.
                if (toolsCollection == null || toolsCollection.ContainsVisibleTools(true) == false)
                    return null;

                int count = toolsCollection.Count;
                for (int i = 0; i < count; i++)
                {
                    ToolBase tool = toolsCollection[i];
                    if (tool.IsVisible(true))
                        return tool.AutomationProviderStub.Provider;
                }

                return null;
            }

            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChild()
            {
                ToolsCollectionBase toolsCollection = this.ToolsCollection;

                if (toolsCollection == null || toolsCollection.ContainsVisibleTools(true) == false)
                    return null;

                for (int i = toolsCollection.Count - 1; i >= 0; i--)
                {
                    ToolBase tool = toolsCollection[i];
                    if (tool.IsVisible(true))
                        return tool.AutomationProviderStub.Provider;
                }

                return null;
            }

            public override System.Windows.Automation.Provider.IRawElementProviderFragment NavigateChildren(Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub childStub, bool forward)
            {
                ToolBase.ToolBaseUiaProviderStub toolStub = childStub as ToolBase.ToolBaseUiaProviderStub;
                ToolsCollectionBase toolsCollection = this.ToolsCollection;

                if (toolStub != null && toolsCollection != null && toolsCollection.ContainsVisibleTools(true))
                {
                    int index = toolsCollection.IndexOf(toolStub.Tool);
                    if (index != -1)
                    {
                        // Sibling navigation skips invisible tools. If nothing visible lies in
                        // that direction, or the child is not a tool of this collection, the base
                        // behaviour is used.
                        index += forward ? 1 : -1;
                        while (index >= 0 && index < toolsCollection.Count)
                        {
                            ToolBase tool = toolsCollection[index];
                            if (tool.IsVisible(true))
                                return tool.AutomationProviderStub.Provider;

                            index += forward ? 1 : -1;
                        }
                    }
                }

                return base.NavigateChildren(childStub, forward);
            }
            #endregion Base Class Overrides

            internal ToolsCollectionBase ToolsCollection { get { return this.Context as ToolsCollectionBase; } }
        }

        #endregion ToolsCollectionBaseUiaProviderStub
    }
}
