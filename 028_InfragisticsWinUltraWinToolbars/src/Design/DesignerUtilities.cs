/*
 * Builds, refreshes and handles the customizer's context menus for one tool, hosting their entries
 * as tools in a separate internal UltraToolbarsManager. Create methods add each popup and its
 * child tools to that manager's root Tools under fixed keys. Initialize methods push the edited
 * tool's state into them, and Process methods apply a click or close-up back to the tool,
 * returning false for keys they do not handle. Design mode writes SharedProps or InstanceProps,
 * while runtime writes the tool's Customized properties. Other helpers fill and owner-draw tool
 * and category lists, show dialogs through the designer host when sited, and cache placement info
 * per tool id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Shared;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.ComponentModel.Design.Serialization;
using Infragistics.Win.Design;
using System.Globalization;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraMessageBox;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// DesignerUtilities object.
	/// </summary>
	internal class DesignerUtilities
	{
		#region Constructor
		/// <summary>
		/// Private so no instance can be made; every member shown on this class is static and is
		/// reached through the type name.
		/// </summary>
		private DesignerUtilities()
		{
		}
		#endregion Constructor

		#region Fields

		/// <summary>
		/// Created lazily by GetPlacementInfo and keyed by ToolDefinition.ToolID, so one
		/// ToolPlacementInfo per tool id is shared by every caller for the life of the process.
		/// </summary>
		private static Hashtable toolPlacementTable;

		// Keys
		internal const string EditToolPopupMenuKey			 = "context_menu";
		/// <summary>
		/// These keys name tools in the internal manager's root Tools collection. The Create
		/// methods add tools under them, and the Initialize and Process methods look the same keys
		/// up again, so a key must stay the same across creation, initialization and click
		/// handling.
		/// </summary>
		internal const string NewToolPopupMenuKey			 = "new_tool_menu";
		internal const string ControlsListPopupMenuKey		 = "control_list_menu";
		internal const string MinRibbonSizePopupMenuKey		 = "min_ribbon_size_menu";
		internal const string PrefRibbonSizePopupMenuKey	 = "pref_ribbon_size_menu";
		internal const string PrefRibbonSizeListToolKey		 = "list_pref_ribbon_size";
		internal const string MinRibbonSizeListToolKey		 = "list_min_ribbon_size";
		internal const string ButtonGroupToolKey			 = "button_group_tool";
		/// <summary>
		/// Private keys for the images submenu and the description entry, used only inside this
		/// class by CreateToolImagesPopupMenu, InitializeEditToolPopupMenu and the click handlers.
		/// </summary>
		private const string ImagesMenuKey					 = "images_menu";
		private const string SmallImageToolKey				 = "small_image_tool";
		private const string LargeImageToolKey				 = "large_image_tool";
		private const string ClearSmallImageToolKey			 = "clear_small_image_tool";
		private const string ClearLargeImageToolKey			 = "clear_large_image_tool";
		private const string DescriptionOnMenuToolKey		 = "desc_on_menu_tool";

		#endregion // Fields

		#region Edit Tool Popup Menu

		#region CreateEditToolPopupMenu

		/// <summary>
		/// Adds the edit popup and its entries to manager, which is the designer's internal
		/// manager, while managerBeingDesigned only decides which optional groups appear. Root
		/// tools such as "reset" are added with no existence check, so callers test
		/// IndexOf(EditToolPopupMenuKey) first, as InitializeEditToolPopupMenu does, and run this
		/// once per manager. Submenus that may already exist are created through their own Create
		/// methods only when IndexOf returns a negative index.
		/// </summary>
		internal static PopupMenuTool CreateEditToolPopupMenu( UltraToolbarsManager manager, bool isDesignMode, UltraToolbarsManager managerBeingDesigned )
		{
			// CreatePopupMenuTool
			PopupMenuTool popupMenu = new PopupMenuTool( DesignerUtilities.EditToolPopupMenuKey );
			// The root collection has to hold a tool before popupMenu.Tools.AddTool can place an
			// instance of it by key, which is why each entry below is first added to
			// manager.Tools.
			manager.Tools.Add( popupMenu );

			// Add Reset Tool
			ButtonTool resetTool = new ButtonTool( "reset" );
			manager.Tools.Add( resetTool );
			popupMenu.Tools.AddTool( "reset" );
            popupMenu.Tools["reset"].SharedProps.Caption = Shared.SR.GetString("CustomizeDlgReset");

			// Add Delete Tool
			resetTool = new ButtonTool( "delete" );
			manager.Tools.Add( resetTool );
			popupMenu.Tools.AddTool( "delete" );
            popupMenu.Tools["delete"].SharedProps.Caption = Shared.SR.GetString("CustomizeDlgDelete");

			// Add Name Tool
			TextBoxTool nameTool = new TextBoxTool( "name" );
			manager.Tools.Add( nameTool );
			popupMenu.Tools.AddTool( "name" );
            popupMenu.Tools["name"].SharedProps.Caption = Shared.SR.GetString("CustomizeDlgName");
			// Starting a new group puts a separator between the reset/delete pair and the name
			// editor.
			popupMenu.Tools["name"].InstanceProps.IsFirstInGroup = true;

			// The control list submenu is design-time only. It is created once per manager and
			// then reused by later menus.
			if ( isDesignMode )
			{
				int index = manager.Tools.IndexOf( DesignerUtilities.ControlsListPopupMenuKey );
				if ( index < 0 )
					DesignerUtilities.CreateControlListPopupMenu( manager );
				
				// Controls List Menu
				ToolBase toolBase = popupMenu.Tools.AddTool( DesignerUtilities.ControlsListPopupMenuKey );
				toolBase.InstanceProps.IsFirstInGroup = true;
			}

			// The ribbon entries appear only when the designed manager lets the customizer affect
			// the ribbon. CreateRibbonSizePopupMenus adds both size submenus at once, so checking
			// for the minimum-size key is enough to know both exist.
			if ( managerBeingDesigned.CanCustomizerAffectRibbon )
			{
				int index = manager.Tools.IndexOf( DesignerUtilities.MinRibbonSizePopupMenuKey );
				if ( index < 0 )
					DesignerUtilities.CreateRibbonSizePopupMenus( manager );
               
				// The preferred-size submenu starts the ribbon group, and the minimum-size submenu
				// follows it directly.
				ToolBase minSizeMenu = popupMenu.Tools.AddTool( DesignerUtilities.PrefRibbonSizePopupMenuKey );
				minSizeMenu.InstanceProps.IsFirstInGroup = true;

				popupMenu.Tools.AddTool( DesignerUtilities.MinRibbonSizePopupMenuKey );

                // The button group combo is looked up separately because it is created here rather
                // than by CreateRibbonSizePopupMenus.
                index = manager.Tools.IndexOf( DesignerUtilities.ButtonGroupToolKey );
				if ( index < 0 )
				{
					ComboBoxTool comboTool = new ComboBoxTool( DesignerUtilities.ButtonGroupToolKey );

					// DropDown style lets the user type a new group name as well as pick one of
					// the names that InitializeEditToolPopupMenu loads from the sibling tools.
					comboTool.DropDownStyle = DropDownStyle.DropDown;

                    comboTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
                    comboTool.SharedProps.Caption = Shared.SR.GetString("CustomizeDlgButtonGroup");

					manager.Tools.Add( comboTool );
				}
				
				popupMenu.Tools.AddTool( DesignerUtilities.ButtonGroupToolKey );
			}

			// The four image entries exist only for runtime customization with AllowImageEditing
			// on. InitializeEditToolPopupMenu and the click handlers test for "edit_image" to
			// learn whether this block ran.
			if ( ! isDesignMode && managerBeingDesigned.IsCustomizeOptionEnabled( RuntimeCustomizationOptions.AllowImageEditing ) )
			{
				resetTool = new ButtonTool( "copy_image" );
				manager.Tools.Add( resetTool );
				popupMenu.Tools.AddTool( "copy_image" );
				popupMenu.Tools["copy_image"].InstanceProps.IsFirstInGroup = true;
                resetTool.SharedProps.Caption = Infragistics.Shared.SR.GetString("CustomizeDlgCopyButtonImage");
				
				resetTool = new ButtonTool( "paste_image" );
				manager.Tools.Add( resetTool );
				popupMenu.Tools.AddTool( "paste_image" );
                resetTool.SharedProps.Caption = Infragistics.Shared.SR.GetString("CustomizeDlgPasteButtonImage");
				
				resetTool = new ButtonTool( "reset_image" );
				manager.Tools.Add( resetTool );
				popupMenu.Tools.AddTool( "reset_image" );
                resetTool.SharedProps.Caption = Infragistics.Shared.SR.GetString("CustomizeDlgResetButtonImage");
                
				resetTool = new ButtonTool( "edit_image" );
				manager.Tools.Add( resetTool );
				popupMenu.Tools.AddTool( "edit_image" );
                resetTool.SharedProps.Caption = Infragistics.Shared.SR.GetString("CustomizeDlgEditButtonImage");
			}
			
			// Registers the option set that the four display-style state buttons join through
			// OptionSetKey below, grouping them as one set of choices.
			manager.OptionSets.Add( true, "display_style" );
			
			// Default Style Tool
			StateButtonTool styleTool = new StateButtonTool( "default_style" );
			// Each style tool is added to the root collection, placed on the popup by key, and
			// then captioned through the placed instance.
			manager.Tools.Add( styleTool );
			popupMenu.Tools.AddTool( "default_style" );
            popupMenu.Tools["default_style"].SharedProps.Caption = Infragistics.Shared.SR.GetString("CustomizeDlgDefStyle");
			popupMenu.Tools["default_style"].InstanceProps.IsFirstInGroup = true;
			// Joining "display_style" ties this button to the other three style buttons.
			styleTool.OptionSetKey = "display_style";
			// Shows the checked state as a checkmark on the menu item.
			styleTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;

			// Text Only Always Tool
			styleTool = new StateButtonTool( "text_only_always" );
			manager.Tools.Add( styleTool );
			popupMenu.Tools.AddTool( "text_only_always" );
            popupMenu.Tools["text_only_always"].SharedProps.Caption = Infragistics.Shared.SR.GetString("CustomizeDlgTextOnAlways");
			styleTool.OptionSetKey = "display_style";
			styleTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;

			// Text Only in Menus Tool
			styleTool = new StateButtonTool( "text_only_in_menus" );
			manager.Tools.Add( styleTool );
			popupMenu.Tools.AddTool( "text_only_in_menus" );
            popupMenu.Tools["text_only_in_menus"].SharedProps.Caption = Infragistics.Shared.SR.GetString("CustomizeDlgTextOnlyInMenus");
			styleTool.OptionSetKey = "display_style";
			styleTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;

			// Image and Text Tool
			styleTool = new StateButtonTool( "image_and_text" );
			manager.Tools.Add( styleTool );
			popupMenu.Tools.AddTool( "image_and_text" );
            popupMenu.Tools["image_and_text"].SharedProps.Caption = Infragistics.Shared.SR.GetString("CustomizeDlgImageAndText");
			styleTool.OptionSetKey = "display_style";
			styleTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;

			// Begin a Group Tool
			StateButtonTool beginGroupTool = new StateButtonTool( "begin_a_group" );
			// Not in the option set, so this toggle is independent of the style buttons. Its
			// Checked value mirrors IsFirstInGroupResolved.
			manager.Tools.Add( beginGroupTool );
			popupMenu.Tools.AddTool( "begin_a_group" );
            popupMenu.Tools["begin_a_group"].SharedProps.Caption = Infragistics.Shared.SR.GetString("CustomizeDlgBeginGrp");
			popupMenu.Tools["begin_a_group"].InstanceProps.IsFirstInGroup = true;
			beginGroupTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;

			// The images submenu and the description editor are offered only at design time,
			// because their handlers edit appearance and description properties directly through
			// type editors.
			if ( isDesignMode )
			{
				// Images Menu
				int index = manager.Tools.IndexOf( DesignerUtilities.ImagesMenuKey );
				if ( index < 0 )
					DesignerUtilities.CreateToolImagesPopupMenu( manager );
				popupMenu.Tools.AddTool( DesignerUtilities.ImagesMenuKey );

				// The description button is created once. Later menus reuse the root tool and only
				// place a new instance.
				index = manager.Tools.IndexOf( DesignerUtilities.DescriptionOnMenuToolKey );
				if ( index < 0 )
				{
					ButtonTool buttonTool = new ButtonTool( DesignerUtilities.DescriptionOnMenuToolKey );
                    buttonTool.SharedProps.Caption = Infragistics.Shared.SR.GetString("CustomizeDlgDescOnMenu");
					manager.Tools.Add( buttonTool );
				}
				// Add Tool
				popupMenu.Tools.AddTool( DesignerUtilities.DescriptionOnMenuToolKey );
			}

			// Recently Used Tool
			StateButtonTool recentlyUsedTool = new StateButtonTool( "recently_used" );
			// The recently used toggle is added for both modes, and InitializeEditToolPopupMenu
			// hides it on ribbon groups and the QAT.
			manager.Tools.Add( recentlyUsedTool );
			popupMenu.Tools.AddTool( "recently_used" );
            popupMenu.Tools["recently_used"].SharedProps.Caption = Infragistics.Shared.SR.GetString("CustomizeDlgRecentlyUsed");
			popupMenu.Tools["recently_used"].InstanceProps.IsFirstInGroup = true;
			recentlyUsedTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;

			// New-tool and convert-type entries are design-time only, and
			// InitializeEditToolPopupMenu relies on Exists("convert_tool_type") to detect this
			// block.
			if ( isDesignMode )
			{
				// New Tool Menu
				int index = manager.Tools.IndexOf( DesignerUtilities.NewToolPopupMenuKey );
				if ( index < 0 )
					DesignerUtilities.CreateNewToolPopupMenu( manager );

				// The new-tool submenu comes from CreateNewToolPopupMenu and is shared by every
				// edit menu in this manager.
				ToolBase newToolMenu = popupMenu.Tools.AddTool( DesignerUtilities.NewToolPopupMenuKey );
				newToolMenu.InstanceProps.IsFirstInGroup = true;

				// Convert Tool Type Menu
				ButtonTool convertToolButton = new ButtonTool( "convert_tool_type" );
				// The convert entry opens CustomizeDialogConvertTool in
				// ProcessEditToolPopupMenuClick.
				manager.Tools.Add( convertToolButton );
				popupMenu.Tools.AddTool( "convert_tool_type" );
                popupMenu.Tools["convert_tool_type"].SharedProps.Caption = Shared.SR.GetString("CustomizeDlgConvertToolType");
				popupMenu.Tools["convert_tool_type"].InstanceProps.IsFirstInGroup = true;
			}

			return popupMenu;
		}

		#endregion // CreateEditToolPopupMenu

		#region InitializeEditToolPopupMenu

		/// <summary>
		/// Syncs every entry of the edit popup with toolBeingEdited before it is shown. With
		/// createIfMenuIsNull false, the menu must already exist, because the lookup result is used
		/// without a null check. Optional groups are touched only when Exists finds their key on
		/// the menu, so the same code serves menus built with or without design-mode, ribbon and
		/// image entries.
		/// </summary>
		internal static void InitializeEditToolPopupMenu( UltraToolbarsManager internalToolbarsManager, ToolBase toolBeingEdited, bool createIfMenuIsNull, bool isDesignMode )
		{
			// The current enabled state is saved so the finally block restores it instead of
			// unconditionally re-enabling the event.
			bool eventsEnabled = internalToolbarsManager.EventManager.IsEnabled( ToolbarEventIds.ToolClick );

			// ToolClick stays disabled while states are pushed, so any click raised by the
			// programmatic Checked and SelectedItemIndex changes below is not processed as a user
			// choice.
			try
			{
				// Disable the ToolClick event on the Designers internal manager
				internalToolbarsManager.EventManager.SetEnabled( ToolbarEventIds.ToolClick, false );

				// The menu is found by key first and built only when the key is missing, which
				// keeps CreateEditToolPopupMenu from adding its root tools twice.
				PopupMenuTool contextMenu = null;

				// Reset the popup contextMenu
				if ( createIfMenuIsNull )
				{
					// Get the index of the ContextMenu
					int index = internalToolbarsManager.Tools.IndexOf( DesignerUtilities.EditToolPopupMenuKey );
					// If the index was found than set the cast the tool returned to a popupMenu
					if ( index >= 0 )
						contextMenu = internalToolbarsManager.Tools[index] as PopupMenuTool;
					else
						contextMenu = DesignerUtilities.CreateEditToolPopupMenu( internalToolbarsManager, isDesignMode, toolBeingEdited.ToolbarsManagerInControl );
				}
				else
					contextMenu = internalToolbarsManager.Tools[DesignerUtilities.EditToolPopupMenuKey] as PopupMenuTool;

				// Set up the style tools
				contextMenu.Tools["default_style"].SharedProps.Enabled = toolBeingEdited.CanSetDisplayStyle;
				// The style buttons are enabled and cleared first, then at most one is checked to
				// match the tool's resolved style.
				contextMenu.Tools["text_only_always"].SharedProps.Enabled = toolBeingEdited.CanSetDisplayStyle;
				contextMenu.Tools["text_only_in_menus"].SharedProps.Enabled = toolBeingEdited.CanSetDisplayStyle;
				contextMenu.Tools["image_and_text"].SharedProps.Enabled = toolBeingEdited.CanSetDisplayStyle;

				( (StateButtonTool)contextMenu.Tools["default_style"] ).Checked = false;
				( (StateButtonTool)contextMenu.Tools["text_only_always"] ).Checked = false;
				( (StateButtonTool)contextMenu.Tools["text_only_in_menus"] ).Checked = false;
				( (StateButtonTool)contextMenu.Tools["image_and_text"] ).Checked = false;

				// Example: a DisplayStyleResolved of TextOnlyInMenus checks only
				// "text_only_in_menus". A resolved value not listed in the switch leaves all four
				// unchecked.
				if ( toolBeingEdited.CanSetDisplayStyle )
				{
					switch ( toolBeingEdited.DisplayStyleResolved )
					{
						case ToolDisplayStyle.DefaultForToolType:
							( (StateButtonTool)contextMenu.Tools["default_style"] ).Checked = true;
							break;

						case ToolDisplayStyle.ImageAndText:
							( (StateButtonTool)contextMenu.Tools["image_and_text"] ).Checked = true;
							break;

						case ToolDisplayStyle.TextOnlyAlways:
							( (StateButtonTool)contextMenu.Tools["text_only_always"] ).Checked = true;
							break;

						case ToolDisplayStyle.TextOnlyInMenus:
							( (StateButtonTool)contextMenu.Tools["text_only_in_menus"] ).Checked = true;
							break;
					}
				}

				// These two flags drive the visibility of the ribbon-only entries and of the style
				// and recently used entries further down.
				bool ownerIsRibbon		= toolBeingEdited.OwnerIsRibbonGroup;
				bool onQat				= toolBeingEdited.IsOnQat;

				// Ribbon size submenus are shown only for tools inside a ribbon group, but their
				// lists are still kept in sync.
				if ( contextMenu.Tools.Exists( DesignerUtilities.MinRibbonSizePopupMenuKey ) )
				{
					contextMenu.Tools[ DesignerUtilities.MinRibbonSizePopupMenuKey ].SharedProps.Visible = ownerIsRibbon;

					// set the current selection
					ListTool minRibbonSizeListTool = internalToolbarsManager.Tools [ DesignerUtilities.MinRibbonSizeListToolKey ] as ListTool; 

					// The selection is cleared first, then the item keyed by the enum's name is
					// selected. The list items are keyed by enum ToString in
					// CreateRibbonSizePopupMenus, so the lookup by MinimumSizeOnRibbon.ToString()
					// matches.
					minRibbonSizeListTool.SelectedItemIndex = -1;

					// The list tool lives in the root collection because it sits inside a submenu
					// rather than on contextMenu itself.
					minRibbonSizeListTool.SelectedItemIndex = minRibbonSizeListTool.ListToolItems[ toolBeingEdited.InstanceProps.MinimumSizeOnRibbon.ToString() ].Index;
				}
	
				if ( contextMenu.Tools.Exists( DesignerUtilities.PrefRibbonSizePopupMenuKey ) )
				{
					contextMenu.Tools[ DesignerUtilities.PrefRibbonSizePopupMenuKey ].SharedProps.Visible = ownerIsRibbon;

					// set the current selection
					ListTool prefRibbonSizeListTool = internalToolbarsManager.Tools [ DesignerUtilities.PrefRibbonSizeListToolKey ] as ListTool; 
 
					// The same clear-then-select step applies to the preferred size, using the
					// PreferredSizeOnRibbon name as the item key.
					prefRibbonSizeListTool.SelectedItemIndex = -1;

					prefRibbonSizeListTool.SelectedItemIndex = prefRibbonSizeListTool.ListToolItems[ toolBeingEdited.InstanceProps.PreferredSizeOnRibbon.ToString() ].Index;
				}

				// The button group combo lists the distinct group names already used by the tool's
				// siblings in its parent collection.
				if ( contextMenu.Tools.Exists( DesignerUtilities.ButtonGroupToolKey ) )
				{
					ComboBoxTool buttonGroup = contextMenu.Tools[ DesignerUtilities.ButtonGroupToolKey ] as ComboBoxTool;	

					buttonGroup.SharedProps.Visible = ownerIsRibbon;

					// clear the list
					buttonGroup.ValueList.ValueListItems.Clear();

					if ( ownerIsRibbon )
					{
						ToolsCollectionBase tools = toolBeingEdited.ParentCollection;

						// Names are collected with a case-sensitive Contains, so "Edit" and "edit"
						// both enter the list at this point.
						List<string> buttonGroups = new List<string>();

						// fill out the combo
						for ( int i = 0; i < tools.Count; i++ )
						{
							ToolBase tool = tools[i];

							if ( tool != null )
							{
								// Only tools whose instance props would serialize a ButtonGroup
								// contribute, which skips tools with no explicit group.
								if ( tool.HasInstanceProps && tool.InstanceProps.ShouldSerializeButtonGroup() )
								{
									if ( !buttonGroups.Contains( tool.InstanceProps.ButtonGroup ) )
										buttonGroups.Add( tool.InstanceProps.ButtonGroup ); 
								}
							}
						}

						// A culture-aware, case-insensitive sort places names that differ only by
						// case next to each other, which the next loop depends on.
						buttonGroups.Sort( StringComparer.CurrentCultureIgnoreCase );

						for ( int i = 0; i < buttonGroups.Count; i++ )
						{
							// Adjacent names equal apart from case are skipped. Example: {"edit",
							// "Clip", "Edit"} sorts to Clip, then edit and Edit in either order,
							// and adds Clip plus whichever of the two came first.
							if ( ( i == 0 ) ||
								( !( CaseInsensitiveComparer.Default.Compare( buttonGroups[i], buttonGroups[ i - 1 ] ) == 0 ) ) )
								buttonGroup.ValueList.ValueListItems.Add( buttonGroups[i] );
						}

						// The combo shows the edited tool's own group, which
						// ProcessEditToolPopupMenuCloseUp reads back when the menu closes.
						if ( toolBeingEdited.HasInstanceProps ) 
							buttonGroup.Value = toolBeingEdited.InstanceProps.ButtonGroup;
					}
				}

				// Image Menu Items
				if ( contextMenu.Tools.Exists( DesignerUtilities.ImagesMenuKey ) )
				{
					// The images submenu is visible only at design time, even if it was created
					// earlier.
					contextMenu.Tools[ DesignerUtilities.ImagesMenuKey ].SharedProps.Visible = isDesignMode;

					// The clear entries are found in the root collection because they live on the
					// images submenu. Clear small is enabled only when a small appearance exists
					// and its Image has been explicitly set.
					internalToolbarsManager.Tools[ DesignerUtilities.ClearSmallImageToolKey ].SharedProps.Enabled = 
						toolBeingEdited.SharedProps.HasAppearancesSmall && toolBeingEdited.SharedProps.AppearancesSmall.HasAppearance && toolBeingEdited.SharedProps.AppearancesSmall.Appearance.HasPropertyBeenSet( AppearancePropFlags.Image );

					// The same three-step check applies to the large appearance, guarding each
					// object before it is read.
					internalToolbarsManager.Tools[ DesignerUtilities.ClearLargeImageToolKey ].SharedProps.Enabled = 
						toolBeingEdited.SharedProps.HasAppearancesLarge && toolBeingEdited.SharedProps.AppearancesLarge.HasAppearance && toolBeingEdited.SharedProps.AppearancesLarge.Appearance.HasPropertyBeenSet( AppearancePropFlags.Image );
				}
			
				// Set up description button
				if ( contextMenu.Tools.Exists( DesignerUtilities.DescriptionOnMenuToolKey ) )
				{
					// The description editor applies only to tools on menus or in the application
					// menu area during design.
					contextMenu.Tools[ DesignerUtilities.DescriptionOnMenuToolKey ].SharedProps.Visible =
						isDesignMode && ( toolBeingEdited.OwnerIsMenuInternal || toolBeingEdited.OwnerIsApplicationMenuArea ); 
				}

				// Set up the style tools
				bool isAppMenuAreaThatDoesNotShowIconArea = toolBeingEdited.OwnerIsApplicationMenuArea && ! toolBeingEdited.OwningApplicationMenuArea.SettingsResolved.ShowIconAreaResolved;
				// Display-style choices are hidden on ribbon groups, on the QAT, and in an
				// application menu area whose icon area is not shown.
				bool showStyleTools						  = ! isAppMenuAreaThatDoesNotShowIconArea 
																		&&
																!ownerIsRibbon 
																		&& 
																!onQat;

				// Visibility here is separate from the Enabled values set at the top, so a hidden
				// entry keeps its enabled state.
				contextMenu.Tools[ "default_style" ].SharedProps.Visible	 = showStyleTools;
				contextMenu.Tools[ "text_only_always" ].SharedProps.Visible  = showStyleTools;
				contextMenu.Tools[ "text_only_in_menus" ].SharedProps.Visible = showStyleTools;
				contextMenu.Tools[ "image_and_text" ].SharedProps.Visible	 = showStyleTools;

				// Set up the name editor
				((TextBoxTool)contextMenu.Tools[ "name" ]).EditValue = toolBeingEdited.CaptionResolved;

				// Set the group seperator state
				((StateButtonTool)contextMenu.Tools[ "begin_a_group" ]).Checked = toolBeingEdited.IsFirstInGroupResolved;

				// Recently Used
				((StateButtonTool)contextMenu.Tools[ "recently_used" ]).Checked = toolBeingEdited.RecentlyUsedResolved;
				// Recently used is hidden in the same ribbon and QAT cases as the style entries.
				contextMenu.Tools[ "recently_used" ].SharedProps.Visible = ! ownerIsRibbon &&
																		! onQat;

				// Set up the convert menu
				if ( contextMenu.Tools.Exists( "convert_tool_type" ) )
				{
					// Task pane tools cannot be converted. Other tools show the entry only when
					// they belong to a toolbars manager, which the convert handler also requires.
					if ( toolBeingEdited is TaskPaneTool )
						contextMenu.Tools[ "convert_tool_type" ].SharedProps.Visible = false;
					else
						contextMenu.Tools[ "convert_tool_type" ].SharedProps.Visible  = toolBeingEdited.ToolbarsManager != null;
				}

				// Set up the control container list
				if ( contextMenu.Tools.Exists( DesignerUtilities.ControlsListPopupMenuKey ) )
				{
					// Control containers get the controls submenu, except PopupColorPickerTool,
					// which reports IsControlContainer but is excluded here.
					bool visible = toolBeingEdited.IsControlContainer;

					if ( visible && toolBeingEdited is PopupColorPickerTool )
						visible = false;

					contextMenu.Tools[ DesignerUtilities.ControlsListPopupMenuKey ].SharedProps.Visible = visible;

					// The list tool is rebuilt from scratch on every open, so stale controls or a
					// stale selection never carry over.
					ListTool listTool = internalToolbarsManager.Tools[ "list_controls_tool" ] as ListTool;

					listTool.ListToolItems.Clear();

					if ( visible )
					{
						// This context exposes the edited tool as Instance and the manager's site
						// services, which the Control property converter uses to enumerate
						// candidate controls.
						ITypeDescriptorContext context = new ToolbarsManagerTypeDescriptorContext( toolBeingEdited.ToolbarsManager, toolBeingEdited );

						System.Collections.ICollection collection = null;
						// Standard values come from the Control property of ControlContainerTool,
						// so the list matches what the property grid would offer.
						PropertyDescriptor pd = TypeDescriptor.GetProperties( typeof( ControlContainerTool ) )[ "Control" ];
						if ( pd != null )
						{
							TypeConverter converter = pd.Converter;

							if ( converter != null )
								collection = converter.GetStandardValues( context ); 
						}

						// A missing descriptor, converter or value list falls back to an empty
						// array, giving an empty control list.
						if ( collection == null )
							collection = new object[0];
						
						foreach ( object obj in collection )
						{
							Control control = obj as Control;

							// An entry that is not a Control, including null, is labelled with the
							// "NoneLiteral" resource. Controls are labelled with their Name
							// property read through TypeDescriptor.
							string label = control == null ? SR.GetString( "NoneLiteral" ) : TypeDescriptor.GetProperties( obj )[ "Name" ].GetValue( obj ) as string;

							// The third argument checks the item that is the tool's current
							// control.
							ListToolItem item = listTool.ListToolItems.Add( null, label, control == toolBeingEdited.Control );
					
							// The click handler reads the Control back from Tag, so selecting the
							// none entry assigns null.
							item.Tag = control;

							// The selection is set only when it differs, leaving an already
							// selected item untouched.
							if ( control == toolBeingEdited.Control && listTool.SelectedItem != item )
								listTool.SelectedItemIndex = item.Index;
						}
					}
				}

				// Option for editing image
				if ( contextMenu.Tools.Exists( "edit_image" ) )
				{
					// Image entries require a tool instance that shows an image and a manager with
					// AllowImageEditing on. If either is missing, all four entries are disabled
					// below except copy, which follows hasImages.
					bool displaysImagesAndEditingEnabled = toolBeingEdited.InstanceDisplaysImage && toolBeingEdited.ToolbarsManagerInControl.IsCustomizeOptionEnabled( RuntimeCustomizationOptions.AllowImageEditing );
                    bool hasImages = displaysImagesAndEditingEnabled;
					bool pasteEnabled = false;

					if ( displaysImagesAndEditingEnabled )
					{
                        AppearanceData appData = new AppearanceData();
                        AppearancePropFlags flags = AppearancePropFlags.Image;
                        // Only the Image flag is requested. Copy is enabled when the resolved
                        // appearance actually has an image set.
                        toolBeingEdited.ResolveAppearance(false, ref appData, ref flags, false, false);
                        hasImages = appData.HasPropertyBeenSet(AppearancePropFlags.Image);

						if ( displaysImagesAndEditingEnabled )
						{
							try
							{
								// Clipboard access is wrapped because it can throw, for example
								// when another process holds the clipboard. A failure leaves paste
								// disabled.
								IDataObject dataObj = Clipboard.GetDataObject();
								// Paste is offered only for bitmap data, matching the
								// DataFormats.Bitmap read in the paste handler.
								if ( dataObj != null && dataObj.GetDataPresent( DataFormats.Bitmap ) )
									pasteEnabled = true;
							}
							catch
							{
							}
						}
					}

					// Reset is enabled only when a customized image exists to remove.
					contextMenu.Tools[ "copy_image" ].SharedProps.Enabled  = hasImages;
					contextMenu.Tools[ "paste_image" ].SharedProps.Enabled = pasteEnabled;
					contextMenu.Tools[ "reset_image" ].SharedProps.Enabled = displaysImagesAndEditingEnabled && toolBeingEdited.CustomizedImage != null;
					contextMenu.Tools[ "edit_image" ].SharedProps.Enabled = displaysImagesAndEditingEnabled;
				}

				// Enable/Disable the controls based on whether the tool is locked
				bool isToolModifiable = toolBeingEdited.CanBeModified;
				
				// Locked tools lose every editing entry. The style entries are turned off here
				// even if CanSetDisplayStyle enabled them above.
				if ( ! isToolModifiable )
				{
					contextMenu.Tools[ "default_style" ].SharedProps.Enabled = false;
					contextMenu.Tools[ "text_only_always" ].SharedProps.Enabled = false;
					contextMenu.Tools[ "text_only_in_menus" ].SharedProps.Enabled = false;
					contextMenu.Tools[ "image_and_text" ].SharedProps.Enabled = false;

					if ( contextMenu.Tools.Exists( "edit_image" ) )
					{
						contextMenu.Tools[ "reset_image" ].SharedProps.Enabled = false;
						contextMenu.Tools[ "edit_image" ].SharedProps.Enabled = false;
					}
				}

				if ( contextMenu.Tools.Exists( "convert_tool_type" ) )
					contextMenu.Tools["convert_tool_type"].SharedProps.Enabled = isToolModifiable;


				// The basic entries follow isToolModifiable both ways, so a modifiable tool gets
				// them re-enabled after an earlier locked one.
				contextMenu.Tools[ "reset" ].SharedProps.Enabled			= isToolModifiable;
				contextMenu.Tools[ "delete" ].SharedProps.Enabled			= isToolModifiable;
				contextMenu.Tools[ "name" ].SharedProps.Enabled				= isToolModifiable;
				contextMenu.Tools[ "begin_a_group" ].SharedProps.Enabled	= isToolModifiable;
				contextMenu.Tools[ "recently_used" ].SharedProps.Enabled	= isToolModifiable;

				if ( contextMenu.Tools.Exists( "list_controls_tool" ) )
					internalToolbarsManager.Tools[ "list_controls_tool" ].SharedProps.Enabled = isToolModifiable;
				// These entries are enabled through the root tools in the internal manager, whose
				// SharedProps apply to every instance of the key.
				if ( contextMenu.Tools.Exists( ButtonGroupToolKey ) )
					internalToolbarsManager.Tools[ ButtonGroupToolKey ].SharedProps.Enabled = isToolModifiable;
				if ( contextMenu.Tools.Exists( MinRibbonSizePopupMenuKey ) )
					internalToolbarsManager.Tools[ MinRibbonSizePopupMenuKey ].SharedProps.Enabled = isToolModifiable;
				if ( contextMenu.Tools.Exists( PrefRibbonSizePopupMenuKey ) )
					internalToolbarsManager.Tools[ PrefRibbonSizePopupMenuKey ].SharedProps.Enabled = isToolModifiable;
			}
			finally
			{
				// Re-Enable the ToolClick event on the Designers internal manager
				internalToolbarsManager.EventManager.SetEnabled( ToolbarEventIds.ToolClick, eventsEnabled );
			}
		}

		#endregion // InitializeEditToolPopupMenu

		#region ProcessEditToolPopupMenuClick

		/// <summary>
		/// Dispatches on the clicked entry's key. It returns false for keys it does not know so the
		/// caller can try another Process method. After any handled key it dirties the tool's
		/// parent element so the change repaints, then returns true.
		/// </summary>
		internal static bool ProcessEditToolPopupMenuClick( ToolBase toolBeingEdited, bool designMode, ToolClickEventArgs e )
		{
			if ( e.Tool.Key == "reset" ) 
				toolBeingEdited.ResetState();
			else if ( e.Tool.Key == "delete" ) 
			{
				// The manager is read before Delete so its ToolBeingCustomized reference can be
				// cleared afterwards.
				UltraToolbarsManager manager = toolBeingEdited.ToolbarsManager;
				toolBeingEdited.Delete();
				manager.ToolBeingCustomized = null;
			}
			else if ( e.Tool.Key == "default_style"
				|| e.Tool.Key == "text_only_always"
				|| e.Tool.Key == "text_only_in_menus" 
				|| e.Tool.Key == "image_and_text")
			{
				// Get the new display style
				ToolDisplayStyle newDisplayStyle = ToolDisplayStyle.Default;

				// A checked style button maps to its style, while an unchecked one leaves Default.
				// Example: clicking a checked "image_and_text" to clear it sets
				// ToolDisplayStyle.Default.
				if ( e.Tool.Key == "default_style" )
					newDisplayStyle = ((StateButtonTool)e.Tool).Checked ? ToolDisplayStyle.DefaultForToolType : newDisplayStyle;
				else if ( e.Tool.Key == "text_only_always" )
					newDisplayStyle = ((StateButtonTool)e.Tool).Checked ? ToolDisplayStyle.TextOnlyAlways : newDisplayStyle;
				else if ( e.Tool.Key == "text_only_in_menus" )
					newDisplayStyle = ((StateButtonTool)e.Tool).Checked ? ToolDisplayStyle.TextOnlyInMenus : newDisplayStyle;
				else if ( e.Tool.Key == "image_and_text" )
					newDisplayStyle = ((StateButtonTool)e.Tool).Checked ? ToolDisplayStyle.ImageAndText : newDisplayStyle;

				if ( designMode ) 
				{
					// At design time, when the shared style is Default and an instance style is
					// set, the instance value is changed instead, so the tool's current override
					// is replaced rather than left in place.
					if ( toolBeingEdited.SharedProps.DisplayStyle == ToolDisplayStyle.Default )
					{
						// To match the behavior when changing the display style to Default at runtime
						// we should check to see if the instance property was being used, and if so then
						// reset it.
						//
						// Shared
						if ( toolBeingEdited.InstanceProps.DisplayStyle == ToolDisplayStyle.Default )
						{
							toolBeingEdited.SharedProps.DisplayStyle = newDisplayStyle;
						}
						// Instance
						else
						{
							toolBeingEdited.InstanceProps.DisplayStyle = newDisplayStyle;
						}
					}
					else
						toolBeingEdited.SharedProps.DisplayStyle = newDisplayStyle;
				}
				else
					toolBeingEdited.CustomizedDisplayStyle = newDisplayStyle;

				// The toolbar re-lays out its contents because a style change can alter the tool's
				// size.
				if ( toolBeingEdited.OwnerIsToolbarInternal && toolBeingEdited.OwningToolbarInternal != null )
					toolBeingEdited.OwningToolbarInternal.RefreshDockAreaContents();
			}
			else if ( e.Tool.Key == "begin_a_group" )
			{
				// Design mode writes the instance property. Runtime stores a DefaultableBoolean
				// customization, so True or False is recorded rather than Default.
				if ( designMode )
					toolBeingEdited.InstanceProps.IsFirstInGroup = ((StateButtonTool)e.Tool).Checked;
				else
					toolBeingEdited.CustomizedIsFirstInGroup = ((StateButtonTool)e.Tool).Checked ? DefaultableBoolean.True : DefaultableBoolean.False;

				// Only the owner that holds the tool is refreshed, checked in order: menu,
				// application menu, then toolbar.
				if ( toolBeingEdited.OwnerIsMenuInternal && toolBeingEdited.OwningMenuInternal != null )
					toolBeingEdited.OwningMenuInternal.RefreshDropDownContents();
				else if ( toolBeingEdited.OwnerIsApplicationMenuArea )
					toolBeingEdited.OwningApplicationMenuArea.ApplicationMenu.RefreshDropDownContents();
				else if ( toolBeingEdited.OwnerIsToolbarInternal && toolBeingEdited.OwningToolbarInternal != null )
					toolBeingEdited.OwningToolbarInternal.RefreshDockAreaContents();
			}
			else if ( e.Tool.Key == "recently_used" )
			{
				// Recently used follows the same design-versus-runtime split as begin_a_group.
				if ( designMode )
					toolBeingEdited.InstanceProps.RecentlyUsed = ((StateButtonTool)e.Tool).Checked;
				else
					toolBeingEdited.CustomizedRecentlyUsed = ((StateButtonTool)e.Tool).Checked ? DefaultableBoolean.True : DefaultableBoolean.False;
			}
			
			else if ( e.Tool.Key == "convert_tool_type" )
			{
				if ( toolBeingEdited.ToolbarsManager != null )
				{
					CustomizeDialogConvertTool dlg = new CustomizeDialogConvertTool( toolBeingEdited );

					UltraToolbarsManager manager = toolBeingEdited.ToolbarsManager;

					// Designer change notifications are suspended while the convert dialog runs,
					// and the original value is restored in finally, even if the dialog throws.
					bool original = ((IUltraComponent)manager).DesignerChangeNotificationsEnabled;

					((IUltraComponent)manager).DesignerChangeNotificationsEnabled = false;

					try
					{
						ShowDialog( toolBeingEdited.ToolbarsManager, dlg, true );
					}
					finally
					{
						((IUltraComponent)manager).DesignerChangeNotificationsEnabled = original;
					}

					dlg.Dispose();
				}
			}
			else if ( e.Tool.Key == "edit_image" )
			{
				// GetToolImage returns a copy owned by the caller, so the using block disposes it.
				// A null image is allowed by using.
				Image img = GetToolImage( toolBeingEdited );

				using ( img )
				{
					CustomizeDialogImageEditor dlg;

					// With no image, the editor opens on a blank canvas of the size the manager
					// reports for this tool.
					if ( img != null )
						dlg = new CustomizeDialogImageEditor( img, true );
					else
                        dlg = new CustomizeDialogImageEditor(toolBeingEdited.ToolbarsManager.GetToolImageSize(toolBeingEdited), true);

					// The editor cannot produce an image larger than the resolved large image
					// size.
					dlg.MaximumImageSize = toolBeingEdited.ToolbarsManagerInControl.ImageSizeLargeResolved;
                    dlg.ToolbarStyle = toolBeingEdited.ToolbarsManagerInControl.StyleResolved;
					
					CustomizeDialog customizeDialog = toolBeingEdited.ToolbarsManagerInControl.CustomizeDialog as CustomizeDialog;
					if ( customizeDialog != null )
						dlg.UseAppStyling = customizeDialog.UseAppStyling;

					// The owner is resolved before the dialog so the confirmation box below is
					// parented to the customize dialog when present, or else to the dock
					// container.
					IWin32Window owner = toolBeingEdited.ToolbarsManagerInControl.CustomizeDialog != null 
													? toolBeingEdited.ToolbarsManagerInControl.CustomizeDialog.DialogOwner
													: toolBeingEdited.ToolbarsManagerInControl.DockWithinContainer;
        
					// Paired with ResumeAutoCloseUp in finally so the suspension is lifted
					// whichever way ShowDialog exits.
					DropDownManager.SuspendAutoCloseUp();

					try
					{
						ShowDialog( toolBeingEdited.ToolbarsManagerInControl, dlg, true );
					}
					finally
					{
						DropDownManager.ResumeAutoCloseUp();
					}

					// The edited image is applied only when the editor reports a change and the
					// user answers Yes to the save prompt.
					if ( dlg.IsModified && DialogResult.Yes == 
			            UltraMessageBoxManager.Show(owner, 
						SR.GetString("CustomizeImg_SaveChanges"),
						SR.GetString("CustomizeImg_Title"), 
						MessageBoxButtons.YesNo, 
						MessageBoxIcon.Question) )
					{
						toolBeingEdited.CustomizedImage = dlg.Image;
					}

					dlg.Dispose();
				}

			}
			else if ( e.Tool.Key == "copy_image" )
			{
				// Every failure while copying is swallowed, so a clipboard or imaging error leaves
				// the clipboard unchanged without surfacing an error.
				try
				{
					Image img = GetToolImage( toolBeingEdited );
					Image imgCopy = null;

					ImageAttributes attributes = null;

					// Copying works on a fresh copy with a remap table, and the finally block
					// disposes the attributes, the copy and the image from GetToolImage.
					if ( img != null )
					{
						try
						{
							// Untill we have a means of dealing with transparency in the copy,
							// we should make sure we at least used some color that's unlikely
							// to occur elsewhere in the image, so we can identify what should
							// be removed when pasting
							//
							attributes = new ImageAttributes();
							ColorMap cm = new ColorMap();
							cm.OldColor = Color.FromArgb( 0, 0, 0, 0 );
							cm.NewColor = Color.White;
							attributes.SetRemapTable( new ColorMap[] { cm } );

							imgCopy = DrawUtility.CopyImage( img, attributes );

							// Passing true asks Windows Forms to keep the data on the clipboard
							// after the application exits.
							if ( imgCopy != null )
								Clipboard.SetDataObject( imgCopy, true );
						}
						finally
						{
							if ( attributes != null )
								attributes.Dispose();

							if ( imgCopy != null )
								imgCopy.Dispose();

							img.Dispose();
						}
					}
				}
				catch 
				{
					//ignore failure
				}
			}
			else if ( e.Tool.Key == "paste_image" )
			{
				try
				{
					// A null data object throws and is swallowed. Data that is not an Image yields
					// null, which clears the customized image just as reset_image does.
					IDataObject dataObj = Clipboard.GetDataObject();
					Image img = dataObj.GetData( DataFormats.Bitmap ) as Image;
					
					toolBeingEdited.CustomizedImage = img;
				}
				catch 
				{
					//ignore failure
				}
			}
			else if ( e.Tool.Key == "reset_image" )
			{
				toolBeingEdited.CustomizedImage = null;
			}
			else if ( e.Tool.Key == DesignerUtilities.DescriptionOnMenuToolKey )
			{
				// Opens the modal type editor for DescriptionOnMenu on the shared props, with the
				// manager as the component for change notification.
				DesignerUtilities.ShowUITypeEditor( toolBeingEdited.SharedProps, "DescriptionOnMenu", toolBeingEdited.ToolbarsManagerInControl );
			}
			else
				return false;

			// Marks the tool's siblings for re-layout so visual changes from any handled entry
			// appear.
			if ( toolBeingEdited.UIElement != null )
				toolBeingEdited.UIElement.Parent.DirtyChildElements( true );

			return true;
		}

		#endregion // ProcessEditToolPopupMenuClick

		#region ProcessEditToolPopupCloseUp

		/// <summary>
		/// Commits the name editor and the button group combo when the edit popup closes. It
		/// returns false for other menus, and true for this one even when the menu is not found.
		/// </summary>
		internal static bool ProcessEditToolPopupMenuCloseUp( ToolBase toolBeingEdited, bool designMode, ToolDropdownEventArgs e )
		{
			if ( e.Tool.Key != DesignerUtilities.EditToolPopupMenuKey )
				return false;

			UltraToolbarsManager mgr = e.Tool.ToolbarsManager;

			// The menu is looked up on the manager that raised the event, which is the internal
			// manager holding the entries.
			PopupMenuTool menu = mgr.Tools[ DesignerUtilities.EditToolPopupMenuKey ] as PopupMenuTool;
			if ( menu == null )
				return true;

			// Commit the text if it has focus
			if ( designMode )
			{
				// At design time the caption is written where one is already stored, shared first,
				// then instance, otherwise shared. This keeps an instance caption override on the
				// instance.
				if ( toolBeingEdited.SharedProps.ShouldSerializeCaption() )
					toolBeingEdited.SharedProps.Caption = ((TextBoxTool)menu.Tools[ "name" ]).EditValue.ToString();
				else
				if ( toolBeingEdited.InstanceProps.ShouldSerializeCaption() )
					toolBeingEdited.InstanceProps.Caption = ((TextBoxTool)menu.Tools[ "name" ]).EditValue.ToString();
				else
					toolBeingEdited.SharedProps.Caption = ((TextBoxTool)menu.Tools[ "name" ]).EditValue.ToString();
			}
			else
			{
				// Runtime edits go to CustomizedCaption, and the whole manager is dirtied because
				// the caption can change tool sizes elsewhere.
				toolBeingEdited.CustomizedCaption = ((TextBoxTool)menu.Tools[ "name" ]).EditValue.ToString();
			
				UltraToolbarsManager manager = toolBeingEdited.ToolbarsManager;

				if ( manager != null )
					manager.DirtyAllElements();
			}

			// The combo exists only on ribbon-capable menus, so it is looked up by index rather
			// than by key.
			int index = menu.Tools.IndexOf( DesignerUtilities.ButtonGroupToolKey );

			if (  index >= 0 ) 
			{
				ComboBoxTool buttonGroup = (ComboBoxTool)menu.Tools[ index ];

				object value = buttonGroup.EditValue;
				// An empty combo value becomes a null ButtonGroup, removing the tool from any
				// group.
				toolBeingEdited.InstanceProps.ButtonGroup = value == null ? null : value.ToString();

				if ( toolBeingEdited.UIElement != null )
					toolBeingEdited.UIElement.Parent.DirtyChildElements( true );
			}

			return true;
		}

		#endregion // ProcessEditToolPopupCloseUp

		#endregion Edit Tool PopupMenu

		#region New Tool Popup Menu

		#region CreateNewToolPopupMenu

		/// <summary>
		/// Adds the new-tool submenu with entries to insert a new or an existing tool. Like the
		/// other Create methods, it adds root tools without checking for them, so it runs once per
		/// manager.
		/// </summary>
		internal static PopupMenuTool CreateNewToolPopupMenu( UltraToolbarsManager manager )
		{
			PopupMenuTool popupMenu = new PopupMenuTool( DesignerUtilities.NewToolPopupMenuKey );
            popupMenu.SharedProps.Caption = Shared.SR.GetString("CustomizeDlgInsertNewToolsMenu");
			manager.Tools.Add( popupMenu );

			ButtonTool newTool = new ButtonTool( "insert_new_tool" );
			manager.Tools.Add( newTool );
			popupMenu.Tools.AddTool( "insert_new_tool" );
            newTool.SharedProps.Caption = Shared.SR.GetString("CustomizeDlgInsertNewItem");

			newTool = new ButtonTool( "insert_existing_tool" );
			manager.Tools.Add( newTool );
			popupMenu.Tools.AddTool( "insert_existing_tool" );
            newTool.SharedProps.Caption = Shared.SR.GetString("CustomizeDlgInsertExistingItem");

			return popupMenu;
		}

		#endregion // CreateNewToolPopupMenu

		#region InitializeNewToolPopupMenu

		/// <summary>
		/// Optionally builds the new-tool submenu, then enables "insert existing" only when the
		/// designed manager has at least one tool to choose from. A missing menu with
		/// createIfMenuIsNull false returns without changes.
		/// </summary>
		internal static void InitializeNewToolPopupMenu( UltraToolbarsManager internalToolbarsManager, UltraToolbarsManager managerBeingDesigned, bool createIfMenuIsNull )
		{
			PopupMenuTool menu = null;

			if ( createIfMenuIsNull )
			{
				int index = internalToolbarsManager.Tools.IndexOf( DesignerUtilities.NewToolPopupMenuKey );

				if ( index >= 0 )
					menu = internalToolbarsManager.Tools[ index ] as PopupMenuTool;
				else
					menu = DesignerUtilities.CreateNewToolPopupMenu( internalToolbarsManager );
			}
			else
				menu = internalToolbarsManager.Tools[ DesignerUtilities.NewToolPopupMenuKey ] as PopupMenuTool;

			if ( menu == null )
				return;

			internalToolbarsManager.Tools[ "insert_existing_tool" ].SharedProps.Enabled = managerBeingDesigned.Tools.Count > 0;
		}

		#endregion // InitializeNewToolPopupMenu

		#region ProcessNewToolPopupMenuClick

		/// <summary>
		/// Opens the new-tool or existing-tool dialog for sourceTool and returns false for other
		/// keys. Both dialogs run with auto close-up and designer change notifications suspended
		/// and then restored in finally.
		/// </summary>
		internal static bool ProcessNewToolPopupMenuClick( UltraToolbarsManager managerBeingDesigned, IToolbarCustomizer customizer, ToolBase sourceTool, ToolClickEventArgs e )
		{
			if ( e.Tool.Key == "insert_new_tool" )
			{
				CustomizeDialogNewTool dlg;
				// Placement flags come from sourceTool's owner. An owner that is a
				// TaskPaneToolbarMenuTool offers only non-task-pane tools, and every other owner
				// offers only task pane tools.
				dlg = new CustomizeDialogNewTool( managerBeingDesigned, customizer, String.Empty, sourceTool.OwnerIsMenuInternal || sourceTool.OwnerIsApplicationMenuArea || sourceTool.OwnerIsApplicationMenu2010NavigationMenu, 
					sourceTool.OwnerIsToolbarInternal, sourceTool.IsArrangedVertically, sourceTool.OwnerIsRibbonGroup,
					sourceTool.OwnerIsApplicationMenuArea || sourceTool.OwnerIsApplicationMenu2010NavigationMenu, sourceTool.IsOnQat,
					sourceTool.OwnerInternal is TaskPaneToolbarMenuTool ? TaskPaneFilterMode.OnlyIncludeNonTaskPaneTools : TaskPaneFilterMode.OnlyIncludeTaskPaneTools  );

				DropDownManager.SuspendAutoCloseUp();

				bool original = ((IUltraComponent)managerBeingDesigned).DesignerChangeNotificationsEnabled;

				((IUltraComponent)managerBeingDesigned).DesignerChangeNotificationsEnabled = false;

				try
				{
					ShowDialog( managerBeingDesigned, dlg, true );
				}
				finally
				{
					DropDownManager.ResumeAutoCloseUp();
                    ((IUltraComponent)managerBeingDesigned).DesignerChangeNotificationsEnabled = original;
				}

				dlg.Dispose();
			}
			else if ( e.Tool.Key == "insert_existing_tool" )
			{
				// A tool on the bumped-tools toolbar is a clone, so the tool it was cloned from is
				// used as the anchor for inserting the existing tool.
				if ( sourceTool.OwnerIsToolbarInternal && sourceTool.OwningToolbarInternal.IsBumpedToolsToolbar && sourceTool.ClonedFromTool != null )
					sourceTool = sourceTool.ClonedFromTool;

				CustomizeDialogExistingTool dlg = new CustomizeDialogExistingTool( customizer, sourceTool );

				DropDownManager.SuspendAutoCloseUp();

				bool original = ((IUltraComponent)managerBeingDesigned).DesignerChangeNotificationsEnabled;

				((IUltraComponent)managerBeingDesigned).DesignerChangeNotificationsEnabled = false;

				try
				{
					ShowDialog( managerBeingDesigned, dlg, true );
				}
				finally
				{
					DropDownManager.ResumeAutoCloseUp();
					
					((IUltraComponent)managerBeingDesigned).DesignerChangeNotificationsEnabled = original;
				}

				dlg.Dispose();
			}
			else
				return false;

			return true;
		}

		#endregion // ProcessNewToolPopupMenuClick

		#endregion New Tool Popup Menu

		#region Control List Popup Menu

		#region CreateControlListPopupMenu 

		/// <summary>
		/// Adds the control-selection submenu holding one list tool. InitializeEditToolPopupMenu
		/// fills that list, and ProcessControlListPopupMenuClick applies the chosen item.
		/// </summary>
		internal static PopupMenuTool CreateControlListPopupMenu( UltraToolbarsManager manager )
		{
			PopupMenuTool popupMenu = new PopupMenuTool( DesignerUtilities.ControlsListPopupMenuKey );
            popupMenu.SharedProps.Caption = Shared.SR.GetString("CustomizeDlgSelectControlMenu");
			manager.Tools.Add( popupMenu );

			ListTool listTool = new ListTool("list_controls_tool");
			manager.Tools.Add( listTool );
			popupMenu.Tools.AddTool( "list_controls_tool" );

			return popupMenu;
		}

		#endregion //  CreateControlListPopupMenu 

		#endregion Control List Popup Menu

		#region Ribbon Popup Menus

		#region CreateRibbonSizePopupMenus

		/// <summary>
		/// Builds the minimum and preferred ribbon size submenus, each with a list holding one item
		/// per RibbonToolSize value. Both lists use identical keys and captions.
		/// </summary>
		internal static void CreateRibbonSizePopupMenus( UltraToolbarsManager manager )
		{
			PopupMenuTool minSizePopupMenu = new PopupMenuTool( DesignerUtilities.MinRibbonSizePopupMenuKey );
            minSizePopupMenu.SharedProps.Caption = Shared.SR.GetString("CustomizeDlgMinRibbonSizeMenu");
			manager.Tools.Add( minSizePopupMenu );

			PopupMenuTool prefSizePopupMenu = new PopupMenuTool( DesignerUtilities.PrefRibbonSizePopupMenuKey );
            prefSizePopupMenu.SharedProps.Caption = Shared.SR.GetString("CustomizeDlgPreferredRibbonSizeMenu");
			manager.Tools.Add( prefSizePopupMenu );

			ListTool prefSizeListTool = new ListTool( DesignerUtilities.PrefRibbonSizeListToolKey );
			ListTool minSizeListTool = new ListTool( DesignerUtilities.MinRibbonSizeListToolKey );

			Array enumValues = Enum.GetValues( typeof( RibbonToolSize ) );
			for( int i = 0; i < enumValues.GetLength( 0 ); i++ )
			{
				// Each item key is the enum member's name, which InitializeEditToolPopupMenu uses
				// to find the current size, and its caption is the resource named
				// "CustomizeDlgRibbonSize_" plus that name.
				string key = enumValues.GetValue( i ).ToString();
				string value = SR.GetString( "CustomizeDlgRibbonSize_" + key );

				ListToolItem prefSizeItem = prefSizeListTool.ListToolItems.Add( key, value );
				ListToolItem minSizeItem = minSizeListTool.ListToolItems.Add( key, value );

				// The boxed enum value is stored in Tag so ProcessRibbonSizeMenuClick can cast it
				// back without parsing the key.
				prefSizeItem.Tag = minSizeItem.Tag = enumValues.GetValue(i); 
			}

			// The list tools are added to the root collection before AddTool places them on their
			// submenus by key.
			manager.Tools.Add( prefSizeListTool );
			manager.Tools.Add( minSizeListTool );

			minSizePopupMenu.Tools.AddTool( DesignerUtilities.MinRibbonSizeListToolKey );
			prefSizePopupMenu.Tools.AddTool( DesignerUtilities.PrefRibbonSizeListToolKey );
		}

		#endregion // CreateRibbonSizePopupMenus
	
		#endregion Ribbon Popu Menus

		#region Tool Image Popup Menu

		#region CreateToolImagesPopupMenu
		
		/// <summary>
		/// Builds the design-time images submenu in the order: set small, clear small, set large,
		/// clear large. InitializeEditToolPopupMenu enables the clear entries from the tool's
		/// appearances.
		/// </summary>
		internal static void CreateToolImagesPopupMenu( UltraToolbarsManager manager )
		{
			// Create The Menu
			PopupMenuTool imagesMenu = new PopupMenuTool( DesignerUtilities.ImagesMenuKey );
			imagesMenu.SharedProps.Caption = SR.GetString( "CustomizeDlgImagesMenu" );
			manager.Tools.Add( imagesMenu );

			ButtonTool smallImagesTool = new ButtonTool( DesignerUtilities.SmallImageToolKey );
			smallImagesTool.SharedProps.Caption = SR.GetString( "CustomizeDlgSetSmallImage" );
			manager.Tools.Add( smallImagesTool );

			ButtonTool largeImagesTool = new ButtonTool( DesignerUtilities.LargeImageToolKey );
			largeImagesTool.SharedProps.Caption = SR.GetString( "CustomizeDlgSetLargeImage" );
			manager.Tools.Add( largeImagesTool );
			
			ButtonTool clearSmallImagesTool = new ButtonTool( DesignerUtilities.ClearSmallImageToolKey );
			clearSmallImagesTool.SharedProps.Caption = SR.GetString( "CustomizeDlgClearSmallImage" );
			manager.Tools.Add( clearSmallImagesTool );

			ButtonTool clearLargeImagesTool = new ButtonTool( DesignerUtilities.ClearLargeImageToolKey );
			clearLargeImagesTool.SharedProps.Caption = SR.GetString( "CustomizeDlgClearLargeImage" );
			manager.Tools.Add( clearLargeImagesTool );

			imagesMenu.Tools.AddTool( DesignerUtilities.SmallImageToolKey );
			imagesMenu.Tools.AddTool( DesignerUtilities.ClearSmallImageToolKey );
			imagesMenu.Tools.AddTool( DesignerUtilities.LargeImageToolKey );
			imagesMenu.Tools.AddTool( DesignerUtilities.ClearLargeImageToolKey );
		}

		#endregion // CreateToolImagesPopupMenu

		#region ProcessToolImagesMenuClick

		/// <summary>
		/// The set entries open the modal Image type editor on the small or large appearance. The
		/// clear entries set that appearance's Image to null. Both return true, and other keys
		/// return false.
		/// </summary>
		internal static bool ProcessToolImagesMenuClick( ToolBase toolBeingEdited, bool designMode, ToolClickEventArgs e )
		{
			if ( e.Tool.Key == DesignerUtilities.SmallImageToolKey ||
				 e.Tool.Key == DesignerUtilities.LargeImageToolKey )
			{
				object obj;

				if ( e.Tool.Key == DesignerUtilities.SmallImageToolKey )
					obj = toolBeingEdited.SharedProps.AppearancesSmall.Appearance;
				else
					obj = toolBeingEdited.SharedProps.AppearancesLarge.Appearance;

				DesignerUtilities.ShowUITypeEditor( obj, "Image", toolBeingEdited.ToolbarsManagerInControl );

				return true;
			}

			if ( e.Tool.Key == DesignerUtilities.ClearSmallImageToolKey ||
				 e.Tool.Key == DesignerUtilities.ClearLargeImageToolKey )
			{
				Infragistics.Win.AppearanceBase appearance;

				if ( e.Tool.Key == DesignerUtilities.ClearSmallImageToolKey )
					appearance = toolBeingEdited.SharedProps.AppearancesSmall.Appearance;
				else
					appearance = toolBeingEdited.SharedProps.AppearancesLarge.Appearance;

				appearance.Image = null;

				return true;
			}

			return false;
		}

		#endregion // ProcessToolImagesMenuClick

		#region ProcessRibbonSizeMenuClick

		/// <summary>
		/// Applies the picked size from the item's Tag to the preferred or minimum ribbon size. It
		/// returns false when no list item accompanies the click.
		/// </summary>
		internal static bool ProcessRibbonSizeMenuClick( ToolBase toolBeingEdited, bool designMode, ToolClickEventArgs e )
		{
			if ( e.Tool.Key == DesignerUtilities.PrefRibbonSizeListToolKey ||
				 e.Tool.Key == DesignerUtilities.MinRibbonSizeListToolKey )
			{
				if ( e.ListToolItem != null )
				{
					RibbonToolSize ribbonToolSize = ( RibbonToolSize )e.ListToolItem.Tag;

					if ( e.Tool.Key == DesignerUtilities.PrefRibbonSizeListToolKey )
						toolBeingEdited.InstanceProps.PreferredSizeOnRibbon = ribbonToolSize;
					else
						toolBeingEdited.InstanceProps.MinimumSizeOnRibbon = ribbonToolSize;

					return true;
				}
			}
			
			return false;
		}

		#endregion // ProcessRibbonSizeMenuClick

		#endregion Tool Image Popup Menu

		#region Control List Popup Menu

		#region ProcessControlListPopupMenuClick

		/// <summary>
		/// Assigns the control stored in the clicked item's Tag, which is null for the none entry.
		/// It returns false whether or not it assigned the control.
		/// </summary>
		internal static bool ProcessControlListPopupMenuClick( ToolBase toolBeingEdited, bool designMode, ToolClickEventArgs e )
		{
			if ( e.Tool.Key == "list_controls_tool" && e.ListToolItem != null )
				toolBeingEdited.Control = e.ListToolItem.Tag as Control;

			return false;
		}

		#endregion // ProcessControlListPopupMenuClick

		#endregion Control List Popup Menu

		#region Tools ListBox

		#region AddCollectionToolsToList

		/// <summary>
		/// Convenience overload with no separator entries.
		/// </summary>
		internal static void AddCollectionToolsToList( ToolsCollectionBase toolsCollection, System.Windows.Forms.ListBox listBox, CategoryWrapper selectedCategory, bool isDesignMode )
		{
			AddCollectionToolsToList( toolsCollection, listBox, selectedCategory, isDesignMode, false );
		}	
		
		/// <summary>
		/// Runtime lists (isDesignMode false) honor ShowInCustomizer and skip MDI-merge tools,
		/// while design-time lists include them. No type or visibility filtering is applied.
		/// </summary>
		internal static void AddCollectionToolsToList( ToolsCollectionBase toolsCollection, System.Windows.Forms.ListBox listBox, CategoryWrapper selectedCategory, bool isDesignMode, bool addSeparatorEntries )
		{
			AddCollectionToolsToList( toolsCollection, 
									listBox.Items, 
									selectedCategory, 
									addSeparatorEntries,
									!isDesignMode, 
									!isDesignMode, 
									null,
									false, 
									false, 
									false, 
									false, 
									false, 
									false,
									false,
									TaskPaneFilterMode.IgnoreTaskPaneInfo );
		}		

		internal static void AddCollectionToolsToList( ToolsCollectionBase toolsCollection, IList list, CategoryWrapper selectedCategory, bool addSeparatorEntries, bool honorShowInCustomizer, bool skipMdiMergeTools, Type limitToType, bool ensureVisibleOnMenus, bool ensureVisibleOnToolbars, bool ensureVisibleOnVerticalToolbars, bool ensureVisibleOnRibbonGroup, bool ensureVisibleOnQat, TaskPaneFilterMode taskPaneFilterMode )
		{
			// Forwards with exact type matching (allowDerivedTypes false) and without excluding
			// inherited tools.
			AddCollectionToolsToList(toolsCollection, list, selectedCategory, addSeparatorEntries, honorShowInCustomizer, skipMdiMergeTools, limitToType,
				false, ensureVisibleOnMenus, ensureVisibleOnToolbars, ensureVisibleOnVerticalToolbars, ensureVisibleOnRibbonGroup, ensureVisibleOnQat, false, taskPaneFilterMode);
		}

		/// <summary>
		/// Appends a ToolWrapper for each tool in toolsCollection that passes every enabled filter,
		/// in collection order. A wrapper is added when selectedCategory is null or All, when the
		/// tool has no category and Unassigned is selected, or when its category equals the
		/// selected name ignoring case.
		/// </summary>
		internal static void AddCollectionToolsToList( ToolsCollectionBase toolsCollection, IList list, CategoryWrapper selectedCategory, bool addSeparatorEntries, bool honorShowInCustomizer, bool skipMdiMergeTools, Type limitToType, bool allowDerivedTypes, bool ensureVisibleOnMenus, bool ensureVisibleOnToolbars, bool ensureVisibleOnVerticalToolbars, bool ensureVisibleOnRibbonGroup, bool ensureVisibleOnQat, bool ensureNotInherited, TaskPaneFilterMode taskPaneFilterMode )
		{
			ToolWrapper tw = null;
			// Counts tools already added, so that no separator is placed before the first tool in
			// the list.
			int processedCount = 0;

			// ValueListItemsCollection is detected so tool wrappers go through its own Add.
			// Separator wrappers still go through IList.Add.
			ValueListItemsCollection valueListItems = list as ValueListItemsCollection;

			foreach ( ToolBase tool in toolsCollection )
			{
				if ( limitToType != null )
				{
					// MDI-merge tools are type-checked through their underlying tool, and one
					// without an underlying tool is skipped.
					ToolBase toolType = tool.IsMdiMergeTool ? tool.UnderlyingTool : tool;

					if ( toolType == null )
						continue;

					if ( allowDerivedTypes )
					{
						// With derived types allowed, a subclass of limitToType passes. Otherwise
						// the runtime type must equal it exactly.
						if ( !limitToType.IsAssignableFrom( toolType.GetType() ) )
							continue;
					}
					else
					{						
						if ( toolType.GetType() != limitToType )
							continue;
					}
				}

				if ( ensureVisibleOnMenus && ! tool.IsVisibleOnMenus )
					continue;

				if ( ensureVisibleOnToolbars && ! tool.IsVisibleOnToolbars )
					continue;

				if ( ensureVisibleOnVerticalToolbars && ! tool.IsVisibleOnVerticalToolbars )
					continue;

				if ( ensureVisibleOnRibbonGroup && !tool.IsVisibleOnRibbonGroup)
					continue;

				// QAT filtering uses CanAddToQuickAccessToolbar rather than a visibility flag.
				if ( ensureVisibleOnQat && !tool.CanAddToQuickAccessToolbar )
					continue;

				// IgnoreTaskPaneInfo, like any mode not listed, applies no task pane filter.
				switch ( taskPaneFilterMode )
				{
					case TaskPaneFilterMode.OnlyIncludeNonTaskPaneTools:
						if ( tool is TaskPaneTool )
							continue;
						break;
					
					case TaskPaneFilterMode.OnlyIncludeTaskPaneTools:
						if ( !( tool is TaskPaneTool ) )
							continue;
						break;
				}

				// Tools hidden by an MDI merge, and merge tools with no underlying tool, are
				// dropped.
				if ( skipMdiMergeTools && ( tool.IsHiddenByMdiMerge || ( tool.IsMdiMergeTool && tool.UnderlyingTool == null ) ) )
					continue;

				if ( honorShowInCustomizer )
				{
					ToolBase toolToCheck = null;

					if ( tool.IsMdiMergeTool )
						toolToCheck = tool.UnderlyingTool;
					else
						toolToCheck = tool;

					// The shown and visible flags are read from the underlying tool for merge
					// tools, so the source tool's settings decide.
					if ( toolToCheck == null || !toolToCheck.SharedProps.ShowInCustomizer || !toolToCheck.SharedProps.Visible )
						continue;
				}

				if ( ensureNotInherited && tool.InheritedResolved )
					continue;

				// Tools needing Office 2007 view style support are dropped when their manager
				// lacks it.
				if ( tool.RequiresOffice2007Support && tool.ToolbarsManager != null && !tool.ToolbarsManager.SupportsOffice2007ViewStyle )
					continue;

				if ( selectedCategory == null || selectedCategory.Type == CategoryType.AllCommands  ||
					( ( selectedCategory.Type == CategoryType.UnassignedCommands && 
						( tool.CategoryResolved == null || tool.CategoryResolved.Length == 0 ) ) ||
					( selectedCategory.Type == CategoryType.UserDefined && 
						String.Compare( tool.CategoryResolved, selectedCategory.ToString(), true, CultureInfo.CurrentCulture ) == 0 ) ) )
				{
					// Example: accepted tools A, B and C where B begins a group produce A,
					// separator, B, C. If B were the first accepted tool, no separator would be
					// added.
					if ( processedCount > 0 && addSeparatorEntries && tool.IsFirstInGroupResolved )
					{
						tw = new ToolWrapper( tool, true );

						list.Add( tw );
					}

					tw = new ToolWrapper( tool );
					
					if ( valueListItems != null )
						valueListItems.Add( tw );
					else
					list.Add( tw );

					processedCount++;
				}

			}
		}

		#endregion // AddCollectionToolsToList

		#region FindCategoryInListControl

		/// <summary>
		/// Returns the index of the first CategoryWrapper matching the request in an
		/// UltraComboEditor, ComboBox or ListBox, or -1 for other controls or no match. Combo
		/// editor items are read through DataValue.
		/// </summary>
		internal static int FindCategoryInListControl( CategoryType categoryType, string category, Control control )
		{
			bool isComboEditor = control is UltraComboEditor;
			int itemCount;

			if ( isComboEditor )
				itemCount = ((UltraComboEditor)control).Items.Count;
			else if ( control is ComboBox )
				itemCount = ((ComboBox)control).Items.Count;
			else if ( control is ListBox )
				itemCount = ((ListBox)control).Items.Count;
			else
				return -1;
			
			for ( int i = 0; i < itemCount; i++ )
			{
				CategoryWrapper cw = null;

				if ( isComboEditor )
					cw = ((UltraComboEditor)control).Items[i].DataValue as CategoryWrapper;
				else if ( control is ComboBox )
					cw = ((ComboBox)control).Items[i] as CategoryWrapper;
				else
					cw = ((ListBox)control).Items[i] as CategoryWrapper;

				if ( cw != null )
				{
					// All-commands and unassigned entries match by their Type, because their text
					// is a localized resource.
					if ( categoryType == CategoryType.AllCommands && cw.Type == CategoryType.AllCommands )
						return i;

					if ( categoryType == CategoryType.UnassignedCommands && cw.Type == CategoryType.UnassignedCommands )
						return i;

					// Every request also matches by text, ignoring case in the current culture, so
					// a user category spelled like a special entry's text matches that entry.
					if ( String.Compare( cw.Text, category, true, CultureInfo.CurrentCulture ) == 0 )
						return i;
				}
			}

			return -1;
		}

		#endregion // FindCategoryInListControl

		#region LoadCategoriesIntoControl

		/// <summary>
		/// Adds a wrapper for each distinct category used by the manager's tools and merged tools,
		/// then inserts Unassigned and All Commands at the top. Because each is inserted at index
		/// 0, All Commands ends up first, then Unassigned, then the categories in discovery order.
		/// </summary>
		internal static void LoadCategoriesIntoControl( UltraToolbarsManager toolbarsManager, Control control, bool addUnassignedEntry, bool addAllCommandsEntry )
		{
			CategoryWrapper newCategory = null;
			int index = -1;

			// The loop makes two passes: first Tools, then MergedTools, and stops after
			// MergedTools or when it is null.
			ToolsCollectionBase currentList = toolbarsManager.Tools;

			bool unassignedTools = false;

			while ( currentList != null )
			{
				foreach ( ToolBase tool in currentList )
				{
					ToolBase toolToCheck = null;

					if ( tool.IsMdiMergeTool )
						toolToCheck = tool.UnderlyingTool;
					else
						toolToCheck = tool;

					// In design mode every tool counts. At runtime a tool counts only if its
					// underlying tool is shown in the customizer and visible, and it is not hidden
					// or orphaned by an MDI merge.
					if ( toolbarsManager.IsDesignMode || 
						                   ( toolToCheck != null && 
										     toolToCheck.SharedProps.ShowInCustomizer && 
											 toolToCheck.SharedProps.Visible &&
											 !tool.IsHiddenByMdiMerge &&
											 ( !tool.IsMdiMergeTool || tool.UnderlyingTool != null ) ) )
					{
						if ( !ToolbarsManagerUtilities.IsNullOrEmpty( tool.CategoryResolved ) )
						{
							// Lookup before adding keeps categories distinct, case-insensitively,
							// even across both collections.
							index = FindCategoryInListControl( CategoryType.UserDefined, tool.CategoryResolved, control );

							if ( index < 0 )
							{
								newCategory = new CategoryWrapper( tool.CategoryResolved, CategoryType.UserDefined );

								// Controls that are neither combo type are treated as ListBox
								// here, so the caller must pass one of the three types.
								if ( control is UltraComboEditor )
									((UltraComboEditor)control).Items.Add( newCategory );
								else if ( control is ComboBox )
									((ComboBox)control).Items.Add( newCategory );
								else
									((ListBox)control).Items.Add( newCategory );
							}
						}
						else
							unassignedTools = true;
					}
				}

				if ( currentList != toolbarsManager.MergedTools )
					currentList = toolbarsManager.MergedTools;
				else
					currentList = null;
			}

			// At design time the unassigned entry is always added when requested. At runtime it
			// appears only if some shown tool had no category.
			if ( addUnassignedEntry && ( toolbarsManager.IsDesignMode | unassignedTools ) )
			{
				newCategory = new CategoryWrapper( SR.GetString( "CustomizeCategoryUnassigned" ), CategoryType.UnassignedCommands );
				// UltraComboEditor insertion also passes the display text.
				if ( control is UltraComboEditor )
					((UltraComboEditor)control).Items.Insert( 0, newCategory, newCategory.ToString() );
				else if ( control is ComboBox )
					((ComboBox)control).Items.Insert( 0, newCategory );
				else
					((ListBox)control).Items.Insert( 0, newCategory );
			}

			if ( addAllCommandsEntry )
			{
				newCategory = new CategoryWrapper( SR.GetString( "CustomizeCategoryAllCommands" ), CategoryType.AllCommands );
				
				if ( control is UltraComboEditor )
					((UltraComboEditor)control).Items.Insert( 0, newCategory, newCategory.ToString() );
				else if ( control is ComboBox )
					((ComboBox)control).Items.Insert( 0, newCategory );
				else
					((ListBox)control).Items.Insert( 0, newCategory );
			}
		}

		#endregion // LoadCategoriesIntoControl

		#region LoadToolsList

		/// <summary>
		/// Loads root tools, then merged tools, into listBox for the selected category using the
		/// design-mode filtering of the short overload.
		/// </summary>
		internal static void LoadToolsList( UltraToolbarsManager toolbarsManager, ListBox listBox, CategoryWrapper selectedCategory, bool isDesignMode )
		{
			AddCollectionToolsToList( toolbarsManager.Tools, listBox, selectedCategory, isDesignMode );
			AddCollectionToolsToList( toolbarsManager.MergedTools, listBox, selectedCategory, isDesignMode );
		}

		#endregion // LoadToolsList

		#region ProcessDrawItem

		/// <summary>
		/// Owner-draw handler for tool lists, using the form's font for text measurement.
		/// </summary>
		internal static void ProcessDrawItem( UltraToolbarsManager toolbarsManager, Form form, object sender, DrawItemEventArgs e )
		{
			ProcessDrawItem( toolbarsManager, form.Font, sender, e );
		}

		/// <summary>
		/// Draws one ToolWrapper item as a menu item in the manager's resolved style: background
		/// and icon column, then a separator line or the caption, an optional embedded editor, the
		/// tool image and a popup arrow. Items that are not wrappers, or whose tool has no manager
		/// or owner, draw nothing.
		/// </summary>
		internal static void ProcessDrawItem( UltraToolbarsManager toolbarsManager, Font baseFont, object sender, DrawItemEventArgs e )
		{
			// An index of -1 is raised for an empty list, so there is no item to draw.
			if ( e.Index == -1 )
				return;

			ToolWrapper item;

			if ( sender is UltraComboEditor )
				item = ((UltraComboEditor)sender).Items[ e.Index ].DataValue as ToolWrapper;
			else if ( sender is ComboBox )
				item = ((ComboBox)sender).Items[ e.Index ] as ToolWrapper;
			else if ( sender is ListBox )
				item = ((ListBox)sender).Items[ e.Index ] as ToolWrapper;
			else
				return;

			if ( item == null )
				return;

			ToolBase tool = item.Tool;

			if ( tool == null || tool.ToolbarsManager == null || tool.OwnerIsNull )
				return;

			// The icon column starts at the item's left edge. Example: Office2000 with 16-pixel
			// small images gives a width of 4 + 16 = 20.
			Rectangle iconRect = e.Bounds;

			if ( toolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
				iconRect.Width = 4 + toolbarsManager.ImageSizeSmallResolved.Width;
			else
				iconRect.Width = toolbarsManager.Metrics.PaddingAroundMenuitem + toolbarsManager.Metrics.MenuBorderThickness + 
					toolbarsManager.ImageSizeSmallResolved.Width + ( toolbarsManager.Metrics.MenuitemImagePaddingLeft + toolbarsManager.Metrics.MenuitemImagePaddingRight );

			// For determining appearance stuff like font, ForeColor etc
			AppearanceData appData = new AppearanceData();
			// Highlighted-button colors are resolved for the themed styles. They are used for the
			// selected text background and the text color, and the Image flag is requested again
			// later for the tool image.
			AppearancePropFlags flags = AppearancePropFlags.BackColor2 
                                            | AppearancePropFlags.BackColor
                                            | AppearancePropFlags.BorderColor
                                            | AppearancePropFlags.ForeColor
                                            | AppearancePropFlags.Image;
			bool officeXP = false;
			bool vista    = false;
            bool is2007 = false;
            bool scenic = false;
			bool is2010 = false;
			bool is2013 = false;

            // Styles not listed, such as Office2000 and OfficeXP, leave appData empty and all
            // style flags false.
            switch (toolbarsManager.StyleResolved)
            {
                case ToolbarStyle.Office2007:
                    is2007 = true;

                    ButtonUIElementBase.ResolveOffice2007RibbonButtonAppearance(ref appData, ref flags,
                        /*enabled*/true, /*pressed*/false, /*checked*/ false, /*focused*/false, /*highlighted*/true);
                    break;
				
				case ToolbarStyle.ScenicRibbon:
                    scenic = true;

                    ButtonUIElementBase.ResolveScenicRibbonButtonAppearance(ref appData, ref flags,
                        /*enabled*/true, /*pressed*/false, /*checked*/ false, /*focused*/false, /*highlighted*/true );
                    break;

                case ToolbarStyle.WindowsVista:
                    vista = true;

                    ToolbarsManagerUtilities.ResolveVistaMenuItemAppearanceDefaults(ref appData, ref flags, PopupItemInfo.Active);
                    break;

				case ToolbarStyle.Office2010:
					is2010 = true;
					ButtonUIElementBase.ResolveOffice2010ButtonAppearance( ref appData, ref flags, 
																		   /*enabled*/  true, 
																		   /*pressed*/  false,
																		   /*checked*/  false, 
																		   /*focused*/  false, 
																		   /*highlighted*/ true );
					break;

				case ToolbarStyle.Office2013:
					is2013 = true;
					ButtonUIElementBase.ResolveOffice2013ButtonAppearance( ref appData, ref flags,
																		   /*enabled*/  true, 
																		   /*pressed*/  false,
																		   /*checked*/  false, 
																		   /*focused*/  false, 
																		   /*highlighted*/ true );
					break;
            }

			SolidBrush brush = null;
			Pen pen = null;

			Rectangle rcBackground = e.Bounds;
			Rectangle rcHighlightBackground = rcBackground;
			Rectangle rcTextBackground = rcBackground;
			Rectangle rcIconHighlight = rcBackground;
			
			// Height is reduced by one pixel so a rectangle drawn with DrawRectangle stays inside
			// the item bounds.
			rcHighlightBackground.Height--;
			rcIconHighlight.Height--;

			// The text background starts where the icon column ends.
			rcTextBackground.X += iconRect.Width;
			rcTextBackground.Width -= iconRect.Width;
			rcTextBackground.Height--;

			if ( toolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
			{
				e.Graphics.FillRectangle( SystemBrushes.Control, rcBackground );

				// Office2000 highlights only the text area and adds a focus rectangle two pixels
				// inside it.
				if ( ( e.State & DrawItemState.Selected ) == DrawItemState.Selected )
				{
					brush = Utilities.CreateSolidBrush( SystemColors.Highlight );
					e.Graphics.FillRectangle(  brush, rcTextBackground );
					brush.Dispose();

					Rectangle focusRect = rcTextBackground;
					focusRect.Inflate( -2, -2 );

					Rectangle fillerFocusRect = focusRect;
					fillerFocusRect.Inflate( -1, -1 );
				
					ControlPaint.DrawFocusRectangle( e.Graphics, focusRect, SystemColors.HighlightText, SystemColors.Highlight );
				}
			}
			else
			{
				if ( toolbarsManager.StyleResolved == ToolbarStyle.OfficeXP )
				{
					brush = Utilities.CreateSolidBrush( XPItemColor.MenuDroppedBackColor );
					e.Graphics.FillRectangle( brush, rcBackground );
					brush.Dispose();

					brush = Utilities.CreateSolidBrush( XPItemColor.MenuIconArea );
					e.Graphics.FillRectangle( brush, iconRect );
					brush.Dispose();

					if ( ( e.State & DrawItemState.Selected ) == DrawItemState.Selected )
					{
						// OfficeXP highlights the whole row, inset horizontally by the menu item
						// padding on both sides.
						rcIconHighlight.X += toolbarsManager.Metrics.PaddingAroundMenuitem;
						rcIconHighlight.Width -= 2 * toolbarsManager.Metrics.PaddingAroundMenuitem;
						rcIconHighlight.Inflate( 0, -1 );
					
						brush =   Utilities.CreateSolidBrush( XPItemColor.HighlightMouseOver );
						e.Graphics.FillRectangle( brush, rcIconHighlight );
						brush.Dispose();

						pen = Utilities.CreatePen( XPItemColor.HighlightBorder );
						e.Graphics.DrawRectangle( pen, rcIconHighlight );
						pen.Dispose();
					}
				}
				else
				{
					brush = Utilities.CreateSolidBrush( toolbarsManager.MSColors.MenuDroppedBackColor );
					e.Graphics.FillRectangle( brush, rcBackground );
					brush.Dispose();

					// The icon column gets a horizontal gradient from the manager's color table,
					// and the brush is disposed right away.
					LinearGradientBrush gradientBrush = new LinearGradientBrush( iconRect, toolbarsManager.MSColors.MenuIconAreaGradientLight, toolbarsManager.MSColors.MenuIconAreaGradientDark, LinearGradientMode.Horizontal );
					e.Graphics.FillRectangle( gradientBrush, iconRect );
					gradientBrush.Dispose();

					if ( ( e.State & DrawItemState.Selected ) == DrawItemState.Selected )
					{
						rcTextBackground.X += toolbarsManager.Metrics.PaddingAroundMenuitem;
						rcTextBackground.Width -= 2 * toolbarsManager.Metrics.PaddingAroundMenuitem;
						rcTextBackground.Inflate( 0, -1 );

                        // Styles without themed highlight colors get a flat fill and a border from
                        // the color table.
                        if ( !is2007 && !scenic && ! vista 
							&&
							 ! is2010 && ! is2013 )
						{
							brush = Utilities.CreateSolidBrush( toolbarsManager.MSColors.HighlightPopupMenuItem );
							e.Graphics.FillRectangle( brush, rcTextBackground );
							brush.Dispose();

							pen = Utilities.CreatePen( toolbarsManager.MSColors.ToolBorderHighlight );
							e.Graphics.DrawRectangle( pen, rcTextBackground );
							pen.Dispose();
						}
						else
						{
							Graphics graphics = e.Graphics;
							Region oldClip = null;
							Region borderRegion = null;							
							
							try
							{
                                oldClip = graphics.Clip;
								
								// The themed fill is clipped to a dotted border region so its
								// corners follow the border outline that is drawn next.
								borderRegion = DrawUtility.CreateBorderRegion(rcTextBackground, UIElementBorderStyle.Dotted);

								graphics.IntersectClip(borderRegion);

								DrawUtility.DrawBackColor( null, e.Graphics, ref appData, rcTextBackground, rcTextBackground, true );

								if( is2007 )
								{
									DrawUtility.DrawOffice2007RibbonButtonBorders( graphics, rcTextBackground, rcTextBackground, Corners.None|Corners.TopLeft|Corners.TopRight|Corners.BottomLeft|Corners.BottomRight, appData.BorderColor, appData.BorderColor2, Office2007ColorTable.Colors.ButtonHighlightBorderInner );
								}
                                else if (scenic)
                                {
                                    DrawUtility.DrawScenicRibbonButtonBorders(graphics, rcTextBackground, rcTextBackground, Corners.None | Corners.TopLeft | Corners.TopRight | Corners.BottomLeft | Corners.BottomRight, appData.BorderColor);
                                }
								else if ( is2010 )
								{
									DrawUtility.DrawOffice2010ButtonBorders( graphics, rcTextBackground, rcTextBackground, Corners.None | Corners.TopLeft | Corners.TopRight | Corners.BottomLeft | Corners.BottomRight, appData.BorderColor, Office2010ColorTable.Colors.ButtonHighlightBorderInner );
								}
								else if ( is2013 )
								{
									DrawUtility.DrawOffice2013ButtonBorders( graphics, rcTextBackground, rcTextBackground, Corners.None | Corners.TopLeft | Corners.TopRight | Corners.BottomLeft | Corners.BottomRight, appData.BorderColor, Office2010ColorTable.Colors.ButtonHighlightBorderInner );
								}
								else
								{
									DrawUtility.DrawWindowsVistaToolbarButtonBorders( graphics, rcTextBackground, rcTextBackground, Corners.None | Corners.TopLeft | Corners.TopRight | Corners.BottomLeft | Corners.BottomRight, appData.BorderColor, appData.BorderColor2 );
								}
							}
							finally
							{
								// The saved clip is restored and disposed in finally, so later
								// drawing on this Graphics is not clipped.
								if ( oldClip != null)
                                {
                                    graphics.Clip = oldClip;
                                    oldClip.Dispose();
                                }

                                if (borderRegion != null)
                                    borderRegion = null;
							}
						}
					}
				}
			}

			//draw the items
			if ( item.IsSeparator )
			{
				// Office2000 separators are a dark line with a light line one pixel below, inset
				// 16 pixels from each side and centered vertically.
				if ( toolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
				{
					Point p1 = new Point( e.Bounds.X + 16, e.Bounds.Y + ( e.Bounds.Height - 2 ) / 2 );
					Point p2 = new Point( e.Bounds.Right - 16, e.Bounds.Y + ( e.Bounds.Height - 2 ) / 2 );
					
					e.Graphics.DrawLine( SystemPens.ControlDark, p1, p2 );

					p1.Offset( 0, 1 );
					p2.Offset( 0, 1 );

					e.Graphics.DrawLine( SystemPens.ControlLight, p1, p2 );
				}
				else
				{
					// Other styles draw one line from just past the icon column, plus the text
					// padding, to the right edge.
					Point p1 = new Point( iconRect.Right + toolbarsManager.Metrics.MenuitemTextPaddingLeft, e.Bounds.Y  + ( e.Bounds.Height - 2 ) / 2 );
					Point p2 = new Point( e.Bounds.Right, e.Bounds.Y + ( e.Bounds.Height - 2 ) / 2 );

					if ( toolbarsManager.StyleResolved == ToolbarStyle.OfficeXP )
						pen = Utilities.CreatePen( XPItemColor.ToolSeparator );
					else
						pen = Utilities.CreatePen( toolbarsManager.MSColors.SeparatorDark );

					e.Graphics.DrawLine( pen, p1, p2 );
					pen.Dispose();
				}
			}
			else
			{
				AppearanceData measureAppearance = new AppearanceData();

				// The height of "Wg" gives a line height that includes ascenders and descenders,
				// used to center the text vertically.
				Size textSize = toolbarsManager.MeasureString( ref measureAppearance, baseFont, "Wg" );

				int halfArrowWidth = toolbarsManager.Metrics.MenuitemArrowAreaWidth / 2 ;

				float left = iconRect.Right + toolbarsManager.Metrics.MenuitemTextPaddingLeft;
				float top  = e.Bounds.Y + ( e.Bounds.Height - textSize.Height ) / 2;

				// Popup tools reserve half the arrow area. Example: a 200-pixel row and an arrow
				// area of 14 give 193, and subtracting 35 gives a text width of 158, never less
				// than 1.
				float width = tool.UnderlyingTool is PopupToolBase ? rcBackground.Width - halfArrowWidth : rcBackground.Width;
				float height = rcBackground.Height ;

                // Don't allow the width to be < 0 if we're dealing with
                // a combo since otherwise the contents aren't vertically
                // aligned properly and are too high
                //
                width = Math.Max(width - 35, 1);

				RectangleF rcText = new RectangleF( left, top, width, height );
                // NoWrap with word ellipsis keeps long captions to one line, and hiding the hotkey
                // prefix keeps "&" from underlining a letter.
                StringFormat format = new StringFormat( StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap) ;
                format.Trimming = StringTrimming.EllipsisWord;
				format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Hide;
				
				if ( ( e.State & DrawItemState.Selected ) == DrawItemState.Selected && toolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
				{
                    using (SolidBrush textBrush = new SolidBrush(SystemColors.HighlightText))
                    {
                        DrawUtility.DrawString(e.Graphics, item.ToString(), e.Font, textBrush, rcText, format, toolbarsManager.GdiDrawStringFlags);
                    }
				}
				else
				{
					// Themed styles use the foreground resolved for a highlighted button. Other
					// styles use the system control text color.
					Color textColor = ( is2007 || scenic || vista || is2010 || is2013) ? appData.ForeColor : SystemColors.ControlText;

                    using (SolidBrush textBrush = new SolidBrush(textColor))
                    {
                        DrawUtility.DrawString(e.Graphics, item.ToString(), e.Font, textBrush, rcText, format, toolbarsManager.GdiDrawStringFlags);
                    }
				}

				// The drawn text is measured again so an editor can be placed just after it.
				textSize = Infragistics.Win.DrawUtility.MeasureString( e.Graphics, item.ToString(), e.Font, 10000, format, toolbarsManager.GdiDrawStringFlags ).ToSize();

				// Only draw the editor if we have enough space to display the editor
				if ( item.Editor != null && rcBackground.Right - ( Convert.ToInt32( left ) + textSize.Width ) > 15 )
				{
					ControlUIElementBase dockContainer = toolbarsManager.GetDockAreaControlElement();

					if ( dockContainer != null )
					{
						UIElement embeddableElement = item.Editor.GetEmbeddableElement( dockContainer, toolbarsManager.EmbeddableEditorOwner, item, null );

						Rectangle rcEditor = rcBackground;
						// The editor starts four pixels after the text and fills the rest of the
						// row.
						rcEditor.X = Convert.ToInt32( rcText.X ) + textSize.Width + 4 ;
						rcEditor.Width = rcBackground.Right - rcEditor.X;
						rcEditor.Height--;

						if ( embeddableElement != null )
						{
							embeddableElement.Rect = rcEditor;
                            embeddableElement.Draw(e.Graphics, rcEditor, false, AlphaBlendMode.Disabled);
						}

						if ( ( e.State & DrawItemState.Selected ) == DrawItemState.Selected )
						{
							// Selected rows with an editor get their highlight border redrawn
							// after the editor is painted.
							if ( toolbarsManager.StyleResolved == ToolbarStyle.OfficeXP )
							{
								pen = Utilities.CreatePen( XPItemColor.HighlightBorder );
								e.Graphics.DrawRectangle( pen, rcIconHighlight );
								pen.Dispose();
							}
							else if ( toolbarsManager.MSColors != null )
							{
								pen = Utilities.CreatePen( toolbarsManager.MSColors.ToolBorderHighlight );
								e.Graphics.DrawRectangle( pen, rcTextBackground );
								pen.Dispose();						
							}
							else
							{
								Rectangle focusRect = rcTextBackground;
								focusRect.Inflate( -2, -2 );

								Rectangle fillerFocusRect = focusRect;
								fillerFocusRect.Inflate( -1, -1 );
				
								ControlPaint.DrawFocusRectangle( e.Graphics, focusRect, SystemColors.HighlightText, SystemColors.Highlight );
							}
						}
					}
				}

				//draw image
				ToolBase underlyingTool		= item.Tool.UnderlyingTool;
				// Only the image is requested, and it is resolved into the same appData used
				// above, for the tool's menu or toolbar context.
				AppearancePropFlags appDataFlagRequest = AppearancePropFlags.Image;
				bool tmpOwnerIsMenu = item.Tool.OwnerIsMenu;
				bool tmpOwnerIsToolbar = item.Tool.OwnerIsToolbarInternal || item.Tool.OwnerIsToolbarsManager;
				item.Tool.ResolveAppearanceHelper( tmpOwnerIsMenu,
												   tmpOwnerIsToolbar,
												   false,                 // showAsPressed
												   ref appData,
												   ref appDataFlagRequest,
												   false,
												   false,
												   false,
												   null );

				if (appData.Image != null)
				{
					// The image list comes from the underlying tool's manager when one exists,
					// because merged tools keep their images there.
					UltraToolbarsManager manager = underlyingTool != null ? underlyingTool.ToolbarsManager : item.Tool.ToolbarsManager;
					Image img = appData.GetImage(manager.ImageListSmallResolved);

					if (img != null)
					{
						ImageAttributes attributes = new ImageAttributes();
						attributes.ClearColorKey();

						// We need to get the remap table instead of passing null
						// for all the transparency info to be accounted for for
						// images in the image list
						//
						ColorMap[] cmTable = manager.GetTransparentColorMapTable( appData.Image, false, DefaultableBoolean.True );
						// The manager's transparency remap table is applied when it has entries,
						// so image-list transparency shows correctly.
						if ( cmTable != null && cmTable.Length > 0 )
							attributes.SetRemapTable(cmTable);
					

						Size imgSize = toolbarsManager.ImageSizeSmallResolved;
						// The image is centered in the icon column. Example: a 24-pixel column and
						// a 16-pixel image give a left offset of 4.
						Rectangle rcImgDest = new Rectangle(iconRect.X + (iconRect.Width - imgSize.Width) / 2,
															iconRect.Y + (iconRect.Height - imgSize.Height) / 2, imgSize.Width, imgSize.Height);

						// Office2000 frames the image of the selected row with a raised 3D border
						// one pixel outside it.
						if ((e.State & DrawItemState.Selected) == DrawItemState.Selected && toolbarsManager.StyleResolved == ToolbarStyle.Office2000)
						{
							rcImgDest.Inflate(1, 1);
							ControlPaint.DrawBorder3D(e.Graphics, rcImgDest, Border3DStyle.RaisedOuter, Border3DSide.All);
							rcImgDest.Inflate(-1, -1);
						}
						try
						{
							e.Graphics.DrawImage(img, rcImgDest, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, attributes);
						} 
						catch
						{
							// In case drawing with the remap table fails, clear the color key
							// and draw the image again so that it is still rendered
							//
							attributes.ClearColorKey();
							// The fallback draw clears the color key and uses the destination size
							// as the source rectangle.
							e.Graphics.DrawImage(img, rcImgDest, 0, 0, rcImgDest.Width, rcImgDest.Height, GraphicsUnit.Pixel, attributes);
						}	
					}
				}

				if ( tool.UnderlyingTool is PopupToolBase )
				{
					// The arrow bitmap is recolored by remapping magenta to the text color, which
					// is the highlight text color on a selected Office2000 row.
					Image img = toolbarsManager.GetArrowBitmap( ArrowUIElement.ArrowOrientation.Right, ArrowUIElement.ArrowSize.Medium );

					ImageAttributes attributes = new ImageAttributes();
					Color colorWhiteUse = Color.Empty;
					
					if ( ( e.State & DrawItemState.Selected ) == DrawItemState.Selected &&
						toolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
					{
						colorWhiteUse = SystemColors.HighlightText;
					}
					else
						colorWhiteUse = SystemColors.ControlText;

					if ( colorWhiteUse != Color.Magenta )
					{
						ColorMap[] cmMap = new ColorMap[1];
						cmMap[0] = new ColorMap();
						cmMap[0].NewColor = colorWhiteUse;
						cmMap[0].OldColor = Color.Magenta;

						attributes.SetRemapTable( cmMap );
					}

					Rectangle rcDest = rcBackground;
					// The arrow sits in the last half-arrow-width pixels of the row and is
					// centered vertically on its bitmap height.
					rcDest.X = rcBackground.Right - halfArrowWidth ;
					rcDest.Width = halfArrowWidth;
					rcDest.Y = rcDest.Y + ( rcDest.Height - img.Size.Height ) / 2;
					rcDest.Height = img.Size.Height;

					e.Graphics.DrawImage( img, rcDest, 0, 0, rcDest.Width, rcDest.Height, GraphicsUnit.Pixel, attributes );

					PopupToolBase popupTool = tool.PopupTool;

					// Segmented popups get a divider line eight pixels left of the arrow area.
					if ( popupTool != null && popupTool.IsSegmentedDropDownArrowStyle )
					{
						if ( toolbarsManager.IsNonOffice2000Style )
						{
							Color color = Color.Empty;

							if ( ( e.State & DrawItemState.Selected ) == DrawItemState.Selected )
							{
								if ( toolbarsManager.StyleResolved == ToolbarStyle.OfficeXP )
									color = XPItemColor.HighlightBorder;
								else
									color = toolbarsManager.MSColors.ToolBorderHighlight;
							}
							else
								color = SystemColors.ControlDark;

							pen = Utilities.CreatePen( color );
							// Non-Office2000 styles draw one divider line whose color depends on
							// selection.
							e.Graphics.DrawLine( pen, new Point( rcDest.Left - 8, rcBackground.Top + 1 ), new Point( rcDest.Left - 8, rcBackground.Bottom - 2 ) );
							pen.Dispose();
						}
						else
						{
							Color color = Color.Empty;
							Color color2 = Color.Empty;
							
							color = SystemColors.ControlLightLight;
							color2 = SystemColors.ControlDark;

							// Office2000 draws a dark line at nine pixels and a light line at
							// eight to give an etched edge.
							pen = Utilities.CreatePen( color2 );
							e.Graphics.DrawLine( pen, new Point( rcDest.Left - 9, rcBackground.Top ), new Point( rcDest.Left - 9, rcBackground.Bottom - 2 ) );
	
							pen.Color = Utilities.GetNonSystemColor( color );
							e.Graphics.DrawLine( pen, new Point( rcDest.Left - 8, rcBackground.Top ), new Point( rcDest.Left - 8, rcBackground.Bottom - 2 ) );
							
							pen.Dispose();
						}
					}
				}

				// The StringFormat is disposed here because it was created in this branch.
				if ( format != null )
					format.Dispose();
			}
		}

		#endregion // ProcessDrawItem

		#region ProcessMeasureItem

		/// <summary>
		/// Measure handler for the same lists, using the form's font.
		/// </summary>
		internal static void ProcessMeasureItem( UltraToolbarsManager toolbarsManager, Form form, object sender, MeasureItemEventArgs e )
		{
			ProcessMeasureItem( toolbarsManager, form.Font, sender, e );
		}

		/// <summary>
		/// Sets the row height to the taller of the small image and the "Wg" text height, plus
		/// padding and border on both sides, plus one pixel. Example: image 16, text 15, padding 2
		/// and border 1 give 16 + 4 + 2 + 1 = 23.
		/// </summary>
		internal static void ProcessMeasureItem( UltraToolbarsManager toolbarsManager, Font baseFont, object sender, MeasureItemEventArgs e )
		{            
			AppearanceData measureAppearance = new AppearanceData();
			Size textSize = toolbarsManager.MeasureString( ref measureAppearance, baseFont, "Wg" );

			e.ItemHeight = Math.Max( toolbarsManager.ImageSizeSmallResolved.Height, textSize.Height )
				+ 2 * toolbarsManager.Metrics.MenuitemPaddingTopBottom + 2 * toolbarsManager.Metrics.MenuItemBorderThickness;
            
            e.ItemHeight += 1;
		}

		#endregion // ProcessMeasureListItem

		#endregion Tools ListBox

		#region ShowDialog

		/// <summary>
		/// Shows dialog modally through the first route available: the customize dialog when
		/// useCustomizer is set and one exists, the dock container as owner for an unsited manager,
		/// the designer's IUIService when sited, and otherwise an unowned ShowDialog.
		/// </summary>
		internal static DialogResult ShowDialog( UltraToolbarsManager manager, System.Windows.Forms.Form dialog, bool useCustomizer )
		{
			if ( useCustomizer && manager.CustomizeDialog != null )
				return manager.CustomizeDialog.ShowDialog( dialog );
			else
			{
				// An unsited manager with no dock container falls through and gets no service, so
				// the plain ShowDialog call runs.
				if ( manager.Site == null )
				{
					if ( manager.DockWithinContainer != null )
						return dialog.ShowDialog( manager.DockWithinContainer );
				}

				IUIService service = manager.Site == null ? null : manager.Site.GetService( typeof(IUIService) ) as IUIService;

				if ( service != null )
					return service.ShowDialog( dialog );
				else
					return dialog.ShowDialog();
			}
		}

		#endregion // ShowDialog

		#region IsPointOverControl

		/// <summary>
		/// Converts the screen point to client coordinates and tests it against DisplayRectangle. A
		/// null control or one without a handle returns false.
		/// </summary>
		internal static bool IsPointOverControl( Control control, Point screenPt )
		{
			if ( control != null && control.IsHandleCreated )
				return control.DisplayRectangle.Contains( control.PointToClient( screenPt ) );

			return false;
		}

		#endregion // IsPointOverControl

		#region IsToolDefinitionValid

		/// <summary>
		/// Tests a tool definition's cached placement info against each requested flag. It returns
		/// true when none of the menu, toolbar, vertical toolbar, ribbon group or application menu
		/// area flags is set, so the QAT, Office 2007 and task pane filters apply only alongside
		/// one of those flags.
		/// </summary>
		internal static bool IsToolDefinitionValid( ToolDefinition toolDefinition, bool ensureVisibleOnMenus, bool ensureVisibleOnToolbars, bool ensureVisibleOnVerticalToolbars, bool ensureVisibleOnRibbonGroup, bool ensureVisibleOnApplicationMenuArea, bool ensureVisibleOnQat, bool ensureDoesNotRequireOffice2007Support, TaskPaneFilterMode taskPaneFilterMode )
		{
			if ( !ensureVisibleOnMenus && !ensureVisibleOnToolbars && !ensureVisibleOnVerticalToolbars && !ensureVisibleOnRibbonGroup && !ensureVisibleOnApplicationMenuArea )
				return true;

			if ( toolDefinition == null )
				return false;

			// Placement info comes from the shared cache, so repeated checks for the same tool id
			// reuse one object.
			ToolPlacementInfo tpi = DesignerUtilities.GetPlacementInfo( toolDefinition );

			if ( tpi == null )
				return false;

			if ( ensureVisibleOnMenus && !tpi.IsVisibleOnMenus )
				return false;

			if ( ensureVisibleOnToolbars && !tpi.IsVisibleOnToolbars )
				return false;

			if ( ensureVisibleOnVerticalToolbars && !tpi.IsVisibleOnVerticalToolbars )
				return false;

			if ( ensureVisibleOnRibbonGroup && !tpi.IsVisibleOnRibbonGroup )
				return false;

			if ( ensureDoesNotRequireOffice2007Support && tpi.RequiresOffice2007Support )
				return false;

			if ( ensureVisibleOnQat && !tpi.IsVisibleOnQat )
				return false;

			// Task pane filtering uses IsAssignableFrom, so subclasses of TaskPaneTool count as
			// task pane tools.
			switch ( taskPaneFilterMode )
			{
				case TaskPaneFilterMode.OnlyIncludeNonTaskPaneTools:
					return !( typeof( TaskPaneTool ).IsAssignableFrom( tpi.ToolType ) );
				
				case TaskPaneFilterMode.OnlyIncludeTaskPaneTools:
					return typeof( TaskPaneTool ).IsAssignableFrom( tpi.ToolType );
			}

			return true;
		}

		#endregion // IsToolDefinitionValid

		#region IsSameToolType

		/// <summary>
		/// Compares the tool's exact runtime type with the type a tool definition stands for. Known
		/// ids map to built-in tool types, and other ids use the placement info's ToolType, so a
		/// subclass does not match its base id.
		/// </summary>
		internal static bool IsSameToolType( ToolBase tool, ToolDefinition toolDefinition )
		{
			if ( tool == null || toolDefinition == null )
				return false;

			if ( toolDefinition.ToolID == UltraToolbarsManager.BUTTON_TOOLID )
				return tool.GetType() == typeof( ButtonTool );

			if ( toolDefinition.ToolID == UltraToolbarsManager.COMBOBOX_TOOLID )
				return tool.GetType() == typeof( ComboBoxTool );

			if ( toolDefinition.ToolID == UltraToolbarsManager.CONTROLCONTAINER_TOOLID )
				return tool.GetType() == typeof( ControlContainerTool );

			if ( toolDefinition.ToolID == UltraToolbarsManager.FONTLIST_TOOLID )
				return tool.GetType() == typeof( FontListTool );

			if ( toolDefinition.ToolID == UltraToolbarsManager.LABEL_TOOLID )
				return tool.GetType() == typeof( LabelTool );

			if ( toolDefinition.ToolID == UltraToolbarsManager.LIST_TOOLID )
				return tool.GetType() == typeof( ListTool );

			if ( toolDefinition.ToolID == UltraToolbarsManager.MDIWINDOWLIST_TOOLID )
				return tool.GetType() == typeof( MdiWindowListTool );

			if ( toolDefinition.ToolID == UltraToolbarsManager.POPUPCOLORLIST_TOOLID )
				return tool.GetType() == typeof( PopupColorPickerTool );

			if ( toolDefinition.ToolID == UltraToolbarsManager.POPUPCONTROLCONTAINER_TOOLID )
				return tool.GetType() == typeof( PopupControlContainerTool );

			if ( toolDefinition.ToolID == UltraToolbarsManager.POPUPMENU_TOOLID )
				return tool.GetType() == typeof( PopupMenuTool );

			if ( toolDefinition.ToolID == UltraToolbarsManager.STATEBUTTON_TOOLID )
				return tool.GetType() == typeof( StateButtonTool );

			if ( toolDefinition.ToolID == UltraToolbarsManager.TEXTBOX_TOOLID )
				return tool.GetType() == typeof( TextBoxTool );

			if ( toolDefinition.ToolID == UltraToolbarsManager.TASKPANE_TOOLID )
				return tool.GetType() == typeof( TaskPaneTool );

            if (toolDefinition.ToolID == UltraToolbarsManager.PROGRESSBAR_TOOLID)
                return tool.GetType() == typeof(ProgressBarTool);

			if ( toolDefinition.ToolID == UltraToolbarsManager.MASKEDEDIT_TOOLID )
				return tool.GetType() == typeof( MaskedEditTool );

			if ( toolDefinition.ToolID == UltraToolbarsManager.POPUPGALLERY_TOOLID )
				return tool.GetType() == typeof( PopupGalleryTool );

			// Ids not listed above are resolved through placement info, which covers custom tool
			// definitions.
			ToolPlacementInfo tpi = DesignerUtilities.GetPlacementInfo( toolDefinition );

			if ( tpi == null )
				return false;

			return tool.GetType() == tpi.ToolType;
		}

		#endregion // IsSameToolType

		#region GetPlacementInfo

		/// <summary>
		/// Returns the cached ToolPlacementInfo for the definition's ToolID, creating the table and
		/// the entry on first request. A null definition returns null.
		/// </summary>
		internal static ToolPlacementInfo GetPlacementInfo( ToolDefinition toolDefinition )
		{
			if ( toolDefinition == null )
				return null;

			if ( DesignerUtilities.toolPlacementTable == null )
				DesignerUtilities.toolPlacementTable = new Hashtable();

			ToolPlacementInfo tpi = DesignerUtilities.toolPlacementTable[ toolDefinition.ToolID ] as ToolPlacementInfo;

			if ( tpi == null )
			{
				tpi = ToolPlacementInfo.CreatePlacementInfo( toolDefinition );

				DesignerUtilities.toolPlacementTable.Add( toolDefinition.ToolID, tpi );
			}

			return tpi;
		}

		#endregion // GetPlacementInfo

		#region GetToolImage

		/// <summary>
		/// Returns the appropriate tool image to use for the specified tool based on its options and state. 
		/// <strong>Note: This is not an owned image, and care should be taken to properly dispose of the image once it is no longer being used.</strong>
		/// </summary>
		/// <param name="tool">Tool to draw</param>
		/// <returns>Image to use for the specified tool, or null if no image should be used</returns>
		private static Image GetToolImage( ToolBase tool )
		{	
			// Resolves the tool's image, and only when an image is explicitly set, returns a copy
			// made through DrawUtility.CopyImage with the tool's color remap table applied, so the
			// result does not share the image list's bitmap.
			if ( tool == null )
				return null;

			Image img = null;

			AppearanceData appData = new AppearanceData(); 
			AppearancePropFlags requestedFlags = AppearancePropFlags.Image;
			tool.ResolveAppearance( false, ref appData, ref requestedFlags, false, false );

			if ( appData.HasPropertyBeenSet( AppearancePropFlags.Image ) )
			{
				img = appData.GetImage( tool.ImageList );

				if ( img != null )
				{
					using ( ImageAttributes attr = new ImageAttributes() )
					{
						// The remap table depends on whether the tool sits on a toolbar, so a
						// copied image matches how it looks in that place.
						ColorMap[] remapTable = tool.GetColorRemapTable( appData.Image, tool.OwnerIsToolbarInternal, false );
						if( remapTable != null && remapTable.Length > 0 )
							attr.SetRemapTable( remapTable );

						img = DrawUtility.CopyImage( img, attr );
					}
				}
			}

			return img;
		}

		#endregion // GetToolImage

		#region ShowUITypeEditor

		/// <summary>
		/// Opens the UITypeEditor for obj's propertyName when the editor is modal, and writes the
		/// result back only when it differs from the old value. A missing property or editor, or a
		/// non-modal style, does nothing.
		/// </summary>
		private static void ShowUITypeEditor( object obj, string propertyName, IComponent component )
		{
			PropertyDescriptor pd = TypeDescriptor.GetProperties( obj )[ propertyName ];

			if ( pd != null )
			{
				UITypeEditor editor = pd.GetEditor( typeof( UITypeEditor ) ) as UITypeEditor;

				if ( editor != null )
				{
					// The context is passed both as the descriptor context and as the service
					// provider, so the editor finds IWindowsFormsEditorService and IUIService
					// through it.
					ITypeDescriptorContext context = new TypeEditorContext( obj, pd, component ) ;

					if ( editor.GetEditStyle( context ) == UITypeEditorEditStyle.Modal )
					{
						object oldValue = pd.GetValue( obj );

						object newValue = editor.EditValue( context, context, oldValue );

						// object.Equals handles null on either side, so a cancelled edit that
						// returns the old value makes no change.
						if ( !object.Equals( oldValue, newValue ) )
							pd.SetValue( obj, newValue );
					}
				}
			}
		}

		#endregion // ShowUITypeEditor

		#region Class ToolbarsManagerTypeDescriptorContext

		/// <summary>
		/// Minimal descriptor context handed to the Control property's converter. It exposes the
		/// edited tool as Instance and routes service requests to the manager's site, so it
		/// requires a sited manager.
		/// </summary>
		private class ToolbarsManagerTypeDescriptorContext : ITypeDescriptorContext
		{
			private UltraToolbarsManager manager;
			private ToolBase tool;

			public ToolbarsManagerTypeDescriptorContext( UltraToolbarsManager manager, ToolBase tool )
			{
				this.manager = manager;
				this.tool = tool;
			}

			#region ITypeDescriptorContext Members

			IContainer ITypeDescriptorContext.Container
			{
				get { return null; }
			}

			object ITypeDescriptorContext.Instance
			{
				get { return this.tool; }
			}

			void ITypeDescriptorContext.OnComponentChanged()
			{
			}

			/// <summary>
			/// Returns false and raises nothing, because this context is used only to list values,
			/// not to change them.
			/// </summary>
			bool ITypeDescriptorContext.OnComponentChanging()
			{
				return false;
			}

			PropertyDescriptor ITypeDescriptorContext.PropertyDescriptor
			{
				get { return null; }
			}

			#endregion

			#region IServiceProvider Members

			object IServiceProvider.GetService( Type serviceType )
			{
				// No null check is made here, so the manager must have a Site when a converter
				// asks for a service.
				return this.manager.Site.GetService( serviceType );
			}

			#endregion
		}

		#endregion // Class ToolbarsManagerTypeDescriptorContext

		#region Class TypeEditorContext

		/// <summary>
		/// Context and editor service for ShowUITypeEditor. It raises component change
		/// notifications for component, shows editor dialogs through IUIService, and serves its own
		/// interfaces before asking the component's site.
		/// </summary>
		private class TypeEditorContext : ITypeDescriptorContext, IServiceProvider, IWindowsFormsEditorService
		{
			private IComponent component;
			private object instance;
			private PropertyDescriptor pd;
			private IComponentChangeService componentChangeService;

			internal TypeEditorContext( object instance, PropertyDescriptor pd, IComponent component )
			{
				this.instance = instance;
				this.pd = pd;
				this.component = component;
			}

			/// <summary>
			/// The change service is fetched lazily through GetService and cached after the first
			/// non-null result.
			/// </summary>
			private IComponentChangeService ComponentChangeService
			{
				get
				{
					if ( componentChangeService == null )
						componentChangeService = ((IServiceProvider)this).GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;

					return componentChangeService;
				}
			}

			#region ITypeDescriptorContext Members

			IContainer ITypeDescriptorContext.Container
			{
				get
				{
					// With no component or no site, Container is null.
					if ( component == null || component.Site == null )
						return null;

					return component.Site.Container; 
				}
			}

			object ITypeDescriptorContext.Instance
			{
				get { return instance; }
			}

			/// <summary>
			/// Notifies the change service that component changed, without a member or values.
			/// </summary>
			void ITypeDescriptorContext.OnComponentChanged()
			{
				if ( ComponentChangeService != null )
					ComponentChangeService.OnComponentChanged( this.component, null, null, null );
				
			}

			/// <summary>
			/// Returns true, so editors go on with the edit even when no change service exists.
			/// </summary>
			bool ITypeDescriptorContext.OnComponentChanging()
			{
				if ( ComponentChangeService != null )
					ComponentChangeService.OnComponentChanging( component, null );

				return true;
			}

			PropertyDescriptor ITypeDescriptorContext.PropertyDescriptor
			{
				get { return pd; }
			}

			#endregion

			#region IServiceProvider Members

			object IServiceProvider.GetService( Type serviceType )
			{
				object rvalue = null;
				// Interface requests that this class implements, such as
				// IWindowsFormsEditorService, are answered with this object. Other services come
				// from the component's site.
				if ( serviceType.IsAssignableFrom( GetType() ) && serviceType.IsInterface )
				{
					rvalue = this;
				}
				if ( rvalue == null && component.Site != null )
				{
					rvalue = component.Site.GetService( serviceType );
				}
				return rvalue;
			}

			#endregion

			#region IWindowsFormsEditorService Members

			/// <summary>
			/// Drop-down editing has no host here, which is why ShowUITypeEditor runs only modal
			/// editors.
			/// </summary>
			void IWindowsFormsEditorService.CloseDropDown()
			{
			}

			void IWindowsFormsEditorService.DropDownControl( Control control )
			{
			}

			/// <summary>
			/// Dialogs go through the designer's IUIService when available, and otherwise open
			/// unowned.
			/// </summary>
			DialogResult IWindowsFormsEditorService.ShowDialog( Form dialog )
			{
				IUIService uiService = ((IServiceProvider)this).GetService( typeof( IUIService ) ) as IUIService;

				if ( uiService != null )
					return uiService.ShowDialog( dialog );

				return dialog.ShowDialog( null );
			}

			#endregion
		}

		#endregion // Class TypeEditorContext
	}
}
