/*
 * Adapts a PopupGalleryTool to the menu-item model so the gallery can be hosted as a dropdown menu
 * item. Most sizing, appearance, tool and manager queries forward to the gallery. A locally cached
 * size, once set, takes precedence over the gallery's preferred item-area size and its computed
 * minimum height. Activation makes the gallery the manager's active tool and navigates to an item
 * when none is active; deactivation clears that state before the base teardown runs. The nested UI
 * Automation stub exposes a pane holding the filter bar and a preview area, and the preview area
 * holds one stub per visible group plus the scroll bar; group stubs are rebuilt only when the
 * group collection's Version changes. The accessible object flattens the filter bar and the items
 * of every visible group into one child index space.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Shared;
    using System.ComponentModel;
    using Infragistics.Win.UIAutomation.Stubs;
    using Infragistics.Win.UltraWinScrollBar;
    using Infragistics.Win.UIAutomation;

    /// <summary>
    /// A <see cref="MenuItemBase"/> derived class for the <see cref="PopupGalleryTool"/>.
    /// </summary>
    internal class GalleryToolMenuItem : MenuItemBase
    {
        /// <summary>
        /// Assigned only in the constructor and never null-checked there; every forwarding member
        /// dereferences it, except IsSameMenuItem and UIRole, which tolerate null.
        /// </summary>
        private PopupGalleryTool galleryTool;
        /// <summary>
        /// Size.Empty means no explicit size has been set; SetSizeInternal fills it and
        /// ResetCachedSize empties it, and while it is non-empty it wins in Size and
        /// GetRequiredHeight.
        /// </summary>
        private Size size;
        /// <summary>
        /// Only stored and returned through ScrollValue; nothing else in this class reads or
        /// changes it.
        /// </summary>
        private int scrollValue;

        internal override MenuItemBaseUiaProviderStub CreateUIAutomationStub()
        {
            return new GalleryToolMenuItemUiaProviderStub(this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GalleryToolMenuItem"/> class.
        /// </summary>
        /// <param name="galleryTool">The <see cref="PopupGalleryTool"/> instance associated with the <see cref="GalleryToolMenuItem"/>.</param>
        public GalleryToolMenuItem(PopupGalleryTool galleryTool)
        {
            // The gallery is stored as given, with no validation.
            this.galleryTool = galleryTool;
        }

        /// <summary>
        /// Activates the associated tool.
        /// </summary>
        protected internal override void Activate()
        {
            // The base activation runs first, and only then is the gallery made the manager's
            // active tool.
            base.Activate();
            this.ToolbarsManager.InternalSetActiveTool(this.GalleryTool, true, true);
            // With no active gallery item, the gallery's menu agent is asked to navigate, so an
            // activated gallery does not stay without a current item.
            if (this.GalleryTool.ActiveItem == null)
            {
                this.GalleryTool.MenuAgent.TryNavigate();
            }
        }

        /// <summary>
        /// Indicates whether the associated <see cref="PopupGalleryTool"/> can be resized.
        /// </summary>
        protected internal override bool AllowResize
        {
            get
            {
                // Resizing is offered only while the gallery has at least one visible item.
                return this.GalleryTool.HasVisibleItems();
            }
        }

        /// <summary>
        /// Called by .NET to get the <see cref="AccessibleObject"/> to be used for this tool.
        /// </summary>
        /// <returns></returns>
        protected internal override AccessibleObject CreateAccessibilityInstance()
        {
            // A new wrapper is created on each call, and the AccessibleObject it exposes is
            // returned.
            return new GalleryToolMenuItemAccessibleObject(this).AccessibleObject;
        }

        /// <summary>
        /// Deactivates the associated tool.
        /// </summary>
        protected internal override void Deactivate()
        {
            // The flag is written only when it is currently set, so the setter runs only on an
            // actual change.
            if (this.GalleryTool.IsActiveTool)
            {
                this.GalleryTool.IsActiveTool = false;
            }

            // The dropdown-area active item is cleared before base.Deactivate, so the gallery's
            // state is reset before the base teardown runs.
            this.GalleryTool.ClearActiveItem(true, GalleryArea.DropDown);

            base.Deactivate();
        }

        /// <summary>
        /// Indicates whether the menu item should be drawn using the 'Active' appearance.
        /// </summary>
        protected internal override bool DrawAsActive
        {
            get
            {
                // Casting both sides to object forces a reference comparison, so any equality
                // operator defined on the menu item types is bypassed.
                return (object)this.MenuAgent.ActiveMenuItem == (object)this;
            }
        }

        /// <summary>
        /// Dropdown the <see cref="PopupGalleryTool"/> associated with this <see cref="MenuItemBase"/>.
        /// </summary>
        /// <param name="owningControl"></param>
        /// <param name="point"></param>
        /// <param name="exclusionRect"></param>
        /// <param name="dropDownPosition"></param>
        /// <param name="delay"></param>
        /// <param name="closeIfAlreadyOpen"></param>
        /// <param name="alignRight"></param>
        /// <param name="autocloseDropdown"></param>
        protected internal override void DropDown(
                                            Control owningControl,
                                            Point point,
                                            Rectangle exclusionRect,
                                            DropDownPosition dropDownPosition,
                                            bool delay,
                                            bool closeIfAlreadyOpen,
                                            bool alignRight,
                                            bool autocloseDropdown)
        {
        }

        /// <summary>
        /// Returns the menu item <see cref="T:UIElement"/>.
        /// </summary>
        /// <param name="parentElement">The parent <see cref="T:UIElement"/> for the returned <see cref="T:UIElement"/>.</param>
        /// <param name="previousElement">The previous <see cref="T:UIElement"/>. This parameter will be null if one was not previously instantiated.
        /// This parameter can be used if the <see cref="T:MenuItemBase"/> derived class wants to reuse elements if they are alreadly instantiated otherwise
        /// a new element can be created.</param>
        /// <returns>The menu item <see cref="T:UIElement"/></returns>
        protected override UIElement GetMenuUIElement(UIElement parentElement, UIElement previousElement)
        {
            // An element is reused only when its exact runtime type is
            // PopupGalleryMenuItemUIElement; a derived element type fails the GetType comparison
            // and is replaced by a new one.
            if (previousElement == null || previousElement.GetType() != typeof(PopupGalleryMenuItemUIElement))
            {
                return new PopupGalleryMenuItemUIElement(parentElement, this);
            }
            else
            {
                ((PopupGalleryMenuItemUIElement)previousElement).InitializeElement(this, parentElement);

                // The reused element was reinitialized with this item and the new parent just
                // above, so it reflects the current layout.
                return previousElement;
            }
        }

        /// <summary>
        /// Gets the menu item UIElement type.
        /// </summary>
        /// <returns>The menu items UIElement type</returns>
        protected internal override Type GetMenuUIElementType()
        {
            return typeof(PopupGalleryMenuItemUIElement);
        }

        /// <summary>
        /// The cached size wins when set; otherwise the gallery's minimum height is computed for
        /// the width actually left for items.
        /// </summary>
        internal override int GetRequiredHeight(int itemWidth)
        {
            // Example: after SetSizeInternal(new Size(200, 150)), this returns 150 for any
            // itemWidth.
            if (!this.size.IsEmpty)
                return this.size.Height;

            // Take into account the vertical scrollbar, if it can show.
            if (this.GalleryTool.AllowResizeDropDown)
            {
                UltraToolbarsManager manager = this.ToolbarsManager;
                // Without a manager the component role is null, and the scroll bar width is
                // resolved without app-styling input.
                AppStyling.ComponentRole componentRole = manager != null ? manager.ComponentRole : null;

                // No explicit scroll bar look is supplied, so the width comes only from the
                // resolution helper and the component role.
                ScrollBarLook activeScrollBarLook = null;

                int vScrollBarWidth = UltraWinScrollBar.ScrollBarLook.GetVerticalScrollBarWidthResolved(activeScrollBarLook, componentRole);

                // Example: itemWidth 300 and a resolved scroll bar width of 17 ask the gallery for
                // its minimum height at width 283, leaving room for the vertical scroll bar of a
                // resizable dropdown.
                itemWidth -= vScrollBarWidth;
            }

            return this.GalleryTool.GetMinimumHeight(itemWidth);
        }

        /// <summary>
        /// Represents the customization state of the menu item.
        /// </summary>
        protected internal override bool IsBeingCustomized
        {
            get
            {
                // With no manager the item is never reported as being customized.
                if (null == this.ToolbarsManager)
                    return false;

                // Customization state is tracked by the manager per tool, so it is queried for the
                // gallery tool rather than for this menu item.
                return this.ToolbarsManager.CustomizingTool(this.Tool);
            }
            set
            {
                // Only true is acted on; assigning false is ignored here and leaves the manager's
                // ToolBeingCustomized unchanged.
                if (value && null != this.ToolbarsManager)
                    this.ToolbarsManager.ToolBeingCustomized = this.Tool;
            }
        }

        internal override bool IsSameMenuItem(MenuItemBase menuItem)
        {
            GalleryToolMenuItem GalleryToolMenuItem = menuItem as GalleryToolMenuItem;

            // First test: when both items have tools, they match if the tools are the same logical
            // tool, which may be different instances.
            if (GalleryToolMenuItem != null && this.galleryTool != null && GalleryToolMenuItem.galleryTool != null && GalleryToolMenuItem.galleryTool.IsSameLogicalTool(this.galleryTool))
                return true;

            // Fallback: the tools are compared by reference, so two gallery menu items whose tools
            // are both null also count as the same item.
            if (GalleryToolMenuItem != null && (object)galleryTool == (object)GalleryToolMenuItem.galleryTool)
                return true;
            return false;
        }

        /// <summary>
        /// Gets the <b>MaximumSize</b> property value. This is the maximum size allowed by the associated <see cref="PopupGalleryTool"/>.
        /// </summary>
        protected internal override Size MaximumSize
        {
            get
            {
                // The largest size allowed for the menu item is the gallery's maximum item-area
                // size.
                return this.GalleryTool.MaximumItemAreaSize;
            }
        }

        /// <summary>
        /// Gets the <b>MinimumSize</b> property value. This is the minimum size allowed by the associated <see cref="PopupGalleryTool"/>/
        /// </summary>
        protected internal override Size MinimumSize
        {
            get
            {
                // The smallest size allowed for the menu item is the gallery's minimum item-area
                // size.
                return this.GalleryTool.MinimumItemAreaSize;
            }
        }

        /// <summary>
        /// The preferred minimum size.
        /// </summary>
        protected internal override Size PreferredMinimumSize
        {
            get
            {
                // The preferred minimum is taken unchanged from the gallery's preferred minimum
                // item-area size.
                return this.GalleryTool.PreferredMinimumItemAreaSize;
            }
        }

        /// <summary>
        /// Gets the <b>PreferredSize</b> property value.
        /// </summary>
        protected internal override Size PreferredSize
        {
            // Returns the base class's cached size, not the Size property below, so the gallery's
            // preferred item-area size does not feed this value.
            get { return this.CachedSize; }
        }

        internal override void ResetCachedSize()
        {
            // Emptying the local size makes Size fall back to the gallery's preferred item-area
            // size and makes GetRequiredHeight compute a height again.
            this.size = Size.Empty;
            base.ResetCachedSize();
        }

        internal override bool ResizeWhenPartial
        {
            get
            {
                // The item is always resized when it is shown only partially, instead of leaving
                // that choice to the base class.
                return true;
            }
        }

        /// <summary>
        /// Resolves the associated tool appearance.
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        /// <param name="drawAsActive"></param>
        protected internal override void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive)
        {
            // The gallery resolves the appearance, receiving both the active flag passed in and
            // this item's pressed state.
            galleryTool.ResolveAppearance(ref appearance, ref requestedProps, drawAsActive, this.DrawAsPressed);
        }

        internal override void SetSizeInternal(Size newSize)
        {
            // The new size is recorded locally before the base class stores it, so Size and
            // GetRequiredHeight return it until ResetCachedSize runs.
            this.size = newSize;
            base.SetSizeInternal(newSize);
        }

        /// <summary>
        /// Gets the <b>Size</b> property value. Returns the <see cref="P:PopupGalleryTool.PreferredItemAreaSize"/> if none is set.
        /// </summary>
        protected internal override Size Size
        {
            get
            {
                // Example: with no size set and a gallery preferred item-area size of 240x180,
                // Size reports 240x180; after SetSizeInternal(300x200) it reports 300x200.
                if (this.size.IsEmpty)
                    return this.GalleryTool.PreferredItemAreaSize;

                return this.size;
            }
        }

        /// <summary>
        /// Gets the associated <see cref="PopupGalleryTool"/>.
        /// </summary>
        protected internal override ToolBase Tool
        {
            get
            {
                return this.GalleryTool;
            }
        }

        internal override UltraToolbarsManager ToolbarsManager
        {
            // The manager is found through the gallery; Activate, IsBeingCustomized and
            // GetRequiredHeight all use it through this property.
            get { return this.GalleryTool.ToolbarsManagerInControl; }
        }

		// Don't let the base class determine whether to show a tool partially.
		//
		internal override bool ShowPartially
		{
			get
			{
				return true;
			}
		}

        internal override bool SupportsTrailingSeparators
        {
            get
            {
                // Separators are not drawn after a gallery menu item.
                return false;
            }
        }

        /// <summary>
        /// Returns the <see cref="AppStyling.UIRole">UIRole</see> that get associated with the 
        /// actual tool object (e.g. a <see cref="ButtonTool"/>) on toolbars (including menu-style toolbars).
        /// </summary>
        public override AppStyling.UIRole UIRole
        {
            get
            {
                // Returns null when no gallery tool was supplied, instead of throwing.
                return this.galleryTool != null ? this.galleryTool.UIRoleOnMenus : null;
            }
        }

        internal GalleryToolItem.ItemLocationInfo GetPageDownItem(GalleryToolItemGroup groupWithItem, int row)
        {
            // The page-down target is computed by the group area element inside this item's
            // element tree; when that element is absent, null is returned.
            PopupGalleryGroupAreaUIElement groupArea = (PopupGalleryGroupAreaUIElement)this.UIElement.GetDescendant(typeof(PopupGalleryGroupAreaUIElement));

            return (null != groupArea) ? groupArea.GetPageDownItem(groupWithItem, row) : null;
        }

        internal GalleryToolItem.ItemLocationInfo GetPageUpItem(GalleryToolItemGroup groupWithItem, int row)
        {
            // Same lookup as GetPageDownItem, delegating instead to the group area's page-up
            // calculation.
            PopupGalleryGroupAreaUIElement groupArea = (PopupGalleryGroupAreaUIElement)this.UIElement.GetDescendant(typeof(PopupGalleryGroupAreaUIElement));

            return (null != groupArea) ? groupArea.GetPageUpItem(groupWithItem, row) : null;
        }

        /// <summary>
        /// Label: GalleryTool
        /// Description: Gets the associated <see cref="PopupGalleryTool"/>.
        /// </summary>
        internal PopupGalleryTool GalleryTool
        {
            get
            {
                return this.galleryTool;
            }
        }

        /// <summary>
        /// This value is stored only; this class neither applies it to a scroll bar nor reads it
        /// back.
        /// </summary>
        internal int ScrollValue
        {
            get
            {
                return this.scrollValue;
            }
            set
            {
                this.scrollValue = value;
            }
        }

        /// <summary>
        /// The UI Automation provider stub for the gallery menu item. It builds its child tree from
        /// the gallery reached through the menu agent's popup tool.
        /// </summary>
        internal class GalleryToolMenuItemUiaProviderStub : MenuItemBase.MenuItemBaseUiaProviderStub
        {
            /// <summary>
            /// Holds one stub per gallery group, in collection order, so a group's Index addresses
            /// its stub; it is rebuilt by SynchronizeGroupStubs.
            /// </summary>
            private List<GalleryToolItemGroup.GalleryToolItemGroupUiaProviderStub> groupStubs;
            private PopupGalleryGroupAreaUiaProviderStub previewAreaStub;
            /// <summary>
            /// Starts at int.MinValue so that the first synchronization rebuilds the list, unless
            /// the collection's version happens to equal that value.
            /// </summary>
            private int groupsVersion = int.MinValue;

            internal GalleryToolMenuItemUiaProviderStub(GalleryToolMenuItem menuItem)
                : base(menuItem)
            {
            }

            public override System.Windows.Automation.ControlType GetControlType()
            {
                // The item is exposed to automation clients as a pane rather than as a menu item.
                return System.Windows.Automation.ControlType.Pane;
            }

            protected override List<FragmentUIAProviderStub> GetOrderedChildStubList()
            {
                // Children are ordered filter bar first, then preview area; the filter bar entry
                // is null when the filter bar is hidden or its element is missing.
                List<FragmentUIAProviderStub> list = new List<FragmentUIAProviderStub>
				{
                    this.FilterBar,
					this.PreviewArea
				};

                return list;
            }

            private FragmentUIAProviderStub FilterBar
            {
                get
                {
                    // A hidden filter bar exposes no automation child, even if its element still
                    // exists.
                    if (!this.PopupGalleryToolInstance.ShowFilterBarResolved)
                        return null;

                    UIElement element = this.UIElement;
                    if (element == null)
                        return null;

                    UIElement filterBarUIElement = element.GetDescendant(typeof(PopupGalleryFilterBarUIElement));
                    if (filterBarUIElement == null)
                        return null;

                    // The stub is taken from the filter bar element's own automation provider
                    // rather than being created here.
                    return Infragistics.Win.UIAutomation.Utilities.GetStub(filterBarUIElement.UIAutomationProvider);
                }
            }

            internal List<GalleryToolItemGroup.GalleryToolItemGroupUiaProviderStub> GroupStubs
            {
                get
                {
                    // The stubs are synchronized before being returned, so the list matches the
                    // current group collection.
                    this.SynchronizeGroupStubs();
                    return this.groupStubs;
                }
            }

            internal PopupGalleryTool PopupGalleryToolInstance
            {
                // The gallery is taken from the menu agent's popup tool, not from the item's own
                // field; a popup tool of any other type yields null.
                get { return ((GalleryToolMenuItem)this.MenuItem).MenuAgent.PopupTool as PopupGalleryTool; }
            }

            internal FragmentUIAProviderStub PreviewArea
            {
                get
                {
                    if (this.previewAreaStub == null)
                    {
                        // Created lazily once and parented to this stub; the same instance becomes
                        // the parent passed to every group stub.
                        this.previewAreaStub = new PopupGalleryGroupAreaUiaProviderStub(
                            this.PopupGalleryToolInstance.PreviewInfo, this);
                    }
                    return this.previewAreaStub;
                }
            }

            internal GalleryToolItemGroup.GalleryToolItemGroupUiaProviderStub GetProviderForGroup(GalleryToolItemGroup group)
            {
                // Reading GroupStubs.Count synchronizes the list before the field is indexed. A
                // negative Index, such as the default group's, returns null here. Example: with 3
                // groups, indices 0 to 2 map to stubs and 5 returns null.
                int index = group.Index;

                if (index >= 0 && index < this.GroupStubs.Count)
                    return this.groupStubs[index];

                return null;
            }

            internal List<FragmentUIAProviderStub> GetVisibleGroupStubs()
            {
                // Only visible groups are mapped, in the order the gallery returns them.
                List<GalleryToolItemGroup> visibleGroups = this.PopupGalleryToolInstance.GetAllVisibleGroups();
                List<FragmentUIAProviderStub> visibleGroupStubs = new List<FragmentUIAProviderStub>(visibleGroups.Count);

                // The stubs are synchronized before they are indexed. The default group, whose
                // Index is negative, maps to the single stub added when there are no groups.
                this.SynchronizeGroupStubs();

                // Example: visible groups with Index 2 and 0 yield stubs[2] and stubs[0]; the
                // default group with a negative Index yields stubs[0].
                foreach (GalleryToolItemGroup group in visibleGroups)
                    visibleGroupStubs.Add(this.groupStubs[group.Index >= 0 ? group.Index : 0]);

                return visibleGroupStubs;
            }

            /// <summary>
            /// The GroupStubs property uses this method to synchronize the cloned GalleryToolItemGroupCollection
            /// if the collections are not synced.  This is useful because we are cloning the actual gallery items,
            /// and we don't want to be sure that we only clone when something changes.
            /// </summary>
            private void SynchronizeGroupStubs()
            {
                // The gallery's live group collection is the source of truth; its Version decides
                // whether the stubs are stale.
                GalleryToolItemGroupCollection actualCollection = this.PopupGalleryToolInstance.Groups;

                // Rebuilding only on a version change keeps existing stub instances stable for
                // automation clients while the groups are unchanged.
                if (actualCollection.Version != this.groupsVersion)
                {
                    // Create the stub list, or clear the old stubs.
                    if (this.groupStubs == null)
                        this.groupStubs = new List<GalleryToolItemGroup.GalleryToolItemGroupUiaProviderStub>(actualCollection.Count);
                    else
                        this.groupStubs.Clear();

                    // Fetched once before the loop, so every group stub gets the same preview-area
                    // stub as its parent.
                    FragmentUIAProviderStub previewAreaStub = this.PreviewArea;

                    // One stub is added per group in enumeration order, which keeps a stub's
                    // position equal to its group's Index.
                    foreach (GalleryToolItemGroup group in actualCollection)
                        this.groupStubs.Add(new GalleryToolItemGroup.GalleryToolItemGroupUiaProviderStub(group, previewAreaStub));

                    // If there's not groups, still add 1 stub which points to the default group.
                    //
                    if (this.groupStubs.Count == 0)
                        this.groupStubs.Add(new GalleryToolItemGroup.GalleryToolItemGroupUiaProviderStub(this.PopupGalleryToolInstance.DefaultGroup, previewAreaStub));

                    // Recording the version after the rebuild makes later calls on an unchanged
                    // collection do nothing.
                    this.groupsVersion = actualCollection.Version;
                }
            }

            /// <summary>
            /// Automation stub for the area that lists the gallery items. Its context is the
            /// gallery's preview info, and its parent is the menu item stub.
            /// </summary>
            internal class PopupGalleryGroupAreaUiaProviderStub : FragmentUIAProviderStubWithParent, IAutomationProviderFromPoint
            {
                /// <summary>
                /// The scroll bar's stub, kept once created so the same provider is handed out on
                /// later calls.
                /// </summary>
                private FragmentUIAProviderStub scrollBarStub;

                internal PopupGalleryGroupAreaUiaProviderStub(GalleryPreviewInfo previewInfo, FragmentUIAProviderStub parent)
                    : base(previewInfo, parent)
                {
                }

                protected override string CreateAutomationId()
                {
                    // The parent's automation id is read and reused as the base for this id.
                    string automationId = this.GetParent().GetPropertyValue(UIAutomationProperties.UIA_AutomationIdProperty) as string;

                    // Example: a parent id of "Styles" gives "Styles Items"; a null parent id
                    // gives " Items", because string.Format writes null arguments as empty text.
                    return string.Format("{0} Items", automationId);
                }

                public override Rectangle GetBoundingRectangle()
                {
                    // The group area element's rectangle is converted to screen coordinates
                    // through its own control; without an element or control the bounds are empty.
                    UIElement element = this.UIElement;
                    if (element != null)
                    {
                        Control marshallingControl = element.Control;
                        if (marshallingControl != null)
                            return marshallingControl.RectangleToScreen(element.Rect);
                    }

                    return Rectangle.Empty;
                }

                public override System.Windows.Automation.ControlType GetControlType()
                {
                    return System.Windows.Automation.ControlType.Pane;
                }

                /// <summary>
                /// Overridden to get the fragment root from the parent.
                /// </summary>
                public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot()
                {
                    System.Windows.Automation.Provider.IRawElementProviderFragment parent = this.GetParent();

                    // The fragment root is the parent's root; with no parent, null is returned.
                    return parent == null ? null : parent.FragmentRoot;
                }

                protected override bool GetIsEnabled()
                {
                    System.Windows.Automation.Provider.IRawElementProviderFragment parent = this.GetParent();

                    // Enablement mirrors the parent's UIA enabled property; with no parent the
                    // area reports disabled.
                    return parent == null ? false : (bool)parent.GetPropertyValue(UIAutomationProperties.UIA_IsEnabledProperty);
                }

                protected override bool GetIsKeyboardFocusable()
                {
                    // The area itself never takes keyboard focus.
                    return false;
                }

                protected override Control GetMarshallingControl()
                {
                    // The parent's marshalling control is reused, so this area marshals calls on
                    // the same control as its parent.
                    return Infragistics.Win.UIAutomation.Utilities.GetMarshallingControl(this.GetParent());
                }

                protected override List<FragmentUIAProviderStub> GetOrderedChildStubList()
                {
                    // Children are the visible group stubs followed by the scroll bar stub, which
                    // is null when the scroll bar is not shown. The list returned by
                    // GetVisibleGroupStubs is built new on each call, so appending to it changes
                    // no shared state.
                    GalleryToolMenuItemUiaProviderStub menuItemStub = this.MenuItemStub;
                    if (null != menuItemStub)
                    {
                        List<FragmentUIAProviderStub> orderedChildren = menuItemStub.GetVisibleGroupStubs();
                        orderedChildren.Add(this.ScrollBar);

                        return orderedChildren;
                    }

                    // Without a gallery menu item stub as parent, no child list is produced.
                    return null;
                }

                private GalleryToolMenuItemUiaProviderStub MenuItemStub
                {
                    // Null when the parent stub is not a GalleryToolMenuItemUiaProviderStub;
                    // ScrollBar and UIElement dereference this result without a check.
                    get { return this.GetParentStub() as GalleryToolMenuItemUiaProviderStub; }
                }

                private GalleryPreviewInfo PreviewInfo
                {
                    get { return this.Context as GalleryPreviewInfo; }
                }

                private FragmentUIAProviderStub ScrollBar
                {
                    get
                    {
                        // Visibility is re-checked on every call, so a cached stub is not returned
                        // while the gallery hides its scroll bar.
                        if (!this.MenuItemStub.PopupGalleryToolInstance.ShowScrollBarInDropDown())
                            return null;

                        // The stub is created only once an element is found; if none is found yet,
                        // creation is retried on the next call.
                        if (this.scrollBarStub == null)
                        {
                            UIElement uiElement = this.UIElement;
                            if (uiElement != null)
                            {
                                PopupGalleryGroupAreaUIElement galleryArea = uiElement.GetDescendant(typeof(PopupGalleryGroupAreaUIElement)) as PopupGalleryGroupAreaUIElement;

                                if (galleryArea != null)
                                    this.scrollBarStub = galleryArea.ScrollBarInfo.CreateAutomationProvider(this);
                            }
                        }

                        return this.scrollBarStub;
                    }
                }

                internal UIElement UIElement
                {
                    get
                    {
                        GalleryToolMenuItemUiaProviderStub menuItemStub = this.MenuItemStub;

                        // The group area is found by searching beneath the menu item stub's
                        // element.
                        return menuItemStub.UIElement.GetDescendant(typeof(PopupGalleryGroupAreaUIElement));
                    }
                }

                internal UIElement GetItemUIElement(GalleryToolItem item, GalleryToolItemGroup group)
                {
                    GalleryToolMenuItemUiaProviderStub menuItemStub = this.MenuItemStub;
                    // The item's element is resolved for the dropdown area of the gallery that the
                    // menu item stub resolves, within the given group.
                    if (null != menuItemStub)
                        return item.GetUIElement(menuItemStub.PopupGalleryToolInstance, group, GalleryArea.DropDown);

                    return null;
                }

                /// <summary>
                /// Returns the automation provider of the scroll bar if it contains the given point.
                /// </summary>
                /// <param name="clientPoint">The point to check, relative to the marshalling control.</param>
                /// <returns>The UIAutomation element at the given point.</returns>
                System.Windows.Automation.Provider.IRawElementProviderFragment IAutomationProviderFromPoint.AutomationProviderFromPoint(Point clientPoint)
                {
                    // Check the scroll bar.
                    if (null != this.ScrollBar)
                    {
                        // The field is read directly, which relies on the ScrollBar getter in the
                        // condition above having created it.
                        Rectangle scrollBarBounds = scrollBarStub.GetBoundingRectangle();
                        if (false == scrollBarBounds.IsEmpty)
                        {
                            // The scroll bar's screen bounds are converted to the marshalling
                            // control's client coordinates so they can be compared with
                            // clientPoint.
                            Rectangle localBounds = this.GetMarshallingControl().RectangleToClient(scrollBarBounds);
                            if (localBounds.Contains(clientPoint))
                                return scrollBarStub.Provider;
                        }
                    }

                    // Points outside the scroll bar, or any point while it is hidden, yield null
                    // from this provider.
                    return null;
                }
            }
        }

        /// <summary>
        /// Accessible object that exposes an open gallery as a list: the filter bar, when shown, is
        /// child 0, followed by every item of every visible group in order.
        /// </summary>
        internal class GalleryToolMenuItemAccessibleObject : MenuItemAccessibleObject
        {
            private GalleryToolMenuItem menuItem;
            private PopupGalleryTool gallery;

            public GalleryToolMenuItemAccessibleObject(GalleryToolMenuItem menuItem)
                : base(menuItem)
            {
                this.menuItem = menuItem;
                // The gallery is captured once at construction, so it stays the one this item held
                // at that time.
                this.gallery = this.menuItem.GalleryTool;
            }

            public override AccessibleObject GetChild(int index)
            {
                // A closed gallery exposes no children.
                if (!this.gallery.IsOpen)
                    return null;

                // The filter bar takes index 0, so item indices are shifted down by one.
                if (this.gallery.ShowFilterBarResolved)
                {
                    if (index == 0)
                        return this.gallery.FilterBarAccessibleObject;

                    --index;
                }

                GalleryToolItem item = null;
                GalleryToolItemGroup group = null;
                // Group item counts are subtracted until the index falls inside a group. Example:
                // with the filter bar shown and groups of 3 and 4 items, index 5 becomes 4, then
                // 1, giving the second group's item 1. An index past the end leaves item null, and
                // null is returned.
                foreach (GalleryToolItemGroup g in this.gallery.GetAllVisibleGroups())
                {
                    if (index < g.Items.Count)
                    {
                        group = g;
                        item = g.Items[index];
                        break;
                    }

                    index -= g.Items.Count;
                }

                return this.GetAccessibleObjectForItem(item, group);
            }

            public override int GetChildCount()
            {
                if (!this.gallery.IsOpen)
                    return 0;

                // Must agree with GetChild's layout. Example: filter bar shown plus groups of 3
                // and 4 items gives 8.
                int count = 0;
                if (this.gallery.ShowFilterBarResolved)
                    ++count;

                foreach (GalleryToolItemGroup g in this.gallery.GetAllVisibleGroups())
                    count += g.Items.Count;

                return count;
            }

            public override AccessibleObject GetFocused()
            {
                // The filter bar counts as focused only when it is both shown and active;
                // otherwise the active item is resolved within the group that holds it.
                if (this.gallery.ShowFilterBarResolved && this.gallery.IsFilterBarActive)
                    return this.gallery.FilterBarAccessibleObject;

                return this.GetAccessibleObjectForItem(this.gallery.ActiveItem, this.gallery.GroupWithActiveItem);
            }

            public override AccessibleObject GetSelected()
            {
                // Selection is reported as the focused child, so both always agree.
                return this.GetFocused();
            }

            public override AccessibleObject HitTest(int x, int y)
            {
                UIElement element = this.menuItem.UIElement;
                if (element == null)
                    return null;

                // Screen coordinates are converted to the client coordinates of the item element's
                // control before hit testing.
                Point clientLocation = element.Control.PointToClient(new Point(x, y));
                UIElement hitElement = element.ElementFromPoint(clientLocation);
                if (hitElement == null)
                    return null;

                // Any element inside the filter bar maps to the single filter bar accessible
                // object.
                if (hitElement.GetAncestor(typeof(PopupGalleryFilterBarUIElement)) != null)
                    return this.gallery.FilterBarAccessibleObject;

                // The item and its group are read from the hit element's context chain.
                GalleryToolItem item = (GalleryToolItem)hitElement.GetContext(typeof(GalleryToolItem));
                GalleryToolItemGroup group = (GalleryToolItemGroup)hitElement.GetContext(typeof(GalleryToolItemGroup));

                // Hits that are not on an item fall back to the base hit test.
                if (item == null)
                    return base.HitTest(x, y);

                return this.GetAccessibleObjectForItem(item, group);
            }

            public override string KeyboardShortcut
            {
                // No keyboard shortcut is reported for the gallery.
                get { return null; }
            }

            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                switch (navdir)
                {
                    // Returns the first item of the first visible group that has items; empty
                    // groups are skipped.
                    case AccessibleNavigation.FirstChild:
                        foreach (GalleryToolItemGroup group in this.gallery.GetAllVisibleGroups())
                        {
                            if (group.Items.Count > 0)
                                return this.GetAccessibleObjectForItem(group.Items[0], group);
                        }
                        break;

                    case AccessibleNavigation.LastChild:
                        {
                            List<GalleryToolItemGroup> groups = this.gallery.GetAllVisibleGroups();
                            // Visible groups are walked backwards to find the last group with
                            // items, whose last item is returned.
                            for (int i = groups.Count - 1; i >= 0; i--)
                            {
                                GalleryToolItemGroup group = groups[i];

                                if (group.Items.Count > 0)
                                    return this.GetAccessibleObjectForItem(group.Items[group.Items.Count - 1], group);
                            }
                        }
                        break;

                    default:
                        return base.Navigate(navdir);
                }

                // Reached only when no visible group has any item: the filter bar is returned when
                // shown, and the base navigation is used otherwise.
                if (this.gallery.ShowFilterBarResolved)
                    return this.gallery.FilterBarAccessibleObject;

                return base.Navigate(navdir);
            }

            public override AccessibleRole Role
            {
                // Reported as a list, matching the flattened item children.
                get { return AccessibleRole.List; }
            }

            /// <summary>
            /// Selection requests have no effect here; GetSelected reports the focused child
            /// instead.
            /// </summary>
            public override void Select(AccessibleSelection flags)
            {
            }

            private AccessibleObject GetAccessibleObjectForItem(GalleryToolItem item, GalleryToolItemGroup groupWithItem)
            {
                // A null item gives null. Otherwise the item's accessible object is looked up for
                // this gallery, the given group and the dropdown area.
                return null == item ? null : item.AccessibleObjects.GetAccessibleObject(this.gallery, groupWithItem, GalleryArea.DropDown);
            }
        }
    }
}
