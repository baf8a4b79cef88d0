/*
 * Declares nested types of the partial Ribbon class: accessibility contexts, a lookup of the
 * current tab page element for the group-area accessible object, a comparer that orders tabs by
 * resolved merge order, and the ribbon's UI Automation provider stub. The stub reports the ribbon
 * as a Pane. Its child navigation puts the visible quick access toolbar ahead of the children the
 * base stub returns. It maps a client point to the provider of the tool under it, and its
 * expand/collapse pattern reads and writes IsMinimized_Legacy. The remaining enums list appearance
 * ids, tab operations and flag sets for metrics and tab manager changes.
 */
using Infragistics.Shared;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using Infragistics.Win.Notifications;
using System;
using System.Drawing;
using System.Collections;
using System.Runtime.Serialization;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using IAutomationProviderFromPoint = Infragistics.Win.UltraWinScrollBar.IAutomationProviderFromPoint;

namespace Infragistics.Win.UltraWinToolbars
{
    public partial class Ribbon : SubObjectBase,
        ISerializable, IDeserializationCallback, IKeyTipContainer, INotificationBadgeSettingsOwner, IProvideUIAutomation
    {
        #region Nested Data Structures

                #region RibbonAccessibleObjectContext

        /// <summary>
        /// Determines the context of an accessible object.
        /// </summary>
        public enum RibbonAccessibleObjectContext
        {
            /// <summary>
            /// The accessible object represents the caption area.
            /// </summary>
            CaptionArea = 0,

            /// <summary>
            /// The accessible object represents a caption button.
            /// </summary>
            CaptionButton,

            /// <summary>
            /// The accessible object represents the tab item area.
            /// </summary>
            TabItemArea,

            /// <summary>
            /// The accessible object represents the group area
            /// </summary>
            GroupArea,

            /// <summary>
            /// The accessible object represents the tab item area pager button
            /// </summary>
            TabItemAreaPagerButton,

            /// <summary>
            /// The accessible object represents the group area pager button
            /// </summary>
            GroupAreaPagerButton,

            /// <summary>
            /// The accessible object represents a dialog box luancher in a ribbon group
            /// </summary>
            DialogBoxLauncher,

            /// <summary>
            /// The accessible object represents a ribbon group
            /// </summary>
            RibbonGroup,

            /// <summary>
            /// The accessible object represents a dropdown button in a ribbon group
            /// </summary>
            RibbonGroupButton,
        }
                
                #endregion RibbonAccessibleObjectContext

                #region ...AccessibleObject

                #region RibbonGroupAreaAccessibleObject

        /// <summary>
        /// AccessibleObject for the RibbonGroupArea
        /// </summary>
        public partial class RibbonGroupAreaAccessibleObject : AccessibleObjectWrapper
        {
            #region RibbonTabPageUIElement

            /// <summary>
            /// Finds the tab page element currently on screen, or null when no tab page is shown.
            /// </summary>
            private RibbonTabPageUIElement RibbonTabPageUIElement
            {
                get
                {
                    // While the ribbon is not minimized, the tab page belongs to the ribbon's own
                    // element tree and is found there by type.
                    if (this.ribbon.IsMinimized_Legacy == false)
                        return this.ribbon.GetRibbonElement(typeof(RibbonTabPageUIElement)) as RibbonTabPageUIElement;

                    // While the ribbon is minimized, a tab page is looked up only while
                    // IsTabPageInView is true, and it is found through the ToolbarsManager with
                    // the selected tab as its context, because it is not in the ribbon's element
                    // tree. A missing ToolbarsManager also leads to null.
                    if (this.ribbon.IsTabPageInView && this.ribbon.ToolbarsManager != null)
                        return this.ribbon.ToolbarsManager.GetUIElement(typeof(RibbonTabPageUIElement), this.ribbon.SelectedTab) as RibbonTabPageUIElement;

                    return null;
                }
            }

            #endregion //RibbonTabPageUIElement           
        }

                #endregion //RibbonGroupAreaAccessibleObject

                #endregion //...AccessibleObject

        #region RibbonTabMergeOrderComparer

        /// <summary>
        /// IComparer implementation for sorting ribbon tab items.
        /// </summary>
        private class RibbonTabMergeOrderComparer : IComparer
        {

            #region Compare

            /// <summary>
            /// Compares two ribbon tab items
            /// </summary>
            /// <param name="x"></param>
            /// <param name="y"></param>
            /// <returns></returns>
            public int Compare(object x, object y)
            {
                // Both arguments are cast with as, so each is expected to be a RibbonTab.
                RibbonTab xTab = x as RibbonTab;
                RibbonTab yTab = y as RibbonTab;

                // Sorts ascending by MergeOrderResolved: a tab resolving to 1 comes before one
                // resolving to 3. Equal values return 0, so this comparer leaves tabs with the
                // same merge order in no set order.
                return xTab.MergeOrderResolved.CompareTo(yTab.MergeOrderResolved);
            }
            #endregion //Compare
        }

		#endregion //RibbonTabMergeOrderComparer

        #region RibbonUiaProviderStub

        /// <summary>
        /// UI Automation provider stub for the ribbon.
        /// </summary>
        public class RibbonUiaProviderStub : UIElement.UIElementUIAProviderStub,
            IAutomationProviderFromPoint, IExpandCollapseProvider
        {
            #region Constructor

            /// <summary>
            /// Wraps the ribbon's UIElement. Every property below reads the Ribbon and the elements
            /// under it from this element.
            /// </summary>
            internal RibbonUiaProviderStub(UIElement ribbonElement)
                : base(ribbonElement)
            {
            }

            #endregion //Constructor

            #region Overrides

            /// <summary>
            /// Returns the automation id of the ribbon.
            /// </summary>
            protected override string CreateAutomationId()
            {
                // A fixed id, so automation clients can find the ribbon the same way each time.
                return "Ribbon";
            }

            /// <summary>
            /// Returns the control type of the ribbon.
            /// </summary>
            public override ControlType GetControlType()
            {
                return ControlType.Pane;
            }

            /// <summary>
            /// Returns the default name of the ribbon.
            /// </summary>
            protected internal override string GetDefaultName()
            {
                return "ribbon";
            }

            /// <summary>
            /// Returns the first child, which is the quick access toolbar when it is visible.
            /// </summary>
            public override IRawElementProviderFragment GetFirstChild()
            {
                // When the quick access toolbar is shown, its provider comes before the base
                // children, and NavigateChildren below has to keep that order.
                FragmentUIAProviderStub qatStub = this.QuickAccessToolbarStub;
                if (qatStub != null)
                    return qatStub.Provider;

                return base.GetFirstChild();
            }

            /// <summary>
            /// Returns false since the ribbon itself does not take keyboard focus.
            /// </summary>
            protected override bool GetIsKeyboardFocusable()
            {
                // Focus goes to the tools inside the ribbon, not to the ribbon pane itself.
                return false;
            }

            /// <summary>
            /// Returns the orientation of the ribbon.
            /// </summary>
            protected internal override OrientationType GetOrientation()
            {
                return OrientationType.None;
            }

            /// <summary>
            /// Navigates between the children, treating the quick access toolbar as the first child.
            /// </summary>
            public override IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
            {
                // Walk: going forward from the toolbar reaches the base first child, and there is
                // nothing before the toolbar. Going back from the base first child, the base
                // returns null, and that null is turned into the toolbar so the toolbar sits at
                // the head of the list.
                FragmentUIAProviderStub qatStub = this.QuickAccessToolbarStub;

                // Handled first because the base stub does not list the toolbar among its
                // children.
                if (childStub == qatStub)
                {
                    if (forward)
                        return base.GetFirstChild();

                    return null;
                }

                IRawElementProviderFragment sibling = base.NavigateChildren(childStub, forward);

                // Only a backward step that runs off the front of the base children is sent to the
                // toolbar. A forward step that reaches the end still returns null.
                if (sibling == null && !forward && qatStub != null)
                    return qatStub.Provider;

                return sibling;
            }

            #endregion //Overrides

            #region Methods

            /// <summary>
            /// Returns null when the stub has no element or no element lies at the point. The point
            /// is in the ribbon element's client coordinates.
            /// </summary>
            internal IRawElementProviderFragment GetProviderFromPoint(Point clientPoint)
            {
                if (this.UIElement == null)
                    return null;

                UIElement elementUnderPoint = this.UIElement.ElementFromPoint(clientPoint);
                if (elementUnderPoint != null)
                    return this.GetProviderFromUIElement(elementUnderPoint);

                return null;
            }

            internal IRawElementProviderFragment GetProviderFromUIElement(UIElement elementUnderPoint)
            {
                if (elementUnderPoint != null)
                {
                    // Any element that has a ToolBase in its context, such as an image or text
                    // element inside a tool, resolves to that tool's provider. An element outside
                    // any tool gives null, not the ribbon's provider.
                    ToolBase tool = elementUnderPoint.GetContext(typeof(ToolBase)) as ToolBase;
                    if (tool != null)
                        return tool.AutomationProviderStub.Provider;
                }

                return null;
            }

            #endregion //Methods

            #region Properties

            /// <summary>
            /// Null unless the ribbon has a quick access toolbar and VisibleResolvedInternal is
            /// true. A hidden toolbar is skipped in both GetFirstChild and NavigateChildren.
            /// </summary>
            private FragmentUIAProviderStub QuickAccessToolbarStub
            {
                get
                {
                    Ribbon ribbon = this.Ribbon;
                    if (ribbon.HasQuickAccessToolbar)
                    {
                        QuickAccessToolbar qat = ribbon.QuickAccessToolbar;
                        if (qat.VisibleResolvedInternal)
                            return UIAutomation.Utilities.GetStub(((IProvideUIAutomation)qat).UIAutomationProvider);
                    }

                    return null;
                }
            }

            /// <summary>
            /// Found through the element context each time it is read, not stored in the stub.
            /// </summary>
            private Ribbon Ribbon
            {
                get
                {
                    return this.UIElement.GetContext(typeof(Ribbon)) as Ribbon;
                }
            }

            #endregion //Properties

            #region IAutomationProviderFromPoint Members

            /// <summary>
            /// Gives the ribbon's point hit testing to callers that use the scroll bar assembly's
            /// from-point interface.
            /// </summary>
            IRawElementProviderFragment IAutomationProviderFromPoint.AutomationProviderFromPoint(Point clientPoint)
            {
                return this.GetProviderFromPoint(clientPoint);
            }

            #endregion //IAutomationProviderFromPoint Members

            #region IExpandCollapseProvider Members

            /// <summary>
            /// Collapsing is the same as minimizing the ribbon, so the tab page is no longer shown
            /// inline.
            /// </summary>
            void IExpandCollapseProvider.Collapse()
            {
                this.Ribbon.IsMinimized_Legacy = true;
            }

            void IExpandCollapseProvider.Expand()
            {
                this.Ribbon.IsMinimized_Legacy = false;
            }

            ExpandCollapseState IExpandCollapseProvider.ExpandCollapseState
            {
                get
                {
                    // Reports only Expanded or Collapsed, never a partial or leaf state, from the
                    // same flag that Expand and Collapse set.
                    if (!this.Ribbon.IsMinimized_Legacy)
                        return ExpandCollapseState.Expanded;

                    return ExpandCollapseState.Collapsed;
                }
            }

            #endregion //IExpandCollapseProvider Members
        }

        #endregion //RibbonUiaProviderStub

        #region Miscellaneous

                #region AppearanceIds

        /// <summary>
        /// Identifies the appearances for the ribbon area, tab area, caption area and file menu
        /// button, including the active and hot-tracked variants.
        /// </summary>
        private enum AppearanceIds
        {
            RibbonArea,
            TabArea,
            CaptionArea,
	        CaptionAreaActive,
			FileMenuButton,
			FileMenuButtonHotTrack,
			FileMenuButtonActive
        }

                #endregion //AppearanceIds
        #region RibbonTabOperation

        /// <summary>
        /// Lists kinds of ribbon targets, from the file or system menu through top toolbar tools,
        /// the selected tab, groups and their launchers to bottom toolbar tools and tab item tools.
        /// </summary>
        private enum RibbonTabOperation
        {
            FileOrSystemMenu,
            TopQatTool,
            SelectedTab,
            GroupOnSelectedTab,
            RibbonGroupTool,
            DialogBoxLauncherInGroup,
            BottomQatTool,
            TabItemTool,
        }

        #endregion //RibbonTabOperation
        #region RibbonMetricsFlags

        /// <summary>
        /// Members are not one bit each: many are combinations, and several share one value.
        /// StyleChanged, TabStyle, MinTabWidth and others all equal 0x02000002, and
        /// AutoCollapseState equals RibbonContainerResized. Tests on these values match every name
        /// with the same bits, and ToString gives back only one of the equal names.
        /// </summary>
        [Flags]
        internal enum RibbonMetricsFlags
        {
            AppStyling                              = 0x00000001,
            StyleChanged                            = 0x02000002,
            ImageSize                               = 0x00000004,
            ToolbarManagerAppearanceFont            = 0x00000008,
            RibbonGroupToolAppearanceFont           = 0x00000010,
            ApplicationMenuVisibility               = 0x00000020,
            ApplicationMenuButtonSize               = 0x00000040,
            TabFontChanged                          = 0x00000080,
            GroupBorderStyle                        = 0x02000103,
            TabStyleChanged                         = 0x02000202,
            GroupCaptionAppearance                  = 0x00000400,
            RibbonContainerResized                  = 0x00000800,
            RibbonMinimizedChanged                  = 0x00001000,
            RibbonCaptionChanged                    = 0x00102000,
            QatLocationChanged                      = 0x00004000,
            QatSizeChanged                          = 0x0228080E,
            DockWithinContainer                     = 0x00100000,
            UserPreferenceChanged                   = 0x00200000,
            MdiChildMaximizedState                  = 0x00400000,
            ContextualTabGroupVisibility            = 0x00800000,
            TabVisibility                           = 0x01000000,
            RibbonVisibility                        = 0x02000000,
            /// <summary>
            /// -1 has every bit set, so a HasFlag or mask test against AllMetrics succeeds for
            /// every member.
            /// </summary>
            AllMetrics                              = -1,
            TabStyle                                = 0x02000002,
            MinTabWidth                             = 0x02000002,
            DefaultGroupCaptionSize                 = 0x0220040F,
            TabItemAreaHeight                       = 0x00000084,
            DialogBoxLauncherStyle                  = 0x02000002,
            DialogBoxLauncherSize                   = 0x02000002,
            CaptionAreaHeight                       = 0x02F868EE,
            GroupToolAreaHeight                     = 0x0020001C,
            MaxAvailableTabAreaSize                 = 0x01601820,
            TabAreaHeight                           = 0x0320179F,
            RibbonHeight                            = 0x02F86FFF,
            TabPageBorderStyle                      = 0x02000202,
            TabItemAreaHorizontalInset              = 0x02000202,
            TabPageVerticalOverlap                  = 0x02000202,
            TabPageHeight                           = 0x0220071F,
            FormCaptionButtonStyle                  = 0x02000002,
            DefaultGroupCaptionHeightWithBorders    = 0x0220050F,
            CollapsedRibbonGroupButtonStyle         = 0x02000002,
            QatBottomAreaBorderStyle                = 0x02000002,
            QatBottomAreaHeight                     = 0x0228480E,
            QatBottomAreaWidthAvailable             = 0x02000802,
            QatTopAreaWidthAvailable                = 0x02B8082E,
            ContextualTabGroupCaptionVisibility     = 0x01601820,
            QatCustomizeToolWidth                   = 0x02000002,
            MinimumTabItemExtent                    = 0x03000002,
            AutoCollapseState                       = 0x00000800,
            TabItemToolbarAvailableWidth            = 0x010008E0,
        }

        #endregion //RibbonMetricsFlags
                #region TabManagerChangeType

        /// <summary>
        /// Flags that describe which changes were made to the tab manager.
        /// </summary>
        [ Flags ]
        internal enum TabManagerChangeType
        {
			/// <summary>
			/// No changes to the tabs.
			/// </summary>
			None = 0,
			/// <summary>
			/// The tab collection has changed.
			/// </summary>
			Collection = 0x00000001,
			/// <summary>
			/// All metrics should be dirtied.
			/// </summary>
			AllMetrics = 0x00000002,
			/// <summary>
			/// The tab items should be invalidated.
			/// </summary>
			Invalidate = 0x00000004,
			/// <summary>
			/// Dirty metrics related to the tab font.
			/// </summary>
			Font	   = 0x00000008
        }

        #endregion //TabManagerChangeType
        #endregion //Miscellaneous
    #endregion //Nested Data Structures
    }
}
