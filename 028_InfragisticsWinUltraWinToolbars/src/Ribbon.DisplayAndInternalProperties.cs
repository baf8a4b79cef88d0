namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Runtime.Serialization;

	using Infragistics.Win.UltraWinTabs;
	using Infragistics.Win;
	using Infragistics.Win.AppStyling;
	using Infragistics.Shared;

	using Infragistics.Win.UIAutomation;
	using Infragistics.Win.Notifications;
	using RibbonStyle = Infragistics.Win.UltraWinForm.RibbonStyle;

	public partial class Ribbon : SubObjectBase, ISerializable, IDeserializationCallback, IKeyTipContainer, INotificationBadgeSettingsOwner, Infragistics.Win.UIAutomation.IProvideUIAutomation
	{
		#region Properties

		#region Public Properties

		#region FileMenuStyle

		/// <summary>
		/// Indicates the type of <see cref="ApplicationMenuBase"/> that will be used for the menu item that activates the file menu area.
		/// </summary>
		/// <remarks>
		/// <p class="body">When the <see cref="UltraToolbarsManager"/> enforces the Office 2007 resolution, the <see cref="Infragistics.Win.UltraWinToolbars.FileMenuStyle.None"/>
		/// value cannot be used and the <see cref="Infragistics.Win.UltraWinToolbars.FileMenuStyle.ApplicationMenu2010"/> value can only be used with the Office2010 and Office2013 styles.</p>
		/// </remarks>
		/// <seealso cref="ToolbarStyle"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_Ribbon_P_FileMenuStyle")]
		[LocalizedCategory("LC_Behavior")]
        public FileMenuStyle FileMenuStyle
        {
            get
            {
                return this.fileMenuStyle;
            }
            set
            {
                if ( !Enum.IsDefined( typeof( FileMenuStyle ), value ) )
                {
                    throw new System.ComponentModel.InvalidEnumArgumentException( "value", ( int ) value, typeof( FileMenuStyle ) );
                }

                if ( this.fileMenuStyle != value )
                {
					UltraToolbarsManager mgr = this.ToolbarsManager;

					// The checks apply only after the manager has initialized, so loading saved
					// settings during initialization can set any style without throwing.
					if ( mgr != null && mgr.Initialized && mgr.EnforceOffice2007Resolution )
					{
						switch( value )
						{
							case FileMenuStyle.None:
								throw new InvalidOperationException( SR.GetString( "LE_CannotUseNoneFileMenuStyleWhenCompatibilityIsEnabled" ) ); 
							case FileMenuStyle.ApplicationMenu2010:
								// Style check needs to also check Office2013
								if ( mgr.StyleResolved != ToolbarStyle.Office2010 && mgr.StyleResolved != ToolbarStyle.Office2013 )
									throw new InvalidOperationException( SR.GetString( "LE_MustUseApplicationMenu2010FileMenuStyleWhenCompatibilityIsEnabledAndStyleIsOffice2010" ) ); 
								break;
						}
					}

                    // The menu is resolved from the old style before the field changes, so an open
                    // drop-down of the old menu type is closed and not left orphaned.
                    ApplicationMenuBase oldFileMenu = this.GetResolvedFileMenu();
                    if ( oldFileMenu != null
                        && oldFileMenu.IsOpen )
                    {
						MenuAgentBase menuAgent = oldFileMenu.MenuAgent;
						if ( null != menuAgent )
							menuAgent.CloseDropDown(false);
                    }
                    	
                    this.fileMenuStyle = value;

					this.NotifyPropChange( PropertyIds.FileMenuStyle );

					UltraToolbarsManager mgrToUse = this.ToolbarsManager;

					// If the customize dialog was showing the old menu, it is told to refresh,
					// because the selected object now belongs to a file menu that is no longer
					// active.
					if ( null != oldFileMenu
						&& null != mgrToUse 
						&& mgrToUse.Customizing
						&& null != mgrToUse.CustomizeDialog 
						&& mgrToUse.CustomizeDialog.SelectedObject == oldFileMenu )
					{
						mgrToUse.CustomizeDialog.OnApplicationMenuButtonClicked();
					}
                }
            }
        }

		/// <summary>
		/// Resets the <see cref="FileMenuStyle"/> to its default value.
		/// </summary>
		/// <seealso cref="FileMenuStyle"/>
		/// <seealso cref="ShouldSerializeFileMenuStyle"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFileMenuStyle()
		{
			this.FileMenuStyle = FileMenuStyle.ApplicationMenu;
		}
		
		/// <summary>
		/// Determines whether the <see cref="FileMenuStyle"/> should be persisted.
		/// </summary>
		/// <returns>True if the <see cref="FileMenuStyle"/> currently does not have its default value. Otherwise returns false.</returns>
		/// <seealso cref="FileMenuStyle"/>
		/// <seealso cref="ResetFileMenuStyle"/>
		protected bool ShouldSerializeFileMenuStyle()
		{
			return !(this.fileMenuStyle == FileMenuStyle.ApplicationMenu);
		}
		#endregion FileMenuStyle

		#region AllowAutoHide

        /// <summary>
        /// <p class="body">Allows/Prohibits the auto-hiding of this ribbon.</p>				
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_Ribbon_P_AllowAutoHide")]
		[LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean AllowAutoHide
        {
            get
            {
                return this.allowAutoHide;
            }
            set
            {
                if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
                {
                    throw new System.ComponentModel.InvalidEnumArgumentException( "value", ( int ) value, typeof( DefaultableBoolean ) );
                }

                if ( this.allowAutoHide != value )
                {
                    this.allowAutoHide = value;
					
					// We need to make sure that the Ribbon is not AutoHide when AllowAutoHideResolved 
					// is false.
					//
					if ( ! this.AllowAutoHideResolved && this.DisplayMode == RibbonDisplayMode.AutoHide )
					{
						this.DisplayMode = RibbonDisplayMode.Full;
					}

					this.NotifyPropChange( PropertyIds.AllowAutoHide );
                }
            }
        }
		
		/// <summary>
		/// Resets the <see cref="AllowAutoHide"/> to its default value.
		/// </summary>
		/// <seealso cref="AllowAutoHide"/>
		/// <seealso cref="ShouldSerializeAllowAutoHide"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowAutoHide()
		{
			this.AllowAutoHide = DefaultableBoolean.Default;
		}
		
		/// <summary>
		/// Determines whether the <see cref="AllowAutoHide"/> should be persisted.
		/// </summary>
		/// <returns>True if the <see cref="AllowAutoHide"/> currently does not have its default value. Otherwise returns false.</returns>
		/// <seealso cref="AllowAutoHide"/>
		/// <seealso cref="ResetAllowAutoHide"/>
		protected bool ShouldSerializeAllowAutoHide()
		{
			return this.allowAutoHide != DefaultableBoolean.Default;
		}
		#endregion AllowAutoHide


		#region DisplayMode

        /// <summary>
        /// <p class="body">Indicates how the ribbon area is displayed.</p>				
        /// </summary>
		/// <remarks>
		/// <p class="body">Setting the DisplayMode to <see cref="RibbonDisplayMode.AutoHide"/> is only possible when auto-hiding is allowed.</p>
		/// <seealso cref="AllowAutoHide"/>
		/// <seealso cref="RibbonDisplayMode"/>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_Ribbon_P_DisplayMode")]
		[LocalizedCategory("LC_Behavior")]
        public RibbonDisplayMode DisplayMode
        {
            get
            {
                return this.displayMode;
            }
            set
            {
                if ( !Enum.IsDefined( typeof( RibbonDisplayMode ), value ) )
                {
                    throw new System.ComponentModel.InvalidEnumArgumentException( "value", ( int ) value, typeof( RibbonDisplayMode ) );
                }

				// If the auto-hide is not allowed then throw an exception.
				// 
				if ( RibbonDisplayMode.AutoHide == value && ! this.AllowAutoHideResolved
					&& null != this.toolbarsManager && ! this.toolbarsManager.Initializing )
				{
					// When glass isn't supported, auto-hide is refused unless the switch below
					// clears it; a hidden ribbon always refuses, and Default allows auto-hide only
					// for the Office2013 style.
					bool clone = !this.toolbarsManager.IsGlassSupportedResolved;
					if ( !this.Visible )
					{
						clone = true;
					}
					else
					{
						// An explicit True keeps the glass-based result from above, so a True
						// setting still throws when glass isn't supported.
						switch ( this.allowAutoHide )
						{
							case DefaultableBoolean.Default:
								clone = ToolbarStyle.Office2013 != this.toolbarsManager.StyleResolved;
								break;
							case DefaultableBoolean.False:
								clone = true;
								break;
						}
					}

					if ( clone )
						throw new InvalidOperationException( SR.GetString( "Ribbon_CannotSetToAutoHide_Exception" ) );
				}

                if ( this.displayMode != value )
                {
					// Read before displayMode changes so the IsMinimized notification below also
					// fires when leaving a minimized state, not only when entering TabsOnly.
					bool isOldMinimized = this.IsMinimized_Legacy;

					// Need to exit edit mode so we are not left with a combo or edit drop down etc...
					//
					if ( RibbonDisplayMode.Full != value && null != this.ToolbarsManager && !this.ToolbarsManager.ExitEditMode( ) )
						return;

                    // Order matters: the field is set before metrics are dirtied and the tab state
                    // is synced, because DisplayModeResolved and IsMinimized_Legacy read the new
                    // value.
                    this.displayMode = value;

					// the minimized state may have changed so the ribbon metrics need to be updated
					this.Metrics.Dirty( Ribbon.RibbonMetricsFlags.RibbonMinimizedChanged );

					this.ClearItemWithFocus( );

					// This tests the resolved mode, while the TabsOnly check inside tests the raw
					// field. In TabsOnly the tab manager is given no selected tab, so no page
					// shows until a tab is clicked.
					if ( RibbonDisplayMode.Full != this.DisplayModeResolved )
					{
						if ( null != this.selectedTab )
							this.selectedTab.HideContainedControls( );

						// Always de-activate the ribbon when hiding
						this.ToolbarsManager.InternalSetActiveTool( null, false, true );
						this.ToolbarsManager.ToolOwnerWithCapture = null;

						if ( RibbonDisplayMode.TabsOnly == this.displayMode )
							this.InitializeTabManagerSelectedTab( null, true );
						else if ( this.TabManager.SelectedTabItem != this.selectedTab )
							this.InitializeTabManagerSelectedTab( this.selectedTab, true );
					}
					else
					{
						// Going back to Full closes any tab or auto-hide popup first, so a
						// drop-down copy of the page never stays open beside the docked one.
						if ( this.IsTabPopupOpen )
							this.TabMenuAgent.CloseDropDown( false );
						if ( this.IsAutoHidePopupOpen )
							this.AutoHideMenuAgent.CloseDropDown( false );

						// Restore the tab manager's selection, which TabsOnly mode cleared, so the
						// selected page is shown again.
						if ( this.TabManager.SelectedTabItem != this.selectedTab )
							this.InitializeTabManagerSelectedTab( this.selectedTab, true );
					}

					if ( isOldMinimized || RibbonDisplayMode.TabsOnly == this.displayMode )
						this.NotifyPropChange( PropertyIds.IsMinimized );
				
					this.NotifyPropChange( PropertyIds.DisplayMode );
				}
            }
        }
		
		/// <summary>
		/// Resets the <see cref="DisplayMode"/> to its default value.
		/// </summary>
		/// <seealso cref="DisplayMode"/>
		/// <seealso cref="ShouldSerializeDisplayMode"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDisplayMode()
		{
			this.DisplayMode = RibbonDisplayMode.Full;
		}
		
		/// <summary>
		/// Determines whether the <see cref="DisplayMode"/> should be persisted.
		/// </summary>
		/// <returns>True if the <see cref="DisplayMode"/> currently does not have its default value. Otherwise returns false.</returns>
		/// <seealso cref="DisplayMode"/>
		/// <seealso cref="ResetDisplayMode"/>
		protected bool ShouldSerializeDisplayMode()
		{
			return RibbonDisplayMode.Full != this.displayMode;
		}
		#endregion DisplayMode


		#region TabItemAreaDisplayStyle

        /// <summary>
        /// <p class="body">Indicates whether the tab item area of the ribbon should be visible or hidden.</p>				
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_Ribbon_P_TabItemAreaDisplayStyle")]
		[LocalizedCategory("LC_Behavior")]
        public TabItemAreaDisplayStyle TabItemAreaDisplayStyle
        {
            get
            {
                return this.tabItemAreaDisplayStyle;
            }
            set
            {
                if ( !Enum.IsDefined( typeof( TabItemAreaDisplayStyle ), value ) )
                {
                    throw new System.ComponentModel.InvalidEnumArgumentException( "value", ( int ) value, typeof( TabItemAreaDisplayStyle ) );
                }

                if ( this.tabItemAreaDisplayStyle != value )
                {
					UltraToolbarsManager mgr = this.ToolbarsManager;

					// Hiding the tab item area under enforced Office 2007 resolution is refused
					// for every listed style. Styles not listed, such as Office2010 and
					// Office2013, fall through and are allowed.
					if ( mgr != null && mgr.Initialized && mgr.EnforceOffice2007Resolution && TabItemAreaDisplayStyle.Visible != value )
					{
						switch( mgr.StyleResolved )
						{
							case ToolbarStyle.Default:
							case ToolbarStyle.Office2000:
							case ToolbarStyle.Office2003:
							case ToolbarStyle.VisualStudio2005:
							case ToolbarStyle.OfficeXP:
							case ToolbarStyle.Office2007:
							case ToolbarStyle.WindowsVista:
							case ToolbarStyle.ScenicRibbon:
								throw new InvalidOperationException( SR.GetString( "Ribbon_CannotSetTabItemAreaDisplayStyle_Exception" ) ); 
						}
					}

                    // An open file menu is closed first because changing the tab item area changes
                    // the ribbon height under it.
                    ApplicationMenuBase fileMenu = this.GetResolvedFileMenu();
                    if ( fileMenu != null
                        && fileMenu.IsOpen )
                    {
						MenuAgentBase menuAgent = fileMenu.MenuAgent;
						if ( null != menuAgent )
							menuAgent.CloseDropDown(false);
                    }
                    
                    this.tabItemAreaDisplayStyle = value;

					// We need to update the ribbon area height
					this.Metrics.Dirty( RibbonMetricsFlags.RibbonHeight );
					
					this.NotifyPropChange( PropertyIds.TabItemAreaDisplayStyle );
                }
            }
        }
		
		/// <summary>
		/// Resets the <see cref="TabItemAreaDisplayStyle"/> to its default value.
		/// </summary>
		/// <seealso cref="TabItemAreaDisplayStyle"/>
		/// <seealso cref="ShouldSerializeTabItemAreaDisplayStyle"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTabItemAreaDisplayStyle()
		{
			this.TabItemAreaDisplayStyle = TabItemAreaDisplayStyle.Visible;
		}
		
		/// <summary>
		/// Determines whether the <see cref="TabItemAreaDisplayStyle"/> should be persisted.
		/// </summary>
		/// <returns>True if the <see cref="TabItemAreaDisplayStyle"/> currently does not have its default value. Otherwise returns false.</returns>
		/// <seealso cref="TabItemAreaDisplayStyle"/>
		/// <seealso cref="ResetTabItemAreaDisplayStyle"/>
		protected bool ShouldSerializeTabItemAreaDisplayStyle()
		{
			return TabItemAreaDisplayStyle.Visible != this.tabItemAreaDisplayStyle;
		}
		#endregion TabItemAreaDisplayStyle

		#region TabItemAreaDisplayStyleResolved

		// Allow users to turn the ribbon area on and off depending on what is going on
		// in their app.
		internal TabItemAreaDisplayStyle TabItemAreaDisplayStyleResolved
		{
			get 
			{ 
				// A hidden ribbon or a hidden ribbon area always reports Hidden, whatever the user
				// setting is.
				if ( false == this.VisibleResolved )
					return TabItemAreaDisplayStyle.Hidden;

				if ( this.Metrics.HideRibbonArea )
					return TabItemAreaDisplayStyle.Hidden;

				UltraToolbarsManager mgr = this.ToolbarsManager;

				// Under Office 2007 UI compatibility only the Scenic, 2010 and 2013 styles respect
				// the setting; the other styles force the area to Visible.
				if ( null != mgr && mgr.Office2007UICompatibility )
				{
					switch ( mgr.StyleResolved )
					{
						case ToolbarStyle.ScenicRibbon:
						case ToolbarStyle.Office2010:
						case ToolbarStyle.Office2013:
							return this.TabItemAreaDisplayStyle;
						default:
							return TabItemAreaDisplayStyle.Visible;
					}
				}
				return this.TabItemAreaDisplayStyle;
			}
		}

		#endregion TabItemAreaDisplayStyleResolved				




		#region NotificationBadgeSettings

		/// <summary>
		/// Returns or sets an object that determines whether notification badges are displayed on buttons and the appearance of the notification badges.
		/// </summary>
		/// <seealso cref="ToolNotificationBadgeSettings"/>
		[LocalizedDescription("LD_Ribbon_P_NotificationBadgeSettings")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ToolNotificationBadgeSettings NotificationBadgeSettings
		{
			get
			{
				// Created lazily and hooked to the sub-object handler, so badge property changes
				// bubble up as prop changes on the ribbon.
				if (notificationBadgeSettings == null)
				{
					notificationBadgeSettings = new ToolNotificationBadgeSettings();
					notificationBadgeSettings.SubObjectPropChanged += base.SubObjectPropChangeHandler;
				}
				return notificationBadgeSettings;
			}
			set
			{
				// The handler is moved from the old instance to the new one so a replaced settings
				// object stops raising changes here. Setting null is allowed; the getter then
				// makes a fresh default.
				if (notificationBadgeSettings != value)
				{
					if (notificationBadgeSettings != null)
						notificationBadgeSettings.SubObjectPropChanged -= base.SubObjectPropChangeHandler;

					notificationBadgeSettings = value;

					if (notificationBadgeSettings != null)
						notificationBadgeSettings.SubObjectPropChanged += base.SubObjectPropChangeHandler;

					NotifyPropChange(PropertyIds.NotificationBadgeSettings);
				}
			}
		}

		/// <summary>
		/// Determines whether to serialize <see cref="NotificationBadgeSettings"/> property.
		/// </summary>
		public bool ShouldSerializeNotificationBadgeSettings()
		{
			return notificationBadgeSettings != null &&	notificationBadgeSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="NotificationBadgeSettings"/> to its default value.
		/// </summary>
		/// <seealso cref="NotificationBadgeSettings"/>
		/// <seealso cref="ShouldSerializeNotificationBadgeSettings"/>
		public void ResetNotificationBadgeSettings()
		{
			// Setting null detaches the current settings; the next read of the property creates a
			// new default instance.
			NotificationBadgeSettings = null;
		}

		#endregion //NotificationBadgeSettings        




		#region MultiMonitorDropDownBehavior

		/// <summary>
		/// Determines the behavior of a <see cref="DropDownMenuTool"/> that is part of the <see cref="Ribbon"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">If the MultiMonitorDropDownBehavior of the <see cref="Ribbon"/> is set to anything other than Default, that property setting takes precedence over the
		/// MultiMonitorDropDownBehavior property of the <see cref="UltraToolbarsManager"/>. Otherwise the setting of the <see cref="UltraToolbarsManager"/> is used.</p>
		/// </remarks>
		[LocalizedDescription( "LD_Ribbon_P_MultiMonitorDropDownBehavior" )]
		[LocalizedCategory( "LC_Behavior" )]
		public MultiMonitorDropDownBehavior MultiMonitorDropDownBehavior
		{
			get
			{
				return this.multiMonitorDropDownBehavior;
			}
			set
			{
				// Validation runs only when the value differs, so assigning the current value
				// never throws even if it isn't defined.
				if ( value != this.multiMonitorDropDownBehavior )
				{
					if ( !Enum.IsDefined( typeof( MultiMonitorDropDownBehavior ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( SR.GetString( "LE_V2_Exception_129" ) );

					this.multiMonitorDropDownBehavior = value;
					this.NotifyPropChange( PropertyIds.MultiMonitorDropDownBehavior );
				}
			}
		}

		/// <summary>
		/// Used to determine if the MultiMonitorDropDownBehavior property should be serialized
		/// </summary>
		/// <returns>Boolean flag if property has been changed from default</returns>
		protected bool ShouldSerializeMultiMonitorDropDownBehavior()
		{
			return this.multiMonitorDropDownBehavior != MultiMonitorDropDownBehavior.Default;
		}

		/// <summary>
		/// Resets the MultiMonitorDropDownBehavior property to its default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetMultiMonitorDropDownBehavior()
		{
			this.MultiMonitorDropDownBehavior = MultiMonitorDropDownBehavior.Default;
		}

		/// <summary>
		/// Resolved version of the MultiMonitorDropDownBehavior.
		/// </summary>
		internal MultiMonitorDropDownBehavior MultiMonitorDropDownBehaviorResolved
		{
			get
			{
				// Default defers to the manager's setting; without a manager, Default is returned
				// unresolved.
				if ( this.multiMonitorDropDownBehavior != MultiMonitorDropDownBehavior.Default )
					return this.multiMonitorDropDownBehavior;

				if ( null != this.toolbarsManager )
					return this.toolbarsManager.MultiMonitorDropDownBehavior;

				return MultiMonitorDropDownBehavior.Default;
			}
		}
		#endregion MultiMonitorDropDownBehavior

		#endregion // Public Properties

		#region Internal Properties

		private Infragistics.Win.AppearancesManager AppearanceManager
		{
			get
			{
				// The appearances collection is taken from the manager on every read, so it
				// follows whichever collection the manager holds now.
				if ( null == this.appearances )
					this.CreateAppearancesManager();
				
				if (this.toolbarsManager != null)
					this.appearances.Appearances = this.toolbarsManager.Appearances;

				return this.appearances;
			
			}
		}

		private static System.Enum[] AppearanceManagerPropIds
		{
			get
			{
				// A new array is built on every call, so callers can't change a shared copy.
				return new System.Enum[] {
											 PropertyIds.RibbonAreaAppearance,
											 PropertyIds.TabAreaAppearance,
											 PropertyIds.CaptionAreaAppearance,
											 PropertyIds.CaptionAreaActiveAppearance,
											 PropertyIds.FileMenuButtonAppearance,
											 PropertyIds.FileMenuButtonHotTrackAppearance,
											 PropertyIds.FileMenuButtonActiveAppearance
										 };
			}
		}


		private bool Initializing
		{
			get
			{
				// With no manager, this counts as initializing.
				return null == this.toolbarsManager || this.toolbarsManager.Initializing;
			}
		}

		private bool IsOnInactiveMdiChild
		{
			get
			{
				Form parent = this.ToolbarsManager != null ? this.ToolbarsManager.DockWithinContainer as Form : null;

				return null != parent 
					&& parent.IsMdiChild 
					&& parent.MdiParent != null 
					&& parent.MdiParent.ActiveMdiChild != parent;
			}
		}


		private bool NeedsTabLineIndent
		{
			get
			{
				if ( TabItemAreaDisplayStyle.Visible != this.TabItemAreaDisplayStyleResolved )
					return false;

				if ( this.IsMinimized_Legacy )
					return false;
				
				return true;
			}
		}

	
		internal UltraToolbarsDockArea RibbonContainer
		{
			get
			{
				if ( this.toolbarsManager == null )
					return null;

				return this.toolbarsManager.GetValidDockArea( DockedPosition.Top );
			}
		}

		private System.Drawing.Size ContainingFormSize
		{
			get
			{
				// This dereferences toolbarsManager without a null check, so it must not be called
				// before the ribbon has a manager. A null container gives an unbounded size of
				// int.MaxValue on each side.
				Control container = this.toolbarsManager.DockWithinContainer;

				if ( null == container )
					return new Size( int.MaxValue, int.MaxValue );

				return container.Size;
			}
		}

		internal bool AreTransitionsEnabled
		{			
			get
			{
				// this overrides the individual settings for items 
				// in the ribbon
				return null != this.toolbarsManager && 0 != ( this.toolbarsManager.TransitionAreasResolved & ToolbarTransitionAreas.Ribbon );
			}
		}

		/// <summary>
		/// Returns either the <see cref="ApplicationMenu2010"/> or <see cref="ApplicationMenu"/> based on the resolved <see cref="FileMenuStyle"/>
		/// </summary>
		internal ApplicationMenuBase ActiveApplicationMenu
		{
			get
			{
				if ( FileMenuStyle.ApplicationMenu != FileMenuStyleResolved )
					return this.ApplicationMenu2010;

				return this.ApplicationMenu;
			}
		}

		/// <summary>
		/// Returns the scroll position for the group area of the active tab.
		/// </summary>
		internal int CurrentGroupAreaScrollPosition
		{
			get
			{
				if ( this.SelectedTab == null )
					return 0;
				return this.SelectedTab.ScrollPosition;
			}
		}

		internal bool Customizing
		{
			get
			{
				return null == this.toolbarsManager ? false : this.toolbarsManager.Customizing;
			}
		}

		internal RibbonTab DesignerAddTab
		{
			get
			{
				// The placeholder tab exists only in design mode while the customize dialog asks
				// for add buttons. It is created once and attached to Tabs so it can resolve its
				// owner, but it is not added to the collection.
				if ( this.toolbarsManager != null && this.toolbarsManager.IsDesignMode
					&& this.toolbarsManager.Customizing
					&& this.toolbarsManager.CustomizeDialog.ShouldDisplayRibbonAddButtons )
				{
					if ( this.designerAddTab == null )
					{
						this.designerAddTab = new RibbonTab( "AddTab" );
						this.designerAddTab.Caption = string.Empty;
						( (IKeyedSubObject)this.designerAddTab ).OnAddedToCollection( this.Tabs );
					}
					return this.designerAddTab;
				}
				return null;
			}
		}

		internal bool DrawCaptionAsActive
		{
			get 
			{
				return null != this.toolbarsManager && this.toolbarsManager.DrawCaptionAsActive;
			}
		}

		// Determines whether the caption text is drawn with a glow when the ribbon is on the glass area.
		internal bool DrawCaptionTextWithGlow
		{
			get
			{
				if ( false == this.IsOnGlassArea )
					return false;

				Form parent = this.ToolbarsManager != null ? this.ToolbarsManager.DockWithinContainer as Form : null;

				if ( parent == null )
					return false;

				// Before Windows 7 the glow is dropped when the form is maximized; Windows 7 and
				// later always draw it.
				bool isWindows7OrLater = ToolbarsManagerUtilities.IsWindows7OrLater;

				// Windows 7 and later always draw the glow; otherwise the glow is not drawn
				// when the form is maximized.
				if ( isWindows7OrLater )
					return true;

				return parent.WindowState != FormWindowState.Maximized;
			}
		}

		/// <summary>
		/// Returns a border style that is appropriate for use by the <see cref="GroupButtonUIElement"/> for the current <see cref="ToolbarStyle"/>.
		/// </summary>
		internal UIElementBorderStyle GroupButtonBorderStyleResolved
		{
			get
			{
				switch( this.ToolbarsManager.StyleResolved )
				{
					case ToolbarStyle.Office2010:
					case ToolbarStyle.Office2013:
						return UIElementBorderStyle.None;
					case ToolbarStyle.ScenicRibbon:
						return UIElementBorderStyle.Rounded1;
					default:
						return this.GroupBorderStyleResolved;
				}
			}
		}

		internal bool HasTabMenuAgent
		{
			get
			{
				return null != this.tabMenuAgent;
			}
		}


		internal ImageList ImageList
		{
			get { return this.ToolbarsManager.ImageListSmallResolved; }
		}

		internal Size ImageSize
		{
			get { return this.ToolbarsManager.ImageSizeSmallResolved; }
		}

		internal bool IsCaptionAreaVisible
		{
			get
			{
				if (this.toolbarsManager == null)
					return false;

				if ( this.VisibleResolved )
				{
					// When visible, contextual tab groups, an orb-style file button or a QAT above
					// the ribbon all force the caption area to show, even for a tabbed MDI child.
					if ( this.ContextualTabGroups.Count > 0
						|| this.FileMenuButtonStyleResolved == FileMenuButtonStyle.Orb
						|| IsQatAboveRibbon )
						return true;
				}
				if ( this.toolbarsManager.IsTabbedMdiChild )
					return false;

				if (this.toolbarsManager.IsFormRounded)
				{
					Form form = this.toolbarsManager.DockWithinContainer as Form;
					// A maximized MDI child on a rounded form shows no caption area of its own.
					return form == null || form.IsMdiChild == false || form.WindowState != FormWindowState.Maximized;
				}
				return false;
			}
		}

		internal bool IsDesignMode
		{
			get
			{
				return this.toolbarsManager != null && this.toolbarsManager.IsDesignMode;
			}
		}

		internal Infragistics.Win.UltraWinToolbars.FileMenuButtonStyle FileMenuButtonStyleResolved
		{
			get
			{
				// the button style is based on the FileMenuStyleResolved
				switch ( this.FileMenuStyleResolved )
				{
					case FileMenuStyle.None:
						return FileMenuButtonStyle.None;

					default:
					{
						// Any style except None is mapped by the toolbar style: the 2010, 2013 and
						// Scenic styles use a tab-shaped button and all other styles use an orb.
						switch ( this.toolbarsManager.StyleResolved )
						{
							case ToolbarStyle.ScenicRibbon:
							case ToolbarStyle.Office2010:
							case ToolbarStyle.Office2013:
								return FileMenuButtonStyle.TabShaped;

							default:
								return FileMenuButtonStyle.Orb;
						}
					}
				}
			}
		}


		internal bool IsOnGlassArea
		{
			get
			{
				if ( null != this.toolbarsManager
					&& toolbarsManager.IsGlassSupportedResolved
					&& ToolbarsManagerUtilities.ShouldToolbarsManagerRenderCustomGlassArea( this.toolbarsManager.FormDisplayStyleResolved )
					&& this.VisibleResolved
					&& null != this.RibbonContainer
					&& null != this.RibbonContainer
					&& ( (ISupportGlass)this.RibbonContainer ).HasTransparentRegion )
					return true;

				return false;
			}
		}

		internal bool IsTabAreaVisible
		{
			get
			{
				return this.VisibleResolved && !this.Metrics.HideRibbonArea;
			}
		}

		internal bool IsTabItemToolbarVisible
		{
			get
			{
				if ( !this.IsTabAreaVisible )
					return false;

				if ( this.TabItemAreaDisplayStyleResolved == TabItemAreaDisplayStyle.Hidden )
					return false;

				// The toolbar shows when it has tools or a placeholder for a new one. An empty
				// toolbar still counts as visible when a pin button exists or when a maximized MDI
				// child needs its caption buttons there.
				if ( this.TabItemToolbar.Tools.Count > 0 || null != this.TabItemToolbar.Tools.NewToolPlaceHolder )
					return true;

				// Even when the tools collection is empty we may need to show it. We'll now reserve space
				// so that the ribbon doesn't shift when we display the tab item toolbar later.
				//
				if ( null != this.TabItemToolbar.RibbonPinButtonTool )
					return true;

				Form parent = null != this.toolbarsManager ? this.toolbarsManager.DockWithinContainer as Form : null;

				return null != parent
					&& parent.IsMdiContainer
					&& null != parent.ActiveMdiChild
					&& FormWindowState.Maximized == parent.ActiveMdiChild.WindowState;
			}
		}

		internal bool IsTabPageVisibleInTabArea
		{
			get
			{
				// When minimized and hidden at design time these could both be false leaving a
				// blank pixel line.
				//
				return this.VisibleResolved && !this.IsMinimized_Legacy && 
					this.Tabs.VisibleTabsCount > 0 && !this.Metrics.HideRibbonArea;
			}
		}

		internal bool IsTabPopupOpen
		{
			get
			{
				return null != this.tabMenuAgent && this.tabMenuAgent.IsOpen;
			}
		}

		// Added IsQatAboveRibbon/IsQatBelowRibbon properties to make the code easier to understand.
		//
		internal bool IsQatAboveRibbon
		{
			get
			{
				return ( this.QuickAccessToolbar.VisibleResolved 
					&& this.QuickAccessToolbar.Location == QuickAccessToolbarLocation.AboveRibbon );
			}
		}

		internal bool IsQatBelowRibbon
		{
			get
			{
				return ( this.QuickAccessToolbar.VisibleResolved 
					&& this.QuickAccessToolbar.Location == QuickAccessToolbarLocation.BelowRibbon );
			}
		}


		internal bool IsTabPageInView
		{
			get
			{
				// A minimized ribbon still shows its page while the tab popup is open.
				return this.VisibleResolved && ( !this.IsMinimized_Legacy || this.IsTabPopupOpen );
			}
		}

		internal RibbonItem ItemWithFocus
		{
			get
			{
				return this.itemWithFocus;
			}
		}

		/// <summary>
		/// Used to keep track of the key tips for the ribbon and its children
		/// </summary>
		internal KeyTipManager KeyTipManager
		{
			get
			{
				if ( null == this.keyTipManager )
					this.keyTipManager = new KeyTipManager( this, this.ToolbarsManager );

				return this.keyTipManager;
			}
		}

		internal bool HasKeyTipManager
		{
			get { return null != this.keyTipManager; }
		}

		internal Ribbon.RibbonMetrics Metrics
		{
			get
			{
				if ( null == this.metrics )
					this.metrics = new Ribbon.RibbonMetrics( this );

				return this.metrics;
			}
		}

		internal MicrosoftColorTable MSColors
		{
			get
			{
				return this.ToolbarsManager.MSColors;
			}
		}
		internal List<string> NonAutogenerateMergeTabKeys
		{
			get
			{
				if ( null == this.nonAutogenerateMergeTabKeys )
					this.nonAutogenerateMergeTabKeys = new List<string>( );

				return this.nonAutogenerateMergeTabKeys;
			}
		}

		internal bool HasNonAutogenerateMergeTabKeys
		{
			get { return null != this.nonAutogenerateMergeTabKeys && this.nonAutogenerateMergeTabKeys.Count > 0; }
		}

		internal int RibbonContainerExtent
		{
			get
			{
				UltraToolbarsDockArea dockArea = this.RibbonContainer;

				if ( null == dockArea )
					return 0;

				// The width of the top dock area's client rectangle, or 0 when there is no manager
				// or dock area.
				return dockArea.ClientAreaRect.Width;
			}
		}

		internal Infragistics.Win.UltraWinToolbars.RibbonPagerAreaUIElement.ScrollPositionCallback ScrollPositionChangedCallback
		{
			get
			{
				if ( null == this.scrollPositionChangedCallback )
					this.scrollPositionChangedCallback = new RibbonPagerAreaUIElement.ScrollPositionCallback( this.OnGroupAreaScrollPositionChanged );

				return this.scrollPositionChangedCallback;
			}
		}

		internal RibbonStyle Style
		{
			get
			{
				if ( null != this.ToolbarsManager )
				{
					switch ( this.ToolbarsManager.StyleResolved )
					{
						case ToolbarStyle.ScenicRibbon:
							return RibbonStyle.Scenic;
						case ToolbarStyle.Office2010:
							return RibbonStyle.Office2010;
						case ToolbarStyle.Office2013:
							return RibbonStyle.Office2013;
					}
				}
				// With no manager, or any style not listed, the ribbon uses the Fluent style.
				return RibbonStyle.Fluent;
			}
		}
		#region TabItemToolbar

        /// <summary>
        /// <p class="body">Returns the toolbar displayed in the tab item area of the Ribbon.</p>				
        /// </summary>
		[LocalizedDescription("LD_Ribbon_P_TabItemToolbar")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RibbonTabItemToolbar TabItemToolbar
		{
			get
			{
				if (this.tabItemToolbar == null)
				{
					this.tabItemToolbar = new RibbonTabItemToolbar(this);
					this.tabItemToolbar.SubObjectPropChanged += base.SubObjectPropChangeHandler;
				}
				return this.tabItemToolbar;
			}
		}

		internal bool HasTabItemToolbar
		{
			get { return null != this.tabItemToolbar; }
		}


		/// <summary>
		/// Indicates whether the <see cref="TabItemToolbar"/> needs to be persisted
		/// </summary>
		public bool ShouldSerializeTabItemToolbar()
		{
			return null != this.tabItemToolbar && this.tabItemToolbar.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="TabItemToolbar"/> to its default state
		/// </summary>
		public void ResetTabItemToolbar()
		{
			if ( this.tabItemToolbar != null )
				this.tabItemToolbar.Reset();
		}

		#endregion TabItemToolbar

		#region TabItemAreaButtons

		internal FormCaptionButtons TabItemAreaButtons
		{
			get
			{
				// This dereferences ToolbarsManager without a null check. Caption buttons are
				// shown only for a maximized active MDI child, and each one follows that child's
				// ControlBox, MaximizeBox and MinimizeBox flags.
				Form parent = ToolbarsManager.DockWithinContainer as Form;

				FormCaptionButtons formCaptionButtons = FormCaptionButtons.None;

				if ( parent != null && parent.IsMdiContainer )
				{
					Form mdiChild = parent.ActiveMdiChild;

					if ( mdiChild != null && mdiChild.WindowState == FormWindowState.Maximized )
					{
						if ( mdiChild.ControlBox )
							formCaptionButtons |= FormCaptionButtons.Close;

						if ( mdiChild.MaximizeBox )
							formCaptionButtons |= FormCaptionButtons.Restore;

						if ( mdiChild.MinimizeBox )
							formCaptionButtons |= FormCaptionButtons.Minimize;
					}
				}

				return formCaptionButtons;
			}
		}
		#endregion // TabItemAreaButtons

		internal Infragistics.Win.UltraWinToolbars.RibbonPagerAreaUIElement.ScrollPositionCallback TabItemAreaScrolledCallback
		{
			get
			{
				if ( null == this.tabItemAreaScrolledCallback )
					this.tabItemAreaScrolledCallback = new RibbonPagerAreaUIElement.ScrollPositionCallback( this.OnTabItemAreaScrollPositionChanged );

				return this.tabItemAreaScrolledCallback;
			}
		}

		// Helper to get the left horizontal inset of the tab item element
		internal int TabItemElementHorizontalInsetLeft
		{
			get
			{
				int leftInset;

				FileMenuButtonStyle fileMenuButtonStyle = this.FileMenuButtonStyleResolved;
				// Example: with an orb the left inset is the fixed width of the application menu
				// button; with no file button it falls back to the expanded tab area inset.
				if (fileMenuButtonStyle == FileMenuButtonStyle.Orb)
					leftInset = RibbonMetrics.ApplicationMenuButtonSize.Width;
				else if (fileMenuButtonStyle == FileMenuButtonStyle.TabShaped)
					leftInset = Metrics.ScenicApplicationMenuButtonWidth;
				else
					leftInset = this.Metrics.TabItemAreaHorizontalInsetExpanded;

				return leftInset;
			}
		}

		// Helper to get the right horizontal inset of the tab item element
		internal int TabItemElementHorizontalInsetRight
		{
			get
			{
				int rightInset;

				// The right inset makes room for the tab item toolbar only while it is visible,
				// which matches IsTabItemToolbarVisible.
				if (this.IsTabItemToolbarVisible)
					rightInset = this.Metrics.TabItemToolbarWidth;
				else
					rightInset = this.Metrics.TabItemAreaHorizontalInsetExpanded;

				return rightInset;
			}
		}

		internal Infragistics.Win.UltraWinTabs.TabManager TabManager
		{
			get
			{
				if ( this.tabManager == null )
				{
					this.tabManager		= new Ribbon.RibbonTabManager( this );
					// Don't automatically select a tab initially when minimized
					//
					if ( null != this.selectedTab && ! this.IsMinimized_Legacy )
					{
						this.tabManager.SelectedTabItem = this.selectedTab;
					}

					tabManager.SelectedTabItemChanging	+= new TabManager.SelectedTabItemChangingEventHandler( OnSelectedTabItemChanging );
					tabManager.SelectedTabItemChanged	+= new TabManager.SelectedTabItemChangedEventHandler( OnSelectedTabItemChanged );

					tabManager.TabScrolling				+= new TabScrollingEventHandler( OnTabScrolling );
					tabManager.TabScrolled				+= new TabScrolledEventHandler( OnTabScrolled );
					
					tabManager.TabItemMoving			+= new TabManager.TabItemMovingEventHandler( OnTabItemMoving );
				}
				return this.tabManager;
			}
		}

		internal RibbonTabMenuAgent TabMenuAgent
		{
			get
			{
				if ( this.tabMenuAgent == null )
					this.tabMenuAgent = new RibbonTabMenuAgent( this );
				return this.tabMenuAgent;
			}
		}

		/// <summary>
		/// Used by the TabManager object to stock the tabs in the tab area.
		/// </summary>
		internal Infragistics.Win.UltraWinTabs.ITabProvider TabProvider
		{
			get
			{
				if (this.tabProvider == null)		
					this.tabProvider = new Ribbon.RibbonTabProvider(this);
				return this.tabProvider;
			}
		}
		internal UIElement UIElement
		{
			get
			{
				return this.GetRibbonElement(typeof(RibbonAreaUIElement));
			}
		}
		internal Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole( this.ToolbarsManager, StyleUtils.Role.Ribbon );
			}
	
		}
		#endregion Internal Properties
		#endregion Properties
    }
}
