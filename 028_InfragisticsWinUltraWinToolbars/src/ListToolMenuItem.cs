using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	internal class ListToolMenuItem : ToolMenuItem
	{
		private bool						activated;
		/// <summary>
		/// Values of 0 and above index into ListToolItems. Values of -2 through -8 mark the
		/// window-command entries defined below. IsSpecialEntry treats anything below -1 as
		/// special.
		/// </summary>
		private int							listToolItemIndex = -1;
		private bool						forceFirstInGroup = false;
		private bool						isBeingCustomized = false;


		internal const int					MOREITEMS_ENTRY = -2;
		internal const int					ARRANGEICONS_ENTRY = -3;
		internal const int					CASCADE_ENTRY = -4;
		internal const int					CLOSEWINDOWS_ENTRY = -5;
		internal const int					TILEHORIZONTAL_ENTRY = -6;
		internal const int					TILEVERTICAL_ENTRY = -7;
		internal const int					MINIMIZE_ENTRY = -8;
		/// <summary>
		/// This counts six commands, while seven negative entry ids are declared above.
		/// </summary>
		internal const int					MAX_COMMANDS = 6;

		#region Constructor

		public ListToolMenuItem( ToolBase listTool, int listToolItemIndex ) : base( listTool )
		{
			this.listToolItemIndex = listToolItemIndex;
		}

		#endregion

		#region Public Members

		#region ActivatesTool

		/// <summary>
		/// For 'Toolbar Stuff' - When an item is activated, it becomes selected - when selected, then clicking the DropDown button it activates the tool.
		/// </summary>
		protected override bool ActivatesTool
		{
			get
			{
				return true;
			}
		}
		#endregion //ActivateTool

		#region Activate

		/// <summary>
		/// Activation is recorded only when the base allows it and the item is enabled.
		/// DrawAsActive reads this flag.
		/// </summary>
		protected internal override void Activate()
		{
			base.Activate ();
			
			if ( this.Enabled && this.CanActivate )
			{
				this.activated = true;
			}
		}
		#endregion // Activate

		#region CanActivate

		protected internal override bool CanActivate 
		{
			get 
			{
				return base.CanActivate;
			}
		}
		#endregion // CanActivate

		#region Deactivate

		protected internal override void Deactivate()
		{
			base.Deactivate ();

			this.activated = false;
		}
		#endregion // Deactivate

		#region DefaultAction
		internal override string DefaultAction
		{
			get
			{
				if ( this.Enabled == false )
					return null;

                return Shared.SR.GetString("DefaultAction_Item_On_Menu");
			}
		}
		#endregion // DefaultAction

		#region DisplayCustomizeContextMenu
		protected internal override void DisplayCustomizeContextMenu(System.Drawing.Point location)
		{
			// we don't need to display a context menu
			// since we'll just show the customization dialog
			//
		}
		#endregion //DisplayCustomizeContextMenu

		#region DisplayImage

		protected internal override bool DisplayImage
		{
			get
			{
				// We don't display the image
				// if there is going to be a checkmark displayed
				// in the image area.
				//
				return ! this.DrawStateUsingCheckmark;
			}
		}
		#endregion // DisplayImage

		#region DisplayText
		protected internal override bool DisplayText
		{
			get
			{
				// always display the text
				//
				return true;
			}
		}
		#endregion // DisplayText

		#region DoDefaultAction

		internal override void DoDefaultAction()
		{
			if ( false == this.Enabled )
				return;

			this.OnClick();
		}
		#endregion DoDefaultAction

		#region DrawAsActive

		protected internal override bool DrawAsActive
		{
			get
			{
                ToolBase toolBase = this.Tool;
                NavigationMenu navigationMenu = toolBase != null ? toolBase.UltimateOwner as NavigationMenu : null;
                BackStageMenuAgent backstageMenuAgent = navigationMenu != null ? navigationMenu.ApplicationMenu2010.MenuAgent as BackStageMenuAgent : null;
                // Keyboard focus from the backstage key navigation manager wins over the normal
                // activation rules below.
                if (backstageMenuAgent != null && backstageMenuAgent.HasKeyNavigationManager && backstageMenuAgent.KeyNavigationManager.IsFocused(this))
                    return true;

				// Don't draw any item of the toolbar list tool as active if it's been
				// activated by the programmer as opposed to having been activated and
				// clicked interactively from the UI. Also, if the toolbar list menu agent
				// is open, don't draw any item within the toolbar list menu as active.
				//
				return activated && 
					( null != this.MenuAgent && this.MenuAgent.MenuItemsActivated ) &&
					( null != this.ToolbarsManager && !this.ToolbarsManager.IsToolbarListMenuAgentOpen );
			}
		}
		#endregion // DrawAsActive

		#region DrawAsPressed

		protected internal override bool DrawAsPressed
		{
			get
			{
				// A pressed state is shown only for real items, and only when a checkmark is drawn
				// or the owner is an Application Menu 2010 navigation menu. This is the one case
				// where the selected item is shown pressed instead of checked.
				if ( null == this.ListTool || this.IsSpecialEntry ||
					( ! this.DrawStateUsingCheckmark && ! this.ListTool.OwnerIsApplicationMenu2010NavigationMenu ) )
					return false;

				return ( this.ListTool.SelectedItem == this.ListToolItem ) && this.IsSpecialEntry == false;
			}
		}
		#endregion DrawAsPressed

		#region DrawStateUsingCheckmark

		protected internal override bool DrawStateUsingCheckmark
		{
			get 
			{
				if ( this.ListTool != null )
				{
					// An Application Menu 2010 navigation menu never shows a checkmark. It shows
					// the pressed state instead (see DrawAsPressed).
					if (this.ListTool.OwnerIsApplicationMenu2010NavigationMenu)
						return false;

					return this.ListTool.DisplayCheckmark;
				}
				return false;
			}			       
		}
		#endregion DrawStateUsingCheckmark

		#region DropDown

		/// <summary>
		/// Method that is invoked when tool needs to be dropped (displayed).
		/// </summary>
		/// <param name="owningControl">The control to display the menus on, for multi-monitor support.</param>
		/// <param name="point">Point to display at, relative to the control coordinates.</param>
		/// <param name="exclusionRect">The exclusion rect representing the dropdown button area that we don't want to cover.</param>
		/// <param name="dropDownPosition">The default position of the associated dropdown.</param>
		/// <param name="delay">if 'true' then wait until SystemInformation.MenuShowDelay elapses before opening menu.</param>
		/// <param name="closeIfAlreadyOpen">if 'true' then close the drop down if it is already opened.</param>
		/// <param name="alignRight">Temporarily change the drop right property to alight the dropdown's right with the point passed</param>
		/// <param name="autocloseDropdown">true to autoclose the tool's dropdown after a default action</param>
		protected internal override void DropDown(Control owningControl, Point point, Rectangle exclusionRect, Infragistics.Win.DropDownPosition dropDownPosition, bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown)
		{
			// compactmenus - do not pop up a submenu
		}
		#endregion // DropDown

		#region Editor
		protected internal override Infragistics.Win.EmbeddableEditorBase Editor
		{
			get
			{
				return null;
			}
		}
		#endregion // Editor

		#region Enabled

		protected internal override bool Enabled
		{
			get
			{
				// special commands are enabled when the list has items
				//
				if ( this.IsArrangeIconsEntry ||
					this.IsCascadeEntry ||
					this.IsCloseWindowsEntry ||
					this.IsTileHorizontalEntry ||
					this.IsTileVerticalEntry ||
					this.IsMoreItemsEntry ||
					this.IsMinimizeEntry )
				{
					// Every window-command entry is enabled exactly when the list has at least one
					// item.
					return this.ListTool.ListToolItems.Count > 0;
				}
				
				if ( this.Tool is MdiWindowListTool )
				{
					// For mdi window list tools, we should first check whether the window
					// itself is enabled first before we even check the props of the list
					// tool because support for being disabled is new in ig2 so we dont' 
					// want to store that state in the ListToolItem
					//
					if ( this.ListToolItem != null )
					{
						// For MDI window lists, a disabled form disables the entry. Otherwise the
						// item's and tool's Enabled states decide.
						System.Windows.Forms.Form window = this.ListToolItem.Value as System.Windows.Forms.Form;

						if ( window != null && ! window.Enabled )
							return false;
					}

					return null == this.ListToolItem || ( this.ListToolItem.Enabled && this.Tool.EnabledResolved );
				}

				return null != this.ListToolItem && this.ListToolItem.Enabled 
					&& this.Tool.EnabledResolved;
			}
		}
		#endregion //Enabled

		#region FormattedDescriptionOnMenu

		internal override Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue FormattedDescriptionOnMenu
		{
			get
			{
				if ( this.IsSpecialEntry )
					return null;

				ListToolItem toolItem = this.ListToolItem;
				if ( toolItem == null )
					return null;

				return toolItem.FormattedDescriptionOnMenu;
			}
		}

		#endregion // FormattedDescriptionOnMenu

		#region OnClick

		/// <summary>
		/// Method invoked when a tool is clicked.
		/// </summary>
		protected internal override void OnClick()
		{
			// Special entries pass their negative id, so ListTool decides between a window command
			// and a normal item from this index.
			this.ListTool.DoDefaultActionForItem( listToolItemIndex );
		}

		#endregion //OnClick

		#region GetContext
		/// <summary>
		/// Returns an instance for a given reference type.
		/// </summary>
		/// <param name="type">The type of context you are asking for.</param>
		/// <returns>An instance of that type or null if that type is unsupported.</returns>
		protected internal override object GetContext( System.Type type )
		{
			// IsAssignableFrom covers requests for ListToolItem and for any of its base types or
			// interfaces, such as object. All of these return the list item, which is null for
			// special entries.
			if ( type != null && type.IsAssignableFrom(typeof(ListToolItem)) )
			{
				return this.ListToolItem;
			}

		    return base.GetContext(type);
		}
		#endregion //GetContext

		#region GetKeyTipProviders

		internal override IKeyTipProvider[] GetKeyTipProviders( )
		{
			ListToolItem toolItem = this.ListToolItem;

			if ( null != toolItem )
			{
				ToolBase underlyingTool = this.Tool.UnderlyingTool;
				if ( null != underlyingTool )
				{
					ToolBase tool = null;
					try
					{
						// The tool is attached to its underlying tool only while the provider is
						// built. The second AttachToUnderlyingTool call in the finally block
						// detaches it again, whether or not the return succeeds.
						tool = this.Tool.AttachToUnderlyingTool( );

						return new IKeyTipProvider[] { new ListToolItemKeyTipProvider( toolItem, this.ListTool, this ) };
					}
					finally
					{
						if ( null != tool )
							// Detach from the underlying tool.
							// 
							tool.AttachToUnderlyingTool( );
					}
				}
				else
					return new IKeyTipProvider[] { new ListToolItemKeyTipProvider( toolItem, this.ListTool, this ) };
			}
			else
				return new IKeyTipProvider[] { new ListToolMenuItemKeyTipProvider( this, this.ListTool ) };
		}

		#endregion // GetKeyTipProviders

		#region GetMenuUIElement

		
		protected override UIElement GetMenuUIElement( UIElement parentElement, UIElement previousElement )
		{
			return base.GetMenuUIElement( parentElement, previousElement );
			
		}
		#endregion // GetMenuUIElement

		#region GetMenuUIElementType

		
		protected internal override Type GetMenuUIElementType()
		{
			return base.GetMenuUIElementType();
		}
		#endregion // GetMenuUIElementType

		#region GetTextSize
		
		protected internal override Size GetTextSize()
		{
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRender;

			// Only the special command entries take the status appearance.
			if ( this.IsSpecialEntry )
			{
				if ( null != this.Tool )
					this.Tool.ResolveAppearance( ref appearance, ref flags );
			}

			{
				// Take into account the applicable flags that enable the use of control info
				// which in this case is the list tool item's appearance.
				//
				if ( StyleUtils.GetResolutionOrder( this.ToolbarsManager ).UseControlInfo )
				{
					// For real items, ListToolItem is not null-checked here; it must exist when
					// control info is used.
					if ( ! this.IsSpecialEntry )
						this.ListToolItem.Appearance.MergeData( ref appearance, ref flags );
				}

				this.ResolveAppearance( ref appearance, ref flags, this.DrawAsActive );
			}

			return this.GetTextSize( ref appearance );
		}
		#endregion // GetTextSize

		#region GetTextSize(ref AppearanceData appearance)

		protected internal override Size GetTextSize( ref Infragistics.Win.AppearanceData appearance )
		{
			return this.MeasureString( ref appearance, null, this.Text );
		}

		#endregion // GetTextSize(ref AppearanceData appearance)

		#region ImageList
		
		protected internal override ImageList ImageList
		{
			get
			{
				ListTool listTool = this.ListTool;

				// This does not check for null, so it throws if the underlying tool is not a
				// ListTool.
				return listTool.ImageList;
			}
		}
		#endregion

		#region IncrementClickCount

		/// <summary>
		/// Method that should be called when the tool is clicked.
		/// </summary>
		/// <returns>The number of clicks on the tool.</returns>		
		protected internal override int IncrementClickCount()
		{
			return base.IncrementClickCount();
		}
		#endregion IncrementClickCount

		#region IsBeingCustomized

		protected internal override bool IsBeingCustomized
		{
			get
			{
				return this.isBeingCustomized;
			}
			set
			{
				this.isBeingCustomized = value;

				if (value)
				{
					// set this to display the drag border
					//
					this.ToolbarsManager.ToolBeingCustomized = this.Tool;
				}
			}
		}
		#endregion //IsBeingCustomized

		#region IsCheckedAsVisible
		
		/// <summary>
		/// Gets a value indicating whether a menu item will appear checked even 
		/// if is not checked or expanded
		/// </summary>
		protected internal override bool IsCheckedAsVisible
		{
			get
			{
				return
					this.ListTool != null && 
					this.ListTool.DisplayCheckmark &&
					this.ListToolItem != null &&
					this.ListToolItem == this.ListTool.SelectedItem;
			}
		}
		#endregion

		#region IsFirstInGroup
		
		protected internal override bool IsFirstInGroup
		{
			get
			{
				// This is used by topmenu and mdi window tools
				// to ensure that the first items encountered
				// in the menu are in separate groups.
				//
				if ( this.forceFirstInGroup )
					return true;

				// Apart from a forced group start, only the first real item (index 0) can begin a
				// group.
				if ( this.listToolItemIndex != 0 )
					return false;

				// ok we know that the item is the first item in
				// the list tool. if we are displaying the mdi window
				// list, then we want to check to see if it has any
				// menu commands with visible space.
				//
				MdiWindowListTool mdiWindowList = this.MdiWindowListTool;

				// The first item starts a new group when MDI window commands are shown above it,
				// so the commands and the window list are separated.
				if ( mdiWindowList != null &&
					mdiWindowList.HasVisibleMenuCommands )
					return true;

				return this.ListTool.IsFirstInGroupResolved;
			}
		}
		#endregion

		#region IsOpen
		
		protected internal override bool IsOpen
		{
			get
			{
				return false;
			}
		}
		#endregion // IsOpen

		#region IsPopup
		protected internal override bool IsPopup
		{
			get
			{
				return false;
			}
		}
		#endregion // IsPopup

		#region IsSameMenuItem
		internal override bool IsSameMenuItem(MenuItemBase menuItem)
		{
			if ( ! base.IsSameMenuItem(menuItem) )
				return false;

			ListToolMenuItem btnToolMenuItem = menuItem as ListToolMenuItem;

			// Two menu items match only if the base check passes and both resolve to the same
			// ListToolItem. Two special entries both resolve to null, so they compare equal if the
			// base check passes.
			return null != btnToolMenuItem && ( this.ListToolItem == btnToolMenuItem.ListToolItem );
		}

		#endregion // IsSameMenuItem

		#region Padding
		protected internal override System.Drawing.Size Padding 
		{
			get
			{
                ToolBase toolBase = this.Tool;
                if (toolBase != null && toolBase.OwnerIsApplicationMenu2010NavigationMenu)
                    return new Size(0, 3);

				return base.Padding;
			}
		}
		#endregion //Padding

		#region RecentlyUsed
		protected internal override bool RecentlyUsed
		{
			get
			{
                return true;
            }
		}
		#endregion // RecentlyUsed

		#region ResolveAppearance

		protected internal override void ResolveAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps, bool drawAsActive )
		{
			// If the underlying tool is not a ListTool, the appearance is left exactly as it was
			// passed in.
			ListTool listTool = this.Tool.UnderlyingTool as ListTool;

			if ( listTool != null )
			{
				// Use ListTool's ResolveAppearance so the item's appearance
				// is resolved based on the ImageAndText or Text depending on the settings.
				//
				listTool.ResolveAppearance( this.listToolItemIndex, ref appearance, ref requestedProps, 
					drawAsActive, this.DrawAsPressed );
			}
		}
		#endregion

		#region ShortcutText
		protected internal override string ShortcutText
		{
			get
			{
				return string.Empty;
			}
		}
		#endregion // ShortcutText

		#region Text
		protected internal override string Text 
		{
			get 
			{
				ListTool listTool = this.ListTool;

				if ( null == listTool )
					return string.Empty;

				return listTool.GetItemText( this.listToolItemIndex );
			}
		}
		#endregion

		#region GetTextAreaSize

		protected internal override System.Drawing.Size GetTextAreaSize( int widthConstraint )
		{
			System.Drawing.Size size = base.GetTextAreaSize( widthConstraint );

			int minWidth = this.ListTool.MinWidthResolved;
			int maxWidth = this.ListTool.MaxWidthResolved;

			if ( this.ListTool.HasInstanceProps && this.ListTool.InstanceProps.ShouldSerializeWidth() )
				size.Width = this.ListTool.InstanceProps.Width;
			else if ( this.ListTool.SharedProps.ShouldSerializeWidth() )
				size.Width = this.ListTool.SharedProps.Width;

			// Any explicit width, whether from instance props or shared props, is still clamped to
			// the resolved minimum. A maximum of 0 or less means there is no upper limit. For
			// example, with a minimum of 50 and a maximum of 0, a width of 30 becomes 50 and a
			// width of 900 stays 900.
			if ( size.Width < minWidth )
				size.Width = minWidth;
			else if ( size.Width > maxWidth && maxWidth > 0 )
				size.Width = maxWidth;

			return size;
		}
		#endregion // GetTextAreaSize
	
		#region Tool
		
		protected internal override ToolBase Tool 
		{
			get 
			{
				return base.Tool;
			}
		}
		#endregion Tool

		#endregion // Public Members

		#region Base Class Overrides

			// Overrode methods so MdiWindowListTools can handle notification badges.
			//
			#region Notification Badge Provider Stuff
			
			#region GetMenuItemNotificationBadgeOwner
			
		protected override Infragistics.Win.Notifications.INotificationBadgeSettingsOwner GetMenuItemNotificationBadgeOwner( )
		{
			// MDI window lists take badge settings from the displayed tool, not from the
			// individual item, because their item values are windows.
			if ( null != this.MdiWindowListTool )
                return this.MdiWindowListTool.ToolBeingDisplayed;

			return this.ListToolItem;
		}

		#endregion // GetMenuItemNotificationBadgeOwner
		
			#region GetMenuItemNotificationBadgeText

		protected override string GetMenuItemNotificationBadgeText( )
		{
			// This does not check for null, unlike the settings method below, so it throws when
			// there is no provider, for example on a special entry of a plain list tool.
			return this.NotificationBadgeProvider.NotificationBadgeText;
		}

		#endregion // GetMenuItemNotificationBadgeText
		
			#region GetMenuItemNotificationBadgeSettingsResolved

		protected override Infragistics.Win.Notifications.NotificationBadgeSettingsResolved GetMenuItemNotificationBadgeSettingsResolved( )
		{
			Infragistics.Win.Notifications.INotificationBadgeProvider notificationBadgeProvider = this.NotificationBadgeProvider;
			return null != notificationBadgeProvider 
				? notificationBadgeProvider.NotificationBadgeSettingsResolved : null;
		}

		#endregion // GetMenuItemNotificationBadgeSettingsResolved

			#endregion // Notification Badge Provider Stuff

		#endregion //Base Class Overrides	
	
		#region Private/Internal Methods
		#region Properties
		#region Misc

		internal bool ForceFirstInGroup
		{
			get { return this.forceFirstInGroup; }
			set { this.forceFirstInGroup = value; }
		}
		#endregion

		#region Hiearchy
		
		#region NotificationBadgeProvider

		private Infragistics.Win.Notifications.INotificationBadgeProvider NotificationBadgeProvider
		{
			get
			{
				if (null != this.MdiWindowListTool)
					return this.MdiWindowListTool.ToolBeingDisplayed;
				
				return this.ListToolItem;
			}
		}
		#endregion // NotificationBadgeProvider

		internal int ListToolItemIndex
		{
			get
			{
				return this.listToolItemIndex;
			}
		}

		#region IsArrangeIconsEntry
		private bool IsArrangeIconsEntry
		{
			get
			{
				return this.listToolItemIndex == ListToolMenuItem.ARRANGEICONS_ENTRY;
			}
		}
		#endregion //IsArrangeIconsEntry

		#region IsCascadeEntry
		private bool IsCascadeEntry
		{
			get
			{
				return this.listToolItemIndex == ListToolMenuItem.CASCADE_ENTRY;
			}
		}
		#endregion //IsCascadeEntry
		
		#region IsCloseWindowsEntry
		private bool IsCloseWindowsEntry
		{
			get
			{
				return this.listToolItemIndex == ListToolMenuItem.CLOSEWINDOWS_ENTRY;
			}
		}
		#endregion //IsCloseWindowsEntry

		#region IsMinimizeEntry
		private bool IsMinimizeEntry
		{
			get
			{
				return this.listToolItemIndex == ListToolMenuItem.MINIMIZE_ENTRY;
			}
		}
		#endregion //IsMinimizeEntry

		#region IsMoreItemsEntry
		private bool IsMoreItemsEntry
		{
			get
			{
				return this.listToolItemIndex == ListToolMenuItem.MOREITEMS_ENTRY;
			}
		}
		#endregion //IsMoreItemsEntry

		#region IsSpecialEntry

		private bool IsSpecialEntry
		{
			get
			{
				return this.listToolItemIndex < -1;
			}
		}
		#endregion //IsSpecialEntry

		#region IsTileHorizontalEntry
		private bool IsTileHorizontalEntry
		{
			get
			{
				return this.listToolItemIndex == ListToolMenuItem.TILEHORIZONTAL_ENTRY;
			}
		}
		#endregion //IsTileHorizontalEntry

		#region IsTileVerticalEntry
		private bool IsTileVerticalEntry
		{
			get
			{
				return this.listToolItemIndex == ListToolMenuItem.TILEVERTICAL_ENTRY;
			}
		}
		#endregion //IsTileVerticalEntry
		
		#region ListTool

		private ListTool ListTool
		{
			get
			{
				if (this.Tool == null)
					return null;

				return this.Tool.UnderlyingTool as ListTool;
			}
		}

		#endregion //ListTool
		#region ListToolItem

		private ListToolItem ListToolItem
		{
			get
			{
				if ( this.IsSpecialEntry )
					return null;

				// Bounds are checked against the live collection, so a stale index left over from
				// a removed item yields null instead of throwing.
				if ( this.listToolItemIndex < 0 || this.listToolItemIndex >= this.ListTool.ListToolItems.Count )
					return null;
				
				return this.ListTool.ListToolItems[this.listToolItemIndex];
			}
		}

		#endregion // ListToolItem

		#region MdiWindowListTool

		private MdiWindowListTool MdiWindowListTool
		{
			get
			{
				if ( this.Tool == null )
					return null;

				return this.Tool.UnderlyingTool as MdiWindowListTool;
			}
		}

		#endregion //MdiWindowListTool

		#endregion // Hiearchy
		#endregion //Properties
		#endregion // Private/Internal Methods			
	}
}
