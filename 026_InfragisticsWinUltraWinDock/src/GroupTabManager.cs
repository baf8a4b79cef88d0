/*
 * Supplies the tab behaviour for a docked group pane whose child panes are shown as tabs. It maps
 * the group's resolved settings (tab sizing, tab location, tab style, tab-area appearance) onto
 * the ITabProvider members the tab engine reads. It picks style roles by tab orientation and
 * adjusts spacing, overlap, height and glow for particular window styles. Mouse input comes in
 * through overrides: a mouse down records the button and may hand off to the dock manager's drag
 * manager, a click selects and activates the pane, and a left double click may toggle the pane's
 * docked state. The only state kept between calls is the last mouse-down button, so DoubleClickTab
 * relies on AfterMouseDownTab having run for the same press.
 */
using Infragistics.Win.UltraWinTabs;
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Design;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinDock {
    #region GroupTabManager Class

    /// <summary>
    /// Responsible for managing tabs in a visible tab group.
    /// </summary>
    public class GroupTabManager : TabManagerBase, ITabProvider
    {
        /// <summary>
        /// Button of the most recent mouse down on a tab, written by AfterMouseDownTab and read by
        /// DoubleClickTab; it stays None until the first press, so a double click before any
        /// recorded press does nothing beyond the base handling.
        /// </summary>
        private MouseButtons lastMouseDownButton = System.Windows.Forms.MouseButtons.None;
        #region GroupTabManager
        /// <summary>
        /// Hands the owning group pane to the base class; no extra state is set up here.
        /// </summary>
        internal GroupTabManager( DockableGroupPane group )
            : base( group )
        {
        }
        #endregion

        #region ITabProvider Members

        bool ITabProvider.AutoSelect
        {
            get
            {
                // Auto selection is on only when the provider's layout style is single-row
                // compressed; every other layout returns false.
                return TabLayoutStyle.SingleRowCompressed == this.TabProvider.TabLayoutStyle;
            }
        }

        void ITabProvider.ResolveDefaultAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            // Resolution of the tab area appearance is left entirely to the group's resolved
            // settings; both arguments are passed by ref, so resolved values and the remaining
            // requested flags flow back to the caller.
            this.Group.GroupSettingsResolved.ResolveTabAreaAppearance( ref appearance, ref requestedProps );
        }

        TabStyle ITabProvider.Style
        {
            get
            {
                return this.Group.GroupSettingsResolved.TabStyle;
            }
        }

		#region Task 74:TabLayoutStyle Auto Property & Setting

        TabLayoutStyle ITabProvider.TabLayoutStyle
        {
            get
            {
                // Each TabSizing value maps to a single-row layout, so group tabs never wrap into
                // several rows; AutoSize and any unlisted value both give SingleRowAutoSize.
                switch (this.Group.GroupSettingsResolved.TabSizing)
				{
					case TabSizing.Fixed:
						return TabLayoutStyle.SingleRowFixed;

					case TabSizing.Justified:
						return TabLayoutStyle.SingleRowJustified;

					case TabSizing.Compressed:
						return TabLayoutStyle.SingleRowCompressed;

					case TabSizing.TabsPerRow:
						return TabLayoutStyle.SingleRowTabsPerRow;

					case TabSizing.SizeToFit:
						return TabLayoutStyle.SingleRowSizeToFit;

					case TabSizing.AutoSize:
					default:
						return TabLayoutStyle.SingleRowAutoSize;
				}
            }
        }

		#endregion

		#region Task 74:TabOrientation Auto Property & Setting

        TabOrientation ITabProvider.TabOrientation
        {
            get
            {
                // Only the side is taken from TabLocation; the anchor within the side is fixed,
                // e.g. Left gives LeftBottom and Right gives RightTop. Any value not listed falls
                // back to BottomLeft, the same as Bottom.
                switch (this.Group.GroupSettingsResolved.TabLocation)
                {
					case Infragistics.Win.UltraWinDock.Location.Top:
                        return TabOrientation.TopLeft;

					case Infragistics.Win.UltraWinDock.Location.Bottom:
                        return TabOrientation.BottomLeft;
                        
					case Infragistics.Win.UltraWinDock.Location.Left:
                        return TabOrientation.LeftBottom;
                        
					case Infragistics.Win.UltraWinDock.Location.Right:
                        return TabOrientation.RightTop;

                    default:
                        return TabOrientation.BottomLeft;
                }
            }
        }
		#endregion //Task 74:TabOrientation Auto Property & Setting

        int ITabProvider.VisibleTabsCount
        {
            get
            {   
                // Counts tabs whose pane is visible in the dock area and whose ITabItem.Visible is
                // true; the loop walks the array from ToArray rather than Tabs itself, so
                // membership is rechecked against the live collection for each entry.
                int cnt = 0;

                object[] tabItems = this.Tabs.ToArray( typeof( object) ) as object[];

                
                try
                {
                    foreach ( object tabItem in tabItems )
                    {
                        DockablePaneBase pane = tabItem as DockablePaneBase;

                        // Entries that are not DockablePaneBase are traced and skipped rather than
                        // counted.
                        if ( null == pane )
                        {
                            System.Diagnostics.Trace.WriteLine( string.Format( "Invalid 'DockablePaneBase' entry in the Tabs collection of '{0}'", this.Group ) );
                            continue;
                        }

                        // A pane that is no longer in Tabs by the time it is reached is traced
                        // with the current stack and left out of the count.
                        if ( !this.Tabs.Contains( pane ) )
                        {
                            string msg = "TabItem '{0}' was removed from the Tabs collection during the calculation of the VisibleTabsCount of '{1}'.\r\n{2}";
                            string msgFormatted = string.Format( msg, pane, this.Group, Environment.StackTrace );
                            System.Diagnostics.Trace.WriteLine( msgFormatted );
                            continue;
                        }

                        if ( pane.IsVisibleInDockArea && ((ITabItem)pane).Visible )
                            cnt++;
                    }
                }
                catch ( System.Exception ex )
                {
                    System.Diagnostics.Trace.WriteLine( string.Format( "Error: {0}\r\n{1}", ex.Message, System.Environment.StackTrace ) );
                    // Any exception during counting is traced and reported as zero visible tabs
                    // instead of propagating to the tab engine.
                    return 0;
                }
                

                return cnt;
            }
        }

        internal override StyleUtils.Role DefaultTabItemRole
		{
            get
			{
                // Both anchors of a side share one role, e.g. BottomLeft and BottomRight both give
                // the horizontal-bottom role; an unlisted orientation falls back to horizontal
                // top.
                switch (this.TabOrientationResolved)
				{
					case TabOrientation.TopLeft:
					case TabOrientation.TopRight:
						return StyleUtils.Role.GroupPaneTabItemHorzTop;

					case TabOrientation.BottomLeft:
					case TabOrientation.BottomRight:
						return StyleUtils.Role.GroupPaneTabItemHorzBottom;

					case TabOrientation.LeftTop:
					case TabOrientation.LeftBottom:
						return StyleUtils.Role.GroupPaneTabItemVertLeft;

					case TabOrientation.RightTop:
					case TabOrientation.RightBottom:
						return StyleUtils.Role.GroupPaneTabItemVertRight;

                    default:
						return StyleUtils.Role.GroupPaneTabItemHorzTop;
                }
            }
        }


        #endregion

        protected internal override void ShouldDrawGlow(ITabItem tab, out bool shouldDraw, out Color glowColor, out GlowOrientation glowOrientation, out int circleExtentPercentage, out int firstFalloff, out int secondFalloff, out bool drawAmbientGlow)
        {
            // The glow is set here only in the Office2007 window style and only for a tab that is
            // hot-tracked, is the current hot-track item and is not selected; every other case
            // goes to the base implementation.
            if (this.Manager.WindowStyleResolved == WindowStyle.Office2007)
            {
                if (this.SelectedTabItem != tab && tab.HotTrack && this.HotTrackTabItem == tab)
                {
                    // Office version specific 'tab' colors
                    //
                    shouldDraw = true;
                    glowColor = Office2007ColorTable.Colors.TabNonSelectedHotTrackedGlowColor;

                    // The Silver scheme draws a tighter glow (circle extent 40, falloffs 5 and
                    // 100) with an ambient glow; every other scheme uses 80, 50 and 90 without
                    // one.
                    if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Silver)
                    {
                        circleExtentPercentage = 40;
                        firstFalloff = 5;
                        secondFalloff = 100;
                        drawAmbientGlow = true;
                    }
                    else
                    {
                        circleExtentPercentage = 80;
                        firstFalloff = 50;
                        secondFalloff = 90;
                        drawAmbientGlow = false;
                    }
                    // The glow side depends on orientation and scheme: for bottom tabs Blue or
                    // Black give Top and other schemes Bottom; for top and unlisted orientations
                    // the choice is reversed (Bottom versus Top).
                    switch (this.TabOrientationResolved)
                    {
                        case TabOrientation.BottomLeft:
                        case TabOrientation.BottomRight:
                            glowOrientation = Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue || Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black ?
                                GlowOrientation.Top :
                                GlowOrientation.Bottom;
                            break;
                        case TabOrientation.LeftTop:
                        case TabOrientation.LeftBottom:
                            glowOrientation = Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue || Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black ?
                                GlowOrientation.Right :
                                GlowOrientation.Left;
                            break;
                        case TabOrientation.RightTop:
                        case TabOrientation.RightBottom:
                            glowOrientation = Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue || Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black ?
                                GlowOrientation.Left :
                                GlowOrientation.Right;
                            break;
                        default:
                            glowOrientation = Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue || Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black ?
                                GlowOrientation.Bottom : 
                                GlowOrientation.Top;
                            break;

                    }
                    
                    // Returning here keeps the base call below from reassigning the out values
                    // just set.
                    return;
                }
            }

            base.ShouldDrawGlow( tab, out shouldDraw, out glowColor, out glowOrientation, out circleExtentPercentage, out firstFalloff, out secondFalloff, out drawAmbientGlow );
        }

        internal override Infragistics.Win.DefaultableInteger InterTabSpacing
        {
            get 
            {
                // Tabs sit with no gap between them only when the window style is VisualStudio2008
                // and the resolved tab style is Office2003; otherwise the base spacing applies.
                if ( this.Manager != null && this.Manager.WindowStyleResolved == WindowStyle.VisualStudio2008 &&
                    ((ITabProvider)this).Style == TabStyle.Office2003 )
                     return (Infragistics.Win.DefaultableInteger)0;

                return base.InterTabSpacing; 
            }
        }

        protected internal override int SelectedTabOverlapAfter
        {
            get 
            {
                // In the VisualStudio2008 window style with Office2003 tabs the selected tab
                // overlaps its neighbour after it by 1; the matching before-overlap below uses the
                // same condition.
                if ( this.Manager.WindowStyleResolved == WindowStyle.VisualStudio2008 &&
                    ((ITabProvider)this).Style == TabStyle.Office2003 )
                    return 1;

                return base.SelectedTabOverlapAfter; 
            }
        }

        protected internal override int SelectedTabOverlapBefore
        {
            get 
            {
                if ( this.Manager.WindowStyleResolved == WindowStyle.VisualStudio2008 &&
                    ((ITabProvider)this).Style == TabStyle.Office2003 )
                    return 1;

                return base.SelectedTabOverlapBefore; 
            }
        }

        protected internal override int SelectTabHeightIncrease
        {
            get
            {
                // Unlike the overlap properties, this does not depend on tab style: every group
                // tab in the VisualStudio2008 window style gets a selected-tab height increase of
                // 2.
                if ( this.Manager.WindowStyleResolved == WindowStyle.VisualStudio2008 )                    
                    return 2;

                return base.SelectTabHeightIncrease; 
            }
        }

        internal override bool CheckCloseButtonVisibilityFlags( CloseButtonLocation cbl, bool selected )
        {
            // Group tabs test the TabGroup flag for unselected tabs and TabGroupSelectedTab for
            // the selected one; because HasFlag is used, a value combining both shows the close
            // button on every tab.
            if ( !selected )
                return cbl.HasFlag( Infragistics.Win.UltraWinDock.CloseButtonLocation.TabGroup );
            else
                return cbl.HasFlag( Infragistics.Win.UltraWinDock.CloseButtonLocation.TabGroupSelectedTab );
        }

        protected internal override void MouseHoverTab( Infragistics.Win.UIElement element, ITabItem tab, bool isAllTextRendered )
        {
            // Tooltip for a hovered tab: close-button elements go to the base, otherwise the
            // pane's ToolTipTab is shown, falling back to the full tab text only when the text was
            // not fully rendered.
            UltraDockManager manager = this.Manager;
            
            if ( null == manager )
                return;

            // We need to special case close buttons and make the manager show
            // the tooltip associated with the close buttons.
            //
            if ( element is TabCloseButtonUIElement )
            {
                base.MouseHoverTab( element, tab, isAllTextRendered );
                return;
            }

            DockablePaneBase dockablePane = tab as DockablePaneBase;
            // With no ToolTipTab and fully rendered text, the tooltip stays null or empty and is
            // still passed to ShowToolTip.
            string tooltip = dockablePane.ToolTipTab;

            // Show tooltip if the tab's caption or header text is wrapped.
            //
            if ( null == tooltip || 0 == tooltip.Length )
            {
                if ( !isAllTextRendered )
                {
                    tooltip = dockablePane.TextTabResolved;

                    // Mnemonic markers are stripped only from texts longer than two characters;
                    // shorter texts are shown as they are.
                    if ( null != tooltip && tooltip.Length > 2 )
                        tooltip = Infragistics.Win.Utilities.StripMnemonics( tooltip );
                }
            }

            manager.ShowToolTip( element, tooltip, false );
        }

        // ------------------------------------------------------------------
        protected internal override void AutoSelectTab( ITabItem tab )
        {
            // Auto selection also runs the full click handling, so an auto-selected tab becomes
            // the group's selected pane and is activated just as if it were clicked.
            base.AutoSelectTab( tab );
            this.TabClick( tab );
        }

        protected internal override void TabClick( ITabItem tab )
        {
            base.TabClick( tab );

            DockablePaneBase pane = tab as DockablePaneBase;
            if ( null == pane )
                return;

            // The selected pane is read back after assignment, and the pane is activated only if
            // it really is the group's selected tab pane at that point.
            this.Group.SelectedTabPane = pane;

            if ( this.Group.SelectedTabPane == pane )
                pane.Activate( );
        }

        protected internal override void DoubleClickTab( Infragistics.Win.UIElement element, ITabItem tab )
        {
            // The base handling always runs first; the docked-state toggle follows only for a
            // DockablePaneBase, a left-button press and a resolved DoubleClickAction of
            // ToggleDockedState.
            base.DoubleClickTab( element, tab );
            
            DockablePaneBase pane = tab as DockablePaneBase;
            if ( null == pane )
                return;

            // VS2005 doesn't do anything when you double click using the right mouse button.
            //
            if ( this.lastMouseDownButton != MouseButtons.Left )
                return;

            PaneDoubleClickAction doubleClickAction = pane.SettingsResolved.DoubleClickAction;

            if ( PaneDoubleClickAction.ToggleDockedState == doubleClickAction )
                pane.ToggleDockState( );
        }

        // ------------------------------------------------------------------
        protected internal override bool AfterMouseDownTab( Infragistics.Win.UIElement element, ITabItem tab, MouseEventArgs e )
        {
            // The button is stored before any early return, so DoubleClickTab sees it even when
            // the press is not handed to the drag manager.
            this.lastMouseDownButton = e.Button;
            if ( null != this.Manager )
            {
                DockablePaneBase dockablePane = tab as DockablePaneBase;

                // Pressing on the tab item of a pane that is not active returns false without
                // calling the drag manager, so a drag only starts from the tab of the active pane.
                if ( element is TabItemUIElement && !dockablePane.IsActive )
                    return false;

                // Returns true only when the drag manager reports it processed the press.
                if ( this.Manager.DragManager.ProcessMouseDown( element, e ) )
                    return true;
            }

            return false;
        }

        #region Style Manager Support

        /// <summary>
        /// Returns the component role associated with the <see cref="TabManagerBase.Control"/>.
        /// </summary>
        protected override Infragistics.Win.AppStyling.ComponentRole ComponentRole
        {
            get 
            {
                // With no dock manager there is no component role, so role resolution has nothing
                // to draw from.
                if ( null == this.Manager )
                    return null;

                return this.Manager.ComponentRole;
            }
        }

        /// <summary>
        /// Translates a generic tab role into a dock-specific role and resolves it through
        /// StyleUtils with the dock manager; roles not listed here are resolved by the base class.
        /// </summary>
        protected internal override Infragistics.Win.AppStyling.UIRole GetRole( TabManager.TabRole role )
        {
            StyleUtils.Role dockRole;

            switch ( role )
            {
                case TabManager.TabRole.ItemArea:

                    // The item area role follows the tab side, e.g. TopRight gives the
                    // horizontal-top area role and RightBottom the vertical-right one; unlisted
                    // orientations fall back to horizontal top.
                    switch ( this.TabOrientationResolved )
                    {
                        case TabOrientation.TopLeft:
                        case TabOrientation.TopRight:
                            dockRole = StyleUtils.Role.GroupPaneTabAreaHorzTop;
                            break;

                        case TabOrientation.BottomLeft:
                        case TabOrientation.BottomRight:
                            dockRole = StyleUtils.Role.GroupPaneTabAreaHorzBottom;
                            break;

                        case TabOrientation.LeftTop:
                        case TabOrientation.LeftBottom:
                            dockRole = StyleUtils.Role.GroupPaneTabAreaVertLeft;
                            break;

                        case TabOrientation.RightTop:
                        case TabOrientation.RightBottom:
                            dockRole = StyleUtils.Role.GroupPaneTabAreaVertRight;
                            break;

                        default:
                            dockRole = StyleUtils.Role.GroupPaneTabAreaHorzTop;
                            break;
                    }

                    break;

                case TabManager.TabRole.TabItem:

                    // Here tab items get only two roles, vertical-left or horizontal-top; the
                    // four-sided choice is made in DefaultTabItemRole, which GetTabItemRole uses.
                    dockRole = this.IsVerticalTab ?
                        StyleUtils.Role.GroupPaneTabItemVertLeft :
                        StyleUtils.Role.GroupPaneTabItemHorzTop;

                    break;

                case TabManager.TabRole.SelectedTabItemCloseButton:

                    dockRole = StyleUtils.Role.SelectedTabItemCloseButton;
                    break;

                case TabManager.TabRole.CloseButton:

                    dockRole = StyleUtils.Role.TabItemCloseButton;
                    break;

                default:
                    return base.GetRole( role );
            }

            return StyleUtils.GetRole(this.Manager, dockRole);
        }

        #endregion // Style Manager Support

        protected internal override Infragistics.Win.AppStyling.UIRole GetTabItemRole( ITabItem item )
        {
            // The item argument is not used: every tab in the group gets the same
            // orientation-based role.
            return StyleUtils.GetRole( this.Manager, this.DefaultTabItemRole );
        }
    }

    #endregion // GroupTabManager Class
}
