/*
 * Holds a ribbon's contextual tab groups by key, and subscribes to each group's
 * SubObjectPropChanged so a change in a group reaches the collection's listeners as a
 * ContextualTabGroup change. Add, AddRange, RemoveAt and Clear keep those subscriptions and a
 * cached visible count in step, and raise one notification per call. Binary serialization writes a
 * Count, one entry per group named by its index, and an optional Tag. The deserialization
 * constructor only refills the list; OnDeserialization restores the subscriptions and each group's
 * link to the collection, and Initialize restores the ribbon link. NonInheritedContextualTabGroups
 * is a view that rescans the collection on every call and exposes only the groups whose Inherited
 * flag is false.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    using Infragistics.Shared;
    using System;
    using System.Collections;
    using System.ComponentModel;

    /// <summary>
    /// The collection of the <see cref="ContextualTabGroup"/> objects of a <see cref="Ribbon"/>.
    /// </summary>
    [Serializable]
    public class ContextualTabGroupCollection : KeyedSubObjectsCollectionBase,
        System.Runtime.Serialization.ISerializable,
        System.Runtime.Serialization.IDeserializationCallback
    {
        private Ribbon ribbon;
        /// <summary>
        /// Starting capacity: a deserialized Count can raise it but never lower it below 3.
        /// </summary>
        private int initialCapacity = 3;
        /// <summary>
        /// -1 marks the cached count as stale; the next read of VisibleTabGroupsCount recounts.
        /// </summary>
        private int visibleTabGroupsCount = -1;
        private bool isInCollectionEditorChange;

        internal ContextualTabGroupCollection(Ribbon ribbon)
        {
            this.ribbon = ribbon;
        }

        /// <summary>
        /// Deserialization constructor. Event wiring and the owner link are deferred to OnDeserialization.
        /// </summary>
        protected ContextualTabGroupCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Any entry whose value is a group becomes an item whatever its name, so list order
            // follows entry order.
            foreach (System.Runtime.Serialization.SerializationEntry entry in info)
            {
                if (entry.Value is ContextualTabGroup)
                {
                    ContextualTabGroup group = Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(ContextualTabGroup), null) as ContextualTabGroup;
                    if (group != null)
                        this.List.Add(group);

                    continue;
                }

                switch (entry.Name)
                {
                    case "Count":
                        // The current capacity is passed as the default. For example, a Count of
                        // 10 gives 10, while a Count of 1 keeps 3.
                        this.initialCapacity = Math.Max(this.initialCapacity, (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), this.initialCapacity));
                        break;

                    case "Tag":
                        this.DeserializeTag(entry);
                        break;
                }
            }
        }

        #region Base Class Overrides

        protected override int InitialCapacity
        {
            get { return this.initialCapacity; }
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override bool AllowEmptyKeys
        {
            get { return false; }
        }

        protected override object[] CreateArray()
        {
            return new ContextualTabGroup[this.Count];
        }

        protected override void OnDispose()
        {
            // The groups are disposed while the ribbon link still exists; the link is cleared
            // afterwards.
            this.DisposeCollectionItems();

            this.ribbon = null;

            base.OnDispose();
        }

        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // A change from a group is re-raised under the ContextualTabGroup id, carrying the
            // group's change with it; any other source goes to the base class.
            if (propChange.Source is ContextualTabGroup)
                this.NotifyPropChange(PropertyIds.ContextualTabGroup, propChange);
            else
                base.OnSubObjectPropChanged(propChange);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal override bool PreventSerialization
        {
            // An empty collection is left out of serialization entirely.
            get { return 0 == this.Count; }
        }

        #endregion Base Class Overrides

        #region Properties

        /// <summary>
        /// Returns the <see cref="Ribbon"/> that owns the collection.
        /// </summary>
        public Ribbon Ribbon
        {
            get { return this.ribbon; }
        }

        public ContextualTabGroup this[int index]
        {
            get { return this.GetItem(index) as ContextualTabGroup; }
        }

        public ContextualTabGroup this[string key]
        {
            get { return this.GetItem(key) as ContextualTabGroup; }
        }

        internal bool IsInCollectionEditorChange
        {
            get { return this.isInCollectionEditorChange; }
            set { this.isInCollectionEditorChange = value; }
        }

        /// <summary>
        /// Returns how many tab groups are visible; cached until <see cref="DirtyVisibleTabGroups"/>.
        /// </summary>
        internal int VisibleTabGroupsCount
        {
            get
            {
                if (this.visibleTabGroupsCount < 0)
                {
                    int count = 0;

                    for (int i = 0; i < this.Count; i++)
                    {
                        // Only the add, remove, clear and Initialize paths reset the cache; if a
                        // group's visibility changes, DirtyVisibleTabGroups must be called for the
                        // count to follow. Example: 3 groups with 2 visible caches 2.
                        if (this[i].VisibleResolved)
                            count++;
                    }

                    this.visibleTabGroupsCount = count;
                }

                return this.visibleTabGroupsCount;
            }
        }

        #endregion Properties

        #region Methods

        public int Add(ContextualTabGroup group)
        {
            return this.InternalAdd(group, true);
        }

        public ContextualTabGroup Add(string key)
        {
            ContextualTabGroup group = new ContextualTabGroup(key);
            this.InternalAdd(group, true);
            return group;
        }

        public void AddRange(ContextualTabGroup[] groups)
        {
            if (groups == null)
                throw new ArgumentNullException("groups");

            // Each item skips its own notification and one is raised after the loop. A null
            // element throws partway through, leaving the groups before it added.
            for (int i = 0; i < groups.Length; i++)
                this.InternalAdd(groups[i], false);

            this.NotifyPropChange(PropertyIds.ContextualTabGroup);
        }

        internal int InternalAdd(ContextualTabGroup group, bool notify)
        {
            if (null == group)
                throw new ArgumentNullException("group");

            group.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            // The cast selects the base class's overload instead of calling this method again.
            int index = this.InternalAdd((IKeyedSubObject)group);
            // A new group may be visible, so the cached count is reset.
            this.DirtyVisibleTabGroups();

            if (notify)
                this.NotifyPropChange(PropertyIds.ContextualTabGroup);

            return index;
        }

        public void Remove(ContextualTabGroup group)
        {
            this.RemoveAt(this.IndexOf(group));
        }

        public void RemoveAt(int index)
        {
            ContextualTabGroup group = this[index];

            // Unsubscribing stops a removed group from forwarding its changes to this collection.
            group.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            this.InternalRemoveAt(index);

            this.DirtyVisibleTabGroups();
            this.NotifyPropChange(PropertyIds.ContextualTabGroup);
        }

        public void Clear()
        {
            // Clearing an empty collection raises no notification.
            if (this.Count == 0)
                return;

            // Handlers are detached while the items are still reachable, before the list is
            // emptied.
            for (int i = 0; i < this.Count; i++)
                this[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            this.InternalClear();

            this.DirtyVisibleTabGroups();
            this.NotifyPropChange(PropertyIds.ContextualTabGroup);
        }

        internal void DirtyVisibleTabGroups()
        {
            this.visibleTabGroupsCount = -1;
        }

        internal void Initialize(Ribbon ribbon)
        {
            // The deserialization constructor leaves the ribbon null, so the link is set here
            // before each group is initialized.
            this.ribbon = ribbon;

            for (int i = 0; i < this.Count; i++)
                this[i].Initialize();

            this.DirtyVisibleTabGroups();
        }

        #endregion Methods

        #region ISerializable Support

        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The entry names are the indexes "0", "1" and so on, which the deserialization
            // constructor reads back in order.
            Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Count", this.Count);

            for (int index = 0; index < this.Count; index++)
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, index.ToString(), this[index]);

            if (this.ShouldSerializeTag())
                this.SerializeTag(info);
        }

        void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization(object sender)
        {
            foreach (ContextualTabGroup group in this)
            {
                // OnAddedToCollection gives each deserialized group its link back to this
                // collection, as an add would.
                group.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                ((IKeyedSubObject)group).OnAddedToCollection(this);
            }
        }

        #endregion ISerializable Support
    }

    /// <summary>
    /// The contextual tab groups of a ribbon that were not inherited from an MDI merge, as the designer serializes them.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class NonInheritedContextualTabGroups : ICollection
    {
        private ContextualTabGroupCollection tabGroups;

        public NonInheritedContextualTabGroups(ContextualTabGroupCollection tabGroups)
        {
            this.tabGroups = tabGroups;
        }

        private ArrayList GetNonInherited()
        {
            // A new list is built on every call, so Count, the indexer and the enumerator each
            // rescan and always reflect the collection's current content.
            ArrayList list = new ArrayList();

            for (int i = 0; i < this.tabGroups.Count; i++)
            {
                if (!this.tabGroups[i].Inherited)
                    list.Add(this.tabGroups[i]);
            }

            return list;
        }

        public void CopyTo(Array array, int index)
        {
            this.GetNonInherited().CopyTo(array, index);
        }

        public int Count
        {
            get { return this.GetNonInherited().Count; }
        }

        public bool IsSynchronized
        {
            get { return this.tabGroups.IsSynchronized; }
        }

        public object SyncRoot
        {
            get { return this.tabGroups.SyncRoot; }
        }

        public IEnumerator GetEnumerator()
        {
            return this.GetNonInherited().GetEnumerator();
        }

        public ContextualTabGroup this[int index]
        {
            get
            {
                ArrayList list = this.GetNonInherited();
                // An index outside the filtered list returns null instead of throwing.
                return index >= 0 && index < list.Count ? (ContextualTabGroup)list[index] : null;
            }
        }

        public void AddRange(ContextualTabGroup[] tabGroups)
        {
            this.tabGroups.AddRange(tabGroups);
        }

        public void Clear()
        {
            // Walking backward keeps the indexes not yet visited valid as RemoveAt shifts the
            // later items; each removal raises its own notification.
            for (int i = this.tabGroups.Count - 1; i >= 0; i--)
            {
                if (!this.tabGroups[i].Inherited)
                    this.tabGroups.RemoveAt(i);
            }
        }
    }
}
