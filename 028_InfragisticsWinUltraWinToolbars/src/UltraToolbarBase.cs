/*
 * Provides the shared layout, keyboard navigation, serialization and accessibility behavior of
 * toolbars; derived toolbars supply sizes, padding, system tools and docking through virtual and
 * abstract members. Layout starts in ToolAreaInformation.FromToolbar, which carves borders,
 * padding, navigation buttons and a grab handle out of a rectangle and then calls GetMetrics. The
 * resulting ToolbarMetrics splits the visible tools into ToolGroup instances, and each group packs
 * itself into ToolbarToolRow rows under a maximum width. Width, CalcHeight and AdjustToolWidths
 * work from the same tool widths to decide how springs grow and which tools get bumped.
 * AdjustToolWidths records the outcome in the shared toolsHaveBeenBumped flag, which the quick
 * customize button logic reads back. Keyboard keys walk either the tools collection or the row
 * metrics, and ToolbarAccessibleObject and UltraToolbarBaseUiaProviderStub expose the toolbar to
 * accessibility clients.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Shared.Serialization;
using System.Drawing;
using System.Collections.Generic;
using Infragistics.Win.Notifications;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using System.Windows.Automation.Provider;
using System.Windows.Automation;
using IAutomationProviderFromPoint = Infragistics.Win.UltraWinScrollBar.IAutomationProviderFromPoint;

namespace Infragistics.Win.UltraWinToolbars
{
	#region UltraToolbarBase Base Class

	/// <summary>
	/// Base class for all toolbars
	/// </summary>
    [Serializable()]
    public abstract class UltraToolbarBase : KeyedSubObjectBase, ISerializable, IToolsCollectionOwner, INotificationBadgeSettingsOwner, IProvideUIAutomation
	{
        #region Private Members

        /// <summary>
        /// Set by AdjustToolWidths when at least one tool no longer fits. ShowQuickCustomizeTool,
        /// MinimumWidth and GetBumpedToolsToolbar read it, and it is serialized only while true.
        /// </summary>
        private bool toolsHaveBeenBumped = false;
        /// <summary>
        /// When true, ActivateToolViaKey also drops down the popup of the tool it has just
        /// activated.
        /// </summary>
        private bool autoDropDownMode = false;
        private ToolsCollection tools;

        /// <summary>
        /// Created lazily by the QuickCustomizeTool property and disposed in OnDispose; the private
        /// field is checked directly wherever creating the tool must be avoided.
        /// </summary>
        private QuickCustomizeToolBase quickCustomizeTool;
        /// <summary>
        /// Records that CreateQuickCustomizeTool was already called, so a null result (as the base
        /// class returns) is not requested again on every access.
        /// </summary>
        private bool triedToCreateQuickCustomize;
        private bool inherited;
        private bool initialDockPending;

        /// <summary>
        /// Caches only the fallback ToolbarAccessibleObject built when there is no toolbars
        /// manager.
        /// </summary>
        private AccessibleObject accessibleObject;
        private string accessibleName;
        private string accessibleDescription;
        private NonInheritedTools nonInheritedTools;
        private ToolNotificationBadgeSettings notificationBadgeSettings;

        /// <summary>
        /// Cached UI Automation stub; HasValidUiaProvider discards it once the toolbar's UIElement
        /// changes.
        /// </summary>
        private FragmentUIAProviderStub uiaProviderStub;
        /// <summary>
        /// Starts true; exposed through IsMenuAnimationActive and not otherwise read in this class.
        /// </summary>
        private bool menuAnimationActive = true;

        /// <summary>
        /// Gap placed before the grab handle. The Office2000 style also adds GRABHANDLE_PADDING -
        /// 1, which is 2 pixels, to widths.
        /// </summary>
        internal const int GRABHANDLE_PADDING = 3;
        /// <summary>
        /// Gap after the grab handle before the first tool. GetMaxToolHeight also uses it as the
        /// top margin of the navigation button area.
        /// </summary>
        internal const int GRABHANDLE_PADDING_AFTER = 4;
        internal const int GRABHANDLE_DEFAULT_EXTENT = 3;

        internal const int OFFICE2013_GRABHANDLE_DEFAULT_EXTENT = 5;

        /// <summary>
        /// Spacing returned by the base ToolSpacingResolved, so tools sit edge to edge unless a
        /// derived toolbar overrides it.
        /// </summary>
        internal const int DEFAULT_TOOL_SPACING = 0;
        /// <summary>
        /// Width reserved in front of each tool that starts a new group, except the first tool in a
        /// row. Row widths, x offsets and Width all add it in the same way.
        /// </summary>
        internal const int VERTICAL_SEPARATOR_WIDTH = 6;
        /// <summary>
        /// Added to the metrics height once for every row whose NeedsHorizontalSeparator flag is
        /// set.
        /// </summary>
        internal const int HORIZONTAL_SEPARATOR_HEIGHT = 5;

        internal const int CloseButtonExtraPadding = 0; // this constant is only used to fine tune tool placement

        /// <summary>
        /// Helper struct for calculating metrics
        /// </summary>
        internal struct ToolAreaInformation
        {
            /// <summary>
            /// Rectangle left for tools once borders, padding, the navigation button areas and the
            /// grab handle have been removed.
            /// </summary>
            public Rectangle ToolArea;
            public Rectangle GrabHandleArea;
            /// <summary>
            /// Top-left point of the first tool. Every step that shifts ToolArea resets this value
            /// or moves it by the same amount.
            /// </summary>
            public Point FirstToolLocation;
            /// <summary>
            /// Row layout computed for the final ToolArea size, or for the floating size when the
            /// toolbar floats.
            /// </summary>
            public UltraToolbarBase.ToolbarMetrics ToolbarMetrics;
            public Rectangle NavigationToolbarButtonArea;
            public Rectangle NavigationToolbarRecentFilesButtonArea;

            /// <summary>
            /// Builds the layout rectangles for a toolbar inside overallArea. The steps run in a
            /// fixed order: border, padding, navigation buttons, recent-history button, grab
            /// handle, and finally the metrics. Each step shrinks ToolArea from the left or top, so
            /// reordering them would move the tools.
            /// </summary>
            internal static ToolAreaInformation FromToolbar(UltraToolbarBase toolbar, Rectangle overallArea)
            {
                ToolAreaInformation toolAreaInformation = new UltraToolbarBase.ToolAreaInformation();
                
                // shrink the area by its border
                Rectangle toolRect = overallArea;
                // Null for toolbar kinds other than UltraToolbar. It is used only for the
                // control-container padding check and to get the floating size.
                UltraToolbar uTb = toolbar as UltraToolbar;					

                // Floating toolbars keep the full rectangle; only docked toolbars lose their
                // border width.
                if (!toolbar.IsFloating)
                {
                    UIElementBorderWidths borderWidths = toolbar.CalculateBorderWidths(toolbar.BorderStyleDockedResolved);

                    // With equal opposite sides, Inflate with a negative size shrinks all four
                    // sides at once. For example, a 1 pixel border turns (0,0,100,30) into
                    // (1,1,98,28).
                    if (borderWidths.Left == borderWidths.Right &&
                        borderWidths.Top == borderWidths.Bottom)
                        toolRect.Inflate(new Size(-borderWidths.Left, -borderWidths.Top));
                    else
                    {
                        // With unequal sides, each nonzero side is removed on its own: left and
                        // top also move the origin, while right and bottom only shrink the size.
                        if (borderWidths.Left > 0)
                        {
                            toolRect.Width -= borderWidths.Left;
                            toolRect.Offset(borderWidths.Left, 0);
                        }

                        if (borderWidths.Top > 0)
                        {
                            toolRect.Height -= borderWidths.Top;
                            toolRect.Offset(0, borderWidths.Top);
                        }

                        if (borderWidths.Right > 0)
                            toolRect.Width -= borderWidths.Right;

                        if (borderWidths.Bottom > 0)
                            toolRect.Height -= borderWidths.Bottom;
                    }
                }

                toolAreaInformation.ToolArea = toolRect;
                toolAreaInformation.GrabHandleArea = new Rectangle();

                // Padding comes from the derived toolbar; the base class returns 0 for all four
                // sides.
                int paddingLeft = toolbar.PaddingLeftResolved;
                int paddingTop = toolbar.PaddingTopResolved;
                int paddingRight = toolbar.PaddingRightResolved;
                int paddingBottom = toolbar.PaddingBottomResolved;

                int vertPadding = paddingTop + paddingBottom;
                int horzPadding = paddingLeft + paddingRight;
                bool isFloating = toolbar.IsFloating;

                // Vertical toolbars apply the padding with the axes swapped. Bottom padding
                // offsets X and left padding offsets Y, while the vertical sum shrinks the width
                // and the horizontal sum shrinks the height.
                if (toolbar.IsVertical)
                {
                    toolAreaInformation.FirstToolLocation = new Point(toolAreaInformation.ToolArea.X, toolAreaInformation.ToolArea.Y);

                    toolAreaInformation.ToolArea.X += (int)paddingBottom;
                    toolAreaInformation.ToolArea.Y += (int)paddingLeft;
                    toolAreaInformation.ToolArea.Width -= vertPadding;
                    toolAreaInformation.ToolArea.Height -= horzPadding;

                    toolAreaInformation.FirstToolLocation = new Point(toolAreaInformation.ToolArea.Right, toolAreaInformation.ToolArea.Y);
                }
                else
                {
                    toolAreaInformation.FirstToolLocation = new Point(toolAreaInformation.ToolArea.X, toolAreaInformation.ToolArea.Y);

                    // No padding is removed when the toolbar's tearaway owner is a control
                    // container, so the hosted control gets the full area.
                    if (uTb == null || uTb.TearawayToolOwner == null || !uTb.TearawayToolOwner.IsControlContainer)
                    {
                        toolAreaInformation.ToolArea.X += paddingLeft;
                        toolAreaInformation.ToolArea.Y += (int)paddingTop;
                        toolAreaInformation.ToolArea.Width -= horzPadding;
                        toolAreaInformation.ToolArea.Height -= vertPadding;
                    }

                    toolAreaInformation.FirstToolLocation = new Point(toolAreaInformation.ToolArea.X, toolAreaInformation.ToolArea.Y);
                }
                    
                toolAreaInformation.NavigationToolbarButtonArea = new Rectangle();
                // Reserves the navigation buttons at the left: a 3 pixel lead gap, then the button
                // area, then 3 more pixels are taken from the width before the tools start.
                if (toolbar.NavigationToolbarButtonAreaWidth > 0)
                {
                    // set the navigation buttons area
                    toolAreaInformation.ToolArea.X += 3;

                    toolAreaInformation.NavigationToolbarButtonArea.X = toolAreaInformation.ToolArea.X;
                    toolAreaInformation.NavigationToolbarButtonArea.Width = toolbar.NavigationToolbarButtonAreaWidth;
                    // The button area is centered inside a 4 pixel top and 3 pixel bottom margin.
                    // For example, a 40 pixel tool area and 26 pixel buttons give diff = 40 - 33 =
                    // 7, so the buttons sit 4 + 3 pixels below the top.
                    int diff = toolAreaInformation.ToolArea.Height - (toolbar.NavigationToolbarButtonAreaHeight + 4 + 3);
                    toolAreaInformation.NavigationToolbarButtonArea.Y = toolAreaInformation.ToolArea.Y + 4 + diff / 2;
                    toolAreaInformation.NavigationToolbarButtonArea.Height = toolbar.NavigationToolbarButtonAreaHeight;

                    toolAreaInformation.ToolArea.X += toolbar.NavigationToolbarButtonAreaWidth;
                    toolAreaInformation.ToolArea.Width -= (toolbar.NavigationToolbarButtonAreaWidth + 3);
                    toolAreaInformation.FirstToolLocation = toolAreaInformation.ToolArea.Location;

                    // The tool area's height then grows by the same 4 + 3 pixels of margin used
                    // for the navigation buttons.
                    toolAreaInformation.ToolArea.Height += 7;
                }

                toolAreaInformation.NavigationToolbarRecentFilesButtonArea = new Rectangle();
                // The recent-history button follows the navigation buttons. Its resolved offset
                // applies only when the toolbar really is a NavigationToolbar; otherwise the
                // offset stays 0.
                if (toolbar.NavigationToolbarRecentHistoryButtonWidth > 0)
                {
                    NavigationToolbar navToolbar = toolbar as NavigationToolbar;
                    int offset = 0;

                    if (navToolbar != null)
                        offset = navToolbar.Settings.RecentHistoryButtonOffsetResolved;

                    toolAreaInformation.NavigationToolbarRecentFilesButtonArea.X = toolAreaInformation.ToolArea.X + offset;
                    toolAreaInformation.NavigationToolbarRecentFilesButtonArea.Width = toolbar.NavigationToolbarRecentHistoryButtonWidth;
                    // Centers the button against a 23 pixel reference within the navigation area's
                    // height. For example, an area 27 pixels high gives vDiff 4, so the button
                    // sits 2 pixels below the area's top.
                    int vDiff = toolAreaInformation.NavigationToolbarButtonArea.Height - 23;

                    toolAreaInformation.NavigationToolbarRecentFilesButtonArea.Y = toolAreaInformation.NavigationToolbarButtonArea.Y + vDiff / 2;
                    toolAreaInformation.NavigationToolbarRecentFilesButtonArea.Height = toolbar.NavigationToolbarRecentHistoryButtonHeight;

                    // The button width, its offset and a 2 pixel gap are all taken from the tool
                    // area, so the first tool begins after the button.
                    toolAreaInformation.ToolArea.X += toolbar.NavigationToolbarRecentHistoryButtonWidth + offset + 2;
                    toolAreaInformation.ToolArea.Width -= (toolbar.NavigationToolbarRecentHistoryButtonWidth + offset + 2);
                    toolAreaInformation.FirstToolLocation = toolAreaInformation.ToolArea.Location;
                }

                // Only toolbars whose GrabHandleWidth is above 0 reserve a handle area; the base
                // class returns 0.
                if (toolbar.GrabHandleWidth > 0)
                {
                    if (toolbar.IsVertical)
                    {
                        // the grab handle area spans the whole width
                        toolAreaInformation.GrabHandleArea.X = toolAreaInformation.ToolArea.X;
                        toolAreaInformation.GrabHandleArea.Width = toolAreaInformation.ToolArea.Width;
                        toolAreaInformation.GrabHandleArea.Y = toolRect.Y + GRABHANDLE_PADDING;
                        toolAreaInformation.GrabHandleArea.Height = toolbar.ToolbarsManager.GetResolvedVerticalToolbarGrabHandleHeight(toolbar);

                        // The handle spans the toolbar's width. Tools start
                        // GRABHANDLE_PADDING_AFTER pixels below the handle's bottom, measured from
                        // the bordered rectangle's top rather than from the padded area.
                        int adjustment = GRABHANDLE_PADDING_AFTER +
                                         toolAreaInformation.GrabHandleArea.Bottom - toolRect.Top;

                        toolAreaInformation.FirstToolLocation.Y += adjustment;
                        toolAreaInformation.ToolArea.Y += adjustment;
                        toolAreaInformation.ToolArea.Height -= adjustment;
                    }
                    else
                    {
                        // Horizontal handle. For example, with toolRect.X 0 and a 3 pixel handle,
                        // the handle occupies x 3 to 6, the adjustment is 4 + 6 = 10, and with no
                        // padding the tools start at x 10.
                        toolAreaInformation.GrabHandleArea.X = toolRect.X + GRABHANDLE_PADDING;
                        toolAreaInformation.GrabHandleArea.Width = toolbar.ToolbarsManager.GetResolvedHorizontalToolbarGrabHandleWidth(toolbar);
                        toolAreaInformation.GrabHandleArea.Y = toolAreaInformation.ToolArea.Y;
                        toolAreaInformation.GrabHandleArea.Height = toolAreaInformation.ToolArea.Height;
                        int adjustment = GRABHANDLE_PADDING_AFTER +
                                         toolAreaInformation.GrabHandleArea.Right - toolRect.Left;

                        toolAreaInformation.FirstToolLocation.X += adjustment;
                        toolAreaInformation.ToolArea.X += adjustment;
                        toolAreaInformation.ToolArea.Width -= adjustment;
                    }
                }

                // A floating UltraToolbar lays out for its floating size without padding. A docked
                // toolbar lays out for the tool area; the width and height are passed swapped when
                // it is vertical, so rows run along the toolbar's length.
                if (isFloating && uTb != null)
                {
                    toolAreaInformation.ToolbarMetrics = toolbar.GetMetrics(uTb.FloatingSizeWithoutPadding, Size.Empty);
                }
                else
                {
                    // for vertical toolbars the width and height are switched around
                    if (toolbar.IsVertical)
                        toolAreaInformation.ToolbarMetrics = toolbar.GetMetrics(
                            new Size(toolAreaInformation.ToolArea.Size.Height, toolAreaInformation.ToolArea.Size.Width), 
                            Size.Empty);
                    else
                        toolAreaInformation.ToolbarMetrics = toolbar.GetMetrics(
                        toolAreaInformation.ToolArea.Size, Size.Empty);
                }

                return toolAreaInformation;
            }
        }

        /// <summary>
        /// Holds the tool rows produced for one target size. GetMetrics builds a new instance each
        /// time, and nothing here updates it afterwards, so callers work with a snapshot.
        /// </summary>
        internal sealed class ToolbarMetrics
        {
            #region Private Members

            private UltraToolbarBase toolbar;
            /// <summary>
            /// Rows in top-to-bottom order. Only the ToolGroup helpers add rows, through
            /// GetLastToolRow and InternalAddRow.
            /// </summary>
            private List<ToolbarToolRow> toolRows;

            #endregion Private Members

            #region Constructor

            /// <summary>
            /// The constructor lays out the rows at once, so a new instance is ready to use.
            /// </summary>
            internal ToolbarMetrics(UltraToolbarBase toolbar, Size cachedSize, Size delta)
            {
                this.toolbar = toolbar;
                this.toolRows = new List<ToolbarToolRow>(10);

                this.CalculateFloatingMetrics(cachedSize, delta);
            }

            #endregion Constructor

            #region Methods

            /// <summary>
            /// Wraps the visible tools into rows so the result fits maxSize. An empty cachedSize
            /// means "no size yet": the limit becomes the virtual screen minus window borders and
            /// caption. Otherwise cachedSize plus delta is used, clamped to the screen. A nonzero
            /// delta.Height then narrows or widens the rows until the height follows the drag.
            /// </summary>
            internal void CalculateFloatingMetrics(Size cachedSize, Size delta)
            {
                try
                {
                    // Graphics caching is paired with EndGraphicsCaching in the finally block, so
                    // it is released even on the early return for toolbars with nothing to show.
                    DrawUtility.BeginGraphicsCaching();

                    Size maxSize;

                    // The window border allowance is 3 pixels when a toolbars manager is reachable
                    // and 6 without one. minPadding applies it to the width only for floating
                    // toolbars.
                    int floatingWindowBorderSize = (this.toolbar != null && this.toolbar.ToolbarsManager != null) ? 3 : 6;
                    int minPadding = this.toolbar.IsFloating ? floatingWindowBorderSize : 0;

                    // set the maximum size a tool can be
                    if (cachedSize == Size.Empty)
                    {
                        // Default limit: for example, a 1920x1080 virtual screen, a floating
                        // toolbar with a manager, and a 20 pixel caption give 1917 x (1080 - 3 -
                        // 20) = 1917x1057.
                        maxSize = SystemInformation.VirtualScreen.Size;
                        maxSize.Width -= minPadding;
                        maxSize.Height -= floatingWindowBorderSize;
                        if (this.Toolbar == null || this.Toolbar.ShowFloatingWindowCaption)
                        {
                            if (this.Toolbar != null && this.Toolbar.ToolbarsManager != null)
                                maxSize.Height -= Toolbar.ToolbarsManager.FloatingToolbarCaptionHeight;
                            else
                                maxSize.Height -= SystemInformation.ToolWindowCaptionHeight;
                        }
                    }
                    else
                    {
                        // Resize case: for example, cachedSize 200x50 with delta (20, 0) on a 1920
                        // pixel wide screen gives width Math.Min(220, 1917) = 220. The height is
                        // clamped the same way against the screen height minus the border and
                        // caption.
                        maxSize = cachedSize;
                        maxSize.Width = Math.Min(maxSize.Width + delta.Width,
                            SystemInformation.VirtualScreen.Size.Width - minPadding);
                        int maxHeight = SystemInformation.VirtualScreen.Size.Height - floatingWindowBorderSize;
                        if (this.Toolbar == null || this.Toolbar.ShowFloatingWindowCaption)
                        {
                            if (this.Toolbar != null && this.Toolbar.ToolbarsManager != null)
                                maxHeight -= Toolbar.ToolbarsManager.FloatingToolbarCaptionHeight;
                            else
                                maxHeight -= SystemInformation.ToolWindowCaptionHeight;
                        }
                        maxSize.Height = Math.Min(maxSize.Height + delta.Height, maxHeight);
                    }

                    // figure out how many groups there are
                    // A group is all tools beginning with a tool that has IsFirstInGroup = true and
                    // ending just before the next one with that property OR the end of the list
                    int groupCount = 0;
                    // Despite its name, this flag means "a group has already been started". The
                    // first visible tool always opens a group, and later visible tools open one
                    // only when IsFirstInGroupResolved is true.
                    bool returnNextGroupAsEmpty = false;

                    // Counting example: visible tools A, B and C, where only B is first in group,
                    // give 2 groups (A and B,C). Hidden tools are skipped entirely.
                    for (int i = 0; i < this.toolbar.Tools.Count; i++)
                    {
                        ToolBase tool = this.toolbar.Tools[i];

                        if (tool.VisibleResolved)
                        {
                            if (tool.IsFirstInGroupResolved ||
                                !returnNextGroupAsEmpty)
                            {
                                groupCount++;
                                returnNextGroupAsEmpty = true;
                            }
                        }
						
                    }

                    // With no visible tools, a single empty group is still made when there are
                    // system or extra tools to place. Otherwise the rows are cleared and the
                    // toolbar has no metrics rows.
                    if (groupCount == 0)
                    {
                        if (Toolbar.QuickCustomizeToolWidth > 0 || 
                            Toolbar.CloseWindowTool != null ||
                            Toolbar.Tools.NewToolPlaceHolder != null ||
                            Toolbar.ExtraTools.Length > 0 ||
                            Toolbar.SystemMenuToolSize.Width > 0 ||
                            Toolbar.RibbonPinButtonTool != null
                            )
                        {
                            groupCount = 1;
                            // If this is a quick-customize/bumped toolbar and has some tools
                            // then we want to make sure there is room for the quick-customize button
                            // even if all of its tools are hidden. In addition, if the close button
                            // is visible we need to fill in that space
                        }
                        else
                        {
                            this.toolRows.Clear();
                            return;
                        }
                    }

                    // One slot per group; the second pass fills them in the same order as the
                    // counting pass.
                    ToolGroup[] toolGroups = new ToolGroup[groupCount];

                    // calculate the widest and narrowest of the tools
                    int minToolWidth = 0;
                    int maxToolWidth = 0;
                    int minToolHeight = 0;
                    int maxToolHeight = 0;

                    // go through all the tools and create a tool group
                    // for each one that has IsFirstInGroup = true
                    int groupIndex = 0;
                    // The flag is still false only when no tool was visible. The one group then
                    // holds only system tools, so a null first tool is passed.
                    if (!returnNextGroupAsEmpty) // no tool is visible so the only group is empty
                    {
                        toolGroups[0] = new ToolGroup(this, null); // only group is empty

                        minToolWidth = toolGroups[0].NarrowestToolWidth;
                        minToolHeight = toolGroups[0].ShortestToolHeight;
                        maxToolWidth = toolGroups[0].WidestToolWidth;
                        maxToolHeight = toolGroups[0].TallestToolHeight;
                    }
                    else
                    {
                        // The flag is reset so the second pass starts groups exactly where the
                        // counting pass did.
                        returnNextGroupAsEmpty = false;

                        for (int i = 0; i < this.toolbar.Tools.Count; i++)
                        {
                            ToolBase tool = this.toolbar.Tools[i];

                            if (tool.VisibleResolved)
                            {
                                if (tool.IsFirstInGroupResolved ||
                                    !returnNextGroupAsEmpty)
                                {
                                    returnNextGroupAsEmpty = true;

                                    // Each group gathers the tools from its first tool up to the
                                    // next group start, and reports its own size extremes.
                                    toolGroups[groupIndex] = new ToolGroup(this, tool);

                                    // find the widest, narrowest, tallest, and shortest tool
                                    if (minToolWidth == 0)
                                        minToolWidth = toolGroups[groupIndex].NarrowestToolWidth;
                                    else
                                        minToolWidth = Math.Min(minToolWidth, toolGroups[groupIndex].NarrowestToolWidth);

                                    if (minToolHeight == 0)
                                        minToolHeight = toolGroups[groupIndex].ShortestToolHeight;
                                    else
                                        minToolHeight = Math.Min(minToolHeight, toolGroups[groupIndex].ShortestToolHeight);

                                    if (maxToolWidth == 0)
                                        maxToolWidth = toolGroups[groupIndex].WidestToolWidth;
                                    else
                                        maxToolWidth = Math.Max(maxToolWidth, toolGroups[groupIndex].WidestToolWidth);

                                    if (maxToolHeight == 0)
                                        maxToolHeight = toolGroups[groupIndex].TallestToolHeight;
                                    else
                                        maxToolHeight = Math.Max(maxToolHeight, toolGroups[groupIndex].TallestToolHeight);

                                    groupIndex++;
                                }
                            }
                        }
                    }

                    // toolbarMaxWidth is the width limit that the height adjustments below move up
                    // and down.
                    int toolbarMaxWidth = maxSize.Width;

                    // if the tools are not allowed to extend beyond the toolbar's size,
                    // then change the max width to be the widest tool's width
                    if (this.toolbar.RestrictToolToToolbarWidth && maxToolWidth > toolbarMaxWidth)
                        maxToolWidth = toolbarMaxWidth;

                    // The first layout uses the larger of the widest tool and the limit, so every
                    // tool fits on some row.
                    CalculateFloatingMetricsHelper(toolGroups, Math.Max(maxToolWidth, toolbarMaxWidth));

                    // at this point we know the width and height of the toolbar.
                    if (delta.Height != 0)
                    {
                        // A growing height (dragging down) narrows the rows one narrowest-tool
                        // width at a time. This stops once the height reaches within half a short
                        // tool of the target, or the width reaches the widest tool.
                        if (delta.Height > 0)
                        {
                            while (toolbarMaxWidth > maxToolWidth)
                            {
                                Size size = Size;

                                // The half-tool tolerance stops at the first layout whose height
                                // is close enough to the target, rather than waiting for an exact
                                // match.
                                if (size.Height >= maxSize.Height - minToolHeight / 2)
                                    break;

                                // make the toolbar just a little narrower
                                toolbarMaxWidth = Math.Max(maxToolWidth, toolbarMaxWidth - minToolWidth);

                                // recalc the metrics
                                CalculateFloatingMetricsHelper(toolGroups, toolbarMaxWidth);
                            }
                        }

                        // A shrinking height widens the rows one narrowest-tool width at a time.
                        // This stops once the height drops below the target plus half a tool, a
                        // single row remains, or the virtual screen width is reached.
                        if (delta.Height < 0)
                        {
                            while (this.toolRows.Count > 1)
                            {
                                if (Size.Height < (maxSize.Height + minToolHeight / 2))
                                    break;

                                // make the toolbar just a little wider
                                toolbarMaxWidth = Math.Min(SystemInformation.VirtualScreen.Width - minPadding,
                                    toolbarMaxWidth + minToolWidth);

                                // recalc the metrics
                                CalculateFloatingMetricsHelper(toolGroups, toolbarMaxWidth);

                                // This guard ends the loop once the width hits the screen limit,
                                // even if the height is still too large.
                                if (toolbarMaxWidth >= SystemInformation.VirtualScreen.Width - minPadding)
                                    break;
                            }
                        }
                    }

                    // Size includes padding, so the padding is removed before comparing with the
                    // width limit used for the rows.
                    Size actualSize = this.Size;
                    actualSize.Width -= (this.toolbar.PaddingLeftResolved + this.toolbar.PaddingRightResolved);
                    actualSize.Height -= (this.toolbar.PaddingTopResolved + this.toolbar.PaddingBottomResolved);

                    // When a row came out wider than the limit, for example from a tool wider than
                    // the toolbar, the rows are laid out again at that width plus one.
                    if (actualSize.Width > toolbarMaxWidth)
                        this.CalculateFloatingMetricsHelper(toolGroups, actualSize.Width + 1);
                }
                finally
                {
                    DrawUtility.EndGraphicsCaching();
                }
            }

            /// <summary>
            /// Clears the rows before each pass because groups only append rows, and each group
            /// lays out in turn after the previous ones.
            /// </summary>
            private void CalculateFloatingMetricsHelper(ToolGroup[] toolGroups, int maxWidth)
            {
                this.toolRows.Clear();
                for (int i = 0; i < toolGroups.Length; i++)
                    toolGroups[i].CalculateMetrics(maxWidth);
            }

            /// <summary>
            /// Walks the rows from the bottom. When startAtTool is given, it skips rows until it
            /// finds the one holding that tool, remembers that tool's x offset, and returns the
            /// nearest selectable tool at that offset in the closest row above. When startAtTool is
            /// null, the offset is 0 and the search starts at the bottom row.
            /// </summary>
            internal ToolBase GetToolAbove(ToolBase startAtTool, bool selectableToolsOnly, bool wrapAround)
            {
                if (this.toolRows == null || this.toolRows.Count < 0)
                    return null;

                int offsetX = 0;
                ToolBase lastTool = null;
                ToolbarToolRow previousRow = null;

                // search the list from the bottom looking for the first row that is above the desired row
                for (int i = this.toolRows.Count - 1; i >= 0; i--)
                {
                    ToolbarToolRow row = this.toolRows[i];

                    // if we are looking starting from a target tool, keep going until we hit the
                    // target tool
                    if (null != startAtTool)
                    {
                        // Only the first row containing the tool counts; its own tools are not
                        // candidates, so the search resumes with the next row up.
                        if (null == previousRow && row.Contains(startAtTool))
                        {
                            // found the tool -- next row is the one we want
                            previousRow = row;
                            offsetX = previousRow.GetToolOffset(startAtTool);
                            continue;
                        }
                        else if (null == previousRow)
                            continue;
                    }

                    // get the tool from the tool-row at that x offset
                    lastTool = row.GetToolAtOffset(offsetX, selectableToolsOnly);
                    if (null != lastTool)
                    {
                        return lastTool;
                    }
                }

                // if we wrap around, and we started from a tool, get the one at the end
                if (wrapAround && null != startAtTool)
                    return this.GetToolAbove(null, selectableToolsOnly, false);

                // Returns null when no row above has a matching tool and no wrap was requested.
                return null;
            }

            /// <summary>
            /// Mirror of GetToolAbove that walks the rows from the top. The wrap-around call with a
            /// null tool returns the tool at offset 0 of the first row that has one.
            /// </summary>
            internal ToolBase GetToolBelow(ToolBase startAtTool, bool selectableToolsOnly, bool wrapAround)
            {
                if (this.toolRows == null || this.toolRows.Count < 0)
                    return null;

                int offsetX = 0;
                ToolBase lastTool = null;
                ToolbarToolRow previousRow = null;

                // search the list from the top looking for the first row that is below the desired row
                for (int i = 0; i < this.toolRows.Count; i++)
                {
                    ToolbarToolRow row = this.toolRows[i];

                    // if we are looking starting from a target tool, keep going until we hit the
                    // target tool
                    if (null != startAtTool)
                    {
                        if (null == previousRow && row.Contains(startAtTool))
                        {
                            // found the tool -- next row is the one we want
                            previousRow = row;
                            offsetX = previousRow.GetToolOffset(startAtTool);
                            continue;
                        }
                        else if (null == previousRow)
                            continue;
                    }

                    // get the tool from the tool-row at that x offset
                    lastTool = row.GetToolAtOffset(offsetX, selectableToolsOnly);
                    if (null != lastTool)
                    {
                        return lastTool;
                    }
                }

                // if we wrap around, and we started from a tool, get the one at the start
                if (wrapAround && null != startAtTool)
                    return this.GetToolBelow(null, selectableToolsOnly, false);

                return null;
            }

            /// <summary>
            /// Returns a copy, so callers cannot add or remove rows.
            /// </summary>
            internal ToolbarToolRow[] GetToolRows()
            {
                return this.toolRows.ToArray();
            }

            /// <summary>
            /// Creates the first row when none exists yet, so the caller always receives a row to
            /// add tools to.
            /// </summary>
            internal ToolbarToolRow GetLastToolRow()
            {
                if (this.toolRows.Count > 0)
                    return this.toolRows[this.toolRows.Count - 1];

                return this.InternalAddRow();
            }

            /// <summary>
            /// Appends an empty row whose tools list is sized for the toolbar's tool count.
            /// </summary>
            internal ToolbarToolRow InternalAddRow()
            {
                ToolbarToolRow newRow = new ToolbarToolRow(this);
                this.toolRows.Add(newRow);

                return newRow;
            }

            #endregion Methods

            #region Properties

            // calculate the overall size of the toolbar
            internal Size Size
            {
                // Size of the laid-out toolbar: the widest row, the sum of row heights and
                // separators, then the grab handle, padding, navigation gap, Office2000 extra and
                // docked border. For example, rows 100x22 and 80x22 on a floating toolbar with 2
                // pixel padding all round and no handle give 104x48.
                get
                {
                    Size size = Size.Empty;

                    // add all the widths and heights of the rows
                    for (int i = 0; i < this.toolRows.Count; i++)
                    {
                        ToolbarToolRow row = this.toolRows[i];

                        Size rowSize = row.Size;
                        size.Height += rowSize.Height;

                        size.Width = Math.Max(size.Width, rowSize.Width);

                        if (row.NeedsHorizontalSeparator)
                            size.Height += UltraToolbarBase.HORIZONTAL_SEPARATOR_HEIGHT;
                    }

                    // The navigation buttons need their height plus 4 top and 3 bottom margin
                    // pixels. Zero means there is no navigation area.
                    int navToolbarButtonAreaHeight = this.toolbar.NavigationToolbarButtonAreaHeight == 0 ? 0 : this.toolbar.NavigationToolbarButtonAreaHeight + 4 + 3;

                    // An empty layout still gets height, either from the navigation area or a 16
                    // pixel default, so the toolbar never collapses to zero.
                    if (size.Height == 0)
                    {
                        if (this.toolbar.NavigationToolbarButtonAreaHeight > 0)
                            size.Height = navToolbarButtonAreaHeight;
                        else
                            size.Height = 16;
                    }
                    // there may be cases with empty toolbars where the nav buttons are bigger
                    else if (size.Height < navToolbarButtonAreaHeight)
                        size.Height = navToolbarButtonAreaHeight;

                    // if we are in customize mode, the last tool-row may be empty
                    // For example, a ControlContainerTool or the NewToolPlaceholder on a bumped tools row
                    if (size.Width == 0 && this.Toolbar.ToolbarsManager.Customizing)
                        size.Width += 16;

                    size.Width += this.Toolbar.GrabHandleWidth + this.toolbar.PaddingLeftResolved + this.toolbar.PaddingRightResolved;
                    size.Height += this.toolbar.PaddingTopResolved + this.toolbar.PaddingBottomResolved;

                    if (this.toolbar.GrabHandleWidth > 0)
                        size.Width += UltraToolbarBase.GRABHANDLE_PADDING_AFTER;
                    // the navigation buttons
                    if (this.toolbar.NavigationToolbarButtonAreaWidth > 0)
                        size.Width += 3;

                    // account for the border
                    if (this.toolbar.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000)
                        size.Width += GRABHANDLE_PADDING - 1;

                    // Docked toolbars add their border plus 1 pixel to the width, matching the
                    // same addition in Width and MinimumWidth.
                    if (!this.toolbar.IsFloating)
                    {
                        UIElementBorderWidths borderWidths = this.Toolbar.CalculateBorderWidths(this.toolbar.BorderStyleDockedResolved);

                        size.Width += 1 + borderWidths.Left + borderWidths.Right;
                        size.Height += borderWidths.Top + borderWidths.Bottom;
                    }

                    return size;
                }
            }

            internal UltraToolbarBase Toolbar
            {
                get
                {
                    return this.toolbar;
                }
            }

            #endregion Properties
        }

        /// <summary>
        /// One run of tools from a group-start tool up to the next group start. The first group
        /// also carries the system menu, and the last group carries extra tools, the quick
        /// customize button and the window buttons. Rows are filled from these parallel arrays.
        /// </summary>
        internal sealed class ToolGroup
        {
            #region Members

            private ToolbarMetrics metrics;
            /// <summary>
            /// toolSizes[i] is the layout size of tools[i]; both arrays always have the same
            /// length.
            /// </summary>
            private Size[] toolSizes;
            private ToolBase[] tools;
            private int narrowestToolWidth;
            private int widestToolWidth;
            private int shortestToolHeight;
            private int tallestToolHeight;
            /// <summary>
            /// True when no later visible tool starts another group, which is what decides whether
            /// the trailing system tools belong to this group.
            /// </summary>
            private bool isLastGroup;

            #endregion Members

            #region Constructor

            /// <summary>
            /// Builds the arrays in a fixed slot order: system menu, ribbon pin button, group
            /// tools, extra tools, quick customize, minimize, restore, close. The quick customize
            /// height is set last because it depends on the tallest tool of the whole group.
            /// </summary>
            internal ToolGroup(UltraToolbarBase.ToolbarMetrics metrics, ToolBase firstVisibleTool)
            {
                this.metrics = metrics;

                int toolCount = 0;

                // Math.Max keeps groupStart non-negative when IndexOf gives a negative result, so
                // a null first tool starts at the beginning.
                int groupStart = Math.Max(0, this.metrics.Toolbar.Tools.IndexOf(firstVisibleTool));

                // Both flags start true and are cleared by the scan below: reaching a later group
                // start makes this not the last group, and a visible tool before the start means
                // this is not the first group.
                bool isLastGroup = true;
                bool processingSystemActionTools = true;

                // Counts this group's visible tools. The first visible tool found before
                // groupStart jumps the index straight to groupStart.
                for (int i = 0; i < this.metrics.Toolbar.Tools.Count; i++)
                {
                    ToolBase tool = this.metrics.Toolbar.Tools[i];

                    if (tool.VisibleResolved)
                    {
                        // A visible tool ahead of the start means an earlier group exists, so the
                        // system menu is not placed in this one.
                        if (i < groupStart)
                        {
                            processingSystemActionTools = false;
                            i = groupStart - 1; // skip to the group start
                            continue;
                        }

                        // we've hit the next group
                        if (tool.IsFirstInGroupResolved &&
                            tool != firstVisibleTool)
                        {
                            // A later tool that starts a group ends this group and marks it as not
                            // the last.
                            isLastGroup = false;
                            break;
                        }

                        toolCount++;
                    }
                }

                this.isLastGroup = isLastGroup;

                // systemActionToolCount reserves array slots for the non-collection tools that
                // this group hosts.
                int systemActionToolCount = 0;
                int quickCustomizeToolWidth = 0;

                Size systemMenuToolSize = Size.Empty;
                Size closeToolSize = Size.Empty;
                Size ribbonPinButtonToolSize = Size.Empty;

                // The ribbon pin button, when present, takes the slot right after the system menu.
                if (this.metrics.Toolbar.RibbonPinButtonTool != null)
                {
                    ribbonPinButtonToolSize = this.metrics.Toolbar.RibbonPinButtonTool.CalculateLogicalSizeOfToolInstanceHelper();
                    systemActionToolCount++;
                }

                // Only the first group hosts the system menu, and only when the toolbar reports a
                // nonzero menu size.
                if (processingSystemActionTools)
                {
                    systemMenuToolSize = this.metrics.Toolbar.SystemMenuToolSize;
                    if (systemMenuToolSize.Width > 0)
                        systemActionToolCount++;
                }

                // The last group hosts the quick customize button, the window buttons (restore and
                // minimize only alongside close) and every extra tool.
                if (isLastGroup)
                {
                    quickCustomizeToolWidth = this.metrics.Toolbar.QuickCustomizeToolWidth;

                    if (quickCustomizeToolWidth > 0)
                        systemActionToolCount++;

                    if (this.metrics.Toolbar.CloseWindowTool != null)
                    {
                        closeToolSize = this.metrics.Toolbar.CloseWindowTool.CalculateLogicalSizeOfToolInstanceHelper();

                        systemActionToolCount++;

                        if (this.metrics.Toolbar.RestoreWindowTool != null)
                            systemActionToolCount++;

                        if (this.metrics.Toolbar.MinimizeWindowTool != null)
                            systemActionToolCount++;
                    }

                    systemActionToolCount += this.metrics.Toolbar.ExtraTools.Length;
                }

                // Arrays sized to the group's visible tools plus the reserved system slots.
                this.toolSizes = new Size[toolCount + systemActionToolCount];
                this.tools = new ToolBase[toolCount + systemActionToolCount];

                int offset = 0;

                // The system menu takes slot 0, so later slots start at offset 1.
                if (systemMenuToolSize.Width > 0)
                {
                    this.tools[0] = this.metrics.Toolbar.ToolbarsManager.SystemMenu;
                    this.toolSizes[0].Width = systemMenuToolSize.Width;
                    this.toolSizes[0].Height = systemMenuToolSize.Height;
                    this.MaintainToolSizeRangeHelper(this.toolSizes[0]);
                    offset++;
                }

                if (ribbonPinButtonToolSize.Width > 0)
                {
                    this.tools[offset] = this.metrics.Toolbar.RibbonPinButtonTool;
                    this.toolSizes[offset].Width = ribbonPinButtonToolSize.Width;
                    this.toolSizes[offset].Height = ribbonPinButtonToolSize.Height;
                    this.MaintainToolSizeRangeHelper(this.toolSizes[offset]);
                    offset++;
                }

                // Copies the group's visible tools with their resolved widths, stopping at the
                // next group start, which mirrors the counting loop above.
                for (int i = groupStart; i < this.metrics.Toolbar.Tools.Count; i++)
                {
                    ToolBase tool = this.metrics.Toolbar.Tools[i];

                    if (tool.VisibleResolved)
                    {
                        // we've hit the next group
                        if (tool.IsFirstInGroupResolved &&
                            tool != firstVisibleTool)
                            break;

                        this.tools[offset] = tool;
                        this.toolSizes[offset].Height = tool.Height;
                        this.toolSizes[offset].Width = tool.WidthResolved;
                        this.MaintainToolSizeRangeHelper(this.toolSizes[offset]);

                        offset++;
                    }
                }

                // Extra tools follow the group's own tools with their own sizes.
                if (isLastGroup)
                {
                    foreach (ToolBase tool in this.metrics.Toolbar.ExtraTools)
                    {
                        this.tools[offset] = tool;
                        this.toolSizes[offset].Height = tool.Height;
                        this.toolSizes[offset].Width = tool.WidthResolved;
                        this.MaintainToolSizeRangeHelper(this.toolSizes[offset]);

                        offset++;
                    }
                }

                // Add the the Quick-Customize button and close button if shown on thie row
                int quickCustomizeOffset = -1;

                // The quick customize slot is reserved now, but its size is filled in at the end,
                // after the window buttons have been measured.
                if (quickCustomizeToolWidth > 0)
                {
                    this.tools[offset] = this.metrics.Toolbar.QuickCustomizeTool;
                    quickCustomizeOffset = offset;
                    offset++;
                }

                // Minimize, restore and close all share the close button's measured size, in that
                // left-to-right order.
                if (closeToolSize.Width > 0)
                {
                    if (this.metrics.Toolbar.MinimizeWindowTool != null)
                    {
                        this.tools[offset] = this.metrics.Toolbar.MinimizeWindowTool;
                        this.toolSizes[offset] = closeToolSize;
                        offset++;
                    }

                    if (this.metrics.Toolbar.RestoreWindowTool != null)
                    {
                        this.tools[offset] = this.metrics.Toolbar.RestoreWindowTool;
                        this.toolSizes[offset] = closeToolSize;
                        offset++;
                    }

                    this.tools[offset] = this.metrics.Toolbar.CloseWindowTool;
                    this.toolSizes[offset] = closeToolSize;
                    offset++;

                    // The close size is measured once for all three buttons, since they are the
                    // same size.
                    this.MaintainToolSizeRangeHelper(closeToolSize);
                }

                // The quick customize height is the tallest tool in the group, but at least 22
                // pixels, so it matches its neighbours.
                if (quickCustomizeOffset >= 0)
                {
                    this.toolSizes[quickCustomizeOffset].Width = quickCustomizeToolWidth;
                    this.toolSizes[quickCustomizeOffset].Height = Math.Max(22, this.tallestToolHeight);
                    this.MaintainToolSizeRangeHelper(this.toolSizes[quickCustomizeOffset]);
                }
            }

            #endregion Constructor

            #region Methods

            /// <summary>
            /// Places this group's tools into rows no wider than maxWidth. A whole group moves to a
            /// new row when the current row cannot hold it. Inside the group, a tool that does not
            /// fit starts a new row, with room held back for the quick customize button so that it
            /// is never pushed onto a row by itself.
            /// </summary>
            internal void CalculateMetrics(int maxWidth)
            {
                // if there are no tools, nothing to calculate
                if (this.toolSizes == null || this.toolSizes.Length == 0)
                    return;

                // DANGER: Don't create a new ToolRow if this is the first tool-row being created
                // even if maxToolbarWidth < singleRowSize. Infinite loop ensues
                ToolbarToolRow lastRow = this.metrics.GetLastToolRow();
                // An empty last row always takes the group, even if the group is wider than
                // maxWidth.
                if (lastRow.Size.Width > 0)
                {
                    // if we can fit this group into the last tool-row, then do not create a new one
                    if (lastRow.Size.Width + this.SingleRowSize.Width > maxWidth)
                        lastRow = this.metrics.InternalAddRow();
                }

                bool insertHorizontalSeparator = false;
                bool restrictToolToToolbarWidth = this.metrics.Toolbar.RestrictToolToToolbarWidth;

                // go through all of the tools in the group and create toolbar tool rows for them
                for (int i = 0; i < this.toolSizes.Length; i++)
                {
                    ToolBase tool = this.tools[i];
                    Size toolSize = this.toolSizes[i];

                    // The first tool on an empty row is placed without a width check, for the same
                    // reason as above.
                    if (lastRow.Size.Width != 0)
                    {
                        // Holds back the quick customize width plus spacing, except when the final
                        // slot of the last group is being placed. For example, with a 13 pixel
                        // button and 0 spacing, a 40 pixel tool needs row width + 53 to stay
                        // within maxWidth.
                        int quickCustomizeWidth = isLastGroup && i == this.toolSizes.Length - 1 ? 0 : this.metrics.Toolbar.QuickCustomizeToolWidth;
                        quickCustomizeWidth += this.metrics.Toolbar.ToolSpacingResolved;

                        // if we can't fit the group on the same tool-row, create a new one
                        if (lastRow.Size.Width + toolSize.Width + quickCustomizeWidth > maxWidth)
                        {
                            // the quick customize button cannot be bumped from the tool row
                            if (!(tool is QuickCustomizeToolBase))
                                lastRow = this.metrics.InternalAddRow();
                        }
                        else if (tool is SystemActionTool && ((SystemActionTool)tool) == this.metrics.Toolbar.MinimizeWindowTool)
                        {
                            // at a minimum the row needs to have room for the minimize, restore and close tools
                            if (lastRow.Size.Width + ((toolSize.Width) * 3) > maxWidth)
                                lastRow = this.metrics.InternalAddRow();
                        }
                    }

                    // Tools narrower than the limit keep their width; wider ones are clipped to
                    // maxWidth when the toolbar restricts tool width.
                    if (restrictToolToToolbarWidth)
                        toolSize.Width = Math.Min(toolSize.Width, maxWidth);

                    // The row adds spacing, separators and height for the tool as it appends it.
                    lastRow.InternalAddTool(tool, toolSize, insertHorizontalSeparator);

                    insertHorizontalSeparator = false;
                }
            }

            /// <summary>
            /// Tracks the narrowest, widest, shortest and tallest sizes seen. A value of 0 counts
            /// as "not yet set", so the first size always replaces it.
            /// </summary>
            private void MaintainToolSizeRangeHelper(Size toolSize)
            {
                // find the widest, narrowest, tallest, and shortest tool
                if (this.narrowestToolWidth == 0)
                    this.narrowestToolWidth = toolSize.Width;
                else
                    this.narrowestToolWidth = Math.Min(this.narrowestToolWidth, toolSize.Width);

                if (this.shortestToolHeight == 0)
                    this.shortestToolHeight = toolSize.Height;
                else
                    this.shortestToolHeight = Math.Min(this.shortestToolHeight, toolSize.Height);

                if (this.widestToolWidth == 0)
                    this.widestToolWidth = toolSize.Width;
                else
                    this.widestToolWidth = Math.Max(this.widestToolWidth, toolSize.Width);

                if (this.tallestToolHeight == 0)
                    this.tallestToolHeight = toolSize.Height;
                else
                    this.tallestToolHeight = Math.Max(this.tallestToolHeight, toolSize.Height);
            }

            #endregion Methods

            #region Properties

            internal int NarrowestToolWidth
            {
                get
                {
                    return this.narrowestToolWidth;
                }
            }

            internal int ShortestToolHeight
            {
                get
                {
                    return this.shortestToolHeight;
                }
            }

            internal Size SingleRowSize
            {
                // Width of the whole group on one row: the tool widths plus spacing between them,
                // with height as the tallest tool. For example, widths 20, 30 and 20 with spacing
                // 2 give 74.
                get
                {
                    Size size = Size.Empty;

                    if (this.toolSizes == null || this.toolSizes.Length == 0)
                        return size;

                    int toolSpacing = this.metrics.Toolbar.ToolSpacingResolved;

                    // count the total width of the tools and spacing between
                    for (int i = 0; i < this.toolSizes.Length; i++)
                    {
                        Size toolSize = toolSizes[i];

                        size.Width += toolSize.Width;
                        size.Height = Math.Max(size.Height, toolSize.Height);

                        if (i > 0)
                            size.Width += toolSpacing;
                    }

                    return size;
                }
            }

            internal int TallestToolHeight
            {
                get
                {
                    return this.tallestToolHeight;
                }
            }

            internal int WidestToolWidth
            {
                get
                {
                    return this.widestToolWidth;
                }
            }

            #endregion Properties
        }

        /// <summary>
        /// Represents a row of tools on a toolbar.
        /// </summary>
        internal sealed class ToolbarToolRow
        {
            #region Members

            /// <summary>
            /// The metrics that own this row; used to reach the toolbar's spacing and window tools.
            /// </summary>
            private ToolbarMetrics metrics;
            /// <summary>
            /// Tools in left-to-right order as added by InternalAddTool.
            /// </summary>
            private ArrayList tools;
            private bool needsHorizontalSeparator;
            /// <summary>
            /// Running size, updated on every add; it is never recomputed from the tools.
            /// </summary>
            private Size size = Size.Empty;

            #endregion Members

            #region Constructor

            internal ToolbarToolRow(ToolbarMetrics metrics)
            {
                this.metrics = metrics;
                this.tools = new ArrayList(this.metrics.Toolbar.Tools.Count);
            }

            #endregion Constructor

            #region Methods

            /// <summary>
            /// Membership test used by the up and down navigation to find the row holding the
            /// focused tool.
            /// </summary>
            internal bool Contains(ToolBase tool)
            {
                if (this.tools == null)
                    return false;

                return this.tools.Contains(tool);
            }

            /// <summary>
            /// Returns the tool whose span covers targetOffset, or the nearer neighbour when the
            /// offset falls in a gap. For example, widths 20, 30 and 20, with the second tool
            /// starting a group, give offsets 0, 26 and 56. A target of 24 returns the second tool
            /// (gap 2 against 4), while 22 returns the first (4 against 2).
            /// </summary>
            internal ToolBase GetToolAtOffset(int targetOffset, bool selectableToolsOnly)
            {
                if (this.tools == null)
                    return null;

                int nextOffsetX = 0;
                int offsetX = 0;
                int lastOffset = 0;
                ToolBase lastTool = null;

                foreach (ToolBase tool in this.tools)
                {
                    // Mirrors the separator added in InternalAddTool, so offsets line up with the
                    // drawn positions.
                    if (nextOffsetX != 0 && tool.IsFirstInGroupResolved)
                        nextOffsetX += UltraToolbarBase.VERTICAL_SEPARATOR_WIDTH;

                    offsetX = nextOffsetX;
                    int toolWidth = tool.WidthResolved + this.metrics.Toolbar.ToolSpacingResolved;

                    // Unselectable tools still advance the offset but are never returned when
                    // selectableToolsOnly is set.
                    if (!selectableToolsOnly ||
                        (tool.CanActivate && tool.EnabledResolved))
                    {
                        // if the tool is further down than the desired offset, we either return the
                        // last tool we encountered, or the one that encapsulates the offset
                        if ((offsetX + toolWidth) > targetOffset)
                        {
                            // if this tool has a greater offset than the desired one, then return the tool
                            // at the previous offset
                            if (offsetX > targetOffset &&
                                null != lastTool &&
                                offsetX - targetOffset > targetOffset - lastOffset)
                                return lastTool;

                            // Returns the tool that spans or follows the target when it is nearer
                            // than the previous candidate, or when there is no previous candidate.
                            return tool;
                        }

                        lastTool = tool;
                        lastOffset = offsetX + toolWidth;
                    }

                    // The offset advances for every tool, selectable or not.
                    nextOffsetX = offsetX + toolWidth;
                }

                // A target beyond the row's end returns the last candidate seen, or null if none
                // was selectable.
                return lastTool;
            }

            /// <summary>
            /// x offset of a tool, computed the same way as in GetToolAtOffset. Returns 0 when the
            /// tool is null or not in the row.
            /// </summary>
            internal int GetToolOffset(ToolBase tool)
            {
                if (this.tools == null || tool == null)
                    return 0;

                int nextOffsetX = 0;
                int offsetX = 0;

                foreach (ToolBase listTool in this.tools)
                {
                    if (nextOffsetX != 0 && listTool.IsFirstInGroupResolved)
                        nextOffsetX += UltraToolbarBase.VERTICAL_SEPARATOR_WIDTH;

                    offsetX = nextOffsetX;

                    if (tool == listTool)
                        return offsetX;

                    nextOffsetX = offsetX + listTool.WidthResolved +
                        this.metrics.Toolbar.ToolSpacingResolved;
                }

                return 0;
            }

            /// <summary>
            /// Copies the row's tools into a typed array; entries that are not ToolBase become
            /// null.
            /// </summary>
            internal ToolBase[] GetTools()
            {
                ToolBase[] tools = new ToolBase[this.tools.Count];

                for (int i = 0; i < this.tools.Count; i++)
                    tools[i] = this.tools[i] as ToolBase;

                return tools;
            }

            /// <summary>
            /// Appends a tool and grows the row's size. Spacing goes before every tool except the
            /// first and a quick customize tool, and a group separator goes before a group start
            /// that is not first. The height becomes the tallest tool so far.
            /// </summary>
            internal void InternalAddTool(ToolBase tool, Size toolSize, bool needsHorizontalSeparator)
            {
                // Once any added tool asks for a separator, the row keeps the flag.
                this.needsHorizontalSeparator |= needsHorizontalSeparator;

                this.size.Width += toolSize.Width;

                if (this.tools.Count > 0 &&
                    !(tool is QuickCustomizeTool))
                    this.size.Width += this.metrics.Toolbar.ToolSpacingResolved;

                if (this.tools.Count > 0 &&
                    tool.IsFirstInGroupResolved)
                    this.size.Width += VERTICAL_SEPARATOR_WIDTH;

                // Extra padding in front of the minimize button; the constant is 0, so this adds
                // nothing unless it changes.
                if (tool is SystemActionTool && ((SystemActionTool)tool) == this.metrics.Toolbar.MinimizeWindowTool)
                    this.size.Width += UltraToolbarBase.CloseButtonExtraPadding;

                // Every branch keeps the height at the tallest tool added so far.
                if (!this.metrics.Toolbar.IsMainMenuBarInternal)
                {
                    if (this.metrics.Toolbar.TearawayToolOwnerInternal == null)
                    {
                        // if there is no parent do not adjust the size
                        this.size.Height = Math.Max(toolSize.Height, this.size.Height);
                    }
                    else if (this.metrics.Toolbar.TearawayToolOwnerInternal is PopupControlContainerTool)
                    {
                        //buttons like the calendar for the ribbon minimize button will appear in the center and easily overlap the neighboring toolbar
                        this.size.Height = Math.Max(toolSize.Height, this.size.Height);
                    }
                    else
                    {
                        this.size.Height = Math.Max(toolSize.Height, this.size.Height);
                    }
                }
                else
                {
                    this.size.Height = Math.Max(toolSize.Height, this.size.Height);
                }
                // The tool is added only after its width is counted, so the Count checks above
                // refer to the tools already in the row.
                this.tools.Add(tool);
            }

            #endregion Methods

            #region Properties

            internal bool NeedsHorizontalSeparator
            {
                get
                {
                    return this.needsHorizontalSeparator;
                }
            }

            internal Size Size
            {
                get
                {
                    return this.size;
                }
            }

            #endregion Properties
        }

        #endregion Private Members
		
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraToolbarBase"/> class
        /// </summary>
		public UltraToolbarBase()
		{
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraToolbarBase"/> class.
        /// </summary>
        /// <param name="info">The serialization info</param>
        /// <param name="context">The streaming context</param>
        protected UltraToolbarBase( SerializationInfo info, StreamingContext context ) 
		{
			// Reads whatever entries are present in any order; names it does not recognize are
			// ignored, and missing ones keep their defaults.
			SerializationInfoEnumerator infoEnum = info.GetEnumerator();

			while (infoEnum.MoveNext())
			{
				SerializationEntry entry = infoEnum.Current;
				switch ( entry.Name )
				{
                    case "AccessibleDescription":
                        this.accessibleDescription = (string)Utils.DeserializeProperty(entry, typeof(string), this.accessibleDescription);
                        break;
                    case "AccessibleName":
                        this.accessibleName = (string)Utils.DeserializeProperty(entry, typeof(string), this.accessibleName);
                        break;
					// The current Key is passed as the default used by DeserializeProperty.
					case "Key":
						this.Key = (string)Utils.DeserializeProperty( entry, typeof( string ), this.Key);
						break;
					case "Tag":
						DeserializeTag(entry);
						break;
					case "Tools":
						// The tools collection is stored without a change subscription here;
						// Initialize adds the handler and initializes the collection afterwards.
						this.tools = (ToolsCollection)Utils.DeserializeProperty( entry, typeof( ToolsCollection ), null );
						break;
                    case "ToolsHaveBeenBumped":
                        this.toolsHaveBeenBumped = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.toolsHaveBeenBumped );
                        break;
                    case "NotificationBadgeSettings":
                        // The badge settings are subscribed right away so their changes are
                        // forwarded through OnSubObjectPropChanged.
                        this.notificationBadgeSettings = (ToolNotificationBadgeSettings)Utils.DeserializeProperty(entry, typeof(ToolNotificationBadgeSettings), null);
                        this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                        break;
				}
			}
		}

        #endregion Constructors

        #region ISerializable

        /// <summary>
        /// Writes only non-default values, matching the ShouldSerialize methods. Key is always
        /// written, and the bumped flag only when set. Derived toolbars append their own data
        /// through the protected GetObjectData, which runs last.
        /// </summary>
        [SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
            if (this.ShouldSerializeAccessibleDescription())
                Utils.SerializeProperty( info, "AccessibleDescription", this.accessibleDescription );

            if (this.ShouldSerializeAccessibleName())
                Utils.SerializeProperty(info, "AccessibleName", this.accessibleName);

            Utils.SerializeProperty( info, "Key", this.Key );

			if (ShouldSerializeTools())
				Utils.SerializeProperty( info, "Tools", this.tools );

			if (this.ToolsHaveBeenBumped)
				Utils.SerializeProperty( info, "ToolsHaveBeenBumped", this.ToolsHaveBeenBumped );

			base.SerializeTag( info );

            if (this.ShouldSerializeNotificationBadgeSettings())
                Utils.SerializeProperty(info, "NotificationBadgeSettings", this.notificationBadgeSettings);

            this.GetObjectData(info, context);
		}

        #endregion ISerializable

        #region Base Class Overrides

        /// <summary>
        /// Each derived toolbar supplies its own copy.
        /// </summary>
        internal abstract UltraToolbarBase Clone();

        /// <summary>
        /// Override - overrides the OnRemovedToCollection for the object removed from a collection
        /// </summary>
        /// <param name="collection">The collection</param>
        protected override void OnRemovedFromCollection(KeyedSubObjectsCollectionBase collection)
        {
            // Closes an open quick customize drop-down so it does not stay on screen for a toolbar
            // that has left its collection.
            if (this.quickCustomizeTool != null && this.quickCustomizeTool.IsOpen)
                this.quickCustomizeTool.CloseDropDown(false);

            base.OnRemovedFromCollection(collection);
        }

        /// <summary>
        /// override - converts the object to a string
        /// </summary>
        /// <returns>the string</returns>
        public override string ToString()
		{
            // Produces "[Key]", for example "[Standard]" for the key Standard, and an empty string
            // when the key is null or empty.
            StringBuilder builder = new StringBuilder();

			string key = this.Key;
			if ( null != key && key.Length > 0 )
			{
				builder.Append( "[" );
				builder.Append( this.Key );
				builder.Append( "]" );
			}

			return builder.ToString();
		}

        #endregion Base Class Overrides

        #region Properties

        #region ToolbarsManager
        /// <summary>
        /// Returns the toolbars manager associated with the toolbar
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public abstract UltraToolbarsManager ToolbarsManager { get; }
        #endregion ToolbarsManager

        #region UIRole
        /// <summary>
        /// Returns the role used to resolve the application style settings of the toolbar
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public abstract UIRole UIRole { get; }
        #endregion UIRole

        /// <summary>
        /// Members each derived toolbar must supply for accessibility, dragging, settings, type and
        /// element creation.
        /// </summary>
        internal abstract AccessibleObject AccessibleParent { get;}

        internal abstract bool CanBeDragged { get; }

        internal abstract ToolbarSettingsBase SettingsInternal { get; }

        internal abstract ToolbarType ToolbarType { get; }

        internal abstract Type UIElementType { get; }

        internal abstract void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childID);

        internal abstract AccessibleObject Navigate(AccessibleNavigation navdir);

        /// <summary>
        /// Returns or sets a string describing the object (for accessibility)
        /// </summary>
        [LocalizedDescription("LD_UltraToolbar_P_AccessibleDescription")]
        [LocalizedCategory("LC_Accessibility")]
        public string AccessibleDescription
        {
            get { return this.accessibleDescription; }

            set
            {
                // Assigning the same value does nothing, so no check and no change notification
                // happens.
                if (value != this.accessibleDescription)
                {
                    // Throws NotSupportedException when CanBeModified is false, before the value
                    // changes.
                    VerifyCanBeModified();

                    this.accessibleDescription = value;
                    NotifyPropChange(PropertyIds.AccessibleDescription);
                }
            }
        }

        /// <summary>
        /// used by the designer to specify if the property should be serialized
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeAccessibleDescription()
        {
            // Only a non-empty description is serialized, so null and an empty string are treated
            // alike.
            return null != this.accessibleDescription && this.accessibleDescription.Length > 0;
        }

        /// <summary>
        /// Clears the value back to its default
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAccessibleDescription()
        {
            // Going through the setter keeps the modification check and the change notification.
            this.AccessibleDescription = null;
        }

        /// <summary>
        /// Returns or sets a value indicating the name of the object (for accessibility)
        /// </summary>
        [LocalizedDescription("LD_UltraToolbar_P_AccessibleName")]
        [LocalizedCategory("LC_Accessibility")]
        public string AccessibleName
        {
            get { return this.accessibleName; }

            set
            {
                if (value != this.accessibleName)
                {
                    VerifyCanBeModified();

                    this.accessibleName = value;
                    NotifyPropChange(PropertyIds.AccessibleName);
                }
            }
        }

        /// <summary>
        /// used by the designer to specify if the property should be serialized
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeAccessibleName()
        {
            return  null != this.accessibleName && this.accessibleName.Length > 0;
        }

        /// <summary>
        /// Clears the value back to its default
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAccessibleName()
        {
            this.AccessibleName = null;
        }

        /// <summary>
        /// Returns the accessible object for the toolbar
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccessibleObject AccessibilityObject
        {
            get
            {
                // With a toolbars manager, the manager creates the accessible object on each call
                // and it is not cached here. Without one, a ToolbarAccessibleObject wrapper is
                // built once and reused.
                if (null == this.accessibleObject)
                {
                    if (null != this.ToolbarsManager)
                    {
                        return this.ToolbarsManager.CreateAccessibilityInstance(this);
                    }

                    this.accessibleObject = new ToolbarAccessibleObject(this).AccessibleObject;
                }

                return this.accessibleObject;
            }
        }

        /// <summary>
        /// Returns the size of the toolbar
        /// </summary>
        /// <value>the height of the toolbar</value>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public virtual int Height
        {
            // Height takes bumped tools into account, so hidden bumped tools do not make the
            // toolbar taller.
            get 
			{
				return this.CalcHeight(true);
			}
        }

        /// <summary>
        /// Height of the toolbar. Docked wrapping toolbars, and toolbars expanded while
        /// customizing, measure real rows within their dock area's width. Every other case uses the
        /// tallest tool plus padding and the top and bottom border.
        /// </summary>
        internal int CalcHeight(bool considerBumpedStatus)
        {
            try
            {
                DrawUtility.BeginGraphicsCaching();

                // The row layout applies only to docked toolbars outside a task pane that have a
                // manager.
                if (this.IsFloating == false && this.OwningTaskPaneToolbar == null && this.ToolbarsManager != null)
                {
                    // Wrapping toolbars, and customizing toolbars that show all tools instead of
                    // bumping them, can span several rows, so a single tool height would be too
                    // small.
                    if (this.WrapTools ||
                    (this.ToolbarsManager.Customizing && this.BumpToolsWhenCustomizing == false))
                    {
                        UltraToolbarsDockArea dockArea = this.ToolbarsManager.GetToolbarDockArea(this);

                        if (null != dockArea)
                        {
                            Rectangle toolRect = dockArea.ClientAreaRect;

                            // Lays the tools out within the dock area's client width; the metrics
                            // height then includes borders and padding.
                            ToolAreaInformation info = ToolAreaInformation.FromToolbar(this, toolRect);

                            // We now know how wide the tool rows can be in the current
                            // dock area so we can use the metrics to figure out the height.
                            Size toolSize = info.ToolbarMetrics.Size;
                            return toolSize.Height;
                        }
                    }
                }

                // Fallback for single-row toolbars, or when no dock area is found.
                int height = 0;

                if (false == this.IsFloating)
                {
                    UIElementBorderWidths borderWidths = this.CalculateBorderWidths(this.BorderStyleDockedResolved, Border3DSide.Top | Border3DSide.Bottom);
                    height += (borderWidths.Top + borderWidths.Bottom);
                }

                // For example, a docked toolbar with 1 pixel top and bottom borders, a 22 pixel
                // tallest tool and 2 pixel padding gives 2 + 22 + 4 = 28.
                return height + this.GetMaxToolHeight(considerBumpedStatus) + this.PaddingTopResolved + this.PaddingBottomResolved;
            }
            finally
            {
                DrawUtility.EndGraphicsCaching();
            }
        }

        /// <summary>
        /// Returns the NonInheritedTools collection
        /// </summary>
        [Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public NonInheritedTools NonInheritedTools
		{ 
			get
			{
				// Created on first use as a wrapper around the Tools collection, which also
				// creates Tools if needed.
				if ( this.nonInheritedTools == null )
					this.nonInheritedTools = new NonInheritedTools( this.Tools );

				return this.nonInheritedTools;
			}
		}

		/// <summary>
		/// Indicates if any tools should be serialized (Not Value.Inherited).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeNonInheritedTools()
		{
            // Serialized only when tools are serialized at all and the non-inherited set is not
            // empty.
            return this.ShouldSerializeTools() && this.NonInheritedTools.Count > 0;
        }

		/// <summary>
		/// Resets all items contained by this collection.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetNonInheritedTools( )
		{
			this.NonInheritedTools.Clear( );
		}

        /// <summary>
        /// Returns the collection of tools for this toolbar
        /// </summary>
        [LocalizedDescription("LD_UltraToolbar_P_Tools")]
        [LocalizedCategory("LC_Data")]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public ToolsCollection Tools 
		{ 
			get
			{
				// Created on first use and subscribed, so a tool change raises a Tools property
				// change on this toolbar.
				if ( null == this.tools )
				{
					this.tools = new ToolsCollection( this );
					this.tools.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.tools;
			}
		}

        internal bool HasTools
        {
            get
            {
                // Checks the private field so testing for tools never creates an empty collection.
                return this.tools != null && this.tools.HasTools;
            }
        }

        /// <summary>
        /// Used by the designer to determine if the Tools collection should be serialized
        /// </summary>
        /// <returns>Indicates if the <see cref="UltraToolbarBase.Tools"/> should be serialized</returns>
        protected bool ShouldSerializeTools()
		{
            // A collection with uncustomized tools is serialized even when its Count is 0.
            return (null != this.tools && (this.tools.Count > 0 || this.tools.HasUncustomizedTools));
		}

        /// <summary>
		/// Resets <see cref="UltraToolbarBase.Tools"/> back to its default state
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTools()
        {
			// Clears an existing collection only; it is never created just to be reset.
			if ( this.tools != null )
				this.tools.Clear();
        }

        /// <summary>
        /// Returns the ui element that represents the toolbar
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public UIElement UIElement
        {
            get
            {
				// Without a toolbars manager there is no element, so null is returned.
				if (this.ToolbarsManager == null)
					return null;
				else
					return this.ToolbarsManager.GetUIElement( this.UIElementType, this );
            }
        }

        /// <summary>
        /// Returns whether the toolbar is visible
        /// </summary>
		[Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool VisibleResolved
		{ 
			get
			{
				return this.VisibleResolvedInternal;
			}
		}

		/// <summary>
		/// Derived toolbars can add their own conditions; the base simply uses IsVisible.
		/// </summary>
		internal virtual bool VisibleResolvedInternal
		{ 
			get
			{
				return this.IsVisible;
			}
		}
        /// <summary>
        /// Returns the width of the toolbar
        /// </summary>
        /// <value>the width of the toolbar</value>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public virtual int Width
        {
            // Single-row width: visible tool widths with spacing and group separators, then extra
            // tools, the window buttons, the fixed extras from AddRequiredToolbarWidth, handle and
            // navigation gaps, the Office2000 extra and the docked border.
            get
            {
                try
                {
                    DrawUtility.BeginGraphicsCaching();

                    // With no tools at all, the minimum width is returned instead.
                    if (this.Tools == null)
                        return this.MinimumWidth;

                    int spacing = this.ToolSpacingResolved;
                    int totalSize = 0;
                    int toolCount = 0;

                    Infragistics.Win.UltraWinToolbars.ToolBase tool;

                    // For example, visible tools 30 and 40 pixels wide, the second starting a
                    // group, with 0 spacing, give 30 + 40 + 6 = 76 before the extras are added.
                    for (int i = 0; i < this.Tools.Count; i++)
                    {
                        tool = this.Tools[i];

                        if (tool.VisibleResolved)
                        {
                            totalSize += tool.WidthResolved;
                            toolCount++;

                            if (toolCount > 1)
                            {
                                if (tool.IsFirstInGroupResolved)
                                    totalSize += VERTICAL_SEPARATOR_WIDTH;

                                totalSize += spacing;
                            }
                        }
                    }

                    // Extra tools get spacing and any group separator only when something came
                    // before them.
                    foreach (Infragistics.Win.UltraWinToolbars.ToolBase extraTool in this.ExtraTools)
                    {
                        if (totalSize > 0)
                        {
                            if (extraTool.IsFirstInGroupResolved)
                                totalSize += UltraToolbarBase.VERTICAL_SEPARATOR_WIDTH;

                            totalSize += spacing;
                        }

                        toolCount++;
                        totalSize += extraTool.WidthResolved;
                    }

                    // Restore and minimize share the close button's width and are counted only
                    // when a close button exists.
                    if (this.CloseWindowTool != null)
                    {
                        toolCount++;
                        System.Drawing.Size buttonSize = this.CloseWindowTool.CalculateLogicalSizeOfToolInstance();
                        totalSize += buttonSize.Width;
                        totalSize += UltraToolbarBase.CloseButtonExtraPadding;

                        if (this.RestoreWindowTool != null)
                        {
                            totalSize += buttonSize.Width;
                            toolCount++;
                        }

                        if (this.MinimizeWindowTool != null)
                        {
                            totalSize += buttonSize.Width;
                            toolCount++;
                        }
                    }

                    // Nothing visible falls back to MinimumWidth, so the toolbar keeps a usable
                    // size.
                    if (0 == toolCount)
                        return this.MinimumWidth;

                    // Adds the grab handle, system menu, quick customize button, padding and
                    // navigation area widths.
                    this.AddRequiredToolbarWidth(ref totalSize);

                    if (this.GrabHandleWidth > 0)
                        totalSize += UltraToolbarBase.GRABHANDLE_PADDING_AFTER;

                    // navigation buttons width
                    if (this.NavigationToolbarButtonAreaWidth > 0)
                        totalSize += 3;

                    // account for any required padding to fill the area
                    if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000)
                        totalSize += UltraToolbarBase.GRABHANDLE_PADDING - 1;

                    // The extra 1 pixel matches ToolbarMetrics.Size and MinimumWidth, so all three
                    // widths agree.
                    if (false == this.IsFloating)
                    {
                        UIElementBorderWidths borderWidths = this.ToolbarsManager.CalculateBorderWidths(this.BorderStyleDockedResolved, Border3DSide.Left | Border3DSide.Right);
                        totalSize += 1 + borderWidths.Left + borderWidths.Right;
                    }

                    return totalSize;
                }
                finally
                {
                    DrawUtility.EndGraphicsCaching();
                }
            }
        }

        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraToolbar_P_NotificationBadgeSettings")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        /// <summary>
        /// Returns the settings for the badge that may be displayed on the tools contained in the toolbar.
        /// </summary>
        public ToolNotificationBadgeSettings NotificationBadgeSettings
        {
            get
            {
                // Created on first use and subscribed so changes made through it are forwarded.
                if (this.notificationBadgeSettings == null)
                {
                    this.notificationBadgeSettings = new ToolNotificationBadgeSettings();
                    this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.notificationBadgeSettings;
            }
            set
            {
                // Swapping instances moves the subscription from the old settings to the new ones
                // before raising a change.
                if (this.notificationBadgeSettings != value)
                {
                    if (this.notificationBadgeSettings != null)
                        this.notificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                    this.notificationBadgeSettings = value;

                    if (this.notificationBadgeSettings != null)
                        this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                    this.NotifyPropChange(PropertyIds.NotificationBadgeSettings);
                }
            }
        }

        /// <summary>
        /// Indicates if the <see cref="NotificationBadgeSettings"/> property should be serialized.
        /// </summary>
        public Boolean ShouldSerializeNotificationBadgeSettings()
        {
            // Serialized only when settings exist and report values of their own.
            return this.notificationBadgeSettings != null && this.notificationBadgeSettings.ShouldSerialize();
        }

        /// <summary>
        /// Restores the <see cref="NotificationBadgeSettings"/> to its default value.
        /// </summary>
        public void ResetNotificationBadgeSettings()
        {
            // Setting null drops the current instance; the next read creates fresh default
            // settings.
            this.NotificationBadgeSettings = null;
        }

        #region Virtual Properties

        internal virtual bool AllowCustomizeResolved
        {
            get
            {
                return true;
            }
        }

        internal virtual bool AreTransitionsEnabled
        {
            get
            {
                return false;
            }
        }

        internal bool AutoDropDownMode
        {
            get
            {
                return this.autoDropDownMode;
            }
            set
            {
                this.autoDropDownMode = value;
            }
        }

        internal virtual UIElementBorderStyle BorderStyleDockedResolved
        {
            get
            {
                return UIElementBorderStyle.None;
            }
        }

        internal virtual bool BumpedToolsOnly 
        {
            get
            {
                return false;
            }
        }

        internal virtual bool BumpToolsWhenCustomizing
        {
            // Returns false only when the toolbar is not in a task pane, the manager is
            // customizing, and there is either no customize dialog or the dialog asks to expand
            // toolbars. In every other case tools are bumped as usual.
            get
            {
                if (null == this.OwningTaskPaneToolbar && this.ToolbarsManager.Customizing)
                {
                    if (this.ToolbarsManager.CustomizeDialog == null ||
                        this.ToolbarsManager.CustomizeDialog.ExpandToolbarsToDisplayAllTools)
                        return false;
                }

                return true;
            }
        }

        internal virtual bool CanBeModified { get { return true; } }

        internal virtual TextPlacement CaptionPlacementResolved
        {
            get
            {
                return TextPlacement.RightOfImage;
            }
        }

        internal virtual SystemActionTool CloseWindowTool
        {
            get
            {
                return null;
            }
        }

        internal virtual IComparer<ToolBase> DefaultToolComparer
        {
            get
            {
                // A null comparer when tools are not sorted by index; otherwise tools are ordered
                // by their index.
                return this.SortToolsByIndex == false ? null : Infragistics.Win.UltraWinToolbars.ToolBase.ToolIndexComparer.Instance;
            }
        }

        internal virtual AppearanceBase DockedAppearance
        {
            get
            {
                return null;
            }
        }

        internal virtual int DockedColumnInternal
        {
            get
            {
                return 0;
            }
        } 

        internal virtual int DockedRowInternal
        {
            get
            {
                return 0;
            }
        }
        
        internal virtual ToolBase[] ExtraTools
        {
            get
            {
                // The base returns a new empty array on each call, so callers can loop over it
                // without a null check.
                return new ToolBase[0];
            }
        }

        internal virtual bool FillEntireRowResolved
        {
            get
            {
                return true;
            }
        }

        internal virtual AppearanceBase FloatingAppearance
        {
            get
            {
                return null;
            }
        }

        internal virtual int GrabHandleWidth
        {
            get
            {
                return 0;
            }
        }

        internal bool HasCapture
        {
            get
            {
                // Compares against the manager's capturing toolbar; requires a toolbars manager.
                return this.ToolbarsManager.ToolbarWithCapture.Equals(this);
            }
        }

		internal bool Inherited
		{ 
			get
			{
				return this.inherited;
			}
			set
			{
				this.inherited = value;
			}
		}

		internal bool InitialDockPending
		{ 
			get
			{
				return this.initialDockPending;
			}
			set
			{
				this.initialDockPending = value;
			}
		}

        internal virtual bool IsAnyToolOpen
        {
            get
            {
                // Any open popup counts: the quick customize menu, the system menu (only when
                // shown) or a popup from any tool.
                if (null != this.quickCustomizeTool && this.quickCustomizeTool.IsOpen)
                    return true;

                if (this.ShowSystemMenu && this.ToolbarsManager.SystemMenu != null && this.ToolbarsManager.SystemMenu.IsOpen)
                    return true;

                foreach (ToolBase tool in this.Tools)
                {
                    if (null != tool.PopupTool && tool.PopupTool.IsOpen)
                        return true;
                }

                return false;
            }
        }
        internal virtual bool IsBumpedToolsToolbar
        {
            get
            {
                return false;
            }
        }

        internal ImageList ImageListResolved
        {
            get
            {
                return this.ToolbarsManager.GetImageList(this.UseLargeImagesResolved);
            }
        }

        internal bool IsMenuAnimationActive
        {
            get { return this.menuAnimationActive; }
            set { this.menuAnimationActive = value; }
        }

        internal virtual bool IsFloating
        {
            get
            {
                return false;
            }
        }

        internal virtual bool IsVertical
        {
            get
            {
                return false;
            }
        }

        internal virtual UltraToolbarBase MainRootToolbar
        {
            get
            {
                return null;
            }
        }

        internal virtual SystemActionTool MinimizeWindowTool
        {
            get
            {
                return null;
            }
        }
		
        internal virtual int MinimumWidth
        {
            get
            {
                // Minimum width: the key tool's width plus the fixed extras, the handle and
                // navigation gaps, the Office2000 extra and the docked border.
                int minWidth = this.MinimumToolWidth;

                // if we haven't done so already and there are 
                // some tools, bump the minimum width to the one that
                // will be bumped off the first
                bool restoreToolsHaveBeenBumped = false;

                // With more than one visible tool, the bumped flag is raised for this calculation
                // only, so AddRequiredToolbarWidth counts the quick customize button that would
                // appear once tools are bumped.
                if (!this.toolsHaveBeenBumped)
                {
                    int count = 0;

                    foreach (ToolBase tool in this.Tools)
                    {
                        if (tool.IsVisible(false))
                        {
                            count++;

                            if (count > 1)
                            {
						        this.toolsHaveBeenBumped = true;
						        restoreToolsHaveBeenBumped = true;
                                break;
                            }
                        }
                    }
                }

                // QuickCustomizeToolWidth is read inside this call, which is why the temporary
                // flag must be set before it.
                this.AddRequiredToolbarWidth(ref minWidth);

                // Restores the flag only when this getter raised it, so a real bumped state is
                // left alone.
                if (restoreToolsHaveBeenBumped)
					this.toolsHaveBeenBumped = false;

                // account for the border
                if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000)
                    minWidth += GRABHANDLE_PADDING - 1;

                if (this.GrabHandleWidth > 0)
                    minWidth += UltraToolbarBase.GRABHANDLE_PADDING_AFTER;

                // navigation buttons width
                if (this.NavigationToolbarButtonAreaWidth > 0)
                    minWidth += 3;

                if (!this.IsFloating)
                {
                    UIElementBorderWidths borderWidths = this.CalculateBorderWidths(this.BorderStyleDockedResolved, Border3DSide.Left | Border3DSide.Right);

                    minWidth += 1 + borderWidths.Left + borderWidths.Right;
                }

                return minWidth;
            }
        }

        internal virtual int MinimumToolWidth
        {
            get
            {
                // Width of the tool that must remain when space runs out. When sorting by index,
                // it is the first visible tool. Otherwise it is the visible tool with the highest
                // shared priority, where the earlier tool wins a tie. The result is at least as
                // wide as any extra tool, and 16 when nothing is found.
                int minWidth = 0;
                int currentPriority = 0;
                // Only unsorted toolbars look past the first visible tool for a higher priority.
                bool isProtected = !this.SortToolsByIndex;

                if (null != this.tools && this.tools.Count > 0)
                {
                    for (int i = 0; i < this.tools.Count; i++)
                    {
                        ToolBase tool = this.tools[i];

                        bool considerBumpedStatus = false;

                        // Control container tools are tested with their bumped status, so a bumped
                        // container is not counted.
                        if ( tool is ControlContainerTool )
                            considerBumpedStatus = true;

                        if (tool.IsVisible(considerBumpedStatus))
                        {
                            // For example, priorities 0, 5 and 3 with widths 20, 30 and 40 on an
                            // unsorted toolbar give 20, then 30; the third tool has a lower
                            // priority, so the result stays 30.
                            if (0 == minWidth || currentPriority < tool.SharedProps.Priority)
                            {
                                currentPriority = tool.SharedProps.Priority;
                                minWidth = tool.WidthResolved;

                                // we want to use the minimum width of the first visible
                                // tool that matches the protectedFirst priority
                                if (!isProtected)
                                    break;
                            }
                        }
                    }
                }

                foreach (ToolBase tool in this.ExtraTools)
                    minWidth = Math.Max(minWidth, tool.WidthResolved);

                // A 16 pixel default stops a toolbar with nothing visible from shrinking to zero.
                if (minWidth == 0)
                    minWidth = 16;

                return minWidth;
            }
        }

        internal virtual int NavigationToolbarButtonAreaHeight
        {
            get
            {
                return 0;
            }
        }

        internal virtual int NavigationToolbarButtonAreaWidth
        {
            get
            {
                return 0;
            }
        }

        internal virtual int NavigationToolbarRecentHistoryButtonHeight
        {
            get
            {
                return 0;
            }
        }

        internal virtual int NavigationToolbarRecentHistoryButtonWidth
        {
            get
            {
                return 0;
            }
        }

        internal virtual UltraTaskPaneToolbar OwningTaskPaneToolbar
        {
            get
            {
                return null;
            }
        }

        internal virtual int PaddingTopResolved
        {
            get
            {
                return 0;
            }
        }

        internal virtual int PaddingBottomResolved
        {
            get
            {
                return 0;
            }
        }

        internal virtual int PaddingLeftResolved
        {
            get
            {
                return 0;
            }
        }

        internal virtual int PaddingRightResolved
        {
            get
            {
                return 0;
            }
        }

        internal virtual SystemActionTool RestoreWindowTool
        {
            get
            {
                return null;
            }
        }

        internal QuickCustomizeToolBase QuickCustomizeTool
        {
            get
            {
                // CreateQuickCustomizeTool is called at most once; the base version returns null.
                if ( null == this.quickCustomizeTool && !this.triedToCreateQuickCustomize )
                {
                    this.triedToCreateQuickCustomize = true;
                    this.quickCustomizeTool = this.CreateQuickCustomizeTool();
                }

                return this.quickCustomizeTool;
            }
        }

        internal int QuickCustomizeToolWidth
        {
            get
            {
                // A hidden button and floating toolbars reserve no width; otherwise the width is
                // the tool's measured logical width.
                if (!this.ShowQuickCustomizeTool || this.IsFloating)
                    return 0;

                return this.QuickCustomizeTool.CalculateLogicalSizeOfToolInstanceHelper().Width;
            }
        }

        internal virtual int QuickCustomizeToolMinHeight
        {
            get
            {
                // The 22 pixel minimum applies only when the button shows on a docked toolbar;
                // GetMaxToolHeight uses it.
                if (!this.ShowQuickCustomizeTool || this.IsFloating)
                    return 0;
                else
                    return 22;
            }
        }

        internal virtual bool RestrictToolToToolbarWidth
        {
            get
            {
                return false;
            }
        }

        internal virtual RibbonPinButtonTool RibbonPinButtonTool
        {
            get
            {
                return null;
            }
        }

        internal virtual UltraToolbarBase[] RootToolbars
        {
            get
            {
                return null;
            }
        }

        internal virtual bool ShouldReparentContainedControlsOnMerge
        {
            get
            {
                return this.VisibleResolved;
            }
        }

        internal virtual bool ShowAddRemoveButtonsInQuickCustomize
        {
            get
            {
                return false;
            }
        }

        internal virtual bool ShowFloatingWindowCaption
        {
            get
            {
                return false;
            }
        }

        internal virtual bool ShowQuickCustomizeTool
        {
            get
            {
                // quick customize tool not implemented
                if (null == this.QuickCustomizeTool)
                    return false;

                // While customizing, the button is hidden when the manager reports no MSColors.
                if (null != this.ToolbarsManager &&
                    this.ToolbarsManager.Customizing &&
                    this.ToolbarsManager.MSColors == null)
                    return false;

                if (null != this.OwningTaskPaneToolbar)
                    return false;

                // Don't show the quick customize tool on the task pane toolbar
                if (this is UltraTaskPaneToolbar)
                    return false;

                // For tearaway control container tools we don't show the
                // quick customize tool.
                if (null != this.TearawayToolOwnerInternal)
                {
                    // A tearaway toolbar that holds only a popup control container, or that is its
                    // owner's own popup toolbar, hides the button.
                    if (this.Tools.Count == 1 &&
                        this.Tools[0].UnderlyingTool is PopupControlContainerToolBase)
                        return false;

                    PopupToolBase parentPopupTool = this.TearawayToolOwnerInternal as PopupToolBase;
                    if (null != parentPopupTool)
                    {
                        if (parentPopupTool.HasPopupToolbar && this == parentPopupTool.PopupToolbar)
                            return false;
                    }
                }

                if (this.IsBumpedToolsToolbar)
                    return false;

                // When customizing is not allowed or the manager hides the button, it still
                // appears on a docked toolbar that has bumped tools, so those tools stay
                // reachable.
                if (!this.AllowCustomizeResolved || !this.ToolbarsManager.ShowQuickCustomizeButton)
                {
                    if (this.IsFloating || !this.toolsHaveBeenBumped)
                        return false;
                }

                // A main menu bar shows it only when floating and not in the Office2000 style;
                // every other toolbar that reaches here shows it.
                if (!this.IsMainMenuBarInternal)
                    return true;
                else
                    return this.ToolbarsManager.IsNonOffice2000Style && this.IsFloating;
            }
        }

        internal virtual bool ShowSystemMenu
        {
            get
            {
                return false;
            }
        }

        internal virtual bool ShowToolTipsResolved
        {
            get
            {
                return true;
            }
        }

        internal virtual bool SortToolsByIndex
        {
            get
            {
                return true;
            }
        }

        internal virtual Size SystemMenuToolSize
        {
            get
            {
                return Size.Empty;
            }
        }

        internal virtual int TargetPositionInDockedRow
        {
            get
            {
                return 0;
            }

            set
            {
            }
        }

        internal virtual ToolBase TearawayToolOwnerInternal
        {
            get
            {
                return null;
            }
        }

        internal virtual ToolDisplayStyle ToolDisplayStyleResolved
        {
            get
            {
                return ToolDisplayStyle.DefaultForToolType;
            }
        }

        internal virtual ToolOrientation ToolOrientationResolved
        {
            get
            {
                return ToolOrientation.BaseOnToolbarOrientation;
            }
        }

        internal virtual int ToolSpacingResolved
        {
            get
            {
                return UltraToolbarBase.DEFAULT_TOOL_SPACING;
            }
        }

        internal int MaxToolHeight
        {
            get
            {
                return this.GetMaxToolHeight(true);
            }
        }

        internal bool ToolsHaveBeenBumped
        {
            get
            {
                return this.toolsHaveBeenBumped;
            }
        }

        /// <summary>
        /// Returns the underlying toolbar
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public virtual UltraToolbar UnderlyingToolbar
        {
            get
            {
                return null;
            }
        }

        internal virtual bool UseLargeImagesResolved
        {
            get
            {
                return false;
            }
        }

        internal virtual bool WrapTools
        {
            get
            {
                // Main menu bars and popup toolbars wrap their tools onto more rows instead of
                // bumping them.
                if (this.IsMainMenuBarInternal == true)
                    return true;

                if (this.ToolbarType == ToolbarType.Popup)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Returns whether the toolbar is visible
        /// </summary>
        protected virtual bool IsVisible
        {
            get
            {
                return true;
            }
        }
        #endregion Virtual Properties
        #endregion Properties

        #region Methods

        #region Public Methods
        /// <summary>
        /// Resets the object back to its initial state.
        /// </summary>
        public virtual void Reset()
        {
            // Resets only the base values; Tools is not touched, and derived overrides can reset
            // their own settings.
            this.ResetTag();
            this.ResetAccessibleDescription();
            this.ResetAccessibleName();
            this.ResetNotificationBadgeSettings();
        }

        #endregion Public Methods

        #region Base Class Overrides
        /// <summary>
		/// Called prior to the object being disposed
		/// </summary>
		protected override void OnDispose()
		{
            // Always unsubscribes from the tools collection, but disposes it only when this
            // toolbar owns it.
            if ( this.tools != null )
            {
                this.tools.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                // the tools collection of a bumped tools toolbar belongs to the owning toolbar
                if (!this.IsBumpedToolsToolbar)
                {
                    this.tools.Dispose();
                    this.tools = null;
                }
            }

            // The quick customize tool and the badge settings are owned here, so they are released
            // with the toolbar.
            if ( this.quickCustomizeTool != null )
            {
                this.quickCustomizeTool.Dispose();
                this.quickCustomizeTool = null;
            }

            if (this.notificationBadgeSettings != null)
            {
                this.notificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.notificationBadgeSettings.Dispose();
            }

            base.OnDispose();
		}

		/// <summary>
		/// Called when a property of a sub-object has changed
		/// </summary>
		/// <param name="propChange">Information about sub-object property change</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Re-raises a child change as a property change of the matching property, passing the
			// original change on.
			if ( propChange.Source == this.tools )
				this.NotifyPropChange( PropertyIds.Tools, propChange );
            else if (this.notificationBadgeSettings == propChange.Source)
                this.NotifyPropChange(PropertyIds.NotificationBadgeSettings, propChange);
		}
		#endregion Base Class Overrides

        #region UltraToolbarBase-Specific

        /// <summary>
        /// Adds the serialization object to a serialization info object.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }

        /// <summary>
        /// Returns the parent NotificationSettingsOwner
        /// </summary>
        /// <returns></returns>
        protected virtual INotificationBadgeSettingsOwner GetNotificationSettingsOwnerParent()
        {
            // Badge settings fall back to the toolbars manager unless a derived toolbar names
            // another parent.
            return this.ToolbarsManager;
        }

        /// <summary>
        /// Fits the tools into extent pixels. Every tool's bumped flag and spring width is reset
        /// first. When there is extra space, spring tools grow to fill it. When space is short,
        /// oversized tools are bumped, springs shrink toward their minimum widths, and then whole
        /// tools are bumped in comparer order until the rest fit. Bumping also sets
        /// toolsHaveBeenBumped.
        /// </summary>
        internal void AdjustToolWidths(int extent)
        {
			int difference;
			int totalToolWidth = 0;
			int springToolCount = 0;
			int totalSpringWidth = 0;

            // While customizing with bumping turned off, tools keep their current state.
            if (this.ToolbarsManager.Customizing && false == this.BumpToolsWhenCustomizing)
                return;

			int toolCount = this.Tools.Count;
			ToolBase[] extraTools = this.ExtraTools;
			toolCount += extraTools.Length;

            // A toolbar with no tools and no extra tools has nothing to fit.
            if (toolCount < 1)
                return;

            int[] toolWidths = new int[toolCount];
            int[] toolMinWidths = new int[toolCount];
			ToolBase[] tools = new ToolBase[toolCount];
			List<ToolBase> springTools = null;

            try
			{
                // Collection tools come first and extra tools after them, so a slot index can be
                // derived from a tool's Index.
                this.Tools.CopyTo(tools, 0);

				int extraToolIndex = this.Tools.Count;
				for (int i = 0; i < extraTools.Length; i++)
					tools[extraToolIndex++] = extraTools[i];

                // reset the state of all the tools and collect the ones that can shrink
                for (int i = 0; i < tools.Length; i++)
                {
					// Clearing the flags before measuring makes Width report the unbumped,
					// unsprung total.
					ToolBase currentTool = tools[i];
					currentTool.BumpedFromToolbar = false; // reset the flag
					currentTool.SpringWidth = 0;

                    if (currentTool.VisibleResolved)
						toolWidths[i] = currentTool.WidthResolved;
					else
						toolWidths[i] = 0;

					// A spring can shrink by its width minus its minimum width; only springs with
					// room to spare are listed for shrinking.
					if ( toolWidths[i] > 0 && currentTool.SpringResolved )
					{
						++springToolCount;
						toolMinWidths[i] = currentTool.MinWidthResolved;
						int spring = toolWidths[i] - toolMinWidths[i];

						// add the spring to a list to be resized after determining if the tools
						// fit on the row
						if (spring > 0)
						{
							if (springTools == null)
								springTools = new List<ToolBase>(5);

							springTools.Add(currentTool);

							totalSpringWidth += spring;
						}
					}
				}

				// The comparison uses the full single-row width, including the handle and button
				// extras, not just the sum of tool widths.
				totalToolWidth = this.Width;

                // if the toolbar is already the same size, return
                //
                if (totalToolWidth == extent)
                    return;

                // A toolbar holding bumped tools never bumps or springs again.
                if (this.IsBumpedToolsToolbar)
                    return;

                // if the toolbar is smaller size than what it is supposed to be, then enlarge it
                //
                if (totalToolWidth < extent)
                {
                    // Growth is spread over spring tools only when the toolbar should fill its
                    // row.
                    if (this.FillEntireRowResolved && 0 < springToolCount)
                    {
                        difference = extent - totalToolWidth;
						// When tools were bumped, the space of the quick customize button also
						// goes to the springs.
						if (this.toolsHaveBeenBumped)
							difference += this.QuickCustomizeTool.CalculateLogicalSizeOfToolInstanceHelper().Width;

                        // Each pass gives every spring up to springGap pixels. For example, 10
                        // spare pixels and 3 springs give a gap of min(10, 3 + 1) = 4, so the
                        // springs grow by 4, 4 and 2, and the loop ends with 0 left.
                        int springGap = Math.Min(difference, (difference / springToolCount) + 1);
                        do
                        {
                            int remainingSprings = 0;

                            for (int i = 0; i < tools.Length; i++)
                            {
                                Infragistics.Win.UltraWinToolbars.ToolBase currentTool = tools[i];

                                if (false == currentTool.VisibleResolved)
                                    continue;

                                if (currentTool.SpringResolved)
                                {
									// start with the computed width in case this wasn't stretched in the last pass
									int newWidth;
									if (tools[i].SpringWidth == 0)
										newWidth = toolWidths[i] + Math.Min(springGap, difference);
									else
										newWidth = tools[i].SpringWidth + Math.Min(springGap, difference);

									// A spring capped by MaxWidth stops growing at the cap, and a
									// spring already at the cap is skipped. Only springs still
									// below the cap count as remaining.
									if (tools[i].LimitSpringUsingMaxWidth)
									{
										int MaxWidth = tools[i].MaxWidthResolved;

										// do not grow beyond the maximum width
										if (MaxWidth > 0)
										{
											if (tools[i].SpringWidth == MaxWidth)
												continue;

											newWidth = Math.Max(toolWidths[i], Math.Min(newWidth, MaxWidth));

											if (newWidth < MaxWidth)
												remainingSprings++;
										}
										else
											remainingSprings++;
									}
									else
										remainingSprings++;

									// The spare width is reduced by how much the tool has grown
									// beyond its resolved width.
									difference -= (newWidth - toolWidths[i]);
									currentTool.SpringWidth = newWidth;
                                }
                            }

                            // Nothing to space around
                            //
                            if (remainingSprings == 0)
                                return;

                            // Later passes spread the rest over the springs that can still grow.
                            if (difference > 0)
                                springGap = Math.Min(difference, (difference / remainingSprings) + 1);
                        }
                        while (difference > 0);
                    }

                    return;
                }
			}
			finally
			{
				// The flag is raised for a moment so ShowQuickCustomizeTool reports whether the
				// button would appear once tools are bumped; if so, its width is added to what
				// must be recovered. This block also runs on the returns above, and the flag
				// always ends false before the shrink steps.
				if (!this.ShowQuickCustomizeTool)
				{
					this.toolsHaveBeenBumped = true;
					if (this.ShowQuickCustomizeTool)
						totalToolWidth += this.QuickCustomizeToolWidth;
				}
				this.toolsHaveBeenBumped = false;
			}

			// Figure out how much the tools will have to shrink
			//
			difference = totalToolWidth - extent;
			// Counts bumped group starts, whose separators also free space.
			int bumpedGroupCount = 0;

			bool wrapTools = WrapTools;

			// bump tools that can't be shrunk
			// don't bump if we are wrapping tools at all,  grow or shrink and wrap them
			// and don't bump if the tool is protected from shrinking unless there isn't enough room for all of the tools
            if (false == wrapTools && false == this.SortToolsByIndex)
            {
                // Only for toolbars that neither wrap nor sort by index: any tool wider than the
                // whole extent is bumped at once. A spring is bumped only when even its minimum
                // width does not fit.
                for (int i = 0; i < toolCount; i++)
                {
                    if (toolWidths[i] <= extent)
						continue;
					
					ToolBase currentTool = tools[i];
					if (currentTool.SpringResolved)
					{
						// we have to use the MinWidthResolved here since the tools may have been sprung and this width
						// would be wrong
						if (toolMinWidths[i] <= extent)
							continue;
					}
 
                    // Bumping marks both the tool and the toolbar.
                    this.toolsHaveBeenBumped = true;
                    currentTool.BumpedFromToolbar = true;

					if (currentTool.IsFirstInGroupResolved)
						++bumpedGroupCount;
					
					difference -= toolWidths[i];
				}
			}

            // Stops once the bumped oversized tools have freed enough width.
            if (difference <= 0)
                return;

			// Springs shrink in comparer order before any other tool is bumped, each by its spare
			// width at most.
			if (springTools != null)
			{
				if (springTools.Count > 1)
					springTools.Sort(this.DefaultToolComparer);
	
				// For example, 30 pixels of total spring room and 20 to recover: a first spring
				// with 15 spare shrinks by 15, the next by 5, and the loop stops.
				int minWidthDifference = Math.Min(totalSpringWidth, difference);
				for (int i = 0; i < springTools.Count; i++)
				{
					ToolBase currentTool = springTools[i];
					if ( false == currentTool.BumpedFromToolbar )
					{
						// A tool with a non-negative Index uses it as its slot; otherwise the tool
						// is searched for among the extra-tool slots after the collection tools.
						int springIndex = currentTool.Index >= 0 ? currentTool.Index : Array.IndexOf( tools, currentTool, this.Tools.Count );
						int extraWidth = toolWidths[springIndex] - toolMinWidths[springIndex];
						int width = Math.Min(minWidthDifference, extraWidth);
						currentTool.SpringWidth = toolWidths[springIndex] - width;
						toolWidths[springIndex] = currentTool.SpringWidth;
						minWidthDifference -= width;
						difference -= width;
						if (minWidthDifference < 1)
							break;
					}
				}
			}

            // don't shrink the entire toolbar if we're wrapping the tools
            if (difference < 1 || wrapTools)
                return;

			// Shrinking was not enough, so visible, unbumped tools are bumped whole in comparer
			// order until the rest fit. Toolbars that wrap skip this and wrap instead.
			List<ToolBase> sortedToolList = new List<ToolBase>(tools);
			sortedToolList.Sort(this.DefaultToolComparer);
			int separatorWidth = this.ToolSpacingResolved;

			for (int i = 0; i < sortedToolList.Count; i++)
			{
				ToolBase currentTool = sortedToolList[i];
				if (currentTool.VisibleResolved && currentTool.BumpedFromToolbar == false)
				{
					int toolIndex = currentTool.Index >= 0 ? currentTool.Index : Array.IndexOf( tools, currentTool, this.Tools.Count );

					int width = toolWidths[toolIndex];
	 
					this.toolsHaveBeenBumped = true;
					currentTool.BumpedFromToolbar = true;

					// A bumped tool frees its width plus the spacing after it.
					difference -= (width + separatorWidth);

					if (currentTool.IsFirstInGroupResolved)
						++bumpedGroupCount;

					// Once the separators of the bumped groups add up to at least the remaining
					// gap, the gap is measured again from the current Width.
					if (bumpedGroupCount * VERTICAL_SEPARATOR_WIDTH >= Math.Abs(difference))
						difference = this.Width - extent;

                    if (difference < 1)
                        break;
                }
            }
        }

        /// <summary>
        /// Border widths on all four sides.
        /// </summary>
        internal UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style)
        {
            return this.CalculateBorderWidths(style, Border3DSide.All);
        }

        internal UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style, Border3DSide sides)
        {
            // Uses the manager's border calculation when a manager exists, and otherwise the
            // DrawUtility default.
            if (this.ToolbarsManager != null)
                return this.ToolbarsManager.CalculateBorderWidths(style, sides);

            return DrawUtility.CalculateBorderWidths(style, sides);
        }

        internal virtual void CancelPendingSubmenuDropDowns()
        {
            // Cancels delayed submenu openings for the task pane navigation menu, the quick
            // customize tool, a shown system menu and every tool's popup. Only popups whose menu
            // agent already exists are touched.
            if (this is UltraTaskPaneToolbar && ((UltraTaskPaneToolbar)this).NavigationMenuTool.IsMenuAgentCreated)
                ((UltraTaskPaneToolbar)this).NavigationMenuTool.MenuAgent.CancelPendingDropDown();


            if (this.quickCustomizeTool != null)
                this.quickCustomizeTool.CancelPendingDropDowns();

            UltraToolbar standardToolbar = this as UltraToolbar;
            if (standardToolbar != null && standardToolbar.ShowSystemMenu && standardToolbar.ToolbarsManager.SystemMenu != null && standardToolbar.ToolbarsManager.SystemMenu.IsMenuAgentCreated)
                standardToolbar.ToolbarsManager.SystemMenu.MenuAgent.CancelPendingDropDown();

            foreach (ToolBase tool in this.Tools)
            {
                if (null != tool.PopupTool)
                {
                    PopupToolBase popupTool = tool.PopupTool;

                    if (popupTool.IsMenuAgentCreated )
                        popupTool.MenuAgent.CancelPendingDropDown();
                }
            }
        }

        internal void CloseOpenSubmenuTools(ToolBase excludeTool)
        {
            this.CloseOpenSubmenuTools(excludeTool, false);
        }

        internal virtual void CloseOpenSubmenuTools(ToolBase excludeTool, bool delay)
        {
            // Closes every open submenu on this toolbar except excludeTool, passing delay through
            // to each CloseDropDown. This includes the task pane navigation menus, whether this
            // toolbar is the task pane or sits inside one.
            if (this is UltraTaskPaneToolbar && excludeTool != ((UltraTaskPaneToolbar)this).NavigationMenuTool)
            {
                if (((UltraTaskPaneToolbar)this).NavigationMenuTool.IsMenuAgentCreated)
                    ((UltraTaskPaneToolbar)this).NavigationMenuTool.CloseDropDown(delay);
            }

            if (this.OwningTaskPaneToolbar != null && excludeTool != this.OwningTaskPaneToolbar.NavigationMenuTool)
            {
                if (this.OwningTaskPaneToolbar.NavigationMenuTool.IsMenuAgentCreated)
                    this.OwningTaskPaneToolbar.NavigationMenuTool.CloseDropDown(delay);
            }

            if (this.quickCustomizeTool != null && this.quickCustomizeTool != excludeTool && this.quickCustomizeTool.IsOpen)
                this.quickCustomizeTool.MenuAgent.CloseDropDown(delay);

            UltraToolbar standardToolbar = this as UltraToolbar;
            if (standardToolbar != null && standardToolbar.ShowSystemMenu && standardToolbar.ToolbarsManager.SystemMenu != null && standardToolbar.ToolbarsManager.SystemMenu != excludeTool && standardToolbar.ToolbarsManager.SystemMenu.IsOpen)
                standardToolbar.ToolbarsManager.SystemMenu.MenuAgent.CloseDropDown(delay);

            foreach (ToolBase tool in this.Tools)
            {
                // Tools are compared with Equals, so excludeTool keeps its own popup open.
                if (!tool.Equals(excludeTool) && null != tool.PopupTool)
                {
                    PopupToolBase popupTool = tool.PopupTool;

                    if (popupTool.IsMenuAgentCreated)
                        popupTool.MenuAgent.CloseDropDown(delay);
                }
            }
        }

        /// <summary>
        /// The base returns null, so toolbars that do not override it have no quick customize
        /// button.
        /// </summary>
        internal virtual QuickCustomizeToolBase CreateQuickCustomizeTool()
        {
            return null;
        }

        internal void DisconnectMergedItems()
        {
            // Unmerging needs an existing collection, so it is skipped when there are no tools.
            if ( this.HasTools )
                this.Tools.DisconnectMergedTools();
        }

        /// <summary>
        /// A new ToolbarMetrics is laid out on each call; an empty cachedSize means the
        /// screen-based default size.
        /// </summary>
        internal ToolbarMetrics GetMetrics(Size cachedSize, Size delta)
        {
            return new ToolbarMetrics(this, cachedSize, delta);
        }

        internal UltraToolbar GetBumpedToolsToolbar()
        {
            // Builds a temporary toolbar for the tools that did not fit. Office2000-style and
            // floating toolbars use only their own bumped tools. Other toolbars take their tools
            // from the toolbar picker's root toolbars, and tearaway or bumped toolbars get none. A
            // result with no tools is disposed and null is returned.
            if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 || this.IsFloating)
            {
                if (!this.ToolsHaveBeenBumped)
                    return null;

                return new UltraToolbar(this, new UltraToolbarBase[] { this });
            }
            else
            {
                if (this.TearawayToolOwnerInternal != null ||
                    this.IsBumpedToolsToolbar)
                    return null;

                UltraToolbarBase[] rootToolbars = null;
                UltraToolbar newToolbar = null;

                try
                {
                    rootToolbars = this.GetToolbarPickerRootToolbars();

                    if (null == rootToolbars)
                        return null;

                    newToolbar = new UltraToolbar(this, rootToolbars);
                    if (null != newToolbar)
                    {
                        if (newToolbar.Tools.Count > 0)
                            return newToolbar;

                        newToolbar.Dispose();
                    }
                }
                catch (Exception)
                {
                    // Exceptions are passed on only when there is no toolbars manager; with a
                    // manager, the toolbar is simply not built and null is returned.
                    if (null == this.ToolbarsManager)
                        throw;
                }
            }

            return null;
        }

        internal virtual Size GetMinimumFloatingSize()
        {
            // Room for three caption buttons plus 6 pixels, by 24 pixels. For example, 16 pixel
            // caption buttons give 54x24, and the caption height is added when a caption is shown.
            Size minSizeBorder = new System.Drawing.Size(SystemInformation.ToolWindowCaptionButtonSize.Width * 3 + 6, 24);
            if (this.ShowFloatingWindowCaption)
            {
                minSizeBorder.Height += this.ToolbarsManager.FloatingToolbarCaptionHeight;
            }

            return minSizeBorder;
        }
		
        internal int GetMaxToolHeight(bool considerBumpedStatus)
        {
            int maxToolHeight = 0;
            foreach (ToolBase tool in this.Tools)
            {
                // Only visible tools count; considerBumpedStatus decides whether bumped tools
                // count as visible.
                if (tool.IsVisible(considerBumpedStatus))
                    maxToolHeight = Math.Max(maxToolHeight, tool.Height);
            }

            ToolBase[] extraTools = this.ExtraTools;

            foreach (ToolBase tool in extraTools)
                maxToolHeight = Math.Max(maxToolHeight, tool.Height);

            // The close button's measured height is included, so window buttons never get clipped.
            if (null != this.CloseWindowTool)
            {
                Size size = this.CloseWindowTool.CalculateLogicalSizeOfToolInstance();
                maxToolHeight = Math.Max(maxToolHeight, size.Height);
            }

            // the nav buttons have a padding of 4
            // and some additional 3 padding (only 3 on the bottom)
            if (this.NavigationToolbarButtonAreaHeight > 0)
                maxToolHeight = Math.Max(maxToolHeight, this.NavigationToolbarButtonAreaHeight + UltraToolbarBase.GRABHANDLE_PADDING_AFTER + 3);

            // For example, with no tools and a shown quick customize button the result is
            // Math.Max(22, 16) = 22. A 30 pixel navigation area alone gives 30 + 4 + 3 = 37.
            if (0 == maxToolHeight)
                return Math.Max(this.QuickCustomizeToolMinHeight, 16);

            return Math.Max(this.QuickCustomizeToolMinHeight, maxToolHeight);
        }

        internal virtual UltraToolbarBase[] GetToolbarPickerRootToolbars()
        {
            return null;
        }

        internal virtual void GetToolsThatMatchMnemonic(char charCode, List<IProcessMnemonic> toolsForThisMnemonic)
        {
            foreach (ToolBase tool in this.Tools)
            {
                // Adds every tool whose mnemonic matches, so the caller can handle several tools
                // that share one access key.
                if (tool.IsMnemonic(charCode))
                    toolsForThisMnemonic.Add(tool);
            }
        }

        internal virtual void HookupTools()
        {
            this.Tools.HookUpTools();
        }

        internal virtual void Initialize(object owner)
        {
            // The parent collection comes from owner when it is a ToolbarsCollection; otherwise it
            // becomes null.
            this.InternalSetParentCollection(owner as ToolbarsCollection);

			if ( this.tools != null )
			{
				// Subscribes and initializes a collection restored by deserialization, since the
				// deserialization constructor only stores it.
				this.tools.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.tools.Initialize(this);
			}

            if (this.notificationBadgeSettings != null)
                this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
        }

        internal virtual void InitializeFrom(UltraToolbarBase toolbar)
        {
            if (toolbar == null)
                return;

            // The badge settings are cloned rather than shared, so changes to the copy do not
            // reach the source toolbar.
            if (toolbar != null && toolbar.notificationBadgeSettings != null)
            {
                this.notificationBadgeSettings = (ToolNotificationBadgeSettings)toolbar.notificationBadgeSettings.Clone();
                this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            this.accessibleDescription = toolbar.accessibleDescription;
            // The name goes through the property setter, so it is checked and raises a change; the
            // description is copied straight into the field without either.
            this.AccessibleName = toolbar.accessibleName;
        }

        /// <summary>
        /// Clears the bumped state without recalculating the layout.
        /// </summary>
        internal void InternalClearBumpedFlag()
        {
            this.toolsHaveBeenBumped = false;
        }

        internal void InternalSetDockedColumn(int dockedColumn)
        {
            // These overloads pass true for clearSnapShotValues; the base implementations do
            // nothing.
            this.InternalSetDockedColumn(dockedColumn, true);
        }

        internal virtual void InternalSetDockedRow(int dockedRow, bool clearSnapShotValues)
        {
        }

        internal void InternalSetDockedRow(int dockedRow)
        {
            this.InternalSetDockedRow(dockedRow, true);
        }

        internal virtual void InternalSetDockedColumn(int dockedColumn, bool clearSnapShotValues)
        {
        }

        internal void InternalSetParentCollection(ToolbarsCollection parentCollection)
        {
            this.PrimaryCollection = parentCollection;
        }

        internal virtual bool IsMainMenuBarInternal
        {
            get
            {
                return false;
            }
        }

        internal virtual void MergeMdiChildToolbar(UltraToolbarBase toolbar)
        {
            // A null toolbar removes merged child tools. Otherwise tools are merged only when
            // either side has tools.
            if (null == toolbar)
                this.Tools.MergeMdiChildTools(null);
            else if (this.HasTools || toolbar.HasTools)
                this.Tools.MergeMdiChildTools(toolbar.Tools);

            // After merging, a popup or tearaway toolbar is attached to its owning tool again so
            // that it shows the merged tools.
            if (this.TearawayToolOwnerInternal != null && this.TearawayToolOwnerInternal.PopupTool != null)
            {
                switch (this.ToolbarType)
                {
                    case ToolbarType.Popup:
                        this.TearawayToolOwnerInternal.PopupTool.ReattachPopupToolbarOnMerge((UltraToolbar)this);
                        break;
                    case ToolbarType.Tearaway:
                        ((TearawayToolBase)this.TearawayToolOwnerInternal.PopupTool).ReattachTearawayToolbar((UltraToolbar)this);
                        break;
                }
            }

            // Controls are moved again for the merged toolbar only when the dock area is found; a
            // missing manager ends the method before the after-merge hook runs.
            if (this.ShouldReparentContainedControlsOnMerge)
            {
                UltraToolbarsManager manager = this.ToolbarsManager;
                if (manager == null)
                    return;

                UltraToolbarsDockArea dockArea = manager.GetToolbarDockArea(this);
                if (null != dockArea)
                    dockArea.ReparentContainedControls(this, true);
            }

            // Runs last, after tools, popups and controls are in place.
            this.OnAfterMdiMergeChildTools();
        }

        internal virtual void OnAfterMdiMergeChildTools()
        {
        }

        internal virtual void OnBeforeToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
        {
        }

        internal virtual void OnCustomizeModeBegin()
        {
        }

        internal virtual void OnCustomizeModeEnd()
        {
        }

        internal virtual void OnResizeBegin()
        {
        }

        internal virtual void OnResizeEnd()
        {
        }

		/// <summary>
		/// Virtual method provided to allow to do anything when a tool has been activated.
		/// </summary>
		/// <param name="tool">tool that was activated</param>
		internal virtual void OnToolActivated(ToolBase tool)
		{
			bool specialTool = tool.IsSpecialTool;
		}

        internal virtual void OnToolAddedToCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
        {
        }

        internal virtual bool PreventMouseInputNotification(UIElementInputType inputType)
        {
            // Prevent certain input notifications if we are faking a popup for the specified
            // tool. This prevents flashing, etc. when we are moving mouse over tool other than
            // one that is facade'ed.
            switch (inputType)
            {
                case UIElementInputType.Mouse:
                case UIElementInputType.MouseLeave:
                case UIElementInputType.MouseMove:
                case UIElementInputType.MouseMoveUp:
                    {
                        UltraToolbarsManager tbsManager = this.ToolbarsManager;
                        if (tbsManager != null &&
                            tbsManager.IsDesignMode == false &&
                            tbsManager.IsInResize == false &&
                            this.AreTransitionsEnabled)
                        {
                            // Popup and application menu footer toolbars never block. Quick
                            // access, tab item area and task pane header toolbars block while a
                            // popup control is open.
                            switch (this.ToolbarType)
                            {
                                case ToolbarType.Popup:
                                case ToolbarType.ApplicationMenuFooterToolbar:
                                    return false;
                                case ToolbarType.QuickAccessToolbar:
                                case ToolbarType.TabItemAreaToolbar:
                                    return tbsManager.CurrentPopupControl != null;
                                case ToolbarType.Standard:
                                case ToolbarType.Tearaway:
                                    // Standard and tearaway toolbars also let input through when
                                    // they own the capture themselves.
                                    return tbsManager.CurrentPopupControl != null
                                        && ((object)tbsManager.ToolOwnerWithCapture != this);
                                case ToolbarType.TaskPaneHeader:
                                    return tbsManager.CurrentPopupControl != null;
                                // Toolbar types not listed above always block.
                                default:
                                    return true;
                            }

                        }
                        break;
                    }
            }

            return false;
        }

        internal bool ProcessNavigationKey(ToolBase toolWithFocus, Keys keyCode)
        {
            return this.ProcessNavigationKey(toolWithFocus, keyCode, true);
        }

        /// <summary>
        /// Handles Return, the arrow keys and Tab for the tool with focus, and returns true when
        /// the key was used. wrapAround lets left and right movement go round from the last tool to
        /// the first and back.
        /// </summary>
        internal bool ProcessNavigationKey(ToolBase toolWithFocus, Keys keyCode, bool wrapAround)
        {
            // are things OK?
            //
            if (this is UltraToolbar)
            {
                UltraToolbar standardToolbar = (UltraToolbar)this;

                // Focus on this toolbar's tearaway owner is treated as no focus, so navigation
                // starts from the first or last tool.
                if (toolWithFocus != null && toolWithFocus == standardToolbar.TearawayToolOwner)
                    toolWithFocus = null;

                // A focused tool owned by another toolbar is not handled here.
                if (toolWithFocus != null && toolWithFocus.OwnerInternal != this &&
                    toolWithFocus.OwnerInternal != standardToolbar.TearawayToolOwner)
                {
                    return false;
                }
            }

            // The original key is kept because Tab becomes Left or Right below, while the
            // edit-mode step after a move still needs to know it was Tab.
            Keys originalKeyCode = keyCode;

            // shift-tab and tab is the same as shift/right or up
            if (Keys.Tab == keyCode)
            {
                // ctrl+tab or alt+tab...
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                    return false;

                // Shift+Tab maps to Left and Tab to Right. Ctrl+Tab was already let through above.
                if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                    keyCode = Keys.Left;
                else
                    keyCode = Keys.Right;

                // allow the editor to be commit the value on the tool off when we
                // tab away
                if (toolWithFocus != null &&
                    toolWithFocus.Editor != null &&
                    toolWithFocus.Editor.IsInEditMode)
                {
                    UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

                    // allow the tool to exit edit mode without releasing the toolbar as 
                    // otherwise we'll just end up activating the same tool
                    bool savedAllowToolbarCaptureRelease = toolbarsManager == null ? false : toolbarsManager.AllowToolbarCaptureRelease;

                    // The manager's capture release is turned off while the tool leaves edit mode,
                    // and restored in finally even if exiting throws.
                    if (toolbarsManager != null)
                        toolbarsManager.AllowToolbarCaptureRelease = false;

                    try
                    {
                        // If the editor refuses to exit, for example because its value is invalid,
                        // the key is reported as handled and focus stays put.
                        if (!toolWithFocus.ExitEditMode(false, true))
                            return true;
                    }
                    finally
                    {
                        if (toolbarsManager != null)
                            toolbarsManager.AllowToolbarCaptureRelease = savedAllowToolbarCaptureRelease;
                    }
                }
            }

            ToolBase nextTool = null;

            switch (keyCode)
            {
                // Return goes to an enabled focused tool; a disabled tool or no focus lets the key
                // pass.
                case Keys.Return:
                    if (toolWithFocus != null && toolWithFocus.EnabledResolved)
                            return toolWithFocus.OnEnterKeyPressed();

                    break;

                case Keys.Left:
                case Keys.Right:
                    // On a vertical toolbar, Left and Right open the focused tool's popup, or move
                    // to the tool above or below.
                    if (this.IsVertical)
                    {
                        if ( toolWithFocus != null && toolWithFocus.PopupTool != null )
                            return OpenPopupViaKey(toolWithFocus.PopupTool);
                        else
                            return this.ActivateToolAboveOrBelowViaKey(toolWithFocus, keyCode == Keys.Right);
                    }
                    else
                    {
                        // On a horizontal toolbar, Left and Right move through the tools
                        // collection.
                        bool tabbedFromActiveControl = this.ActivateToolLeftOrRightViaKey(toolWithFocus, keyCode == Keys.Left, wrapAround);

                        // A Tab that lands on another tool which can edit starts editing there
                        // right away.
                        if (tabbedFromActiveControl && Keys.Tab == originalKeyCode &&
                            this.ToolbarsManager.ActiveTool != null && this.ToolbarsManager.ActiveTool != toolWithFocus &&
                            this.ToolbarsManager.ActiveTool.CanEnterEditMode)
                            this.ToolbarsManager.ActiveTool.EnterEditMode();

                        return tabbedFromActiveControl;
                    }
                
                case Keys.Up:
				case Keys.Down:
                    // On a vertical toolbar, Up and Down move through the tools collection.
                    if (this.IsVertical)
                    {
						if (Keys.Up == keyCode)
                            nextTool = this.Tools.GetPreviousTool(toolWithFocus, true, true, false, true);
						else
                            nextTool = this.Tools.GetNextTool(toolWithFocus, true, true, false, true);
                    }
                    else
                    {
                        // On a horizontal toolbar, Up and Down first open a popup, then try edit
                        // mode, then try another row, and finally pass focus to the next control
                        // through the manager.
                        if (toolWithFocus != null && toolWithFocus.PopupTool != null)
                            return OpenPopupViaKey(toolWithFocus.PopupTool);
                        else if ( toolWithFocus != null && toolWithFocus.CanEnterEditMode &&
                            toolWithFocus.EnterEditMode() )
                        {
                            // After entering edit mode, an editor that supports a drop-down opens
                            // it.
                            if (toolWithFocus.Editor.IsInEditMode &&
                                toolWithFocus.Editor.SupportsDropDown)
                                toolWithFocus.Editor.DropDown();

                            return true;
                        }
                        else if (this.ActivateToolAboveOrBelowViaKey(toolWithFocus, keyCode == Keys.Up))
                            return true;

						return this.ToolbarsManager.ActivateNextControl(keyCode == Keys.Up);
                    }

                    break;
            }

            // Only the vertical Up and Down cases set nextTool; activating it returns false when
            // it is the tool that already has focus.
            if (nextTool != null)
                return ActivateToolViaKey(toolWithFocus, nextTool);

            return false;
        }

        internal virtual void RefreshDockAreaContents()
        {
        }

        internal virtual void ResolveDefaultAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
        }

        internal virtual void SaveDockedPosition()
        {
        }

        internal virtual void SetDockedPosition(
            DockedPosition newDockedPosition, bool calledFromDockAreaAddToolbar)
        {
        }

		/// <summary>
		/// Returns a Boolean indicating whether any values are in storage
		/// </summary>
		/// <returns>True if any values are in storage.</returns>
		public virtual bool ShouldSerialize()
		{
            // True when any base value would be written by GetObjectData other than Key and the
            // bumped flag.
            return this.ShouldSerializeAccessibleDescription() ||
                this.ShouldSerializeAccessibleName() ||
                this.ShouldSerializeTag() ||
                this.ShouldSerializeTools() || this.ShouldSerializeNotificationBadgeSettings();
		}

        internal void VerifyCanBeModified()
        {
            // Used by the setters before a value changes, so an unmodifiable toolbar throws before
            // any state changes.
            if (!this.CanBeModified)
                throw new NotSupportedException(SR.GetString("LE_V2_Exception_113"));
        }
        #endregion UltraToolbarBase-Specific
        #region Private Methods

        #region ActivateToolAboveOrBelowViaKey
        /// <summary>
        /// Moves focus to the tool above or below in the floating row layout. Docked toolbars and
        /// toolbars that are not UltraToolbar get false.
        /// </summary>
        private bool ActivateToolAboveOrBelowViaKey(ToolBase toolWithFocus,
                                       bool above)
        {
            // if we don't float, there's no good way to traverse
            //
            UltraToolbar standardToolbar = this as UltraToolbar;
            if (null == standardToolbar || standardToolbar.IsFloating == false)
                return false;

            // get the metrics so we can figure out where things are
            ToolBase nextTool = null;
            // The metrics are built for the current floating size, so the rows match what is
            // shown.
            ToolbarMetrics metrics = this.GetMetrics(standardToolbar.FloatingSize, Size.Empty);
            if (metrics != null)
            {
				// With a focused tool on a single row there is nowhere to go up or down, so the
				// search is skipped and goes straight to the fallback.
				if (0 != metrics.GetToolRows().Length)
				{
					// just traverse up or down if there are more than one tool-row
					if ((null == toolWithFocus) || (1 < metrics.GetToolRows().Length))
					{
						if (above)
							nextTool = metrics.GetToolAbove(toolWithFocus, true, false);
						else
							nextTool = metrics.GetToolBelow(toolWithFocus, true, false);
					}
				}

                // if we couldn't get a tool below or above, we didn't find one
                // within the target tool so look for one above or below, and wrap around
                if (null == nextTool)
                {
                    // First try the expanded form of the quick customize tool of the 
                    // bumped tools toolbar.  This only occurs on bumped tool toolbars
                    // with a QuickCustomizeToolbar
                    if (standardToolbar.RootToolbars != null)
                    {
                        // A bumped tools toolbar looks for an open quick customize menu among its
                        // root toolbars. Focus moves to that menu's first item and the key counts
                        // as handled even when the menu is empty.
                        foreach (UltraToolbarBase rootToolbar in standardToolbar.RootToolbars)
                        {
                            if (null != rootToolbar.QuickCustomizeTool
                                && rootToolbar.QuickCustomizeTool.IsOpen)
                            {
                                if (rootToolbar.QuickCustomizeTool.MenuAgent.MenuItems.Count > 0)
                                {
                                    // If no active tool set active tool to first menu item
                                    this.ToolbarsManager.InternalSetActiveTool(null, false, true /*releaseCapture*/);
                                    // The active tool is cleared first, with capture released, so
                                    // the toolbar does not keep a focused tool while the menu item
                                    // is active.
                                    rootToolbar.QuickCustomizeTool.MenuAgent.MenuItems[0].Activate();
                                }

                                return true;
                            }
                        }
                    }

                    if (above)
                        nextTool = metrics.GetToolAbove(null, true, false);
                    else
                        nextTool = metrics.GetToolBelow(null, true, false);
                }
            }

            // we found a tool - activate it
            return null != nextTool && this.ActivateToolViaKey(toolWithFocus, nextTool);
        }

        #endregion ActivateToolAboveOrBelowViaKey

        #region ActivateToolLeftOrRightViaKey

        /// <summary>
        /// Moves to the previous or next selectable tool; the nested navigation call decides if the
        /// wrap is allowed.
        /// </summary>
        private bool ActivateToolLeftOrRightViaKey(ToolBase toolWithFocus,
                                      bool left, bool wrapAround)
        {
            // if there is no tool, grab the first visible tool
            ToolBase nextTool = null;
            // The collection search skips hidden and unselectable tools and does not wrap by
            // itself.
            if (left)
                nextTool = this.Tools.GetPreviousTool(toolWithFocus, true, true, false, false);
            else
                nextTool = this.Tools.GetNextTool(toolWithFocus, true, true, false, false);

            // Without wrapping, reaching either end returns false so the caller can move focus
            // elsewhere.
            if ( nextTool == null && false == wrapAround )
                return false;

            // we got to the end of the list without getting a match
            // so we wrap around
            if (null == nextTool)
            {
                // First try the expanded form of the quick customize tool of the 
                // bumped tools toolbar.  This only occurs on bumped tool toolbars
                // with a QuickCustomizeToolbar
                UltraToolbar standardToolbar = this as UltraToolbar;
                // Before wrapping, an open quick customize menu on a root toolbar takes focus, as
                // in the above/below navigation.
                if (null != standardToolbar && standardToolbar.RootToolbars != null)
                {
                    foreach (UltraToolbarBase rootToolbar in standardToolbar.RootToolbars)
                    {
                        if (null != rootToolbar.QuickCustomizeTool
                            && rootToolbar.QuickCustomizeTool.IsOpen)
                        {
                            if (rootToolbar.QuickCustomizeTool.MenuAgent.MenuItems.Count > 0)
                            {
                                // If no active tool set active tool to first menu item
                                this.ToolbarsManager.InternalSetActiveTool(null, false, true /*releaseCapture*/);
                                rootToolbar.QuickCustomizeTool.MenuAgent.MenuItems[0].Activate();
                            }
                            
                            return true;
                        }
                    }
                }
                
                // get the first or last tool
                //
                if (left)
                    nextTool = this.Tools.GetPreviousTool(null, true, true, false, false);
                else
                    nextTool = this.Tools.GetNextTool(null, true, true, false, false);
            }

            // return if we couldn't find a tool or we found the 
            // same one we started with
            //
            return null != nextTool && this.ActivateToolViaKey(toolWithFocus, nextTool);
        }

        #endregion ActivateToolLeftOrRightViaKey

        #region ActivateToolViaKey
        /// <summary>
        /// Makes toolToFocus the active tool. Returns false when there is no target or the target
        /// already has focus. The old tool's open popup is closed first, and in auto drop-down mode
        /// the new tool's popup opens.
        /// </summary>
        internal bool ActivateToolViaKey(ToolBase toolWithFocus, ToolBase toolToFocus)
        {
            // did we find a tool?
            //
            if (null != toolToFocus && toolToFocus != toolWithFocus)
            {
                // prevent the toolbar from getting released by another toolbar capturing
                // as we're just changing the tool on the same toolbar
                this.ToolbarsManager.AllowToolbarCaptureRelease = false;
                // Capture release and menu animation are turned off during the switch, and set
                // back to true in finally, whatever they were before.
                this.ToolbarsManager.MenuAnimationEnabled = false;

                try
                {
                    PopupToolBase popupTool = null;

                    if (toolWithFocus != null)
                        popupTool = toolWithFocus.PopupTool;

                    // The old tool's popup closes first, so two popups are never open together.
                    if (null != popupTool && popupTool.IsOpen)
                        popupTool.CloseDropDown();

                    // set the active tool to be the next tool in the group
                    this.ToolbarsManager.InternalSetActiveTool(toolToFocus, true, true);

                    // The new popup opens only when the tool became active and this toolbar still
                    // holds the capture.
                    if (this.AutoDropDownMode &&
                        toolToFocus.IsActiveTool &&
                        this == this.ToolbarsManager.ToolbarWithCapture &&
                        toolToFocus != null &&
                        toolToFocus.PopupTool != null)
                    {
                        toolToFocus.PopupTool.DropDown();

                        // Update paints the popup at once rather than waiting for the next paint
                        // message.
                        if (toolToFocus.PopupTool.IsOpen)
                            toolToFocus.PopupTool.MenuAgent.PopupControl.Update();
                    }
                }
                finally
                {
                    this.ToolbarsManager.AllowToolbarCaptureRelease = true;
                    this.ToolbarsManager.MenuAnimationEnabled = true;
                }

                return true;
            }

            return false;
        }

        #endregion ActivateToolViaKey

        // Adds in space for handles, system menus, close buttons, etc...
        // so that the resulting width is the max the toolbar can be
        //
        private void AddRequiredToolbarWidth(ref int width)
        {
            // These widths sit outside the tools themselves; the same sum is used by both Width
            // and MinimumWidth.
            width = width +
                (this.GrabHandleWidth +
                this.SystemMenuToolSize.Width +
                this.QuickCustomizeToolWidth +
                this.PaddingLeftResolved + 
                this.PaddingRightResolved+ 
                this.NavigationToolbarButtonAreaWidth);
        }

        private static bool OpenPopupViaKey(PopupToolBase popupTool)
        {
            // Opens a popup from the keyboard and returns true once it is open. An already open
            // popup, or a control container shown as a drop-down control, returns false.
            if (null != popupTool && false == popupTool.IsOpen)
            {
                PopupControlContainerTool popupControlContainerTool = popupTool as PopupControlContainerTool;

                // Under hostless, we can't have a control parented to the popup 
                // control directly so don't drop down.
                //
                if (null != popupControlContainerTool &&
                    popupControlContainerTool.ShowAsDropDownControl)
                    return false;

                // DropDown can leave the popup closed, so IsOpen is checked before reporting
                // success.
                popupTool.DropDown();

                if (popupTool.IsOpen)
                {
                    // Popup menus keep keyboard handling in the menu. Other popups, when the
                    // manager allows it, activate their form and focus their control.
                    if (!(popupTool.UnderlyingTool is PopupMenuTool) &&
                        UltraToolbarsManager.ShouldActivateToolControlAndForm(popupTool))
                    {
                        try
                        {
                            UIPermission perm = null;
                            // The window permission is asserted only when the popup tool's type
                            // passes HasSamePublicKey and asserting is allowed.
                            if (DisposableObject.HasSamePublicKey(popupTool.GetType()))
                            {
                                perm = new UIPermission(UIPermissionWindow.AllWindows);
                                if (Utilities.CanAssert)
                                    perm.Assert();
                            }

                            // A SecurityException from activating the form or focusing the control
                            // is ignored, so the popup stays open and the key still counts as
                            // handled.
                            Form form = UltraToolbarsManager.FindFormHelper(popupTool.MenuAgent.PopupControl);
                            if (null != form)
                                ToolbarsManagerUtilities.ActivateForm(form);

                            if (popupTool.IsControlContainer && popupTool.Control != null)
                                ToolbarsManagerUtilities.FocusControl(popupTool.Control);

                        }
                        catch (SecurityException) { }
                    }

                    return true;
                }
            }

            return false;
        }
        #endregion Private Methods
        #endregion Methods

        #region IToolsCollectionOwner Members


        AllowDuplicates IToolsCollectionOwner.AllowDuplicateKeysInCollection(ToolsCollectionBase toolsCollection)
        {
            // Toolbar tool collections allow duplicate keys, reject empty keys, clone tools added
            // to them, and are never read-only.
            return AllowDuplicates.Always;
        }

        bool IToolsCollectionOwner.AllowEmptyKeysInCollection(ToolsCollectionBase toolsCollection)
        {
            return false;
        }

        bool IToolsCollectionOwner.CloneToolsWhenAddedToCollection(ToolsCollectionBase toolsCollection)
        {
            return true;
        }

        bool IToolsCollectionOwner.CollectionIsReadOnly(ToolsCollectionBase toolsCollection)
        {
            return false;
        }

        UltraToolbarsManager Infragistics.Win.UltraWinToolbars.IToolsCollectionOwner.ToolbarsManager
        {
            get { return this.ToolbarsManager; }
        }

        object Infragistics.Win.UltraWinToolbars.IToolsCollectionOwner.Object
        {
            get { return this; }
        }

        void Infragistics.Win.UltraWinToolbars.IToolsCollectionOwner.OnToolAddedToCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
        {
            this.OnToolAddedToCollection(tool, toolsCollection);
        }

        void Infragistics.Win.UltraWinToolbars.IToolsCollectionOwner.OnBeforeToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
        {
            // A removed tool that currently hosts its container's control gives the control up
            // before the derived hook runs.
            ControlContainerTool controlContainer = tool.UnderlyingTool as ControlContainerTool;
            if (null != controlContainer && controlContainer.ToolWithContainedControl == tool)
                tool.SetToolWithContainedControl(false, null);

            this.OnBeforeToolRemovedFromCollection(tool, toolsCollection);
        }

        void IToolsCollectionOwner.OnToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
        {

        }

		bool Infragistics.Win.UltraWinToolbars.IToolsCollectionOwner.CanAddTool(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
			// Any non-null tool can be added.
			return tool != null;
		}

        #endregion

        #region INotificationSettingsOwner Members
        INotificationBadgeSettingsOwner INotificationBadgeSettingsOwner.Parent
        {
            // The parent used for badge settings comes from the protected virtual method, so
            // derived toolbars can change it.
            get { return this.GetNotificationSettingsOwnerParent(); }
        }

        NotificationBadgeSettings INotificationBadgeSettingsOwner.NotificationBadgeSettings
        {
            get
            {
                // Returns the field without creating it, unlike the public property, so asking
                // never creates settings.
                return this.notificationBadgeSettings;
            }
        }

        bool INotificationBadgeSettingsOwner.HasNotificationBadgeSettings
        {
            get { return this.notificationBadgeSettings != null; }
        }

        #endregion

        #region IProvideUIAutomation Members

        private bool HasValidUiaProvider
        {
            // A stub is valid when one exists and, if it is a toolbar stub, it still wraps the
            // toolbar's current UIElement. A stub of another kind is kept as it is.
            get
            {
                if (uiaProviderStub == null)
                {
                    return false;
                }
                else if(uiaProviderStub is UltraToolbarBaseUiaProviderStub)
                {
                    // the stub is only valid while it still represents the toolbar's current element
                    if ((uiaProviderStub as UltraToolbarBaseUiaProviderStub).UIElement != this.UIElement)
                    {
                        // The element changed, so the stub is built again on next access.
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Creates a FragmentUIAProviderStub for a UltraToolbarBase.
        /// </summary>
        /// <param name="element">For a UltraToolbarBase, must be the toolbar's MainElement.</param>
        /// <returns>A new UltraToolbarBaseUiaProviderStub().</returns>
        protected virtual UltraToolbarBaseUiaProviderStub CreateUIAutomationStub(UIElement element)
        {
            // Derived toolbars can override this to return a specialized stub.
            return new UltraToolbarBaseUiaProviderStub(element);
        }

        /// <summary>
        /// Returns an UltraToolbarBaseUiaProviderStub instance of the UIElement.  Will return null if the UI element is null.
        /// </summary>
        /// <returns>Returns a UltraToolbarBaseUiaProviderStub instance of the UIElement.</returns>
        protected virtual FragmentUIAProviderStub GetAutomationProvider()
        {
            // No element means no provider, so UI Automation gets null while the toolbar is not
            // shown.
            UIElement uiElement = this.UIElement;
            if ( uiElement != null )
                return this.CreateUIAutomationStub(uiElement);

            return null;
        }

        IRawElementProviderFragment UIAutomation.IProvideUIAutomation.UIAutomationProvider
        {
            get
            {
                
                // The stub is created lazily and replaced only when invalid, so clients keep one
                // provider while the element stays the same.
                if (!HasValidUiaProvider)
                {
                    uiaProviderStub = GetAutomationProvider();
                }

                return uiaProviderStub == null ? null : uiaProviderStub.Provider;
            }
        }

        #endregion

        #region ToolbarAccessibleObject Class

        /// <summary>
        /// Accessible object that represents a toolbar.
        /// </summary>
        public class ToolbarAccessibleObject : AccessibleObjectWrapper
        {
            #region Private Members

            /// <summary>
            /// The toolbar whose properties and tools this object reports.
            /// </summary>
            private UltraToolbarBase toolbar;

            #endregion Private Members

            #region Constructor

            /// <summary>
            /// Initializes a new instance of the <see cref="ToolbarAccessibleObject"/> class.
            /// </summary>
            /// <param name="toolbar">The toolbar represented by the accessible object</param>
            public ToolbarAccessibleObject(UltraToolbarBase toolbar)
            {
                this.toolbar = toolbar;
            }

            #endregion Constructor

            #region Base Class Overrides

            /// <summary>
            /// Returns the location and size of the toolbar in screen coordinates.
            /// </summary>
            public override Rectangle Bounds
            {
                get
                {
                    // Empty bounds while the toolbar has no element; otherwise the element's
                    // rectangle in screen coordinates.
                    UIElement element = this.toolbar.UIElement;

                    if (element == null)
                        return Rectangle.Empty;

                    return element.Control.RectangleToScreen(element.Rect);
                }
            }

            /// <summary>
            /// Returns the default action of the toolbar.
            /// </summary>
            public override string DefaultAction
            {
                get
                {
                    return null;
                }
            }

            /// <summary>
            /// Returns the description of the toolbar.
            /// </summary>
            public override string Description
            {
                get
                {
                    return this.toolbar.AccessibleDescription;
                }
            }

            /// <summary>
            /// Performs the default action of the toolbar.
            /// </summary>
            public override void DoDefaultAction()
            {
            }

            /// <summary>
            /// Returns the accessible child at the specified index.
            /// </summary>
            /// <param name="index">Index of the child</param>
            /// <returns>The accessible child</returns>
            public override AccessibleObject GetChild(int index)
            {
                // Child order: the collection tools, then minimize, restore and close when
                // present, then the back, forward and recent-history buttons of a navigation
                // toolbar, then the quick customize tool.
                if (index >= 0 && index < this.toolbar.Tools.Count)
                    return this.toolbar.Tools[index].AccessibilityObject;

                // The index is moved past each group of children in turn, so each check below
                // compares against 0.
                index -= this.toolbar.Tools.Count;

                if (this.toolbar.MinimizeWindowTool != null)
                {
                    if (index == 0)
                        return this.toolbar.MinimizeWindowTool.AccessibilityObject;

                    index--;
                }

                if (this.toolbar.RestoreWindowTool != null)
                {
                    if (index == 0)
                        return this.toolbar.RestoreWindowTool.AccessibilityObject;

                    index--;
                }

                if (this.toolbar.CloseWindowTool != null)
                {
                    if (index == 0)
                        return this.toolbar.CloseWindowTool.AccessibilityObject;

                    index--;
                }

                // Navigation toolbars expose three fixed children after the window buttons.
                NavigationToolbar navToolbar = this.toolbar as NavigationToolbar;
                if (navToolbar != null)
                {
                    if (index == 0)
                        return navToolbar.BackButtonAccessibleObject;

                    if (index == 1)
                        return navToolbar.ForwardButtonAccessibleObject;

                    if (index == 2)
                        return navToolbar.RecentHistoryButtonAccessibleObject;
                }

                // Any index past the earlier children returns the quick customize tool's
                // accessible object, or null when there is none.
                if (this.toolbar.QuickCustomizeTool == null)
                    return null;

                return this.toolbar.QuickCustomizeTool.AccessibilityObject;
            }

            /// <summary>
            /// Returns the number of accessible children.
            /// </summary>
            /// <returns>The number of children</returns>
            public override int GetChildCount()
            {
                // Counts the same groups GetChild returns, counting the quick customize tool only
                // while it is shown.
                int count = this.toolbar.Tools.Count;

                if (this.toolbar.MinimizeWindowTool != null)
                    count++;

                if (this.toolbar.RestoreWindowTool != null)
                    count++;

                if (this.toolbar.CloseWindowTool != null)
                    count++;

                if (this.toolbar is NavigationToolbar)
                    count += 3;

                if (this.toolbar.ShowQuickCustomizeTool)
                    count++;

                return count;
            }

            /// <summary>
            /// Returns the child that has the keyboard focus.
            /// </summary>
            public override AccessibleObject GetFocused()
            {
                return null;
            }

            /// <summary>
            /// Returns the control used to marshal calls to the UI thread.
            /// </summary>
            protected override Control GetMarshallingControl()
            {
                // Calls are marshalled through the manager's container; without a manager there is
                // no control to marshal through.
                UltraToolbarsManager manager = this.toolbar.ToolbarsManager;

                if (manager == null)
                    return null;

                return manager.DockWithinContainer;
            }

            /// <summary>
            /// Returns the currently selected child.
            /// </summary>
            public override AccessibleObject GetSelected()
            {
                return null;
            }

            /// <summary>
            /// Returns the help text of the toolbar.
            /// </summary>
            public override string Help
            {
                get
                {
                    return null;
                }
            }

            /// <summary>
            /// Returns the child at the specified screen coordinates.
            /// </summary>
            public override AccessibleObject HitTest(int x, int y)
            {
                return base.HitTest(x, y);
            }

            /// <summary>
            /// Returns or sets the name of the toolbar.
            /// </summary>
            public override string Name
            {
                get
                {
                    // An explicitly set accessible name wins over the toolbar's AccessibleName,
                    // which wins over the localized default.
                    string name = base.Name;

                    if (name != null && name.Length > 0)
                        return name;

                    name = this.toolbar.AccessibleName;

                    if (name != null && name.Length > 0)
                        return name;

                    return SR.GetString("AccessibleName_Toolbar");
                }
                // Stored on the base, so it takes priority over the other names in the getter.
                set
                {
                    base.Name = value;
                }
            }

            /// <summary>
            /// Navigates to another accessible object.
            /// </summary>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                return this.toolbar.Navigate(navdir);
            }

            /// <summary>
            /// Returns the parent accessible object.
            /// </summary>
            public override AccessibleObject Parent
            {
                get
                {
                    return this.toolbar.AccessibleParent;
                }
            }

            /// <summary>
            /// Returns the role of the toolbar.
            /// </summary>
            public override AccessibleRole Role
            {
                get
                {
                    // Main menu bars report the MenuBar role; all other toolbars report ToolBar.
                    if (this.toolbar.IsMainMenuBarInternal)
                        return AccessibleRole.MenuBar;

                    return AccessibleRole.ToolBar;
                }
            }

            /// <summary>
            /// Modifies the selection.
            /// </summary>
            public override void Select(AccessibleSelection flags)
            {
            }

            /// <summary>
            /// Returns the state of the toolbar.
            /// </summary>
            public override AccessibleStates State
            {
                get
                {
                    // Focused and Focusable are always reported. Docked toolbars are Moveable
                    // unless the manager locks toolbars or this is a navigation toolbar, and
                    // hidden toolbars add Invisible.
                    AccessibleStates state = AccessibleStates.Focused | AccessibleStates.Focusable;

                    if (!this.toolbar.IsFloating &&
                        !this.toolbar.ToolbarsManager.LockToolbars &&
                        !(this.toolbar is NavigationToolbar))
                        state |= AccessibleStates.Moveable;

                    if (!this.toolbar.VisibleResolved)
                        state |= AccessibleStates.Invisible;

                    return state;
                }
            }

            #endregion Base Class Overrides

            #region Properties

            /// <summary>
            /// Returns the toolbar represented by the accessible object.
            /// </summary>
            public UltraToolbarBase Toolbar
            {
                get
                {
                    return this.toolbar;
                }
            }

            #endregion Properties
        }

        #endregion ToolbarAccessibleObject Class

        #region UltraToolbarBaseUiaProviderStub Class

        /// <summary>
        /// Exposes Toolbar Element on the AutomationPeer tree.
        /// </summary>
        public class UltraToolbarBaseUiaProviderStub : UIElement.UIElementUIAProviderStub, IAutomationProviderFromPoint, IExpandCollapseProvider, IDockProvider, ITransformProvider
        {
            #region Constructor

            /// <summary>
            /// Wraps the toolbar's main element; the toolbar itself is found later through that
            /// element's context.
            /// </summary>
            internal UltraToolbarBaseUiaProviderStub(UIElement toolbarUIElement)
                : base(toolbarUIElement)
            { }

            #endregion Constructor

            #region Base Class Overrides

            #region CreateAutomationId

            /// <summary>
            /// Returns a string that uniquely identifies this element instance.
            /// </summary>
            /// <returns>A string that uniquely identifies this element instance.</returns>
            protected override string CreateAutomationId()
            {
                // Ribbon-area and fixed toolbar types use the type name alone. Keyed types append
                // the key, for example "Tearaway : Tools" for a tearaway keyed Tools. Unlisted
                // types, or no toolbar, use the base id.
                UltraToolbarBase toolbar = this.Toolbar;
                if (toolbar != null)
                {
                    string AutomationId;

                    ToolbarType type = toolbar.ToolbarType;

                    switch (type)
                    {
                        case ToolbarType.QuickAccessToolbar:
                        case ToolbarType.ApplicationMenuFooterToolbar:
                        case ToolbarType.TabItemAreaToolbar:
                        case ToolbarType.MiniToolbar:
                        case ToolbarType.MdiParentMenuBar:
                        case ToolbarType.NavigationToolbar:
                            AutomationId = type.ToString();
                            break;
                        case ToolbarType.Popup:
                        case ToolbarType.Tearaway:
                        case ToolbarType.TaskPaneHeader:
                            AutomationId = String.Format("{0} : {1}", type.ToString(), toolbar.Key);
                            break;
                        case ToolbarType.Standard:
                            // Standard toolbars use MainMenu or Toolbar, for example "Toolbar :
                            // Edit" for a toolbar keyed Edit.
                            AutomationId = String.Format("{0} : {1}", toolbar.IsMainMenuBarInternal ? "MainMenu" : "Toolbar", toolbar.Key);
                            break;
                        case ToolbarType.ControlContainerHostForPopupMenu:
                            AutomationId = String.Format("ControlContainerToolbar : {0}", toolbar.Key);
                            break;
                        default:
                            AutomationId = base.CreateAutomationId();
                            break;
                    }

                    return AutomationId;
                    
                }

                return base.CreateAutomationId();
            }

            #endregion CreateAutomationId

            #region GetControlType

            /// <summary>
            /// Sets ControlType to ToolBar.
            /// </summary>
            /// <returns></returns>
            public override ControlType GetControlType()
            {
                // Every toolbar reports the ToolBar control type, including main menu bars.
                return ControlType.ToolBar;
            }

            #endregion //GetControlType

            #region GetName

            /// <summary>
            /// Returns an expression of the default name based on the ToolbarType.
            /// </summary>
            protected internal override String GetDefaultName()
            {
                // Standard toolbars use their Text, or their Key when the Text is empty; the other
                // cases follow the automation id formats.
                UltraToolbarBase toolbar = this.Toolbar;
                if (toolbar != null)
                {

                    ToolbarType type = toolbar.ToolbarType;

                    switch (type)
                    {
                        case ToolbarType.QuickAccessToolbar:
                        case ToolbarType.ApplicationMenuFooterToolbar:
                        case ToolbarType.TabItemAreaToolbar:
                        case ToolbarType.MiniToolbar:
                        case ToolbarType.MdiParentMenuBar:
                        case ToolbarType.NavigationToolbar:
                            return type.ToString();
                        case ToolbarType.Standard:
                            UltraToolbar tb = toolbar as UltraToolbar;
                            String text = tb.Text;
                            if (!String.IsNullOrEmpty(text))
                            {
                                 return text;
                            }
                            else
                            {
                                return toolbar.Key;
                            }
                            
                        case ToolbarType.Popup:
                        case ToolbarType.Tearaway:
                        case ToolbarType.TaskPaneHeader:
                            return String.Format("{0} : {1}", type.ToString(), toolbar.Key);
                        case ToolbarType.ControlContainerHostForPopupMenu:
                            return String.Format("ControlContainerToolbar : {0}", toolbar.Key);
                    }
                }

                return base.GetDefaultName();
            }
            #endregion //GetName

            #region IsKeyboardFocusable

            /// <summary>
            /// Returns false as the Toolbar element itself cannot gain focus.
            /// </summary>
            protected override bool GetIsKeyboardFocusable()
            {
                // Focus goes to tools rather than the toolbar element.
                return false;
            }
            #endregion //IsKeyboardFocusable

            #region GetOrderedChildrenList

            /// <summary>
            /// Gets the list of the Toolbars's child elements in an ordered manner.
            /// </summary>            
            protected override List<FragmentUIAProviderStub> GetOrderedChildStubList()
            {
                // The tools collection stub comes first and the quick customize stub second;
                // either entry can be null.
                return new List<FragmentUIAProviderStub>()
                {
                    this.ToolsStub,
                    this.QuickCustomizeToolStub
                };
               
            }

            #endregion //GetOrderedChildrenList

            #region GetOrientation

            /// <summary>
            /// Specifies whether the Toolbar element is Vertically or Horizontally oriented
            /// </summary>
            protected internal override OrientationType GetOrientation()
            {
                // Vertical toolbars report Vertical and all others Horizontal; without a toolbar
                // the result is None.
                UltraToolbarBase toolbar = this.Toolbar;
                if (toolbar != null)
                {
                    if (!toolbar.IsVertical)
                        return OrientationType.Horizontal;
                    else
                        return OrientationType.Vertical;
                } 

                return OrientationType.None;
            }

            #endregion //GetOrientation

            #endregion Base Class Overrides

            #region Methods

            #region GetProviderFromPoint
            /// <summary>
            /// Maps a client point to the provider of the tool under it, or null when no element or
            /// tool is found there.
            /// </summary>
            internal virtual IRawElementProviderFragment GetProviderFromPoint(Point clientPoint)
            {
                if (this.UIElement == null)
                    return null;

                UIElement elementUnderPoint = this.UIElement.ElementFromPoint(clientPoint);

                if (elementUnderPoint != null)
                    return this.GetProviderFromUIElement(elementUnderPoint);

                return null;
            }
            #endregion //GetProviderFromPoint

            #region GetProviderFromUIElement

            internal virtual IRawElementProviderFragment GetProviderFromUIElement(UIElement elementUnderPoint)
            {
                // The tool is found from the element's context, so points over parts of a tool
                // still reach that tool's provider.
                ToolBase tool = elementUnderPoint.GetContext(typeof(ToolBase)) as ToolBase;

                if( tool != null)
                {
                    return tool.AutomationProviderStub.Provider;
                }

                return null;
            }

            #endregion //GetProviderFromUIElement

            #endregion Methods

            #region Properties

             #region DockArea
            /// <summary>
            /// Null when there is no toolbar or no manager; otherwise the manager's dock area for
            /// the toolbar.
            /// </summary>
            internal UltraToolbarsDockArea DockArea
            {
                get
                {
                    UltraToolbarBase toolbar = this.Toolbar;
                    if (toolbar == null || toolbar.ToolbarsManager == null)
                        return null;

                    return toolbar.ToolbarsManager.GetToolbarDockArea(toolbar);

                }
            }
            #endregion  //DockArea

             #region QuickCustomizeTool
            private PopupToolBase QuickCustomizeTool
            {
                // The toolbar's own quick customize tool is used when shown or on a quick access
                // toolbar. A bumped tools toolbar whose root is a quick access toolbar instead
                // uses the QatCustomizeMenuTool found among its extra tools.
                get
                {
                    UltraToolbarBase toolbar = this.Toolbar;
                    if (toolbar.ShowQuickCustomizeTool ||
                        toolbar.ToolbarType == ToolbarType.QuickAccessToolbar)
                    {
                        return toolbar.QuickCustomizeTool;
                    }
                    else if (toolbar.IsBumpedToolsToolbar)
                    {
                        
                        foreach (UltraToolbarBase bumpedToolbar in toolbar.RootToolbars)
                        {
                            if (bumpedToolbar.ToolbarType == ToolbarType.QuickAccessToolbar)
                            {

                                foreach (ToolBase tool in toolbar.ExtraTools)
                                {
                                    QatCustomizeMenuTool customizeTool = tool as QatCustomizeMenuTool;

                                    if (customizeTool != null)
                                    {
                                        return customizeTool;
                                    }
                                }

                            }
                        }
                    }

                    return null;
                }
            }
            #endregion //QuickCustomizeTool

            #region QuickCustomizeToolStub
            /// <summary>
            /// Null when there is no customize tool, so the child list can hold a null entry.
            /// </summary>
            internal ToolBase.ToolBaseUiaProviderStub QuickCustomizeToolStub
            {
                get
                {
                    ToolBase tool = this.QuickCustomizeTool; 
                    if (tool == null)
                        return null;

                    return tool.AutomationProviderStub;
                }
            }
            #endregion //QuickCustomizeToolStub

            #region Toolbar

            internal UltraToolbarBase Toolbar
            {
                get
                {
                    // Resolves the toolbar from the element's context on each access rather than
                    // storing it.
                    UIElement uiElement = this.UIElement;

                    if (uiElement != null)
                        return uiElement.GetContext(typeof(UltraToolbarBase)) as UltraToolbarBase;

                    return null;
                }

            }
            #endregion //Toolbar

            #region ToolsStub

            /// <summary>
            /// Null without a toolbar; otherwise the stub of the toolbar's tools collection.
            /// </summary>
            internal ToolsCollectionBase.ToolsCollectionBaseUiaProviderStub ToolsStub
            {
                get
                {
                    UltraToolbarBase toolbar = this.Toolbar;
                    if (toolbar != null)
                        return toolbar.Tools.AutomationProviderStub; 

                    return null;
                }
                    
            }

            #endregion //ToolsStub

            #endregion Properties

            #region IAutomationProviderFromPoint Members

            IRawElementProviderFragment IAutomationProviderFromPoint.AutomationProviderFromPoint(Point clientPoint)
            {
                // Points are in the toolbar element's client coordinates.
                return this.GetProviderFromPoint(clientPoint);
            }
            #endregion //IAutomationProviderFromPoint

            #region IExpandCollapseProvider Members

            // Expanding and collapsing applies to the quick customize button of the toolbar.

            void IExpandCollapseProvider.Collapse()
            {
                // Expand and collapse act on the quick customize button and do nothing when there
                // is none.
                PopupToolBase tool = this.QuickCustomizeTool;
                if (tool != null)
                {
                    tool.CloseDropDown();
                }
            }

            void IExpandCollapseProvider.Expand()
            {
                PopupToolBase tool = this.QuickCustomizeTool;

                if (tool != null)
                {
                    tool.DropDown();
                }
            }

            ExpandCollapseState IExpandCollapseProvider.ExpandCollapseState
            {
                get
                {
                    // Collapsed unless the quick customize popup exists and is open; the toolbar
                    // never reports a partial state.
                    bool isExpanded = false;

                    PopupToolBase tool = this.QuickCustomizeTool;

                    if (tool != null)
                    {
                        isExpanded = tool.IsOpen;
                    }


                    if (!isExpanded)
                    {
                        return ExpandCollapseState.Collapsed;
                    }
                    else
                    {
                        return ExpandCollapseState.Expanded;
                    }
                }
            }

            #endregion

            #region IDockProvider Members

            DockPosition IDockProvider.DockPosition
            {
                get
                {
                    // Floating toolbars report Fill, and a missing dock area reports None.
                    UltraToolbarsDockArea dockArea = this.DockArea;

                    if (dockArea != null)
                    {
                        switch (dockArea.DockedPosition)
                        {
                            case DockedPosition.Top:
                                return DockPosition.Top;
                            case DockedPosition.Bottom:
                                return DockPosition.Bottom;
                            case DockedPosition.Left:
                                return DockPosition.Left;
                            case DockedPosition.Right:
                                return DockPosition.Right;
                            case DockedPosition.Floating:
                                return DockPosition.Fill;
                        }
                    }

                    return DockPosition.None;
                }
            }

            void IDockProvider.SetDockPosition(DockPosition dockPosition)
            {
                // Fill and None both float the toolbar, matching the Fill reported for floating
                // toolbars.
                UltraToolbarBase toolbar = this.Toolbar;
                if (toolbar != null)
                {
                    switch (dockPosition)
                    {
                        case DockPosition.Top:
                            toolbar.SetDockedPosition(DockedPosition.Top,false);
                            break;
                        case DockPosition.Bottom:
                            toolbar.SetDockedPosition(DockedPosition.Bottom, false);
                            break;
                        case DockPosition.Left:
                            toolbar.SetDockedPosition(DockedPosition.Left, false);
                            break;
                        case DockPosition.Right:
                            toolbar.SetDockedPosition(DockedPosition.Right, false);
                            break;
                        case DockPosition.Fill:
                        case DockPosition.None:
                            toolbar.SetDockedPosition(DockedPosition.Floating, false);
                            break;
                    }
                }
            }
            #endregion //IDockProvider

            #region ITransformProvider Members

            bool ITransformProvider.CanMove
            {
                get
                {
                    // Only a floating toolbar can be moved; resizing and rotating are never
                    // supported.
                    UltraToolbarsDockArea dockArea = this.DockArea;
                    return dockArea != null && dockArea.DockedPosition == DockedPosition.Floating;
                }
            }

            bool ITransformProvider.CanResize
            {
                get { return false; }
            }

            bool ITransformProvider.CanRotate
            {
                get { return false; }
            }

            void ITransformProvider.Move(double x, double y)
            {
                // Convert.ToInt32 rounds to the nearest integer with ties to even, so x 10.5
                // becomes 10. Toolbars that are not UltraToolbar throw NotSupportedException.
                UltraToolbar toolbar = this.Toolbar as UltraToolbar;
                if (toolbar != null)
                    toolbar.FloatingLocation = new Point(Convert.ToInt32(x), Convert.ToInt32(y));
                else
                    throw new NotSupportedException();
            }

            void ITransformProvider.Resize(double width, double height)
            {
                throw new NotSupportedException();
            }

            void ITransformProvider.Rotate(double degrees)
            {
                throw new NotSupportedException();
            }

            #endregion //ITransformProvider
        } 
        #endregion
    }

	#endregion  //UltraToolbarBase Base Class
}
