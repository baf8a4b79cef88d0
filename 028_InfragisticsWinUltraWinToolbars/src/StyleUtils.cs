/*
 * Describes the toolbar component's app-styling surface as flat lookup tables, and resolves styled
 * values against a manager's ComponentRole. The ROLES array holds one five-slot record per Role:
 * enum, role name, base role name, states and supported properties. GetRolesHelper, GetRoleNames,
 * GetRoleDefinitions and GetSortedRoleNamesForCaching turn those records into names or
 * UIRoleDefinition objects. GetCustomPropertiesInfo holds one six-slot record per CustomProperty;
 * it feeds GetCustomProperties and the lazily cached name array behind GetCustomPropertyName.
 * Property reads go through GetCachedPropertyVal, which falls back to CachePropertyValue on a
 * miss, and DirtyCachedPropertyVals clears that cache. A null manager sends the cache helpers to
 * plain resolution or defaults, while GetRole dereferences the manager directly.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Infragistics.Win.AppStyling;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using ViewStyle = Infragistics.Win.AppStyling.ViewStyle;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Utility class for handling stylign.
	/// </summary>
	internal sealed class StyleUtils
	{
		#region Declarations
		/// <summary>
		/// Each member's int value is the record index into GetCustomPropertiesInfo and into the
		/// cached name array, so members must keep the same order as those records. The same int is
		/// the cache key handed to ComponentRole. Example: Style is 2, so GetCustomPropertyName
		/// reads names[2], which was copied from info slot 12.
		/// </summary>
		internal enum CustomProperty
		{
			/// <summary>
			/// Record 0: typed DefaultableBoolean, defaulting to DefaultableBoolean.Default, with
			/// no converter or constraint.
			/// </summary>
			AlwaysShowMenusExpanded,
			/// <summary>
			/// Record 1: typed GrabHandleStyle, defaulting to GrabHandleStyle.Default.
			/// </summary>
			GrabHandleStyle,
			/// <summary>
			/// Record 2: typed ToolbarStyle, defaulting to ToolbarStyle.Default. It is the only
			/// property that CachePropertyValue treats specially: a missing or Default styled value
			/// is replaced by one derived from the role's ViewStyle.
			/// </summary>
			Style,
			/// <summary>
			/// Typed Color, defaulting to Color.Empty; it pairs with the "2" member that follows,
			/// and the menu item, navigation and ribbon separator colors below use the same
			/// pattern.
			/// </summary>
			ToolSeparatorColor,
			/// <summary>
			/// Second color of the tool separator pair, also defaulting to Color.Empty.
			/// </summary>
			ToolSeparatorColor2,
			/// <summary>
			/// Typed Color with a Color.Empty default; it comes first in its pair.
			/// </summary>
			MenuItemSeparatorColor,
			/// <summary>
			/// Second color of the menu item separator pair.
			/// </summary>
			MenuItemSeparatorColor2,
			/// <summary>
			/// Typed Color with a Color.Empty default; its description key sits under the
			/// UltraToolbarsManager resource group like most records.
			/// </summary>
			NavigationToolSeparatorColor,
			/// <summary>
			/// Second color of the navigation tool separator pair.
			/// </summary>
			NavigationToolSeparatorColor2,
			/// <summary>
			/// Typed int, defaulting to 0.
			/// </summary>
			HorizontalToolbarGrabHandleWidth,
			/// <summary>
			/// Typed int, defaulting to 0, the vertical counterpart of the previous member.
			/// </summary>
			VerticalToolbarGrabHandleHeight,
			/// <summary>
			/// Typed Color, defaulting to Color.Empty.
			/// </summary>
			ImageTransparentColor,
			/// <summary>
			/// Typed Color, defaulting to Color.Empty; its description key sits under the Ribbon
			/// resource group rather than UltraToolbarsManager.
			/// </summary>
			RibbonToolSeparatorColor,
			/// <summary>
			/// Second ribbon separator color, also described under the Ribbon resource group.
			/// </summary>
			RibbonToolSeparatorColor2,
			/// <summary>
			/// Typed int with a default of -4, the only non-zero numeric default in the info table;
			/// its description key sits under the NavigationToolbarSettings resource group.
			/// </summary>
			RecentHistoryButtonOffset,
            /// <summary>
            /// Record 15, the last one, typed Color with a Color.Empty default.
            /// </summary>
            PopupToolHighlightColor,

			/// <summary>
			/// An alias that shares the value 15 with PopupToolHighlightColor, so
			/// GetCustomPropertyName(LastValue) returns "PopupToolHighlightColor". The info table
			/// holds 16 records, so the valid values run from 0 to 15.
			/// </summary>
			LastValue = PopupToolHighlightColor,
		}

		/// <summary>
		/// Each member's int value is passed straight to ComponentRole.GetRole and picks the slot
		/// in GetSortedRoleNamesForCaching. The ROLES table ties each member to its role name, base
		/// role, states and supported properties. GetRolesHelper emits roles in ROLES order.
		/// Example: Toolbar is 12 and its record starts at ROLES[60], so the sorted name array
		/// holds "Toolbar" at index 12.
		/// </summary>
		internal enum Role
		{
			/// <summary>
			/// Record 0. Its role name is ToolbarDockArea, its base is ControlArea and it lists
			/// Normal only. The dock area variants below derive from it, either directly or through
			/// the vertical and horizontal rows.
			/// </summary>
			ToolbarDockArea,
			// Derived From ToolbarDockArea
			ToolbarDockAreaFloating,
			/// <summary>
			/// Based on ToolbarDockArea; ToolbarDockAreaLeft and ToolbarDockAreaRight derive from
			/// it.
			/// </summary>
			ToolbarDockAreaVertical,
			/// <summary>
			/// Based on ToolbarDockArea; ToolbarDockAreaTop and ToolbarDockAreaBottom derive from
			/// it.
			/// </summary>
			ToolbarDockAreaHorizontal,
			/// <summary>
			/// Sits two steps below ToolbarDockArea, through ToolbarDockAreaVertical, and lists
			/// Normal only.
			/// </summary>
			ToolbarDockAreaLeft,
			ToolbarDockAreaRight,
			/// <summary>
			/// Sits two steps below ToolbarDockArea, through ToolbarDockAreaHorizontal.
			/// </summary>
			ToolbarDockAreaTop,
			ToolbarDockAreaBottom,
			/// <summary>
			/// Derives directly from ToolbarDockArea, not from the vertical or horizontal rows.
			/// </summary>
			ToolbarDockAreaPopup,

			/// <summary>
			/// Record 9, so its slots start at ROLES[45]; it is based on Base and lists Normal
			/// only.
			/// </summary>
			TaskPane,
			/// <summary>
			/// Based on Base rather than on TaskPane.
			/// </summary>
			TaskPaneNavigationButtonArea,

			/// <summary>
			/// Root of the toolbar roles. Toolbar, MainMenubar, QuickCustomizeToolbar,
			/// TaskPaneToolbar, MiniToolbar, MdiParentMenuBar, NavigationToolbar,
			/// RibbonTabItemToolbar and QuickAccessToolbar all name it as their base.
			/// </summary>
			ToolbarBase,
			/// <summary>
			/// Value 12, with its record at ROLES[60]; based on ToolbarBase.
			/// </summary>
			Toolbar,
			/// <summary>
			/// Based on Toolbar; ApplicationMenuFooterToolbar derives from it.
			/// </summary>
			ToolbarHorizontal,
			ToolbarVertical,

			/// <summary>
			/// Based on ToolbarBase, with its own horizontal and vertical children.
			/// </summary>
			MainMenubar,
			MainMenubarHorizontal,
			MainMenubarVertical,

			/// <summary>
			/// Based on ToolbarBase; QatQuickCustomizeToolbar derives from it.
			/// </summary>
			QuickCustomizeToolbar,

			/// <summary>
			/// Unlike every other row based on ToolbarBase, its states are Normal | Active instead
			/// of Normal alone.
			/// </summary>
			TaskPaneToolbar,
			/// <summary>
			/// Based on ToolbarHorizontal rather than ToolbarBase, so it inherits through Toolbar.
			/// </summary>
			ApplicationMenuFooterToolbar,

            /// <summary>
            /// Based on ToolbarBase, with Normal only.
            /// </summary>
            MiniToolbar,

            /// <summary>
            /// Based on ToolbarBase, not on MainMenubar.
            /// </summary>
            MdiParentMenuBar,

            /// <summary>
            /// Based on ToolbarBase, with Normal only.
            /// </summary>
            NavigationToolbar,
            /// <summary>
            /// Based on Base, with Normal, HotTracked and Pressed. The back and forward buttons
            /// derive from it; the recent history button does not.
            /// </summary>
            NavigationToolbarButton,
            NavigationToolbarBackButton,
            NavigationToolbarForwardButton,
            /// <summary>
            /// Based on Base directly, yet it lists the same three states as the navigation
            /// buttons.
            /// </summary>
            NavigationToolbarRecentHistoryButton,
            NavigationToolbarButtonArea,
            /// <summary>
            /// Based on PopupMenu.
            /// </summary>
            NavigationToolbarRecentHistoryMenu,
            /// <summary>
            /// Its row registers the role name ToolbarItemNavigationRecentHistoryMenu, based on
            /// MenuItem. It lists four states as separate elements (Normal, Selected, HotTracked,
            /// HotTrackSelected), which GetRolesHelper ORs into one value.
            /// </summary>
            NavigationToolbarRecentHistoryMenuItem,
            /// <summary>
            /// Based on MenuIconArea, whose row appears later in the table.
            /// </summary>
            NavigationToolbarRecentHistoryMenuItemIconArea,

			/// <summary>
			/// Based on Base. PopupMenu and the toolbar list, gallery filter list, toolbar picker,
			/// system, add-remove tools, task pane toolbar and application menu rows derive from
			/// it.
			/// </summary>
			Menu,
			// Derived from Menu
			PopupMenu,

			ToolbarListMenu,
			PopupGalleryFilterListMenu,
			ToolbarPickerMenu,
			SystemMenu,
			AddRemoveToolsMenu,
			TaskPaneToolbarMenu,

			/// <summary>
			/// Based on Base rather than on Menu.
			/// </summary>
			PopupControlContainer,

            /// <summary>
            /// Based on PopupMenu, with Normal only.
            /// </summary>
            PopupGallery,

			/// <summary>
			/// Based on Base, with Normal only. Most ToolbarItem rows derive from it, either
			/// directly or through ToolbarItemButton, ToolbarItemEditor, ToolbarItemLabel or
			/// ToolbarItemPopup.
			/// </summary>
			ToolbarItem,
			// Derived from toolbarItem
			ToolbarItemButton,
			ToolbarItemButtonVertical,

			/// <summary>
			/// Derives from ToolbarItemTextBox, so its chain runs ToolbarItemTextBox,
			/// ToolbarItemTextEditor, ToolbarItemEditor, ToolbarItem.
			/// </summary>
			ToolbarItemComboBox,
			ToolbarItemControlContainer,
			/// <summary>
			/// Based on ToolbarItem, with Normal and Active; the text editor and progress bar rows
			/// derive from it.
			/// </summary>
			ToolbarItemEditor,
			/// <summary>
			/// Derives from ToolbarItemComboBox, one step below the text box chain.
			/// </summary>
			ToolbarItemFontList,
			/// <summary>
			/// Lists Normal only. The vertical label, task pane label and PopupGalleryFilterBar
			/// rows derive from it.
			/// </summary>
			ToolbarItemLabel,
			ToolbarItemLabelVertical,
			/// <summary>
			/// Based on ToolbarItemTextEditor rather than on ToolbarItemTextBox.
			/// </summary>
			ToolbarItemMaskedEdit,
			/// <summary>
			/// Based on ToolbarItem, with Normal, HotTracked and Active. The color picker, control
			/// container and popup menu rows derive from it.
			/// </summary>
			ToolbarItemPopup,

			ToolbarItemPopupColorPicker,
			ToolbarItemPopupControlContainer,
			/// <summary>
			/// Parent of ToolbarItemPopupMenuVertical, ToolbarItemTaskPaneMenu and
			/// ToolbarItemPopupGallery.
			/// </summary>
			ToolbarItemPopupMenu,
			ToolbarItemPopupMenuVertical,
			/// <summary>
			/// Derives from ToolbarItemEditor but lists only Normal; its vertical form derives from
			/// it.
			/// </summary>
			ToolbarItemProgressBar,
			ToolbarItemProgressBarVertical,
			/// <summary>
			/// Based on ToolbarItemButton; its vertical form derives from it.
			/// </summary>
			ToolbarItemStateButton,
			ToolbarItemStateButtonVertical,
			ToolbarItemTextEditor,
			ToolbarItemTextBox,
			/// <summary>
			/// Based on ToolbarItem, with Normal, HotTracked, Pressed and Active;
			/// QatItemQuickCustomize derives from it.
			/// </summary>
			ToolbarItemQuickCustomize,
			ToolbarItemSystemMenu,
			/// <summary>
			/// Based on ToolbarItemButton. The close, minimize and restore rows derive from it, and
			/// ToolbarCloseButton derives from the close row.
			/// </summary>
			ToolbarItemSystemAction,
			ToolbarItemSystemActionClose,
			ToolbarItemSystemActionMinimize,
			ToolbarItemSystemActionRestore,
			ToolbarItemTaskPaneLabel,
			/// <summary>
			/// Based on ToolbarItemPopupMenu but adds Pressed to the popup states. The with-label
			/// and drop-down-only rows derive from it.
			/// </summary>
			ToolbarItemTaskPaneMenu,
			ToolbarItemTaskPaneMenuWithLabel,
			ToolbarItemTaskPaneMenuDropDownOnly,
			/// <summary>
			/// Based on ToolbarItem, with Normal, HotTracked and Pressed but no Active; the
			/// forward, back and home rows derive from it.
			/// </summary>
			ToolbarItemTaskPaneNavigation,
			ToolbarItemTaskPaneNavigationForward,
			ToolbarItemTaskPaneNavigationBack,
			ToolbarItemTaskPaneNavigationHome,
			/// <summary>
			/// Lists Normal only and supports ImageBackground.
			/// </summary>
			ToolbarItemNewToolPlaceHolder,
            /// <summary>
            /// Based on ToolbarItemPopupMenu, with Normal, HotTracked and Active.
            /// </summary>
            ToolbarItemPopupGallery,
            /// <summary>
            /// Based on ToolbarItemPopupMenuVertical rather than on ToolbarItemPopupGallery.
            /// </summary>
            ToolbarItemPopupGalleryVertical,

			/// <summary>
			/// Based on ToolbarItem, with Normal, HotTracked and Active.
			/// </summary>
			ToolbarItemPopupRibbonGroup,

			/// <summary>
			/// Based on Base, with Normal only. The MenuItem rows below branch from it into button,
			/// editor, popup, list item and text editor lines, much like the ToolbarItem rows.
			/// </summary>
			MenuItem,
			// Derived from MenuItem

			MenuItemButton,
			/// <summary>
			/// Derives from MenuItemTextBox; MenuItemFontList derives from it in turn.
			/// </summary>
			MenuItemComboBox,
			MenuItemControlContainer,
			MenuItemEditor,
			MenuItemFontList,
			/// <summary>
			/// Based on Base, not on MenuItem; MenuItemLabelHeader and PopupGalleryHeader derive
			/// from it.
			/// </summary>
			MenuItemHeaderBase,
			MenuItemLabel,
			MenuItemLabelHeader,
			/// <summary>
			/// Base of MenuItemMdiWindowListItem and PopupGalleryItem.
			/// </summary>
			MenuItemListItem,
			MenuItemMaskedEdit,
			MenuItemMdiWindowListItem,
			/// <summary>
			/// Base of the color picker, control container, popup menu and add-remove tool popup
			/// rows.
			/// </summary>
			MenuItemPopup,
			MenuItemPopupColorPicker,
			MenuItemPopupControlContainer,
			/// <summary>
			/// Based on MenuItemPopup; MenuItemPopupGallery derives from it.
			/// </summary>
			MenuItemPopupMenu,
			MenuItemAddRemoveToolPopup,
			/// <summary>
			/// Derives from MenuItemEditor but lists only Normal.
			/// </summary>
			MenuItemProgressBar,
			/// <summary>
			/// Based on MenuItemButton. The task pane, toolbar list, gallery filter list,
			/// add-remove tool and QAT customize tool rows derive from it.
			/// </summary>
			MenuItemStateButton,
			MenuItemTextEditor,
			MenuItemTextBox,
			MenuItemSystemAction,
			MenuItemTaskPane,
			MenuItemToolbarList,
			MenuItemPopupGalleryFilterList,
			MenuItemToolbarPicker,
			MenuItemAddRemoveTool,
			/// <summary>
			/// Lists Normal only and supports no properties, unlike ToolbarItemNewToolPlaceHolder,
			/// which supports ImageBackground.
			/// </summary>
			MenuItemNewToolPlaceHolder,
			/// <summary>
			/// Based on MenuItem and includes Pressed among its states, unlike the Customize and
			/// ResetToolbar rows.
			/// </summary>
			MenuItemLockToolbars,
			MenuItemCustomize,
			MenuItemResetToolbar,
            MenuItemPopupGallery,
            MenuItemQatAddRemove,

            MenuItemQatCustomizeTool,

            /// <summary>
            /// Based on MenuItemLabelHeader, so it sits under MenuItemHeaderBase rather than
            /// MenuItem.
            /// </summary>
            MenuItemQatCustomizeHeader,

            MenuItemQatPosition,

            MenuItemMinimizeRibbon,

            MenuItemCustomizeQAT,

            MenuItemCustomizeRibbon,

            /// <summary>
            /// The only row in the table that lists Checked, alongside Normal and HotTracked.
            /// </summary>
            MenuCheckMark,

            /// <summary>
            /// Based on Base. The recently used, non-recently used and recent history icon area
            /// rows derive from it.
            /// </summary>
            MenuIconArea,

            MenuIconAreaRecentlyUsed,

            MenuIconAreaNonRecentlyUsed,

			MenuSideStrip,
			
			/// <summary>
			/// Based on MenuItemButton, with Normal and HotTracked, and supports Image like its up
			/// and down children.
			/// </summary>
			MenuScrollButton,
			MenuScrollButtonUp,
			MenuScrollButtonDown,
			/// <summary>
			/// Based on MenuItemButton, with Normal and HotTracked, and supports Image.
			/// </summary>
			MenuExpander,
			/// <summary>
			/// Based on Base, with Normal and HotTracked, and supports ImageBackground.
			/// </summary>
			MenuTearAwayStrip,

			/// <summary>
			/// Its chain runs ToolbarItemSystemActionClose, ToolbarItemSystemAction,
			/// ToolbarItemButton, ToolbarItem, Base. It lists only Normal and HotTracked and
			/// supports Image.
			/// </summary>
			ToolbarCloseButton,

			/// <summary>
			/// Based on Base, with Normal only; its vertical and horizontal children derive from
			/// it.
			/// </summary>
			ToolbarGrabHandle,
			ToolbarGrabHandleVertical,
			ToolbarGrabHandleHorizontal,

			ToolbarFloatingCaption,

			/// <summary>
			/// Based on Base. The font list chain runs ToolbarEditAreaFontList, ComboBox, TextBox,
			/// TextBase, ToolbarEditArea.
			/// </summary>
			ToolbarEditArea,
			ToolbarEditAreaTextBase,
			ToolbarEditAreaTextBox,
			ToolbarEditAreaComboBox,
			ToolbarEditAreaFontList,
			/// <summary>
			/// Based on ToolbarEditAreaTextBase, a sibling of the text box row.
			/// </summary>
			ToolbarEditAreaMaskedEdit,
			/// <summary>
			/// Derives directly from ToolbarEditArea, skipping the text base row.
			/// </summary>
			ToolbarEditAreaProgressBar,

			/// <summary>
			/// Based on Base and supports ImageBackground.
			/// </summary>
			Pager,
            /// <summary>
            /// Based on Base, not on Pager, and also supports ImageBackground.
            /// </summary>
            PagerContentArea,

			/// <summary>
			/// Based on MenuItemButton and supports Image; its up and down children support no
			/// properties.
			/// </summary>
			PagerScrollButton,
			PagerScrollButtonUp,
			PagerScrollButtonDown,
			/// <summary>
			/// Based on ToolbarItemLabel but adds HotTracked to Normal.
			/// </summary>
			PopupGalleryFilterBar,
			/// <summary>
			/// Based on ControlArea, as are PopupGalleryPreviewArea and PopupGalleryItemArea.
			/// </summary>
			PopupGalleryGroupArea,
			PopupGalleryPreviewArea,
			PopupGalleryHeader,
			PopupGalleryItemArea,
			/// <summary>
			/// Based on MenuItemListItem, with Normal, Selected, HotTracked, Pressed and
			/// HotTrackSelected; PopupGalleryItemPreview derives from it with the same states.
			/// </summary>
			PopupGalleryItem,
			PopupGalleryItemPreview,
			/// <summary>
			/// Based on Base, with Normal only.
			/// </summary>
			PopupGalleryItemImageHighlight,
			PopupGalleryPreviewDropDownButton,
			PopupGalleryPreviewScrollDownButton,
			PopupGalleryPreviewScrollUpButton,
			/// <summary>
			/// Based on Button. The drop-down and scroll rows that name it as their base come
			/// earlier in the table, so a base row may follow the rows that derive from it.
			/// </summary>
			PopupGalleryPreviewButton,

			/// <summary>
			/// Based on Menu, as is ApplicationMenuRight.
			/// </summary>
			ApplicationMenuLeft,
			ApplicationMenuRight,

			/// <summary>
			/// Based on Base, with Normal only.
			/// </summary>
			Ribbon,

			/// <summary>
			/// Based on Base, with Normal and Active.
			/// </summary>
			RibbonCaptionArea,
			/// <summary>
			/// Based on Button, with Normal, HotTracked and Pressed. The close, maximize, minimize,
			/// restore, context help and display options rows derive from it.
			/// </summary>
			RibbonCaptionButton,
			RibbonCaptionCloseButton,
			RibbonCaptionMaximizeButton,
			RibbonCaptionMinimizeButton,
			RibbonCaptionRestoreButton,
			RibbonCaptionContextHelpButton,
			RibbonCaptionDisplayOptionsButton,
			/// <summary>
			/// Based on MenuItem, with Normal, HotTracked and Active.
			/// </summary>
			RibbonDisplayOptionsMenuItem,

			/// <summary>
			/// Based on Header, with Normal only.
			/// </summary>
			RibbonContextualTabGroupCaption,

			/// <summary>
			/// Based on Base, with Normal, HotTracked and Pressed.
			/// </summary>
			ApplicationMenuButton,

			/// <summary>
			/// Based on Base, with Normal and HotTracked; RibbonGroupDropDown derives from it.
			/// </summary>
			RibbonGroup,
			RibbonGroupDropDown,
			/// <summary>
			/// Based on Button rather than on RibbonGroup, as is RibbonGroupCollapsed.
			/// </summary>
			RibbonGroupDialogBoxLauncher,
			/// <summary>
			/// Based on Header, with Normal and HotTracked.
			/// </summary>
			RibbonGroupCaption,
			RibbonGroupCollapsed,

			/// <summary>
			/// Based on Button; the left and right pager rows derive from it.
			/// </summary>
			RibbonPagerButton,
			RibbonPagerButtonLeft,
			RibbonPagerButtonRight,

			/// <summary>
			/// Based on TabItem, with Normal, Selected, HotTracked, Active and HotTrackSelected.
			/// These are the same flags that GetRoleState produces from ribbon tab phases.
			/// </summary>
			RibbonTabItem,
			/// <summary>
			/// Its base role name is TabItemArea.
			/// </summary>
			RibbonTabItemArea,
			/// <summary>
			/// Based on TabClientArea, with Normal and Selected listed as two elements;
			/// RibbonTabPageDropDown derives from it.
			/// </summary>
			RibbonTabPage,
			RibbonTabPageDropDown,
			/// <summary>
			/// Based on ToolbarBase.
			/// </summary>
			RibbonTabItemToolbar,

			/// <summary>
			/// Based on Base, with Normal only; the RibbonGroupItem rows and RibbonGroupSeperator
			/// derive from it.
			/// </summary>
			RibbonGroupItem,

			/// <summary>
			/// Lists Normal, HotTracked, Pressed and Active.
			/// </summary>
			RibbonGroupItemButton,
			/// <summary>
			/// Based on RibbonGroupItemButton, and it lists six states, adding Selected and
			/// HotTrackSelected to its base's four.
			/// </summary>
			RibbonGroupItemStateButton,
			RibbonGroupItemButtonGroup,
			/// <summary>
			/// Based on RibbonGroupItem, with Normal and Active; the progress bar and text editor
			/// rows derive from it.
			/// </summary>
			RibbonGroupItemEditor,
			RibbonGroupItemProgressBar,
			RibbonGroupItemTextEditor,
			RibbonGroupItemMaskedEdit,
			RibbonGroupItemTextBox,
			/// <summary>
			/// Its chain runs RibbonGroupItemTextBox, RibbonGroupItemTextEditor,
			/// RibbonGroupItemEditor, RibbonGroupItem.
			/// </summary>
			RibbonGroupItemComboBox,
			RibbonGroupItemFontList,
			/// <summary>
			/// Based on RibbonGroupItem, with Normal and HotTracked.
			/// </summary>
			RibbonGroupItemGalleryPreview,
			RibbonGroupItemLabel,
			RibbonGroupItemNewToolPlaceHolder,
			/// <summary>
			/// Based on RibbonGroupItem, with Normal, HotTracked, Pressed and Active. The color
			/// picker, control container and popup menu rows derive from it.
			/// </summary>
			RibbonGroupItemPopup,
			RibbonGroupItemPopupColorPicker,
			RibbonGroupItemPopupControlContainer,
			RibbonGroupItemPopupMenu,
			/// <summary>
			/// Based on RibbonGroupItemPopupMenu.
			/// </summary>
			RibbonGroupItemPopupGallery,
			RibbonGroupItemControlContainer,

			/// <summary>
			/// Based on PopupMenu.
			/// </summary>
			QatCustomizeMenu,
			QatItemQuickCustomize,
			QatQuickCustomizeToolbar,
			/// <summary>
			/// Based on ToolbarBase; the bottom and top rows derive from it.
			/// </summary>
			QuickAccessToolbar,
			QuickAccessToolbarBottom,
			QuickAccessToolbarTop,

			/// <summary>
			/// Based on Base, with Normal and Active listed as two elements.
			/// </summary>
			ToolbarFormBorder,

			/// <summary>
			/// Based on Base, with Normal only.
			/// </summary>
			PopupMenuResizeHandle,

			/// <summary>
			/// Based on Base and supports ImageBackground, as does
			/// ApplicationMenu2010NavigationMenu; ApplicationMenu2010ContentArea supports none.
			/// </summary>
			ApplicationMenu2010Header,
			ApplicationMenu2010NavigationMenu,
			ApplicationMenu2010ContentArea,

			/// <summary>
			/// Based on Base, with Normal only.
			/// </summary>
			ApplicationMenuHeader,

			/// <summary>
			/// Based on RibbonGroupItem.
			/// </summary>
			RibbonGroupSeperator,
			/// <summary>
			/// Based on ToolbarItemButton, with Normal, Pressed and HotTracked listed as three
			/// separate elements.
			/// </summary>
			ApplicationMenuBackButton,

			/// <summary>
			/// Last record; based on NotificationBadge and supports ImageBackground. Its final slot
			/// has no trailing comma because it ends the array initializer.
			/// </summary>
			ToolNotificationBadge

		}

		/// <summary>
		/// Number of slots per record in GetCustomPropertiesInfo: name, type, default, converter,
		/// constraint and description key. Every loop steps by this value, so a record with a
		/// missing or extra slot shifts every later record. With 96 slots, the loops see 16
		/// records.
		/// </summary>
		private const int PROPS_STEP = 6;
        
        /// <summary>
        /// Holds the name array built on the first GetCustomPropertyNames call, and stays null
        /// until then. It is never reset; the info table it copies is fixed in code.
        /// </summary>
        private static string[] cachedCustomPropertyNames = null;

		/// <summary>
		/// Number of slots per ROLES record; the offsets below name each slot. ROLES.Length /
		/// ROLES_STEP gives the record count used to size the sorted name array.
		/// </summary>
		internal const int ROLES_STEP = 5;
		/// <summary>
		/// Slot holding the Role enum value. Only GetSortedRoleNamesForCaching reads it, through
		/// the literal offset 0.
		/// </summary>
		internal const int ROLES_ROLE_ENUM = 0;
		/// <summary>
		/// Slot holding the role name string that UIRoleDefinition receives;
		/// GetSortedRoleNamesForCaching reads it as i + 1.
		/// </summary>
		internal const int ROLES_ROLE_NAME = 1;
		/// <summary>
		/// Slot naming the role this one inherits from. It may be another row's name, or a name
		/// such as Base, ControlArea, Button or Header that no row here declares.
		/// </summary>
		internal const int ROLES_BASE_ROLE_NAME = 2;
		/// <summary>
		/// Slot holding a RoleState array. GetRolesHelper ORs every element together, so {Normal,
		/// Selected} and {Normal | Selected} give the same definition.
		/// </summary>
		internal const int ROLES_STATES = 3;
		/// <summary>
		/// Slot holding the SupportedRoleProperties flag, which is passed unchanged to
		/// UIRoleDefinition.
		/// </summary>
		internal const int ROLES_SUPPORTED_PROPS = 4;

		/// <summary>
		/// One five-slot record per role, in the enum's declaration order. The ROLES[45] and
		/// ROLES[60] markers check the stride: TaskPane is record 9 (9 × 5 = 45) and Toolbar is
		/// record 12. A row with the wrong slot count misaligns every later cast in GetRolesHelper,
		/// which then throws InvalidCastException.
		/// </summary>
		private static object[] ROLES =
			new object[]
				{
					// ROLES[0]
					//
					StyleUtils.Role.ToolbarDockArea,						//ROLES_ROLE_ENUM
					"ToolbarDockArea",										//ROLES_ROLE_NAME
					"ControlArea",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarDockAreaFloating,				//ROLES_ROLE_ENUM
					"ToolbarDockAreaFloating",								//ROLES_ROLE_NAME
					"ToolbarDockArea",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarDockAreaVertical,				//ROLES_ROLE_ENUM
					"ToolbarDockAreaVertical",								//ROLES_ROLE_NAME
					"ToolbarDockArea",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarDockAreaHorizontal,				//ROLES_ROLE_ENUM
					"ToolbarDockAreaHorizontal",							//ROLES_ROLE_NAME
					"ToolbarDockArea",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarDockAreaLeft,					//ROLES_ROLE_ENUM
					"ToolbarDockAreaLeft",									//ROLES_ROLE_NAME
					"ToolbarDockAreaVertical",						//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarDockAreaRight,					//ROLES_ROLE_ENUM
					"ToolbarDockAreaRight",									//ROLES_ROLE_NAME
					"ToolbarDockAreaVertical",						//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarDockAreaTop,						//ROLES_ROLE_ENUM
					"ToolbarDockAreaTop",									//ROLES_ROLE_NAME
					"ToolbarDockAreaHorizontal",					//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarDockAreaBottom,					//ROLES_ROLE_ENUM
					"ToolbarDockAreaBottom",								//ROLES_ROLE_NAME
					"ToolbarDockAreaHorizontal",					//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarDockAreaPopup,					//ROLES_ROLE_ENUM
					"ToolbarDockAreaPopup",									//ROLES_ROLE_NAME
					"ToolbarDockArea",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					// ROLES[45]
					//
					StyleUtils.Role.TaskPane,								//ROLES_ROLE_ENUM
					"TaskPane",												//ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.TaskPaneNavigationButtonArea,			//ROLES_ROLE_ENUM
					"TaskPaneNavigationButtonArea",							//ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarBase,							//ROLES_ROLE_ENUM
					"ToolbarBase",											//ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					// ROLES[60]
					//
					StyleUtils.Role.Toolbar,								//ROLES_ROLE_ENUM
					"Toolbar",												//ROLES_ROLE_NAME
					"ToolbarBase",									//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarHorizontal,						//ROLES_ROLE_ENUM
					"ToolbarHorizontal",									//ROLES_ROLE_NAME
					"Toolbar",												//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarVertical,						//ROLES_ROLE_ENUM
					"ToolbarVertical",										//ROLES_ROLE_NAME
					"Toolbar",												//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MainMenubar,							//ROLES_ROLE_ENUM
					"MainMenubar",											//ROLES_ROLE_NAME
					"ToolbarBase",									//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MainMenubarHorizontal,					//ROLES_ROLE_ENUM
					"MainMenubarHorizontal",								//ROLES_ROLE_NAME
					"MainMenubar",											//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MainMenubarVertical,					//ROLES_ROLE_ENUM
					"MainMenubarVertical",									//ROLES_ROLE_NAME
					"MainMenubar",											//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.QuickCustomizeToolbar,					//ROLES_ROLE_ENUM
					"QuickCustomizeToolbar",								//ROLES_ROLE_NAME
					"ToolbarBase",									//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.TaskPaneToolbar,						//ROLES_ROLE_ENUM
					"TaskPaneToolbar",										//ROLES_ROLE_NAME
					"ToolbarBase",									//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ApplicationMenuFooterToolbar,			//ROLES_ROLE_ENUM
					"ApplicationMenuFooterToolbar",							//ROLES_ROLE_NAME
					"ToolbarHorizontal",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MiniToolbar,							//ROLES_ROLE_ENUM
					"MiniToolbar",											//ROLES_ROLE_NAME
					"ToolbarBase",									//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MdiParentMenuBar,						//ROLES_ROLE_ENUM
					"MdiParentMenuBar",										//ROLES_ROLE_NAME
					"ToolbarBase",									//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.NavigationToolbar,						//ROLES_ROLE_ENUM
					"NavigationToolbar",									//ROLES_ROLE_NAME
					"ToolbarBase",									//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.NavigationToolbarButton,				//ROLES_ROLE_ENUM
					"NavigationToolbarButton",								//ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.NavigationToolbarBackButton,			//ROLES_ROLE_ENUM
					"NavigationToolbarBackButton",							//ROLES_ROLE_NAME
					"NavigationToolbarButton",					//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.NavigationToolbarForwardButton,			//ROLES_ROLE_ENUM
					"NavigationToolbarForwardButton",						//ROLES_ROLE_NAME
					"NavigationToolbarButton",					//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.NavigationToolbarRecentHistoryButton,	//ROLES_ROLE_ENUM
					"NavigationToolbarRecentHistoryButton",					//ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.NavigationToolbarButtonArea,			//ROLES_ROLE_ENUM
					"NavigationToolbarButtonArea",							//ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.NavigationToolbarRecentHistoryMenu,		//ROLES_ROLE_ENUM
					"NavigationToolbarRecentHistoryMenu",					//ROLES_ROLE_NAME
					"PopupMenu",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.NavigationToolbarRecentHistoryMenuItem,	//ROLES_ROLE_ENUM
					"ToolbarItemNavigationRecentHistoryMenu",				//ROLES_ROLE_NAME
					"MenuItem",										//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal, RoleState.Selected, RoleState.HotTracked, RoleState.HotTrackSelected},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.NavigationToolbarRecentHistoryMenuItemIconArea,			//ROLES_ROLE_ENUM
					"NavigationToolbarRecentHistoryMenuItemIconArea",							//ROLES_ROLE_NAME
					"MenuIconArea",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.Menu,									//ROLES_ROLE_ENUM
					"Menu",													//ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.PopupMenu,								//ROLES_ROLE_ENUM
					"PopupMenu",											//ROLES_ROLE_NAME
					"Menu",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarListMenu,						//ROLES_ROLE_ENUM
					"ToolbarListMenu",										//ROLES_ROLE_NAME
					"Menu",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.PopupGalleryFilterListMenu,						//ROLES_ROLE_ENUM
					"PopupGalleryFilterListMenu",										//ROLES_ROLE_NAME
					"Menu",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarPickerMenu,						//ROLES_ROLE_ENUM
					"ToolbarPickerMenu",									//ROLES_ROLE_NAME
					"Menu",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.SystemMenu,								//ROLES_ROLE_ENUM
					"SystemMenu",											//ROLES_ROLE_NAME
					"Menu",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.AddRemoveToolsMenu,						//ROLES_ROLE_ENUM
					"AddRemoveToolsMenu",									//ROLES_ROLE_NAME
					"Menu",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.TaskPaneToolbarMenu,					//ROLES_ROLE_ENUM
					"TaskPaneToolbarMenu",									//ROLES_ROLE_NAME
					"Menu",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.PopupControlContainer,					//ROLES_ROLE_ENUM
					"PopupControlContainer",								//ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.PopupGallery,							//ROLES_ROLE_ENUM
					"PopupGallery",						//ROLES_ROLE_NAME
					"PopupMenu",											//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},				//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItem,							//ROLES_ROLE_ENUM
					"ToolbarItem",											//ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemButton,						//ROLES_ROLE_ENUM
					"ToolbarItemButton",									//ROLES_ROLE_NAME
					"ToolbarItem",									//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.Image,					//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemButtonVertical,				//ROLES_ROLE_ENUM
					"ToolbarItemButtonVertical",							//ROLES_ROLE_NAME
					"ToolbarItemButton",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemComboBox,					//ROLES_ROLE_ENUM
					"ToolbarItemComboBox",									//ROLES_ROLE_NAME
					"ToolbarItemTextBox",					//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemControlContainer,			//ROLES_ROLE_ENUM
					"ToolbarItemControlContainer",							//ROLES_ROLE_NAME
					"ToolbarItem",									//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemEditor,						//ROLES_ROLE_ENUM
					"ToolbarItemEditor",									//ROLES_ROLE_NAME
					"ToolbarItem",									//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.Active},//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemFontList,					//ROLES_ROLE_ENUM
					"ToolbarItemFontList",									//ROLES_ROLE_NAME
					"ToolbarItemComboBox",					//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemLabel,						//ROLES_ROLE_ENUM
					"ToolbarItemLabel",										//ROLES_ROLE_NAME
					"ToolbarItem",									//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemLabelVertical,				//ROLES_ROLE_ENUM
					"ToolbarItemLabelVertical",								//ROLES_ROLE_NAME
					"ToolbarItemLabel",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemMaskedEdit,					//ROLES_ROLE_ENUM
					"ToolbarItemMaskedEdit",								//ROLES_ROLE_NAME
					"ToolbarItemTextEditor",				//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemPopup,						//ROLES_ROLE_ENUM
					"ToolbarItemPopup",										//ROLES_ROLE_NAME
					"ToolbarItem",									//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS
					
					StyleUtils.Role.ToolbarItemPopupColorPicker,			//ROLES_ROLE_ENUM
					"ToolbarItemPopupColorPicker",							//ROLES_ROLE_NAME
					"ToolbarItemPopup",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS
					
					StyleUtils.Role.ToolbarItemPopupControlContainer,		//ROLES_ROLE_ENUM
					"ToolbarItemPopupControlContainer",						//ROLES_ROLE_NAME
					"ToolbarItemPopup",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemPopupMenu,					//ROLES_ROLE_ENUM
					"ToolbarItemPopupMenu",									//ROLES_ROLE_NAME
					"ToolbarItemPopup",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemPopupMenuVertical,			//ROLES_ROLE_ENUM
					"ToolbarItemPopupMenuVertical",							//ROLES_ROLE_NAME
					"ToolbarItemPopupMenu",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS
	
					StyleUtils.Role.ToolbarItemProgressBar,					//ROLES_ROLE_ENUM
					"ToolbarItemProgressBar",								//ROLES_ROLE_NAME
					"ToolbarItemEditor",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemProgressBarVertical,			//ROLES_ROLE_ENUM
					"ToolbarItemProgressBarVertical",						//ROLES_ROLE_NAME
					"ToolbarItemProgressBar",						//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemStateButton,					//ROLES_ROLE_ENUM
					"ToolbarItemStateButton",								//ROLES_ROLE_NAME
					"ToolbarItemButton",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemStateButtonVertical,			//ROLES_ROLE_ENUM
					"ToolbarItemStateButtonVertical",						//ROLES_ROLE_NAME
					"ToolbarItemStateButton",						//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemTextEditor,					//ROLES_ROLE_ENUM
					"ToolbarItemTextEditor",								//ROLES_ROLE_NAME
					"ToolbarItemEditor",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemTextBox,						//ROLES_ROLE_ENUM
					"ToolbarItemTextBox",									//ROLES_ROLE_NAME
					"ToolbarItemTextEditor",						//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemQuickCustomize,				//ROLES_ROLE_ENUM
					"ToolbarItemQuickCustomize",							//ROLES_ROLE_NAME
					"ToolbarItem",									//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemSystemMenu,					//ROLES_ROLE_ENUM
					"ToolbarItemSystemMenu",								//ROLES_ROLE_NAME
					"ToolbarItemButton",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemSystemAction,				//ROLES_ROLE_ENUM
					"ToolbarItemSystemAction",								//ROLES_ROLE_NAME
					"ToolbarItemButton",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemSystemActionClose,			//ROLES_ROLE_ENUM
					"ToolbarItemSystemActionClose",							//ROLES_ROLE_NAME
					"ToolbarItemSystemAction",						//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemSystemActionMinimize,		//ROLES_ROLE_ENUM
					"ToolbarItemSystemActionMinimize",						//ROLES_ROLE_NAME
					"ToolbarItemSystemAction",						//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemSystemActionRestore,			//ROLES_ROLE_ENUM
					"ToolbarItemSystemActionRestore",						//ROLES_ROLE_NAME
					"ToolbarItemSystemAction",						//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemTaskPaneLabel,				//ROLES_ROLE_ENUM
					"ToolbarItemTaskPaneLabel",								//ROLES_ROLE_NAME
					"ToolbarItemLabel",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemTaskPaneMenu,				//ROLES_ROLE_ENUM
					"ToolbarItemTaskPaneMenu",								//ROLES_ROLE_NAME
					"ToolbarItemPopupMenu",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemTaskPaneMenuWithLabel,		//ROLES_ROLE_ENUM
					"ToolbarItemTaskPaneMenuWithLabel",						//ROLES_ROLE_NAME
					"ToolbarItemTaskPaneMenu",						//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemTaskPaneMenuDropDownOnly,	//ROLES_ROLE_ENUM
					"ToolbarItemTaskPaneMenuDropDownOnly",					//ROLES_ROLE_NAME
					"ToolbarItemTaskPaneMenu",						//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemTaskPaneNavigation,			//ROLES_ROLE_ENUM
					"ToolbarItemTaskPaneNavigation",						//ROLES_ROLE_NAME
					"ToolbarItem",									//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemTaskPaneNavigationForward,	//ROLES_ROLE_ENUM
					"ToolbarItemTaskPaneNavigationForward",					//ROLES_ROLE_NAME
					"ToolbarItemTaskPaneNavigation",				//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemTaskPaneNavigationBack,		//ROLES_ROLE_ENUM
					"ToolbarItemTaskPaneNavigationBack",					//ROLES_ROLE_NAME
					"ToolbarItemTaskPaneNavigation",				//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemTaskPaneNavigationHome,		//ROLES_ROLE_ENUM
					"ToolbarItemTaskPaneNavigationHome",					//ROLES_ROLE_NAME
					"ToolbarItemTaskPaneNavigation",				//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarItemNewToolPlaceHolder,			//ROLES_ROLE_ENUM
					"ToolbarItemNewToolPlaceHolder",						//ROLES_ROLE_NAME
					"ToolbarItem",									//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.ImageBackground,			//ROLES_SUPPORTED_PROPS

                    StyleUtils.Role.ToolbarItemPopupGallery,				//ROLES_ROLE_ENUM
                    "ToolbarItemPopupGallery",				//ROLES_ROLE_NAME
					"ToolbarItemPopupMenu",											//ROLES_BASE_ROLE_NAME
                    new RoleState[] { RoleState.Normal | RoleState.HotTracked | RoleState.Active },	//ROLES_STATES
                    SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS					

                    StyleUtils.Role.ToolbarItemPopupGalleryVertical,		//ROLES_ROLE_ENUM
                    "ToolbarItemPopupGalleryVertical",		//ROLES_ROLE_NAME
					"ToolbarItemPopupMenuVertical",							//ROLES_BASE_ROLE_NAME
                    new RoleState[] { RoleState.Normal | RoleState.HotTracked | RoleState.Active },	//ROLES_STATES
                    SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS					

					StyleUtils.Role.ToolbarItemPopupRibbonGroup,			//ROLES_ROLE_ENUM
					"ToolbarItemPopupRibbonGroup",							//ROLES_ROLE_NAME
					"ToolbarItem",									//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItem,								//ROLES_ROLE_ENUM
					"MenuItem",												//ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItemButton,							//ROLES_ROLE_ENUM
					"MenuItemButton",										//ROLES_ROLE_NAME
					"MenuItem",										//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItemComboBox,						//ROLES_ROLE_ENUM
					"MenuItemComboBox",										//ROLES_ROLE_NAME
					"MenuItemTextBox",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItemControlContainer,				//ROLES_ROLE_ENUM
					"MenuItemControlContainer",								//ROLES_ROLE_NAME
					"MenuItem",										//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItemEditor,							//ROLES_ROLE_ENUM
					"MenuItemEditor",										//ROLES_ROLE_NAME
					"MenuItem",										//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItemFontList,						//ROLES_ROLE_ENUM
					"MenuItemFontList",										//ROLES_ROLE_NAME
					"MenuItemComboBox",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItemHeaderBase,						//ROLES_ROLE_ENUM
					"MenuItemHeaderBase",									//ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItemLabel,							//ROLES_ROLE_ENUM
					"MenuItemLabel",										//ROLES_ROLE_NAME
					"MenuItem",										//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItemLabelHeader,					//ROLES_ROLE_ENUM
					"MenuItemLabelHeader",									//ROLES_ROLE_NAME
					"MenuItemHeaderBase",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItemListItem,						//ROLES_ROLE_ENUM
					"MenuItemListItem",										//ROLES_ROLE_NAME
					"MenuItem",										//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItemMaskedEdit,						//ROLES_ROLE_ENUM
					"MenuItemMaskedEdit",									//ROLES_ROLE_NAME
					"MenuItemTextEditor",					//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItemMdiWindowListItem,				//ROLES_ROLE_ENUM
					"MenuItemMdiWindowListItem",							//ROLES_ROLE_NAME
					"MenuItemListItem",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItemPopup,							//ROLES_ROLE_ENUM
					"MenuItemPopup",										//ROLES_ROLE_NAME
					"MenuItem",										//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItemPopupColorPicker,				//ROLES_ROLE_ENUM
					"MenuItemPopupColorPicker",								//ROLES_ROLE_NAME
					"MenuItemPopup",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItemPopupControlContainer,			//ROLES_ROLE_ENUM
					"MenuItemPopupControlContainer",						//ROLES_ROLE_NAME
					"MenuItemPopup",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItemPopupMenu,						//ROLES_ROLE_ENUM
					"MenuItemPopupMenu",									//ROLES_ROLE_NAME
					"MenuItemPopup",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItemAddRemoveToolPopup,				//ROLES_ROLE_ENUM
					"MenuItemAddRemoveToolPopup",							//ROLES_ROLE_NAME
					"MenuItemPopup",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItemProgressBar,					//ROLES_ROLE_ENUM
					"MenuItemProgressBar",									//ROLES_ROLE_NAME
					"MenuItemEditor",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItemStateButton,					//ROLES_ROLE_ENUM
					"MenuItemStateButton",									//ROLES_ROLE_NAME
					"MenuItemButton",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItemTextEditor,						//ROLES_ROLE_ENUM
					"MenuItemTextEditor",									//ROLES_ROLE_NAME
					"MenuItemEditor",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItemTextBox,						//ROLES_ROLE_ENUM
					"MenuItemTextBox",										//ROLES_ROLE_NAME
					"MenuItemTextEditor",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItemSystemAction,					//ROLES_ROLE_ENUM
					"MenuItemSystemAction",									//ROLES_ROLE_NAME
					"MenuItemButton",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItemTaskPane,						//ROLES_ROLE_ENUM
					"MenuItemTaskPane",										//ROLES_ROLE_NAME
					"MenuItemStateButton",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItemToolbarList,					//ROLES_ROLE_ENUM
					"MenuItemToolbarList",									//ROLES_ROLE_NAME
					"MenuItemStateButton",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItemPopupGalleryFilterList,						//ROLES_ROLE_ENUM
					"MenuItemPopupGalleryFilterList",									//ROLES_ROLE_NAME
					"MenuItemStateButton",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItemToolbarPicker,					//ROLES_ROLE_ENUM
					"MenuItemToolbarPicker",								//ROLES_ROLE_NAME
					"MenuItemButton",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItemAddRemoveTool,					//ROLES_ROLE_ENUM
					"MenuItemAddRemoveTool",								//ROLES_ROLE_NAME
					"MenuItemStateButton",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItemNewToolPlaceHolder,				//ROLES_ROLE_ENUM
					"MenuItemNewToolPlaceHolder",							//ROLES_ROLE_NAME
					"MenuItem",										//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItemLockToolbars,					//ROLES_ROLE_ENUM
					"MenuItemLockToolbars",									//ROLES_ROLE_NAME
					"MenuItem",										//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItemCustomize,						//ROLES_ROLE_ENUM
					"MenuItemCustomize",									//ROLES_ROLE_NAME
					"MenuItem",										//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuItemResetToolbar,					//ROLES_ROLE_ENUM
					"MenuItemResetToolbar",									//ROLES_ROLE_NAME
					"MenuItem",										//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS
                    StyleUtils.Role.MenuItemPopupGallery,					//ROLES_ROLE_ENUM
                    "MenuItemPopupGallery",					//ROLES_ROLE_NAME
					"MenuItemPopupMenu",											//ROLES_BASE_ROLE_NAME
                    new RoleState[] { RoleState.Normal | RoleState.HotTracked | RoleState.Active },	//ROLES_STATES
                    SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS					
                    StyleUtils.Role.MenuItemQatAddRemove,					//ROLES_ROLE_ENUM
                    "MenuItemQatAddRemove",					//ROLES_ROLE_NAME
					"MenuItem",										//ROLES_BASE_ROLE_NAME
                    new RoleState[] { RoleState.Normal | RoleState.HotTracked | RoleState.Active },	//ROLES_STATES
                    SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS					


            StyleUtils.Role.MenuItemQatCustomizeTool,				//ROLES_ROLE_ENUM
                    "MenuItemQatCustomizeTool",				//ROLES_ROLE_NAME
                    "MenuItemStateButton",							//ROLES_BASE_ROLE_NAME
                    new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active},	//ROLES_STATES
                    SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

                    StyleUtils.Role.MenuItemQatCustomizeHeader,				//ROLES_ROLE_ENUM
                    "MenuItemQatCustomizeHeader",				//ROLES_ROLE_NAME
                    "MenuItemLabelHeader",							//ROLES_BASE_ROLE_NAME
                    new RoleState[] {RoleState.Normal},						//ROLES_STATES
                    SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

                    StyleUtils.Role.MenuItemQatPosition,					//ROLES_ROLE_ENUM
                    "MenuItemQatPosition",					//ROLES_ROLE_NAME
                    "MenuItem",										//ROLES_BASE_ROLE_NAME
                    new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
                    SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

                    StyleUtils.Role.MenuItemMinimizeRibbon,					//ROLES_ROLE_ENUM
                    "MenuItemMinimizeRibbon",				//ROLES_ROLE_NAME
                    "MenuItem",										//ROLES_BASE_ROLE_NAME
                    new RoleState[] { RoleState.Normal | RoleState.HotTracked | RoleState.Active },	//ROLES_STATES
                    SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

                    StyleUtils.Role.MenuItemCustomizeQAT,				//ROLES_ROLE_ENUM
                    "MenuItemCustomizeQAT",				//ROLES_ROLE_NAME
                    "MenuItem",										//ROLES_BASE_ROLE_NAME
                    new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
                    SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

                    StyleUtils.Role.MenuItemCustomizeRibbon,				//ROLES_ROLE_ENUM
                    "MenuItemCustomizeRibbon",				//ROLES_ROLE_NAME
                    "MenuItem",										//ROLES_BASE_ROLE_NAME
                    new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
                    SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuCheckMark,							//ROLES_ROLE_ENUM
					"MenuCheckMark",										//ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Checked},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuIconArea,							//ROLES_ROLE_ENUM
					"MenuIconArea",											//ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuIconAreaRecentlyUsed,				//ROLES_ROLE_ENUM
					"MenuIconAreaRecentlyUsed",								//ROLES_ROLE_NAME
					"MenuIconArea",									//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuIconAreaNonRecentlyUsed,			//ROLES_ROLE_ENUM
					"MenuIconAreaNonRecentlyUsed",							//ROLES_ROLE_NAME
					"MenuIconArea",									//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuSideStrip,						//ROLES_ROLE_ENUM
					"MenuSideStrip",												//ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuScrollButton,						//ROLES_ROLE_ENUM
					"MenuScrollButton",										//ROLES_ROLE_NAME
					"MenuItemButton",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked},	//ROLES_STATES
					SupportedRoleProperties.Image,					//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuScrollButtonUp,						//ROLES_ROLE_ENUM
					"MenuScrollButtonUp",									//ROLES_ROLE_NAME
					"MenuScrollButton",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked},	//ROLES_STATES
					SupportedRoleProperties.Image,					//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuScrollButtonDown,					//ROLES_ROLE_ENUM
					"MenuScrollButtonDown",									//ROLES_ROLE_NAME
					"MenuScrollButton",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked},	//ROLES_STATES
					SupportedRoleProperties.Image,					//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.MenuExpander,							//ROLES_ROLE_ENUM
					"MenuExpander",											//ROLES_ROLE_NAME
					"MenuItemButton",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked},	//ROLES_STATES
					SupportedRoleProperties.Image,					//ROLES_SUPPORTED_PROPS
					
					StyleUtils.Role.MenuTearAwayStrip,						//ROLES_ROLE_ENUM
					"MenuTearAwayStrip",									//ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked},	//ROLES_STATES
					SupportedRoleProperties.ImageBackground,						//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarCloseButton,						//ROLES_ROLE_ENUM
					"ToolbarCloseButton",									//ROLES_ROLE_NAME
					"ToolbarItemSystemActionClose",					//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked},	//ROLES_STATES
					SupportedRoleProperties.Image,					//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarGrabHandle,						//ROLES_ROLE_ENUM
					"ToolbarGrabHandle",									//ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarGrabHandleVertical,				//ROLES_ROLE_ENUM
					"ToolbarGrabHandleVertical",							//ROLES_ROLE_NAME
					"ToolbarGrabHandle",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarGrabHandleHorizontal,			//ROLES_ROLE_ENUM
					"ToolbarGrabHandleHorizontal",							//ROLES_ROLE_NAME
					"ToolbarGrabHandle",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarFloatingCaption,					//ROLES_ROLE_ENUM
					"ToolbarFloatingCaption",								//ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,				//ROLES_SUPPORTED_PROPS
					
					StyleUtils.Role.ToolbarEditArea,						//ROLES_ROLE_ENUM
					"ToolbarEditArea",										//ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarEditAreaTextBase,				//ROLES_ROLE_ENUM
					"ToolbarEditAreaTextBase",								//ROLES_ROLE_NAME
					"ToolbarEditArea",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarEditAreaTextBox,					//ROLES_ROLE_ENUM
					"ToolbarEditAreaTextBox",								//ROLES_ROLE_NAME
					"ToolbarEditAreaTextBase",						//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarEditAreaComboBox,				//ROLES_ROLE_ENUM
					"ToolbarEditAreaComboBox",								//ROLES_ROLE_NAME
					"ToolbarEditAreaTextBox",						//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarEditAreaFontList,				//ROLES_ROLE_ENUM
					"ToolbarEditAreaFontList",								//ROLES_ROLE_NAME
					"ToolbarEditAreaComboBox",						//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarEditAreaMaskedEdit,				//ROLES_ROLE_ENUM
					"ToolbarEditAreaMaskedEdit",							//ROLES_ROLE_NAME
					"ToolbarEditAreaTextBase",						//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarEditAreaProgressBar,				//ROLES_ROLE_ENUM
					"ToolbarEditAreaProgressBar",							//ROLES_ROLE_NAME
					"ToolbarEditArea",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.Pager,									//ROLES_ROLE_ENUM
					"Pager",												//ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.ImageBackground,							//ROLES_SUPPORTED_PROPS

                    StyleUtils.Role.PagerContentArea,				//ROLES_ROLE_ENUM
                    "PagerContentArea",			//ROLES_ROLE_NAME
                    "Base",													//ROLES_BASE_ROLE_NAME
                    new RoleState[] { RoleState.Normal },						//ROLES_STATES
                    SupportedRoleProperties.ImageBackground,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.PagerScrollButton,						//ROLES_ROLE_ENUM
					"PagerScrollButton",									//ROLES_ROLE_NAME
					"MenuItemButton",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked},	//ROLES_STATES
					SupportedRoleProperties.Image,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.PagerScrollButtonUp,					//ROLES_ROLE_ENUM
					"PagerScrollButtonUp",									//ROLES_ROLE_NAME
					"PagerScrollButton",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.PagerScrollButtonDown,					//ROLES_ROLE_ENUM
					"PagerScrollButtonDown",								//ROLES_ROLE_NAME
					"PagerScrollButton",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.PopupGalleryFilterBar,					//ROLES_ROLE_ENUM
					"PopupGalleryFilterBar",								//ROLES_ROLE_NAME
					"ToolbarItemLabel",						//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.PopupGalleryGroupArea,					//ROLES_ROLE_ENUM
					"PopupGalleryGroupArea",								//ROLES_ROLE_NAME
					"ControlArea",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.PopupGalleryPreviewArea,				//ROLES_ROLE_ENUM
					"PopupGalleryPreviewArea",								//ROLES_ROLE_NAME
					"ControlArea",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.PopupGalleryHeader,						//ROLES_ROLE_ENUM
					"PopupGalleryHeader",									//ROLES_ROLE_NAME
					"MenuItemHeaderBase",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.PopupGalleryItemArea,					//ROLES_ROLE_ENUM
					"PopupGalleryItemArea",									//ROLES_ROLE_NAME
					"ControlArea",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.PopupGalleryItem,						//ROLES_ROLE_ENUM
					"PopupGalleryItem",										//ROLES_ROLE_NAME
					"MenuItemListItem",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.Selected | RoleState.HotTracked | RoleState.Pressed | RoleState.HotTrackSelected},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.PopupGalleryItemPreview,				//ROLES_ROLE_ENUM
					"PopupGalleryItemPreview",								//ROLES_ROLE_NAME
					"PopupGalleryItem",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.Selected | RoleState.HotTracked | RoleState.Pressed | RoleState.HotTrackSelected},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.PopupGalleryItemImageHighlight,			//ROLES_ROLE_ENUM
					"PopupGalleryItemImageHighlight",						//ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.PopupGalleryPreviewDropDownButton,		//ROLES_ROLE_ENUM
					"PopupGalleryPreviewDropDownButton",					//ROLES_ROLE_NAME
					"PopupGalleryPreviewButton",					//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.PopupGalleryPreviewScrollDownButton,	//ROLES_ROLE_ENUM
					"PopupGalleryPreviewScrollDownButton",					//ROLES_ROLE_NAME
					"PopupGalleryPreviewButton",					//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.PopupGalleryPreviewScrollUpButton,		//ROLES_ROLE_ENUM
					"PopupGalleryPreviewScrollUpButton",					//ROLES_ROLE_NAME
					"PopupGalleryPreviewButton",					//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.PopupGalleryPreviewButton,				//ROLES_ROLE_ENUM
					"PopupGalleryPreviewButton",							//ROLES_ROLE_NAME
					"Button",												//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ApplicationMenuLeft,					//ROLES_ROLE_ENUM
					"ApplicationMenuLeft",							//ROLES_ROLE_NAME
					"Menu",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ApplicationMenuRight,					//ROLES_ROLE_ENUM
					"ApplicationMenuRight",							//ROLES_ROLE_NAME
					"Menu",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.Ribbon,									//ROLES_ROLE_ENUM
					"Ribbon",								//ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonCaptionArea,						//ROLES_ROLE_ENUM
					"RibbonCaptionArea",					//ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonCaptionButton,					//ROLES_ROLE_ENUM
					"RibbonCaptionButton",									//ROLES_ROLE_NAME
					"Button",												//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonCaptionCloseButton,				//ROLES_ROLE_ENUM
					"RibbonCaptionCloseButton",								//ROLES_ROLE_NAME
					"RibbonCaptionButton",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonCaptionMaximizeButton,			//ROLES_ROLE_ENUM
					"RibbonCaptionMaximizeButton",							//ROLES_ROLE_NAME
					"RibbonCaptionButton",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonCaptionMinimizeButton,			//ROLES_ROLE_ENUM
					"RibbonCaptionMinimizeButton",							//ROLES_ROLE_NAME
					"RibbonCaptionButton",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonCaptionRestoreButton,				//ROLES_ROLE_ENUM
					"RibbonCaptionRestoreButton",							//ROLES_ROLE_NAME
					"RibbonCaptionButton",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonCaptionContextHelpButton,			//ROLES_ROLE_ENUM
					"RibbonCaptionContextHelpButton",						//ROLES_ROLE_NAME
					"RibbonCaptionButton",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonCaptionDisplayOptionsButton,		//ROLES_ROLE_ENUM
					"RibbonCaptionDisplayOptionsButton",					//ROLES_ROLE_NAME
					"RibbonCaptionButton",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonDisplayOptionsMenuItem,			//ROLES_ROLE_ENUM
					"RibbonDisplayOptionsMenuItem",							//ROLES_ROLE_NAME
					"MenuItem",										//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,					//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonContextualTabGroupCaption,		//ROLES_ROLE_ENUM
					"RibbonContextualTabGroupCaption ",						//ROLES_ROLE_NAME
					"Header",												//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ApplicationMenuButton,					//ROLES_ROLE_ENUM
					"ApplicationMenuButton",								//ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonGroup,							//ROLES_ROLE_ENUM
					"RibbonGroup",											//ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonGroupDropDown,					//ROLES_ROLE_ENUM
					"RibbonGroupDropDown",									//ROLES_ROLE_NAME
					"RibbonGroup",									//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonGroupDialogBoxLauncher,			//ROLES_ROLE_ENUM
					"RibbonGroupDialogBoxLauncher",							//ROLES_ROLE_NAME
					"Button",												//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed},	//ROLES_STATES
					SupportedRoleProperties.None,					//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonGroupCaption,						//ROLES_ROLE_ENUM
					"RibbonGroupCaption",									//ROLES_ROLE_NAME
					"Header",												//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonGroupCollapsed,					//ROLES_ROLE_ENUM
					"RibbonGroupCollapsed",									//ROLES_ROLE_NAME
					"Button",												//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonPagerButton,						//ROLES_ROLE_ENUM
					"RibbonPagerButton",									//ROLES_ROLE_NAME
					"Button",												//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonPagerButtonLeft,					//ROLES_ROLE_ENUM
					"RibbonPagerButtonLeft",								//ROLES_ROLE_NAME
					"RibbonPagerButton",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonPagerButtonRight,					//ROLES_ROLE_ENUM
					"RibbonPagerButtonRight",								//ROLES_ROLE_NAME
					"RibbonPagerButton",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonTabItem,							//ROLES_ROLE_ENUM
					"RibbonTabItem",										//ROLES_ROLE_NAME
					"TabItem",									//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.Selected | RoleState.HotTracked | RoleState.Active | RoleState.HotTrackSelected},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonTabItemArea,						//ROLES_ROLE_ENUM
					"RibbonTabItemArea",									//ROLES_ROLE_NAME
					"TabItemArea",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonTabPage,							//ROLES_ROLE_ENUM
					"RibbonTabPage",										//ROLES_ROLE_NAME
					"TabClientArea",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal, RoleState.Selected},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonTabPageDropDown,					//ROLES_ROLE_ENUM
					"RibbonTabPageDropDown",								//ROLES_ROLE_NAME
					"RibbonTabPage",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal, RoleState.Selected},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonTabItemToolbar,					//ROLES_ROLE_ENUM
					"RibbonTabItemToolbar",									//ROLES_ROLE_NAME
					"ToolbarBase",									//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonGroupItem,						//ROLES_ROLE_ENUM
					"RibbonGroupItem",										//ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonGroupItemButton,					//ROLES_ROLE_ENUM
					"RibbonGroupItemButton",								//ROLES_ROLE_NAME
					"RibbonGroupItem",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonGroupItemStateButton,				//ROLES_ROLE_ENUM
					"RibbonGroupItemStateButton",							//ROLES_ROLE_NAME
					"RibbonGroupItemButton",						//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.Selected | RoleState.HotTracked | RoleState.Pressed | RoleState.Active | RoleState.HotTrackSelected},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonGroupItemButtonGroup,				//ROLES_ROLE_ENUM
					"RibbonGroupItemButtonGroup",							//ROLES_ROLE_NAME
					"RibbonGroupItem",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonGroupItemEditor,					//ROLES_ROLE_ENUM
					"RibbonGroupItemEditor",								//ROLES_ROLE_NAME
					"RibbonGroupItem",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonGroupItemProgressBar,				//ROLES_ROLE_ENUM
					"RibbonGroupItemProgressBar",							//ROLES_ROLE_NAME
					"RibbonGroupItemEditor",						//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonGroupItemTextEditor,				//ROLES_ROLE_ENUM
					"RibbonGroupItemTextEditor",							//ROLES_ROLE_NAME
					"RibbonGroupItemEditor",						//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonGroupItemMaskedEdit,				//ROLES_ROLE_ENUM
					"RibbonGroupItemMaskedEdit",							//ROLES_ROLE_NAME
					"RibbonGroupItemTextEditor",					//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonGroupItemTextBox,					//ROLES_ROLE_ENUM
					"RibbonGroupItemTextBox",								//ROLES_ROLE_NAME
					"RibbonGroupItemTextEditor",					//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonGroupItemComboBox,				//ROLES_ROLE_ENUM
					"RibbonGroupItemComboBox",								//ROLES_ROLE_NAME
					"RibbonGroupItemTextBox",						//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonGroupItemFontList,				//ROLES_ROLE_ENUM
					"RibbonGroupItemFontList",								//ROLES_ROLE_NAME
					"RibbonGroupItemComboBox",						//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonGroupItemGalleryPreview,			//ROLES_ROLE_ENUM
					"RibbonGroupItemGalleryPreview",						//ROLES_ROLE_NAME
					"RibbonGroupItem",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonGroupItemLabel,					//ROLES_ROLE_ENUM
					"RibbonGroupItemLabel",									//ROLES_ROLE_NAME
					"RibbonGroupItem",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonGroupItemNewToolPlaceHolder,		//ROLES_ROLE_ENUM
					"RibbonGroupItemNewToolPlaceHolder",					//ROLES_ROLE_NAME
					"RibbonGroupItem",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonGroupItemPopup,					//ROLES_ROLE_ENUM
					"RibbonGroupItemPopup",									//ROLES_ROLE_NAME
					"RibbonGroupItem",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonGroupItemPopupColorPicker,		//ROLES_ROLE_ENUM
					"RibbonGroupItemPopupColorPicker",						//ROLES_ROLE_NAME
					"RibbonGroupItemPopup",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonGroupItemPopupControlContainer,	//ROLES_ROLE_ENUM
					"RibbonGroupItemPopupControlContainer",					//ROLES_ROLE_NAME
					"RibbonGroupItemPopup",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonGroupItemPopupMenu,				//ROLES_ROLE_ENUM
					"RibbonGroupItemPopupMenu",								//ROLES_ROLE_NAME
					"RibbonGroupItemPopup",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonGroupItemPopupGallery,			//ROLES_ROLE_ENUM
					"RibbonGroupItemPopupGallery",							//ROLES_ROLE_NAME
					"RibbonGroupItemPopupMenu",						//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonGroupItemControlContainer,		//ROLES_ROLE_ENUM
					"RibbonGroupItemControlContainer",						//ROLES_ROLE_NAME
					"RibbonGroupItem",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.QatCustomizeMenu,						//ROLES_ROLE_ENUM
					"QatCustomizeMenu",										//ROLES_ROLE_NAME
					"PopupMenu",												//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.QatItemQuickCustomize,					//ROLES_ROLE_ENUM
					"QatItemQuickCustomize",								//ROLES_ROLE_NAME
					"ToolbarItemQuickCustomize",					//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.QatQuickCustomizeToolbar,				//ROLES_ROLE_ENUM
					"QatQuickCustomizeToolbar",								//ROLES_ROLE_NAME
					"QuickCustomizeToolbar",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.QuickAccessToolbar,						//ROLES_ROLE_ENUM
					"QuickAccessToolbar",							//ROLES_ROLE_NAME
					"ToolbarBase",									//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.QuickAccessToolbarBottom,				//ROLES_ROLE_ENUM
					"QuickAccessToolbarBottom",						//ROLES_ROLE_NAME
					"QuickAccessToolbar",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.QuickAccessToolbarTop,					//ROLES_ROLE_ENUM
					"QuickAccessToolbarTop",						//ROLES_ROLE_NAME
					"QuickAccessToolbar",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolbarFormBorder,						//ROLES_ROLE_ENUM
					"ToolbarFormBorder",									//ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal, RoleState.Active},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS


					StyleUtils.Role.PopupMenuResizeHandle,				    //ROLES_ROLE_ENUM
					"PopupMenuResizeHandle",							    //ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ApplicationMenu2010Header,				//ROLES_ROLE_ENUM
					"ApplicationMenu2010Header",						    //ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.ImageBackground,						//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ApplicationMenu2010NavigationMenu,		//ROLES_ROLE_ENUM
					"ApplicationMenu2010NavigationMenu",			        //ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.ImageBackground,						//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ApplicationMenu2010ContentArea,			//ROLES_ROLE_ENUM
					"ApplicationMenu2010ContentArea",						//ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ApplicationMenuHeader,					//ROLES_ROLE_ENUM
					"ApplicationMenuHeader",							    //ROLES_ROLE_NAME
					"Base",													//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.RibbonGroupSeperator,					//ROLES_ROLE_ENUM
					"RibbonGroupSeperator",							        //ROLES_ROLE_NAME
					"RibbonGroupItem",									//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ApplicationMenuBackButton,				//ROLES_ROLE_ENUM
					"ApplicationMenuBackButton",						//ROLES_ROLE_NAME
					"ToolbarItemButton",							//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal, RoleState.Pressed, RoleState.HotTracked},	//ROLES_STATES
					SupportedRoleProperties.None,							//ROLES_SUPPORTED_PROPS

					StyleUtils.Role.ToolNotificationBadge,						//ROLES_ROLE_ENUM
					"ToolNotificationBadge",									//ROLES_ROLE_NAME
					"NotificationBadge",								//ROLES_BASE_ROLE_NAME
					new RoleState[] {RoleState.Normal},						//ROLES_STATES
					SupportedRoleProperties.ImageBackground						//ROLES_SUPPORTED_PROPS
				};
		#endregion Declarations

		#region Constructor
		/// <summary>
		/// The constructor is private and the class has only static members, so it cannot be
		/// instantiated from outside.
		/// </summary>
		private StyleUtils()
		{
		}
		#endregion Constructor

		#region ResolutionOrderInfo
		/// <summary>
		/// Gets the base resolution order.
		/// </summary>
		/// <param name="manager"></param>
		/// <returns></returns>
		internal static ResolutionOrderInfo GetResolutionOrder(UltraToolbarsManager manager)
		{
			// With a manager, the order comes from its ComponentRole. Without one, the method
			// still returns an object instead of dereferencing null.
			if (manager != null)
			{
				return manager.ComponentRole.GetResolutionOrderInfo();
			}

			// Application-then-control is the default ordering when no manager is given.
			return new ResolutionOrderInfo(ResolutionOrder.ApplicationThenControl);
		}

		#endregion ResolutionOrderInfo

		#region Role
		/// <summary>
		/// Resolves a base role.
		/// </summary>
		/// <param name="manager"></param>
		/// <param name="role"></param>
		/// <returns></returns>
		internal static UIRole GetRole(UltraToolbarsManager manager, StyleUtils.Role role)
		{
			// Requires a non-null manager, unlike GetResolutionOrder, because
			// manager.ComponentRole is read directly. The key is the enum's int value; for
			// example, Role.Toolbar is passed as 12.
			return manager.ComponentRole.GetRole((int)role);
		}

		/// <summary>
		/// Resolves a base role.
		/// </summary>
		/// <param name="manager"></param>
		/// <param name="role"></param>
		/// <param name="resOrder"></param>
		/// <returns></returns>
		internal static UIRole GetRole(UltraToolbarsManager manager, StyleUtils.Role role, out ResolutionOrderInfo resOrder)
		{
			// Reads ComponentRole once and uses it for both results, so the order info and the
			// role come from the same object; the manager must not be null.
			ComponentRole compRole = manager.ComponentRole;
			resOrder = compRole.GetResolutionOrderInfo();
			return compRole.GetRole((int)role);
		}
		#endregion Role

		#region CustomProperties
		/// <summary>
		/// Tries to get value that was stored
		/// via CachePropertyValue call.
		/// </summary>
		/// <param name="manager"></param>
		/// <param name="prop"></param>
		/// <param name="val"></param>
		/// <returns></returns>
		internal static bool GetCachedPropertyVal(UltraToolbarsManager manager, StyleUtils.CustomProperty prop, out object val)
		{
			// Converts the enum to its int, the same key CachePropertyValue passes when storing,
			// so reads and writes address the same cache slot.
			return GetCachedPropertyVal(manager, (int)prop, out val);
		}

		/// <summary>
		/// Tries to get value that was stored
		/// via CachePropertyValue call.
		/// </summary>
		/// <param name="manager"></param>
		/// <param name="prop"></param>
		/// <param name="val"></param>
		/// <returns></returns>
		private static bool GetCachedPropertyVal(UltraToolbarsManager manager, int prop, out object val)
		{
			// Goes through GetComponentRole, so a null manager becomes a null role instead of an
			// exception.
			ComponentRole componentRole = GetComponentRole(manager);

			if (componentRole != null)
			{
				// The role's answer is returned as is; a false result is what makes the public
				// five-argument overload compute and store the value.
				return componentRole.GetCachedProperty(prop, out val);
			}
			else
			{
				// Without a role there is no cache: val is set to null to satisfy the out
				// parameter, and false signals a miss.
				val = null;
				return false;
			}
		}

		/// <summary>
		/// Gets value of the property from the cache
		/// calling CachePropertyValue if not found.
		/// </summary>
		/// <param name="manager"></param>
		/// <param name="prop"></param>
		/// <param name="controlVal"></param>
		/// <param name="defVal"></param>
		/// <param name="resolveVal"></param>
		internal static object GetCachedPropertyVal(
			UltraToolbarsManager manager,
			StyleUtils.CustomProperty prop,
			object controlVal,
			object defVal,
			object resolveVal)
		{
			object result;
			// On a miss, CachePropertyValue resolves the value. With a null manager every call
			// misses and resolves again, because that path stores nothing.
			if (false == GetCachedPropertyVal(manager, prop, out result))
			{
				result = CachePropertyValue(manager, prop, controlVal, defVal, resolveVal);
			}

			return result;
		}

		/// <summary>
		/// Helper to do the tedious resolution
		/// step that is required.
		/// </summary>
		/// <param name="val"></param>
		/// <param name="defVal"></param>
		/// <param name="resolveVal"></param>
		/// <returns></returns>
		private static object ResolveValueHelper(object val, object defVal, object resolveVal)
		{
			// Swaps in resolveVal when val equals defVal by value. The != compares object
			// references, so for boxed values it only skips the swap when both are the same
			// reference or both are null. Example with boxed ints: val 0, defVal 0, resolveVal 5
			// gives 5; val 3 gives 3.
			return defVal != resolveVal && object.Equals(val, defVal) ? resolveVal : val;
		}

		/// <summary>
		/// Resolves appearance value for control
		/// to the ComponentRole and then caches
		/// the result.
		/// </summary>
		/// <param name="manager"></param>
		/// <param name="prop"></param>
		/// <param name="controlVal"></param>
		/// <param name="notSetVal"></param>
		/// <param name="fallbackVal"></param>
		internal static object CachePropertyValue(
			UltraToolbarsManager manager,
			StyleUtils.CustomProperty prop,
			object controlVal,
			object notSetVal,
			object fallbackVal)
		{
			// A null manager gives a null role, which sends the call to the uncached branch at the
			// end.
			ComponentRole componentRole = GetComponentRole(manager);

			if (componentRole != null)
			{
				// Looks the name up in the cached name array; prop must be a declared member, or
				// the index throws.
				string name = GetCustomPropertyName(prop);
				// Here defVal is the value the app style supplies, which is separate from
				// notSetVal, the value ResolveValueHelper compares controlVal against. It stays
				// null when the role lacks the property.
				object defVal = null;

				// HasProperty guards GetProperty, so a role without this property leaves defVal
				// null.
				if (componentRole.HasProperty(name))
				{
					defVal = componentRole.GetProperty(name);
				}

				// Obtain the styling value given the view style.
				//
				if (prop == StyleUtils.CustomProperty.Style)
				{
					// Runs when the styled value is missing (null fails the is test) or equals
					// ToolbarStyle.Default. Any explicit ToolbarStyle, such as Office2007, is kept
					// as is.
					if (false == (defVal is ToolbarStyle)
						// We're Just Checking For Default.
						|| ToolbarStyle.Default == (ToolbarStyle)defVal)
					{
						// Maps the role's ViewStyle to the ToolbarStyle of the same name. Example:
						// with no styled Style and ViewStyle.Office2013, defVal becomes
						// ToolbarStyle.Office2013.
						switch (componentRole.ViewStyle)
						{
							case ViewStyle.Office2000:
								defVal = ToolbarStyle.Office2000;
								break;
							case ViewStyle.Office2003:
								defVal = ToolbarStyle.Office2003;
								break;
							case ViewStyle.VisualStudio2005:
								defVal = ToolbarStyle.VisualStudio2005;
								break;
							case ViewStyle.OfficeXP:
							// ViewStyle.IDE has no case of its own and shares the OfficeXP
							// mapping.
							case ViewStyle.IDE:
								defVal = ToolbarStyle.OfficeXP;
								break;
							case ViewStyle.Office2007:
								defVal = ToolbarStyle.Office2007;
								break;
							case ViewStyle.ScenicRibbon:
								defVal = ToolbarStyle.ScenicRibbon;
								break;

							case ViewStyle.Office2010:
								defVal = ToolbarStyle.Office2010;
								break;

							case ViewStyle.Office2013:
								defVal = ToolbarStyle.Office2013;
								break;

							// Any view style not listed leaves Default, the same result as having
							// no styled value.
							default:
								defVal = ToolbarStyle.Default;
								break;
						}
					}
				}

				// Passes the styled value, control value, unset marker and fallback to the role
				// under the enum's int key, the same key GetCachedPropertyVal reads. The role's
				// result is returned unchanged.
				return componentRole.CachePropertyValue(defVal, controlVal, notSetVal, fallbackVal, (int)prop);
			}
			else
			{
				// With no role there is no styled value and no cache, so only the control value is
				// checked. Example: controlVal ToolbarStyle.Default, notSetVal
				// ToolbarStyle.Default and fallbackVal ToolbarStyle.Office2003 return Office2003.
				return ResolveValueHelper(controlVal, notSetVal, fallbackVal);
			}
		}

		/// <summary>
		/// Dirties the cached resolved values.
		/// </summary>
		/// <param name="manager"></param>
		internal static void DirtyCachedPropertyVals(UltraToolbarsManager manager)
		{
			// Does nothing with a null manager.
			ComponentRole role = GetComponentRole(manager);

			if (role != null)
			{
				// After clearing, the next read of each property misses and is resolved again
				// through CachePropertyValue.
				role.ClearCachedPropertyValues();
			}
		}

        /// <summary>
        /// Builds the name column of GetCustomPropertiesInfo once and reuses it on later calls.
        /// </summary>
        private static string[] GetCustomPropertyNames()
        {
            // After the first call, the info array is not rebuilt.
            if (cachedCustomPropertyNames != null)
                return cachedCustomPropertyNames;

            object[] props = GetCustomPropertiesInfo();
            // One slot per record: 96 info slots / 6 = 16 names.
            string[] names = new string[props.Length / PROPS_STEP];
            // Takes slot 0 of each record; i / PROPS_STEP turns the slot offset into the record
            // index. Example: i = 12 writes names[2] = "Style".
            for (int i = 0; i<props.Length; i += PROPS_STEP)
                names[i / PROPS_STEP] = (string)props[i];

            // Stores and returns in one step. Every caller shares this array, so callers must not
            // write into it.
            return cachedCustomPropertyNames = names;
        }

		/// <summary>
		/// Gets custom property name.
		/// </summary>
		/// <param name="prop"></param>
		/// <returns></returns>
		internal static string GetCustomPropertyName(StyleUtils.CustomProperty prop)
		{
            // GetCustomPropertyNames builds the array on first use.
            string[] names = GetCustomPropertyNames();
            // Indexed by the enum's int value, so the members and the records must keep the same
            // order. LastValue reads the same slot as PopupToolHighlightColor, and a value outside
            // 0 to 15 throws IndexOutOfRangeException.
            return names[(int)prop];		
		}

		/// <summary>
		/// Returns a fresh array on each call. GetCustomPropertyNames caches only the names taken
		/// from it, while GetCustomProperties rebuilds everything each time.
		/// </summary>
		private static object[] GetCustomPropertiesInfo()
		{
			// Each record holds name, value type, boxed default, converter, constraint and
			// description resource key, in that order. Every converter and constraint slot here is
			// null.
			return new object[]
				{
					// Behavior Props
					//
                    "AlwaysShowMenusExpanded", typeof(DefaultableBoolean), DefaultableBoolean.Default, null, null, "LD_UltraToolbarsManager_P_AlwaysShowMenusExpanded",
					"GrabHandleStyle", typeof(GrabHandleStyle), GrabHandleStyle.Default, null, null, "LD_ToolbarSettings_P_GrabHandleStyle",
                    "Style", typeof(ToolbarStyle), ToolbarStyle.Default, null, null, "LD_UltraToolbarsManager_P_Style",

                    "ToolSeparatorColor", typeof(System.Drawing.Color), System.Drawing.Color.Empty, null, null, "LD_UltraToolbarsManager_P_ToolSeparatorColor",
                    "ToolSeparatorColor2", typeof(System.Drawing.Color), System.Drawing.Color.Empty, null, null, "LD_UltraToolbarsManager_P_ToolSeparatorColor2",
                    "MenuItemSeparatorColor", typeof(System.Drawing.Color), System.Drawing.Color.Empty, null, null, "LD_UltraToolbarsManager_P_MenuItemSeparatorColor",
                    "MenuItemSeparatorColor2", typeof(System.Drawing.Color), System.Drawing.Color.Empty, null, null, "LD_UltraToolbarsManager_P_MenuItemSeparatorColor2",
                    "NavigationToolSeparatorColor", typeof(System.Drawing.Color), System.Drawing.Color.Empty, null, null, "LD_UltraToolbarsManager_P_NavigationToolSeparatorColor",
                    "NavigationToolSeparatorColor2", typeof(System.Drawing.Color), System.Drawing.Color.Empty, null, null, "LD_UltraToolbarsManager_P_NavigationToolSeparatorColor2",

					"HorizontalToolbarGrabHandleWidth", typeof(int), 0, null, null, "LD_UltraToolbarsManager_P_HorizontalToolbarGrabHandleWidth",
					"VerticalToolbarGrabHandleHeight", typeof(int), 0, null, null, "LD_UltraToolbarsManager_P_VerticalToolbarGrabHandleHeight",
					"ImageTransparentColor", typeof(System.Drawing.Color), System.Drawing.Color.Empty, null, null, "LD_UltraToolbarsManager_P_ImageTransparentColor",
					"RibbonToolSeparatorColor", typeof(System.Drawing.Color), System.Drawing.Color.Empty, null, null, "LD_Ribbon_P_ToolSeparatorColor",
					"RibbonToolSeparatorColor2", typeof(System.Drawing.Color), System.Drawing.Color.Empty, null, null, "LD_Ribbon_P_ToolSeparatorColor2",
					"RecentHistoryButtonOffset", typeof(int), -4, null, null, "LD_NavigationToolbarSettings_P_RecentHistoryButtonOffset",

                    "PopupToolHighlightColor", typeof(System.Drawing.Color), System.Drawing.Color.Empty, null, null, "LD_UltraToolbarsManager_P_PopupToolHighlightColor",
				};
		}

		/// <summary>
		/// Turns each info record into an AppStyleProperty carrying its default, constraint and
		/// localized description.
		/// </summary>
		internal static AppStyleProperty[] GetCustomProperties()
		{
			// A fresh info array, independent of the cached names.
			object[] infos = GetCustomPropertiesInfo();
			List<AppStyleProperty> list = new List<AppStyleProperty>();

			// Walks the array one record at a time, using offsets 0 to 5 as laid out for
			// PROPS_STEP. Example: i = 84 is RecentHistoryButtonOffset, whose default at infos[86]
			// is -4.
			for (int i = 0; i < infos.Length; i += PROPS_STEP)
			{
				string name = (string)infos[i + 0];
				Type type = (Type)infos[i + 1];
				object defVal = infos[i + 2];
				// Null slots cast to these reference types without error, leaving the converter
				// and constraint null.
				AppStylePropertyConverter converter = (AppStylePropertyConverter)infos[i + 3];
				ValueConstraint constraint = (ValueConstraint)infos[i + 4];
				string marker = (string)infos[i + 5];

				// The converter goes to the constructor, while the default and constraint are set
				// afterwards as properties.
				AppStyleProperty prop = new AppStyleProperty(name, type, converter);
                prop.DefaultValue = defVal;
                prop.Constraint = constraint;
                // The marker is a resource key, not display text; SR.GetString looks up the
                // description.
                prop.Description = SR.GetString(marker);

				list.Add(prop);
			}

			// Returned in record order, so index k matches CustomProperty value k.
			return list.ToArray();
		}

		#endregion CustomProperties

		#region ComponentRole
		/// <summary>
		/// Gets ComponentRole given control.
		/// </summary>
		/// <param name="manager"></param>
		/// <returns></returns>
		internal static ComponentRole GetComponentRole(UltraToolbarsManager manager)
		{
			// A null-tolerant accessor used by the cache helpers; both GetRole overloads read
			// manager.ComponentRole directly instead.
			return manager != null ? manager.ComponentRole : null;
		}
		#endregion ComponentRole

		#region Roles
		/// <summary>
		/// Requests only the definitions; the helper returns null for the names output, which is
		/// ignored.
		/// </summary>
		internal static UIRoleDefinition[] GetRoleDefinitions()
		{
			UIRoleDefinition[] roles;
			string[] roleNames;
			GetRolesHelper(out roleNames, out roles, false, true);

			return roles;
		}

		/// <summary>
		/// Requests only the names, in ROLES order with one per record; the helper returns null for
		/// the definitions output.
		/// </summary>
		internal static string[] GetRoleNames()
		{
			UIRoleDefinition[] roles;
			string[] roleNames;
			GetRolesHelper(out roleNames, out roles, true, false);

			return roleNames;
		}

        /// <summary>
        /// Builds an array indexed by Role value rather than by table position, so a name can be
        /// found by casting a Role to int. Example: Role.Toolbar is 12, and its record at ROLES[60]
        /// fills roleNames[12] with "Toolbar".
        /// </summary>
        internal static string[] GetSortedRoleNamesForCaching()
        {
            // Sized by the record count; any slot with no matching record stays null.
            string[] roleNames = new string[ROLES.Length / ROLES_STEP];
            for (int i = 0; i < ROLES.Length; i += ROLES_STEP)
            {
                // Reads the enum and name slots through the literal offsets 0 and 1, which match
                // ROLES_ROLE_ENUM and ROLES_ROLE_NAME.
                Role roleEnum = (Role)ROLES[i];
                string roleName = (string)ROLES[i + 1];
                int roleIndex = (int)roleEnum;
                // The range check skips enum values beyond the record count, and the null check
                // keeps the first name when two records share an enum value.
                if (roleIndex >= 0 && roleIndex < roleNames.Length && roleNames[roleIndex] == null)
                    roleNames[roleIndex] = roleName;
            }

            return roleNames;
        }

		/// <summary>
		/// A single pass over ROLES that fills either output or both. An output whose flag is false
		/// comes back null rather than empty.
		/// </summary>
		internal static void GetRolesHelper(
			out string[] roleNames,
			out UIRoleDefinition[] roleDefs,
			bool getRoleNames,
			bool getRoleDefs)
		{
			// Lists are allocated only for the requested outputs; a null list later serves as the
			// "not requested" marker.
			List<UIRoleDefinition> roleDefList = getRoleDefs ? new List<UIRoleDefinition>() : null;
			List<string> roleNameList = getRoleNames ? new List<string>() : null;

			// Steps by ROLES_STEP, so each record yields one name, one definition or both, in
			// table order.
			for (int i = 0; i < ROLES.Length; i += ROLES_STEP)
			{
				// Each cast assumes the slot layout; a misplaced slot throws InvalidCastException
				// here.
				string name = (string)ROLES[i + ROLES_ROLE_NAME];
				string baseRoleName = (string)ROLES[i + ROLES_BASE_ROLE_NAME];
				RoleState[] states = (RoleState[])ROLES[i + ROLES_STATES];
				SupportedRoleProperties supportedProps = (SupportedRoleProperties)ROLES[i + ROLES_SUPPORTED_PROPS];

				// Starts with no flags, so the OR below yields exactly the listed states.
				RoleState roleState = 0;

				// Combines every listed state. Example: ApplicationMenuBackButton lists {Normal,
				// Pressed, HotTracked}, which gives Normal | Pressed | HotTracked, the same result
				// as a single OR'ed element.
				for (int j = 0; j < states.Length; j++)
				{
					roleState |= states[j];
				}

				if (roleDefList != null)
				{
					// The base role travels as a plain string; nothing here matches it against
					// other rows.
					roleDefList.Add(new UIRoleDefinition(name, baseRoleName, roleState, supportedProps));
				}

				if (roleNameList != null)
				{
					roleNameList.Add(name);
				}
			}

			// Outputs that were not requested are null, not empty arrays.
			roleDefs = roleDefList != null ? roleDefList.ToArray() : null;
			roleNames = roleNameList != null ? roleNameList.ToArray() : null;
		}

		/// <summary>
		/// Translates a RibbonTab appearance phase into a RoleState flag.
		/// </summary>
		internal static RoleState GetRoleState(RibbonTab.AppearanceResolutionPhase phase)
		{
			switch (phase)
			{
				// Tab, Final and any unlisted phase map to Normal; Active, HotTrackSelected,
				// Selected and HotTrack each map to their own flag.
				case RibbonTab.AppearanceResolutionPhase.Tab:
					return RoleState.Normal;

				case RibbonTab.AppearanceResolutionPhase.Active:
					return RoleState.Active;

				case RibbonTab.AppearanceResolutionPhase.HotTrackSelected:
					return RoleState.HotTrackSelected;

				case RibbonTab.AppearanceResolutionPhase.Selected:
					return RoleState.Selected;

				case RibbonTab.AppearanceResolutionPhase.HotTrack:
					return RoleState.HotTracked;

				// Final shares Normal with Tab.
				case RibbonTab.AppearanceResolutionPhase.Final:
					return RoleState.Normal;

				// Any other phase falls back to Normal instead of throwing.
				default:
					return RoleState.Normal;
			}
		}
		#endregion Roles
	}
}
