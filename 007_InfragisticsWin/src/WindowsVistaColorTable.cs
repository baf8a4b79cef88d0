#region Using directives

using System;
using System.Drawing;

#endregion // Using directives

namespace Infragistics.Win
{
    /// <summary>
    /// A class that has the colors specific to Windows Vista(TM) theme.
    /// </summary>
    public sealed class WindowsVistaColorTable : MicrosoftColorTable
    {
        #region Vista Colors

        /// <summary>
        /// Each colour array holds one entry per scheme slot, indexed by colorSchemeIndex. Every
        /// array must keep exactly two entries, because the setter can only produce index 0 or 1
        /// for the schemes these tables cover. An array that is shorter would throw
        /// IndexOutOfRangeException from its getter.
        /// </summary>
        private static Color[] toolbarGradientLight = new Color[] { Color.FromArgb(4, 72, 117), Color.FromArgb(24, 61, 118) };
        private static Color[] toolbarGradientDark = new Color[] { Color.FromArgb(25, 108, 119), Color.FromArgb(24, 61, 118) };
        private static Color[] mainMenuBarGradientLight = new Color[] { Color.FromArgb(225, 230, 246), Color.FromArgb(225, 230, 246) };
        private static Color[] mainMenuBarGradientDark = new Color[] { Color.FromArgb(212, 219, 237), Color.FromArgb(212, 219, 237) };
        private static Color[] dockAreaGradientLight = new Color[] { Color.FromArgb(225, 230, 246), Color.FromArgb(225, 230, 246) };
        private static Color[] dockAreaGradientDark = new Color[] { Color.FromArgb(225, 230, 246), Color.FromArgb(225, 230, 246) };
        private static Color[] quickCustomizeGradientLight = new Color[] { Color.Transparent, Color.Transparent };
        private static Color[] quickCustomizeGradientDark = new Color[] { Color.Transparent, Color.Transparent };
        private static Color[] quickCustomizeForecolor = new Color[] { Color.White, Color.White };
        private static Color[] popupMenuToolOpenGradientLight = new Color[] { Color.FromArgb(51, 153, 255), Color.FromArgb(51, 153, 255) };
        private static Color[] popupMenuToolOpenGradientDark = new Color[] { Color.FromArgb(51, 153, 255), Color.FromArgb(51, 153, 255) };
        private static Color[] menuIconAreaExpandedGradientLight = new Color[] { Color.FromArgb(227, 227, 227), Color.FromArgb(227, 227, 227) };
        private static Color[] menuIconAreaExpandedGradientDark = new Color[] { Color.FromArgb(227, 227, 227), Color.FromArgb(227, 227, 227) };
        private static Color[] menuIconAreaGradientLight = new Color[] { Color.Transparent, Color.Transparent };
        private static Color[] menuIconAreaGradientDark = new Color[] { Color.Transparent, Color.Transparent };
        private static Color[] menuExpandButtonGradientLight = new Color[] { Color.FromArgb(228, 228, 238), Color.FromArgb(228, 228, 238) };
        private static Color[] menuExpandButtonGradientDark = new Color[] { Color.FromArgb(176, 174, 197), Color.FromArgb(176, 174, 197) };
        private static Color[] menuDroppedBackColor = new Color[] { Color.FromArgb(240, 240, 240), Color.FromArgb(240, 240, 240) };
        private static Color[] highlightPressedGradientLight = new Color[] { Color.Transparent, Color.Transparent };
        private static Color[] highlightPressedGradientDark = new Color[] { Color.Transparent, Color.Transparent };
        /// <summary>
        /// Color.Empty is not the same as Color.Transparent. Empty means "no colour set", so code
        /// that reads these properties can tell an unset value apart from a fully transparent one.
        /// </summary>
        private static Color[] highlightMouseDownGradientLight = new Color[] { Color.Empty, Color.Empty };
        private static Color[] highlightMouseDownGradientDark = new Color[] { Color.Empty, Color.Empty };
        private static Color[] highlightNotPressedGradientLight = new Color[] { Color.Transparent, Color.Transparent };
        private static Color[] highlightNotPressedGradientDark = new Color[] { Color.Transparent, Color.Transparent };
        private static Color[] highlightQuickCustomizeGradientLight = new Color[] { Color.Transparent, Color.Transparent };
        private static Color[] highlightQuickCustomizeGradientDark = new Color[] { Color.Transparent, Color.Transparent };
        /// <summary>
        /// Color.FromArgb(alpha, baseColor) keeps the RGB of the base colour and replaces only the
        /// alpha. For example, 23 out of 255 gives white at about 9% opacity, which lightens
        /// whatever is drawn underneath.
        /// </summary>
        private static Color[] highlightQuickCustomizeFloating = new Color[] { Color.FromArgb( 23, Color.White ), Color.FromArgb( 23, Color.White ) };
        private static Color[] highlightPopupMenuItem = new Color[] { Color.Transparent, Color.Transparent };
        private static Color[] pressedGradientLight = new Color[] { Color.Transparent, Color.Transparent };
        private static Color[] pressedGradientDark = new Color[] { Color.Transparent, Color.Transparent };
        private static Color[] addRemoveOpenHighlight = new Color[] { Color.Transparent, Color.Transparent };
        private static Color[] toolbarUnderline = new Color[] { Color.Empty, Color.Empty };
        /// <summary>
        /// Nothing in this class reads these two Magenta arrays. FloatingToolbarCaption and
        /// FloatingToolbarCaptionText return toolbarGradientDark and toolForecolor instead.
        /// </summary>
        private static Color[] floatingToolbarCaption = new Color[] { Color.Magenta, Color.Magenta };
        private static Color[] floatingToolbarCaptionText = new Color[] { Color.Magenta, Color.Magenta };
        private static Color[] toolBorder = new Color[] { Color.Transparent, Color.Transparent };
        /// <summary>
        /// This uses the same alpha-over-black pattern as the other overlays. For example, 159 out
        /// of 255 is about 62% black, so the border darkens relative to the surface it is drawn on.
        /// </summary>
        private static Color[] toolBorderMouseDown = new Color[] { Color.FromArgb( 159, Color.Black ), Color.FromArgb( 159, Color.Black ) };
        private static Color[] toolBorderMouseDown2 = new Color[] { Color.FromArgb( 12, Color.Black ), Color.FromArgb( 12, Color.Black ) };
        private static Color[] toolBorderHighlight = new Color[] { Color.FromArgb( 104, Color.Black ), Color.FromArgb( 104, Color.Black ) };
        private static Color[] toolBorderHighlight2 = new Color[] { Color.FromArgb( 112, Color.White ), Color.FromArgb( 112, Color.White ) };
        private static Color[] popupMenuBorder = new Color[] { Color.FromArgb(151, 151, 151), Color.FromArgb(151, 151, 151) };
        private static Color[] grabHandleDarkSquare = new Color[] { Color.FromArgb( 178, Color.White ), Color.FromArgb( 178, Color.White ) };
        private static Color[] grabHandleLightSquare = new Color[] { Color.FromArgb( 60, Color.Black ), Color.FromArgb( 60, Color.Black ) };
        /// <summary>
        /// The four-argument FromArgb takes alpha first. Here 77 out of 255 is about 30% opaque
        /// white.
        /// </summary>
        private static Color[] separatorLight = new Color[] { Color.FromArgb( 77, 255, 255, 255 ), Color.FromArgb( 77, 255, 255, 255 ) };
        private static Color[] separatorDark = new Color[] { Color.FromArgb( 115, 0, 0, 0 ), Color.FromArgb( 115, 0, 0, 0 ) };
        private static Color[] toolbarCornerShadowLight = new Color[] { Color.Empty, Color.Empty };
        private static Color[] toolbarCornerShadowMedium = new Color[] { Color.Empty, Color.Empty };
        private static Color[] toolbarCornerShadowDark = new Color[] { Color.Empty, Color.Empty };
        private static Color[] quickCustomizeOpenGradientLight = new Color[] { Color.Transparent, Color.Transparent };
        private static Color[] quickCustomizeOpenGradientDark = new Color[] { Color.Transparent, Color.Transparent };
        private static Color[] quickCustomizeOpenFloating = new Color[] {  Color.FromArgb( 178, Color.White ), Color.FromArgb( 178, Color.White ) };
        private static Color[] menuItemCheckmark = new Color[] { Color.FromArgb( 230, 239, 244 ), Color.FromArgb( 230, 239, 244 ) };
        private static Color[] menuItemCheckmarkHighlight = new Color[] { Color.FromArgb( 230, 239, 244 ), Color.FromArgb( 230, 239, 244 ) };
        private static Color[] menuItemCheckmarkBorder = new Color[] { Color.FromArgb( 205, 211, 230 ), Color.FromArgb( 205, 211, 230 ) };

		private static Color[] tearawayStrip = new Color[] { Color.FromArgb(190, 190, 190), Color.FromArgb(190, 190, 190) };
		private static Color[] floatingControlContainerToolbar = new Color[] { Color.FromArgb(225, 230, 246), Color.FromArgb(225, 230, 246) };
        
        /// <summary>
        /// All of the outlook nav pane entries are Color.Empty in both slots, so this table
        /// supplies no colour for them.
        /// </summary>
        private static Color[] outlookNavPaneBorder = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneCurrentGroupHeaderGradientLight = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneCurrentGroupHeaderGradientDark = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneCurrentGroupHeaderForecolor = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneSelectedGroupHeaderGradientLight = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneSelectedGroupHeaderGradientDark = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneSelectedGroupHeaderForecolor = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneHotSelectedGroupHeaderGradientLight = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneHotSelectedGroupHeaderGradientDark = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneHotSelectedGroupHeaderForecolor = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneHotGroupHeaderGradientLight = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneHotGroupHeaderGradientDark = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneHotGroupHeaderForecolor = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPanePressedGroupHeaderGradientLight = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPanePressedGroupHeaderGradientDark = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPanePressedGroupHeaderForecolor = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneGroupHeaderGradientLight = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneGroupHeaderGradientDark = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneGroupHeaderForecolor = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneSplitterGradientLight = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneSplitterGradientDark = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneSplitterDarkSquare = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneSplitterLightSquare = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneSplitterMiddleSquare = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneItemAreaBackcolor = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneSelectedOverflowButtonGradientLight = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneSelectedOverflowButtonGradientDark = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneHotOverflowButtonGradientLight = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneHotOverflowButtonGradientDark = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPanePressedOverflowButtonGradientLight = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPanePressedOverflowButtonGradientDark = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneOverflowButtonBackcolor = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneLabelItemGradientLight = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneLabelItemGradientDark = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneItemWithNoImageForeColor = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneHotLabelItemGradientLight = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneHotLabelItemGradientDark = new Color[] { Color.Empty, Color.Empty };
        private static Color[] taskPaneScrollButton = new Color[] { Color.FromArgb( 207, 207, 207 ), Color.FromArgb( 207, 207, 207 ) };
        private static Color[] taskPaneScrollButtonBorder = new Color[] { Color.FromArgb( 112, 112, 112 ), Color.FromArgb( 112, 112, 112 ) };
        private static Color[] highlightTaskPaneScrollButton = new Color[] { Color.FromArgb( 167, 217, 245 ), Color.FromArgb( 167, 217, 245 ) };
        private static Color[] highlightTaskPaneScrollButtonBorder = new Color[] { Color.FromArgb( 60, 127, 177 ), Color.FromArgb( 60, 127, 177 ) };
        private static Color[] taskPaneBorder = new Color[] { Color.FromArgb( 225, 230, 246 ), Color.FromArgb( 225, 230, 246 ) };
        private static Color[] taskPaneContentArea = new Color[] { Color.FromArgb( 225, 230, 246 ), Color.FromArgb( 225, 230, 246 ) };
        private static Color[] taskPaneNavigationToolSeparatorDark = new Color[] { Color.FromArgb( 60, Color.Black ), Color.FromArgb( 60, Color.Black ) };
        private static Color[] taskPaneNavigationToolSeparatorLight = new Color[] { Color.FromArgb( 178, Color.White ), Color.FromArgb( 178, Color.White ) };
        private static Color[] highlightPressedTaskPaneNavigationAreaButton = new Color[] { Color.FromArgb( 18, Color.Black ), Color.FromArgb( 18, Color.Black ) };
        private static Color[] highlightNotPressedTaskPaneNavigationAreaButton = new Color[] { Color.FromArgb( 23, Color.White ), Color.FromArgb( 23, Color.White ) };
        private static Color[] mainMenuToolDisabledForecolor = new Color[] { Color.FromArgb( 128, 128, 128 ), Color.FromArgb( 128, 128, 128 ) };
        private static Color[] mainMenuToolForecolor = new Color[] { Color.Black, Color.Black };
        private static Color[] mainMenuToolHighlightForecolor = new Color[] { Color.Black, Color.Black };
        private static Color[] mainMenuToolHighlightPressedForecolor = new Color[] { Color.Black, Color.Black };
        private static Color[] popupMenuToolOpenForecolor = new Color[] { Color.Black, Color.Black };
        private static Color[] toolDisabledForecolor = new Color[] { Color.FromArgb( 128, 128, 128 ), Color.FromArgb( 128, 128, 128 ) };
        private static Color[] toolForecolor = new Color[] { Color.White, Color.White };
        private static Color[] toolHighlightForecolor = new Color[] { Color.White, Color.White };
        private static Color[] toolHighlightPressedForecolor = new Color[] { Color.White, Color.White };
        private static Color[] toolHightlightOverlayColor = new Color[] { Color.FromArgb( 23, Color.White ), Color.FromArgb( 23, Color.White ) };
        private static Color[] toolPressedOverlayColor = new Color[] { Color.FromArgb( 18, Color.Black ), Color.FromArgb( 18, Color.Black ) };
        private static Color[] toolTipBorder = new Color[] { Color.FromArgb( 216, 240, 250 ), Color.FromArgb( 216, 240, 250 ) };
        private static Color[] toolTipGradientLight = new Color[] { Color.FromArgb( 245, 250, 253 ), Color.FromArgb( 245, 250, 253 ) };
        private static Color[] toolTipGradientDark = new Color[] { Color.FromArgb( 232, 245, 253 ), Color.FromArgb( 232, 245, 253 ) };
        private static Color[] toolTipForecolor = new Color[] { Color.Black, Color.Black };
        private static Color[] outlookNavPaneExpansionButtonHotGradientLight = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneExpansionButtonHotGradientDark = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneExpansionButtonPressedGradientLight = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneExpansionButtonPressedGradientDark = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneExpansionButtonForeColor = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneCollapsedGroupAreaBackColor = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneCollapsedGroupAreaPressedBackColor = new Color[] { Color.Empty, Color.Empty };
        private static Color[] outlookNavPaneCollapsedGroupAreaSelectedBackColor = new Color[] { Color.Empty, Color.Empty };

		private static Color[] buttonBackColor = new Color[] { Color.FromArgb(207, 207, 207), Color.FromArgb(207, 207, 207) };
		private static Color[] buttonDisabledBackColor = new Color[] { Color.FromArgb(244, 244, 244), Color.FromArgb(244, 244, 244) };
		private static Color[] buttonHighlightBackColor = new Color[] { Color.FromArgb(167, 217, 245), Color.FromArgb(167, 217, 245) };
		private static Color[] buttonPressedBackColor = new Color[] { Color.FromArgb(104, 178, 218), Color.FromArgb(104, 178, 218) };
		private static Color[] buttonForeColor = new Color[] { Color.Black, Color.Black };
		private static Color[] buttonForeColorDisabled = new Color[] { Color.FromArgb( 160, 160, 160 ), Color.FromArgb( 160, 160, 160 ) };
		private static Color[] buttonBorderColor = new Color[] { Color.FromArgb(112, 112, 112), Color.FromArgb(112, 112, 112) };
		private static Color[] buttonBorderColorInner = new Color[] { Color.FromArgb(190, Color.White), Color.FromArgb(190, Color.White) };
		private static Color[] buttonDisabledBorderColor = new Color[] { Color.FromArgb(173, 178, 181), Color.FromArgb(173, 178, 181) };
		private static Color[] buttonDisabledBorderInner = new Color[] { Color.FromArgb(252, 252, 252), Color.FromArgb(252, 252, 252) };
		private static Color[] buttonPressedBorderColor = new Color[] { Color.FromArgb(44, 98, 139), Color.FromArgb(44, 98, 139) };
		private static Color[] buttonPressedBorderInner = new Color[] { Color.FromArgb(48, Color.Black), Color.FromArgb(48, Color.Black) };
		private static Color[] buttonHighlightBorderColor = new Color[] { Color.FromArgb(60, 127, 177), Color.FromArgb(60, 127, 177) };
		private static Color[] buttonHighlightBorderInner = new Color[] { Color.FromArgb(191, Color.White), Color.FromArgb(191, Color.White) };
		private static Color[] splitButtonExtraHightlightOverlayColor = new Color[] { Color.FromArgb(30, Color.White), Color.FromArgb(30, Color.White) };
		private static Color[] menuItemHighlightOverlayColor = new Color[] { Color.FromArgb(47, 190, 234, 255), Color.FromArgb(47, 190, 234, 255) };
		private static Color[] menuItemHighlightOverlayColor2 = new Color[] { Color.FromArgb(47, 120, 212, 255), Color.FromArgb(47, 120, 212, 255) };
		private static Color[] menuItemBorderHighlight = new Color[] { Color.FromArgb(168, 216, 235), Color.FromArgb(168, 216, 235) };
		private static Color[] menuItemBorderHighlight2 = new Color[] { Color.FromArgb(75, 243, 251, 255), Color.FromArgb(75, 243, 251, 255) };
		private static Color[] menuIconAreaBorderLight = new Color[] { Color.White, Color.White };
		private static Color[] menuIconAreaBorderDark = new Color[] { Color.FromArgb(226, 227, 227), Color.FromArgb(226, 227, 227) };
		private static Color[] editorActiveBorderColor = new Color[] { Color.FromArgb(61, 123, 173), Color.FromArgb(61, 123, 173) };
		private static Color[] scrollbarBorderColor = new Color[] { Color.FromArgb(248, 248, 248), Color.FromArgb(248, 248, 248) };
		private static Color[] scrollBarTrackBackColor = new Color[] { Color.FromArgb(237, 237, 237), Color.FromArgb(237, 237, 237) };
		private static Color[] scrollbarTrackPressedBackColor = new Color[] { Color.FromArgb(214, 214, 214), Color.FromArgb(214, 214, 214) };
		private static Color[] dropDownResizeAreaHandleBackGradientDark = new Color[] { Color.Empty, Color.Empty };
		private static Color[] dropDownResizeAreaHandleBackGradientLight = new Color[] { Color.FromArgb(241, 237, 237), Color.FromArgb(241, 237, 237) };
		private static Color[] dropDownResizeAreaHandleBorderColor = new Color[] { Color.FromArgb(14, 63, 92), Color.FromArgb(14, 63, 92) };
		private static Color[] dropDownResizeAreaHandleForeColor = new Color[] { Color.FromArgb(175, 175, 175), Color.FromArgb(175, 175, 175) };
		private static Color[] dropdownResizeGrabHandleDarkSquare = new Color[] { Color.FromArgb( 175, 175, 175 ), Color.FromArgb( 175, 175, 175 ) };
		private static Color[] dropdownResizeGrabHandleLightSquare = new Color[] { Color.FromArgb( 255, 255, 255 ), Color.FromArgb( 255, 255, 255 ) };
		private static Color[] treeNodeHotTrackBackColorLight = new Color[] { Color.FromArgb(248, 252, 254), Color.FromArgb(248, 252, 254) };
		private static Color[] treeNodeHotTrackBackColorDark = new Color[] { Color.FromArgb(232, 245, 253), Color.FromArgb(232, 245, 253) };
		private static Color[] treeNodeHotTrackBorderColorOuter = new Color[] { Color.FromArgb(216, 240, 250), Color.FromArgb(216, 240, 250) };
		private static Color[] treeNodeHotTrackBorderColorInner = new Color[] { Color.FromArgb(82, Color.White), Color.FromArgb(82, Color.White) };
		private static Color[] treeNodeSelectedBackColorLight = new Color[] { Color.FromArgb(241, 248, 253), Color.FromArgb(241, 248, 253) };
		private static Color[] treeNodeSelectedBackColorDark = new Color[] { Color.FromArgb(213, 239, 252), Color.FromArgb(213, 239, 252) };
		private static Color[] treeNodeSelectedBorderColorOuter = new Color[] { Color.FromArgb(153, 222, 253), Color.FromArgb(153, 222, 253) };
		private static Color[] treeNodeSelectedBorderColorInner = new Color[] { Color.FromArgb(109, Color.White), Color.FromArgb(109, Color.White) };
		private static Color[] treeNodeHotTrackSelectedBackColorLight = new Color[] { Color.FromArgb(232, 246, 253), Color.FromArgb(232, 246, 253) };
		private static Color[] treeNodeHotTrackSelectedBackColorDark = new Color[] { Color.FromArgb(196, 232, 250), Color.FromArgb(196, 232, 250) };
		private static Color[] treeNodeHotTrackSelectedBorderColorOuter = new Color[] { Color.FromArgb(182, 230, 251), Color.FromArgb(182, 230, 251) };
		private static Color[] treeNodeHotTrackSelectedBorderColorInner = new Color[] { Color.FromArgb(110, Color.White), Color.FromArgb(110, Color.White) };
		private static Color[] treeNodeSelectedNoFocusBackColorLight = new Color[] { Color.FromArgb(248, 248, 248), Color.FromArgb(248, 248, 248) };
		private static Color[] treeNodeSelectedNoFocusBackColorDark = new Color[] { Color.FromArgb(229, 229, 229), Color.FromArgb(229, 229, 229) };
		private static Color[] treeNodeSelectedNoFocusBorderColorOuter = new Color[] { Color.FromArgb(217, 217, 217), Color.FromArgb(217, 217, 217) };
		private static Color[] treeNodeSelectedNoFocusBorderColorInner = new Color[] { Color.FromArgb(108, Color.White), Color.FromArgb(108, Color.White) };
		/// <summary>
		/// These two arrays hold the same values as toolbarGradientLight and toolbarGradientDark,
		/// so the nav bar background matches the toolbar gradient. If one pair is edited, the other
		/// must be changed as well to keep them in step.
		/// </summary>
		private static Color[] officeNavBarBackColor = new Color[] { Color.FromArgb(4, 72, 117), Color.FromArgb(24, 61, 118) };
		private static Color[] officeNavBarBackColor2 = new Color[] { Color.FromArgb(25, 108, 119), Color.FromArgb(24, 61, 118) };
		private static Color[] officeNavBarForeColor = new Color[] { Color.White, Color.White };
		private static Color[] officeNavBarItemSelectedBorderColor = new Color[] { Color.FromArgb(159, Color.Black), Color.FromArgb(159, Color.Black) };
		private static Color[] officeNavBarItemSelectedBorderColor2 = new Color[] { Color.FromArgb(12, Color.Black), Color.FromArgb(12, Color.Black) };
		private static Color[] officeNavBarItemSelectedForeColor = new Color[] { Color.White, Color.White };
		private static Color[] officeNavBarItemHotTrackedBorderColor = new Color[] { Color.FromArgb(104, Color.Black), Color.FromArgb(104, Color.Black) };
		private static Color[] officeNavBarItemHotTrackedBorderColor2 = new Color[] { Color.FromArgb(112, Color.White), Color.FromArgb(112, Color.White) };
		private static Color[] officeNavBarItemHotTrackedForeColor = new Color[] { Color.White, Color.White };
		private static Color[] officeNavBarItemPressedBorderColor = new Color[] { Color.FromArgb(159, Color.Black), Color.FromArgb(159, Color.Black) };
		private static Color[] officeNavBarItemPressedBorderColor2 = new Color[] { Color.FromArgb(12, Color.Black), Color.FromArgb(12, Color.Black) };
		private static Color[] officeNavBarItemPressedForeColor = new Color[] { Color.White, Color.White };
		/// <summary>
		/// In the arrays from here on, the second slot uses SystemColors instead of fixed RGB
		/// values. Whenever index 1 is active, these colours follow the user's system colour
		/// settings.
		/// </summary>
		private static Color[] officeNavBarPeekBackColor = new Color[] { Color.White, SystemColors.Window };
		private static Color[] officeNavBarPeekBorderColor = new Color[] { Color.FromArgb(4, 72, 117), SystemColors.ControlText };
		private static Color[] officeNavBarMenuBackColor = new Color[] { Color.FromArgb(246, 246, 246), SystemColors.Menu };
		private static Color[] officeNavBarMenuForeColor = new Color[] { Color.FromArgb(23, 67, 140), SystemColors.MenuText };
		private static Color[] officeNavBarMenuBorderColor = new Color[] { Color.FromArgb(102, 148, 207), SystemColors.ActiveBorder };
		private static Color[] officeNavBarMenuSeparatorColor = new Color[] { Color.FromArgb(197, 197, 197), SystemColors.MenuText };
		private static Color[] officeNavBarHotTrackedMenuItemBackColor = new Color[] { Color.FromArgb(255, 215, 81), SystemColors.MenuHighlight };
		private static Color[] officeNavBarHotTrackedMenuItemBackColor2 = new Color[] { Color.FromArgb(255, 225, 125), SystemColors.MenuHighlight };
		private static Color[] officeNavBarHotTrackedMenuItemForeColor = new Color[] { Color.Black, SystemColors.MenuText };
		private static Color[] officeNavBarHotTrackedMenuItemBorderColor = new Color[] { Color.FromArgb(192, 168, 119), SystemColors.ActiveBorder };
		private static Color[] officeNavBarHotTrackedMenuItemBorderColor2 = new Color[] { Color.Transparent, Color.Transparent };

        #endregion // Vista Colors


        #region Colors Scheme

        /// <summary>
        /// The single shared instance is created lazily by the Colors getter. The instance itself
        /// holds no state: every getter reads the static arrays, so all callers see the same
        /// scheme.
        /// </summary>
        private static WindowsVistaColorTable colors = null;

        /// <summary>
        /// colorScheme keeps the value exactly as the caller assigned it, Default included.
        /// colorSchemeIndex holds the resolved array slot. These two fields must be updated
        /// together.
        /// </summary>
        private static WindowsVistaColorScheme colorScheme = WindowsVistaColorScheme.Default;
        /// <summary>
        /// The getters use index 0 until the ColorScheme setter runs for the first time.
        /// </summary>
        private static int colorSchemeIndex = 0;
        /// <summary>
        /// Handlers are held through weak references, so a subscriber that is never removed does
        /// not keep its owner alive just because of this static event.
        /// </summary>
        private static WeakReferenceMulticastDelegate<EventArgs> colorSchemeChanged = new WeakReferenceMulticastDelegate<EventArgs>(typeof(EventHandler));

        #endregion // Colors Scheme


        #region Constructor

        /// <summary>
        /// The constructor is private, so the only instance comes from the Colors property.
        /// </summary>
        private WindowsVistaColorTable( )
        {
        }

        #endregion // Constructor


        #region Colors

        #region ColorScheme

        /// <summary>
        /// Gets or sets the value indicating what color scheme Windows vista pane / menus / toolbars etc... ui should be drawn with.
        /// </summary>
        public static WindowsVistaColorScheme ColorScheme
        {
            get
            {
                // This returns the stored value, not the resolved one. After Default is assigned,
                // the getter returns Default even though the colours come from the BlueGreen slot.
                return WindowsVistaColorTable.colorScheme;
            }
            set
            {
                // Assigning the current value again does nothing and raises no event. Assigning
                // Default while the scheme is BlueGreen, or the other way round, still raises the
                // event, even though the resolved colours stay the same.
                if ( WindowsVistaColorTable.colorScheme != value )
                {
                    // Default has no slot of its own, so it is resolved to BlueGreen before the
                    // index is computed. The comparison is done on int values because only the
                    // numeric value matters for indexing.
                    WindowsVistaColorScheme scheme = ( int ) value == ( int ) WindowsVistaColorScheme.Default ? WindowsVistaColorScheme.BlueGreen : value;

                    WindowsVistaColorTable.colorScheme = value;
                    // The enum value minus one is the array slot, so the first real scheme maps to
                    // index 0. A value whose result falls outside 0..1 makes every colour getter
                    // throw.
                    WindowsVistaColorTable.colorSchemeIndex = (int)scheme - 1;

                    // The event is raised after both fields are updated, so handlers that read
                    // colours during the event already see the new scheme.
                    WindowsVistaColorTable.OnColorSchemeChanged( );
                }
            }
        }

        /// <summary>
        /// Event fired when the <see cref="WindowsVistaColorTable.ColorScheme"/> setting is changed.
        /// </summary>
        public static event EventHandler ColorSchemeChanged
        {
            add
            {
                // The subscription is stored in the weak multicast delegate, not in a normal event
                // field.
                WindowsVistaColorTable.colorSchemeChanged.AddHandler( value );
            }
            remove
            {
                WindowsVistaColorTable.colorSchemeChanged.RemoveHandler( value );
            }
        }

        private static void OnColorSchemeChanged( )
        {
            // The event is static, so there is no owning object to pass. Handlers always receive a
            // null sender and EventArgs.Empty.
            WindowsVistaColorTable.colorSchemeChanged.Invoke( null, EventArgs.Empty );
        }

        #endregion // ColorScheme


        #region Colors

        /// <summary>
        /// Returns the single instance of this class.
        /// </summary>
        public static WindowsVistaColorTable Colors
        {
            get
            {
                // This check-then-create has no lock. If two threads race here, each could
                // construct an instance. Because no instance holds state, every instance returns
                // the same colours.
                if ( WindowsVistaColorTable.colors == null )
                    WindowsVistaColorTable.colors = new WindowsVistaColorTable( );

                return WindowsVistaColorTable.colors;
            }
        }

        #endregion // Colors


        #region AddRemoveHighlight

        /// <summary>
        /// Gets the highlight color for the add remove tools.
        /// </summary>
        public override Color AddRemoveHighlight
        {
            get
            {
                // The add/remove highlight reuses the popup menu item overlay. Changing
                // menuItemHighlightOverlayColor changes both properties.
                return WindowsVistaColorTable.menuItemHighlightOverlayColor[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // AddRemoveHighlight


        #region AddRemoveOpenHighlight

        /// <summary>
        /// Gets the open highlight color for the add remove tools.
        /// </summary>
        public override Color AddRemoveOpenHighlight
        {
            get
            {
                // Both slots are Transparent, so nothing is painted for the open state.
                return WindowsVistaColorTable.addRemoveOpenHighlight[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // AddRemoveOpenHighlight


        #region DockAreaGradientLight

        /// <summary>
        /// Gets the light color to use when drawing the gradient for the dockable control area background.
        /// </summary>
        public override Color DockAreaGradientLight
        {
            get
            {
                return WindowsVistaColorTable.dockAreaGradientLight[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // DockAreaGradientLight


        #region DockAreaGradientDark

        /// <summary>
        /// Gets the darker color to use when drawing the gradient for the dockable control area background.
        /// </summary>
        public override Color DockAreaGradientDark
        {
            get
            {
                return WindowsVistaColorTable.dockAreaGradientDark[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // DockAreaGradientDark


        #region DropDownResizeAreaHandleBackGradientDark

        /// <summary>
        /// Returns the color to use when drawing the background gradient of the drop-down resize area's handle.
        /// </summary>
        public override Color DropDownResizeAreaHandleBackGradientDark
        {
            get
            {
                return dropDownResizeAreaHandleBackGradientDark[colorSchemeIndex];
            }
        }

        #endregion // DropDownResizeAreaHandleBackGradientDark


        #region DropDownResizeAreaHandleBackGradientLight

        /// <summary>
        /// Returns the color to use when drawing the background gradient of the drop-down resize area's handle.
        /// </summary>
        public override Color DropDownResizeAreaHandleBackGradientLight
        {
            get
            {
                return dropDownResizeAreaHandleBackGradientLight[colorSchemeIndex];
            }
        }

        #endregion // DropDownResizeAreaHandleBackGradientLight


        #region DropDownResizeAreaHandleBorderColor

        /// <summary>
        /// Returns the color to use when drawing the borders of the drop-down resize area's handle.
        /// </summary>
        public override Color DropDownResizeAreaHandleBorderColor
        {
            get
            {
                return dropDownResizeAreaHandleBorderColor[colorSchemeIndex];
            }
        }

        #endregion // DropDownResizeAreaHandleBorderColor


        #region DropDownResizeAreaHandleForeColor

        /// <summary>
        /// Returns the color to use when drawing the foreground elements of the drop-down resize area's handle.
        /// </summary>
        public override Color DropDownResizeAreaHandleForeColor
        {
            get
            {
                return dropDownResizeAreaHandleForeColor[colorSchemeIndex];
            }
        }

        #endregion // DropDownResizeAreaHandleForeColor


        #region DropdownResizeGrabHandleDarkSquare

        /// <summary>
        /// Returns the 'dark squares' color of the drop-down's resizing area.
        /// </summary>
        public override Color DropdownResizeGrabHandleDarkSquare
        {
            get
            {
                return dropdownResizeGrabHandleDarkSquare[colorSchemeIndex];
            }
        }

        #endregion // DropdownResizeGrabHandleDarkSquare


        #region DropdownResizeGrabHandleLightSquare

        /// <summary>
        /// Returns the 'light squares' of the drop-down's resizing area.
        /// </summary>
        public override Color DropdownResizeGrabHandleLightSquare
        {
            get
            {
                return dropdownResizeGrabHandleLightSquare[colorSchemeIndex];
            }
        }

        #endregion // DropdownResizeGrabHandleLightSquare


        #region FloatingControlContainerToolbar

        /// <summary>
        /// Gets the color to use for the toolbar created around a floating control in a FloatingControlContainer when the LinearGradientMode
        /// is not set to Vertical.
        /// </summary>
        public override Color FloatingControlContainerToolbar
        {
            get
            {
                return floatingControlContainerToolbar[colorSchemeIndex];
            }
        }

        #endregion // FloatingControlContainerToolbar


        #region FloatingToolbarCaption

        /// <summary>
        /// Gets the color used for the floating tool window caption.
        /// </summary>
        public override Color FloatingToolbarCaption
        {
            get
            {
                // The floating caption reuses the dark toolbar gradient colour instead of the
                // floatingToolbarCaption array.
                return WindowsVistaColorTable.toolbarGradientDark[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // FloatingToolbarCaption


        #region FloatingToolbarCaptionText

        /// <summary>
        /// Gets the color used for the floating tool window caption text.
        /// </summary>
        public override Color FloatingToolbarCaptionText
        {
            get
            {
                // The caption text reuses the tool text colour, so it stays readable on the dark
                // toolbar colour returned above.
                return WindowsVistaColorTable.toolForecolor[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // FloatingToolbarCaptionText


        #region GrabHandleDarkSquare

        /// <summary>
        /// Gets the color used for the dark squares of a tool items grip handle.
        /// </summary>
        public override Color GrabHandleDarkSquare
        {
            get
            {
                return WindowsVistaColorTable.grabHandleDarkSquare[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // GrabHandleDarkSquare


        #region GrabHandleLightSquare

        /// <summary>
        /// Gets the color used for the light squares of a tool items grip handle.
        /// </summary>
        public override Color GrabHandleLightSquare
        {
            get
            {
                return WindowsVistaColorTable.grabHandleLightSquare[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // GrabHandleLightSquare


        #region HighlightMouseDownGradientLight

		/// <summary>
		/// Gets the gradient light color when the mouse if pressed down on a tools non-buttonelement area.
		/// </summary>
		public override Color HighlightMouseDownGradientLight
		{
			get
			{
				// This table returns Color.Empty here, which is an unset value, not a transparent
				// colour.
				return WindowsVistaColorTable.highlightMouseDownGradientLight[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // HighlightMouseDownGradientLight


		#region HighlightMouseDownGradientDark

		/// <summary>
		/// Gets the gradient dark color when the mouse if pressed down on a tools non-buttonelement area.
		/// </summary>
		public override Color HighlightMouseDownGradientDark
		{
			get
			{
				return WindowsVistaColorTable.highlightMouseDownGradientDark[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // HighlightMouseDownGradientDark


        #region HighlightNotPressedGradientLight

        /// <summary>
        /// Gets the light color to use when the mouse is over the button and it is not pressed.
        /// </summary>
        public override Color HighlightNotPressedGradientLight
        {
            get
            {
                // Transparent in both slots means the hover state adds no fill from this table.
                return WindowsVistaColorTable.highlightNotPressedGradientLight[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // HighlightNotPressedGradientLight


        #region HighlightNotPressedGradientDark

        /// <summary>
        /// Gets the darker color to use when the mouse is over the button and it is not pressed.
        /// </summary>
        public override Color HighlightNotPressedGradientDark
        {
            get
            {
                return WindowsVistaColorTable.highlightNotPressedGradientDark[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // HighlightNotPressedGradientDark


        #region HighlightNotPressedTaskPaneNavigationAreaButton

        /// <summary>
        /// Used to highlight a button of the PaneTaskGroup's navigation area when the mouse is over it and it is not pressed down.
        /// </summary>
        public override Color HighlightNotPressedTaskPaneNavigationAreaButton
        {
            get
            {
                return WindowsVistaColorTable.highlightNotPressedTaskPaneNavigationAreaButton[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // HighlightNotPressedTaskPaneNavigationAreaButton


        #region HighlightPopupMenuItem

        /// <summary>
        /// Gets the highlight color for a popup menu item.
        /// </summary>
        public override Color HighlightPopupMenuItem
        {
            get
            {
                return WindowsVistaColorTable.highlightPopupMenuItem[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // HighlightPopupMenuItem


        #region HighlightPressedGradientLight

        /// <summary>
        /// Gets the light color to use when the mouse button is pressedd over the button.
        /// </summary>
        public override Color HighlightPressedGradientLight
        {
            get
            {
                return WindowsVistaColorTable.highlightPressedGradientLight[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // HighlightPressedGradientLight


        #region HighlightPressedGradientDark

        /// <summary>
        /// Gets the darker color to use when the mouse button is pressedd over the button.
        /// </summary>
        public override Color HighlightPressedGradientDark
        {
            get
            {
                return WindowsVistaColorTable.highlightPressedGradientDark[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // HighlightPressedGradientDark


        #region HighlightPressedTaskPaneNavigationAreaButton

        /// <summary>
        /// Used to highlight a button of the PaneTaskGroup's navigation area when the mouse is over it and it is pressed down.
        /// </summary>
        public override Color HighlightPressedTaskPaneNavigationAreaButton
        {
            get
            {
                return WindowsVistaColorTable.highlightPressedTaskPaneNavigationAreaButton[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // HighlightPressedTaskPaneNavigationAreaButton


        #region HighlightQuickCustomizeFloating

        /// <summary>
        /// Gets the highlight color for the quick customize drop down on a floating toolbar.
        /// </summary>
        public override Color HighlightQuickCustomizeFloating
        {
            get
            {
                // This is the same faint white overlay as toolHightlightOverlayColor, at alpha 23.
                return WindowsVistaColorTable.highlightQuickCustomizeFloating[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // HighlightQuickCustomizeFloating


        #region HighlightQuickCustomizeGradientLight

        /// <summary>
        /// Gets the light color for the highlight on the quick customize drop down.
        /// </summary>
        public override Color HighlightQuickCustomizeGradientLight
        {
            get
            {
                return WindowsVistaColorTable.highlightQuickCustomizeGradientLight[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // HighlightQuickCustomizeGradientLight


        #region HighlightQuickCustomizeGradientDark

		/// <summary>
		/// Gets the dark color for the highlight on the quick customize drop down.
		/// </summary>
		public override Color HighlightQuickCustomizeGradientDark
		{
            get
            {
                return WindowsVistaColorTable.highlightQuickCustomizeGradientDark[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // HighlightQuickCustomizeGradientDark


        #region HighlightTaskPaneScrollButton

        /// <summary>
        /// Returns the background color of the PaneTaskGroup scroll buttons when highlighted.
        /// </summary>
        public override Color HighlightTaskPaneScrollButton
        {
            get
            {
                return WindowsVistaColorTable.highlightTaskPaneScrollButton[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // HighlightTaskPaneScrollButton


        #region HighlightTaskPaneScrollButtonBorder

        /// <summary>
        /// Returns the border color of the PaneTaskGroup scroll buttons when highlighted.
        /// </summary>
        public override Color HighlightTaskPaneScrollButtonBorder
        {
            get
            {
                return WindowsVistaColorTable.highlightTaskPaneScrollButtonBorder[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // HighlightTaskPaneScrollButtonBorder


        #region MainMenuBarGradientLight

        /// <summary>
        /// Gets the light color to use when drawing the gradient in a main menu toolbar.
        /// </summary>
        public override Color MainMenuBarGradientLight
        {
            get
            {
                return WindowsVistaColorTable.mainMenuBarGradientLight[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // MainMenuBarGradientLight


        #region MainMenuBarGradientDark

        /// <summary>
        /// Gets the darker color to use when drawing the gradient in a main menu toolbar.
        /// </summary>
        public override Color MainMenuBarGradientDark
        {
            get
            {
                return WindowsVistaColorTable.mainMenuBarGradientDark[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // MainMenuBarGradientDark


        #region MainMenuToolDisabledForecolor

        /// <summary>
        /// Gets the disabled text color for a main menu item.
        /// </summary>
        public override Color MainMenuToolDisabledForecolor
        {
            get
            {
                return WindowsVistaColorTable.mainMenuToolDisabledForecolor[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // MainMenuToolDisabledForecolor


        #region MainMenuToolForecolor

        /// <summary>
        /// Gets the foreground color of a main menu item.
        /// </summary>
        public override Color MainMenuToolForecolor
        {
            get
            {
                return WindowsVistaColorTable.mainMenuToolForecolor[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // MainMenuToolForecolor


        #region MainMenuToolHighlightForecolor

        /// <summary>
        /// Gets the highlight color of a main menu item.
        /// </summary>
        public override Color MainMenuToolHighlightForecolor
        {
            get
            {
                return WindowsVistaColorTable.mainMenuToolHighlightForecolor[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // MainMenuToolHighlightForecolor


        #region MainMenuToolHighlightPressedForecolor

        /// <summary>
        /// Gets the depressed highlight color of a main menu item.
        /// </summary>
        public override Color MainMenuToolHighlightPressedForecolor
        {
            get
            {
                return WindowsVistaColorTable.mainMenuToolHighlightPressedForecolor[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // MainMenuToolHighlightPressedForecolor


        #region MenuExpandButtonGradientLight

        /// <summary>
        /// Gets the light color to use when a menu's expand button has focus.
        /// </summary>
        public override Color MenuExpandButtonGradientLight
        {
            get
            {
                return WindowsVistaColorTable.menuExpandButtonGradientLight[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // MenuExpandButtonGradientLight


        #region MenuExpandButtonGradientDark

        /// <summary>
        /// Gets the darker color to use when a menu's expand button has focus.
        /// </summary>
        public override Color MenuExpandButtonGradientDark
        {
            get
            {
                return WindowsVistaColorTable.menuExpandButtonGradientDark[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // MenuExpandButtonGradientDark


        #region MenuIconAreaGradientLight

        /// <summary>
        /// Gets the light color to use when drawing the gradient for a popup menu's icon area.
        /// </summary>
        public override Color MenuIconAreaGradientLight
        {
            get
            {
                return WindowsVistaColorTable.menuIconAreaGradientLight[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // MenuIconAreaGradientLight


        #region MenuIconAreaGradientDark

        /// <summary>
        /// Gets the darker color to use when drawing the gradient for a popup menu's icon area.
        /// </summary>
        public override Color MenuIconAreaGradientDark
        {
            get
            {
                return WindowsVistaColorTable.menuIconAreaGradientDark[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // MenuIconAreaGradientDark


        #region MenuIconAreaExpandedGradientLight

        /// <summary>
        /// Gets the light color to use when drawing the gradient for a popup menu's icon area after the user has expanded the popup menu.
        /// </summary>
        public override Color MenuIconAreaExpandedGradientLight
        {
            get
            {
                return WindowsVistaColorTable.menuIconAreaExpandedGradientLight[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // MenuIconAreaExpandedGradientLight


        #region MenuIconAreaExpandedGradientDark

        /// <summary>
        /// Gets the darker color to use when drawing the gradient for a popup menu's icon area after the user has expanded the popup menu.
        /// </summary>
        public override Color MenuIconAreaExpandedGradientDark
        {
            get
            {
                return WindowsVistaColorTable.menuIconAreaExpandedGradientDark[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // MenuIconAreaExpandedGradientDark


        #region MenuItemCheckmark

        /// <summary>
        /// Gets the color to use when drawing the background of a check mark that is shown when a popup menu item is checked.
        /// </summary>
        public override Color MenuItemCheckmark
        {
            get
            {
                return WindowsVistaColorTable.menuItemCheckmark[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // MenuItemCheckmark


        #region MenuItemCheckmarkHighlight

        /// <summary>
        /// Gets the highlight color to use when drawing the background of a check mark that is shown when a popup menu item is checked.
        /// </summary>
        public override Color MenuItemCheckmarkHighlight
        {
            get
            {
                return WindowsVistaColorTable.menuItemCheckmarkHighlight[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // MenuItemCheckmarkHighlight


        #region MenuDroppedBackColor

        /// <summary>
        /// Gets the gradient light color to use when drawing the background for a menu that's dropped down as a toolbar.
        /// </summary>
        public override Color MenuDroppedBackColor
        {
            get
            {
                return WindowsVistaColorTable.menuDroppedBackColor[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // MenuDroppedBackColor


		#region OutlookNavPaneBorder

		/// <summary>
		/// Gets the border color of the entire outlook navigation pane.
		/// </summary>
		public override Color OutlookNavPaneBorder
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneBorder[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneBorder


		#region OutlookNavPaneCurrentGroupHeaderForecolor

		/// <summary>
		/// Gets the foreground color for the currently expanded group's header bar when it is not hot tracked or selected.
		/// </summary>
		public override Color OutlookNavPaneCurrentGroupHeaderForecolor
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneCurrentGroupHeaderForecolor[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneCurrentGroupHeaderForecolor


		#region OutlookNavPaneCurrentGroupHeaderGradientLight

		/// <summary>
		/// Gets the light color for the currently expanded group's header bar when it is not hot tracked or selected.
		/// </summary>
		public override Color OutlookNavPaneCurrentGroupHeaderGradientLight
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneCurrentGroupHeaderGradientLight[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneCurrentGroupHeaderGradientLight


		#region OutlookNavPaneCurrentGroupHeaderGradientDark

		/// <summary>
		/// Gets the dark color for the currently expanded group's header bar when it is not hot tracked or selected.
		/// </summary>
		public override Color OutlookNavPaneCurrentGroupHeaderGradientDark
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneCurrentGroupHeaderGradientDark[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneCurrentGroupHeaderGradientDark


		#region OutlookNavPaneGroupHeaderForecolor

		/// <summary>
		/// Gets the foreground color for a group's header bar when it is not hot tracked or selected.
		/// </summary>
		public override Color OutlookNavPaneGroupHeaderForecolor
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneGroupHeaderForecolor[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneGroupHeaderForecolor


		#region OutlookNavPaneGroupHeaderGradientLight

		/// <summary>
		/// Gets the light color for a group's header bar when it is not hot tracked or selected.
		/// </summary>
		public override Color OutlookNavPaneGroupHeaderGradientLight
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneGroupHeaderGradientLight[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneGroupHeaderGradientLight


		#region OutlookNavPaneGroupHeaderGradientDark

		/// <summary>
		/// Gets the dark color for a group's header bar when it is not hot tracked or selected.
		/// </summary>
		public override Color OutlookNavPaneGroupHeaderGradientDark
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneGroupHeaderGradientDark[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneGroupHeaderGradientDark


		#region OutlookNavPaneHotGroupHeaderForecolor

		/// <summary>
		/// Gets the foreground color for a group's header bar when it is hot tracked but not selected.
		/// </summary>
		public override Color OutlookNavPaneHotGroupHeaderForecolor
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneHotGroupHeaderForecolor[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneHotGroupHeaderForecolor


		#region OutlookNavPaneHotGroupHeaderGradientLight

		/// <summary>
		/// Gets the light color for a group's header bar when it is hot tracked but not selected.
		/// </summary>
		public override Color OutlookNavPaneHotGroupHeaderGradientLight
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneHotGroupHeaderGradientLight[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneHotGroupHeaderGradientLight


		#region OutlookNavPaneHotGroupHeaderGradientDark

		/// <summary>
		/// Gets the dark color for a group's header bar when it is hot tracked but not selected.
		/// </summary>
		public override Color OutlookNavPaneHotGroupHeaderGradientDark
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneHotGroupHeaderGradientDark[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneHotGroupHeaderGradientDark


		#region OutlookNavPaneHotLabelItemGradientLight

		/// <summary>
		/// Gets the light color for the labels of the items in a group when it is hot tracked but not selected.
		/// </summary>
		public override Color OutlookNavPaneHotLabelItemGradientLight
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneHotLabelItemGradientLight[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneHotLabelItemGradientLight


		#region OutlookNavPaneHotLabelItemGradientDark

		/// <summary>
		/// Gets the dark color for the labels of the items in a group when it is hot tracked but not selected.
		/// </summary>
		public override Color OutlookNavPaneHotLabelItemGradientDark
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneHotLabelItemGradientDark[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneHotLabelItemGradientDark


		#region OutlookNavPaneHotOverflowButtonGradientLight

		/// <summary>
		/// Gets the light color for the overflow button when it is hot tracked.
		/// </summary>
		public override Color OutlookNavPaneHotOverflowButtonGradientLight
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneHotOverflowButtonGradientLight[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneHotOverflowButtonGradientLight


		#region OutlookNavPaneHotOverflowButtonGradientDark

		/// <summary>
		/// Gets the dark color for the overflow button when it is hot tracked.
		/// </summary>
		public override Color OutlookNavPaneHotOverflowButtonGradientDark
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneHotOverflowButtonGradientDark[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneHotOverflowButtonGradientDark


		#region OutlookNavPaneHotSelectedGroupHeaderForecolor

		/// <summary>
		/// Gets the foreground color for a group's header bar when it is both selected and hot tracked.
		/// </summary>
		public override Color OutlookNavPaneHotSelectedGroupHeaderForecolor
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneHotSelectedGroupHeaderForecolor[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneHotSelectedGroupHeaderForecolor


		#region OutlookNavPaneHotSelectedGroupHeaderGradientLight

		/// <summary>
		/// Gets the light color for a group's header bar when it is both selected and hot tracked.
		/// </summary>
		public override Color OutlookNavPaneHotSelectedGroupHeaderGradientLight
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneHotSelectedGroupHeaderGradientLight[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneHotSelectedGroupHeaderGradientLight


		#region OutlookNavPaneHotSelectedGroupHeaderGradientDark

		/// <summary>
		/// Gets the dark color for a group's header bar when it is both selected and hot tracked.
		/// </summary>
		public override Color OutlookNavPaneHotSelectedGroupHeaderGradientDark
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneHotSelectedGroupHeaderGradientDark[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneHotSelectedGroupHeaderGradientDark


		#region OutlookNavPaneItemAreaBackcolor

		/// <summary>
		/// Gets the background color of the area that holds all the child items in a group.
		/// </summary>
		public override Color OutlookNavPaneItemAreaBackcolor
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneItemAreaBackcolor[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneItemAreaBackcolor


		#region OutlookNavPaneOverflowButtonBackcolor

		/// <summary>
		/// Gets the background color of the navigation pane overflow button when it is out the focus bounds.
		/// </summary>
		public override Color OutlookNavPaneOverflowButtonBackcolor
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneOverflowButtonBackcolor[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneOverflowButtonBackcolor


		#region OutlookNavPanePressedGroupHeaderForecolor

		/// <summary>
		/// Gets the foreground color for a group's header bar when the left or middle mouse button is pressed down inside the group's bar..
		/// </summary>
		public override Color OutlookNavPanePressedGroupHeaderForecolor
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPanePressedGroupHeaderForecolor[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPanePressedGroupHeaderForecolor


		#region OutlookNavPanePressedGroupHeaderGradientLight

		/// <summary>
		/// Gets the light color for a group's header bar when the left or middle mouse button is pressed down inside the group's bar..
		/// </summary>
		public override Color OutlookNavPanePressedGroupHeaderGradientLight
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPanePressedGroupHeaderGradientLight[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPanePressedGroupHeaderGradientLight


		#region OutlookNavPanePressedGroupHeaderGradientDark

		/// <summary>
		/// Gets the dark color for a group's header bar when the left or middle mouse button is pressed down inside the group's bar..
		/// </summary>
		public override Color OutlookNavPanePressedGroupHeaderGradientDark
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPanePressedGroupHeaderGradientDark[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPanePressedGroupHeaderGradientDark


		#region OutlookNavPanePressedOverflowButtonGradientLight

		/// <summary>
		/// Gets the light color for the overflow button when it is clicked but mouse hasn't been released yet.
		/// </summary>
		public override Color OutlookNavPanePressedOverflowButtonGradientLight
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPanePressedOverflowButtonGradientLight[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPanePressedOverflowButtonGradientLight


		#region OutlookNavPanePressedOverflowButtonGradientDark

		/// <summary>
		/// Gets the dark color for the overflow button when it is clicked but mouse hasn't been released yet.
		/// </summary>
		public override Color OutlookNavPanePressedOverflowButtonGradientDark
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPanePressedOverflowButtonGradientDark[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPanePressedOverflowButtonGradientDark


		#region OutlookNavPaneSelectedGroupHeaderGradientLight

		/// <summary>
		/// Gets the light color for the Group Bar of a nav pane when it is 'selected'.
		/// </summary>
		public override Color OutlookNavPaneSelectedGroupHeaderGradientLight
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneSelectedGroupHeaderGradientLight[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneSelectedGroupHeaderGradientLight


		#region OutlookNavPaneSelectedGroupHeaderGradientDark

		/// <summary>
		/// Gets the dark color for the Group Bar of a nav pane when it is 'selected'.
		/// </summary>
		public override Color OutlookNavPaneSelectedGroupHeaderGradientDark
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneSelectedGroupHeaderGradientDark[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneSelectedGroupHeaderGradientDark


		#region OutlookNavPaneSelectedGroupHeaderForecolor

		/// <summary>
		/// Gets the foreground color for a group's header bar when it is selected but not hot tracked.
		/// </summary>
		public override Color OutlookNavPaneSelectedGroupHeaderForecolor
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneSelectedGroupHeaderForecolor[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneSelectedGroupHeaderForecolor


		#region OutlookNavPaneSelectedOverflowButtonGradientLight

		/// <summary>
		/// Gets the light color for the overflow button when it is selected.
		/// </summary>
		public override Color OutlookNavPaneSelectedOverflowButtonGradientLight
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneSelectedOverflowButtonGradientLight[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneSelectedOverflowButtonGradientLight


		#region OutlookNavPaneSelectedOverflowButtonGradientDark

		/// <summary>
		/// Gets the dark color for the overflow button when it is selected.
		/// </summary>
		public override Color OutlookNavPaneSelectedOverflowButtonGradientDark
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneSelectedOverflowButtonGradientDark[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneSelectedOverflowButtonGradientDark


		#region OutlookNavPaneSplitterGradientLight

		/// <summary>
		/// Gets the light color for the gradient background of the navigation pane's splitter area.
		/// </summary>
        public override Color OutlookNavPaneSplitterGradientLight
        {
            get
            {
				return WindowsVistaColorTable.outlookNavPaneSplitterGradientLight[WindowsVistaColorTable.colorSchemeIndex];
			}
        }

        #endregion // OutlookNavPaneSplitterGradientLight


		#region OutlookNavPaneSplitterGradientDark

		/// <summary>
		/// Gets the dark color for the gradient background of the navigation pane's splitter area.
		/// </summary>
		public override Color OutlookNavPaneSplitterGradientDark
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneSplitterGradientDark[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneSplitterGradientDark


		#region OutlookNavPaneSplitterDarkSquare

		/// <summary>
		/// Gets the dark square color for the grab handle to resize the pane tasks tab set by dragging it up or down.
		/// </summary>
		public override Color OutlookNavPaneSplitterDarkSquare
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneSplitterDarkSquare[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneSplitterDarkSquare


		#region OutlookNavPaneSplitterLightSquare

		/// <summary>
		/// Gets the light square color for the grab handle to resize the pane tasks tab set by dragging it up or down.
		/// </summary>
		public override Color OutlookNavPaneSplitterLightSquare
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneSplitterLightSquare[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneSplitterLightSquare


		#region OutlookNavPaneSplitterMiddleSquare

		/// <summary>
		/// Gets the middle square color for the grab handle to resize the pane tasks tab set by dragging it up or down.
		/// </summary>
		public override Color OutlookNavPaneSplitterMiddleSquare
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneSplitterMiddleSquare[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneSplitterMiddleSquare


		#region OutlookNavPaneLabelItemGradientLight

		/// <summary>
		/// Gets the light color to use when drawing the gradient background of the nav bar item with text only.
		/// </summary>
		public override Color OutlookNavPaneLabelItemGradientLight
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneLabelItemGradientLight[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneLabelItemGradientLight


		#region OutlookNavPaneLabelItemGradientDark

		/// <summary>
		/// Gets the dark color to use when drawing the gradient background of the nav bar item with text only.
		/// </summary>
		public override Color OutlookNavPaneLabelItemGradientDark
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneLabelItemGradientDark[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneLabelItemGradientDark


		#region OutlookNavPaneItemWithNoImageForeColor

		/// <summary>
		/// Gets the foreground color to use when drawing the text of an item that has no image.
		/// </summary>
		public override Color OutlookNavPaneItemWithNoImageForeColor
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneItemWithNoImageForeColor[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneItemWithNoImageForeColor


        #region PopupMenuBorder

        /// <summary>
        /// Gets the color to use when drawing the border between popup menu items.
        /// </summary>
        public override Color PopupMenuBorder
        {
            get
            {
                return WindowsVistaColorTable.popupMenuBorder[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // PopupMenuBorder


        #region PopupMenuToolOpenGradientLight

        /// <summary>
        /// Gets the light color for a popup menu tool that is open.
        /// </summary>
        public override Color PopupMenuToolOpenGradientLight
        {
            get
            {
                return WindowsVistaColorTable.popupMenuToolOpenGradientLight[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // PopupMenuToolOpenGradientLight


        #region PopupMenuToolOpenGradientDark

        /// <summary>
        /// Gets the dark color for a popup menu tool that is open.
        /// </summary>
        public override Color PopupMenuToolOpenGradientDark
        {
            get
            {
                return WindowsVistaColorTable.popupMenuToolOpenGradientDark[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // PopupMenuToolOpenGradientDark


        #region PopupMenuToolOpenForecolor

        /// <summary>
        /// Gets the fore color for a popup menu tool that is open.
        /// </summary>
        public override Color PopupMenuToolOpenForecolor
        {
            get
            {
                return WindowsVistaColorTable.popupMenuToolOpenForecolor[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // PopupMenuToolOpenForecolor


        #region PressedGradientLight

        /// <summary>
        /// Gets the light color to use when a button is being pressed down.
        /// </summary>
        public override Color PressedGradientLight
        {
            get
            {
                return WindowsVistaColorTable.pressedGradientLight[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // PressedGradientLight


        #region PressedGradientDark

        /// <summary>
        /// Gets the darker color to use when a button is being pressed down.
        /// </summary>
        public override Color PressedGradientDark
        {
            get
            {
                return WindowsVistaColorTable.pressedGradientDark[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // PressedGradientDark


        #region QuickCustomizeForecolor

        /// <summary>
        /// Gets the foreground color for the quick customize drop down.
        /// </summary>
        public override Color QuickCustomizeForecolor
        {
            get
            {
                return WindowsVistaColorTable.quickCustomizeForecolor[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // QuickCustomizeForecolor


        #region QuickCustomizeGradientLight

        /// <summary>
        /// Gets the light color for the quick customize drop down.
        /// </summary>
        public override Color QuickCustomizeGradientLight
        {
            get
            {
                return WindowsVistaColorTable.quickCustomizeGradientLight[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // QuickCustomizeGradientLight


        #region QuickCustomizeGradientDark

        /// <summary>
        /// Gets the darker color for the quick customize drop down.
        /// </summary>
        public override Color QuickCustomizeGradientDark
        {
            get
            {
                return WindowsVistaColorTable.quickCustomizeGradientDark[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // QuickCustomizeGradientDark


        #region QuickCustomizeOpenGradientLight

        /// <summary>
        /// Gets the light color for the open quick customize drop down.
        /// </summary>
        public override Color QuickCustomizeOpenGradientLight
        {
            get
            {
                return WindowsVistaColorTable.quickCustomizeOpenGradientLight[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // QuickCustomizeOpenGradientLight
        
        
        #region QuickCustomizeOpenGradientDark

        /// <summary>
        /// Gets the darker color for the open quick customize drop down.
        /// </summary>
        public override Color QuickCustomizeOpenGradientDark
        {
            get
            {
                return WindowsVistaColorTable.quickCustomizeOpenGradientDark[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // QuickCustomizeOpenGradientDark


        #region QuickCustomizeOpenFloating

        /// <summary>
        /// Gets the color to use for the quick customize drop down when the floating alignment is not LinearGradientMode of Vertical.
        /// </summary>
        public override Color QuickCustomizeOpenFloating
        {
            get
            {
                return WindowsVistaColorTable.quickCustomizeOpenFloating[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // QuickCustomizeOpenFloating


        #region SeparatorLight

        /// <summary>
        /// Gets the light color in a two color separator line.
        /// </summary>
        public override Color SeparatorLight
        {
            get
            {
                return WindowsVistaColorTable.separatorLight[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // SeparatorLight


        #region SeparatorDark

        /// <summary>
        /// Gets the dark color in a two color separator line.
        /// </summary>
        public override Color SeparatorDark
        {
            get
            {
                return WindowsVistaColorTable.separatorDark[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // SeparatorDark


        #region TaskPaneActiveCaptionLight

        /// <summary>
        /// Gets the color used for the active caption of the docking area pane.
        /// </summary>
        public override Color TaskPaneActiveCaptionLight
        {
            get
            {
                // The active caption shares the toolbar gradient arrays, so captions and toolbars
                // always match.
                return WindowsVistaColorTable.toolbarGradientLight[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // TaskPaneActiveCaptionLight


        #region TaskPaneActiveCaptionDark

        /// <summary>
        /// Gets the color used for the active caption of the docking area pane.
        /// </summary>
        public override Color TaskPaneActiveCaptionDark
        {
            get
            {
                // This shares toolbarGradientDark with ToolbarGradientDark, FloatingToolbarCaption
                // and TaskPaneNavigationArea.
                return WindowsVistaColorTable.toolbarGradientDark[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // TaskPaneActiveCaptionDark


        #region TaskPaneBorder

        /// <summary>
        /// Returns the background color of the PaneTaskGroup border area.
        /// </summary>
        public override Color TaskPaneBorder
        {
            get
            {
                return WindowsVistaColorTable.taskPaneBorder[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // TaskPaneBorder


        #region TaskPaneContentArea

        /// <summary>
        /// Returns the background color of the PaneTaskGroup content area.
        /// </summary>
        public override Color TaskPaneContentArea
        {
            get
            {
                return WindowsVistaColorTable.taskPaneContentArea[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // TaskPaneContentArea


        #region TaskPaneNavigationArea

        /// <summary>
        /// Gets the color used for the navigation area of a PaneTaskGroup.
        /// </summary>
        public override Color TaskPaneNavigationArea
        {
            get
            {
                // The navigation area uses the dark toolbar colour, not a separate array.
                return WindowsVistaColorTable.toolbarGradientDark[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // TaskPaneNavigationArea


        #region TaskPaneNavigationToolSeparatorDark

        /// <summary>
        /// Returns the color to use for the dark part of the separator line used in the navigation area of the task pane when there are more than 4 buttons.
        /// </summary>
        public override Color TaskPaneNavigationToolSeparatorDark
        {
            get
            {
                return WindowsVistaColorTable.taskPaneNavigationToolSeparatorDark[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // TaskPaneNavigationToolSeparatorDark


        #region TaskPaneNavigationToolSeparatorLight

        /// <summary>
        /// Returns the color to use for the light part of the separator line used in the navigation area of the task pane when there are more than 4 buttons.
        /// </summary>
        public override Color TaskPaneNavigationToolSeparatorLight
        {
            get
            {
                return WindowsVistaColorTable.taskPaneNavigationToolSeparatorLight[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // TaskPaneNavigationToolSeparatorLight


        #region TaskPaneScrollButton

        /// <summary>
        /// Returns the background color of the PaneTaskGroup scroll buttons.
        /// </summary>
        public override Color TaskPaneScrollButton
        {
            get
            {
                return WindowsVistaColorTable.taskPaneScrollButton[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // TaskPaneScrollButton


        #region TaskPaneScrollButtonBorder

        /// <summary>
        /// Returns the border color of the PaneTaskGroup scroll buttons.
        /// </summary>
        public override Color TaskPaneScrollButtonBorder
        {
            get
            {
                return WindowsVistaColorTable.taskPaneScrollButtonBorder[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // TaskPaneScrollButtonBorder


        #region TearawayStrip

        /// <summary>
        /// Gets the color to use when drawing the notch designating where the toolbar can be torn away.
        /// </summary>
        public override Color TearawayStrip
        {
            get
            {
                return WindowsVistaColorTable.tearawayStrip[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // TearawayStrip


        #region ToolbarCornerShadowDark

        /// <summary>
        /// Gets the darker color to create the 3d effect on the corner of a floating toolbar.
        /// </summary>
        public override Color ToolbarCornerShadowDark
        {
            get
            {
                // This table returns Color.Empty in both slots, so it defines no corner shadow
                // colour.
                return WindowsVistaColorTable.toolbarCornerShadowDark[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // ToolbarCornerShadowDark


        #region ToolbarCornerShadowLight

        /// <summary>
        /// Gets the lighter color to create the 3d effect on the corner of a floating toolbar.
        /// </summary>
        public override Color ToolbarCornerShadowLight
        {
            get
            {
                return WindowsVistaColorTable.toolbarCornerShadowLight[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // ToolbarCornerShadowLight


        #region ToolbarCornerShadowMedium

        /// <summary>
        /// Gets the middle color to create the 3d effect on the corner of a floating toolbar.
        /// </summary>
        public override Color ToolbarCornerShadowMedium
        {
            get
            {
                return WindowsVistaColorTable.toolbarCornerShadowMedium[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // ToolbarCornerShadowMedium


        #region ToolbarGradientLight

        /// <summary>
        /// Gets the light color to use when drawing the gradient in a regular menu toolbar.
        /// </summary>
        public override Color ToolbarGradientLight
        {
            get
            {
                return WindowsVistaColorTable.toolbarGradientLight[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // ToolbarGradientLight


        #region ToolbarGradientDark

        /// <summary>
        /// Gets the darker color to use when drawing the gradient in a regular menu toolbar.
        /// </summary>
        public override Color ToolbarGradientDark
        {
            get
            {
                return WindowsVistaColorTable.toolbarGradientDark[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // ToolbarGradientDark


        #region ToolbarUnderline

		/// <summary>
		/// Gets the color to use when drawing underline on a popup menu toolbar item that has focus.
		/// </summary>
		public override Color ToolbarUnderline
		{
			get
			{
				return WindowsVistaColorTable.toolbarUnderline[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // ToolbarUnderline


		#region ToolBorder

        /// <summary>
        /// Gets the color to use when drawing the border for a tool in a toolbar.
        /// </summary>
        public override Color ToolBorder
        {
            get
            {
                // The resting tool border is fully transparent. Only the highlight and mouse-down
                // states draw visible borders.
                return WindowsVistaColorTable.toolBorder[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // ToolBorder


        #region ToolBorderHighlight

        /// <summary>
        /// Gets the border color of a tool in a toolbar when the mouse is over it.
        /// </summary>
        public override Color ToolBorderHighlight
        {
            get
            {
                return WindowsVistaColorTable.toolBorderHighlight[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // ToolBorderHighlight


        #region ToolBorderMouseDown

        /// <summary>
        /// Gets the border color of a tool in a toolbar when the mouse is down on the tool.
        /// </summary>
        public override Color ToolBorderMouseDown
        {
            get
            {
                return WindowsVistaColorTable.toolBorderMouseDown[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // ToolBorderMouseDown


        #region ToolDisabledForecolor

        /// <summary>
        /// Gets the foreground color of a tool that is disabled.
        /// </summary>
        public override Color ToolDisabledForecolor
        {
            get
            {
                return WindowsVistaColorTable.toolDisabledForecolor[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // ToolDisabledForecolor


        #region ToolForecolor

        /// <summary>
        /// Gets the foreground color for a tool.
        /// </summary>
        public override Color ToolForecolor
        {
            get
            {
                return WindowsVistaColorTable.toolForecolor[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // ToolForecolor


        #region ToolHighlightForecolor

        /// <summary>
        /// Gets the highlighted foreground color for a tool.
        /// </summary>
        public override Color ToolHighlightForecolor
        {
            get
            {
                return WindowsVistaColorTable.toolHighlightForecolor[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // ToolHighlightForecolor


        #region ToolHighlightPressedForecolor

        /// <summary>
        /// Gets the highlighted foreground color for a tool that is pressed.
        /// </summary>
        public override Color ToolHighlightPressedForecolor
        {
            get
            {
                return WindowsVistaColorTable.toolHighlightPressedForecolor[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // ToolHighlightPressedForecolor


        #region ToolTipBorder

		/// <summary>
		/// Gets the color to use for a tool tip border.
		/// </summary>
		public override Color ToolTipBorder
		{
			get
			{
				return WindowsVistaColorTable.toolTipBorder[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // ToolTipBorder


		#region ToolTipGradientLight

		/// <summary>
		/// Gets the light gradient color for a tool tip background.
		/// </summary>
		public override Color ToolTipGradientLight
		{
			get
			{
				return WindowsVistaColorTable.toolTipGradientLight[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // ToolTipGradientLight


		#region ToolTipGradientDark

		/// <summary>
		/// Gets the dark gradient color for a tool tip background.
		/// </summary>
		public override Color ToolTipGradientDark
		{
			get
			{
				return WindowsVistaColorTable.toolTipGradientDark[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // ToolTipGradientDark


		#region ToolTipForecolor

		/// <summary>
		/// Gets the foreground color to use for a tool tip text.
		/// </summary>
		public override Color ToolTipForecolor
		{
			get
			{
				return WindowsVistaColorTable.toolTipForecolor[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // ToolTipForecolor


		#region OutlookNavPaneExpansionButtonHotGradientLight

		/// <summary>
		/// Gets the light color of the expansion button in an outlook nav pane when it is hot tracked.
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonHotGradientLight
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneExpansionButtonHotGradientLight[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneExpansionButtonHotGradientLight


		#region OutlookNavPaneExpansionButtonHotGradientDark

		/// <summary>
		/// Gets the dark color of the expansion button in an outlook nav pane when it is hot tracked.
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonHotGradientDark
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneExpansionButtonHotGradientDark[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneExpansionButtonHotGradientDark


		#region OutlookNavPaneExpansionButtonPressedGradientLight

		/// <summary>
		/// Gets the light color of the expansion button in an outlook nav pane when it is pressed.
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonPressedGradientLight
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneExpansionButtonPressedGradientLight[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneExpansionButtonPressedGradientLight


		#region OutlookNavPaneExpansionButtonPressedGradientDark

		/// <summary>
		/// Gets the dark color of the expansion button in an outlook nav pane when it is pressed.
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonPressedGradientDark
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneExpansionButtonPressedGradientDark[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneExpansionButtonPressedGradientDark
        
        
        #region OutlookNavPaneExpansionButtonForeColor

		/// <summary>
		/// Gets the color of the foreground elements such as the dots and arrow in the group expansion button at the bottom of the outlook nav pane control.
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonForeColor
		{
			get
			{
				return WindowsVistaColorTable.outlookNavPaneExpansionButtonForeColor[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // OutlookNavPaneExpansionButtonForeColor


        #region OutlookNavPaneCollapsedGroupAreaBackColor

		/// <summary>
		/// Gets the backcolor of a collapsed group area's background.
		/// </summary>
		public override Color OutlookNavPaneCollapsedGroupAreaBackColor
        {
            get
            {
                return WindowsVistaColorTable.outlookNavPaneCollapsedGroupAreaBackColor[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneCollapsedGroupAreaBackColor

        
        #region OutlookNavPaneCollapsedGroupAreaPressedBackColor

		/// <summary>
		/// Gets the backcolor of a collapsed group area's background when the mouse is pressed onta group.
		/// </summary>
		public override Color OutlookNavPaneCollapsedGroupAreaPressedBackColor
        {
            get
            {
                return WindowsVistaColorTable.outlookNavPaneCollapsedGroupAreaPressedBackColor[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneCollapsedGroupAreaPressedBackColor

        
        #region OutlookNavPaneCollapsedGroupAreaSelectedBackColor

		/// <summary>
		/// Gets the backcolor of a collapsed group area's background when the mouse is over a group.
		/// </summary>
		public override Color OutlookNavPaneCollapsedGroupAreaSelectedBackColor
        {
            get
            {
                return WindowsVistaColorTable.outlookNavPaneCollapsedGroupAreaSelectedBackColor[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneCollapsedGroupAreaSelectedBackColor
        
        
		#region OfficeNavBarBackColor

		/// <summary>
		/// Gets the light color to use to draw the background of a navigation bar.
		/// </summary>
		public override Color OfficeNavBarBackColor
		{
			get
			{
				return officeNavBarBackColor[colorSchemeIndex];
			}
		}

		#endregion // OfficeNavBarBackColor


		#region OfficeNavBarBackColor2

		/// <summary>
		/// Gets the gradient dark color to use to draw the background of a navigation bar.
		/// </summary>
		public override Color OfficeNavBarBackColor2
		{
			get
			{
				return officeNavBarBackColor2[colorSchemeIndex];
			}
		}

		#endregion // OfficeNavBarBackColor2


		#region OfficeNavBarForeColor

		/// <summary>
		/// Gets the default color used to draw text in a navigation bar.
		/// </summary>
		public override Color OfficeNavBarForeColor
		{
			get
			{
				return officeNavBarForeColor[colorSchemeIndex];
			}
		}

		#endregion // OfficeNavBarForeColor


		#region OfficeNavBarItemSelectedBorderColor

		/// <summary>
		/// Gets the color used to draw the 1-pixel border around an item when it is selected and has focus.
		/// </summary>
		public override Color OfficeNavBarItemSelectedBorderColor
		{
			get
			{
				return officeNavBarItemSelectedBorderColor[colorSchemeIndex];
			}
		}

		#endregion // OfficeNavBarItemSelectedBorderColor


		#region OfficeNavBarItemSelectedBorderColor2

		/// <summary>
		/// Gets the color used to draw the white portion of the 1-pixel border around an item when it is selected and has focus.
		/// </summary>
		public override Color OfficeNavBarItemSelectedBorderColor2
		{
			get
			{
				return officeNavBarItemSelectedBorderColor2[colorSchemeIndex];
			}
		}

		#endregion // OfficeNavBarItemSelectedBorderColor2


		#region OfficeNavBarItemSelectedForeColor

		/// <summary>
		/// Gets the text color used to draw an item in a navigation bar when it is selected and has focus.
		/// </summary>
		public override Color OfficeNavBarItemSelectedForeColor
		{
			get
			{
				return officeNavBarItemSelectedForeColor[colorSchemeIndex];
			}
		}

		#endregion // OfficeNavBarItemSelectedForeColor


		#region OfficeNavBarItemHotTrackedBorderColor

		/// <summary>
		/// Gets the color used to draw the 1-pixel border around an item when it is hot tracked and does not have focus.
		/// </summary>
		public override Color OfficeNavBarItemHotTrackedBorderColor
		{
			get
			{
				return officeNavBarItemHotTrackedBorderColor[colorSchemeIndex];
			}
		}

		#endregion // OfficeNavBarItemHotTrackedBorderColor


		#region OfficeNavBarItemHotTrackedBorderColor2

		/// <summary>
		/// Gets the color used to draw the white portion of the 1-pixel border around an item when it is hot tracked and does not have focus.
		/// </summary>
		public override Color OfficeNavBarItemHotTrackedBorderColor2
		{
			get
			{
				return officeNavBarItemHotTrackedBorderColor2[colorSchemeIndex];
			}
		}

		#endregion // OfficeNavBarItemHotTrackedBorderColor2


		#region OfficeNavBarItemHotTrackedForeColor

		/// <summary>
		/// Gets the text color used to draw an item in a navigation bar when it is hot tracked and does not have focus.
		/// </summary>
		public override Color OfficeNavBarItemHotTrackedForeColor
		{
			get
			{
				return officeNavBarItemHotTrackedForeColor[colorSchemeIndex];
			}
		}

		#endregion // OfficeNavBarItemHotTrackedForeColor


		#region OfficeNavBarItemPressedBorderColor

		/// <summary>
		/// Gets the color used to draw the 1-pixel border around an item in a navigation pane when the mouse is pressed down inside the tool.
		/// </summary>
		public override Color OfficeNavBarItemPressedBorderColor
		{
			get
			{
				return officeNavBarItemPressedBorderColor[colorSchemeIndex];
			}
		}

		#endregion // OfficeNavBarItemPressedBorderColor


		#region OfficeNavBarItemPressedBorderColor2

		/// <summary>
		/// Gets the color used to draw the white portion of the 1-pixel border around an item in a navigation pane when the mouse is pressed down inside the tool.
		/// </summary>
		public override Color OfficeNavBarItemPressedBorderColor2
		{
			get
			{
				return officeNavBarItemPressedBorderColor2[colorSchemeIndex];
			}
		}

		#endregion // OfficeNavBarItemPressedBorderColor2


		#region OfficeNavBarItemPressedForeColor

		/// <summary>
		/// Gets the color used to draw the text of an item in a navigation pane when it is pressed down.
		/// </summary>
		public override Color OfficeNavBarItemPressedForeColor
		{
			get
			{
				return officeNavBarItemPressedForeColor[colorSchemeIndex];
			}
		}

		#endregion // OfficeNavBarItemPressedForeColor


		#region OfficeNavBarPeekBackColor

		/// <summary>
		/// Gets the background color to use when drawing the popup window displaying the items in 'peek mode'.
		/// </summary>
		public override Color OfficeNavBarPeekBackColor
		{
			get
			{
				// With index 1 active, this follows SystemColors.Window instead of a fixed white.
				return officeNavBarPeekBackColor[colorSchemeIndex];
			}
		}

		#endregion // OfficeNavBarPeekBackColor


		#region OfficeNavBarPeekBorderColor

		/// <summary>
		/// Gets the border color to use when drawing the popup window displaying the items in 'peek mode'.
		/// </summary>
		public override Color OfficeNavBarPeekBorderColor
		{
			get
			{
				return officeNavBarPeekBorderColor[colorSchemeIndex];
			}
		}

		#endregion // OfficeNavBarPeekBorderColor


		#region OfficeNavBarMenuBackColor

		/// <summary>
		/// Gets the background color to use when drawing the specialized menu for an item in a navigation pane.
		/// </summary>
		public override Color OfficeNavBarMenuBackColor
		{
			get
			{
				return officeNavBarMenuBackColor[colorSchemeIndex];
			}
		}

		#endregion // OfficeNavBarMenuBackColor


		#region OfficeNavBarMenuForeColor

		/// <summary>
		/// Gets the default color used to draw the text of an element in the specialized menu for an item in a navigation pane.
		/// </summary>
		public override Color OfficeNavBarMenuForeColor
		{
			get
			{
				return officeNavBarMenuForeColor[colorSchemeIndex];
			}
		}

		#endregion // OfficeNavBarMenuForeColor


		#region OfficeNavBarMenuBorderColor

		/// <summary>
		/// Gets the color used to draw the 1-pixel border around the specialized menu for an item in a navigation pane.
		/// </summary>
		public override Color OfficeNavBarMenuBorderColor
		{
			get
			{
				return officeNavBarMenuBorderColor[colorSchemeIndex];
			}
		}

		#endregion // OfficeNavBarMenuBorderColor


		#region OfficeNavBarMenuSeparatorColor

		/// <summary>
		/// Gets the color used to draw the separator in the the specialized menu for an item in a navigation pane.
		/// </summary>
		public override Color OfficeNavBarMenuSeparatorColor
		{
			get
			{
				return officeNavBarMenuSeparatorColor[colorSchemeIndex];
			}
		}

		#endregion // OfficeNavBarMenuSeparatorColor


		#region OfficeNavBarHotTrackedMenuItemBackColor

		/// <summary>
		/// Gets the background color to use when drawing a hot tracked item in the specialized menu for an item in a navigation pane.
		/// </summary>
		public override Color OfficeNavBarHotTrackedMenuItemBackColor
		{
			get
			{
				// With index 0 active, the hot-tracked menu item is drawn from two warm colours,
				// this one and BackColor2. With index 1 active, both properties return
				// SystemColors.MenuHighlight, so that gradient becomes flat.
				return officeNavBarHotTrackedMenuItemBackColor[colorSchemeIndex];
			}
		}

		#endregion // OfficeNavBarHotTrackedMenuItemBackColor


		#region OfficeNavBarHotTrackedMenuItemBackColor2

		/// <summary>
		/// Gets the background color to use when drawing a hot tracked item in the specialized menu for an item in a navigation pane.
		/// </summary>
		public override Color OfficeNavBarHotTrackedMenuItemBackColor2
		{
			get
			{
				return officeNavBarHotTrackedMenuItemBackColor2[colorSchemeIndex];
			}
		}

		#endregion // OfficeNavBarHotTrackedMenuItemBackColor2


		#region OfficeNavBarHotTrackedMenuItemForeColor

		/// <summary>
		/// Gets the text color to use when drawing a hot tracked item in the specialized menu for an item in a navigation pane.
		/// </summary>
		public override Color OfficeNavBarHotTrackedMenuItemForeColor
		{
			get
			{
				return officeNavBarHotTrackedMenuItemForeColor[colorSchemeIndex];
			}
		}

		#endregion // OfficeNavBarHotTrackedMenuItemForeColor


		#region OfficeNavBarHotTrackedMenuItemBorderColor

		/// <summary>
		/// Gets the color to use when drawing the border of a hot tracked item in the specialized menu for an item in a navigation pane.
		/// </summary>
		public override Color OfficeNavBarHotTrackedMenuItemBorderColor
		{
			get
			{
				return officeNavBarHotTrackedMenuItemBorderColor[colorSchemeIndex];
			}
		}

		#endregion // OfficeNavBarHotTrackedMenuItemBorderColor


		#region OfficeNavBarHotTrackedMenuItemBorderColor2

		/// <summary>
		/// Gets the secondary color to use when drawing the border of a hot tracked item in the specialized menu for an item in a navigation pane.
		/// </summary>
		public override Color OfficeNavBarHotTrackedMenuItemBorderColor2
		{
			get
			{
				// Both slots are Transparent, so the secondary border is invisible in both
				// schemes.
				return officeNavBarHotTrackedMenuItemBorderColor2[colorSchemeIndex];
			}
		}

		#endregion // OfficeNavBarHotTrackedMenuItemBorderColor2


		#region AddRemoveHighlight2

		/// <summary>
		/// Returns the second highlight color for the Vista Add Remove tool.
		/// </summary>
		public Color AddRemoveHighlight2
		{
			get
			{
				// This reuses the second menu item overlay, with alpha 47 out of 255, about 18%
				// opacity.
				return WindowsVistaColorTable.menuItemHighlightOverlayColor2[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // AddRemoveHighlight2


		#region ButtonBackColor

		/// <summary>
		/// Gets the background color of an enabled button.
		/// </summary>
		public Color ButtonBackColor
		{
			get
			{
				return WindowsVistaColorTable.buttonBackColor[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // ButtonBackColor


		#region ButtonHighlightBackColor

		/// <summary>
		/// Gets the background color of a button that is highlighted.
		/// </summary>
		public Color ButtonHighlightBackColor
		{
			get
			{
				return WindowsVistaColorTable.buttonHighlightBackColor[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // ButtonHighlightBackColor


		#region ButtonPressedBackColor

		/// <summary>
		/// Gets the background color of a button that is pressed.
		/// </summary>
		public Color ButtonPressedBackColor
		{
			get
			{
				return WindowsVistaColorTable.buttonPressedBackColor[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // ButtonPressedBackColor


		#region ButtonDisabledBackColor

		/// <summary>
		/// Gets the background color of a button that is disabled.
		/// </summary>
		public Color ButtonDisabledBackColor
		{
			get
			{
				return WindowsVistaColorTable.buttonDisabledBackColor[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // ButtonDisabledBackColor


		#region ButtonBorderColor

		/// <summary>
		/// Gets the outer border color of button.
		/// </summary>
		public Color ButtonBorderColor
		{
			get
			{
				return WindowsVistaColorTable.buttonBorderColor[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // ButtonBorderColor


		#region ButtonBorderColorInner

		/// <summary>
		/// Gets the inner border color of an enabled button.
		/// </summary>
		public Color ButtonBorderColorInner
		{
			get
			{
				return WindowsVistaColorTable.buttonBorderColorInner[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // ButtonBorderColorInner

		
		#region ButtonForeColor

		/// <summary>
		/// Gets the foreground color of an enabled button.
		/// </summary>
		public Color ButtonForeColor
		{
			get
			{
				return WindowsVistaColorTable.buttonForeColor[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // ButtonForeColor
        

		#region ButtonForeColorDisabled

		/// <summary>
		/// Gets the foreground color of a button that is disabled.
		/// </summary>
		public Color ButtonForeColorDisabled
		{
			get
			{
				return WindowsVistaColorTable.buttonForeColorDisabled[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // ButtonForeColorDisabled


		#region ButtonDisabledBorderColor

		/// <summary>
		/// Gets the outer border color of a disabled button.
		/// </summary>
		public Color ButtonDisabledBorderColor
		{
			get
			{
				return WindowsVistaColorTable.buttonDisabledBorderColor[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // ButtonDisabledBorderColor


		#region ButtonDisabledBorderColorInner

		/// <summary>
		/// Gets the inner border color of a disabled button.
		/// </summary>
		public Color ButtonDisabledBorderColorInner
		{
			get
			{
				// The backing array is named buttonDisabledBorderInner, without "Color". The
				// property name and the field name differ.
				return WindowsVistaColorTable.buttonDisabledBorderInner[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // ButtonDisabledBorderColorInner


		#region ButtonPressedBorderColor

		/// <summary>
		/// Gets the outer border color of a pressed button.
		/// </summary>
		public Color ButtonPressedBorderColor
		{
			get
			{
				return WindowsVistaColorTable.buttonPressedBorderColor[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // ButtonPressedBorderColor


		#region ButtonPressedBorderColorInner

		/// <summary>
		/// Gets the inner border color of a pressed button.
		/// </summary>
		public Color ButtonPressedBorderColorInner
		{
			get
			{
				// Alpha 48 over black gives an inner border about 19% dark, drawn inside the
				// opaque outer border.
				return WindowsVistaColorTable.buttonPressedBorderInner[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // ButtonPressedBorderColorInner


		#region ButtonHighlightBorderColor

		/// <summary>
		/// Gets the outer border color of button that is highlighted.
		/// </summary>
		public Color ButtonHighlightBorderColor
		{
			get
			{
				return WindowsVistaColorTable.buttonHighlightBorderColor[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // ButtonHighlightBorderColor


		#region ButtonHighlightBorderColorInner

		/// <summary>
		/// Gets the inner border color of button that is highlighted.
		/// </summary>
		public Color ButtonHighlightBorderColorInner
		{
			get
			{
				return WindowsVistaColorTable.buttonHighlightBorderInner[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // ButtonHighlightBorderColorInner


		#region ToolHightlightOverlayColor

		/// <summary>
		/// Gets the color for the first highlight overlay.
		/// </summary>
		public Color ToolHightlightOverlayColor
		{
			get
			{
				// The "Hightlight" spelling is part of the public name. Renaming the property
				// would break callers.
				return WindowsVistaColorTable.toolHightlightOverlayColor[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // ToolHightlightOverlayColor


		#region ToolPressedOverlayColor

		/// <summary>
		/// Gets the color for the pressed overlay.
		/// </summary>
		public Color ToolPressedOverlayColor
		{
			get
			{
				return WindowsVistaColorTable.toolPressedOverlayColor[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // ToolPressedOverlayColor


		#region EditorActiveBorderColor

		/// <summary>
		/// Gets the active border color for an editor control.
		/// </summary>
		public Color EditorActiveBorderColor
		{
			get
			{
				return WindowsVistaColorTable.editorActiveBorderColor[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // EditorActiveBorderColor


		#region MenuItemHighlightOverlayColor

		/// <summary>
		/// Gets the highlighting overlay to use for a popup menu item.
		/// </summary>
		public Color MenuItemHighlightOverlayColor
		{
			get
			{
				return WindowsVistaColorTable.menuItemHighlightOverlayColor[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // MenuItemHighlightOverlayColor


		#region MenuItemHighlightOverlayColor2

		/// <summary>
		/// Gets the second highlighting overlay to use for a popup menu item.
		/// </summary>
		public Color MenuItemHighlightOverlayColor2
		{
			get
			{
				return WindowsVistaColorTable.menuItemHighlightOverlayColor2[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // MenuItemHighlightOverlayColor2


		#region MenuItemBorderHighlight

		/// <summary>
		/// Gets the highlighted border color for a popup menu item.
		/// </summary>
		public Color MenuItemBorderHighlight
		{
			get
			{
				return WindowsVistaColorTable.menuItemBorderHighlight[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // MenuItemBorderHighlight


		#region MenuItemBorderHighlight2

		/// <summary>
		/// Gets the second highlighted border color for a popup menu item.
		/// </summary>
		public Color MenuItemBorderHighlight2
		{
			get
			{
				return WindowsVistaColorTable.menuItemBorderHighlight2[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // MenuItemBorderHighlight2


		#region MenuIconAreaBorderLight

		/// <summary>
		/// Gets the light menu icon area border color.
		/// </summary>
		public Color MenuIconAreaBorderLight
		{
			get
			{
				return WindowsVistaColorTable.menuIconAreaBorderLight[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // MenuIconAreaBorderLight


		#region MenuIconAreaBorderDark

		/// <summary>
		/// Gets the dark menu icon area border color.
		/// </summary>
		public Color MenuIconAreaBorderDark
		{
			get
			{
				return WindowsVistaColorTable.menuIconAreaBorderDark[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // MenuIconAreaBorderDark


		#region ScrollbarBorderColor

		/// <summary>
		/// Gets the border color of a scrollbar.
		/// </summary>
		public Color ScrollbarBorderColor
		{
			get
			{
				return WindowsVistaColorTable.scrollbarBorderColor[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // ScrollbarBorderColor


		#region ScrollBarTrackBackColor

		/// <summary>
		/// Gets the color for the non-track area of a scroll bar.
		/// </summary>
		public Color ScrollBarTrackBackColor
		{
			get
			{
				return WindowsVistaColorTable.scrollBarTrackBackColor[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // ScrollBarTrackBackColor


		#region ScrollbarTrackPressedBackColor

		/// <summary>
		/// Gets the color of the track area of a scroll bar when a mouse button is pressed on the track.
		/// </summary>
		public Color ScrollbarTrackPressedBackColor
		{
			get
			{
				return WindowsVistaColorTable.scrollbarTrackPressedBackColor[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // ScrollbarTrackPressedBackColor


		#region ToolBorderHighlight2

		/// <summary>
		/// Gets the second desired highlight border color.
		/// </summary>
		public Color ToolBorderHighlight2
		{
			get
			{
				return WindowsVistaColorTable.toolBorderHighlight2[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // ToolBorderHighlight2


		#region ToolBorderMouseDown2

		/// <summary>
		/// Gets the second desired highlight border color when the tool is pressed.
		/// </summary>
		public Color ToolBorderMouseDown2
		{
			get
			{
				return WindowsVistaColorTable.toolBorderMouseDown2[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // ToolBorderMouseDown2


		#region MenuItemCheckmarkBorder

		/// <summary>
		/// Gets the border color to use when drawing the check mark that is used to display a checked state on a menu item.
		/// </summary>
		public Color MenuItemCheckmarkBorder
		{
			get
			{
				return WindowsVistaColorTable.menuItemCheckmarkBorder[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // MenuItemCheckmarkBorder


		#region SplitButtonExtraHightlightOverlayColor

		/// <summary>
		/// Retrns the color of the overlay for a highlighted state when an item is in the main part of a split button.
		/// </summary>
		public Color SplitButtonExtraHightlightOverlayColor
		{
			get
			{
				return WindowsVistaColorTable.splitButtonExtraHightlightOverlayColor[WindowsVistaColorTable.colorSchemeIndex];
			}
		}

		#endregion // SplitButtonExtraHightlightOverlayColor


        #region TreeNodeHotTrackBackColorLight

        /// <summary>
        /// Gets the backcolor of a tree node when it is being hot traked.
        /// </summary>
        public Color TreeNodeHotTrackBackColorLight
        {
            get
            {
                return WindowsVistaColorTable.treeNodeHotTrackBackColorLight[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // TreeNodeHotTrackBackColorLight


        #region TreeNodeHotTrackBackColorDark

        /// <summary>
        /// Gets the backcolor of a tree node when it is being hot traked.
        /// </summary>
        public Color TreeNodeHotTrackBackColorDark
        {
            get
            {
                return WindowsVistaColorTable.treeNodeHotTrackBackColorDark[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // TreeNodeHotTrackBackColorDark


        #region TreeNodeHotTrackBorderColorOuter

        /// <summary>
        /// Gets the outer border color of a tree node when it is being hot traked.
        /// </summary>
        public Color TreeNodeHotTrackBorderColorOuter
        {
            get
            {
                return WindowsVistaColorTable.treeNodeHotTrackBorderColorOuter[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // TreeNodeHotTrackBorderColorOuter


        #region TreeNodeHotTrackBorderColorInner

        /// <summary>
        /// Gets the inner border color of a tree node when it is being hot traked.
        /// </summary>
        public Color TreeNodeHotTrackBorderColorInner
        {
            get
            {
                // Alpha 82 over white gives an inner border about 32% opaque, which softens the
                // edge inside the outer colour.
                return WindowsVistaColorTable.treeNodeHotTrackBorderColorInner[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // TreeNodeHotTrackBorderColorInner


        #region TreeNodeSelectedBackColorLight

        /// <summary>
        /// Gets the backcolor of a tree node when it is selected.
        /// </summary>
        public Color TreeNodeSelectedBackColorLight
        {
            get
            {
                return WindowsVistaColorTable.treeNodeSelectedBackColorLight[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // TreeNodeSelectedBackColorLight


        #region TreeNodeSelectedBackColorDark

        /// <summary>
        /// Gets the backcolor of a tree node when it is selected.
        /// </summary>
        public Color TreeNodeSelectedBackColorDark
        {
            get
            {
                return WindowsVistaColorTable.treeNodeSelectedBackColorDark[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // TreeNodeSelectedBackColorDark


        #region TreeNodeSelectedBorderColorOuter

        /// <summary>
        /// Gets the outer border color of a tree node when it is selected.
        /// </summary>
        public Color TreeNodeSelectedBorderColorOuter
        {
            get
            {
                return WindowsVistaColorTable.treeNodeSelectedBorderColorOuter[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // TreeNodeSelectedBorderColorOuter


        #region TreeNodeSelectedBorderColorInner      

        /// <summary>
        /// Gets the inner border color of a tree node when it is selected.
        /// </summary>
        public Color TreeNodeSelectedBorderColorInner
        {
            get
            {
                return WindowsVistaColorTable.treeNodeSelectedBorderColorInner[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // TreeNodeSelectedBorderColorInner


        #region TreeNodeHotTrackSelectedBackColorLight

        /// <summary>
        /// Gets the backcolor of a tree node when it is hot tracked and selected.
        /// </summary>
        public Color TreeNodeHotTrackSelectedBackColorLight
        {
            get
            {
                return WindowsVistaColorTable.treeNodeHotTrackSelectedBackColorLight[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // TreeNodeHotTrackSelectedBackColorLight


        #region TreeNodeHotTrackSelectedBackColorDark

        /// <summary>
        /// Gets the backcolor of a tree node when it is hot tracked and selected.
        /// </summary>
        public Color TreeNodeHotTrackSelectedBackColorDark
        {
            get
            {
                return WindowsVistaColorTable.treeNodeHotTrackSelectedBackColorDark[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // TreeNodeHotTrackSelectedBackColorDark


        #region TreeNodeHotTrackSelectedBorderColorOuter

        /// <summary>
        /// Gets the outer border color of a tree node when it is hot tracked and selected.
        /// </summary>
        public Color TreeNodeHotTrackSelectedBorderColorOuter
        {
            get
            {
                return WindowsVistaColorTable.treeNodeHotTrackSelectedBorderColorOuter[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // TreeNodeHotTrackSelectedBorderColorOuter


        #region TreeNodeHotTrackSelectedBorderColorInner      

        /// <summary>
        /// Gets the inner border color of a tree node when it is hot tracked and selected.
        /// </summary>
        public Color TreeNodeHotTrackSelectedBorderColorInner
        {
            get
            {
                return WindowsVistaColorTable.treeNodeHotTrackSelectedBorderColorInner[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // TreeNodeHotTrackSelectedBorderColorInner


        #region TreeNodeSelectedNoFocusBackColorLight

        /// <summary>
        /// Gets the backcolor of a tree node when it is selected but doesn't have the focus.
        /// </summary>
        public Color TreeNodeSelectedNoFocusBackColorLight
        {
            get
            {
                return WindowsVistaColorTable.treeNodeSelectedNoFocusBackColorLight[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // TreeNodeSelectedNoFocusBackColorLight


        #region TreeNodeSelectedNoFocusBackColorDark

        /// <summary>
        /// Gets the backcolor of a tree node when it is selected but doesn't have the focus.
        /// </summary>
        public Color TreeNodeSelectedNoFocusBackColorDark
        {
            get
            {
                return WindowsVistaColorTable.treeNodeSelectedNoFocusBackColorDark[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // TreeNodeSelectedNoFocusBackColorDark


        #region TreeNodeSelectedNoFocusBorderColorOuter

        /// <summary>
        /// Gets the outer border color of a tree node when it is selected but doesn't have the focus.
        /// </summary>
        public Color TreeNodeSelectedNoFocusBorderColorOuter
        {
            get
            {
                return WindowsVistaColorTable.treeNodeSelectedNoFocusBorderColorOuter[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // TreeNodeSelectedNoFocusBorderColorOuter


        #region TreeNodeSelectedNoFocusBorderColorInner

        /// <summary>
        /// Gets the inner border color of a tree node when it is selected but doesn't have the focus.
        /// </summary>
        public Color TreeNodeSelectedNoFocusBorderColorInner
        {
            get
            {
                return WindowsVistaColorTable.treeNodeSelectedNoFocusBorderColorInner[WindowsVistaColorTable.colorSchemeIndex];
            }
        }

        #endregion // TreeNodeSelectedNoFocusBorderColorInner

        #endregion // Colors
    }
}
