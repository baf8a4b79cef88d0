using System;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win
{
    /// <summary>
    /// Defines the color scheme of the VisualStudioD UI Elements.
    /// </summary>
    public abstract class VisualStudioBaseColorTable : MicrosoftColorTable
    {

        /// <summary>
        /// Per-instance flag, but the refresh it guards writes into static arrays that every
        /// instance shares. It starts true so the first refresh request fills slot 3 of the
        /// system-derived arrays, which are Color.Empty until then.
        /// </summary>
        internal bool isNonThemeRefreshNeeded = true;

        #region Constructor

        /// <summary>
        /// Both subscriptions attach to static events, so every instance stays subscribed and is
        /// called on each raise. The order matters: the refresh hook is attached first, so it stays
        /// in place even if the preference hook throws.
        /// </summary>
        internal VisualStudioBaseColorTable()
        {
            // The actual recomputation runs only when this shared event is raised.
            // OnUserPreferenceChanged only marks the colors stale.
            Win.MicrosoftColorTable.NonThemeColorsRefreshNeeded += new EventHandler(this.OnRefreshNonThemeColors);

            // Any failure to hook the system preference event is swallowed so construction still
            // succeeds. In that case the flag is never set again after the first refresh, and
            // system color changes are not picked up.
            try
            {
                this.InitUserPreferenceChanged();
            }
            catch
            {
            }
        }

        #endregion //Constructor

        /// <summary>
        /// Maps a theme index onto a color array. For 4-entry arrays, index 4 is redirected to the
        /// blue theme slot and index 5 to slot 3, the system-derived slot. Other indexes pass
        /// through unchanged. An index outside the array throws IndexOutOfRangeException.
        /// </summary>
        internal System.Drawing.Color GetColorAtIndex(Color[] colors, int currentThemeIndex)
        {
            // The color arrays hold 4 entries, so the extra theme indexes are mapped onto them.
            if (colors.Length == 4)
            {
                // Only applied when the array has exactly 4 entries. A longer array would be
                // indexed at 4 or 5 directly.
                if (currentThemeIndex == 4)
                    currentThemeIndex = VisualStudio2005ColorTable.BLUE_THEME;

                // Theme 5 shares slot 3 with theme 3, so it also gets the colors computed in
                // OnRefreshNonThemeColors.
                if (currentThemeIndex == 5)
                    currentThemeIndex = 3;
            }

            // No range check: a negative index, or an index of 4 or more that is not remapped,
            // throws here.
            return colors[currentThemeIndex];
        }

        // Hooks into the system event that tells us when the user preferences have changed,
        // so the non-theme colors get refreshed the next time they are requested.
        //
        private void InitUserPreferenceChanged()
        {
            // SystemEvents holds this handler through a static event, so the instance stays
            // reachable for as long as the subscription exists.
            Microsoft.Win32.SystemEvents.UserPreferenceChanged += new Microsoft.Win32.UserPreferenceChangedEventHandler(this.OnUserPreferenceChanged);
        }

        /// <summary>
        /// Only the Color category marks the cached colors stale. Other categories, such as fonts
        /// or desktop changes, leave the flag untouched.
        /// </summary>
        private void OnUserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
        {
            // This does not recompute anything. It only arms the flag so that the next
            // NonThemeColorsRefreshNeeded raise rebuilds slot 3.
            if (e.Category == Microsoft.Win32.UserPreferenceCategory.Color)
                this.isNonThemeRefreshNeeded = true;
        }

        /// <summary>
        /// Rebuilds slot 3 of the shared color arrays from the current system colors. It runs at
        /// most once per stale period, gated by isNonThemeRefreshNeeded.
        /// </summary>
        internal virtual void OnRefreshNonThemeColors(object sender, System.EventArgs e)
        {
            // Without this guard, every raise of the shared event would repeat all the blending
            // work, even when nothing changed.
            if (!this.isNonThemeRefreshNeeded)
                return;

            // The flag is cleared before any recomputation. If a later line throws, the remaining
            // slots keep their old values and no retry happens until the next color preference
            // change.
            this.isNonThemeRefreshNeeded = false;


            // ToolbarGradientLight
            VisualStudioBaseColorTable.toolbarGradientLight[3] = CombineRgbColors(SystemColors.Window, 0.80m, SystemColors.Control, 0.20m);


            // ToolbarGradientDark
            VisualStudioBaseColorTable.toolbarGradientDark[3] = CombineRgbColors(SystemColors.Window, 0.16m, SystemColors.Control, 0.84m);


            // MainMenuBarGradientLight
            VisualStudioBaseColorTable.mainMenuBarGradientLight[3] = CombineRgbColors
                (SystemColors.Window, 0.80m, SystemColors.Control, 0.20m);


            // MainMenuBarGradientDark
            VisualStudioBaseColorTable.mainMenuBarGradientDark[3] = SystemColors.Control;


            // DockAreaGradientLight
            VisualStudioBaseColorTable.dockAreaGradientLight[3] = CombineRgbColors
                (SystemColors.Window, 0.80m, SystemColors.Control, 0.20m);


            // DockAreaGradientDark
            VisualStudioBaseColorTable.dockAreaGradientDark[3] = SystemColors.Control;


            // QuickCustomizeGradientLight
            VisualStudioBaseColorTable.quickCustomizeGradientLight[3] = CombineRgbColors
                (SystemColors.Window, 0.80m, SystemColors.ControlDark, 0.20m);


            // QuickCustomizeGradientDark
            VisualStudioBaseColorTable.quickCustomizeGradientDark[3] = SystemColors.ControlDark;


            // PopupMenuToolOpenGradientLight
            VisualStudioBaseColorTable.popupMenuToolOpenGradientLight[3] = CombineRgbColors(SystemColors.Window, 0.855m, SystemColors.Control, 0.145m);


            // PopupMenuToolOpenGradientDark
            VisualStudioBaseColorTable.popupMenuToolOpenGradientDark[3] = CombineRgbColors(SystemColors.Window, 0.58m, SystemColors.Control, 0.42m);


            // MenuIconAreaExpandedGradientLight
            VisualStudioBaseColorTable.menuIconAreaExpandedGradientLight[3] = CombineRgbColors(SystemColors.Window, 0.40m, SystemColors.Control, 0.60m);

            // MenuIconAreaExpandedGradientDark
            VisualStudioBaseColorTable.menuIconAreaExpandedGradientDark[3] = CombineRgbColors(SystemColors.Window, 0.09m, SystemColors.Control, 0.91m);

            // MenuIconAreaGradientLight
            VisualStudioBaseColorTable.menuIconAreaGradientLight[3] = CombineRgbColors(SystemColors.Window, 0.855m, SystemColors.Control, 0.145m);

            // MenuIconAreaGradientDark
            VisualStudioBaseColorTable.menuIconAreaGradientDark[3] = CombineRgbColors(SystemColors.Window, 0.075m, SystemColors.Control, 0.925m);

            // MenuExpandButtonGradientLight
            VisualStudioBaseColorTable.menuExpandButtonGradientLight[3] = CombineRgbColors(SystemColors.Window, 0.86m, SystemColors.Control, 0.14m);

            // MenuExpandButtonGradientDark
            VisualStudioBaseColorTable.menuExpandButtonGradientDark[3] = CombineRgbColors(SystemColors.Window, 0.525m, SystemColors.Control, 0.475m);

            // DroppedBackColor
            VisualStudioBaseColorTable.menuDroppedBackColor[3] = CombineRgbColors(SystemColors.Control, 0.145m, SystemColors.Window, 0.855m);


            // HighlightPressedGradientLight
            VisualStudioBaseColorTable.highlightPressedGradientLight[3] = XPItemColor.HighlightMouseDown;


            // HighlightPressedGradientDark
            VisualStudioBaseColorTable.highlightPressedGradientDark[3] = XPItemColor.HighlightMouseDown;


            // HighlightMouseDownGradientLight
            VisualStudioBaseColorTable.highlightMouseDownGradientLight[3] = XPItemColor.HighlightMouseDown;


            // HighlightMouseDownGradientDark
            VisualStudioBaseColorTable.highlightMouseDownGradientDark[3] = XPItemColor.HighlightMouseDown;


            // HighlightNotPressedGradientLight
            VisualStudioBaseColorTable.highlightNotPressedGradientLight[3] = XPItemColor.HighlightMouseOver;


            // HighlightNotPressedGradientDark
            VisualStudioBaseColorTable.highlightNotPressedGradientDark[3] = XPItemColor.HighlightMouseOver;


            // HighlightQuickCustomizeGradientLight
            System.Drawing.Color lightGradientColor = CombineRgbColors
                (SystemColors.Window, 0.7m, SystemColors.Highlight, 0.3m);

            // The same blended value is used for both the light and dark slots, so this gradient
            // renders as a flat color in slot 3.
            VisualStudioBaseColorTable.highlightQuickCustomizeGradientLight[3] = lightGradientColor;


            // HighlightQuickCustomizeGradientDark
            VisualStudioBaseColorTable.highlightQuickCustomizeGradientDark[3] = lightGradientColor;


            // HighlightQuickCustomizeFloating
            VisualStudioBaseColorTable.highlightQuickCustomizeFloating[3] = XPItemColor.HighlightMouseOver;


            // HighlightPopupMenuItem
            VisualStudioBaseColorTable.highlightPopupMenuItem[3] = XPItemColor.HighlightMouseOver;


            // PressedGradientLight
            VisualStudioBaseColorTable.pressedGradientLight[3] = XPItemColor.HighlightStateToolPressed;


            // PressedGradientDark
            VisualStudioBaseColorTable.pressedGradientDark[3] = XPItemColor.HighlightStateToolPressed;


            // AddRemoveHighlight
            VisualStudioBaseColorTable.addRemoveHighlight[3] = XPItemColor.HighlightMouseOver;


            // AddRemoveOpenHighlight
            VisualStudioBaseColorTable.addRemoveOpenHighlight[3] = CombineRgbColors
                (SystemColors.Control, 0.86m, SystemColors.Window, 0.14m);


            // ToolbarUnderline
            VisualStudioBaseColorTable.toolbarUnderline[3] = CombineRgbColors
                (SystemColors.ControlDark, .70m, SystemColors.Window, .30m);


            // FloatingToolbarCaption
            VisualStudioBaseColorTable.floatingToolbarCaption[3] = SystemColors.ControlDark;


            // FloatingToolbarCaptionText
            VisualStudioBaseColorTable.floatingToolbarCaptionText[3] = SystemColors.ControlLightLight;


            // ToolBorder
            VisualStudioBaseColorTable.toolBorder[3] =
                XPItemColor.HighlightBorder;


            // ToolBorderMouseDown
            VisualStudioBaseColorTable.toolBorderMouseDown[3] = XPItemColor.HighlightBorder;


            // PopupMenuBorder
            VisualStudioBaseColorTable.popupMenuBorder[3] = CombineRgbColors
                (SystemColors.ControlDark, 0.80m, SystemColors.ControlText, 0.20m);


            // GrabHandleDarkSquare
            VisualStudioBaseColorTable.grabHandleDarkSquare[3] = CombineRgbColors
                (SystemColors.ControlDark, 0.75m, SystemColors.Window, 0.25m);


            // GrabHandleLightSquare
            VisualStudioBaseColorTable.grabHandleLightSquare[3] = Color.White;


            // SeparatorLight
            VisualStudioBaseColorTable.separatorLight[3] = Color.White;


            // SeparatorDark
            VisualStudioBaseColorTable.separatorDark[3] = CombineRgbColors
                (SystemColors.ControlDark, 0.70m, SystemColors.Window, 0.30m);


            // ToolbarCornerShadowLight
            VisualStudioBaseColorTable.toolbarCornerShadowLight[3] = CombineRgbColors
                (SystemColors.Control, 0.60m, SystemColors.Window, 0.40m);


            // ToolbarCornerShadowMedium
            VisualStudioBaseColorTable.toolbarCornerShadowMedium[3] = CombineRgbColors
                (SystemColors.Control, 0.10m, SystemColors.Window, 0.40m, SystemColors.ControlDark, 0.50m);


            // ToolbarCornerShadowDark
            VisualStudioBaseColorTable.toolbarCornerShadowDark[3] = CombineRgbColors
                (SystemColors.Control, 0.10m, SystemColors.Window, 0.55m, SystemColors.ControlDark, 0.35m);


            // QuickCustomizeOpenGradientLight
            lightGradientColor = CombineRgbColors
                (SystemColors.Control, 0.42m, SystemColors.Window, 0.48m, SystemColors.Highlight, 0.10m);

            // lightGradientColor is reused here with a new three-color blend (0.42 + 0.48 + 0.10 =
            // 1.00). It no longer holds the quick-customize highlight value.
            VisualStudioBaseColorTable.quickCustomizeOpenGradientLight[3] = lightGradientColor;


            // QuickCustomizeOpenGradientDark
            VisualStudioBaseColorTable.quickCustomizeOpenGradientDark[3] = lightGradientColor;


            // QuickCustomizeOpenFloating
            VisualStudioBaseColorTable.quickCustomizeOpenFloating[3] = CombineRgbColors
                (SystemColors.Control, 0.84m, SystemColors.Window, 0.16m);


            // ToolbarMenuItemCheckmark
            VisualStudioBaseColorTable.menuItemCheckmark[3] = XPItemColor.HighlightStateToolPressed;


            // ToolbarMenuItemCheckmarkHighlight
            VisualStudioBaseColorTable.menuItemCheckmarkHighlight[3] = XPItemColor.HighlightMouseOver;


            // TearawayStrip
            VisualStudioBaseColorTable.tearawayStrip[3] = CombineRgbColors
                (SystemColors.Control, 0.84m, SystemColors.Window, 0.16m);


            // FloatingControlContainerToolbar
            VisualStudioBaseColorTable.floatingControlContainerToolbar[3] = CombineRgbColors
                (SystemColors.Control, 0.86m, SystemColors.Window, 0.14m);


            // OutlookNavPaneSelectedGroupHeaderGradientLight
            VisualStudioBaseColorTable.outlookNavPaneSelectedGroupHeaderGradientLight[3] = XPItemColor.HighlightStateToolPressed;


            // OutlookNavPaneSelectedGroupHeaderGradientDark
            VisualStudioBaseColorTable.outlookNavPaneSelectedGroupHeaderGradientDark[3] = XPItemColor.HighlightStateToolPressed;


            // OutlookNavPaneHotGroupHeaderGradientLight
            VisualStudioBaseColorTable.outlookNavPaneHotGroupHeaderGradientLight[3] = XPItemColor.HighlightMouseOver;


            // OutlookNavPaneHotGroupHeaderGradientDark
            VisualStudioBaseColorTable.outlookNavPaneHotGroupHeaderGradientDark[3] = XPItemColor.HighlightMouseOver;


            // OutlookNavPanePressedGroupHeaderGradientLight
            VisualStudioBaseColorTable.outlookNavPanePressedGroupHeaderGradientLight[3] = XPItemColor.HighlightMouseDown;


            // OutlookNavPanePressedGroupHeaderGradientDark
            VisualStudioBaseColorTable.outlookNavPanePressedGroupHeaderGradientDark[3] = XPItemColor.HighlightMouseDown;


            // OutlookNavPanePressedOverflowButtonGradientLight
            VisualStudioBaseColorTable.outlookNavPanePressedOverflowButtonGradientLight[3] = XPItemColor.HighlightMouseDown;


            // OutlookNavPanePressedOverflowButtonGradientDark
            VisualStudioBaseColorTable.outlookNavPanePressedOverflowButtonGradientDark[3] = XPItemColor.HighlightMouseDown;


            // OutlookNavPaneHotOverflowButtonGradientLight
            VisualStudioBaseColorTable.outlookNavPaneHotOverflowButtonGradientLight[3] = XPItemColor.HighlightMouseOver;


            // OutlookNavPaneHotOverflowButtonGradientDark
            VisualStudioBaseColorTable.outlookNavPaneHotOverflowButtonGradientDark[3] = XPItemColor.HighlightMouseOver;


            // OutlookNavPaneSelectedOverflowButtonGradientLight
            VisualStudioBaseColorTable.outlookNavPaneSelectedOverflowButtonGradientLight[3] = XPItemColor.HighlightStateToolPressed;


            // Outlook NavPane OverflowButton GradientDark
            VisualStudioBaseColorTable.outlookNavPaneSelectedOverflowButtonGradientDark[3] = XPItemColor.HighlightStateToolPressed;


            // OutlookNavPaneLabelItemGradientLight
            VisualStudioBaseColorTable.outlookNavPaneLabelItemGradientLight[3] = VisualStudioBaseColorTable.toolbarGradientLight[3];


            // ToolboxGroupHeaderGradientLight
            VisualStudioBaseColorTable.toolboxGroupHeaderGradientLight[3] = SystemColors.ControlDark;


            // ToolboxGroupHeaderBackColor
            VisualStudioBaseColorTable.toolboxGroupHeaderBackColor[3] = SystemColors.Control;


            // ToolboxItemAreaGradientDark
            VisualStudioBaseColorTable.toolboxItemAreaGradientDark[3] = SystemColors.ControlDark;


            // ToolboxItemAreaGradientLight
            VisualStudioBaseColorTable.toolboxItemAreaGradientLight[3] = SystemColors.ControlLightLight;


            // ToolboxItemCheckedBackColor
            VisualStudioBaseColorTable.toolboxItemCheckedBackColor[3] = CombineRgbColors
                (SystemColors.Control, 0.84m, SystemColors.Window, 0.16m);


            // ToolboxItemHotTrackingBackColor
            VisualStudioBaseColorTable.toolboxItemHotTrackingBackColor[3] = CombineRgbColors
                (SystemColors.Highlight, 0.29m, SystemColors.Window, 0.71m);


            // ToolboxItemHotTrackingAndCheckedBackColor
            VisualStudioBaseColorTable.toolboxItemHotTrackingAndCheckedBackColor[3] = CombineRgbColors
                (SystemColors.Highlight, 0.490m, SystemColors.Window, 0.510m);


            // ToolboxItemBorderColor
            VisualStudioBaseColorTable.toolboxItemBorderColor[3] = SystemColors.Highlight;


            // DockManagerTabAreaGradientLight
            VisualStudioBaseColorTable.dockManagerTabAreaGradientLight[3] = CombineRgbColors
                (SystemColors.ControlLight, 0.20m, SystemColors.ControlLightLight, 0.80m);


            // DropDownButtonGradientLight
            VisualStudioBaseColorTable.dropdownButtonGradientLight[3] = CombineRgbColors
                (SystemColors.Window, 0.68m, SystemColors.Control, 0.32m);


            // DropDownButtonGradientDark
            VisualStudioBaseColorTable.dropdownButtonGradientDark[3] = CombineRgbColors
                (SystemColors.Window, 0.21m, SystemColors.Control, 0.79m);


            // TaskPaneScrollButton
            VisualStudioBaseColorTable.taskPaneScrollButton[3] = SystemColors.Control;


            // TaskPaneScrollButtonBorder
            VisualStudioBaseColorTable.taskPaneScrollButtonBorder[3] = SystemColors.ControlDark;


            // HighlightTaskPaneScrollButton
            VisualStudioBaseColorTable.highlightTaskPaneScrollButton[3] = XPItemColor.HighlightMouseOver;


            // HighlightTaskPaneScrollButtonBorder
            VisualStudioBaseColorTable.highlightTaskPaneScrollButtonBorder[3] = XPItemColor.HighlightBorder;


            // TaskPaneBorder
            VisualStudioBaseColorTable.taskPaneBorder[3] = CombineRgbColors(SystemColors.Control, 0.5m, SystemColors.Window, 0.5m);


            // TaskPaneContentArea
            VisualStudioBaseColorTable.taskPaneContentArea[3] = CombineRgbColors(SystemColors.Control, 0.5m, SystemColors.Window, 0.5m);


            // TaskPaneNavigationArea
            VisualStudioBaseColorTable.taskPaneNavigationArea[3] = CombineRgbColors
                (SystemColors.ControlDark, 0.70m, SystemColors.Window, 0.30m);


            // TaskPaneNavigationToolSeparatorDark
            VisualStudioBaseColorTable.taskPaneNavigationToolSeparatorDark[3] = SystemColors.Control;


            // TaskPaneNavigationToolSeparatorLight
            VisualStudioBaseColorTable.taskPaneNavigationToolSeparatorLight[3] = CombineRgbColors
                (SystemColors.Control, 0.5m, SystemColors.Window, 0.5m);


            // TaskPaneActiveCaptionLight
            VisualStudioBaseColorTable.taskPaneActiveCaptionLight[3] = VisualStudioBaseColorTable.pressedGradientLight[3];


            // TaskPaneActiveCaptionDark
            VisualStudioBaseColorTable.taskPaneActiveCaptionDark[3] = VisualStudioBaseColorTable.pressedGradientDark[3];


            // HighlightNotPressedTaskPaneNavigationAreaButton
            VisualStudioBaseColorTable.highlightNotPressedTaskPaneNavigationAreaButton[3] = CombineRgbColors
                (SystemColors.Window, 0.70m, SystemColors.Highlight, 0.30m);


            // HighlightPressedTaskPaneNavigationAreaButton
            VisualStudioBaseColorTable.highlightPressedTaskPaneNavigationAreaButton[3] = CombineRgbColors
                (SystemColors.Window, 0.60m, SystemColors.Highlight, 0.40m);
        }

        /// <summary>
        /// Two-color blend forwarded to DrawUtility. In every call in this class, the two
        /// percentages sum to 1.00, for example 0.80 + 0.20 or 0.855 + 0.145.
        /// </summary>
        private static System.Drawing.Color CombineRgbColors
            (System.Drawing.Color color1, decimal percent1, System.Drawing.Color color2, decimal percent2)
        {
            // The result is a fixed ARGB value. It does not track later system color changes,
            // which is why these slots are recomputed whenever the Windows color settings change.
            return DrawUtility.CombineRgbColors(color1, percent1, color2, percent2);
        }

        /// <summary>
        /// Three-color variant. Its callers also keep the weights summing to 1.00, for example 0.10
        /// + 0.40 + 0.50.
        /// </summary>
        private static System.Drawing.Color CombineRgbColors(System.Drawing.Color color1, decimal percent1, System.Drawing.Color color2, decimal percent2, System.Drawing.Color color3, decimal percent3)
        {
            // Same forwarding as the two-color overload, with the same fixed-ARGB result.
            return DrawUtility.CombineRgbColors(color1, percent1, color2, percent2, color3, percent3);
        }

        #region Color Properties

        #region AddRemoveHighlight

        /// <summary>
        /// Returns the color used for highlighting the add remove button when the highlight portion is pressed.
        /// </summary>
        public override System.Drawing.Color AddRemoveHighlight
        {
            get
            {
                return this.GetColorAtIndex(addRemoveHighlight, this.CurrentThemeIndex);
            }
        }

        #endregion //AddRemoveHighlight

        #region AddRemoveOpenHighlight

        /// <summary>
        /// Returns the color used for highlighting the add remove button when the highlight portion is pressed and the menu is open.
        /// </summary>
        public override System.Drawing.Color AddRemoveOpenHighlight
        {
            get
            {
                return this.GetColorAtIndex(addRemoveOpenHighlight, this.CurrentThemeIndex);
            }
        }

        #endregion //AddRemoveOpenHighlight

        #region DockAreaGradientLight

        /// <summary>
        /// Returns the light gradient color used on the docking area.
        /// </summary>
        /// <remarks>
        /// <p class="body">The image below illustrates the light grandient color for the dock area.</p>
        /// <p class="body"><image src="UltraWinToolbars_Images/CT_VSNET_DockAreaGradientLight.gif" alt="Image representing where the DockAreGradientLight color is applied."></image></p>
        /// </remarks>
        public override System.Drawing.Color DockAreaGradientLight
        {
            get
            {
                return this.GetColorAtIndex(dockAreaGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion //DockAreaGradientLight

        #region DockAreaGradientDark

        /// <summary>
        /// Returns the dark gradient color used for the dock area.
        /// </summary>
        /// <remarks>
        /// <p class="body">The image below illustrates the dark gradient color for the dock area.</p>
        /// <p class="body"><image src="UltraWinToolbars_Images/CT_VSNET_DockAreaGradientDark.gif" alt="Image representing where the DockAreGradientDark color is applied."></image></p>
        /// </remarks>
        public override System.Drawing.Color DockAreaGradientDark
        {
            get
            {
                return this.GetColorAtIndex(dockAreaGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion DockAreaGradientDark

        #region DropDownResizeAreaHandleBackGradientDark

        /// <summary>
        /// Returns the dark gradient color used for the resize handle area of a drop down
        /// </summary>
        public override System.Drawing.Color DropDownResizeAreaHandleBackGradientDark
        {
            get
            {
                return this.GetColorAtIndex(dropDownResizeAreaHandleBackGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion // DropDownResizeAreaHandleBackGradientDark

        #region DropDownResizeAreaHandleBackGradientLight

        /// <summary>
        /// Returns the light gradient color used for the resize handle area of a drop down
        /// </summary>
        public override System.Drawing.Color DropDownResizeAreaHandleBackGradientLight
        {
            get
            {
                return this.GetColorAtIndex(dropDownResizeAreaHandleBackGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion // DropDownResizeAreaHandleBackGradientLight

        #region DropDownResizeAreaHandleBorderColor

        /// <summary>
        /// Returns the color used for the border of the resize handle area
        /// </summary>
        public override System.Drawing.Color DropDownResizeAreaHandleBorderColor
        {
            get
            {
                return this.GetColorAtIndex(dropDownResizeAreaHandleBorderColor, this.CurrentThemeIndex);
            }
        }

        #endregion // DropDownResizeAreaHandleBorderColor

        #region DropDownResizeAreaHandleForeColor

        /// <summary>
        /// Returns the color used for the lines used on the resize handle area
        /// </summary>
        public override System.Drawing.Color DropDownResizeAreaHandleForeColor
        {
            get
            {
                return this.GetColorAtIndex(dropDownResizeAreaHandleForeColor, this.CurrentThemeIndex);
            }
        }

        #endregion // DropDownResizeAreaHandleForeColor

        #region DropdownResizeGrabHandleDarkSquare

        /// <summary>
        /// Returns the color of the dark squares.
        /// </summary>
        public override System.Drawing.Color DropdownResizeGrabHandleDarkSquare
        {
            get
            {
                return this.GetColorAtIndex(dropdownResizeGrabHandleDarkSquare, this.CurrentThemeIndex);
            }
        }

        #endregion //DropdownResizeGrabHandleDarkSquare

        #region DropdownResizeGrabHandleLightSquare

        /// <summary>
        /// Returns the color of the light squares.
        /// </summary>
        public override System.Drawing.Color DropdownResizeGrabHandleLightSquare
        {
            get
            {
                return this.GetColorAtIndex(dropdownResizeGrabHandleLightSquare, this.CurrentThemeIndex);
            }
        }

        #endregion //DropdownResizeGrabHandleLightSquare

        #region FloatingControlContainerToolbar

        /// <summary>
        /// Returns the color used for drawing the tearaway strip on the popup portion of the embedable toolbs.
        /// </summary>
        public override System.Drawing.Color FloatingControlContainerToolbar
        {
            get
            {
                return this.GetColorAtIndex(floatingControlContainerToolbar, this.CurrentThemeIndex);
            }
        }

        #endregion //FloatingControlContainerToolbar

        #region FloatingToolbarCaption

        /// <summary>
        /// Returns the color of the floating toolbar caption
        /// </summary>
        public override System.Drawing.Color FloatingToolbarCaption
        {
            get
            {
                return this.GetColorAtIndex(floatingToolbarCaption, this.CurrentThemeIndex);
            }
        }

        #endregion //FloatingToolbarCaption

        #region FloatingToolbarCaptionText

        /// <summary>
        /// Returns the color of the text of the floating toolbar caption.
        /// </summary>
        public override System.Drawing.Color FloatingToolbarCaptionText
        {
            get
            {
                return this.GetColorAtIndex(floatingToolbarCaptionText, this.CurrentThemeIndex);
            }
        }

        #endregion FloatingToolbarCaptionText

        #region GrabHandleDarkSquare

        /// <summary>
        /// Returns the color of the dark squares that make up the toolbar grabhandle.
        /// </summary>
        /// <remarks>
        /// <p class="body">The image below illustrates the color of the dark squares that draw the grabhandle of the toolbar.
        /// It does not illustrate where the color is applied. For that, refer to the <see cref="GrabHandleLightSquare"/>.</p>
        /// <p class="note">
        /// <b>Note:</b> The images below are drawn with a color scheme of Olive.</p>
        /// <p class="body"><image src="UltraWinToolbars_Images/CT_VSNET_GrabHandleColorGuide.gif" alt="Image demonstrating the colors used to draw the GrabHandle."></image></p>
        /// </remarks>
        /// <seealso cref="GrabHandleLightSquare"/>
        public override System.Drawing.Color GrabHandleDarkSquare
        {
            get
            {
                return this.GetColorAtIndex(grabHandleDarkSquare, this.CurrentThemeIndex);
            }
        }

        #endregion //GrabHandleDarkSquare

        #region GrabHandleLightSquare

        /// <summary>
        /// Returns the color of the light squares that make up the toolbar grabhandle.
        /// </summary>
        /// <remarks>
        /// <p class="body">The image below illustrates the color of the light squares that draw the grabhandle of the toolbar.
        /// It does not illustrate where the color is applied. For that, refer to the <see cref="GrabHandleDarkSquare"/>.
        /// </p>
        /// <p class="note">
        /// <b>Note:</b> The images below are drawn with a color scheme of Olive.</p>
        /// <p class="body"><image src="UltraWinToolbars_Images/CT_VSNET_GrabHandleColorGuide.gif" alt="Image demonstrating the colors used to draw the GrabHandle."></image></p>
        /// </remarks>
        /// <seealso cref="GrabHandleDarkSquare"/>
        public override System.Drawing.Color GrabHandleLightSquare
        {
            get
            {
                return this.GetColorAtIndex(grabHandleLightSquare, this.CurrentThemeIndex);
            }
        }

        #endregion GrabHandleLightSquare

        #region HighlightMouseDownGradientLight

        /// <summary>
        /// Returns the light gradient color of an item while the mouse is pressed on it.
        /// </summary>
        public override System.Drawing.Color HighlightMouseDownGradientLight
        {
            get
            {
                return this.GetColorAtIndex(highlightMouseDownGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion //HighlightMouseDownGradientLight

        #region HighlightMouseDownGradientDark

        /// <summary>
        /// Returns the dark gradient color of an item while the mouse is pressed on it.
        /// </summary>
        public override System.Drawing.Color HighlightMouseDownGradientDark
        {
            get
            {
                return this.GetColorAtIndex(highlightMouseDownGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion //HighlightMouseDownGradientDark

        #region HighlightNotPressedGradientLight

        /// <summary>
        /// Returns the light gradient color of a highlighted item that is not pressed.
        /// </summary>
        public override System.Drawing.Color HighlightNotPressedGradientLight
        {
            get
            {
                return this.GetColorAtIndex(highlightNotPressedGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion //HighlightNotPressedGradientLight

        #region HighlightNotPressedGradientDark

        /// <summary>
        /// Returns the dark gradient color of a highlighted item that is not pressed.
        /// </summary>
        public override System.Drawing.Color HighlightNotPressedGradientDark
        {
            get
            {
                return this.GetColorAtIndex(highlightNotPressedGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion //HighlightNotPressedGradientDark

        #region HighlightPressedTaskPaneNavigationAreaButton

        /// <summary>
        /// Returns the color of a pressed button in the navigation area of a TaskPane.
        /// </summary>
        public override System.Drawing.Color HighlightPressedTaskPaneNavigationAreaButton
        {
            get
            {
                return this.GetColorAtIndex(highlightPressedTaskPaneNavigationAreaButton, this.CurrentThemeIndex);
            }
        }

        #endregion //HighlightPressedTaskPaneNavigationAreaButton

        #region HighlightPopupMenuItem

        /// <summary>
        /// Returns the color of a highlighted popup menu item.
        /// </summary>
        public override System.Drawing.Color HighlightPopupMenuItem
        {
            get
            {
                return this.GetColorAtIndex(highlightPopupMenuItem, this.CurrentThemeIndex);
            }
        }

        #endregion //HighlightPopupMenuItem

        #region HighlightPressedGradientLight

        /// <summary>
        /// Returns the light gradient color of a highlighted item that is pressed.
        /// </summary>
        public override System.Drawing.Color HighlightPressedGradientLight
        {
            get
            {
                return this.GetColorAtIndex(highlightPressedGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion //HighlightPressedGradientLight

        #region HighlightPressedGradientDark

        /// <summary>
        /// Returns the dark gradient color of a highlighted item that is pressed.
        /// </summary>
        public override System.Drawing.Color HighlightPressedGradientDark
        {
            get
            {
                return this.GetColorAtIndex(highlightPressedGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion //HighlightPressedGradientDark

        #region HighlightNotPressedTaskPaneNavigationAreaButton

        /// <summary>
        /// Returns the color of a highlighted button that is not pressed in the navigation area of a TaskPane.
        /// </summary>
        public override System.Drawing.Color HighlightNotPressedTaskPaneNavigationAreaButton
        {
            get
            {
                return this.GetColorAtIndex(highlightNotPressedTaskPaneNavigationAreaButton, this.CurrentThemeIndex);
            }
        }

        #endregion //HighlightNotPressedTaskPaneNavigationAreaButton

        #region HighlightQuickCustomizeGradientLight

        /// <summary>
        /// Returns the light colored used for the item when it is in the hot tracking stat and acts as a popup menu to customize the toolbars.
        /// </summary>
        /// <remarks>
        /// <p class="body">The image below illustrate the "QuickCustomize" feature. To customize the toolbars, simply click on the carat at the right of the toolbar.</p>
        /// <p class="note"><b>Note:</b> The image below is drawn with a color scheme of Olive.</p>
        /// <p class="body"><image src="UltraWinToolbars_Images/CT_VSNET_QuickCustomizeToolbar.gif" alt="Image demonstrating how to bring up the QuickCustomize dialog for a toolbar."></image></p>
        /// </remarks>
        public override System.Drawing.Color HighlightQuickCustomizeGradientLight
        {
            get
            {
                return this.GetColorAtIndex(highlightQuickCustomizeGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion HighlightQuickCustomizeGradientLight

        #region HighlightQuickCustomizeGradientDark

        /// <summary>
        /// Returns the dark colored used for the item when it is in the hot tracking state and acts as a popup menu to customize the toolbars.
        /// </summary>
        /// <remarks>
        /// <p class="body">The image below illustrate the "QuickCustomize" feature. To customize the toolbars, simply click on the carat at the right of the toolbar.</p>
        /// <p class="note"><b>Note:</b> The image below is drawn with a color scheme of Olive.</p>
        /// <p class="body"><image src="UltraWinToolbars_Images/CT_VSNET_QuickCustomizeToolbar.gif" alt="Image demonstrating how to bring up the QuickCustomize dialog for a toolbar."></image></p>
        /// </remarks>
        public override System.Drawing.Color HighlightQuickCustomizeGradientDark
        {
            get
            {
                return this.GetColorAtIndex(highlightQuickCustomizeGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion HighlightQuickCustomizeGradientDark

        #region HighlightQuickCustomizeFloating

        /// <summary>
        /// Returns the color of the FloatingControlContainer used for the item when it is in the hot tracking state and acts as a popup menu to customize the toolbars.
        /// </summary>
        /// <remarks>
        /// <p class="body">The image below illustrate the "QuickCustomize" feature. To customize the toolbars, simply click on the carat at the right of the toolbar.</p>
        /// <p class="note"><b>Note:</b> The image below is drawn with a color scheme of Olive.</p>
        /// <p class="body"><image src="UltraWinToolbars_Images/CT_VSNET_QuickCustomizeToolbar.gif" alt="Image demonstrating how to bring up the QuickCustomize dialog for a toolbar."></image></p>
        /// </remarks>
        public override System.Drawing.Color HighlightQuickCustomizeFloating
        {
            get
            {
                return this.GetColorAtIndex(highlightQuickCustomizeFloating, this.CurrentThemeIndex);
            }
        }

        #endregion HighlightQuickCustomizeFloating

        #region HighlightTaskPaneScrollButton

        /// <summary>
        /// Returns the color of the TaskPane scroll button when the mouse is over it.
        /// </summary>
        public override System.Drawing.Color HighlightTaskPaneScrollButton
        {
            get
            {
                return this.GetColorAtIndex(highlightTaskPaneScrollButton, this.CurrentThemeIndex);
            }
        }

        #endregion //HighlightTaskPaneScrollButton

        #region HighlightTaskPaneScrollButtonBorder

        /// <summary>
        /// Returns the color of the border of the TaskPane scroll button when the mouse is over it.
        /// </summary>
        public override System.Drawing.Color HighlightTaskPaneScrollButtonBorder
        {
            get
            {
                return this.GetColorAtIndex(highlightTaskPaneScrollButtonBorder, this.CurrentThemeIndex);
            }
        }

        #endregion //HighlightTaskPaneScrollButtonBorder

        #region MainMenuBarGradientLight

        /// <summary>
        /// Returns the gradient color of the main menu bar.
        /// </summary>
        /// <remarks>
        /// <p class="body">The image below illustrates the color of the main menu bar.
        /// It does not illustrate where the color is applied.</p>
        /// <p class="note">
        /// <b>Note:</b> The images below are drawn with a color scheme of Olive.</p>
        /// <p class="body"><image src="UltraWinToolbars_Images/CT_VSNET_MenuBarColorGuide.gif" alt="Image demonstrating the gradient color used for the MainMenuBarGradientLight property."></image></p>
        /// </remarks>
        public override System.Drawing.Color MainMenuBarGradientLight
        {
            get
            {
                return this.GetColorAtIndex(mainMenuBarGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion MainMenuBarGradientLight

        #region MainMenuBarGradientDark

        /// <summary>
        /// Returns the gradient color of the main menu bar.
        /// </summary>
        /// <remarks>
        /// <p class="body">The image below illustrates the color of the main menu bar.
        /// It does not illustrate where the color is applied.</p>
        /// <p class="note">
        /// <b>Note:</b> The images below are drawn with a color scheme of Olive.</p>
        /// <p class="body"><image src="UltraWinToolbars_Images/CT_VSNET_MenuBarColorGuide.gif" alt="Image demonstrating the gradient color used for the MainMenuBarGradientDark property."></image></p>
        /// </remarks>
        public override System.Drawing.Color MainMenuBarGradientDark
        {
            get
            {
                return this.GetColorAtIndex(mainMenuBarGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion MainMenuBarGradientDark

        #region MainMenuToolDisabledForecolor

        /// <summary>
        /// Returns the foreground color of a disabled menu item on a Main Menu Bar.
        /// </summary>
        public override System.Drawing.Color MainMenuToolDisabledForecolor
        {
            get
            {
                return this.GetColorAtIndex(mainMenuToolDisabledForecolor, this.CurrentThemeIndex);
            }
        }

        #endregion MainMenuToolDisabledForecolor

        #region MainMenuToolForecolor

        /// <summary>
        /// Returns the foreground color of a menu item on a Main Menu Bar.
        /// </summary>
        public override System.Drawing.Color MainMenuToolForecolor
        {
            get
            {
                return this.GetColorAtIndex(mainMenuToolForecolor, this.CurrentThemeIndex);
            }
        }

        #endregion MainMenuToolForecolor

        #region MainMenuToolHighlightForecolor

        /// <summary>
        /// Returns the foreground color of a highlighted menu item on a Main Menu Bar.
        /// </summary>
        public override System.Drawing.Color MainMenuToolHighlightForecolor
        {
            get
            {
                return this.GetColorAtIndex(mainMenuToolHighlightForecolor, this.CurrentThemeIndex);
            }
        }

        #endregion MainMenuToolHighlightForecolor

        #region MainMenuToolHighlightPressedForecolor

        /// <summary>
        /// Returns the foreground color of a highlighted and pressed menu item on a Main Menu Bar.
        /// </summary>
        public override System.Drawing.Color MainMenuToolHighlightPressedForecolor
        {
            get
            {
                return this.GetColorAtIndex(mainMenuToolHighlightPressedForecolor, this.CurrentThemeIndex);
            }
        }

        #endregion MainMenuToolHighlightPressedForecolor

        #region MenuExpandButtonGradientLight

        /// <summary>
        /// Returns the color of the expansion button on dropped popup menus.
        /// </summary>
        /// <remarks>
        /// <p class="body">The image below illustrates the color of the expansion button that appears on dropped popup menus.
        /// It does not illustrate where the color is applied.</p>
        /// <p class="note">
        /// <b>Note:</b> The images below are drawn with a color scheme of Olive.</p>
        /// <p class="body"><image src="UltraWinToolbars_Images/CT_VSNET_ExpandButton.gif" alt="Image demonstrating how to expand a menu."></image></p>
        /// </remarks>
        public override System.Drawing.Color MenuExpandButtonGradientLight
        {
            get
            {
                return this.GetColorAtIndex(menuExpandButtonGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion MenuExpandButtonGradientLight

        #region MenuExpandButtonGradientDark

        /// <summary>
        /// Returns the color of the expansion button on dropped popup menus.
        /// </summary>
        /// <remarks>
        /// <p class="body">The image below illustrates the color of the expansion button that appears on dropped popup menus.
        /// It does not illustrate where the color is applied.</p>
        /// <p class="note">
        /// <b>Note:</b> The images below are drawn with a color scheme of Olive.</p>
        /// <p class="body"><image src="UltraWinToolbars_Images/CT_VSNET_ExpandButton.gif" alt="Image demonstrating how to expand a menu."></image></p>
        /// </remarks>
        public override System.Drawing.Color MenuExpandButtonGradientDark
        {
            get
            {
                return this.GetColorAtIndex(menuExpandButtonGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion MenuExpandButtonGradientDark

        #region MenuIconAreaGradientLight

        /// <summary>
        /// Returns the gradient color of the icon area of unexpanded menus.
        /// </summary>
        public override System.Drawing.Color MenuIconAreaGradientLight
        {
            get
            {
                return this.GetColorAtIndex(menuIconAreaGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion // MenuIconAreaGradientLight

        #region MenuIconAreaGradientDark

        /// <summary>
        /// Returns the gradient color of the icon area of unexpanded menus.
        /// </summary>
        public override System.Drawing.Color MenuIconAreaGradientDark
        {
            get
            {
                return this.GetColorAtIndex(menuIconAreaGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion // MenuIconAreaGradientDark

        #region MenuIconAreaExpandedGradientLight

        /// <summary>
        /// Returns the gradient color of the icon area of expanded menus.
        /// </summary>
        public override System.Drawing.Color MenuIconAreaExpandedGradientLight
        {
            get
            {
                return this.GetColorAtIndex(menuIconAreaExpandedGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion // MenuIconAreaExpandedGradientLight

        #region MenuIconAreaExpandedGradientDark

        /// <summary>
        /// Returns the gradient color of the icon area of expanded menus.
        /// </summary>
        public override System.Drawing.Color MenuIconAreaExpandedGradientDark
        {
            get
            {
                return this.GetColorAtIndex(menuIconAreaExpandedGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion // MenuIconAreaExpandedGradientDark

        #region MenuItemCheckmark

        /// <summary>
        /// Gets the Checkmark color of a menu item with a checkmark drawn on the left side of the menu item.
        /// </summary>
        /// <remarks>
        /// <p class="body">The image below illustrate the Checkmark feature.</p>
        /// <p class="note"><b>Note:</b> The image below is drawn with a color scheme of Olive.</p>
        /// <p class="body"><image src="UltraWinToolbars_Images/CT_VSNET_ColorCheckMark.gif" alt="Image demonstrating how to check a menu item."></image></p>
        /// </remarks>
        public override System.Drawing.Color MenuItemCheckmark
        {
            get
            {
                return this.GetColorAtIndex(menuItemCheckmark, this.CurrentThemeIndex);
            }
        }

        #endregion // MenuItemCheckmark

        #region MenuItemCheckmarkHighlight

        /// <summary>
        /// Gets the Checkmark highlight color of a menu item with a checkmark drawn on the left side of the menu item.
        /// </summary>
        /// <remarks>
        /// <p class="body">The image below illustrate the Checkmark feature.</p>
        /// <p class="note"><b>Note:</b> The image below is drawn with a color scheme of Olive.</p>
        /// <p class="body"><image src="UltraWinToolbars_Images/CT_VSNET_ColorCheckMark.gif" alt="Image demonstrating how to check a menu item."></image></p>
        /// </remarks>
        public override System.Drawing.Color MenuItemCheckmarkHighlight
        {
            get
            {
                return this.GetColorAtIndex(menuItemCheckmarkHighlight, this.CurrentThemeIndex);
            }
        }

        #endregion // MenuItemCheckmarkHighlight

        #region MenuDroppedBackColor

        /// <summary>
        /// Gets the background color of a dropped menu item.
        /// </summary>
        public override System.Drawing.Color MenuDroppedBackColor
        {
            get
            {
                return this.GetColorAtIndex(menuDroppedBackColor, this.CurrentThemeIndex);
            }
        }

        #endregion // MenuDroppedBackColor

        #region OutlookNavPaneBorder

        /// <summary>
        /// Returns the color of the border around NavPane.
        /// </summary>
        /// <remarks>
        /// The image below shows the border of the navpane when selected,
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneBorder
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPaneBorder, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneBorder

        #region OutlookNavPaneCurrentGroupHeaderForecolor

        /// <summary>
        /// Returns the fore color of the current selected group header drawn on an NavPane control.
        /// </summary>
        /// <remarks>
        /// The image below shows the ForeColor of the color of the current selected group header.  In this case, it shows the selection and foreground color (font) for the My Shortcut Group bar.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneCurrentGroupHeaderForecolor
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPaneCurrentGroupHeaderForecolor, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneCurrentGroupHeaderForecolor

        #region OutlookNavPaneCurrentGroupHeaderGradientLight

        /// <summary>
        /// Returns the light gradient color of the current selected group header drawn on an NavPane control.
        /// </summary>
        /// <remarks>
        /// The image below shows the color of the light gradient for the current selected group header.  In this case, it shows the selection and background color (font) for the My Shortcut Group bar.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneCurrentGroupHeaderGradientLight
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPaneCurrentGroupHeaderGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneCurrentGroupHeaderGradientLight

        #region OutlookNavPaneCurrentGroupHeaderGradientDark

        /// <summary>
        /// Returns the dark gradient color of the current selected group header drawn on an NavPane control.
        /// </summary>
        /// <remarks>
        /// The image below shows the color of the dark gradient for the current selected group header.  In this case, it shows the selection and background color (font) for the My Shortcut Group bar.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneCurrentGroupHeaderGradientDark
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPaneCurrentGroupHeaderGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneCurrentGroupHeaderGradientDark

        #region OutlookNavPaneGroupHeaderGradientLight

        /// <summary>
        /// Returns the light gradient color of the group header drawn on an NavPane control.
        /// </summary>
        /// <remarks>
        /// The image below shows the color of the light gradient for the group header.  In this case, it shows the selection and background color (font) for the My Other Shortcut Group bar.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneGroupHeaderGradientLight
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPaneGroupHeaderGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneGroupHeaderGradientLight

        #region OutlookNavPaneGroupHeaderGradientDark

        /// <summary>
        /// Returns the dark gradient color of the group header drawn on an NavPane control.
        /// </summary>
        /// <remarks>
        /// The image below shows the color of the dark gradient for the group header.  In this case, it shows the selection and background color (font) for the My Other Shortcut Group bar.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneGroupHeaderGradientDark
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPaneGroupHeaderGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneGroupHeaderGradientDark

        #region OutlookNavPaneGroupHeaderForecolor

        /// <summary>
        /// Returns the fore color of the group header drawn on an NavPane control.
        /// </summary>
        /// <remarks>
        /// The image below shows the ForeColor of the color of the group header.  In this case, it shows the selection and foreground color (font) for the My Other Shortcut Group bar.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneGroupHeaderForecolor
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPaneGroupHeaderForecolor, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneGroupHeaderForecolor

        #region OutlookNavPaneHotGroupHeaderGradientLight

        /// <summary>
        /// Returns the light gradient color of a current selected group header drawn on an NavPane control as the mouse hovers over it.
        /// </summary>
        /// <remarks>
        /// The image below shows the color of the light gradient for the hot tracked group header.  In this case, it shows the selection and background color (font) of the Shortcuts Group bar as the mouse hovers over it.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneHotGroupHeaderGradientLight
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPaneHotGroupHeaderGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneHotGroupHeaderGradientLight

        #region OutlookNavPaneHotGroupHeaderGradientDark

        /// <summary>
        /// Returns the dark gradient color of a current selected group header drawn on an NavPane control as the mouse hovers over it.
        /// </summary>
        /// <remarks>
        /// The image below shows the color of the dark gradient for the hot tracked group header.  In this case, it shows the selection and background color (font) of the Shortcuts Group bar as the mouse hovers over it.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneHotGroupHeaderGradientDark
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPaneHotGroupHeaderGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneHotGroupHeaderGradientDark

        #region OutlookNavPaneHotGroupHeaderForecolor

        /// <summary>
        /// Returns the fore color of the current selected group header drawn on an NavPane control as the mouse hovers over it.
        /// </summary>
        /// <remarks>
        /// The image below shows the ForeColor of the color of the hot tracked group header.  In this case, it shows the selection and foreground color (font) of the My Shortcuts Group bar as the mouse hovers over it.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneHotGroupHeaderForecolor
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPaneHotGroupHeaderForecolor, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneHotGroupHeaderForecolor

        #region OutlookNavPaneHotLabelItemGradientLight

        /// <summary>
        /// Returns the light gradient color of the ViewPane when selected and hot tracked.
        /// </summary>
        /// <remarks>
        /// The image below shows the color of the light gradient for the ViewPane as the Mouse hovers over it.  In this case, it shows the I button of the selected My Shortcuts Group bar.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneHotLabelItemGradientLight
        {
            get
            {
                // Reads the same array as OutlookNavPaneLabelItemGradientLight, so the hot and
                // non-hot label item light colors are always equal.
                return this.GetColorAtIndex(outlookNavPaneLabelItemGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneHotLabelItemGradientLight

        #region OutlookNavPaneHotLabelItemGradientDark

        /// <summary>
        /// Returns the dark gradient color of the ViewPane when selected and hot tracked.
        /// </summary>
        /// <remarks>
        /// The image below shows the color of the dark gradient for the ViewPane as the Mouse hovers over it.  In this case, it shows the I button of the selected My Shortcuts Group bar.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneHotLabelItemGradientDark
        {
            get
            {
                // Shares the outlookNavPaneLabelItemGradientDark array with
                // OutlookNavPaneLabelItemGradientDark.
                return this.GetColorAtIndex(outlookNavPaneLabelItemGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneHotLabelItemGradientDark

        #region OutlookNavPaneHotOverflowButtonGradientLight

        /// <summary>
        /// Returns the light gradient color in the overflow button region of the NavPane as the mouse hovers over it.
        /// </summary>
        /// <remarks>
        /// The image below shows the color of the light gradient for the OverflowButton button as the Mouse hovers over it.  In this case, it shows the double down arrows.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneHotOverflowButtonGradientLight
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPaneHotOverflowButtonGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneHotOverflowButtonGradientLight

        #region OutlookNavPaneHotOverflowButtonGradientDark

        /// <summary>
        /// Returns the light gradient color in the overflow button region of the NavPane as the mouse hovers over it.
        /// </summary>
        /// <remarks>
        /// The image below shows the color of the dark gradient for the OverflowButton button as the Mouse hovers over it.  In this case, it shows the double down arrows.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneHotOverflowButtonGradientDark
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPaneHotOverflowButtonGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneHotOverflowButtonGradientDark

        #region OutlookNavPaneHotSelectedGroupHeaderGradientLight

        /// <summary>
        /// Returns the light gradient color of the selected group header drawn on an NavPane control as the mouse hovers over it.
        /// </summary>
        /// <remarks>
        /// The image below shows the color of the light gradient for the selected hot tracked group header.  In this case, it shows the selection and background color (font) of the Shortcut Group bar as the mouse hovers over it.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneHotSelectedGroupHeaderGradientLight
        {
            get
            {
                // Hot-selected headers reuse the selected-header array, so hovering a selected
                // header does not change its light color.
                return this.GetColorAtIndex(outlookNavPaneSelectedGroupHeaderGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneHotSelectedGroupHeaderGradientLight

        #region OutlookNavPaneHotSelectedGroupHeaderGradientDark

        /// <summary>
        /// Returns the dark gradient color of the selected group header drawn on an NavPane control as the mouse hovers over it.
        /// </summary>
        /// <remarks>
        /// The image below shows the color of the dark gradient for the hot tracked group header.  In this case, it shows the selection and background color (font) of the Shortcut Group bar as the mouse hovers over it.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneHotSelectedGroupHeaderGradientDark
        {
            get
            {
                // Shares the array with OutlookNavPaneSelectedGroupHeaderGradientDark.
                return this.GetColorAtIndex(outlookNavPaneSelectedGroupHeaderGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneHotSelectedGroupHeaderGradientDark

        #region OutlookNavPaneHotSelectedGroupHeaderForecolor

        /// <summary>
        /// Returns the fore color of the selected group header drawn on an NavPane control as the mouse hovers over it.
        /// </summary>
        /// <remarks>
        /// The image below shows the ForeColor of the color of the hot tracked group header.  In this case, it shows the selection and foreground color (font) of the My Shortcuts Group bar as the mouse hovers over it.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneHotSelectedGroupHeaderForecolor
        {
            get
            {
                // Shares the array with OutlookNavPaneSelectedGroupHeaderForecolor.
                return this.GetColorAtIndex(outlookNavPaneSelectedGroupHeaderForecolor, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneHotSelectedGroupHeaderForecolor

        #region OutlookNavPaneItemAreaBackcolor

        /// <summary>
        /// Returns the background color of the item area of a group.
        /// </summary>
        /// <remarks>
        /// The image below shows the background color of the item area of the contacts group.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneItemAreaBackcolor
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPaneItemAreaBackcolor, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneItemAreaBackcolor

        #region OutlookNavPaneOverflowButtonBackcolor

        /// <summary>
        /// Returns the background color of the overflow button region of the NavPane.
        /// </summary>
        /// <remarks>
        /// The image below shows the background color of the OverflowButtons in the NavPane.  In this case, it shows double down arrows.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneOverflowButtonBackcolor
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPaneOverflowButtonBackcolor, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneOverflowButtonBackcolor

        #region OutlookNavPanePressedGroupHeaderGradientLight

        /// <summary>
        /// Returns the light gradient color of the group header drawn on an NavPane control as the mouse down occurs and hovers over the header.
        /// </summary>
        /// <remarks>
        /// The image below shows the light  gradient color of the group header.  In this case, it shows the Mail Shortcut bar as the mouse clicks and holds down and hovers over it.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPanePressedGroupHeaderGradientLight
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPanePressedGroupHeaderGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPanePressedGroupHeaderGradientLight

        #region OutlookNavPanePressedGroupHeaderGradientDark

        /// <summary>
        /// Returns the dark gradient color of the group header drawn on an NavPane control as the mouse down occurs and hovers over the header.
        /// </summary>
        /// <remarks>
        /// The image below shows the dark gradient color of the group header.  In this case, it shows the Mail Shortcut bar as the mouse clicks and holds down and hovers over it.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPanePressedGroupHeaderGradientDark
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPanePressedGroupHeaderGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPanePressedGroupHeaderGradientDark

        #region OutlookNavPanePressedGroupHeaderForecolor

        /// <summary>
        /// Returns the fore color of the group header drawn on an NavPane control as the mouse down occurs and hovers over the header.
        /// </summary>
        /// <remarks>
        /// The image below shows the foregroundcolor of the group header.  In this case, it shows the Mail Shortcut bar as the mouse clicks and holds down and hovers over it.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPanePressedGroupHeaderForecolor
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPanePressedGroupHeaderForecolor, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPanePressedGroupHeaderForecolor

        #region OutlookNavPanePressedOverflowButtonGradientLight

        /// <summary>
        /// Returns the light gradient color in the overflow button region of the NavPane as the mouse down occurs and hovers over the header.
        /// </summary>
        /// <remarks>
        /// The image below shows the light gradient color of the NavPane as the mouse clicks and holds down and hovers over it.  In this case, it shows the OverflowButton button.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPanePressedOverflowButtonGradientLight
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPanePressedOverflowButtonGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPanePressedOverflowButtonGradientLight

        #region OutlookNavPanePressedOverflowButtonGradientDark

        /// <summary>
        /// Returns the light gradient color in the overflow button region of the NavPane as the mouse down occurs and hovers over the header.
        /// </summary>
        /// <remarks>
        /// The image below shows the dark gradient color of the NavPane as the mouse clicks and holds down and hovers over it.  In this case, it shows the OverflowButton button.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPanePressedOverflowButtonGradientDark
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPanePressedOverflowButtonGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPanePressedOverflowButtonGradientDark

        #region OutlookNavPaneSelectedGroupHeaderGradientLight

        /// <summary>
        /// Returns the light gradient color of a selected group header drawn on an NavPane control.
        /// </summary>
        /// <remarks>
        /// The image below shows the gradient color of a selected group header.  In this case, it shows the selection and background color (font) of the My Shortcuts Group bar as the mouse hovers over it.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneSelectedGroupHeaderGradientLight
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPaneSelectedGroupHeaderGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneSelectedGroupHeaderGradientLight

        #region OutlookNavPaneSelectedGroupHeaderGradientDark

        /// <summary>
        /// Returns the dark gradient color of a selected group header drawn on an NavPane control.
        /// </summary>
        /// <remarks>
        /// The image below shows the gradient color of a selected group header.  In this case, it shows the selection and background color (font) of the My Shortcuts Group bar as the mouse hovers over it.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneSelectedGroupHeaderGradientDark
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPaneSelectedGroupHeaderGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneSelectedGroupHeaderGradientDark

        #region OutlookNavPaneSelectedGroupHeaderForecolor

        /// <summary>
        /// Returns the fore color of a selected group header drawn on an NavPane control.
        /// </summary>
        /// <remarks>
        /// The image below shows the fore color of a selected group header.  In this case, it shows the Mouse hovering over the selection and foreground color (font) of the My Shortcuts Group bar.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneSelectedGroupHeaderForecolor
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPaneSelectedGroupHeaderForecolor, this.CurrentThemeIndex);
            }
        }

        #endregion OutlookNavPaneSelectedGroupHeaderForecolor

        #region OutlookNavPaneSelectedOverflowButtonGradientLight

        /// <summary>
        /// Returns the light gradient color in the overflow button region of the NavPane as the mouse down occurs and hovers over the header.
        /// </summary>
        /// <remarks>
        /// The image below shows the light gradient color of the NavPane as the mouse clicks and holds down and hovers over it.  In this case, it shows the OverflowButton.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneSelectedOverflowButtonGradientLight
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPaneSelectedOverflowButtonGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneSelectedOverflowButtonGradientLight

        #region OutlookNavPaneSelectedOverflowButtonGradientDark

        /// <summary>
        /// Returns the light gradient color in the overflow button region of the NavPane as the mouse down occurs and hovers over the header.
        /// </summary>
        /// <remarks>
        /// The image below shows the light gradient color of the NavPane as the mouse clicks and holds down and hovers over it.  In this case, it shows the OverflowButton.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneSelectedOverflowButtonGradientDark
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPaneSelectedOverflowButtonGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneSelectedOverflowButtonGradientDark

        #region OutlookNavPaneSplitterGradientLight

        /// <summary>
        /// Returns the light gradient color of the horizontal splitter bar on the between the client area and the view panel control.
        /// </summary>
        /// <remarks>
        /// The image below shows the colors used in drawing the border line and light slitter control.  In this case, light color is the Olive color scheme applied to the OutlookNavPaneSplitterGrandientLight at the top beneath the navigation bar.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneSplitterGradientLight
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPaneSplitterGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneSplitterGradientLight

        #region OutlookNavPaneSplitterGradientDark

        /// <summary>
        /// Returns the dark gradient color of the horizontal splitter bar on the between the client area and the view panel control.
        /// </summary>
        /// <remarks>
        /// The image below shows the colors used in drawing the border line and dark splitter control.  In this case, dark color is the Olive color scheme applied to the OutlookNavPaneSplitterGrandientDark at the bottom beneath the navigation bar.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneSplitterGradientDark
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPaneSplitterGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneSplitterGradientDark

        #region OutlookNavPaneSplitterDarkSquare

        /// <summary>
        /// Returns the size of the dark squares that make up the grab handle of the horizonal splitter bar on the between the client area and the view panel control.
        /// </summary>
        /// <remarks>
        /// The image below shows the size the dark squares that draw the grabhandle of the navbar splitter.  In this case, the dark square is the Olive color scheme applied to the OutlookNavPaneSplitterDarkSquare in the middle of the little dots.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneSplitterDarkSquare
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPaneSplitterDarkSquare, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneSplitterDarkSquare

        #region OutlookNavPaneSplitterLightSquare

        /// <summary>
        /// Returns the size of the light squares that make up the grab handle of the horizonal splitter bar on the between the client area and the view panel control.
        /// </summary>
        /// <remarks>
        /// The image below shows the size the light squares that draw the grabhandle of the navbar splitter.  In this case, the light square is the Olive color scheme applied to the OutlookNavPaneSplitterLightSquare in the middle of the little dots.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneSplitterLightSquare
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPaneSplitterLightSquare, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneSplitterLightSquare

        #region OutlookNavPaneSplitterMiddleSquare

        /// <summary>
        /// Returns the size of the middle squares that make up the grab handle of the horizonal splitter bar on the between the client area and the view panel control.
        /// </summary>
        /// <remarks>
        /// The image below shows the size the middle squares that draw the grabhandle of the navbar splitter.  In this case, the middle square is the Olive color scheme applied to the OutlookNavPaneSplitterMidleSquare in the middle of the little dots.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneSplitterMiddleSquare
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPaneSplitterMiddleSquare, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneSplitterMiddleSquare

        #region OutlookNavPaneLabelItemGradientLight

        /// <summary>
        /// Returns the light gradient color of the ViewPane when it is not selected and the mouse hovers over it.
        /// </summary>
        /// <remarks>
        /// The image below shows the color of the light gradient for the unslected  ViewPane as the Mouse hovers over it.  In this case, it shows the 1 button when hovering over the My Shortcuts Group bar.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneLabelItemGradientLight
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPaneLabelItemGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneLabelItemGradientLight

        #region OutlookNavPaneLabelItemGradientDark

        /// <summary>
        /// Returns the Dark gradient color of the ViewPane when it is not selected and the mouse hovers over it.
        /// </summary>
        /// <remarks>
        /// The image below shows the color of the Dark gradient for the unselected ViewPane as the Mouse hovers over it.  In this case, it shows the 1 button of the My Shortcuts Group bar.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneLabelItemGradientDark
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPaneLabelItemGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneLabelItemGradientDark

        #region OutlookNavPaneItemWithNoImageForeColor

        /// <summary>
        /// Returns the fore color of the ViewPane.
        /// </summary>
        /// <remarks>
        /// The image below shows the color of the font the ViewPane.  In this case, it shows the 2, 3, and 4 buttons of the My Other Shortcuts, Shortcuts Group bar.
        /// <image src="UltraWinToolbars_Images/CT_VSNET_NavPane_Colors.gif" alt="Image demonstrating the colors used in drawing the NavPane control."></image>
        /// <para class="note">
        /// <b>Note:</b> The colors below using the color scheme Olive.
        /// </para>
        /// </remarks>
        public override System.Drawing.Color OutlookNavPaneItemWithNoImageForeColor
        {
            get
            {
                return this.GetColorAtIndex(outlookNavPaneItemWithNoImageForeColor, this.CurrentThemeIndex);
            }
        }

        #endregion //OutlookNavPaneItemWithNoImageForeColor

        #region PopupMenuBorder

        /// <summary>
        /// Returns the color of the border around the dropped menu.
        /// </summary>
        /// <remarks>
        /// <p class="body">The image below illustrates the color around the edges of a dropped menu if the drop shadow were turned off.
        /// It does not illustrate where the color is applied. It only illustrates the color that is applied around a dropped menu.</p>
        /// <p class="note">
        /// <b>Note:</b> The images below are drawn with a color scheme of Olive.</p>
        /// <p class="body"><image src="UltraWinToolbars_Images/CT_VSNET_PopupMenuBorder.gif" alt="Image demonstrating the gradient color used for the PopMenuBorder property."></image></p>
        /// </remarks>
        /// <seealso cref="ToolBorder"/>
        public override System.Drawing.Color PopupMenuBorder
        {
            get
            {
                return this.GetColorAtIndex(popupMenuBorder, this.CurrentThemeIndex);
            }
        }

        #endregion //PopupMenuBorder

        #region PopupMenuToolOpenGradientLight

        /// <summary>
        /// Returns the light color of a tool on a toolbar whose popup portion is expanded.
        /// </summary>
        /// <remarks>
        /// <p class="body">The image below illustrates the color of an item on a toolbar when it has the focus and its expansion portion is invoked.
        /// It does not illustrate where the color is applied.</p>
        /// <p class="note">
        /// <b>Note:</b> The images below are drawn with a color scheme of Olive.</p>
        /// <p class="body"><image src="UltraWinToolbars_Images/CT_VSNET_PopupMenuColorGuide.gif" alt="Image demonstrating the colors used to draw a PopupTool."></image></p>
        /// </remarks>
        /// <seealso cref="PopupMenuToolOpenGradientDark"/>
        public override System.Drawing.Color PopupMenuToolOpenGradientLight
        {
            get
            {
                return this.GetColorAtIndex(popupMenuToolOpenGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion //PopupMenuToolOpenGradientLight

        #region PopupMenuToolOpenGradientDark

        /// <summary>
        /// Returns the dark color of a tool on a toolbar whose popup portion is expanded.
        /// </summary>
        /// <remarks>
        /// <p class="body">The image below illustrates the color of an item on a toolbar when it has the focus and its expansion portion is invoked.
        /// It does not illustrate where the color is applied.</p>
        /// <p class="note">
        /// <b>Note:</b> The images below are drawn with a color scheme of Olive.</p>
        /// <p class="body"><image src="UltraWinToolbars_Images/CT_VSNET_PopupMenuColorGuide.gif" alt="Image demonstrating the colors used to draw a PopupTool."></image></p>
        /// </remarks>
        /// <seealso cref="PopupMenuToolOpenGradientLight"/>
        public override System.Drawing.Color PopupMenuToolOpenGradientDark
        {
            get
            {
                return this.GetColorAtIndex(popupMenuToolOpenGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion //PopupMenuToolOpenGradientDark

        #region PopupMenuToolOpenForecolor

        /// <summary>
        /// Returns the fore color of a popup tool menu item.
        /// </summary>
        public override System.Drawing.Color PopupMenuToolOpenForecolor
        {
            get
            {
                return this.GetColorAtIndex(popupMenuToolOpenForecolor, this.CurrentThemeIndex);
            }
        }

        #endregion //PopupMenuToolOpenForecolor

        #region PressedGradientLight

        /// <summary>
        /// Returns the light gradient color applied to menu commands when a user is in the process of pressing a menu command.
        /// </summary>
        public override System.Drawing.Color PressedGradientLight
        {
            get
            {
                return this.GetColorAtIndex(pressedGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion PressedGradientLight

        #region PressedGradientDark

        /// <summary>
        /// Returns the dark gradient color of pressed items.
        /// </summary>
        public override System.Drawing.Color PressedGradientDark
        {
            get
            {
                return this.GetColorAtIndex(pressedGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion //PressedGradientDark

        #region QuickCustomizeForecolor

        /// <summary>
        /// Returns the fore color of a quick customize tool.
        /// </summary>
        public override System.Drawing.Color QuickCustomizeForecolor
        {
            get
            {
                // Goes through the virtual ToolForecolor property rather than the array, so a
                // subclass override of ToolForecolor also changes this color.
                return this.ToolForecolor;
            }
        }

        #endregion //QuickCustomizeForecolor

        #region QuickCustomizeGradientLight

        /// <summary>
        /// Returns the light color of a "QuickCustomize" item.
        /// </summary>
        /// <remarks>
        /// <p class="body">The image below illustrate the "QuickCustomize" feature. To customize the toolbars, simply click on the carat at the right of the toolbar.</p>
        /// <p class="note"><b>Note:</b> The image below is drawn with a color scheme of Olive.</p>
        /// <p class="body"><image src="UltraWinToolbars_Images/CT_VSNET_QuickCustomizeToolbar.gif" alt="Image demonstrating how to bring up the QuickCustomize dialog for a toolbar."></image></p>
        /// </remarks>
        public override System.Drawing.Color QuickCustomizeGradientLight
        {
            get
            {
                return this.GetColorAtIndex(quickCustomizeGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion // QuickCustomizeGradientLight

        #region QuickCustomizeGradientDark

        /// <summary>
        /// Returns the dark color of a "QuickCustomize" item.
        /// </summary>
        /// <remarks>
        /// <p class="body">The image below illustrate the "QuickCustomize" feature. To customize the toolbars, simply click on the carat at the right of the toolbar.</p>
        /// <p class="note"><b>Note:</b> The image below is drawn with a color scheme of Olive.</p>
        /// <p class="body"><image src="UltraWinToolbars_Images/CT_VSNET_QuickCustomizeToolbar.gif" alt="Image demonstrating how to bring up the QuickCustomize dialog for a toolbar."></image></p>
        /// </remarks>
        public override System.Drawing.Color QuickCustomizeGradientDark
        {
            get
            {
                return this.GetColorAtIndex(quickCustomizeGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion //QuickCustomizeGradientDark

        #region QuickCustomizeOpenGradientLight

        /// <summary>
        /// Returns the light color of a tool on a toolbar whose popup portion is expanded and the mouse clicks to expand the menu.
        /// </summary>
        /// <remarks>
        /// <p class="body">The image below illustrate the light gradient color when the "QuickCustomize" dialog is invoked. To customize the toolbars, simply click on the carat at the right of the toolbar.</p>
        /// <p class="note"><b>Note:</b> The image below is drawn with a color scheme of Olive.</p>
        /// <p class="body"><image src="UltraWinToolbars_Images/CT_VSNET_QuickCustomizeToolbar.gif" alt="Image demonstrating how to bring up the QuickCustomize dialog for a toolbar."></image></p>
        /// </remarks>
        public override System.Drawing.Color QuickCustomizeOpenGradientLight
        {
            get
            {
                return this.GetColorAtIndex(quickCustomizeOpenGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion QuickCustomizeOpenGradientLight

        #region QuickCustomizeOpenGradientDark

        /// <summary>
        /// Returns the dark color of a tool on a toolbar whose popup portion is expanded and the mouse clicks to expand the menu.
        /// </summary>
        /// <remarks>
        /// <p class="body">The image below illustrate the dark gradient color when the "QuickCustomize" dialog is invoked. To customize the toolbars, simply click on the carat at the right of the toolbar.</p>
        /// <p class="note"><b>Note:</b> The image below is drawn with a color scheme of Olive.</p>
        /// <p class="body"><image src="UltraWinToolbars_Images/CT_VSNET_QuickCustomizeToolbar.gif" alt="Image demonstrating how to bring up the QuickCustomize dialog for a toolbar."></image></p>
        /// </remarks>
        public override System.Drawing.Color QuickCustomizeOpenGradientDark
        {
            get
            {
                return this.GetColorAtIndex(quickCustomizeOpenGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion //QuickCustomizeOpenGradientDark

        #region QuickCustomizeOpenFloating

        /// <summary>
        /// Returns color of a tool on a toolbar whose popup portion is expanded and the mouse clicks to expand the menu.
        /// </summary>
        /// <remarks>
        /// <p class="body">The image below illustrate the floating FloatingControlContainer appearance when the "QuickCustomize" dialog is invoked. To customize the toolbars, simply click on the carat at the right of the toolbar.</p>
        /// <p class="note"><b>Note:</b> The image below is drawn with a color scheme of Olive.</p>
        /// <p class="body"><image src="UltraWinToolbars_Images/CT_VSNET_QuickCustomizeToolbar.gif" alt="Image demonstrating how to bring up the QuickCustomize dialog for a toolbar."></image></p>
        /// </remarks>
        public override System.Drawing.Color QuickCustomizeOpenFloating
        {
            get
            {
                return this.GetColorAtIndex(quickCustomizeOpenFloating, this.CurrentThemeIndex);
            }
        }

        #endregion //QuickCustomizeOpenFloating

        #region SeparatorLight

        /// <summary>
        /// Returns the dark color of a separator.
        /// </summary>
        /// <remarks>
        /// <p class="body">The image below illustrates the Separators on the Office UI Element.
        /// It does not illustrate where the color is applied or where the color is NOT applied.</p>
        /// <p class="note">
        /// <b>Note:</b> The images below are drawn with a color scheme of Olive.</p>
        /// <p class="body"><image src="UltraWinToolbars_Images/CT_VSNET_SeparatorColorGuide.gif" alt="Image demonstrating the colors used to draw a Toolbar Pane Separators."></image></p>
        /// </remarks>
        /// <seealso cref="SeparatorDark"/>
        public override System.Drawing.Color SeparatorLight
        {
            get
            {
                return this.GetColorAtIndex(separatorLight, this.CurrentThemeIndex);
            }
        }

        #endregion //SeparatorLight

        #region SeparatorDark

        /// <summary>
        /// Returns the light color of a separator.
        /// </summary>
        /// <remarks>
        /// <p class="body">The image below illustrates the Separators on the Office UI Element.
        /// It does not illustrate where the color is applied or where the color is NOT applied.</p>
        /// <p class="note">
        /// <b>Note:</b> The images below are drawn with a color scheme of Olive.</p>
        /// <p class="body"><image src="UltraWinToolbars_Images/CT_VSNET_SeparatorColorGuide.gif" alt="Image demonstrating the colors used to draw a Toolbar Pane Separators."></image></p>
        /// </remarks>
        /// <seealso cref="SeparatorLight"/>
        public override System.Drawing.Color SeparatorDark
        {
            get
            {
                return this.GetColorAtIndex(separatorDark, this.CurrentThemeIndex);
            }
        }

        #endregion //SeparatorDark

        #region TaskPaneActiveCaptionLight

        /// <summary>
        /// Returns the light color applied to menu commands when a user is in the process of pressing a menu command in a TaskPane.
        /// </summary>
        public override System.Drawing.Color TaskPaneActiveCaptionLight
        {
            get
            {
                return this.GetColorAtIndex(taskPaneActiveCaptionLight, this.CurrentThemeIndex);
            }
        }

        #endregion //TaskPaneActiveCaptionLight

        #region TaskPaneActiveCaptionDark

        /// <summary>
        /// Returns the dark color applied to menu commands when a user is in the process of pressing a menu command in a TaskPane.
        /// </summary>
        public override System.Drawing.Color TaskPaneActiveCaptionDark
        {
            get
            {
                return this.GetColorAtIndex(taskPaneActiveCaptionDark, this.CurrentThemeIndex);
            }
        }

        #endregion //TaskPaneActiveCaptionDark

        #region TaskPaneBorder

        /// <summary>
        /// Returns the color of the border around the task pane.
        /// </summary>
        public override System.Drawing.Color TaskPaneBorder
        {
            get
            {
                return this.GetColorAtIndex(taskPaneBorder, this.CurrentThemeIndex);
            }
        }

        #endregion //TaskPaneBorder

        #region TaskPaneContentArea

        /// <summary>
        /// Returns the color used for drawing the background of the content area in a TaskPane.
        /// </summary>
        public override System.Drawing.Color TaskPaneContentArea
        {
            get
            {
                return this.GetColorAtIndex(taskPaneContentArea, this.CurrentThemeIndex);
            }
        }

        #endregion //TaskPaneContentArea

        #region TaskPaneNavigationArea

        /// <summary>
        /// Returns the color used for drawing the background of the navigation toolbar area of the TaskPane control.
        /// </summary>
        public override System.Drawing.Color TaskPaneNavigationArea
        {
            get
            {
                return this.GetColorAtIndex(taskPaneNavigationArea, this.CurrentThemeIndex);
            }
        }

        #endregion //TaskPaneNavigationArea

        #region TaskPaneNavigationToolSeparatorDark

        /// <summary>
        /// Returns the dark color used for drawing the separators between the buttons on the task pane navigation toolbar.
        /// </summary>
        public override System.Drawing.Color TaskPaneNavigationToolSeparatorDark
        {
            get
            {
                return this.GetColorAtIndex(taskPaneNavigationToolSeparatorDark, this.CurrentThemeIndex);
            }
        }

        #endregion //TaskPaneNavigationToolSeparatorDark

        #region TaskPaneNavigationToolSeparatorLight

        /// <summary>
        /// Returns the light color used for drawing the separators between the buttons on the Task Pane navigation toolbar.
        /// </summary>
        public override System.Drawing.Color TaskPaneNavigationToolSeparatorLight
        {
            get
            {
                return this.GetColorAtIndex(taskPaneNavigationToolSeparatorLight, this.CurrentThemeIndex);
            }
        }

        #endregion //TaskPaneNavigationToolSeparatorLight

        #region TaskPaneScrollButton

        /// <summary>
        /// Returns the color applied to the background of the task pane scroll button.
        /// </summary>
        public override System.Drawing.Color TaskPaneScrollButton
        {
            get
            {
                return this.GetColorAtIndex(taskPaneScrollButton, this.CurrentThemeIndex);
            }
        }

        #endregion //TaskPaneScrollButton

        #region TaskPaneScrollButtonBorder

        /// <summary>
        /// Returns the color applied to the border area of the task pane scroll button.
        /// </summary>
        public override System.Drawing.Color TaskPaneScrollButtonBorder
        {
            get
            {
                return this.GetColorAtIndex(taskPaneScrollButtonBorder, this.CurrentThemeIndex);
            }
        }

        #endregion //TaskPaneScrollButtonBorder

        #region TearawayStrip

        /// <summary>
        /// Returns the color of the tearaway strip for toolbars drawn with the VS Tool UI Element.
        /// </summary>
        public override System.Drawing.Color TearawayStrip
        {
            get
            {
                return this.GetColorAtIndex(tearawayStrip, this.CurrentThemeIndex);
            }
        }

        #endregion //TearawayStrip

        #region ToolbarCornerShadowDark

        /// <summary>
        /// Returns the dark color of the shadow at the top outer corners of a dropped menu.
        /// </summary>
        public override System.Drawing.Color ToolbarCornerShadowDark
        {
            get
            {
                return this.GetColorAtIndex(toolbarCornerShadowDark, this.CurrentThemeIndex);
            }
        }

        #endregion //ToolbarCornerShadowDark

        #region ToolbarCornerShadowLight

        /// <summary>
        /// Returns the light color of the shadow at the top outer corners of a dropped menu.
        /// </summary>
        public override System.Drawing.Color ToolbarCornerShadowLight
        {
            get
            {
                return this.GetColorAtIndex(toolbarCornerShadowLight, this.CurrentThemeIndex);
            }
        }

        #endregion //ToolbarCornerShadowLight

        #region ToolbarCornerShadowMedium

        /// <summary>
        /// Returns the medium color of the shadow at the top outer corners of a dropped menu.
        /// </summary>
        public override System.Drawing.Color ToolbarCornerShadowMedium
        {
            get
            {
                return this.GetColorAtIndex(toolbarCornerShadowMedium, this.CurrentThemeIndex);
            }
        }

        #endregion //ToolbarCornerShadowMedium

        #region ToolbarGradientLight

        /// <summary>
        /// Returns the light gradient color of the toolbar.
        /// </summary>
        /// <remarks>
        /// <p class="body">The image below illustrates the light color of the toolbar.
        /// It does not illustrate where the color is applied.</p>
        /// <p class="note">
        /// <b>Note:</b> The images below are drawn with a color scheme of Olive.</p>
        /// <p class="body"><image src="UltraWinToolbars_Images/CT_VSNET_ToolbarColorGuide.gif" alt="Image demonstrating the gradient color used for the ToolbarGradientLight property."></image></p>
        /// </remarks>
        public override System.Drawing.Color ToolbarGradientLight
        {
            get
            {
                return this.GetColorAtIndex(toolbarGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion ToolbarGradientLight

        #region ToolbarGradientDark

        /// <summary>
        /// Returns the dark color of a toolbar.
        /// </summary>
        /// <remarks>
        /// <p class="body">The image below illustrates the Dark color of the toolbar.
        /// It does not illustrate where the color is applied.</p>
        /// <p class="note">
        /// <b>Note:</b> The images below are drawn with a color scheme of Olive.</p>
        /// <p class="body"><image src="UltraWinToolbars_Images/CT_VSNET_ToolbarColorGuide.gif" alt="Image demonstrating the gradient color used for the ToolbarGradientDark property."></image></p>
        /// </remarks>
        public override System.Drawing.Color ToolbarGradientDark
        {
            get
            {
                return this.GetColorAtIndex(toolbarGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion ToolbarGradientDark

        #region ToolbarUnderline

        /// <summary>
        /// Returns the color of the underline applied to certain menu commands when not in the menus.
        /// </summary>
        public override System.Drawing.Color ToolbarUnderline
        {
            get
            {
                return this.GetColorAtIndex(toolbarUnderline, this.CurrentThemeIndex);
            }
        }

        #endregion //ToolbarUnderline

        #region ToolBorder

        /// <summary>
        /// Returns the border color of a tool on a toolbar that has the focus.
        /// </summary>
        /// <remarks>
        /// <p class="body">The image below illustrates the color of an item on a toolbar when it has the focus.
        /// It does not illustrate where the color is applied.</p>
        /// <p class="note">
        /// <b>Note:</b> The images below are drawn with a color scheme of Olive.</p>
        /// <p class="body"><image src="UltraWinToolbars_Images/CT_VSNET_ToolbarBorderColorsGuide.gif" alt="Image demonstrating the colors used for the ToolBorder, ToolBorderHighlight, and ToolBorderMouseClick properties."></image></p>
        /// </remarks>
        public override System.Drawing.Color ToolBorder
        {
            get
            {
                return this.GetColorAtIndex(toolBorder, this.CurrentThemeIndex);
            }
        }

        #endregion // ToolBorder

        #region ToolBorderHighlight

        /// <summary>
        /// Returns the color of the colored border of a tool on a toolbar that has the mouse hovering over it.
        /// </summary>
        /// <remarks>
        /// <p class="body">The image below illustrates the color of an item on a toolbar when it has the mouse is hovering over it.
        /// It does not illustrate where the color is applied.</p>
        /// <p class="note">
        /// <b>Note:</b> The images below are drawn with a color scheme of Olive.</p>
        /// <p class="body"><image src="UltraWinToolbars_Images/CT_VSNET_ToolbarBorderColorsGuide.gif" alt="Image demonstrating the colors used for the ToolBorder, ToolBorderHighlight, and ToolBorderMouseClick properties."></image></p>
        /// </remarks>
        public override System.Drawing.Color ToolBorderHighlight
        {
            get
            {
                // Reads toolBorder, not a separate highlight array, so ToolBorderHighlight always
                // equals ToolBorder. Editing toolBorder changes both.
                return this.GetColorAtIndex(toolBorder, this.CurrentThemeIndex);
            }
        }

        #endregion //ToolBorderHighlight

        #region ToolBorderMouseDown

        /// <summary>
        /// Returns the color of the border of a tool on a toolbar that has the mouse clicked on it.
        /// </summary>
        /// <remarks>
        /// <p class="body">The image below illustrates the color of an item on a toolbar when it has the mouse clicked on it.
        /// It does not illustrate where the color is not applied.</p>
        /// <p class="note">
        /// <b>Note:</b> The images below are drawn with a color scheme of Olive.</p>
        /// <p class="body"><image src="UltraWinToolbars_Images/CT_VSNET_ToolbarBorderColorsGuide.gif" alt="Image demonstrating the colors used for the ToolBorder, ToolBorderHighlight, and ToolBorderMouseClick properties."></image></p>
        /// </remarks>
        public override System.Drawing.Color ToolBorderMouseDown
        {
            get
            {
                return this.GetColorAtIndex(toolBorderMouseDown, this.CurrentThemeIndex);
            }
        }

        #endregion //ToolBorderMouseDown

        #region ToolDisabledForecolor

        /// <summary>
        /// Returns the foreground color of a disabled tool.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// Below is an illustration of the disabled forecolor (grey text) within a ComboBox.
        /// </p>
        /// <p class="body">
        /// <image src="UltraWinToolbars_Images/VSNetWhidbey_DisabledForeColor.gif" alt="Image demonstrating the disabled forecolor (grey text) within a ComboBox."></image>
        /// </p>
        /// </remarks>
        public override System.Drawing.Color ToolDisabledForecolor
        {
            get
            {
                return this.GetColorAtIndex(toolDisabledForecolor, this.CurrentThemeIndex);
            }
        }

        #endregion // ToolDisabledForecolor

        #region ToolForecolor

        /// <summary>
        /// Returns the foreground color of a non-highlighted tool.
        /// </summary>
        public override System.Drawing.Color ToolForecolor
        {
            get
            {
                return this.GetColorAtIndex(toolForecolor, this.CurrentThemeIndex);
            }
        }

        #endregion // ToolForecolor

        #region ToolHighlightForecolor

        /// <summary>
        /// Returns the foreground color of a highlighted tool.
        /// </summary>
        public override System.Drawing.Color ToolHighlightForecolor
        {
            get
            {
                return this.GetColorAtIndex(toolHighlightForecolor, this.CurrentThemeIndex);
            }
        }

        #endregion // ToolHighlightForecolor

        #region ToolHighlightPressedForecolor

        /// <summary>
        /// Returns the foreground color of a highlighted and pressed tool.
        /// </summary>
        public override System.Drawing.Color ToolHighlightPressedForecolor
        {
            get
            {
                return this.GetColorAtIndex(toolHighlightPressedForecolor, this.CurrentThemeIndex);
            }
        }

        #endregion // ToolHighlightPressedForecolor

        #region ToolTipBorder

        /// <summary>
        /// Returns the border of a tool tip.
        /// </summary>
        public override System.Drawing.Color ToolTipBorder
        {
            get
            {
                return this.GetColorAtIndex(toolTipBorder, this.CurrentThemeIndex);
            }
        }

        #endregion // ToolTipBorder

        #region ToolTipForecolor

        /// <summary>
        /// Returns the forecolor of a tool tip.
        /// </summary>
        public override System.Drawing.Color ToolTipForecolor
        {
            get
            {
                return this.GetColorAtIndex(toolTipForecolor, this.CurrentThemeIndex);
            }
        }

        #endregion // ToolTipForecolor

        #region ToolTipGradientDark

        /// <summary>
        /// Returns the dark gradient color of the background of a tool tip.
        /// </summary>
        public override System.Drawing.Color ToolTipGradientDark
        {
            get
            {
                return this.GetColorAtIndex(toolTipGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion // ToolTipGradientDark

        #region ToolTipGradientLight

        /// <summary>
        /// Returns the light gradient color of the background of a tool tip.
        /// </summary>
        public override System.Drawing.Color ToolTipGradientLight
        {
            get
            {
                return this.GetColorAtIndex(toolTipGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion ToolTipGradientLight

        #region ToolboxGroupHeaderGradientLight

        /// <summary>
        /// Returns the light color for the toolbox group header.
        /// </summary>
        public System.Drawing.Color ToolboxGroupHeaderGradientLight
        {
            get
            {
                return this.GetColorAtIndex(toolboxGroupHeaderGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion //ToolboxGroupHeaderGradientLight

        #region ToolboxGroupHeaderBackColor

        /// <summary>
        /// Returns the dark color for the toolbox group header.
        /// </summary>
        public System.Drawing.Color ToolboxGroupHeaderBackColor
        {
            get
            {
                return this.GetColorAtIndex(toolboxGroupHeaderBackColor, this.CurrentThemeIndex);
            }
        }

        #endregion //ToolboxGroupHeaderBackColor

        #region ToolboxItemAreaGradientDark

        /// <summary>
        /// Returns the dark color of an a Toolbox Item area.
        /// </summary>
        public System.Drawing.Color ToolboxItemAreaGradientDark
        {
            get
            {
                return this.GetColorAtIndex(toolboxItemAreaGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion //ToolboxItemAreaGradientDark

        #region ToolboxItemAreaGradientLight

        /// <summary>
        /// Returns the light color of a Toolbox Item area.
        /// </summary>
        public System.Drawing.Color ToolboxItemAreaGradientLight
        {
            get
            {
                return this.GetColorAtIndex(toolboxItemAreaGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion //ToolboxItemAreaGradientLight

        #region ToolboxItemCheckedBackColor

        /// <summary>
        /// Returns the color used to indicate when a Toolbox Item button is checked.
        /// </summary>
        public System.Drawing.Color ToolboxItemCheckedBackColor
        {
            get
            {
                return this.GetColorAtIndex(toolboxItemCheckedBackColor, this.CurrentThemeIndex);
            }
        }

        #endregion //ToolboxItemCheckedBackColor

        #region ToolboxItemHotTrackingBackColor

        /// <summary>
        /// Returns the color used to indicate when a Toolbox Item button has the mouse hovering over it.
        /// </summary>
        public System.Drawing.Color ToolboxItemHotTrackingBackColor
        {
            get
            {
                return this.GetColorAtIndex(toolboxItemHotTrackingBackColor, this.CurrentThemeIndex);
            }
        }

        #endregion //ToolboxItemHotTrackingBackColor

        #region ToolboxItemHotTrackingAndCheckedBackColor

        /// <summary>
        /// Returns the color used to indicate when a Toolbox Item button is checked and has the mouse hovering over it.
        /// </summary>
        public System.Drawing.Color ToolboxItemHotTrackingAndCheckedBackColor
        {
            get
            {
                return this.GetColorAtIndex(toolboxItemHotTrackingAndCheckedBackColor, this.CurrentThemeIndex);
            }
        }

        #endregion //ToolboxItemHotTrackingAndCheckedBackColor

        #region ToolboxItemBorderColor

        /// <summary>
        /// Returns the border color to use for the Toolbox Item area.
        /// </summary>
        public System.Drawing.Color ToolboxItemBorderColor
        {
            get
            {
                return this.GetColorAtIndex(toolboxItemBorderColor, this.CurrentThemeIndex);
            }
        }

        #endregion //ToolboxItemBorderColor

        #region OutlookNavPane Expansion Button Properties

        /// <summary>
        /// Returns the light gradient color of the expansion button when the mouse hovers over it.
        /// </summary>
        public override System.Drawing.Color OutlookNavPaneExpansionButtonHotGradientLight
        {
            get
            {
                // Light and dark both return the same toolbox hot-tracking color, so the hot
                // expansion button is drawn without a visible gradient.
                return this.ToolboxItemHotTrackingBackColor;
            }
        }

        /// <summary>
        /// Returns the dark gradient color of the expansion button when the mouse hovers over it.
        /// </summary>
        public override System.Drawing.Color OutlookNavPaneExpansionButtonHotGradientDark
        {
            get
            {
                return this.ToolboxItemHotTrackingBackColor;
            }
        }

        /// <summary>
        /// Returns the light gradient color of the expansion button when it is pressed.
        /// </summary>
        public override System.Drawing.Color OutlookNavPaneExpansionButtonPressedGradientLight
        {
            get
            {
                // Light and dark pressed colors both come from the toolbox hot-tracked-and-checked
                // color.
                return this.ToolboxItemHotTrackingAndCheckedBackColor;
            }
        }

        /// <summary>
        /// Returns the dark gradient color of the expansion button when it is pressed.
        /// </summary>
        public override System.Drawing.Color OutlookNavPaneExpansionButtonPressedGradientDark
        {
            get
            {
                return this.ToolboxItemHotTrackingAndCheckedBackColor;
            }
        }

        /// <summary>
        /// Returns the fore color of the expansion button.
        /// </summary>
        public override System.Drawing.Color OutlookNavPaneExpansionButtonForeColor
        {
            get
            {
                // Not theme-indexed: this color is the same for every theme.
                return SystemColors.ControlText;
            }
        }

        /// <summary>
        /// Returns the background color of the collapsed group area.
        /// </summary>
        public override System.Drawing.Color OutlookNavPaneCollapsedGroupAreaBackColor
        {
            get
            {
                // Follows ToolbarGradientLight, so in slot 3 it picks up the value refreshed from
                // the system colors.
                return this.ToolbarGradientLight;
            }
        }

        /// <summary>
        /// Returns the background color of the collapsed group area when it is pressed.
        /// </summary>
        public override System.Drawing.Color OutlookNavPaneCollapsedGroupAreaPressedBackColor
        {
            get
            {
                // Chains through OutlookNavPaneExpansionButtonPressedGradientDark to
                // ToolboxItemHotTrackingAndCheckedBackColor.
                return this.OutlookNavPaneExpansionButtonPressedGradientDark;
            }
        }

        /// <summary>
        /// Returns the background color of the collapsed group area when it is selected.
        /// </summary>
        public override System.Drawing.Color OutlookNavPaneCollapsedGroupAreaSelectedBackColor
        {
            get
            {
                // Chains through OutlookNavPaneExpansionButtonHotGradientDark to
                // ToolboxItemHotTrackingBackColor.
                return this.OutlookNavPaneExpansionButtonHotGradientDark;
            }
        }

        #endregion //OutlookNavPane Expansion Button Properties

        #region OfficeNavBarBackColor

        /// <summary>
        /// Returns the background color for the Office navigation bar.
        /// </summary>
        public override System.Drawing.Color OfficeNavBarBackColor
        {
            get
            {
                return this.GetColorAtIndex(officeNavBarBackColor, this.CurrentThemeIndex);
            }
        }

        #endregion //OfficeNavBarBackColor

        #region OfficeNavBarBackColor2

        /// <summary>
        /// Returns the secondary background color for the Office navigation bar.
        /// </summary>
        public override System.Drawing.Color OfficeNavBarBackColor2
        {
            get
            {
                return this.GetColorAtIndex(officeNavBarBackColor2, this.CurrentThemeIndex);
            }
        }

        #endregion //OfficeNavBarBackColor2

        #region OfficeNavBarBorderColor

        /// <summary>
        /// Returns the border color for the Office navigation bar.
        /// </summary>
        public override System.Drawing.Color OfficeNavBarBorderColor
        {
            get
            {
                return this.GetColorAtIndex(officeNavBarBorderColor, this.CurrentThemeIndex);
            }
        }

        #endregion //OfficeNavBarBorderColor

        #region OfficeNavBarForeColor

        /// <summary>
        /// Returns the foreground color for the Office navigation bar.
        /// </summary>
        public override System.Drawing.Color OfficeNavBarForeColor
        {
            get
            {
                return this.GetColorAtIndex(officeNavBarForeColor, this.CurrentThemeIndex);
            }
        }

        #endregion //OfficeNavBarForeColor

        #region OfficeNavBarItemSelectedBackColor

        /// <summary>
        /// Returns the background color for a selected item the Office navigation bar.
        /// </summary>
        public override System.Drawing.Color OfficeNavBarItemSelectedBackColor
        {
            get
            {
                return this.GetColorAtIndex(officeNavBarItemSelectedBackColor, this.CurrentThemeIndex);
            }
        }

        #endregion //OfficeNavBarItemSelectedBackColor

        #region OfficeNavBarItemSelectedBackColor2

        /// <summary>
        /// Returns the secondary background color for a selected item the Office navigation bar.
        /// </summary>
        public override System.Drawing.Color OfficeNavBarItemSelectedBackColor2
        {
            get
            {
                return this.GetColorAtIndex(officeNavBarItemSelectedBackColor2, this.CurrentThemeIndex);
            }
        }

        #endregion //OfficeNavBarItemSelectedBackColor2

        #region OfficeNavBarItemSelectedBorderColor

        /// <summary>
        /// Returns the border color for a selected item the Office navigation bar.
        /// </summary>
        public override System.Drawing.Color OfficeNavBarItemSelectedBorderColor
        {
            get
            {
                return this.GetColorAtIndex(officeNavBarItemSelectedBorderColor, this.CurrentThemeIndex);
            }
        }

        #endregion //OfficeNavBarItemSelectedBorderColor

        #region OfficeNavBarItemSelectedForeColor

        /// <summary>
        /// Returns the foreground color for a selected item the Office navigation bar.
        /// </summary>
        public override System.Drawing.Color OfficeNavBarItemSelectedForeColor
        {
            get
            {
                return this.GetColorAtIndex(officeNavBarItemSelectedForeColor, this.CurrentThemeIndex);
            }
        }

        #endregion //OfficeNavBarItemSelectedForeColor

        #region OfficeNavBarItemHotTrackedBackColor

        /// <summary>
        /// Returns the background color for an item the Office navigation bar when the mouse is hovering over it.
        /// </summary>
        public override System.Drawing.Color OfficeNavBarItemHotTrackedBackColor
        {
            get
            {
                return this.GetColorAtIndex(officeNavBarItemHotTrackedBackColor, this.CurrentThemeIndex);
            }
        }

        #endregion //OfficeNavBarItemHotTrackedBackColor

        #region OfficeNavBarItemHotTrackedBackColor2

        /// <summary>
        /// Returns the secondary background color for an item the Office navigation bar when the mouse is hovering over it.
        /// </summary>
        public override System.Drawing.Color OfficeNavBarItemHotTrackedBackColor2
        {
            get
            {
                return this.GetColorAtIndex(officeNavBarItemHotTrackedBackColor2, this.CurrentThemeIndex);
            }
        }

        #endregion //OfficeNavBarItemHotTrackedBackColor2

        #region OfficeNavBarItemHotTrackedBorderColor

        /// <summary>
        /// Returns the border color for an item the Office navigation bar when the mouse is hovering over it.
        /// </summary>
        public override System.Drawing.Color OfficeNavBarItemHotTrackedBorderColor
        {
            get
            {
                return this.GetColorAtIndex(officeNavBarItemHotTrackedBorderColor, this.CurrentThemeIndex);
            }
        }

        #endregion //OfficeNavBarItemHotTrackedBorderColor

        #region OfficeNavBarItemHotTrackedForeColor

        /// <summary>
        /// Returns the foreground color for an item the Office navigation bar when the mouse is hovering over it.
        /// </summary>
        public override System.Drawing.Color OfficeNavBarItemHotTrackedForeColor
        {
            get
            {
                return this.GetColorAtIndex(officeNavBarItemHotTrackedForeColor, this.CurrentThemeIndex);
            }
        }

        #endregion //OfficeNavBarItemHotTrackedForeColor

        #region OfficeNavBarItemPressedBackColor

        /// <summary>
        /// Returns the background color for an item the Office navigation bar when the mouse is clicked over it.
        /// </summary>
        public override System.Drawing.Color OfficeNavBarItemPressedBackColor
        {
            get
            {
                return this.GetColorAtIndex(officeNavBarItemPressedBackColor, this.CurrentThemeIndex);
            }
        }

        #endregion //OfficeNavBarItemPressedBackColor

        #region OfficeNavBarItemPressedBackColor2

        /// <summary>
        /// Returns the secondary background color for an item the Office navigation bar when the mouse is clicked over it.
        /// </summary>
        public override System.Drawing.Color OfficeNavBarItemPressedBackColor2
        {
            get
            {
                return this.GetColorAtIndex(officeNavBarItemPressedBackColor2, this.CurrentThemeIndex);
            }
        }

        #endregion //OfficeNavBarItemPressedBackColor2

        #region OfficeNavBarItemPressedBorderColor

        /// <summary>
        /// Returns the border color for an item the Office navigation bar when the mouse is clicked over it.
        /// </summary>
        public override System.Drawing.Color OfficeNavBarItemPressedBorderColor
        {
            get
            {
                return this.GetColorAtIndex(officeNavBarItemPressedBorderColor, this.CurrentThemeIndex);
            }
        }

        #endregion //OfficeNavBarItemPressedBorderColor

        #region OfficeNavBarItemPressedForeColor

        /// <summary>
        /// Returns the foreground color for an item the Office navigation bar when the mouse is clicked over it.
        /// </summary>
        public override System.Drawing.Color OfficeNavBarItemPressedForeColor
        {
            get
            {
                return this.GetColorAtIndex(officeNavBarItemPressedForeColor, this.CurrentThemeIndex);
            }
        }

        #endregion //OfficeNavBarItemPressedForeColor

        #region OfficeNavBarPeekBackColor

        /// <summary>
        /// Returns the background color for the peek area on the Office navigation bar.
        /// </summary>
        public override System.Drawing.Color OfficeNavBarPeekBackColor
        {
            get
            {
                return this.GetColorAtIndex(officeNavBarPeekBackColor, this.CurrentThemeIndex);
            }
        }

        #endregion //OfficeNavBarPeekBackColor

        #region OfficeNavBarPeekBorderColor

        /// <summary>
        /// Returns the border color for the peek area on the Office navigation bar.
        /// </summary>
        public override System.Drawing.Color OfficeNavBarPeekBorderColor
        {
            get
            {
                return this.GetColorAtIndex(officeNavBarPeekBorderColor, this.CurrentThemeIndex);
            }
        }

        #endregion //OfficeNavBarPeekBorderColor

        #region OfficeNavBarMenuBackColor

        /// <summary>
        /// Returns the background color for menu items on the Office navigation bar.
        /// </summary>
        public override System.Drawing.Color OfficeNavBarMenuBackColor
        {
            get
            {
                return this.GetColorAtIndex(officeNavBarMenuBackColor, this.CurrentThemeIndex);
            }
        }

        #endregion //OfficeNavBarMenuBackColor

        #region OfficeNavBarMenuForeColor

        /// <summary>
        /// Returns the foreground color for menu items on the Office navigation bar.
        /// </summary>
        public override System.Drawing.Color OfficeNavBarMenuForeColor
        {
            get
            {
                return this.GetColorAtIndex(officeNavBarMenuForeColor, this.CurrentThemeIndex);
            }
        }

        #endregion //OfficeNavBarMenuForeColor

        #region OfficeNavBarMenuBorderColor

        /// <summary>
        /// Returns the border color for menu items on the Office navigation bar.
        /// </summary>
        public override System.Drawing.Color OfficeNavBarMenuBorderColor
        {
            get
            {
                return this.GetColorAtIndex(officeNavBarMenuBorderColor, this.CurrentThemeIndex);
            }
        }

        #endregion //OfficeNavBarMenuBorderColor

        #region OfficeNavBarMenuSeparatorColor

        /// <summary>
        /// Returns the separator color for menu items on the Office navigation bar.
        /// </summary>
        public override System.Drawing.Color OfficeNavBarMenuSeparatorColor
        {
            get
            {
                return this.GetColorAtIndex(officeNavBarMenuSeparatorColor, this.CurrentThemeIndex);
            }
        }

        #endregion //OfficeNavBarMenuSeparatorColor

        #region OfficeNavBarHotTrackedMenuItemBackColor

        /// <summary>
        /// Returns the background color for menu items the Office navigation bar when the mouse is hovering over it.
        /// </summary>
        public override System.Drawing.Color OfficeNavBarHotTrackedMenuItemBackColor
        {
            get
            {
                return this.GetColorAtIndex(officeNavBarHotTrackedMenuItemBackColor, this.CurrentThemeIndex);
            }
        }

        #endregion //OfficeNavBarHotTrackedMenuItemBackColor

        #region OfficeNavBarHotTrackedMenuItemBackColor2

        /// <summary>
        /// Returns the secondary background color for menu items the Office navigation bar when the mouse is hovering over it.
        /// </summary>
        public override System.Drawing.Color OfficeNavBarHotTrackedMenuItemBackColor2
        {
            get
            {
                return this.GetColorAtIndex(officeNavBarHotTrackedMenuItemBackColor2, this.CurrentThemeIndex);
            }
        }

        #endregion //OfficeNavBarHotTrackedMenuItemBackColor2

        #region OfficeNavBarHotTrackedMenuItemForeColor

        /// <summary>
        /// Returns the foreground color for menu items the Office navigation bar when the mouse is hovering over it.
        /// </summary>
        public override System.Drawing.Color OfficeNavBarHotTrackedMenuItemForeColor
        {
            get
            {
                return this.GetColorAtIndex(officeNavBarHotTrackedMenuItemForeColor, this.CurrentThemeIndex);
            }
        }

        #endregion //OfficeNavBarHotTrackedMenuItemForeColor

        #region OfficeNavBarHotTrackedMenuItemBorderColor

        /// <summary>
        /// Returns the border color for menu items the Office navigation bar when the mouse is hovering over it.
        /// </summary>
        public override System.Drawing.Color OfficeNavBarHotTrackedMenuItemBorderColor
        {
            get
            {
                return this.GetColorAtIndex(officeNavBarHotTrackedMenuItemBorderColor, this.CurrentThemeIndex);
            }
        }

        #endregion //OfficeNavBarHotTrackedMenuItemBorderColor

        #region OfficeNavBarHotTrackedMenuItemBorderColor2

        /// <summary>
        /// Returns the secondary border color for menu items the Office navigation bar when the mouse is hovering over it.
        /// </summary>
        public override System.Drawing.Color OfficeNavBarHotTrackedMenuItemBorderColor2
        {
            get
            {
                return this.GetColorAtIndex(officeNavBarHotTrackedMenuItemBorderColor2, this.CurrentThemeIndex);
            }
        }

        #endregion //OfficeNavBarHotTrackedMenuItemBorderColor2

        #endregion //Color Properties

        #region Gradient Properties

        #region DockManagerCaptionActiveGradientDark

        /// <summary>
        /// Returns the dark gradient color of active captions
        /// </summary>
        public virtual System.Drawing.Color DockManagerCaptionActiveGradientDark
        {
            get
            {
                return this.GetColorAtIndex(dockManagerCaptionActiveGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion //DockManagerCaptionActiveGradientDark

        #region DockManagerCaptionActiveGradientLight

        /// <summary>
        /// Returns the light gradient color of active pane captions
        /// </summary>
        public virtual System.Drawing.Color DockManagerCaptionActiveGradientLight
        {
            get
            {
                return this.GetColorAtIndex(dockManagerCaptionActiveGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion // DockManagerCaptionActiveGradientLight

        #region DockManagerCaptionInactiveGradientDark

        /// <summary>
        /// Returns the dark gradient color of inactive caption
        /// </summary>
        public virtual System.Drawing.Color DockManagerCaptionInactiveGradientDark
        {
            get
            {
                return this.GetColorAtIndex(dockManagerCaptionInactiveGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion // DockManagerCaptionInactiveGradientDark

        #region DockManagerCaptionInactiveGradientLight

        /// <summary>
        /// Returns the light gradient color of inactive caption
        /// </summary>
        public virtual System.Drawing.Color DockManagerCaptionInactiveGradientLight
        {
            get
            {
                return this.GetColorAtIndex(dockManagerCaptionInactiveGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion // DockManagerCaptionInactiveGradientLight

        #region DockManagerCaptionTextActive

        /// <summary>
        /// Returns the color used to draw text in the captions of active panes
        /// </summary>
        public virtual System.Drawing.Color DockManagerCaptionTextActive
        {
            get
            {
                return this.GetColorAtIndex(dockManagerCaptionTextActive, this.CurrentThemeIndex);
            }
        }

        #endregion // DockManagerCaptionTextActive

        #region DockManagerCaptionTextInactive

        /// <summary>
        /// Returns the color used to draw text in the captions of inactive panes
        /// </summary>
        public virtual System.Drawing.Color DockManagerCaptionTextInactive
        {
            get
            {
                return this.GetColorAtIndex(dockManagerCaptionTextInactive, this.CurrentThemeIndex);
            }
        }

        #endregion // DockManagerCaptionTextInactive

        #region DockManagerTabAreaGradientDark

        /// <summary>
        /// Returns the dark gradient color of the docking manager tab area
        /// </summary>
        public virtual System.Drawing.Color DockManagerTabAreaGradientDark
        {
            get
            {
                return this.GetColorAtIndex(dockManagerTabAreaGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion //DockManagerTabAreaGradientDark

        #region DockManagerTabAreaGradientLight

        /// <summary>
        /// Returns the light gradient color of the docking manager tab area
        /// </summary>
        public virtual System.Drawing.Color DockManagerTabAreaGradientLight
        {
            get
            {
                return this.GetColorAtIndex(dockManagerTabAreaGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion //DockManagerTabAreaGradientLight

        #region DockManagerTabBorder

        /// <summary>
        /// Returns the border color around the doc tabs
        /// </summary>
        public System.Drawing.Color DockManagerTabBorder
        {
            get
            {
                return this.GetColorAtIndex(dockManagerTabBorder, this.CurrentThemeIndex);
            }
        }

        #endregion //DockManagerTabBorder

        #region DockManagerTabGradientDark

        /// <summary>
        /// Returns the dark gradient color used to draw the doc tabs
        /// </summary>
        public System.Drawing.Color DockManagerTabGradientDark
        {
            get
            {
                return this.GetColorAtIndex(dockManagerTabGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion //DockManagerTabGradientDark

        #region DockManagerTabGradientLight

        /// <summary>
        /// Returns the light gradient color used to draw the doc tabs
        /// </summary>
        public System.Drawing.Color DockManagerTabGradientLight
        {
            get
            {
                return this.GetColorAtIndex(dockManagerTabGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion //DockManagerTabGradientLight

        #region TabGradientLight

        /// <summary>
        /// Returns the light gradient color of a tab.
        /// </summary>
        public System.Drawing.Color
        TabGradientLight
        {
            get
            {
                return this.GetColorAtIndex(tabGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion

        #region TabGradientDark

        /// <summary>
        /// Returns the dark gradient color of a tab.
        /// </summary>
        public System.Drawing.Color
        TabGradientDark
        {
            get
            {
                return this.GetColorAtIndex(tabGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion

        #region TabBorderColor

        /// <summary>
        /// Returns the border color of a tab.
        /// </summary>
        public System.Drawing.Color
        TabBorderColor
        {
            get
            {
                return this.GetColorAtIndex(tabBorderColor, this.CurrentThemeIndex);
            }
        }

        #endregion

        #region TabSelectedBorderColor

        /// <summary>
        /// Returns the border color of a selected tab.
        /// </summary>
        public System.Drawing.Color
        TabSelectedBorderColor
        {
            get
            {
                return this.GetColorAtIndex(tabSelectedBorderColor, this.CurrentThemeIndex);
            }
        }

        #endregion

        #region DropDownButtonGradientLight

        /// <summary>
        /// Returns the light gradient color of a dropdown button.
        /// </summary>
        public System.Drawing.Color
        DropDownButtonGradientLight
        {
            get
            {
                return this.GetColorAtIndex(dropdownButtonGradientLight, this.CurrentThemeIndex);
            }
        }

        #endregion DropDownButtonGradientLight	

        #region DropDownButtonGradientDark

        /// <summary>
        /// Returns the dark gradient color of a dropdown button.
        /// </summary>
        public System.Drawing.Color
        DropDownButtonGradientDark
        {
            get
            {
                return this.GetColorAtIndex(dropdownButtonGradientDark, this.CurrentThemeIndex);
            }
        }

        #endregion DropDownButtonGradientDark

        #endregion // Gradient Properties

        #region External Data

        #region VSNet Colors

        /// <summary>
        /// Every color array here has exactly 4 entries: slots 0 to 2 are fixed theme colors and
        /// slot 3 is the system-derived slot. Keeping the length at 4 is what makes the 4 and 5
        /// remapping in GetColorAtIndex apply. When slot 3 is Color.Empty, OnRefreshNonThemeColors
        /// fills it before use.
        /// </summary>
        private static System.Drawing.Color[] toolbarGradientLight = new System.Drawing.Color[]
			{ Color.FromArgb( 251, 250, 247 ), Color.FromArgb( 250, 250, 246 ), Color.FromArgb( 243, 244, 250 ), Color.Empty };

        private static System.Drawing.Color[] toolbarGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(181, 181, 154),
            Color.FromArgb(236, 233, 217),
            Color.FromArgb(153, 151, 181),
            Color.Empty
        };

        private static System.Drawing.Color[] mainMenuBarGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(244, 244, 237),
            Color.FromArgb(250, 249, 246),
            Color.FromArgb(243, 243, 247),
            Color.Empty,
        };

        private static System.Drawing.Color[] mainMenuBarGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(229, 229, 215),
            Color.FromArgb(236, 233, 216),
            Color.FromArgb(215, 215, 229),
            Color.Empty,
        };

        private static System.Drawing.Color[] dockAreaGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(244, 244, 237),
            Color.FromArgb(250, 249, 246),
            Color.FromArgb(243, 243, 247),
            Color.Empty,
        };

        private static System.Drawing.Color[] dockAreaGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(229, 229, 215),
            Color.FromArgb(236, 233, 216),
            Color.FromArgb(215, 215, 229),
            Color.Empty,
        };

        private static System.Drawing.Color[] quickCustomizeGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(239, 238, 245),
            Color.FromArgb(239, 238, 235),
            Color.FromArgb(179, 178, 200),
            Color.Empty,
        };

        private static System.Drawing.Color[] quickCustomizeGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(152, 152, 126),
            Color.FromArgb(172, 168, 153),
            Color.FromArgb(118, 116, 146),
            Color.Empty,
        };

        private static System.Drawing.Color[] popupMenuToolOpenGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(251, 251, 249),
			Color.FromArgb(251, 251, 249),
			Color.FromArgb(232, 233, 241),
			Color.Empty,
        };

        private static System.Drawing.Color[] popupMenuToolOpenGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(247, 245, 239),
            Color.FromArgb(247, 245, 239),
            Color.FromArgb(186, 185, 205),
            Color.Empty,
        };

        private static System.Drawing.Color[] menuIconAreaExpandedGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(252, 252, 249),
            Color.FromArgb(252, 252, 249),
            Color.FromArgb(215, 215, 226),
            Color.Empty,
        };

        private static System.Drawing.Color[] menuIconAreaExpandedGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(186, 186, 160),
            Color.FromArgb(237, 234, 219),
            Color.FromArgb(128, 126, 158),
            Color.Empty,
        };

        private static System.Drawing.Color[] menuIconAreaGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(252, 252, 249),
            Color.FromArgb(252, 252, 249),
            Color.FromArgb(249, 249, 255),
            Color.Empty,
        };

        private static System.Drawing.Color[] menuIconAreaGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(186, 186, 160),
            Color.FromArgb(237, 234, 219),
            Color.FromArgb(159, 157, 185),
            Color.Empty,
        };

        private static System.Drawing.Color[] menuExpandButtonGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(252, 252, 249),
            Color.FromArgb(252, 252, 249),
            Color.FromArgb(232, 232, 241),
            Color.Empty,
        };

        private static System.Drawing.Color[] menuExpandButtonGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(186, 186, 160),
            Color.FromArgb(237, 234, 219),
            Color.FromArgb(176, 174, 197),
            Color.Empty,
        };

        private static System.Drawing.Color[] menuDroppedBackColor = new System.Drawing.Color[]
        {
            Color.FromArgb(252, 252, 249),
            Color.FromArgb(252, 252, 249),
            Color.FromArgb(253, 250, 255),
            Color.Empty,
        };

        private static System.Drawing.Color[] highlightPressedGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(225, 230, 232),
            Color.FromArgb(147, 160, 112),
            Color.FromArgb(255, 211, 142),
            Color.Empty,
        };

        private static System.Drawing.Color[] highlightPressedGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(225, 230, 232),
            Color.FromArgb(147, 160, 112),
            Color.FromArgb(254, 145, 78),
            Color.Empty,
        };

        private static System.Drawing.Color[] highlightMouseDownGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(152, 181, 226),
            Color.FromArgb(147, 160, 112),
            Color.FromArgb(255, 211, 142),
            Color.Empty,
        };

        private static System.Drawing.Color[] highlightMouseDownGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(152, 181, 226),
            Color.FromArgb(147, 160, 112),
            Color.FromArgb(254, 145, 78),
            Color.Empty,
        };

        private static System.Drawing.Color[] highlightNotPressedGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(193, 210, 238),
            Color.FromArgb(182, 198, 141),
            Color.FromArgb(255, 244, 204),
            Color.Empty,
        };

        private static System.Drawing.Color[] highlightNotPressedGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(193, 210, 238),
            Color.FromArgb(182, 198, 141),
            Color.FromArgb(255, 208, 145),
            Color.Empty,
        };

        private static System.Drawing.Color[] highlightQuickCustomizeGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(193, 210, 238),
            Color.FromArgb(239, 238, 235),
            Color.FromArgb(255, 248, 211),
            Color.Empty,
        };

        private static System.Drawing.Color[] highlightQuickCustomizeGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(193, 210, 238),
            Color.FromArgb(172, 168, 153),
            Color.FromArgb(255, 193, 118),
            Color.Empty,
        };

        private static System.Drawing.Color[] highlightQuickCustomizeFloating = new System.Drawing.Color[]
        {
            Color.FromArgb(193, 210, 238),
            Color.FromArgb(182, 198, 141),
            Color.FromArgb(255, 238, 194),
            Color.Empty,
        };

        private static System.Drawing.Color[] highlightPopupMenuItem = new System.Drawing.Color[]
        {
            Color.FromArgb(193, 210, 238),
            Color.FromArgb(182, 198, 141),
            Color.FromArgb(255, 238, 194),
            Color.Empty,
        };

        private static System.Drawing.Color[] pressedGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(225, 230, 232),
            Color.FromArgb(182, 198, 141),
            Color.FromArgb(255, 213, 140),
            Color.Empty,
        };

        private static System.Drawing.Color[] pressedGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(225, 230, 232),
            Color.FromArgb(182, 198, 141),
            Color.FromArgb(255, 173, 85),
            Color.Empty,
        };

        private static System.Drawing.Color[] addRemoveHighlight = new System.Drawing.Color[]
        {
            Color.FromArgb(49, 106, 197),
            Color.FromArgb(147, 160, 112),
            Color.FromArgb(254, 128, 62),
            Color.Empty,
        };

        private static System.Drawing.Color[] addRemoveOpenHighlight = new System.Drawing.Color[]
        {
            Color.FromArgb(239, 237, 222),
            Color.FromArgb(239, 237, 222),
            Color.FromArgb(214, 211, 231),
            Color.Empty,
        };

        private static System.Drawing.Color[] toolbarUnderline = new System.Drawing.Color[]
        {
            Color.FromArgb(146, 146, 118),
            Color.FromArgb(239, 237, 222),
            Color.FromArgb(124, 124, 148),
            Color.Empty,
        };

        private static System.Drawing.Color[] floatingToolbarCaption = new System.Drawing.Color[]
        {
            Color.FromArgb(172, 168, 153),
            Color.FromArgb(172, 168, 153),
            Color.FromArgb(122, 121, 153),
            Color.Empty,
        };

        private static System.Drawing.Color[] floatingToolbarCaptionText = new System.Drawing.Color[]
        {
            Color.FromArgb(255, 255, 255),
            Color.FromArgb(255, 255, 255),
            Color.FromArgb(255, 255, 255),
            Color.Empty,
        };

        private static System.Drawing.Color[] toolBorder = new System.Drawing.Color[]
        {
            Color.FromArgb(49, 106, 197),
            Color.FromArgb(147, 160, 112),
            Color.FromArgb(75, 75, 111),
            Color.Empty,
        };

        private static System.Drawing.Color[] toolBorderMouseDown = new System.Drawing.Color[]
        {
            Color.FromArgb(75, 75, 111),
            Color.FromArgb(147, 160, 112),
            Color.FromArgb(75, 75, 111),
            Color.Empty,
        };

        private static System.Drawing.Color[] popupMenuBorder = new System.Drawing.Color[]
        {
            Color.FromArgb(138, 134, 122),
            Color.FromArgb(138, 134, 122),
            Color.FromArgb(124, 124, 148),
            Color.Empty,
        };

        private static System.Drawing.Color[] grabHandleDarkSquare = new System.Drawing.Color[]
        {
            Color.FromArgb(193, 190, 179),
            Color.FromArgb(193, 190, 179),
            Color.FromArgb(84, 84, 117),
            Color.Empty,
        };

        private static System.Drawing.Color[] grabHandleLightSquare = new System.Drawing.Color[]
        {
            Color.FromArgb(255, 255, 255),
            Color.FromArgb(255, 255, 255),
            Color.FromArgb(255, 255, 255),
            Color.Empty,
        };

        /// <summary>
        /// Slots 0 and 1 are Transparent. Slot 3 is set to Color.White by the refresh rather than
        /// derived from a system color.
        /// </summary>
        private static System.Drawing.Color[] separatorLight = new System.Drawing.Color[]
        {
            Color.Transparent,
            Color.Transparent,
            Color.FromArgb(255, 255, 255),
            Color.Empty,
        };

        private static System.Drawing.Color[] separatorDark = new System.Drawing.Color[]
        {
            Color.FromArgb(197, 194, 184),
            Color.FromArgb(197, 194, 184),
            Color.FromArgb(110, 109, 143),
            Color.Empty,
        };

        private static System.Drawing.Color[] toolbarCornerShadowLight = new System.Drawing.Color[]
        {
            Color.FromArgb(240, 239, 230),
            Color.FromArgb(243, 241, 231),
            Color.FromArgb(229, 229, 239),
            Color.Empty,
        };

        private static System.Drawing.Color[] toolbarCornerShadowMedium = new System.Drawing.Color[]
        {
            Color.FromArgb(246, 245, 242),
            Color.FromArgb(246, 245, 242),
            Color.FromArgb(215, 214, 227),
            Color.Empty,
        };

        private static System.Drawing.Color[] toolbarCornerShadowDark = new System.Drawing.Color[]
        {
            Color.FromArgb(197, 197, 181),
            Color.FromArgb(197, 197, 181),
            Color.FromArgb(181, 180, 197),
            Color.Empty,
        };

        private static System.Drawing.Color[] quickCustomizeOpenGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(225, 230, 232),
            Color.FromArgb(194, 207, 158),
            Color.FromArgb(255, 217, 149),
            Color.Empty,
        };

        private static System.Drawing.Color[] quickCustomizeOpenGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(225, 230, 232),
            Color.FromArgb(194, 207, 158),
            Color.FromArgb(254, 149, 82),
            Color.Empty,
        };

        private static System.Drawing.Color[] quickCustomizeOpenFloating = new System.Drawing.Color[]
        {
            Color.FromArgb(239, 237, 222),
			Color.FromArgb(239, 237, 222),
			Color.FromArgb(214, 211, 231),
			Color.Empty,
        };

        private static System.Drawing.Color[] menuItemCheckmark = new System.Drawing.Color[]
        {
            Color.FromArgb(225, 230, 232),
            Color.FromArgb(194, 207, 158),
            Color.FromArgb(255, 192, 111),
            Color.Empty,
        };

        private static System.Drawing.Color[] menuItemCheckmarkHighlight = new System.Drawing.Color[]
        {
            Color.FromArgb(49, 106, 197),
            Color.FromArgb(147, 160, 112),
            Color.FromArgb(254, 128, 62),
            Color.Empty,
        };

        private static System.Drawing.Color[] tearawayStrip = new System.Drawing.Color[]
        {
            Color.FromArgb(186, 186, 160),
            Color.FromArgb(237, 234, 219),
            Color.FromArgb(192, 192, 211),
            Color.Empty,
        };

        private static System.Drawing.Color[] floatingControlContainerToolbar = new System.Drawing.Color[]
        {
            Color.FromArgb(244, 244, 237),
            Color.FromArgb(250, 249, 246),
            Color.FromArgb(219, 218, 228),
            Color.Empty,
        };

        /// <summary>
        /// Arrays whose slot 3 already holds a SystemColors value are never written by the refresh.
        /// Those values resolve from the system palette when they are read, so they follow color
        /// changes without recomputation.
        /// </summary>
        private static System.Drawing.Color[] outlookNavPaneBorder = new System.Drawing.Color[]
        {
            Color.FromArgb(0, 45, 150),
            Color.FromArgb(96, 128, 88),
            Color.FromArgb(124, 124, 148),
            SystemColors.ControlDark,
        };

        private static System.Drawing.Color[] outlookNavPaneCurrentGroupHeaderGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(89, 135, 214),
            Color.FromArgb(175, 192, 130),
            Color.FromArgb(168, 167, 191),
            SystemColors.ControlDark,
        };

        private static System.Drawing.Color[] outlookNavPaneCurrentGroupHeaderGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(7, 59, 150),
            Color.FromArgb(99, 122, 68),
            Color.FromArgb(112, 111, 145),
            SystemColors.ControlDark,
        };

        private static System.Drawing.Color[] outlookNavPaneCurrentGroupHeaderForecolor = new System.Drawing.Color[]
        {
            Color.FromArgb(255, 255, 255),
            Color.FromArgb(255, 255, 255),
            Color.FromArgb(255, 255, 255),
            Color.White,
        };

        private static System.Drawing.Color[] outlookNavPaneSelectedGroupHeaderGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(251, 230, 148),
            Color.FromArgb(251, 230, 148),
            Color.FromArgb(251, 230, 148),
            Color.Empty,
        };

        private static System.Drawing.Color[] outlookNavPaneSelectedGroupHeaderGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(238, 149, 21),
            Color.FromArgb(238, 149, 21),
            Color.FromArgb(238, 149, 21),
            Color.Empty,
        };

        private static System.Drawing.Color[] outlookNavPaneSelectedGroupHeaderForecolor = new System.Drawing.Color[]
        {
            Color.FromArgb(0, 0, 0),
            Color.FromArgb(0, 0, 0),
            Color.FromArgb(0, 0, 0),
            Color.Black,
        };

        private static System.Drawing.Color[] outlookNavPaneHotGroupHeaderGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(255, 255, 220),
            Color.FromArgb(255, 255, 220),
            Color.FromArgb(255, 255, 220),
            Color.Empty,
        };

        private static System.Drawing.Color[] outlookNavPaneHotGroupHeaderGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(247, 192, 91),
            Color.FromArgb(247, 192, 91),
            Color.FromArgb(247, 192, 91),
            Color.Empty,
        };

        private static System.Drawing.Color[] outlookNavPaneHotGroupHeaderForecolor = new System.Drawing.Color[]
        {
            Color.FromArgb(0, 0, 0),
            Color.FromArgb(0, 0, 0),
            Color.FromArgb(0, 0, 0),
            Color.Black,
        };

        private static System.Drawing.Color[] outlookNavPanePressedGroupHeaderGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(247, 218, 124),
            Color.FromArgb(247, 218, 124),
            Color.FromArgb(247, 218, 124),
            Color.Empty,
        };

        private static System.Drawing.Color[] outlookNavPanePressedGroupHeaderGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(232, 127, 8),
            Color.FromArgb(232, 127, 8),
            Color.FromArgb(232, 127, 8),
            Color.Empty,
        };

        private static System.Drawing.Color[] outlookNavPanePressedGroupHeaderForecolor = new System.Drawing.Color[]
        {
            Color.FromArgb(0, 0, 0),
            Color.FromArgb(0, 0, 0),
            Color.FromArgb(0, 0, 0),
            SystemColors.HighlightText,
        };

        private static System.Drawing.Color[] outlookNavPaneGroupHeaderGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(203, 225, 252),
            Color.FromArgb(234, 240, 207),
            Color.FromArgb(225, 226, 236),
            SystemColors.ControlLightLight,
        };

        private static System.Drawing.Color[] outlookNavPaneGroupHeaderGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(125, 165, 224),
            Color.FromArgb(177, 192, 140),
            Color.FromArgb(149, 147, 177),
            SystemColors.Control,
        };

        private static System.Drawing.Color[] outlookNavPaneGroupHeaderForecolor = new System.Drawing.Color[]
        {
            Color.FromArgb(0, 0, 0),
            Color.FromArgb(0, 0, 0),
            Color.FromArgb(0, 0, 0),
            SystemColors.ControlText,
        };

        private static System.Drawing.Color[] outlookNavPaneSplitterGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(89, 135, 214),
            Color.FromArgb(120, 142, 111),
            Color.FromArgb(168, 167, 191),
            SystemColors.Control,
        };

        private static System.Drawing.Color[] outlookNavPaneSplitterGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(14, 66, 156),
            Color.FromArgb(73, 91, 67),
            Color.FromArgb(119, 118, 151),
            SystemColors.ControlDark,
        };

        /// <summary>
        /// All four slots hold the same color, so this value does not vary by theme, including the
        /// system-derived slot.
        /// </summary>
        private static System.Drawing.Color[] outlookNavPaneSplitterDarkSquare = new System.Drawing.Color[]
        {
            Color.FromArgb(40, 50, 71),
            Color.FromArgb(40, 50, 71),
            Color.FromArgb(40, 50, 71),
            Color.FromArgb(40, 50, 71),
        };

        private static System.Drawing.Color[] outlookNavPaneSplitterLightSquare = new System.Drawing.Color[]
        {
            Color.FromArgb(249, 249, 251),
            Color.FromArgb(249, 249, 251),
            Color.FromArgb(249, 249, 251),
            Color.FromArgb(249, 249, 251),
        };

        private static System.Drawing.Color[] outlookNavPaneSplitterMiddleSquare = new System.Drawing.Color[]
        {
            Color.FromArgb(97, 116, 152),
            Color.FromArgb(97, 116, 152),
            Color.FromArgb(97, 116, 152),
            Color.FromArgb(97, 116, 152),
        };

        /// <summary>
        /// All four slots hold the same color, so it does not vary by theme.
        /// </summary>
        private static System.Drawing.Color[] outlookNavPaneItemAreaBackcolor = new System.Drawing.Color[]
        {
            Color.FromArgb(255, 255, 255),
            Color.FromArgb(255, 255, 255),
            Color.FromArgb(255, 255, 255),
            Color.FromArgb(255, 255, 255),
        };

        private static System.Drawing.Color[] outlookNavPaneSelectedOverflowButtonGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(251, 230, 148),
            Color.FromArgb(251, 230, 148),
            Color.FromArgb(251, 230, 148),
            Color.Empty,
        };

        private static System.Drawing.Color[] outlookNavPaneSelectedOverflowButtonGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(238, 149, 21),
            Color.FromArgb(238, 149, 21),
            Color.FromArgb(238, 149, 21),
            Color.Empty,
        };

        private static System.Drawing.Color[] outlookNavPaneHotOverflowButtonGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(255, 255, 220),
            Color.FromArgb(255, 255, 220),
            Color.FromArgb(255, 255, 220),
            Color.Empty,
        };

        private static System.Drawing.Color[] outlookNavPaneHotOverflowButtonGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(247, 192, 91),
            Color.FromArgb(247, 192, 91),
            Color.FromArgb(247, 192, 91),
            Color.Empty,
        };

        private static System.Drawing.Color[] outlookNavPanePressedOverflowButtonGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(247, 218, 124),
            Color.FromArgb(247, 218, 124),
            Color.FromArgb(247, 218, 124),
            Color.Empty,
        };

        private static System.Drawing.Color[] outlookNavPanePressedOverflowButtonGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(232, 127, 8),
            Color.FromArgb(232, 127, 8),
            Color.FromArgb(232, 127, 8),
            Color.Empty,
        };

        /// <summary>
        /// Transparent in every slot, so the overflow button shows whatever lies behind it.
        /// </summary>
        private static System.Drawing.Color[] outlookNavPaneOverflowButtonBackcolor = new System.Drawing.Color[]
        {
            Color.Transparent,
            Color.Transparent,
            Color.Transparent,
            Color.Transparent,
        };

        /// <summary>
        /// Slot 3 is copied from toolbarGradientLight[3] during the refresh. That copy only works
        /// because toolbarGradientLight[3] is assigned earlier in OnRefreshNonThemeColors.
        /// </summary>
        private static System.Drawing.Color[] outlookNavPaneLabelItemGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(196, 218, 250),
            Color.FromArgb(242, 241, 228),
            Color.FromArgb(243, 243, 247),
            Color.Empty,
        };

        private static System.Drawing.Color[] outlookNavPaneLabelItemGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(160, 191, 245),
            Color.FromArgb(218, 218, 170),
            Color.FromArgb(216, 216, 230),
            SystemColors.Control,
        };

        private static System.Drawing.Color[] outlookNavPaneItemWithNoImageForeColor = new System.Drawing.Color[]
        {
            Color.FromArgb(0, 61, 178),
            Color.FromArgb(0, 61, 178),
            Color.FromArgb(0, 61, 178),
            Color.FromArgb(0, 0, 255),
        };

        private static System.Drawing.Color[] toolboxGroupHeaderBackColor = new System.Drawing.Color[]
        {
            Color.FromArgb(196, 193, 176),
            Color.FromArgb(222, 227, 206),
            Color.FromArgb(223, 224, 227),
            Color.Empty,
        };

        private static System.Drawing.Color[] toolboxGroupHeaderGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(219, 217, 200),
            Color.FromArgb(223, 228, 209),
            Color.FromArgb(235, 236, 234),
            Color.Empty,
        };

        private static System.Drawing.Color[] toolboxItemAreaGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(228, 225, 208),
            Color.FromArgb(228, 225, 207),
            Color.FromArgb(216, 213, 218),
            Color.Empty,
        };

        private static System.Drawing.Color[] toolboxItemAreaGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(243, 241, 230),
            Color.FromArgb(243, 241, 230),
            Color.FromArgb(233, 232, 237),
            Color.Empty,
        };

        private static System.Drawing.Color[] toolboxItemCheckedBackColor = new System.Drawing.Color[]
        {
            Color.FromArgb(225, 230, 232),
            Color.FromArgb(194, 207, 158),
            Color.FromArgb(255, 192, 111),
            Color.Empty,
        };

        private static System.Drawing.Color[] toolboxItemHotTrackingBackColor = new System.Drawing.Color[]
        {
            Color.FromArgb(193, 210, 238),
            Color.FromArgb(182, 198, 141),
            Color.FromArgb(255, 238, 194),
            Color.Empty,
        };

        private static System.Drawing.Color[] toolboxItemHotTrackingAndCheckedBackColor = new System.Drawing.Color[]
        {
            Color.FromArgb(152, 181, 226),
            Color.FromArgb(147, 160, 112),
            Color.FromArgb(254, 128, 62),
            Color.Empty,
        };

        private static System.Drawing.Color[] toolboxItemBorderColor = new System.Drawing.Color[]
        {
            Color.FromArgb(49, 106, 197),
            Color.FromArgb(147, 160, 112),
            Color.FromArgb(75, 75, 111),
            Color.Empty,
        };

        private static System.Drawing.Color[] dockManagerCaptionInactiveGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(204, 199, 186),
            Color.FromArgb(204, 199, 186),
            Color.FromArgb(240, 240, 245),
            System.Drawing.SystemColors.InactiveCaption,
        };

        private static System.Drawing.Color[] dockManagerCaptionInactiveGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(204, 199, 186),
            Color.FromArgb(204, 199, 186),
            Color.FromArgb(240, 240, 245),
            Color.Transparent,
        };

        private static System.Drawing.Color[] dockManagerCaptionTextActive = new System.Drawing.Color[]
        {
            Color.FromArgb(255, 255, 255),
            Color.FromArgb(255, 255, 255),
            Color.FromArgb(0, 0, 0),
            System.Drawing.SystemColors.ActiveCaptionText,
        };

        private static System.Drawing.Color[] dockManagerCaptionTextInactive = new System.Drawing.Color[]
        {
            Color.FromArgb(0, 0, 0),
            Color.FromArgb(0, 0, 0),
            Color.FromArgb(0, 0, 0),
            System.Drawing.SystemColors.InactiveCaptionText,
        };

        private static System.Drawing.Color[] dockManagerTabGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(236, 233, 215),
            Color.FromArgb(236, 233, 215),
            Color.FromArgb(242, 242, 247),
            System.Drawing.SystemColors.Control,
        };

        private static System.Drawing.Color[] dockManagerTabGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(254, 253, 253),
            Color.FromArgb(254, 253, 253),
            Color.FromArgb(254, 254, 254),
            System.Drawing.SystemColors.Control,
        };

        private static System.Drawing.Color[] dockManagerCaptionActiveGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(49, 106, 197),
            Color.FromArgb(145, 160, 117),
            Color.FromArgb(166, 165, 191),
            System.Drawing.SystemColors.ActiveCaption,
        };

        private static System.Drawing.Color[] dockManagerCaptionActiveGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(59, 128, 237),
            Color.FromArgb(182, 195, 146),
            Color.FromArgb(211, 212, 221),
            Color.Transparent,
        };

        private static System.Drawing.Color[] dockManagerTabAreaGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(234, 234, 223),
            Color.FromArgb(239, 237, 224),
            Color.FromArgb(222, 222, 223),
            System.Drawing.SystemColors.Control,
        };

        private static System.Drawing.Color[] dockManagerTabAreaGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(246, 246, 241),
            Color.FromArgb(248, 246, 241),
            Color.FromArgb(239, 239, 244),
            Color.Empty,
        };

        private static System.Drawing.Color[] dockManagerTabBorder = new System.Drawing.Color[]
        {
            Color.FromArgb(172, 172, 153),
            Color.FromArgb(172, 172, 153),
            Color.FromArgb(157, 157, 161),
            System.Drawing.SystemColors.ControlDark,
        };

        private static System.Drawing.Color[] tabGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(254, 253, 253),
			Color.FromArgb(254, 253, 253),
			Color.FromArgb(254, 254, 254),
			System.Drawing.SystemColors.Control,
        };

        private static System.Drawing.Color[] tabGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(240, 238, 225),
			Color.FromArgb(240, 238, 225),
			Color.FromArgb(245, 245, 248),
			System.Drawing.SystemColors.Control,
        };

        private static System.Drawing.Color[] tabBorderColor = new System.Drawing.Color[]
        {
            Color.FromArgb(172, 168, 153),
			Color.FromArgb(172, 168, 153),
			Color.FromArgb(157, 157, 161),
			System.Drawing.SystemColors.ControlDark,
        };

        private static System.Drawing.Color[] tabSelectedBorderColor = new System.Drawing.Color[]
        {
            Color.FromArgb(127, 157, 185),
            Color.FromArgb(127, 157, 185),
            Color.FromArgb(127, 157, 185),
            System.Drawing.SystemColors.ControlDark,
        };

        private static System.Drawing.Color[] dropdownButtonGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(248, 248, 242),
			Color.FromArgb(248, 248, 242),
			Color.FromArgb(237, 237, 245),
			System.Drawing.SystemColors.Control,
        };

        private static System.Drawing.Color[] dropdownButtonGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(205, 204, 184),
			Color.FromArgb(240, 237, 224),
			Color.FromArgb(179, 178, 201),
			System.Drawing.SystemColors.Control,
        };
        #endregion //VSNet Colors

        #region TaskPane Colors

        private static System.Drawing.Color[] taskPaneScrollButton = new System.Drawing.Color[]
            {
                Color.FromArgb( 229, 229, 215 ), 
                Color.FromArgb( 236, 233, 216 ),
                Color.FromArgb( 192, 192, 211 ), 
                System.Drawing.Color.Empty, 
            };

        private static System.Drawing.Color[] taskPaneScrollButtonBorder = new System.Drawing.Color[]
            {
                Color.FromArgb( 172, 168, 153 ), 
                Color.FromArgb( 172, 168, 153 ),
                Color.FromArgb( 165, 172, 178 ),
                System.Drawing.Color.Empty, 
            };

        private static System.Drawing.Color[] highlightTaskPaneScrollButton = new System.Drawing.Color[]
            {
                Color.FromArgb( 152, 181, 226 ), 
                Color.FromArgb( 182, 198, 141 ),
                Color.FromArgb( 255, 238, 194 ), 
                System.Drawing.Color.Empty, 
            };

        private static System.Drawing.Color[] highlightTaskPaneScrollButtonBorder = new System.Drawing.Color[]
            {
                Color.FromArgb( 49, 106, 197 ), 
                Color.FromArgb( 147, 160, 112 ),
                Color.FromArgb( 75, 75, 111 ),
                System.Drawing.Color.Empty, 
            };

        private static System.Drawing.Color[] taskPaneBorder = new System.Drawing.Color[]
            {
                Color.FromArgb( 244, 244, 237 ), 
                Color.FromArgb( 250, 249, 246 ),
                Color.FromArgb( 255, 255, 255 ), 
                Color.Empty, 
            };

        private static System.Drawing.Color[] taskPaneContentArea = new System.Drawing.Color[]
            {
                Color.FromArgb( 244, 244, 237 ), 
                Color.FromArgb( 250, 249, 246 ),
                Color.FromArgb( 238, 238, 244 ),
                Color.Empty, 
            };

        private static System.Drawing.Color[] taskPaneNavigationArea = new System.Drawing.Color[]
            {
                Color.FromArgb( 152, 152, 130 ), 
                Color.FromArgb( 172, 168, 153 ),
                Color.FromArgb( 122, 121, 153 ),
                Color.Empty, 
            };

        private static System.Drawing.Color[] taskPaneNavigationToolSeparatorDark = new System.Drawing.Color[]
            {
                Color.FromArgb( 197, 194, 185 ), 
                Color.FromArgb( 197, 194, 184 ),
                Color.FromArgb( 147, 145, 176 ),
                System.Drawing.Color.Empty, 
            };

        private static System.Drawing.Color[] taskPaneNavigationToolSeparatorLight = new System.Drawing.Color[]
            {
                Color.FromArgb( 255, 255, 255 ), 
                Color.FromArgb( 255, 255, 255 ),
                Color.FromArgb( 225, 226, 236 ),
                System.Drawing.Color.Empty, 
            };

        /// <summary>
        /// Slot 3 is copied from pressedGradientLight[3] in the refresh. The pressed slot must be
        /// assigned first, or the copy takes a stale value or Color.Empty.
        /// </summary>
        private static System.Drawing.Color[] taskPaneActiveCaptionLight = new System.Drawing.Color[]
            {
                Color.FromArgb( 152, 181, 226 ), 
                Color.FromArgb( 182, 198, 141 ),
                Color.FromArgb( 255, 213, 140 ),
                System.Drawing.Color.Empty, 
            };

        /// <summary>
        /// Slot 3 is copied from pressedGradientDark[3], with the same ordering requirement as the
        /// light caption.
        /// </summary>
        private static System.Drawing.Color[] taskPaneActiveCaptionDark = new System.Drawing.Color[]
            {
                Color.FromArgb( 152, 181, 226 ), 
                Color.FromArgb( 182, 198, 141 ),
                Color.FromArgb( 255, 213, 140 ),
                System.Drawing.Color.Empty, 
            };

        private static System.Drawing.Color[] highlightNotPressedTaskPaneNavigationAreaButton = new System.Drawing.Color[]
            {
                Color.FromArgb( 255, 203, 136 ), 
                Color.FromArgb( 255, 203, 136 ),
                Color.FromArgb( 255, 203, 136 ),
                System.Drawing.Color.Empty, 
            };

        private static System.Drawing.Color[] highlightPressedTaskPaneNavigationAreaButton = new System.Drawing.Color[]
            {
                Color.FromArgb( 255, 223, 154 ), 
                Color.FromArgb( 255, 223, 154 ),
                Color.FromArgb( 255, 223, 154 ),
                System.Drawing.Color.Empty, 
            };

        #endregion //TaskPane Colors

        // --------------------------------------------------------------------------
        #region Disabled

  		private static System.Drawing.Color[] mainMenuToolDisabledForecolor = new System.Drawing.Color[]
			{ Color.FromArgb( 180,177,163 ), Color.FromArgb( 180,177,163 ),
				Color.FromArgb( 141,141,141 ), SystemColors.ControlDark };

		private static System.Drawing.Color[] mainMenuToolForecolor = new System.Drawing.Color[]
			{ Color.FromArgb(0,0,0), Color.FromArgb(0,0,0), Color.FromArgb(0,0,0), SystemColors.ControlText };

        private static System.Drawing.Color[] mainMenuToolHighlightForecolor = new System.Drawing.Color[]
        { Color.FromArgb(0,0,0), Color.FromArgb(0,0,0), Color.FromArgb(0,0,0), SystemColors.MenuText };

		private static System.Drawing.Color[] mainMenuToolHighlightPressedForecolor = new System.Drawing.Color[]
			{ Color.FromArgb( 0,0,0 ), Color.FromArgb( 255,255,255 ), 
				Color.FromArgb( 0,0,0 ), SystemColors.HighlightText };

        // Same as mainMenuToolForecolor
        private static System.Drawing.Color[] popupMenuToolOpenForecolor = new System.Drawing.Color[]
        {
            Color.FromArgb(0, 0, 0),
			Color.FromArgb(0, 0, 0),
			Color.FromArgb(0, 0, 0),
			System.Drawing.SystemColors.ControlText,
        };

        private static System.Drawing.Color[] toolDisabledForecolor = new System.Drawing.Color[]
        {
            Color.FromArgb(180, 177, 163),
			Color.FromArgb(180, 177, 163),
			Color.FromArgb(141, 141, 141),
			SystemColors.ControlDark,
        };

        // Same as popupMenuToolOpenForecolor
        private static System.Drawing.Color[] toolForecolor = new System.Drawing.Color[]
        {
            Color.FromArgb(0, 0, 0),
			Color.FromArgb(0, 0, 0),
			Color.FromArgb(0, 0, 0),
			SystemColors.ControlText,
        };

        private static System.Drawing.Color[] toolHighlightForecolor = new System.Drawing.Color[]
        { Color.FromArgb(0,0,0), Color.FromArgb(0,0,0), Color.FromArgb(0,0,0), SystemColors.MenuText };

        private static System.Drawing.Color[] toolHighlightPressedForecolor = new System.Drawing.Color[]
            { Color.FromArgb( 0,0,0 ), Color.FromArgb( 255,255,255 ), 
				Color.FromArgb( 0,0,0 ), SystemColors.HighlightText };

        /// <summary>
        /// SystemColors in every slot, so tooltips follow the system palette in all themes, with no
        /// refresh needed.
        /// </summary>
        private static System.Drawing.Color[] toolTipBorder = new System.Drawing.Color[]
        { SystemColors.WindowFrame, SystemColors.WindowFrame, SystemColors.WindowFrame, SystemColors.WindowFrame };

        private static System.Drawing.Color[] toolTipGradientLight = new System.Drawing.Color[]
        { SystemColors.Info, SystemColors.Info, SystemColors.Info, SystemColors.Info };

        private static System.Drawing.Color[] toolTipGradientDark = new System.Drawing.Color[]
        { SystemColors.Info, SystemColors.Info, SystemColors.Info, SystemColors.Info };

        private static System.Drawing.Color[] toolTipForecolor = new System.Drawing.Color[]
        { SystemColors.InfoText, SystemColors.InfoText, SystemColors.InfoText, SystemColors.InfoText };

        #endregion Disabled
        // --------------------------------------------------------------------------
        #region Drop Down Resize Handle

        private static System.Drawing.Color[] dropDownResizeAreaHandleBackGradientDark = new System.Drawing.Color[]
        {
            Color.FromArgb(188, 188, 163),
			Color.FromArgb(188, 188, 163),
			Color.FromArgb(188, 188, 163),
			SystemColors.ControlLight,
        };

        private static System.Drawing.Color[] dropDownResizeAreaHandleBackGradientLight = new System.Drawing.Color[]
        {
            Color.FromArgb(251, 250, 246),
			Color.FromArgb(251, 250, 246),
			Color.FromArgb(251, 250, 246),
			SystemColors.ControlLight,
        };

        private static System.Drawing.Color[] dropDownResizeAreaHandleBorderColor = new System.Drawing.Color[]
        {
            Color.FromArgb(139, 135, 122),
			Color.FromArgb(139, 135, 122),
			Color.FromArgb(139, 135, 122),
			SystemColors.ControlDark,
        };

        private static System.Drawing.Color[] dropDownResizeAreaHandleForeColor = new System.Drawing.Color[]
        {
            Color.FromArgb(193, 190, 179),
			Color.FromArgb(193, 190, 179),
			Color.FromArgb(193, 190, 179),
			SystemColors.ControlDark,
        };

        private static System.Drawing.Color[] dropdownResizeGrabHandleDarkSquare = new System.Drawing.Color[]
        {
            Color.FromArgb(193, 190, 179),
			Color.FromArgb(193, 190, 179),
			Color.FromArgb(193, 190, 179),
			SystemColors.ControlDark,
        };

        private static System.Drawing.Color[] dropdownResizeGrabHandleLightSquare = new System.Drawing.Color[]
        {
            Color.FromArgb(255, 255, 255),
			Color.FromArgb(255, 255, 255),
			Color.FromArgb(255, 255, 255),
			SystemColors.ControlText,
        };

        #endregion //Drop Down Resize Handle
        // --------------------------------------------------------------------------
        #region Office Nav Bar Colors

        private static System.Drawing.Color[] officeNavBarBackColor = new System.Drawing.Color[]
            {
                Color.FromArgb( 250, 246, 243 ),  
                Color.FromArgb( 250, 250, 246 ),
                Color.FromArgb( 243, 244, 250 ),
                System.Drawing.SystemColors.Control, 
            };

        private static System.Drawing.Color[] officeNavBarBackColor2 = new System.Drawing.Color[]
            {
                Color.FromArgb( 196, 194, 173 ),  
                Color.FromArgb( 222, 227, 206 ),
                Color.FromArgb( 223, 224, 227 ),
                System.Drawing.SystemColors.Control, 
            };

        private static System.Drawing.Color[] officeNavBarBorderColor = new System.Drawing.Color[]
            {
                Color.FromArgb( 135, 133, 134 ),  
                Color.FromArgb( 138, 134, 122 ),
                Color.FromArgb( 124, 124, 148 ),
                System.Drawing.SystemColors.Control, 
            };

        private static System.Drawing.Color[] officeNavBarForeColor = new System.Drawing.Color[]
            {
                System.Drawing.Color.Black,  
                System.Drawing.Color.Black,
                System.Drawing.Color.Black,
                System.Drawing.SystemColors.ControlText, 
            };

        private static System.Drawing.Color[] officeNavBarItemSelectedBackColor = new System.Drawing.Color[]
            {
                Color.FromArgb( 180, 196, 219 ),  
                Color.FromArgb( 177, 192, 140 ),
                Color.FromArgb( 149, 147, 177 ),
                System.Drawing.SystemColors.Control, 
            };

        private static System.Drawing.Color[] officeNavBarItemSelectedBackColor2 = new System.Drawing.Color[]
            {
                Color.FromArgb( 200, 215, 238 ),  
                Color.FromArgb( 234, 240, 207 ),
                Color.FromArgb( 225, 226, 236 ),
                System.Drawing.SystemColors.Control, 
            };

        private static System.Drawing.Color[] officeNavBarItemSelectedBorderColor = new System.Drawing.Color[]
            {
                Color.FromArgb( 135, 133, 134 ),  
                Color.FromArgb( 138, 134, 122 ),
                Color.FromArgb( 124, 124, 148 ),
                System.Drawing.SystemColors.Control, 
            };

        /// <summary>
        /// Slots 0 to 2 are Color.Empty, and only slot 3 holds a real color. Callers get Empty for
        /// the fixed themes.
        /// </summary>
        private static System.Drawing.Color[] officeNavBarItemSelectedForeColor = new System.Drawing.Color[]
            {
                System.Drawing.Color.Empty,  
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty,
                System.Drawing.SystemColors.ControlText, 
            };

        private static System.Drawing.Color[] officeNavBarItemHotTrackedBackColor = new System.Drawing.Color[]
            {
                Color.FromArgb( 231, 235, 237 ),  
                Color.FromArgb( 228, 225, 207 ),
                Color.FromArgb( 233, 232, 237 ),
                System.Drawing.SystemColors.Control, 
            };

        private static System.Drawing.Color[] officeNavBarItemHotTrackedBackColor2 = new System.Drawing.Color[]
            {
                Color.FromArgb( 231, 235, 237 ),  
                Color.FromArgb( 228, 225, 207 ),
                Color.FromArgb( 233, 232, 237 ),
                System.Drawing.SystemColors.Control, 
            };

        private static System.Drawing.Color[] officeNavBarItemHotTrackedBorderColor = new System.Drawing.Color[]
            {
                Color.FromArgb( 135, 133, 134 ),  
                Color.FromArgb( 138, 134, 122 ),
                Color.FromArgb( 124, 124, 148 ),
                System.Drawing.SystemColors.Control, 
            };

        /// <summary>
        /// Color.Empty in slots 0 to 2, the same as the selected foreground.
        /// </summary>
        private static System.Drawing.Color[] officeNavBarItemHotTrackedForeColor = new System.Drawing.Color[]
            {
                System.Drawing.Color.Empty,  
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty,
                System.Drawing.SystemColors.ControlText, 
            };

        private static System.Drawing.Color[] officeNavBarItemPressedBackColor = new System.Drawing.Color[]
            {
                Color.FromArgb( 200, 215, 238 ),  
                Color.FromArgb( 234, 240, 207 ),
                Color.FromArgb( 225, 226, 236 ),
                System.Drawing.SystemColors.Control, 
            };

        private static System.Drawing.Color[] officeNavBarItemPressedBackColor2 = new System.Drawing.Color[]
            {
                Color.FromArgb( 180, 196, 219 ),  
                Color.FromArgb( 177, 192, 140 ),
                Color.FromArgb( 149, 147, 177 ),
                System.Drawing.SystemColors.Control, 
            };

        private static System.Drawing.Color[] officeNavBarItemPressedBorderColor = new System.Drawing.Color[]
            {
                Color.FromArgb( 135, 133, 134 ),  
                Color.FromArgb( 138, 134, 122 ),
                Color.FromArgb( 124, 124, 148 ),
                System.Drawing.SystemColors.Control, 
            };

        /// <summary>
        /// Color.Empty in slots 0 to 2, the same as the selected foreground.
        /// </summary>
        private static System.Drawing.Color[] officeNavBarItemPressedForeColor = new System.Drawing.Color[]
            {
                System.Drawing.Color.Empty,  
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty,
                System.Drawing.SystemColors.ControlText, 
            };

        private static System.Drawing.Color[] officeNavBarPeekBackColor = new System.Drawing.Color[]
            {
                System.Drawing.Color.White,  
                System.Drawing.Color.White,
                System.Drawing.Color.White,
                System.Drawing.SystemColors.Window, 
            };

        private static System.Drawing.Color[] officeNavBarPeekBorderColor = new System.Drawing.Color[]
            {
                Color.FromArgb( 135, 133, 134 ),  
                Color.FromArgb( 138, 134, 122 ),
                Color.FromArgb( 124, 124, 148 ),
                System.Drawing.SystemColors.ControlText, 
            };

        private static System.Drawing.Color[] officeNavBarMenuBackColor = new System.Drawing.Color[]
            {
                Color.FromArgb( 252, 252, 249 ),  
                Color.FromArgb( 252, 252, 249 ),
                Color.FromArgb( 252, 252, 249 ),
                System.Drawing.SystemColors.Menu, 
            };

        private static System.Drawing.Color[] officeNavBarMenuForeColor = new System.Drawing.Color[]
            {
                System.Drawing.Color.Black,  
                System.Drawing.Color.Black,
                System.Drawing.Color.Black,
                System.Drawing.SystemColors.MenuText, 
            };

        private static System.Drawing.Color[] officeNavBarMenuBorderColor = new System.Drawing.Color[]
            {
                Color.FromArgb( 139, 135, 123 ),  
                Color.FromArgb( 139, 135, 123 ),
                Color.FromArgb( 139, 135, 123 ),
                System.Drawing.SystemColors.ActiveBorder, 
            };

        private static System.Drawing.Color[] officeNavBarMenuSeparatorColor = new System.Drawing.Color[]
            {
                Color.FromArgb( 197, 194, 185 ),  
                Color.FromArgb( 197, 194, 185 ),
                Color.FromArgb( 197, 194, 185 ),
                System.Drawing.SystemColors.MenuText, 
            };

        private static System.Drawing.Color[] officeNavBarHotTrackedMenuItemBackColor = new System.Drawing.Color[]
            {
                Color.FromArgb( 193, 210, 238 ),  
                Color.FromArgb( 193, 210, 238 ),
                Color.FromArgb( 193, 210, 238 ),
                System.Drawing.SystemColors.MenuHighlight, 
            };

        private static System.Drawing.Color[] officeNavBarHotTrackedMenuItemBackColor2 = new System.Drawing.Color[]
            {
                Color.FromArgb( 193, 210, 238 ),  
                Color.FromArgb( 193, 210, 238 ),
                Color.FromArgb( 193, 210, 238 ),
                System.Drawing.SystemColors.MenuHighlight, 
            };

        private static System.Drawing.Color[] officeNavBarHotTrackedMenuItemForeColor = new System.Drawing.Color[]
            {
                System.Drawing.Color.Black,  
                System.Drawing.Color.Black,
                System.Drawing.Color.Black,
                System.Drawing.SystemColors.MenuText, 
            };

        private static System.Drawing.Color[] officeNavBarHotTrackedMenuItemBorderColor = new System.Drawing.Color[]
            {
                Color.FromArgb( 51, 107, 197 ),  
                Color.FromArgb( 51, 107, 197 ),
                Color.FromArgb( 51, 107, 197 ),
                System.Drawing.SystemColors.ActiveBorder, 
            };

        /// <summary>
        /// Transparent in every slot, so no secondary border is visible in any theme.
        /// </summary>
        private static System.Drawing.Color[] officeNavBarHotTrackedMenuItemBorderColor2 = new System.Drawing.Color[]
            {
                System.Drawing.Color.Transparent,  
                System.Drawing.Color.Transparent,
                System.Drawing.Color.Transparent,
                System.Drawing.Color.Transparent, 
            };

        #endregion //Office Nav Bar Colors

        #endregion //External Data
    }
}
