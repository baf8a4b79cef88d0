namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Globalization;
    using System.Windows.Forms;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using System.Collections.Generic;

    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    using Infragistics.Win.AppStyling;

    /// <summary>
    /// Object identifying a PopupMenu tool (<see cref="Infragistics.Win.UltraWinToolbars.ToolBase"/>) that displays a list of tools when activated.
    /// </summary>
	[Serializable]
    [TypeConverter( typeof( PopupMenuTool.PopupMenuToolConverter ) )]
    public class PopupMenuTool : TearawayToolBase, ISerializable, IToolsCollectionOwner
    {
        private ToolsCollection				tools;
		private MenuSettings				serializedSettings;

		private bool						initialized;
		private int							dropDownToolsVersion;
		private InstanceProps				originalInstanceProps;

		// The container host for popup menu item dropdowns
		private UltraToolbarsDockArea		controlContainerHost;

		internal const int DEFAULT_SIDESTRIP_WIDTH = 24;

        internal const int DEFAULT_SIDESTRIP_IMAGE_PADDING = 2;

        /// <summary>
		/// Initializes a new <see cref="PopupMenuTool"/>
		/// </summary>
		/// <param name="key">Tool key.</param>
		public PopupMenuTool( string key ) : base( key )
		{
		}

		/// <summary>
		/// Initializes a new <see cref="PopupMenuTool"/>
		/// </summary>
		/// <param name="info"><see cref="System.Runtime.Serialization.SerializationInfo"/></param>
		/// <param name="context"><see cref="System.Runtime.Serialization.StreamingContext"/></param>
		protected PopupMenuTool( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			// Reads every stored entry by name, so absent entries leave their fields unset and
			// unknown names are skipped. For "IsMdiChildMenu", the current merge-state flag is
			// passed as the default.
			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while ( enumerator.MoveNext() )
			{
				SerializationEntry entry = enumerator.Current;

				switch ( entry.Name )
				{
					case "IsMdiChildMenu":
						// The fallback is the flag already on this instance. A missing entry
						// therefore keeps the current state rather than forcing false.
						bool defaultValue = ( this.MdiMergeState & MdiMergeState.CreatedInstanceAndRootToHostChildMenu ) == MdiMergeState.CreatedInstanceAndRootToHostChildMenu;
						this.IsMdiChildMenu = (bool)Utils.DeserializeProperty( entry, typeof( bool ), defaultValue );
						break;

					case "Settings":
						this.serializedSettings = (MenuSettings) Utils.DeserializeProperty( entry, typeof( MenuSettings ), null );
						break;

					case "Tools":
						// Deserialized tools arrive without an owner. A non-root popup attaches
						// them right away, recursively, so nested menus in a tear-away tree are
						// owned before Initialize runs.
						this.tools = (ToolsCollection) Utils.DeserializeProperty( entry, typeof( ToolsCollection ), null );
						this.HookupDeserializedToolsInstance( );
						break;
				}
			}
		}
		
		/// <summary>
		/// Serializes a tool
		/// </summary>
		/// <param name="info"><see cref="System.Runtime.Serialization.SerializationInfo"/></param>
		/// <param name="context"><see cref="System.Runtime.Serialization.StreamingContext"/></param>
		[ SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context ) 
		{
            // Routes the explicit interface call to the overridable GetObjectData, so derived
            // tools add their own entries.
            this.GetObjectData(info, context);
        }

        #region MenuSettings

        /// <summary>
		/// Returns a collection of properties used to determine the appearance of a menu.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property provides access to a collection of properties used to determine the appearance of a menu.</p>
		/// <p class="body">You can use this property, for example, to specify whether the merge 'ear'</p>
		/// <p class="body">should be used, the margins (and the color of the margins) used when displaying a menu with images, etc.</p>
		/// </remarks>
		[LocalizedDescription("LD_PopupMenuTool_P_Settings")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Content )]
        public MenuSettings Settings
		{
			get
			{
                // While the designer serializes, returning null for default settings keeps them
                // out of the generated code.
                if (this.IsSerializing && !this.ShouldSerializeSettings())
                    return null;

                // The settings should always be associated with the root tool.
                ToolBase rootTool = this.UnderlyingTool;
                // A non-root instance shares one MenuSettings object with its root tool. The cast
                // assumes the root of a popup menu is itself a PopupMenuTool.
                if (rootTool != null && rootTool != this)
                    return ((PopupMenuTool)rootTool).Settings;

                return this.ExtraSharedProps.Settings;
			}
		}

        /// <summary>
		/// Returns true is properties differ from their default settings and therefore need to be serialized.
		/// </summary>
        protected internal bool ShouldSerializeSettings()
        {
            // A task pane toolbar menu saves its own settings even when it is not the root tool.
            // Every other popup saves only from the root, so shared settings are written once.
            if (this is TaskPaneToolbarMenuTool)
                return this.ExtraSharedProps.HasSettings && this.ExtraSharedProps.Settings.ShouldSerialize();

            // Settings that were never created, or that hold only defaults, are not written.
            return this.IsRootTool && this.ExtraSharedProps.HasSettings && this.ExtraSharedProps.Settings.ShouldSerialize();
        }

        /// <summary>
		/// Resets all settings properties.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSettings( )
		{
			// Does not create a settings object just to reset it. When none exists there is
			// nothing to restore.
			if ( this.ExtraSharedProps.HasSettings )
				this.ExtraSharedProps.Settings.Reset();
		}


		/// <summary> 
		/// Returns a read-only instance of menu settings that combines the values specified in the toolbars manager (parent's) settings with this instance's settings.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property provides access to an immutable <see cref="MenuSettingsResolved"/> object that contains a combination of values from this instance's settings and the manager's settings.</p>
		/// </remarks>
		[Browsable(false)]        
		[DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
        public MenuSettingsResolved SettingsResolved
        {
            get
            {
                // The settings should always be associated with the root tool.
                if ( this.IsMdiChildMenu )
                {
                    // Only MDI child menus defer to the root for resolved settings. Other
                    // instances use the resolved object kept in the shared extra props.
                    ToolBase rootTool = this.UnderlyingTool;
                    if ( rootTool != this && rootTool != null )
                        return ( (PopupMenuTool)rootTool ).SettingsResolved;
                }

                return this.ExtraSharedProps.SettingsResolved;
            }
        }

        #endregion Settings

        #region Tools

        /// <summary>
		/// Returns a collection of Tool objects.
		/// </summary>
		[LocalizedDescription("LD_PopupMenuTool_P_Tools")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Content )]
        public ToolsCollection Tools
		{
			get
			{
				// Returns null during serialization when nothing needs saving, so an empty
				// collection is not written.
				if ( this.IsSerializing && !this.ShouldSerializeTools() )
					return null;

				if ( this.tools == null )
				{
					// Created lazily. The handler subscribed here must be the same one removed in
					// OnDispose and InternalSetTools.
					this.tools = new ToolsCollection( this );
					this.tools.SubObjectPropChanged +=new SubObjectPropChangeEventHandler( this.GetSubObjectPropChangeHandler() );
				}

				return this.tools;
			}
		}

		/// <summary>
		/// Returns true if the Tools collection has been instantiated
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeTools()
		{
			// All root tool should serialize the tools collection if it has any tools or has any uncustomized tools.
			// This is needed so that we know what uncustomized tools didn't get into the collection so that we can
			// treat them as customized when we get deserialized and rehooked up.
			//
			bool isRootTool = this.IsRootTool;

			if ( isRootTool && this.tools != null )
			{
				// A root saves tools when it has any, or has uncustomized tools that must be
				// recorded as missing. An MDI child root saves them only when they were
				// customized.
				if ( ( this.tools.Count > 0 || this.tools.HasUncustomizedTools ) &&
					  ( this.IsMdiChildMenu == false || this.tools.HasCustomizations ) )
					return true;
			}

			// Now we have to serialize the Tools info for a non-root popup when it's 
			// a part of a Tear-Away Toolbar tree. 
			//
			return !isRootTool && this.tools != null && this.tools.Count > 0 && !this.IsMdiChildMenu && this.IsTearawayToolbarAncestor();
		}

		/// <summary>
		/// Reinitialize the collection to it's default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetTools()
		{
			this.Tools.Clear();
		}

        /// <summary>
        /// Tells if this instance should display itself as pressed when any of its child menu items is pressed.
        /// </summary>
        protected internal virtual bool DisplayAsPressedWhenAnyChildMenuItemIsPressed
        {
            get { return false; }
        }

		#endregion Tools

		#region Reset
		
		/// <summary>
		/// Restores all properties to their default values.
		/// </summary>
		public override void Reset()
		{
			// Base properties reset first, then settings, then tools. ResetTools empties the
			// collection but keeps the instance.
			base.Reset();
			this.ResetSettings();
			this.ResetTools();
		}

		#endregion Reset

        #region Infrastructure

		#region ControlContainerHost

		// The container host for popup menu item dropdowns
		//
		internal UltraToolbarsDockArea ControlContainerHost
		{
			get
			{
				return this.controlContainerHost;
            }
            set
            {
                this.controlContainerHost = value;
            }
		}

		#endregion ControlContainerHost

		#region ImageListResolved

		internal virtual ImageList ImageListResolved
		{
			// Chooses between the large and small image list by the resolved menu settings. This
			// assumes the tool is attached to a manager.
			get { return this.ToolbarsManager.GetImageList( this.SettingsResolved.UseLargeImagesResolved ); }
		}

		#endregion ImageListResolved

		#region IsMdiChildMenu

		internal bool IsMdiChildMenu
		{
			get
			{
				// Set on the instance created to host a child form's menu. The same flag is
				// serialized as "IsMdiChildMenu".
				if ( ( this.MdiMergeState & MdiMergeState.CreatedInstanceAndRootToHostChildMenu ) == MdiMergeState.CreatedInstanceAndRootToHostChildMenu )
					return true;

				return this.IsReplacedByMdiChildMenu;
			}
			set
			{	
				if ( value )
					this.MdiMergeState |= MdiMergeState.CreatedInstanceAndRootToHostChildMenu;
				else
					this.MdiMergeState &= ~MdiMergeState.CreatedInstanceAndRootToHostChildMenu;
			}
		}

		#endregion IsMdiChildMenu

		#region IsReplacedByMdiChildMenu

		internal bool IsReplacedByMdiChildMenu
		{
			get
			{
				// All the MdiMergeState info should now only on 
				// the root tool, since the SharedProps are shared.
				MdiMergeState mdiMergeState = this.MdiMergeState;

				// Merge state is meaningful only on the root tool. Non-root instances read it
				// through the shared root.
				if ( this.IsRootTool == false )
				{
					ToolBase rootTool = this.SharedProps.RootTool;
					if ( rootTool != null )
						mdiMergeState = rootTool.MdiMergeState;
				}

				// True while a child form's menu stands in for this one after a Replace merge.
				return ( mdiMergeState & MdiMergeState.ExistingParentReplacedByMdiChildMenu ) == MdiMergeState.ExistingParentReplacedByMdiChildMenu;
			}
			set
			{	
				// The setter writes this instance's flags, unlike the getter, which reads from the
				// root for non-root tools.
				if ( value )
					this.MdiMergeState |= MdiMergeState.ExistingParentReplacedByMdiChildMenu;
				else
					this.MdiMergeState &= ~MdiMergeState.ExistingParentReplacedByMdiChildMenu;
			}
		}

		#endregion IsReplacedByMdiChildMenu

		#region MenuUIRole

		internal virtual UIRole MenuUIRole
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManagerInControl;

				if ( manager == null )
					return null;

				return StyleUtils.GetRole( manager, StyleUtils.Role.PopupMenu );
			}
		}

		#endregion MenuUIRole

        #region PopupStyleResolved
        internal Infragistics.Win.UltraWinToolbars.PopupStyle PopupStyleResolved
        {
            get
            {
                // Drop-downs on the backstage always use the menu style, whatever the settings
                // say.
                if (this.IsOnBackStage)
                    return PopupStyle.Menu;

                return this.SettingsResolved.PopupStyleResolved;
            }
        } 
        #endregion // PopupStyleResolved

		#region HasToolsCollectionBeenCreated

		internal bool HasToolsCollectionBeenCreated
		{
			get
			{
				return this.tools != null;
			}
		}

		#endregion HasToolsCollectionBeenCreated

		#region ExtraSharedPropsCount

		/// <summary>
		/// Returns the number of extra shared props objects used by the tool.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		protected override int ExtraSharedPropsCount
		{
			get
			{
				// Reserves one extra shared props slot after the base class's slots.
				// ExtraSharedProps uses index base.ExtraSharedPropsCount for that slot.
				return base.ExtraSharedPropsCount + 1;
			}
		}

		#endregion ExtraSharedPropsCount

		#region ExtraSharedProps

		private PopupMenuToolExtraSharedProps ExtraSharedProps
		{
			get
			{
				// The slot index equals the base count, which is the last slot this class added.
				PopupMenuToolExtraSharedProps extraSharedProps = this.GetExtraSharedProps( base.ExtraSharedPropsCount ) as PopupMenuToolExtraSharedProps;

				if ( extraSharedProps == null )
				{
					// The extra props are tied to the root tool when one exists. Settings created
					// through them are then owned by the root.
					if ( this.SharedProps.RootTool != null )
						extraSharedProps = new PopupMenuToolExtraSharedProps( this.SharedProps.RootTool as PopupMenuTool );
					else
						extraSharedProps = new PopupMenuToolExtraSharedProps( this );

					this.SetExtraSharedProps( extraSharedProps, base.ExtraSharedPropsCount );
				}

				return extraSharedProps;
			}
		}

		#endregion ExtraSharedProps

		#endregion Infrastructure

		#region Base Class Overrides

        #region AccessibleChildCount

        /// <summary>
        /// Specifies the number of child objects for this accessibility object.
        /// Overridden by PopupMenuTool implementations to include the children
        /// that do not show in the intellisense list.
        /// </summary>
        protected internal override int AccessibleChildCount
        {
            get
            {
                // One accessible child per tool in the collection, matching the index range used
                // by GetAccessibleChild.
                return this.Tools.Count;
            }
        }
        #endregion AccessibleChildCount

        #region BringIntoView

        
		internal void BringIntoView( ToolBase tool )
		{
			if ( this.IsOpen == false )
			{
				// Opens the menu first when it is closed. Gives up if the drop-down did not open,
				// for example because it was cancelled.
				this.DropDown();

				if ( this.IsOpen == false )
					return;
			}

			MenuItemBase menuItem = this.MenuAgent.GetMenuItemFromTool(tool);

			if ( menuItem == null )
				return;

			// Leaves an already-active item alone instead of reactivating it.
			if ( menuItem == this.MenuAgent.ActiveMenuItem )
				return;

			this.MenuAgent.ActivateMenuItem( menuItem );
		}

		#endregion BringIntoView

		#region CanSetDisplayStyle
		
		/// <summary>
		/// Gets a value indicating if <see cref="ToolBase.DisplayStyle"/> can be set. If false attempting to set <see cref="ToolBase.DisplayStyle"/> will throw an exception. For example, <see cref="PopupMenuTool"/> with <see cref="PopupStyle"/> set to <b>Menu</b> on a <see cref="StateButtonTool"/> will return false since <b>StateButtonTool</b> requires <b>DisplayStyle</b> to be <b>Button</b>.
		/// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
        protected internal override bool CanSetDisplayStyle
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManagerInControl;

				// The designer follows the base rule. At run time only the segmented drop-down
				// arrow style allows DisplayStyle to be set.
				if ( manager != null && manager.IsDesignMode )
					return base.CanSetDisplayStyle;

				return this.IsSegmentedDropDownArrowStyle;
			}
		}


		#endregion CanSetDisplayStyle

		#region Clone

		/// <summary>
		///	Called by the UltraWinToolbars.ToolsCollection.Clone method to create a shallow copy of the tool.
		/// </summary>
		/// <param name="cloneNewInstance"> True to clone a new instance of the tool, false to clone the new tool instance as a new instance that share its SharedProps with this disposable object. </param>
        /// <returns>Returns a copy of this tool.</returns>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			// Always constructs a PopupMenuTool. Derived types that need their own type must
			// override Clone.
			PopupMenuTool clonedTool = new PopupMenuTool( this.Key );

			clonedTool.InitializeFrom( this, cloneNewInstance );

			return clonedTool;
		}

		#endregion Clone

		#region ContainsAllDisabledItems

		internal override bool ContainsAllDisabledItems
		{
			get
			{
				// An empty menu does not count as all-disabled.
				if ( this.Tools.Count == 0 )
					return false;

				for ( int i = 0, count = this.Tools.Count; i < count; i++ )
				{
					ToolBase tool = this.Tools[i];

                    // Skips items that share this menu's root tool, such as a menu listed inside
                    // itself. An enabled item of any other kind ends the check with false.
                    if (tool.SharedProps.RootTool != this.SharedProps.RootTool &&
                        tool.EnabledResolved )
						return false;
				}

				return true;
			}
		}

		#endregion ContainsAllDisabledItems

		#region CreateMenuAgent

		[StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010001AFA6285B0AF5CDD03AA2B6FDAF33FC4759CF9CD9BCF8B778AE60B9FCF71FC8126B78DBF930519614013B7999297907DD9C00BCC487A14F4C6733FE9ADB96C053F005D7148F1666FCB882A0F9BA4307C85694B3322889DAB357AD5CEFD72CCC45E1B6973BDD2F15B2A300077B8D9DE30739200887C5407C8A68C90345CBC4F1")]
		internal override MenuAgentBase CreateMenuAgent( )
        {
			PopupMenuAgent menuAgent = new PopupMenuAgent( this );

			// Allow derived classes to customize the menu agent
			//
			this.InitializeMenuAgent( menuAgent );

            return menuAgent;
        }

		#endregion CreateMenuAgent

		#region CreateMergeToolHelper

		internal override ToolBase CreateMergeToolHelper( UltraToolbarsManager parentManager, bool createRootTool )
		{
			PopupMenuTool menu = this.CreateMenuForMdiMerge();

			if ( createRootTool )
			{
				// A root-tool copy is always the child-menu host.
				menu.IsMdiChildMenu = true;
			}
			else
			{
				// Carries over this instance's per-instance settings to the merged copy.
				if ( this.HasInstanceProps )
					menu.InstanceProps.InitializeFrom( this.InstanceProps );

				PopupMenuTool rootTool = null;

				// Based on the MergeType property, we need to merge the menu with the same
				// named tool, or merge it with an 'html'-CreatedMenu witht the same name.
                //
                if ( this.SharedProps.MergeType == MenuMergeType.Add )
                {
					// If we are supposed to add a child menu, then we should only check for 'html'-CreatedMenu.
					//
                    menu.IsMdiChildMenu = true;

                    rootTool = parentManager.GetRootTool( menu ) as PopupMenuTool;
                }
                else
                {
					// PopupTool.MergeType.Merge*
					// PopupTool.MergeType.Replace
					rootTool = parentManager.GetRootTool( menu ) as PopupMenuTool;

					// Check for introduction of child menu...
					//
					if ( rootTool == null )
					{
                        // No regular root matched the key, so it retries the lookup as a
                        // child-menu host.
                        menu.IsMdiChildMenu = true;

						rootTool = parentManager.GetRootTool( menu ) as PopupMenuTool;
					}
				}

				if ( rootTool != null )
				{
					// The copy takes the found root's shared props and mirrors its child-menu
					// flag.
					menu.InternalSetSharedProps( rootTool.SharedProps );

					menu.IsMdiChildMenu = rootTool.IsMdiChildMenu;
				}
				else
				{
					// Tell the menu that it is the 'html'-CreatedMenu.  (So the button will be drawn without
					// a dropdown...)
                    //
                    menu.IsMdiChildMenu = true;
                }
			}

			return menu;
		}

		#endregion CreateMergeToolHelper

		#region DefaultAccessibleRole

		/// <summary>
		/// Retrieves the default accessible role for this tool. This is the AccessibleRole that will be reported when
		/// the AccessibleObject.Role property is queried if the AccessibleRole value is not otherwise set. 
		/// </summary>
		protected override AccessibleRole DefaultAccessibleRole
		{
			get
			{
				return AccessibleRole.MenuItem;
			}
		}

		#endregion DefaultAccessibleRole

		#region DefaultDropDownArrowStyle

		/// <summary>
		/// Returns the default <see cref="DropDownArrowStyle"/> for the tool.
		/// </summary>
		protected override DropDownArrowStyle DefaultDropDownArrowStyle
		{
			get { return DropDownArrowStyle.Standard; }
		}

		#endregion DefaultDropDownArrowStyle

		#region DefaultInstanceDisplaysTextOnToolbars

		/// <summary>
		/// Determines whether the tool displays its text as a series of dots or bumps when its <see cref="ToolBase.InstanceDisplaysText"/> is false and its <see cref="ToolBase.DisplayStyle"/> is set to <b>ToolDisplayStyle.ImageAndText</b>.		
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysTextOnToolbars
		{
			get
			{
				// Segmented-arrow instances hide text on toolbars by default.
				return !this.IsSegmentedDropDownArrowStyle;
			}
		}

		#endregion DefaultInstanceDisplaysTextOnToolbars

        #region DefaultInstanceDisplaysImageOnToolbars

        /// <summary>
        /// Determines whether the image of the tool is displayed when its <see cref="ToolBase.DisplayStyle"/> is set to <b>ToolDisplayStyle.TextOnlyAlways</b> since      
        /// </summary>
        protected internal override bool DefaultInstanceDisplaysImageOnToolbars
        {
            get
            {
                // If we're displaying an image and no text then we want
                // to display the image on toolbars.
                //
                return this.IsSegmentedDropDownArrowStyle || !this.InstanceDisplaysText;
            }
        }
        #endregion //DefaultInstanceDisplaysImageOnToolbars

        #region DefaultMergeType

		/// <summary>
		/// Specifies the default value for <see cref="ToolBase.MergeType"/>.
		/// </summary>
        protected internal override MenuMergeType DefaultMergeType
		{
			get
			{
				return MenuMergeType.MergeItems;
			}
		}

		#endregion DefaultMergeType

		#region DrawAsActive

		/// <summary>
		/// Returns a flag that indicates whether the tool's active appearance should be used for drawing.
		/// </summary>
		protected internal override bool DrawAsActive
		{
			get
			{
				return this.GetDrawAsActiveHelper(true);
			}
		}

		internal bool GetDrawAsActiveHelper(bool checkOtherTools)
		{
			// A disabled tool never draws as active.
			if (!this.EnabledResolved)
				return false;

			// Although we need the OwnerInternal for a variety of checks, we want to
			// be sure it's a UltraToolbarBase so cache it in a variable.
			//
			object owner = this.OwnerInternal;
			UltraToolbarBase toolbarOwner = owner as UltraToolbarBase;

			// If a dropdown is open then we must keep drawing ourselves as if we're not active.
			// This will prevent us from highlighting both a toolbar button and a menu. If the mouse
			// moves to another button on the toolbar when a menu is open then we need to go back
			// to a normal appearance.
			//
			if (this.IsOpen && 
				toolbarOwner != null &&
				UltraToolbar.ShouldKeepDropDownOpenBasedOnProperties(this.ButtonStyle))
			{
				return false;
			}

			UltraToolbarsManager manager = this.ToolbarsManager;

			// In auto drop-down mode it stays inactive unless the manager allows capture release.
			if (toolbarOwner != null &&
				manager != null &&
				toolbarOwner.AutoDropDownMode &&
				!manager.AllowToolbarCaptureRelease)
				return false;

			if (this.ForceDrawAsActive)
				return true;

			if (this.IsActiveTool)
				return true;

			PopupMenuTool dropDownTool = owner as PopupMenuTool;

			// A submenu open inside another popup stays highlighted unless a sibling is active.
			// The flag stops the sibling check from recursing back into nested menus.
			if (dropDownTool != null && this.IsOpen)
			{
				if (checkOtherTools && dropDownTool.IsAnyOtherToolOnMenuActive(this))
					return false;

				return true;
			}

			ApplicationMenuArea appMenuArea = this.OwningApplicationMenuArea;
			if (appMenuArea != null && this.IsOpen)
			{
				if (checkOtherTools && appMenuArea.ApplicationMenu.IsAnyOtherToolOnMenuActive(this))
					return false;

				return true;
			}


			return false;
		}

		#endregion DrawAsActive

		#region DirtyMenuInfoListPreferredSize

		private void DirtyMenuInfoListPreferredSize()
		{
			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
			// Only an open 2010 application menu in a ribbon has backstage menu info that caches
			// sizes.
			if (toolbarsManager == null || !toolbarsManager.HasRibbon)
				return;

			Ribbon ribbon = toolbarsManager.Ribbon;
			ApplicationMenu2010 applicationMenu2010 = ribbon.HasApplicationMenu2010 ? ribbon.ApplicationMenu2010 : null;
			if (applicationMenu2010 == null || !applicationMenu2010.IsOpen)
				return;

			BackStageManager manager = applicationMenu2010.BackStageManager;
			List<BackStageManager.MenuInfo> menuInfoList = manager.MenuInfoList;
			if (menuInfoList == null)
				return;

			// Each cached preferred size is marked dirty, so the backstage measures again after a
			// change.
			foreach (BackStageManager.MenuInfo info in manager.MenuInfoList)
				info.DirtyPreferredSize();
		}

		#endregion DirtyMenuInfoListPreferredSize

		#region GetAccessibleChild

		/// <summary>
		/// Overridden to return the tool corresponding to the <b>AccessibleObject</b> at the corresponding index.
		/// </summary>
		/// <param name="index">An item of value 0 identifies the current AccessibleObject as defined by the <see cref="System.Windows.Forms.Control.AccessibleObject"/>; a value greater than 0 identifies one of the child controls belonging to this accessible object. 
		/// </param>
		/// <returns>An <strong>AccessibleObject</strong> that represents the accessible child corresponding to the specified index.</returns>
		/// <seealso cref="System.Windows.Forms.Control.AccessibleObject"/>
		/// <seealso cref="System.Windows.Forms.Control.ControlAccessibleObject"/>
		/// <seealso cref="System.Windows.Forms.AccessibleRole"/>
		protected internal override AccessibleObject GetAccessibleChild( int index )
		{
			// Out-of-range indexes return null instead of throwing.
			if ( index >= 0 && index < this.Tools.Count )
				return this.Tools[index].AccessibilityObject;

			return null;
		}

		#endregion GetAccessibleChild

		#region GetKeyTipsInDropDown

		internal override IKeyTipProvider[] GetKeyTipsInDropDown()
		{
			IKeyTipProvider[] tools = null;
			// When closed, key tips come straight from the tools. When open, they come from the
			// menu items currently built, which can differ from the collection.
			if ( !this.IsOpen )
				tools = this.Tools.GetKeyTipProviders();
			else
			{
				List<IKeyTipProvider> visibleTools = new List<IKeyTipProvider>();
				foreach ( MenuItemBase item in this.MenuAgent.MenuItems )
				{
					visibleTools.AddRange(item.GetKeyTipProviders());
				}

				tools = visibleTools.ToArray();
			}

			return tools;
		}

		#endregion GetKeyTipsInDropDown

		#region GetObjectData

		/// <include file='doc/PopupMenuTool.xml' path='//member[@name="M:Infragistics.Win.UltraWinToolbars.PopupMenuTool.GetObjectData(System.Runtime.Serialization.SerializationInfo,System.Runtime.Serialization.StreamingContext)"]/*' />
		[ SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
		protected override void GetObjectData( SerializationInfo info, StreamingContext context ) 
		{
			base.GetObjectData( info, context );

			// The write conditions match the ShouldSerialize checks used by the designer.
			if ( this.ShouldSerializeSettings() )
				Utils.SerializeProperty( info, "Settings", this.Settings );

			if ( this.ShouldSerializeTools() )
				Utils.SerializeProperty( info, "Tools", this.tools );

            // Only equal to false by default for root tool, so we can use this check 
            // regardless of which tool we're serializing.
            //
            bool defaultValue = ( this.MdiMergeState & MdiMergeState.CreatedInstanceAndRootToHostChildMenu ) == MdiMergeState.CreatedInstanceAndRootToHostChildMenu;
            // Writes the flag only when it is set. A false value is left out, and reading treats a
            // missing entry as the instance's current state.
            if ( defaultValue )
    			Utils.SerializeProperty( info, "IsMdiChildMenu", defaultValue );
		}

		#endregion GetObjectData

		#region GetTools

		internal override ToolsCollectionBase GetTools()
		{
			return this.Tools;
		}

		#endregion GetTools

		#region Initialize

		/// <summary>
		/// Root item of extended properties collections.
		/// </summary>
		/// <param name="parentCollection">A reference to the /<see cref="ToolsCollection"/> instance that contains the tool.</param>
		protected internal override void Initialize( ToolsCollectionBase parentCollection )
		{
			base.Initialize( parentCollection );

			// Settings read from a stream are adopted once the tool has its collection. The
			// temporary field is then cleared, so this runs only once.
			if ( this.serializedSettings != null )
			{
				this.ExtraSharedProps.settings = this.serializedSettings;
				this.ExtraSharedProps.settings.Initialize( this );
				this.ExtraSharedProps.settings.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.serializedSettings = null;
			}

		}

		#endregion Initialize

		#region InitializeFrom

		/// <summary>
		///	Copies the specified <see cref="ToolBase">Tool</see> into this instance.
		/// </summary>
		/// <param name="sourceTool">Tool to use as the source of properties to be copied from.  Must be same Type as 
		/// this instance.</param>
		/// <param name="cloneNewInstance"> True to clone a new instance of the tool, false to clone the new tool instance as a new instance that share its SharedProps with this disposable object. </param>
		protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			PopupMenuTool ptSourceTool = sourceTool as PopupMenuTool;

            // The child-menu flag is copied before base initialization, presumably because base
            // logic reads the merge state.
            if ( ptSourceTool != null )
                this.IsMdiChildMenu = ( ptSourceTool.MdiMergeState & MdiMergeState.CreatedInstanceAndRootToHostChildMenu ) == MdiMergeState.CreatedInstanceAndRootToHostChildMenu;

			// Initialize the base object.
			//
			base.InitializeFrom( sourceTool, cloneNewInstance );

			// For a shared-props copy, clones the source settings and adds one new instance of
			// each child tool.
			if ( cloneNewInstance == false && ptSourceTool != null )
			{
				this.ExtraSharedProps.settings = (MenuSettings) ptSourceTool.ExtraSharedProps.Settings.Clone( this );

				PopupMenuTool sourcePopupTool = (PopupMenuTool) sourceTool;

				// Copy any sub-menu tools. In this case, I only want to create an instance, not copy the 
				// source tool's properties.
				//
				for ( int i = 0; i < sourcePopupTool.Tools.Count; i++ )
					this.Tools.Add( sourcePopupTool.Tools[i].Clone( true ) );
			}
		}

		#endregion InitializeFrom

        internal override bool IsMdiMergeTool
        {
            get { return this.IsMdiChildMenu; }
        }

        #region IsPressed

        /// <summary>
		/// Returns a flag indicating if the tool is being pressed. (read-only)
		/// </summary> 
        protected internal override bool IsPressed
		{
			get
			{
                // Also draws pressed when a derived type asks and any visible child item is
                // pressed.
                if (base.IsPressed)
                    return true;

                if (this.DisplayAsPressedWhenAnyChildMenuItemIsPressed)
                {
                    foreach (MenuItemBase menuItem in this.MenuAgent.MenuItems)
                    {
                        if (menuItem.DrawAsPressed)
                            return true;
                    }
                }
                return false;
			}
		}

		#endregion IsPressed

		#region IsStockItem

		/// <summary>
		/// Gets/sets whether the tool is considered a "stock" item. Default is false.
		/// </summary>
		/// <remarks>
		/// <p class="body">Indicates whether the tool is considered a "stock" item.</p>
		/// <p class="body">When set to true, the tool is considered to be a 'stock' item and will be converted 
		/// to the localized common string when used in the 'Customize' dialog's 
		/// CommandsTab list or in the user interface when it's not overriden by the tool's <see cref="ToolBase.CaptionResolved"/>.</p>
		/// </remarks>
		[ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
        [DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
        public override bool IsStockItem
		{
			get
			{
				return base.IsStockItem;
			}
			set
			{
				base.IsStockItem = value;

				// Propogate to children. If there is a merge tool, the IsStockItem property of its underlying tool will be set.
				//
				if ( this.HasToolsCollectionBeenCreated )
				{
					foreach ( ToolBase subTool in this.Tools )
						subTool.IsStockItem = value;
				}
			}
		}

		#endregion IsStockItem

		#region IsToolsContainer
		/// <summary>
		/// Tells if it is a simple tool or a Popup Menu (or something even more complicated).
		/// </summary>
		internal override bool IsToolsContainer { get { return true; } }
		#endregion IsToolsContainer

		#region MergeWithChildRootTool

		internal override void MergeWithChildRootTool( MenuMergeType mergeType, ToolBase childRootTool, out bool isMergeToolRequired )
		{
			if ( mergeType == MenuMergeType.Replace )
			{
				// Replace shows this tool and points it at the child root, so it draws the child's
				// menu. No separate merge tool is needed.
				this.IsHiddenByMdiMerge = false;
                this.IsReplacedByMdiChildMenu = true;
				this.InternalSetUnderlyingTool( childRootTool );

				isMergeToolRequired = false;
			}
			else
				base.MergeWithChildRootTool( mergeType, childRootTool, out isMergeToolRequired );
		}

		#endregion MergeWithChildRootTool

		#region OnDispose

		/// <summary>
		/// Called when the objected is being disposed. The base implementation will dispose of any disposable members. Overrides from derived objects should call the base.
		/// </summary>
		protected override void OnDispose()
		{
			// Detaches the handler before disposing the collection, so the disposed collection can
			// no longer reach this tool.
			if ( this.tools != null)
			{
				this.tools.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.GetSubObjectPropChangeHandler() );
				this.tools.Dispose();
				this.tools = null;
			}

			this.originalInstanceProps = null;
			this.controlContainerHost = null;

			base.OnDispose();
			
		}

		#endregion OnDispose

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property on a sub-ordinate member has been changed.
		/// </summary>
		/// <param name="propChange">Information about the modified property.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Any sub-object change can alter sizes shown on the backstage.
			this.DirtyMenuInfoListPreferredSize();

			// Reacts only to this tool's own shared settings object, not to settings reached
			// through some other source.
			if ( propChange.Source is MenuSettings && propChange.Source == this.ExtraSharedProps.Settings )
			{
				// A safety check to close any open dropdowns before switching
				// to another popup style.
                PropChangeInfo ptChange = propChange.FindPropId(PropertyIds.PopupStyle);
				if ( ptChange != null )
				{
					// When the popup style changes, every open instance sharing these props is
					// closed, so no drop-down is left built for the old style.
					foreach ( ToolBase tool in this.SharedProps.ToolInstances )
					{
						PopupMenuTool pt = tool as PopupMenuTool;
						if ( pt != null ) 
							pt.CloseDropDown();
					}
				}

				this.NotifyPropChange( PropertyIds.MenuSettings, propChange );
			}
			else if ( propChange.Source == this.tools)
			{
				// Only the root bumps the version. RefreshDropDownIfToolsWereChanged compares
				// against it to decide on a rebuild.
				if ( this.IsRootTool )
					this.tools.BumpVersion();

				this.NotifyPropChange( PropertyIds.Tools, propChange );
			}
			else
				base.OnSubObjectPropChanged( propChange );

		}

		#endregion OnSubObjectPropChanged

		#region OnToolbarsManagerInitialized

		internal override void OnToolbarsManagerInitialized()
		{
			// Child tools are bound to the manager's root tools before base initialization
			// continues.
			this.HookupToolsSharedProps();

			base.OnToolbarsManagerInitialized();
		}

		#endregion OnToolbarsManagerInitialized

		#region RefreshDropDownContents

		/// <summary>
		/// Refreshes the contents and size of the dropdown if it is open.
		/// </summary>
		protected internal override void RefreshDropDownContents()
		{
			// Every exception is swallowed, so a failed refresh leaves the old contents in place
			// rather than throwing during UI updates.
			try
			{
                // If we are dropped down then do the refresh of the drop down contents regardless of whether 
                // a drop down is assigned or not, so that the contents of the menu stay synchronized.
                //
                if ( this.PopupStyleResolved == PopupStyle.Menu )
                {
                    MenuItemBase activeMenuItem = this.MenuAgent.ActiveMenuItem;

                    // Take a snapshot of the items just before re-initializing the menu agent,
                    // because we will need them later as a frame of reference as we synchronize
                    // the menu agent's new menu items collection with that of the activeMenuItem.
                    object context = activeMenuItem != null ? (object)activeMenuItem : (object)this.MenuAgent.DefaultContext;
                    // The old items of the current context are passed on, so rebuilt items can
                    // match their earlier counterparts.
                    MenuItemBase[] oldMenuItems = this.MenuAgent.HasMenuItems( context )
                        ? System.Linq.Enumerable.ToArray( System.Linq.Enumerable.Cast<MenuItemBase>( this.MenuAgent.MenuItems.All ) )
                        : null;

                    // ReInitialize clears the agent, so the items are added again immediately
                    // after.
                    this.MenuAgent.ReInitialize();

                    // This is necessary to re-populate the menu agent's menu items
                    //
                    this.AddMenuItemsToAgent( this.MenuAgent, oldMenuItems );

                    // Ensure that if there was previously an item opened, that it
                    // becomes the acvite menu item again.
                    //
                    if ( this.IsOpen )
                    {
                        // The previously active item is restored by matching against the new
                        // items, because the old item objects are replaced.
                        if ( activeMenuItem != null && this.MenuAgent.ActiveMenuItem == null )
                        {
                            foreach ( MenuItemBase menuItem in this.MenuAgent.MenuItems )
                            {
                                if ( menuItem.IsSameMenuItem( activeMenuItem ) )
                                {
                                    menuItem.Activate();
                                    break;
                                }
                            }
                        }

                        // We need to keep the ControlContainerHost in synch when re-initializing
                        PopupMenuAgent popupMenuAgent = this.MenuAgent as PopupMenuAgent;
                        if (popupMenuAgent != null)
                            popupMenuAgent.SyncControlContainerHost(this.MenuAgent.PopupControl);

                        // Recalculate the size of the popup control.
                        //
                        this.MenuAgent.RecalculateDropdownSize();

                        // Dirty the application menu when the drop down contents change.
                        if (this.IsOnBackStage)
                        {
                            this.MenuAgent.ToolbarsManager.Ribbon.ApplicationMenu2010.DirtyUIElement();
                        }
                        else
                        {
                            this.MenuAgent.PopupControl.ControlElement.DirtyChildElements(true);
                            this.MenuAgent.PopupControl.Update();
                        }
                    }
                }
                else if (this.IsOpen)
                {
					// If this is a dropdown mixed with the popupstyle of Toolbar, then we need to 
					// refresh those items too...
					PopupMenuAgent popupMenuAgent = this.MenuAgent as PopupMenuAgent;
					if ( popupMenuAgent != null )
					{
						this.MenuAgent.ReInitialize( );

						popupMenuAgent.RefreshContentsForPopupStyleToolbar();
					}
				}
			}
			catch
			{
			}
		}

		#endregion RefreshDropDownContents

		#region ResetParentMergeState

		internal override void ResetParentMergeState()
		{
			// Undoes a Replace merge: clears the flag and the underlying tool before base cleanup.
			this.IsReplacedByMdiChildMenu = false;
			this.InternalSetUnderlyingTool( null );

			base.ResetParentMergeState();
		}

		#endregion ResetParentMergeState



		#region UIRoleOnMenus

		/// <summary>
		/// Returns the ui role of the tool when it is clicked on a menu
		/// </summary>
		public override UIRole UIRoleOnMenus
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManagerInControl;

				if ( manager == null )
					return null;

				return StyleUtils.GetRole( manager, StyleUtils.Role.MenuItemPopupMenu );
			}
		}

		#endregion UIRoleOnMenus

		#region UIRoleOnRibbonGroups

		/// <summary>
		/// Returns the ui role of the tool when it is clicked on a ribbon group
		/// </summary>
		public override UIRole UIRoleOnRibbonGroups
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManagerInControl;

				if ( manager == null )
					return null;

				return StyleUtils.GetRole( manager, StyleUtils.Role.RibbonGroupItemPopupMenu );
			}
		}

		#endregion UIRoleOnRibbonGroups

		#region UIRoleOnToolbars
		/// <summary>
		/// Returns the ui role of the tool when it clicked is on a toolbar (horizontical or vertical)
		/// </summary>
		public override UIRole UIRoleOnToolbars
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManagerInControl;

				if ( manager == null )
					return null;

				return StyleUtils.GetRole( manager, this.IsVertical ? StyleUtils.Role.ToolbarItemPopupMenuVertical : StyleUtils.Role.ToolbarItemPopupMenu );
			}
		}
		#endregion UIRoleOnToolbars
		#endregion Base Class Overrides

		#region IToolsCollectionOwner Members

		/// <summary>
		/// Specifies whether a specified tool must have a unique key when added to the collection.
		/// </summary>
		/// <param name="toolsCollection">The tools collection used when this call is made.</param>
		/// <returns>An AllowDuplicates value that specifies the type of action to take when adding a tool with a duplicated key to the collection.</returns>
		/// <remarks>If AllowDuplicates.Always is returned, then duplicated keys are allowed, if AllowDuplicates.Warning is returned, duplicated keys are allowed if the ToolbarsManager.ToolKeyDuplicationAction property specifies Ignore or Warning, if AllowDuplicates.Never is returned, the new tool will replace the old duplicate tool in the collection.</remarks>
		AllowDuplicates IToolsCollectionOwner.AllowDuplicateKeysInCollection( ToolsCollectionBase toolsCollection )
		{
			// The same key may appear more than once in a menu.
			return AllowDuplicates.Always;
		}

		/// <summary>
		/// Specifies whether a valid key must be provided for a tool when added to the collection.
		/// </summary>
		/// <param name="toolsCollection">The tools collection used when this call is made.</param>
		/// <returns>False indicates a key must be provided.</returns>
		bool IToolsCollectionOwner.AllowEmptyKeysInCollection( ToolsCollectionBase toolsCollection )
		{
			return false;
		}

		/// <summary>
		/// Specifies whether a clone of the tool (true) or the reference (false) is added to the collection.
		/// </summary>
		/// <param name="toolsCollection">The tools collection used when this call is made.</param>
		/// <returns>True to add a clone of the tool to the collection, false to use the actual tool.</returns>
		bool IToolsCollectionOwner.CloneToolsWhenAddedToCollection( ToolsCollectionBase toolsCollection )
		{
			// Tools added here are cloned, so each menu entry is its own instance.
			return true;
		}

		/// <summary>
		/// Specifies whether the collection to which the tool is being added/removed is read-only.
		/// </summary>
		/// <param name="toolsCollection">The tools collection used when this call is made.</param>
		/// <returns>True if the collection is read-only, false if not.</returns>
		bool IToolsCollectionOwner.CollectionIsReadOnly( ToolsCollectionBase toolsCollection )
		{
			return false;
		}

		/// <summary>
		/// Returns a reference to the owner's toolbars manager.
		/// </summary>
		UltraToolbarsManager IToolsCollectionOwner.ToolbarsManager
		{
			get
			{
				return this.ToolbarsManager;
			}
		}

		/// <summary>
		/// Returns a reference to the owner of the tools collection.
		/// </summary>
		object IToolsCollectionOwner.Object
		{
			get
			{
				return this;
			}
		}
		
		/// <summary>
		/// Notifies the owner of the tools collection that a tool has been added to the collection.
		/// </summary>
		/// <param name="tool">Tool being added</param>
		/// <param name="toolsCollection">The tools collection used when this call is made.</param>
		void IToolsCollectionOwner.OnToolAddedToCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			// Do nothing.
		}

		/// <summary>
		/// Notifies the owner of the tools collection that a tool is about to be removed from the collection.
		/// </summary>
		/// <param name="tool">Tool being removed</param>
		/// <param name="toolsCollection">The tools collection used when this call is made.</param>
		void IToolsCollectionOwner.OnBeforeToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			// Do nothing
		}

		/// <summary>
		/// Notifies the owner of the tools collection that a tool has been removed from the collection.
		/// </summary>
		/// <param name="tool">Tool being removed</param>
		/// <param name="toolsCollection">The tools collection used when this call is made.</param>
		void IToolsCollectionOwner.OnToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			// Do nothing.
		}

		/// <summary>
		/// Called to determine if a tool is valid for inclusion in the collection.
		/// </summary>
		/// <param name="tool">Tool being tested</param>
		/// <param name="toolsCollection">The tools collection used when this call is made.</param>
		/// <returns>True if the tool is valid, otherwise false.</returns>		
		bool IToolsCollectionOwner.CanAddTool( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			// Allow all tools into the collection.
			return tool != null;
		}


		#endregion IToolsCollectionOwner Members

		#region Private Members

        #region Private Methods

		#region AddMenuItemsToAgent

		private void AddMenuItemsToAgent( MenuAgentBase menuAgent )
		{
            this.AddMenuItemsToAgent(menuAgent, null);
        }

        /// <summary>
        /// Adds menu items to the agent.
        /// </summary>
        /// <param name="menuAgent">Menu agent</param>
        /// <param name="oldMenuItems">Optional old menu items that will be used as thet basis for synchronizing menu contents.</param>
        private void AddMenuItemsToAgent(MenuAgentBase menuAgent, MenuItemBase[] oldMenuItems)
        {
            // Does nothing without an agent, or when the style is not Menu.
            if (menuAgent == null ||
                this.PopupStyleResolved != PopupStyle.Menu)
                return;

			// Derived tools can fill their tools before items are built from them.
			this.OnPopulate();

            menuAgent.MenuItems.Clear();

            this.PopulateMenuItems(menuAgent, oldMenuItems);

			// Records the version just built, so later checks can tell whether the tools changed.
			this.dropDownToolsVersion = this.Tools.Version;
		}

		#endregion AddMenuItemsToAgent

        #region OnPopulate

		/// <summary>
		/// Invoked so a derived tool can populate itself before its menu items are added. Overrides should not call the base class.
		/// </summary>
        protected virtual void OnPopulate()
        {
            
        }

		#endregion OnPopulate

        #endregion Private Methods

		#region Internal Methods

        #region AllowPopupStyle

        /// <summary>
        /// Returns a bool that indicates whether the tool instance can display
        /// its dropdown using the specified <paramref name="popupStyle"/>
        /// </summary>
        /// <param name="popupStyle"></param>
        /// <returns></returns>
        protected internal virtual bool AllowPopupStyle(PopupStyle popupStyle)
        {
            return true;
        }

        #endregion AllowPopupStyle

		#region CreateMenuForMdiMerge

		protected internal virtual PopupMenuTool CreateMenuForMdiMerge()
		{
			return new PopupMenuTool( this.Key );
		}

		#endregion CreateMenuForMdiMerge
		
		#region InitializeMenuAgent

		internal virtual void InitializeMenuAgent( MenuAgentBase menuAgent )
		{
			PopupMenuAgent pmenuAgent = menuAgent as PopupMenuAgent;

			if ( pmenuAgent == null )
				return;

			// Toolbar-style drop-downs are populated elsewhere.
			if ( this.PopupStyleResolved != PopupStyle.Toolbar )
				this.AddMenuItemsToAgent( pmenuAgent );
		}

		#endregion InitializeMenuAgent

        #region PopulateMenuItems

        /// <include file='../../../CodeReview/UltraWinToolbars.xml' path='//Class[@name="PopupMenuTool"]/Member[@name="PopulateMenuItems"]/*'/>		
        internal virtual void PopulateMenuItems( MenuAgentBase menuAgent, MenuItemBase[] oldMenuItems )
		{
            ToolbarsManagerUtilities.PopulateMenuItemsCollection( menuAgent.MenuItems, this.Tools, oldMenuItems );

            
        }

        #endregion PopulateMenuItems

        #region ResolvePopupStyle

        /// <summary>
        /// Resolves the specified PopupStyle to.
        /// </summary>
        /// <param name="popupStyle"></param>
        /// <returns></returns>
        protected internal virtual PopupStyle ResolvePopupStyle(PopupStyle popupStyle)
        {
            return popupStyle;
        }

        #endregion // ResolvePopupStyle 

		#region ResetDropDownVersion

		internal void ResetDropDownVersion()
		{
			// No real version matches -1, so the next check always refreshes.
			this.dropDownToolsVersion = -1;
		}

		#endregion ResetDropDownVersion

		#region InitializeTools

		internal void InitializeTools( ToolsCollectionBase parentCollection )
		{
			// Runs once per instance: takes ownership of the deserialized tools and bumps the
			// version.
			if ( this.tools != null && !this.initialized )
			{
				this.initialized = true;
				this.tools.Initialize( this );
				this.tools.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.tools.BumpVersion();
			}

			// Child-menu hosts always bump the version, so their contents are rebuilt.
			if ( this.tools != null &&
				( this.MdiMergeState & MdiMergeState.CreatedInstanceAndRootToHostChildMenu ) == MdiMergeState.CreatedInstanceAndRootToHostChildMenu )
				this.Tools.BumpVersion();
		}

		#endregion InitializeTools

		#region InternalSetTools

		internal void InternalSetTools( ToolsCollection tools )
		{
			// Unsubscribes from the old collection before switching, so old events are not
			// handled. A null argument throws on subscribe.
			if ( this.tools != null )
				this.tools.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.GetSubObjectPropChangeHandler() );

			this.tools = tools;
			this.tools.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.GetSubObjectPropChangeHandler() );
		}

		#endregion InternalSetTools

		#region InternalSetMenuSettings

		internal void InternalSetMenuSettings( MenuSettings settings, bool initializeOwner )
		{
			// Unsubscribes from the previous settings. A new settings object is initialized and
			// subscribed only when asked; otherwise the caller handles ownership.
			if ( this.ExtraSharedProps.settings != null )
				this.ExtraSharedProps.settings.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

			this.ExtraSharedProps.settings = settings;

			if ( initializeOwner )
			{
				this.ExtraSharedProps.settings.Initialize( this );
				this.ExtraSharedProps.settings.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			}
		}

		#endregion InternalSetMenuSettings

        #region IsAnyOtherToolOnMenuActive

		// Used by both PopupMenuTools and ApplicationMenuTools.
		//
		internal bool IsAnyOtherToolOnMenuActive( ToolBase excludeTool )
        {
			foreach( ToolBase tool in this.Tools )
			{
				// The tool being drawn is skipped, so only siblings are considered.
				if(tool.Equals(excludeTool))
					continue;
				PopupMenuTool menu = tool as PopupMenuTool;
				if(menu != null)
				{
					// Nested menus are checked without their own sibling test, which avoids mutual
					// recursion.
					if(menu.GetDrawAsActiveHelper(false) == false)
						continue;

					return true;
				}
				else
				{
					if(tool.DrawAsActive)
					{
						MenuItemBase mi = this.MenuAgent.GetMenuItemFromTool(tool);
						// A plain tool with no built item, or whose item is active, counts as
						// active.
						if(mi == null || mi.IsActive)
							return true;
					}
				}
			}
			
			return false;
		}

		#endregion IsAnyOtherToolOnMenuActive

		#region HookupToolsSharedProps

		internal void HookupToolsSharedProps()
		{
			// Uncustomized tool info is cached before tools may be removed below.
			this.Tools.CacheUnCustomizedToolInfoOnTools();

			UltraToolbarsManager manager = this.ToolbarsManager;

			// Just to be safe...
			//
			if ( manager == null )
				return;

			for ( int i = 0; i < this.Tools.Count; i++ )
			{
				ToolBase tool = this.Tools[i];

				// Ensure the tool instance is initialized to the tool instances in the manager's 'counterpart'
				// tool.
				//
				ToolBase rootTool = manager.GetRootTool( tool );

				if (rootTool != null)
				{
					// Each child shares the props of the manager's tool with the same identity.
					tool.InternalSetSharedProps(rootTool.SharedProps);

					if (this.IsRootTool == false)
					{
						PopupMenuTool popupTool = this.SharedProps.RootTool as PopupMenuTool;

						if (popupTool != null)
						{
							// Assumes the root's collection lines up index by index with this one.
							// The customized instance props win; otherwise this tool takes the
							// root's.
							ToolBase menu = popupTool.Tools[i];

							if (menu.SharedProps == tool.SharedProps && menu.InstanceProps != tool.InstanceProps)
							{
								// Copy the InstanceProps of the child tool into the non-child tool and vice-versa. Unlike 
								// other tools, the child tool's instance props have the same instance key as that of the 
								// non-child tool because SetDefaultInstanceKeyFromCounterpart isn't called on the child tool.
								//
								if (tool.InstanceProps != null && tool.InstanceProps.ShouldSerialize() && false == menu.InstanceProps.ShouldSerialize())
									menu.InternalSetInstanceProps(tool.InstanceProps);
								else
									tool.InternalSetInstanceProps(menu.InstanceProps);
							}
						}
					}
				}
				else
				{
					// If we are unable to find the root tool, then remove the tool from the
					// collection. This may occur if the tool has no Id set (the key field is not
					// used by stock tools like ButtonTool.)
					//
					this.Tools.RemoveAt(i);

					// Back up the index.
					//
					i--;
				}
			}

			// Bump the versions to cache more info about uncustomized tools, etc... before
			// serialization.
			//
			this.Tools.BumpVersion();
		}

		#endregion HookupToolsSharedProps

        #region HookupDeserializedToolsInstance

		// Fix for reserialization of MDI MenuMergedNotUsingRootPupupTool
		//
		internal void HookupDeserializedToolsInstance( )
		{
			// Root tools are set up through Initialize. Only non-root popups need this early
			// attach.
			if ( this.IsRootTool )
				return;

			if ( this.tools != null && this.tools.Owner == null )
			{
				this.tools.Initialize( this );

				foreach ( ToolBase tool in this.tools )
				{
					// Recurse.
					//
					PopupMenuTool popup = tool as PopupMenuTool;
					if ( popup != null )
						popup.HookupDeserializedToolsInstance();
				}
			}
		}

		#endregion HookupDeserializedToolsInstance
		
		#region OnBeforeSetUnderlyingTool (BackUpInstanceProps)

		internal override void OnBeforeSetUnderlyingTool( ToolBase underlyingTool )
		{
			base.OnBeforeSetUnderlyingTool( underlyingTool );

			if ( underlyingTool != null )
			{
				// The original instance props are saved only on the first redirect. Clearing the
				// underlying tool restores them, including null.
				if ( this.originalInstanceProps == null &&
					this.HasInstanceProps )
				{
					this.originalInstanceProps = this.InstanceProps;
				}
			}
			else
			{
				this.InternalSetInstanceProps( this.originalInstanceProps );
				this.originalInstanceProps = null;
			}
		}

		#endregion OnBeforeSetUnderlyingTool (BackUpInstanceProps)

		#region RefreshDropDownIfToolsWereChanged

		internal void RefreshDropDownIfToolsWereChanged()
		{
			// Touch Count to allow the SortedToolsLookup to detect changes.
			//
			int unreferencedCount = this.Tools.Count;

			if ( this.dropDownToolsVersion != this.Tools.Version )
				this.RefreshDropDownContents();
		}

		#endregion RefreshDropDownIfToolsWereChanged

		#region VerifySettingsToolOwner

		internal void VerifySettingsToolOwner()
		{
			// Checks the slot directly so the extra props are not created just to verify them.
			if ( this.GetExtraSharedProps( base.ExtraSharedPropsCount ) != null )
				this.ExtraSharedProps.VerifyOwnerIsRootTool();
		}

		#endregion VerifySettingsToolOwner

		#endregion Internal Methods

        #region PopupMenuToolConverter Class

        /// <summary>
        /// Converts a <see cref="PopupMenuTool"/> so that it can be rebuilt at serialization time.
        /// </summary>
        public class PopupMenuToolConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Returns whether this converter can convert the object to the specified type, using the specified context.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
			/// <param name="destinationType">A Type that represents the type you want to convert to.</param>
			/// <returns>true if this converter can convert the object to the specified type; otherwise, false.</returns>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				if ( destinationType == typeof( InstanceDescriptor ) )
					return true;
				
				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Converts the given value object to the specified type, using the specified context and culture information.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context</param>
			/// <param name="culture">A CultureInfo. If null is passed, the current culture is assumed.</param>
			/// <param name="value">The Object to convert.</param>
			/// <param name="destinationType">The Type to convert the value parameter to.</param>
			/// <returns>An Object that represents the converted value</returns>
			public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
			{
				// Get the tool so that we can serialialize its key.
				//
				if ( destinationType == typeof( InstanceDescriptor ) )
				{
					ConstructorInfo ci = typeof( PopupMenuTool ).GetConstructor( new Type[] { typeof( String ) } );

					PopupMenuTool tool = (PopupMenuTool) value;
					// Rebuilds the tool in designer code with only its key. Everything else is
					// serialized separately.
					return new InstanceDescriptor( ci, new Object[] { tool.Key }, false );
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}

		#endregion PopupMenuToolConverter Class
		
		#region PopupMenuToolExtraSharedProps Class

		private class PopupMenuToolExtraSharedProps : SubObjectBase
		{
			#region Private Vars
		
			private PopupMenuTool owningTool;
			internal MenuSettings settings;
			private MenuSettingsResolved settingsResolved;
		
			#endregion Private Vars
		
			#region Constructor
		
			internal PopupMenuToolExtraSharedProps( PopupMenuTool owningTool )
			{
				this.owningTool = owningTool;
			}

			#endregion Constructor

			#region MenuSettings

			internal MenuSettings Settings
			{
				get
				{
					if ( this.settings == null )
                    {
						this.settings = new MenuSettings( this.owningTool );
						// Lazily created settings belong to the owning tool, which is the root
						// when one existed when the props were created.
						this.settings.SubObjectPropChanged +=new SubObjectPropChangeEventHandler( this.owningTool.GetSubObjectPropChangeHandler() );
					}

					return this.settings;
				}
			}
			
			internal bool HasSettings
			{
				get
				{
					return this.settings != null;
				}
			}


            internal MenuSettingsResolved SettingsResolved
			{
				get
				{
					if ( this.settingsResolved == null )
						this.settingsResolved = new MenuSettingsResolved( this.owningTool );

					return this.settingsResolved;
				}
			}

			#endregion MenuSettings

			#region VerifyOwnerIsRootTool

			internal void VerifyOwnerIsRootTool()
			{
				// If the owner is no longer the root, settings and resolved settings are
				// re-pointed at it.
				if ( this.owningTool != null && this.owningTool.IsRootTool == false )
				{
					if ( this.settingsResolved != null && this.settingsResolved.OwningTool != this.owningTool )
						this.settingsResolved.InitializeOwningTool( this.owningTool );

					// Let's go ahead and do this too.
					//
					if ( this.settings != null && this.settings.Owner != this.owningTool )
						this.settings.Initialize( this.owningTool );
				}
			}
		
			#endregion VerifyOwnerIsRootTool

		}

		#endregion PopupMenuToolExtraSharedProps Class

		#endregion Private Members
	}
}
