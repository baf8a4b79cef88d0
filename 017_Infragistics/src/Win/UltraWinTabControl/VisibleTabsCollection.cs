using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Windows.Forms.Layout;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using System.Globalization;
using Infragistics.Shared;
using Infragistics.Win.Layout;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// A read-only collection of UltraTab instances.
	/// </summary>
	[ ListBindable( false ) ]
	public class VisibleTabsCollection : 
		IProvideUIAutomation,
		System.Collections.ICollection,
		System.Collections.IEnumerable
	{

		TabsCollectionUiaProviderStub uiaProviderStub;
		private UltraTabControlBase owningControl;
		private int sortVersion;
		private ArrayList list;

		/// <summary>
		/// The stub is created on first use and then reused, so automation clients see one provider
		/// for the collection.
		/// </summary>
		internal TabsCollectionUiaProviderStub AutomationProviderStub
		{
			get
			{
				if ( this.uiaProviderStub == null )
				{
					this.uiaProviderStub = new TabsCollectionUiaProviderStub( this );
				}

				return this.uiaProviderStub;
			}
		}

		#region IProvideUIAutomation Members

		System.Windows.Automation.Provider.IRawElementProviderFragment IProvideUIAutomation.UIAutomationProvider
		{
			get
			{
				return this.AutomationProviderStub.Provider;
			}
		}

		#endregion
		


		#region TabsCollectionUiaProviderStub

		/// <summary>
		/// Presents the collection to UI Automation as a Group whose children are the tab
		/// providers, in list order.
		/// </summary>
		internal class TabsCollectionUiaProviderStub : FragmentUIAProviderStub
		{
			#region Constructor

			internal TabsCollectionUiaProviderStub( VisibleTabsCollection tabsCollection ) :
				base( tabsCollection )
			{

			}
			#endregion //Constructor

			#region Base class overrides

			#region GetBoundingRectangle

			public override System.Drawing.Rectangle GetBoundingRectangle( )
			{
				// The group has no area of its own; clients locate the tabs through their own
				// providers.
				return System.Drawing.Rectangle.Empty;
			}

			#endregion //GetBoundingRectangle

			#region GetControlType

			public override System.Windows.Automation.ControlType GetControlType()
			{
				return System.Windows.Automation.ControlType.Group;
			}

			#endregion GetControlType

			#region GetFragmentRoot

			public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot( )
			{
				System.Windows.Automation.Provider.IRawElementProviderFragment parent = this.GetParent( );	

				if ( parent == null )
					return null;

				return parent.FragmentRoot;
			}
			#endregion //GetFragmentRoot

			#region GetIsEnabled

			/// <summary>
			/// Enabled state mirrors the parent control. With no parent, the group reports
			/// disabled.
			/// </summary>
			protected override bool GetIsEnabled()
			{
				System.Windows.Automation.Provider.IRawElementProviderFragment parent = this.GetParent( );	

				if ( parent == null )
					return false;

				return ((bool)parent.GetPropertyValue( System.Windows.Automation.AutomationElement.IsEnabledProperty.Id ) );
			}

			#endregion //GetIsEnabled

			#region GetIsKeyboardFocusable
			protected override bool GetIsKeyboardFocusable( )
			{
				return false;
			}

			#endregion GetIsKeyboardFocusable

			#region GetMarshallingcontrol
			protected override System.Windows.Forms.Control GetMarshallingControl( )
			{
				return Infragistics.Win.UIAutomation.Utilities.GetMarshallingControl( this.GetParent( ) );
			}

			#endregion //GetMarshallingcontrol

			#region GetParent

			public override System.Windows.Automation.Provider.IRawElementProviderFragment GetParent( )
			{
				return this.VisibleTabs.TabControl.UIAutomationProvider;
			}

			#endregion //GetParent

			#region IsDelegatingProvider
			/// <summary>
			/// Marks this as a delegating provider.
			/// </summary>
			public override bool IsDelegatingProvider
			{
				get
				{
					return true;
				}
			}

			#endregion //IsDelegatingProvider

			#region GetFirstChild
			public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild()
			{
				VisibleTabsCollection tabsCollection = this.VisibleTabs;
				if ( tabsCollection != null && 
						tabsCollection.Count > 0 )
				{
					UltraTab tab = tabsCollection[0];
					return tab.AutomationProviderStub.Provider;
				}

				return null;
			}
			#endregion //GetFirstChild

			#region GetLastChild
			public override System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChild()
			{
				VisibleTabsCollection tabsCollection = this.VisibleTabs;
				if ( tabsCollection != null && 
						tabsCollection.Count > 0 )
				{
					UltraTab tab = tabsCollection[tabsCollection.Count -1];
					return tab.AutomationProviderStub.Provider;
				}

				return null;
			}
			#endregion //GetLastChild

			#region NavigateChildren
			public override System.Windows.Automation.Provider.IRawElementProviderFragment NavigateChildren( FragmentUIAProviderStub childStub, bool forward )
			{
				UltraTab.UltraTabUiaProviderStub ultraTabStub = childStub as UltraTab.UltraTabUiaProviderStub;
				VisibleTabsCollection tabsCollection = this.VisibleTabs;

				if ( ultraTabStub != null && 
						tabsCollection != null )
				{
					// A stub whose tab is not in this list, or a step past either end, falls
					// through to the base navigation.
					int currentIndex = tabsCollection.IndexOf( ultraTabStub.UltraTab );

					if ( currentIndex != -1 )
					{
						currentIndex = forward ? currentIndex + 1 : currentIndex -1;

						if ( currentIndex >= 0 && currentIndex < tabsCollection.Count )
							return tabsCollection[currentIndex].AutomationProviderStub.Provider;
					}
					
				}

				return base.NavigateChildren( childStub, forward );
			}

			#endregion //NavigateChildren

			#region Properties
			internal VisibleTabsCollection VisibleTabs
			{
				get
				{       
					return this.Context as VisibleTabsCollection;
				}
			}
			#endregion //Properties

			#endregion //Base Class Overrides
		}

		#endregion //TabsCollectionUiaProviderStub

		#region TabTextSortComparer

		private class TabTextSortComparer : IComparer
		{
			private SortDirection direction;

			internal TabTextSortComparer( SortDirection direction )
			{
				this.direction = direction;
			}

			/// <summary>
			/// Tabs with null text sort first when ascending. Negating the result for descending
			/// moves them last.
			/// </summary>
			int IComparer.Compare( object x, object y )
			{
				UltraTab xTab = x as UltraTab;
				UltraTab yTab = y as UltraTab;

				string xText = xTab.Text;
				string yText = yTab.Text;

				int result;

				if ( xText == null )
					result = -1;
				else if ( yText == null )
					result = 1;
				else
					result = String.Compare(xText, yText, false, CultureInfo.CurrentCulture);

				if (this.direction == SortDirection.Descending)
					result *= -1;

				return result;
			}

		}

		#endregion // TabTextSortComparer

		#region TabSortComparer

		private class TabSortComparer : IComparer
		{
			/// <summary>
			/// Order when ascending is null, then DBNull, then the values themselves. Values that
			/// both implement IComparable use CompareTo, so mixed types can throw from that call.
			/// Other values are compared as culture-sensitive strings.
			/// </summary>
			int IComparer.Compare( object x, object y )
			{
				UltraTab xTab = x as UltraTab;
				UltraTab yTab = y as UltraTab;

				object xValue = xTab.SortValue;
				object yValue = yTab.SortValue;

				// both null or the same instance...
				if ( xValue == yValue )
					return 0;

				int result = 0;

				if ( xValue == null )
					result = -1;
				else if ( yValue == null )
					result = 1;
				else if ( xValue is DBNull )
					result = -1;
				else if ( yValue is DBNull )
					result = 1;
				else if ( xValue is IComparable && yValue is IComparable )
					result = System.Collections.Comparer.Default.Compare( xValue, yValue );
				else
				{
					string text1 = xValue.ToString(  );
					string text2 = yValue.ToString(  );
					result = String.Compare(text1, text2, false, CultureInfo.CurrentCulture);
				}

				// The direction is read from the strip that owns the first tab, not passed in as
				// with TabTextSortComparer.
				if ( xTab.TabStripControl.SortDirection == SortDirection.Descending )
					result = -result;

				return result;
			}
		}

		#endregion // TabSortComparer

		#region VisibleTabEnumerator

		/// <summary>
		/// Custom IEnumerator implementation which provides enumeration for visible tabs. Note that functionally this type is equivalent to IEnumerator&lt;UltraTab&gt; except that it is not that generic type because it still needs to implement IDisposable.
		/// </summary>
		/// <seealso cref="VisibleTabsCollection"/>
		/// <seealso cref="VisibleTabsCollection.GetEnumerator"/>
		/// <seealso cref="UltraTab"/>
		public class VisibleTabEnumerator : IEnumerator
		{
			private VisibleTabsCollection tabs;
			private int position = -1;

			internal VisibleTabEnumerator( VisibleTabsCollection tabs )
			{
				this.tabs = tabs;
			}

			/// <summary>
			/// Returns the current <see cref="UltraTab"/> instance in the enumerator.
			/// </summary>
			/// <seealso cref="UltraTab"/>
			public UltraTab Current
			{
				get
				{
					return ( (IEnumerator)this ).Current as UltraTab;
				}
			}

			/// <summary>
			/// Moves onto the next item in the list. Returns true if there was an item and enumerator is positioned on it or false if the enumerator has moved pass the end of the list.
			/// </summary>
			/// <returns>True if the enumerator is positioned on a valid item or false if the end of the list has been passed.</returns>
			public bool MoveNext( )
			{
				if ( this.position < this.tabs.Count - 1 )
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
			/// Resets the position of the enumerator so that <see cref="MoveNext"/> and retrieving the property will restart from the beginning of the list.
			/// </summary>
			public void Reset( )
			{
				this.position =-1;
			}

            /// <summary>
            /// Object type version of <see cref="VisibleTabEnumerator.Current"/>.
            /// </summary>
			object IEnumerator.Current
			{
				get
				{
					// Reading Current before the first MoveNext uses index -1, which the indexer
					// passes on to ArrayList.
					return this.tabs[this.position];
				}
			}
		}

		#endregion // VisibleTabEnumerator

		internal VisibleTabsCollection(  UltraTabControlBase owningControl )
		{
			this.owningControl = owningControl;
		}

        /// <summary>
        /// Returns the number of items in the collection.
        /// </summary>
		public int Count
		{
			get 
			{
				return this.List.Count;
			}
		}

        /// <summary>
        /// Returns the selectable tab item. If <see cref="UltraTabControlBase"/> is using the RightAligned tab style, <see cref="VisibleTabsCollection.FirstSelectableTab"/> will return the rightmost tab.
        /// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraTab FirstSelectableTab
		{
			get
			{
				// The tab manager's notion of first and last depends on list order, so the sort is
				// checked first.
				this.VerifySortOrder( );
				return this.owningControl.TabManager.FirstSelectableTabItem as UltraTab;
			}
		}

        /// <summary>
        /// Returns an item in the collection.
        /// </summary>
		public UltraTab this[int index]
		{
			get
			{
				this.VerifySortOrder( );

				// A slot can be null until its tab is first asked for. The tab at the same index
				// in the owning Tabs collection is then cached in that slot.
				UltraTab tab = this.List[index] as UltraTab;

				if ( tab != null )
					return tab;

				this.List[index] = this.owningControl.Tabs[index];
				return this.owningControl.Tabs[index];
			}
		}

        /// <summary>
        /// Returns the <see cref="UltraTab"/> for the specifed key value.
        /// </summary>
		public UltraTab this[string key]
		{
			// Lookup by key goes through the owning Tabs collection. It does not depend on visible
			// order and does not check the sort order.
			get
			{
				return this.owningControl.Tabs[key];
			}
		}

        /// <summary>
        /// Determiines if the collection is synchronized.
        /// </summary>
		public bool IsSynchronized
		{
			get
			{
				return this.List.IsSynchronized;
			}
		}

        /// <summary>
        /// Returns the selectable tab item. If <see cref="UltraTabControlBase"/> is using the RightAligned tab style, <see cref="VisibleTabsCollection.LastSelectableTab"/> will return the leftmost tab.
        /// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraTab LastSelectableTab
		{
			get
			{
				this.VerifySortOrder( );
				return this.owningControl.TabManager.LastSelectableTabItem as UltraTab;
			}
		}

        /// <summary>
        /// Returns the underlying object used to synchronize the collection.
        /// </summary>
		public object SyncRoot
		{
			get
			{
				return this.List.SyncRoot;
			}
		}

        /// <summary>
        /// Returns the control that owns this collection.
        /// </summary>
		public UltraTabControlBase TabControl
		{
			get
			{
				return this.owningControl;
			}
		}

		/// <summary>
		/// Reading ListPrivate creates the backing list before any sort check. So every caller of
		/// List gets a list in the current sort order.
		/// </summary>
		internal ArrayList List
		{
			get
			{
				if ( this.ListPrivate != null )
					this.VerifySortOrder( );

				return this.list;
			}
		}

		private ArrayList ListPrivate
		{
			get
			{
				if ( this.list == null )
				{
					if ( this.IsBound )
					{
						// A bound strip reserves at least 100 slots, or the data row count if
						// larger. For example, 250 rows gives a capacity of 250 and 30 rows gives
						// 100.
						this.list = new ArrayList( Math.Max( 100, ( this.TabStripControl.List != null ) ? this.TabStripControl.List.Count : 100 ) );
					}
					else if ( this.owningControl.Tabs.Count > 0 )
					{
						// An unbound control reserves at least 20 slots, or the tab count if
						// larger.
						this.list = new ArrayList( Math.Max( 20, this.owningControl.Tabs.Count ) );
					}
					else
					{
						this.list = new ArrayList( 20 );
					}
				}

				return this.list;
			}
		}

		private IList DataList
		{
			get
			{
				UltraTabStripControl tabStrip = this.owningControl as UltraTabStripControl;
				return tabStrip == null ? null : tabStrip.List;
			}
		}

		private bool IsBound
		{
			get
			{
				UltraTabStripControl tabStrip = this.owningControl as UltraTabStripControl;
				return tabStrip != null && tabStrip.DataSource != null;
			}
		}

		private UltraTabStripControl TabStripControl
		{
			get
			{
				return this.owningControl as UltraTabStripControl;
			}
		}

        /// <summary>
        /// Copies this collection into an array.
        /// </summary>
        /// <param name="array">The array to copy the collection into.</param>
        /// <param name="index">The starting index position.</param>
		public void CopyTo( System.Array array, int index )
		{
			this.VerifySortOrder( );
			this.List.CopyTo( array, index );
		}

        /// <summary>
        /// Copies this collection into an <see cref="UltraTab"/> array.
        /// </summary>
        /// <param name="array">The UltraTab array to copy the collection into.</param>
        /// <param name="index">The starting index position.</param>
		public void CopyTo( UltraTab[] array, int index )
		{
			this.VerifySortOrder( );
			this.List.CopyTo( array, index );
		}

        /// <summary>
        /// An enumerator that iterates through this collection.
        /// </summary>
		IEnumerator System.Collections.IEnumerable.GetEnumerator( )
		{
			return this.GetEnumerator( );
		}

        /// <summary>
        /// Gets an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>A <see cref="VisibleTabsCollection.VisibleTabEnumerator"/> for this collection.</returns>
        public VisibleTabEnumerator GetEnumerator()
        {
            this.VerifySortOrder( );
            return new VisibleTabEnumerator( this );
        }

        /// <summary>
        /// Returns the next tab in the collection.
        /// </summary>
        /// <param name="tab">The <see cref="UltraTab"/> reference.</param>
        /// <returns>The next tab in the collection.</returns>
		public UltraTab GetNextSelectableTab( UltraTab tab )
		{
			// Navigation is left to the tab manager after the order is brought up to date. Passing
			// wrap as false returns whatever the manager gives at the end.
			this.VerifySortOrder( );

			return this.owningControl.TabManager.GetNextSelectableTabItem( tab, false ) as UltraTab;
		}

        /// <summary>
        /// Returns the next tab in the collection.
        /// </summary>
        /// <param name="tab">The <see cref="UltraTab"/> reference.</param>
        /// <param name="wrap">A value indicating whether or not <see cref="VisibleTabsCollection.GetNextSelectableTab(UltraTab, bool)"/> continues to the beginning of the collection once it hits the last tab.</param>
        /// <returns></returns>
		public UltraTab GetNextSelectableTab( UltraTab tab, bool wrap )
		{
			this.VerifySortOrder( );

			return this.owningControl.TabManager.GetNextSelectableTabItem( tab, wrap ) as UltraTab;
		}

        /// <summary>
        /// Returns the previous tab in the collection.
        /// </summary>
        /// <param name="tab">The <see cref="UltraTab"/> reference.</param>
        /// <returns>The previous tab in the collection.</returns>
		public UltraTab GetPreviousSelectableTab( UltraTab tab )
		{
			this.VerifySortOrder( );

			return this.owningControl.TabManager.GetPreviousSelectableTabItem( tab, false ) as UltraTab;
		}

        /// <summary>
        /// Returns the previous tab in the collection.
        /// </summary>
        /// <param name="tab">The <see cref="UltraTab"/> reference.</param>
        /// <param name="wrap">A value indicating whether or not <see cref="VisibleTabsCollection.GetPreviousSelectableTab(UltraTab, bool)"/> continues to the beginning of the collection once it hits the last tab.</param>
        /// <returns></returns>
		public UltraTab GetPreviousSelectableTab( UltraTab tab, bool wrap )
		{
			this.VerifySortOrder( );

			return this.owningControl.TabManager.GetPreviousSelectableTabItem( tab, wrap ) as UltraTab;
		}

        /// <summary>
        /// Returns the zero based index of the specified <see cref="UltraTab"/> instance.
        /// </summary>
        /// <param name="value">The <see cref="UltraTab"/> to find in the collection.</param>
        /// <returns>The zero-based index of the item if the <see cref="UltraTab"/> is contained in the collection; otherwise -1.</returns>
		public int IndexOf( UltraTab value )
		{
			// Goes through List, so the index reflects the order after any pending re-sort.
			return this.List.IndexOf( value );
		}

        /// <summary>
        /// Sorts the items in the collection.
        /// </summary>
		public void Sort( )
		{
			// A null comparer falls back to ascending text order inside Sort(IComparer).
			this.Sort((IComparer)null);
		}

        /// <summary>
        /// Sorts the items in the collection.
        /// </summary>
        /// <param name="direction">A <see cref="SortDirection"/> enum.</param>
		public void Sort( SortDirection direction )
		{
			this.Sort( new TabTextSortComparer( direction ) );
		}

        /// <summary>
        /// Sorts the items in the using the specified comparer.
        /// </summary>
        /// <param name="comparer"></param>
		public void Sort( IComparer comparer )
		{
			UltraTabsCollection tabs = this.TabControl.Tabs;

			IList dataList = this.DataList;

			// datalist is only non-null for an UltraTabStripControl instance
			if ( dataList != null )
			{
				// No need to sort fewer than two.
				//
				if ( dataList.Count < 2 )
					return;

				// The version is recorded before this.List is touched. List calls VerifySortOrder,
				// so recording it later would start the same sort again. When the data list has
				// fewer than two rows, the version is not recorded, and every later access checks
				// again.
				this.sortVersion = this.TabStripControl.SortVersion;

				// We need to ensure that the tabs in our internal
				// list have been created.
				//
				tabs.EnsureInternalListCapacity( dataList.Count );

				int count = tabs.Count;

				for ( int i = 0; i < count; i++ )
				{
					if ( this.List[i] == null )
						this.List[i] = tabs[i];
				}
			}

			// No need to sort fewer than two.
			//
			if ( tabs.Count < 2 )
				return;

			// Reached only with at least two tabs. A bound strip with fewer than two rows has
			// already returned.
			if ( comparer == null )
				comparer = new TabTextSortComparer( SortDirection.Ascending );

			// Sorting reorders only this list. The order of the owning control's Tabs collection
			// stays as it was.
			this.List.Sort( comparer );

			// We need to regenerate our visible indexes.
			//
			this.TabControl.TabManager.Dirty( true, true, false );

			// We may need to scroll to insure that the selected tab remains visible.
			//
			if ( this.TabControl.Initialized && this.TabControl.SelectedTab != null )
				this.TabControl.BeginInvoke( new MethodInvoker( this.TabControl.EnsureSelectedTabIsInView ) );
		}

		/// <summary>
		/// Uses ListPrivate so adding tabs does not set off a re-sort part way through a load.
		/// </summary>
		internal void AddRangeInternal( object[] tabs )
		{
			this.ListPrivate.AddRange( tabs );
		}

		/// <summary>
		/// Resetting the version to zero makes the next access re-sort when the strip's sort
		/// version is non-zero.
		/// </summary>
		internal void ClearInternal( )
		{
			// Only clear the tabs if the list has previously been initialized,
			// otherwise initializing it would fully populate the tabs.
			if (this.list == null || this.list.Count < 1)
				return;

			this.list.Clear();

			this.sortVersion = 0;
		}

		/// <summary>
		/// Uses ListPrivate so removing a tab does not set off a re-sort.
		/// </summary>
		internal void RemoveInternal( UltraTab tab )
		{
			int index = this.ListPrivate.IndexOf( tab );

			if ( index >= 0 )
				this.ListPrivate.RemoveAt( index );
		}

		/// <summary>
		/// Reorders only when the tab strip's sort version differs from the one recorded at the
		/// last sort, and only for a bound strip with a sort member. A plain tab control, or a
		/// strip with no data list, keeps its current order.
		/// </summary>
		private void VerifySortOrder( )
		{
			// We need to re-order our items if the sort order has changed
			if ( this.TabStripControl == null || this.TabStripControl.SortVersion == this.sortVersion )
				return;

			if ( this.TabStripControl.SortMemberDescriptor == null )
				return;

			IList dataList = this.DataList;
			if (dataList == null)
				return;

			this.Sort( new TabSortComparer( ) );
		}
	}
}
