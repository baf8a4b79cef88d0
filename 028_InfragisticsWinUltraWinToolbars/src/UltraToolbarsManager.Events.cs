#pragma warning disable 1591




using System;
using System.Windows.Forms;






using System.ComponentModel;
using System.ComponentModel.Design;





using System.Security.Permissions;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Shared.Serialization;
using Microsoft.Win32;








namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// <p class="body">A component used to create toolbars, ribbon style ui and menus that optionally users can customize or arrange or add to at runtime.</p>
	/// <p class="body">The UltraToolbarsManager has special features for converting text based menus to what are traditionally called picture menus and toolbars. You can add images to menu items and arrange them in visually pleasing ways. The Toolbars Manager can be used to create Office 97/2000-like User Interfaces in your applications.</p>
	/// </summary>
    public partial class UltraToolbarsManager : UltraComponentControlManagerBase, IUltraLicensedComponent, System.ComponentModel.ISupportInitialize, IToolsCollectionOwner, System.ComponentModel.IExtenderProvider, System.Windows.Forms.IMessageFilter, IImageListProvider, IPopupItemProvider, IToolbarsManager, ICodeDomSerializableEX, IValidatorClient, System.Configuration.IPersistComponentSettings, IHandleUserPreferenceChanged, Infragistics.Win.Notifications.INotificationBadgeSettingsOwner
    {
        #region Events

		#region AfterToolEnterEditMode

		/// <summary>
		/// <p class="body"> Occurs after a tool is put into edit mode.</p>
		/// </summary>
		/// <remarks>
		/// <p class="body">The AfterToolEnterEditMode event occurs when a Tool is put into edit mode either programmatically or by a user.</p>
		/// </remarks>
		/// <seealso cref="UltraToolbarsManager.ToolKeyDown"/>
		/// <seealso cref="UltraToolbarsManager.ToolKeyPress"/>
		/// <seealso cref="UltraToolbarsManager.ToolKeyUp"/>
		/// <seealso cref="UltraToolbarsManager.BeforeToolEnterEditMode"/>
		/// <seealso cref="UltraToolbarsManager.BeforeToolExitEditMode"/>
		/// <seealso cref="UltraToolbarsManager.AfterToolExitEditMode"/>
		/// <seealso cref="AfterToolEnterEditModeEventArgs"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolEnterEditMode")]
		public event AfterToolEnterEditModeEventHandler AfterToolEnterEditMode
		{
			add
			{
				this.Events.AddHandler (UltraToolbarsManager.EVENT_AFTERTOOLENTEREDITMODE, value);
			}
			remove
			{
				this.Events.RemoveHandler (UltraToolbarsManager.EVENT_AFTERTOOLENTEREDITMODE, value);
			}
		}

		#endregion //AfterToolEnterEditMode

		#region AfterToolExitEditMode

		/// <summary>
		/// <p class="body"> Occurs after a tool is taken out of edit mode.</p>
		/// </summary>
		/// <remarks>
		/// <p class="body">The AfterToolExitEditMode event occurs when a Tool exits edit mode.</p>
		/// </remarks>
		/// <seealso cref="UltraToolbarsManager.ToolKeyDown"/>
		/// <seealso cref="UltraToolbarsManager.ToolKeyPress"/>
		/// <seealso cref="UltraToolbarsManager.ToolKeyUp"/>
		/// <seealso cref="UltraToolbarsManager.BeforeToolEnterEditMode"/>
		/// <seealso cref="UltraToolbarsManager.BeforeToolExitEditMode"/>
		/// <seealso cref="UltraToolbarsManager.AfterToolEnterEditMode"/>
		/// <seealso cref="AfterToolExitEditModeEventArgs"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolExitEditMode")]
		public event AfterToolExitEditModeEventHandler AfterToolExitEditMode
		{
			add
			{
				this.Events.AddHandler (UltraToolbarsManager.EVENT_AFTERTOOLEXITEDITMODE, value);
			}
			remove
			{
				this.Events.RemoveHandler (UltraToolbarsManager.EVENT_AFTERTOOLEXITEDITMODE, value);
			}
		}

		#endregion //AfterToolExitEditMode

		#region AfterToolbarReset

		/// <summary>
		/// <p class="body"> Occurs after a toolbar is reset.</p>
		/// </summary>
		/// <remarks>
		/// <p class="body">The AfterToolbarReset event occurs when a toolbar is reset by the user using the Customize dialog.</p>
		/// </remarks>
		/// <seealso cref="UltraToolbarsManager.BeforeToolbarReset"/>
		/// <seealso cref="ToolbarEventArgs"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolbarReset")]
		public event ToolbarEventHandler AfterToolbarReset
		{
			add
			{
				this.Events.AddHandler (UltraToolbarsManager.EVENT_AFTERTOOLBARRESET, value);
			}
			remove
			{
				this.Events.RemoveHandler (UltraToolbarsManager.EVENT_AFTERTOOLBARRESET, value);
			}
		}

		#endregion //AfterToolbarReset
        
		#region BeforeComponentReset

		/// <summary>
		/// <p class="body"> Occurs before the Component is reset.</p>
		/// </summary>
		/// <remarks>
		/// <p class="body">The BeforeComponentReset event occurs when the UltraToolbarsManager is reset via the Customize dialog.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraToolbarsManager_E_BeforeComponentReset")]
		public event System.ComponentModel.CancelEventHandler BeforeComponentReset
		{
			add
			{
				this.Events.AddHandler (UltraToolbarsManager.EVENT_BEFORECOMPONENTRESET, value);
			}
			remove
			{
				this.Events.RemoveHandler (UltraToolbarsManager.EVENT_BEFORECOMPONENTRESET, value);
			}
		}

		#endregion //BeforeComponentReset

		#region BeforeDisplayCustomizeDialog

		/// <summary>
		/// <p class="body"> Occurs before the Customize dialog is displayed.</p>
		/// </summary>
		/// <remarks>
		/// <p class="body">The BeforeDisplayCustomizeDialog event occurs when a Customize dialog is about to be displayed.</p>
		/// </remarks>
		/// <seealso cref="BeforeDisplayCustomizeDialogEventArgs"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_BeforeDisplayCustomizeDialog")]
		public event BeforeDisplayCustomizeDialogEventHandler BeforeDisplayCustomizeDialog
		{
			add
			{
				this.Events.AddHandler (UltraToolbarsManager.EVENT_BEFOREDISPLAYCUSTOMIZEDIALOG, value);
			}
			remove
			{
				this.Events.RemoveHandler (UltraToolbarsManager.EVENT_BEFOREDISPLAYCUSTOMIZEDIALOG, value);
			}
		}

		#endregion //BeforeDisplayCustomizeDialog

		#region BeforeDisplayMoreItemsDialog

		/// <summary>
		/// <p class="body"> Occurs before a MenuTool's or a PopupToolbarsTool's more items dialog is displayed.</p>
		/// </summary>
		/// <remarks>
		/// <p class="body">The BeforeDisplayMoreItemsDialog event occurs when more items dialog is about to be displayed.</p>
		/// </remarks>
		/// <seealso cref="CancelableToolEventArgs"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_BeforeDisplayMoreItemsDialog")]
		public event CancelableToolEventHandler BeforeDisplayMoreItemsDialog
		{
			add
			{
				this.Events.AddHandler (UltraToolbarsManager.EVENT_BEFOREDISPLAYMOREITEMSDIALOG, value);
			}
			remove
			{
				this.Events.RemoveHandler (UltraToolbarsManager.EVENT_BEFOREDISPLAYMOREITEMSDIALOG, value);
			}
		}

		#endregion //BeforeDisplayMoreItemsDialog

        #region BeforeApplicationMenuDropDown

        /// <summary>
        /// Occurs before the Application menu drop-down is displayed.
        /// </summary>
        [LocalizedDescription("LD_MouseHookEventArgs_E_BeforeApplicationMenuDropDown")]
        public event System.ComponentModel.CancelEventHandler BeforeApplicationMenuDropDown
        {
            add
            {
                // This event is stored under the key EVENT_BEFOREFILEMENUDROPDOWN, so anything
                // raising it must use that key, not one named after the event.
                this.Events.AddHandler(UltraToolbarsManager.EVENT_BEFOREFILEMENUDROPDOWN, value);
            }
            remove
            {
                this.Events.RemoveHandler(UltraToolbarsManager.EVENT_BEFOREFILEMENUDROPDOWN, value);
            }
        }

        #endregion //BeforeApplicationMenuDropDown

        #region BeforeMiniToolbarShown

        /// <summary>
		/// Occurs immediately before the <see cref="MiniToolbarsSettings.MiniToolbar"/> is shown.
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_BeforeMiniToolbarShown")]
		public event BeforeMiniToolbarShownEventHandler BeforeMiniToolbarShown
		{
			add
			{
				this.Events.AddHandler( UltraToolbarsManager.EVENT_BEFOREMINITOOLBARSHOWN, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraToolbarsManager.EVENT_BEFOREMINITOOLBARSHOWN, value );
			}
		}

		#endregion // BeforeMiniToolbarShown

		#region BeforeNavigation

		/// <summary>
		/// Occurs before a navigation takes place.
		/// </summary>
		/// <seealso cref="BeforeNavigationEventArgs"/>
		/// <seealso cref="BeforeNavigationEventHandler"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_BeforeNavigation")]
		public event BeforeNavigationEventHandler BeforeNavigation
		{
			add
			{
				this.Events.AddHandler( UltraToolbarsManager.EVENT_BEFORENAVIGATION, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraToolbarsManager.EVENT_BEFORENAVIGATION, value );
			}
		}

		#endregion // BeforeNavigation

        #region BeforeRibbonGroupDropDown

		/// <summary>
		/// Occurs before a <see cref="RibbonGroup">Ribbon Group's</see> drop-down area is shown.
		/// </summary>
		/// <seealso cref="RibbonGroup"/>
		/// <seealso cref="RibbonGroupsCollection"/>
		/// <seealso cref="BeforeRibbonGroupDropDownEventArgs"/>
		/// <seealso cref="BeforeRibbonGroupDropDownEventHandler"/>
		[LocalizedDescription("LD_MouseHookEventArgs_E_BeforeRibbonGroupDropDown")]
		public event BeforeRibbonGroupDropDownEventHandler BeforeRibbonGroupDropDown
		{
			add
			{
				this.Events.AddHandler( UltraToolbarsManager.EVENT_BEFORERIBBONGROUPDROPDOWN, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraToolbarsManager.EVENT_BEFORERIBBONGROUPDROPDOWN, value );
			}
		}

		#endregion //BeforeRibbonGroupDropDown

		#region BeforeRibbonTabDropDown

		/// <summary>
		/// Occurs before a <see cref="RibbonTab">Ribbon Tab's</see> drop-down area is shown.
		/// </summary>
		/// <seealso cref="RibbonTab"/>
		/// <seealso cref="RibbonTabCollection"/>
		/// <seealso cref="BeforeRibbonTabDropDownEventArgs"/>
		/// <seealso cref="BeforeRibbonTabDropDownEventHandler"/>
		[LocalizedDescription("LD_MouseHookEventArgs_E_BeforeRibbonTabDropDown")]
		public event BeforeRibbonTabDropDownEventHandler BeforeRibbonTabDropDown
		{
			add
			{
				this.Events.AddHandler( UltraToolbarsManager.EVENT_BEFORERIBBONTABDROPDOWN, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraToolbarsManager.EVENT_BEFORERIBBONTABDROPDOWN, value );
			}
		}

		#endregion //BeforeRibbonTabDropDown

		#region BeforeRibbonTabSelected

		/// <summary>
		/// Fires before the selected ribbon tab changes
		/// </summary>
		/// <seealso cref="RibbonTab"/>
		/// <seealso cref="BeforeRibbonTabSelectedEventArgs"/>
		/// <seealso cref="BeforeRibbonTabSelectedEventHandler"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_BeforeRibbonTabSelected")]
		public event BeforeRibbonTabSelectedEventHandler BeforeRibbonTabSelected
		{
			add
			{
				this.Events.AddHandler( UltraToolbarsManager.EVENT_BEFORERIBBONTABSELECTED, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraToolbarsManager.EVENT_BEFORERIBBONTABSELECTED, value );
			}
		}

		#endregion //BeforeRibbonTabSelected

		#region BeforeShortcutKeyProcessed

		/// <summary>
		/// Occurs before the key associated with a Tool's shortcut is processed.
		/// </summary>
		/// <seealso cref="UltraToolbarsManager.AfterToolEnterEditMode"/>
		/// <seealso cref="UltraToolbarsManager.BeforeToolEnterEditMode"/>
		/// <seealso cref="UltraToolbarsManager.BeforeToolExitEditMode"/>
		/// <seealso cref="UltraToolbarsManager.AfterToolExitEditMode"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_BeforeShortcutKeyProcessed")]
		public event BeforeShortcutKeyProcessedEventHandler BeforeShortcutKeyProcessed
		{
			add
			{
				this.Events.AddHandler (UltraToolbarsManager.EVENT_BEFORESHORTCUTKEYPROCESSED, value);
			}
			remove
			{
				this.Events.RemoveHandler (UltraToolbarsManager.EVENT_BEFORESHORTCUTKEYPROCESSED, value);
			}
		}

		#endregion //BeforeShortcutKeyProcessed
                
		#region BeforeTaskPaneToolSelected

		/// <summary>
		/// Occurs before a taskpane tool in a ribbon tab's group is selected.
		/// </summary>
		/// <remarks>
		/// <p class="body"> This event occurs before a taskpane tool in a ribbon tab's group is selected.</p>
		/// <p class="body"> When a taskpane tool in a ribbon tab's ribbon group is selected the tool displays all of the relevant content that it owns.</p>
		/// </remarks>
		/// <seealso cref="UltraToolbarsManager.AfterToolEnterEditMode"/>
		/// <seealso cref="UltraToolbarsManager.AfterToolExitEditMode"/>
		/// <seealso cref="BeforeTaskPaneToolSelectedEventArgs"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_BeforeTaskPaneToolSelected")]
		public event BeforeTaskPaneToolSelectedEventHandler BeforeTaskPaneToolSelected
		{
			add
			{
				this.Events.AddHandler (UltraToolbarsManager.EVENT_BEFORETASKPANETOOLSELECTED, value);
			}
			remove
			{
				this.Events.RemoveHandler (UltraToolbarsManager.EVENT_BEFORETASKPANETOOLSELECTED, value);
			}
		}
		#endregion //BeforeTaskPaneToolSelected

		#region BeforeToolActivate

		/// <summary>
		/// <p class="body">Occurs before a tool is activated.</p>
		/// </summary>
		/// <seealso cref="UltraToolbarsManager.AfterToolEnterEditMode"/>
		/// <seealso cref="UltraToolbarsManager.AfterToolExitEditMode"/>
		/// <seealso cref="UltraToolbarsManager.BeforeToolEnterEditMode"/>
		/// <seealso cref="UltraToolbarsManager.BeforeToolExitEditMode"/>
		/// <seealso cref="CancelableToolEventArgs"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_BeforeToolActivate")]
		public event CancelableToolEventHandler BeforeToolActivate
		{
			add
			{
				this.Events.AddHandler (UltraToolbarsManager.EVENT_BEFORETOOLACTIVATE, value);
			}
			remove
			{
				this.Events.RemoveHandler (UltraToolbarsManager.EVENT_BEFORETOOLACTIVATE, value);
			}
		}
		#endregion //BeforeToolActivate

		#region BeforeToolbarListDropdown

		/// <summary>
		/// <p class="body">Occurs before the dropdown list for ToolbarsListTool is displayed.</p>
		/// </summary>
		/// <seealso cref="UltraToolbarsManager.AfterToolEnterEditMode"/>
		/// <seealso cref="UltraToolbarsManager.AfterToolExitEditMode"/>
		/// <seealso cref="UltraToolbarsManager.BeforeToolEnterEditMode"/>
		/// <seealso cref="UltraToolbarsManager.BeforeToolExitEditMode"/>
		/// <seealso cref="BeforeToolbarListDropdownEventArgs"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_BeforeToolbarListDropdown")]
		public event BeforeToolbarListDropdownEventHandler BeforeToolbarListDropdown
		{
			add
			{
				this.Events.AddHandler (UltraToolbarsManager.EVENT_BEFORETOOLBARLISTDROPDOWN, value);
			}
			remove
			{
				this.Events.RemoveHandler (UltraToolbarsManager.EVENT_BEFORETOOLBARLISTDROPDOWN, value);
			}
		}

		#endregion //BeforeToolbarListDropdown

		#region BeforeToolbarReset

		/// <summary>
		/// <p class="body">Occurs before a toolbar is reset.</p>
		/// </summary>
		/// <seealso cref="UltraToolbarsManager.AfterToolbarReset"/>
		/// <seealso cref="CancelableToolbarEventArgs"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_BeforeToolbarReset")]
		public event CancelableToolbarEventHandler BeforeToolbarReset
		{
			add
			{
				this.Events.AddHandler (UltraToolbarsManager.EVENT_BEFORETOOLBARRESET, value);
			}
			remove
			{
				this.Events.RemoveHandler (UltraToolbarsManager.EVENT_BEFORETOOLBARRESET, value);
			}
		}
		#endregion //BeforeToolbarReset
		                    
		#region BeforeToolDragBegin

		/// <summary>
		/// Occurs before a tool is to be dragged.
		/// </summary>
		/// <seealso cref="UltraToolbarsManager.AfterToolEnterEditMode"/>
		/// <seealso cref="UltraToolbarsManager.AfterToolExitEditMode"/>
		/// <seealso cref="UltraToolbarsManager.BeforeToolEnterEditMode"/>
		/// <seealso cref="UltraToolbarsManager.BeforeToolExitEditMode"/>
		/// <seealso cref="CancelableToolEventArgs"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_BeforeToolDragBegin")]
		public event CancelableToolEventHandler BeforeToolDragBegin
		{
			add
			{
				this.Events.AddHandler (UltraToolbarsManager.EVENT_BEFORETOOLDRAGBEGIN, value);
			}
			remove
			{
				this.Events.RemoveHandler (UltraToolbarsManager.EVENT_BEFORETOOLDRAGBEGIN, value);
			}
		}
		#endregion //BeforeToolDragBegin
		
		#region BeforeToolDropdown

		/// <summary>
		/// <p class="body">Occurs before the dropdown list for a StateButtonTool or ComboBoxTool is displayed.</p>
		/// </summary>
		/// <seealso cref="UltraToolbarsManager.AfterToolEnterEditMode"/>
		/// <seealso cref="UltraToolbarsManager.AfterToolExitEditMode"/>
		/// <seealso cref="UltraToolbarsManager.BeforeToolEnterEditMode"/>
		/// <seealso cref="UltraToolbarsManager.BeforeToolExitEditMode"/>
		/// <seealso cref="BeforeToolDropdownEventArgs"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_BeforeToolDropdown")]
		public event BeforeToolDropdownEventHandler BeforeToolDropdown
		{
			add
			{
				this.Events.AddHandler (UltraToolbarsManager.EVENT_BEFORETOOLDROPDOWN, value);
			}
			remove
			{
				this.Events.RemoveHandler (UltraToolbarsManager.EVENT_BEFORETOOLDROPDOWN, value);
			}
		}

		#endregion //BeforeToolDropdown

		#region BeforeToolEnterEditMode

		/// <summary>
		/// <p class="body">Occurs before a tool is put into edit mode.</p>
		/// </summary>
		/// <remarks>
		/// <p class="body">The BeforeToolEnterEditMode event occurs when a Tool is put into edit mode either programmatically or by a user.</p>
		/// </remarks>
		/// <seealso cref="UltraToolbarsManager.ToolKeyDown"/>
		/// <seealso cref="UltraToolbarsManager.ToolKeyPress"/>
		/// <seealso cref="UltraToolbarsManager.ToolKeyUp"/>
		/// <seealso cref="UltraToolbarsManager.AfterToolEnterEditMode"/>
		/// <seealso cref="UltraToolbarsManager.BeforeToolExitEditMode"/>
		/// <seealso cref="UltraToolbarsManager.AfterToolExitEditMode"/>
		/// <seealso cref="BeforeToolEnterEditModeEventArgs"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_BeforeToolEnterEditMode")]
		public event BeforeToolEnterEditModeEventHandler BeforeToolEnterEditMode
		{
			add
			{
				this.Events.AddHandler (UltraToolbarsManager.EVENT_BEFORETOOLENTEREDITMODE, value);
			}
			remove
			{
				this.Events.RemoveHandler (UltraToolbarsManager.EVENT_BEFORETOOLENTEREDITMODE, value);
			}
		}

		#endregion //BeforeToolEnterEditMode

		#region BeforeToolExitEditMode

		/// <summary>
		/// <p class="body">Occurs before a tool is taken out of edit mode.</p>
		/// </summary>
		/// <remarks>
		/// <p class="body">The BeforeToolExitEditMode event occurs when a Tool exits edit mode.</p>
		/// </remarks>
		/// <seealso cref="UltraToolbarsManager.ToolKeyDown"/>
		/// <seealso cref="UltraToolbarsManager.ToolKeyPress"/>
		/// <seealso cref="UltraToolbarsManager.ToolKeyUp"/>
		/// <seealso cref="UltraToolbarsManager.AfterToolEnterEditMode"/>
		/// <seealso cref="UltraToolbarsManager.BeforeToolEnterEditMode"/>
		/// <seealso cref="UltraToolbarsManager.AfterToolExitEditMode"/>
		/// <seealso cref="BeforeToolExitEditModeEventArgs"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_BeforeToolExitEditMode")]
		public event BeforeToolExitEditModeEventHandler BeforeToolExitEditMode
		{
			add
			{
				this.Events.AddHandler (UltraToolbarsManager.EVENT_BEFORETOOLEXITEDITMODE, value);
			}
			remove
			{
				this.Events.RemoveHandler (UltraToolbarsManager.EVENT_BEFORETOOLEXITEDITMODE, value);
			}
		}

		#endregion //BeforeToolExitEditMode	
        
		#region GalleryToolActiveItemChange

		/// <summary>
		/// The event that fires when a GalleryTool's active item has changed either programatically or by the users.
		/// </summary>
		/// <seealso cref="GalleryToolItemEventArgs"/>
		/// <seealso cref="GalleryToolItemEventHandler"/>
		[LocalizedDescription("LD_MouseHookEventArgs_E_GalleryToolActiveItemChange")]
		public event GalleryToolItemEventHandler GalleryToolActiveItemChange
		{
			add
			{
				this.Events.AddHandler (UltraToolbarsManager.EVENT_GALLERYTOOLACTIVEITEMCHANGE, value);
			}
			remove
			{
				this.Events.RemoveHandler (UltraToolbarsManager.EVENT_GALLERYTOOLACTIVEITEMCHANGE, value);
			}
		}

		#endregion //GalleryToolActiveItemChange	

		#region GalleryToolFilterChange

		/// <summary>
		/// The event that fires when the filter list on the gallery group drop-down (as shown by the Ribbon) has changed.
		/// </summary>
		[LocalizedDescription("LD_MouseHookEventArgs_E_GalleryToolFilterChange")]
		public event GalleryToolFilterChangeEventHandler GalleryToolFilterChange
		{
			add
			{
				this.Events.AddHandler( UltraToolbarsManager.EVENT_GALLERYTOOLFILTERCHANGE, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraToolbarsManager.EVENT_GALLERYTOOLFILTERCHANGE, value );
			}
		}

		#endregion //GalleryToolFilterChange

		#region GalleryToolItemClick

		/// <summary>
		/// The event that fires when an item in the GalleryTool is clicked.
		/// </summary>
		/// <seealso cref="GalleryToolItemEventArgs"/>
		/// <seealso cref="GalleryToolItemEventHandler"/>
		[LocalizedDescription("LD_MouseHookEventArgs_E_GalleryToolItemClick")]
		public event GalleryToolItemEventHandler GalleryToolItemClick
		{
			add
			{
				this.Events.AddHandler (UltraToolbarsManager.EVENT_GALLERYTOOLITEMCLICK, value);
			}
			remove
			{
				this.Events.RemoveHandler (UltraToolbarsManager.EVENT_GALLERYTOOLITEMCLICK, value);
			}
		}

		#endregion //GalleryToolItemClick

		#region QuickAccessToolbarModified

		/// <summary>
		/// The event that fires when the user modifies the Quick access toobar (via the Ribbon's customization dialog).
		/// </summary>
		/// <seealso cref="UltraToolbarsManager.BeforeRibbonCustomizationDialogDisplayed"/>
		/// <seealso cref="UltraToolbarsManager.AfterRibbonCustomizationDialogClosed"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_QuickAccessToolbarModified")]
		public event QuickAccessToolbarModifiedEventHandler QuickAccessToolbarModified
		{
			add
			{
				this.Events.AddHandler( UltraToolbarsManager.EVENT_QUICKACCESSTOOLBARMODIFIED, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraToolbarsManager.EVENT_QUICKACCESSTOOLBARMODIFIED, value );
			}
		}

		#endregion //QuickAccessToolbarModified
				
		#region TaskPaneToolResize

		/// <summary>
		/// Occurs when the taskpane tool has resized.
		/// </summary>
		/// <remarks>
		/// <p class="body"> This event occurs when the taskpane tool has resized.</p>
		/// </remarks>
		/// <seealso cref="UltraToolbarsManager.AfterToolEnterEditMode"/>
		/// <seealso cref="UltraToolbarsManager.AfterToolExitEditMode"/>
		/// <seealso cref="TaskPaneToolResizeEventArgs"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_TaskPaneToolResize")]
		public event TaskPaneToolResizeEventHandler TaskPaneToolResize
		{
			add
			{
				this.Events.AddHandler (UltraToolbarsManager.EVENT_TASKPANETOOLRESIZE, value);
			}
			remove
			{
				this.Events.RemoveHandler (UltraToolbarsManager.EVENT_TASKPANETOOLRESIZE, value);
			}
		}

		#endregion //TaskPaneToolResize

		#region TearawayToolbarCreated

		/// <summary>
		/// <p class="body">Occurs after a Tearaway toolbar has been created as the result of a drag operation performed by the user.</p>
		/// </summary>
		/// <remarks>
		/// <p class="body">The TearawayToolbarCreated event occurs when a Tearaway toolbar has been created as the result of a drag operation performed by the user.</p>
		/// </remarks>
		/// <seealso cref="UltraToolbarsManager.ToolbarModified"/>
		/// <seealso cref="TearawayToolbarCreatedEventArgs"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_TearawayToolbarCreated")]
		public event TearawayToolbarCreatedEventHandler TearawayToolbarCreated
		{
			add
			{
				this.Events.AddHandler (UltraToolbarsManager.EVENT_TEARAWAYTOOLBARCREATED, value);
			}
			remove
			{
				this.Events.RemoveHandler (UltraToolbarsManager.EVENT_TEARAWAYTOOLBARCREATED, value);
			}
		}

		#endregion //TearawayToolbarCreated
		
		#region ToolbarModified

		/// <summary>
		/// <p class="body">Occurs when a toolbar is modified by the user.</p>
		/// </summary>
		/// <remarks>
		/// <p class="body">The ToolbarModified event occurs when a user causes a Toolbar to be modified via the Customize dialog.</p>
		/// </remarks>
		/// <seealso cref="UltraToolbarsManager.TearawayToolbarCreated"/>
		/// <seealso cref="ToolbarModifiedEventArgs"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_ToolbarModified")]
		public event ToolbarModifiedEventHandler ToolbarModified
		{
			add
			{
				this.Events.AddHandler (UltraToolbarsManager.EVENT_TOOLBARMODIFIED, value);
			}
			remove
			{
				this.Events.RemoveHandler (UltraToolbarsManager.EVENT_TOOLBARMODIFIED, value);
			}
		}

		#endregion //ToolbarModified	
                
		#region ToolClick

		/// <summary>
		/// <p class="body">Occurs when a tool is clicked.</p>
		/// </summary>
		/// <remarks>
		/// <p class="body">The ToolClick event occurs when a user clicks a Tool. Note that not all Tools will respond to a click, in that case this event will not occur.</p>
		/// </remarks>
		/// <seealso cref="UltraToolbarsManager.AfterToolEnterEditMode"/>
		/// <seealso cref="UltraToolbarsManager.AfterToolExitEditMode"/>
		/// <seealso cref="UltraToolbarsManager.BeforeToolEnterEditMode"/>
		/// <seealso cref="UltraToolbarsManager.BeforeToolExitEditMode"/>
		/// <seealso cref="ToolClickEventArgs"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_ToolClick")]
		public event ToolClickEventHandler ToolClick
		{
			add
			{
				this.Events.AddHandler (UltraToolbarsManager.EVENT_TOOLCLICK, value);
			}
			remove
			{
				this.Events.RemoveHandler (UltraToolbarsManager.EVENT_TOOLCLICK, value);
			}
		}

		#endregion //ToolClick
                
        #region ToolDoubleClick

        /// <summary>
        /// Occurs when a tool is double clicked.
        /// </summary>
        /// <seealso cref="UltraToolbarsManager.AfterToolEnterEditMode"/>
        /// <seealso cref="UltraToolbarsManager.AfterToolExitEditMode"/>
        /// <seealso cref="UltraToolbarsManager.BeforeToolEnterEditMode"/>
        /// <seealso cref="UltraToolbarsManager.BeforeToolExitEditMode"/>
        /// <seealso cref="ToolEventArgs"/>
        [LocalizedDescription("LD_UltraToolbarsManager_E_ToolDoubleClick")]
        public event ToolEventHandler ToolDoubleClick
        {
            add
            {
                this.Events.AddHandler (UltraToolbarsManager.EVENT_TOOLDOUBLECLICK, value);
            }
            remove
            {
                this.Events.RemoveHandler (UltraToolbarsManager.EVENT_TOOLDOUBLECLICK, value);
            }
        }

        #endregion //ToolDoubleClick

		#region ToolEditError

		/// <summary>
		/// Occurs when Tool edited from inplace edit sub-control should be validated.
		/// </summary>
		/// <seealso cref="ToolEditErrorEventArgs"/>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_ToolEditError") ]
		public event ToolEditErrorEventHandler ToolEditError
		{
			add
			{
				this.Events.AddHandler( UltraToolbarsManager.EVENT_TOOLEDITERROR,  value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraToolbarsManager.EVENT_TOOLEDITERROR, value );
			}
		}

		#endregion //ToolEditError
                
		#region ToolKeyDown

		/// <summary>
		/// <p class="body">Fires when a key is pressed when a tool is in edit mode.</p>
		/// </summary>
		/// <remarks>
		/// <p class="body">The ToolKeyDown event occurs when a user presses down on a key while a tool is in edit mode.</p>
		/// </remarks>
		/// <seealso cref="UltraToolbarsManager.ToolKeyPress"/>
		/// <seealso cref="UltraToolbarsManager.ToolKeyUp"/>
		/// <seealso cref="UltraToolbarsManager.AfterToolEnterEditMode"/>
		/// <seealso cref="UltraToolbarsManager.BeforeToolEnterEditMode"/>
		/// <seealso cref="UltraToolbarsManager.BeforeToolExitEditMode"/>
		/// <seealso cref="UltraToolbarsManager.AfterToolExitEditMode"/>
		/// <seealso cref="ToolKeyEventArgs"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_ToolKeyDown")]
		public event ToolKeyEventHandler ToolKeyDown
		{
			add
			{
				this.Events.AddHandler (UltraToolbarsManager.EVENT_TOOLKEYDOWN, value);
			}
			remove
			{
				this.Events.RemoveHandler (UltraToolbarsManager.EVENT_TOOLKEYDOWN, value);
			}
		}

		#endregion //ToolKeyDown
		
		#region ToolKeyPress

		/// <summary>
		/// <p class="body">Occurs when a key is pressed while a tool is in edit mode.</p>
		/// </summary>
		/// <remarks>
		/// <p class="body">The ToolKeyPress event occurs when a user presses a key (and releases it) while a tool is in edit mode.</p>
		/// </remarks>
		/// <seealso cref="UltraToolbarsManager.ToolKeyDown"/>
		/// <seealso cref="UltraToolbarsManager.ToolKeyUp"/>
		/// <seealso cref="UltraToolbarsManager.AfterToolEnterEditMode"/>
		/// <seealso cref="UltraToolbarsManager.BeforeToolEnterEditMode"/>
		/// <seealso cref="UltraToolbarsManager.BeforeToolExitEditMode"/>
		/// <seealso cref="UltraToolbarsManager.AfterToolExitEditMode"/>
		/// <seealso cref="ToolKeyPressEventArgs"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_ToolKeyPress")]
		public event ToolKeyPressEventHandler ToolKeyPress
		{
			add
			{
				this.Events.AddHandler (UltraToolbarsManager.EVENT_TOOLKEYPRESS, value);
			}
			remove
			{
				this.Events.RemoveHandler (UltraToolbarsManager.EVENT_TOOLKEYPRESS, value);
			}
		}

		#endregion //ToolKeyPress

		#region ToolKeyUp

		/// <summary>
		/// <p class="body">Occurs when a key is released while a tool is in edit mode.</p>
		/// </summary>
		/// <remarks>
		/// <p class="body">The ToolKeyUp event occurs when a user releases a key while a tool is in edit mode.</p>
		/// </remarks>
		/// <seealso cref="UltraToolbarsManager.ToolKeyDown"/>
		/// <seealso cref="UltraToolbarsManager.ToolKeyPress"/>
		/// <seealso cref="UltraToolbarsManager.AfterToolEnterEditMode"/>
		/// <seealso cref="UltraToolbarsManager.BeforeToolEnterEditMode"/>
		/// <seealso cref="UltraToolbarsManager.BeforeToolExitEditMode"/>
		/// <seealso cref="UltraToolbarsManager.AfterToolExitEditMode"/>
		/// <seealso cref="ToolKeyEventArgs"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_ToolKeyUp")]
		public event ToolKeyEventHandler ToolKeyUp
		{
			add
			{
				this.Events.AddHandler (UltraToolbarsManager.EVENT_TOOLKEYUP, value);
			}
			remove
			{
				this.Events.RemoveHandler (UltraToolbarsManager.EVENT_TOOLKEYUP, value);
			}
		}

		#endregion //ToolKeyUp
		
		#region ToolValueChanged

		/// <summary>
		/// <p class="body">Occurs when a tool is modified while in edit mode such that its Value property has changed.</p>
		/// </summary>
		/// <remarks>
		/// <p class="body">The ToolValueChanged event occurs when the Value property of a Tool has changed while it is in edit mode.</p>
		/// </remarks>
		/// <seealso cref="UltraToolbarsManager.AfterToolEnterEditMode"/>
		/// <seealso cref="UltraToolbarsManager.AfterToolExitEditMode"/>
		/// <seealso cref="UltraToolbarsManager.BeforeToolEnterEditMode"/>
		/// <seealso cref="UltraToolbarsManager.BeforeToolExitEditMode"/>
		/// <seealso cref="ToolEventArgs"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_ToolValueChanged")]
		public event ToolEventHandler ToolValueChanged
		{
			add
			{
				this.Events.AddHandler (UltraToolbarsManager.EVENT_TOOLVALUECHANGED, value);
			}
			remove
			{
				this.Events.RemoveHandler (UltraToolbarsManager.EVENT_TOOLVALUECHANGED, value);
			}
		}
        #endregion //ToolValueChanged

        #region AfterApplicationMenu2010Displayed

        /// <summary>
        /// Event fired after the application menu drop-down is displayed.
        /// </summary>
        [LocalizedDescription("LD_EventArgs_E_AfterApplicationMenu2010Displayed")]
        public event EventHandler AfterApplicationMenu2010Displayed
        {
            add
            {
                this.Events.AddHandler(EVENT_AFTERAPPLICATIONMENU2010DISPLAYED, value);
            }
            remove
            {
                this.Events.RemoveHandler(EVENT_AFTERAPPLICATIONMENU2010DISPLAYED, value);
            }
        }
        #endregion //AfterApplicationMenu2010Displayed

        #region BeforeApplicationMenu2010Displayed

        /// <summary>
        /// Event fired before the application menu drop-down is displayed.
        /// </summary>
        [LocalizedDescription("LD_EventArgs_E_BeforeApplicationMenu2010Displayed")]
        public event BeforeApplicationMenu2010DisplayedEventHandler BeforeApplicationMenu2010Displayed
        {
            add
            {
                this.Events.AddHandler(EVENT_BEFOREAPPLICATIONMENU2010DISPLAYED, value);
            }
            remove
            {
                this.Events.RemoveHandler(EVENT_BEFOREAPPLICATIONMENU2010DISPLAYED, value);
            }
        }
        #endregion //BeforeApplicationMenu2010Displayed

        #region AfterApplicationMenu2010Closed

        /// <summary>
        /// Event fired after the application menu drop-down is closed.
        /// </summary>
        [LocalizedDescription("LD_EventArgs_E_AfterApplicationMenu2010Closed")]
        public event EventHandler AfterApplicationMenu2010Closed
        {
            add
            {
                this.Events.AddHandler(EVENT_AFTERAPPLICATIONMENU2010CLOSED, value);
            }
            remove
            {
                this.Events.RemoveHandler(EVENT_AFTERAPPLICATIONMENU2010CLOSED, value);
            }
        }
        #endregion //AfterApplicationMenu2010Closed

        #region BeforeApplicationMenu2010Closed

        /// <summary>
        /// Event fired before the application menu drop-down is closed.
        /// </summary>
        [LocalizedDescription("LD_EventArgs_E_BeforeApplicationMenu2010Closed")]
        public event BeforeApplicationMenu2010ClosedEventHandler BeforeApplicationMenu2010Closed
        {
            add
            {
                this.Events.AddHandler(EVENT_BEFOREAPPLICATIONMENU2010CLOSED, value);
            }
            remove
            {
                this.Events.RemoveHandler(EVENT_BEFOREAPPLICATIONMENU2010CLOSED, value);
            }
        }
        #endregion //BeforeApplicationMenu2010Closed

        #region ActiveContentToolOpened

        /// <exclude/>
        [ Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ) ]
		public event ToolEventHandler ActiveContentToolOpened
        {
            add
            {
                this.Events.AddHandler(EVENT_ACTIVECONTENTTOOLOPENED, value);
            }
            remove
            {
                this.Events.RemoveHandler(EVENT_ACTIVECONTENTTOOLOPENED, value);
            }
        }

        /// <summary>
        /// The event is raised with the ribbon's 2010 application menu as sender rather than this
        /// manager, so the ribbon must exist when this is called.
        /// </summary>
        internal void RaiseActiveContentToolOpenedEvent(PopupToolBase tool)
        {
            // The arguments are built before the handler lookup, so they are created even when no
            // handler is attached.
            ToolEventArgs e = new ToolEventArgs(tool);

            // Handlers are kept in the shared Events list under a per-event key, like every event
            // on this class, so this lookup returns null when none are attached.
            ToolEventHandler eventHandler = (ToolEventHandler)this.Events[EVENT_ACTIVECONTENTTOOLOPENED];
            if (eventHandler != null)
            {
                eventHandler(this.Ribbon.ApplicationMenu2010, e);
            }
        }

        #endregion //ActiveContentToolOpened

        #region BeforeRibbonCustomizationDialogDisplayed

        /// <summary>
		/// Occurs before the Quick Access Toolbar customization dialog is displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_BeforeRibbonCustomizationDialogDisplayed")]
		public event BeforeRibbonCustomizationDialogDisplayedEventHandler BeforeRibbonCustomizationDialogDisplayed
		{
			add
			{
				this.Events.AddHandler( UltraToolbarsManager.EVENT_BEFORERIBBONCUSTOMIZATIONDIALOGDISPLAYED, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraToolbarsManager.EVENT_BEFORERIBBONCUSTOMIZATIONDIALOGDISPLAYED, value );
			}
		}

		#endregion // BeforeRibbonCustomizationDialogDisplayed

		#region AfterRibbonCustomizationDialogClosed

		/// <summary>
		/// Occurs after the Quick Access Toolbar customization dialog has closed.
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_AfterRibbonCustomizationDialogClosed")]
		public event AfterRibbonCustomizationDialogClosedEventHandler AfterRibbonCustomizationDialogClosed
		{
			add
			{
				this.Events.AddHandler( UltraToolbarsManager.EVENT_AFTERRIBBONCUSTOMIZATIONDIALOGCLOSED, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraToolbarsManager.EVENT_AFTERRIBBONCUSTOMIZATIONDIALOGCLOSED, value );
			}
		}

		#endregion // AfterRibbonCustomizationDialogClosed

        #region Restored

        /// <exclude/>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public event EventHandler Restored
        {
            add
            {
                this.Events.AddHandler(EVENT_RESTORED, value);
            }
            remove
            {
                this.Events.RemoveHandler(EVENT_RESTORED, value);
            }
        }
        #endregion // Restored

        #region LoadHelperComplete

        /// <exclude/>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public event EventHandler LoadHelperComplete
        {
            add
            {
                this.Events.AddHandler(EVENT_LOADHELPERCOMPLETE, value);
            }
            remove
            {
                this.Events.RemoveHandler(EVENT_LOADHELPERCOMPLETE, value);
            }
        }
        #endregion // LoadHelperComplete

        #region AfterAutoHideRibbonDropDown

        /// <summary>
        /// Event fired after the auto-hide ribbon tab group drop-down is displayed.
        /// </summary>
        [LocalizedDescription("LD_EventArgs_E_AfterAutoHideRibbonDropDown")]
        public event EventHandler AfterAutoHideRibbonDropDown
        {
            add
            {
                this.Events.AddHandler(EVENT_AFTERAUTOHIDERIBBONDROPDOWN, value);
            }
            remove
            {
                this.Events.RemoveHandler(EVENT_AFTERAUTOHIDERIBBONDROPDOWN, value);
            }
        }
        #endregion //AfterAutoHideRibbonDropDown

        #region BeforeAutoHideRibbonDropDown

        /// <summary>
        /// Event fired before the auto-hide ribbon drop-down is displayed.
        /// </summary>
        [LocalizedDescription("LD_EventArgs_E_BeforeAutoHideRibbonDropDown")]
        public event System.ComponentModel.CancelEventHandler BeforeAutoHideRibbonDropDown
        {
            add
            {
                this.Events.AddHandler(EVENT_BEFOREAUTOHIDERIBBONDROPDOWN, value);
            }
            remove
            {
                this.Events.RemoveHandler(EVENT_BEFOREAUTOHIDERIBBONDROPDOWN, value);
            }
        }
        #endregion //BeforeAutoHideRibbonDropDown

        #region AfterAutoHideRibbonCloseUp

        /// <summary>
        /// Event fired after the auto-hide ribbon has closed up.
        /// </summary>
        [LocalizedDescription("LD_UltraToolbarsManager_E_AfterAutoHideRibbonCloseUp")]
        public event EventHandler AfterAutoHideRibbonCloseUp
        {
            add
            {
                this.Events.AddHandler(EVENT_AFTERAUTOHIDERIBBONCLOSEUP, value);
            }
            remove
            {
                this.Events.RemoveHandler(EVENT_AFTERAUTOHIDERIBBONCLOSEUP, value);
            }
        }
        #endregion // AfterAutoHideRibbonCloseUp
        
		#endregion Events

        #region Properties

        /// <summary>
        /// Returns the About object - Opens the splash box if the design editor is showing.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [LocalizedCategory("LC_Design")]
		[LocalizedDescription("LD_UltraToolbarsManager_P_About")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ParenthesizePropertyName(true)]
		[DesignOnly(true)]
		[Editor(typeof(AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public object About
        {
            get
            {
                // This always returns null; the value only exists so the designer can show the
                // About editor.
                return null;
            }
        }

        /// <summary>
        /// Used to get the License associated with the component
        /// </summary>
        Infragistics.Shared.UltraLicense IUltraLicensedComponent.License
        {
            // Returns the license field kept by this instance; it is reachable only through the
            // interface.
            get { return this.license; }
        }

        #endregion //Properties


        #region BeginUpdate

        /// <summary>
		/// <p class="body"> Stops the display of toolbars until EndUpdate is called to improve performance during updates and initialization.</p>
		/// </summary>
			/// <seealso cref="UltraToolbarsManager.EndUpdate"/>
		public override void BeginUpdate()
		{
			// The base lock is taken first; each dock area then takes its own lock so that the
			// update lock count rises for independent toolbars too. EndUpdate must balance both.
			base.BeginUpdate();

			// Call BeginUpdate on all toobar areas so
			// the update lock count will be incremented
			// for the Independent toolbars
			//
			if (this.dockAreas != null)
				foreach (UltraToolbarsDockArea dockArea in this.dockAreas)
					if (dockArea != null)
						dockArea.BeginUpdate();
				
			
		}

		#endregion //BeginUpdate

        #region CreateComponentRole
        /// <summary>
        /// Creates and returns the role object that encapulates appearance and style related properties.
        /// </summary>
        protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
        {
            // The role returned here carries the appearance and style properties used to resolve
            // app styling for this component.
            return new UltraToolbarsManagerRole(this);
        }
        #endregion //CreateComponentRole

        #region ChangeControlsEnabledState

        /// <summary>
        /// Synchronizes the enabled state of the associated objects with the component.
        /// </summary>
        protected override void ChangeControlsEnabledState()
        {
            // Visible and enabled changes on the component are pushed to its associated objects
            // rather than to child controls.
            this.SyncAssociatedObjectsEnabledState();
        }

        #endregion

        #region ChangeControlsVisibleState

        /// <summary>
        /// Synchronizes the visible state of the associated objects with the component.
        /// </summary>
        protected override void ChangeControlsVisibleState()
        {
            this.SyncAssociatedObjectsVisibleState();           
        }

        #endregion

        #region DirtyChildElements

        /// <summary>
        /// Invalidates all the toolbars
        /// </summary>
		protected override void DirtyChildElements()
        {
            // Calls from outside always allow delegation to an MDI parent manager.
            this.DirtyChildElements(true);
        }


        /// <summary>
        /// Dirties every toolbar surface this manager owns: the four dock areas, the 2010
        /// application menu, floating toolbar windows, the mini toolbar designer and open
        /// drop-downs. When this manager is MDI-merged into a parent manager and
        /// delegateToMdiParent is true, the parent does the work instead, because the merged
        /// toolbars are shown through the parent.
        /// </summary>
        private void DirtyChildElements(bool delegateToMdiParent)
		{
            // Both a parent manager and IsMdiMerged are required before handing off; a child with
            // a parent that is not merged still dirties its own elements. The parent's
            // parameterless overload passes true, so the hand-off can go on up through further
            // merged parents.
            if (delegateToMdiParent &&
                this.MdiParentManagerInternal != null && this.IsMdiMerged)
            {
                this.MdiParentManagerInternal.DirtyChildElements();
                // Returning here skips this manager's own recursion flag and style cache reset;
                // the parent's pass is expected to cover the merged elements.
                return;
            }

            // Protection against recursion in DirtyChildElements.
            // 
            if (this.isInDirtyChildElements)
                return;
            // The flag is set before the try block, but the finally that clears it covers every
            // return path after that point, including the early exit when there is no container or
            // an update is in progress. A re-entrant call made while dock areas or popups are
            // being dirtied returns at once.
            this.isInDirtyChildElements = true;

            // The cached resolved style is reset even when no element gets dirtied below, so a
            // style change is picked up on the next resolve even during BeginUpdate.
            this.ResetCachedResolvedStyle();

            // The caching begun inside the try is always ended in the finally, so an exception
            // thrown by a dock area or popup cannot leave DrawUtility caching switched on.
            try
            {
                // Enables DrawUtility to minimize redundant GetFont, 
                // GetStringFormatHandle, MeasureString etc... calls while the
                // child elements are dirtied.
                // 
                DrawUtility.BeginGraphicsCaching();

                // With no container to dock in, or while an update is in progress, nothing is
                // dirtied. The return still passes through the finally, so the graphics caching is
                // ended and the recursion flag is cleared.
                if (this.dockWithinContainer == null || this.IsUpdating)
                    return;

                // update each dock area
                for (int i = 0; i < 4; i++)
                    if (this.dockAreas[i] != null)
                        this.dockAreas[i].DirtyChildElements();

                // The 2010 application menu is only reached through the ribbon, so it is dirtied
                // only when a ribbon exists.
                if (this.HasRibbon)
                    this.Ribbon.ApplicationMenu2010.DirtyUIElement();

                // now do the floating windows
                if (this.floatingWindows != null)
                {
                    // This loop indexes into floatingWindows and uses each entry without a null
                    // check, unlike the dock area loop above.
                    for (int i = 0; i < this.floatingWindows.Count; i++)
                    {
                        FloatingToolbarWindowBase floatingWindow = this.floatingWindows[i];

                        floatingWindow.DirtyChildElements();
                    }
                }

                // The mini toolbar designer, when there is one, is refreshed so that it shows the
                // same style changes.
                if (null != this.miniToolbarDesigner)
                    this.miniToolbarDesigner.UpdateDesigner();

                // Dirty DropDowns
                foreach (PopupControlBase popupControl in this.PopupControls)
                {
                    // A popup is skipped until its control element exists; a drop-down that has
                    // never been built has nothing to dirty.
                    if (popupControl != null && popupControl.ControlElement != null)
                    {
                        // The drop-down size is recalculated before its elements are dirtied, so
                        // that the elements are laid out again against the new size.
                        popupControl.MenuAgent.RecalculateDropdownSize();

                        popupControl.ControlElement.DirtyChildElements();
                        // Only an exact UltraToolbarsDockArea type test is made here, so a
                        // subclass hosted as the first child is not dirtied by this step.
                        if (popupControl.Controls.Count > 0 &&
                            popupControl.Controls[0].GetType() == typeof(UltraToolbarsDockArea))
                        {
                            // Dirty the dock area within the dropdown's control.
                            ((UltraToolbarsDockArea)popupControl.Controls[0]).DirtyChildElements();
                        }
                    }
                }
            }
            finally
            {
                // Ending the caching and then clearing the flag must always run as a pair;
                // skipping either one would leave DrawUtility caching on, or block every later
                // call through the recursion guard.
                DrawUtility.EndGraphicsCaching();

                this.isInDirtyChildElements = false;
            }
        }

        #endregion // DirtyChildElements

    }
}
