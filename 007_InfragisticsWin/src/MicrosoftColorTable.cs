using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The base for office-style palettes. Derived classes supply every abstract color. The
	/// OfficeNav colors that are virtual return Color.Empty or Color.Transparent unless they are
	/// overridden, and callers have to handle those values as 'no color'.
	/// </summary>
	public abstract class MicrosoftColorTable 
	{
		// derived classes ar supposed to return color values
		// for these properties.
		// 
		/// <summary>
		/// Gets the highlight color for adding or removing custom buttons.
		/// </summary>
		public abstract System.Drawing.Color AddRemoveHighlight { get; }

		/// <summary>
		/// Gets the highlight color for adding or removing custom buttons when the menu is open.
		/// </summary>
		public abstract System.Drawing.Color AddRemoveOpenHighlight { get; }

		/// <summary>
		/// Gets the lightest color of the color gradients that are used to draw the docking area.
		/// </summary>
		public abstract System.Drawing.Color DockAreaGradientLight { get; }

		/// <summary>
		/// Gets the darkest color of the color gradients that are used to draw the docking area.
		/// </summary>
		public abstract System.Drawing.Color DockAreaGradientDark { get; }
	
		/// <summary>
		/// Gets the dark color of the color gradients that are used to draw the resize handle area of toolstip dropdowns that allow resizing.
		/// </summary>
		public abstract System.Drawing.Color DropDownResizeAreaHandleBackGradientDark { get; }

		/// <summary>
		/// Gets the light color of the color gradients that are used to draw the resize handle area of toolstip dropdowns that allow resizing
		/// </summary>
		public abstract System.Drawing.Color DropDownResizeAreaHandleBackGradientLight { get; }

		/// <summary>
		/// Gets the color of the border used in drawing the resize handle area of toolstip dropdowns that allow resizing
		/// </summary>
		public abstract System.Drawing.Color DropDownResizeAreaHandleBorderColor { get; }

		/// <summary>
		/// Gets the color of the grab handles used in drawing resize handle area of toolstip dropdowns that allow resizing
		/// </summary>
		public abstract System.Drawing.Color DropDownResizeAreaHandleForeColor { get; }

		/// <summary>
		/// Gets the dark color of the gradients that are used to draw the grab handle of toolstip dropdowns that allow resizing.
		/// </summary>
		public abstract System.Drawing.Color DropdownResizeGrabHandleDarkSquare { get; }

		/// <summary>
		/// Gets the light color of the gradients that are used to draw the grab handle of toolstip dropdowns that allow resizing.
		/// </summary>
		public abstract System.Drawing.Color DropdownResizeGrabHandleLightSquare { get; }

		/// <summary>
		/// Gets the starting color of the gradient used when a toolstrip is floating.
		/// </summary>
		public abstract System.Drawing.Color FloatingControlContainerToolbar { get; }

		/// <summary>
		/// Gets the color of the caption of a floating toolbar.
		/// </summary>
		public abstract System.Drawing.Color FloatingToolbarCaption { get; }

		/// <summary>
		/// Gets the color of the text in the caption of a floating toolbar.
		/// </summary>
		public abstract System.Drawing.Color FloatingToolbarCaptionText { get; }

		/// <summary>
		/// Gets the dark color of the gradient used to draw grabhandles.
		/// </summary>
		public abstract System.Drawing.Color GrabHandleDarkSquare { get; }

		/// <summary>
		/// Gets the light color of the gradient used to draw grabhandles.
		/// </summary>
		public abstract System.Drawing.Color GrabHandleLightSquare { get; }

		/// <summary>
		/// Gets the light color of the gradient used when the button is pressed.
		/// </summary>
		public abstract System.Drawing.Color HighlightMouseDownGradientLight { get; }

		/// <summary>
		/// Gets the dark color of the gradient used when the button is pressed.
		/// </summary>
		public abstract System.Drawing.Color HighlightMouseDownGradientDark { get; }

		/// <summary>
		/// Gets the light color of the gradient used when the button is highlighted.
		/// </summary>
		public abstract System.Drawing.Color HighlightNotPressedGradientLight { get; }

		/// <summary>
		/// Gets the dark color of the gradient used when the button is highlighted.
		/// </summary>
		public abstract System.Drawing.Color HighlightNotPressedGradientDark { get; }

		/// <summary>
		/// Gets the highlight color for navigation pane overflow button when the mouse is over the button.
		/// </summary>
		public abstract System.Drawing.Color HighlightNotPressedTaskPaneNavigationAreaButton { get; }

		/// <summary>
		/// Gets the border color of the toolstripmenu item of a menu or toolstip dropdown
		/// </summary>
		public abstract System.Drawing.Color HighlightPopupMenuItem { get; }

		/// <summary>
		/// Gets the light color of the gradient used when the button is pressed.
		/// </summary>
		public abstract System.Drawing.Color HighlightPressedGradientLight { get; }

		/// <summary>
		/// Gets the dark color of the gradient used when the button is pressed.
		/// </summary>
		public abstract System.Drawing.Color HighlightPressedGradientDark { get; }

		/// <summary>
		/// Gets the highlight color for navigation pane overflow button when the mouse is over the button.
		/// </summary>
		public abstract System.Drawing.Color HighlightPressedTaskPaneNavigationAreaButton { get; }

		/// <summary>
		/// Gets the color of the borer of the quick customize button when a toolstrip is floating
		/// </summary>
		public abstract System.Drawing.Color HighlightQuickCustomizeFloating { get; }

		/// <summary>
		/// Gets the light color of the gradient used when drawing the quick customize button.
		/// </summary>
		public abstract System.Drawing.Color HighlightQuickCustomizeGradientLight { get; }
	
		/// <summary>
		/// Gets the dark color of the gradient used when drawing the quick customize button.
		/// </summary>
		public abstract System.Drawing.Color HighlightQuickCustomizeGradientDark { get; }

		/// <summary>
        /// Gets the background color for the scroll buttons in the Task Pane
		/// </summary>
        public abstract System.Drawing.Color HighlightTaskPaneScrollButton { get; }

		/// <summary>
        /// Gets the border color for the scroll buttons in the Task Pane
		/// </summary>
        public abstract System.Drawing.Color HighlightTaskPaneScrollButtonBorder { get; }

		/// <summary>
		/// Gets the light color of the gradient used to draw a main menubar.
		/// </summary>
		public abstract System.Drawing.Color MainMenuBarGradientLight { get; }

		/// <summary>
		/// Gets the dark color of the gradient used to draw a main menubar.
		/// </summary>
		public abstract System.Drawing.Color MainMenuBarGradientDark { get; }
	
		/// <summary>
		/// Gets the color of the text on a disabled tool in a menu.
		/// </summary>
		public abstract System.Drawing.Color MainMenuToolDisabledForecolor { get; }

		/// <summary>
		/// Gets the color of the text on a tool in a menu.
		/// </summary>
		public abstract System.Drawing.Color MainMenuToolForecolor { get; }

		/// <summary>
		/// Gets the color of the text on a highlighted tool in a menu.
		/// </summary>
		public abstract System.Drawing.Color MainMenuToolHighlightForecolor { get; }

		/// <summary>
		/// Gets the color of the text on a highlighted tool in a menu when the tool has been pressed.
		/// </summary>
		public abstract System.Drawing.Color MainMenuToolHighlightPressedForecolor { get; }

		/// <summary>
		/// Gets the light color of the gradient used when drawing the expand button in a menu dropdown.
		/// </summary>
		public abstract System.Drawing.Color MenuExpandButtonGradientLight { get; }

		/// <summary>
		/// Gets the dark color of the gradient used when drawing the expand button in a menu dropdown.
		/// </summary>
		public abstract System.Drawing.Color MenuExpandButtonGradientDark { get; }

		/// <summary>
		/// Gets the light color of the gradient used when drawing the vertical strip of a menu dropdown which surfaces the image margin.
		/// </summary>
		public abstract System.Drawing.Color MenuIconAreaGradientLight { get; }

		/// <summary>
		/// Gets the dark color of the gradient used when drawing the vertical strip of a menu dropdown which surfaces the image margin.
		/// </summary>
		public abstract System.Drawing.Color MenuIconAreaGradientDark { get; }

		/// <summary>
		/// Gets the light color of the gradient used when drawing the image margin of an expanded menu dropdown.
		/// </summary>
		public abstract System.Drawing.Color MenuIconAreaExpandedGradientLight { get; }

		/// <summary>
		/// Gets the dark color of the gradient used when drawing the image margin of an expanded menu dropdown.
		/// </summary>
		public abstract System.Drawing.Color MenuIconAreaExpandedGradientDark { get; }

		/// <summary>
		/// Gets the enabled color of the checkmark which appears in the image margin of a menu if a selectable tooltip is checked.
		/// </summary>
		public abstract System.Drawing.Color MenuItemCheckmark { get; }

		/// <summary>
		/// Gets the disabled color of the checkmark which appears in the image margin of a menu if a selectable tooltip is checked.
		/// </summary>
		public abstract System.Drawing.Color MenuItemCheckmarkHighlight { get; }

		/// <summary>
		/// Gets the color used for the background of a menu dropdown when it is dropped.
		/// </summary>
		public abstract System.Drawing.Color MenuDroppedBackColor { get; }

		/// <summary>
		/// Gets the color used for the border of a navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneBorder { get; }
		
		/// <summary>
		/// Gets the color of the text used in a selected group header of a navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneCurrentGroupHeaderForecolor { get; }

		/// <summary>
		/// Gets the light color of the gradient used when drawing a selected group header of a navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneCurrentGroupHeaderGradientLight { get; }

		/// <summary>
		/// Gets the dark color of the gradient used when drawing a selected group header of a navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneCurrentGroupHeaderGradientDark { get; }

		/// <summary>
		/// Gets the light color of the gradient used when drawing an unselected group header of a navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneGroupHeaderGradientLight { get; }

		/// <summary>
		/// Gets the dark color of the gradient used when drawing an unselected group header of a navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneGroupHeaderGradientDark { get; }

		/// <summary>
		/// Gets the color of the text used in an unselected group header of a navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneGroupHeaderForecolor { get; }

		/// <summary>
		/// Gets the light color of the gradient used when drawing a highlighted button in a navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneHotGroupHeaderGradientLight { get; }

		/// <summary>
		/// Gets the dark color of the gradient used when drawing a highlighted button in a navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneHotGroupHeaderGradientDark { get; }

		/// <summary>
		/// Gets the color of the text used in a highlighted button of a navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneHotGroupHeaderForecolor { get; }

		/// <summary>
		/// Gets the light color of the gradient used when drawing a highlighted label in the Overflow list of a navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneHotLabelItemGradientLight { get; }

		/// <summary>
		/// Gets the dark color of the gradient used when drawing a highlighted label in the Overflow list of a navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneHotLabelItemGradientDark { get; }

		/// <summary>
		/// Gets the light color of the gradient used when drawing a highlighted navigation pane Overflow button.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneHotOverflowButtonGradientLight { get; }

		/// <summary>
		/// Gets the dark color of the gradient used when drawing a highlighted navigation pane Overflow button.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneHotOverflowButtonGradientDark { get; }

		/// <summary>
		/// Gets the light color of the gradient used when drawing a highlighted button of a selected group header in a navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneHotSelectedGroupHeaderGradientLight { get; }

		/// <summary>
		/// Gets the dark color of the gradient used when drawing a highlighted button of a selected group header in a navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneHotSelectedGroupHeaderGradientDark { get; }

		/// <summary>
		/// Gets the color of the text used in a highlighted button of the selected group header in a navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneHotSelectedGroupHeaderForecolor { get; }

		/// <summary>
		/// Gets the background color of the navigation pane item area.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneItemAreaBackcolor { get; }

		/// <summary>
		/// Gets the background color of the navigation pane overflow button.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneOverflowButtonBackcolor { get; }

		/// <summary>
		/// Gets the light color of the gradient used when draing a pressed group header of a navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPanePressedGroupHeaderGradientLight { get; }

		/// <summary>
		/// Gets the dark color of the gradient used when drawing a pressed group header of a navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPanePressedGroupHeaderGradientDark { get; }

		/// <summary>
		/// Gets the color of the text used in a pressed group header of a navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPanePressedGroupHeaderForecolor { get; }

		/// <summary>
		/// Gets the lihht color of the gradient used when drawing a navigation pane Overflow button that is being pressed.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPanePressedOverflowButtonGradientLight { get; }

		/// <summary>
		/// Gets the dark color of the gradient used when drawing a navigation pane Overflow button that is being pressed.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPanePressedOverflowButtonGradientDark { get; }

		/// <summary>
		/// Gets the light color of the gradient used when drawing a button of a selected group header of a navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneSelectedGroupHeaderGradientLight { get; }

		/// <summary>
		/// Gets the dark color of the gradient used when drawing a button of a selected group header of a navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneSelectedGroupHeaderGradientDark { get; }

		/// <summary>
		/// Gets the color of the text of a button for the selected group header of a navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneSelectedGroupHeaderForecolor { get; }

		/// <summary>
		/// Gets the light color of the gradient used when drawing the Overflow navigation pane button area.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneSelectedOverflowButtonGradientLight { get; }

		/// <summary>
		/// Gets the dark color of the gradient used when drawing the Overflow navigation pane button area.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneSelectedOverflowButtonGradientDark { get; }

		/// <summary>
		/// Gets the light color of the gradient used when drawing the navigation pane splitter.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneSplitterGradientLight { get; }

		/// <summary>
		/// Gets the dark color of the gradient used when drawing the navigation pane splitter.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneSplitterGradientDark { get; }

		/// <summary>
		/// Gets the dark color of the gradients that are used when drawing the expand button that appear on the resizing splitter of the navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneSplitterDarkSquare { get; }

		/// <summary>
		/// Gets the light color of the gradients that are used when drawing the expand button that appear on the resizing splitter of the navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneSplitterLightSquare { get; }

		/// <summary>
		/// Gets the middle grayscale color of the gradients that are used when drawing the expand button that appear on the resizing splitter of the navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneSplitterMiddleSquare { get; }

		/// <summary>
		/// Gets the light color of the highlight gradient used when drawing a label in the Overflow list of a navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneLabelItemGradientLight { get; }

		/// <summary>
		/// Gets the dark color of the highlight gradient used when drawing a label in the Overflow list of a navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneLabelItemGradientDark { get; }

		/// <summary>
		/// Gets the color of the icon that appears in the title bar of a navigation pane group when the item does not have an icon.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneItemWithNoImageForeColor { get; }

		/// <summary>
		/// Gets the color used for the border of a menu dropdown.
		/// </summary>
		public abstract System.Drawing.Color PopupMenuBorder { get; }

		/// <summary>
		/// Gets the light color of the light pass gradient used when drawing a tool that the user has pressed.
		/// </summary>
		public abstract System.Drawing.Color PopupMenuToolOpenGradientLight { get; }

		/// <summary>
		/// Gets the dark color of the light pass gradient used when drawing a tool that the user has pressed.
		/// </summary>
		public abstract System.Drawing.Color PopupMenuToolOpenGradientDark { get; }

		/// <summary>
		/// Gets the color of the text used when the user has pressed a tool.
		/// </summary>
		public abstract System.Drawing.Color PopupMenuToolOpenForecolor { get; }

		/// <summary>
		/// Gets the light color of the pressed gradient used when drawing a checkbox.
		/// </summary>
		public abstract System.Drawing.Color PressedGradientLight { get; }

		/// <summary>
		/// Gets the dark of the pressed gradient used when drawing a checkbox.
		/// </summary>
		public abstract System.Drawing.Color PressedGradientDark { get; }

		/// <summary>
		/// Gets the color of the text on the Quick Customize Floating area of a toolstrip.
		/// </summary>
		public abstract System.Drawing.Color QuickCustomizeForecolor { get; }

		/// <summary>
		/// Gets the light color of the gradient used when drawing the Quick Customize Floating area of a toolstrip.
		/// </summary>
		public abstract System.Drawing.Color QuickCustomizeGradientLight { get; }

		/// <summary>
		/// Gets the dark color of the gradient used when drawing the Quick Customize Floating area of a toolstrip.
		/// </summary>
		public abstract System.Drawing.Color QuickCustomizeGradientDark { get; }

		/// <summary>
		/// Gets the light color of the gradient used when drawing the Quick Customize Floating area of an opened toolstrip.
		/// </summary>
		public abstract System.Drawing.Color QuickCustomizeOpenGradientLight { get; }

		/// <summary>
		/// Gets the dark color of the gradient used when drawing the Quick Customize Floating area of an opened toolstrip.
		/// </summary>
		public abstract System.Drawing.Color QuickCustomizeOpenGradientDark { get; }

		/// <summary>
		/// Gets the color of the border used when drawing the of the Quick Customize Floating area of an opened tooltip.
		/// </summary>
		public abstract System.Drawing.Color QuickCustomizeOpenFloating { get; }

		/// <summary>
		/// Gets the lightest color of the gradient used to separate two horizontal or vertical regions.
		/// </summary>
		public abstract System.Drawing.Color SeparatorLight { get; }

		/// <summary>
		/// Gets the darkest color of the gradient used to separate two horizontal or vertical regions.
		/// </summary>
		public abstract System.Drawing.Color SeparatorDark { get; }

		/// <summary>
		/// Gets the lightest color of the highlight gradient of the expand button and icons.
		/// </summary>
		public abstract System.Drawing.Color TaskPaneActiveCaptionLight { get; }

		/// <summary>
		/// Gets the lightest color of the highlight gradient of the expand button and icons.
		/// </summary>
		public abstract System.Drawing.Color TaskPaneActiveCaptionDark { get; }

		/// <summary>
		/// Gets the color of the border used for the Task Pane
		/// </summary>
		public abstract System.Drawing.Color TaskPaneBorder { get; }

		/// <summary>
		/// Gets the color of the Task Pane content area
		/// </summary>
		public abstract System.Drawing.Color TaskPaneContentArea { get; }

		/// <summary>
        /// Gets the background of the Task Pane navigation area
		/// </summary>
		public abstract System.Drawing.Color TaskPaneNavigationArea { get; }

		/// <summary>
        /// Gets a dark color of the Task Pane navigation tool separator
		/// </summary>
		public abstract System.Drawing.Color TaskPaneNavigationToolSeparatorDark { get; }

		/// <summary>
        /// Gets a light color of the Task Pane navigation tool separator
		/// </summary>
		public abstract System.Drawing.Color TaskPaneNavigationToolSeparatorLight { get; }

		/// <summary>
		/// Gets the background fill color for the scroll buttons in the Task Pane
		/// </summary>
		public abstract System.Drawing.Color TaskPaneScrollButton { get; }

		/// <summary>
		/// Gets the border color for the scroll buttons in the Task Pane
		/// </summary>
		public abstract System.Drawing.Color TaskPaneScrollButtonBorder { get; }

		/// <summary>
		/// Gets the color of the line displayed in the gripper area of a menu dropdown
		/// </summary>
		public abstract System.Drawing.Color TearawayStrip { get; }

		/// <summary>
		/// Gets a color of the shadow in the left and bottom edges of a toolbar
		/// </summary>
		public abstract System.Drawing.Color ToolbarCornerShadowDark { get; }

		/// <summary>
		/// Gets a color of the shadow in the left and bottom edges of a toolbar
		/// </summary>
		public abstract System.Drawing.Color ToolbarCornerShadowLight { get; }

		/// <summary>
		/// Gets a color of the shadow in the left and bottom edges of a toolbar
		/// </summary>
		public abstract System.Drawing.Color ToolbarCornerShadowMedium { get; }

		/// <summary>
		/// Gets the starting color of the gradient used if the ToolStripProfessionalRenderer.RoundCorners is true.
		/// </summary>
		public abstract System.Drawing.Color ToolbarGradientLight { get; }

		/// <summary>
		/// Gets the ending color of the gradient used if the ToolStripProfessionalRenderer.RoundCorners is true.
		/// </summary>
		public abstract System.Drawing.Color ToolbarGradientDark { get; }

		/// <summary>
		/// Gets the color of the underline displayed under a hot tracked tool if it has been moved by the user in a menu dropdown.
		/// </summary>
		public abstract System.Drawing.Color ToolbarUnderline { get; }

		/// <summary>
		/// Gets the default color of the Border
		/// </summary>
		public abstract System.Drawing.Color ToolBorder { get; }

		/// <summary>
		/// Gets the highlight color of the Border
		/// </summary>
		public abstract System.Drawing.Color ToolBorderHighlight { get; }

		/// <summary>
		/// Gets the color of the border used when the mouse is down.
		/// </summary>
		public abstract System.Drawing.Color ToolBorderMouseDown { get; }

		/// <summary>
		/// Gets the color of the text for a disabled tool.
		/// </summary>
		public abstract System.Drawing.Color ToolDisabledForecolor { get; }

		/// <summary>
		/// Gets the normal color of the text of a tool.
		/// </summary>
		public abstract System.Drawing.Color ToolForecolor { get; }

		/// <summary>
		/// Gets the color of the text for a highlighted tool.
		/// </summary>
		public abstract System.Drawing.Color ToolHighlightForecolor { get; }

		/// <summary>
		/// Gets the color of the text when a tool is highlighted and has been pressed.
		/// </summary>
		public abstract System.Drawing.Color ToolHighlightPressedForecolor { get; }

		/// <summary>
		/// Gets the border color of a tooltip
		/// </summary>
		public abstract System.Drawing.Color ToolTipBorder { get; }

		/// <summary>
		/// Gets the starting color of the gradient to be used at the bottom of a tooltip
		/// </summary>
		public abstract System.Drawing.Color ToolTipGradientLight { get; }

		/// <summary>
		/// Gets the ending color of the gradient to be used at the bottom of a tooltip
		/// </summary>
		public abstract System.Drawing.Color ToolTipGradientDark { get; }

		/// <summary>
		/// Gets the color of the text used in a tooltip
		/// </summary>
		public abstract System.Drawing.Color ToolTipForecolor { get; }

		/// <summary>
		/// Gets the starting color of a gradient fill used when the mouse is hovering over an expansion tab at the bottom of the outlook navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneExpansionButtonHotGradientLight { get; }

		/// <summary>
		/// Gets the ending color of a gradient fill used when the mouse is hovering over an expansion tab at the bottom of the outlook navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneExpansionButtonHotGradientDark { get; }

		/// <summary>
		/// Gets the starting color of a gradient fill used when the mouse is pressed when over an expansion tab at the bottom of the outlook navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneExpansionButtonPressedGradientLight { get; }

		/// <summary>
		/// Gets the ending color of a gradient fill used when the mouse is pressed when over an expansion tab at the bottom of the outlook navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneExpansionButtonPressedGradientDark { get; }

		/// <summary>
		/// Gets the text color of the header of an expansion tab at the bottom of the outlook navigation pane.
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneExpansionButtonForeColor { get; }

		/// <summary>
		/// Gets the normal background color of the outlook navigation pane when it is in ... mode
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneCollapsedGroupAreaBackColor { get; }

		/// <summary>
		/// Gets the background color of the outlook navigation pane when it is in ... mode
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneCollapsedGroupAreaPressedBackColor { get; }

		/// <summary>
		/// Gets the selected background color of the outlook navigation pane when it is in ... mode
		/// </summary>
		public abstract System.Drawing.Color OutlookNavPaneCollapsedGroupAreaSelectedBackColor { get; }

		/// <summary>
		/// Gets the color to use for the background of the navigation bar.
		/// </summary>
		public abstract System.Drawing.Color OfficeNavBarBackColor { get; }

		/// <summary>
		/// Gets the color to use for the foreground of the navigation bar.
		/// </summary>
		public abstract System.Drawing.Color OfficeNavBarForeColor { get; }

		/// <summary>
		/// Gets the color to use for the background of the popup. 
		/// </summary>
		public abstract System.Drawing.Color OfficeNavBarPeekBackColor { get; }

		/// <summary>
		/// Gets the border color for the popup.
		/// </summary>
		public abstract System.Drawing.Color OfficeNavBarPeekBorderColor { get; }

		/// <summary>
		/// Gets the color of the menu background.
		/// </summary>
		public abstract System.Drawing.Color OfficeNavBarMenuBackColor { get; }

		/// <summary>
		/// Gets the color of the menu foreground.
		/// </summary>
		public abstract System.Drawing.Color OfficeNavBarMenuForeColor { get; }

		/// <summary>
		/// Gets the border color of the menu.
		/// </summary>
		public abstract System.Drawing.Color OfficeNavBarMenuBorderColor { get; }

		/// <summary>
		/// Gets the of the menu separator color.
		/// </summary>
		public abstract System.Drawing.Color OfficeNavBarMenuSeparatorColor { get; }

		/// <summary>
		/// Gets the background color of the hot tracked navigation item.
		/// </summary>
		public abstract System.Drawing.Color OfficeNavBarHotTrackedMenuItemBackColor { get; }

		/// <summary>
		/// Gets the second color of the background gradient of the hot tracked navigation item.
		/// </summary>
		public abstract System.Drawing.Color OfficeNavBarHotTrackedMenuItemBackColor2 { get; }

		/// <summary>
		/// Gets the foreground color of the hot tracked navigation item.
		/// </summary>
		public abstract System.Drawing.Color OfficeNavBarHotTrackedMenuItemForeColor { get; }

		/// <summary>
		/// Gets the border color of the hot tracked navigation item.
		/// </summary>
		public abstract System.Drawing.Color OfficeNavBarHotTrackedMenuItemBorderColor { get; }

		/// <summary>
		/// Gets the second color of the border gradient of the hot tracked navigation item.
		/// </summary>
		public abstract System.Drawing.Color OfficeNavBarHotTrackedMenuItemBorderColor2 { get; }


        #region Whidbey Support 

        /// <summary>
        /// Fired when non-theme colors need to be refreshed.
        /// </summary>
		protected static event EventHandler NonThemeColorsRefreshNeeded;

		#region OfficeNav

		/// <summary>
		/// Gets the end color to use for the background of the navigation bar.
		/// </summary>
		public virtual System.Drawing.Color OfficeNavBarBackColor2 { get { return System.Drawing.Color.Transparent; } }
        
		/// <summary>
		/// Gets the border color of the navigation bar.
		/// </summary>
		public virtual System.Drawing.Color OfficeNavBarBorderColor { get { return System.Drawing.Color.Transparent; } }

		/// <summary>
		/// Gets the border color of the navigation item.
		/// </summary>
		public virtual System.Drawing.Color OfficeNavBarItemBorderColor 
		{
			get
			{ 
				// Color.Empty is not the same as Color.Transparent. It has IsEmpty set, so
				// consumers can tell 'not supplied' apart from a real transparent color, as
				// returned by OfficeNavBarBackColor2.
				return System.Drawing.Color.Empty;
			} 
		}

		/// <summary>
		/// Gets the end color to be used when  drawing the border of a navigation item.
		/// </summary>
		public virtual System.Drawing.Color OfficeNavBarItemBorderColor2
		{
			get
			{
				return System.Drawing.Color.Empty;
			}
		}

		/// <summary>
		/// Gets the background color of the selected navigation item.
		/// </summary>
		public virtual System.Drawing.Color OfficeNavBarItemSelectedBackColor
		{
			get
			{
				return System.Drawing.Color.Empty;
			}
		}

		/// <summary>
		/// Gets the second color of the background gradient of the selected navigation item.
		/// </summary>
		public virtual System.Drawing.Color OfficeNavBarItemSelectedBackColor2
		{
			get
			{
				return System.Drawing.Color.Empty;
			}
		}

		/// <summary>
		/// Gets the border color of the selected navigation item.
		/// </summary>
		public virtual System.Drawing.Color OfficeNavBarItemSelectedBorderColor
		{
			get
			{
				return System.Drawing.Color.Empty;
			}
		}
		
		/// <summary>
		/// Gets the second color of the border gradient of the selected navigation item.
		/// </summary>
		public virtual System.Drawing.Color OfficeNavBarItemSelectedBorderColor2
		{
			get
			{
				return System.Drawing.Color.Empty;
			}
		}

		/// <summary>
		/// Gets the background color of the hot tracked navigation item.
		/// </summary>
		public virtual System.Drawing.Color OfficeNavBarItemHotTrackedBackColor
		{
			get
			{
				return System.Drawing.Color.Empty;
			}
		}

		/// <summary>
		/// Gets the second color of the background gradient of the hot tracked navigation item.
		/// </summary>
		public virtual System.Drawing.Color OfficeNavBarItemHotTrackedBackColor2
		{
			get
			{
				return System.Drawing.Color.Empty;
			}
		}

		/// <summary>
		/// Gets the border color of the hot tracked navigation item.
		/// </summary>
		public virtual System.Drawing.Color OfficeNavBarItemHotTrackedBorderColor
		{
			get
			{
				return System.Drawing.Color.Empty;
			}
		}

		/// <summary>
		/// Gets the second color of the border gradient of the hot tracked navigation item.
		/// </summary>
		public virtual System.Drawing.Color OfficeNavBarItemHotTrackedBorderColor2
		{
			get
			{
				return System.Drawing.Color.Empty;
			}
		}

		/// <summary>
		/// Gets the background color of the pressed navigation item.
		/// </summary>
		public virtual System.Drawing.Color OfficeNavBarItemPressedBackColor
		{
			get
			{
				return System.Drawing.Color.Empty;
			}
		}

		/// <summary>
		/// Gets the second color of the background gradient of the pressed navigation item.
		/// </summary>
		public virtual System.Drawing.Color OfficeNavBarItemPressedBackColor2
		{
			get
			{
				return System.Drawing.Color.Empty;
			}
		}

		/// <summary>
		/// Gets the border color of the pressed navigation item.
		/// </summary>
		public virtual System.Drawing.Color OfficeNavBarItemPressedBorderColor
		{
			get
			{
				return System.Drawing.Color.Empty;
			}
		}

		/// <summary>
		/// Gets the second color of the border gradient of the pressed navigation item.
		/// </summary>
		public virtual System.Drawing.Color OfficeNavBarItemPressedBorderColor2
		{
			get
			{
				return System.Drawing.Color.Empty;
			}
		}

		/// <summary>
		/// Gets the text color of the selected navigation item.
		/// </summary>
		public virtual System.Drawing.Color OfficeNavBarItemSelectedForeColor
		{
			get
			{
				return System.Drawing.Color.Empty;
			}
		}
		
		/// <summary>
		/// Gets the text color of the hot tracked navigation item.
		/// </summary>
		public virtual System.Drawing.Color OfficeNavBarItemHotTrackedForeColor
		{
			get
			{
				return System.Drawing.Color.Empty;
			}
		}

		/// <summary>
		/// Gets the text color of the pressed navigation item.
		/// </summary>
		public virtual System.Drawing.Color OfficeNavBarItemPressedForeColor
		{
			get
			{
				return System.Drawing.Color.Empty;
			}
		}

		/// <summary>
		/// Gets the glow color of the selected navigation item.
		/// </summary>
		public virtual System.Drawing.Color OfficeNavBarItemGlowColor
		{
			get
			{
				return System.Drawing.Color.Empty;
			}
		}
		#endregion //OfficeNav

        #endregion // Whidbey Support 

        /// <summary>
        /// Reports whether theme-based colors apply. It is read on every CurrentThemeIndex access,
        /// so whatever it costs is paid each time.
        /// </summary>
        internal static bool UseThemes 
		{ 
			get 
			{
				// The visual style renderer alone is enough for theme use. The remaining checks
				// all have to hold, and the name is tested for null before its Length is read, so
				// a missing theme name yields false rather than an exception.
				if (XPThemes.UseVisualStyleRenderer)
					return true;

				return 
					XPThemes.IsAppThemed && 
					XPThemes.AppControlsThemeThemed && 
					XPThemes.CurrentThemeName != null &&
					XPThemes.CurrentThemeName.Length > 0 &&
					XPThemes.IsMicrosoftThemeFile;
			} 
		}

		/// <summary>
		/// This file name is not referenced in the members shown here.
		/// </summary>
		private const string DefaultXpThemeFile = "luna.msstyles";

		/// <summary>
		/// -1 marks a cache that has never been filled. It is not one of the four theme constants.
		/// </summary>
		private int lastThemeIndex = -1;
		private string lastThemeName = null;
		private string lastThemeFileName = null;

		/// <summary>
		/// These values are used as theme indexes, so derived tables may rely on them being 0
		/// through 3. NO_THEME is protected because derived classes compare against it, while the
		/// other three are private.
		/// </summary>
		private const int BLUE_THEME = 0;
		private const int GREEN_THEME = 1;
		private const int SILVER_THEME = 2;
		protected const int NO_THEME = 3;

		/// <summary>
		/// This maps the active operating system theme to one of BLUE_THEME, GREEN_THEME,
		/// SILVER_THEME or NO_THEME. Reading it can raise NonThemeColorsRefreshNeeded as a side
		/// effect, so callers should not treat it as a pure getter.
		/// </summary>
		protected virtual int CurrentThemeIndex 
		{
			get 
			{
				// There are two paths. With themes in use, the index is cached and refreshed only
				// when the theme changes. Without them, the refresh event fires on every read and
				// NO_THEME is returned, with no caching.
				if (UseThemes) 
				{
					// The default assumes Microsoft theme colors. It is overridden below on one
					// path or the other before it is used.
					bool isMicrosoftThemeColors = true;

					// We may use visual style renderer even without XP themes
					if (XPThemes.UseVisualStyleRenderer)
						isMicrosoftThemeColors = XPThemes.CurrentThemeFileName == XPThemes.MicrosoftThemeURL;

					// Both values are read once into locals so that the comparison and the cache
					// update below use the same snapshot, even if the theme changes partway
					// through.
					string currentThemeName = XPThemes.CurrentThemeName;
					string currentThemeFilename = XPThemes.CurrentThemeFileName;
					
					// Cache hit: when neither the theme name nor the theme file name has changed
					// since the last call, the index worked out then is returned without querying
					// the theme again. A change to either value forces a new lookup. An index of
					// -1 means the cache was never filled, so the first call always does a
					// lookup, even when both current values are null.
					if (
						lastThemeIndex != -1 &&
						currentThemeName == lastThemeName &&
						currentThemeFilename == lastThemeFileName)
						return lastThemeIndex;

					// The cached name and file name are updated before the index is worked out, so
					// the next call with the same pair is a cache hit. If GetThemeIndex throws
					// here, the name pair is already stored while lastThemeIndex still holds the
					// old value, and later calls with the same pair return that old index.
					lastThemeName = currentThemeName;
					lastThemeFileName = currentThemeFilename;

					// Without the visual style renderer, the file-based check replaces the default
					// of true. With the renderer, the value set above from the file name
					// comparison is kept, so the two paths test different things.
					if (!XPThemes.UseVisualStyleRenderer)
						isMicrosoftThemeColors =  XPThemes.IsMicrosoftThemeFile;
					
					if (isMicrosoftThemeColors) 
						lastThemeIndex = GetThemeIndex(XPThemes.CurrentMsTheme);
					else
						lastThemeIndex = NO_THEME;

                    // The refresh event fires only when the theme pair changes and maps to no
                    // known scheme, not on cache hits. Non-theme listeners are therefore told once
                    // per change into an unrecognized theme, not on every property read.
                    if (lastThemeIndex == NO_THEME)
                    {
                        OnNonThemeColorsRefreshNeeded();
                    }

					return lastThemeIndex;
				}
				else 
				{
					// fire some event to recache colors for non-theme.
					OnNonThemeColorsRefreshNeeded();
					return NO_THEME;
				}
			}
		}

        /// <summary>
        /// Fires the static NonThemeColorsRefreshNeeded event to notify listeners that the current
        /// appearance cache needs to be refreshed
        /// </summary>
        internal static void OnNonThemeColorsRefreshNeeded()
        {
            // The null check keeps raising with no subscribers from throwing. The sender is always
            // null, because the event is static and not tied to one color table.
            if (NonThemeColorsRefreshNeeded != null)
                NonThemeColorsRefreshNeeded(null, System.EventArgs.Empty);
        }

        /// <summary>
        /// Used by the Appearances class to notify the XpThemes class that the theme has changed and that
        /// it needs to refresh it's colors regardless of whether it's been fired
        /// </summary>
        internal static void NotifyThemeChanged()
        {
            // This fires the same static event as a non-theme refresh, so every subscriber
            // recaches, whatever the current theme is.
            MicrosoftColorTable.OnNonThemeColorsRefreshNeeded();
        }

		/// <summary>
		/// Any MsTheme value other than the three listed, including values added later, falls
		/// through to NO_THEME. Overrides can extend this mapping.
		/// </summary>
		internal virtual int GetThemeIndex(MsTheme theme) 
		{
			switch (theme) 
			{
				// The constants map values to GREEN_THEME, SILVER_THEME and BLUE_THEME, which are
				// 1, 2 and 0. The order of the cases does not matter, since each returns at once.
				case MsTheme.LunaGreen:  return GREEN_THEME;
				case MsTheme.LunaSilver: return SILVER_THEME;
				case MsTheme.LunaBlue:   return BLUE_THEME;
				// Unrecognized themes fall back to the non-theme colors, which leads
				// CurrentThemeIndex to raise the refresh event.
				default:				 return NO_THEME;
			}
		}
	}
}
