using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinTabControl;
using System.Security.Permissions;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.CodeDom;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A popup tool that shows a drop down with items in it that have both images and text.
	/// </summary>
	public partial class PopupGalleryTool : PopupMenuTool, System.Runtime.Serialization.ISerializable
	{
		#region Initialize

		/// <summary>
		/// Called when the item is initialized.
		/// </summary>
		/// <param name="parentCollection"></param>
		protected internal override void Initialize( ToolsCollectionBase parentCollection )
		{
			base.Initialize( parentCollection );

			// serializedProps holds values read during deserialization, before the shared props
			// object existed. They are copied into the shared props here and then dropped, so this
			// block runs at most once for each deserialized instance.
			if ( null != this.serializedProps )
			{
				GalleryToolExtraSharedProps extraSharedProps = this.ExtraSharedProps;

				extraSharedProps.activationActionDelay = this.serializedProps.activationActionDelay;
				extraSharedProps.activationInitialActionDelay = this.serializedProps.activationInitialActionDelay;
				extraSharedProps.allowResizeDropDown = this.serializedProps.allowResizeDropDown;

				UltraToolbarsManager tbsMgr = this.ToolbarsManager;

				if ( null != this.serializedProps.filterBarAppearanceHolder )
				{
					// The old object is unhooked before it is replaced. Otherwise it would keep
					// raising SubObjectPropChanged into the shared props after it has been
					// discarded.
					if ( null != extraSharedProps.filterBarAppearanceHolder )
						extraSharedProps.filterBarAppearanceHolder.SubObjectPropChanged -= extraSharedProps.GetSubObjectPropChangeHandler( );

					extraSharedProps.filterBarAppearanceHolder = this.serializedProps.filterBarAppearanceHolder;
					// The handler is attached only after the field is assigned, so change
					// notifications from the restored object reach the shared props from now on.
					extraSharedProps.filterBarAppearanceHolder.SubObjectPropChanged += extraSharedProps.GetSubObjectPropChangeHandler( );

					// Appearance holders resolve appearances by key through the manager's
					// Appearances collection. With no manager yet, the holder keeps whatever
					// collection it was deserialized with.
					if ( null != tbsMgr )
						extraSharedProps.filterBarAppearanceHolder.Collection = tbsMgr.Appearances;
				}

				if ( null != this.serializedProps.groupFilters )
				{
					if ( null != extraSharedProps.groupFilters )
						extraSharedProps.groupFilters.SubObjectPropChanged -= extraSharedProps.GetSubObjectPropChangeHandler( );

					extraSharedProps.groupFilters = this.serializedProps.groupFilters;
					// Restored collections are re-parented to this tool through Initialize. Items,
					// groups and group filters need an owner, while the padding, settings and
					// appearance objects here do not.
					extraSharedProps.groupFilters.Initialize( this );
					extraSharedProps.groupFilters.SubObjectPropChanged += extraSharedProps.GetSubObjectPropChangeHandler( );
				}

				if ( null != this.serializedProps.groupItemAreaPadding )
				{
					if ( null != extraSharedProps.groupItemAreaPadding )
						extraSharedProps.groupItemAreaPadding.SubObjectPropChanged -= extraSharedProps.GetSubObjectPropChangeHandler( );

					extraSharedProps.groupItemAreaPadding = this.serializedProps.groupItemAreaPadding;
					extraSharedProps.groupItemAreaPadding.SubObjectPropChanged += extraSharedProps.GetSubObjectPropChangeHandler( );
				}

				if ( null != this.serializedProps.groups )
				{
					if ( null != extraSharedProps.groups )
						this.ExtraSharedProps.groups.SubObjectPropChanged -= extraSharedProps.GetSubObjectPropChangeHandler( );

					extraSharedProps.groups = this.serializedProps.groups;
					extraSharedProps.groups.Initialize( this );
					extraSharedProps.groups.SubObjectPropChanged += extraSharedProps.GetSubObjectPropChangeHandler( );
				}

				if ( null != this.serializedProps.hotTrackFilterBarAppearanceHolder )
				{
					if ( null != extraSharedProps.hotTrackFilterBarAppearanceHolder )
						extraSharedProps.hotTrackFilterBarAppearanceHolder.SubObjectPropChanged -= extraSharedProps.GetSubObjectPropChangeHandler( );

					extraSharedProps.hotTrackFilterBarAppearanceHolder = this.serializedProps.hotTrackFilterBarAppearanceHolder;
					extraSharedProps.hotTrackFilterBarAppearanceHolder.SubObjectPropChanged += extraSharedProps.GetSubObjectPropChangeHandler( );

					if ( null != tbsMgr )
						extraSharedProps.hotTrackFilterBarAppearanceHolder.Collection = tbsMgr.Appearances;
				}

				if ( null != this.serializedProps.hotTrackPreviewItemAreaAppearanceHolder )
				{
					if ( null != extraSharedProps.hotTrackPreviewItemAreaAppearanceHolder )
						extraSharedProps.hotTrackPreviewItemAreaAppearanceHolder.SubObjectPropChanged -= extraSharedProps.GetSubObjectPropChangeHandler( );

					extraSharedProps.hotTrackPreviewItemAreaAppearanceHolder = this.serializedProps.hotTrackPreviewItemAreaAppearanceHolder;
					extraSharedProps.hotTrackPreviewItemAreaAppearanceHolder.SubObjectPropChanged += extraSharedProps.GetSubObjectPropChangeHandler( );

					if ( null != tbsMgr )
						extraSharedProps.hotTrackPreviewItemAreaAppearanceHolder.Collection = tbsMgr.Appearances;
				}

				if ( null != this.serializedProps.itemPadding )
				{
					if ( null != extraSharedProps.itemPadding )
						extraSharedProps.itemPadding.SubObjectPropChanged -= extraSharedProps.GetSubObjectPropChangeHandler( );

					extraSharedProps.itemPadding = this.serializedProps.itemPadding;
					extraSharedProps.itemPadding.SubObjectPropChanged += extraSharedProps.GetSubObjectPropChangeHandler( );
				}

				if ( null != this.serializedProps.items )
				{
					if ( null != extraSharedProps.items )
						extraSharedProps.items.SubObjectPropChanged -= extraSharedProps.GetSubObjectPropChangeHandler( );

					extraSharedProps.items = this.serializedProps.items;
					extraSharedProps.items.Initialize( this );
					extraSharedProps.items.SubObjectPropChanged += extraSharedProps.GetSubObjectPropChangeHandler( );
				}

				if ( null != this.serializedProps.itemSettings )
				{
					if ( null != extraSharedProps.itemSettings )
						extraSharedProps.itemSettings.SubObjectPropChanged -= extraSharedProps.GetSubObjectPropChangeHandler( );

					extraSharedProps.itemSettings = this.serializedProps.itemSettings;
					extraSharedProps.itemSettings.SubObjectPropChanged += extraSharedProps.GetSubObjectPropChangeHandler( );
				}

				// Plain value settings are copied without any hookup, because they raise no
				// sub-object notifications.
				extraSharedProps.itemStyle = this.serializedProps.itemStyle;
				extraSharedProps.maxDropDownColumns = this.serializedProps.maxDropDownColumns;
				extraSharedProps.maxPreviewColumns = this.serializedProps.maxPreviewColumns;
				extraSharedProps.minDropDownColumns = this.serializedProps.minDropDownColumns;
				extraSharedProps.minPreviewColumns = this.serializedProps.minPreviewColumns;
				extraSharedProps.preferredDropDownColumns = this.serializedProps.preferredDropDownColumns;

				if ( null != this.serializedProps.previewItemAreaAppearanceHolder )
				{
					if ( null != extraSharedProps.previewItemAreaAppearanceHolder )
						extraSharedProps.previewItemAreaAppearanceHolder.SubObjectPropChanged -= extraSharedProps.GetSubObjectPropChangeHandler( );

					extraSharedProps.previewItemAreaAppearanceHolder = this.serializedProps.previewItemAreaAppearanceHolder;
					extraSharedProps.previewItemAreaAppearanceHolder.SubObjectPropChanged += extraSharedProps.GetSubObjectPropChangeHandler( );

					if ( null != tbsMgr )
						extraSharedProps.previewItemAreaAppearanceHolder.Collection = tbsMgr.Appearances;
				}

				// Selection is restored by key, not by object reference, so it stays valid no
				// matter what order the items are rebuilt in.
				extraSharedProps.selectedGroupFilterKey = this.serializedProps.selectedGroupFilterKey;
				extraSharedProps.selectedItemKey = this.serializedProps.selectedItemKey;
				extraSharedProps.showFilterBar = this.serializedProps.showFilterBar;
				extraSharedProps.showItemText = this.serializedProps.showItemText;
				extraSharedProps.showPreviewInRibbon = this.serializedProps.showPreviewInRibbon;
				extraSharedProps.useLargeImagesInItems = this.serializedProps.useLargeImagesInItems;
				extraSharedProps.itemSizeInDropDown = this.serializedProps.itemSizeInDropDown;
				extraSharedProps.itemSizeInPreview = this.serializedProps.itemSizeInPreview;

				// Clearing the field makes any later Initialize call (for example, after the tool
				// is added to another collection) skip the copy. Without this, later live edits
				// would be overwritten by stale deserialized values.
				this.serializedProps = null;
			}
		}

		#endregion // Initialize

		#region InitializeFrom

		/// <summary>
		/// Called when a tool is initialized from source tool.
		/// </summary>
		/// <param name="sourceTool"></param>
		/// <param name="cloneNewInstance">True if the call is come from ToolsCollectionBase.Clone API.</param>
		protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			base.InitializeFrom( sourceTool, cloneNewInstance );

			PopupGalleryTool src = sourceTool as PopupGalleryTool;
			if ( null == src )
				return;

            // A clone made through ToolsCollectionBase.Clone (cloneNewInstance true) skips this
            // copy. Any other initialization from a gallery tool copies the extra shared settings
            // from the source. A source that is not a PopupGalleryTool gets only the base
            // initialization.
            if ( !cloneNewInstance )
				this.ExtraSharedProps.InitializeFrom( src.ExtraSharedProps );
		}	

		#endregion // InitializeFrom

		#region MenuUIRole

		internal override AppStyling.UIRole MenuUIRole
		{
			get
			{
				// This is null when the tool is not hosted in a manager's control. No role is
				// resolved in that case.
				UltraToolbarsManager tbsMgrAppliedTo = this.ToolbarsManagerInControl;
				return null != tbsMgrAppliedTo ? 
					StyleUtils.GetRole( tbsMgrAppliedTo, StyleUtils.Role.PopupGallery ) 
					: null;
			} // get
		} // MenuUIRole

		#endregion // MenuUIRole

		#region OnAddedToCollection

		/// <summary>
		/// This method is called after the tool instance has already been added to the collection
		/// </summary>
		/// <param name="collection">Collection to which the item was added</param>
		protected override void OnAddedToCollection( KeyedSubObjectsCollectionBase collection )
		{
			base.OnAddedToCollection( collection );

			// When the controls on the form are serialized, the CodeDOM serializer uses the ControlCollection
			// to add the controls back. This results in tools and their subobjects to be added to this tool's 
			// sub object collections at design-time when they are loaded back. Hook up the root tool's
			// sub objects here only once the toolbars manager has been initialized.
			if ( this.IsRootTool && this.PrimaryCollection == collection && this.ToolbarsManager.Initialized )
				this.HookupAllSubObjects( );
		}

		#endregion // OnAddedToCollection

		#region OnDispose

		/// <summary>
		/// Called from Dispose after the component has been disposed.
		/// </summary>
		protected override void OnDispose( )
		{
			// The preview info and the filter list menu agent are owned by this tool and are
			// disposed here. The UI element references are only dropped, not disposed, because
			// they belong to the element tree.
			if ( null != this.previewInfo )
			{
				this.previewInfo.Dispose( );
				this.previewInfo = null;
			}

			if ( null != this.filterListMenuAgent )
			{
				this.filterListMenuAgent.Dispose( );
				this.filterListMenuAgent = null;
			}

            this.filterBarUIElement = null;

			this.dropDownItemAreaUIElement = null;

            this.previewUIElement = null;

			this.itemAreaMenuItem = null;

			// The base dispose runs last, so the gallery-specific resources are released while the
			// base state is still intact.
			base.OnDispose ();
		}

		#endregion // OnDispose

		#region OnObjectPropChanged

        /// <summary>
        /// Notifies the tool class of any property changes in its subobjects. 
        /// </summary>
        /// <param name="propChange">Change notifications</param>
        /// <remarks>
        /// <p class="body">Class deriving from SubObjectBase should override this method if they contain properties of sub objects.</p>
        /// <seealso cref="object.ReferenceEquals"/>
        /// <seealso cref="object.Equals(object)"/>
        /// </remarks>
        protected override void OnObjectPropChanged( PropChangeInfo propChange )
        {
			// Every change except a selection change can alter item sizes or layout, so the cached
			// metrics are invalidated. A selection change alone leaves the layout as it is.
			if ( ! propChange.PropId.Equals( PropertyIds.SelectedItem ) )
				this.DirtyMetrics( );
			
			// Changing the group filter changes which items show. The cached size of the item-area
			// menu item is cleared on every instance that shares these settings, not just this
			// one, so each of them is measured again.
			if ( propChange.PropId.Equals( PropertyIds.SelectedGroupFilter ) )
			{
				foreach ( PopupGalleryTool t in this.SharedProps.ToolInstances )
				{
					// itemAreaMenuItem is created lazily and is null on instances that have never
					// been dropped down, so those have nothing to reset.
					if ( null != t.itemAreaMenuItem )
						t.itemAreaMenuItem.SetSizeInternal( Size.Empty );
				}
			}

            base.OnObjectPropChanged( propChange );
        }

		#endregion // OnObjectPropChanged	
   
		#region OnRemovedFromCollection
		
		/// <summary>
		/// This method is called after the tool instance has already been removed from the collection.
		/// </summary>
		/// <param name="collection"></param>
		protected override void OnRemovedFromCollection( KeyedSubObjectsCollectionBase collection )
		{
			// Only the root tool owns the shared items, groups and group filters. Removing it from
			// its primary collection clears the collections that hold data. Instance tools removed
			// from toolbars leave them untouched.
			if ( this.IsRootTool && this.PrimaryCollection == collection )
			{
				// The ShouldSerialize checks mean that only collections that actually hold content
				// are cleared.
				if ( this.ShouldSerializeItems( ) ) this.Items.InternalClear( true );
				if ( this.ShouldSerializeGroups( ) ) this.Groups.InternalClear( true );
				if ( this.ShouldSerializeGroupFilters( ) ) this.GroupFilters.InternalClear( true );
			}

			base.OnRemovedFromCollection( collection );
		}

		#endregion // OnRemovedFromCollection	
		
		#region OnToolbarsManagerInitialized

		internal override void OnToolbarsManagerInitialized( )
		{
			// The sub-objects are hooked once the manager has finished initializing. At that point
			// the design-time load has re-added everything, so hooking earlier could miss objects
			// added during the load.
			this.HookupAllSubObjects( );

			base.OnToolbarsManagerInitialized( );
		}

		#endregion // OnToolbarsManagerInitialized

		#region PopulateMenuItems


		internal override void PopulateMenuItems( MenuAgentBase menuAgent,
			MenuItemBase[] oldMenuItems )
		{
            // The item area is added before the base menu items, so it appears above any ordinary
            // menu tools. It is left out when there is neither a filter bar nor a visible item, so
            // no empty area is shown.
            if ( this.ShowFilterBarResolved || this.HasVisibleItems( ) )
                menuAgent.MenuItems.Add( this.ItemAreaMenuItem );
          
			base.PopulateMenuItems( menuAgent, oldMenuItems );
		}

		#endregion // PopulateMenuItems
   
		#region PreferredRibbonToolSizeInfo

		internal protected override ToolBase.ToolSizeInfo PreferredRibbonToolSizeInfo
		{
			get
			{
				ToolSizeInfo sizeInfo = base.PreferredRibbonToolSizeInfo;

				// The preview layout replaces only the Large ribbon size, and only when
				// ShowPreviewInRibbon is on. Every other size from the base is returned unchanged.
				// The preview starts at MinPreviewColumns columns.
				if (ToolBase.RibbonToolSizeInfo.Large.Equals(sizeInfo) && this.ShowPreviewInRibbon)
				{
					sizeInfo = new PopupGalleryTool.GalleryPreviewToolSizeInfo(this.MinPreviewColumns);
				} // if ...

				return sizeInfo;
			}
		}
		#endregion //PreferredRibbonToolSizeInfo

		#region RequiresOffice2007Support

		internal override bool RequiresOffice2007Support
		{
			get
			{
				return true;
			}
		}

		#endregion // RequiresOffice2007Support

		#region Reset

		/// <summary>
		/// Resets the persisted properties represented by the specified parameter to their default values.
		/// </summary>
		public override void Reset( )
		{
			base.Reset( );

			this.ResetActivationActionDelay( );
			this.ResetActivationInitialActionDelay( );
			this.ResetAllowResizeDropDown( );

			// The cached extra shared props are reset before the individual resets below. Each of
			// those then works on a fresh state instead of a stale cached reference.
			this.ResetExtraSharedPropsCache( );

			this.ResetFilterBarAppearance( );
			this.ResetGroupFilters( );
			this.ResetGroupItemAreaPadding( );
			this.ResetGroups( );
			this.ResetGroupSettings( );
			this.ResetHotTrackFilterBarAppearance( );
			this.ResetHotTrackPreviewItemAreaAppearance( );

			this.ResetItemPadding( );
			this.ResetItems( );
			this.ResetItemSettings( );
			this.ResetItemSizeInDropDown( );
			this.ResetItemSizeInPreview( );
			this.ResetItemStyle( );
			this.ResetMaxDropDownColumns( );
			this.ResetMaxPreviewColumns( );
			this.ResetMinDropDownColumns( );
			this.ResetMinPreviewColumns( );
			this.ResetPreferredDropDownColumns( );
			this.ResetPreviewItemAreaAppearance( );
			this.ResetSelectedGroupFilter( );
			this.ResetSelectedGroupFilterKey( );
			this.ResetSelectedItem( );
			this.ResetSelectedItemKey( );
			this.ResetShowFilterBar( );
			this.ResetShowItemText( );
			this.ResetShowPreviewInRibbon( );
			this.ResetUseLargeImagesInItems( );
		}
    
		#endregion // Reset 
             
        #region ResolvePopupStyle

		internal protected override PopupStyle ResolvePopupStyle( PopupStyle popupStyle )
		{
			// A gallery has no toolbar-style popup. A Toolbar request is mapped to Menu so the
			// drop-down always shows the menu with the item area. All other styles pass through as
			// they are.
			if ( popupStyle == PopupStyle.Toolbar )
				return PopupStyle.Menu;

			return popupStyle;
		}

		#endregion // ResolvePopupStyle
			
		#region ShouldDisplayToolTip
		
		/// <summary>
		/// Returns true if tooltip should be displayed for this tool.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override bool ShouldDisplayToolTip
		{
			get
			{
				// Don't display the tooltip when the list is open or the preview is visible.
				//
				if ( this.IsOpen || this.IsPreviewVisible )
					return false;

				return base.ShouldDisplayToolTip;
			}
		}

		#endregion // ShouldDisplayToolTip

		#region UIRoleOnMenus

		/// <summary>
		/// Returns the role on menus based on this tool's type.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnMenus
		{
			get
			{
				UltraToolbarsManager tbsMgrAppliedTo = this.ToolbarsManagerInControl;
				return StyleUtils.GetRole( tbsMgrAppliedTo, StyleUtils.Role.MenuItemPopupGallery );

			}
		}

		#endregion // UIRoleOnMenus

		#region UIRoleOnRibbonGroups

		/// <summary>
		/// Returns the role on ribbon groups based on this tool's type.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnRibbonGroups
		{
			get
			{
				UltraToolbarsManager tbsMgrAppliedTo = this.ToolbarsManagerInControl;
				// The tool is not yet placed in a toolbars manager, so there is no style context
				// to resolve a role from.
				if ( null == tbsMgrAppliedTo )
					return null;

				if ( this.ShowPreviewInRibbon )
				{
					// The preview role applies only while the tool is actually laid out at the
					// preview size. With ShowPreviewInRibbon on but a smaller ribbon size in
					// effect, the tool is styled as an ordinary popup gallery.
					ToolBase.ToolSizeInfo currentSizeInfo = this.CurrentToolSizeInfo as PopupGalleryTool.GalleryPreviewToolSizeInfo;

					if ( null != currentSizeInfo )
					{
						return StyleUtils.GetRole( tbsMgrAppliedTo, StyleUtils.Role.RibbonGroupItemGalleryPreview );
					} // if ( null != currentSizeInfo )
				} // if ...

				return StyleUtils.GetRole( tbsMgrAppliedTo, StyleUtils.Role.RibbonGroupItemPopupGallery );

			}
		}

		#endregion // UIRoleOnRibbonGroups

		#region UIRoleOnToolbars

		/// <summary>
		/// Returns the role on toolbars based on this tool's type.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnToolbars
		{
			get
			{
				UltraToolbarsManager tbsMgrAppliedTo = this.ToolbarsManagerInControl;
				return StyleUtils.GetRole( tbsMgrAppliedTo, this.IsVertical ? 
					StyleUtils.Role.ToolbarItemPopupGalleryVertical : 
					StyleUtils.Role.ToolbarItemPopupGallery );

			}
		}

		#endregion // UIRoleOnToolbars

		#region ActivationInitialActionDelay

		/// <summary>
		/// Obtains or sets the initial delay in milliseconds before the first item is activated.
		/// </summary>
		[  LocalizedCategory( "LC_Behavior" ),
		   LocalizedDescription( "LD_PopupGalleryTool_P_ActivationInitialActionDelay" )]
		public int ActivationInitialActionDelay
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.ActivationInitialActionDelay;
			}
			set
			{
				this.SettingsOwner.ExtraSharedProps.ActivationInitialActionDelay = value;
			}
		}

		#endregion // ActivationInitialActionDelay

		#region ShouldSerializeActivationInitialActionDelay

		/// <summary>
		/// Returns true if property should be serialized
		/// </summary>
		/// <remarks>
		/// <p class="body">The method is called during design time to determine if a property has been modified and its value should be persisted.</p>
		/// </remarks>
		protected bool ShouldSerializeActivationInitialActionDelay( )
		{
			// Only the root tool persists shared settings. Instance tools on toolbars share the
			// same settings through SettingsOwner and would otherwise write them out a second
			// time.
			return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeActivationInitialActionDelay( );
		}

		#endregion // ShouldSerializeActivationInitialActionDelay

		#region ResetActivationInitialActionDelay

		/// <summary>
		/// Resets ActivationInitialActionDelay to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="body">The method is called during design time by the environment, e.g. Property Browser, to reset a property.</p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetActivationInitialActionDelay( )
		{
			this.VerifyCanBeModified( );
			this.SettingsOwner.ExtraSharedProps.ResetActivationInitialActionDelay( );
		}

		#endregion // ResetActivationInitialActionDelay

		#region ActivationInitialActionDelayResolved

		/// <summary>
		/// [Read-only] Returns the delay before the first item is activated.
		/// </summary>
		/// <remarks>
		/// <p class="body">The property returns the actual value of the delay before the first item is activated.</p>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public int ActivationInitialActionDelayResolved
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.ActivationInitialActionDelayResolved;
			}
		}

		#endregion // ActivationInitialActionDelayResolved

		#region ActivationActionDelay

		/// <summary>
		/// Obtains or sets the delay between activating items in the gallery.
		/// </summary>
		/// <remarks>
		/// <p class="body">When an item in the gallery is activated (because of mouse moving over the item), the action of selecting it gets delayed by the amount specified by this property.</p>
		/// </remarks>
		[  LocalizedCategory( "LC_Behavior" ),
		   LocalizedDescription( "LD_PopupGalleryTool_P_ActivationActionDelay" )]
		public int ActivationActionDelay
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.ActivationActionDelay;
			}
			set
			{
				this.SettingsOwner.ExtraSharedProps.ActivationActionDelay = value;
			}
		}
        
		#endregion // ActivationActionDelay

		#region ShouldSerializeActivationActionDelay

		/// <summary>
		/// Returns true if property should be serialized
		/// </summary>
		/// <remarks>
		/// <p class="body">The method is called during design time to determine if a property has been modified and its value should be persisted.</p>
		/// </remarks>
		protected bool ShouldSerializeActivationActionDelay( )
		{
			return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeActivationActionDelay( );
		}	
                
		#endregion // ShouldSerializeActivationActionDelay

		#region ResetActivationActionDelay

		/// <summary>
		/// Resets ActivationActionDelay to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="body">The method is called during design time by the environment, e.g. Property Browser, to reset a property.</p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetActivationActionDelay( )
		{         
			this.VerifyCanBeModified( );
			this.SettingsOwner.ExtraSharedProps.ResetActivationActionDelay( );
		}

		#endregion // ResetActivationActionDelay

		#region AllowResizeDropDown

		/// <summary>
		/// Obtains or sets a value that determines if the drop down area is resizable.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines if the drop down area is resizable. When this property is <b>True</b>, user can resize the drop down area by dragging the resize bar at the bottom or top of the drop down area.</p>
		/// </remarks>
		[  LocalizedCategory( "LC_Behavior" ),
           LocalizedDescription( "LD_PopupGalleryTool_P_AllowResizeDropDown" )]
		public bool AllowResizeDropDown
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.AllowResizeDropDown;
			}
			set
			{
				this.SettingsOwner.ExtraSharedProps.AllowResizeDropDown = value;
			}
		}

		#endregion // AllowResizeDropDown

		#region ShouldSerializeAllowResizeDropDown

		/// <summary>
		/// Returns true if property should be serialized
		/// </summary>
		/// <remarks>
		/// <p class="body">The method is called during design time to determine if a property has been modified and its value should be persisted.</p>
		/// </remarks>
		protected bool ShouldSerializeAllowResizeDropDown( )
		{
			return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeAllowResizeDropDown( );
		}	
        
		#endregion // ShouldSerializeAllowResizeDropDown

		#region ResetAllowResizeDropDown

		/// <summary>
		/// Resets AllowResizeDropDown to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="body">The method is called during design time by the environment, e.g. Property Browser, to reset a property.</p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAllowResizeDropDown( )
		{			
			this.VerifyCanBeModified( );
			this.SettingsOwner.ExtraSharedProps.ResetAllowResizeDropDown( );
		}

		#endregion // ResetAllowResizeDropDown
        
		#region FilterBarAppearance

		/// <summary>
		/// Returns or sets the appearance of the filter bar.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property allows for specifying appearance settings.</p>
		/// </remarks>
		[  LocalizedCategory( "LC_Appearance" ),
           LocalizedDescription( "LD_PopupGalleryTool_P_FilterBarAppearance" )]
		public AppearanceBase FilterBarAppearance
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.FilterBarAppearance;
			}
			set
			{
				this.SettingsOwner.ExtraSharedProps.FilterBarAppearance = value;
			}
		}

		#endregion // FilterBarAppearance

		#region HasFilterBarAppearance

		/// <summary>
		/// Returns true if FilterBarAppearance has a value assigned.
		/// </summary>
		/// <remarks>
		/// FilterBarAppearance is an object. This property is useful in determining if the object has been created.
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasFilterBarAppearance
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.HasFilterBarAppearance;
			}
		}

		#endregion // HasFilterBarAppearance

		#region ShouldSerializeFilterBarAppearance

		/// <summary>
		/// Returns true if property should be serialized
		/// </summary>
		/// <remarks>
		/// <p class="body">The method is called during design time to determine if a property has been modified and its value should be persisted.</p>
		/// </remarks>
		protected bool ShouldSerializeFilterBarAppearance( )
		{
			return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeFilterBarAppearance( );
		}

		#endregion // ShouldSerializeFilterBarAppearance

		#region ResetFilterBarAppearance

		/// <summary>
		/// Resets FilterBarAppearance to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="body">The method is called during design time by the environment, e.g. Property Browser, to reset a property.</p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetFilterBarAppearance( )
		{
			this.VerifyCanBeModified( );
			this.SettingsOwner.ExtraSharedProps.ResetFilterBarAppearance( );
		}

		#endregion // ResetFilterBarAppearance

		#region FilterBarUIElement

		/// <summary>
		/// [Read only] Gets the UI element of the filter bar. This property will return null if currently this tool is not open.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>FilterBarUIElement</b> property returns the main element for the filter bar. Because the filter bar is only displayed when the tool is showing the drop down, there is an instance of the UI element returned only when the tool drop down is open. This property will return null if currently this tool is not open.</p>
		/// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Infragistics.Win.UIElement FilterBarUIElement
		{
			get
			{
				return this.FilterBarUIElementInternal;
			}
		}

		#endregion // FilterBarUIElement	
    
		#region GroupFilters

		/// <summary>
		/// Returns a collection of item group filters. Item group filters allow for filtering items in this gallery tool by item groups.
		/// </summary>        
		[  LocalizedCategory( "LC_Behavior" ),
		   LocalizedDescription( "LD_PopupGalleryTool_P_GroupFilters" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public GalleryToolItemGroupFilterCollection GroupFilters
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.GroupFilters;
			}
		}
        
		#region ShouldSerializeGroupFilters

		/// <summary>
		/// Returns true if 'GroupFilters' property should be serialized.
		/// </summary>
		/// <remarks>
		/// <p class="body">The method is called during design time to determine if a property has been modified and its value should be persisted.</p>
		/// </remarks>
		[ EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeGroupFilters( )
		{
			// The IsRootTool check is left out here, because OnRemovedFromCollection uses this
			// method only to see if there is content. The Internal variant below adds the root
			// check for persistence.
			return this.SettingsOwner.ExtraSharedProps.ShouldSerializeGroupFilters( );
		}

		#endregion // ShouldSerializeGroupFilters

		#region ResetGroupFilters

		/// <summary>
		/// Resets GroupFilters to its default value ( empty collection with no group filters in it ).
		/// </summary>
		/// <remarks>
		/// <p class="body">The method is called during design time by the environment, e.g. Property Browser, to reset a property.</p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetGroupFilters( )
		{
			this.VerifyCanBeModified( );
			this.SettingsOwner.ExtraSharedProps.ResetGroupFilters( );
		}

		#endregion // ResetGroupFilters

		#region GroupFiltersInternal

		/// <summary>
		/// For code generation/design time serialization.
		/// </summary>
		/// <remarks>
		/// For code generation/design time serialization.
		/// </remarks>
		[Browsable( false )]
		[ EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public GalleryToolItemGroupFilterCollection GroupFiltersInternal
		{
			get
			{
				// While serializing, returning null stops the designer from writing content for
				// instance tools or for empty collections. Outside serialization the live
				// collection is always returned.
				if ( this.IsSerializing && !this.ShouldSerializeGroupFiltersInternal( ) )
					return null;

				return this.GroupFilters;
			}
		}

		#endregion // GroupFiltersInternal

		#region ShouldSerializeGroupFiltersInternal

		/// <summary>
		/// For internal use.
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeGroupFiltersInternal( )
		{
			// Group filters are written only from the root tool, and only when there is something
			// to write.
			return this.IsRootTool && this.ShouldSerializeGroupFilters( );
		}

		#endregion // ShouldSerializeGroupFiltersInternal

		#endregion // GroupFilters

		#region GroupItemAreaPadding

		/// <summary>
		/// Returns or sets the inner margin for the area that contains the group in this gallery tool. This allows for putting margin around the items that are shown in this gallery tool by groups.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>GroupItemAreaPadding</b> property allows for putting margin around the items that are shown in this gallery tool by groups.</p>
		/// </remarks>		
		[  LocalizedCategory( "LC_Appearance" ),
		   LocalizedDescription( "LD_PopupGalleryTool_P_GroupItemAreaPadding" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public Margins GroupItemAreaPadding
		{
			get
			{
				// The same null-while-serializing pattern as the collections: padding on non-root
				// tools, or padding left at its default, produces no designer code.
				if ( this.IsSerializing && !this.ShouldSerializeGroupItemAreaPadding( ) )
					return null;

				return this.SettingsOwner.ExtraSharedProps.GroupItemAreaPadding;
			}
		}
        
		#region ShouldSerializeGroupItemAreaPadding

		/// <summary>
		/// Returns true if 'GroupItemAreaPadding' property should be serialized.
		/// </summary>
		/// <remarks>
		/// <p class="body">The method is called during design time to determine if a property has been modified and its value should be persisted.</p>
		/// </remarks>
		protected bool ShouldSerializeGroupItemAreaPadding( )
		{
			return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeGroupItemAreaPadding( );
		}

		#endregion // ShouldSerializeGroupItemAreaPadding

		#region ResetGroupItemAreaPadding

		/// <summary>
		/// Resets GroupItemAreaPadding to its default value ( zero ).
		/// </summary>
		/// <remarks>
		/// <p class="body">The method is called during design time by the environment, e.g. Property Browser, to reset a property.</p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetGroupItemAreaPadding( )
		{
			this.VerifyCanBeModified( );
			this.SettingsOwner.ExtraSharedProps.ResetGroupItemAreaPadding( );
		}

		#endregion // ResetGroupItemAreaPadding

		#endregion // GroupItemAreaPadding

		#region Groups

		/// <summary>
		/// Returns a collection of item groups. Item groups are used for grouping items within this gallery tool.
		/// </summary>        
		[  LocalizedCategory( "LC_Behavior" ),
		   LocalizedDescription( "LD_PopupGalleryTool_P_Groups" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public GalleryToolItemGroupCollection Groups
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.Groups;
			}
		}
        
		#region ShouldSerializeGroups

		/// <summary>
		/// Returns true if 'Groups' property should be serialized.
		/// </summary>
		/// <remarks>
		/// <p class="body">The method is called during design time to determine if a property has been modified and its value should be persisted.</p>
		/// </remarks>
		[ EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeGroups( )
		{
			return this.SettingsOwner.ExtraSharedProps.ShouldSerializeGroups( );
		}

		#endregion // ShouldSerializeGroups

		#region ResetGroups

		/// <summary>
		/// Resets Groups to its default value ( empty collection with no groups in it ).
		/// </summary>
		/// <remarks>
		/// <p class="body">The method is called during design time by the environment, e.g. Property Browser, to reset a property.</p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetGroups( )
		{
			this.VerifyCanBeModified( );
			this.SettingsOwner.ExtraSharedProps.ResetGroups( );
		}

		#endregion // ResetGroups

		#region GroupsInternal

		/// <summary>
		/// For code generation/design time serialization.
		/// </summary>
		/// <remarks>
		/// For code generation/design time serialization.
		/// </remarks>
		[Browsable( false )]
		[ EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public GalleryToolItemGroupCollection GroupsInternal
		{
			get
			{
				// Groups are persisted only through the root tool's GroupsInternal, and only when
				// the collection has content.
				if ( this.IsSerializing && !this.ShouldSerializeGroupsInternal( ) )
					return null;

				return this.Groups;
			}
		}

		#endregion // GroupsInternal

		#region ShouldSerializeGroupsInternal

		/// <summary>
		/// For internal use.
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeGroupsInternal( )
		{
			return this.IsRootTool && this.ShouldSerializeGroups( );
		}

		#endregion // ShouldSerializeGroupsInternal

		#endregion // Groups

		#region GroupSettings

		/// <summary>
		/// Returns an object that determines the behavior of groups when items are filtered by groups.
		/// </summary>
		/// <remarks>
		/// <p class="body">Using the <b>GroupSettings</b> object a developer may specify if group labels/titles should be shown for items that are filtered by groups.</p>
		/// </remarks>
		[  LocalizedCategory( "LC_Behavior" ),
		   LocalizedDescription( "LD_PopupGalleryTool_P_GroupSettings" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public GalleryToolItemGroupSettings GroupSettings
		{
			get
			{
				// When serializing, null is returned if the settings are unmodified or this is not
				// the root tool, so nothing is persisted for them.
				if ( this.IsSerializing && !this.ShouldSerializeGroupSettings( ) )
					return null;

				return this.SettingsOwner.ExtraSharedProps.GroupSettings;
			}
		}
        
		#region ShouldSerializeGroupSettings

		/// <summary>
		/// Returns true if 'GroupSettings' property should be serialized.
		/// </summary>
		/// <remarks>
		/// <p class="body">The method is called during design time to determine if a property has been modified and its value should be persisted.</p>
		/// </remarks>
		[ EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeGroupSettings( )
		{
			return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeGroupSettings( );
		}

		#endregion // ShouldSerializeGroupSettings

		#region ResetGroupSettings

		/// <summary>
		/// Resets GroupSettings to its default value (empty group settings).
		/// </summary>
		/// <remarks>
		/// <p class="body">The method is called during design time by the environment, e.g. Property Browser, to reset a property.</p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetGroupSettings( )
		{
			this.VerifyCanBeModified( );
			this.SettingsOwner.ExtraSharedProps.ResetGroupSettings( );
		}
        
		#endregion // ResetGroupSettings

		#endregion // GroupSettings

		#region HotTrackFilterBarAppearance

		/// <summary>
		/// Returns or sets the appearance of the filter bar when the mouse is hovering over it. This allows for displaying it in a different way when the mouse is moved over it.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property allows for specifying appearance settings.</p>
		/// </remarks>
		[  LocalizedCategory( "LC_Appearance" ),
           LocalizedDescription( "LD_PopupGalleryTool_P_HotTrackFilterBarAppearance" )]
		public AppearanceBase HotTrackFilterBarAppearance
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.HotTrackFilterBarAppearance;
			}
			set
			{
				this.SettingsOwner.ExtraSharedProps.HotTrackFilterBarAppearance = value;
			}
		}

		#endregion // HotTrackFilterBarAppearance

		#region HasHotTrackFilterBarAppearance

		/// <summary>
		/// Returns true if HotTrackFilterBarAppearance has a value assigned.
		/// </summary>
		/// <remarks>
		/// HotTrackFilterBarAppearance is an object. This property is useful in determining if the object has been created.
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasHotTrackFilterBarAppearance
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.HasHotTrackFilterBarAppearance;
			}
		}

		#endregion // HasHotTrackFilterBarAppearance

		#region ShouldSerializeHotTrackFilterBarAppearance

		/// <summary>
		/// Returns true if property should be serialized
		/// </summary>
		/// <remarks>
		/// <p class="body">The method is called during design time to determine if a property has been modified and its value should be persisted.</p>
		/// </remarks>
		protected bool ShouldSerializeHotTrackFilterBarAppearance( )
		{
			return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeHotTrackFilterBarAppearance( );
		}


		#endregion // ShouldSerializeHotTrackFilterBarAppearance

		#region ResetHotTrackFilterBarAppearance

		/// <summary>
		/// Resets HotTrackFilterBarAppearance to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="body">The method is called during design time by the environment, e.g. Property Browser, to reset a property.</p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHotTrackFilterBarAppearance( )
		{
			this.SettingsOwner.ExtraSharedProps.ResetHotTrackFilterBarAppearance( );
		}

		#endregion // ResetHotTrackFilterBarAppearance

		#region HotTrackPreviewItemAreaAppearance

		/// <summary>
		/// Returns or sets the appearance of the preview item area when the mouse is hovering over it. This allows for displaying it in a different way when the mouse is moved over it.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property allows for specifying appearance settings.</p>
		/// </remarks>
		[  LocalizedCategory( "LC_Appearance" ),
           LocalizedDescription( "LD_PopupGalleryTool_P_HotTrackPreviewItemAreaAppearance" )]
		public AppearanceBase HotTrackPreviewItemAreaAppearance
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.HotTrackPreviewItemAreaAppearance;
			}
			set
			{
				this.SettingsOwner.ExtraSharedProps.HotTrackPreviewItemAreaAppearance = value;
			}
		}

		#endregion // HotTrackPreviewItemAreaAppearance

		#region HasHotTrackPreviewItemAreaAppearance

		/// <summary>
		/// Returns true if HotTrackPreviewItemAreaAppearance has a value assigned.
		/// </summary>
		/// <remarks>
		/// HotTrackPreviewItemAreaAppearance is an object. This property is useful in determining if the object has been created.
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasHotTrackPreviewItemAreaAppearance
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.HasHotTrackPreviewItemAreaAppearance;
			}
		}

		#endregion // HasHotTrackPreviewItemAreaAppearance

		#region ShouldSerializeHotTrackPreviewItemAreaAppearance

		/// <summary>
		/// Returns true if property should be serialized
		/// </summary>
		/// <remarks>
		/// <p class="body">The method is called during design time to determine if a property has been modified and its value should be persisted.</p>
		/// </remarks>
		protected bool ShouldSerializeHotTrackPreviewItemAreaAppearance( )
		{
			return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeHotTrackPreviewItemAreaAppearance( );
		}	  

		#endregion // ShouldSerializeHotTrackPreviewItemAreaAppearance

		#region ResetHotTrackPreviewItemAreaAppearance
		
		/// <summary>
		/// Resets HotTrackPreviewItemAreaAppearance to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="body">The method is called during design time by the environment, e.g. Property Browser, to reset a property.</p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHotTrackPreviewItemAreaAppearance( )
		{
			this.VerifyCanBeModified( );
			this.SettingsOwner.ExtraSharedProps.ResetHotTrackPreviewItemAreaAppearance( );
		}

		#endregion // ResetHotTrackPreviewItemAreaAppearance

		#region ItemPadding

		/// <summary>
		/// Returns or sets the inner margin for the area that contains all the items in this gallery tool. This allows for putting margin around the items that are shown in this gallery tool.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>ItemPadding</b> property allows for putting margin around the items that are shown in this gallery tool.</p>
		/// </remarks>
		[  LocalizedCategory( "LC_Appearance" ),
		   LocalizedDescription( "LD_PopupGalleryTool_P_ItemPadding" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public Margins ItemPadding
		{
			get
			{
				// When serializing, null is returned unless this root tool has non-default
				// padding.
				if ( this.IsSerializing && !this.ShouldSerializeItemPadding( ) )
					return null;

				return this.SettingsOwner.ExtraSharedProps.ItemPadding;
			}
		}

		#endregion // ItemPadding

		#region ShouldSerializeItemPadding

		/// <summary>
		/// Returns true if 'ItemPadding' property should be serialized.
		/// </summary>
		/// <remarks>
		/// <p class="body">The method is called during design time to determine if a property has been modified and its value should be persisted.</p>
		/// </remarks>
		protected bool ShouldSerializeItemPadding( )
		{
			return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeItemPadding( );
		}

		#endregion // ShouldSerializeItemPadding

		#region ResetItemPadding

		/// <summary>
		/// Resets ItemPadding to its default value ( zero ).
		/// </summary>
		/// <remarks>
		/// <p class="body">The method is called during design time by the environment, e.g. Property Browser, to reset a property.</p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetItemPadding( )
		{
			this.VerifyCanBeModified( );
			this.SettingsOwner.ExtraSharedProps.ResetItemPadding( );
		}

		#endregion // ResetItemPadding

		#region Items

		/// <summary>
		/// Returns a collection of items.
		/// </summary>        
		[  LocalizedCategory( "LC_Behavior" ),
		   LocalizedDescription( "LD_PopupGalleryTool_P_Items" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public GalleryToolItemCollection Items
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.Items;
			}
		}
        
		#region ShouldSerializeItems

		/// <summary>
		/// Returns true if 'Items' property should be serialized.
		/// </summary>
		/// <remarks>
		/// <p class="body">The method is called during design time to determine if a property has been modified and its value should be persisted.</p>
		/// </remarks>
		[ EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeItems( )
		{
			PopupGalleryTool settingsOwner = this.SettingsOwner;
			// An instance without shared props has nothing to persist. Checking first avoids
			// creating shared props just to answer the question.
			if ( !settingsOwner.HasSharedProps )
				return false;

			return settingsOwner.ExtraSharedProps.ShouldSerializeItems( );
		}

		#endregion // ShouldSerializeItems

		#region ResetItems

		/// <summary>
		/// Resets Items to its default value ( empty collection with no items in it ).
		/// </summary>
		/// <remarks>
		/// <p class="body">The method is called during design time by the environment, e.g. Property Browser, to reset a property.</p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetItems( )
		{
			this.VerifyCanBeModified( );
			this.SettingsOwner.ExtraSharedProps.ResetItems( );
		}

		#endregion // ResetItems

		#region ItemsInternal

		/// <summary>
		/// For code generation/design time serialization.
		/// </summary>
		/// <remarks>
		/// For code generation/design time serialization.
		/// </remarks>
		[Browsable( false )]
		[ EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public GalleryToolItemCollection ItemsInternal
		{
			get
			{
				// Instance tools return null while serializing, so the shared items are written
				// only once, from the root tool.
				if ( this.IsSerializing && !this.ShouldSerializeItemsInternal( ) )
					return null;

				return this.Items;
			}
		}

		#endregion // ItemsInternal

		#region ShouldSerializeItemsInternal

		/// <summary>
		/// For internal use.
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeItemsInternal( )
		{
			// Items are written only from the root tool. ItemsInternal, not Items, is the property
			// the designer serializes, because Items is hidden from serialization.
			return this.IsRootTool && this.ShouldSerializeItems( );
		}

		#endregion // ShouldSerializeItemsInternal

		#endregion // Items

		#region ItemSettings

		/// <summary>
		/// Returns an object that determines the behavior of items in this gallery tool.
		/// </summary>
		/// <remarks>
		/// <p class="body">Using the <b>ItemSettings</b> object a developer may specify if item labels/titles should be shown in the bottom of the item images, the label alignment, and if an item can be selected when activated ( hovered over ) via the mouse.</p>
		/// </remarks>
		[  LocalizedCategory( "LC_Behavior" ),
		   LocalizedDescription( "LD_PopupGalleryTool_P_ItemSettings" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public GalleryToolItemSettings ItemSettings
		{
			get
			{
				// When serializing, null is returned unless this root tool has modified item
				// settings.
				if ( this.IsSerializing && !this.ShouldSerializeItemSettings( ) )
					return null;

				return this.SettingsOwner.ExtraSharedProps.ItemSettings;
			}
		}

		#region ShouldSerializeItemSettings

		/// <summary>
		/// Returns true if 'ItemSettings' property should be serialized.
		/// </summary>
		/// <remarks>
		/// <p class="body">The method is called during design time to determine if a property has been modified and its value should be persisted.</p>
		/// </remarks>
		protected bool ShouldSerializeItemSettings( )
		{
			return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeItemSettings( );
		}

		#endregion // ShouldSerializeItemSettings

		#region ResetItemSettings

		/// <summary>
		/// Resets ItemSettings to its default value (empty item settings).
		/// </summary>
		/// <remarks>
		/// <p class="body">The method is called during design time by the environment, e.g. Property Browser, to reset a property.</p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetItemSettings( )
		{
			this.VerifyCanBeModified( );
			this.SettingsOwner.ExtraSharedProps.ResetItemSettings( );
		}

		#endregion // ResetItemSettings

		#endregion // ItemSettings

		#region ItemSizeInDropDown

		/// <summary>
		/// Returns or sets the size of the item in the drop down.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property allows for specifying the size of the item image in the drop down (in pixels). Set to Size.Empty to have the size determined automatically.</p>
		/// </remarks>
		[  LocalizedCategory( "LC_Appearance" ),
           LocalizedDescription( "LD_PopupGalleryTool_P_ItemSizeInDropDown" )]
		public System.Drawing.Size ItemSizeInDropDown
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.ItemSizeInDropDown;
			}
			set
			{
				this.SettingsOwner.ExtraSharedProps.ItemSizeInDropDown = value;
			}
		}

		#region ShouldSerializeItemSizeInDropDown

		/// <summary>
		/// Returns true if property should be serialized
		/// </summary>
		/// <remarks>
		/// <p class="body">The method is called during design time to determine if a property has been modified and its value should be persisted.</p>
		/// </remarks>
		protected bool ShouldSerializeItemSizeInDropDown( )
		{
			return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeItemSizeInDropDown( );
		}

		#endregion // ShouldSerializeItemSizeInDropDown

		#region ResetItemSizeInDropDown

		/// <summary>
		/// Resets ItemSizeInDropDown to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="body">The method is called during design time by the environment, e.g. Property Browser, to reset a property.</p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetItemSizeInDropDown( )
		{
			this.VerifyCanBeModified( );
			this.SettingsOwner.ExtraSharedProps.ResetItemSizeInDropDown( );
		}

		#endregion // ResetItemSizeInDropDown

		#endregion // ItemSizeInDropDown

		#region ItemSizeInDropDownResolved

		/// <summary>
		/// [Read-only] Returns the size of the items in the drop down.
		/// </summary>
		/// <remarks>
		/// <p class="body">The property returns <see cref="ItemSizeInDropDown"/> when it is set; otherwise the size needed by the largest item.</p>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public System.Drawing.Size ItemSizeInDropDownResolved
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.ItemSizeInDropDownResolved;
			}
		}

		#endregion // ItemSizeInDropDownResolved

		#region ItemSizeInPreview

		/// <summary>
		/// Returns or sets the size of the item in the preview shown in the ribbon.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property allows for specifying the size of the item image in the preview (in pixels). Set to Size.Empty to have the size determined automatically.</p>
		/// </remarks>
		[  LocalizedCategory( "LC_Appearance" ),
		   LocalizedDescription( "LD_PopupGalleryTool_P_ItemSizeInPreview" )]
		public System.Drawing.Size ItemSizeInPreview
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.ItemSizeInPreview;
			}
			set
			{
				this.SettingsOwner.ExtraSharedProps.ItemSizeInPreview = value;
			}
		}

		#region ShouldSerializeItemSizeInPreview

		/// <summary>
		/// Returns true if property should be serialized
		/// </summary>
		protected bool ShouldSerializeItemSizeInPreview( )
		{
			return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeItemSizeInPreview( );
		}

		#endregion // ShouldSerializeItemSizeInPreview

		#region ResetItemSizeInPreview

		/// <summary>
		/// Resets ItemSizeInPreview to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetItemSizeInPreview( )
		{
			this.VerifyCanBeModified( );
			this.SettingsOwner.ExtraSharedProps.ResetItemSizeInPreview( );
		}

		#endregion // ResetItemSizeInPreview

		#endregion // ItemSizeInPreview

		#region ItemSizeInPreviewResolved

		/// <summary>
		/// [Read-only] Returns the size of the items in the preview shown in the ribbon.
		/// </summary>
		/// <remarks>
		/// <p class="body">The property returns <see cref="ItemSizeInPreview"/> when it is set; otherwise the size needed by the largest item.</p>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public System.Drawing.Size ItemSizeInPreviewResolved
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.ItemSizeInPreviewResolved;
			}
		}

		#endregion // ItemSizeInPreviewResolved

		#region ItemStyle

		/// <summary>
		/// Returns or sets whether the items act as buttons or as state buttons that keep the <see cref="SelectedItem"/>.
		/// </summary>
		[  LocalizedCategory( "LC_Behavior" ),
		   LocalizedDescription( "LD_PopupGalleryTool_P_ItemStyle" )]
		public ItemStyle ItemStyle
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.ItemStyle;
			}
			set
			{
				this.SettingsOwner.ExtraSharedProps.ItemStyle = value;
			}
		}

		#region ShouldSerializeItemStyle

		/// <summary>
		/// Returns true if property should be serialized
		/// </summary>
		protected bool ShouldSerializeItemStyle( )
		{
			return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeItemStyle( );
		}

		#endregion // ShouldSerializeItemStyle

		#region ResetItemStyle

		/// <summary>
		/// Resets ItemStyle to its default value (Button).
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetItemStyle( )
		{
			this.VerifyCanBeModified( );
			this.SettingsOwner.ExtraSharedProps.ResetItemStyle( );
		}

		#endregion // ResetItemStyle

		#endregion // ItemStyle

		#region MaxDropDownColumns

		/// <summary>
		/// Returns or sets the largest number of item columns in the drop down; 0 sets no limit.
		/// </summary>
		[  LocalizedCategory( "LC_Behavior" ),
		   LocalizedDescription( "LD_PopupGalleryTool_P_MaxDropDownColumns" )]
		public int MaxDropDownColumns
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.MaxDropDownColumns;
			}
			set
			{
				this.SettingsOwner.ExtraSharedProps.MaxDropDownColumns = value;
			}
		}

		#region ShouldSerializeMaxDropDownColumns

		/// <summary>
		/// Returns true if property should be serialized
		/// </summary>
		protected bool ShouldSerializeMaxDropDownColumns( )
		{
			return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeMaxDropDownColumns( );
		}

		#endregion // ShouldSerializeMaxDropDownColumns

		#region ResetMaxDropDownColumns

		/// <summary>
		/// Resets MaxDropDownColumns to its default value (0).
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetMaxDropDownColumns( )
		{
			this.VerifyCanBeModified( );
			this.SettingsOwner.ExtraSharedProps.ResetMaxDropDownColumns( );
		}

		#endregion // ResetMaxDropDownColumns

		#endregion // MaxDropDownColumns

		#region MaxPreviewColumns

		/// <summary>
		/// Returns or sets the largest number of item columns the preview in the ribbon grows to.
		/// </summary>
		[  LocalizedCategory( "LC_Behavior" ),
		   LocalizedDescription( "LD_PopupGalleryTool_P_MaxPreviewColumns" )]
		public int MaxPreviewColumns
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.MaxPreviewColumns;
			}
			set
			{
				this.SettingsOwner.ExtraSharedProps.MaxPreviewColumns = value;
			}
		}

		#region ShouldSerializeMaxPreviewColumns

		/// <summary>
		/// Returns true if property should be serialized
		/// </summary>
		protected bool ShouldSerializeMaxPreviewColumns( )
		{
			return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeMaxPreviewColumns( );
		}

		#endregion // ShouldSerializeMaxPreviewColumns

		#region ResetMaxPreviewColumns

		/// <summary>
		/// Resets MaxPreviewColumns to its default value (255).
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetMaxPreviewColumns( )
		{
			this.VerifyCanBeModified( );
			this.SettingsOwner.ExtraSharedProps.ResetMaxPreviewColumns( );
		}

		#endregion // ResetMaxPreviewColumns

		#endregion // MaxPreviewColumns

		#region MinDropDownColumns

		/// <summary>
		/// Returns or sets the smallest number of item columns in the drop down.
		/// </summary>
		[  LocalizedCategory( "LC_Behavior" ),
		   LocalizedDescription( "LD_PopupGalleryTool_P_MinDropDownColumns" )]
		public int MinDropDownColumns
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.MinDropDownColumns;
			}
			set
			{
				this.SettingsOwner.ExtraSharedProps.MinDropDownColumns = value;
			}
		}

		#region ShouldSerializeMinDropDownColumns

		/// <summary>
		/// Returns true if property should be serialized
		/// </summary>
		protected bool ShouldSerializeMinDropDownColumns( )
		{
			return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeMinDropDownColumns( );
		}

		#endregion // ShouldSerializeMinDropDownColumns

		#region ResetMinDropDownColumns

		/// <summary>
		/// Resets MinDropDownColumns to its default value (1).
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetMinDropDownColumns( )
		{
			this.VerifyCanBeModified( );
			this.SettingsOwner.ExtraSharedProps.ResetMinDropDownColumns( );
		}

		#endregion // ResetMinDropDownColumns

		#endregion // MinDropDownColumns

		#region MinPreviewColumns

		/// <summary>
		/// Returns or sets the number of item columns the preview in the ribbon starts with and shrinks to.
		/// </summary>
		[  LocalizedCategory( "LC_Behavior" ),
		   LocalizedDescription( "LD_PopupGalleryTool_P_MinPreviewColumns" )]
		public int MinPreviewColumns
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.MinPreviewColumns;
			}
			set
			{
				this.SettingsOwner.ExtraSharedProps.MinPreviewColumns = value;
			}
		}

		#region ShouldSerializeMinPreviewColumns

		/// <summary>
		/// Returns true if property should be serialized
		/// </summary>
		protected bool ShouldSerializeMinPreviewColumns( )
		{
			return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeMinPreviewColumns( );
		}

		#endregion // ShouldSerializeMinPreviewColumns

		#region ResetMinPreviewColumns

		/// <summary>
		/// Resets MinPreviewColumns to its default value (1).
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetMinPreviewColumns( )
		{
			this.VerifyCanBeModified( );
			this.SettingsOwner.ExtraSharedProps.ResetMinPreviewColumns( );
		}

		#endregion // ResetMinPreviewColumns

		#endregion // MinPreviewColumns

		#region PreferredDropDownColumns

		/// <summary>
		/// Returns or sets the number of item columns the drop down opens with; 0 lets the gallery decide.
		/// </summary>
		[  LocalizedCategory( "LC_Behavior" ),
		   LocalizedDescription( "LD_PopupGalleryTool_P_PreferredDropDownColumns" )]
		public int PreferredDropDownColumns
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.PreferredDropDownColumns;
			}
			set
			{
				this.SettingsOwner.ExtraSharedProps.PreferredDropDownColumns = value;
			}
		}

		#region ShouldSerializePreferredDropDownColumns

		/// <summary>
		/// Returns true if property should be serialized
		/// </summary>
		protected bool ShouldSerializePreferredDropDownColumns( )
		{
			return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializePreferredDropDownColumns( );
		}

		#endregion // ShouldSerializePreferredDropDownColumns

		#region ResetPreferredDropDownColumns

		/// <summary>
		/// Resets PreferredDropDownColumns to its default value (0).
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetPreferredDropDownColumns( )
		{
			this.VerifyCanBeModified( );
			this.SettingsOwner.ExtraSharedProps.ResetPreferredDropDownColumns( );
		}

		#endregion // ResetPreferredDropDownColumns

		#endregion // PreferredDropDownColumns

		#region PreviewItemAreaAppearance

		/// <summary>
		/// Returns or sets the appearance of the item area of the preview shown in the ribbon.
		/// </summary>
		[  LocalizedCategory( "LC_Appearance" ),
		   LocalizedDescription( "LD_PopupGalleryTool_P_PreviewItemAreaAppearance" )]
		public AppearanceBase PreviewItemAreaAppearance
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.PreviewItemAreaAppearance;
			}
			set
			{
				this.SettingsOwner.ExtraSharedProps.PreviewItemAreaAppearance = value;
			}
		}

		/// <summary>
		/// Returns true if PreviewItemAreaAppearance has a value assigned.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasPreviewItemAreaAppearance
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.HasPreviewItemAreaAppearance;
			}
		}

		/// <summary>
		/// Returns true if property should be serialized
		/// </summary>
		protected bool ShouldSerializePreviewItemAreaAppearance( )
		{
			return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializePreviewItemAreaAppearance( );
		}

		/// <summary>
		/// Resets PreviewItemAreaAppearance to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetPreviewItemAreaAppearance( )
		{
			this.VerifyCanBeModified( );
			this.SettingsOwner.ExtraSharedProps.ResetPreviewItemAreaAppearance( );
		}

		#endregion // PreviewItemAreaAppearance

		#region SelectedGroupFilter

		/// <summary>
		/// Returns or sets the filter whose groups the drop down shows.
		/// </summary>
		/// <remarks>
		/// <p class="body">The filter must be in <see cref="GroupFilters"/>; it may be null only when there are no filters. A change raises the <see cref="UltraToolbarsManager.GalleryToolFilterChange"/> event.</p>
		/// </remarks>
		[  LocalizedCategory( "LC_Behavior" ),
		   LocalizedDescription( "LD_PopupGalleryTool_P_SelectedGroupFilter" )]
		[TypeConverter( typeof( PopupGalleryTool.GroupFilterReferenceConverter ) )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public GalleryToolItemGroupFilter SelectedGroupFilter
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.SelectedGroupFilter;
			}
			set
			{
				GalleryToolItemGroupFilter oldFilter = this.SettingsOwner.ExtraSharedProps.SelectedGroupFilter;

				this.SettingsOwner.ExtraSharedProps.SelectedGroupFilter = value;

				UltraToolbarsManager manager = this.ToolbarsManager;

				if ( oldFilter != value && null != manager )
					manager.FireEvent( ToolbarEventIds.GalleryToolFilterChange, new GalleryToolFilterChangeEventArgs( this, value ) );
			}
		}

		/// <summary>
		/// Resets SelectedGroupFilter to the first filter, or to null when there are no filters.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSelectedGroupFilter( )
		{
			this.VerifyCanBeModified( );
			this.SettingsOwner.ExtraSharedProps.ResetSelectedGroupFilter( );
		}

		#endregion // SelectedGroupFilter

		#region SelectedGroupFilterKey

		/// <summary>
		/// Returns or sets the key of the <see cref="SelectedGroupFilter"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">Before the toolbars manager is initialized the key is only kept; it is matched to a filter once the filters are loaded.</p>
		/// </remarks>
		[Browsable( false )]
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public string SelectedGroupFilterKey
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.SelectedGroupFilterKey;
			}
			set
			{
				this.SettingsOwner.ExtraSharedProps.SelectedGroupFilterKey = value;
			}
		}

		/// <summary>
		/// Returns true if property should be serialized
		/// </summary>
		/// <remarks>
		/// <p class="body">The first filter is selected when no key is stored, so only another key is persisted.</p>
		/// </remarks>
		protected bool ShouldSerializeSelectedGroupFilterKey( )
		{
			if ( !this.IsRootTool )
				return false;

			string key = this.SettingsOwner.ExtraSharedProps.selectedGroupFilterKey;
			GalleryToolItemGroupFilterCollection filters = this.GroupFilters;

			return null != key && ( 0 == filters.Count || key != filters[ 0 ].Key );
		}

		/// <summary>
		/// Resets SelectedGroupFilterKey to the key of the first filter, or to null when there are no filters.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSelectedGroupFilterKey( )
		{
			this.VerifyCanBeModified( );

			GalleryToolItemGroupFilterCollection filters = this.GroupFilters;
			this.SettingsOwner.ExtraSharedProps.SelectedGroupFilterKey = 0 == filters.Count ? null : filters[ 0 ].Key;
		}

		#endregion // SelectedGroupFilterKey

		#region SelectedItem

		/// <summary>
		/// Returns or sets the item that is selected when <see cref="ItemStyle"/> is StateButton.
		/// </summary>
		/// <remarks>
		/// <p class="body">The item must be in <see cref="Items"/>. With the Button item style no item can be selected.</p>
		/// </remarks>
		[  LocalizedCategory( "LC_Behavior" ),
		   LocalizedDescription( "LD_PopupGalleryTool_P_SelectedItem" )]
		[TypeConverter( typeof( PopupGalleryTool.ItemReferenceConverter ) )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public GalleryToolItem SelectedItem
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.SelectedItem;
			}
			set
			{
				this.SettingsOwner.ExtraSharedProps.SelectedItem = value;
			}
		}

		/// <summary>
		/// Resets SelectedItem to null.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSelectedItem( )
		{
			this.VerifyCanBeModified( );
			this.SettingsOwner.ExtraSharedProps.ResetSelectedItem( );
		}

		#endregion // SelectedItem

		#region SelectedItemKey

		/// <summary>
		/// Returns or sets the key of the <see cref="SelectedItem"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">Before the toolbars manager is initialized the key is only kept; it is matched to an item once the items are loaded.</p>
		/// </remarks>
		[Browsable( false )]
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public string SelectedItemKey
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.SelectedItemKey;
			}
			set
			{
				this.SettingsOwner.ExtraSharedProps.SelectedItemKey = value;
			}
		}

		/// <summary>
		/// Returns true if property should be serialized
		/// </summary>
		protected bool ShouldSerializeSelectedItemKey( )
		{
			return this.IsRootTool && null != this.SettingsOwner.ExtraSharedProps.selectedItemKey;
		}

		/// <summary>
		/// Resets SelectedItemKey to null.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSelectedItemKey( )
		{
			this.VerifyCanBeModified( );
			this.SettingsOwner.ExtraSharedProps.SelectedItemKey = null;
		}

		#endregion // SelectedItemKey

		#region ShowFilterBar

		/// <summary>
		/// Returns or sets whether the drop down shows the filter bar when the gallery has <see cref="GroupFilters"/>.
		/// </summary>
		[  LocalizedCategory( "LC_Behavior" ),
		   LocalizedDescription( "LD_PopupGalleryTool_P_ShowFilterBar" )]
		public bool ShowFilterBar
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.ShowFilterBar;
			}
			set
			{
				this.SettingsOwner.ExtraSharedProps.ShowFilterBar = value;
			}
		}

		/// <summary>
		/// Returns true if property should be serialized
		/// </summary>
		protected bool ShouldSerializeShowFilterBar( )
		{
			return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeShowFilterBar( );
		}

		/// <summary>
		/// Resets ShowFilterBar to its default value (true).
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetShowFilterBar( )
		{
			this.VerifyCanBeModified( );
			this.SettingsOwner.ExtraSharedProps.ResetShowFilterBar( );
		}

		/// <summary>
		/// [Read-only] Returns whether the drop down shows the filter bar: <see cref="ShowFilterBar"/> is true and there is a filter to choose.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool ShowFilterBarResolved
		{
			get
			{
				return this.ShowFilterBar && this.GroupFilters.Count > 0;
			}
		}

		#endregion // ShowFilterBar

		#region ShowItemText

		/// <summary>
		/// Returns or sets where the items show their title and description next to their image.
		/// </summary>
		[  LocalizedCategory( "LC_Appearance" ),
		   LocalizedDescription( "LD_PopupGalleryTool_P_ShowItemText" )]
		public ShowGalleryItemText ShowItemText
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.ShowItemText;
			}
			set
			{
				this.SettingsOwner.ExtraSharedProps.ShowItemText = value;
			}
		}

		/// <summary>
		/// Returns true if property should be serialized
		/// </summary>
		protected bool ShouldSerializeShowItemText( )
		{
			return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeShowItemText( );
		}

		/// <summary>
		/// Resets ShowItemText to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetShowItemText( )
		{
			this.VerifyCanBeModified( );
			this.SettingsOwner.ExtraSharedProps.ResetShowItemText( );
		}

		// With the Default setting, the items in the drop down show their text beside the image,
		// and the items in the preview in the ribbon show the image alone, so the preview keeps
		// the height of the ribbon group.
		internal bool ShowItemTextInDropDown
		{
			get { return ShowGalleryItemText.Default == this.ShowItemText; }
		}

		internal bool ShowItemTextInPreview
		{
			get { return ShowGalleryItemText.Default != this.ShowItemText; }
		}

		#endregion // ShowItemText

		#region ShowPreviewInRibbon

		/// <summary>
		/// Returns or sets whether the tool shows a preview of its items when it sits on a ribbon group.
		/// </summary>
		[  LocalizedCategory( "LC_Behavior" ),
		   LocalizedDescription( "LD_PopupGalleryTool_P_ShowPreviewInRibbon" )]
		public bool ShowPreviewInRibbon
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.ShowPreviewInRibbon;
			}
			set
			{
				this.SettingsOwner.ExtraSharedProps.ShowPreviewInRibbon = value;
			}
		}

		/// <summary>
		/// Returns true if property should be serialized
		/// </summary>
		protected bool ShouldSerializeShowPreviewInRibbon( )
		{
			return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeShowPreviewInRibbon( );
		}

		/// <summary>
		/// Resets ShowPreviewInRibbon to its default value (true).
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetShowPreviewInRibbon( )
		{
			this.VerifyCanBeModified( );
			this.SettingsOwner.ExtraSharedProps.ResetShowPreviewInRibbon( );
		}

		#endregion // ShowPreviewInRibbon

		#region UseLargeImagesInItems

		/// <summary>
		/// Returns or sets whether the items take their images from the large image list.
		/// </summary>
		[  LocalizedCategory( "LC_Appearance" ),
		   LocalizedDescription( "LD_PopupGalleryTool_P_UseLargeImagesInItems" )]
		public bool UseLargeImagesInItems
		{
			get
			{
				return this.SettingsOwner.ExtraSharedProps.UseLargeImagesInItems;
			}
			set
			{
				this.SettingsOwner.ExtraSharedProps.UseLargeImagesInItems = value;
			}
		}

		/// <summary>
		/// Returns true if property should be serialized
		/// </summary>
		protected bool ShouldSerializeUseLargeImagesInItems( )
		{
			return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeUseLargeImagesInItems( );
		}

		/// <summary>
		/// Resets UseLargeImagesInItems to its default value (true).
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetUseLargeImagesInItems( )
		{
			this.VerifyCanBeModified( );
			this.SettingsOwner.ExtraSharedProps.ResetUseLargeImagesInItems( );
		}

		#endregion // UseLargeImagesInItems
	}
}
