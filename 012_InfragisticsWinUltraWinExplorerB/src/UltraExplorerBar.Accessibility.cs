/*
 * Exposes the explorer bar and its parts to accessibility clients and UI Automation, and holds the
 * static event keys, constants and application settings type for the control. The MSAA accessible
 * object presents groups, items, navigation pane parts and scroll buttons as one flat, indexed
 * child list. GetChild walks that list by subtracting each section's size from the index, and
 * GetChildCount sums sizes for each style. Small accessible objects for the navigation pane
 * splitter bar and quick customize button chain keyboard navigation between neighbours. The UIA
 * provider stub orders navigation pane parts as siblings, handing each part's stub to the next or
 * previous one in a fixed sequence.
 */
namespace Infragistics.Win.UltraWinExplorerBar
{
    using System;
    using System.Windows.Automation;
    using System.Windows.Automation.Provider;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Configuration;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;

    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    using Infragistics.Win;
	using Infragistics.Win.UltraWinScrollBar;
	using Infragistics.Win.Touch;
    using Infragistics.Win.UIAutomation.Stubs;
    	using Infragistics.Win.Notifications;

    public partial class UltraExplorerBar : UltraControlBase, 
        Infragistics.Shared.IUltraLicensedComponent, IImageListProvider, ISupportInitialize, 
        ICodeDomSerializableEX, ICodeDomSerializable, ISelectionManager, IItemContainer, IPersistComponentSettings,
        Infragistics.Win.Touch.IGestureConsumer,
        IValidatorClient,
        INotificationBadgeSettingsOwner
	{
		#region Private Members

		/// <summary>
		/// Timer intervals and scroll sizes shared by every instance; static readonly means each
		/// value is fixed once, when the type is initialized.
		/// </summary>
		private static readonly int DRAG_HOVER_TIMER_INTERVAL = 1000;
		private static readonly int DRAG_SCROLL_TIMER_INTERVAL = 150;
		internal static readonly int SCROLLBAR_SMALL_CHANGE = 16;
		internal static readonly int DEFAULT_NAVIGATION_CURRENT_GROUP_AREA_MIN_HEIGHT = 100;

		/// <summary>
		/// True only when the running runtime reports major version 1, read once from
		/// Environment.Version when the type is initialized.
		/// </summary>
		private static readonly bool IsClr1 = Environment.Version.Major == 1;

		// default values of the properties.
		//
		internal static readonly NavigationPaneExpansionMode defaultNavigationPaneExpansionMode = NavigationPaneExpansionMode.None;
		/// <summary>
		/// Default navigation pane state is Expanded, and the expansion threshold below defaults to
		/// zero.
		/// </summary>
		internal static readonly NavigationPaneExpandedState defaultNavigationPaneExpandedState = NavigationPaneExpandedState.Expanded;
		internal static readonly int defaultNavigationPaneExpansionThreshold = 0;

		/// <summary>
		/// Registry subkey path; the verbatim string keeps each backslash literal rather than as an
		/// escape.
		/// </summary>
		internal static readonly string REG_KEY = @"Software\Infragistics\UltraWinExplorerBar";

		/// <summary>
		/// OutlookGroupButtonMenu item identifer
		/// </summary>
		internal static readonly int MENUITEM_ID_BASE = 999900;

		/// <summary>
		/// OutlookGroupButtonMenu group item identifer
		/// </summary>
		internal static readonly int GROUP_MENUITEM_ID_BASE = 999000;

		/// <summary>
		/// OutlookGroupButtonMenu bumped group item identifer
		/// </summary>
		internal static readonly int BUMPED_GROUP_MENUITEM_ID_BASE = 998000;

		/// <summary>
		/// Default Height of drag scroll area
		/// </summary>
		internal static readonly int DRAG_SCROLL_AREA_HEIGHT = 16;

		#region EventWorkaround

		#region EVENT_***

		/// <summary>
		/// Each key is a bare new Object(), so only its reference identity tells one event apart
		/// from another, which is the form expected of keys for an EventHandlerList; two keys never
		/// compare equal even with the same name pattern.
		/// </summary>
		private static readonly Object EVENT_ACTIVEGROUPCHANGING			= new Object();
		private static readonly Object EVENT_ACTIVEGROUPCHANGED			    = new Object();
        private static readonly Object EVENT_ACTIVEITEMCHANGING             = new Object();
        private static readonly Object EVENT_ACTIVEITEMCHANGED              = new Object();
		private static readonly Object EVENT_CONTEXTMENUINITIALIZING		= new Object();
		private static readonly Object EVENT_GROUPADDING					= new Object();
		private static readonly Object EVENT_GROUPADDED						= new Object();
		private static readonly Object EVENT_GROUPCLICK						= new Object();
		private static readonly Object EVENT_GROUPCOLLAPSING				= new Object();
		private static readonly Object EVENT_GROUPCOLLAPSED				    = new Object();
		private static readonly Object EVENT_GROUPDRAGGING					= new Object();
		private static readonly Object EVENT_GROUPDRAGOVER					= new Object();
		private static readonly Object EVENT_GROUPDROPPED					= new Object();
		private static readonly Object EVENT_GROUPENTERINGEDITMODE		    = new Object();
		private static readonly Object EVENT_GROUPENTEREDEDITMODE			= new Object();
        private static readonly Object EVENT_GROUPEXITINGEDITMODE           = new Object();
        private static readonly Object EVENT_GROUPEXITEDEDITMODE            = new Object();
		private static readonly Object EVENT_GROUPEXPANDING				    = new Object();
		private static readonly Object EVENT_GROUPEXPANDED				    = new Object();
		private static readonly Object EVENT_GROUPREMOVING					= new Object();
		private static readonly Object EVENT_GROUPREMOVED					= new Object();
		private static readonly Object EVENT_ITEMADDING						= new Object();
		private static readonly Object EVENT_ITEMADDED						= new Object();
        private static readonly Object EVENT_ITEMCHECKSTATECHANGING         = new Object();
		private static readonly Object EVENT_ITEMCHECKSTATECHANGED			= new Object();
		private static readonly Object EVENT_ITEMCLICK						= new Object();
		private static readonly Object EVENT_ITEMDOUBLECLICK				= new Object();
		private static readonly Object EVENT_ITEMDRAGGING					= new Object();
		private static readonly Object EVENT_ITEMDRAGOVER					= new Object();
		private static readonly Object EVENT_ITEMDROPPED					= new Object();
		private static readonly Object EVENT_ITEMENTERINGEDITMODE			= new Object();
		private static readonly Object EVENT_ITEMENTEREDEDITMODE			= new Object();
		private static readonly Object EVENT_ITEMEXITINGEDITMODE			= new Object();
		private static readonly Object EVENT_ITEMEXITEDEDITMODE			    = new Object();
		private static readonly Object EVENT_ITEMREMOVING					= new Object();
		private static readonly Object EVENT_ITEMREMOVED					= new Object();
		private static readonly Object EVENT_SELECTEDGROUPCHANGING		    = new Object();
		private static readonly Object EVENT_SELECTEDGROUPCHANGED		    = new Object();
		/// <summary>
		/// Keys for editor keyboard events, built the same way as the event keys above, as distinct
		/// object references.
		/// </summary>
		private static readonly Object EDITOR_EVENT_KEYDOWN = new Object( );
		private static readonly Object EDITOR_EVENT_KEYPRESS = new Object( );
		private static readonly Object EDITOR_EVENT_KEYUP = new Object( );

		/// <summary>
		/// Navigation pane keys for the context menu, the options dialog and opening in a new
		/// window use lower-case object but are the same kind of distinct reference key.
		/// </summary>
		private static readonly object EVENT_NAVIGATIONCONTEXTMENUINITIALIZING = new object();
		private static readonly object EVENT_NAVIGATIONOPTIONSDIALOGDISPLAYING = new object();
		
		private static readonly object EVENT_OPENINNEWWINDOW = new object();

		/// <summary>
		/// Keys for the navigation pane's collapse, expand and flyout events, again told apart only
		/// by reference.
		/// </summary>
		private static readonly object EVENT_NAVIGATIONPANECOLLAPSED = new object();
		private static readonly object EVENT_NAVIGATIONPANECOLLAPSING = new object();
		private static readonly object EVENT_NAVIGATIONPANEEXPANDED = new object();
		private static readonly object EVENT_NAVIGATIONPANEEXPANDING = new object();
		private static readonly object EVENT_NAVIGATIONPANEFLYOUTCLOSED = new object();
		private static readonly object EVENT_NAVIGATIONPANEFLYOUTDISPLAYING = new object();
		private static readonly object EVENT_NAVIGATIONPANEFLYOUTDISPLAYED = new object();
		private static readonly object EVENT_NAVIGATIONPANEFLYOUTRESIZING = new object();
		private static readonly object EVENT_NAVIGATIONPANEFLYOUTRESIZED = new object();
		#endregion //EVENT_***

		#endregion //EventWorkaround

		#endregion //Private Members

        #region ExplorerBarAccessibleObject
        /// <summary>
        /// The accessible object used for AccessibleName/Description.
        /// </summary>
        protected class ExplorerBarAccessibleObject : UltraControlAccessibleObject
        {
            /// <summary>
            /// The control passed in at construction, kept so the overrides below can read its
            /// style, groups, focus and element tree directly.
            /// </summary>
            private UltraExplorerBar explorerBar;

            /// <summary>
            /// Initializes an instance of the ExplorerBarAccessibleObject.
            /// </summary>
            /// <param name="explorerBar"></param>
            public ExplorerBarAccessibleObject(UltraExplorerBar explorerBar)
                : base(explorerBar)
            {
                // Stores the same control that the base constructor receives as its owner.
                this.explorerBar = explorerBar;
            }

            /// <summary>
            /// Gets the location and size of the object.
            /// </summary>
            public override Rectangle Bounds
            {
                get
                {
                    // Returns the base bounds unchanged; State below treats an empty rectangle
                    // here as offscreen.
                    Rectangle bounds = base.Bounds;

                    return bounds;
                }
            }

            /// <summary>
            /// Gets a new accessible object for the child at the specified index.
            /// </summary>
            /// <param name="index">The index of the child accessible object to retrieve.</param>
            /// <returns>The new <see cref="AccessibleObject"/> for the child.</returns>
            public override AccessibleObject GetChild(int index)
            {
                // Any index below zero or at or past GetChildCount returns null before any
                // collection is touched, so the lookups below only see indices the count allows.
                if (index < 0 || index >= this.GetChildCount())
                    return null;

                // get the navigation pane accessibility objects.
                // in the navigation pane the children are, in order: the header of the selected
                // group, the visible items of the selected group, the splitter bar, the visible
                // groups and the quick customize button.
                var explorerBar = this.ExplorerBar;
                // Navigation pane ordering, traced with 3 visible items in the selected group and
                // 4 visible groups: 0 is the header, 1 to 3 are items, 4 is the splitter, 5 to 8
                // are groups, 9 is the quick customize button. Each section decrements or
                // subtracts its size so the index becomes relative to the next section.
                if (explorerBar.Style == UltraExplorerBarStyle.OutlookNavigationPane)
                {
                    if (index == 0)
                        return explorerBar.SelectedGroup.NavigationPaneHeaderAccesibleObject;
                    // Skips past the header slot so index now counts from the first visible item
                    // of the selected group.
                    index--;

                    if (index < explorerBar.SelectedGroup.VisibleItems.Count)
                    {
                        return explorerBar.SelectedGroup.VisibleItems[index].AccessibilityObject;
                    }
                    else
                    {
                        // The index lies past every item, so it is reduced by the item count; for
                        // index 4 with 3 items this leaves 0 after the header step, selecting the
                        // splitter.
                        index -= explorerBar.SelectedGroup.VisibleItems.Count;
                    }

                    if (index == 0)
                        return explorerBar.SplitterBarAccessibleObject;
                    index--;

                    if (index < explorerBar.VisibleGroups.Count)
                    {
                        // Groups up to the last one shown with a header get their group accessible
                        // object; groups after it sit in the overflow area and get their overflow
                        // button object instead.
                        UltraExplorerBarGroup lastNavPaneGroup = explorerBar.GetLastNavigationGroupWithHeader();
                        // With no header group the bound is -1, so every visible group index is
                        // greater and each group returns its overflow button object.
                        int lastNavPaneGroupIndex = lastNavPaneGroup != null ? lastNavPaneGroup.VisibleIndex : -1;
                        // Example: last header group at visible index 1, relative index 3 gives
                        // the overflow button of VisibleGroups[3], while index 1 gives the group
                        // object itself.
                        if (index <= lastNavPaneGroupIndex)
                            return explorerBar.VisibleGroups[index].AccessibilityObject;
                        else
                            return explorerBar.VisibleGroups[index].OverflowButtonAccesibleObject;
                    }
                    else
                    {
                        // Past every group, the index is shifted so 0 now means the quick
                        // customize button.
                        index -= explorerBar.VisibleGroups.Count;
                    }

                    if (index == 0)
                        return explorerBar.QuickCustomizeButtonAccessibleObject;
                    // After the quick customize slot the index falls through to the base children
                    // and scroll parts below.
                    index--;
                }
                else
                {
                    // Other styles list each visible group followed, when the group is expanded,
                    // by its visible items. Example: group A expanded with 2 items and group B
                    // collapsed gives 0 for A, 1 and 2 for A's items, 3 for B.
                    UltraExplorerBarGroup g = null;
                    // Only walks the groups when the index lies inside the group and item section;
                    // otherwise it is made relative to what follows.
                    if (index < this.GetVisibleGroupAndItemCount())
                    {
                        for (int i = 0; i < explorerBar.VisibleGroups.Count; i++)
                        {
                            g = explorerBar.VisibleGroups[i];
                            if (index == 0)
                            {
                                return g.AccessibilityObject;
                            }

                            // Moves past the group's own slot before looking at its items.
                            index--;
                            // Collapsed groups contribute only their own slot, so their items are
                            // never reached by index.
                            if (g.ExpandedResolved)
                            {
                                if (index < g.VisibleItems.Count)
                                {
                                    return g.VisibleItems[index].AccessibilityObject;
                                }
                                else
                                {
                                    // The index is beyond this group's items, so it is reduced by
                                    // their count and the loop moves to the next group.
                                    index -= g.VisibleItems.Count;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Subtracts the whole group and item section so index 0 now refers to the
                        // first base child.
                        index -= this.GetVisibleGroupAndItemCount();
                    }
                }

                // Children reported by the base accessible object come after the groups and items
                // and before the scroll parts.
                if (index < base.GetChildCount())
                {
                    return base.GetChild(index);
                }

                // Makes the index relative to the style-specific scroll parts that end the list.
                index -= base.GetChildCount();
                int scrollButtonCount = 0;

                // Reads the style field directly rather than the Style property used elsewhere in
                // this method.
                switch (explorerBar.style)
                {
                    case UltraExplorerBarStyle.ExplorerBar:
                        // The explorer bar style adds one scroll bar child, present only when a
                        // ScrollBarUIElement exists somewhere under the control's element.
                        if (explorerBar.UIElement.GetDescendant(typeof(UltraWinScrollBar.ScrollBarUIElement)) != null)
                        {
                            if (index == 0)
                            {
                                return explorerBar.ScrollBarAccessibleObject;
                            }

                            // Index was past the scroll bar slot; it is decremented and the method
                            // ends with null below.
                            index--;
                        }
                        break;
                    case UltraExplorerBarStyle.Listbar:
                        {
                            // The list bar style counts the scroll buttons that are direct
                            // children of the selected group's item area, from zero to however
                            // many exist.
                            scrollButtonCount = this.GetListBarStyleScrollButtonCount();
                            if (index < scrollButtonCount)
                            {
                                // Cast to ItemAreaInnerUIElement; a scroll button count above zero
                                // means the helper already found this element under the selected
                                // group.
                                ItemAreaInnerUIElement itemAreaInnerElement = (ItemAreaInnerUIElement)explorerBar.SelectedGroup.UIElement.GetDescendant(typeof(ItemAreaInnerUIElement));
                                ListbarScrollButtonUIElement scrollButtonElement = null;
                                switch (index)
                                {
                                    case 0:
                                        // With one scroll button it is returned for index 0
                                        // whatever its direction, taken as the first matching
                                        // descendant.
                                        if (scrollButtonCount == 1)
                                        {
                                            scrollButtonElement = (ListbarScrollButtonUIElement)itemAreaInnerElement.GetDescendant(typeof(ListbarScrollButtonUIElement));
                                        }
                                        else
                                        {
                                            // With two buttons, index 0 means the Up button; the
                                            // loop stops on Up, otherwise the last scroll button
                                            // seen stays selected.
                                            foreach (UIElement elem in itemAreaInnerElement.ChildElements)
                                            {
                                                if (elem is ListbarScrollButtonUIElement)
                                                {
                                                    scrollButtonElement = elem as ListbarScrollButtonUIElement;

                                                    if (scrollButtonElement.ScrollButtonType == System.Windows.Forms.ScrollButton.Up)
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    // Index 1 means the Down button, found the same way by
                                    // stopping on the first Down button among the item area's
                                    // children.
                                    case 1:
                                        foreach (UIElement elem in itemAreaInnerElement.ChildElements)
                                        {
                                            if (elem is ListbarScrollButtonUIElement)
                                            {
                                                scrollButtonElement = elem as ListbarScrollButtonUIElement;

                                                if (scrollButtonElement.ScrollButtonType == System.Windows.Forms.ScrollButton.Down)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                        break;
                                }

                                // Returns the button's accessibility instance, or null when no
                                // scroll button element was found.
                                if (scrollButtonElement != null)
                                    return scrollButtonElement.AccessibilityInstance;
                                else
                                    return null;
                            }
                            else
                            {
                                // Past the list bar scroll buttons, nothing else follows, so the
                                // method returns null after the switch.
                                index -= scrollButtonCount;
                            }
                        }
                        break;
                    // The toolbox style reports two scroll buttons only when the control has at
                    // least one group, counted from Groups rather than VisibleGroups.
                    case UltraExplorerBarStyle.Toolbox:
                        {
                            // Only show the Scroll Buttons if there are any groups visible
                            if (explorerBar.Groups.Count > 0)
                            {
                                scrollButtonCount = 2;
                            }

                            if (index < scrollButtonCount)
                            {
                                ListbarScrollButtonUIElement scrollButton = null;

                                switch (index)
                                {
                                    case 0:
                                        // Index 0 is the first scroll button under the selected
                                        // group's element, skipped when that group has no element
                                        // yet.
                                        if ( explorerBar.SelectedGroup.UIElement != null)
                                                scrollButton = (ListbarScrollButtonUIElement)explorerBar.SelectedGroup.UIElement.GetDescendant(typeof(ListbarScrollButtonUIElement));
                                        break;
                                    case 1:
                                        // Index 1 depends on the selected group's position: for
                                        // the last visible group the button is a direct child of
                                        // the control's element, and the loop keeps the last match
                                        // because it never breaks.
                                        if (explorerBar.IsLastVisibleGroup(explorerBar.SelectedGroup))
                                        {
                                            foreach (UIElement elem in explorerBar.UIElement.ChildElements)
                                            {
                                                if (elem is ListbarScrollButtonUIElement)
                                                {
                                                    scrollButton = elem as ListbarScrollButtonUIElement;                                                    
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Otherwise the second button belongs to the group
                                            // that follows the selected group in visible order, at
                                            // its visible index plus one.
                                            UltraExplorerBarGroup nextGroup = explorerBar.VisibleGroups[explorerBar.SelectedGroup.VisibleIndex + 1];
                                            scrollButton = (ListbarScrollButtonUIElement)nextGroup.UIElement.GetDescendant(typeof(ListbarScrollButtonUIElement));
                                        }
                                        break;
                                }

                                if (scrollButton != null)
                                    return scrollButton.AccessibilityInstance;
                                else
                                    return null;
                            }
                            else
                            {
                                index -= scrollButtonCount;
                            }
                        }
                        break;
                }

                // Any index past every section, or a style with no scroll parts, yields null.
                return null;
            }

            /// <summary>
            /// Gets the number of child objects for the accessible object.
            /// </summary>
            /// <returns>An integer object containing the number of child accessible objects belonging to the accessible object.</returns>
            public override int GetChildCount()
            {
                // Adds three fixed navigation pane parts when the style is the Outlook navigation
                // pane, then one per visible group, the visible items of qualifying expanded
                // groups, the base children and the scroll parts.
                int navPaneCount = (this.ExplorerBar.Style == UltraExplorerBarStyle.OutlookNavigationPane) ? 3 : 0;
                int scrollButtonCount = 0;
                switch (explorerBar.Style)
                {
                    case UltraExplorerBarStyle.ExplorerBar:
                        // One child for the scroll bar, only when a ScrollBarUIElement is present
                        // under the control's element.
                        if (explorerBar.UIElement.GetDescendant(typeof(UltraWinScrollBar.ScrollBarUIElement)) != null)
                            scrollButtonCount = 1;
                        break;
                    case UltraExplorerBarStyle.Listbar:
                        scrollButtonCount = this.GetListBarStyleScrollButtonCount();
                        break;
                    case UltraExplorerBarStyle.Toolbox:
                        // The toolbox style always counts two scroll buttons here, whatever the
                        // number of groups.
                        scrollButtonCount = 2;
                        break;
                }


                // Example: list bar style, two groups with the first expanded holding 4 items, no
                // base children and 2 scroll buttons gives 0 + 6 + 0 + 2 = 8.
                int totalCount = (navPaneCount + this.GetVisibleGroupAndItemCount()) + base.GetChildCount() + scrollButtonCount;
                return totalCount;
            }

            /// <summary>
            /// Gets the currently focused item within the accessible object.
            /// </summary>
            /// <returns>An <see cref="AccessibleObject"/> object that represents
            /// the currently focused item within the accessible object.</returns>
            public override AccessibleObject GetFocused()
            {
                // When the control has focus, the focused object is chosen in this order: the
                // active item, the active group, the quick customize button when active, else this
                // object; item and group delegate to their own GetFocused. Without focus the base
                // reports a focused child control.
                if (this.explorerBar.Focused == true)
                {
                    if (this.explorerBar.ActiveItem != null)
                        return this.explorerBar.ActiveItem.AccessibilityObject.GetFocused();
                    else if (this.explorerBar.ActiveGroup != null)
                        return this.explorerBar.ActiveGroup.AccessibilityObject.GetFocused();
                    else if (explorerBar.IsQuickCustomizeButtonActive)
                        return this.explorerBar.QuickCustomizeButtonAccessibleObject;
                    else
						return this;
                }
                else
                    return base.GetFocusedChildControl();
            }

            /// <summary>
            /// Gets the currently selected child of the accessible object.
            /// </summary>
            /// <returns>An <see cref="AccessibleObject"/> object that represents the current selected item.</returns>
            public override AccessibleObject GetSelected()
            {
                // Always reports no selected child.
                return null;
            }

            /// <summary>
            /// Gets the child object at the specified screen coordinates.
            /// </summary>
            /// <param name="x">Horizontal screen coordinate.</param>
            /// <param name="y">Vertical screen coordinate.</param>
            /// <returns>The <see cref="AccessibleObject"/> for the item with the specified location.</returns>
            /// <returns><b>null</b> if no valid child object is at the specified location.</returns>
            public override AccessibleObject HitTest(int x, int y)
            {
                // Converts the screen point to client coordinates, the space in which
                // ElementFromPoint works on the control's element tree.
                System.Drawing.Point cliendPnt = this.ExplorerBar.PointToClient(new System.Drawing.Point(x, y));

                UIElement element = this.ExplorerBar.UIElement.ElementFromPoint(cliendPnt, false);
                ListbarScrollButtonUIElement scrollButton = null;

                // Scroll buttons are tested first: a hit on the button element or on anything
                // nested inside one returns that button's accessibility instance.
                if (element != null)
                {
                    if (element is ListbarScrollButtonUIElement)
                        scrollButton = element as ListbarScrollButtonUIElement;
                    else
                        scrollButton = (ListbarScrollButtonUIElement)element.GetAncestor( typeof(ListbarScrollButtonUIElement) );

                    if (scrollButton != null)
                        return scrollButton.AccessibilityInstance;
                }

                // A base result other than this object, such as a child or null, is returned as
                // is.
                AccessibleObject o = base.HitTest(x, y);                
                if (o != this) 
                    return o;

                // When the base only found the control itself, the element tree's own HitTest runs
                // with the original screen coordinates; a missing element gives null.
                UIElement elem = this.explorerBar.UIElement;
                if (elem == null) 
                    return null;

                return elem.HitTest(x, y);                
            }

            /// <summary>
            /// Navigates to another accessible object.
            /// </summary>
            /// <param name="navdir">One of the <see cref="AccessibleNavigation"/> values.</param>
            /// <returns>An AccessibleObject object.</returns>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                // Adds nothing to the base navigation.
                return base.Navigate(navdir);
            }

            /// <summary>
            /// Gets the role of this accessible object.
            /// </summary>
            public override AccessibleRole Role
            {
                get
                {
                    // An explicitly set AccessibleRole on the control wins through the base; only
                    // the Default role is reported as Outline.
                    if (this.ExplorerBar.AccessibleRole != AccessibleRole.Default)
                        return base.Role;

                    return AccessibleRole.Outline;
                }
            }

            /// <summary>
            /// Gets the state of this accessible object.
            /// </summary>
            public override AccessibleStates State
            {
                get
                {
                    // A disabled control reports only Unavailable; an enabled visible one adds
                    // Focusable when focus is accepted and Focused when it holds focus; an enabled
                    // hidden one reports Invisible. Offscreen is added in every case when the
                    // bounds are empty.
                    AccessibleStates states = AccessibleStates.None;

                    if (!this.ExplorerBar.Enabled)
                        states |= AccessibleStates.Unavailable;
                    else
                    {
                        if (this.ExplorerBar.Visible)
                        {
                            if (this.ExplorerBar.AcceptsFocusResolved)
                                states |= AccessibleStates.Focusable;

                            if (this.ExplorerBar.Focused)
                                states |= AccessibleStates.Focused;
                        }
                        else
                            states |= AccessibleStates.Invisible;
                    }

                    if (this.Bounds.IsEmpty)
                        states |= AccessibleStates.Offscreen;

                    return states;
                }
            }

            /// <summary>
            /// Returns the ExplorerBar instance being referenced by this <see cref="AccessibleObject"/>
            /// </summary>
            public UltraExplorerBar ExplorerBar
            {
                // Returns the control given at construction.
                get { return this.explorerBar; }
            }

            /// <summary>
            /// Counts one per visible group plus the visible items of each expanded group whose
            /// resolved style is not ControlContainer. Example: three visible groups, one expanded
            /// with 5 items and one expanded ControlContainer group with 4 items gives 3 + 5 = 8.
            /// </summary>
            private int GetVisibleGroupAndItemCount()
            {
                int total = 0;
                GroupArrayList visibleGroups = this.ExplorerBar.VisibleGroups;
                UltraExplorerBarGroup g = null;		
                for (int i = 0; i < visibleGroups.Count; i++)
                {
                    g = visibleGroups[i];
                    total++;
                    if (g.ExpandedResolved && g.SettingsResolved.Style != GroupStyle.ControlContainer)
                        total += g.VisibleItems.Count;
                }
                return total;
            }

            /// <summary>
            /// Returns zero for any style but the list bar, and zero when there is no selected
            /// group, group element or item area; otherwise counts the scroll buttons that are
            /// direct children of the item area.
            /// </summary>
            private int GetListBarStyleScrollButtonCount()
            {
                if (explorerBar.Style != UltraExplorerBarStyle.Listbar)
                    return 0;

                int scrollButtonCount = 0;
                // A null selected group yields a null element, so the count stays zero instead of
                // failing.
                GroupUIElement groupElement = explorerBar.SelectedGroup != null ? explorerBar.SelectedGroup.UIElement : null;
                if (groupElement != null)
                {
                    ItemAreaInnerUIElement itemAreaInnerElement = groupElement.GetDescendant(typeof(ItemAreaInnerUIElement)) as ItemAreaInnerUIElement;
                    if (itemAreaInnerElement != null)
                    {
                        foreach (UIElement elem in itemAreaInnerElement.ChildElements)
                        {
                            if (elem is ListbarScrollButtonUIElement)
                            {
                                scrollButtonCount++;
                            }
                        }
                    }
                }

                return scrollButtonCount;
            }
        }
        #endregion ExplorerBarAccessibleObject

        #region NavigationQuickCustomizeButtonAccessibleObject
        /// <summary>
        /// Accessible object for the NavigationOverflowQuickCustomizeButton
        /// </summary>
        protected class NavigationQuickCustomizeButtonAccessibleObject : UIElementAccessibleObject
        {
            /// <summary>
            /// The quick customize button's element; its Control is read to reach the owning
            /// explorer bar.
            /// </summary>
            private UIElement element;

            /// <summary>
            /// Initializes the accessible object
            /// </summary>
            /// <param name="element"></param>
            public NavigationQuickCustomizeButtonAccessibleObject(UIElement element)
                : base(element, AccessibleRole.PushButton, "Configure Buttons")
            {
                // The base receives the PushButton role and a fixed name, so this object only adds
                // action, navigation and state.
                this.element = element;
            }

            /// <summary>
            /// Performs the default action of the button element
            /// </summary>
            public override string DefaultAction
            {
                get
                {
                    // The default action text comes from the shared string resources under the
                    // DefaultAction_Press key.
                    return Infragistics.Shared.SR.GetString("DefaultAction_Press");
                }
            }

            /// <summary>
            /// Activates the button
            /// </summary>
            public override void DoDefaultAction()
            {
                // The direct cast throws InvalidCastException if the element's control is not an
                // explorer bar; the action opens the overflow area's quick customize menu.
                UltraExplorerBar explorerBar = (UltraExplorerBar)this.element.Control;

                explorerBar.ShowNavigationOverflowButtonAreaQuickCustomizeMenu();
            }

            /// <summary>
            /// Navigates to another accessible object.
            /// </summary>
            /// <param name="navdir"></param>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                // Up goes to the object above the overflow area; Previous first tries the
                // neighbour on the left and falls back to the same object above when there is
                // none; other directions use the base.
                AccessibleObject accessibleObject = null;
                switch (navdir)
                {
                    case AccessibleNavigation.Up:
                        accessibleObject = ((UltraExplorerBar)this.element.Control).GetAccessibleObjectAboveOverflowArea();
                        break;
                    case AccessibleNavigation.Previous:
                        accessibleObject = base.Navigate(AccessibleNavigation.Left);
                        if (accessibleObject == null)
                        {
                            accessibleObject = ((UltraExplorerBar)this.element.Control).GetAccessibleObjectAboveOverflowArea();
                        }
                        break;
                    default:
                        accessibleObject = base.Navigate(navdir);
                        break;
                }

                return accessibleObject;
            }

            /// <summary>
            /// Gets the state of this accessible object.
            /// </summary>
            public override AccessibleStates State
            {
                get
                {
                    // Returns no state at all when the element's control is not an explorer bar,
                    // because the as cast yields null there.
                    AccessibleStates state = AccessibleStates.None;

                    UltraExplorerBar explorerBar = this.element.Control as UltraExplorerBar;
                    if (explorerBar == null)
                        return state;

                    // Focusable follows the control's resolved focus setting; HotTracked follows
                    // the mouse being over the button.
                    if (explorerBar.AcceptsFocusResolved)
                        state |= AccessibleStates.Focusable;

                    // The direct cast assumes the element is the overflow quick customize button
                    // element and throws otherwise.
                    NavigationOverflowQuickCustomizeButtonUIElement quickCustomizeButtonElement = (NavigationOverflowQuickCustomizeButtonUIElement)this.element;
                    if (quickCustomizeButtonElement.IsMouseOver)
                        state |= AccessibleStates.HotTracked;

                    // Focused is reported only when the control holds focus and the quick
                    // customize button is the active part.
                    if (explorerBar.Focused && explorerBar.IsQuickCustomizeButtonActive)
                        state |= AccessibleStates.Focused;

                    // Empty bounds mark the button offscreen, as for the control's own accessible
                    // object.
                    if (this.Bounds.IsEmpty)
                        state |= AccessibleStates.Offscreen;

                    return state;
                }
            }
        }
        #endregion NavigationQuickCustomizeButtonAccessibleObject

        #region NavigationSplitterBarAccessibleObject
        /// <summary>
        /// The accessible object for the SplitterBarElement
        /// </summary>
        protected class NavigationSplitterBarAccessibleObject : UIElementAccessibleObject
        {
            /// <summary>
            /// The splitter bar's element, read in Navigate to reach the owning explorer bar.
            /// </summary>
            private UIElement element;
            /// <summary>
            /// Initializes the accessible object
            /// </summary>
            /// <param name="element"></param>
            public NavigationSplitterBarAccessibleObject(UIElement element)
                : base(element, AccessibleRole.PushButton, "Splitter Bar")
            {
                // The base receives the PushButton role and a fixed name, so this object adds only
                // its navigation.
                this.element = element;
            }

            /// <summary>
            /// Gets the default action for this accessible object.
            /// </summary>
            public override string DefaultAction
            {
                get
                {
                    // Returning null advertises no default action for the splitter bar.
                    return null;
                }
            }


            /// <summary>
            /// Navigates to another accessible object.
            /// </summary>
            /// <param name="navdir">One of the <see cref="AccessibleNavigation"/> values.</param>
            /// <returns>An <see cref="AccessibleObject"/> object that represents the result of the navigation.</returns>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                // Up and Previous lead to the last visible item of the selected group, or null
                // when there is no selected group or it has no visible items.
                AccessibleObject accessibleObject = null;
                UltraExplorerBar explorerBar = (UltraExplorerBar)this.element.Control;
                switch (navdir)
                {
                    case AccessibleNavigation.Up:
                    case AccessibleNavigation.Previous:
                        if ( explorerBar.SelectedGroup != null && explorerBar.SelectedGroup.VisibleItems.Count > 0)
                        {
                            accessibleObject = explorerBar.SelectedGroup.VisibleItems[explorerBar.SelectedGroup.VisibleItems.Count - 1].AccessibilityObject;
                        }

                        break;

                    case AccessibleNavigation.Down:
                    case AccessibleNavigation.Next:
                        // Down and Next lead to the first visible group, or to null when no group
                        // is visible.
                        if (explorerBar.VisibleGroups.Count > 0)
                        {
                            // Check the number of un-bumped groups. If there are any
                            // return the 1st visible group. Otherwise return the
                            // flyout button.
                            //
                            if (explorerBar.Metrics.NavigationPane.NavigationGroupHeaderCount > 0)
                            {
                                // With at least one group header shown in the navigation area, the
                                // first group's own object is the target; with none, every group
                                // is in the overflow area, so its overflow button is used.
                                accessibleObject = explorerBar.VisibleGroups[0].AccessibilityObject;
                            }
                            else
                            {
                                accessibleObject = explorerBar.VisibleGroups[0].OverflowButtonAccesibleObject;
                            }
                        }
                        break;

                    default:
                        accessibleObject = base.Navigate(navdir);
                        break;
                }

                return accessibleObject;
            }
        }
        #endregion NavigationSplitterBarAccessibleObject

        #region UltraExplorerBarApplicationSettings
        /// <summary>
        /// Application settings class specific to the UltraExplorerBar Control.
        /// </summary>
        [SettingsGroupName("Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar")]

        public class UltraExplorerBarApplicationSettings : UltraApplicationSettingsBase
        {
            /// <summary>
            /// Initializes a new instance of the UltraExplorerBarApplicationSettings class.
            /// </summary>
            /// <param name="owner">The owner of these settings.</param>
            /// <param name="settingsKey">The application-scoped unique key under which these settings will be saved.</param>
            public UltraExplorerBarApplicationSettings(System.ComponentModel.IComponent owner, string settingsKey) : base (owner, settingsKey)
            {
            }

            /// <summary>
            /// The binary representation of an ExplorerBar.
            /// </summary>
            [UserScopedSetting]
            public byte[] BinaryData
            {
                // Values are stored in the settings indexer under the property name; the cast
                // yields null when nothing has been saved.
                get { return (byte[])this["BinaryData"]; }
                set { this["BinaryData"] = value; }
            }

            /// <summary>
            /// The xml representation of an ExplorerBar.
            /// </summary>
            [UserScopedSetting]
            public string XmlData
            {
                // Same storage as BinaryData, keyed by its own name and scoped per user through
                // UserScopedSetting.
                get { return (string)this["XmlData"]; }
                set { this["XmlData"] = value; }
            }
        } 
        #endregion UltraExplorerBarApplicationSettings

        #region UltraExplorerBarUIAProviderStub
        /// <summary>
        /// UIA provider stub for <see cref="UltraExplorerBar"/>.
        /// </summary>
        protected internal partial class UltraExplorerBarUIAProviderStub : UltraControlUIAProviderStub
        {
            #region Private Members

            /// <summary>
            /// UIA stubs for the navigation pane parts: splitter bar, overflow button area,
            /// configure buttons, expansion button and collapsed group area.
            /// </summary>
            private UltraExplorerBar.NavigationSplitterBarUiaProviderStub navigationSplitterBarUiaProviderStub;
            private UltraExplorerBar.NavigationOverflowButtonAreaUiaProviderStub navigationOverflowButtonAreaUiaProviderStub;
            private UltraExplorerBar.ConfigureButtonsUiaProviderStub configureButtonsUiaProviderStub;
            private UltraExplorerBar.NavigationPaneExpansionButtonUiaProviderStub navigationPaneExpansionButtonUiaProviderStub;
            private UltraExplorerBar.NavigationPaneCollapsedGroupAreaUiaProviderStub navigationPaneCollapsedGroupAreaUiaProviderStub;

            #endregion //Private Members

            #region Constructors

            /// <summary>
            /// Initializes a new instance of the <see cref="UltraExplorerBarUIAProviderStub" /> class.
            /// </summary>
            /// <param name="ultraExplorerBar">The context.</param>
            public UltraExplorerBarUIAProviderStub(UltraExplorerBar ultraExplorerBar)
                : base(ultraExplorerBar)
            {
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="UltraExplorerBarUIAProviderStub" /> class.
            /// </summary>
            /// <param name="ultraExplorerBar">The control.</param>
            /// <param name="controlElement">The control element.</param>
            public UltraExplorerBarUIAProviderStub(UltraExplorerBar ultraExplorerBar, IUltraControlElement controlElement)
                : base(ultraExplorerBar, controlElement)
            {
            }

            #endregion //Constructors

            #region Properties

            /// <summary>
            /// Gets the ultra explorer bar user control.
            /// </summary>
            /// <value>The ultra explorer bar user control.</value>
            public UltraExplorerBar ExplorerBar
            {
                // Null whenever the context is not an explorer bar, because of the as cast.
                get { return this.Context as UltraExplorerBar; }
            }

            #endregion //Properties

            #region Methods

            #region ElementProviderFromPoint

            /// <summary>
            /// Returns the element that is displayed closest to the specified point.
            /// </summary>
            /// <param name="clientPoint">Client coordinates</param>
            /// <returns>An IRawElementProviderFragment object representing the lowest-level item that occupies the point specified.</returns>
            public override IRawElementProviderFragment ElementProviderFromPoint(System.Drawing.Point clientPoint)
            {
                // Passes the base result through unchanged, null included.
                IRawElementProviderFragment fragment = base.ElementProviderFromPoint(clientPoint);
                if (fragment == null)
                    return null;

                return fragment;
            } 
            #endregion //ElementProviderFromPoint

            #region GetControlType

            /// <summary>
            /// Returns the control type for the current stub.
            /// </summary>
            /// <returns></returns>
            public override ControlType GetControlType()
            {
                // Reports the generic Custom control type to UI Automation.
                return ControlType.Custom;
            }
            #endregion //GetControlType

            #region GetFirstChild

            /// <summary>
            /// Gets the first child object of this element that can be controlled.
            /// </summary>
            public override IRawElementProviderFragment GetFirstChild()
            {
                // In navigation pane style the first child is the expansion button when it is
                // visible, else the collapsed group area; other styles start with the groups
                // collection.
                if (this.ExplorerBar.IsOutlookNavigationPaneStyle)
                {
                    if (this.ExplorerBar.NavigationPaneExpansionButtonVisibleResolved)
                        return this.GetNavigationPaneExpansionButtonProviderStub().Provider;

                    return this.GetNavigationPaneCollapsedGroupAreaUiaProviderStub().Provider;
                }

                return this.GetGroupsCollectionProvider();
            }

            /// <summary>
            /// Gets the last child object of this element that can be controlled.
            /// </summary>
            public override IRawElementProviderFragment GetLastChild()
            {
                // In navigation pane style the last child is the overflow button area when
                // visible, else the groups collection when any group exists, else the splitter
                // bar; other styles end with the groups collection.
                if (this.ExplorerBar.IsOutlookNavigationPaneStyle)
                {
                    if (this.ExplorerBar.NavigationOverflowButtonAreaVisible)
                        return this.GetNavigationOverflowButtonAreaUiaProviderStub().Provider;

                    if (this.ExplorerBar.Groups.Count > 0)
                        return this.GetGroupsCollectionProvider();

                    return this.GetNavigationSplitterBarProviderStub().Provider;
                }

                return this.GetGroupsCollectionProvider();
            }
            #endregion //GetFirstChild

            #region GetIsKeyboardFocusable

            /// <summary>
            /// Returns true if the element is able to contain the keyboard focus.
            /// </summary>
            protected override bool GetIsKeyboardFocusable()
            {
                // The control always reports that it can take keyboard focus.
                return true;
            } 
            #endregion //GetIsKeyboardFocusable

            #region NavigateChildren

            /// <summary>
            /// Returns the next or previous child of the parent provider stub. This only gets called for child stubs 
            /// created at runtime (i.e. GetLastChild and GetFirstChild return a stub whose parent is this provider 
            /// stub).
            /// </summary>
            /// <param name="childStub">The stub of the current child.</param>
            /// <param name="forward">True for Next child, false for Previous child.</param>
            public override IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
            {
                // The children manipulated by this stub are in the following order:
                // ExpansionButton       SelectorArea/GroupArea
                // CollapsedGroupArea    NavigationOverflowButtonArea
                // GroupHeader           GroupsCollection
                // SplitterBar
                if (this.ExplorerBar.IsOutlookNavigationPaneStyle)
                {
                    // Forward order is expansion button, collapsed group area, selected group
                    // header when a group is selected, splitter bar, groups collection, then
                    // overflow button area when visible. Each block below recognises one kind of
                    // child stub with an as cast and returns its neighbour.
                    NavigationPaneExpansionButtonUiaProviderStub expansionButtonStub = childStub as NavigationPaneExpansionButtonUiaProviderStub;

                    if (expansionButtonStub != null)
                    {
                        // The expansion button is first: forward goes to the collapsed group area
                        // and backward gives null.
                        if (forward)
                            return this.GetNavigationPaneCollapsedGroupAreaUiaProviderStub().Provider;

                        return null;
                    }

                    NavigationPaneCollapsedGroupAreaUiaProviderStub collapsedGroupAreaStub = childStub as NavigationPaneCollapsedGroupAreaUiaProviderStub;

                    if (collapsedGroupAreaStub != null)
                    {
                        // Forward from the collapsed area goes to the selected group's header, or
                        // straight to the splitter bar when there are no groups or none is
                        // selected.
                        if (forward)
                        {
                            if (this.ExplorerBar.Groups.Count > 0 &&
                                this.ExplorerBar.SelectedGroup != null)
                                return this.ExplorerBar.SelectedGroup.GetSelectedGroupHeaderUiaProviderStub().Provider;

                            return this.GetNavigationSplitterBarProviderStub().Provider;
                        }
                        else if (this.ExplorerBar.NavigationPaneExpansionButtonVisibleResolved)
                        {
                            return this.GetNavigationPaneExpansionButtonProviderStub().Provider;
                        }
                        else
                        {
                            return null;
                        }
                    }

                    UltraExplorerBarGroup.SelectedGroupHeaderUiaProviderStub selectedGroupHeaderStub = childStub as UltraExplorerBarGroup.SelectedGroupHeaderUiaProviderStub;
                    if (selectedGroupHeaderStub != null)
                    {
                        // From the selected group header, forward is the splitter bar and backward
                        // is the collapsed group area.
                        if (forward)
                            return this.GetNavigationSplitterBarProviderStub().Provider;

                        return this.GetNavigationPaneCollapsedGroupAreaUiaProviderStub().Provider;
                    }

                    NavigationSplitterBarUiaProviderStub selectedSplitterBar = childStub as NavigationSplitterBarUiaProviderStub;

                    if (selectedSplitterBar != null)
                    {
                        // Forward from the splitter bar is always the groups collection.
                        if (forward)
                        {
                            return this.GetGroupsCollectionProvider();
                        }
                        else
                        {
                            // Backward from the splitter bar returns the selected group header, or
                            // the expansion button when no header applies and the button is
                            // visible, else null.
                            if (this.ExplorerBar.Groups.Count > 0 && this.ExplorerBar.SelectedGroup != null)
                                return this.ExplorerBar.SelectedGroup.GetSelectedGroupHeaderUiaProviderStub().Provider;

                            if (this.ExplorerBar.NavigationPaneExpansionButtonVisibleResolved)
                                return this.GetNavigationPaneExpansionButtonProviderStub().Provider;

                            return null;
                        }
                    }

                    UltraExplorerBarGroupsCollection.GroupsCollectionUiaProviderStub groupsCollectionUiaStub = childStub as UltraExplorerBarGroupsCollection.GroupsCollectionUiaProviderStub;

                    if (groupsCollectionUiaStub != null)
                    {
                        // Forward from the groups collection reaches the overflow button area only
                        // when visible; backward is always the splitter bar.
                        if (forward)
                        {
                            if (this.ExplorerBar.NavigationOverflowButtonAreaVisible)
                                return this.GetNavigationOverflowButtonAreaUiaProviderStub().Provider;

                            return null;
                        }

                        return this.GetNavigationSplitterBarProviderStub().Provider;
                    }


                    UltraExplorerBar.NavigationOverflowButtonAreaUiaProviderStub navigationOverflowButtonAreaUiaStub = childStub as UltraExplorerBar.NavigationOverflowButtonAreaUiaProviderStub;

                    if (navigationOverflowButtonAreaUiaStub != null)
                    {
                        // The overflow button area is last, so forward gives null.
                        if (forward)
                        {
                            return null;
                        }
                        else
                        {
                            // Backward from the overflow area skips the groups collection when
                            // there are no groups and returns the splitter bar.
                            if (this.ExplorerBar.Groups.Count <= 0)
                                return this.GetNavigationSplitterBarProviderStub().Provider;
                            return this.GetGroupsCollectionProvider();
                        }
                    }
                }
                else
                {
                    // Styles other than the navigation pane keep the base sibling order.
                    return base.NavigateChildren(childStub, forward);
                }

                // A child stub of a kind not matched above in navigation pane style also gets the
                // base answer.
                return base.NavigateChildren(childStub, forward); 
            }
            #endregion //NavigateChildren

            #endregion //Methods
        }
        #endregion UltraExplorerBarUIAProviderStub

		#region Base Class Overrides

		#region CreateUIAutomationProvider

		/// <summary>
		/// Creates the UI automation provider for the specified context.
		/// </summary>
		/// <param name="context">The object for which the provider is created.</param>
		/// <returns>The provider for the context.</returns>
		protected override IRawElementProviderFragment CreateUIAutomationProvider(object context)
		{
			// Only a request for the control itself gets the explorer bar stub; the cast to
			// FragmentUIAProviderStub exposes its Provider, and any other context is handled by
			// the base.
			if (context == (object)this)
				return ((FragmentUIAProviderStub)new UltraExplorerBarUIAProviderStub(this)).Provider;

			return base.CreateUIAutomationProvider(context);
		}

		#endregion //CreateUIAutomationProvider

		#endregion //Base Class Overrides

		#region UI Automation Helpers

		/// <summary>
		/// Forwards to the protected base method so other types in this assembly can raise a UI
		/// Automation event; the provider argument defaults to null.
		/// </summary>
		internal void RaiseUIAutomationEventInternal(Infragistics.Win.UIAutomation.AutomationEventIds automationEventId, IRawElementProviderFragment provider = null)
		{
			base.RaiseUIAutomationEvent(automationEventId, provider);
		}

		/// <summary>
		/// Forwards a property change with its old and new values to the protected base method,
		/// with the provider again optional.
		/// </summary>
		internal void RaiseUIAutomationPropertyChangedEventInternal(Infragistics.Win.UIAutomation.AutomationPropertyIds propertyId, object oldValue, object newValue, IRawElementProviderFragment provider = null)
		{
			base.RaiseUIAutomationPropertyChangedEvent(propertyId, oldValue, newValue, provider);
		}

		#endregion //UI Automation Helpers

		#region GetLastOverflowGroup

		// Returns the last visible group of the navigation pane when it is shown
		// in the overflow area rather than with a header.
		internal UltraExplorerBarGroup GetLastOverflowGroup()
		{
			// Returns null unless the style is the navigation pane and at least one group is
			// visible.
			int visibleGroupCount = this.VisibleGroups.Count;

			if ( this.Style != UltraExplorerBarStyle.OutlookNavigationPane || visibleGroupCount == 0 )
				return null;

			UltraExplorerBarGroup lastOverflowGroup = null;
			UltraExplorerBarGroup lastGroupWithHeader = this.GetLastNavigationGroupWithHeader();

			// The last visible group counts as an overflow group when no group has a header or the
			// last header group sits earlier. Example: 5 visible groups with the last header group
			// at index 2 returns VisibleGroups[4]; with it at index 4 the result is null.
			if ( lastGroupWithHeader == null || lastGroupWithHeader.VisibleIndex != visibleGroupCount - 1 )
				lastOverflowGroup = this.VisibleGroups[visibleGroupCount - 1];

			return lastOverflowGroup;
		}

		#endregion //GetLastOverflowGroup

		#region INotificationBadgeSettingsOwner Members

		/// <summary>
		/// Returns the control's badge settings field as it stands, so the value seen here is
		/// whatever that field holds.
		/// </summary>
		NotificationBadgeSettings INotificationBadgeSettingsOwner.NotificationBadgeSettings
		{
			get { return this.notificationBadgeSettings; }
		}

		INotificationBadgeSettingsOwner INotificationBadgeSettingsOwner.Parent
		{
			// A null parent places the control at the top of the badge settings chain.
			get { return null; }
		}

		bool INotificationBadgeSettingsOwner.HasNotificationBadgeSettings
		{
			// Forwards to the control's own HasNotificationBadgeSettings member.
			get { return this.HasNotificationBadgeSettings; }
		}

		#endregion
	}
}
