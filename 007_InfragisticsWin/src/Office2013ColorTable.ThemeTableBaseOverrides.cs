/*
 * Defines an abstract nested theme table for the Office 2013 color table that maps each named
 * color slot to a stored Color array or to the shared EmptyColorArray. The BaseColors members
 * override slots declared by ThemeTableBase, while the ApplicationMenu2010 and Buttons members are
 * new virtual slots that concrete theme tables deriving from this class can override. Each getter
 * returns the stored reference directly with no copy and no lazy work, so the same array instance
 * reaches every caller. Several slots read the same field as another slot, so those slots always
 * match unless a derived table overrides one of them.
 */
#region Using directives

using System.Drawing;

#endregion

namespace Infragistics.Win
{

    /// <summary>
	/// ColorTable for Microsoft Office 2013.
	/// </summary>
	public sealed partial class Office2013ColorTable : MicrosoftColorTable
	{
		#region Themed Tables

		internal abstract partial class Office2013ThemeTableBase : ThemeTableBase
		{
			#region BaseColors

			/// <summary>
			/// Overrides of ThemeTableBase slots start here. Each getter hands back the field's
			/// array reference itself, so writing into an element of the returned array changes
			/// what every later reader of that slot sees. The Dark and Light members come in pairs
			/// and are read as the two ends of one gradient.
			/// </summary>
			internal override Color[] DockAreaGradientDark { get { return dockAreaGradientDark; } }
			internal override Color[] DockAreaGradientLight { get { return dockAreaGradientLight; } }
			

			/// <summary>
			/// Dark and Light ends of the drop-down resize handle's background gradient, each
			/// backed by its own field.
			/// </summary>
			internal override Color[] DropDownResizeAreaHandleBackGradientDark { get { return dropDownResizeAreaHandleBackGradientDark; } }
			internal override Color[] DropDownResizeAreaHandleBackGradientLight { get { return dropDownResizeAreaHandleBackGradientLight; } }


			/// <summary>
			/// Border color of the drop-down resize handle. It is kept separate from the back
			/// gradient above so the outline can differ from the fill.
			/// </summary>
			internal override Color[] DropDownResizeAreaHandleBorderColor { get { return dropDownResizeAreaHandleBorderColor; } }


			/// <summary>
			/// Foreground color drawn on the drop-down resize handle.
			/// </summary>
			internal override Color[] DropDownResizeAreaHandleForeColor { get { return dropDownResizeAreaHandleForeColor; } }

			/// <summary>
			/// Two shades for the squares of the drop-down resize grip. They are stored separately
			/// from the toolbar grab handle squares further down, so changing one pair leaves the
			/// other alone.
			/// </summary>
			internal override Color[] DropdownResizeGrabHandleDarkSquare { get { return dropdownResizeGrabHandleDarkSquare; } }
			internal override Color[] DropdownResizeGrabHandleLightSquare { get { return dropdownResizeGrabHandleLightSquare; } }

			/// <summary>
			/// Colors for floating control containers and floating toolbar captions.
			/// </summary>
			internal override Color[] FloatingControlContainerToolbar { get { return floatingControlContainerToolbar; } }
			internal override Color[] FloatingToolbarCaption { get { return floatingToolbarCaption; } }
			/// <summary>
			/// Dark and light squares of the toolbar grab handle, paired like the drop-down grip
			/// squares above.
			/// </summary>
			internal override Color[] GrabHandleDarkSquare { get { return grabHandleDarkSquare; } }
			internal override Color[] GrabHandleLightSquare { get { return grabHandleLightSquare; } }
			/// <summary>
			/// Both mouse-down highlight ends return the shared EmptyColorArray rather than a theme
			/// field. Every table derived from this base therefore reports that same value unless
			/// it overrides these two properties.
			/// </summary>
			internal override Color[] HighlightMouseDownGradientDark { get { return EmptyColorArray; } }
			internal override Color[] HighlightMouseDownGradientLight { get { return EmptyColorArray; } }
			/// <summary>
			/// Dark and Light ends of the main menu bar gradient.
			/// </summary>
			internal override Color[] MainMenuBarGradientDark { get { return mainMenuBarGradientDark; } }
			internal override Color[] MainMenuBarGradientLight { get { return mainMenuBarGradientLight; } }
			/// <summary>
			/// Main menu tool text colors for the disabled, normal, highlighted and
			/// highlighted-pressed states, each read from its own field.
			/// </summary>
			internal override Color[] MainMenuToolDisabledForecolor { get { return mainMenuToolDisabledForecolor; } }
			internal override Color[] MainMenuToolForecolor { get { return mainMenuToolForecolor; } }
			internal override Color[] MainMenuToolHighlightForecolor { get { return mainMenuToolHighlightForecolor; } }
			internal override Color[] MainMenuToolHighlightPressedForecolor { get { return mainMenuToolHighlightPressedForecolor; } }
			/// <summary>
			/// Back color of a menu while it is dropped down.
			/// </summary>
			internal override Color[] MenuDroppedBackColor { get { return menuDroppedBackColor; } }
			/// <summary>
			/// Gradient ends for the menu expand button.
			/// </summary>
			internal override Color[] MenuExpandButtonGradientDark { get { return menuExpandButtonGradientDark; } }
			internal override Color[] MenuExpandButtonGradientLight { get { return menuExpandButtonGradientLight; } }
			/// <summary>
			/// The icon area has separate gradients for expanded menus and for menus that are not
			/// expanded, so the two states can be themed apart.
			/// </summary>
			internal override Color[] MenuIconAreaExpandedGradientDark { get { return menuIconAreaExpandedGradientDark; } }
			internal override Color[] MenuIconAreaExpandedGradientLight { get { return menuIconAreaExpandedGradientLight; } }
			internal override Color[] MenuIconAreaGradientDark { get { return menuIconAreaGradientDark; } }
			internal override Color[] MenuIconAreaGradientLight { get { return menuIconAreaGradientLight; } }
			/// <summary>
			/// Checkmark color in its plain and highlighted forms.
			/// </summary>
			internal override Color[] MenuItemCheckmark { get { return menuItemCheckmark; } }
			internal override Color[] MenuItemCheckmarkHighlight { get { return menuItemCheckmarkHighlight; } }
			/// <summary>
			/// Every OutlookNavPane slot from here through OutlookNavPaneItemWithNoImageForeColor
			/// returns EmptyColorArray. A derived theme table must override each one it wants to
			/// give real colors, because nothing in this class fills them.
			/// </summary>
			internal override Color[] OutlookNavPaneBorder { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneCollapsedGroupAreaBackColor { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneCollapsedGroupAreaPressedBackColor { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneCollapsedGroupAreaSelectedBackColor { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneCurrentGroupHeaderForecolor { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneCurrentGroupHeaderGradientLight { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneCurrentGroupHeaderGradientDark { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneExpansionButtonForeColor { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneExpansionButtonHotGradientLight { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneExpansionButtonHotGradientDark { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneExpansionButtonPressedGradientLight { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneExpansionButtonPressedGradientDark { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneGroupHeaderGradientLight { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneGroupHeaderGradientDark { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneGroupHeaderForecolor { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneHotGroupHeaderGradientLight { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneHotGroupHeaderGradientDark { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneHotGroupHeaderForecolor { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneHotLabelItemGradientLight { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneHotLabelItemGradientDark { get { return EmptyColorArray; } }
			/// <summary>
			/// The overflow button slots for hot, pressed and selected states all fall back to
			/// EmptyColorArray like the rest of this block.
			/// </summary>
			internal override Color[] OutlookNavPaneHotOverflowButtonGradientLight { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneHotOverflowButtonGradientDark { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneHotSelectedGroupHeaderGradientLight { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneHotSelectedGroupHeaderGradientDark { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneHotSelectedGroupHeaderForecolor { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneItemAreaBackcolor { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneOverflowButtonBackcolor { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPanePressedGroupHeaderGradientLight { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPanePressedGroupHeaderGradientDark { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPanePressedGroupHeaderForecolor { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPanePressedOverflowButtonGradientLight { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPanePressedOverflowButtonGradientDark { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneSelectedGroupHeaderGradientLight { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneSelectedGroupHeaderGradientDark { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneSelectedGroupHeaderForecolor { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneSelectedOverflowButtonGradientLight { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneSelectedOverflowButtonGradientDark { get { return EmptyColorArray; } }
			/// <summary>
			/// The splitter's gradient and its dark, light and middle squares also return
			/// EmptyColorArray.
			/// </summary>
			internal override Color[] OutlookNavPaneSplitterGradientLight { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneSplitterGradientDark { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneSplitterDarkSquare { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneSplitterLightSquare { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneSplitterMiddleSquare { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneLabelItemGradientLight { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneLabelItemGradientDark { get { return EmptyColorArray; } }
			internal override Color[] OutlookNavPaneItemWithNoImageForeColor { get { return EmptyColorArray; } }
			/// <summary>
			/// Border of popup menus.
			/// </summary>
			internal override Color[] PopupMenuBorder { get { return popupMenuBorder; } }
			/// <summary>
			/// Text color of a popup menu tool while its menu is open.
			/// </summary>
			internal override Color[] PopupMenuToolOpenForecolor { get { return popupMenuToolOpenForecolor; } }
			/// <summary>
			/// Dark and Light ends of the pressed-state gradient.
			/// </summary>
			internal override Color[] PressedGradientDark { get { return pressedGradientDark; } }
			internal override Color[] PressedGradientLight { get { return pressedGradientLight; } }
			/// <summary>
			/// Foreground color and gradient ends for the quick customize element.
			/// </summary>
			internal override Color[] QuickCustomizeForecolor { get { return quickCustomizeForecolor; } }
			internal override Color[] QuickCustomizeGradientDark { get { return quickCustomizeGradientDark; } }
			internal override Color[] QuickCustomizeGradientLight { get { return quickCustomizeGradientLight; } }
			/// <summary>
			/// Dark and light separator lines, drawn as a pair.
			/// </summary>
			internal override Color[] SeparatorDark { get { return separatorDark; } }
			internal override Color[] SeparatorLight { get { return separatorLight; } }
			/// <summary>
			/// Task pane colors for the active caption gradient, the border, the content area and
			/// the navigation area.
			/// </summary>
			internal override Color[] TaskPaneActiveCaptionDark { get { return taskPaneActiveCaptionDark; } }
			internal override Color[] TaskPaneActiveCaptionLight { get { return taskPaneActiveCaptionLight; } }
			internal override Color[] TaskPaneBorder { get { return taskPaneBorder; } }
			internal override Color[] TaskPaneContentArea { get { return taskPaneContentArea; } }
			internal override Color[] TaskPaneNavigationArea { get { return taskPaneNavigationArea; } }
			/// <summary>
			/// Dark and light lines of the separator between task pane navigation tools.
			/// </summary>
			internal override Color[] TaskPaneNavigationToolSeparatorDark { get { return taskPaneNavigationToolSeparatorDark; } }
			internal override Color[] TaskPaneNavigationToolSeparatorLight { get { return taskPaneNavigationToolSeparatorLight; } }
			/// <summary>
			/// Fill and border of the task pane scroll buttons.
			/// </summary>
			internal override Color[] TaskPaneScrollButton { get { return taskPaneScrollButton; } }
			internal override Color[] TaskPaneScrollButtonBorder { get { return taskPaneScrollButtonBorder; } }
			/// <summary>
			/// Color of the tearaway strip.
			/// </summary>
			internal override Color[] TearawayStrip { get { return tearawayStrip; } }
			/// <summary>
			/// Three shades used for the toolbar corner shadow, stepping from dark through medium
			/// to light.
			/// </summary>
			internal override Color[] ToolbarCornerShadowDark { get { return toolbarCornerShadowDark; } }
			internal override Color[] ToolbarCornerShadowLight { get { return toolbarCornerShadowLight; } }
			internal override Color[] ToolbarCornerShadowMedium { get { return toolbarCornerShadowMedium; } }
			/// <summary>
			/// Toolbar gradient ends, plus the separate underline color on the next slot after the
			/// Light end.
			/// </summary>
			internal override Color[] ToolbarGradientDark { get { return toolbarGradientDark; } }
			internal override Color[] ToolbarGradientLight { get { return toolbarGradientLight; } }
			internal override Color[] ToolbarUnderline { get { return toolbarUnderline; } }
			/// <summary>
			/// Tool border colors for the normal, highlighted and mouse-down states.
			/// </summary>
			internal override Color[] ToolBorder { get { return toolBorder; } }
			internal override Color[] ToolBorderHighlight { get { return toolBorderHighlight; } }
			internal override Color[] ToolBorderMouseDown { get { return toolBorderMouseDown; } }
			/// <summary>
			/// Tool text colors for the disabled, normal, highlighted and highlighted-pressed
			/// states, matching the main menu tool set above but read from separate fields.
			/// </summary>
			internal override Color[] ToolDisabledForecolor { get { return toolDisabledForecolor; } }
			internal override Color[] ToolForecolor { get { return toolForecolor; } }
			internal override Color[] ToolHighlightForecolor { get { return toolHighlightForecolor; } }
			internal override Color[] ToolHighlightPressedForecolor { get { return toolHighlightPressedForecolor; } }
			/// <summary>
			/// Tooltip border, text color and gradient ends.
			/// </summary>
			internal override Color[] ToolTipBorder { get { return toolTipBorder; } }
			internal override Color[] ToolTipForecolor { get { return toolTipForecolor; } }
			internal override Color[] ToolTipGradientDark { get { return toolTipGradientDark; } }
			internal override Color[] ToolTipGradientLight { get { return toolTipGradientLight; } }
			
			/// <summary>
			/// These OfficeNavBar slots are public rather than internal, because an override has to
			/// keep the access level of the member it overrides.
			/// </summary>
			public override Color[] OfficeNavBarBackColor { get { return officeNavBarBackColor; } }
			public override Color[] OfficeNavBarForeColor { get { return officeNavBarForeColor; } }
			public override Color[] OfficeNavBarItemPressedForeColor { get { return officeNavBarItemPressedForeColor; } }
			public override Color[] OfficeNavBarPeekBackColor { get { return officeNavBarPeekBackColor; } }
			public override Color[] OfficeNavBarMenuBackColor { get { return officeNavBarMenuBackColor; } }
			public override Color[] OfficeNavBarMenuForeColor { get { return officeNavBarMenuForeColor; } }
			public override Color[] OfficeNavBarMenuBorderColor { get { return officeNavBarMenuBorderColor; } }
			public override Color[] OfficeNavBarMenuSeparatorColor { get { return officeNavBarMenuSeparatorColor; } }
			/// <summary>
			/// Text color of a hot-tracked nav bar menu item.
			/// </summary>
			public override Color[] OfficeNavBarHotTrackedMenuItemForeColor { get { return officeNavBarHotTrackedMenuItemForeColor; } }
			/// <summary>
			/// Border color of a hot-tracked nav bar menu item.
			/// </summary>
			public override Color[] OfficeNavBarHotTrackedMenuItemBorderColor { get { return officeNavBarHotTrackedMenuItemBorderColor; } }
			/// <summary>
			/// Reads the same field as OfficeNavBarHotTrackedMenuItemBorderColor, so both slots
			/// hand out one array instance. A derived table must override this property to make the
			/// second border differ from the first.
			/// </summary>
			public override Color[] OfficeNavBarHotTrackedMenuItemBorderColor2 { get { return officeNavBarHotTrackedMenuItemBorderColor; } }

			#endregion BaseColors

			#region ApplicationMenu2010

			/// <summary>
			/// From here on, members are declared virtual instead of override, so this class
			/// introduces these slots itself. This slot reads
			/// applicationMenu2010NavigationMenuBorderColor, which is the same field
			/// ApplicationMenu2010NavigationMenuBorderColor returns, so the two agree unless one is
			/// overridden.
			/// </summary>
			internal virtual Color[] ApplicationMenu2010BorderColor { get { return applicationMenu2010NavigationMenuBorderColor; } }				//Office2010//
			/// <summary>
			/// Returns a single Color, not an array. Color is a struct, so callers get a copy and
			/// cannot change the stored value through it.
			/// </summary>
			internal virtual Color ApplicationMenu2010ButtonBorder { get { return applicationMenu2010ButtonBorder; } }						//Office2010//
			/// <summary>
			/// Two Light and Dark pairs for the top border of the application menu, numbered 1 and
			/// 2.
			/// </summary>
			internal virtual Color[] ApplicationMenu2010BorderTopGradientLight1 { get { return applicationMenu2010BorderTopGradientLight1; } }//Office2010//
			internal virtual Color[] ApplicationMenu2010BorderTopGradientDark1 { get { return applicationMenu2010BorderTopGradientDark1; } }	//Office2010//
			internal virtual Color[] ApplicationMenu2010BorderTopGradientLight2 { get { return applicationMenu2010BorderTopGradientLight2; } }//Office2010//
			internal virtual Color[] ApplicationMenu2010BorderTopGradientDark2 { get { return applicationMenu2010BorderTopGradientDark2; } }	//Office2010//
			/// <summary>
			/// Outer and inner button borders, each a single Color returned by value like
			/// ApplicationMenu2010ButtonBorder.
			/// </summary>
			internal virtual Color ApplicationMenu2010ButtonOuterBorder { get { return applicationMenu2010ButtonOuterBorder; } }			//Office2010//
			internal virtual Color ApplicationMenu2010ButtonInnerBorder { get { return applicationMenu2010ButtonInnerBorder; } }			//Office2010//
			/// <summary>
			/// Background of the application menu content area.
			/// </summary>
			internal virtual Color[] ApplicationMenu2010ContentAreaBackGroundColor { get { return applicationMenu2010ContentAreaBackGroundColor; } }//Office2010//
			/// <summary>
			/// The footer's dark end reads applicationMenu2010NavigationAreaBackGroundGradientDark,
			/// the same field as ApplicationMenu2010NavigationAreaBackGroundGradientDark, so the
			/// footer and the navigation area background share that color.
			/// </summary>
			internal virtual Color[] ApplicationMenu2010FooterGradientDark { get { return applicationMenu2010NavigationAreaBackGroundGradientDark; } }//Office2010//
			internal virtual Color[] ApplicationMenu2010NavigationMenuBorderColor { get { return applicationMenu2010NavigationMenuBorderColor; } }//Office2010//
			/// <summary>
			/// Header border and header back color, each read from its own field.
			/// </summary>
			internal virtual Color[] ApplicationMenu2010HeaderBorderColor { get { return applicationMenu2010HeaderBorderColor; } }			//Office2010//
			internal virtual Color[] ApplicationMenu2010HeaderBackColor { get { return applicationMenu2010HeaderBackColor; } }				//Office2010//
			/// <summary>
			/// The menu separator reads applicationMenu2010BorderTopGradientLight1, so it shares
			/// one array with ApplicationMenu2010BorderTopGradientLight1 and
			/// ApplicationMenu2010NavigationAreaSelectedItemBorderColor. Assigning that field
			/// changes all three slots, while overriding this property changes only this one.
			/// </summary>
			internal virtual Color[] ApplicationMenu2010MenuSeparatorBackColor { get { return applicationMenu2010BorderTopGradientLight1; } }//Office2010//
			/// <summary>
			/// Light end of the gradient behind the selected navigation item.
			/// </summary>
			internal virtual Color[] ApplicationMenu2010NavigationAreaSelectedItemGradientLight { get { return applicationMenu2010NavigationAreaSelectedItemGradientLight; } }//Office2010//
			/// <summary>
			/// Text colors for navigation items in the normal, selected and selected-active states,
			/// each read from its own field.
			/// </summary>
			internal virtual Color[] ApplicationMenu2010NavigationAreaItemForeColor { get { return applicationMenu2010NavigationAreaItemForeColor; } }//Office2010//
			/// <summary>
			/// Border of a navigation item while it is pressed.
			/// </summary>
			internal virtual Color[] ApplicationMenu2010NavigationAreaItemPressedBorderColor { get { return applicationMenu2010NavigationAreaItemPressedBorderColor; } }//Office2010//
			internal virtual Color[] ApplicationMenu2010NavigationAreaItemSelectedActiveForeColor { get { return applicationMenu2010NavigationAreaItemSelectedActiveForeColor; } }//Office2010//
			internal virtual Color[] ApplicationMenu2010NavigationAreaItemSelectedForeColor { get { return applicationMenu2010NavigationAreaItemSelectedForeColor; } }//Office2010//
			/// <summary>
			/// The navigation area's dark background end, also returned by
			/// ApplicationMenu2010FooterGradientDark.
			/// </summary>
			internal virtual Color[] ApplicationMenu2010NavigationAreaBackGroundGradientDark { get { return applicationMenu2010NavigationAreaBackGroundGradientDark; } }//Office2010//
			/// <summary>
			/// Border of a hot-tracked navigation item.
			/// </summary>
			internal virtual Color[] ApplicationMenu2010NavigationAreaItemHotTrackBorderColor { get { return applicationMenu2010NavigationAreaItemHotTrackBorderColor; } }//Office2010//
			/// <summary>
			/// Background of a navigation item.
			/// </summary>
			internal virtual Color[] ApplicationMenu2010NavigationAreaItemBackgroundColor { get { return applicationMenu2010NavigationAreaItemBackgroundColor; } }//Office2010//
			/// <summary>
			/// Also reads applicationMenu2010BorderTopGradientLight1, the third slot sharing that
			/// field.
			/// </summary>
			internal virtual Color[] ApplicationMenu2010NavigationAreaSelectedItemBorderColor { get { return applicationMenu2010BorderTopGradientLight1; } }//Office2010//
			/// <summary>
			/// Glow used when the application menu button is hot-tracked or pressed.
			/// </summary>
			internal virtual Color[] ApplicationMenu2010ButtonHotTrackPressedGlow { get { return applicationMenu2010ButtonHotTrackPressedGlow; } }//Office2010//
			
			#endregion //ApplicationMenu2010

			#region Buttons

			/// <summary>
			/// Buttons region: new virtual slots for button, editor, gallery, menu and pager
			/// colors. Most read their own field, and a few return EmptyColorArray.
			/// </summary>
			internal virtual Color[] ButtonBackColor { get { return buttonBackColor; } }
			/// <summary>
			/// Border of a checked button.
			/// </summary>
			internal virtual Color[] ButtonCheckedBorderColor { get { return buttonCheckedBorderColor; } }
			/// <summary>
			/// Button text colors for the enabled and disabled states.
			/// </summary>
			internal virtual Color[] ButtonForeColor { get { return buttonForeColor; } }
			internal virtual Color[] ButtonForeColorDisabled { get { return buttonForeColorDisabled; } }
			/// <summary>
			/// Button group border, gradient ends, and dark and light separator lines.
			/// </summary>
			internal virtual Color[] ButtonGroupBorderColor { get { return buttonGroupBorderColor; } }
			internal virtual Color[] ButtonGroupGradientDark { get { return buttonGroupGradientDark; } }
			internal virtual Color[] ButtonGroupGradientLight { get { return buttonGroupGradientLight; } }
			internal virtual Color[] ButtonGroupSeparatorDark { get { return buttonGroupSeparatorDark; } }
			internal virtual Color[] ButtonGroupSeparatorLight { get { return buttonGroupSeparatorLight; } }
			/// <summary>
			/// Color used to lighten a highlighted button.
			/// </summary>
			internal virtual Color[] ButtonHighlightLightenColor { get { return buttonHighlightLightenColor; } }
			/// <summary>
			/// Pressed border colors, with a separate inner border slot.
			/// </summary>
			internal virtual Color[] ButtonPressedBorderColor { get { return buttonPressedBorderColor; } }
			internal virtual Color[] ButtonPressedBorderInner { get { return buttonPressedBorderInner; } }
			/// <summary>
			/// Glow colors for the highlighted, highlighted-checked and checked states.
			/// </summary>
			internal virtual Color[] ButtonHighlightGlow { get { return buttonHighlightGlow; } }
			internal virtual Color[] ButtonHighlightCheckedGlow { get { return buttonHighlightCheckedGlow; } }
			internal virtual Color[] ButtonCheckedGlow { get { return buttonCheckedGlow; } }
			/// <summary>
			/// Back color of the image area in context menus.
			/// </summary>
			internal virtual Color[] ContextMenuImageBackColor { get { return contextMenuImageBackColor; } }
			/// <summary>
			/// Editor back colors for the active, normal and disabled states.
			/// </summary>
			internal virtual Color[] EditorActiveBackColor { get { return editorActiveBackColor; } }
			internal virtual Color[] EditorBackColor { get { return editorBackColor; } }
			internal virtual Color[] EditorBackColorDisabled { get { return editorBackColorDisabled; } }
			/// <summary>
			/// Editor border, and the arrow drawn on its drop-down button.
			/// </summary>
			internal virtual Color[] EditorBorder { get { return editorBorder; } }
			internal virtual Color[] EditorDropDownButtonArrow { get { return editorDropDownButtonArrow; } }
			/// <summary>
			/// The editor button's active inner border returns EmptyColorArray, unlike the
			/// hot-track slots below it, which read theme fields.
			/// </summary>
			internal virtual Color[] EditorButtonActiveBorderInner { get { return EmptyColorArray; } }
			/// <summary>
			/// Border and gradient ends used on the editor while its button is hot-tracked.
			/// </summary>
			internal virtual Color[] EditorButtonHotTrackEditorBorder { get { return editorButtonHotTrackEditorBorder; } }
			internal virtual Color[] EditorButtonHotTrackEditorGradientDark { get { return editorButtonHotTrackEditorGradientDark; } }
			internal virtual Color[] EditorButtonHotTrackEditorGradientLight { get { return editorButtonHotTrackEditorGradientLight; } }
			/// <summary>
			/// Pressed editor button border. Its inner border on the next slot returns
			/// EmptyColorArray, like the active inner border above.
			/// </summary>
			internal virtual Color[] EditorButtonPressedBorder { get { return editorButtonPressedBorder; } }
			internal virtual Color[] EditorButtonPressedBorderInner { get { return EmptyColorArray; } }
			/// <summary>
			/// Editor text colors for the enabled and disabled states.
			/// </summary>
			internal virtual Color[] EditorForeColor { get { return editorForeColor; } }
			internal virtual Color[] EditorForeColorDisabled { get { return editorForeColorDisabled; } }
			/// <summary>
			/// Gallery preview fill and border.
			/// </summary>
			internal virtual Color[] GalleryPreview { get { return galleryPreview; } }
			internal virtual Color[] GalleryPreviewBorderColor { get { return galleryPreviewBorderColor; } }
			/// <summary>
			/// Gradient ends for the gallery preview button area.
			/// </summary>
			internal virtual Color[] GalleryPreviewButtonAreaGradientDark { get { return galleryPreviewButtonAreaGradientDark; } }
			internal virtual Color[] GalleryPreviewButtonAreaGradientLight { get { return galleryPreviewButtonAreaGradientLight; } }
			/// <summary>
			/// Border of a gallery preview button.
			/// </summary>
			internal virtual Color[] GalleryPreviewButtonBorderColor { get { return galleryPreviewButtonBorderColor; } }
			/// <summary>
			/// Disabled gallery preview button fill, border and two text colors; the text colors
			/// are numbered 1 and 2.
			/// </summary>
			internal virtual Color[] GalleryPreviewButtonDisabled { get { return galleryPreviewButtonDisabled; } }
			internal virtual Color[] GalleryPreviewButtonDisabledBorderColor { get { return galleryPreviewButtonDisabledBorderColor; } }
			internal virtual Color[] GalleryPreviewButtonDisabledForeColor { get { return galleryPreviewButtonDisabledForeColor; } }
			internal virtual Color[] GalleryPreviewButtonDisabledForeColor2 { get { return galleryPreviewButtonDisabledForeColor2; } }
			/// <summary>
			/// Enabled gallery preview button text colors, numbered 1 and 2 to match the disabled
			/// pair.
			/// </summary>
			internal virtual Color[] GalleryPreviewButtonForeColor { get { return galleryPreviewButtonForeColor; } }
			internal virtual Color[] GalleryPreviewButtonForeColor2 { get { return galleryPreviewButtonForeColor2; } }
			/// <summary>
			/// Gradient ends of a gallery preview button.
			/// </summary>
			internal virtual Color[] GalleryPreviewButtonGradientDark { get { return galleryPreviewButtonGradientDark; } }
			internal virtual Color[] GalleryPreviewButtonGradientLight { get { return galleryPreviewButtonGradientLight; } }
			/// <summary>
			/// Text color of a hot-tracked gallery preview button. Only the second text color has a
			/// pressed variant, on the next slot.
			/// </summary>
			internal virtual Color[] GalleryPreviewButtonHotTrackedForeColor { get { return galleryPreviewButtonHotTrackedForeColor; } }
			internal virtual Color[] GalleryPreviewButtonPressedForeColor2 { get { return galleryPreviewButtonPressedForeColor2; } }
			/// <summary>
			/// Color for an inactive gallery preview button tool.
			/// </summary>
			internal virtual Color[] GalleryPreviewButtonToolInactive { get { return galleryPreviewButtonToolInactive; } }
			/// <summary>
			/// Both selected-border slots return EmptyColorArray, so a derived table has to
			/// override them to draw a selected border.
			/// </summary>
			internal virtual Color[] GalleryPreviewButtonSelectedBorderColor { get { return EmptyColorArray; } }
			internal virtual Color[] GalleryPreviewButtonSelectedBorderColor2 { get { return EmptyColorArray; } }
			/// <summary>
			/// Text color of group captions.
			/// </summary>
			internal virtual Color[] GroupCaptionForeColor { get { return groupCaptionForeColor; } }
			/// <summary>
			/// Key tip back and text colors.
			/// </summary>
			internal virtual Color[] KeyTipBackColor { get { return keyTipBackColor; } }
			internal virtual Color[] KeyTipForeColor { get { return keyTipForeColor; } }
			/// <summary>
			/// Menu header back color, two border colors and text color.
			/// </summary>
			internal virtual Color[] MenuHeaderBackColor { get { return menuHeaderBackColor; } }
			internal virtual Color[] MenuHeaderBorderColor { get { return menuHeaderBorderColor; } }
			internal virtual Color[] MenuHeaderBorderColor2 { get { return menuHeaderBorderColor2; } }
			internal virtual Color[] MenuHeaderForeColor { get { return menuHeaderForeColor; } }
			/// <summary>
			/// Border around the menu icon area.
			/// </summary>
			internal virtual Color[] MenuIconAreaBorderColor { get { return menuIconAreaBorderColor; } }
			/// <summary>
			/// Menu item text colors for the enabled and disabled states.
			/// </summary>
			internal virtual Color[] MenuItemForeColor { get { return menuItemForeColor; } }
			internal virtual Color[] MenuItemForeColorDisabled { get { return menuItemForeColorDisabled; } }
			/// <summary>
			/// Pager button border and gradient ends.
			/// </summary>
			internal virtual Color[] PagerButtonBorderColor { get { return pagerButtonBorderColor; } }
			internal virtual Color[] PagerButtonGradientDark { get { return pagerButtonGradientDark; } }
			internal virtual Color[] PagerButtonGradientLight { get { return pagerButtonGradientLight; } }
			/// <summary>
			/// Inner border of a hot-tracked pager button.
			/// </summary>
			internal virtual Color[] PagerButtonHotTrackBorderInner { get { return pagerButtonHotTrackBorderInner; } }
			/// <summary>
			/// Popup menu scroll item border and gradient ends in the normal state.
			/// </summary>
			internal virtual Color[] PopupMenuScrollItemBorder { get { return popupMenuScrollItemBorder; } }
			internal virtual Color[] PopupMenuScrollItemGradientDark { get { return popupMenuScrollItemGradientDark; } }
			internal virtual Color[] PopupMenuScrollItemGradientLight { get { return popupMenuScrollItemGradientLight; } }
			/// <summary>
			/// Border and gradient ends of a hot-tracked scroll item.
			/// </summary>
			internal virtual Color[] PopupMenuScrollItemHotTrackedBorder { get { return popupMenuScrollItemHotTrackedBorder; } }
			internal virtual Color[] PopupMenuScrollItemHotTrackedGradientDark { get { return popupMenuScrollItemHotTrackedGradientDark; } }
			internal virtual Color[] PopupMenuScrollItemHotTrackedGradientLight { get { return popupMenuScrollItemHotTrackedGradientLight; } }
			/// <summary>
			/// Border of a pressed scroll item.
			/// </summary>
			internal virtual Color[] PopupMenuScrollItemPressedBorder { get { return popupMenuScrollItemPressedBorder; } }
			/// <summary>
			/// Dark end of a pressed scroll item gradient.
			/// </summary>
			internal virtual Color[] PopupMenuScrollItemPressedGradientDark { get { return popupMenuScrollItemPressedGradientDark; } }
			#endregion //Buttons

		}
		#endregion Themed Tables
	}
}
