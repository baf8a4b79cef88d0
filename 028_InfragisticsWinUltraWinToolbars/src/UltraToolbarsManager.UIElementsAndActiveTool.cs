#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Configuration;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.Misc;
using Infragistics.Win.Printing;
using Infragistics.Win.Pager; // Infragistics.Win.Pager.UltraPagerContentControl
using Infragistics.Win.UIAutomation;
using System.Drawing.Text;
using Infragistics.Win.Touch;

#endregion // Using directives


namespace Infragistics.Win.UltraWinToolbars
{
    #region UltraToolbarsManager class

    /// <summary>
    /// An object that serves as a general container for toolbars and menus in a form.
    /// </summary>
	public partial class UltraToolbarsManager : UltraComponentControlManagerBase,
		IUltraLicensedComponent, ISupportInitialize, IToolsCollectionOwner,
		IExtenderProvider, IMessageFilter, IImageListProvider, IPopupItemProvider, IToolbarsManager
		,ICodeDomSerializableEX,
		IValidatorClient,
		IPersistComponentSettings,
		IHandleUserPreferenceChanged,
		Infragistics.Win.Notifications.INotificationBadgeSettingsOwner
	{
		#region QuickCustomize2003_All_Caching
		/// <summary>
		/// Orientation and the large-image setting pick the cached bitmap. The initial index is
		/// overwritten in either branch.
		/// </summary>
		internal System.Drawing.Image GetQuickCustomize2003Bitmap(UltraToolbarBase toolbar)
		{
			CachedBitmapIndex index = CachedBitmapIndex.QuickCustomizeHorzSmall2003;

			if ( toolbar.IsVertical )
				index = useLargeImagesOnToolbar ? CachedBitmapIndex.QuickCustomizeVertLarge2003 : CachedBitmapIndex.QuickCustomizeVertSmall2003;
			else
				index = useLargeImagesOnToolbar ? CachedBitmapIndex.QuickCustomizeHorzLarge2003 : CachedBitmapIndex.QuickCustomizeHorzSmall2003;


			return this.GetCachedBitmap( index );
		}

		internal System.Drawing.Image GetQuickCustomizeBumped2003Bitmap(UltraToolbarBase toolbar)
		{
			CachedBitmapIndex index = CachedBitmapIndex.QuickCustomizeHorzBumpedSmall2003;

			if ( toolbar.IsVertical )
				index = useLargeImagesOnToolbar ? CachedBitmapIndex.QuickCustomizeVertBumpedLarge2003 : CachedBitmapIndex.QuickCustomizeVertBumpedSmall2003;
			else
				index = useLargeImagesOnToolbar ? CachedBitmapIndex.QuickCustomizeHorzBumpedLarge2003 : CachedBitmapIndex.QuickCustomizeHorzBumpedSmall2003;

			return this.GetCachedBitmap( index );
		}

		internal System.Drawing.Image GetCustomize2007Bitmap(UltraToolbarBase toolbar)
		{
			CachedBitmapIndex index = CachedBitmapIndex.CustomizeHorzSmall2007;

			return this.GetCachedBitmap( index );
		}

		internal System.Drawing.Image GetCustomizeBumped2007Bitmap(UltraToolbarBase toolbar)
		{
			CachedBitmapIndex index = CachedBitmapIndex.CustomizeHorzBumpedSmall2007;

			return this.GetCachedBitmap( index );
		}

		internal Image GetCustomizeBumped2010Bitmap( UltraToolbarBase toolbar )
		{
			CachedBitmapIndex index = CachedBitmapIndex.CustomizeHorzBumpedSmall2010;
			return this.GetCachedBitmap( index );
		}
		#endregion // QuickCustomize2003_All_Caching

		#region Non-Public Methods

		#region GetRootTool
		/// <summary>
		/// Merge tools resolve through MergedTools by lowercase key and tool type, unless the popup
		/// is replaced by the MDI child menu. Every other tool resolves by key in Tools and returns
		/// null when that key is absent.
		/// </summary>
		internal ToolBase GetRootTool( ToolBase tool )
		{
			if ( tool.IsMdiMergeTool )
			{
				PopupMenuTool popup = tool as PopupMenuTool;
				if ( popup == null || !popup.IsReplacedByMdiChildMenu )
				{
					ToolTypeID typeID = tool.UnderlyingToolTypeID;

					// When there is no underlying type ID, the type ID comes from the runtime type
					// of the tool.
					if ( null == typeID )
						typeID = ToolTypeID.GetToolTypeIDFromType( tool.GetType( ) );
					
					return this.MergedTools[ ( (Infragistics.Shared.IKeyedSubObjectEx)tool ).KeyLowercaseInterned, typeID ];
				}
			}

			int index = this.Tools.IndexOf( tool.Key );

			if ( index >= 0 )
				return this.Tools[ index ];

			return null;
		}
		#endregion // GetRootTool

		#region GetToolbarPagerControl

		internal Infragistics.Win.Pager.UltraPagerContentControl GetToolbarPagerControl( UltraToolbar toolbar )
		{
			if ( null == this.toolbarPagerControlsList )
				return null;

			return this.toolbarPagerControlsList[ toolbar ] as Infragistics.Win.Pager.UltraPagerContentControl;
		}

		#endregion // GetToolbarPagerControl

        #region ClearTopLeftCornerRegionCache

		internal void ClearTopLeftCornerRegionCache( )
		{
			if ( null != this.topLeftCornerRegionCache )
			{
				this.topLeftCornerRegionCache.Dispose( );
				this.topLeftCornerRegionCache = null;
			}
		}

		#endregion // ClearTopLeftCornerRegionCache

		#region GetTopLeftCornerRegionCache
		
		internal System.Drawing.Region GetTopLeftCornerRegionCache( System.Drawing.Point newLocation )
		{
			// The cached region is returned only for the exact cached location. Null means the
			// region must be rebuilt.
			return newLocation == this.topLeftCornerLocationCache ? this.topLeftCornerRegionCache : null;
		}

		#endregion // GetTopLeftCornerRegionCache

		#region SetTopLeftCornerRegionCache
		
		/// <summary>
		/// The cache holds one location and its region. The previous region is disposed before it
		/// is replaced.
		/// </summary>
		internal void SetTopLeftCornerRegionCache( System.Drawing.Point newLocation, System.Drawing.Region newRegion )
		{
			this.ClearTopLeftCornerRegionCache( );
			this.topLeftCornerLocationCache = newLocation;
			this.topLeftCornerRegionCache = newRegion;
		}

        #endregion // SetTopLeftCornerRegionCache

		// Returns the identifier of the form that displays a popup's drop down control.
		// 
		internal string GetIdentifierForDropDownForm( MenuAgentBase agent )
		{
			if ( null == agent ) 
				return string.Empty;

			PopupToolBase popupTool = agent.PopupTool;
			PopupControlBase popupControl = agent.PopupControl;

			// Since popups could be shared, the identifier should be based popup tool and its
			// index in the popup control's dropdown controls collection.
			// 
			if ( null != popupTool && null != popupControl )
			{
				int ctlIdx = this.PopupControls.IndexOf( popupControl );
				if ( ctlIdx >= 0 )
				{
					string popupIdentifier = popupTool.CaptionResolved;
					if ( null == popupIdentifier || 0 == popupIdentifier.Length )
					{
						popupIdentifier = popupTool.ToolTipTextResolved;
						if ( null == popupIdentifier || 0 == popupIdentifier.Length )
							popupIdentifier = popupTool.Key;
					}

					// Caption, then tooltip, then key is used as the name. For example, caption
					// "File" at popup index 2 gives "File - 2".
					return string.Format( "{0} - {1}", popupIdentifier, ctlIdx );
				}
			}

			return string.Empty;
		}

		#region GetResolvedHorizontalToolbarGrabHandleWidth

		/// <summary>
		/// Defaults to 3, or 5 for the Office2013 grab handle style. A cached style value replaces
		/// the default. With touch metrics, the result is at least the width of a touch command
		/// control.
		/// </summary>
		internal int GetResolvedHorizontalToolbarGrabHandleWidth( UltraToolbarBase toolbarBase )
		{
			int defaultVal = 3;// 3 is the default width for horizontal grabhandles in 2003-2007 styles
			UltraToolbar toolbar = toolbarBase as UltraToolbar;
			if(toolbar != null &&
				toolbar.SettingsResolved.GrabHandleStyleResolved == GrabHandleStyle.Office2013)
			{
				defaultVal = 5; //2013 style width is 5
			}

			object val;
			if ( StyleUtils.GetCachedPropertyVal( this, StyleUtils.CustomProperty.HorizontalToolbarGrabHandleWidth, out val ) == false )
				val = StyleUtils.CachePropertyValue( this, StyleUtils.CustomProperty.HorizontalToolbarGrabHandleWidth, this.horizontalToolbarGrabHandleWidth, 0, defaultVal );

            if (this.TouchMetricsEnabledResolved)
                return Math.Max((int)val, TouchUtilities.GetTouchElementSize(TouchElementSizes.CommandControl).Width);

            return (int)val;
		}

		#endregion //GetResolvedHorizontalToolbarGrabHandleWidth

		#region GetResolvedVerticalToolbarGrabHandleHeight

		/// <summary>
		/// The default height is 3, or 5 for the Office2013 style. With touch metrics, the result
		/// is at least the width of a touch command control, which is used here as a height.
		/// </summary>
		internal int GetResolvedVerticalToolbarGrabHandleHeight( UltraToolbarBase toolbarBase )
		{
			int defaultVal = 3;// 3 is the default height for vertical grabhandles in 2003-2007 styles

			UltraToolbar toolbar = toolbarBase as UltraToolbar;
			if(toolbar != null &&
				toolbar.SettingsResolved.GrabHandleStyleResolved == GrabHandleStyle.Office2013)
			{
				defaultVal = 5; //2013 style height is 5
			}

			object val;

			if ( StyleUtils.GetCachedPropertyVal( this, StyleUtils.CustomProperty.VerticalToolbarGrabHandleHeight, out val ) == false )
				val = StyleUtils.CachePropertyValue( this, StyleUtils.CustomProperty.VerticalToolbarGrabHandleHeight, this.verticalToolbarGrabHandleHeight, 0, defaultVal );

            if (this.TouchMetricsEnabledResolved)
                return Math.Max((int)val, TouchUtilities.GetTouchElementSize(TouchElementSizes.CommandControl).Width);

            return (int)val;
		}

		#endregion //GetResolvedVerticalToolbarGrabHandleHeight

		#region GetUIElement

		/// <summary>
		/// Searches for the element of the given type under the context in a fixed order: bumped
		/// tools of an open quick customize tool, then the floating or docked location of the
		/// toolbar, then the ribbon container or auto-hide popup for a group. When no menu is
		/// involved it scans every dock area, the auto-hide popup and the floating windows, and
		/// last of all the popup controls. The first match wins. Null is returned when nothing
		/// matches.
		/// </summary>
		internal UIElement GetUIElement( Type type, object context )
		{
			UIElement uiElement = null;

			ToolBase tool = context as ToolBase;
			UltraToolbarBase toolbar = context as UltraToolbarBase;
			PopupMenuTool menu = context as PopupMenuTool;
			RibbonGroup group = context as RibbonGroup;

			if ( null != tool )
			{
				// When merged into an MDI parent, the element is shown by the parent manager, so
				// the search is handed to that manager using the attached parent tool.
				if ( null != this.mdiParentManager && this.IsMdiMerged && null != tool.AttachedParentTool )
					return this.mdiParentManager.GetUIElement( type, tool.AttachedParentTool );

				// The owners come from the tool, so a context that is a tool takes its toolbar,
				// menu and group from where that tool sits.
				toolbar = tool.OwningToolbarInternal;
				menu = tool.OwningMenuInternal;
				group = tool.OwningRibbonGroup;
			}

			if ( null != toolbar )
			{
				// first see if we are working with a bumped tool - it's a bit more difficult
				// to get to that one
				if ( toolbar.RootToolbars != null )
				{
					QuickCustomizeToolBase quickCustomizeTool = null;
					// Only a quick customize tool that is open or still opening holds bumped tools
					// on screen, so a closed one is skipped.
					for ( int i = 0; i < toolbar.RootToolbars.Length; i++ )
					{
						if ( toolbar.RootToolbars[i].QuickCustomizeTool != null )
						{
							// Use IsOpening and IsOpen to check whether the quick customize tool is open.
							// 
							if ( toolbar.RootToolbars[i].QuickCustomizeTool.IsOpen || toolbar.RootToolbars[i].QuickCustomizeTool.IsOpening )
							{
								quickCustomizeTool = toolbar.RootToolbars[i].QuickCustomizeTool;
								break;
							}
						}
					}

					if ( quickCustomizeTool != null )
					{
						// first see if it's on the 2003 controls
						UltraToolbarsDockArea bumpedToolsDockArea = ((QuickCustomizeAgentBase)quickCustomizeTool.MenuAgent).BumpedToolsDockArea;

						if ( bumpedToolsDockArea != null )
						{
							uiElement = bumpedToolsDockArea.ControlElement.GetDescendant( type, context );

							if ( null != uiElement )
								return uiElement;
						}

						// otherwise it must be on the popup window
						QuickCustomizePopupControl popupControl = quickCustomizeTool.MenuAgent.PopupControl as QuickCustomizePopupControl;

						if ( popupControl != null )
						{
							QuickCustomizePopupControlUIElement popupUIElement = popupControl.UIElement;

							if ( popupUIElement != null )
							{
								uiElement = popupUIElement.GetDescendant( type, context );

								if ( null != uiElement )
									return uiElement;
							}
						}
					}
				}

				if ( toolbar.IsFloating )
				{
					MiniToolbar aldato = toolbar as MiniToolbar;

					if ( null != aldato )
					{
						MiniToolbarWindow window;

						// While the mini toolbar designer is active its window shows the toolbar
						// instead of the toolbar's own window.
						if ( null != this.miniToolbarDesigner )
							window = this.miniToolbarDesigner.MiniToolbarWindow;
						else
							window = aldato.Window;

						// A mini toolbar is found only in its own window, so a missing window or
						// dock area ends the search with null and no other area is tried.
						if ( null == window )
							return null;

						UltraToolbarsDockArea dockArea = window.DockArea;

						if ( null == dockArea )
							return null;

						uiElement = dockArea.ControlElement.GetDescendant( type, context );

						if ( null != uiElement )
							return uiElement;

						uiElement = window.UIElement.GetDescendant( type, context );

						if ( null != uiElement )
							return uiElement;

						return null;
					}

					// otherwise find the toolbar and get the value from the dock area
					FloatingToolbarWindowBase floatingWindow = this.GetFloatingWindow( toolbar as UltraToolbar );

					if ( null != floatingWindow )
					{
						uiElement = floatingWindow.DockArea.ControlElement.GetDescendant( type, context );

						if ( null != uiElement )
							return uiElement;

						uiElement = floatingWindow.UIElement.GetDescendant( type, context );

						if ( null != uiElement )
							return uiElement;
					}
				}
				else // docked
				{
					UltraToolbar tb = toolbar as UltraToolbar;

					// The docked position casts to an index into dockAreas; the area at that
					// position may not have been created yet.
					if ( null != tb && null != this.dockAreas[(int)tb.DockedPosition] )
					{
						uiElement = this.dockAreas[(int)tb.DockedPosition].ControlElement.GetDescendant( type, context );

						if ( null != uiElement )
							return uiElement;
					}

					// Quick access and ribbon tab toolbars live only in the ribbon container, so
					// their result is returned even when it is null.
					if ( toolbar is QuickAccessToolbar )
					{
						Infragistics.Win.IUltraControlElement element = this.Ribbon.RibbonContainer;
						if ( element != null && element.MainUIElement != null )
							uiElement = element.MainUIElement.GetDescendant( type, context );

						return uiElement;
					}

					if ( toolbar is RibbonTabItemToolbar )
					{
						UltraToolbarsDockArea currentDockArea = this.Ribbon.RibbonContainer;

						// If the pops of a popup ribbon tab is displayed, then we need to find the dock area where
						// that ribbon tab toolbar was.
						if ( RibbonDisplayMode.AutoHide == this.Ribbon.DisplayModeResolved && this.Ribbon.IsAutoHidePopupOpen )
							currentDockArea = this.Ribbon.AutoHideMenuAgent.DockArea;

						Infragistics.Win.IUltraControlElement element = currentDockArea;
						if ( element != null && element.MainUIElement != null )
							uiElement = element.MainUIElement.GetDescendant( type, context );

						return uiElement;
					}

					// Search the application menu with the toolbar as the context so that the
					// element of this toolbar is the one that gets returned.
					// 
					if ( toolbar is ApplicationMenuFooterToolbar )
					{
						foreach ( PopupControlBase popup in this.PopupControls )
						{
							if ( popup is ApplicationMenuControl )
							{
								uiElement = popup.ControlElement.GetDescendant( type, context );

								if ( null != uiElement )
									return uiElement;
							}
						}
					}
				}				
			}

			// Ribbon group popups need to get positioned wrt the ribbon tab as that is displayed
			// by the ribbon group popup window. Also check for the tab popups display mode.
			// 
			if ( null != group )
			{
				UltraToolbarsDockArea groupDockArea = this.Ribbon.RibbonContainer;

				// If the pops of a popup ribbon tab is displayed, then we need to find the dock area where
				// that ribbon tab toolbar was.
				if ( RibbonDisplayMode.AutoHide == this.Ribbon.DisplayModeResolved && this.Ribbon.IsAutoHidePopupOpen )
					groupDockArea = this.Ribbon.AutoHideMenuAgent.DockArea;

				if ( null != groupDockArea )
					uiElement = ((Infragistics.Win.IUltraControlElement)groupDockArea).MainUIElement.GetDescendant( type, context );

				if ( null != uiElement )
					return uiElement;

				// Find the ribbon group popup itself by going over the popup controls.
				//
				for ( int i = 0, count = this.PopupControls.Count; i < count; i++ )
				{
					PopupControlBase popupControl = this.PopupControls[ i ];


					if ( popupControl is RibbonMenuControl )
					{
						uiElement = popupControl.ControlElement.GetDescendant( type, context );

						if ( null != uiElement )
							return uiElement;
					}
				}
			}

			if ( null == menu )
			{
                // Search through the floating windows and popup windows too.
                // Find all instances of the dock areas not just the first instance.
                // 
                for ( int i = 0; i < 4; i++ )                    
				{
					if ( null != this.dockAreas[ i ] )
					{
						uiElement = this.dockAreas[ i ].ControlElement.GetDescendant( type, context );

						if ( null != uiElement )
							return uiElement;
					}
				}

				Ribbon ribbon = this.ribbon;



				if ( null != ribbon && RibbonDisplayMode.AutoHide == ribbon.DisplayModeResolved && ribbon.IsAutoHidePopupOpen )
				{
					uiElement = ribbon.AutoHideMenuAgent.DockArea.ControlElement.GetDescendant( type, context );

					if ( null != uiElement )
						return uiElement;
				}



				foreach ( FloatingToolbarWindowBase floatingWindow in this.FloatingWindows )
				{
					uiElement = floatingWindow.DockArea.ControlElement.GetDescendant( type, context );

					if ( null != uiElement )
						return uiElement;
				}
            }

            // We need to look for pop up dock area also as we specify that as the pop up parent.
            // 
            foreach ( PopupControlBase popupControl in this.PopupControls )
            {
                if ( null != popupControl )
                {
                    uiElement = popupControl.ControlElement.GetDescendant( type, context );
                    if ( null != uiElement )
                        return uiElement;

                    // Use the control's client area if the client area is a panel or a dock area.
                    // Aldato window uses one or the other.
                    // 
                    if ( popupControl.Controls.Count > 0 )
                    {
                        if ( popupControl.Controls[0] is UltraToolbarsDockArea
                            || popupControl.Controls[0] is UltraPanel )
                        {
                            UltraToolbarsDockArea dockArea = popupControl.Controls[0] as UltraToolbarsDockArea;

                            if ( null == dockArea )
                            {
                                UltraPanel panel = popupControl.Controls[0] as UltraPanel;
                                if ( null != panel && panel.ClientArea.Controls.Count > 0 )
                                    dockArea = panel.ClientArea.Controls[0] as UltraToolbarsDockArea;
                            }

                            if ( null != dockArea )
                            {
                                uiElement = dockArea.ControlElement.GetDescendant( type, context );
                                if ( null != uiElement )
                                    return uiElement;
                            }
                        }
                    }
                }
            }

			return uiElement;
		}

		#endregion // GetUIElement

		#region HideToolTip

		internal void HideToolTip( ToolBase tooltipTool )
		{
			// A ribbon group tool stops the pending delay timer and leaves immediate display mode,
			// so a later tooltip waits for the normal delay.
			if ( null != tooltipTool && tooltipTool.OwnerIsRibbonGroup )
			{
				if ( null != this.toolTipDisplayModeDelayTimer )
					this.toolTipDisplayModeDelayTimer.Enabled = false;

				this.immediateToolTipDisplayMode = false;
			}

			this.HideToolTip( !this.ImmediateToolTipDisplayMode );
		}

        internal void HideToolTip( )
        {
            this.HideToolTip( !this.ImmediateToolTipDisplayMode );
        }

        /// <summary>
        /// When dispose is false the tooltip is only hidden and kept for reuse. When it is true the
        /// field is cleared before Hide is called, so a reentrant call sees no tooltip. Disposal is
        /// posted through BeginInvoke while the container has a live handle, and runs at once
        /// otherwise, because BeginInvoke needs a created handle.
        /// </summary>
        private void HideToolTip( bool dispose )
        {
            if ( null != this.toolTip )
            {
                // If the tooltip that we are hidding is the one for the key tip, then tell the key
                // tip manager that the tooltip display is going away.
                //
                if ( this.HasRibbon && this.Ribbon.HasKeyTipManager )
                    this.Ribbon.KeyTipManager.DisplayingToolTip = false;

				if ( !dispose )
				{					
					this.toolTip.Hide( );
					return;
				}

				Infragistics.Win.ToolTip tmpTooltip = this.toolTip;
				this.toolTip = null;
					
				tmpTooltip.Hide( );

				if ( null == this.DockWithinContainer || this.DockWithinContainer.Disposing || !this.DockWithinContainer.IsHandleCreated )
				{
					UltraToolbarsManager.DisposeToolTipHelper( tmpTooltip );
				}
				else
				{
					this.DockWithinContainer.BeginInvoke( 
						new UltraToolbarsManager.DisposeToolTipDelegate( UltraToolbarsManager.DisposeToolTipHelper ), new object []{ tmpTooltip } );
				}
			}
		}

		#endregion // HideToolTip

		#region ImportMainMenu

		internal void ImportMainMenu( )
		{
			ImportMainMenuDialog dialog = new ImportMainMenuDialog( this );
		
			dialog.ShowDialog( this.FindContainer( ) );		
		}

		#endregion // ImportMainMenu

		#region ImportToolbarControls

		internal void ImportToolbarControls( )
		{
			ImportToolbarControlsDialog dialog = new ImportToolbarControlsDialog( this );

			dialog.ShowDialog( FindContainer() );
		}

		#endregion // ImportToolbarControls

		#region InternalGetService

		internal object InternalGetService( Type service )
		{
			return this.GetService( service );
		}

		#endregion // InternalGetService

		#region InternalSetActiveTool

		/// <summary>
		/// Internally called to set the active tool
		/// </summary>
		/// <param name="tool"></param>
		/// <param name="setOn"></param>
		/// <param name="clearToolBeingEdited"></param>
		/// <remarks>
		/// This method will set the specified tool appropriately; if setOn is true and a tool is specified the
		/// tool will be activated; otherwise the tool will be deactivated and if the active tool was equal to
		/// the specified tool, the value will be reset
		/// </remarks>
		internal void InternalSetActiveTool(ToolBase tool, bool setOn, bool clearToolBeingEdited)
		{
			this.InternalSetActiveTool( tool, setOn, clearToolBeingEdited, false );
		}

		/// <summary>
		/// Leaves the current active tool untouched and returns early when any gate fails: a
		/// disabled tool, a tool other than the one in edit mode, an open toolbar list, a dragged
		/// toolbar, a popup or ribbon focus that belongs to another tool, or a capturing owner that
		/// does not contain the tool. Deactivation runs before activation, so AfterToolDeactivate
		/// always fires before AfterToolActivate.
		/// </summary>
		internal void InternalSetActiveTool(ToolBase tool, bool setOn, bool clearToolBeingEdited,
			bool clearToolbarWithCaptureIfNecessary )
		{
            // Activating a disabled tool is ignored. Deactivation is still allowed.
            if ( setOn && null != tool && ! tool.EnabledResolved )
                return;

            // Leaving edit mode resets capture only when ExitEditMode reports success and the
            // edited tool's toolbar or ribbon group holds the capture.
            if ( clearToolBeingEdited && toolBeingEdited != null )
            {
                if ( toolBeingEdited.Editor != null )
                {
					bool resetCapture = false;
					if ( clearToolbarWithCaptureIfNecessary )
					{
						if ( toolBeingEdited.OwnerIsToolbarInternal && null != this.ToolbarWithCapture
							&& toolBeingEdited.OwningToolbarInternal == this.ToolbarWithCapture )
							resetCapture = true;
						else if ( toolBeingEdited.OwnerIsRibbonGroup && null != this.RibbonGroupWithCapture
							&& toolBeingEdited.OwningRibbonGroup == this.RibbonGroupWithCapture )
							resetCapture = true;
					}

					if ( toolBeingEdited.ExitEditMode( false, true ) )
						if ( resetCapture )
							this.ToolOwnerWithCapture = null;
				}
                else
                {
					if ( clearToolbarWithCaptureIfNecessary && null != this.ToolbarWithCapture
						&& toolBeingEdited.OwningToolbarInternal == this.ToolbarWithCapture )
						this.ToolOwnerWithCapture = null;
					else if ( clearToolbarWithCaptureIfNecessary && null != this.RibbonGroupWithCapture
						&& toolBeingEdited.OwningRibbonGroup == this.RibbonGroupWithCapture )
						this.ToolOwnerWithCapture = null;

                    // Only the branch without an editor clears toolBeingEdited here; the editor
                    // branch relies on ExitEditMode.
                    toolBeingEdited = null;
                }
            }

            // Since you won't be interacting with the tools in design mode, 
            // we really shouldn't allow them to become active either.
            // however, if we're customizing, we want to allow it.
            //
            if ( this.DesignMode && !this.Customizing )
                return;

            // During edit mode no other tool becomes active. When hot tracking is allowed, the
            // other tool is only drawn as active.
            if ( null != toolBeingEdited && tool != toolBeingEdited )
            {
                // If entering edit mode and can hot track while in edit mode, then set the tool passed in
                // to ToolForcedToDrawAsActive. This way the tools that are not in the edit mode can still
                // be hot tracked.
                // 
                if ( setOn && this.CanHotTrackWhileInEditMode )
                    this.ToolForcedToDrawAsActive = tool;

                // If we are in edit mode, then don't allow hot tracking or handling mouse messages
                // of the other tools besides the tool being edited.
                return;
            }

            // If the toolbars dialog is visible, we shouldn't allow hottracking.
            //
            if ( setOn && this.IsToolbarListMenuAgentOpen )
                return;

			// Bail out if a toolbar is being dragged by the user.
			//
            if ( setOn && null != this.ToolbarBeingDragged )
				return;

            if ( setOn && this.isUnhidingTearawayDropdown )
                return;

            // If the dropdown is not displayed as a ribbon tab and a popup control is currently active
            // then don't allow for the hot tracking of popup controls.
            // 
            if ( setOn && null != tool && null != this.CurrentPopupControl && tool.OwnerIsRibbonGroup )
            {
                PopupControlBase popupControl = this.CurrentPopupControl;

                if ( !(popupControl.MenuAgent is RibbonTabMenuAgent) && ! ( popupControl.MenuAgent is RibbonAutoHideMenuAgent ) )
                {
                    if ( popupControl.MenuAgent is RibbonGroupMenuAgent )
                    {
                        if ( tool.OwningRibbonGroup != ( (RibbonGroupMenuAgent)popupControl.MenuAgent ).Group )
                            return;
                    }
                    else 
                    {
                        if ( null == popupControl.MenuAgent || popupControl.MenuAgent.PopupTool != tool )
                            return;
                    }
                }
            }

			// If the quick access toolbar is expanded and user moves mouse from one RoR onto another,
			// then the RoR over which mouse is going over should be the one that receives tooltip.
			// 
            if ( setOn && 
                this.ToolbarWithCapture is QuickAccessToolbar && 
                null != tool && 
                null != this.CurrentPopupControl &&
                ! ( this.CurrentPopupControl is BackStageViewControl ) && 
                this.CurrentPopupControl.MenuAgent.PopupTool != tool )
			{
                if ( tool.Owner is QuickAccessToolbar )
                    return;

                if ( tool.OwnerIsToolbarInternal && tool.OwningToolbarInternal.IsBumpedToolsToolbar &&
                     tool.OwningToolbarInternal.MainRootToolbar is QuickAccessToolbar
                     && null != this.CurrentPopupControl.MenuAgent.PopupTool
                     && this.CurrentPopupControl.MenuAgent.PopupTool.Owner == tool.Owner )
                    return;
			}

            RibbonItem ribbonItemBeingActivated = null;
            if ( null != this.CurrentPopupControl )
            {
                RibbonMenuAgentBase ribbonMenuAgent = this.CurrentPopupControl.MenuAgent as RibbonMenuAgentBase;
                if ( null != ribbonMenuAgent )
                    ribbonItemBeingActivated = ribbonMenuAgent.ItemWithFocus;
            }
            else if ( this.HasRibbon )
                ribbonItemBeingActivated = ribbon.ItemWithFocus;

            if ( null != ribbonItemBeingActivated )
            {
                // NOTE: don't really need to bother with the underlying tool as the underlying item is
                // only used if there is a separate underlying item (external tools)
                if ( !setOn && ribbonItemBeingActivated.Context is ToolBase )
                    return;

                ToolBase toolBeingActivated = ribbonItemBeingActivated.Context as ToolBase;
                if ( setOn )
                {
                    if ( null == toolBeingActivated || toolBeingActivated != tool )
                        return;
                }
            }

            if ( setOn && null != tool && tool.OwnerIsToolbarInternal )
            {
                // When navigating via hot tracking between popup menu items, we need to close
                // the popups of items that are not involved in the navigation (such as those
                // buttons bumped to the quickcustomize tool).
                //
                if ( null != tool.OwningToolbarInternal.MainRootToolbar && null != tool.OwningToolbarInternal.MainRootToolbar.QuickCustomizeTool
                    && tool.OwningToolbarInternal.MainRootToolbar.QuickCustomizeTool.IsOpen )
                {
                    MenuItemBase itemBeingHottracked = tool.OwningToolbarInternal.MainRootToolbar.QuickCustomizeTool.MenuAgent.GetMenuItemFromTool( tool );
                    tool.OwningToolbarInternal.MainRootToolbar.QuickCustomizeTool.MenuAgent.CloseOpenSubmenuTools( itemBeingHottracked, true );
                }

                ApplicationMenuFooterToolbar footerToolbar = tool.OwningToolbarInternal as ApplicationMenuFooterToolbar;
                if ( null != footerToolbar )
                    footerToolbar.ApplicationMenu.MenuAgent.CloseOpenSubmenuTools( null, true );
            }

			// Handle the tool owner that has the capture.
			// 
			if ( null != this.ToolOwnerWithCapture && setOn )
			{
				object toolbar = null != tool ? tool.UltimateOwner : null;

				// Tools on tearaway or bumped-tool toolbars, application menu footer tools, and
				// tools inside the capturing owner keep the capture. Any other tool either clears
				// the capture, when that is allowed, or is refused.
				if ( ! ( toolbar is UltraToolbar && ( null != ( (UltraToolbar)toolbar ).TearawayToolOwner ||
					null != ( (UltraToolbar)toolbar ).RootToolbars ) ) )
				{
					if ( ! ( toolbar is ApplicationMenuFooterToolbar && this.ToolOwnerWithCapture is ApplicationMenuArea ) )
					{
						if ( ! ( toolbar is ApplicationMenuArea && this.ToolOwnerWithCapture is ApplicationMenuArea
							&& toolbar != this.ToolOwnerWithCapture ) )
						{
							if ( null == toolbar || ! tool.IsWithinOwner( this.ToolOwnerWithCapture ) )
							{
								if ( clearToolbarWithCaptureIfNecessary )
									this.ToolOwnerWithCapture = null;
								else
									return;
							}
						}
					}
				}
			}

            if ( setOn )
            {
                // Setting the tool that is already active fires no events.
                if ( this.activeTool == tool )
                    return;

                if ( null != tool && !tool.IsSpecialTool )
                {
                    // BeforeToolActivate can cancel the activation. Special tools fire no events.
                    CancelableToolEventArgs e = new CancelableToolEventArgs( tool );
                    this.FireEvent( ToolbarEventIds.BeforeToolActivate, e );
                    if ( e.Cancel )
                        return;
                }
            }
            else
            {
                // Deactivating a tool that is not the active one does nothing. A null tool
                // deactivates whatever tool is active.
                if ( null != tool && this.activeTool != tool )
                    return;
            }

            if ( null != this.activeTool )
            {
                ToolBase oldTool = this.activeTool;
                activeTool.OnDeactivate( );

                if ( !oldTool.IsSpecialTool )
                    FireEvent( ToolbarEventIds.AfterToolDeactivate, new ToolEventArgs( oldTool ) );
            }

            if ( setOn )
            {
                // Cancel any outstanding dropdown popup request.
                //
                if ( null != tool && tool.OwnerIsToolbarInternal )
                    this.DropdownCloseupManager.CancelPendingDropdownRequest( );

                this.activeTool = tool;

                if ( null != this.activeTool )
                    this.activeTool.OnActivate( );

                if ( tool != null && !tool.IsSpecialTool )
                    FireEvent( ToolbarEventIds.AfterToolActivate, new ToolEventArgs( tool ) );
            }
            else
                this.activeTool = null;

            // Attach to the underlying tool so we don't miss state changes on the
            // underlying tools.
            //
            if ( null != tool )
			{
                // Attaching to the underlying tool lets state changes on the shared tool reach
                // this instance.
                tool.AttachToUnderlyingTool( );

				if ( tool.OwnerIsMenuInternal )
				{
					UIElement uiElement = tool.UIElement;
					if ( null != uiElement )
						uiElement.DirtyChildElements( );
				}
				else if ( tool.OwnerIsApplicationMenuArea )
					tool.DirtyOwnerElements( );
				// Dirty the owner elements also if the tool is in a ribbon group.
				// 
                else if ( tool.OwnerIsToolbarInternal || tool.OwnerIsRibbonGroup )
					tool.DirtyOwnerElements( );
            }

            this.RefreshStatusBar( );



			this.NotifyAccessibilityFocusChange( );
        }

		#endregion // InternalSetActiveTool

		#region InternalSetMdiParentManager

		/// <summary>
		/// Setting a parent marks the manager as merged at least once. Clearing it detaches every
		/// tool and each of its merged instances, then tells the ribbon.
		/// </summary>
		internal void InternalSetMdiParentManager( Infragistics.Win.UltraWinToolbars.UltraToolbarsManager mdiParentManager )
		{
			this.mdiParentManager = mdiParentManager;

			if ( null != this.mdiParentManager )
			{
				this.hasMdiParentManagerBeenSet = true;
				this.hasBeenMergedAtLeastOnce = true;
			}
			else
			{
				foreach ( ToolBase tool in this.Tools )
				{
					tool.InternalDetach( );

					foreach ( ToolBase mergedTool in tool.SharedProps.ToolInstances )
						mergedTool.InternalDetach( );
				}

                if (null != ribbon)
                    ribbon.OnMdiParentManagerDetached();
			}
        }

        #endregion // InternalSetMdiParentManager

        #region InternalSetToolBeingEdited

        internal void InternalSetToolBeingEdited( ToolBase tool )
        {
            toolBeingEdited = tool;
        }

        #endregion // InternalSetToolBeingEdited

		#region InternalSetToolWithControlHelper

        /// <summary>
        /// Places the shared or single hosted control on the dock area that shows the tool and
        /// returns that tool. Returns null and unparents the control when the tool is not shown.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never)]
		internal ToolBase InternalSetToolWithControlHelper(ToolBase tool, ToolBase rootTool, UltraToolbarsDockArea dockArea )
		{
			// If the control is shared, get the first tool that has the control. This tool's
			// UI element will then get positioned/dirtied.
			//
			if ( null == rootTool || null == rootTool.Control || !rootTool.IsControlContainer )
				return null;
            
            // The tool must be an instance of rootTool, so both must share SharedProps.
            if ( null != tool && tool.SharedProps != rootTool.SharedProps )
                return null;

            ToolBase toolWithControl;
            if ( rootTool.IsContainedControlShared )
				toolWithControl = rootTool.ToolWithContainedControl;
            else if ( null != tool )
				toolWithControl = tool.ToolWithContainedControl;
            else
                return null;

			ToolBase t = tool;
            if ( t != null )
			{
				// A TaskPaneTool gets added to the UltraTaskPaneToolbar regardless of whether
				// its logical tool is in the taskpane toolbar or not.
				//
				if ( t is TaskPaneTool || t.UnderlyingTool is TaskPaneTool )
				{
					UltraTaskPaneToolbar ttb = t.OwningToolbar as UltraTaskPaneToolbar;

					if ( null != ttb && null != ttb.SelectedTaskPaneTool && t.IsSameLogicalTool( ttb.SelectedTaskPaneTool ) )
					{						
						ttb.ReparentPagerControl( dockArea, true );
						this.ReparentControl( t.Control, ttb.PagerContentControl, rootTool );
					}
					else
						t = null;
				}
            
				else
				{
					UIElement uiElement = t.UIElement;
					if ( null == uiElement )
					{
						// If the uielement is null, see if we're displaying a menu because we started
						// the activation via the keyboard so that tools are not actually displayed,
						// but we should still reposition the actual control to the container area of
						// the menu - - note this is really only meant for non-serializable controls.
						//
						if ( null == dockArea || null == dockArea.OwningMenuAgent || !dockArea.OwningMenuAgent.IsOpening )
							dockArea = null;
					}
					else if ( null != dockArea )
					{
						// make sure the dock area matches
						if ( uiElement.Control != dockArea && !dockArea.IsControlContainerHostForPopupMenu )
							return toolWithControl;
					}
					else
						dockArea = uiElement.Control as UltraToolbarsDockArea;

					if ( null == dockArea )
						t = null;
					else
					{
						Point newLocation = t.Control != null ? t.Control.Location : Point.Empty;

						if ( t != null && t.PopupTool is PopupControlContainerToolBase && t.Control != null &&
							!this.IsDesignMode )
						{
							// If the control is a backstage tool's then move it off screen. Otherwise as the 
							// backstage is getting displayed, it will momentarily get displayed at the top left.
							//
							if ( t.IsOnBackStage )
								newLocation = new Point( -10000, -10000 );
							else
								newLocation = new Point( 0, 0 );
						}
						else if ( t is ControlContainerTool && t.IsVertical )
						{
							// Use off screen coordinates when the control container tool is vertical
							// as we don't know what the size of the control is.
							//
							newLocation = new Point(-10000, -10000);
						}

                        // We need to reparent regardless because the dock area may have changed.
                        //
						this.ReparentControl( t.Control, dockArea, rootTool, newLocation );

                        if(null != uiElement)
                            if (t != toolWithControl ||  t is ControlContainerTool)
                            {
                                uiElement.DirtyChildElements();
                            }
                            	
					}
				}
			}

            // A tool that is not shown gets its control detached from any dock area.
            if ( null == t )
                ReparentControl( rootTool.Control, null, rootTool );

			return t;
		}

		#endregion // InternalSetToolWithControlHelper

		#endregion // Non-Public Methods
    }

    #endregion // UltraToolbarsManager class
}
