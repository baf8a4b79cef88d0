using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// A tab of an <see cref="UltraTabControl"/> or <see cref="UltraTabStripControl"/>; on an UltraTabControl it owns the
	/// <see cref="UltraTabPageControl"/> shown while it is selected.
	/// </summary>
	public class UltraTab : KeyedSubObjectBase, ITabItem
	{
		#region Member Variables

		private UltraTabControlBase tabControl;
		private UltraTabPageControl tabPage;
		private string text = "";
		private string toolTipText = "";
		private bool enabled = true;
		private bool visible = true;
		private bool inherited;
		private AppearanceHolder appearanceHolder;
		private AppearanceHolder clientAreaAppearanceHolder;
		private SharedControlsCollection excludedSharedControls;
		private UltraTabVisibleOrderSerializer visibleOrderSerializer;
		private int cachedVisibleIndex = -1;
		private int listIndex = -1;
		private object listObject;
		private bool isAddRow;
		private object tabItemTag;
		private string forceApplyResources;
		private TabManager.TabItemAccessibleObject accessibleObject;
		private UltraTabUiaProviderStub automationProviderStub;

		#endregion Member Variables

		#region Constructors

		/// <summary>
		/// Initializes a new tab that is not yet in a <see cref="UltraTabsCollection"/>.
		/// </summary>
		public UltraTab()
		{
		}

		internal UltraTab( UltraTabControlBase tabControl )
		{
			this.tabControl = tabControl;
		}

		internal UltraTab( UltraTabControlBase tabControl, string key ) : base( key )
		{
			this.tabControl = tabControl;
		}

		internal UltraTab( UltraTabStripControl tabControl, int listIndex )
		{
			this.tabControl = tabControl;
			this.listIndex = listIndex;
		}

		#endregion Constructors

		#region Public Properties

		/// <summary>
		/// Returns the control the tab belongs to.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraTabControlBase TabControl
		{
			get { return this.tabControl; }
		}

		/// <summary>
		/// Returns the position of the tab in the <see cref="UltraTabControlBase.Tabs"/> collection, or -1.
		/// </summary>
		[Browsable( false )]
		public int Index
		{
			get { return null != this.tabControl ? this.tabControl.Tabs.IndexOf( this ) : -1; }
		}

		/// <summary>
		/// Returns the position of the tab in the display order, or -1.
		/// </summary>
		[Browsable( false )]
		public int VisibleIndex
		{
			get { return null != this.tabControl ? this.tabControl.VisibleTabs.IndexOf( this ) : -1; }
		}

		/// <summary>
		/// Returns or sets the key of the tab. A tab bound to a list item has the value of the
		/// <see cref="UltraTabStripControl.TabKeyMember"/>.
		/// </summary>
		public override string Key
		{
			get
			{
				UltraTabStripControl strip = this.TabStripControl;

				if ( null != strip && null != this.listObject && null != strip.TabKeyMemberDescriptor )
					return String.Format( "{0}", strip.TabKeyMemberDescriptor.GetValue( this.listObject ) );

				return base.Key;
			}
			set { base.Key = value; }
		}

		/// <summary>
		/// Returns or sets the caption of the tab. A tab bound to a list item shows the value of the
		/// <see cref="UltraTabStripControl.TabTextMember"/>.
		/// </summary>
		[Localizable( true )]
		[LocalizedDescription( "LD_UltraTab_P_Text" )]
		public string Text
		{
			get
			{
				UltraTabStripControl strip = this.TabStripControl;

				if ( null != strip && null != this.listObject && null != strip.TabTextMemberDescriptor )
					return String.Format( "{0}", strip.TabTextMemberDescriptor.GetValue( this.listObject ) );

				return this.text;
			}
			set
			{
				if ( null == value )
					value = "";

				if ( value != this.text )
				{
					this.text = value;
					this.NotifyPropChange( UltraTabControlPropertyId.Text );
				}
			}
		}

		/// <summary>
		/// Returns true if <see cref="Text"/> holds anything.
		/// </summary>
		public bool ShouldSerializeText()
		{
			return this.text.Length > 0;
		}

		/// <summary>
		/// Returns or sets the tooltip shown for the tab.
		/// </summary>
		[Localizable( true )]
		[LocalizedDescription( "LD_UltraTab_P_ToolTipText" )]
		public string ToolTipText
		{
			get
			{
				UltraTabStripControl strip = this.TabStripControl;

				if ( null != strip && null != this.listObject && null != strip.ToolTipTextMemberDescriptor )
					return String.Format( "{0}", strip.ToolTipTextMemberDescriptor.GetValue( this.listObject ) );

				return this.toolTipText;
			}
			set
			{
				if ( null == value )
					value = "";

				if ( value != this.toolTipText )
				{
					this.toolTipText = value;
					this.NotifyPropChange( UltraTabControlPropertyId.ToolTipText );
				}
			}
		}

		/// <summary>
		/// Returns or sets the page that holds the controls of the tab. On an <see cref="UltraTabControl"/> a page is
		/// created when it is first asked for.
		/// </summary>
		[LocalizedDescription( "LD_UltraTab_P_TabPage" )]
		public UltraTabPageControl TabPage
		{
			get
			{
				if ( null == this.tabPage && null != this.tabControl && !( this.tabControl is UltraTabStripControl ) )
				{
					UltraTabPageControl page = this.tabControl.CreateTabPage( this );

					if ( null != page )
					{
						this.tabPage = page;
						this.tabControl.Controls.Add( page );
					}
				}

				return this.tabPage;
			}
			set
			{
				if ( value == this.tabPage )
					return;

				this.tabPage = value;

				if ( null != value )
					value.InitializeTab( this );
			}
		}

		/// <summary>
		/// Returns true if the tab has a page.
		/// </summary>
		[Browsable( false )]
		public bool HasTabPage
		{
			get { return null != this.tabPage; }
		}

		/// <summary>
		/// Returns or sets whether the tab can be selected.
		/// </summary>
		[LocalizedDescription( "LD_UltraTab_P_Enabled" )]
		[DefaultValue( true )]
		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				this.InternalSetEnabled( value );

				// The page follows the tab, so its controls are disabled along with it.
				if ( null != this.tabPage )
					this.tabPage.Enabled = value;
			}
		}

		/// <summary>
		/// Returns or sets whether the tab is displayed.
		/// </summary>
		[LocalizedDescription( "LD_UltraTab_P_Visible" )]
		[DefaultValue( true )]
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if ( value != this.visible )
				{
					this.visible = value;
					this.NotifyPropChange( UltraTabControlPropertyId.Visible );
				}
			}
		}

		/// <summary>
		/// Returns or sets whether the tab is the selected tab of its control.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool Selected
		{
			get { return null != this.tabControl && this.tabControl.SelectedTab == this; }
			set
			{
				if ( null == this.tabControl )
					return;

				if ( value )
					this.tabControl.SelectedTab = this;
				else if ( this.Selected )
					this.tabControl.SelectedTab = null;
			}
		}

		/// <summary>
		/// Returns or sets whether the tab is the active tab of its control.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool Active
		{
			get { return null != this.tabControl && this.tabControl.ActiveTab == this; }
			set
			{
				if ( null == this.tabControl )
					return;

				if ( value )
					this.tabControl.ActiveTab = this;
				else if ( this.Active )
					this.tabControl.ActiveTab = null;
			}
		}

		/// <summary>
		/// Returns or sets the appearance of the tab.
		/// </summary>
		[LocalizedDescription( "LD_UltraTab_P_Appearance" )]
		public AppearanceBase Appearance
		{
			get { return this.GetAppearanceHolder( ref this.appearanceHolder ).Appearance; }
			set
			{
				this.GetAppearanceHolder( ref this.appearanceHolder ).Appearance = value;
				this.NotifyPropChange( UltraTabControlPropertyId.Appearance );
			}
		}

		/// <summary>
		/// Returns true if the tab has an appearance.
		/// </summary>
		[Browsable( false )]
		public bool HasAppearance
		{
			get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns or sets the appearance of the page area while the tab is selected.
		/// </summary>
		[LocalizedDescription( "LD_UltraTab_P_ClientAreaAppearance" )]
		public AppearanceBase ClientAreaAppearance
		{
			get { return this.GetAppearanceHolder( ref this.clientAreaAppearanceHolder ).Appearance; }
			set
			{
				this.GetAppearanceHolder( ref this.clientAreaAppearanceHolder ).Appearance = value;
				this.NotifyPropChange( UltraTabControlPropertyId.ClientAreaAppearance );
			}
		}

		/// <summary>
		/// Returns true if the tab has a client area appearance.
		/// </summary>
		[Browsable( false )]
		public bool HasClientAreaAppearance
		{
			get { return null != this.clientAreaAppearanceHolder && this.clientAreaAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns the shared controls that are not shown on this tab's page.
		/// </summary>
		[LocalizedDescription( "LD_UltraTab_P_ExcludedSharedControls" )]
		public SharedControlsCollection ExcludedSharedControls
		{
			get
			{
				if ( null == this.excludedSharedControls )
					this.excludedSharedControls = new SharedControlsCollection( null, this );

				return this.excludedSharedControls;
			}
		}

		/// <summary>
		/// Returns true if any shared control is excluded from this tab.
		/// </summary>
		[Browsable( false )]
		public bool HasExcludedSharedControls
		{
			get { return null != this.excludedSharedControls && this.excludedSharedControls.Count > 0; }
		}

		/// <summary>
		/// Returns the accessible object of the tab.
		/// </summary>
		[Browsable( false )]
		public AccessibleObject AccessibilityObject
		{
			get
			{
				if ( null == this.tabControl )
					return null;

				if ( null == this.accessibleObject )
					this.accessibleObject = new TabManager.TabItemAccessibleObject( this, this.tabControl.TabManager );

				return this.accessibleObject.AccessibleObject;
			}
		}

		/// <summary>
		/// Written by designer code after the localized properties are applied; it has no effect at run time.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public string ForceApplyResources
		{
			get { return this.forceApplyResources; }
			set { this.forceApplyResources = value; }
		}

		/// <summary>
		/// Returns the tab text, for display in designers.
		/// </summary>
		public override string ToString()
		{
			return this.Text;
		}

		#endregion Public Properties

		#region Public Methods

		/// <summary>
		/// Closes the tab: it is hidden unless a TabClosing handler cancels.
		/// </summary>
		public void Close()
		{
			if ( null == this.tabControl )
				return;

			TabClosingEventArgs closing = new TabClosingEventArgs( this );
			this.tabControl.RaiseEvent( UltraTabControlEventId.TabClosing, closing );

			if ( closing.Cancel )
				return;

			this.Visible = false;
			this.tabControl.RaiseEvent( UltraTabControlEventId.TabClosed, new TabClosedEventArgs( this ) );
		}

		/// <summary>
		/// Scrolls the tab into view.
		/// </summary>
		public void EnsureTabInView()
		{
			if ( null != this.tabControl )
				this.tabControl.TabManager.EnsureTabItemInView( this );
		}

		#endregion Public Methods

		#region Internal Members

		internal UltraTabStripControl TabStripControl
		{
			get { return this.tabControl as UltraTabStripControl; }
		}

		internal bool EnabledResolved
		{
			get { return this.enabled; }
		}

		internal bool VisibleResolved
		{
			get { return this.visible; }
		}

		internal bool IsInView
		{
			get { return null != this.tabControl && this.tabControl.TabManager.IsTabItemInView( this ); }
		}

		// Tabs inherited from a base form keep their place in the collection.
		internal bool Inherited
		{
			set { this.inherited = value; }
		}

		internal bool CanBeModified
		{
			get { return !this.inherited; }
		}

		internal bool IsDefaultNonSelectedHotTrackedAppearance
		{
			get { return !this.HasAppearance; }
		}

		internal int ListIndex
		{
			get { return this.listIndex; }
		}

		internal object ListObject
		{
			get { return this.listObject; }
		}

		// The value of the strip's SortMember for the list item of the tab.
		internal object SortValue
		{
			get
			{
				UltraTabStripControl strip = this.TabStripControl;

				if ( null == strip || null == this.listObject || null == strip.SortMemberDescriptor )
					return null;

				return strip.SortMemberDescriptor.GetValue( this.listObject );
			}
		}

		internal UltraTabVisibleOrderSerializer VisibleOrderSerializer
		{
			get { return this.visibleOrderSerializer; }
			set { this.visibleOrderSerializer = value; }
		}

		internal int CachedVisibleIndex
		{
			get { return this.cachedVisibleIndex; }
		}

		internal void CacheVisibleIndex()
		{
			this.cachedVisibleIndex = this.VisibleIndex;
		}

		internal UltraTabVisibleOrderSerializer CreateVisibleOrderSerializer()
		{
			return new UltraTabVisibleOrderSerializer( this.Index, this.VisibleIndex );
		}

		internal UltraTabUiaProviderStub AutomationProviderStub
		{
			get
			{
				if ( null == this.automationProviderStub )
					this.automationProviderStub = new UltraTabUiaProviderStub( this );

				return this.automationProviderStub;
			}
		}

		internal void InitControl( UltraTabControlBase tabControl )
		{
			this.tabControl = tabControl;

			if ( null != this.tabPage )
				this.tabPage.InitializeTab( this );
		}

		internal void InternalOnRemovedFromCollection( UltraTabsCollection tabs )
		{
			this.OnRemovedFromCollection( tabs );
		}

		/// <summary>
		/// A tab taken out of its collection no longer belongs to the control.
		/// </summary>
		protected override void OnRemovedFromCollection( KeyedSubObjectsCollectionBase primaryCollection )
		{
			base.OnRemovedFromCollection( primaryCollection );

			if ( null == this.PrimaryCollection )
				this.tabControl = null;
		}

		internal void InternalSetEnabled( bool enabled )
		{
			if ( enabled != this.enabled )
			{
				this.enabled = enabled;
				this.NotifyPropChange( UltraTabControlPropertyId.Enabled );
			}
		}

		internal void InternalSetIsAddRow( bool isAddRow )
		{
			this.isAddRow = isAddRow;
		}

		internal void InternalSetListIndex( int listIndex )
		{
			this.listIndex = listIndex;
		}

		internal void InternalSetListObject( object listObject )
		{
			if ( listObject != this.listObject )
			{
				this.listObject = listObject;

				// The text of a bound tab comes from its list item.
				this.NotifyPropChange( UltraTabControlPropertyId.Text );
			}
		}

		internal void ResetListIndex( int listIndex, object listObject )
		{
			this.InternalSetListIndex( listIndex );
			this.InternalSetListObject( listObject );
		}

		internal bool IsMnemonic( char charCode )
		{
			return Control.IsMnemonic( charCode, this.Text );
		}

		// Moves the tab within the Tabs collection, as the tab manager moved it among the displayed tabs.
		internal void Reposition( UltraTab relativeTab, RelativePosition relativePosition )
		{
			if ( null != this.tabControl )
				this.tabControl.Tabs.RepositionTab( this, relativeTab, relativePosition );
		}

		internal void CleanTabPage()
		{
			this.CleanTabPage( false );
		}

		// Takes the page off the control once the tab is gone, disposing it when asked.
		internal void CleanTabPage( bool disposeTabPage )
		{
			UltraTabPageControl page = this.tabPage;

			if ( null == page )
				return;

			this.tabPage = null;

			if ( null != page.Parent )
				page.Parent.Controls.Remove( page );

			if ( disposeTabPage )
				page.Dispose();
		}

		// The tab's own appearance comes first, then the control's appearances for the state.
		internal void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, TabState state, bool resolvingPageArea )
		{
			if ( this.HasAppearance && ( null == this.tabControl || StyleUtils.UseControlInfo( this.tabControl ) ) )
				this.Appearance.MergeData( ref appearance, ref requestedProps );

			if ( null == this.tabControl || AppearancePropFlags.None == requestedProps )
				return;

			if ( resolvingPageArea )
				this.tabControl.ResolveDefaultTabAppearance( this, state, ref appearance, ref requestedProps, true );
			else
				this.tabControl.ResolveDefaultStateAppearance( state, ref appearance, ref requestedProps );
		}

		#endregion Internal Members

		#region Private Members

		private AppearanceHolder GetAppearanceHolder( ref AppearanceHolder holder )
		{
			if ( null == holder )
			{
				holder = new AppearanceHolder();
				holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( null != this.tabControl )
				holder.Collection = this.tabControl.Appearances;

			return holder;
		}

		/// <summary>
		/// Passes a change inside one of the tab's appearances on as a change of that appearance.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( null != this.clientAreaAppearanceHolder && propChange.Source == this.clientAreaAppearanceHolder.RootAppearance )
				this.NotifyPropChange( UltraTabControlPropertyId.ClientAreaAppearance, propChange );
			else
				this.NotifyPropChange( UltraTabControlPropertyId.Appearance, propChange );
		}

		#endregion Private Members

		#region ITabItem Members

		AccessibleObject ITabItem.AccessibilityObject
		{
			get { return this.AccessibilityObject; }
		}

		bool ITabItem.AllowMoving
		{
			get { return true; }
		}

		bool ITabItem.Enabled
		{
			get { return this.EnabledResolved; }
		}

		int ITabItem.FixedWidth
		{
			get { return 0; }
		}

		bool ITabItem.HotTrack
		{
			get { return true; }
		}

		Size ITabItem.ImageSize
		{
			get
			{
				// Room for an image is kept only when the tab shows one.
				return null != this.tabControl && this.HasAppearance && this.Appearance.HasPropertyBeenSet( AppearancePropFlags.Image )
					? this.tabControl.ImageSize
					: Size.Empty;
			}
		}

		int ITabItem.Index
		{
			get { return this.VisibleIndex; }
		}

		void ITabItem.ResolveAppearance( TabState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveAppearance( ref appearance, ref requestedProps, state, false );
		}

		// The tab manager keeps its own data here, apart from the user's Tag.
		object ITabItem.Tag
		{
			get { return this.tabItemTag; }
			set { this.tabItemTag = value; }
		}

		string ITabItem.Text
		{
			get { return this.Text; }
		}

		string ITabItem.ToolTipText
		{
			get { return this.ToolTipText; }
		}

		bool ITabItem.Visible
		{
			get { return this.VisibleResolved; }
		}

		#endregion ITabItem Members

		#region UltraTabUiaProviderStub

		internal class UltraTabUiaProviderStub : FragmentUIAProviderStub
		{
			internal UltraTabUiaProviderStub( UltraTab tab ) : base( tab )
			{
			}

			internal UltraTab UltraTab
			{
				get { return this.Context as UltraTab; }
			}

			public override System.Drawing.Rectangle GetBoundingRectangle()
			{
				UltraTabControlBase tabControl = this.UltraTab.TabControl;

				if ( null == tabControl )
					return Rectangle.Empty;

				UIElement element = tabControl.UIElement.GetDescendant( typeof( TabItemUIElement ), this.UltraTab );

				return null != element ? tabControl.RectangleToScreen( element.Rect ) : Rectangle.Empty;
			}

			public override System.Windows.Automation.ControlType GetControlType()
			{
				return System.Windows.Automation.ControlType.TabItem;
			}

			public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot()
			{
				System.Windows.Automation.Provider.IRawElementProviderFragment parent = this.GetParent();

				return null != parent ? parent.FragmentRoot : null;
			}

			protected override bool GetIsEnabled()
			{
				return this.UltraTab.EnabledResolved;
			}

			protected override bool GetIsKeyboardFocusable()
			{
				return false;
			}

			protected override Control GetMarshallingControl()
			{
				return this.UltraTab.TabControl;
			}

			public override System.Windows.Automation.Provider.IRawElementProviderFragment GetParent()
			{
				UltraTabControlBase tabControl = this.UltraTab.TabControl;

				return null != tabControl ? tabControl.VisibleTabs.AutomationProviderStub.Provider : null;
			}
		}

		#endregion UltraTabUiaProviderStub
	}
}
