/*
 * Keeps one tab for each MDI child form of a parent form, grouped into tab groups whose strips are
 * laid out over the MDI client area. Setting MdiParent, toggling Enabled or ending
 * ISupportInitialize hooks the parent: it finds its MdiClient, listens for child activation and
 * for forms added to or removed from the client, and adds a tab for every existing child. AddForm
 * and RemoveTab keep the tabs, the group collections and the per-form handlers in step, and they
 * drop a group as soon as its last tab leaves. Property and settings changes mark group metrics
 * dirty, and TabGroupManager does the layout, which is skipped while initializing. Every public
 * event is raised through InvokeEvent.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.IGControls;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// Shows each MDI child form of its MDI parent as a tab. Clicking a tab activates its form; activating a form selects its tab.
	/// </summary>
	[ToolboxItem(true)]
	[DefaultEvent("InitializeTab")]
	public class UltraTabbedMdiManager : UltraComponentControlManagerBase,
		ISupportInitialize,
		ITabbedMdiManager,
		IImageListProvider
	{
		#region Private Vars

		/// <summary>
		/// Stored by the MdiParent setter; its events are hooked only when the manager is enabled,
		/// not in design mode and not initializing.
		/// </summary>
		private Form mdiParent;
		/// <summary>
		/// The first MdiClient among the parent's controls, found by HookMdiParent and cleared by
		/// UnhookMdiParent so the next hook searches again.
		/// </summary>
		private MdiClient mdiClient;
		private MdiTabGroupsCollection tabGroups;
		private MdiTabGroupSettings tabGroupSettings;
		private MdiTabSettings tabSettings;
		private AppearancesCollection appearances;
		private AppearanceHolder appearanceHolder;
		private ImageList imageList;
		private Size imageSize = new Size(16, 16);
		private Color imageTransparentColor = Color.Transparent;
		private ViewStyle viewStyle = ViewStyle.Default;
		private Orientation orientation = Orientation.Horizontal;
		private DefaultableBoolean allowNestedTabGroups = DefaultableBoolean.Default;
		private bool enabled = true;
		private bool showToolTips = true;
		private bool useMnemonics = true;
		/// <summary>
		/// True between BeginInit and EndInit; the MdiParent setter then defers hooking to EndInit,
		/// and PositionTabGroups does nothing.
		/// </summary>
		private bool initializing;
		/// <summary>
		/// Set and cleared by OnDragTabStart and OnDragTabEnd, read through IsDraggingInternal.
		/// </summary>
		private bool isDragging;
		/// <summary>
		/// Never negative, because the setter clamps it with Math.Max.
		/// </summary>
		private int splitterWidth = 4;
		/// <summary>
		/// Maps each MdiTabGroup to its MdiTabGroupControl; GetTabGroupControl fills it on demand,
		/// and RemoveTabGroup and Dispose dispose and remove the entries.
		/// </summary>
		private Hashtable tabGroupControls = new Hashtable();
		private TabGroupInfoManager tabGroupManager;
		/// <summary>
		/// Cleared by RemoveTabGroup when that group goes away, so it never refers to a removed
		/// group.
		/// </summary>
		private MdiTabGroup maximizedTabGroup;
		private IToolbarsManager toolbarsManager;

		#endregion Private Vars

		#region Constructors

		/// <summary>Creates a manager.</summary>
		public UltraTabbedMdiManager()
		{
		}

		/// <summary>Creates a manager that belongs to the container.</summary>
		public UltraTabbedMdiManager(IContainer container) : this()
		{
			// With a null container the manager is simply not added to any container.
			if (container != null)
				container.Add(this);
		}

		#endregion Constructors

		#region Events

		/// <summary>Occurs when a tab is created for an MDI child form.</summary>
		public event MdiTabEventHandler InitializeTab;

		/// <summary>Occurs before the context menu of a tab is shown; the handler may change the menu.</summary>
		public event MdiTabContextMenuEventHandler InitializeContextMenu;

		/// <summary>Occurs before a tab is selected.</summary>
		public event CancelableMdiTabEventHandler TabSelecting;

		/// <summary>Occurs after a tab is selected.</summary>
		public event MdiTabEventHandler TabSelected;

		/// <summary>Occurs when the form of a tab becomes the active MDI child.</summary>
		public event MdiTabEventHandler TabActivated;

		/// <summary>Occurs before the form of a tab is closed from the tab.</summary>
		public event CancelableMdiTabEventHandler TabClosing;

		/// <summary>Occurs after the form of a tab is closed and its tab removed.</summary>
		public event MdiTabEventHandler TabClosed;

		/// <summary>Occurs before a tab is dragged.</summary>
		public event CancelableMdiTabEventHandler TabDragging;

		/// <summary>Occurs while a tab is dragged.</summary>
		public event MdiTabDragOverEventHandler TabDragOver;

		/// <summary>Occurs when a dragged tab is dropped.</summary>
		public event MdiTabDroppedEventHandler TabDropped;

		/// <summary>Occurs before the tabs of a group scroll.</summary>
		public event MdiTabGroupScrollingEventHandler TabGroupScrolling;

		/// <summary>Occurs after the tabs of a group scrolled.</summary>
		public event MdiTabGroupScrolledEventHandler TabGroupScrolled;

		/// <summary>Occurs when Enabled changed.</summary>
		public event EventHandler EnabledChanged;

		/// <summary>Occurs before Enabled changes.</summary>
		public event EventHandler EnabledChanging;

		#endregion Events

		#region Properties

		/// <summary>
		/// The MDI parent form whose children get tabs.
		/// </summary>
		[DefaultValue(null)]
		public Form MdiParent
		{
			get { return this.mdiParent; }
			set
			{
				// Assigning the current parent again returns here, so that parent is not unhooked
				// and hooked again.
				if (this.mdiParent == value)
					return;

				// Unhooking happens before the assignment so the handlers and tabs of the old
				// parent are released, not those of the new one.
				this.UnhookMdiParent();
				this.mdiParent = value;

				// While initializing, hooking waits for EndInit, which calls HookMdiParent.
				if (!this.initializing)
					this.HookMdiParent();
			}
		}

		/// <summary>The tab groups, in layout order.</summary>
		[Browsable(false)]
		public MdiTabGroupsCollection TabGroups
		{
			get
			{
				// Created on first use; the other methods test the field itself for null so they
				// don't create an empty collection just to search it.
				if (this.tabGroups == null)
					this.tabGroups = new MdiTabGroupsCollection();

				return this.tabGroups;
			}
		}

		/// <summary>The settings of every tab group.</summary>
		public MdiTabGroupSettings TabGroupSettings
		{
			get
			{
				if (this.tabGroupSettings == null)
				{
					this.tabGroupSettings = new MdiTabGroupSettings(this);
					// Any property change in the settings reaches OnSettingsChanged, which drops
					// cached style values and marks every group's metrics dirty.
					this.tabGroupSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnSettingsChanged);
				}

				return this.tabGroupSettings;
			}
		}

		/// <summary>Whether TabGroupSettings was created.</summary>
		[Browsable(false)]
		public bool HasTabGroupSettings
		{
			get { return this.tabGroupSettings != null; }
		}

		/// <summary>The settings of every tab.</summary>
		public MdiTabSettings TabSettings
		{
			get
			{
				if (this.tabSettings == null)
				{
					this.tabSettings = new MdiTabSettings(this);
					this.tabSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnSettingsChanged);
				}

				return this.tabSettings;
			}
		}

		/// <summary>Whether TabSettings was created.</summary>
		[Browsable(false)]
		public bool HasTabSettings
		{
			get { return this.tabSettings != null; }
		}

		/// <summary>The appearances shared by the groups and tabs.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearancesCollection Appearances
		{
			get
			{
				if (this.appearances == null)
					this.appearances = new AppearancesCollection(this);

				return this.appearances;
			}
		}

		/// <summary>The default appearance of the tab groups.</summary>
		public AppearanceBase Appearance
		{
			get { return this.AppearanceHolder.Appearance; }
			set { this.AppearanceHolder.Appearance = value; }
		}

		private AppearanceHolder AppearanceHolder
		{
			get
			{
				if (this.appearanceHolder == null)
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnSettingsChanged);
				}

				// The holder's Collection is set again on every get, so the holder resolves
				// appearances against the current Appearances collection.
				this.appearanceHolder.Collection = this.Appearances;
				return this.appearanceHolder;
			}
		}

		/// <summary>Whether Appearance was created.</summary>
		[Browsable(false)]
		public bool HasAppearance
		{
			// Reports false without creating the holder when it was never created.
			get { return this.appearanceHolder != null && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>The image list of tab images.</summary>
		[DefaultValue(null)]
		public ImageList ImageList
		{
			get { return this.imageList; }
			set
			{
				this.imageList = value;
				// A new image list changes tab metrics, so every group's tab manager is marked
				// dirty.
				this.DirtyTabGroups();
			}
		}

		/// <summary>The size of tab images.</summary>
		public Size ImageSize
		{
			get { return this.imageSize; }
			set
			{
				this.imageSize = value;
				this.DirtyTabGroups();
			}
		}

		/// <summary>The colour drawn transparent in tab images.</summary>
		public Color ImageTransparentColor
		{
			get { return this.imageTransparentColor; }
			set
			{
				this.imageTransparentColor = value;
				this.DirtyTabGroups();
			}
		}

		/// <summary>The look of the tabs.</summary>
		[DefaultValue(ViewStyle.Default)]
		public ViewStyle ViewStyle
		{
			get { return this.viewStyle; }
			set
			{
				// An undefined enum value throws before anything is stored.
				if (!Enum.IsDefined(typeof(ViewStyle), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(ViewStyle));

				this.viewStyle = value;
				// Cached style values depend on the view style, so they are dropped before the
				// groups are marked dirty.
				StyleUtils.DirtyCachedPropertyVals(this);
				this.DirtyTabGroups();
			}
		}

		/// <summary>The look in use: ViewStyle, else that of the application style, else Standard.</summary>
		[Browsable(false)]
		public ViewStyle ViewStyleResolved
		{
			get
			{
				// An explicit style wins; only Default falls through to the application style
				// role.
				if (this.viewStyle != ViewStyle.Default)
					return this.viewStyle;

				ComponentRole role = this.ComponentRole;

				if (role != null)
				{
					// For example, Default with a role whose ViewStyle is Office2007 resolves to
					// Office2007; any other role value, or no role, falls through to Standard.
					switch (role.ViewStyle)
					{
						case AppStyling.ViewStyle.Office2003: return ViewStyle.Office2003;
						case AppStyling.ViewStyle.VisualStudio2005: return ViewStyle.VisualStudio2005;
						case AppStyling.ViewStyle.Office2007: return ViewStyle.Office2007;
					}
				}

				return ViewStyle.Standard;
			}
		}

		/// <summary>How the root tab groups are arranged.</summary>
		[DefaultValue(Orientation.Horizontal)]
		public Orientation Orientation
		{
			get { return this.orientation; }
			set
			{
				this.orientation = value;
				// Orientation decides how the root groups are stacked, so the groups are laid out
				// again at once.
				this.PositionTabGroups();
			}
		}

		/// <summary>Whether groups may hold groups.</summary>
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean AllowNestedTabGroups
		{
			get { return this.allowNestedTabGroups; }
			set { this.allowNestedTabGroups = value; }
		}

		/// <summary>Whether the manager shows the MDI children as tabs.</summary>
		[DefaultValue(true)]
		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				// An unchanged value returns early, so neither event is raised.
				if (this.enabled == value)
					return;

				// EnabledChanging is raised before the field changes, so handlers still read the
				// old value.
				if (this.EnabledChanging != null)
					this.EnabledChanging(this, EventArgs.Empty);

				this.enabled = value;

				// Unhooking and hooking again applies the new value: when disabled, HookMdiParent
				// returns at its guard, so the tabs removed here stay removed; when enabled, every
				// existing child gets its tab back.
				this.UnhookMdiParent();
				this.HookMdiParent();

				if (this.EnabledChanged != null)
					this.EnabledChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>Whether tabs show tooltips.</summary>
		[DefaultValue(true)]
		public bool ShowToolTips
		{
			get { return this.showToolTips; }
			set { this.showToolTips = value; }
		}

		/// <summary>Whether an ampersand in a form's text marks a mnemonic.</summary>
		[DefaultValue(true)]
		public bool UseMnemonics
		{
			get { return this.useMnemonics; }
			set
			{
				this.useMnemonics = value;
				this.DirtyTabGroups();
			}
		}

		/// <summary>The width of the splitters between groups.</summary>
		[DefaultValue(4)]
		public int SplitterWidth
		{
			get { return this.splitterWidth; }
			set
			{
				// Negative widths are clamped, e.g. -3 becomes 0.
				this.splitterWidth = Math.Max(0, value);
				this.PositionTabGroups();
			}
		}

		internal int SplitterWidthResolved
		{
			get { return this.splitterWidth; }
		}

		/// <summary>The tab of the active MDI child.</summary>
		[Browsable(false)]
		public MdiTab ActiveTab
		{
			get
			{
				// Null when there is no parent, no active child, or the active child has no tab.
				return this.mdiParent != null && this.mdiParent.ActiveMdiChild != null
					? this.TabFromForm(this.mdiParent.ActiveMdiChild)
					: null;
			}
		}

		/// <summary>The maximized tab group, if any.</summary>
		[Browsable(false)]
		public MdiTabGroup MaximizedTabGroup
		{
			get { return this.maximizedTabGroup; }
		}

		internal bool IsActiveTabGroupMaximized
		{
			get
			{
				MdiTab tab = this.ActiveTab;
				// True only when a group is maximized and the active tab belongs to that group.
				return this.maximizedTabGroup != null && tab != null && tab.TabGroup == this.maximizedTabGroup;
			}
		}

		internal TabGroupInfoManager TabGroupManager
		{
			get
			{
				if (this.tabGroupManager == null)
					this.tabGroupManager = new TabGroupInfoManager(this);

				return this.tabGroupManager;
			}
		}

		internal MdiClient MdiClient
		{
			get { return this.mdiClient; }
		}

		internal Rectangle MdiClientScreenRect
		{
			get { return this.mdiClient != null ? this.mdiClient.RectangleToScreen(this.mdiClient.ClientRectangle) : Rectangle.Empty; }
		}

		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		internal bool IsDraggingInternal
		{
			get { return this.isDragging; }
		}

		internal bool AllowSelectedTabActivation
		{
			get { return true; }
		}

		internal bool ThemesActive
		{
			get { return false; }
		}

		internal TextRenderingMode TextRenderingMode
		{
			get { return TextRenderingMode.Default; }
		}

		internal bool AreTouchMetricsEnabled
		{
			get { return false; }
		}

		internal MicrosoftColorTable MSColors
		{
			get
			{
				if (this.ViewStyleResolved == ViewStyle.VisualStudio2005)
					return VisualStudio2005ColorTable.Colors;

				return Office2003ColorTable.Colors;
			}
		}

		internal bool CanCreateNewGroup
		{
			// False only when nesting is explicitly False and no group exists yet; for example
			// False with one group still gives true.
			get { return this.allowNestedTabGroups != DefaultableBoolean.False || this.TabGroups.Count > 0; }
		}

		internal bool CanCreateHorizontalGroup
		{
			// A horizontal group is allowed when the root is already horizontal or when there are
			// fewer than two root groups, because MoveToNewGroup may still change the orientation
			// then. For example, Vertical with three groups gives false, and Vertical with one
			// group gives true.
			get { return this.orientation == Orientation.Horizontal || this.TabGroups.Count < 2; }
		}

		internal bool CanCreateVerticalGroup
		{
			get { return this.orientation == Orientation.Vertical || this.TabGroups.Count < 2; }
		}

		internal bool CanCreateRootHorizontalGroup
		{
			get { return this.CanCreateHorizontalGroup; }
		}

		internal bool CanCreateRootVerticalGroup
		{
			get { return this.CanCreateVerticalGroup; }
		}

		/// <summary>The toolbars manager of the MDI parent.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager; }
			set { this.toolbarsManager = value; }
		}

		#endregion Properties

		#region Public methods

		/// <summary>The text the form's tab shows: the form's text.</summary>
		public string GetFormText(Form form)
		{
			MdiTab tab = this.TabFromForm(form);
			// A form without a tab falls back to its own Text.
			return tab != null ? tab.Text : form.Text;
		}

		/// <summary>The tooltip of the form's tab; empty when the form has no tab.</summary>
		public string GetFormToolTipText(Form form)
		{
			MdiTab tab = this.TabFromForm(form);
			return tab != null ? tab.ToolTip : string.Empty;
		}

		/// <summary>The image of the form's tab: the form's icon where the tab shows it.</summary>
		public System.Drawing.Image GetFormImage(Form form)
		{
			MdiTab tab = this.TabFromForm(form);
			// Icon.ToBitmap makes a new bitmap on each call, and that bitmap belongs to the
			// caller; null when the form has no tab, the tab's resolved settings hide the icon, or
			// the form has no icon.
			return tab != null && tab.SettingsResolved.DisplayFormIcon && form.Icon != null ? form.Icon.ToBitmap() : null;
		}

		/// <summary>The tab of the form, or null when the form has none.</summary>
		public MdiTab TabFromForm(Form form)
		{
			// A null form, or groups never created, gives null without creating the collection.
			if (form == null || this.tabGroups == null)
				return null;

			// A linear search over every group GetNestedTabGroups(true) returns; the first group
			// whose Tabs indexer knows the form wins.
			foreach (MdiTabGroup group in this.tabGroups.GetNestedTabGroups(true))
			{
				MdiTab tab = group.Tabs[form];

				if (tab != null)
					return tab;
			}

			return null;
		}

		/// <summary>The tab group whose tab strip or forms are under the screen point, or null.</summary>
		public MdiTabGroup TabGroupFromPoint(Point screenPoint)
		{
			if (this.mdiParent == null || this.tabGroups == null)
				return null;

			// The screen point is converted to the parent's client coordinates before it is
			// compared with each group's area.
			Point pt = this.mdiParent.PointToClient(screenPoint);

			// Groups are tested in the order GetNestedTabGroups(true) returns them, and the first
			// area containing the point wins.
			foreach (MdiTabGroup group in this.tabGroups.GetNestedTabGroups(true))
			{
				if (this.TabGroupManager.GetTabGroupArea(group).Contains(pt))
					return group;
			}

			return null;
		}

		#endregion Public methods

		#region MDI parent hooks

		private void HookMdiParent()
		{
			// Nothing is hooked without a parent, while disabled, or in design mode; Enabled and
			// EndInit rely on this guard.
			if (this.mdiParent == null || !this.enabled || this.DesignMode)
				return;

			// The registration is undone in UnhookMdiParent only while the registry still names
			// this manager for the parent.
			MdiParentManager.RegisterTabbedMdiManager(this, this.mdiParent);

			// Only the first MdiClient found is used.
			foreach (Control control in this.mdiParent.Controls)
			{
				if (control is MdiClient)
				{
					this.mdiClient = (MdiClient)control;
					break;
				}
			}

			this.mdiParent.MdiChildActivate += new EventHandler(this.OnMdiChildActivate);

			if (this.mdiClient != null)
			{
				this.mdiClient.ControlAdded += new ControlEventHandler(this.OnMdiClientControlAdded);
				this.mdiClient.ControlRemoved += new ControlEventHandler(this.OnMdiClientControlRemoved);
				this.mdiClient.Resize += new EventHandler(this.OnMdiClientResize);
			}

			// Children that already exist get tabs here; AddForm skips any form that already has
			// one.
			foreach (Form child in this.mdiParent.MdiChildren)
				this.AddForm(child);

			// The handler is called directly so the active child's tab is selected and
			// TabActivated is raised right after hooking.
			this.OnMdiChildActivate(this.mdiParent, EventArgs.Empty);
		}

		private void UnhookMdiParent()
		{
			if (this.mdiParent == null)
				return;

			// Removing a delegate that was never added does nothing, so unhooking a parent that
			// was never hooked is harmless.
			this.mdiParent.MdiChildActivate -= new EventHandler(this.OnMdiChildActivate);

			if (this.mdiClient != null)
			{
				this.mdiClient.ControlAdded -= new ControlEventHandler(this.OnMdiClientControlAdded);
				this.mdiClient.ControlRemoved -= new ControlEventHandler(this.OnMdiClientControlRemoved);
				this.mdiClient.Resize -= new EventHandler(this.OnMdiClientResize);
				// Cleared so the next HookMdiParent looks the client up again, possibly on a new
				// parent.
				this.mdiClient = null;
			}

			if (this.tabGroups != null)
			{
				// GetNestedTabGroups returns an array, so groups that RemoveTab removes during the
				// loop don't disturb the iteration.
				foreach (MdiTabGroup group in this.tabGroups.GetNestedTabGroups(true))
				{
					// Always removes index 0 because RemoveTab shrinks the collection; each
					// removal raises TabClosed, and removing the last tab also removes its group.
					while (group.Tabs.Count > 0)
						this.RemoveTab(group.Tabs[0]);
				}
			}

			// Unregisters only when the registry still points at this manager, so another manager
			// registered for the same parent stays registered.
			if (MdiParentManager.GetTabbedMdiManager(this.mdiParent) == this)
				MdiParentManager.UnregisterTabbedMdiManager(this, this.mdiParent);
		}

		private void OnMdiClientControlAdded(object sender, ControlEventArgs e)
		{
			// Controls added to the MDI client that are not forms get no tab.
			Form form = e.Control as Form;

			if (form != null)
				this.AddForm(form);
		}

		private void OnMdiClientControlRemoved(object sender, ControlEventArgs e)
		{
			// A non-form control becomes null here, and TabFromForm returns null for null, so
			// nothing is removed.
			MdiTab tab = this.TabFromForm(e.Control as Form);

			if (tab != null)
				this.RemoveTab(tab);
		}

		private void OnMdiClientResize(object sender, EventArgs e)
		{
			this.PositionTabGroups();
		}

		private void OnMdiChildActivate(object sender, EventArgs e)
		{
			MdiTab tab = this.ActiveTab;

			if (tab == null)
				return;

			// Keeps the group's selected tab in step with the active child when activation came
			// from outside the tab strip.
			if (tab.TabGroup.SelectedTab != tab)
				tab.TabGroup.InitializeSelectedTab(tab);

			this.DirtyTabGroups();
			// TabActivated is raised after selection and the dirty marking, so handlers see the
			// tab already selected.
			this.InvokeEvent(TabbedMdiEventIds.TabActivated, new MdiTabEventArgs(tab));
		}

		private void OnFormVisibleOrTextChanged(object sender, EventArgs e)
		{
			MdiTab tab = this.TabFromForm(sender as Form);

			// A text or visibility change of a form redraws only its own tab item.
			if (tab != null)
				tab.TabGroup.DirtyTabItem(tab, true, true, false);
		}

		private void OnFormDisposed(object sender, EventArgs e)
		{
			MdiTab tab = this.TabFromForm(sender as Form);

			// A disposed form loses its tab, which raises TabClosed and may remove its group.
			if (tab != null)
				this.RemoveTab(tab);
		}

		#endregion MDI parent hooks

		#region Tabs and groups

		private void AddForm(Form form)
		{
			// Null forms and forms that already have a tab are ignored, so hooking twice doesn't
			// duplicate tabs.
			if (form == null || this.TabFromForm(form) != null)
				return;

			// A new tab goes into the last group GetNestedTabGroups(true) returns; when no group
			// exists, a new root group is created with index -1.
			MdiTabGroup group = this.tabGroups != null && this.tabGroups.Count > 0
				? GetLastLeafTabGroup(this.tabGroups)
				: this.CreateTabGroup(null, -1);

			MdiTab tab = new MdiTab(form);
			// The owner is set before the tab enters the group's collection.
			tab.InitializeOwner(group);
			group.Tabs.Add(tab, -1);

			// These three handlers are removed again in RemoveTab, so a form that leaves the
			// manager no longer reaches it.
			form.TextChanged += new EventHandler(this.OnFormVisibleOrTextChanged);
			form.VisibleChanged += new EventHandler(this.OnFormVisibleOrTextChanged);
			form.Disposed += new EventHandler(this.OnFormDisposed);

			// Each form fills the MDI client area without its frame (placed with the tab strips);
			// its tab brings it to the front.
			form.FormBorderStyle = FormBorderStyle.None;

			// InitializeTab is raised once the tab sits in its group and the border is gone, but
			// before the layout runs.
			this.InvokeEvent(TabbedMdiEventIds.InitializeTab, new MdiTabEventArgs(tab));

			// The group's collection changed, so its tab manager is marked dirty before the groups
			// are laid out again.
			group.DirtyTabManager(MdiTabGroup.TabManagerChangeType.Collection | MdiTabGroup.TabManagerChangeType.Invalidate);
			this.PositionTabGroups();
		}

		private void RemoveTab(MdiTab tab)
		{
			MdiTabGroup group = tab.TabGroup;
			Form form = tab.Form;

			form.TextChanged -= new EventHandler(this.OnFormVisibleOrTextChanged);
			form.VisibleChanged -= new EventHandler(this.OnFormVisibleOrTextChanged);
			form.Disposed -= new EventHandler(this.OnFormDisposed);

			// The tab leaves its group and loses its owner before the group is checked for
			// emptiness.
			group.Tabs.Remove(tab);
			tab.InitializeOwner(null);

			// An empty group is removed at once, together with its strip control, so no empty
			// strip stays on screen.
			if (group.Tabs.Count == 0)
				this.RemoveTabGroup(group);
			else
				group.DirtyTabManager(MdiTabGroup.TabManagerChangeType.Collection | MdiTabGroup.TabManagerChangeType.Invalidate);

			this.PositionTabGroups();
			// TabClosed is raised last, after layout, when the tab no longer has an owner.
			this.InvokeEvent(TabbedMdiEventIds.TabClosed, new MdiTabEventArgs(tab));
		}

		private MdiTabGroup CreateTabGroup(MdiTabGroup relativeTo, int index)
		{
			MdiTabGroup group = new MdiTabGroup(this);
			// With a nested relativeTo, the new group goes into relativeTo's parent collection;
			// otherwise it goes into the root collection at the index.
			MdiTabGroupsCollection collection = relativeTo != null && relativeTo.Parent != null
				? relativeTo.Parent.TabGroups
				: this.TabGroups;

			collection.Add(group, index);

			// The parent link is set only for nested groups and only after the group is in the
			// collection.
			if (relativeTo != null && relativeTo.Parent != null)
				group.InitializeParentTabGroup(relativeTo.Parent);

			return group;
		}

		private void RemoveTabGroup(MdiTabGroup group)
		{
			// The strip control is disposed and dropped from the table before the group itself is
			// removed and disposed.
			MdiTabGroupControl control = this.tabGroupControls[group] as MdiTabGroupControl;

			if (control != null)
			{
				this.tabGroupControls.Remove(group);
				control.Dispose();
			}

			if (this.maximizedTabGroup == group)
				this.maximizedTabGroup = null;

			// The group is removed from whichever collection holds it: its parent's or the root
			// one.
			if (group.Parent != null)
				group.Parent.TabGroups.Remove(group);
			else
				this.TabGroups.Remove(group);

			group.Dispose();
		}

		internal MdiTabGroupControl GetTabGroupControl(MdiTabGroup group)
		{
			if (group == null)
				return null;

			MdiTabGroupControl control = this.tabGroupControls[group] as MdiTabGroupControl;

			// The control is created on demand and created again when disposed, but only while the
			// parent exists and is not disposed; otherwise the lookup result, which may be null,
			// is returned.
			if ((control == null || control.IsDisposed) && this.mdiParent != null && !this.mdiParent.IsDisposed)
			{
				control = new MdiTabGroupControl(group);
				this.tabGroupControls[group] = control;
				// The new strip is added to the parent's controls, not to the MDI client.
				this.mdiParent.Controls.Add(control);
			}

			return control;
		}

		internal int GetTabGroupIndex(MdiTab tab, MdiTabGroup group)
		{
			// -1 when the tab is null or doesn't belong under the group.
			if (tab == null || !tab.IsDescendantOf(group))
				return -1;

			// A group with subgroups returns the position of the tab's own group among them;
			// otherwise the tab's position among the group's tabs.
			return group.HasTabGroups ? group.TabGroups.IndexOf(tab.TabGroup) : group.Tabs.IndexOf(tab);
		}

		internal Point PointToClient(MdiTabGroup group, Point screenPoint)
		{
			MdiTabGroupControl control = this.GetTabGroupControl(group);
			// Without a strip control the screen point comes back unchanged.
			return control != null ? control.PointToClient(screenPoint) : screenPoint;
		}

		internal static MdiTabGroup GetFirstLeafTabGroup(MdiTabGroupsCollection groups)
		{
			MdiTabGroup[] leaves = groups.GetNestedTabGroups(true);
			// Null when GetNestedTabGroups(true) returns an empty array.
			return leaves.Length > 0 ? leaves[0] : null;
		}

		internal static MdiTabGroup GetLastLeafTabGroup(MdiTabGroupsCollection groups)
		{
			MdiTabGroup[] leaves = groups.GetNestedTabGroups(true);
			return leaves.Length > 0 ? leaves[leaves.Length - 1] : null;
		}

		internal static UltraTabbedMdiManager FromOwner(object owner)
		{
			// Resolves the manager from a manager, a group or a tab; any other owner gives null.
			if (owner is UltraTabbedMdiManager)
				return (UltraTabbedMdiManager)owner;

			if (owner is MdiTabGroup)
				return ((MdiTabGroup)owner).Manager;

			if (owner is MdiTab)
				return ((MdiTab)owner).Manager;

			return null;
		}

		/// <summary>Moves the tab into the group at the index.</summary>
		internal void MoveToGroup(MdiTab tab, MdiTabGroup group, int index)
		{
			MdiTabGroup oldGroup = tab.TabGroup;

			// Within one group the tab is only repositioned: no removal, no selection change, no
			// activation.
			if (oldGroup == group)
			{
				group.Tabs.Reposition(tab, index);
				group.DirtyTabManager(MdiTabGroup.TabManagerChangeType.Collection | MdiTabGroup.TabManagerChangeType.Invalidate);
				return;
			}

			// The tab leaves the old group and gets its new owner before it is added to the
			// target.
			oldGroup.Tabs.Remove(tab);
			tab.InitializeOwner(group);
			group.Tabs.Add(tab, index);

			// An old group left empty is removed, so moving a group's last tab away also drops
			// that group.
			if (oldGroup.Tabs.Count == 0)
				this.RemoveTabGroup(oldGroup);
			else
				oldGroup.DirtyTabManager(MdiTabGroup.TabManagerChangeType.Collection | MdiTabGroup.TabManagerChangeType.Invalidate);

			// The moved tab is selected and, after layout, its form is activated.
			group.InitializeSelectedTab(tab);
			group.DirtyTabManager(MdiTabGroup.TabManagerChangeType.Collection | MdiTabGroup.TabManagerChangeType.Invalidate);
			this.PositionTabGroups();
			tab.Activate();
		}

		/// <summary>Moves the tab into a new group next to the given one.</summary>
		internal void MoveToNewGroup(MdiTab tab, MdiTabGroup relativeTo, RelativePosition position, Orientation orientation)
		{
			// The index is the position of relativeTo in the root collection, or -1 when it is
			// null or not a root group; After moves one further, e.g. a group at 2 gives 3.
			int index = relativeTo != null ? this.TabGroups.IndexOf(relativeTo) : -1;

			if (index >= 0 && position == RelativePosition.After)
				index++;

			// Orientation changes only while there are fewer than two root groups, so existing
			// splits keep their direction. The field is set directly; the layout runs inside
			// MoveToGroup.
			if (this.TabGroups.Count < 2)
				this.orientation = orientation;

			// The new group is always a root group, even when relativeTo is nested.
			MdiTabGroup group = this.CreateTabGroup(null, index);
			this.MoveToGroup(tab, group, -1);
		}

		/// <summary>Moves every tab of the group into a new group before or after it.</summary>
		internal void MoveAllTabs(MdiTabGroup group, MdiTabGroupPosition relation)
		{
			int index = this.TabGroups.IndexOf(group);
			// Next places the new group after the source, otherwise before it; e.g. a source at 0
			// gives index 1 or 0.
			MdiTabGroup newGroup = this.CreateTabGroup(null, relation == MdiTabGroupPosition.Next ? index + 1 : index);

			// Always moves index 0 because each move shrinks the source; moving the last tab
			// removes the source group through MoveToGroup.
			while (group.Tabs.Count > 0)
				this.MoveToGroup(group.Tabs[0], newGroup, -1);
		}

		internal void ActivateMdiChild(MdiTab tab, bool a, bool b, bool c, bool d)
		{
			// Activates only a tab that may be activated and whose form isn't already active.
			if (tab != null && tab.CanActivate && !tab.IsFormActive)
				tab.Activate();
		}

		internal bool CanAllowSelectionCancel(MdiTab tab)
		{
			return true;
		}

		internal void UpdateTabGroupExtent(MdiTabGroup group, int extent)
		{
			// The group stores its new extent first, then every group is laid out again.
			group.InitializeExtent(extent);
			this.PositionTabGroups();
		}

		internal void DirtyGroupPosition(MdiTabGroup group)
		{
			this.PositionTabGroups();
		}

		internal int CalculateMaxTabGroupRows()
		{
			// Horizontal stacking gives one row per root group and one column; e.g. three root
			// groups give 3 rows, 1 column, and CalculateMaxTabGroupCols gives the reverse.
			return this.orientation == Orientation.Horizontal ? this.TabGroups.Count : 1;
		}

		internal int CalculateMaxTabGroupCols()
		{
			return this.orientation == Orientation.Vertical ? this.TabGroups.Count : 1;
		}

		internal Font CreateTabMetricsFont(MdiTabGroup group)
		{
			Font font = this.mdiParent != null ? this.mdiParent.Font : Control.DefaultFont;
			// Returns a new Font copied from the parent's font, or from the default control font
			// when there is no parent; the caller owns it.
			return new Font(font, font.Style);
		}

		internal void OnDragTabStart()
		{
			this.isDragging = true;
		}

		internal void OnDragTabEnd()
		{
			this.isDragging = false;
		}

		/// <summary>
		/// Hides the base member; the base handler runs first, then cached style values and group
		/// metrics are dropped.
		/// </summary>
		internal new void OnAppStyleChanged()
		{
			base.OnAppStyleChanged();
			StyleUtils.DirtyCachedPropertyVals(this);
			this.DirtyTabGroups();
		}

		private void PositionTabGroups()
		{
			// The layout is skipped without a parent or groups, and while initializing; EndInit
			// hooks the parent, and adding its forms lays them out.
			if (this.mdiParent == null || this.tabGroups == null || this.initializing)
				return;

			this.TabGroupManager.PositionTabGroups();
		}

		private void DirtyTabGroups()
		{
			if (this.tabGroups == null)
				return;

			foreach (MdiTabGroup group in this.tabGroups.GetNestedTabGroups(true))
			{
				// Only groups that already have a tab manager are marked; the others have no
				// metrics to drop yet.
				if (group.HasTabManager)
					group.DirtyTabManager(MdiTabGroup.TabManagerChangeType.AllMetrics | MdiTabGroup.TabManagerChangeType.Invalidate);
			}
		}

		/// <summary>
		/// Every settings or appearance change, whatever the property, drops cached style values
		/// and all group metrics.
		/// </summary>
		private void OnSettingsChanged(PropChangeInfo propChange)
		{
			StyleUtils.DirtyCachedPropertyVals(this);
			this.DirtyTabGroups();
		}

		#endregion Tabs and groups

		#region Context menus

		/// <summary>
		/// Shows the context menu of a tab: builds the default menu, lets the InitializeContextMenu handlers change it, then shows it.
		/// </summary>
		internal void ShowContextMenu(MdiTab tab, Control control, Point clientPoint)
		{
			IGContextMenu menu = new IGContextMenu();
			// The default menu holds a Close item that goes through CloseTab, so TabClosing can
			// still cancel.
			menu.MenuItems.Add(new IGMenuItem(SR.GetString("ContextMenu_Close"), delegate { this.CloseTab(tab); }));

			// A custom tab may add its own items before the event handlers see the menu.
			if (tab.IsCustomTab)
				tab.CustomMdiTab.InitializeMenu(menu);

			MdiTabContextMenuEventArgs e = new MdiTabContextMenuEventArgs(tab, MdiTabContextMenu.Default, menu);
			this.InvokeEvent(TabbedMdiEventIds.InitializeContextMenu, e);

			// The menu is shown only when no handler cancelled and at least one item remains.
			if (!e.Cancel && menu.MenuItems.Count > 0)
				menu.Show(control, clientPoint);
		}

		/// <summary>
		/// Shows the menu that asks where a tab dropped with the right mouse button goes.
		/// </summary>
		internal void ShowDragDropContextMenu(MdiTab tab, Point screenPoint)
		{
			IGContextMenu menu = new IGContextMenu();

			// Each item appears only when that orientation is allowed, and both place the new
			// group after the tab's current group.
			if (this.CanCreateHorizontalGroup)
				menu.MenuItems.Add(new IGMenuItem(SR.GetString("ContextMenu_NewHorizontalGroup"), delegate { this.MoveToNewGroup(tab, tab.TabGroup, RelativePosition.After, Orientation.Horizontal); }));

			if (this.CanCreateVerticalGroup)
				menu.MenuItems.Add(new IGMenuItem(SR.GetString("ContextMenu_NewVerticalGroup"), delegate { this.MoveToNewGroup(tab, tab.TabGroup, RelativePosition.After, Orientation.Vertical); }));

			MdiTabContextMenuEventArgs e = new MdiTabContextMenuEventArgs(tab, MdiTabContextMenu.Reposition, menu);
			this.InvokeEvent(TabbedMdiEventIds.InitializeContextMenu, e);

			// Shown only with a parent, at the drop point converted to the parent's client
			// coordinates.
			if (!e.Cancel && menu.MenuItems.Count > 0 && this.mdiParent != null)
				menu.Show(this.mdiParent, this.mdiParent.PointToClient(screenPoint));
		}

		/// <summary>
		/// Closes the form of the tab unless a TabClosing handler cancels.
		/// </summary>
		internal void CloseTab(MdiTab tab)
		{
			// TabClosing is raised first; when not cancelled the tab closes. TabClosed comes later
			// from RemoveTab, reached through the control-removed or form-disposed handler.
			CancelableMdiTabEventArgs e = new CancelableMdiTabEventArgs(tab);
			this.InvokeEvent(TabbedMdiEventIds.TabClosing, e);

			if (!e.Cancel)
				tab.Close();
		}

		#endregion Context menus

		#region InvokeEvent

		/// <summary>
		/// Raises the event with the given id.
		/// </summary>
		protected internal virtual void InvokeEvent(TabbedMdiEventIds id, EventArgs e)
		{
			// Each id casts e to the argument type of its event; the cast runs only when a handler
			// is attached, and ids without a case are ignored.
			switch (id)
			{
				case TabbedMdiEventIds.InitializeTab:
					if (this.InitializeTab != null) this.InitializeTab(this, (MdiTabEventArgs)e);
					break;
				case TabbedMdiEventIds.InitializeContextMenu:
					if (this.InitializeContextMenu != null) this.InitializeContextMenu(this, (MdiTabContextMenuEventArgs)e);
					break;
				case TabbedMdiEventIds.TabSelecting:
					if (this.TabSelecting != null) this.TabSelecting(this, (CancelableMdiTabEventArgs)e);
					break;
				case TabbedMdiEventIds.TabSelected:
					if (this.TabSelected != null) this.TabSelected(this, (MdiTabEventArgs)e);
					break;
				case TabbedMdiEventIds.TabActivated:
					if (this.TabActivated != null) this.TabActivated(this, (MdiTabEventArgs)e);
					break;
				case TabbedMdiEventIds.TabClosing:
					if (this.TabClosing != null) this.TabClosing(this, (CancelableMdiTabEventArgs)e);
					break;
				case TabbedMdiEventIds.TabClosed:
					if (this.TabClosed != null) this.TabClosed(this, (MdiTabEventArgs)e);
					break;
				case TabbedMdiEventIds.TabDragging:
					if (this.TabDragging != null) this.TabDragging(this, (CancelableMdiTabEventArgs)e);
					break;
				case TabbedMdiEventIds.TabDragOver:
					if (this.TabDragOver != null) this.TabDragOver(this, (MdiTabDragOverEventArgs)e);
					break;
				case TabbedMdiEventIds.TabDropped:
					if (this.TabDropped != null) this.TabDropped(this, (MdiTabDroppedEventArgs)e);
					break;
				case TabbedMdiEventIds.TabGroupScrolling:
					if (this.TabGroupScrolling != null) this.TabGroupScrolling(this, (MdiTabGroupScrollingEventArgs)e);
					break;
				case TabbedMdiEventIds.TabGroupScrolled:
					if (this.TabGroupScrolled != null) this.TabGroupScrolled(this, (MdiTabGroupScrolledEventArgs)e);
					break;
			}
		}

		#endregion InvokeEvent

		#region Base overrides

		/// <summary>Creates the application styling role of the manager.</summary>
		protected override ComponentRole CreateComponentRole()
		{
			return new UltraTabbedMdiManagerRole(this);
		}

		/// <summary>Redraws the tab strips.</summary>
		protected override void InvalidateControls()
		{
			// Only strips recorded in tabGroupControls are redrawn.
			foreach (MdiTabGroupControl control in this.tabGroupControls.Values)
				control.Invalidate();
		}

		/// <summary>Lays the tab strips out again.</summary>
		protected override void DirtyChildElements()
		{
			this.DirtyTabGroups();
		}

		/// <summary>Enables or disables the tab strips.</summary>
		protected override void ChangeControlsEnabledState()
		{
			// Every recorded strip follows the manager's Enabled value.
			foreach (MdiTabGroupControl control in this.tabGroupControls.Values)
				control.Enabled = this.Enabled;
		}

		/// <summary>Shows or hides the tab strips.</summary>
		protected override void ChangeControlsVisibleState()
		{
			foreach (MdiTabGroupControl control in this.tabGroupControls.Values)
				control.Visible = this.Visible;
		}

		/// <summary>Releases the MDI parent and the tab strips.</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Unhooking first removes all tabs and handlers while the parent is still known.
				this.UnhookMdiParent();

				// Iterates a copy of the values so the table is not enumerated while its controls
				// are disposed.
				foreach (MdiTabGroupControl control in new ArrayList(this.tabGroupControls.Values))
					control.Dispose();

				// Cleared afterwards so no disposed control stays in the table.
				this.tabGroupControls.Clear();
			}

			base.Dispose(disposing);
		}

		#endregion Base overrides

		#region ISupportInitialize

		void ISupportInitialize.BeginInit()
		{
			this.initializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			this.initializing = false;
			// Hooking deferred by the MdiParent setter happens here, subject to HookMdiParent's
			// guard.
			this.HookMdiParent();
		}

		#endregion ISupportInitialize

		#region IImageListProvider

		ImageList IImageListProvider.ImageList
		{
			// The explicit interface member returns the same image list as the public ImageList
			// property.
			get { return this.imageList; }
		}

		#endregion IImageListProvider
	}
}
