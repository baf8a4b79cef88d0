/*
 * Keeps the ordered, keyed list of ribbon groups that belong to one ribbon tab, and gives that
 * list to UI Automation as a child fragment. All insert paths (Add, Insert, their range forms, the
 * IList members and InsertGroupInternal) go through AddGroupHelper. AddGroupHelper checks the
 * group, subscribes to its property changes, inserts it, and then runs the OnInserted bookkeeping.
 * Removal paths undo the subscription before removing and then run OnRemoved. Both bookkeeping
 * hooks bump a private version counter, and the nested automation stub compares that counter to
 * decide when to rebuild its cached child list. After binary deserialization, the owning tab must
 * be supplied through Initialize before groups can be added, because insertion reads the tab's
 * toolbars manager and layout.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.UIAutomation.Stubs;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows.Forms;

    /// <summary>
    /// The design-time collection editor is named by an assembly-qualified string, so the
    /// design-time host resolves it by name.
    /// </summary>
    [Serializable, Editor("Infragistics.Win.UltraWinToolbars.RibbonGroupCollectionEditor, " + "Infragistics4.Win.v" + "18.1" + ".Design, Version=" + "18.1" + ".20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
    public class RibbonGroupCollection : KeyedSubObjectsCollectionBase,
        Infragistics.Win.UIAutomation.IProvideUIAutomation,
        IList,
        System.Runtime.Serialization.ISerializable,
        System.Runtime.Serialization.IDeserializationCallback
    {
        internal const string DefaultRibbonGroupKey = "ribbonGroup";
        /// <summary>
        /// Created on first read of AutomationProviderStub and then reused for the life of the
        /// collection.
        /// </summary>
        private RibbonGroupCollectionUiaProviderStub uiaProviderStub;
        /// <summary>
        /// Owning tab. It is null after deserialization until Initialize runs, and it is cleared
        /// again in OnDispose.
        /// </summary>
        private RibbonTab tab;
        /// <summary>
        /// Change counter read by the nested automation stub. It starts at int.MinValue while the
        /// stub's copy starts at -1, so the first read of the stub's child list always builds it.
        /// For example, the first insert moves this value to -2147483647.
        /// </summary>
        private int version = -2147483648;
        
        /// <summary>
        /// Starting capacity handed to the base list. It is never less than 3, and deserialization
        /// can raise it to the stored count.
        /// </summary>
        private int initialCapacity = 3;


        internal RibbonGroupCollection(RibbonTab tab)
        {
            this.tab = tab;
        }

        /// <summary>
        /// Rebuilds the list from entries written by ISerializable.GetObjectData. Groups are
        /// recognized by the type of their value, not by their name, so the index-based names ("0",
        /// "1", …) are never parsed. Groups are added straight to the inner list here. Handler
        /// wiring and the collection back-reference are deferred to
        /// IDeserializationCallback.OnDeserialization.
        /// </summary>
        protected RibbonGroupCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            foreach (System.Runtime.Serialization.SerializationEntry entry in info)
            {
                if (entry.Value is RibbonGroup)
                {
                    // The helper returns the null default when the entry cannot be read as a
                    // RibbonGroup, and such entries are skipped.
                    RibbonGroup group = Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(RibbonGroup), null) as RibbonGroup;
                    if (group != null)
                        this.List.Add(group);

                    continue;
                }

                switch (entry.Name)
                {
                    case "Count":
                        // Only increases the capacity. A stored count of 2 leaves it at 3, while a
                        // stored count of 10 raises it to 10.
                        this.initialCapacity = Math.Max(this.initialCapacity, (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), this.initialCapacity));
                        break;

                    case "Tag":
                        this.DeserializeTag(entry);
                        break;
                }
            }
        }

        protected override int InitialCapacity
        {
            get { return this.initialCapacity; }
        }

        public override bool IsReadOnly
        {
            get
            {
                // Ribbon collections are not read-only
                return false;
            }
        }

        public override bool AllowEmptyKeys
        {
            get
            {
                // Every group must have a non-empty key, so keyed lookups and the merge-key
                // bookkeeping in OnInserted and OnRemoved always have a key to work with.
                return false;
            }
        }

        protected override object[] CreateArray()
        {
            // Returning a RibbonGroup[] makes the base All array castable to RibbonGroup[], which
            // Clear relies on.
            return new RibbonGroup[this.Count];
        }

        protected override void OnDispose()
        {
            // Items are disposed while the tab reference is still set, and only then is the tab
            // released.
            this.DisposeCollectionItems();

            // meek reference
            this.tab = null;

            base.OnDispose();
        }

        /// <summary>
        /// A change raised by a child group is forwarded under the RibbonGroup property id,
        /// wrapping the original change so listeners can trace the source. Any other source goes
        /// through the base handling.
        /// </summary>
        protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
        {
            // simply notify out but with a check for specific group changes
            // notifications
            if (propChange.Source is RibbonGroup)
                this.NotifyPropChange(PropertyIds.RibbonGroup, propChange);
            else
                base.OnSubObjectPropChanged(propChange);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal override bool PreventSerialization
        {
            get
            {
                // An empty collection is left out of serialization entirely.
                return 0 == this.Count;
            }
        }

        public RibbonTab Tab
        {
            get { return this.tab; }
        }

        public RibbonGroup this[int index]
        {
            get { return this.GetItem(index) as RibbonGroup; }
        }
        public RibbonGroup this[string key]
        {
            get
            {
                return this.GetItem(key) as RibbonGroup;
            }
        }

        public int Add(RibbonGroup group)
        {
            // Appends at the current count, with key validation and a change notification.
            return this.AddGroupHelper(group, this.Count, true, true);
        }
        public RibbonGroup Add(string key)
        {
            // The key is validated before the group is built, so validateKey is passed as false to
            // avoid checking the same key twice.
            base.ValidateKey(key, null);
            RibbonGroup group = new RibbonGroup(key);
            this.AddGroupHelper(group, this.Count, true, false);
            return group;
        }

        public void AddRange(RibbonGroup[] groups)
        {
            if (groups == null)
                throw new ArgumentNullException("groups");

            // Each item is added without its own notification, and a single notification is raised
            // after the loop. If an item fails its checks, the earlier items stay in the
            // collection and the final notification is not raised.
            for (int i = 0; i < groups.Length; i++)
                this.AddGroupHelper(groups[i], this.Count, false, true);

            this.NotifyPropChange(PropertyIds.RibbonGroup);
        }

        /// <summary>
        /// Shared insert path. The group is checked in this order: not null, not already owned by a
        /// tab, valid key (when requested), and the same toolbars manager. Only after these checks
        /// is it subscribed and inserted, so a rejected group is never subscribed. The return value
        /// is the index that was passed in.
        /// </summary>
        internal int AddGroupHelper(RibbonGroup group, int index, bool notify, bool validateKey)
        {
            if (null == group)
                throw new ArgumentNullException("group");

            // A group that already reports an owning tab is rejected, which prevents one group
            // object from living in two collections.
            if (group.Tab != null)
                throw new InvalidOperationException(Shared.SR.GetString("RibbonGroupBelongsToDifferentTab"));

            if (validateKey)
                this.ValidateKey(group.Key, null);

            // Runs before any state change, so the manager-mismatch exception leaves the
            // collection untouched.
            this.OnInserting(group);

            // wire proper notifications
            //
            group.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            // add it
            //
            this.List.Insert(index, group);
            ((Infragistics.Shared.IKeyedSubObject)group).OnAddedToCollection(this);

            // Requires the tab to be set. Sub-objects are hooked up immediately only once the
            // manager has finished initializing; otherwise the hookup is left for later.
            UltraToolbarsManager manager = this.Tab.ToolbarsManager;
            if ( null != manager && manager.Initialized )
                group.HookupAllSubObjects( );

            // Runs after the group is in the list and knows its collection, because the
            // bookkeeping reads the group's key and tools through the tab.
            this.OnInserted(group);

            // issue a cascade notification.
            //
            if (notify)
                this.NotifyPropChange(PropertyIds.RibbonGroup);

            return index;
        }

        /// <summary>
        /// Takes a snapshot of the groups before clearing so that each one can be unsubscribed and
        /// passed to OnRemoved after the list is empty. A single notification, under the RibbonTab
        /// id, is raised at the end. An empty collection does nothing and raises nothing.
        /// </summary>
        public void Clear()
        {
            if (this.Count > 0)
            {
                RibbonGroup[] groups = this.All as RibbonGroup[];
                // remove all notifications
                //
                for (int i = 0; i < groups.Length; i++)
                    groups[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                // clear the list
                //
                this.InternalClear();

                // OnRemoved runs once for each former group, so each removed key is tracked during
                // ribbon customization and the version is bumped once per group.
                for (int i = 0; i < groups.Length; i++)
                    this.OnRemoved(groups[i]);

                this.NotifyPropChange(PropertyIds.RibbonTab);
            }
        }

        //<summary>
        //<para>
        //Populates a <see cref="System.Runtime.Serialization.SerializationInfo"/> 
        //with the data needed to serialize the target object.
        //</para>
        //</summary>
        //<param name="info">
        //<para>
        //Represents an <see cref="System.Runtime.Serialization.ISerializable"/> 
        //object to be populated with serialization information.
        //</para>
        //</param>
        //<param name="context">
        //<para>
        //Represents the caller context.
        //</para>
        //</param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        protected virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
        }

        /// <summary>
        /// Binds the collection to its tab, which is required after deserialization because the
        /// deserialization constructor never sets it. It then initializes every group in list
        /// order.
        /// </summary>
        internal void Initialize(RibbonTab tab)
        {
            this.tab = tab;

            for (int i = 0; i < this.Count; i++)
            {
                RibbonGroup group = this[i];

                group.Initialize();
            }
        }

        /// <summary>
        /// Invoked after deserialization has finished.
        /// </summary>
        protected virtual void OnDeserialization(object sender)
        {
        }

        /// <summary>
        /// Rejects a group that already belongs to a different toolbars manager than this tab's. A
        /// group with no manager yet is accepted.
        /// </summary>
        internal virtual void OnInserting(RibbonGroup group)
        {
            if ( null != group.ToolbarsManager && group.ToolbarsManager != this.Tab.ToolbarsManager )
                throw new ArgumentException( Shared.SR.GetString( "ItemBelongsToDifferentToolbarsManager", "RibbonGroup" ) );
            
        }

        /// <summary>
        /// Post-insert bookkeeping: bump the version, invalidate the tab layout, and clear any
        /// pending "removed" mark for the key. Then merged-tool links that were delayed until the
        /// group joined a tab are resolved.
        /// </summary>
        internal virtual void OnInserted(RibbonGroup group)
        {
            // bump the version for invalidating the automation stub 
            //
            this.BumpVersion();

            // invalidate the tab's layout
            //
            this.tab.Layout.InvalidateLayoutItems();

            // remove the key from the list of non-autogenerated merge keys
            //
            if (this.tab.NonAutogenerateMergeGroupKeys.Contains(group.Key))
                this.tab.NonAutogenerateMergeGroupKeys.Remove(group.Key);

            group.SynchronizeRibbonCustomizationMergedKeys();

            // If the group is being added after the group has been instantiated, then the 
            // only place we can figure out the mdi manager is here
            // 
            UltraToolbarsManager manager = this.tab.ToolbarsManager;
            // Only tools flagged for delayed hookup are considered, and only while an MDI child
            // manager is active.
            if ( null != manager && null != manager.ActiveMdiChildManager && group.HasTools )
            {
                foreach ( ToolBase tool in group.Tools )
                {
                    // Underlying tools are delayed till the group is added to the tab.
                    // 
                    if ( tool.DelayUnderlyingToolHookup )
                    {
                        // The merged tool is matched by key in the active MDI child manager. It is
                        // linked only when its underlying tool type id is the same. Without a
                        // match the tool keeps its delayed flag and can be resolved later.
                        int mergedToolIndex = manager.ActiveMdiChildManager.Tools.IndexOf(tool.Key);
                        ToolBase mergedTool = mergedToolIndex >= 0 ? manager.ActiveMdiChildManager.Tools[mergedToolIndex] : null;

                        if ( null != mergedTool &&
                            mergedTool.UnderlyingToolTypeID == tool.UnderlyingToolTypeID )
                        {
                            tool.InternalSetUnderlyingTool( mergedTool );
                            tool.DelayUnderlyingToolHookup = false;
                        }
                    }
                }
            }
        }

        internal virtual void OnRemoved(RibbonGroup group)
        {
            // bump the version for invalidating the automation stub 
            //
            this.BumpVersion();

            // invalidate the tab's layout
            //
            this.tab.Layout.InvalidateLayoutItems();

            // track removed keys for ribbon customization serialization
            //
            RibbonTab tab = this.tab;
            if (   tab.ToolbarsManager != null
                && tab.ToolbarsManager.RibbonCustomizationInProgress
                && !tab.NonAutogenerateMergeGroupKeys.Contains(group.Key))
            {
                tab.NonAutogenerateMergeGroupKeys.Add(group.Key);
            }
        }

        public void Remove(string key)
        {
            // Looks up the position by key and removes through RemoveAt, so all the removal
            // bookkeeping applies.
            int index = this.IndexOf(key);
            this.RemoveAt(index);
        }
        public void Remove(RibbonGroup group)
        {
            int index = this.IndexOf(group);
            this.RemoveAt(index);
        }
         
        /// <summary>
        ///Removes an item from the collection.
        ///</summary> 
        ///<param name="index">
        ///<p class="body">An integer that represents the zero-based index of the item to remove.</p>
        ///</param>
        ///<seealso cref="RibbonGroupCollection.Add"/>
        ///<seealso cref="RibbonGroupCollection.Remove"/>
        ///<seealso cref="RibbonGroupCollection.Clear"/>
        public void RemoveAt(int index)
        {
            // The group is fetched first because it must be unsubscribed before removal and passed
            // to OnRemoved after removal.
            RibbonGroup group = this[index];

            group.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            //  remove it
            //
            this.InternalRemoveAt(index);

            this.OnRemoved(group);

            //  issue cascade notification
            //
            this.NotifyPropChange(PropertyIds.RibbonGroup);
        }

        public void Insert(int index, RibbonGroup group)
        {
            // Inserts at the given position, with key validation and a change notification.
            this.AddGroupHelper(group, index, true, true);
        }

        public RibbonGroup Insert(int index, string key)
        {
            base.ValidateKey(key, null);
            RibbonGroup group = new RibbonGroup(key);
            this.AddGroupHelper(group, index, true, false);
            return group;
        }

        public void InsertRange(int index, RibbonGroup[] groups)
        {
            if (groups == null)
                throw new ArgumentNullException("groups");

            // Using index + i keeps the array's order. For example, inserting [A, B] at index 2
            // places A at 2 and B at 3.
            for (int i = 0; i < groups.Length; i++)
                this.AddGroupHelper(groups[i], index + i, false, true);

            this.NotifyPropChange(PropertyIds.RibbonGroup);
        }
        
        
    #region InsertGroupInternal 

        
        
        
        
        
        /// <summary>
        /// Inserts either the group itself or a customization clone of it that leaves out the given
        /// tool keys. No change notification is raised. The group actually stored at the index is
        /// returned, so callers get the clone when cloning was requested.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public RibbonGroup InsertGroupInternal(int index, RibbonGroup group, bool clone, List<string> excludedToolKeys)
        {
            RibbonGroup newGroup = clone ? group.CloneForRibbonCustomization(excludedToolKeys) : group;

            index = this.AddGroupHelper(newGroup, index, false, true);

            // The group is read back from the collection by its returned index before its merged
            // keys are synchronized again.
            newGroup = this[index];
            newGroup.SynchronizeRibbonCustomizationMergedKeys();

            return newGroup;
        }

        #endregion //InsertGroupInternal












        /// <summary>
        /// Reorders the underlying list with a merge sort that uses the supplied comparer.
        /// </summary>
        internal void Sort(IComparer comparer)
        {
            Infragistics.Win.Utilities.SortMerge(this.List, comparer);
        }

        /// <summary>
        /// Appends through IList.Insert so the argument is type-checked. The count from before the
        /// insert is returned as the new item's index.
        /// </summary>
        int IList.Add(object value)
        {
            int index = this.Count;
            ((IList)this).Insert(index, value);
            return index;
        }
       


 #region IList Members

    /// <summary>
    /// Accepts only RibbonGroup values. Null and other types are rejected before the typed Insert
    /// runs.
    /// </summary>
    void IList.Insert(int index, object value)
    {
        if (null == value)
            throw new ArgumentNullException("value");

        RibbonGroup item = value as RibbonGroup;
        if (null == item)
            throw new ArgumentException(Shared.SR.GetString("InvalidArgumentType", "value", "RibbonGroup"));

        this.Insert(index, item);
    }
   
        bool IList.IsFixedSize
        {
            get { return false; }
        }
       

        void IList.Remove(object value)
        {
            if (null == value)
                throw new ArgumentNullException("value");

            RibbonGroup item = value as RibbonGroup;
            if (null == item)
                throw new ArgumentException(Shared.SR.GetString("InvalidArgumentType", "value", "RibbonGroup"));

            this.Remove(item);
        }

        object IList.this[int index]
        {
            get { return this.GetItem(index); }
            // Items cannot be replaced by index. To replace one, remove it and then insert the new
            // item.
            set { throw new NotSupportedException(); }
        }

 #endregion // IList Members

        #region ISerializable Support
        //
        //  ISerializable
        //
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // write the element count
            //
            Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Count", this.Count);

            // write the serializable properties
            //
            for (int index = 0; index < this.Count; index++)
            {
                // store it by index -- this will save having to ensure that every name is unique
                //
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, index.ToString(), this[index]);
            }
            

            // store Tag property
            if ( this.ShouldSerializeTag() )
                this.SerializeTag(info);
            // The overridable hook runs last, after the count, the groups and the tag are written.
            this.GetObjectData(info, context);
            
        }

        /// <summary>
        /// Finishes what the deserialization constructor began: each group is subscribed to change
        /// notifications and given this collection as its owner. The overridable hook runs after
        /// that.
        /// </summary>
        void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization(object sender)
        {
            foreach ( RibbonGroup group in this )
            {
                group.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                ((Infragistics.Shared.IKeyedSubObject)group).OnAddedToCollection( this );
            }

            this.OnDeserialization(sender);
        }
        #endregion //ISerializable Support

        bool IList.Contains(object value)
        {
            return base.Contains(value);
        }

        /// <summary>
        /// The stub is created lazily and reused, so its cached child list survives between
        /// automation requests.
        /// </summary>
        internal RibbonGroupCollectionUiaProviderStub AutomationProviderStub
        {
            get
            {
                if (null == this.uiaProviderStub)
                {
                    this.uiaProviderStub = new RibbonGroupCollectionUiaProviderStub(this);
                }

                return this.uiaProviderStub;
            }
        }

        /// <summary>
        /// Wraps to int.MinValue instead of incrementing past int.MaxValue, so the counter never
        /// overflows even in a checked context.
        /// </summary>
        private void BumpVersion()
        {
            if ( this.version < int.MaxValue )
                this.version++;
            else
                this.version = int.MinValue;
        }

        #region IProvideUIAutomation Members

        System.Windows.Automation.Provider.IRawElementProviderFragment Win.UIAutomation.IProvideUIAutomation.UIAutomationProvider
        {
            get 
            {
                return this.AutomationProviderStub.Provider; 
            }
        }

        #endregion IProvideUIAutomation Members

        #region RibbonGroupCollectionUiaProviderStub

        /// <summary>
        /// Automation fragment for the group collection. It exposes one child per group and
        /// rebuilds its child list only when the collection's version has changed since the last
        /// read.
        /// </summary>
        internal class RibbonGroupCollectionUiaProviderStub 
            : Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub
        {
            #region RibbonGroupProviderListItem

            /// <summary>
            /// Wraps one group and chooses which of the group's automation stubs is current, based
            /// on whether the group's layout is collapsed.
            /// </summary>
            internal class RibbonGroupProviderListItem
            {
                private RibbonGroup group;

                internal RibbonGroupProviderListItem (RibbonGroup group)
                {
                    this.group = group;
                }

                internal FragmentUIAProviderStub ActiveUiaProviderStub
                {
                    get
                    {
                        if (null == this.group)
                            return null;

                        // A collapsed group is represented by its collapsed stub, and an expanded
                        // group by its normal stub. The same wrapper can therefore expose
                        // different providers as the layout changes.
                        if (true == this.group.Layout.IsCollapsed)
                            return this.group.CollapsedUiaProviderStub;

                        return this.group.AutomationProviderStub;
                    }
                }

                /// <summary>
                /// Matches the given stub against each wrapper's currently active stub and returns
                /// -1 when none matches.
                /// </summary>
                internal static int IndexOf(
                    List<RibbonGroupProviderListItem> list,
                    Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub stub)
                {
                    for ( int i = 0 ; i < list.Count ; i++ )
                    {
                        if (list[i].ActiveUiaProviderStub == stub)
                            return i;
                    }

                    return -1;
                }

                internal System.Windows.Automation.Provider.IRawElementProviderFragment Provider
                {
                    get
                    {
                        FragmentUIAProviderStub activeStub = this.ActiveUiaProviderStub;
                        if (null != activeStub)
                            return activeStub.Provider;

                        return null;
                    }
                }
            }
            #endregion // RibbonGroupProviderListItem

            #region Member Variables

            private List<RibbonGroupProviderListItem> groupStubList;
            /// <summary>
            /// Starts at -1 so it differs from the collection's initial int.MinValue version and
            /// forces a build on first use.
            /// </summary>
            private int currentVersion = -1;

            #endregion // Member Variables

            #region Constructor

            internal RibbonGroupCollectionUiaProviderStub(
                RibbonGroupCollection groupsCollection)
                : base(groupsCollection)
            {
            }

            #endregion // Constructor

            #region Base Class Overrides

            #region GetBoundingRectangle

            public override System.Drawing.Rectangle GetBoundingRectangle()
            {
                // The collection has no area of its own, so an empty rectangle is reported.
                return System.Drawing.Rectangle.Empty;
            }

            #endregion // GetBoundingRectangle

            #region GetControlType

            public override System.Windows.Automation.ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.Group;
            }

            #endregion // GetControlType

            #region GetFragmentRoot

            public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot() 
            {
                System.Windows.Automation.Provider.IRawElementProviderFragment parentUiaProvider = this.GetParent();
                return null != parentUiaProvider ? parentUiaProvider.FragmentRoot : null;
            }

            #endregion // GetFragmentRoot

            #region GetIsEnabled
			
            protected override bool GetIsEnabled()
            {
                // The enabled state comes from the parent provider. Without a parent the
                // collection reports itself as disabled.
                System.Windows.Automation.Provider.IRawElementProviderFragment parentProvider = this.GetParent();

                if (null == parentProvider)
                    return false;

                return (bool)parentProvider.GetPropertyValue(
                    System.Windows.Automation.AutomationElementIdentifiers.IsEnabledProperty.Id);
            }

            #endregion // GetIsEnabled

            #region GetIsKeyboardFocusable

            protected override bool GetIsKeyboardFocusable()
            {
                return false;
            }

            #endregion // GetIsKeyboardFocusable

			#region GetMarshallingControl

			protected override Control GetMarshallingControl()
			{
				return Infragistics.Win.UIAutomation.Utilities.GetMarshallingControl( this.GetParent() );
			}

			#endregion // GetMarshallingControl

            #region GetParent

            /// <summary>
            /// The parent is the automation provider of the pager content area inside the manager's
            /// ribbon tab page element. Null is returned when either element is missing.
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetParent()
            {
				UltraToolbarsManager manager = this.RibbonGroupCollection.Tab.Ribbon.ToolbarsManager;

				UIElement tabPageElement = manager.GetUIElement( typeof( RibbonTabPageUIElement ), null );
				if ( null != tabPageElement )
				{
					Infragistics.Win.UIAutomation.IProvideUIAutomation tabPagePagerContentArea =
						(Infragistics.Win.UIAutomation.IProvideUIAutomation)tabPageElement.GetDescendant( typeof( RibbonPagerContentAreaUIElement ) );

					return null != tabPagePagerContentArea ? tabPagePagerContentArea.UIAutomationProvider : null;
				}

                return null;
            }

            #endregion // GetParent

            #region IsDelegatingProvider

			public override bool IsDelegatingProvider
			{
				get
				{
					return true;
				}
			}

			#endregion // IsDelegatingProvider

            #region GetFirstChild

            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild()
            {
                // Reading GroupStubList first brings the cached list up to date, so the direct
                // field access on the next line uses the rebuilt list.
                if (0 == this.GroupStubList.Count)
                    return null;

                return groupStubList[0].Provider;
            }

            #endregion // GetFirstChild

            #region GetLastChild

            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChild()
            {
                int groupCount = this.GroupStubList.Count;
                if ( 0 == groupCount )
                    return null;

                return groupStubList[groupCount - 1].Provider;
            }

            #endregion // GetLastChild

            #region NavigateChildren

            /// <summary>
            /// Moves to the neighbouring wrapper of the given child. When the child is not found,
            /// or the move would go past either end, the base implementation handles it.
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment NavigateChildren(
                FragmentUIAProviderStub childStub,
                bool forward)
            {
                int indexOfChild = RibbonGroupProviderListItem.IndexOf(this.GroupStubList, childStub);
                if ( -1 != indexOfChild )
                {
                    indexOfChild += forward ? 1 : -1;
                    if ( indexOfChild >= 0 && indexOfChild < groupStubList.Count )
                        return groupStubList[indexOfChild].Provider;
                }

                return base.NavigateChildren(childStub, forward);
            }

            #endregion // NavigateChildren

            #endregion // Base Class Overrides

            #region Properties

            internal RibbonGroupCollection RibbonGroupCollection
            {
                get
                {
                    return this.Context as RibbonGroupCollection;
                }
            }

            internal List<RibbonGroupProviderListItem> GroupStubList
            {
                get
                {
                    // Each read resynchronizes first, so callers always see a list that matches
                    // the collection's current version.
                    this.SynchronizeGroupStubs();
                    return this.groupStubList;
                }
            }

            #endregion // Properties

            #region Methods

            #region SynchronizeGroupStubs

            /// <summary>
            /// Rebuilds the wrapper list in collection order when the versions differ, and then
            /// records the version it was built from. When nothing has changed, the existing list
            /// is kept.
            /// </summary>
            private void SynchronizeGroupStubs()
            {
                RibbonGroupCollection groupCollection = this.RibbonGroupCollection;

                if ( currentVersion != groupCollection.version )
                {
                    if ( null == this.groupStubList )
                        this.groupStubList = new List<RibbonGroupProviderListItem>( );

                    this.groupStubList.Clear();

                    foreach (RibbonGroup group in groupCollection)
                    {
                        groupStubList.Add(new RibbonGroupProviderListItem(group));
                    }

                    currentVersion = groupCollection.version;
                }
            }

            #endregion // SynchronizeGroupStubs

            #endregion // Methods
        }

        #endregion // RibbonGroupCollectionUiaProviderStub
    }
}
