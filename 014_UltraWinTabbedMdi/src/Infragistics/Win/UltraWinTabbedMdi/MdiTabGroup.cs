using System;
using System.Collections;
using System.Security.Permissions;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;
using Infragistics.Win;
using Infragistics.Win.IGControls;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// Represents a group of inidivudal tabs.
	/// </summary>
	[Serializable, TypeConverter(typeof(ExpandableObjectConverter))]
	public class MdiTabGroup : KeyedSubObjectBase,
		ISerializable,
		IDeserializationCallback,
		ITabProvider
	{
		#region Enums

		/// <summary>
		/// Identifies what needs to be updated on the tab manager after a change.
		/// </summary>
		[Flags]
		protected internal enum TabManagerChangeType
		{
			/// <summary>Nothing needs to be updated.</summary>
			None = 0x00,
			/// <summary>The tab collection changed.</summary>
			Collection = 0x01,
			/// <summary>All metrics need to be recalculated.</summary>
			AllMetrics = 0x02,
			/// <summary>The display needs to be invalidated.</summary>
			Invalidate = 0x04,
			/// <summary>The font changed.</summary>
			Font = 0x08
		}

		#endregion //Enums

		#region Private vars

		/// <summary>
		/// Owning manager. The public constructor requires it, but the deserialization constructor
		/// leaves it null and InitializeTabbedMdiManager may set it to null, so most members check
		/// it before use.
		/// </summary>
		private UltraTabbedMdiManager				manager;

		/// <summary>
		/// Created on first read of Settings. Other members test the field or HasSettings so that a
		/// read does not create an object that would then have to be serialized.
		/// </summary>
		private MdiTabGroupSettings					settings;
		/// <summary>
		/// Per-group tab settings, created on first read of TabSettings. The TabSize getter reads
		/// TabWidth from here before the manager's value.
		/// </summary>
		private MdiTabSettings						tabSettings;
		/// <summary>
		/// Cached resolver that combines this group's settings with the manager's. It is created
		/// lazily and is not subscribed to change events.
		/// </summary>
		private MdiTabGroupSettingsResolved			settingsResolved;

		/// <summary>
		/// Collection of MdiTabs.
		/// </summary>
		private MdiTabsCollection					tabs;

		/// <summary>
		/// Default height (or width if in a vertical group) of this group.
		/// </summary>
		private int									extent;
		/// <summary>
		/// Backing field for TabManager. It is created and subscribed on first use, recreated when
		/// found disposed, and released by DisposeTabManager.
		/// </summary>
		private TabManager							tabManager;

		/// <summary>
		/// True only for the duration of InitializeSelectedTab. The selection-changing and
		/// selection-changed handlers return at once while it is set, so no events are raised and
		/// no child form is activated.
		/// </summary>
		private bool		isInitializingSelectedTab;

		// used with deserialization
		private int			serializedFirstDisplayedTabIndex;
		/// <summary>
		/// Tab indexes read by the deserialization constructor. They are turned back into tabs only
		/// on request, through SerializedFirstDisplayedTab and SerializedSelectedTab, which check
		/// them against the current Tabs count.
		/// </summary>
		private int			serializedSelectedTabIndex;
		/// <summary>
		/// Stays -1 unless an "ActiveTabGroupIndex" entry was read. GetObjectData writes that entry
		/// only for groups with children that contain the manager's active tab.
		/// </summary>
		private int			serializedActiveTabGroupIndex = -1;

		/// <summary>
		/// Null for root groups. It is set by InitializeParentTabGroup, including from the
		/// deserialization callback of the parent. Level, Parent, ParentCollection and
		/// IsDescendantOf all walk it.
		/// </summary>
		private	MdiTabGroup	parentGroup;
		/// <summary>
		/// Child groups. A group with children writes no first-displayed or selected tab index when
		/// serialized.
		/// </summary>
		private MdiTabGroupsCollection tabGroups;

		/// <summary>
		/// Last known position in ParentCollection. -1 means unknown, and Index checks it again on
		/// every read, so a stale value is never returned.
		/// </summary>
		private int cachedIndex = -1;

		/// <summary>
		/// Extent saved before a group is maximized. It is -1 until CachePreMaximizedExtent runs,
		/// and ExtentForAdjustments returns it instead of Extent while any group is maximized.
		/// </summary>
		private int preMaximizeExtent = -1;

		/// <summary>
		/// Result of the most recent ResolveDefaultTabPhaseAppearance call. It is cleared on entry
		/// and set only for a non-selected, hot-tracked tab in ViewStyle.Office2007 that still used
		/// the default back colours, and MdiTabGroupManager.ShouldDrawGlow reads it.
		/// </summary>
		private bool isDefaultNonSelectedHotTrackedAppearance = false;

		/// <summary>
		/// Style property cache sized by the tab group property count. OnSubObjectPropChanged
		/// clears it whenever the group's Settings object reports a change, so no stale resolved
		/// value stays in it.
		/// </summary>
		private StylePropertyCache propertyCache = new StylePropertyCache( StyleUtils.TabGroupCachePropertyCount );

		#endregion Private Vars

		#region Protected constructors

		/// <summary>
		/// Initializes a new <see cref="MdiTabGroup"/>
		/// </summary>
		protected internal MdiTabGroup(UltraTabbedMdiManager manager)
		{
			// A group made in code must have a manager. Only the serialization constructor can
			// build a group without one.
			if (null == manager)				
				throw new ArgumentNullException(SR.GetString("LE_V2_Exception_3"), SR.GetString("LE_V2_Exception_7"));

			this.manager = manager;
		}

		/// <summary>
		/// Initializes a <see cref="MdiTabGroup"/> from serialization data
		/// </summary>
		/// <param name="info">Serialized data</param>
		/// <param name="context">Serialization Context</param>
		protected MdiTabGroup(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
		{
			// Reads whatever entries are present, one at a time, instead of asking for fixed
			// names. A missing entry leaves the field at its initializer, and an unknown name is
			// ignored. Owner links and event subscriptions are not made here;
			// IDeserializationCallback.OnDeserialization does that once the whole object graph
			// exists.
			SerializationInfoEnumerator e = info.GetEnumerator();

			while (e.MoveNext())
			{
				SerializationEntry entry = e.Current;

				switch ( entry.Name )
				{							
					case "Key":
						// The current Key is passed as the fallback, so an unreadable entry leaves
						// Key unchanged.
						this.Key = (string)Utils.DeserializeProperty( entry, typeof(string), this.Key );
						break;

					case "Settings":
						// The deserialized settings are not subscribed to yet. OnDeserialization
						// adds the SubObjectPropChanged handler and sets the owner later.
						this.settings = (MdiTabGroupSettings) Utils.DeserializeProperty( entry, typeof(MdiTabGroupSettings), null );
						break;

					case "TabSettings":
						this.tabSettings = (MdiTabSettings) Utils.DeserializeProperty( entry, typeof(MdiTabSettings), null );
						break;

					case "Tabs":
						// Tabs come back without an owner. OnDeserialization calls InitializeOwner
						// on each tab afterwards.
						this.tabs = (MdiTabsCollection) Utils.DeserializeProperty( entry, typeof(MdiTabsCollection), null );
						break;

					case "Extent":
						this.extent = (int) Utils.DeserializeProperty( entry, typeof(int), this.extent );
						break;

					case "Tag":
						this.DeserializeTag( entry );
						break;

					case "FirstDisplayTabIndex":
						// The entry name "FirstDisplayTabIndex" must stay identical to the name
						// written in ISerializable.GetObjectData, or saved layouts will lose their
						// first displayed tab.
						this.serializedFirstDisplayedTabIndex = (int) Utils.DeserializeProperty( entry, typeof(int), serializedFirstDisplayedTabIndex );
						break;

					case "SelectedTabIndex":
						this.serializedSelectedTabIndex = (int) Utils.DeserializeProperty( entry, typeof(int), serializedSelectedTabIndex );
						break;

					case "TabGroups":
						// Child groups come back with no parent link. OnDeserialization calls
						// InitializeParentTabGroup on each of them.
						this.tabGroups = (MdiTabGroupsCollection) Utils.DeserializeProperty( entry, typeof(MdiTabGroupsCollection), null );
						break;

					case "ActiveTabGroupIndex":
						// The default is the current value, -1, so a group that had no such entry
						// keeps reporting -1 through SerializedActiveTabGroupIndex.
						this.serializedActiveTabGroupIndex = (int) Utils.DeserializeProperty( entry, typeof(int), serializedActiveTabGroupIndex );
						break;

					case "PreMaximizedExtent":
						// GetObjectData writes this entry only while the manager had a maximized
						// group.
						this.preMaximizeExtent = (int)Utils.DeserializeProperty(entry, typeof(int), preMaximizeExtent);
						break;
				}
			}
		}

		#endregion Protected constructors	

		#region Public

		#region Manager

		/// <summary>
		/// Returns the owning <see cref="UltraTabbedMdiManager"/>
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public UltraTabbedMdiManager Manager
		{
			get { return this.manager; }
		}

		#endregion Manager

		#region Appearance related

		#region Settings

		/// <summary>
		/// Returns or sets an object that contains settings that determine the tabs and tab areas appearance. (Read-Only)
		/// </summary>
		/// <value>An object that contains tab appearance settings.</value>
		[
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
		]
		public MdiTabGroupSettings			Settings
		{
			get
			{
				// Lazy creation with subscription, so later setting changes reach
				// OnSubObjectPropChanged. Reading this property always leaves a Settings object
				// behind, which is why the other members test HasSettings first.
				if ( this.settings == null )
				{		
					this.settings = new MdiTabGroupSettings( this );
					this.settings.SubObjectPropChanged += SubObjectPropChangeHandler;
				}

				return this.settings;
			}
		}

		/// <summary>
		/// Returns true if settings has changed properties that deviate from the defaults
		/// </summary>
		protected bool ShouldSerializeSettings()
		{
			// Tests the field instead of the property, so a check during serialization never
			// creates a Settings object.
			return ( this.settings != null && this.settings.ShouldSerialize() );
		}

		/// <summary>
		/// Indicates whether a <b>Settings</b> instance exists.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this property to determine if a <b>Settings</b> instance currently exists for this <see cref="MdiTabGroup"/>. If your code might need to access the settings of the <see cref="MdiTabGroup"/>, this property can be used to determine if the <see cref="MdiTabGroup"/> has unqueued settings. This can have a positive impact on performance, because each time <see cref="Settings"/> is accessed, if the <see cref="MdiTabGroup"/> does not have its own <i>Settings</i> object the <see cref="Settings"/> property will create one.</p>
		/// <br />
		/// </remarks>
		/// <seealso cref="Settings"/>
		[
		Browsable(false),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public bool HasSettings { get { return this.settings != null; } }

		/// <summary>
		/// Resets settings to its default state.
		/// </summary>
		/// <remarks>
		/// <para class="body">Invoking this method resets all properties on <see cref="MdiTabGroup.Settings"/> object to their default values.</para>
		/// </remarks>
		/// <seealso cref="MdiTabGroup.Settings"/>
		public void ResetSettings() 
		{ 
			// Tests HasSettings first, so resetting a group that never had settings does not
			// create them.
			if ( this.HasSettings )
				this.Settings.Reset(); 
		}

		#endregion Settings

		#region TabSettings

		/// <summary>
		/// Returns a <see cref="MdiTabSettings"/> object that contains settings that determine the appearance of the tabs within this group.
		/// </summary>
		[
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
		]
		public MdiTabSettings TabSettings
		{
			get
			{
				// Same lazy pattern as Settings: the object is created on first read and
				// subscribed so that its changes reach OnSubObjectPropChanged.
				if ( this.tabSettings == null )
				{		
					this.tabSettings = new MdiTabSettings( this );
					this.tabSettings.SubObjectPropChanged += SubObjectPropChangeHandler;
				}

				return this.tabSettings;
			}
		}

		/// <summary>
		/// Returns true if <see cref="TabSettings"/> has changed properties that deviate from the defaults
		/// </summary>
		protected bool ShouldSerializeTabSettings()
		{
			return ( this.tabSettings != null && this.tabSettings.ShouldSerialize() );
		}
		
		/// <summary>
		/// Returns true if a <see cref="TabSettings"/> instance exists.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasTabSettings {	get { return this.tabSettings != null; } }

		/// <summary>
		/// Resets <see cref="TabSettings"/> to its default state 
		/// </summary>
		public void ResetTabSettings() 
		{ 
			// Tests HasTabSettings first, so no TabSettings object is created just to be reset.
			if ( this.HasTabSettings )
				this.TabSettings.Reset(); 
		}
		#endregion TabSettings

		#region SettingsResolved

		/// <summary>
		/// Returns a <see cref="MdiTabGroupSettingsResolved"/> object that contains resolved settings that determine the appearance of this <see cref="MdiTabGroup"/>.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public MdiTabGroupSettingsResolved SettingsResolved
		{
			get
			{
				// Built on demand. Nearly every ITabProvider member and appearance resolver reads
				// from it.
				if ( this.settingsResolved == null )
					this.settingsResolved = new MdiTabGroupSettingsResolved( this );

				return this.settingsResolved;
			}
		}

		#endregion SettingsResolved

		#endregion Appearance related

		#region Extent
		/// <summary>
		/// Gets/sets the size (in client pixels) of this tab group
		/// </summary>
		public int Extent
		{
			get { return this.extent; }
			set
			{
				// Zero is accepted and negative values throw. Zero is also the value that
				// ShouldSerializeExtent treats as the default.
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value", value, SR.GetString( "LE_V2_Exception_65" ) );

				// With a manager, this class does not assign the field; UpdateTabGroupExtent on
				// the manager decides what is stored. A prop change notification is raised in both
				// cases.
				if ( this.Manager == null )
					this.extent = value;
				else
					this.Manager.UpdateTabGroupExtent( this, value );

				this.NotifyPropChange( TabbedMdiPropertyIds.Extent );
			}
		}

		/// <summary>
		/// Returns true if <see cref="Extent"/> has changed from the default value
		/// </summary>
		protected bool ShouldSerializeExtent()
		{
			// Only positive extents are written, so the default of 0 never appears in serialized
			// data.
			return ( this.extent > 0 );
		}
		#endregion Extent

		#region ClientExtent

		/// <summary>
		/// Gets/sets the size of this tab group excluding the splitter.
		/// </summary>
		[
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		RefreshProperties( RefreshProperties.Repaint )
		]
		public int ClientExtent
		{
			get
			{
				// Extent includes the splitter when the group needs one. For example, with Extent
				// 200 and SplitterWidthResolved 4, ClientExtent is 196. With no manager or no
				// splitter the two values are equal.
				int clientExtent = this.Extent;

				if ( this.Manager != null )
				{
					bool needsSplitter = this.Manager.TabGroupManager.NeedsSplitter( this );

					if ( needsSplitter )
						clientExtent -= this.Manager.SplitterWidthResolved;
				}

				return clientExtent;
			}
			set
			{
				// Reverse of the getter: setting 196 with a 4-pixel splitter stores Extent 200
				// through the Extent setter, which also validates the value and raises the
				// notification.
				if ( this.Manager != null )
				{
					bool needsSplitter = this.Manager.TabGroupManager.NeedsSplitter( this );

					if ( needsSplitter )
						value += this.Manager.SplitterWidthResolved;
				}

				this.Extent = value;
			}
		}

		#endregion ClientExtent

		#region FirstDisplayedTab and SelectedTab
		/// <summary>
		/// Gets/sets the first displayed <see cref="MdiTab"/> in this group.
		/// </summary>
		public MdiTab FirstDisplayedTab
		{
			get
			{
				// Returns null for an empty group without touching TabManager, so the tab manager
				// is not created just to answer that question.
				if ( this.HasTabs == false )
					return null;

				return this.TabManager.FirstDisplayedTabItem as MdiTab;
			}
			set
			{
				// The tab must already belong to Tabs. The check reads Tabs, which creates the
				// collection if it does not exist.
				if ( ! this.Tabs.Contains( value ) )
					throw new ArgumentOutOfRangeException( SR.GetString( "LE_V2_Exception_8" ), value, SR.GetString( "LE_V2_Exception_9" ) );

				this.TabManager.FirstDisplayedTabItem = value;
			}
		}

		/// <summary>
		/// Gets/sets the selected <see cref="MdiTab"/> in this group.
		/// </summary>
		public MdiTab SelectedTab
		{
			get
			{
				// Same empty-group shortcut as FirstDisplayedTab. Otherwise the selection is
				// whatever the TabManager holds, cast to MdiTab.
				if ( this.HasTabs == false )
					return null;				

				MdiTab value = this.TabManager.SelectedTabItem as MdiTab; 

				return value; 
			}
			set
			{
				// Null is rejected separately from a tab of another group, so each case has its
				// own exception.
				if ( null == value )
					throw new ArgumentNullException( SR.GetString( "LE_V2_Exception_8" ), SR.GetString( "LE_V2_Exception_10" ) );

				if ( ! this.Tabs.Contains( value ) )
					throw new ArgumentOutOfRangeException( SR.GetString( "LE_V2_Exception_8" ), value, SR.GetString( "LE_V2_Exception_11" ) );

				// Setting the selection on the TabManager raises its SelectedTabItemChanging and
				// SelectedTabItemChanged events. These reach the handlers below, which can cancel
				// the change or activate the child form, unless InitializeSelectedTab is running.
				this.TabManager.SelectedTabItem = value;		
			}
		}
		#endregion FirstDisplayedTab and SelectedTab

		#region Tabs

		/// <summary>
		/// Collection of tabs for this group
		/// </summary>
		public MdiTabsCollection Tabs
		{
			get
			{
				// Lazy creation with subscription. Tab-level changes then arrive in
				// OnSubObjectPropChanged with the collection as Source and the tab change as
				// Trigger.
				if ( this.tabs == null )
				{
					this.tabs = new MdiTabsCollection();
					this.tabs.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.tabs;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Tabs"/> collection needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeTabs()
		{
			// Tabs are serialized only when there is at least one, so an empty collection writes
			// nothing.
			return this.HasTabs;
		}

		/// <summary>
		/// Resets the <see cref="Tabs"/> collection to its defaults
		/// </summary>
		public void ResetTabs()
		{
			// Resets the properties of each tab in place. No tab is removed.
			if ( this.HasTabs )
				foreach( MdiTab tab in this.Tabs )
					tab.Reset();
		}

		/// <summary>
		/// Returns true if the <see cref="Tabs"/> collection has one or more tabs.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasTabs { get { return this.tabs != null && this.tabs.Count > 0; } }

		/// <summary>
		/// Recursive: true if this group or any descendant has a tab. For example, a root with no
		/// tabs whose second child holds 3 tabs returns true after checking the first child's
		/// subtree.
		/// </summary>
		internal bool HasTabsResolved
		{
			get
			{
				if ( this.HasTabs )
					return true;

				if ( this.HasTabGroups )
				{
					foreach( MdiTabGroup tabGroup in this.TabGroups )
					{
						if ( tabGroup.HasTabsResolved )
							return true;
					}
				}

				return false;
			}
		}

		#endregion Tabs

		#region Index, Parent

		/// <summary>
		/// Returns the index of this group within its parent collection.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public int Index
		{
			get
			{
				// Uses cachedIndex only if it is in range and still points at this group.
				// Otherwise it searches again. For example, if cachedIndex is 2 and the parent
				// collection has shrunk to 2 items, IndexOf is called.
				MdiTabGroupsCollection parentCollection = this.ParentCollection;

				// With no parent group and no manager, the group is in no collection, so the cache
				// is reset to -1.
				if ( parentCollection == null )
					this.cachedIndex = -1;
				else if ( this.cachedIndex < 0 || 
					this.cachedIndex >= parentCollection.Count || 
					parentCollection[this.cachedIndex] != this )
					this.cachedIndex = parentCollection.IndexOf( this );

				return this.cachedIndex;
			}
		}

		/// <summary>
		/// Returns the parent <see cref="MdiTabGroup"/> or null if this is a root group.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public MdiTabGroup Parent
		{
			get { return this.parentGroup; }
		}

		internal MdiTabGroupsCollection ParentCollection
		{
			get
			{
				// Child groups live in their parent's TabGroups and root groups live in the
				// manager's TabGroups. Null is returned only when there is neither. Reading
				// Parent.TabGroups creates that collection if needed.
				if ( this.Parent != null )
					return this.Parent.TabGroups;

				if ( this.Manager != null )
					return this.Manager.TabGroups;

				return null;
			}
		}

		#endregion Index, Parent

		#region TabGroups

		/// <summary>
		/// Returns a collection of <see cref="MdiTabGroup"/>s that are descendent groupss of this one.
		/// </summary>
		public MdiTabGroupsCollection	TabGroups
		{
			get
			{
				// Lazy creation with subscription. OnSubObjectPropChanged only forwards changes
				// from this collection and never dirties the tab manager for them.
				if ( this.tabGroups == null )
				{
					this.tabGroups = new MdiTabGroupsCollection();
					this.tabGroups.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.tabGroups;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TabGroups"/> collection needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeTabGroups()
		{
			// Written only when at least one child has something to serialize. A list of default
			// children writes nothing, even though the children exist.
			if ( ! this.HasTabGroups )
				return false;

			foreach( MdiTabGroup tabGroup in this.TabGroups )
			{
				if ( tabGroup.ShouldSerialize() )
					return true;
			}

			return false;
		}

		/// <summary>
		/// Resets the <see cref="TabGroups"/> collection to its defaults
		/// </summary>
		public void ResetTabGroups()
		{
			if ( ! this.HasTabGroups )
				return;

			// Resets each child recursively through Reset. Children are not removed.
			foreach( MdiTabGroup tabGroup in this.TabGroups )
				tabGroup.Reset();
		}

		/// <summary>
		/// Returns true if the <see cref="TabGroups"/> collection has one or more tabs.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasTabGroups { get { return this.tabGroups != null && this.tabGroups.Count > 0; } }

		#endregion TabGroups

		#region TabGroupOrientation
		/// <summary>
		/// Returns the orientation of this group's child groups (self or inherited)
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Orientation TabGroupOrientation
		{
			get
			{
				// Takes the orientation this group sits in (the parent's child orientation, or the
				// manager's Orientation for a root group, or Horizontal without a manager) and
				// flips it. For example, a manager with Horizontal gives root groups a Vertical
				// child orientation, and their children Horizontal, so the direction alternates at
				// each level.
				Orientation childOrientation = this.Parent != null ? 
					this.Parent.TabGroupOrientation : 
					this.Manager != null ? 
						this.Manager.Orientation : 
						Orientation.Horizontal;

				return childOrientation == Orientation.Vertical ? Orientation.Horizontal : Orientation.Vertical;
			}
		}
		#endregion TabGroupOrientation

		#region IsMaximized

		/// <summary>
		/// Returns true if this tab group is the maximized tab group of the manager.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool IsMaximized
		{
			get
			{
				// Without a manager no group can be maximized. Otherwise this is a reference
				// comparison with the manager's MaximizedTabGroup.
				if ( this.Manager == null )
					return false;

				return this.Manager.MaximizedTabGroup == this;
			}
		}

		#endregion IsMaximized

		#region Next, Previous, Level

		/// <summary>
		/// The next leaf in depth-first order across the whole tree, found by GetLeafTabGroup. Null
		/// after the last leaf.
		/// </summary>
		internal MdiTabGroup NextLeafTabGroup		{	get	{ return GetLeafTabGroup( this, false ); } }

		/// <summary>
		/// The previous leaf in depth-first order. GetLeafTabGroup never goes down into this
		/// group's own children when moving backwards.
		/// </summary>
		internal MdiTabGroup PreviousLeafTabGroup		{ get { return GetLeafTabGroup( this, true ); } }

		/// <summary>
		/// Number of ancestors: 0 for a root group, 2 for a grandchild.
		/// </summary>
		internal int Level
		{
			get
			{
				MdiTabGroup parent = this.Parent;
				int level = 0;

				while( parent != null )
				{
					level ++;
					parent = parent.Parent;
				}

				return level;
			}
		}

		#endregion Next, Previous, Level

		#region Methods

		/// <summary>
		/// Moves all tabs to a new tabGroup relative to this one.
		/// </summary>
		/// <param name="relation">The relational position of our newly created tab group</param>
		public void MoveAllTabs( MdiTabGroupPosition relation )
		{
			// Needs a manager because the manager creates the new group and moves the tabs; this
			// method only checks and delegates.
			UltraTabbedMdiManager ultraTabbedMdiManager = this.Manager;
			if ( null == ultraTabbedMdiManager )
				throw new InvalidOperationException( SR.GetString( "LE_V2_Exception_12" ) );

			ultraTabbedMdiManager.MoveAllTabs( this, relation );
		}
		
		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		public void Reset()
		{
			// Resets key, settings, the properties of each tab, tab settings, tag and then each
			// child group. Extent, selection and membership are left as they are.
			this.ResetKey();
			
			this.ResetSettings();
			
			this.ResetTabs();
			this.ResetTabSettings();
			
			this.ResetTag();

			this.ResetTabGroups();
		}

		/// <summary>
		/// Returns true if any properties need to be serialized.
		/// </summary>	
		public bool ShouldSerialize()
		{
			// Short-circuits at the first true result, so a positive Extent alone makes the group
			// serializable without checking the settings objects.
			return 
				this.ShouldSerializeExtent() ||
				this.ShouldSerializeKey() ||
				this.ShouldSerializeSettings() ||
				this.ShouldSerializeTabSettings() ||
				this.ShouldSerializeTabs() ||
				this.ShouldSerializeTabGroups() ||
				this.ShouldSerializeTag();
		}

		/// <summary>
		/// Resolves the default appearance for tabs based on the ActiveTabGroup setting of the <see cref="UltraTabbedMdiManager"/> and the tab state.
		/// </summary>
		/// <param name="appearance">The appearance object to receive the resolved properties.</param>
		/// <param name="requestedProps">The appearance properties for which a value is being requested.</param>
		public void ResolveTabAreaAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			// Consulted in this order: the tab-area role before control settings, the group's
			// TabAreaAppearance, the manager's TabGroupSettings.TabAreaAppearance, the role after
			// control settings, and the manager's Appearance. Built-in defaults for the view style
			// and tab style come last. ResolutionOrderInfo decides which of the role and control
			// steps take part.
			UltraTabbedMdiManager manager = this.Manager;
			ResolutionOrderInfo roi = StyleUtils.GetResolutionOrderInfo( manager );
			// The role depends on the resolved tab orientation (top, bottom, left or right). See
			// UIRoleTabArea.
			UIRole tabGroupRole = this.UIRoleTabArea;
			// style before
			if ( tabGroupRole != null && roi.UseStyleBefore )
				tabGroupRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			// control level
			if ( roi.UseControlInfo )
            {
				// Group-level settings are merged before manager-level settings, so the group's
				// values come first.
				if (this.HasSettings && this.Settings.HasTabAreaAppearance)
					this.Settings.TabAreaAppearance.MergeData(ref appearance, ref requestedProps);
					
				if (manager != null && manager.HasTabGroupSettings && manager.TabGroupSettings.HasTabAreaAppearance)
					manager.TabGroupSettings.TabAreaAppearance.MergeData(ref appearance, ref requestedProps);
			}

			// style after
			if ( tabGroupRole != null && roi.UseStyleAfter )
				tabGroupRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			// control level
			if ( roi.UseControlInfo && null != manager )
				if (manager.HasAppearance)
					manager.Appearance.MergeData(ref appearance, ref requestedProps);				
			
			// Once nothing is left to request, the built-in defaults below are skipped.
			if (requestedProps == AppearancePropFlags.None)
				return;

			// The Office2007 view style leaves its non-selected tabs transparent, their text in the
			// colour table's colour for its tab area, so the area takes that table's colour too.
			if ( null != manager && manager.ViewStyleResolved == ViewStyle.Office2007 &&
				Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BackColor) )
			{
				appearance.BackColor = Office2007ColorTable.Colors.TabHeaderAreaBackColor;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			// misc
			switch( this.SettingsResolved.TabStyle )
			{
				case TabStyle.VisualStudio:
				case TabStyle.Flat:				
					if (Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BackColor))
					{
						Color backColor = SystemColors.Control;
						// The brightness of SystemColors.Control is scaled by 1.25 × 0.85 = 1.0625
						// and capped at 1. For example, 0.8 becomes 0.85, and 0.95 becomes 1.009,
						// which is capped to 1.0; hue and saturation are kept.
						float brightness = (float)Math.Min(1.25f * 0.85f * backColor.GetBrightness(), 1.0f);
						backColor = XPItemColor.ColorFromHLS(backColor.GetHue(), brightness, backColor.GetSaturation());
							
						appearance.BackColor = backColor;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}
					break;
				// Same colour table entry as the view-style branch above. It covers the
				// Office2007Ribbon tab style under other view styles, because under
				// ViewStyle.Office2007 the flag was already cleared.
				case TabStyle.Office2007Ribbon:
                    if (Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BackColor))
                    {
                        appearance.BackColor = Office2007ColorTable.Colors.TabHeaderAreaBackColor;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                    }
                    break;
				default:
					break;
			}

			// These flags are removed without values being set, so no later resolver gives the tab
			// area a gradient, hatch, border colour or themed alpha; they keep whatever earlier
			// steps set, or stay unset.
			requestedProps = requestedProps & ~ ( 
				AppearancePropFlags.BackGradientStyle | 
				AppearancePropFlags.BackHatchStyle | 
				AppearancePropFlags.BorderColor | 
				AppearancePropFlags.ThemedElementAlpha);
		}

		/// <summary>
		/// Returns a string that represents the current tab.
		/// </summary>
		/// <returns>A string that represents the current tab.</returns>
		public override string ToString()
		{
			// Produces, for example, "MdiTabGroup Key='Left', Tab Count=3", or "MdiTabGroup Tab
			// Count=0" with no key. Reading Tabs creates the collection if it is missing.
			bool hasKey = this.Key != null && this.Key.Length > 0;
			int tabCount = this.Tabs.Count;

			if ( hasKey )
				return string.Format( null, "MdiTabGroup Key='{0}', Tab Count={1}", this.Key, tabCount );
			else
				return string.Format( null, "MdiTabGroup Tab Count={0}", tabCount );
		}

		/// <summary>
		/// Scrolls the tabs one increment in a specific direction, if they can be scrolled in that direction.
		/// </summary>
		/// <param name="scrollType">Indicates the direction in which to scroll.</param>
		public void Scroll( ScrollType scrollType )
		{
			// One tab per call.
			this.Scroll( scrollType, 1 );
		}

		/// <summary>
		/// Scrolls the tabs in a specific direction, if they can be scrolled in that direction. Scrolls the specified number of tabs.
		/// </summary>
		/// <param name="scrollType">Indicates the direction in which to scroll.</param>
		/// <param name="increment">Indicates the number of tabs to scroll.</param>
		public void Scroll( ScrollType scrollType, int increment )
		{
			// Goes through TabManager, which creates the tab manager if needed. Whether the tabs
			// can actually move in that direction is decided there.
			this.TabManager.ScrollTabs( scrollType, increment );
		}

		/// <summary>
		/// Resolves the appearance that specifies the scroll track.
		/// </summary>
		/// <param name="appearance">The appearance object to receive the resolved properties.</param>
		/// <param name="requestedProps">The appearance properties for which a value is being requested.</param>
		public void ResolveScrollTrackAppearance( ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps )
		{
			// Only the group's own ScrollTrackAppearance is used; no manager-level value is merged
			// here. ResolveScrollButtonAppearance calls this too, when a button's back colour is
			// still open.
			if (this.HasSettings && this.Settings.HasScrollTrackAppearance)
				this.Settings.ScrollTrackAppearance.MergeData(ref appearance, ref requestedProps);
		}

		#endregion Methods

		#endregion Public

		#region Protected

		#region TabManager

		/// <summary>
		/// Returns the tab manager used to display the tabs of this group.
		/// </summary>
		protected internal TabManager TabManager
		{
			get
			{
				// A disposed tab manager is replaced on the next read. Each new instance gets the
				// same six handlers, and DisposeTabManager removes exactly those six.
				if ( this.tabManager == null || this.tabManager.Disposed )
				{
					this.tabManager = this.CreateTabManager();
					this.tabManager.SelectedTabItemChanging += new Infragistics.Win.UltraWinTabs.TabManager.SelectedTabItemChangingEventHandler(this.OnTabManagerSelectedTabItemChanging);
					this.tabManager.SelectedTabItemChanged += new Infragistics.Win.UltraWinTabs.TabManager.SelectedTabItemChangedEventHandler(this.OnTabManagerSelectedTabItemChanged);
					this.tabManager.TabScrolling += new Infragistics.Win.UltraWinTabs.TabScrollingEventHandler(this.OnTabManagerTabScrolling);
					this.tabManager.TabScrolled += new Infragistics.Win.UltraWinTabs.TabScrolledEventHandler(this.OnTabManagerTabScrolled);
					this.tabManager.TabItemMoving += new Infragistics.Win.UltraWinTabs.TabManager.TabItemMovingEventHandler(this.OnTabManagerTabMoving);
					this.tabManager.TabItemMoved += new Infragistics.Win.UltraWinTabs.TabManager.TabItemMovedEventHandler(this.OnTabManagerTabMoved);
				}

				return this.tabManager;
			}
		}

		/// <summary>
		/// Returns true if the tab manager has been created.
		/// </summary>
		protected internal bool HasTabManager
		{
			// True even when the tab manager is disposed. Members that must not create one
			// (HotTrackTab, DirtyTabItem, DirtyTabManager) test this.
			get { return this.tabManager != null; }
		}

		#endregion TabManager

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of a sub object has changed.
		/// </summary>
		/// <param name="propChangeInfo">Information about the property change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// The source of the change decides the route. A Settings change first clears the style
			// property cache so that later resolution cannot read stale values, then dirties the
			// tab manager, and then notifies listeners.
			if ( this.HasSettings && propChangeInfo.Source == this.settings )
			{
				this.propertyCache.ClearCachedPropertyValues();
				this.NotifyTabManager( TabbedMdiPropertyIds.Settings, propChangeInfo );
				this.NotifyPropChange( TabbedMdiPropertyIds.Settings, propChangeInfo );
			}
			else if ( this.HasTabSettings && propChangeInfo.Source == this.tabSettings )
			{
				this.NotifyTabManager( TabbedMdiPropertyIds.TabSettings, propChangeInfo );
				this.NotifyPropChange( TabbedMdiPropertyIds.TabSettings, propChangeInfo );
			}
			else if ( this.tabs != null && this.Tabs == propChangeInfo.Source )
			{
				this.NotifyTabManager( TabbedMdiPropertyIds.Tabs, propChangeInfo );
				this.NotifyPropChange( TabbedMdiPropertyIds.Tabs, propChangeInfo );
			}
			else if ( this.tabGroups != null && this.tabGroups == propChangeInfo.Source )
			{
				// Child-group changes are passed on only. NotifyTabManager ignores them because
				// group layout is handled by the manager's DirtyGroupPosition.
				this.NotifyPropChange( TabbedMdiPropertyIds.TabGroups, propChangeInfo );
			}

			// The base is always called, whatever the source was.
			base.OnSubObjectPropChanged( propChangeInfo );
		}

		#endregion OnSubObjectPropChanged

		#region CreateTabManager

		/// <summary>
		/// Creates the tab manager used by this group.
		/// </summary>
		/// <returns>A new tab manager</returns>
		protected virtual TabManager CreateTabManager()
		{
			// Derived groups can supply another TabManager. The TabManager property subscribes to
			// events declared on the base TabManager class, so any subclass works with it.
			return new MdiTabGroupManager( this );
		}

		#endregion CreateTabManager

		#region Serialization

		/// <summary>
		/// Invoked during the serialization of the object.
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
		}

		/// <summary>
		/// Invoked after the entire object graph has been deserialized.
		/// </summary>
		/// <param name="sender">The object that initiated the callback.</param>
		protected virtual void OnDeserialization( object sender )
		{
		}

		#endregion Serialization

		#region OnDispose

		/// <summary>
		/// Called when the object is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// The tab manager goes first, so its six event subscriptions to this group are removed
			// before the settings object is released.
			this.DisposeTabManager();

			if ( this.settings != null )
			{
				// The handler is removed before disposing, so a change reported during Dispose
				// does not reach this group. The field is set to null so that a later Settings
				// read builds a fresh object.
				this.settings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.settings.Dispose();
				this.settings = null;
			}

			base.OnDispose();
		}

		#endregion OnDispose

		#region DirtyTabManager

		/// <summary>
		/// Dirties the tab manager based on the type of change.
		/// </summary>
		/// <param name="changeType">Indicates what needs to be updated.</param>
		protected internal void DirtyTabManager( TabManagerChangeType changeType )
		{
			// Each flag is applied on its own. For example, Collection|Invalidate calls
			// TabManager.Dirty(true, true, false) and then DirtyGroupPosition, while Font alone
			// calls only DirtyFont and touches no group position.
			if (changeType == TabManagerChangeType.None)
				return;
			
			bool invalidate = ( changeType & TabManagerChangeType.Invalidate ) != 0;
			bool collection = ( changeType & TabManagerChangeType.Collection ) != 0;
			bool allMetrics = ( changeType & TabManagerChangeType.AllMetrics ) != 0;

			// Without a tab manager there is nothing to dirty yet. A new one computes everything
			// on first use.
			if ( this.HasTabManager )
			{				
				if ( ( changeType & TabManagerChangeType.Font ) != 0 )
					this.TabManager.DirtyFont();

				if ( invalidate || collection || allMetrics )
					this.TabManager.Dirty( invalidate, collection, allMetrics );
			}

			// Anytime tabs are added/removed/moved or metrics of the tab headers have changed
			// dirty all positions of the tab groups
			if ( ( collection || allMetrics )  && this.Manager != null )
				this.Manager.DirtyGroupPosition( this );
		}

		#endregion DirtyTabManager

		#region UIRole Stuff...

		/// <summary>
		/// Returns the role used for the tab area.
		/// </summary>
		protected internal virtual UIRole UIRoleTabArea
		{
			get
			{
				// Bottom orientations get the bottom role, left and right get the vertical roles,
				// and Default plus both Top values get the top role.
				switch( this.SettingsResolved.TabOrientation )
				{
					case TabOrientation.BottomLeft:
					case TabOrientation.BottomRight:
						return StyleUtils.GetRole( this.Manager, StyleUtils.Role.TabItemAreaHorzBottom );
					case TabOrientation.LeftTop:
					case TabOrientation.LeftBottom:
						return StyleUtils.GetRole( this.Manager, StyleUtils.Role.TabItemAreaVertLeft );
					case TabOrientation.RightTop:
					case TabOrientation.RightBottom:
						return StyleUtils.GetRole( this.Manager, StyleUtils.Role.TabItemAreaVertRight );
					default:
						return StyleUtils.GetRole( this.Manager, StyleUtils.Role.TabItemAreaHorzTop );
				}			
			}
		}

		/// <summary>
		/// Returns the role used for the close button.
		/// </summary>
		protected internal virtual UIRole UIRoleCloseButton
		{
			get
			{
				StyleUtils.Role role;

				// Default and any other value use the plain close-button role. Only HeaderArea and
				// Tab get roles of their own.
				switch ( this.SettingsResolved.CloseButtonLocation )
				{
					case TabCloseButtonLocation.HeaderArea:
						role = StyleUtils.Role.HeaderAreaCloseButton;
						break;
					case TabCloseButtonLocation.Tab:
						role = StyleUtils.Role.TabItemCloseButton;
						break;
					case TabCloseButtonLocation.Default:
					default:
						role = StyleUtils.Role.CloseButton;
						break;
				}

				return StyleUtils.GetRole( this.Manager, role );
			}
		}

		/// <summary>
		/// Returns the role used for the close button of the selected tab item.
		/// </summary>
		protected internal virtual UIRole UIRoleSelectedTabItemCloseButton
		{
			get
			{
				return StyleUtils.GetRole( this.Manager, StyleUtils.Role.SelectedTabItemCloseButton );
			}
		}

		/// <summary>
		/// Returns the role used for the tab list button.
		/// </summary>
		protected internal virtual UIRole UIRoleTabListButton
		{
			get
			{
				return StyleUtils.GetRole( this.Manager, StyleUtils.Role.TabListButton );
			}
		}

		/// <summary>
		/// Returns the role used for the tab client area.
		/// </summary>
		protected internal virtual UIRole UIRoleTabClientArea
		{
			get 
			{
				// IsVertical comes from the resolved tab orientation, so left and right tabs use
				// the vertical client-area role.
				return StyleUtils.GetRole( this.Manager, this.IsVertical ? StyleUtils.Role.TabClientAreaVert : StyleUtils.Role.TabClientAreaHorz );
			}
		}

		/// <summary>
		/// Returns the default role used for the tab items.
		/// </summary>
		protected internal virtual UIRole UIRoleTabItemDefault
		{
			get
			{
				switch( this.SettingsResolved.TabOrientation )
				{
					case TabOrientation.BottomLeft:
					case TabOrientation.BottomRight:
						return StyleUtils.GetRole( this.Manager, StyleUtils.Role.TabItemHorzBottom );
					case TabOrientation.LeftTop:
					case TabOrientation.LeftBottom:
						return StyleUtils.GetRole( this.Manager, StyleUtils.Role.TabItemVertLeft );
					case TabOrientation.RightTop:
					case TabOrientation.RightBottom:
						return StyleUtils.GetRole( this.Manager, StyleUtils.Role.TabItemVertRight );
					default:
						return StyleUtils.GetRole( this.Manager, StyleUtils.Role.TabItemHorzTop );
				}			
			}
		}

		#endregion // UIRole Stuff...

		#region CreateTabAccessibilityInstance

		/// <summary>
		/// Creates the accessible object for the specified tab.
		/// </summary>
		/// <param name="tab">The tab for which the accessible object is created.</param>
		/// <returns>A new accessible object</returns>
		protected internal virtual AccessibleObject CreateTabAccessibilityInstance( MdiTab tab )
		{
			// Builds a wrapper around the tab and this group's TabManager and returns the
			// AccessibleObject it exposes. The tab manager is created if needed.
			return new Infragistics.Win.UltraWinTabs.TabManager.TabItemAccessibleObject( tab, this.TabManager ).AccessibleObject;
		}

		#endregion CreateTabAccessibilityInstance

		#endregion Protected

		#region ITabProvider Members

		/// <summary>
		/// The tab manager's default appearance is the tab area's appearance, resolved by the
		/// public method above.
		/// </summary>
		void ITabProvider.ResolveDefaultAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			ResolveTabAreaAppearance( ref appearance, ref requestedProps );
		}

		void ITabProvider.ResolveClientAreaAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			// The client area shows the role first. Under ViewStyle.Office2003 it stops there, and
			// under VisualStudio2005 it only adds a border colour. Every other view style takes
			// the remaining properties from the selected tab's appearance in its current state, so
			// the area matches that tab.
			UltraTabbedMdiManager tabbedMdiManager = this.Manager;

            ResolutionOrderInfo roi = StyleUtils.GetResolutionOrderInfo(tabbedMdiManager);
			UIRole tabClientAreaRole = this.UIRoleTabClientArea;
				
			if ((tabClientAreaRole != null) && (roi.UseStyleBefore || roi.UseStyleAfter))
				tabClientAreaRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			// style before
			if (tabClientAreaRole != null && roi.UseStyleBefore)
				tabClientAreaRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			if ( tabbedMdiManager != null && tabbedMdiManager.ViewStyleResolved == ViewStyle.Office2003 )
				return;
			else if ( tabbedMdiManager != null && tabbedMdiManager.ViewStyleResolved == ViewStyle.VisualStudio2005)
			{
				if (Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BorderColor))
				{
					appearance.BorderColor = VisualStudio2005ColorTable.Colors.TabSelectedBorderColor;
				}

				return;
			}

			// With no selected tab, nothing beyond the role is resolved.
			ITabItem selectedTab = this.SelectedTab;

			if (selectedTab != null)
				selectedTab.ResolveAppearance(((ITabProvider)this).GetTabItemState(selectedTab), ref appearance, ref requestedProps);						
		}

		void ITabProvider.ResolveScrollButtonAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			this.ResolveScrollButtonAppearance( ref appearance, ref requestedProps );
		}

		void ITabProvider.ResolveScrollTrackAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			this.ResolveScrollTrackAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Returns a clone instead of the shared Control.DefaultFont instance when there is no
		/// manager.
		/// </summary>
		Font ITabProvider.CreateMetricsFont()
		{
			if ( this.Manager != null )
				return this.Manager.CreateTabMetricsFont( this );
			else
				return Control.DefaultFont.Clone() as Font;
		}

		TabState ITabProvider.GetTabItemState( Infragistics.Win.UltraWinTabs.ITabItem tab )
		{
			// The flags add up. For example, a selected tab under the mouse whose form is active
			// gives Selected|HotTrack|Active, and a null tab stays Inactive.
			TabState state = TabState.Inactive;

			if ( tab != null )
			{
				if ( this.TabManager.SelectedTabItem == tab )
					state |= TabState.Selected;

				// Hot tracking is kept off while this tab manager or the manager is dragging, and
				// for tabs that do not allow hot tracking.
				if ( ! this.TabManager.IsDragging &&
					this.TabManager.HotTrackTabItem == tab && 
					this.Manager != null && 
					! this.Manager.IsDraggingInternal &&
					tab.HotTrack )
					state |= TabState.HotTrack;

				if ( tab is MdiTab && ((MdiTab)tab).IsFormActive )
					state |= TabState.Active;
			}

			return state;
		}

		bool ITabProvider.AutoSelect
		{
			get { return this.SettingsResolved.AutoSelect; }
		}

		int ITabProvider.AutoSelectDelay
		{
			get { return this.SettingsResolved.AutoSelectDelay; }
		}

		bool ITabProvider.AllowTabMoving
		{
			// The tab manager's own tab moving stays off. During a drag, MdiTabDragManager
			// reorders tabs through Tabs.Reposition.
			get { return false; }
		}

		HotkeyPrefix ITabProvider.HotkeyPrefix		
		{
			get 
			{ 
				UltraTabbedMdiManager manager = this.Manager;
				// With no manager, mnemonics are shown.
				bool useMnemonics = manager == null || manager.UseMnemonics;

				return useMnemonics ? HotkeyPrefix.Show : HotkeyPrefix.None;
			}			
		}

		bool ITabProvider.HotTrack
		{
			get { return true; }
		}

		ImageList ITabProvider.ImageList
		{
			get
			{
				UltraTabbedMdiManager manager = this.Manager;

				return manager != null ? manager.ImageList : null;
			}
		}

		Size ITabProvider.ImageSize
		{
			get
			{
				UltraTabbedMdiManager manager = this.Manager;

				// 16×16 is used when no manager is present.
				return manager != null ? manager.ImageSize : new Size( 16, 16 );
			}
		}

		Color ITabProvider.ImageTransparentColor
		{
			get
			{
				UltraTabbedMdiManager manager = this.Manager;

				return manager != null ? manager.ImageTransparentColor : Color.Transparent;
			}
		}

		DefaultableInteger ITabProvider.InterRowSpacing
		{
			// Only one row is ever shown (see MaxVisibleTabRows), so the spacing between rows is
			// left at its default.
			get { return DefaultableInteger.Default; }
		}

		DefaultableInteger ITabProvider.InterTabSpacing
		{
			get { return this.SettingsResolved.InterTabSpacing; }
		}

		Size ITabProvider.MaxAvailableTabAreaSize
		{
			get 
			{
				// The manager's TabGroupManager computes the space this group may use. Without a
				// manager the size is empty.
				if ( this.Manager == null )
					return Size.Empty;

				return this.Manager.TabGroupManager.CalcMaxAvailableTabGroupSize( this );
			}
		}

		int ITabProvider.MaxTabWidth
		{
			get	{ return this.SettingsResolved.MaxTabWidth; }
		}

		int ITabProvider.MinTabWidth
		{
			get { return this.SettingsResolved.MinTabWidth; }
		}

		int ITabProvider.MaxVisibleTabRows
		{
			// One row always. This is why TabLayoutStyle maps every TabSizing to a SingleRow
			// style.
			get	{ return 1; }
		}

		MultiRowSelectionStyle ITabProvider.MultiRowSelectionStyle
		{
			get { return MultiRowSelectionStyle.Default; }
		}

		ScaleImage ITabProvider.ScaleImages
		{
			get { return ScaleImage.OnlyWhenNeeded; }
		}

		ScrollArrowStyle ITabProvider.ScrollArrowStyle
		{
			get { return this.SettingsResolved.ScrollArrowStyle; }
		}

		TabScrollButtons ITabProvider.ScrollButtons
		{
			get { return this.SettingsResolved.ScrollButtons; }
		}

		ScrollButtonTypes ITabProvider.ScrollButtonTypes
		{
			get { return this.SettingsResolved.ScrollButtonTypes; }
		}

		UIElementButtonStyle ITabProvider.ScrollButtonStyle
		{
			get { return this.SettingsResolved.ButtonStyle; }
		}

		int ITabProvider.ScrollTrackExtent
		{
			get { return this.SettingsResolved.ScrollTrackExtent; }
		}

		bool ITabProvider.ShowButtonSeparators
		{
			get { return this.SettingsResolved.ShowButtonSeparators; }
		}

		bool ITabProvider.ShowCloseButton
		{
			get { return this.SettingsResolved.CloseButtonLocation != TabCloseButtonLocation.None; }
		}

		bool ITabProvider.ShowFocus		
		{
			get { return false; } 
		}

		bool ITabProvider.ShowToolTips
		{
			get	{ return this.Manager == null || this.Manager.ShowToolTips; }			
		}

		TabStyle ITabProvider.Style
		{
			get { return this.SettingsResolved.TabStyle; }
		}

		UIElementButtonStyle ITabProvider.TabButtonStyle
		{
			get { return this.SettingsResolved.TabButtonStyle; }
		}

		TabLayoutStyle ITabProvider.TabLayoutStyle
		{
			get 
			{ 
				// Maps TabSizing one to one to single-row layouts. Any other value, including the
				// automatic one, gives SingleRowAutoSize.
				switch( this.SettingsResolved.TabSizing )
				{
					case TabSizing.Fixed: return TabLayoutStyle.SingleRowFixed;
					case TabSizing.SizeToFit: return TabLayoutStyle.SingleRowSizeToFit;
					case TabSizing.Compress: return TabLayoutStyle.SingleRowCompress;
					case TabSizing.TabsPerRow: return TabLayoutStyle.SingleRowTabsPerRow;
					case TabSizing.Justified: return TabLayoutStyle.SingleRowJustified;
					default: return TabLayoutStyle.SingleRowAutoSize;
				}
			}
		}

		IList ITabProvider.Tabs
		{
			// Gives the tab manager the collection's internal list, not a copy, so it always sees
			// the current order.
			get {	return this.Tabs.InternalTabList;		}
		}

		TabOrientation ITabProvider.TabOrientation
		{
			get { return this.SettingsResolved.TabOrientation; }
		}
	
		Size ITabProvider.TabPadding
		{
			get { return this.SettingsResolved.TabPadding; }
		}

		Size ITabProvider.TabSize
		{
			get
			{
				// first try the tab settings of the group and then those of the manager
				int width = -1;

				// The group's TabWidth is used first, and a negative value falls back to the
				// manager's. If neither has tab settings, the width stays -1 and is passed on as
				// is; the height always comes from SettingsResolved.
				if(this.HasTabSettings)
					width = this.TabSettings.TabWidth;

				if ( width < 0 && 
					this.Manager != null && 
					this.Manager.HasTabSettings )
					width = this.Manager.TabSettings.TabWidth;

				int height = this.SettingsResolved.TabHeight;

				return new Size( width, height );
			}
		}

		int ITabProvider.TabsPerRow
		{
			get { return this.SettingsResolved.TabsPerRow; }
		}

		TextOrientation ITabProvider.TextOrientation
		{
			get { return this.SettingsResolved.TextOrientation; }
		}

		int ITabProvider.VisibleTabsCount
		{
			get
			{
				// If the first tab is visible, the full count is returned without scanning. Only a
				// hidden first tab triggers a count: for 5 tabs where the first and two others are
				// hidden, the result is 2.
				int tabsCount = this.Tabs.Count;

				if ( tabsCount > 0 && 
					! ((ITabItem)this.Tabs[0]).Visible )
				{
					int visibleCount = 0;

					foreach( ITabItem tab in this.Tabs )
					{
						if ( tab.Visible )
							visibleCount ++;
					}

					return visibleCount;
				}

				return tabsCount;
			}
		}

		Control ITabProvider.GetMarshallingControl()
		{
			// Manager must be set here, because the group's control is looked up through it.
			return this.Manager.GetTabGroupControl(this); 
		}

		AccessibleObject ITabProvider.GetTabParentAccessibleObject()
		{
			// Manager must be set here too; the accessible parent is the AccessibilityObject of
			// the group's control.
			return ((Control)this.Manager.GetTabGroupControl(this)).AccessibilityObject;
		}

		#endregion ITabProvider Members

		#region ISerializable Members

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Each entry is written only when it differs from the default, so the deserialization
			// constructor sees only the names present. The names here and there must match
			// exactly.
			if ( this.ShouldSerializeKey() )
				Utils.SerializeProperty( info, "Key", this.Key );

			if ( this.ShouldSerializeSettings() )
				Utils.SerializeProperty( info, "Settings", this.Settings );

			if ( this.ShouldSerializeTabSettings() )
				Utils.SerializeProperty( info, "TabSettings", this.TabSettings );

			if ( this.ShouldSerializeTabs() )
				Utils.SerializeProperty( info, "Tabs", this.Tabs );

			if ( this.ShouldSerializeExtent() )
				Utils.SerializeProperty( info, "Extent", this.Extent );

			if ( this.ShouldSerializeTag() )
				this.SerializeTag( info );

			// Index entries are written only for groups without children. Reading
			// FirstDisplayedTab creates the tab manager if the group has tabs.
			if ( ! this.HasTabGroups && this.FirstDisplayedTab != null )
				Utils.SerializeProperty( info, "FirstDisplayTabIndex", ((ITabItem)this.FirstDisplayedTab).Index );

			if ( ! this.HasTabGroups && this.SelectedTab != null )
				Utils.SerializeProperty( info, "SelectedTabIndex", ((ITabItem)this.SelectedTab).Index );

			if ( this.ShouldSerializeTabGroups() )
				Utils.SerializeProperty( info, "TabGroups", this.TabGroups );

			// ContainsActiveTab is false without a manager, so Manager is never null when
			// GetTabGroupIndex is called. The index locates the active tab within this group's
			// subtree.
			if ( this.HasTabGroups && this.ContainsActiveTab )
				Utils.SerializeProperty( info, "ActiveTabGroupIndex", this.Manager.GetTabGroupIndex( this.Manager.ActiveTab, this ) );

			// PreMaximizedExtent is written whenever any group of the manager is maximized, even
			// if this one never cached a value, in which case -1 is written.
			if ( this.Manager != null && this.Manager.MaximizedTabGroup != null )
				Utils.SerializeProperty( info, "PreMaximizedExtent", this.PreMaximizedExtent );

			// The virtual GetObjectData is called last, so a derived class adds its entries after
			// all of the base entries.
			this.GetObjectData( info, context );
		}

		#endregion ISerializable Members

		#region IDeserializationCallback Members

		void IDeserializationCallback.OnDeserialization( object sender )
		{
			// Restores what the deserialization constructor skipped. Settings and tab settings get
			// their owner and subscription, tabs get this group as owner, and child groups get
			// their parent link. The manager link is set later by InitializeTabbedMdiManager,
			// which works down the tree.
			if ( this.settings != null )
			{
				this.settings.InitializeOwner( this );
				this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( this.tabSettings != null )
			{
				this.tabSettings.InitializeOwner( this );
				this.tabSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( this.tabs != null )
			{
				this.tabs.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				foreach( MdiTab tab in this.Tabs )
					tab.InitializeOwner( this );
			}

			if ( this.tabGroups != null )
			{
				this.tabGroups.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				foreach( MdiTabGroup tabGroup in this.TabGroups )
					tabGroup.InitializeParentTabGroup( this );
			}

			// The virtual hook runs after the base links are restored, so a derived class sees a
			// fully linked group.
			this.OnDeserialization( sender );
		}

		#endregion IDeserializationCallback Members

		#region Internal

		#region Properties

		internal MdiTab HotTrackTab
		{
			get
			{
				// Reads the hot-tracked item only if a tab manager exists, so asking never creates
				// one.
				if ( this.HasTabManager )
					return this.TabManager.HotTrackTabItem as MdiTab;

				return null;
			}
		}

		internal MdiTab SerializedFirstDisplayedTab
		{
			get
			{
				// The stored index is checked against the current tabs. For example, a stored 4
				// with 3 tabs gives null, as does any stored index in a group with no tabs.
				if ( this.HasTabs )
				{
					int index = this.serializedFirstDisplayedTabIndex;

					if ( index >= 0 && index < this.Tabs.Count )
						return this.Tabs[index];
				}

				return null;
			}
		}

		internal MdiTab SerializedSelectedTab
		{
			get
			{
				if ( this.HasTabs )
				{
					int index = this.serializedSelectedTabIndex;

					if ( index >= 0 && index < this.Tabs.Count )
						return this.Tabs[index];
				}

				return null;
			}
		}

		internal int SerializedActiveTabGroupIndex
		{
			get { return this.serializedActiveTabGroupIndex; }
		}

		/// <summary>
		/// Minimized means another group is maximized and this group is neither that group, nor an
		/// ancestor of it, nor a descendant of it. With root A holding A1 and A2, and A1 maximized,
		/// only A2 is minimized.
		/// </summary>
		internal bool IsMinimized
		{
			get
			{
				if ( this.Manager == null )
					return false;

				if ( this.IsMaximized || this.Manager.MaximizedTabGroup == null )
					return false;

				return ! this.IsDescendantOf( this.Manager.MaximizedTabGroup ) && 
					! this.Manager.MaximizedTabGroup.IsDescendantOf( this );
			}
		}

		internal int PreMaximizedExtent
		{
			get { return this.preMaximizeExtent; }
		}

		internal int ExtentForAdjustments
		{
			get
			{
				// While any group is maximized, layout code uses the size saved before maximizing
				// instead of the maximized size.
				if ( this.Manager != null && this.Manager.MaximizedTabGroup != null )
					return this.PreMaximizedExtent;

				return this.Extent;
			}
		}

		internal bool IsVertical
		{
			get			
			{ 
				return Utilities.IsVerticalTabOrientation( this.SettingsResolved.TabOrientation );
			}
		}

		internal Orientation ParentOrientation
		{
			get
			{
				// The orientation this group is laid out in, not flipped. It equals the parent's
				// TabGroupOrientation, and TabGroupOrientation on this group is the opposite
				// value.
				return this.Parent != null ? 
					this.Parent.TabGroupOrientation : 
					this.Manager != null ? 
						this.Manager.Orientation : 
						Orientation.Horizontal;
			}
		}

		internal StylePropertyCache PropertyCache
		{
			get { return this.propertyCache; }
		}

		internal bool IsDefaultNonSelectedHotTrackedAppearance
		{
			get { return this.isDefaultNonSelectedHotTrackedAppearance; }
		}

		#endregion Properties

		#region CachePreMaximizedExtent

		/// <summary>
		/// Saves the current Extent. The overload lets the caller save any other value.
		/// </summary>
		internal void CachePreMaximizedExtent()
		{
			this.CachePreMaximizedExtent(this.extent);
		}

		internal void CachePreMaximizedExtent(int extent)
		{
			this.preMaximizeExtent = extent;
		}

		#endregion // CachePreMaximizedExtent

		#region DirtyTabItem

		internal void DirtyTabItem(MdiTab tab, bool invalidate, bool textChanged, bool imageChanged)
		{
			// With no tab manager there are no cached tab measurements to dirty.
			if (!this.HasTabManager)
				return;

			this.TabManager.DirtyTabItem(tab, invalidate, textChanged, imageChanged);

			// A text change normally needs only the group's position recomputed. With text flipped
			// upside down or vertically flipped, the whole tab collection is dirtied and redrawn.
			// The else branch needs a Manager.
			if (textChanged)
			{
				TextOrientation textOrientation = this.TabManager.TextOrientationResolved;

				if (textOrientation == TextOrientation.HorizontalFlippedUpsideDown ||
					textOrientation == TextOrientation.VerticalFlipped)
					this.DirtyTabManager(TabManagerChangeType.Collection | TabManagerChangeType.Invalidate);
				else
					this.Manager.DirtyGroupPosition(this);
			}
		}

		#endregion DirtyTabItem

		#region InitializeSelectedTab
		internal void InitializeSelectedTab( MdiTab tab )
		{
			// The flag makes both selection handlers return early, so setting the initial
			// selection raises no TabSelecting or TabSelected event and activates no form. The
			// finally block clears it even if setting the selection throws.
			this.isInitializingSelectedTab = true;

			try
			{
				this.TabManager.SelectedTabItem = tab;
				// Invalidate only: the collection and metrics flags are false, so the selection is
				// just repainted.
				this.TabManager.Dirty( true, false, false );
			}
			finally
			{
				this.isInitializingSelectedTab = false;
			}
		}
		#endregion InitializeSelectedTab

		#region InitializeExtent

		internal void InitializeExtent( int extent )
		{
			// Unlike the Extent setter, this writes the field directly without going through the
			// manager and raises no prop change. An unchanged value does nothing.
			if ( this.extent == extent )
				return;

			this.extent = extent;

			// Extent maps to Collection|Invalidate, so the tab manager is dirtied and the manager
			// recomputes group positions.
			this.DirtyTabManager( GetTabChangeType( TabbedMdiPropertyIds.Extent ) );
		}

		#endregion InitializeExtent

		#region InitializeManager

		internal void InitializeTabbedMdiManager( UltraTabbedMdiManager manager )
		{
			this.manager = manager;

			// The manager reference is passed down to every descendant. When it is null, each
			// descendant also disposes its own tab manager in its own call.
			if ( this.HasTabGroups )
			{
				foreach( MdiTabGroup childTabGroup in this.TabGroups )
				{
					childTabGroup.InitializeTabbedMdiManager( manager );
				}
			}

			// A group taken away from its manager releases its tab manager. The next TabManager
			// read creates a new one.
			if ( this.manager == null )
			{				
				this.DisposeTabManager();
			}
		}

		#endregion InitializeManager

		#region InitializeParentTabGroup

		internal void InitializeParentTabGroup( MdiTabGroup parentGroup )
		{
			this.parentGroup = parentGroup;
		}

		#endregion InitializeParentTabGroup

		#region GetTabChangeType

		internal static TabManagerChangeType GetTabChangeType(TabbedMdiPropertyIds property)
		{
			// Maps a property to the work needed. Invalidate only means repaint;
			// AllMetrics|Invalidate|Font covers appearances that can change the font;
			// AllMetrics|Invalidate covers size-affecting settings; Collection|Invalidate covers
			// the layout of the tab row. Container properties return None because their inner
			// changes arrive through the overload with PropChangeInfo.
			switch (property)
			{
				// Properties that change only how existing tabs and buttons are painted. Nothing
				// needs measuring again.
				case TabbedMdiPropertyIds.AllowClose:
				case TabbedMdiPropertyIds.ButtonStyle:
				case TabbedMdiPropertyIds.CloseButtonAppearance:
				case TabbedMdiPropertyIds.HotTrack:
				case TabbedMdiPropertyIds.ImageTransparentColor:
				case TabbedMdiPropertyIds.ScrollArrowStyle:
				case TabbedMdiPropertyIds.ScrollButtonAppearance:
				case TabbedMdiPropertyIds.ScrollTrackAppearance:
				case TabbedMdiPropertyIds.ShowPartialTabs:
				case TabbedMdiPropertyIds.TabAreaAppearance:
				case TabbedMdiPropertyIds.TabListButtonAppearance:
				case TabbedMdiPropertyIds.CloseButtonAlignment:
				case TabbedMdiPropertyIds.HotTrackCloseButtonAppearance:
				case TabbedMdiPropertyIds.PressedCloseButtonAppearance:
					return TabManagerChangeType.Invalidate;

				// Whole appearances may carry font data, so the font is dirtied as well as the
				// metrics.
				case TabbedMdiPropertyIds.ActiveTabAppearance:
				case TabbedMdiPropertyIds.Appearance:
				case TabbedMdiPropertyIds.HotTrackTabAppearance:
				case TabbedMdiPropertyIds.SelectedTabAppearance:
				case TabbedMdiPropertyIds.TabAppearance:
					return TabManagerChangeType.AllMetrics | TabManagerChangeType.Invalidate | TabManagerChangeType.Font;

				// Properties that change tab sizes or images, so every tab is measured again.
				case TabbedMdiPropertyIds.DisplayFormIcon:
				case TabbedMdiPropertyIds.ImageList:
				case TabbedMdiPropertyIds.ImageSize:
				case TabbedMdiPropertyIds.MaxTabWidth:
				case TabbedMdiPropertyIds.MinTabWidth:
				case TabbedMdiPropertyIds.TabButtonStyle:
				case TabbedMdiPropertyIds.TabHeight:
				case TabbedMdiPropertyIds.TabPadding:
				case TabbedMdiPropertyIds.TabOrientation:
				case TabbedMdiPropertyIds.TabSizing:
				case TabbedMdiPropertyIds.TabStyle:
				case TabbedMdiPropertyIds.TabWidth:
				case TabbedMdiPropertyIds.TextOrientation:
				case TabbedMdiPropertyIds.UseMnemonics:
				case TabbedMdiPropertyIds.SpaceAfterTabs:
				case TabbedMdiPropertyIds.SpaceBeforeTabs:					
				case TabbedMdiPropertyIds.CloseButtonLocation:
				case TabbedMdiPropertyIds.CloseButtonVisibility:
					return TabManagerChangeType.AllMetrics | TabManagerChangeType.Invalidate;

				// Properties that change the layout of the tab row or group size. For example,
				// Extent gives Collection|Invalidate, and DirtyTabManager then also calls
				// DirtyGroupPosition.
				case TabbedMdiPropertyIds.Extent:					
				case TabbedMdiPropertyIds.InterTabSpacing:
				case TabbedMdiPropertyIds.Orientation:
				case TabbedMdiPropertyIds.ScrollButtons:
				case TabbedMdiPropertyIds.ScrollButtonTypes:
				case TabbedMdiPropertyIds.ScrollTrackExtent:
				case TabbedMdiPropertyIds.ShowButtonSeparators:
				case TabbedMdiPropertyIds.ShowCloseButton:
				case TabbedMdiPropertyIds.SplitterWidth:
				case TabbedMdiPropertyIds.TabsPerRow:
				case TabbedMdiPropertyIds.TabAreaMargins:
				case TabbedMdiPropertyIds.ShowTabListButton:
					return TabManagerChangeType.Collection | TabManagerChangeType.Invalidate;

				case TabbedMdiPropertyIds.Tabs:
					return TabManagerChangeType.Collection | TabManagerChangeType.Invalidate;

				case TabbedMdiPropertyIds.MdiTab:
					return TabManagerChangeType.Collection | TabManagerChangeType.Invalidate;

				// Containers and Text give None here. Their details are handled by the overload
				// below or per tab by ProcessTabChangeNotification.
				case TabbedMdiPropertyIds.Settings:
				case TabbedMdiPropertyIds.TabGroupSettings:
				case TabbedMdiPropertyIds.TabSettings:
				case TabbedMdiPropertyIds.Text:
					return TabManagerChangeType.None;

				default:
					return TabManagerChangeType.None;
			}
		}

		internal static TabManagerChangeType GetTabChangeType(TabbedMdiPropertyIds propertyChanged, PropChangeInfo propChangeInfo)
		{
			// Follows the chain of triggers. For settings, tab settings and tab collections it
			// takes the inner property id, and goes deeper when that change has its own trigger.
			// For example, a font change in the group's TabAreaAppearance arrives as Settings →
			// TabAreaAppearance → AppearanceBase change and ends as AllMetrics|Invalidate|Font.
			if (propChangeInfo == null)
				return TabManagerChangeType.None;

			if (propChangeInfo.Source is MdiTabGroupSettings ||
				propChangeInfo.Source is MdiTabSettings ||
				propChangeInfo.Source is MdiTabsCollection)
			{
				// Ids from other enumerations cannot be mapped, so nothing is dirtied.
				if (propChangeInfo.PropId is TabbedMdiPropertyIds == false)
					return TabManagerChangeType.None;

				TabbedMdiPropertyIds propId = (TabbedMdiPropertyIds)propChangeInfo.PropId;

				// The inner property id becomes propertyChanged for the next level, which is how
				// an appearance change learns which appearance it belongs to.
				if (propChangeInfo.Trigger == null)
					return MdiTabGroup.GetTabChangeType(propId);
				else
					return MdiTabGroup.GetTabChangeType(propId, propChangeInfo.Trigger);
			}
			else if (propChangeInfo.Source is AppearanceBase)
			{
				switch (propertyChanged)
				{
					case TabbedMdiPropertyIds.ActiveTabAppearance:
					case TabbedMdiPropertyIds.Appearance:
					case TabbedMdiPropertyIds.HotTrackTabAppearance:
					case TabbedMdiPropertyIds.SelectedTabAppearance:
					case TabbedMdiPropertyIds.TabAppearance:
					case TabbedMdiPropertyIds.TabAreaAppearance:
						{
							// see if this is a font data change
							if (IsFontDataChange(propChangeInfo) == true)
								return TabManagerChangeType.AllMetrics | TabManagerChangeType.Invalidate | TabManagerChangeType.Font;

							// Alignment and image changes move content inside the tab and need
							// measuring again, but not the font.
							if ( propChangeInfo.PropId is AppearancePropIds )
							{
								AppearancePropIds appearancePropId = (AppearancePropIds)propChangeInfo.PropId;

								// text and image related properties need the tabs measured
								switch ( appearancePropId )
								{
									case AppearancePropIds.TextHAlign:
									case AppearancePropIds.TextVAlign:
									case AppearancePropIds.ImageHAlign:
									case AppearancePropIds.ImageVAlign:
									case AppearancePropIds.Image:
									case AppearancePropIds.ImageTransparentColor:
										return TabManagerChangeType.AllMetrics | TabManagerChangeType.Invalidate;
								}
							}
						}

						// Any other change to a tab or tab-area appearance only needs a repaint.
						return TabManagerChangeType.Invalidate;

					// Button appearances use the fixed mapping for their property, which is
					// Invalidate for all three.
					case TabbedMdiPropertyIds.CloseButtonAppearance:
					case TabbedMdiPropertyIds.ScrollButtonAppearance:
					case TabbedMdiPropertyIds.TabListButtonAppearance:
						return MdiTabGroup.GetTabChangeType( propertyChanged );
				}
			}
			else if (propChangeInfo.Source is Margins)
			{
				// Margins use the fixed mapping for the property that holds them. For example,
				// TabAreaMargins gives Collection|Invalidate.
				return MdiTabGroup.GetTabChangeType( propertyChanged );
			}

			// Other sources, and appearance properties not listed above, give None.
			return TabManagerChangeType.None;		
		}

		#endregion // GetTabChangeType

		#region ResolveDefaultTabPhaseAppearance

		internal void ResolveDefaultTabPhaseAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, MdiTab.AppearanceResolutionPhase phase, TabState tabState)
		{
			// Cleared on every call, so the flag only ever describes the most recent tab resolved
			// in this group.
			isDefaultNonSelectedHotTrackedAppearance = false;

			// Only the Final phase supplies defaults; any other phase leaves appearance and
			// requestedProps as they were.
			switch (phase)
			{
				case MdiTab.AppearanceResolutionPhase.Final:

					TabState state = tabState;

					bool isSelected = (state & TabState.Selected) != 0;
					bool isHotTracked = (state & TabState.HotTrack) != 0;
					bool isActive = (state & TabState.Active) != 0;

					TabStyle tabStyle = this.SettingsResolved.TabStyle;

					ViewStyle viewStyle = this.manager.ViewStyleResolved;
					// Names as they stand: overrideForOldViewStyles (plural) is true only for
					// ViewStyle.Office2003, while overrideForOldViewStyle (singular) is true for
					// Office2003 and VisualStudio2005.
					bool overrideForOldViewStyles = viewStyle == ViewStyle.Office2003;
					bool overrideForVS2005 = viewStyle == ViewStyle.VisualStudio2005;
					bool overrideForOldViewStyle = viewStyle == ViewStyle.Office2003 || viewStyle == ViewStyle.VisualStudio2005;
					bool overrideForNewViewStyle = viewStyle == ViewStyle.Office2007;

					// View Styles colors
					if (overrideForOldViewStyle)
					{
						Color topColor = Color.Empty;
						Color bottomColor = Color.Empty;

						bool skip = false;

						// Office2003 tabs start from the manager's toolbar gradient colours.
						if (overrideForOldViewStyles)
						{
							topColor = this.Manager.MSColors.ToolbarGradientLight;
							bottomColor = this.Manager.MSColors.ToolbarGradientDark;
						}
						else if (overrideForVS2005)
						{
							// without control theming show light instead of gray for the selected tab
							if (this.Manager.ThemesActive == false && isSelected)
							{
								topColor = SystemColors.Window;

								if (requestedProps.HasFlag(AppearancePropFlags.BackColor) &&
									appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) == false)
								{
									appearance.BackColor = topColor;
									requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
								}

								skip = true;
							}

							// VisualStudio2005 view style: the plain Control colour for
							// non-selected tabs with the VisualStudio2005 tab style, Window for
							// selected tabs, and the colour table's gradient for other
							// non-selected tabs.
							if (tabStyle == TabStyle.VisualStudio2005 && !isSelected)
								topColor = SystemColors.Control;
							else if (isSelected)
								topColor = SystemColors.Window;
							else
							{							
								topColor = VisualStudio2005ColorTable.Colors.TabGradientLight;
								bottomColor = VisualStudio2005ColorTable.Colors.TabGradientDark;
							}
						}										

						if (skip == false)
						{
							// Hot tracking replaces the colours chosen above: selected tabs use
							// the pressed-highlight pair in reverse order, and other tabs use the
							// not-pressed highlight pair.
							if (isHotTracked)
							{
								topColor = isSelected ? this.Manager.MSColors.HighlightMouseDownGradientDark : this.Manager.MSColors.HighlightNotPressedGradientLight;
								bottomColor = isSelected ? this.Manager.MSColors.HighlightMouseDownGradientLight : this.Manager.MSColors.HighlightNotPressedGradientDark;
							}
						
							// Sets BackColor, BackColor2 and BackGradientStyle, where still open,
							// with colours reversed for bottom and right tabs.
							AdjustAppearancePropertiesForTabOrientation(topColor, bottomColor, ref appearance, ref requestedProps);
						}
					}

					if (overrideForNewViewStyle)
					{
						// ViewStyle.Office2007: selected tabs use the selected gradient, and
						// hot-tracked tabs use the hot-tracked gradient pair. Any other tab gets a
						// transparent back colour so the tab area colour shows through.
						if (isSelected)
						{
							AdjustAppearancePropertiesForTabOrientation(Office2007ColorTable.Colors.TabSelectedGradientLight, Office2007ColorTable.Colors.TabSelectedGradientDark, ref appearance, ref requestedProps);
						}
						else if (isHotTracked)
						{
							// The pair used for non-selected hot-tracked tabs. Whether all three
							// background properties were still open is recorded just below for
							// ShouldDrawGlow.
							Color topHotColor = Office2007ColorTable.Colors.TabNonSelectedHotTrackedBackColor;
							Color bottomHotColor = Office2007ColorTable.Colors.TabNonSelectedHotTrackedBackColor2;

							// remember whether the default appearance is used for non selected hot tracked tabs
							this.isDefaultNonSelectedHotTrackedAppearance = !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && requestedProps.HasFlag(AppearancePropFlags.BackColor) &&
								!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && requestedProps.HasFlag(AppearancePropFlags.BackColor2) &&
								!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && requestedProps.HasFlag(AppearancePropFlags.BackGradientStyle);
							
							AdjustAppearancePropertiesForTabOrientation(topHotColor, bottomHotColor, ref appearance, ref requestedProps);

							if (requestedProps.HasFlag(AppearancePropFlags.BackGradientStyle) &&
								appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) == false)
							{
								switch (this.SettingsResolved.TabOrientation)
								{
									case TabOrientation.LeftTop:
									case TabOrientation.LeftBottom:
										if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black)
											appearance.BackGradientStyle = GradientStyle.GlassLeft37;
										else
											appearance.BackGradientStyle = GradientStyle.Horizontal;
										break;
									case TabOrientation.RightTop:
									case TabOrientation.RightBottom:
										if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black)
											appearance.BackGradientStyle = GradientStyle.GlassRight37;
										else
											appearance.BackGradientStyle = GradientStyle.Horizontal;
										break;
									case TabOrientation.BottomLeft:
									case TabOrientation.BottomRight:
										if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black)
											appearance.BackGradientStyle = GradientStyle.GlassBottom37;
										else
											appearance.BackGradientStyle = GradientStyle.Vertical;
										break;
									case TabOrientation.TopLeft:
									case TabOrientation.TopRight:
										if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black)
											appearance.BackGradientStyle = GradientStyle.GlassTop37;
										else
											appearance.BackGradientStyle = GradientStyle.Vertical;
										break;
								}

								requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
							}
						}
						else if (requestedProps.HasFlag(AppearancePropFlags.BackColor) &&
							appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) == false)
						{
							// Non-selected, non-hot tabs show the tab area behind them, which
							// ResolveTabAreaAppearance colours from the same colour table.
							appearance.BackColor = Color.Transparent;
                            requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}

						// The inner border takes the glow colour for hot-tracked tabs and the
						// selected inner border colour for every other tab.
						if (requestedProps.HasFlag(AppearancePropFlags.BorderColor2) && appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2) == false)
                        {
                            if (isHotTracked)
							{
								appearance.BorderColor2 = Office2007ColorTable.Colors.TabGlowBorderColor;
							}
							else
							{
								appearance.BorderColor2 = Office2007ColorTable.Colors.TabSelectedInnerBorderColor;
							}

                            requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;
                        }
					}

					// Back Color
					if (Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BackColor))
					{
						// Runs only if no view-style branch set BackColor. Selected tabs use
						// Window with the Office2003 tab style and Control otherwise; non-selected
						// VisualStudio-style tabs are transparent.
						if (isSelected)
						{
							if (tabStyle == TabStyle.Office2003)
								appearance.BackColor = SystemColors.Window;
							else
								appearance.BackColor = SystemColors.Control;
						}
						else
						{
							switch (tabStyle)
							{
								case TabStyle.VisualStudio:
									appearance.BackColor = Color.Transparent;
									break;
								default:
									appearance.BackColor = SystemColors.Control;
									break;
							}
						}

						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					// Fore Color
					if (Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.ForeColor))
					{
						// Order of checks: the view style first, then hot tracking, then
						// selection. The selected VisualStudio tab style uses WindowText only
						// while the tab's form is active, and GrayText otherwise.
						if (overrideForOldViewStyle)
						{
							if (isHotTracked)
								appearance.ForeColor = this.Manager.MSColors.ToolBorder;
							else if (tabStyle == TabStyle.VisualStudio2005 && !isSelected)
								appearance.ForeColor = SystemColors.ControlDarkDark;
							else
								appearance.ForeColor = SystemColors.ControlText;
						}
						else if (overrideForNewViewStyle)
						{
							if (isSelected)
								appearance.ForeColor = Office2007ColorTable.Colors.TabSelectedForeColor;
							else
								appearance.ForeColor = Office2007ColorTable.Colors.TabNonSelectedForeColor;
						}
						else if (isHotTracked)
						{
							appearance.ForeColor = SystemColors.HotTrack;
						}
						else if (isSelected)
						{
							if (tabStyle == TabStyle.VisualStudio)
							{
                                if (isActive)
								{
									appearance.ForeColor = SystemColors.WindowText;
								}
								else
								{
									appearance.ForeColor = SystemColors.GrayText;
								}
							}
							else if (tabStyle == TabStyle.Office2003)
							{
								appearance.ForeColor = SystemColors.WindowText;
							}
							else
								appearance.ForeColor = SystemColors.ControlText;
						}
						else
						{
							if (tabStyle == TabStyle.VisualStudio)
								appearance.ForeColor = SystemColors.GrayText;
							else
								appearance.ForeColor = SystemColors.ControlText;
						}

                        requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
					}

					// Border Color
					if (Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BorderColor))
					{
						// Office2003 uses the toolbar border colour. VisualStudio2005 and
						// Office2007 use their colour tables, with hot-tracked non-selected tabs
						// getting their own colour under Office2007.
						if (overrideForOldViewStyles)
						{
							appearance.BorderColor = this.Manager.MSColors.ToolBorder;
						}
						else if (overrideForVS2005)
						{
							if (isSelected)
								appearance.BorderColor = VisualStudio2005ColorTable.Colors.TabSelectedBorderColor;
							else
							{
								appearance.BorderColor = VisualStudio2005ColorTable.Colors.TabBorderColor;
							}
						}
						else if (overrideForNewViewStyle)
						{
							if (isHotTracked && !isSelected)
								appearance.BorderColor = Office2007ColorTable.Colors.TabNonSelectedHotTrackedBorderColor;
							else
								appearance.BorderColor = Office2007ColorTable.Colors.TabBorderColor;

                            requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
						}
						else
						{
							// Other styles darken the back colour. A transparent or empty back
							// colour is replaced by Control first, so the border is always derived
							// from an opaque colour.
							Color backColor;

							if (appearance.BackColor == Color.Transparent || appearance.BackColor.IsEmpty)
								backColor = SystemColors.Control;
							else
								backColor = appearance.BackColor;

							appearance.BorderColor = DrawUtility.DarkDark(backColor);
						}

						requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
					}

					// BorderColor3DBase
					if (Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BorderColor3DBase))
					{
						// Same rule as the fallback border colour: the 3D base is the back colour,
						// or Control when that colour is transparent or empty.
						Color backColor;

						if (appearance.BackColor == Color.Transparent  || appearance.BackColor.IsEmpty)
							backColor = SystemColors.Control;
						else
							backColor = appearance.BackColor;

						appearance.BorderColor3DBase = backColor;
						requestedProps = requestedProps & ~AppearancePropFlags.BorderColor3DBase;
					}

					// Office2003 and VisualStudio2005 make the themed element fully transparent
					// unless something already set an alpha.
					if (overrideForOldViewStyle)
					{
						// ThemedElementAlpha
						if (requestedProps.HasFlag(AppearancePropFlags.ThemedElementAlpha)
							&& appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) == false)
						{
							appearance.ThemedElementAlpha = Alpha.Transparent;
							requestedProps = requestedProps & ~AppearancePropFlags.ThemedElementAlpha;
						}
					}

					// TextHAlign
					if (Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.TextHAlign))
					{
						// With the close button on the tab, text is aligned left; otherwise it is
						// centred.
						appearance.TextHAlign = this.SettingsResolved.CloseButtonLocation == TabCloseButtonLocation.Tab ? HAlign.Left : HAlign.Center;
						requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
					}

					// TextVAlign
					if (Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.TextVAlign))
					{
						appearance.TextVAlign = VAlign.Middle;
						requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
					}

					// ImageHAlign
					if (Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.ImageHAlign))
					{
						appearance.ImageHAlign = HAlign.Left;
						requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
					}

					// ImageVAlign
					if (Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.ImageVAlign))
					{
						appearance.ImageVAlign = VAlign.Middle;
						requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;
					}

					// Bold applies under the VisualStudio2005 view style for the tab whose form is
					// active. The check reads the manager's TabGroupSettings.TabStyle, not this
					// group's resolved style.
					if ((Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.FontBold)
						&& viewStyle == ViewStyle.VisualStudio2005)
						&& isActive
						&& this.Manager.TabGroupSettings.TabStyle != TabStyle.VisualStudio2005)
					{
						appearance.FontData.Bold = DefaultableBoolean.True;
						requestedProps = requestedProps & ~AppearancePropFlags.FontBold;
					}

					// Under the VisualStudio2005 view style, an open font name is set to "Tahoma".
					if (Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.FontName)
						&& appearance.FontData.Name != "Tahoma"
						&& viewStyle == ViewStyle.VisualStudio2005)
					{
						appearance.FontData.Name = "Tahoma";
						requestedProps = requestedProps & ~AppearancePropFlags.FontName;
					}
					break;
			}
		}

		#endregion // ResolveDefaultTabPhaseAppearance

		#region AdjustAppearancePropertiesForTabOrientation

		internal void AdjustAppearancePropertiesForTabOrientation( Color topColor, Color bottomColor, ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps )
		{
			// For orientations not listed in the switch, the style stays None and the colours are
			// used as given.
			GradientStyle gradientStyle = GradientStyle.None;
			Color gradientTopColor = topColor;
			Color gradientBottomColor = bottomColor;

			// reverse colors for some tab orientations
			switch ( this.SettingsResolved.TabOrientation )
			{
				// Top and Default tabs use a vertical gradient from topColor to bottomColor.
				case TabOrientation.Default:
				case TabOrientation.TopLeft:
				case TabOrientation.TopRight:
				{
					gradientStyle = GradientStyle.Vertical;
					gradientTopColor = topColor;
					gradientBottomColor = bottomColor;
					break;
				}
				// Bottom tabs reverse the pair so the gradient runs the other way. With an empty
				// bottomColor nothing is reversed and the style stays None: top=A and bottom=Empty
				// give BackColor A, BackColor2 Empty and no gradient.
				case TabOrientation.BottomLeft:
				case TabOrientation.BottomRight:
				{
					if ( ! bottomColor.IsEmpty )
					{
						gradientStyle = GradientStyle.Vertical;
						gradientTopColor = bottomColor;
						gradientBottomColor = topColor;
					}
					break;
				}
				// Left tabs use a horizontal gradient in the given order. Unlike bottom and right
				// tabs, this applies even when bottomColor is empty.
				case TabOrientation.LeftTop:
				case TabOrientation.LeftBottom:
				{
					gradientStyle = GradientStyle.Horizontal;
					gradientTopColor = topColor;
					gradientBottomColor = bottomColor;
					break;
				}
				// Right tabs mirror the left ones by reversing the pair, again only when
				// bottomColor is not empty.
				case TabOrientation.RightTop:
				case TabOrientation.RightBottom:
				{
					if ( ! bottomColor.IsEmpty )
					{
						gradientStyle = GradientStyle.Horizontal;
						gradientTopColor = bottomColor;
						gradientBottomColor = topColor;
					}
					break;
				}
			}

			// back color
			if ( requestedProps.HasFlag( AppearancePropFlags.BackColor ) && appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) == false )
			{
				// Each of the three properties is set only if it was requested and not yet set,
				// and its flag is cleared, so a value supplied earlier by a style or setting is
				// kept.
				appearance.BackColor = gradientTopColor;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

            // back color 2
			if ( requestedProps.HasFlag( AppearancePropFlags.BackColor2 ) && appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) == false )
			{
				appearance.BackColor2 = gradientBottomColor;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
			}

			// gradient
			if ( requestedProps.HasFlag( AppearancePropFlags.BackGradientStyle ) && appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) == false )
			{
				appearance.BackGradientStyle = gradientStyle;
                requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
			}
		}

		#endregion // AdjustAppearancePropertiesForTabOrientation

		#region IsDescendantOf
		internal bool IsDescendantOf( MdiTabGroup tabGroup )
		{
			// The walk starts at this group, so a group counts as its own descendant. IsMinimized
			// and ContainsActiveTab depend on this.
			MdiTabGroup parentCheck = this;

			while( parentCheck != null )
			{
				if ( parentCheck == tabGroup )
					return true;

				parentCheck = parentCheck.Parent;
			}

			return false;
		}
		#endregion IsDescendantOf

		#endregion // Internal

		#region Private

		private bool ContainsActiveTab
		{
			get
			{
				// Without a manager there is no active tab, so no group contains one.
				MdiTab activeTab = this.Manager == null ? null : this.Manager.ActiveTab;

				return activeTab != null && activeTab.IsDescendantOf( this );
			}
		}

		private void ResolveScrollButtonAppearance( ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			UltraTabbedMdiManager manager = this.Manager;

			// The group's scroll button appearance comes first, then the manager's
			// TabGroupSettings.
			if ( this.HasSettings && this.Settings.HasScrollButtonAppearance )
				this.Settings.ScrollButtonAppearance.MergeData( ref appearance, ref requestedProps );

			if ( null != manager && manager.HasTabGroupSettings && manager.TabGroupSettings.HasScrollButtonAppearance )			
				manager.TabGroupSettings.ScrollButtonAppearance.MergeData( ref appearance, ref requestedProps );

			// If all the requested properties got resolved in the previous step, we should exit.
			if (requestedProps == AppearancePropFlags.None)
				return;

			if ( null != manager )
			{
				// A back colour still open is taken from the group's scroll track appearance, so
				// the buttons blend with the track.
				if (   requestedProps.HasFlag(AppearancePropFlags.BackColor) 
					&& !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) 
					)

					this.ResolveScrollTrackAppearance( ref appearance, ref requestedProps);
			}

            // If even that leaves BackColor open under ViewStyle.Office2007, the buttons are drawn
            // transparent.
            if ((requestedProps.HasFlag(AppearancePropFlags.BackColor)
                && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
				&& null != manager
                && manager.ViewStyleResolved == ViewStyle.Office2007)
            {
                appearance.BackColor = Color.Transparent;
            }
		}

		private void ResolveCloseButtonAppearance( ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps, ITabItem tabItem, UIElementButtonState buttonState )
		{
			UltraTabbedMdiManager manager = this.Manager;

			ResolutionOrderInfo roi = StyleUtils.GetResolutionOrderInfo( manager );

			// The object cast makes the null check a plain reference check. The selected tab's
			// close button gets a role of its own.
			bool isSelected = (object)tabItem != null && tabItem == this.SelectedTab;
			
			// The role is chosen once and used for the pressed, hot-tracked and normal passes.
			UIRole closeButtonRole = isSelected ? this.UIRoleSelectedTabItemCloseButton : this.UIRoleCloseButton;
						
			// First resolve the state specific appearance.
			//
			if ( Infragistics.Win.Utilities.IsPressed( buttonState ) )
			{
				if ( null != closeButtonRole && roi.UseStyleBefore )
					closeButtonRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Pressed );

				if ( roi.UseControlInfo )
				{
					if ( this.HasSettings && this.Settings.HasPressedCloseButtonAppearance )
						this.Settings.PressedCloseButtonAppearance.MergeData( ref appearance, ref requestedProps );

					if ( manager != null && manager.HasTabGroupSettings && manager.TabGroupSettings.HasPressedCloseButtonAppearance )
						manager.TabGroupSettings.PressedCloseButtonAppearance.MergeData( ref appearance,ref requestedProps ); 
				}

				if ( null != closeButtonRole && roi.UseStyleAfter )
					closeButtonRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Pressed );
			}

			// State passes run before the normal pass. A button that is pressed and hot-tracked
			// resolves the pressed layers, then the hot-tracked layers, then the normal layers.
			// Each pass wraps group and manager settings between the role's before and after
			// styles.
			if ( Infragistics.Win.Utilities.IsHotTracked( buttonState ) )
			{
				if ( null != closeButtonRole && roi.UseStyleBefore )
					closeButtonRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.HotTracked );

				if ( roi.UseControlInfo )
				{
					if ( this.HasSettings && this.Settings.HasHotTrackCloseButtonAppearance )
						this.Settings.HotTrackCloseButtonAppearance.MergeData( ref appearance, ref requestedProps );

					if ( manager != null && manager.HasTabGroupSettings && manager.TabGroupSettings.HasHotTrackCloseButtonAppearance )
						manager.TabGroupSettings.HotTrackCloseButtonAppearance.MergeData( ref appearance,ref requestedProps ); 
				}

				if ( null != closeButtonRole && roi.UseStyleAfter )
					closeButtonRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.HotTracked );
			}

			// style before
			if ( null != closeButtonRole && roi.UseStyleBefore )
				closeButtonRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			// Normal-state close button appearance from the group and then the manager, the same
			// as for every state.
			if ( roi.UseControlInfo )
			{
				if ( this.HasSettings && this.Settings.HasCloseButtonAppearance )
					this.Settings.CloseButtonAppearance.MergeData( ref appearance, ref requestedProps );

				if ( manager != null && manager.HasTabGroupSettings && manager.TabGroupSettings.HasCloseButtonAppearance )
					manager.TabGroupSettings.CloseButtonAppearance.MergeData( ref appearance,ref requestedProps ); 
			}

			// style after
			if ( null != closeButtonRole && roi.UseStyleAfter )
				closeButtonRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
		}

		private void ResolveTabListButtonAppearance( ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps, UIElementButtonState buttonState )
		{
			UltraTabbedMdiManager manager = this.Manager;

			// Unlike the close button, the tab list button has no group or manager setting for
			// pressed or hot states. Those states come only from the role, and only when styles
			// are in use.
			ResolutionOrderInfo roi = StyleUtils.GetResolutionOrderInfo( manager );

			UIRole tabListRole = this.UIRoleTabListButton;

			// Resolve the versions for pressed and hotrack states.
			//
			if ( null != tabListRole )
			{
				if ( roi.UseStyleBefore || roi.UseStyleAfter )
				{
					if ( Infragistics.Win.Utilities.IsPressed( buttonState ) )
						tabListRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Pressed );

					if ( Infragistics.Win.Utilities.IsHotTracked( buttonState ) )
						tabListRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.HotTracked );
				}
			}

			// style before
			if ( null != tabListRole && roi.UseStyleBefore )
				tabListRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			// Normal state: group settings, then manager settings, between the role's before and
			// after passes.
			if ( roi.UseControlInfo )
			{
				if ( this.HasSettings && this.Settings.HasTabListButtonAppearance )
					this.Settings.TabListButtonAppearance.MergeData( ref appearance, ref requestedProps );

				if ( manager != null && manager.HasTabGroupSettings && manager.TabGroupSettings.HasTabListButtonAppearance )
					manager.TabGroupSettings.TabListButtonAppearance.MergeData( ref appearance,ref requestedProps ); 
			}

			// style after
			if ( null != tabListRole && roi.UseStyleAfter )
				tabListRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
		}

		/// <summary>
		/// Determines whether the supplied property changed info contain a font change.
		/// </summary>
		/// <param name="propChangeInfo">PropChangeInfo object that provides information about the property that's being examined.</param>
		/// <returns>True if the property change has specified a FontData change.</returns>
		private static bool IsFontDataChange( PropChangeInfo propChangeInfo )
		{
			// Returns true for any FontDataPropIds change. For an appearance change it follows the
			// trigger one level down. An AppearancePropIds value counts only if it is FontData or
			// ImageTransparentColor.
			if ( null == propChangeInfo )
				return false;

			if ( propChangeInfo.PropId is FontDataPropIds )
				return true;

			// also check for appearance changes
			if ( propChangeInfo.Source is AppearanceBase && null != propChangeInfo.Trigger )
				return IsFontDataChange( propChangeInfo.Trigger );
            
			if ( propChangeInfo.PropId is AppearancePropIds )
			{
				AppearancePropIds appearancePropId = (AppearancePropIds)propChangeInfo.PropId;

				return AppearancePropIds.FontData == appearancePropId || AppearancePropIds.ImageTransparentColor == appearancePropId;
			}

			return false;
		}

		private void NotifyTabManager(TabbedMdiPropertyIds propertyChanged, PropChangeInfo propChangeInfo)
		{
			// Filters in order: no info, an id from another enumeration, or a change from the
			// child groups collection do nothing. A change from the tabs collection with a trigger
			// goes to ProcessTabChangeNotification per tab.
			if (propChangeInfo == null)
				return;

			if (propChangeInfo.PropId is TabbedMdiPropertyIds == false)
				return;

			// Changes of the tab groups collection are handled through the manager's
			// DirtyGroupPosition so they are not processed here.
			// 
			if ( this.tabGroups == propChangeInfo.Source )
				return;

			TabbedMdiPropertyIds propId = (TabbedMdiPropertyIds)propChangeInfo.PropId;

			// If the change came from an MdiTab, only that tab is dirtied; for example, a changed
			// Text calls DirtyTabItem(tab, true, true, false). The whole tab manager is left
			// alone.
			if (propChangeInfo.Source == this.tabs && propChangeInfo.Trigger != null && this.ProcessTabChangeNotification(propChangeInfo.Trigger))
				return;

			// A direct change uses the fixed mapping. A nested change uses the trigger-aware
			// overload, except when it comes from the tabs collection without an MdiTab source.
			if (propChangeInfo.Trigger == null)
				this.DirtyTabManager(MdiTabGroup.GetTabChangeType(propId));
			else
			{
				// don't dirty manager if a tab was simply added to a tab group
				if (propChangeInfo.Source != this.tabs)
					this.DirtyTabManager(MdiTabGroup.GetTabChangeType(propId, propChangeInfo.Trigger));
			}
		}

		private bool ProcessTabChangeNotification(PropChangeInfo propChangeInfo)
		{
			// Returns false for triggers that are not MdiTab changes, so NotifyTabManager handles
			// them. Otherwise it handles the change here and returns true, whether or not anything
			// was dirtied.
			if ((propChangeInfo.Source is MdiTab) == false)
				return false;

			MdiTab source = propChangeInfo.Source as MdiTab;

			// Reads the trigger returned by FindTrigger(null) to learn which of the tab's
			// properties changed.
			PropChangeInfo trigger = propChangeInfo.FindTrigger(null);

			if (trigger.PropId is TabbedMdiPropertyIds && (TabbedMdiPropertyIds)trigger.PropId == TabbedMdiPropertyIds.Text)
				this.DirtyTabItem(source, true, true, false);
			else if (trigger.PropId is AppearancePropIds)
			{
				AppearancePropIds apropId = (AppearancePropIds)trigger.PropId;

				// Text alignment changes the text layout, image alignment and Image change the
				// image, and ImageTransparentColor changes both. Any other appearance property
				// only repaints the tab.
				switch (apropId)
				{
					case AppearancePropIds.TextHAlign:
					case AppearancePropIds.TextVAlign:
						this.DirtyTabItem(source, true, true, false);
						break;
					case AppearancePropIds.ImageHAlign:
					case AppearancePropIds.ImageVAlign:
					case AppearancePropIds.Image:
						this.DirtyTabItem(source, true, false, true);
						break;
					case AppearancePropIds.ImageTransparentColor:
						this.DirtyTabItem(source, true, true, true);
						break;
					default:
						this.DirtyTabItem(source, true, false, false);
						break;
				}
			}
			else if (trigger.PropId is TabbedMdiPropertyIds)
			{
				TabbedMdiPropertyIds tabPropId = (TabbedMdiPropertyIds)trigger.PropId;

				// Showing or hiding the form icon changes the tab's image.
				if (tabPropId == TabbedMdiPropertyIds.DisplayFormIcon)
					this.DirtyTabItem(source, true, false, true);
				else if (tabPropId == TabbedMdiPropertyIds.AllowClose)
				{
					// An AllowClose change causes a repaint only when it concerns the selected
					// tab; other tabs are left as they are.
					if (source == this.SelectedTab)
						this.DirtyTabManager(TabManagerChangeType.Invalidate);
				}
				else
				{
					// Other ids go through the fixed map, and AllMetrics becomes both textChanged
					// and imageChanged. For example, TabWidth gives AllMetrics|Invalidate, so
					// DirtyTabItem(tab, true, true, true) is called.
					TabManagerChangeType changeType = MdiTabGroup.GetTabChangeType(tabPropId);

					bool allMetrics = (changeType & TabManagerChangeType.AllMetrics) != 0;
					bool invalidate = (changeType & TabManagerChangeType.Invalidate) != 0;

					if (allMetrics || invalidate)
						this.DirtyTabItem(source, invalidate, allMetrics, allMetrics);
				}
			}

			return true;
		}

		private void DisposeTabManager()
		{
			// The handlers are removed before Dispose. The -= lines build new delegates, which
			// still remove the subscriptions because delegates compare by target and method. The
			// field is set to null so that TabManager builds a new instance.
			if (this.tabManager != null)
			{
				this.tabManager.SelectedTabItemChanging -= new Infragistics.Win.UltraWinTabs.TabManager.SelectedTabItemChangingEventHandler(this.OnTabManagerSelectedTabItemChanging);
				this.tabManager.SelectedTabItemChanged -= new Infragistics.Win.UltraWinTabs.TabManager.SelectedTabItemChangedEventHandler(this.OnTabManagerSelectedTabItemChanged);
				this.tabManager.TabScrolling -= new Infragistics.Win.UltraWinTabs.TabScrollingEventHandler(this.OnTabManagerTabScrolling);
				this.tabManager.TabScrolled -= new Infragistics.Win.UltraWinTabs.TabScrolledEventHandler(this.OnTabManagerTabScrolled);
				this.tabManager.TabItemMoving -= new Infragistics.Win.UltraWinTabs.TabManager.TabItemMovingEventHandler(this.OnTabManagerTabMoving);
				this.tabManager.TabItemMoved -= new Infragistics.Win.UltraWinTabs.TabManager.TabItemMovedEventHandler(this.OnTabManagerTabMoved);

				this.tabManager.Dispose();
				this.tabManager = null;
			}
		}

		#region Next/Previous

		private static MdiTabGroup GetLeafTabGroup( MdiTabGroup startTabGroup, bool previous )
		{
			// Moving forward from a group with children goes to its first leaf. Moving backward
			// never goes into the starting group's own children, because they come after it in
			// depth-first order.
			if ( ! previous && startTabGroup.HasTabGroups )
			{
				return UltraTabbedMdiManager.GetFirstLeafTabGroup( startTabGroup.TabGroups );
			}

			return GetLeafTabGroupHelper( startTabGroup, previous );
		}

		private static MdiTabGroup GetLeafTabGroupHelper( MdiTabGroup startTabGroup, bool previous )
		{
			// Needs ParentCollection to be non-null, which holds for any group that has a parent
			// or a manager.
			MdiTabGroupsCollection collection = startTabGroup.ParentCollection;

			int increment = previous ? -1 : 1;
			int newIndex = startTabGroup.Index + increment;

			// A sibling on the requested side is used directly, or by its last leaf when moving
			// backward and its first leaf when moving forward. With root [A(A1, A2), B], the next
			// leaf after A2 is B, and the previous leaf before B is A2.
			if ( newIndex >= 0 && newIndex < collection.Count )
			{
				MdiTabGroup tabGroup = collection[newIndex];

				return tabGroup.HasTabGroups ? 
					previous ? 
						UltraTabbedMdiManager.GetLastLeafTabGroup( tabGroup.TabGroups ) :
						UltraTabbedMdiManager.GetFirstLeafTabGroup( tabGroup.TabGroups ) :
					tabGroup;
			}

			// At the last root group nothing follows, so the result is null. Otherwise the search
			// moves up one level and continues from the parent.
			if ( startTabGroup.Parent == null )
				return null;

			return GetLeafTabGroupHelper( startTabGroup.Parent, previous );
		}

		#endregion Next/Previous

		#region Event Handling

		private void OnTabManagerSelectedTabItemChanging( object sender, TabManager.SelectedTabItemChangingEventArgs e )
		{
			// Selections made by InitializeSelectedTab raise no TabSelecting event.
			if (this.isInitializingSelectedTab)
				return;

			if (null == this.Manager)
				return;

			CancelableMdiTabEventArgs ea = new CancelableMdiTabEventArgs( e.TabItem as MdiTab );
			this.Manager.InvokeEvent( TabbedMdiEventIds.TabSelecting, ea );
			// A cancel from the TabSelecting handler is applied only when the manager allows the
			// selection of this tab to be cancelled.
			bool allowCancel = this.Manager.CanAllowSelectionCancel( e.TabItem as MdiTab );
			if ( ea.Cancel && allowCancel )
				e.Cancel = true;
		}

		private void OnTabManagerSelectedTabItemChanged(object sender, TabManager.SelectedTabItemChangedEventArgs e)
		{
			if (this.isInitializingSelectedTab)
				return;

			if (null == this.Manager)
				return;

			// The child form is activated first, and only when the manager allows it. Then
			// TabSelected is raised.
			if (this.Manager.AllowSelectedTabActivation)
				this.Manager.ActivateMdiChild(e.TabItem as MdiTab, false, false, false, true);

			MdiTabEventArgs args = new MdiTabEventArgs( e.TabItem as MdiTab );
			this.Manager.InvokeEvent( TabbedMdiEventIds.TabSelected, args );

            // Send the accessibility notification for the tab selection change.
            //
            if ( null != this.SelectedTab )
            {
                // The accessibility event is sent through the control of the selected tab's own
                // group, using the tab's index, and is skipped if that control is null.
                MdiTabGroupControl tabGroupControl = 
                    this.SelectedTab.TabGroup.Manager.GetTabGroupControl( this.SelectedTab.TabGroup );

                if ( null != tabGroupControl )
                    tabGroupControl.AccessibilityNotifyClientsInternal(
                        System.Windows.Forms.AccessibleEvents.Selection, this.SelectedTab.Index );
            }
		}

		private void OnTabManagerTabScrolling(object sender, TabScrollingEventArgs e)
		{
			if (null == this.Manager)
				return;

			// Forwards the tab manager's scroll request as a group event, so handlers see this
			// group, the direction and the increment. A cancel is passed back.
			MdiTabGroupScrollingEventArgs args = new MdiTabGroupScrollingEventArgs(
				this, e.ScrollType, e.ScrollIncrement);

			this.Manager.InvokeEvent( TabbedMdiEventIds.TabGroupScrolling, args );

			if (args.Cancel)
				e.Cancel = true;
		}

		private void OnTabManagerTabScrolled(object sender, TabScrolledEventArgs e)
		{
			if (null == this.Manager)
				return;

			MdiTabGroupScrolledEventArgs args = new MdiTabGroupScrolledEventArgs(
				this, e.ScrollType, e.ScrollIncrement );

			this.Manager.InvokeEvent( TabbedMdiEventIds.TabGroupScrolled, args );
		}

		private void OnTabManagerTabMoving(object sender, TabManager.TabItemMovingEventArgs e)
		{
		}

		private void OnTabManagerTabMoved(object sender, TabManager.TabItemMovedEventArgs e)
		{
		}
		#endregion Event Handling

		#endregion Private

		#region MdiTabGroupManager Class
		
		/// <summary>
		/// Manager for the tab group
		/// </summary>
		protected class MdiTabGroupManager : Infragistics.Win.UltraWinTabs.TabManager
		{
			#region Constructors
	
			/// <summary>
			/// MdiTabGroupManager contructor
			/// </summary>
			/// <param name="tabGroup">the owning tab group</param>
			public MdiTabGroupManager( MdiTabGroup tabGroup ) : base( (ITabProvider)tabGroup )
			{
			}
			#endregion // Constructors

			#region Properties

			/// <summary>
			/// The owning tab group
			/// </summary>
			public MdiTabGroup TabGroup
			{
				// Null if the provider is not an MdiTabGroup. Manager and CloseButtonLocation
				// check for that, but most overrides here assume a group.
				get { return this.TabProvider as MdiTabGroup; }
			}

			/// <summary>
			/// The owning tab group's manager
			/// </summary>
			[
			Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
			]
			public UltraTabbedMdiManager Manager
			{
				get
				{
					// Delegates to the group, so the same manager rules apply: null if the group
					// is missing or has no manager.
					if ( this.TabGroup != null )
						return this.TabGroup.Manager;

					return null;
				}
			}

			/// <summary>
			/// Returns the alignment of the close button.
			/// </summary>
			protected internal override VAlign ButtonAlignment
			{
				get { return VAlign.Middle; }
			}

			/// <summary>
			/// Returns true if partial tabs should be shown within the tab row.
			/// </summary>
			/// <seealso cref="MdiTabGroupSettings.ShowPartialTabs"/>
			protected internal override bool ShowPartialTabs
			{
				// Partial tabs and the tab list button follow the group's resolved settings, not
				// the base defaults.
				get { return this.TabGroup.SettingsResolved.ShowPartialTabs; }
			}

			/// <summary>
			/// Returns whether the tab list button should be displayed.
			/// </summary>
			/// <seealso cref="MdiTabGroupSettings.ShowTabListButton"/>
			protected internal override bool ShowTabListButton
			{
				get { return this.TabGroup.SettingsResolved.ShowTabListButton; }
			}

			/// <summary>
			/// Space, in pixels, to leave after the tab listing.
			/// </summary>
			protected internal override int SpaceAfterTabs
			{
				get 
				{
					// A value set on SpaceAfterTabs replaces the base spacing. The default leaves
					// the base value, and SpaceBeforeTabs below works the same way.
					if ( !this.TabGroup.SettingsResolved.SpaceAfterTabs.IsDefault )
						return this.TabGroup.SettingsResolved.SpaceAfterTabs.Value;

					return base.SpaceAfterTabs;
				}
			}

			/// <summary>
			/// Space, in pixels, to leave before the tab listing.
			/// </summary>
			protected internal override int SpaceBeforeTabs
			{
				get
				{
					if ( !this.TabGroup.SettingsResolved.SpaceBeforeTabs.IsDefault )
						return this.TabGroup.SettingsResolved.SpaceBeforeTabs.Value;

					return base.SpaceBeforeTabs;
				}
			}

			/// <summary>
			/// Gets the menu style for the TabListContextMenu
			/// </summary>
			protected override MenuStyle TabListContextMenuStyle				
			{ 
				get
				{
					// Standard is assumed without a manager, and Standard, like any other view
					// style not listed, gives the OfficeXP menu style.
					ViewStyle vStyle = this.Manager != null ? this.Manager.ViewStyleResolved : ViewStyle.Standard;

					if ( vStyle == ViewStyle.VisualStudio2005 )
						return MenuStyle.VisualStudio2005;

					if ( vStyle == ViewStyle.Office2007 )
						return MenuStyle.Office2007;
					
					if ( vStyle == ViewStyle.Office2003 )
						return MenuStyle.Office2003;

					return MenuStyle.OfficeXP;
				}
			}

			/// <summary>
			/// Returns the margins of the tab area.
			/// </summary>
			/// <remarks>
			/// <para class="body">The <b>TabAreaMargins</b> property sets the amount of extra space in pixels which is left outside the tab group's tab area.</para>
			/// </remarks>
			protected internal override Margins TabAreaMargins
			{
				get { return this.TabGroup.SettingsResolved.TabAreaMargins; }
			}

			/// <summary>
			/// Returns the text rendering mode
			/// </summary>
			protected override Infragistics.Win.TextRenderingMode TextRenderingMode
			{
				get 
				{ 
					// Text rendering follows the manager's setting when a manager exists.
					if (this.Manager != null)
						return this.Manager.TextRenderingMode;

					return base.TextRenderingMode;
				}
			}

			/// <summary>
			/// Returns the ComponentRole this tab group should use for component role styling.
			/// </summary>
			protected override Infragistics.Win.AppStyling.ComponentRole ComponentRole
			{
				get 
				{
					UltraTabbedMdiManager manager = this.Manager;
					
					// Without a manager no component role is available, so null is returned.
					if ( null == manager )
						return null;

					return manager.ComponentRole;
				}
			}

			/// <summary>
			/// Returns whether the close button should be displayed and where it should be located.
			/// </summary>
			protected override TabCloseButtonLocation CloseButtonLocation 
			{
				get
				{
					if ( null != this.TabGroup )
						return this.TabGroup.SettingsResolved.CloseButtonLocation;
					else
						return base.CloseButtonLocation;
				}
			}

			/// <summary>
			/// Determines whether datetips should be displayed for touch enabled platforms.
			/// </summary>
			public override bool TouchMetricsEnabled
			{
				get
				{
					// Needs both the group and its manager; there is no null check here.
					return this.TabGroup.Manager.AreTouchMetricsEnabled;
				}
			}

			#endregion // Properties

			#region Protected Methods

			/// <summary>
			/// Creates a new drag manager for this tab group.
			/// </summary>
			/// <returns>A new MdiTabDragManager</returns>
			protected override TabDragManager CreateDragManager( )
			{
				// Every drag in this group's tab row is handled by MdiTabDragManager, which can
				// move tabs across groups and create new groups.
				return new MdiTabDragManager( this.TabGroup, this );
			}

			/// <summary>
			/// Resolves the tab's close button appearance.  This method delegates to the group's method.
			/// </summary>
			protected internal override void ResolveCloseButtonAppearance( ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps, ITabItem tabItem, UIElementButtonState buttonState )
			{
				// Close button and tab list button requests go to the group's private resolvers,
				// so the roles and settings layers are resolved in one place.
				this.TabGroup.ResolveCloseButtonAppearance( ref appearance, ref requestedProps, tabItem, buttonState );
			}

			/// <summary>
			/// Resolves the appearance for the tab list button
			/// </summary>
			/// <param name="appearance">The appearance of the tab list button</param>
			/// <param name="requestedProps">A flag to determine which properties of the appearance have been resolved</param>
			/// <param name="buttonState">The state of the button</param>
			protected internal override void ResolveTabListButtonAppearance( ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps, UIElementButtonState buttonState )
			{
				this.TabGroup.ResolveTabListButtonAppearance( ref appearance, ref requestedProps, buttonState );
			}

			/// <summary>
			/// Called when the tab's close button is clicked.
			/// </summary>
			/// <param name="tab">Tab item</param>
			/// <param name="reason">Close reason</param>
			protected internal override void CloseButtonClick( ITabItem tab, Infragistics.Win.UltraWinTabs.TabCloseReason reason )
			{
				// If in design mode then don't close the MdiTab.
				//
				if ( null != this.TabGroup && null != this.TabGroup.Manager
					&& this.TabGroup.Manager.IsDesignMode )
					return;

				// A tab that is null or not an MdiTab falls back to the selected tab, so a close
				// button not tied to one tab still closes the current one.
				MdiTab mdiTab = tab as MdiTab;
				mdiTab = null != mdiTab ? mdiTab : this.SelectedTabItem as MdiTab;
				if ( null != mdiTab )
					mdiTab.Close( reason );
			}

			/// <summary>
			/// Called when a tab has been clicked with a mouse button.
			/// </summary>
			/// <param name="element">Element that was clicked</param>
			/// <param name="tab">Tab item</param>
			/// <param name="e">Mouse event args</param>
			/// <returns>True to ignore the event</returns>
			protected internal override bool MouseDownTab( UIElement element, Infragistics.Win.UltraWinTabs.ITabItem tab, MouseEventArgs e )
			{
				// A right-button press goes through TabClick and returns true, so the base
				// mouse-down handling does not run for it.
				if ( MouseButtons.Right == e.Button )
				{
					this.TabClick( tab );
					return true;
				}
				
				return base.MouseDownTab( element, tab, e );
			}

			/// <summary>
			/// Event raised when a tab has been clicked with a mouse button.
			/// </summary>
			/// <param name="tab">Tab item</param>
			protected internal override void TabClick( ITabItem tab )
			{
				// The base click runs first. Only a tab that is selected afterwards has its child
				// form activated.
				base.TabClick( tab );

				MdiTab mdiTab = tab as MdiTab;
				if ( null != mdiTab )
				{
					// Only activate the MDI child if the tab is the selected tab.
					if ( mdiTab.IsSelected )
						mdiTab.Activate();
				}
			}

			/// <summary>
			/// Called when the an image for a tab is needed.
			/// </summary>
			/// <param name="tab">Tab item</param>
			/// <returns>Image list to show the image from</returns>
			protected internal override ImageList GetImageList( ITabItem tab )
			{
				MdiTab mdiTab = tab as MdiTab;
				// A custom tab that has its own image uses its own image list. All other tabs use
				// the base lookup.
				if ( mdiTab != null && mdiTab.IsCustomTab )
					if ( mdiTab.CustomMdiTab.HasTabImage )
						return mdiTab.CustomMdiTab.ImageList;

				return base.GetImageList( tab );
			}

			/// <summary>
			/// Returns the image color map for the tab's image.
			/// </summary>
			/// <param name="tab">Tab item</param>
			/// <param name="appearanceImage">Image returned from the ResolveAppearance method of the tab</param>
			/// <returns>Image color array</returns>
			protected internal override ColorMap[] GetImageColorMapTable( ITabItem tab, object appearanceImage )
			{
				// No image means no colour remapping.
				if ( null == appearanceImage )
					return null;

				MdiTab mdiTab = tab as MdiTab;

				ICustomMdiTab mdiCustomTab = null == mdiTab ? null : mdiTab.CustomMdiTab;				

				// For a custom tab with its own image, the tab's transparent colour is used,
				// except when the image comes from the image list (not a ready Image) and the list
				// has its own non-transparent TransparentColor. For example, an image-list index
				// with a Magenta list colour maps Magenta to Transparent.
				if ( null != mdiCustomTab && mdiCustomTab.HasTabImage )
				{
					// Use the transparent color of the image list when the image comes from it.
					Color imageColor = mdiCustomTab.ImageTransparentColor;

					if ( mdiCustomTab.ImageList != null && 
						! ( appearanceImage is System.Drawing.Image ) && 
						mdiCustomTab.ImageList.TransparentColor != Color.Transparent )
						imageColor = mdiCustomTab.ImageList.TransparentColor;

					// If the chosen colour is already Transparent there is nothing to map, and
					// null is returned.
					if ( imageColor != Color.Transparent )
					{
						ColorMap colorMap = new ColorMap();
						colorMap.NewColor = Color.Transparent;
						colorMap.OldColor = imageColor;
						return new ColorMap[] { colorMap };
					}

					return null;
				}
				else
					return base.GetImageColorMapTable( tab, appearanceImage );
			}

			/// <summary>
			/// Returns the image to display in the tab list menu for the tab item.
			/// </summary>
			/// <param name="tab">Tab item</param>
			/// <returns>Image to display in the tab list menu for the tab item</returns>
			protected override System.Drawing.Image GetTabListItemImage( ITabItem tab )
			{
				// Returns the base image unchanged.
				System.Drawing.Image image = base.GetTabListItemImage( tab );

				return image;
			}

			/// <summary>
			/// Returns the TabGroup role for the specified role.
			/// </summary>
			/// <param name="role">The TabRole for which to retrieve the UIRole.</param>
			/// <returns>The UIRole for the specified role.</returns>
			protected internal override UIRole GetRole( TabRole role )
			{
				if ( this.TabGroup == null )
					return base.GetRole( role );

				// Area and button roles come from the group, so the orientation-dependent choices
				// stay in UIRoleTabArea and the related properties. Unlisted roles fall back to
				// the base.
				switch ( role )
				{
					case TabRole.ClientArea:
						return this.TabGroup.UIRoleTabClientArea;

					case TabRole.SelectedTabItemCloseButton:
						return this.TabGroup.UIRoleSelectedTabItemCloseButton;

					case TabRole.CloseButton:
						return this.TabGroup.UIRoleCloseButton;

					case TabRole.TabListButton:
						return this.TabGroup.UIRoleTabListButton;

					case TabRole.ItemArea:
						return this.TabGroup.UIRoleTabArea;

					default:
						return base.GetRole( role );
				}
			}

			/// <summary>
			/// Returns the appearance role for the specified tab item.
			/// </summary>
			/// <param name="item">The tab item whose role is being requested.</param>
			/// <returns>The UIRole for the specified tab item.</returns>
			/// <remarks>
			/// <p>Overriding this method allows derived classes to return a different role for the specified tab item. 
			/// <b>Note:</b> any AppearanceData properties explicitly set on the tab's AppearanceHolder will take precedent over
			/// this role.</p>
			/// </remarks>
			protected internal override UIRole GetTabItemRole(ITabItem item)
			{
				// MdiTabs use their own role; any other item uses the base role.
				MdiTab mdiTabItem = item as MdiTab;
				if (mdiTabItem == null)
					return base.GetTabItemRole(item);

				return mdiTabItem.UIRole;
			}

			/// <summary>
			/// This method is called if a glow is about to be drawn around the tab. 
			/// </summary>
			/// <param name="tab">The tab which is being drawn.</param>
			/// <param name="shouldDraw">Specifies whether a glow should be drawn.</param>
			/// <param name="glowColor">Specifies the color of the glow.</param>
			/// <param name="glowOrientation">Specifies the orientation relative to the tab of the glow.</param>
			/// <param name="circleExtentPercentage">Specifies the percentage of the tab that the glow will cover.</param>
			/// <param name="firstFalloff">Specifies the length of the ambient glow in pixels.</param>
			/// <param name="secondFalloff">Specifies the length of the distributed glow in percentage form (0 to 100).</param>
			/// <param name="drawAmbientGlow">Specifies whether the tab draws a diffused "halo" that surrounds the entire tab.</param>
			protected internal override void ShouldDrawGlow(ITabItem tab, out bool shouldDraw, out Color glowColor, out GlowOrientation glowOrientation, out int circleExtentPercentage, out int firstFalloff, out int secondFalloff, out bool drawAmbientGlow)
			{
				// The custom glow is drawn only for ViewStyle.Office2007 with the Office2007Ribbon
				// tab style, on the non-selected, hot-tracked tab, and only while the group's flag
				// says that tab's background came from the defaults. That flag holds whatever the
				// latest ResolveDefaultTabPhaseAppearance call on this group left.
				if (this.Manager.ViewStyleResolved == ViewStyle.Office2007 && this.TabGroup.SettingsResolved.TabStyle == TabStyle.Office2007Ribbon &&
					tab.HotTrack && this.TabGroup.HotTrackTab == tab && this.TabGroup.SelectedTab != tab && this.TabGroup.IsDefaultNonSelectedHotTrackedAppearance)
				{
					shouldDraw = true;
					glowColor = Office2007ColorTable.Colors.TabNonSelectedHotTrackedGlowColor;

					drawAmbientGlow = false;

					// The Black scheme uses a tighter glow (40%, 5 and 100) with an ambient halo.
					// The other schemes use 80%, 50 and 90 with no halo.
					if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black)
					{
						circleExtentPercentage = 40;
						firstFalloff = 5;
						secondFalloff = 100;

						drawAmbientGlow = true;
					}
					else
					{
						circleExtentPercentage = 80;
						firstFalloff = 50;
						secondFalloff = 90;
					}

					// The glow side depends on tab orientation, and Blue or Silver use the
					// opposite side from the other schemes. For example, top tabs glow at the
					// Bottom in Blue or Silver and at the Top otherwise.
					switch (this.TabGroup.SettingsResolved.TabOrientation)
					{
						case TabOrientation.BottomLeft:
						case TabOrientation.BottomRight:

							if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue ||
								Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Silver)
							{
								glowOrientation = GlowOrientation.Top;
							}
							else
							{
								glowOrientation = GlowOrientation.Bottom;
							}

							break;

						case TabOrientation.LeftTop:
						case TabOrientation.LeftBottom:

							if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue ||
								Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Silver)
							{
								glowOrientation = GlowOrientation.Right;
							}
							else
							{
								glowOrientation = GlowOrientation.Left;
							}

							break;

						case TabOrientation.RightTop:
						case TabOrientation.RightBottom:

							if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue ||
								Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Silver)
							{
								glowOrientation = GlowOrientation.Left;
							}
							else
							{
								glowOrientation = GlowOrientation.Right;
							}

							break;

						default:

							if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue ||
								Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Silver)
							{
								glowOrientation = GlowOrientation.Bottom;
							}
							else
							{
								glowOrientation = GlowOrientation.Top;
							}

							break;
					}
				}
				else
				{
					base.ShouldDrawGlow(tab, out shouldDraw, out glowColor, out glowOrientation, out circleExtentPercentage, out firstFalloff, out secondFalloff, out drawAmbientGlow);
				}
			}

			/// <summary>
			/// Determines if a tab's close button should be displayed.
			/// </summary>
			/// <param name="tab">The tab whose close button information is being requested.</param>
			/// <returns>True if the tab close button should be displayed; False otherwise.</returns>
			protected internal override bool CanCloseTab(ITabItem tab)
			{
				// A non-MdiTab falls back to the selected tab. With no tab at all the close button
				// is not shown, and otherwise the tab's resolved AllowClose decides.
				MdiTab mdiTab = tab as MdiTab ?? this.SelectedTabItem as MdiTab;
				return null != mdiTab && mdiTab.SettingsResolved.AllowClose;
			}

			/// <summary>
			/// Gets the CloseButtonAlignment of the specified tab or the value from the owner TabManager.
			/// </summary>
			protected override TabCloseButtonAlignment GetCloseButtonAlignment(ITabItem tab)
			{
				// Close button alignment and visibility come from the MdiTab's resolved settings,
				// and from the base for other items.
				MdiTab mdiTab = tab as MdiTab;
				if (mdiTab == null)
					return base.GetCloseButtonAlignment(tab);

				return mdiTab.SettingsResolved.CloseButtonAlignment;
			}

			/// <summary>
			/// Gets the CloseButtonVisibility of the specified tab or the value from the owner TabManager.
			/// </summary>
			protected override TabCloseButtonVisibility GetCloseButtonVisibility(ITabItem tab)
			{
				MdiTab mdiTab = tab as MdiTab;
				if (mdiTab == null)
					return base.GetCloseButtonVisibility(tab);

				return mdiTab.SettingsResolved.CloseButtonVisibility;
			}

			#endregion // Protected Methods
		}
		
		#endregion MdiTabGroupManager Class

		#region MdiTabDragManager Class

		/// <summary>
		/// Drag manager for the tab group.
		/// </summary>
		protected class MdiTabDragManager : TabDragManager, IMessageFilter
		{
			#region Enums

			/// <summary>
			/// Which part of a group's region the mouse is over. GetTabGroupArea checks the
			/// control, then the splitter, then the form rectangle.
			/// </summary>
			private enum TabGroupArea
			{
				TabGroupControl,
				Splitter,
				Form,
				None
			}

			/// <summary>
			/// The edge areas cause a new group to be created on that side. Middle means no new
			/// group.
			/// </summary>
			private enum TabGroupDropArea
			{
				LeftEdge,
				TopEdge,
				RightEdge,
				BottomEdge,
				Middle
			}

			#endregion // Enums

			#region Private Class Variables

			/// <summary>
			/// Keyboard message range used by PreFilterMessage. WM_KEYFIRST and WM_KEYDOWN share a
			/// value, so the range begins with key-down.
			/// </summary>
			private const int WM_KEYFIRST = 0x0100;
			private const int WM_KEYDOWN = 0x0100;
			private const int WM_KEYLAST = 0x0108;

			private MdiTabGroup owningTabGroup;
			/// <summary>
			/// Cursors are loaded on first use from embedded resources. Each cursor and the stream
			/// it was read from are kept together and released together in DragEnded.
			/// </summary>
			private Cursor dragCursor;
			private System.IO.Stream dragCursorStream;
			private Cursor noDragCursor;
			private System.IO.Stream noDragCursorStream;
			/// <summary>
			/// Set only after AddMessageFilter succeeds, so the filter is never added twice or
			/// removed without having been added.
			/// </summary>
			private bool messageFilterAdded = false;
			/// <summary>
			/// True for the duration of ProcessDrop. It keeps IsDragging true and makes CancelDrag
			/// do nothing while the drop is applied.
			/// </summary>
			private	bool	isProcessingDrop;

			/// <summary>
			/// The drop target, action and index last accepted by InvokeDragOver or
			/// ProcessTabRowAreaDrop. ProcessDrop applies them, and DragEnded clears them.
			/// </summary>
			private MdiTabGroup		dropTabGroup;
			private MdiTabDropAction	dropAction = MdiTabDropAction.None;
			private int						dropTabIndex;
			/// <summary>
			/// Set to int.MinValue in InitiateDrag, so the first mouse move never matches it and is
			/// always processed.
			/// </summary>
			private System.Drawing.Point	lastScreenPt = Point.Empty;
			/// <summary>
			/// Reset on every mouse move and set again only inside the tab-row scroll range.
			/// OnScrollTimerTick scrolls only while it is not None.
			/// </summary>
			private DragScrollDirection		scrollDirection;

			// The original locations of the tabs so they can be restored if the user
			// drops the mdi child form outside the tabbed mdi area.
			//
			private System.Collections.Specialized.HybridDictionary originalIndexes = null;
			/// <summary>
			/// Where the dragged tab started. RestoreTabPosition uses it, and ProcessDrop needs it
			/// to be non-null.
			/// </summary>
			private MdiTabGroup originalSrcTabGroup = null;
			private int originalTabIndex;
			private MdiTab originalFirstDisplayedTab;

			/// <summary>
			/// The frame currently drawn. Drawing the same reversible frame a second time erases
			/// it, which is how ShowDropRect removes the old one.
			/// </summary>
			private Rectangle previousDropRect = Rectangle.Empty;

			/// <summary>
			/// Edge chosen by the last accepted new-group drop. ProcessDrop uses it to pick the new
			/// group's orientation and side.
			/// </summary>
			private TabGroupDropArea dropNewGroupArea = TabGroupDropArea.Middle;

			#endregion // Private Class Variables

			#region Constructor

			/// <summary>
			/// MdiTabDragManager constructor
			/// </summary>
			/// <param name="tabGroup">Owning tab group</param>
			/// <param name="tabManager">Owning tab manager</param>
			public MdiTabDragManager( MdiTabGroup tabGroup, Infragistics.Win.UltraWinTabs.TabManager tabManager ) : base( tabManager )
			{
				// A drag manager always needs its group, because nearly every method reaches the
				// manager through it.
				if ( null == tabGroup )
				{
					throw new ArgumentNullException( SR.GetString("LE_V2_Exception_13"), SR.GetString("LE_V2_Exception_14") );
				}

				this.owningTabGroup = tabGroup;
			}
			#endregion // Constructor

			#region Public Properties

			/// <summary>
			/// Owning tab group.
			/// </summary>
			public MdiTabGroup TabGroup
			{
				get { return this.owningTabGroup; }
			}

			#endregion // Public Properties

			#region Private Properties

			private Cursor DragCursor
			{
				get
				{
					// Loaded from the "CursorDragMono.cur" resource on first use. The stream is
					// kept in a field until DragEnded closes it.
					if ( this.dragCursor == null )
					{
						Type type = typeof(MdiTabGroup);
						this.dragCursorStream = type.Assembly.GetManifestResourceStream( type, "CursorDragMono.cur" );
						this.dragCursor = new Cursor( this.dragCursorStream );
					}

					return this.dragCursor;
				}
			}

			private Cursor NoDragCursor
			{
				get
				{
					if ( this.noDragCursor == null )
					{
						Type type = typeof(MdiTabGroup);
						this.noDragCursorStream = type.Assembly.GetManifestResourceStream( type, "CursorNoDragMono.cur" );
						this.noDragCursor = new Cursor( this.noDragCursorStream );
					}

					return this.noDragCursor;
				}
			}

			/// <summary>
			/// Returns true while we are either processing a drag opeation or processing the drop of the tab
			/// </summary>
			public override bool IsDragging
			{
				// Stays true during ProcessDrop, so hot tracking and keyboard filtering act as if
				// the drag were still running.
				get
				{
					return base.IsDragging || this.isProcessingDrop;
				}
			}

			/// <summary>
			/// Determines whether scrolling is allowed.
			/// </summary>
			protected virtual bool AllowScroll { get { return true; } }

			/// <summary>
			/// The minimum scroll distance (in pixels).
			/// </summary>
			/// <remarks>
			/// When an edge of the group tab area is hot-tracked, the group may need to scroll.  This property sets the minimum distance in pixels from the edge to be checked for hot-tracking. 
			/// </remarks>		
			protected virtual int ScrollDistanceMinimum	{ get { return -20; } }

			/// <summary>
			/// The maximum scroll distance (in pixels).
			/// </summary>
			/// <remarks>
			/// <para class="body">When an edge of the tab area of the group is hot-tracked, the group may need to scroll.  This property sets the maximum distance in pixels from the edge to be cheked for hot-tracking. </para>
			/// </remarks>
			protected virtual int ScrollDistanceMaximum	{ get { return 0; } }

			private MdiTabDragStyle TabDragStyle
			{
				get
				{
					// None when the dragged item is not an MdiTab with a manager. Otherwise it is
					// the tab's resolved AllowDrag.
					MdiTab mdiTab = this.Tab as MdiTab;

					if ( null == mdiTab || null == mdiTab.Manager )
						return MdiTabDragStyle.None;

					// While the active group is maximized, dragging across groups is reduced to
					// dragging within the group, so no new groups appear.
					MdiTabDragStyle dragStyle = mdiTab.SettingsResolved.AllowDrag;

					// If a group is maximized, don't allow dragging of the tabs to other groups.
					//
					if ( dragStyle == MdiTabDragStyle.WithinAndAcrossGroups && mdiTab.Manager.IsActiveTabGroupMaximized )
						return MdiTabDragStyle.WithinGroup;

					return dragStyle;
				}
			}

			#endregion // Private Properties

			#region Protected Methods

			/// <summary>
			/// Determines the interval between each scroll.
			/// </summary>
			/// <param name="distance">Distance from the edge</param>
			/// <returns>Returns the scrolling interval in milliseconds</returns>
			protected virtual int GetScrollInterval( int distance )
			{
				// A constant interval. Since it is never negative, the scroll timer is always
				// enabled inside the scroll range.
				return 500;
			}

			/// <summary>
			/// Begin the dragging operation.
			/// </summary>
			/// <param name="tabOffset">Offset of the tab from the top or left, based on vertical/horizontal</param>
			/// <param name="tabToDrag">Tab that is being dragged</param>
			/// <param name="tabElement">Element representing the tab</param>
			/// <returns>Returns true if the operation was initiated, false otherwise</returns>
			protected override bool InitiateDrag( Point tabOffset, ITabItem tabToDrag, UIElement tabElement )
			{
				// The drag is refused without a manager, when there is a single root group with a
				// single tab, or when a TabDragging handler cancels it.
				UltraTabbedMdiManager manager = this.TabGroup.Manager;

				if ( null == manager )
					return false;

				// If there's only one tab total in all the groups then don't do the dragging.
				if ( 1 == this.TabGroup.Tabs.Count && 1 == manager.TabGroups.Count )
					return false;

				CancelableMdiTabEventArgs ea = new CancelableMdiTabEventArgs( tabToDrag as MdiTab );
				manager.InvokeEvent( TabbedMdiEventIds.TabDragging, ea );
				if ( ea.Cancel )
					return false;							
				
				// Keyboard input is blocked, and Escape cancels, from this point until DragEnded
				// unhooks the filter.
				this.HookMessageFilter();

				// The item is expected to be an MdiTab, because its TabGroup is read directly. The
				// starting group, index and first displayed tab are kept so the drag can be
				// undone.
				MdiTab tab = tabToDrag as MdiTab;
				this.originalSrcTabGroup = tab.TabGroup;
				this.originalTabIndex = tabToDrag.Index;
				this.originalFirstDisplayedTab = this.TabGroup.FirstDisplayedTab;

				this.lastScreenPt = new Point( int.MinValue, int.MinValue );

                // The manager is told a drag has started. DragEnded pairs this with OnDragTabEnd.
                manager.OnDragTabStart();

				return true;
			}

			/// <summary>
			/// Completes or cancels the drag operation.
			/// </summary>
			protected override void DragEnded( )
			{
				// The base runs first, then the frame is erased, the cursors and streams are
				// released, the cached drop state and original positions are cleared, and the
				// filter is removed. ProcessDrop copies what it needs before calling this.
				base.DragEnded();

				// erase the drop visualization.
				this.ShowDropRect( Rectangle.Empty );

				if ( null != this.dragCursor )
				{
					this.dragCursor.Dispose();
					this.dragCursor = null;
				}

				if ( null != this.dragCursorStream )
				{
					this.dragCursorStream.Close();
					this.dragCursorStream = null;
				}

				if ( null != this.noDragCursor )
				{
					this.noDragCursor.Dispose();
					this.noDragCursor = null;
				}

				if ( null != this.noDragCursorStream )
				{
					this.noDragCursorStream.Close();
					this.noDragCursorStream = null;
				}

				this.originalIndexes = null;
				this.originalSrcTabGroup = null;
				this.originalTabIndex = 0;
				this.originalFirstDisplayedTab = null;

				this.dropAction = MdiTabDropAction.None;
				this.dropTabGroup = null;
				this.dropNewGroupArea = TabGroupDropArea.Middle;

				this.UnhookMessageFilter();

                // The manager is told the drag ended, if the group still has a manager.
                if (null != this.TabGroup.Manager)
                    this.TabGroup.Manager.OnDragTabEnd();
			}

			/// <summary>
			/// Timer event arrived.
			/// </summary>
			protected override void OnScrollTimerTick( )
			{
				// Scrolls one tab per tick only while dragging, with no drop action cached and a
				// direction recorded. It scrolls the group under the mouse if known, otherwise
				// this group, and Left means Previous while any other direction means Next.
				if ( base.IsDragging 
					&& MdiTabDropAction.None == this.dropAction 
					&& DragScrollDirection.None != this.scrollDirection )
				{
					ScrollType scrollType = DragScrollDirection.Left == this.scrollDirection ? ScrollType.Previous : ScrollType.Next;
					( this.dropTabGroup ?? this.TabGroup ).TabManager.ScrollTabs( scrollType, 1 );
				}
			}

			#endregion Protected Methods

			#region Public Methods

			/// <summary>
			/// Update the position of the dragging based on mouse movements.
			/// </summary>
			/// <param name="e">Information about the mouse movement</param>
			public override void ProcessMouseMove( MouseEventArgs e )
			{
				// Losing the manager in the middle of a drag cancels it through the tab manager.
				UltraTabbedMdiManager manager = this.TabGroup.Manager;
				if ( null == manager )
				{
					this.TabGroup.TabManager.CancelDrag( );
					return;
				}				

				// Get the point in screen coordinates
				Point relPt = new Point( e.X, e.Y );
				// The mouse position is relative to the control that started the drag, so it is
				// converted to screen coordinates before being compared with any group.
				Point screenPt = this.DragSourceControl.PointToScreen( relPt );

				// check to see whether we've moved since the last time
				if ( screenPt == this.lastScreenPt )
					return;
				// The scroll direction is reset on every real move. Only the tab-row branch can
				// set it again, so the timer stops scrolling once the mouse leaves that range.
				this.scrollDirection = DragScrollDirection.None;
				this.lastScreenPt = screenPt;

                Rectangle rect = manager.MdiClientScreenRect;

                // Outside the MDI client area the drop is valid only if it can create a new root
                // group at an edge, and only when dragging across groups is allowed.
                if ( ! rect.Contains( screenPt ) )
                {
                    // If the tab is dragged off the mdi client area then try to create a new 
                    // root tab group. If we can't then the location is invalid.
                    // 
                    MdiTab tab = this.Tab as MdiTab;
					if ( null != tab && 
						TabDragStyle == MdiTabDragStyle.WithinAndAcrossGroups )
					{
                        // Each delta is how far the point lies outside that edge. A negative delta
                        // (the point is on the inner side of that edge) becomes int.MaxValue so it
                        // never wins. For example, with Left 100 and Right 900, X 90 gives
                        // deltaLeft 10 and deltaRight int.MaxValue.
                        int deltaTop = rect.Top - screenPt.Y;
                        int deltaBottom = screenPt.Y - rect.Bottom;
                        int deltaLeft = rect.Left - screenPt.X;
                        int deltaRight = screenPt.X - rect.Right;

                        // Make them int.MaxValue if they are negative.
                        //
                        if ( deltaTop < 0 ) deltaTop = int.MaxValue;
                        if ( deltaBottom < 0 ) deltaBottom = int.MaxValue;
                        if ( deltaLeft < 0 ) deltaLeft = int.MaxValue;
                        if ( deltaRight < 0 ) deltaRight = int.MaxValue;
                        
                        // find the closest edge where a root group can be created
                        //
                        TabGroupDropArea area = TabGroupDropArea.Middle;
						// An edge counts only within 24 pixels outside it. A top or bottom edge
						// replaces a left or right choice only when it is strictly closer.
						if ( manager.CanCreateRootVerticalGroup && Math.Min( deltaLeft, deltaRight ) < 24 )
                        {
                            area = deltaLeft < deltaRight ? TabGroupDropArea.LeftEdge : TabGroupDropArea.RightEdge;
                        }
                        if ( manager.CanCreateRootHorizontalGroup && Math.Min( deltaTop, deltaBottom ) < 24 )
                        {
                            if (area == TabGroupDropArea.Middle || Math.Min(deltaTop, deltaBottom) < Math.Min(deltaLeft, deltaRight))
                                area = deltaTop < deltaBottom ? TabGroupDropArea.TopEdge : TabGroupDropArea.BottomEdge;
                        }

                        if (area != TabGroupDropArea.Middle)
                        {
                            MdiTabDropAction newDropAction = (area == TabGroupDropArea.LeftEdge || area == TabGroupDropArea.RightEdge) ? MdiTabDropAction.NewVerticalGroup : MdiTabDropAction.NewHorizontalGroup;
                            // The target group is null because the new group would sit at root
                            // level. InvokeDragOver lets handlers refuse, and a refused edge falls
                            // through to the invalid-location handling below.
                            if (InvokeDragOver(newDropAction, screenPt, null, null, area))
                            {
                                Rectangle visualRect = rect;
                                if (newDropAction == MdiTabDropAction.NewVerticalGroup)
                                {
                                    // The preview is one column wider than the current layout
                                    // allows. For example, a 900-pixel area with 2 columns shows a
                                    // 300-pixel strip, placed at the right when dropping on the
                                    // right edge.
                                    visualRect.Width = rect.Width / (manager.CalculateMaxTabGroupCols() + 1);
                                    if (area == TabGroupDropArea.RightEdge)
                                        visualRect.X = rect.Right - visualRect.Width;
                                }
                                else
                                {
                                    visualRect.Height = rect.Height / (manager.CalculateMaxTabGroupRows() + 1);
                                    if (area == TabGroupDropArea.BottomEdge)
                                        visualRect.Y = rect.Bottom - visualRect.Height;
                                }
                                ShowDropRect(visualRect);
                                return;
                            }
                        }
					}

					// Anywhere else outside the client area is a refused drop with the no-drag
					// cursor.
					this.ProcessInvalidDropLocation();
					return;
                }

				// First lets see if the point is within a tab group. If it is not
				// then exit without doing anything.
				//
				MdiTabGroup newTabGroup = manager.TabGroupFromPoint( screenPt );
				// A point inside the client area but over no group is also refused.
				if ( null == newTabGroup )
				{
					this.ProcessInvalidDropLocation();
					return;
				}

				TabGroupArea tabGroupArea = this.GetTabGroupArea( newTabGroup, screenPt );

				switch( tabGroupArea )
				{
					// Over a group but in none of its parts, the drop offers the context menu for
					// that group.
					case TabGroupArea.None:
						this.ProcessContextMenuDrop( newTabGroup );
						return;
					case TabGroupArea.TabGroupControl:
					{
						// Another group's tab row accepts the tab only if dragging across groups
						// is allowed and that group's resolved AllowDrop is true. Otherwise the
						// context menu is offered.
						if (newTabGroup != this.TabGroup)
						{
                            // We should process drop only if the group we are hovering on can
                            // allow drop tabs.
                            //
                            if ((TabDragStyle != MdiTabDragStyle.WithinAndAcrossGroups) || !newTabGroup.SettingsResolved.AllowDrop)
							{
								this.ProcessContextMenuDrop(newTabGroup);
								return;
							}
						}

						//Convert the tab group coordinates and do the hit test.
						Point tabAreaPt = newTabGroup == this.TabGroup ? relPt : manager.PointToClient( newTabGroup, screenPt );
						TabHitTestInfo hitInfo = newTabGroup.TabManager.HitTest( tabAreaPt );

						this.ProcessTabRowAreaDrop( newTabGroup, hitInfo, tabAreaPt );
						return;
					}
					case TabGroupArea.Splitter:
					case TabGroupArea.Form:
					default:
					{
						// Splitter and form areas are handled as the group's client area, which
						// may create a new group at an edge.
						this.ProcessTabGroupClientArea( newTabGroup );
						return;
					}
				}
			}

			/// <summary>
			/// Drops the tab based on the cached location.
			/// </summary>
			public override void ProcessDrop( )
			{
                // Indicate that we are processing the drop so focus changes can be ignored.
                // 
                this.isProcessingDrop = true;

                try
                {
                    // Everything the drop needs is copied into locals first, because
                    // RestoreTabPosition and DragEnded change or clear the fields.
                    MdiTab seletedTab = this.Tab as MdiTab;

                    MdiTabDropAction dropActionTmp = this.dropAction;
                    MdiTabGroup dropTabGroupTmp = this.dropTabGroup;
                    int dropTabIndexTmp = this.dropTabIndex;
                    Point lastScreenPtTmp = this.lastScreenPt;
                    // The source group must still have a first displayed tab here, because its
                    // index is read without a null check.
                    int oldFirstDisplayedTabIndex = ((ITabItem)this.originalSrcTabGroup.FirstDisplayedTab).Index;
                    MdiTabGroup origSrcTabGroup = this.originalSrcTabGroup;
                    // whether the first displayed tab of the source tab group is the tab being dragged.
                    bool isFirstDisplayedTab = this.originalSrcTabGroup.FirstDisplayedTab == this.Tab;                    
                    int origTabIndex = this.originalTabIndex;
                    TabGroupDropArea newTabGroupDropArea = this.dropNewGroupArea;
                    // The index the tab reached through live reordering, read before it is put
                    // back.
                    int oldTabIndex = this.Tab.Index;

                    // The tab goes back to its starting index first. The manager's move calls
                    // below then apply the final position from a known layout and raise their own
                    // notifications.
                    this.RestoreTabPosition();

                    // The first displayed tab index of the source tab group after we restored the location.
                    int newFirstDisplyedTabIndex = ((ITabItem)origSrcTabGroup.FirstDisplayedTab).Index;
                    // Putting the tab back can shift the first displayed tab. That is recorded so
                    // the scroll position can be restored after the move.
                    bool firstDisplayedTabChanged = newFirstDisplyedTabIndex != oldFirstDisplayedTabIndex;

                    // Cache the manager since ending the drag may reset the tab's manager.
                    // 
                    UltraTabbedMdiManager manager = this.TabGroup.Manager;

                    // Ends the drag (cursors, frame, filter, manager notification) before the tabs
                    // are moved for real. The manager was saved above because ending the drag may
                    // reset it.
                    this.DragEnded();

                    if ( null != manager )
                    {						
                        switch ( dropActionTmp )
                        {
                            case MdiTabDropAction.ContextMenu:
                            {
                                // After the restore the tab's index is back at its starting value,
                                // so this compares the start with the position reached while
                                // dragging. A tab that was moved is moved there again before the
                                // menu opens.
                                if ( ((ITabItem)seletedTab).Index != oldTabIndex )
                                {
                                    manager.MoveToGroup( seletedTab, origSrcTabGroup, oldTabIndex );
                                    // The first displayed tab is set back to its old index only if
                                    // it could have shifted, the group is still in the tree, has
                                    // enough tabs, still holds the dragged tab, and now shows a
                                    // different tab first.
                                    if ( ( isFirstDisplayedTab || firstDisplayedTabChanged ) &&
                                        null != origSrcTabGroup.ParentCollection && 
                                        origSrcTabGroup.Tabs.Count > oldFirstDisplayedTabIndex && 
                                        origSrcTabGroup.Tabs.Contains( seletedTab ) && 
                                        null != origSrcTabGroup.FirstDisplayedTab && ((ITabItem)origSrcTabGroup.FirstDisplayedTab).Index != oldFirstDisplayedTabIndex )
                                        origSrcTabGroup.FirstDisplayedTab = origSrcTabGroup.Tabs[ oldFirstDisplayedTabIndex ];
                                    if (seletedTab.CanActivate)
                                        seletedTab.Activate();
                                }

                                // The menu opens at the last screen point, and its command decides
                                // what happens to the tab.
                                manager.ShowDragDropContextMenu( seletedTab, lastScreenPtTmp );
                                break;
                            }
                            case MdiTabDropAction.NewHorizontalGroup:
                            case MdiTabDropAction.NewVerticalGroup:
                            {
                                Orientation newTabGroupOrientation;
                                RelativePosition newTabGroupPosition;
                                // The edge decides the new group's direction and side: top and
                                // bottom give Horizontal, left and right give Vertical. Middle
                                // uses the target's parent orientation and After. The target group
                                // is null for edges found outside the client area.
                                switch(newTabGroupDropArea)
                                {
                                    case TabGroupDropArea.BottomEdge :
                                        newTabGroupOrientation = Orientation.Horizontal;
                                        newTabGroupPosition = RelativePosition.After;
                                        break;

                                    case TabGroupDropArea.TopEdge :
                                        newTabGroupOrientation = Orientation.Horizontal;
                                        newTabGroupPosition = RelativePosition.Before;
                                        break;

                                    case TabGroupDropArea.LeftEdge :
                                        newTabGroupOrientation = Orientation.Vertical;
                                        newTabGroupPosition = RelativePosition.Before;
                                        break;

                                    case TabGroupDropArea.RightEdge :
                                        newTabGroupOrientation = Orientation.Vertical;
                                        newTabGroupPosition = RelativePosition.After;
                                        break;

                                    default :
                                        newTabGroupOrientation = dropTabGroupTmp.ParentOrientation;
                                        newTabGroupPosition = RelativePosition.After;
                                        break;
                                }                                
                                manager.MoveToNewGroup( seletedTab, dropTabGroupTmp, newTabGroupPosition, newTabGroupOrientation );

                                if ( ( isFirstDisplayedTab || firstDisplayedTabChanged ) &&
                                    null != origSrcTabGroup.ParentCollection && 
                                    origSrcTabGroup.Tabs.Count > oldFirstDisplayedTabIndex && 
                                    origSrcTabGroup.Tabs.Contains( seletedTab ) && 
                                    null != origSrcTabGroup.FirstDisplayedTab && ((ITabItem)origSrcTabGroup.FirstDisplayedTab).Index != oldFirstDisplayedTabIndex )
                                    origSrcTabGroup.FirstDisplayedTab = origSrcTabGroup.Tabs[ oldFirstDisplayedTabIndex ];
                                if ( seletedTab.CanActivate ) 
                                    seletedTab.Activate();
                                break;
                            }
                            case MdiTabDropAction.None:
                            {
                                // With no drop action, a tab that never moved is left alone. A
                                // reordered tab is moved back to where it was dropped.
                                if ( origTabIndex == oldTabIndex )
                                    break;

                                manager.MoveToGroup( seletedTab, origSrcTabGroup, oldTabIndex );

                                if ( ( isFirstDisplayedTab || firstDisplayedTabChanged ) &&
                                    null != origSrcTabGroup.ParentCollection && 
                                    origSrcTabGroup.Tabs.Count > oldFirstDisplayedTabIndex && 
                                    origSrcTabGroup.Tabs.Contains( seletedTab ) && 
                                    null != origSrcTabGroup.FirstDisplayedTab && ((ITabItem)origSrcTabGroup.FirstDisplayedTab).Index != oldFirstDisplayedTabIndex )
                                    origSrcTabGroup.FirstDisplayedTab = origSrcTabGroup.Tabs[ oldFirstDisplayedTabIndex ];
                                if ( seletedTab.CanActivate ) 
                                    seletedTab.Activate();
                                break;
                            }
                            case MdiTabDropAction.TabGroup:
                            {
                                // move to the new tab group with the newly calculated index
                                if ( dropTabIndexTmp != origTabIndex || dropTabGroupTmp != origSrcTabGroup )
                                    manager.MoveToGroup( seletedTab, dropTabGroupTmp, dropTabIndexTmp );

                                // The same check on the first displayed tab runs for drops into
                                // the source group and into other groups.
                                if ( ( isFirstDisplayedTab || firstDisplayedTabChanged ) &&
                                    null != origSrcTabGroup.ParentCollection && 
                                    origSrcTabGroup.Tabs.Count > oldFirstDisplayedTabIndex && 
                                    origSrcTabGroup.Tabs.Contains( seletedTab ) && 
                                    null != origSrcTabGroup.FirstDisplayedTab && ((ITabItem)origSrcTabGroup.FirstDisplayedTab).Index != oldFirstDisplayedTabIndex )
                                    origSrcTabGroup.FirstDisplayedTab = origSrcTabGroup.Tabs[ oldFirstDisplayedTabIndex ];

                                if ( seletedTab.CanActivate )
                                    seletedTab.Activate();
                                break;
                            }
                        }
                   }

                    // Invoke the drop event.
                    //
                    if ( null != manager )
                    {
                        // TabDropped is raised for every drop that reaches this point with a
                        // manager, including drops with no action.
                        MdiTabDroppedEventArgs ea = new MdiTabDroppedEventArgs( seletedTab );
                        manager.InvokeEvent( TabbedMdiEventIds.TabDropped, ea );
                    }
                }
                finally
                {
                    // Cleared in a finally block, so a failing move cannot leave CancelDrag
                    // blocked.
                    this.isProcessingDrop = false;
                }
			}           

			/// <summary>
			/// Cancel any dragging operation.
			/// </summary>
			public override void CancelDrag( )
			{
                // The drag can not be cancelled while the drop is processed.
                // 
				if ( this.isProcessingDrop )
					return;

				// Restore the original location of the tab.
				//
				if ( base.IsDragging )
					this.RestoreTabPosition();

				// Only a running drag is restored before the base cancels. A cancel after the drag
				// has ended only calls the base.
				base.CancelDrag( );
			}

			#endregion Public Methods

			#region Private Methods

			#region ProcessTabGroupClientArea
			private void ProcessTabGroupClientArea( MdiTabGroup destTabGroup )
			{
				UltraTabbedMdiManager manager = this.TabGroup.Manager;
				
				// if we can't add another tab group then treat this area like a tab row/group area
				if ( null == manager || !manager.CanCreateNewGroup && this.TabGroup.Tabs.Count > 1 )
				{
					// With no manager, or when no new group can be created and the source group
					// holds more than one tab, the client area acts like the context-menu drop. A
					// single-tab source still goes on to the edge checks.
					this.ProcessContextMenuDrop( destTabGroup );
					return;
				}

				// Whether vertical and horizontal groups can be created comes from the manager.
				// The checks below can only turn these off.
				bool allowVertical = manager.CanCreateVerticalGroup;
				bool allowHorizontal = manager.CanCreateHorizontalGroup;

				// The drop rectangle is in MDI parent client coordinates, so the last screen point
				// is converted the same way.
				Rectangle tabGroupRect = manager.TabGroupManager.GetTabGroupDropRect( destTabGroup );

				Point ptInMdiParent = manager.MdiParent.PointToClient( this.lastScreenPt );

				// If the tab being dragged is the only tab in the source tab group then
				// don't allow dragging over it to create new groups.
				if (destTabGroup == this.originalSrcTabGroup && destTabGroup.Tabs.Count == 1)
				{
					allowVertical = false;
					allowHorizontal = false;
				}
				else
				{
					MdiTab mdiTab = this.Tab as MdiTab;

					if ( null != mdiTab )
					{
						// Dropping into a new tab group requires dragging across the groups.
						//
						if ( TabDragStyle != MdiTabDragStyle.WithinAndAcrossGroups )
						{
							allowVertical = false;
							allowHorizontal = false;
						}
					}
				}

				// Distances from the point to each inner edge of the group. For example, with the
				// group from 0 to 400 and X 10, leftDelta is 10, which selects the left edge when
				// vertical groups are allowed.
				int topDelta = ptInMdiParent.Y - tabGroupRect.Top;
				int bottomDelta = tabGroupRect.Bottom - ptInMdiParent.Y;
				int leftDelta = ptInMdiParent.X - tabGroupRect.Left;
				int rightDelta = tabGroupRect.Right - ptInMdiParent.X;

				// Stays int.MaxValue when no vertical edge was chosen, so a near top or bottom
				// edge can still win below.
				int distance = int.MaxValue;

				TabGroupDropArea dropArea = TabGroupDropArea.Middle;

				// find which side is closest
				if ( allowVertical && Math.Min(leftDelta, rightDelta) < 24 )
				{
					dropArea = leftDelta < rightDelta ? TabGroupDropArea.LeftEdge : TabGroupDropArea.RightEdge;
					distance = Math.Min(leftDelta, rightDelta);
				}

				// A horizontal edge replaces a vertical choice only when it is strictly closer,
				// and only within 24 pixels.
				if ( allowHorizontal && Math.Min( topDelta, bottomDelta ) < distance && Math.Min( topDelta, bottomDelta ) < 24 )
					dropArea = topDelta < bottomDelta ? TabGroupDropArea.TopEdge : TabGroupDropArea.BottomEdge;

				if ( dropArea == TabGroupDropArea.LeftEdge || dropArea == TabGroupDropArea.RightEdge )
				{
					MdiTabDropAction newDropAction = MdiTabDropAction.NewVerticalGroup;

					// Handlers may refuse the new group. A refused drop erases the frame, and
					// InvokeDragOver has already cached None.
					if ( ! this.InvokeDragOver( newDropAction, this.lastScreenPt, destTabGroup, null, dropArea ) )
					{
						// hide the drag visualization
						this.ShowDropRect( Rectangle.Empty );
						return;
					}

					// show the drag visualization
					Rectangle dropRect;
					// If the parent already lays out vertically, the whole group area is
					// previewed. Otherwise the preview is the form rectangle joined with the group
					// control's rectangle.
					if ( destTabGroup.ParentOrientation == Orientation.Vertical )
						dropRect = manager.TabGroupManager.GetTabGroupArea( destTabGroup );
					else
					{
						dropRect = manager.TabGroupManager.GetTabGroupFormRect( destTabGroup );
						Rectangle controlRect = manager.TabGroupManager.GetTabGroupControlRectangle( destTabGroup );
						if ( ! controlRect.IsEmpty )
							dropRect = Rectangle.Union( dropRect, controlRect );
					}

					//Convert to screen rect
					Rectangle screenRect = manager.MdiParent.RectangleToScreen( dropRect );

					// The preview covers the half on the chosen side. For a width of 301, the
					// right edge moves X by 150 and the width becomes 151.
					if ( dropArea == TabGroupDropArea.RightEdge )
						screenRect.X += screenRect.Width / 2;

					screenRect.Width -= screenRect.Width / 2;
					
					this.ShowDropRect( screenRect );

					return;
				}
				else if ( dropArea == TabGroupDropArea.TopEdge || dropArea == TabGroupDropArea.BottomEdge )
				{
					if ( ! this.InvokeDragOver( MdiTabDropAction.NewHorizontalGroup, this.lastScreenPt, destTabGroup, null, dropArea ) )
					{
						// hide the drag visualization
						this.ShowDropRect( Rectangle.Empty );
						return;
					}

					// show the drag visualization
					Rectangle dropRect;
					if ( destTabGroup.ParentOrientation == Orientation.Horizontal )
						dropRect = manager.TabGroupManager.GetTabGroupArea( destTabGroup );
					else
					{
						dropRect = manager.TabGroupManager.GetTabGroupFormRect( destTabGroup );
						Rectangle controlRect = manager.TabGroupManager.GetTabGroupControlRectangle( destTabGroup );
						if ( ! controlRect.IsEmpty )
							dropRect = Rectangle.Union( dropRect, controlRect );
					}

					//Convert to screen rect
					Rectangle screenRect = manager.MdiParent.RectangleToScreen( dropRect );

					// The same halving vertically: the bottom edge keeps the lower half and the
					// top edge the upper half.
					if ( dropArea == TabGroupDropArea.BottomEdge )
						screenRect.Y += screenRect.Height / 2;

					screenRect.Height -= screenRect.Height / 2;
					
					this.ShowDropRect( screenRect );

					return;
				}
				
				// A point near no allowed edge offers the context menu for this group.
				this.ProcessContextMenuDrop( destTabGroup ); //using group to drop on context menu
			}
			#endregion // ProcessTabGroupClientArea

			#region ProcessInvalidDropLocation
			private void ProcessInvalidDropLocation( )
			{
				// hide the drag visualization
				this.ShowDropRect( Rectangle.Empty );

				// Caches None with no target and shows the no-drag cursor. The frame was erased
				// just above.
				this.InvokeDragOver( MdiTabDropAction.None, this.lastScreenPt, null, null );
			}
			#endregion // ProcessInvalidDropLocation

			#region ProcessContextMenuDrop
			private void ProcessContextMenuDrop( MdiTabGroup containingTabGroup )
			{
				// hide the drag visualization
				this.ShowDropRect( Rectangle.Empty );

				// Caches ContextMenu with the group, so ProcessDrop opens the menu at the last
				// point. No cursor is forced, so the event or the default cursors decide.
				this.InvokeDragOver( MdiTabDropAction.ContextMenu, this.lastScreenPt, containingTabGroup, null );
			}
			#endregion // ProcessContextMenuDrop

			#region ProcessTabRowAreaDrop
			private void ProcessTabRowAreaDrop( MdiTabGroup destTabGroup, TabHitTestInfo hitInfo, Point tabGroupPt )
			{
				UltraTabbedMdiManager manager = this.TabGroup.Manager;

				MdiTab draggedTab = this.Tab as MdiTab;

				// If this is a different group then we are transfering
				// the active tab to a new group. The index is determined
				// at the point of the drop.
				if ( destTabGroup != this.TabGroup )
				{
					// Dropping on another group's tab row appends the tab. dropTabIndex becomes
					// that group's tab count, so the tab ends up last.
					if ( ! this.InvokeDragOver( MdiTabDropAction.TabGroup, this.lastScreenPt, destTabGroup, null ) )
					{
						// hide the drag visualization
						this.ShowDropRect( Rectangle.Empty );
						return;
					}

					Rectangle dropRect = manager.TabGroupManager.GetTabGroupDropRect( destTabGroup );

					//Convert to screen rect
					Rectangle screenRect = manager.MdiParent.RectangleToScreen( dropRect );

					// show the drag visualization
					this.ShowDropRect( screenRect );

					this.dropTabIndex = destTabGroup.Tabs.Count;

					return;
				}
				else	//we are within the same tab group
				{
					// Store the original indexes before we reposition any tabs as a result of dragging.
					//
					this.CacheOriginalIndexes( destTabGroup );

					// hide the drag visualization
					this.ShowDropRect( Rectangle.Empty );

					// Over the row but not over any tab, the drop offers the context menu.
					if (null == hitInfo.Tab)
					{
						this.ProcessContextMenuDrop( destTabGroup );
						return;
					}

					MdiTab destTab = hitInfo.Tab as MdiTab;
					// index1 and index2 are the current positions of the dragged and hovered tabs.
					// oIndex1 and oIndex2 are their starting positions, or int.MaxValue if
					// unknown.
					int index1 = ((ITabItem)draggedTab).Index;
					int index2 = ((ITabItem)destTab).Index;

					int oIndex1 = this.GetOriginalTabIndex( draggedTab, destTabGroup );
					int oIndex2 = this.GetOriginalTabIndex( destTab, destTabGroup );

					// The group's first displayed tab is needed here, and its index is kept so the
					// scroll position can be restored after a reposition.
					int firstDisplayedTabIndex = ((ITabItem)destTabGroup.FirstDisplayedTab).Index;

                    // Calculate the index the dragged tab should be moved to, if any.
                    // 
                    int tmpDropTabIndex = -1;
                    MdiTab srcTab = this.Tab as MdiTab;
                    // While the dragged tab is still where it started, hovering any other tab
                    // moves it straight to that tab's index.
                    if ( index1 == oIndex1 )
                    {
                        if ( destTab != srcTab )
                        {
                            if ( index1 < index2 )
                                tmpDropTabIndex = index2;
                            else if ( index1 > index2 )
                                tmpDropTabIndex = index2;
                        }
                    }
                    else if ( destTab == srcTab )
                    {
                        // Calculate whether the tab is hovering over the subsequent tab or the
                        // preceeding tab and then set tmpDropTabIndex accordingly.
                        //
                        System.Drawing.Rectangle srcTabBounds = hitInfo.Element.Rect;
                        if ( index1 < oIndex1 )
                        {
                            // The tab was moved before its start, so the next visible tab is
                            // measured. The tab's bounds are shifted by that tab's size plus any
                            // spacing, in the direction the row runs for this orientation.
                            MdiTab nextTab = destTabGroup.TabManager.GetNextVisibleTabItem( srcTab, false ) as MdiTab;
                            if ( null != nextTab )
                            {
                                System.Drawing.Size nextTabSize = destTabGroup.TabManager.GetTabItemSize( nextTab );
                                int interTabSpacing = destTabGroup.TabManager.InterTabSpacingResolved;
                                // For example, with Default orientation, bounds at X 100, a next
                                // tab 60 wide and spacing 2, the check rectangle starts at 162. A
                                // pointer at X 170 moves the tab to index1 + 1.
                                switch ( destTabGroup.SettingsResolved.TabOrientation )
                                {
                                    case TabOrientation.LeftTop:
                                    case TabOrientation.RightTop:
                                        if ( interTabSpacing > 0 )
                                            srcTabBounds.Y += nextTabSize.Height + interTabSpacing;
                                        else
                                            srcTabBounds.Y += nextTabSize.Height;
                                        break;
                                    case TabOrientation.LeftBottom:
                                    case TabOrientation.RightBottom:
                                        if ( interTabSpacing > 0 )
                                            srcTabBounds.Y -= nextTabSize.Height + interTabSpacing;
                                        else
                                            srcTabBounds.Y -= nextTabSize.Height;
                                        break;
                                    case TabOrientation.TopRight:
                                    case TabOrientation.BottomRight:
                                        if ( interTabSpacing > 0 )
                                            srcTabBounds.X -= nextTabSize.Width + interTabSpacing;
                                        else
                                            srcTabBounds.X -= nextTabSize.Width;
                                        break;
                                    default:
                                        if ( interTabSpacing > 0 )
                                            srcTabBounds.X += nextTabSize.Width + interTabSpacing;
                                        else
                                            srcTabBounds.X += nextTabSize.Width;
                                        break;
                                }

                                if ( srcTabBounds.Contains( tabGroupPt ) )
                                    tmpDropTabIndex = index1 + 1;
                            }
                        }
                        else
                        {
                            // The tab was moved after its start, so the previous visible tab is
                            // measured, with the shift reversed.
                            MdiTab previousTab = destTabGroup.TabManager.GetPreviousVisibleTabItem( srcTab, false ) as MdiTab;
                            if ( null != previousTab )
                            {
                                System.Drawing.Size previousTabSize = destTabGroup.TabManager.GetTabItemSize( previousTab );
                                int interTabSpacing = destTabGroup.TabManager.InterTabSpacingResolved;
                                switch ( destTabGroup.SettingsResolved.TabOrientation )
                                {
                                    case TabOrientation.LeftBottom:
                                    case TabOrientation.RightBottom:
                                        if ( interTabSpacing > 0 )
                                            srcTabBounds.Y += previousTabSize.Height + interTabSpacing;
                                        else
                                            srcTabBounds.Y += previousTabSize.Height;
                                        break;
                                    case TabOrientation.LeftTop:
                                    case TabOrientation.RightTop:
                                        if ( interTabSpacing > 0 )
                                            srcTabBounds.Y -= previousTabSize.Height + interTabSpacing;
                                        else
                                            srcTabBounds.Y -= previousTabSize.Height;
                                        break;
                                    case TabOrientation.TopRight:
                                    case TabOrientation.BottomRight:
                                        if ( interTabSpacing > 0 )
                                            srcTabBounds.X += previousTabSize.Width + interTabSpacing;
                                        else
                                            srcTabBounds.X += previousTabSize.Width;
                                        break;
                                    default:
                                        if ( interTabSpacing > 0 )
                                            srcTabBounds.X -= previousTabSize.Width + interTabSpacing;
                                        else
                                            srcTabBounds.X -= previousTabSize.Width;
                                        break;
                                }

                                if ( srcTabBounds.Contains( tabGroupPt ) )
                                    tmpDropTabIndex = index1 - 1;
                            }
                        }
                    }
                    else if ( ( index2 > index1 && oIndex2 < oIndex1 ) ||
                        ( index2 > index1 && oIndex2 > oIndex1 ) )
                    {
                        // The hovered tab lies after the dragged one. The move happens only once
                        // the pointer reaches the end of the hovered tab that the dragged tab
                        // would fill after the swap, a strip as wide or tall as the dragged tab.
                        System.Drawing.Rectangle srcTabBounds = hitInfo.Element.Rect;
                        System.Drawing.Size srcTabSize = destTabGroup.TabManager.GetTabItemSize( srcTab );

                        System.Drawing.Rectangle checkBounds;
                        switch ( destTabGroup.SettingsResolved.TabOrientation )
                        {
                            case TabOrientation.LeftTop :
                            case TabOrientation.RightTop :
                                checkBounds = new System.Drawing.Rectangle( 
                                    srcTabBounds.X, srcTabBounds.Bottom - srcTabSize.Height, 
                                    srcTabBounds.Width, srcTabSize.Height );
                                break;
                            case TabOrientation.LeftBottom :
                            case TabOrientation.RightBottom :
                                checkBounds = new System.Drawing.Rectangle( 
                                    srcTabBounds.X, srcTabBounds.Y, 
                                    srcTabBounds.Width, srcTabSize.Height );
                                break;
                            case TabOrientation.TopRight :
                            case TabOrientation.BottomRight :
                                checkBounds = new System.Drawing.Rectangle( 
                                    srcTabBounds.X, srcTabBounds.Y, 
                                    srcTabSize.Width, srcTabBounds.Height );
                                break;
                            default :
                                // For example, a hovered tab with Right at 300 and a dragged tab
                                // 60 wide gives a strip from 240 to 300. X 250 moves to index2,
                                // while X 210 moves to index2 - 1 unless the tabs are already next
                                // to each other.
                                checkBounds = new System.Drawing.Rectangle( 
                                    srcTabBounds.Right - srcTabSize.Width, srcTabBounds.Y, 
                                    srcTabSize.Width, srcTabBounds.Height );
                                break;
                        }

                        if ( checkBounds.Contains( tabGroupPt ) )
                            tmpDropTabIndex = index2;
                        else if ( index1 != index2 - 1 )
                            tmpDropTabIndex = index2 - 1;
                    }
                    else if ( ( index2 < index1 && oIndex2 > oIndex1 ) ||
                        ( index2 < index1 && oIndex2 < oIndex1 ) )
                    {
                        // The hovered tab lies before the dragged one. The mirrored strip sits at
                        // the start of the hovered tab; a pointer outside it moves to index2 + 1
                        // unless the tabs are already next to each other.
                        System.Drawing.Rectangle destTabBounds = hitInfo.Element.Rect;
                        System.Drawing.Size srcTabSize = destTabGroup.TabManager.GetTabItemSize( srcTab );

                        System.Drawing.Rectangle checkBounds;
                        switch ( destTabGroup.SettingsResolved.TabOrientation )
                        {
                            case TabOrientation.LeftTop :
                            case TabOrientation.RightTop :
                                checkBounds = new System.Drawing.Rectangle( 
                                    destTabBounds.X, destTabBounds.Y, 
                                    destTabBounds.Width, srcTabSize.Height );
                                break;
                            case TabOrientation.LeftBottom :
                            case TabOrientation.RightBottom :
                                checkBounds = new System.Drawing.Rectangle( 
                                    destTabBounds.X, destTabBounds.Bottom - srcTabSize.Height, 
                                    destTabBounds.Width, srcTabSize.Height );
                                break;
                            case TabOrientation.TopRight :
                            case TabOrientation.BottomRight :
                                checkBounds = new System.Drawing.Rectangle( 
                                    destTabBounds.Right - srcTabSize.Width, destTabBounds.Y, 
                                    srcTabSize.Width, destTabBounds.Height );
                                break;
                            default :
                                checkBounds = new System.Drawing.Rectangle( 
                                    destTabBounds.X, destTabBounds.Y, 
                                    srcTabSize.Width, destTabBounds.Height );
                                break;
                        }

                        if ( checkBounds.Contains( tabGroupPt ) )
                            tmpDropTabIndex = index2;
                        else if ( index1 != index2 + 1 )
                            tmpDropTabIndex = index2 + 1;
                    }
                    // -1 means no reorder this time.
                    int newIndex = tmpDropTabIndex;

                    // Scrolling is armed only for hit distances strictly between
                    // ScrollDistanceMinimum (-20) and ScrollDistanceMaximum (0). For example, -10
                    // scrolls, while -20 and 0 do not.
                    if ( this.AllowScroll && hitInfo.ScrollDirection != DragScrollDirection.None
						&& ( hitInfo.Distance < this.ScrollDistanceMaximum ) && ( hitInfo.Distance > this.ScrollDistanceMinimum ) )
					{
						int delay = this.GetScrollInterval( hitInfo.Distance );

						// The timer is touched only when it is missing, disabled, or has an
						// interval other than the computed delay.
						if ( ! this.HasScrollTimer 
							|| ! this.ScrollTimer.Enabled 
							|| this.ScrollTimer.Interval != delay )
						{
							if ( delay >= 0 )
							{
								// Use a timer with a fixed interval so tabs scroll only after 500 ms.
								this.ScrollTimer.Interval = 500;
								this.ScrollTimer.Enabled = true;
							}
							else
							{
								if ( this.ScrollTimer.Enabled )
									this.ScrollTimer.Enabled = false;
							}
						}

						// Recording the direction lets OnScrollTimerTick scroll this group until
						// the next mouse move clears it.
						this.scrollDirection = hitInfo.ScrollDirection;
					}
					else
					{
						// if we should no longer be scrolling, then disable the timer if we own it;
						if ( this.HasScrollTimer && this.ScrollTimer.Enabled )
							this.ScrollTimer.Enabled = false;
					}

					// Runs when a new index was computed or a drop action is already cached.
					// Handlers may still refuse, and the arrow is passed as the default cursor.
					if ( newIndex != -1 || MdiTabDropAction.None != this.dropAction )
					{
						if ( this.InvokeDragOver( MdiTabDropAction.TabGroup, this.lastScreenPt, destTabGroup, Cursors.Arrow ) )
						{
							// The tab is moved in the collection during the drag so the user sees
							// the new order. ProcessDrop later moves it back and applies the final
							// move through the manager.
							if ( newIndex != -1 )
								destTabGroup.Tabs.Reposition( draggedTab, newIndex );

							// restore the firstdisplayed tab with the new index
							if ( destTabGroup.Tabs[ firstDisplayedTabIndex ] != destTabGroup.FirstDisplayedTab )
							{
								// Restores the first displayed tab by index. If the saved index
								// has no tab, the last visible tab is used instead.
								if ( null == destTabGroup.Tabs[ firstDisplayedTabIndex ] )
									destTabGroup.TabManager.FirstDisplayedTabItem = destTabGroup.TabManager.LastVisibleTabItem;
								else
									destTabGroup.FirstDisplayedTab = destTabGroup.Tabs[ firstDisplayedTabIndex ];
							}

							// Without a new index the tab's current index stays the drop index, as
							// it does when handlers refuse.
							if ( newIndex == -1 )
								this.dropTabIndex = index1;
							else
								this.dropTabIndex = newIndex;
						}
						else
							this.dropTabIndex = index1;
					}
				}
			}
			#endregion // ProcessTabRowAreaDrop

			#region InvokeDragOver
			private bool InvokeDragOver( MdiTabDropAction dropAction, Point screenPt, MdiTabGroup tabGroup, Cursor defaultCursor )
			{
				// Drops without a new group use Middle.
				return this.InvokeDragOver( dropAction, screenPt, tabGroup, defaultCursor, TabGroupDropArea.Middle );
			}

			private bool InvokeDragOver( MdiTabDropAction dropAction, Point screenPt, MdiTabGroup tabGroup, Cursor defaultCursor, TabGroupDropArea newTabGroupDropArea )
			{
				// Cache the drop information.
				//
				this.dropAction = dropAction;
				// The drop information is cached before anything else, so even a refused or
				// manager-less call leaves the state that ProcessDrop will read.
				this.dropTabGroup = tabGroup;
				this.dropNewGroupArea = newTabGroupDropArea;

				UltraTabbedMdiManager manager = this.TabGroup.Manager;
				
				if ( null == manager )
					return false;

				// A None action needs no event; it only shows the given cursor, or the no-drag
				// cursor, and reports that the drop is not allowed.
				if ( MdiTabDropAction.None == dropAction )
				{
					Cursor invalidMousePoint_DropCursor = defaultCursor ?? this.NoDragCursor;
					if ( Cursor.Current != invalidMousePoint_DropCursor )
						Cursor.Current = invalidMousePoint_DropCursor;
					return false;
				}

				// Left and top edges place the new group Before and everything else After. Left
				// and right give Vertical and everything else Horizontal, so Middle reports After
				// and Horizontal.
				RelativePosition relativePosition = TabGroupDropArea.LeftEdge == newTabGroupDropArea || 
					TabGroupDropArea.TopEdge == newTabGroupDropArea ? RelativePosition.Before : RelativePosition.After;

				System.Windows.Forms.Orientation orientation = TabGroupDropArea.LeftEdge == newTabGroupDropArea || 
					TabGroupDropArea.RightEdge == newTabGroupDropArea ? System.Windows.Forms.Orientation.Vertical : System.Windows.Forms.Orientation.Horizontal;				

				MdiTabDragOverEventArgs args = new MdiTabDragOverEventArgs( this.Tab as MdiTab, 
					screenPt, dropAction, tabGroup, relativePosition, orientation );

				// TabDragOver handlers can change AllowDrop and pick a cursor.
				manager.InvokeEvent( TabbedMdiEventIds.TabDragOver, args );

				// if there's a cursor specified by the user, then set it
				Cursor dropCursor = null != args.DragCursor ? args.DragCursor : defaultCursor;

				// if still there's no cursor specified then use our defaults.
				if ( null == dropCursor )
					dropCursor = args.AllowDrop ? this.DragCursor : this.NoDragCursor;

				if ( Cursor.Current != dropCursor )
					Cursor.Current = dropCursor;

				// A refused drop clears the cached action, so ProcessDrop treats it as a drop with
				// no action.
				if ( ! args.AllowDrop )
					this.dropAction = MdiTabDropAction.None;

				return args.AllowDrop;
			}
			#endregion // InvokeDragOver

			#region OriginalIndex methods

			private void CacheOriginalIndexes( MdiTabGroup tabGroup )
			{
				// A map from each group to a map from tab to its starting index. It is built
				// lazily and thrown away in DragEnded.
				if ( null == this.originalIndexes )
				{
					this.originalIndexes = new System.Collections.Specialized.HybridDictionary( this.TabGroup.Manager.TabGroups.Count );
				}

				// Only the first visit to a group in a drag records its order, so later hovers
				// keep the true starting positions.
				if ( null == this.originalIndexes[ tabGroup ] )
				{
					System.Collections.Specialized.HybridDictionary indexes = new System.Collections.Specialized.HybridDictionary( tabGroup.Tabs.Count );
					this.originalIndexes.Add( tabGroup, indexes );
					foreach ( ITabItem tab in tabGroup.Tabs )
						indexes.Add( tab, tab.Index );
				}
			}

			private int GetOriginalTabIndex( MdiTab tab, MdiTabGroup tabGroup )
			{
				// CacheOriginalIndexes must have run for this group first. A tab not recorded
				// there reports int.MaxValue.
				System.Collections.Specialized.HybridDictionary indexes = this.originalIndexes [ tabGroup ] as System.Collections.Specialized.HybridDictionary;
				return null != indexes[ tab ] ? (int)indexes[ tab ] : int.MaxValue;
			}

			#endregion // OriginalIndex methods

			#region GetTabGroupArea
			private TabGroupArea GetTabGroupArea( MdiTabGroup tabGroup, Point screenPt )
			{
				UltraTabbedMdiManager manager = this.TabGroup.Manager;

				// Without a manager or MDI parent nothing can be hit, so the area is None and the
				// caller offers the context menu.
				if ( null == manager || null == manager.MdiParent )
					return TabGroupArea.None;

				// Convert to coordinates relative to the Mdi parent
				System.Drawing.Point ptInMdiParent = manager.MdiParent.PointToClient( screenPt );

				TabGroupInfoManager tabGroupManager = manager.TabGroupManager;

				// The control is checked before the splitter and the splitter before the form, so
				// overlapping rectangles resolve in that order.
				if ( tabGroupManager.GetTabGroupControlRectangle( tabGroup ).Contains( ptInMdiParent ) )
					return TabGroupArea.TabGroupControl;

				if ( tabGroupManager.GetSplitterControlRectangle(tabGroup).Contains(ptInMdiParent))
					return TabGroupArea.Splitter;
				
				if ( tabGroupManager.GetTabGroupFormRect(tabGroup).Contains( ptInMdiParent ) )
					return TabGroupArea.Form;
				
				return TabGroupArea.None;
			}
			#endregion // GetTabGroupArea

			#region MessageFilter
			
			#region HookMessageFilter
			
			private void HookMessageFilter( )
			{
				// Hook into the message filter for drag operations so we can 
				// prevent things like keyboard input.
				//
				if ( this.messageFilterAdded )
					return;

				// The filter needs unmanaged code permission. It is asserted when allowed, and a
				// SecurityException leaves messageFilterAdded false, so the drag continues without
				// keyboard blocking.
				try
				{
					SecurityPermission sp = new SecurityPermission(
						SecurityPermissionFlag.UnmanagedCode );

					if ( Infragistics.Win.Utilities.CanAssert )
						sp.Assert();

					Infragistics.Win.Utilities.AddMessageFilter( this );

					this.messageFilterAdded = true;
				}
				catch ( System.Security.SecurityException )
				{}
			}
			#endregion // HookMessageFilter

			#region UnhookMessageFilter

			private void UnhookMessageFilter( )
			{
				// don't remove the MessageFilter if we didn't add it for this drag operation
				if ( !this.messageFilterAdded )
					return;

				// Removal follows the same permission steps. The flag is cleared only after the
				// filter is removed.
				try
				{
					SecurityPermission sp = new SecurityPermission(
						SecurityPermissionFlag.UnmanagedCode );

					if ( Infragistics.Win.Utilities.CanAssert )
						sp.Assert();

					Infragistics.Win.Utilities.RemoveMessageFilter( this );

					this.messageFilterAdded = false;
				}
				catch ( System.Security.SecurityException )
				{}
			}
			#endregion // UnhookMessageFilter

			#region PreFilterMessage
			/// <summary>
			/// IMessageFilter interface implementation
			/// </summary>
			/// <param name="m">Windows message to process</param>
			/// <returns>True for messages that should not be propagated any further.  False otherwise</returns>
			[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
			bool IMessageFilter.PreFilterMessage(ref Message m)
			{
				// Outside a drag, or after the drop has finished, every message passes.
				if ( !this.IsDragging )
					return false;

				// Every keyboard message is swallowed during a drag. A key-down of Escape also
				// cancels the drag through the tab manager first.
				if ( m.Msg >= WM_KEYFIRST && m.Msg <= WM_KEYLAST )
				{
					if ( m.Msg == WM_KEYDOWN )
					{
						// cancel the drag on escape key press
						if ( m.WParam.ToInt64() == (long)Keys.Escape )
							this.TabManager.CancelDrag();
					}
           
					// don't dispatch any keyboard messages while we are dragging
					return true;
				}
	
				// Other messages pass through unchanged.
				return false;
			}

			#endregion // PreFilterMessage

			#endregion // MessageFilter

			#region RestoreTabPosition

			private void RestoreTabPosition()
			{
				// Restore the original location of the dragged tab.
				//
				if ( null != this.originalSrcTabGroup )
				{					
					// The source group's first displayed tab must be non-null, because its index
					// is read first and restored if the reposition shifts it.
					int oldFirstDisplayedTabIndex = ((ITabItem)this.originalSrcTabGroup.FirstDisplayedTab).Index;
					// Only a tab that actually moved is repositioned, back to its starting index
					// in the source group.
					if ( this.originalTabIndex != this.Tab.Index )
						this.originalSrcTabGroup.Tabs.Reposition( this.Tab as MdiTab, this.originalTabIndex );
					if ( null != this.originalSrcTabGroup.FirstDisplayedTab && ((ITabItem)this.originalSrcTabGroup.FirstDisplayedTab).Index != oldFirstDisplayedTabIndex )
						this.originalSrcTabGroup.FirstDisplayedTab = this.originalSrcTabGroup.Tabs[ oldFirstDisplayedTabIndex ];
				}
			}

			#endregion // RestoreTabPosition

			#region ShowDropRect

			private void ShowDropRect( Rectangle screenRect )
			{
				// Redrawing an unchanged rectangle would erase it, so an unchanged request does
				// nothing.
				if ( screenRect == this.previousDropRect )
					return;

				// Remove the old rectangle
				if ( !this.previousDropRect.IsEmpty )
					NativeWindowMethods.DrawReversibleFrame( this.previousDropRect );

				// Draw the new rectangle
				if ( !screenRect.IsEmpty )
					NativeWindowMethods.DrawReversibleFrame( screenRect );

				// Recorded as the frame now visible. Passing Rectangle.Empty only erases, so the
				// next call draws without erasing anything.
				this.previousDropRect = screenRect;
			}

			#endregion // ShowDropRect

			#endregion Private Methods
		}

		#endregion // MdiTabDragManager Class
	}
}
