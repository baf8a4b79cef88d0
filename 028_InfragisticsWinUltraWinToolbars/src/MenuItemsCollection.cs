/*
 * Keeps an ordered collection of menu items owned by a menu agent and exposes it to UI Automation
 * as a group element. Adding, clearing and item changes raise MenuItems property notifications,
 * and each call to OnObjectPropChanged bumps a private version number. The nested provider stub
 * compares that number with the one it last saw and rebuilds its list of child item stubs only
 * when they differ, so child navigation follows the current items. The First/Last/Next/Previous
 * lookups give keyboard-style navigation that can skip disabled or not recently used items and can
 * optionally wrap.
 */
using System;
using System.Collections.Generic;
using Infragistics.Shared;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win.UltraWinToolbars
{
    internal class MenuItemsCollection : KeyedSubObjectsCollectionBase, IProvideUIAutomation
    {
        /// <summary>
        /// Change counter read by the provider stub; it starts at Int32.MinValue, which differs
        /// from the stub's starting -1, so the stub's first read builds its list.
        /// </summary>
        private int version = Int32.MinValue;

        /// <summary>
        /// Bumps the version before passing the change on, so a stub reading ItemStubList
        /// afterwards rebuilds from the current items.
        /// </summary>
        protected override void OnObjectPropChanged(PropChangeInfo propChange)
        {
            this.BumpVersion();
            base.OnObjectPropChanged(propChange);
        }

        #region MenuItemsCollectionUiaProviderStub class

        /// <summary>
        /// Group element for the collection whose children are the items' own provider stubs, held
        /// in a cached list that is refreshed when the collection version changes.
        /// </summary>
        internal class MenuItemsCollectionUiaProviderStub : FragmentUIAProviderStub
        {
            /// <summary>
            /// Cached child stubs in collection order; null until the first synchronization.
            /// </summary>
            private List<MenuItemBase.MenuItemBaseUiaProviderStub> itemStubList = null;
            /// <summary>
            /// Version the cached list was built from.
            /// </summary>
            private int currentVersion = -1;

            internal MenuItemsCollectionUiaProviderStub(MenuItemsCollection itemsCollection) : base(itemsCollection)
            {
            }

            /// <summary>
            /// Builds the id from the parent's automation id plus " Items"; for a parent id of
            /// "File" the result is "File Items".
            /// </summary>
            protected override string CreateAutomationId()
            {
                var parentStub = GetParent();
                string parentAutomationId = parentStub.GetPropertyValue(30011) as string; // this is the parent's automation id.

                return string.Format("{0} Items", parentAutomationId);
            }

            public override System.Drawing.Rectangle GetBoundingRectangle()
            {
                // children will be positioned individually
                //
                return System.Drawing.Rectangle.Empty;
            }

            public override System.Windows.Automation.ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.Group;
            }

            /// <summary>
            /// Uses the parent's fragment root; with no parent there is no root and null is
            /// returned.
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                var parentStub = this.GetParent();

                return parentStub != null ? parentStub.FragmentRoot : null;
            }

            /// <summary>
            /// Mirrors the parent's IsEnabled value and reports disabled when no parent is found.
            /// </summary>
            protected override bool GetIsEnabled()
            {
                var parentStub = this.GetParent();

                if (parentStub == null)
                    return false;

                // Parent's enabled property
                //
                return (bool)parentStub.GetPropertyValue(System.Windows.Automation.AutomationElementIdentifiers.IsEnabledProperty.Id);
            }

            protected override bool GetIsKeyboardFocusable()
            {
                return false;
            }

            protected override System.Windows.Forms.Control GetMarshallingControl()
            {
                // Ask the parent for its marshalling control.
                //
                return Infragistics.Win.UIAutomation.Utilities.GetMarshallingControl(this.GetParent());
            }

            /// <summary>
            /// Picks the parent by agent type: for an ApplicationMenuAgent the collection's
            /// identity selects the right or left pane provider, otherwise the agent's own UI
            /// Automation provider is used.
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetParent()
            {
                MenuItemsCollection itemsCollection = this.ItemsCollection;

                // For Ribbon, we must call another API to get the correct parent.
                //
                var appMenuAgent = itemsCollection.MenuAgent as ApplicationMenuAgent;

                if (appMenuAgent != null)
                {
                    // Only the exact MenuItemsRight instance maps to the right pane; any other
                    // collection on that agent maps to the left one.
                    if (itemsCollection == appMenuAgent.MenuItemsRight)
                        return appMenuAgent.RightUIAutomationProvider;
                    else
                        return appMenuAgent.LeftUIAutomationProvider;
                }
                else
                {
                    // The menuAgent is just an IProvideUIAutomation so just return its provider so there
                    // will be a reference to the Ribbon.
                    //
                    IProvideUIAutomation uiaProvider = itemsCollection.MenuAgent;

                    return uiaProvider != null ? uiaProvider.UIAutomationProvider : null;
                }
            }

            public override bool IsDelegatingProvider
            {
                get { return true; }
            }

            /// <summary>
            /// Reading ItemStubList first resynchronizes, so the direct field access that follows
            /// sees the up-to-date list; an empty collection yields null.
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild()
            {
                if (this.ItemStubList.Count == 0)
                    return null;
                else
                    return this.itemStubList[0].Provider;
            }

            /// <summary>
            /// The last child sits at Count - 1; with 4 items that is index 3.
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChild()
            {
                int itemCount = this.ItemStubList.Count;

                if (itemCount == 0)
                    return null;
                else
                    return this.itemStubList[itemCount - 1].Provider;
            }

            /// <summary>
            /// Moves one position from the child stub's Index: from index 2, forward gives 3 and
            /// backward gives 1.
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
            {
                var itemStub = childStub as MenuItemBase.MenuItemBaseUiaProviderStub;

                if (itemStub != null)
                {
                    int nextIndex = itemStub.Index + (forward ? 1 : -1);

                    if (nextIndex >= 0 && nextIndex < this.ItemStubList.Count)
                        return this.itemStubList[nextIndex].Provider;
                }

                // Targets past either end, and children that are not item stubs, fall through to
                // the base navigation.
                return base.NavigateChildren(childStub, forward);
            }

            internal MenuItemsCollection ItemsCollection
            {
                get { return this.Context as MenuItemsCollection; }
            }

            /// <summary>
            /// Every read synchronizes first, so callers get the list as of the current collection
            /// version.
            /// </summary>
            internal List<MenuItemBase.MenuItemBaseUiaProviderStub> ItemStubList
            {
                get
                {
                    this.SynchronizeItemStubs();

                    return this.itemStubList;
                }
            }

            /// <summary>
            /// Rebuilds the list in place, reusing the same List instance, whenever the versions
            /// differ; between changes repeated reads skip the rebuild.
            /// </summary>
            private void SynchronizeItemStubs()
            {
                if (this.ItemsCollection.Version != this.currentVersion)
                {
                    if (this.itemStubList == null)
                        this.itemStubList = new List<MenuItemBase.MenuItemBaseUiaProviderStub>();

                    this.itemStubList.Clear();

                    foreach (var menuItem in this.ItemsCollection)
                    {
                        var stub = menuItem.AutomationProviderStub;
                        // Each stub's cached automation id is cleared so it is computed again
                        // after the rebuild instead of being reused from before the change.
                        stub.ClearCachedAutomationId();

                        this.itemStubList.Add(menuItem.AutomationProviderStub);
                    }

                    // Recording the version last means any later change is detected on the next
                    // read.
                    this.currentVersion = this.ItemsCollection.Version;
                }
            }
        }

        #endregion MenuItemsCollectionUiaProviderStub class

        #region MenuItemEnumerator Class

		/// <summary>
		/// An enumerator to enumerate over the items in an <see cref="MenuItemsCollection">MenuItemsCollection</see>.
		/// </summary>
        public class MenuItemEnumerator : DisposableObjectEnumeratorBase
        {
            /// <summary>
            /// Creates a new MenuItemEnumerator to enumerate over a MenuItemsCollection.
            /// </summary>
            /// <param name="menuItems">Collection to enumerate</param>
            public MenuItemEnumerator(MenuItemsCollection menuItems) : base(menuItems)
            {
            }

            /// <summary>
            /// Current element in the sequential enumeration.  Typed as a MenuItemBase.
            /// </summary>
            public MenuItemBase Current
            {
                // Casts the base enumerator's untyped Current to MenuItemBase; an element of
                // another type would throw InvalidCastException.
                get { return (MenuItemBase)((System.Collections.IEnumerator)this).Current; }
            }
        }

        #endregion MenuItemEnumerator Class

		#region Private Members

		/// <summary>
		/// Starting capacity handed to the base collection through InitialCapacity.
		/// </summary>
		private int initialCapacity = 10;
		private MenuAgentBase menuAgent;

		#region InitialCapacity
		protected override int InitialCapacity
		{
			get { return this.initialCapacity; }
		}
		#endregion InitialCapacity

		#endregion Private Members

		#region Constructor
		/// <summary>
		/// The agent is kept for the UI Automation parent lookup and released on dispose.
		/// </summary>
		internal MenuItemsCollection( MenuAgentBase menuAgent )
		{
			this.menuAgent = menuAgent;
		}	
		#endregion Constructor
	
		#region Properties and Indexers
		#region Indexer

		public MenuItemBase this[int index]
		{
			get{ return (MenuItemBase)this.GetItem(index); }
		}

		#endregion Indexer

		#region All
        /// <summary>
        /// All (need to disallow set)...
        /// </summary>
		public override object[] All
		{
			// Replacing the whole contents through All is rejected; items go in through Add or
			// InternalAdd.
			set { throw new NotSupportedException(); }
		}
		#endregion All
	
		#region AllowDuplicateKeys
        /// <summary>
        /// AllowDuplicateKeys
        /// </summary>
		public override bool AllowDuplicateKeys
		{
			// Keys need not be unique, and with AllowEmptyKeys also true several items may share
			// one key, including an empty one.
			get{ return true; }
		}
		#endregion AllowDuplicateKeys
	
		#region AllowEmptyKeys
        /// <summary>
        /// AllowEmptyKeys
        /// </summary>
		public override bool AllowEmptyKeys
		{
			get{ return true; }
		}
		#endregion AllowEmptyKeys

		#region IsReadOnly
        /// <summary>
        /// IsReadOnly
        /// </summary>
		public override bool IsReadOnly
		{
			get{ return false; }
		}
		#endregion IsReadOnly
	
		#region MenuAgent
        /// <summary>
        /// MenuAgent
        /// </summary>
		internal MenuAgentBase MenuAgent
		{
			get{ return this.menuAgent; }
		}
		#endregion MenuAgent

		#endregion Properties and Indexers

		#region Methods
		#region Add
		
		#region Add
		/// <summary>
		/// Rejects null with an ArgumentException carrying a localized message, then delegates to
		/// InternalAdd, which also wires the item's change notification.
		/// </summary>
		internal int Add( MenuItemBase menuItem )
		{
			if ( menuItem == null )
			{
				throw new ArgumentException( SR.GetString("LE_V2_Exception_29") );
			}

			return this.InternalAdd( menuItem );
		}
		#endregion Add

		#endregion Add

		#region Clear
		/// <summary>
		/// Hides the base Clear; after clearing it raises a MenuItems change so listeners see the
		/// emptied collection.
		/// </summary>
		internal new void Clear()
		{
			this.InternalClear();

			this.NotifyPropChange( PropertyIds.MenuItems );
		}
		#endregion Clear

		#region GetEnumerator
		/// <summary>
		/// Returns the typed enumerator so foreach yields MenuItemBase without a cast.
		/// </summary>
		public new MenuItemEnumerator GetEnumerator()
		{
			return new MenuItemEnumerator( this );
		}
		#endregion GetEnumerator

		#region GetFirst...AndGetNext/PreviousItem

		#region GetFirstMenuItem
		/// <summary>
		/// An item qualifies when each filter is either off or met: selectable means Enabled and
		/// CanActivate, recently used means RecentlyUsed. Returns null when nothing matches,
		/// including on an empty collection.
		/// </summary>
		internal MenuItemBase GetFirstMenuItem( bool selectableItemsOnly, bool recentlyUsedItemsOnly )
		{
			// find the first menu item that meets the enabled condition
			for( int i = 0; i < this.Count; i++)
				if ( ( selectableItemsOnly == false ||
							(this[i].Enabled && this[i].CanActivate ) ) && 
					 ( recentlyUsedItemsOnly == false ||
					 this[i].RecentlyUsed ) )
					return this[i];

			// if we are here then we didn't find a menuitem
			return null;
		}
		#endregion GetFirstMenuItem

		#region GetLastMenuItem
		/// <summary>
		/// Same filters as GetFirstMenuItem, scanning from the last index down to 0.
		/// </summary>
		internal MenuItemBase GetLastMenuItem( bool selectableItemsOnly, bool recentlyUsedItemsOnly )
		{
			// find the last menu item that meets the enabled condition
			for( int i = this.Count - 1; i >= 0; i--)
				if ( ( selectableItemsOnly == false ||
					(this[i].Enabled && this[i].CanActivate ) ) &&
					 ( recentlyUsedItemsOnly == false ||
					 this[i].RecentlyUsed ) )
					return this[i];

			// if we are here then we didn't find a menuitem
			return null;
		}
		#endregion GetLastMenuItem

		#region GetNextMenuItem
		/// <summary>
		/// Searches after startAtMenuItem, or from index 0 when it is null. Wrapping runs one
		/// further, non-wrapping pass from the start, and only if the first pass did not begin at
		/// 0. Example with 5 items and the start at index 3: index 4 is checked, then with
		/// wrapAround indexes 0 through 4, so the start item itself can be returned when it is the
		/// only match. If IndexOf gives -1, itemIndex is 0 and no wrap pass runs.
		/// </summary>
		internal MenuItemBase GetNextMenuItem( MenuItemBase startAtMenuItem, bool selectableItemsOnly, bool recentlyUsedItemsOnly, bool wrapAround )
		{
			// get the index of the menu item
			int itemIndex = 0;
			if ( startAtMenuItem != null )
				itemIndex = this.IndexOf( startAtMenuItem ) + 1;

			// loop through each after this one
			for( int i = itemIndex; i < this.Count; i++)
				if ( ( selectableItemsOnly == false ||
					(this[i].Enabled && this[i].CanActivate ) ) &&
					 ( recentlyUsedItemsOnly == false ||
					 this[i].RecentlyUsed ) )
					return this[i];

			// if we are here then we are all the way at the end
			// per our parameters go to the beginning if we need
			// to search again
			if ( wrapAround && itemIndex > 0 )
				return this.GetNextMenuItem(null, selectableItemsOnly, recentlyUsedItemsOnly, false);

			// if we are here then we didn't find a menuitem
			return null;
		}
		#endregion GetNextMenuItem

		#region GetPreviousMenuItem
		/// <summary>
		/// Mirror of GetNextMenuItem: searches before the start item, or from the last index when
		/// it is null, and wraps with one non-wrapping pass from the end only if the first pass did
		/// not start at Count - 1. Example: a start at index 0 gives itemIndex -1, the loop is
		/// skipped, and the wrap pass scans the whole list from the end.
		/// </summary>
		internal MenuItemBase GetPreviousMenuItem( MenuItemBase startAtMenuItem, bool selectableItemsOnly, bool recentlyUsedItemsOnly, bool wrapAround )
		{
			// get the index of the menu item
			int itemIndex = this.Count - 1;
			if ( startAtMenuItem != null )
				itemIndex = this.IndexOf( startAtMenuItem ) - 1;

			// loop through each before this one
			for( int i = itemIndex; i >= 0; i--)
				if ( ( selectableItemsOnly == false ||
					(this[i].Enabled && this[i].CanActivate ) ) && 
					 ( recentlyUsedItemsOnly == false ||
					 this[i].RecentlyUsed ) )
					return this[i];

			// if we are here then we are all the way at the beginning
			// per our parameters go to the end if we need
			// to search again
			if ( wrapAround && itemIndex < this.Count - 1 )
				return this.GetPreviousMenuItem(null, selectableItemsOnly, recentlyUsedItemsOnly, false);

			// if we are here then we didn't find a menuitem
			return null;
		}
		#endregion GetPreviousMenuItem

		#endregion GetFirst...AndGetNext/PreviousItem

		#region InternalAdd
		/// <summary>
		/// Subscribes to the item's SubObjectPropChanged before adding it so its later changes
		/// reach OnSubObjectPropChanged, then raises a MenuItems change and returns the base
		/// result.
		/// </summary>
		internal int InternalAdd( MenuItemBase menuItem )
		{
			// We need to hook into the keyedcollection's subobject channel
			// for prop change notifications.
			//
			menuItem.SubObjectPropChanged +=
				new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

			int result = base.InternalAdd( menuItem );

			this.NotifyPropChange( PropertyIds.MenuItems );

			return result;
		}		

		#endregion InternalAdd

		#region CreateArray
		/// <summary>
		/// Arrays made through this override are MenuItemBase[], sized to the current Count.
		/// </summary>
		protected override object[] CreateArray()
		{
			return new MenuItemBase[this.Count];
		}
		#endregion CreateArray	
		
		#region OnDispose

		/// <summary>
		/// Unsubscribes the handler from each item before disposing it, drops the agent reference,
		/// then empties the collection; the loop has to run before InternalClear because it walks
		/// the items being cleared.
		/// </summary>
		protected override void OnDispose()
		{
			// dispose each item.
			foreach( MenuItemBase item in this )
			{
				item.SubObjectPropChanged -= 
					new Infragistics.Shared.SubObjectPropChangeEventHandler ( this.SubObjectPropChangeHandler );
				item.Dispose();
			}

			this.menuAgent = null;

			this.InternalClear();
		}
		#endregion OnDispose

		#region OnSubObjectPropChanged
		/// <summary>
		/// Re-raises an item's change as a MenuItems change that carries the item's own
		/// PropChangeInfo, so listeners get the nested property path.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Allow for the dotted prop name in the collection.
			//
			this.NotifyPropChange( PropertyIds.MenuItems, propChange );
		}
		#endregion OnSubObjectPropChanged

		#endregion Methods

        #region IProvideUIAutomation Members

        private MenuItemsCollectionUiaProviderStub uiaProviderStub;

        /// <summary>
        /// Created on first access and then reused for the life of the collection.
        /// </summary>
        internal MenuItemsCollectionUiaProviderStub AutomationProviderStub
        {
            get
            {
                if (this.uiaProviderStub == null)
                    this.uiaProviderStub = new MenuItemsCollectionUiaProviderStub(this);

                return this.uiaProviderStub;
            }
        }

        #endregion IProvideUIAutomation Members

        #region Version

        private int Version
        {
            get { return this.version; }
        }

        /// <summary>
        /// Increments the counter, wrapping from Int32.MaxValue back to Int32.MinValue instead of
        /// overflowing; the stub only checks for inequality, so any new value is enough.
        /// </summary>
        private void BumpVersion()
        {
            if( version == Int32.MaxValue )
                version = Int32.MinValue;
            else
                version++;
        }

        #endregion Version
        #region IProvideUIAutomation Members

        /// <summary>
        /// Explicit interface member that returns the Provider of the lazily created collection
        /// stub.
        /// </summary>
        System.Windows.Automation.Provider.IRawElementProviderFragment IProvideUIAutomation.UIAutomationProvider
        {
            get { return this.AutomationProviderStub.Provider; }
        }

        #endregion IProvideUIAutomation Members
    }
}
