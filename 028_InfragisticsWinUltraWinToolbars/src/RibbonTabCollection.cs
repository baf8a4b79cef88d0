/*
 * Keeps the tabs of a Ribbon and a cached, sorted view of the ones that are shown. Inserting or
 * removing a tab registers it, hooks up its sub-objects when the manager is ready, auto-selects a
 * first tab, and tracks merge keys during ribbon customization. DirtyVisibleTabs is the shared
 * reset: it marks the visible count as stale (-1) and the visible list as unsorted, and both are
 * rebuilt on their next read. Each rebuild of the visible list bumps a version number; the UI
 * Automation stub compares it and rebuilds its child stubs, grouping contextual tabs under their
 * group's stub. ContextualTabsCollection sets or clears a tab's ContextualTabGroup on insert and
 * remove, and NonInheritedRibbonTabs is a view over the tabs whose Inherited flag is false.
 */
#region Using directives

using System.Collections;

using System.ComponentModel;
using Infragistics.Shared;
using System.Windows.Automation.Provider;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using System;
using Infragistics.Win.UltraWinToolbars;
using System.Runtime.Serialization;
using System.Drawing.Design;
using Infragistics.Win.UltraWinToolbars.Serialization;
using System.Collections.Generic;
using Infragistics.Win;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Automation;
using RelativePosition = Infragistics.Win.UltraWinTabs.RelativePosition;

#endregion //Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents a collection of <see cref="RibbonTab"/> instances.
	/// </summary>
	[Serializable()]
	[Editor("Infragistics.Win.UltraWinToolbars.RibbonTabCollectionEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	public class RibbonTabCollection : RibbonTabCollectionBase, System.Collections.IList, IProvideUIAutomation
	{
		#region Member Variables

		/// <summary>
		/// Sorted view of the visible tabs, created in both constructors so DirtyVisibleTabs can
		/// mark it stale at any time.
		/// </summary>
		private VisibleRibbonTabCollection				visibleTabs;
		/// <summary>
		/// -1 marks the count as stale; VisibleTabsCount recounts on its next read and
		/// DirtyVisibleTabs sets it back to -1.
		/// </summary>
		private int										visibleTabsCount			= -1;
		internal const string							DefaultRibbonTabKey			= "ribbon";
		/// <summary>
		/// While true, OnRemoved leaves contextual group membership and the selected tab alone,
		/// AutoSelectFirstTab is false, and ContextualTabsCollection.OnRemoved keeps the tab's
		/// group.
		/// </summary>
		private bool isInCollectionEditorChange;
		/// <summary>
		/// Assigned only in Initialize, so Ribbon returns null until Initialize has run with a
		/// Ribbon owner.
		/// </summary>
		private Ribbon ribbon;
		/// <summary>
		/// Created on first read of AutomationProviderStub.
		/// </summary>
		private RibbonTabCollectionUiaProviderStub uiaProviderStub;
		#endregion //Member Variables

		#region Constructor
		internal RibbonTabCollection(Ribbon owner) : base(owner) 
		{
			this.visibleTabs = new VisibleRibbonTabCollection(this);
		}
        #endregion //Constructor

        #region Constructor (Deserialization)
        /// <summary>
        /// Called during deserialization to initialize the object from the specified <see cref="SerializationInfo">serialization data</see> and <see cref="StreamingContext">context</see>.
        /// </summary>
        /// <param name="info">The SerializationInfo containing the information necessary to serialize the object.</param>
        /// <param name="context">The StreamingContext containing the source of the serialized stream assocaited with the object.</param>
        protected RibbonTabCollection(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The serialization constructor does not go through the other constructor, so the
            // visible view has to be created here as well.
            this.visibleTabs = new VisibleRibbonTabCollection(this);
        }
        #endregion //Constructor (Deserialization)

        #region Base Class Overrides

        /// <summary>
        /// Stores the owner as the Ribbon (null if it is another type) before the base runs, then
        /// initializes every tab currently held.
        /// </summary>
        internal override void Initialize(object owner)
		{
			this.ribbon = owner as Ribbon;

			base.Initialize(owner);

			
			for (int i = 0; i < this.Count; i++)
			{
				this[i].Initialize();
			}
		}

        #region OnDeserialization

        /// <summary>
        /// Called when deserialization has been completed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        protected override void OnDeserialization(object sender)
        {
            // Deserialized tabs did not pass through OnInserted, so each one is registered with
            // this collection here. The visible cache is then dirtied because it was built before
            // these tabs existed.
            for (int i = 0; i < this.Count; i++)
            {
                ((IKeyedSubObject)this[i]).OnAddedToCollection(this);
            }

            this.DirtyVisibleTabs();

            base.OnDeserialization(sender);
        }

        #endregion //OnDeserialization

		/// <summary>
		/// Performs when the component is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// Detaches this collection's handler from every tab before the tabs themselves are
			// disposed.
			foreach ( RibbonTab ribbonTab in (RibbonTab[])this.All )
			{
				ribbonTab.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			}

			this.DisposeCollectionItems();

			base.OnDispose();
		}

		/// <summary>
		/// A tab whose Ribbon is already set is rejected, so a tab can be inserted only while it
		/// belongs to no ribbon.
		/// </summary>
		internal override void OnInserting(RibbonTab tab)
		{
			if ( tab.Ribbon != null )
				throw new System.ArgumentException(SR.GetString("RibbonTab_TabMemberOfDifferentRibbon"));
		}

		internal override void OnInserted(RibbonTab tab)
		{
			((IKeyedSubObject)tab).OnAddedToCollection( this );            
			UltraToolbarsManager mgr = this.Ribbon.ToolbarsManager;

			// Sub-objects are hooked up only once a manager exists and has finished initializing.
			if ( mgr != null && mgr.Initialized )
			{
				tab.HookupAllSubObjects();
			}

			this.DirtyVisibleTabs();

			// After the insert, a Count of 1 means this is the only tab. It becomes the selected
			// tab if nothing is selected yet and the manager is not initializing; for example,
			// adding a first tab at run time selects it.
			if ( ( 1 == this.Count ) && ( this.Ribbon.SelectedTab == null ) && this.AutoSelectFirstTab )
				this.Ribbon.SelectedTab = tab;

			
			Ribbon ribbon = this.Ribbon;
			
			// Re-adding a tab removes its merged parent key from NonAutogenerateMergeTabKeys,
			// undoing the entry that OnRemoved adds during customization.
			string parentTabKey = Ribbon.GetMergedParentTabKey(tab);
			
			if (ribbon.NonAutogenerateMergeTabKeys.Contains(parentTabKey))
				ribbon.NonAutogenerateMergeTabKeys.Remove(parentTabKey);
			
			UltraToolbarsManager ribbonTM = ribbon.ToolbarsManager;
			// During ribbon customization with an active MDI child manager, the tools of the new
			// tab that still wait for their underlying tool are bound here to the child manager's
			// tool with the same key.
			if (ribbonTM != null && ribbonTM.ActiveMdiChildManager != null && ribbonTM.RibbonCustomizationInProgress && tab.HasGroups )
			{
				// resolve delayed hookup
				foreach (RibbonGroup g in tab.Groups )
				{
					if ( g.HasTools)
					{
						foreach (ToolBase tool in g.Tools)
						{
							if (tool.DelayUnderlyingToolHookup)
							{
								// IndexOf returns -1 when the child manager has no tool with this
								// key, and the tool keeps its delayed flag.
								int toolIndex = ribbonTM.ActiveMdiChildManager.Tools.IndexOf(tool.Key);

								if (toolIndex >= 0)
								{
									ToolBase matchingTool = ribbonTM.ActiveMdiChildManager.Tools[toolIndex];

									// The tool is bound only when the underlying tool type
									// matches; otherwise it stays unbound and flagged.
									if (matchingTool.UnderlyingToolTypeID == tool.UnderlyingToolTypeID)
									{
										tool.InternalSetUnderlyingTool(matchingTool);
										tool.DelayUnderlyingToolHookup = false;
									}
								}
							}
						}
					}
				}
			}
		}

		internal override void OnRemoved(RibbonTab tab)
        {
            // Nothing is done for a collection that has not been initialized with a Ribbon.
            if (this.Ribbon != null)
            {
                this.DirtyVisibleTabs();
                
				// when the collection editor gets reopened (e.g. enter a new value in the text box), 
				// the tab is temporarily removed and this code would remove the tab from the contextual tab group
				if (isInCollectionEditorChange == false)
				{
					Ribbon.RemoveTabFromContextualTabGroup(tab);

					// Removing the selected tab makes the ribbon check its selection again.
					if (tab == this.Ribbon.SelectedTab)
						this.Ribbon.VerifySelectedTab();
				}

				Ribbon ribbon = this.Ribbon;
				
				string parentTabKey = Ribbon.GetMergedParentTabKey(tab);
				
				// During customization the removed tab's merged parent key is recorded once; the
				// Contains check prevents duplicates.
				if ( ribbon.ToolbarsManager != null &&  ribbon.ToolbarsManager.RibbonCustomizationInProgress && !ribbon.NonAutogenerateMergeTabKeys.Contains(parentTabKey) )
					ribbon.NonAutogenerateMergeTabKeys.Add(parentTabKey);
			}
        }

		/// <summary>
		/// False when there is no manager, while the manager is initializing, or during a
		/// collection editor change.
		/// </summary>
		private bool AutoSelectFirstTab
		{
			get 
			{ 
				return 
					this.Ribbon.ToolbarsManager != null && 
					!this.Ribbon.ToolbarsManager.Initializing &&
					!this.isInCollectionEditorChange;
			}
		}
		#endregion //Base Class Overrides

		#region Properties

		#region IsInCollectionEditorChange

		internal bool IsInCollectionEditorChange
		{
			get { return this.isInCollectionEditorChange; }
			set { this.isInCollectionEditorChange = value; }
		}
		#endregion //IsInCollectionEditorChange

		#region Ribbon

		/// <summary>
		/// Returns the associated <see cref="Ribbon"/>.
		/// </summary>
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public Ribbon Ribbon
		{
			get { return this.ribbon; }
		}
		#endregion //Ribbon

		#region VisibleTabs

		/// <summary>
		/// Returns an <see cref="IList"/> of visible <see cref="RibbonTab"/> instances rendered by the associated <see cref="Ribbon"/>. (read-only)
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns a subset of tabs exposed by the <see cref="RibbonTabCollectionBase"/> referenced by the 
		/// <see cref="UltraToolbarsManager.Tabs"/> property.
		/// <br /><br />
		/// Only visible tabs are included and those tabs that are within a <see cref="ContextualTabGroup"/> that is not active, will not be included.
		/// <br /><br />
		/// The tabs are maintained in sorted order based on their index within their parent collections. Tabs that are 
		/// contained within a <see cref="ContextualTabGroup"/> are sorted using the index of the ontextual tab group.
		/// </p>
		/// </remarks>
		internal IList VisibleTabs
		{
			get { return this.visibleTabs; }
		}
		#endregion //VisibleTabs

		#region VisibleTabsCount

		/// <summary>
		/// Recounts lazily, so several dirtying calls in a row cost one count.
		/// </summary>
		internal int VisibleTabsCount
		{
			get
			{
				if (this.visibleTabsCount < 0)
					this.CalcVisibleTabCount();

				return this.visibleTabsCount;
			}
		}
		#endregion VisibleTabsCount

		#endregion //Properties
	
		#region Methods

		#region Add

		/// <summary>
		/// Adds a new tab to the end of the collection.
		/// </summary>
		/// <param name="key">Identifier that can be used to retrieve the <see cref="RibbonTab"/> from the <see cref="RibbonTabCollection"/></param>
		/// <returns>The newly created tab</returns>
		public RibbonTab Add( string key )
		{
			// The key is validated before the tab is created, and the tab is then appended at
			// position Count.
			this.ValidateKey(key, null);

			RibbonTab tab = new RibbonTab(key);

			this.AddTabHelper( tab, this.Count, true, false );

			return tab;
		}
		#endregion //Add

		#region CalcVisibleTabCount
		/// <summary>
		/// Counts tabs whose VisibleResolved is true, plus one when the ribbon has a designer add
		/// tab. For example, 4 tabs with 3 visible and a designer add tab gives 4. Ribbon must be
		/// non-null here.
		/// </summary>
		private void CalcVisibleTabCount()
		{
			int count = 0;

			for ( int i = 0, groupCount = this.Count; i < groupCount; i++ )
			{
				if ( this[ i ].VisibleResolved )
					count++;
			}

            // The DesignerAddTab is not in this collection anymore, so just check if it exists
            if (this.Ribbon.DesignerAddTab != null)
				count++;
			
			this.visibleTabsCount = count;
		}
		#endregion //CalcVisibleTabCount 

		#region DirtyVisibleTabs
		/// <summary>
		/// Called after insert, remove and deserialization, and whenever visibility may have
		/// changed.
		/// </summary>
		internal void DirtyVisibleTabs()
		{
			this.visibleTabsCount = -1;
			this.visibleTabs.DirtySortOrder();

			if ( null != this.Ribbon )
			{
				// Tab visibility metrics are marked dirty, and the selection is re-verified
				// because the selected tab may no longer be visible.
				this.Ribbon.Metrics.Dirty(Ribbon.RibbonMetricsFlags.TabVisibility);
				this.Ribbon.VerifySelectedTab();
			}
		}
		#endregion //DirtyVisibleTabs

		#region Insert

		/// <summary>
		/// Inserts <see cref="RibbonTab"/> instance in the <see cref="RibbonTabCollection"/>.
		/// </summary>
		/// <param name="index">Index at which the <see cref="RibbonTab"/> is to be inserted.</param>
		/// <param name="tab">The <see cref="RibbonTab"/> to be inserted</param>
		public void Insert( int index, RibbonTab tab )
		{
			// Unlike Insert(int, string), the tab is supplied by the caller, and AddTabHelper
			// receives true as its last argument.
			this.AddTabHelper( tab, index, true, true );
		}

		/// <summary>
		/// Inserts a <see cref="RibbonTab"/> instance newly created from the specified <paramref name="key"/> in the <see cref="RibbonTabCollection"/>.
		/// </summary>
		/// <param name="index">Index at which the <see cref="RibbonTab"/> is to be inserted.</param>
		/// <param name="key">Identifier that can be used to retrieve the <see cref="RibbonTab"/> from the <see cref="RibbonTabCollection"/></param>
		public RibbonTab Insert( int index, string key )
		{
			this.ValidateKey(key, null);

			RibbonTab tab = new RibbonTab(key);

			this.AddTabHelper(tab, index, true, false);

			return tab;
		}

		/// <summary>
		/// Inserts an array of <see cref="RibbonTab"/> instances in the <see cref="RibbonTab"/>.
		/// </summary>
		/// <param name="index">Position to insert the RibbonTab Instances.</param>
		/// <param name="tabs">An array of RibbonTab objects to insert.</param>
		public void InsertRange( int index, RibbonTab[] tabs )
		{
			if ( tabs == null )
				throw new ArgumentNullException("tabs");

			for ( int i = 0; i < tabs.Length; i++ )
			{
				// Tabs go to consecutive positions, so their array order is kept; for example,
				// index 2 with three tabs fills positions 2, 3 and 4. The third argument is false
				// here, unlike the single-item methods, and one RibbonTab change notification is
				// raised after the loop, even for an empty array.
				this.AddTabHelper( tabs[ i ], index + i, false, true );
			}

			this.NotifyPropChange( PropertyIds.RibbonTab );
		}
		#endregion //Insert

		#region RepositionTab

		/// <summary>
		/// Both tabs must belong to this ribbon. The tab is removed first, so relativeTab.Index is
		/// read after the shift. For example, with A,B,C,D, moving A after C removes A to give
		/// B,C,D; C.Index is 1, After makes it 2, and the result is B,C,A,D. With no relativeTab
		/// the index is Count-1, which means before the last tab, or at the end with After.
		/// </summary>
		internal void RepositionTab( RibbonTab tab, RibbonTab relativeTab, RelativePosition relativePosition ) 
		{
			if ( tab.Ribbon != this.Ribbon || (relativeTab != null && relativeTab.Ribbon != this.Ribbon) )
				throw new ArgumentException(SR.GetString("RibbonTab_TabMemberOfDifferentRibbon"));

			this.List.Remove( tab );

			int index = -1;

			if ( null != relativeTab )
				index = relativeTab.Index;
			else
				index = this.Count - 1;

			// A negative index is clamped to 0 and is not moved forward for After, for example
			// when the collection was empty after the removal.
			if ( index < 0 )
				index = 0;
			else if ( relativePosition == RelativePosition.After )
				index++;

			this.List.Insert( index, tab );

			this.NotifyPropChange( PropertyIds.RibbonTab );
		}
		#endregion //RepositionTab

		#region Sort
		/// <summary>
		/// Only the visible sort order is dirtied, because sorting changes tab indexes but not
		/// which tabs are visible.
		/// </summary>
		internal void Sort( IComparer comparer )
		{
			Utilities.SortMerge( this.List, comparer );
			this.visibleTabs.DirtySortOrder();
		}
		#endregion //Sort 
		#endregion //Methods

		#region IList Implementation

		#region IList.Add
		/// <summary>
		/// Returns the Count read before the insert, which is the new item's position.
		/// </summary>
		int System.Collections.IList.Add(object value)
		{
			int index = this.Count;
			((System.Collections.IList)this).Insert(index, value);
			return index;
		}
		#endregion IList.Add

		#region IList.Insert
		/// <summary>
		/// The object is null-checked and type-checked, then passed to the typed Insert, so the
		/// same insert hooks run.
		/// </summary>
		void System.Collections.IList.Insert(int index, object value)
		{
			if ( value == null )
				throw new System.ArgumentNullException("value");

			if (!(value is RibbonTab))
				throw new System.ArgumentException( SR.GetString("InvalidArgumentType", "value", "RibbonTab") );

			// cast the value argument to the appropriate type
			//
			RibbonTab tmpValue = (RibbonTab)value;

			Insert(index, tmpValue);
		}
		#endregion IList.Insert

		#region IList.IsFixedSize
		/// <summary>
		/// Returns true if the size of the collection is fixed.
		/// </summary>
		bool System.Collections.IList.IsFixedSize
		{
			get { return false; }
		}
		#endregion IList.IsFixedSize

		#region IList.Remove
		void System.Collections.IList.Remove(object value)
		{
			if ( value == null )
				throw new System.ArgumentNullException("value");

			if (!(value is RibbonTab))
				throw new System.ArgumentException( SR.GetString("InvalidArgumentType", "value", "RibbonTab") );

			// cast the value argument to the appropriate type
			//
			RibbonTab tmpValue = (RibbonTab)value;

			this.Remove(tmpValue);
		}
		#endregion IList.Remove

		#region IList.this[int]
		/// <summary>
		/// Reads go through GetItem; assigning by index through IList throws NotSupportedException.
		/// </summary>
		object IList.this [int index]
		{
			get
			{
				return this.GetItem(index);
			}
			
			set
			{
				throw new NotSupportedException();
			}
		}
		#endregion IList.this[int]
		
		#endregion IList Implementation
        #region UIAutomationProvider

        internal RibbonTabCollectionUiaProviderStub AutomationProviderStub
        {
            get
            {
                if (uiaProviderStub == null)
                    uiaProviderStub = new RibbonTabCollectionUiaProviderStub(this);
                return uiaProviderStub;
            }
        }

        /// <summary>
        /// The automation provider comes from the lazily created stub.
        /// </summary>
        IRawElementProviderFragment IProvideUIAutomation.UIAutomationProvider
        {
            get { return AutomationProviderStub.Provider; }
        }

        #endregion //UIAutomationProvider        
        bool IList.Contains(object value)
		{
			return base.Contains(value);
		}
		#region VisibleRibbonTabCollection Class

		/// <summary>
		/// A list of the visible tabs that rebuilds itself on demand. It is sorted by
		/// RibbonTabSortComparer and carries a version number that lets the automation stub detect
		/// rebuilds.
		/// </summary>
		private class VisibleRibbonTabCollection : IList
		{
			private ArrayList		list;
			private RibbonTabCollection	tabs;
			private bool			isDirty		= true;
			/// <summary>
			/// Starts at int.MinValue and is bumped on every rebuild;
			/// RibbonTabCollectionUiaProviderStub compares it with its own copy.
			/// </summary>
			private int				version = int.MinValue;
			internal VisibleRibbonTabCollection(RibbonTabCollection tabs)
			{
				this.list = new ArrayList(3);
				this.tabs = tabs;
			}

			/// <summary>
			/// Every member that reads through this property first rebuilds the list if it is
			/// dirty. SyncRoot reads the field directly and so does not trigger a rebuild.
			/// </summary>
			private ArrayList List
			{
				get
				{
					this.VerifySortOrder();
					return this.list;
				}
			}

			internal int Version
			{
				get { return this.version; }
			}

			private void BumpVersion()
			{
				// force int to roll over and start a negative numbers
				// to avoid issue where ints and a zero bumpships the version
				// back to its original value and so the list would be enumerated
				// incorrectly as being the same
				//
				if (this.version == Int32.MaxValue)
					this.version = Int32.MinValue;
				else
					this.version++;
			}

			/// <summary>
			/// Only sets the flag; the rebuild and the version bump wait for the next access
			/// through List.
			/// </summary>
			internal void DirtySortOrder()
			{
				this.isDirty = true;
			}

			/// <summary>
			/// Rebuilds the cached list only when it is dirty. The list is filled from every resolved
			/// visible tab in the owning collection, plus the designer add tab, and then sorted. Bumping the
			/// version tells SynchronizeTabStubs that its stubs are stale.
			/// </summary>
			private void VerifySortOrder()
			{
				ArrayList list = this.list;

				if ( isDirty )
				{
					this.isDirty = false;
					this.BumpVersion();
					list.Clear();
					for (int i = 0; i < this.tabs.Count; i++)
					{
						if (this.tabs[i].VisibleResolved)
							list.Add(this.tabs[i]);
					}

					// Ribbon must be non-null when the list is rebuilt.
					if (null != this.tabs.Ribbon.DesignerAddTab)
						list.Add(this.tabs.Ribbon.DesignerAddTab);

					list.Sort(RibbonTabSortComparer.Default);
				}
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return this.List.GetEnumerator();
			}

			#region ICollection Members

			public int Count
			{
				get { return this.List.Count; }
			}
			void ICollection.CopyTo(System.Array array, int index)
			{
				this.List.CopyTo(array, index);
			}
			bool ICollection.IsSynchronized
			{
				get { return false; }
			}
			object ICollection.SyncRoot
			{
				get { return this.list.SyncRoot; }
			}

			#endregion

			#region IList Members

			/// <summary>
			/// Changes go to the cached list only; the next rebuild after DirtySortOrder clears it
			/// and refills it from the owning collection.
			/// </summary>
			public int Add(object value)
			{
				return this.List.Add(value);
			}
			public void Clear()
			{
				this.List.Clear();
			}
			
			public bool Contains(object value)
			{
				return this.List.Contains(value);
			}
			public int IndexOf(object value)
			{
				return this.List.IndexOf(value);
			}
			public void Insert(int index, object value)
			{
				this.List.Insert(index, value);
			}
			public bool IsFixedSize
			{
				get { return false; }
			}
			public bool IsReadOnly
			{
				get { return false; }
			}
			public void Remove(object value)
			{
				this.List.Remove(value);
			}
			public void RemoveAt(int index)
			{
				this.List.RemoveAt(index);
			}
			public object this[int index]
			{
				get {  return this.List[index]; }
				set {}
			}

			#endregion

			#region RibbonTabSortComparer class
			/// <summary>
			/// Orders ordinary tabs by Index, then contextual tabs group by group, and puts the
			/// designer add tab last.
			/// </summary>
			private class RibbonTabSortComparer : IComparer
			{
				static private IComparer instance = new RibbonTabSortComparer();
				static internal IComparer Default {	get {return instance;	} }
				/// <summary>
				/// For example, with ordinary tabs at Index 0 and 3 and a contextual tab at Index
				/// 1, the order is 0, 3 and then the contextual tab, because any tab in a group
				/// sorts after every tab outside one.
				/// </summary>
				int IComparer.Compare(object x, object y)
				{
					// default implementation - sort on index
					RibbonTab x_tab = x as RibbonTab;
					RibbonTab y_tab = y as RibbonTab;

					ContextualTabGroup x_parentGroup = x_tab.ContextualTabGroup;
					ContextualTabGroup y_parentGroup = y_tab.ContextualTabGroup;

					// The identity test comes first, so comparing the designer add tab with itself
					// gives 0 and not 1.
					if ( x_tab == y_tab )
						return 0;

					if ( x_tab.Ribbon.DesignerAddTab == x_tab )
						return 1;

					if ( x_tab.Ribbon.DesignerAddTab == y_tab )
						return -1;

					if ( x_parentGroup != null && y_parentGroup == null )
						return 1;

					if ( y_parentGroup != null && x_parentGroup == null )
						return -1;

					// Tabs in two different groups are ordered by the index of each group's first
					// tab. If both groups report the same first tab, the group indexes decide; a
					// group with no first tab goes last. Tabs in the same group, or in none, fall
					// through to their own Index.
					if ( x_parentGroup != null && y_parentGroup != null && x_parentGroup != y_parentGroup )
					{
						RibbonTab x_first = x_parentGroup.GetFirstTab( true );
						RibbonTab y_first = y_parentGroup.GetFirstTab( true );

						
						if ( x_first == y_first )
							return x_parentGroup.Index.CompareTo( y_parentGroup.Index );						
 
						if ( x_first == null )
							return 1;

						if ( y_first == null )
							return -1;

						return x_first.Index.CompareTo( y_first.Index );
					}
					else
						return x_tab.Index.CompareTo( y_tab.Index );
				}
			}
			#endregion RibbonTabSortComparer class
		}
		#endregion //VisibleRibbonTabCollection Class

        #region RibbonTabCollectionUiaProviderStub Class - Not Localized

        /// <summary>
        /// Automation element that stands for the tab strip. Its children are one stub for each
        /// ordinary visible tab and one for each contextual group, and it takes its parent, root
        /// and enabled state from the pager content area element.
        /// </summary>
        internal class RibbonTabCollectionUiaProviderStub : FragmentUIAProviderStub
        {
            #region Memebers - private

            /// <summary>
            /// Built on first use and rebuilt by SynchronizeTabStubs whenever the visible list's
            /// version changes.
            /// </summary>
            private List<Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub> tabStubList = null;
            /// <summary>
            /// -1 differs from the visible list's starting version of int.MinValue, so the first
            /// read builds the stubs.
            /// </summary>
            private int currentVersion = -1;

            #endregion //Memebers - private

            internal RibbonTabCollectionUiaProviderStub(RibbonTabCollection tabsCollection) :
                base(tabsCollection)
            {
            }

            #region Base Class Overrides

            public override System.Drawing.Rectangle GetBoundingRectangle()
            {
                // The group reports no bounds of its own.
                return Rectangle.Empty;
            }

            public override System.Windows.Automation.ControlType GetControlType()
            {
                return ControlType.Group;
            }

            public override IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                // Without a parent element no fragment root is reported.
                IRawElementProviderFragment parentProvider = this.GetParent();

                if (parentProvider == null)
                    return null;

                return parentProvider.FragmentRoot;
            }

            protected override bool GetIsEnabled()
            {
                IRawElementProviderFragment parentProvider = this.GetParent();
                if (parentProvider == null)
                    return false;
                // The enabled state is copied from the parent provider; with no parent it is
                // false.
                return (bool)parentProvider.GetPropertyValue((int)AutomationElementIdentifiers.IsEnabledProperty.Id);
            }

            protected override bool GetIsKeyboardFocusable()
            {
                return false;
            }

            protected override Control GetMarshallingControl()
            {
                return Infragistics.Win.UIAutomation.Utilities.GetMarshallingControl(this.GetParent());
            }

            /// <summary>
            /// The parent is found by walking from the ribbon's UI element down to the tab item
            /// area and then up to its pager content area ancestor. A null at any step, for example
            /// before the ribbon has a UI element, returns null.
            /// </summary>
            public override IRawElementProviderFragment GetParent()
            {
                Ribbon ribbon =this.RibbonTabCollection.Ribbon;
                if (ribbon != null)
                {
                    UIElement uiElement= ribbon.UIElement;
                    if (uiElement != null)
                    {
                        UIElement uie = uiElement.GetDescendant(typeof(RibbonTabItemAreaUIElement));
                        if (uie != null)
                        {
                            IProvideUIAutomation parentProvider= uie.GetAncestor(typeof(RibbonPagerContentAreaUIElement));
                            if (parentProvider == null)
                                return null;
                            return parentProvider.UIAutomationProvider;
                        }
                    }
                }
                return null;
            }

            public override bool IsDelegatingProvider
            {
                get
                {
                    return true;
                }
            }

            #region Navigation
            #region GetFirstChild

            public override IRawElementProviderFragment GetFirstChild()
            {
                // TabStubList synchronizes before it is read, so the field used on the next line
                // is up to date.
                if (TabStubList.Count == 0)
                    return null;
                return tabStubList[0].Provider;
            }

            #endregion //GetFirstChild

            #region GetLastChild

            public override IRawElementProviderFragment GetLastChild()
            {
                int count = TabStubList.Count;
                if (count == 0)
                    return null;
                return tabStubList[count - 1].Provider;
            }

            #endregion //GetLastChild

            #region NavigateChildren

            /// <summary>
            /// Moves one step through the child stubs; past either end, or for a stub not in the
            /// list, the base implementation decides.
            /// </summary>
            public override IRawElementProviderFragment NavigateChildren(
                FragmentUIAProviderStub childStub, bool forward)
            {
                int curIndex = TabStubList.IndexOf(childStub);
                if (curIndex != -1)
                {
                    curIndex += forward? 1 : -1;
                    if (curIndex >= 0 && curIndex < tabStubList.Count)
                        return this.tabStubList[curIndex].Provider;
                }
                return base.NavigateChildren(childStub, forward);
            }

            #endregion //NavigateChildren

            #endregion //Navigation

            #endregion //Base Class Overrides

            #region Properties

            #region RibbonTabCollection

            internal RibbonTabCollection RibbonTabCollection
            {
                get
                {
                    return this.Context as RibbonTabCollection;
                }
            }

            #endregion //RibbonTabCollection

            #region TabStubList

            /// <summary>
            /// Each read resynchronizes, so callers see stubs that match the current visible list.
            /// </summary>
            internal List<Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub> TabStubList
            {
                get
                {
                    this.SynchronizeTabStubs();
                    return this.tabStubList;
                }
            }
            #endregion //TabStubList

            #endregion //Properties

            #region Private / internal Methods

            #region SynchronizeTabStubs

            /// <summary>
            /// The visible tabs are walked in sorted order. A contextual tab's stub goes into its
            /// group's stub, and the group stub is added when the group changes from the previous
            /// tab. For example, A, B, C(g1), D(g1), E(g2) gives the children A, B, g1, g2, with g1
            /// holding C and D.
            /// </summary>
            private void SynchronizeTabStubs()
            {
                // VisibleTabs returns the nested list created in the collection's constructors, so
                // the cast yields that object.
                VisibleRibbonTabCollection visibleRibbonTabList = (this.RibbonTabCollection.VisibleTabs as RibbonTabCollection.VisibleRibbonTabCollection);

                if (visibleRibbonTabList.Version != this.currentVersion)
                {
                    if (this.tabStubList == null)
                        this.tabStubList = new List<FragmentUIAProviderStub>();

                    this.tabStubList.Clear();

                    ContextualTabGroupCollection contextualTabGroupList = this.RibbonTabCollection.Ribbon.ContextualTabGroups;
                    // Every group's stubs are cleared first, so groups whose tabs are no longer
                    // visible end up empty.
                    foreach (ContextualTabGroup contextGRoup in contextualTabGroupList)
                        contextGRoup.AutomationProviderStub.ClearStubs();
                    
                    ContextualTabGroup curGroup = null;

                    foreach (RibbonTab tab in visibleRibbonTabList)
                    {
                        ContextualTabGroup tabGroup = tab.ContextualTabGroup;
                        if (tabGroup != null)
                        {
                            tabGroup.AutomationProviderStub.AddTabStub(tab.AutomationProviderStub);
                            if (tabGroup != curGroup)
                            {
                                this.tabStubList.Add(tabGroup.AutomationProviderStub);
                                curGroup = tabGroup;
                            }
                        }
                        else
                            this.tabStubList.Add(tab.AutomationProviderStub);
                    }

                    // The version is read after the enumeration, which may have rebuilt the list
                    // and bumped it, so the stored value matches the stubs just built.
                    this.currentVersion = visibleRibbonTabList.Version;
                }
            }

            #endregion //SynchronizeTabStubs

            #endregion //Private / internal Methods                        
        }

        #endregion //RibbonTabCollectionUiaProviderStub Class
	}

	/// <summary>
	/// Represents a collection of <see cref="RibbonTab"/> instances.
	/// </summary>
	public class ContextualTabsCollection : RibbonTabCollectionBase
	{
		#region Constructor
		internal ContextualTabsCollection(ContextualTabGroup owner) : base(owner) 
		{
		}
		#endregion //Constructor

		#region Base Class Overrides

		#region OnDispose
		/// <summary>
		/// Performs cleanup when the component is disposed.
		/// </summary>
		protected override void  OnDispose()
		{
			this.ClearHelper(false);

			base.OnDispose();
		}
		#endregion //OnDispose	
    
		#region OnInserting
		/// <summary>
		/// A tab can join a contextual group only if it belongs to the same ribbon as the group.
		/// </summary>
		internal override void OnInserting(RibbonTab tab)
		{
			if ( tab.Ribbon != this.ContextualTabGroup.Ribbon )
				throw new System.ArgumentException(SR.GetString("RibbonTab_TabAndContextualTabNotInRibbon"));
		}
		#endregion //OnInserting

		#region OnRemoved

		internal override void OnRemoved(RibbonTab tab)
		{
			// A null ParentCollection counts as no editor change, so the tab's group link is
			// cleared. During an editor change the link is kept, because the tab comes back.
			if ( this.ContextualTabGroup.ParentCollection == null || 
				!this.ContextualTabGroup.ParentCollection.IsInCollectionEditorChange)
			{
				tab.ContextualTabGroup = null;
			}

			base.OnRemoved(tab);
		}
		#endregion //OnRemoved

		#region OnInserted
		internal override void OnInserted(RibbonTab tab)
		{
			// The group link is set only when the tab and the group share a non-null manager.
			if ( tab.ToolbarsManager == this.ContextualTabGroup.ToolbarsManager && 
				this.ContextualTabGroup.ToolbarsManager != null )
			{
				tab.ContextualTabGroup = this.ContextualTabGroup;
			}
			base.OnInserted(tab);
		}
		#endregion //OnInserted
		#endregion //Base Class Overrides

		#region Properties

		/// <summary>
		/// Gets a reference to the <see cref="ContextualTabGroup"/> to which the <see cref="ContextualTabsCollection"/> belongs.
		/// </summary>
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public ContextualTabGroup ContextualTabGroup
		{
			get { return (ContextualTabGroup)this.Owner; }
		}
		#endregion //Properties
	}

	/// <summary>
	/// Presents only the tabs whose Inherited flag is false. Positions count those tabs only, and
	/// each member rescans the wrapped collection.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class NonInheritedRibbonTabs : ICollection, System.Collections.IEnumerable
	{
		private RibbonTabCollectionBase ribbonTabs;

		public NonInheritedRibbonTabs(RibbonTabCollectionBase ribbonTabs)
		{
			this.ribbonTabs = ribbonTabs;
		}

		/// <summary>
		/// Copies the non-inherited tabs into consecutive slots from index. For example, tabs [A
		/// inherited, B, C inherited, D] with index 5 write B to 5 and D to 6.
		/// </summary>
		public void CopyTo(Array array, int index)
		{
			for (int i = 0, count = this.ribbonTabs.Count; i < count; i++)
			{
				RibbonTab tab = this.ribbonTabs[i];

				if (tab.Inherited == false)
					array.SetValue(tab, index++);
			}
		}

		public int Count
		{
			get
			{
				int count = 0;

				for (int i = 0, tabCount = this.ribbonTabs.Count; i < tabCount; i++)
				{
					if (this.ribbonTabs[i].Inherited == false)
						count++;
				}

				return count;
			}
		}

		public bool IsSynchronized
		{
			get { return this.ribbonTabs.IsSynchronized; }
		}

		public object SyncRoot
		{
			get { return this.ribbonTabs.SyncRoot; }
		}

		/// <summary>
		/// Reads items through the filtered indexer and checks the filtered Count on each MoveNext.
		/// Current is null before the first MoveNext.
		/// </summary>
		private class NonInheritedRibbonTabEnumerator : IEnumerator
		{
			private NonInheritedRibbonTabs collection;
			private int currentIndex = -1;

			public NonInheritedRibbonTabEnumerator(NonInheritedRibbonTabs collection)
			{
				this.collection = collection;
			}

			#region IEnumerator Members

			public object Current
			{
				get
				{
					if (currentIndex == -1)
						return null;

					return this.collection[this.currentIndex];
				}
			}

			public bool MoveNext()
			{
				if (this.currentIndex < this.collection.Count - 1)
				{
					this.currentIndex++;
					return true;
				}

				return false;
			}
			public void Reset()
			{
				this.currentIndex = -1;
			}

			#endregion
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			return new NonInheritedRibbonTabEnumerator(this);
		}

		/// <summary>
		/// All given tabs are added to the wrapped collection as they are, whatever their Inherited
		/// flag.
		/// </summary>
		public void AddRange(RibbonTab[] ribbonTabs)
		{
			this.ribbonTabs.AddRange(ribbonTabs);
		}

		/// <summary>
		/// Walks from the end so RemoveAt does not shift tabs that are still to be checked;
		/// inherited tabs stay.
		/// </summary>
		public void Clear()
		{
			for (int i = this.ribbonTabs.Count - 1; i >= 0; i--)
			{
				if (this.ribbonTabs[i].Inherited == false)
					this.ribbonTabs.RemoveAt(i);
			}
		}

		/// <summary>
		/// index counts non-inherited tabs only. With [A inherited, B, C inherited, D], this[1] is
		/// D, and an index out of range, including a negative one, returns null.
		/// </summary>
		public RibbonTab this[int index]
		{
			get
			{
				for (int i = 0, count = this.ribbonTabs.Count; i < count; i++)
				{
					RibbonTab tab = this.ribbonTabs[i];

					if (tab.Inherited == false)
					{
						if (index == 0)
							return tab;

						index--;
					}
				}

				return null;
			}
		}
	}
}
