using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;

using System.Data;

namespace Infragistics.Win.UltraWinTabControl
{
    #region UltraTabsCollection

	/// <summary>
	/// Collection of UltraTabs.
	/// </summary>
    [Editor("Infragistics.Win.UltraWinTabControl.Design.UltraTabsCollectionUITypeEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
    [ListBindable(false)]
    public class UltraTabsCollection : KeyedSubObjectsCollectionBase, IList
	{
        #region Private/Internal Members

        private UltraTabControlBase owningControl;
        private int visibleTabsCount;
        private UltraTab removingTab;
        private int initialCapacity = 20;

        #endregion Private/Internal Members

        #region Constructors

        internal UltraTabsCollection(UltraTabControlBase owningControl) 
        {
            this.owningControl = owningControl;
        }

        internal UltraTabsCollection(UltraTabControlBase owningControl, string[] keys)
        {
            this.owningControl = owningControl;

            for (int i = 0; i < keys.Length; i++)
            {
                this.Add(keys[i]);
            }
        }

        internal UltraTabsCollection(int initialCapacity)
        {
            this.initialCapacity = initialCapacity;
        }

        #endregion Constructors

        #region IList Overrides/Properties

        object IList.this[int index]
        {
            get 
            { 
                return base.GetItem(index);
            }

            set
            {
				if (this.IsReadOnly )
					throw new NotSupportedException();

				UltraTab tab = GetTabFromObject( value );

				this.RemoveAt( index );
                this.InsertTabHelper( index, tab );
            }
        }

        void IList.Insert(int index, object value)
        {
            this.InsertTabHelper( index, GetTabFromObject( value ) );
        }
        void IList.Remove(object value)
        {
            this.Remove( GetTabFromObject( value ) );
        }

        #endregion IList Overrides/Properties

        #region KeyedSubObjectsCollectionBase Overrides

		/// <summary>
		/// Indicates if duplicate values are allowed.
		/// </summary>
        public override bool AllowDuplicateKeys
		{
			// Bound tabs come from data rows and may share keys, so duplicates are only allowed
			// while bound.
			get { return this.IsBound; }
		}


		/// <summary>
		/// Returns the number of items.
		/// </summary>
		public override int Count
		{
			get
			{
				// Outside design mode a bound collection reports the data list's row count, not
				// the number of tab slots created so far; slots are filled lazily by
				// InternalGetTab.
				if ( this.IsBound && !this.owningControl.IsDesignMode )
				{
					IList list = this.DataList;
					return list != null ? list.Count : 0;
				}
				return this.List.Count;
			}
		}

		/// <summary>
		/// Returns the item at the specified index.
		/// </summary>
		/// <param name="index">Index of the item to retrieve.</param>
		/// <returns>The item at the current index</returns>
		public override object GetItem(int index)
		{
			// Pads both this list and VisibleTabs with null slots up to index + 1 when bound, so
			// the lazy lookup below can index the slot.
			this.EnsureInternalListCapacity(index + 1);
			return this.InternalGetTab(index);
		}

		/// <summary>
		/// Returns the initial capacity
		/// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected override int InitialCapacity
        {
            get 
			{ 
				if (this.IsBound)
				{	
					// Design mode uses a fixed 120 slots, matching the 120 placeholder tabs
					// AddDummyTabs creates.
					if (this.owningControl.IsDesignMode)
						return 120;
					else
						return Math.Max(100, this.TabStripControl.List.Count); 
				}

				return initialCapacity;
			}        
		}

        /// <summary>
        /// Returns a boolean flag indicating whether strings should be interned when added to the collection.
        /// </summary>
        protected override bool InternStrings
        {
            // Keys are only interned for unbound tabs.
            get { return !this.IsBound; }
        }

        /// <summary>
        /// Called when a sub object has been modified.
        /// </summary>
        /// <param name="propChangeInfo"></param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
        {
            UltraTab tab = propChangeInfo.Source as UltraTab;
            if ( tab != null )
            {
				switch( (UltraTabControlPropertyId)propChangeInfo.PropId  )
				{
					case UltraTabControlPropertyId.Visible:
						
						if ( tab.VisibleResolved )
							this.visibleTabsCount++;
						else
						{
							if ( this.visibleTabsCount > 0 )
							    this.visibleTabsCount--;
						}

						// Because of lazy frames the frames may not have been entirely initialized.
						// Force a dirty regardless of whether we are bound or not.
						//
						this.TabControl.TabManager.Dirty( true, true, false );
						break;
					
					case UltraTabControlPropertyId.Enabled:
						this.TabControl.TabManager.DirtyTabItem( tab, true, false, false );
						break;

					case UltraTabControlPropertyId.FixedWidth:

						// dirty the metrics when the fixed width changes
						//
						this.TabControl.TabManager.DirtyTabItem( tab, true, true, true );
						break;

					case UltraTabControlPropertyId.Text:

						this.TabControl.TabManager.DirtyTabItem( tab, true, true, false );
						break;

					case UltraTabControlPropertyId.Appearance:

						// Only a change of the resolved appearance hash dirties the tab's metrics;
						// other appearance changes just repaint it.
						if ( propChangeInfo.Trigger != null              && 
							 propChangeInfo.Trigger.Source is AppearanceBase && 
							 propChangeInfo.Trigger.PropId is AppearancePropIds && 
							 (AppearancePropIds)propChangeInfo.Trigger.PropId == AppearancePropIds.ResolveAppearanceHashCode )
						{
							this.TabControl.TabManager.DirtyTabItem( tab, true, false, true );
						}
						else
						{
							this.TabControl.TabManager.DirtyTabItem( tab, true, false, false );
						}

						break;
				}
			}
			
			// Every child change is forwarded as a Tabs change, including those from sources that
			// are not tabs.
			this.NotifyPropChange( UltraTabControlPropertyId.Tabs, propChangeInfo );
        }
        
        /// <summary>
        /// Returns a string representation of this collection.
        /// </summary>
        /// <returns>A string representation of this collection.</returns>
        public override string ToString()
        {
            return "";
        }

		/// <summary>
		/// Returns a boolean flag indicating whether the collection is readonly
		/// </summary>
		public override bool IsReadOnly
		{
			// A bound strip takes its tabs from the data source, so edits are refused at run time
			// but allowed in the designer.
			get { return this.IsBound && !this.TabControl.IsDesignMode; }
		} 
		#endregion KeyedSubObjectsCollectionBase Overrides

		#region Public Indexers

		/// <summary>
		/// Returns the tab with the specified key.
		/// </summary>
        public UltraTab this[string key]
		{
			get { return (UltraTab)this.GetItem(key); }
		}

		/// <summary>
		/// Returns the tab at the specified index.
		/// </summary>
        public UltraTab this[int index]
		{
			get { return (UltraTab)this.GetItem(index); }
		}

		#endregion Public Indexers

		#region Public Properties

        #region IsFixedSize
        /// <summary>
        /// Indicates whether the collection has a fixed size; always false.
        /// </summary>
        public bool IsFixedSize
        {
            get	{return false;}
        }
		#endregion IsFixedSize

		#region TabControl

		/// <summary>
		/// Returns the owner of the collection.
		/// </summary>
        public UltraTabControlBase TabControl
        {
            get { return this.owningControl; }
        }

		#endregion TabControl

        #region VisibleTabsCount

        /// <summary>
        /// Returns the number of visible tabs in the collection.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int VisibleTabsCount
        {
            get 
			{
				// When bound, visibleTabsCount only counts tabs that were materialised, so all
				// rows are forced into tabs before the count is trusted.
				if(this.IsBound && this.TabControl.VisibleTabs.List.Count > 0 && this.visibleTabsCount != this.Count)
				{
					this.EnsureInternalListCapacity( this.Count );

					// force the collection to create the actual tabs
					//
					for (int i = 0; i < this.Count; i++)
					{
						this.InternalGetTab( i );
					}
				}

				// In design mode every tab is reported visible.
				if ( this.owningControl.IsDesignMode )
					return this.Count;
                
				return this.visibleTabsCount;
            }
        }
		#endregion VisibleTabsCount

		#endregion Public Properties

		#region Private Properties

        #region CountInternal

        internal int CountInternal
        {
            get { return this.List.Count; }
        }
        #endregion CountInternal

		#region IsBound
		/// <summary>
		/// Returns if the control is bound
		/// </summary>
		private bool IsBound
		{
			get
			{
				UltraTabStripControl tsc = this.owningControl as UltraTabStripControl;

				if ( tsc != null && tsc.DataSource != null )
					return true;

				return false;
			}
		}
		#endregion IsBound

		#region TabStripControl
		/// <summary>
		/// stronger typed version of owning control
		/// </summary>
        private UltraTabStripControl TabStripControl
		{
			get { return this.owningControl as UltraTabStripControl; }
		}
		#endregion TabStripControl

		#region DataList
		/// <summary>
		/// Returns the datasource as a list
		/// </summary>
		private IList DataList
		{
			get
			{
				UltraTabStripControl tsc = this.owningControl as UltraTabStripControl;

				if ( tsc != null && tsc.List != null )
					return tsc.List;

				return null;
			}
		}
		#endregion DataList
		
		#endregion Private Properties

        #region Public Methods

        #region Add(object value)
        /// <summary>
        /// Adds a new tab to the end of the collection.
        /// </summary>
        /// <param name="value">The tab to be added to the collection.</param>
        /// <returns>The index at which the item was added.</returns>
        public int Add(object value)
        {
            UltraTab tab = value as UltraTab;

            // In design mode, raise the ComponentChanging and ComponentChanged notifications
            // on the tab control so that the designer recognizes that the Tabs have changed
            // and updates the "Tabs" property in the property browser.
            // 
            #region Design time change notification
            if ( null != this.TabControl && this.TabControl.IsDesignMode && ! this.TabControl.IsUpdating )
            {
                ISite site = this.TabControl.Site;
                if ( null != site )
                {
                    IComponentChangeService changeService = site.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;
                    if ( null != changeService )
                    {
                        try
                        {
                            changeService.OnComponentChanging( this.TabControl, null );
                            changeService.OnComponentChanged( this.TabControl, null, null, null );
                        }
                        catch ( System.InvalidOperationException )
                        {
                        }
                        catch ( System.NullReferenceException )
                        {
                        }
                    }
                }
            }
            #endregion // Design time change notification

            // get the initialized tab with out resetting control
			bool setControl = false;
			// Must be read before GetTabFromObject, which attaches a loose tab to this control.
			if ( tab != null && tab.TabControl != null )
				setControl = true;
			tab = this.GetTabFromObject( value );

			if ( tab == null )
				return -1;

			int index = this.AddTabHelper( tab );

			// A new tab added in the designer, not previously attached to a control, gets default
			// text if it has none.
			if ( ! setControl && null != this.owningControl && this.owningControl.IsDesignMode && this.owningControl.Initialized )
			{
				if ( ! tab.ShouldSerializeText( ) )
					tab.Text = this.owningControl.GetNewTabText( );

				Size s = tab.TabPage.Size;
			}

			return index;
        }

        #endregion Add(object value)

		#region Add

		#region Add()
		/// <summary>
		/// Creates and adds a new UltraTab to the end of the collection.
		/// </summary>
		public UltraTab Add()
		{
			return this.Add("", "");
		}
		#endregion Add()
        
		#region Add(string key)
		/// <summary>
		/// Creates and adds a new UltraTab with a specified key to the end of the collection.
		/// </summary>
		/// <param name="key">The unique key for the tab</param>
		/// <returns>The newly added UltraTab</returns>
		public UltraTab Add(string key)
		{
			return this.Add(key, "");
		}
		#endregion Add(string key)

		#region Add(string key, string text)
		/// <summary>
		/// Creates and adds a new UltraTab with a specified key and text to the end of the collection.
		/// </summary>
		/// <param name="key">The unique key for the tab</param>
        /// <param name="text">The text for the newly added tab. This is a shortcut for specifying the tab's initial text without needing to set the tab's text object independantly.</param>
		/// <returns>The newly added UltraTab</returns>
		public UltraTab Add(string key, string text)
		{
            if (this.IsReadOnly)
                throw new NotSupportedException();

			UltraTab tab;
			if (key != null && key.Length > 0)
			{
				this.ValidateKeyDoesNotExist(key);
				tab = new UltraTab( this.owningControl, key );
			}
			else
				tab = new UltraTab(this.owningControl );
				
			if ( text != null && text.Length > 0 )
				tab.Text = text;

			this.AddTabHelper(tab);

			// set the selected tab if this is the first tab being added to the collection.
            // Do not set the selected tab when previewing inbox tabs as that
            // changes the InitialSelectedTab and as a result the SelectedIndex property of the TabControl.
            // 
            if (1 == this.Count && null == this.owningControl.SelectedTab && ! this.owningControl.ConvertingInboxTab  )
				tab.Selected = true;

			return tab;
		}
		#endregion Add(string key, string text)
        
		#region AddRange

		/// <summary>
		/// Adds an array of UltraTabs to the end of the collection.
		/// </summary>
        /// <param name="tabs">Array of UltraTabs</param>
		public void AddRange(UltraTab[] tabs)
		{
            if (this.IsReadOnly)
                throw new NotSupportedException();

            // add each of the tabs in the array
            //
            for (int i = 0; i < tabs.Length; i++)
				this.Add(tabs[i]);
		}
		#endregion AddRange

		#endregion Add

        #region Clear

        /// <summary>
        /// Removes all the tabs from the collection.
        /// </summary>
        public void Clear()
        {
            if (this.IsReadOnly)
                throw new NotSupportedException();

            this.ClearData();
        }


		#endregion Clear

		#region GetEnumerator
		/// <summary>
		/// Returns an enumerator to enumerate the tabs in the collection.
		/// </summary>
		/// <returns>An enumerator to enumerate the tabs in the collection.</returns>
		public TabEnumerator GetEnumerator()
		{
			return new TabEnumerator(this);
		}
		#endregion GetEnumerator
        
		#region Insert

		#region Insert(int index)
		/// <summary>
		/// Inserts a newly created UltraTab into the collection.
		/// </summary>
        /// <param name="index">Index for the inserted item.</param>
        /// <returns>The newly created and inserted UltraTab.</returns>
        public UltraTab Insert(int index)
		{
			return this.Insert(index, "", "");
		}
		#endregion Insert(int index)

		#region Insert(int index, string key)
		/// <summary>
		/// Inserts a newly created UltraTab with the specified key into the collection.
		/// </summary>
		/// <param name="index">Index for inserting the new item.</param>
		/// <param name="key">The unique key for the tab</param>
		/// <returns>The newly created and inserted UltraTab.</returns>
		public UltraTab Insert(int index, string key)
		{
			return this.Insert(index, key, "");

		}
		#endregion Insert(int index, string key

		#region Insert(int index, string key, string text)
        /// <summary>
		/// Inserts a newly created UltraTab with the specified key and text into the collection at the specified index.
		/// </summary>
		/// <param name="index">The index to insert the new tab.</param>
		/// <param name="key">The unique key for the tab</param>
		/// <param name="text">The text for the newly added tab. This is a shortcut for specifying the tab's initial text without needing to set the tab's text object independantly.</param>
		/// <returns>The newly added UltraTab.</returns>
		public UltraTab Insert(int index, string key, string text)
		{
			UltraTab tab;
			if (key != null && key.Length > 0)
			{
				this.ValidateKeyDoesNotExist(key);
				tab = new UltraTab(this.owningControl, key);
			}
			else
				tab = new UltraTab(this.owningControl);

			if (text != null && text.Length > 0)
				tab.Text = text;

			this.InsertTabHelper(index, tab);
			// Unlike Add, this auto-selects even while converting inbox tabs.
			if (1 == this.Count && null == this.owningControl.SelectedTab)
				tab.Selected = true;

			return tab;
		}
		#endregion Insert(int index, string key, string text)

		#endregion Insert

		#region Remove

        /// <summary>
        /// Removes a tab from the collection
        /// </summary>
        /// <param name="value">The tab to be removed to remove.</param>
        public void Remove(UltraTab value)
        {
            this.Remove(value, false);
        }

        internal void Remove(UltraTab value, bool disposeTabPage )
        {
            // Re-entrant removal of the same tab, for instance triggered by a selection change or
            // page cleanup below, returns early.
            if (this.removingTab != null && this.removingTab == value)
                return;

            if (this.IsReadOnly)
                throw new NotSupportedException();

            if ( null == value )
                throw new ArgumentNullException();


            // Keep track of the tab that is being removed so that it is not
            // removed again while the removal is in progress.
            //
            this.removingTab = value;

            try
            {
                if ( value == this.TabControl.InitialSelectedTab )
                    this.TabControl.InitialSelectedTab = null;

                ITabItem tabItemToSelect = null;
                
                // Selection is captured before the tab is unhooked and deselected, since it
                // decides whether a replacement must be picked.
                bool rtnValue = value.Selected;

                // The sequence of these events is important in this case.
                // Removing the tab will cause the manager to be dirtied.
                // 
                if ( rtnValue )
                {
                    if ( this.TabControl != null && !this.TabControl.Disposing && !this.TabControl.IsDisposed ) 
                    {
                        ITabItem previousSelectableItem = this.TabControl.TabManager.GetPreviousSelectableTabItem( value, false );

                        if ( null == previousSelectableItem )
                        {
                            ITabItem nextSelectableItem = this.TabControl.TabManager.GetNextSelectableTabItem( value, false );

                            if ( null == nextSelectableItem )
                            {
                                ITabItem previousVisibleItem = this.TabControl.TabManager.GetPreviousVisibleTabItem( value, false );

                                if ( null == previousVisibleItem )
                                {
                                    ITabItem nextVisibleItem = this.TabControl.TabManager.GetNextVisibleTabItem( value, false );

                                    if ( null != nextVisibleItem )
                                        tabItemToSelect = nextVisibleItem;
                                }
                                else
                                    tabItemToSelect = previousVisibleItem;
                            }
                            else
                                tabItemToSelect = nextSelectableItem;
                        }
                        else
                            tabItemToSelect = previousSelectableItem;
                    }
                }

                if ( value.VisibleResolved )
                {
                    if ( this.visibleTabsCount > 0 )
                        this.visibleTabsCount--;

                    this.TabControl.TabManager.Dirty( true, true, false );
                }

                value.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				if ( rtnValue )
				{
					this.owningControl.SetSelectedTab( null );
				}

				// The visible index must be read before InternalRemove, as the tab may no longer
				// resolve it afterwards.
				int visibleIndex = value.VisibleIndex;

				//BASE.InternalRemove removes the item, ensures the keys are the same and dirties
				//the layout
				//
				this.InternalRemove( value );

				if ( visibleIndex >= 0 )
					this.owningControl.VisibleTabsWrapper.RemoveAt( visibleIndex );

				// force a dirty to get the correct logical visible tab going
                //
				if ( tabItemToSelect != null )
				{
					// The manager is dirtied again so the replacement is resolved against the
					// layout without the removed tab.
					this.owningControl.TabManager.Dirty( false, true, false );
					this.owningControl.SetSelectedTab( tabItemToSelect as UltraTab );
				}

				value.CleanTabPage( disposeTabPage );

				this.NotifyPropChange( UltraTabControlPropertyId.Tabs, null );
			}
			finally
			{
				this.removingTab = null;
			}
        }

		/// <summary>
		/// Removes a tab from the collection
		/// </summary>
        /// <param name="index">Index of the tab to be removed.</param>
        public void RemoveAt(int index)
		{
            this.Remove(this[index]);
		}

		#endregion Remove

		#endregion Public Methods

		#region Private Methods

		#region AddDummyTabs
		
		/// <summary>
		/// adds dummy tabs to ensure only one tab is selected
		/// </summary>
        internal void AddDummyTabs()
		{
			// Fills the list with 120 unbound placeholder tabs, all counted visible, so the
			// designer shows a bound strip with content.
			UltraTab[] placeHolders = new UltraTab[ 120 ];

			for ( int i = 0; i < placeHolders.Length; i++ )
			{
				placeHolders[i] = new UltraTab(this.owningControl);
				this.owningControl.VisibleTabsWrapper.Add( placeHolders[i] );
			}

			this.List.AddRange( placeHolders );

			this.visibleTabsCount += placeHolders.Length;
			this.TabControl.TabManager.Dirty( true, true, true );
		}
		#endregion AddDummyTabs

		#region BoundTabDeleted
        internal void BoundTabDeleted( int index )
		{
			// Index must be within List; a null slot means no tab was created for that row, so
			// nothing else shifts.
			UltraTab item = this.List[ index ] as UltraTab;

            // make sure something was actually there otherwise we don't want to affect the indices
            // of other tabs
            //
            if ( item != null )
            {
				item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                // remove the tab from the list
                this.List.RemoveAt(index);

                //remove from the visible tabs as well
				this.owningControl.VisibleTabs.RemoveInternal( item );

				// adjust all the remaining indices to match current
                for (int i = this.List.Count, pos = index; pos < i; pos++)
                {
					item = this.List[pos] as UltraTab;
                    if ( item != null )
                        item.InternalSetListIndex( pos );
                }
			}
		}
		#endregion BoundTabDeleted

		#region CacheVisibleIndices
        internal void CacheVisibleIndices()
		{
			// cache the visible indices
            //
            for ( int totalCount = this.Count, i = 0; i < totalCount; i++ )
            {
                UltraTab tab = this[ i ];

				if (tab != null &&
					null == tab.VisibleOrderSerializer )
					tab.CacheVisibleIndex();
			}
		}
		#endregion CacheVisibleIndices

		#region ClearData
        internal void ClearData()
        {
            int totalCount = this.List.Count;

            if ( totalCount < 1 )
                return;

            // reset the active tab
            //
            this.TabControl.ActiveTab = null;

            for ( int i = 0; i < totalCount; i++ )
            {
                UltraTab tab = this.List[ i ] as UltraTab;

				// Tabs that cannot be modified are kept, except while the control initialises;
				// removal decrements i and totalCount to rescan the shifted slot.
				if ( tab != null &&
					 ( tab.CanBeModified || ( tab.TabControl != null && tab.TabControl.Initializing ) ) )
                {
					tab.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					// clear the owner of the tab
					//
					tab.InternalOnRemovedFromCollection( this );

					if ( !this.owningControl.IsDesignMode )
					{
						tab.CleanTabPage();
					}

                    this.InternalRemove( i );
					this.owningControl.VisibleTabsWrapper.RemoveAt( i );
					i --;
					totalCount --;
                }
            }

			// Only reset selected tab when not in design mode.
			// 
			if ( ! this.owningControl.IsDesignMode )
				this.TabControl.SetSelectedTab( null );


			// set the cached visible tabs to the number of tabs that remain in the collection
			this.visibleTabsCount = totalCount;
			this.TabControl.TabManager.Dirty( true, true, false );
            this.NotifyPropChange(UltraTabControlPropertyId.Tabs);

        }


		#endregion ClearData

		#region ClearVisibleOrderSerializers
        internal void ClearVisibleOrderSerializers()
		{
			int totalTabs = this.List.Count;
			for ( int i = 0; i < totalTabs; i++ )
			{
				// Slots may be null when bound, since tabs are created lazily.
				if ( null != this.List[ i ] )
					((UltraTab)this.List[ i ]).VisibleOrderSerializer = null;
			}
        }
		#endregion ClearVisibleOrderSerializers

		#region EnsureInternalListCapacity

        internal void EnsureInternalListCapacity(int capacity)
        {
			if ( this.IsBound )
			{
				IList dataList = this.DataList;

				if ( dataList == null )
				{
					ArrayList emptyList = new ArrayList();
					// With no bound list, indexing an empty ArrayList always throws
					// ArgumentOutOfRangeException, so a bound collection whose strip has no list
					// fails here instead of at the dataList.Count dereference below.
					object item = emptyList[ capacity - 1 ];
				}

				// Only grows, and never beyond the row count; e.g. List holds 3, capacity 5, 10
				// rows adds 2 null slots to each list so indices stay aligned.
				if (capacity > this.List.Count &&
					capacity <= dataList.Count)
				{
					// ensure that both this collection and the visible collection
					// have the same number of items set to null.
					//
					int delta = capacity - List.Count;
					object[] tempArray = new object[ delta ];
					this.List.AddRange( tempArray );
					this.TabControl.VisibleTabs.AddRangeInternal( tempArray );
				}
			}
		}

		#endregion

		#region RepositionTab
		
		internal void RepositionTab( UltraTab tabToMove, UltraTab relativeTab, RelativePosition relativePosition )
		{
			int index = tabToMove.Index;

			// A tab not in the collection is ignored.
			if ( index < 0 )
				return;

			this.List.RemoveAt( index );

			int relativeIndex;
			if ( relativeTab != null )
			{
				// The index is taken after removing the moved tab, so it already reflects the
				// shortened list.
				relativeIndex = this.List.IndexOf( relativeTab );
			}
            else
            {
                relativeIndex = -1;
            }

            int newIndex = -1;
			// After with no relative tab moves to the front; Before with no relative tab moves to
			// the end.
			if ( relativePosition == RelativePosition.After )
			{
				if ( relativeIndex < 0 )
					newIndex = 0;
				else
					newIndex = relativeIndex + 1;
			}
			else
			{
				if ( relativeIndex < 0 )
					newIndex = this.List.Count;
				else
					newIndex = relativeIndex;
			}

			this.List.Insert( newIndex, tabToMove );
		}

		#endregion RepositionTab

		#region ResetTabListInfo
        internal void ResetTabListInfo(UltraTab tab, int listIndex, object listObject)
		{
			// reset the list info on the tab
			tab.ResetListIndex( listIndex, listObject );

            // get the current index of the tab
            int currentIndex = this.IndexOf( tab as IKeyedSubObject );

			// if the data list information is different, remove it and then
			// reinsert it.
			//
			if ( currentIndex >= 0 && listIndex >= 0 && currentIndex != listIndex )
			{
				this.List.RemoveAt( currentIndex );
				this.List.Insert( listIndex, tab );
			}
		}
		#endregion ResetTabListInfo

		#region SyncTabOrder

		internal void SyncTabOrder( IList boundList )
		{
			if ( null == boundList || boundList.Count < 1 )
				return;

            #region Rehook logic
            // Keys and values are the same holder, so looking up a probe holder built from a tab's
            // list object returns the stored holder carrying that row's current index.
            Hashtable listToIndexMap = new Hashtable( boundList.Count, 0.9f );

            bool rehook = true;
            for ( int i = 0; i < boundList.Count; i++ )
            {
                object listObj = boundList[i];
                object comparisionListObj = GetObjectForTabComparison(listObj);
                // A null comparison object can only come from a null row, which cannot serve as a
                // hash key; rows are then left as they are.
                if (comparisionListObj == null)
                {
                    // if even one listobject is not in the map, then we can't rehook
                    //
                    rehook = false;
                    break;

                }
                ListObjectHolder holder = new ListObjectHolder(listObj, comparisionListObj, i);
                listToIndexMap[holder] = holder;
            }

            if ( !rehook )
                return;
            bool wasAdd    = false;

            UltraTab[] newArray = new UltraTab[boundList.Count];

            int newCount = 0;
            this.visibleTabsCount = 0;

            ArrayList deletedTabs = new ArrayList();

            for (int i = 0; i < this.List.Count; i++)
            {
                UltraTab tempTab = (UltraTab)this.List[i];
                ListObjectHolder holder = null;

                if (tempTab != null && tempTab.ListObject != null)
                {
                    object listObj = tempTab.ListObject;
                    object comparisionListObj = GetObjectForTabComparison(listObj);
                    if (comparisionListObj != null)
                        holder = (ListObjectHolder)listToIndexMap[new ListObjectHolder(listObj, comparisionListObj, tempTab.ListIndex)];
                }
                    

                if ( holder == null )
                {
                    // the tab has been deleted from the datasource, clean up
                    //
                    if (tempTab != null)
                        deletedTabs.Add(tempTab);
                    // Each processed slot is nulled so that, when the layout changed, the later
                    // scan of List only finds tabs that were not moved into newArray.
                    this.List[i] = null;

                    continue;
                }

                int newIndex = holder.listIndex;
                // if two tabs map to the same index, the previous one is dropped
                //
                if (newArray[newIndex] != null && newArray[newIndex] != tempTab)
                {
                    deletedTabs.Add(newArray[newIndex]);
                }
                newCount ++;
                newArray[newIndex] = tempTab;
                tempTab.InternalSetListIndex(newIndex);
                tempTab.InternalSetListObject(holder.listObject);
                this.List[i] = null;
            }

            // Tabs changed when any tab was dropped, when fewer tabs matched than there are rows,
            // or when the old list held a different number of entries than matched tabs; e.g. 5
            // rows, 4 old tabs all matched gives newCount 4 != 5.
            wasAdd = deletedTabs.Count != 0 || newCount != boundList.Count || ( newCount != this.List.Count);

            // if the tabs have changed, collect the tabs that are left in the list
            // so that they can be unhooked
            //
            if (wasAdd)
            {
                for ( int i = 0; i < this.List.Count; i++ )
                {
                    UltraTab tempTab = (UltraTab)this.List[i];

                    if ( tempTab != null )
                    {
                        deletedTabs.Add(tempTab);
                    }
                    
                }
            }

            // The list is rebuilt in bound-list order; capacity is set to the row count so no
            // growth happens while refilling.
            this.List.Clear();
            this.List.Capacity = newArray.Length;


            ArrayList newTabs = new ArrayList();
            // add the tabs to the list, creating new tabs for the list objects
            // that don't have one yet
            //
            for ( int i = 0; i < newArray.Length; i++ )
            {				
                if (newArray[i] == null)
                {
                    // Rows without a surviving tab get a fresh tab here; TabDataInitialized is
                    // raised for them only after VisibleTabs has been rebuilt.
                    newArray[i] = new UltraTab(this.TabStripControl, i);
                    newArray[i].InternalSetListIndex(i);
                    newArray[i].InternalSetListObject(boundList[i]);
                    newTabs.Add(newArray[i]);
                    wasAdd = true;
                }
                if (newArray[i].VisibleResolved)
                    this.visibleTabsCount ++;
                this.List.Add(newArray[i]);

            };

            // unhook the tabs that were removed from the list
            //
            for (int i = 0; i < deletedTabs.Count;i++)
            {
                UltraTab deletedTab = (UltraTab)deletedTabs[i];
                deletedTab.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
            }

            if (wasAdd)
            {
                this.TabControl.VisibleTabs.ClearInternal();
                this.TabControl.VisibleTabs.AddRangeInternal(newArray);
            }

            for (int i = 0;i < newTabs.Count;i++)
            {
                this.TabControl.RaiseEvent( UltraTabControlEventId.TabDataInitialized, new TabDataInitializedEventArgs( (UltraTab)newTabs[i], false) );
            }

            if (wasAdd)
            {
                // After a change the first displayed and selected tabs may belong to removed rows,
                // so they fall back to the first visible and first selectable tab.
                if (!this.List.Contains(this.TabControl.FirstDisplayedTab))
                {
                    this.TabControl.TabManager.FirstDisplayedTabItem = this.TabControl.TabManager.FirstVisibleTabItem as UltraTab; 
                }

                if (!this.List.Contains(this.TabControl.SelectedTab))
                {
                    this.TabControl.SelectedTab = this.TabControl.VisibleTabs.FirstSelectableTab;
                }
            }
            #endregion //rehook logic
		}
        #endregion SyncTabOrder

		#region AddTabHelper
		private int AddTabHelper(UltraTab tab)
		{
            if (this.IsReadOnly)
                throw new NotSupportedException();

			tab.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			int addedAt = this.InternalAdd( tab );//BASE method

			if ( tab.VisibleResolved )
			{
				// dirty the widths caches since a new item has been added to the 
				// list. otherwise, it will return a width of zero (no such tab)
				//
				this.visibleTabsCount++;

                {
                    this.TabControl.TabManager.Dirty(true, true, false);
                }
			}

			// Every added tab is appended to the visible list, visible or not; visibility is
			// resolved by the manager.
			this.owningControl.VisibleTabsWrapper.Add( tab );

			if ( null != this.owningControl )
				tab.InitControl( this.owningControl );

			this.NotifyPropChange( UltraTabControlPropertyId.Tabs );

			return addedAt;
		}
		#endregion AddTabHelper

		#region GetObjectForTabComparison
        internal object GetObjectForTabComparison(object listObject)
        {
            DataRowView drv = listObject as DataRowView;
            // DataRowView instances can be recreated for the same row, so rows are compared by
            // their underlying DataRow.
            return null != drv ? drv.Row : listObject;
        }
		#endregion //GetObjectForTabComparison

        #endregion Private Methods

        #region Private methods

        #region GetTabFromObject
        private UltraTab GetTabFromObject( object value )
		{
			UltraTab tab = value as UltraTab;

			if (tab == null )
				throw new ArgumentException( SR.GetString("LE_ArgumentException_1") );

			// get the initialized tab with out resetting control
			if ( tab.TabControl == null )
                tab.InitControl(this.owningControl);
            else if (tab.TabControl != this.owningControl)
                throw new ArgumentException( SR.GetString("LE_ArgumentException_2") );

			return tab;
		}
		#endregion GetTabFromObject

		#region InsertTabHelper
        private void InsertTabHelper( int index, UltraTab tab )
		{
			if (this.IsReadOnly )
				throw new NotSupportedException();

            // get the visible index for the insert
			int visibleIndex = 0;
			if (this.List.Count > 0)
			{
					// The new tab goes right after the visible position of the tab preceding the
					// insert point, or at the first tab's position when inserting at 0.
					if (index > 0)
					{
						// The insert index may be beyond the end of the list, so make sure we don't
						// go past the end by choosing the min of the index -1 or the list.count - 1
						//
                        visibleIndex = this.InternalGetTab(System.Math.Min(index - 1, this.List.Count - 1)).VisibleIndex + 1;
					}
					else
					{
                        visibleIndex = this.InternalGetTab(0).VisibleIndex;
					}
            }

			tab.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			base.InternalInsert( index, tab );

			if ( tab.VisibleResolved )
			{
				// dirty the widths caches since a new item has been added to the 
				// list. otherwise, it will return a width of zero (no such tab)
				//
				this.visibleTabsCount++;

                {
                    this.TabControl.TabManager.Dirty(true, true, false);
                }
			}
          
			this.owningControl.VisibleTabsWrapper.Insert( visibleIndex, tab );

			this.NotifyPropChange( UltraTabControlPropertyId.Tabs );

        }
		#endregion InsertTabHelper

		#region InternalGetTab
        private UltraTab InternalGetTab(int index)
        {
			UltraTab item = this.List[ index ] as UltraTab;

			// A null slot means the tab for that row has not been created yet; it is built on
			// first access, hooked, counted if visible, and cached in the slot.
			if ( item == null && this.TabStripControl != null )
			{
				item = new UltraTab( TabStripControl as UltraTabStripControl, index );
				item.InternalSetListObject( this.TabStripControl.List[ index ] );
                this.TabControl.RaiseEvent( UltraTabControlEventId.TabDataInitialized, new TabDataInitializedEventArgs( item, false) );
				item.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				if ( item.VisibleResolved )
					this.visibleTabsCount++;

				this.List[ index ] = item;
			}

			return item;
		}
		#endregion InternalGetTab

        bool IList.Contains(object value)
        {
            return base.Contains(value);
        }

        #endregion Private methods

        #region Nested Classes

        #region TabEnumerator
		/// <summary>
		/// Enumerator for an UltraTabCollection.
		/// </summary>
        public class TabEnumerator : DisposableObjectEnumeratorBase
		{
			internal TabEnumerator( UltraTabsCollection tabs ) : base( tabs ) {}

			/// <summary>
			/// Returns the current tab.
			/// </summary>
            public UltraTab Current
			{
                get { return (UltraTab)((IEnumerator)this).Current; }
			}
		}
		#endregion TabEnumerator

        #region ListObjectHolder
        private class ListObjectHolder
        {
            internal object listObject;
            internal object comparisionListObject;
            internal int listIndex = -1;

            internal ListObjectHolder(object listObject, object comparisionListObject, int listIndex)
            {
                this.listIndex = listIndex;
                this.listObject = listObject;
                this.comparisionListObject = comparisionListObject;
            }

            public override int GetHashCode()
            {
                // Hash must agree with Equals, so it uses the same comparison object; the object's
                // own GetHashCode decides the bucket while Equals compares by reference.
                return this.comparisionListObject.GetHashCode();
            }

            public override bool Equals(object o)
            {
                ListObjectHolder holder = o as ListObjectHolder;
                if (holder == null)
                    return false;
                // Comparison is by reference on the underlying object (the DataRow for a
                // DataRowView), so two distinct views of the same row match, while equal but
                // distinct objects do not.
                return holder.comparisionListObject == this.comparisionListObject;
            }
        }
        #endregion ListObjectHolder

        #endregion Nested Classes
    }
	#endregion UltraTabsCollection
}
