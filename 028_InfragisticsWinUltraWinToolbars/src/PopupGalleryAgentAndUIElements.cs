using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
    #region PopupGalleryAgent Class

    internal class PopupGalleryAgent : PopupMenuAgent
    {
        #region Constructor

        public PopupGalleryAgent(PopupGalleryTool popupGalleryTool)
            : base(popupGalleryTool)
        {
            this.popupGalleryTool = popupGalleryTool;
        }

        #endregion Constructor

        #region Base Class Overrides

        #region AllowResize

        protected internal override bool AllowResize
        {
            get { return this.popupGalleryTool.AllowResizeDropDown; }
        }

        #endregion AllowResize

        #region AllowTearaway

        protected internal override bool AllowTearaway
        {
            // galleries can not be torn away.
            //
            get { return false; }
        }

        #endregion AllowTearaway

        #region CalculateRequiredDropDownSize

        internal override void CalculateRequiredDropDownSize(out Size minSize, out Size preferredMinSize, out Size preferredSize, out Size maxSize)
        {
            // The base sizes come first; the gallery only adjusts their heights and never their
            // widths.
            base.CalculateRequiredDropDownSize(out minSize, out preferredMinSize, out preferredSize, out maxSize);

            // Every size is raised to at least the preview element's height so the preview is
            // never cut off. The raise happens only when the preview is visible and has an
            // element.
            if (this.PopupGalleryTool.IsPreviewVisible)
            {
                UIElement previewElement = this.PopupGalleryTool.PreviewUIElement;

                if (previewElement != null)
                {
                    int previewElementHeight = previewElement.Rect.Height;

                    minSize.Height = Math.Max(minSize.Height, previewElementHeight);
                    preferredMinSize.Height = Math.Max(preferredMinSize.Height, previewElementHeight);
                    preferredSize.Height = Math.Max(preferredSize.Height, previewElementHeight);
                    maxSize.Height = Math.Max(maxSize.Height, previewElementHeight);
                }
            }

            // This clamp runs after the preview adjustment, so the cap wins over a taller preview
            // element. Swapping the two blocks would let the preview push the popup past the cap.
            if (ToolbarsManager.EnforceOffice2007Resolution && !this.IsParentLeftApplicationMenu && !this.IsOnBackStage)
            {
                // Cap the drop-down at two thirds of the working area height, e.g. a 1040 pixel
                // working area gives 693. Menus on the left side of the application menu and
                // backstage galleries are exempt.
                int maxHeight = SystemInformation.WorkingArea.Height * 2 / 3;

                minSize.Height = Math.Min(minSize.Height, maxHeight);
                preferredMinSize.Height = Math.Min(preferredMinSize.Height, maxHeight);
                preferredSize.Height = Math.Min(preferredSize.Height, maxHeight);
                maxSize.Height = Math.Min(maxSize.Height, maxHeight);
            }
        }

        #endregion CalculateRequiredDropDownSize

        #region GetPopupControl

        protected internal override PopupControlBase GetPopupControl()
        {
            // The control is built before sizing, and sizing is computed again here instead of
            // being cached, so the sizes match the current preview and working area.
            PopupMenuControl popupGalleryControl = PopupGalleryControl.Create(this);

            Size preferredSize = Size.Empty;
            Size minSize = Size.Empty;
            Size preferredMinSize = Size.Empty;
            Size maxSize = Size.Empty;
            this.CalculateRequiredDropDownSize(out minSize, out preferredMinSize, out preferredSize, out maxSize);

            // the popup menu control is initially positioned at 0,0, and the call later on to PositionPopupControl
            // will position it below the owner. we want it to be the right size when initially sized so we
            // resize the popup menu control to the preferred size we calculated using CalculateRequiredDropDownSize
            //
            popupGalleryControl.Size = preferredSize;

            // Min and max bounds let a resizable drop-down be dragged only within the calculated
            // range.
            popupGalleryControl.MinimumDropDownSize = minSize;
            popupGalleryControl.MaximumDropDownSize = maxSize;

            return popupGalleryControl;
        }

        #endregion GetPopupControl

        #region OnPopupClosed

        protected internal override void OnPopupClosed(object sender, EventArgs e)
        {
            // The active item is cleared first so the next opening does not start with a stale
            // highlight.
            this.PopupGalleryTool.ClearActiveItem(true, GalleryArea.DropDown);

            // On backstage the item area menu item is kept across popup closes. Elsewhere it is
            // reset so that it is tied to the next popup instance.
            if (this.PopupGalleryTool.IsOnBackStage == false)
                this.PopupGalleryTool.ItemAreaMenuItem = null;

            base.OnPopupClosed(sender, e);
        }

        #endregion OnPopupClosed

        #region ProcessNavigationKey

        protected internal override bool ProcessNavigationKey(Keys keyCode)
        {
            // isInNavigation is set for the whole call and reset in finally, even on an early
            // return or an exception. TryNavigate only acts while it is true.
            try
            {
                this.isInNavigation = true;

                switch (keyCode)
                {
                    case Keys.Space:
                    case Keys.Enter:

                        // While the filter bar has focus, Space or Enter opens the filter list
                        // rather than clicking the item behind it.
                        if (this.PopupGalleryTool.IsFilterBarActive)
                        {
                            this.PopupGalleryTool.ShowFilterListPopup(this.PopupControl, this.PopupGalleryTool.FilterBarUIElement.Rect, true);
                            return true;
                        }
                        else if (this.PopupGalleryTool.ActiveItem != null)
                        {
                            // With no filter bar focus and no active item the key falls through to
                            // the base menu handling below.
                            this.PopupGalleryTool.ClickItem(this.PopupGalleryTool.ActiveItem, this.PopupGalleryTool.GroupWithActiveItem, GalleryArea.DropDown);
                            return true;
                        }

                        break;

                    case Keys.Left:
                        {
                            // Left leaves the gallery only in a menu or application menu, and only
                            // from the first column. In every other case it moves within the
                            // gallery.
                            if (
                                // only applies to galleries in menus or the application menu
                                (this.PopupGalleryTool.OwnerIsMenuInternal || this.PopupGalleryTool.OwnerIsApplicationMenuArea) &&
                                // and only when an item in the first column is active
                                this.PopupGalleryTool.GroupWithActiveItem is GalleryToolItemGroup &&
                                this.PopupGalleryTool.GroupWithActiveItem.GetVirtualLocation(this.PopupGalleryTool.ActiveItem).X == 0)
                            {
                                // When the base does not handle Left, the key still becomes an
                                // in-gallery Left move.
                                if (base.ProcessNavigationKey(keyCode))
                                    return true;
                            }

                            this.currentNavigationAction = NavigationAction.Left;
                            break;
                        }

                    case Keys.Up:
                        this.currentNavigationAction = NavigationAction.Up;
                        break;

                    case Keys.Right:
                        this.currentNavigationAction = NavigationAction.Right;
                        break;

                    case Keys.Down:
                        this.currentNavigationAction = NavigationAction.Down;
                        break;

                    case Keys.Home:
                        this.currentNavigationAction = NavigationAction.Home;
                        // Home, End, PageUp and PageDown first move focus to the first gallery
                        // menu item if it is not already active, and that counts as handling the
                        // key. The key then takes effect on a later press.
                        if (this.ActivateGallery())
                            return true;
                        break;

                    case Keys.End:
                        this.currentNavigationAction = NavigationAction.End;
                        if (this.ActivateGallery())
                            return true;
                        break;

                    case Keys.PageUp:
                        this.currentNavigationAction = NavigationAction.PageUp;
                        if (this.ActivateGallery())
                            return true;
                        break;

                    case Keys.PageDown:
                        this.currentNavigationAction = NavigationAction.PageDown;
                        if (this.ActivateGallery())
                            return true;
                        break;

                    default:
                        return base.ProcessNavigationKey(keyCode);
                }

                // Arrow and paging keys end up here. They move within the gallery only when a
                // gallery menu item is active.
                GalleryToolMenuItem galleryItem = this.ActiveMenuItem as GalleryToolMenuItem;

                if (galleryItem != null)
                {
                    // On a successful move the item area is repainted so the new active item
                    // shows.
                    if (this.TryNavigate())
                    {
                        galleryItem.UIElement.Invalidate();
                        return true;
                    }

                    // If we are in navigation in a Backstage Lists menu and reached the start/end of the group
                    // we need to deactivate the gallery so that the colored borders around it don't appear
                    else if (this.currentNavigationAction == NavigationAction.Down &&
                             this.MenuItems.GetNextMenuItem(galleryItem, true, this.HideNonRecentlyUsedItems, false) == null)
                    {
                        // At the last menu item, Down deactivates the gallery before the base
                        // moves on, so its border highlight goes away.
                        galleryItem.Deactivate();
                    }

                    else if (this.currentNavigationAction == NavigationAction.Up &&
                             this.MenuItems.GetPreviousMenuItem(galleryItem, true, this.HideNonRecentlyUsedItems, false) == null)
                    {
                        // Up at the first menu item behaves the same way as Down at the last one.
                        galleryItem.Deactivate();
                    }
                }

                // When the gallery could not move, the base menu handles the key, for example to
                // move to another menu item.
                return base.ProcessNavigationKey(keyCode);
            }
            finally
            {
                this.isInNavigation = false;
            }
        }

        #endregion ProcessNavigationKey

        #region UIRole

        internal override AppStyling.UIRole UIRole
        {
            get
            {
                // The tool's role takes precedence. The manager's generic popup gallery role is a
                // fallback, and the result is null when there is neither.
                if (this.popupGalleryTool != null)
                    return this.popupGalleryTool.MenuUIRole;

                UltraToolbarsManager manager = this.ToolbarsManager;

                if (manager != null)
                    return StyleUtils.GetRole(manager, StyleUtils.Role.PopupGallery);

                return null;
            }
        }

        #endregion UIRole

        #endregion Base Class Overrides

        #region Methods

        #region TryNavigate

        internal bool TryNavigate()
        {
            // Navigation applies only when the item area menu item is the active one, and only
            // during a key press, not after a click.
            if (this.ActiveMenuItem != this.PopupGalleryTool.ItemAreaMenuItem)
                return false;

            if (!this.isInNavigation)
                return false;

            // The result is null when no move is possible, a filter object when focus moves up to
            // the filter bar, or a new item location.
            object newLocation = this.PopupGalleryTool.TryNavigateInDropDown(
                new GalleryToolItem.ItemLocationInfo(this.PopupGalleryTool.ActiveItem, this.PopupGalleryTool, this.PopupGalleryTool.GroupWithActiveItem, GalleryArea.DropDown),
                this.currentNavigationAction, true);

            if (newLocation == null)
                return false;

            if (newLocation is GalleryToolItemGroupFilter)
            {
                this.PopupGalleryTool.IsFilterBarActive = true;
                return true;
            }

            GalleryToolItem.ItemLocationInfo newItemLocationInfo = newLocation as GalleryToolItem.ItemLocationInfo;

            if (newItemLocationInfo != null)
            {
                // The item is activated before it is scrolled into view. The group area is then
                // updated so the scroll position takes effect.
                newItemLocationInfo.Group.SetActiveItem(newItemLocationInfo.Item, newItemLocationInfo.GalleryInstance, newItemLocationInfo.ItemLocation);
                newItemLocationInfo.Item.BringIntoView(newItemLocationInfo.GalleryInstance, newItemLocationInfo.Group, newItemLocationInfo.ItemLocation);

                PopupGalleryGroupAreaUIElement popupGalleryGroupAreaElement =
                    (PopupGalleryGroupAreaUIElement)this.PopupGalleryTool.DropDownItemAreaUIElement.GetDescendant(typeof(PopupGalleryGroupAreaUIElement));

                if (popupGalleryGroupAreaElement != null)
                    popupGalleryGroupAreaElement.Update();

                return true;
            }

            return false;
        }

        #endregion TryNavigate

        #region ActivateGallery

        /// <summary>
        /// Returns true only when focus actually moved to the first gallery item. The caller treats
        /// that as handling the key.
        /// </summary>
        private bool ActivateGallery()
        {
            MenuItemBase firstGalleryItem = this.MenuItems.GetFirstMenuItem(false, false);

            if (firstGalleryItem != null && this.ActiveMenuItem != firstGalleryItem)
            {
                this.ActivateMenuItem(firstGalleryItem);
                return true;
            }

            return false;
        }

        #endregion ActivateGallery

        #endregion Methods

        #region Properties

        #region PopupGalleryTool

        internal PopupGalleryTool PopupGalleryTool
        {
            get { return this.popupGalleryTool; }
        }

        #endregion PopupGalleryTool

        #endregion Properties

        #region Fields

        private PopupGalleryTool popupGalleryTool;

        // We need to know if we are in navigate so we only take actions triggered from the navigation
        // and not from clicking buttons etc.
        private bool isInNavigation;

        // We need to know the action that's triggered the navigation
        private NavigationAction currentNavigationAction;

        #endregion Fields
    }

    #endregion PopupGalleryAgent Class

    #region PopupGalleryControl Class

    [ToolboxItem(false)]
    public class PopupGalleryControl : PopupMenuControl
    {
        #region Constructor

        internal PopupGalleryControl(MenuAgentBase galleryAgent)
            : base(galleryAgent)
        {

        }

        #endregion Constructor

        #region Methods

        #region Create

        internal static PopupGalleryControl Create(MenuAgentBase menuAgent)
        {
            return PopupGalleryControl.Create(menuAgent, null);
        }

        internal static PopupGalleryControl Create(MenuAgentBase menuAgent, UltraToolbarsDockArea dockArea)
        {
            // The trusted control is used only when the all-windows UI permission check passes.
            // Any failure falls back to the plain control without its key handling override.
            try
            {
                // UIPermissionWindow.AllWindows is needed for context menus.
                UIPermission uiPerm = new UIPermission(UIPermissionWindow.AllWindows);

                ToolbarsManagerUtilities.VerifyPermission(uiPerm);
                return PopupGalleryControl.CreatePopupGalleryControlFull(menuAgent);
            }
            catch (System.Exception)
            {
                return new PopupGalleryControl(menuAgent);
            }
        }

        private static PopupGalleryControl CreatePopupGalleryControlFull(MenuAgentBase menuAgent)
        {
            try
            {
                // A failure while constructing the trusted control also falls back to the plain
                // control.
                return new PopupGalleryControlTrusted(menuAgent);
            }
            catch (Exception)
            {
            }
            return new PopupGalleryControl(menuAgent);
        }

        #endregion Create

        #region GetControlUIElement

        protected internal override ControlUIElementBase GetControlUIElement()
        {
            // The element is created once and reused for the lifetime of the control.
            if (this.mainElement == null)
                this.mainElement = new PopupGalleryControlUIElement(this);

            return this.mainElement;
        }

        #endregion GetControlUIElement

        #endregion Methods

        #region Fields

        private PopupGalleryControlUIElement mainElement;

        #endregion Fields
    }

    #endregion PopupGalleryControl Class

    #region PopupGalleryControlTrusted Class

    [ToolboxItem(false)]
    public class PopupGalleryControlTrusted : PopupGalleryControl
    {
        #region Constructor

        internal PopupGalleryControlTrusted(MenuAgentBase menuAgent)
            : base(menuAgent)
        {
        }

        #endregion Constructor

        #region ProcessDialogKey

        [UIPermission(System.Security.Permissions.SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Modifier keys are stripped, so Shift+Up, for example, is routed as Up.
            Keys key = keyData & ~(Keys.Shift | Keys.Control | Keys.Alt);

            switch (key)
            {
                case Keys.Escape:
                    // Escape is passed to the manager only while the menu is open. Otherwise the
                    // base dialog key handling runs.
                    if (this.MenuAgent.IsOpen)
                        return this.MenuAgent.ToolbarsManager.ProcessEscapeKey(false);

                    break;

                case Keys.Enter:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    // Arrow keys and Enter always go to the manager's navigation, so the base
                    // dialog handling never sees them.
                    return this.MenuAgent.ToolbarsManager.ProcessNavigationKey(key, false);

                default:
                    break;
            }
            return base.ProcessDialogKey(keyData);
        }

        #endregion ProcessDialogKey
    }

    #endregion PopupGalleryControlTrusted Class

    #region PopupGalleryControlUIElement Class

    public class PopupGalleryControlUIElement : PopupMenuControlUIElement
    {
        #region Constructor

        /// <summary>
        /// Creates a new instance of the PopupGalleryControlUIElement class.
        /// </summary>
        /// <param name="popupControl">The PopupControl associated with this PopupControlUIElement</param>
        internal PopupGalleryControlUIElement(PopupControlBase popupControl)
            : base(popupControl)
        {
        }

        #endregion Constructor

        #region Base Class Overriden Methods

        #region DrawChildElements

        // Draws a lighter inner border inside the popup control's border.
        protected override void DrawChildElements(ref UIElementDrawParams drawParams)
        {
            base.DrawChildElements(ref drawParams);

            // The inner border is drawn only for the rounded style, one pixel inside the outer
            // border.
            if (this.BorderStyle == UIElementBorderStyle.Rounded1)
            {
                AppearanceData borderAppearance = new AppearanceData();
                borderAppearance.BorderColor = Color.FromArgb(245, 245, 245);
                DrawUtility.DrawBorders(drawParams.Graphics, UIElementBorderStyle.Rounded1, Border3DSide.All, ref borderAppearance, drawParams.AlphaBlendMode, Rectangle.Inflate(this.Rect, -1, -1), drawParams.InvalidRect, ColorRenderMode.Normal);
            }
        }

        #endregion DrawChildElements

        #region InitAppearance

        /// <summary>
        /// Allows resolving the appearance for this element.
        /// </summary>
        /// <param name="appearance">The AppearanceData that should be initialized with the formatting information for the element.</param>
        /// <param name="requestedProps">The properties that are being requested to be resolved.</param>
        /// <remarks>
        /// <p class="body">When this method is called the element should resolve the properties that it is concerned with and remove their corresponding flags from the requestedProps parameter. The properties  have already been initialized in the specified appearance object, so the element only needs to resolve the properties that it should override from it's Appearance, StyleAppearance, or a role. As an example, if the Border style of the <b>BorderColor</b> is being requested (which is indicated by the Border flag within the requestedProps parameter), the code would check to see if the Appearance or StyleAppearance exposed a <b>BorderColor</b> setting other than Default, and if so the code would set appearance.BorderColor property to that setting and would remove the Border flag from the requestedProps. If no settings were exposed from any supported sources, then appearance object would not be modified and the Border flag would not be removed from requestedProps. Letting the code that called this method that it needs to resolve the border color from another source, and then the caller would give other sources an opportunity to do so.</p>
        /// </remarks>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // If the border is being requested, we need to change the color of the border since the normal color is too dark.
            if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
            {
                // We should resolve this color using the default settings regardless of the ToolbarStyle.
                ToolbarStyle toolbarStyle = ToolbarStyle.Office2007;

                if (this.ToolbarsManager != null)
                    toolbarStyle = this.ToolbarsManager.StyleResolved;

                // Any style that is not listed falls back to the Office 2007 color, and so does a
                // missing manager.
                switch (toolbarStyle)
                {
                    case ToolbarStyle.ScenicRibbon:
                        appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupGalleryControlBorderColor;
                        break;

                    case ToolbarStyle.Office2010:
                        appearance.BorderColor = Office2010ColorTable.Colors.PopupGalleryControlBorderColor;
                        break;

                    case ToolbarStyle.Office2013:
                        appearance.BorderColor = Office2013ColorTable.Colors.PopupGalleryControlBorderColor;
                        break;

                    default:
                        appearance.BorderColor = Office2007ColorTable.Colors.PopupGalleryControlBorderColor;
                        break;
                }

                // Clearing the flag stops the base from replacing the border color chosen here.
                requestedProps = (AppearancePropFlags)(requestedProps & ~AppearancePropFlags.BorderColor);
            }

            base.InitAppearance(ref appearance, ref requestedProps);
        }

        #endregion InitAppearance

        #endregion Base Class Overriden Methods
    }

    #endregion PopupGalleryControlUIElement Class

    #region PopupGalleryGroupHeaderUIElement Class

    /// <summary>
    /// Class that represents the header of a PopupGalleryGroup.
    /// </summary>
    public class PopupGalleryGroupHeaderUIElement : UIElement
    {
        #region Constructor

        /// <summary>
        /// Creates a new instance of PopupGalleryGroupHeaderUIElement.
        /// </summary>
        /// <param name="parent">The parent of the child element.</param>
        public PopupGalleryGroupHeaderUIElement(UIElement parent)
            : base(parent)
        {
        }

        #endregion Constructor

        #region Base Class Overrides

        #region Abstract Members Implementation

        #region BorderSides

        /// <summary>
        /// Gets the Border3DSide indicating which parts of the element should display a border.
        /// </summary>
        public override Border3DSide BorderSides
        {
            get { return Border3DSide.Bottom; }
        }

        #endregion BorderSides

        #region BorderStyle

        /// <summary>
        /// Returns the UIElementBorderStyle for the element.
        /// </summary>
        /// <remarks>
        /// <p class="body">The border on an element is drawn around the shape returned from the Region property. The BorderStyle indicates how the border should be drawn around the region of the element. This function is used when determining if the cursor is resizable for the row or column that this element is at the edge of.</p>
        /// </remarks>
        public override UIElementBorderStyle BorderStyle
        {
            get { return UIElementBorderStyle.TwoColor; }
        }

        #endregion BorderStyle

        #region InitAppearance

        /// <summary>
        /// Allows resolving the appearance for this element.
        /// </summary>
        /// <param name="appearance">The AppearanceData that should be initialized with the formatting information for the element.</param>
        /// <param name="requestedProps">The properties that are being requested to be resolved.</param>
        /// <remarks>
        /// <p class="body">When this method is called the element should resolve the properties that it is concerned with and remove their corresponding flags from the requestedProps parameter. The properties  have already been initialized in the specified appearance object, so the element only needs to resolve the properties that it should override from it's Appearance, StyleAppearance, or a role. As an example, if the Border style of the <b>BorderColor</b> is being requested (which is indicated by the Border flag within the requestedProps parameter), the code would check to see if the Appearance or StyleAppearance exposed a <b>BorderColor</b> setting other than Default, and if so the code would set appearance.BorderColor property to that setting and would remove the Border flag from the requestedProps. If no settings were exposed from any supported sources, then appearance object would not be modified and the Border flag would not be removed from requestedProps. Letting the code that called this method that it needs to resolve the border color from another source, and then the caller would give other sources an opportunity to do so.</p>
        /// </remarks>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.Group.ResolveHeaderAppearance(ref appearance, ref requestedProps, this.UIRole);
        }

        #endregion InitAppearance

        #region UIRole

        /// <summary>
        /// Returns the value of the UIRole on which the UIElement appearance should be based.
        /// </summary>
        public override AppStyling.UIRole UIRole
        {
            get { return this.Group.HeaderUIRole; }
        }

        #endregion UIRole

        #endregion Abstract Members Implementation

        #region Other Overrides

        #region PositionChildElements

        /// <summary>
        /// Overridden. Positions the child elements of this UIElement.
        /// </summary>
        protected override void PositionChildElements()
        {
            UIElementsCollection oldChildElements = this.ChildElements;
            this.childElementsCollection = null;

            Rectangle rectInsideBorders = this.RectInsideBorders;

            // The existing text element is reused when there is one, and only its text is
            // refreshed.
            TextUIElement textElement = (TextUIElement)ExtractExistingElement(oldChildElements, typeof(TextUIElement), true);
            if (textElement == null)
                textElement = new TextUIElement(this, this.Group.Text);
            else
                textElement.Text = this.Group.Text;

            textElement.Rect = rectInsideBorders;
            this.ChildElements.Add(textElement);
        }

        #endregion PositionChildElements

        #endregion Other Overrides

        #endregion Base Class Overrides

        #region Properties

        private PopupGalleryAgent GalleryAgent
        {
            get { return this.GalleryTool.MenuAgent; }
        }

        private PopupGalleryTool GalleryTool
        {
            get { return ((PopupGalleryGroupUIElement)this.Parent).GalleryTool; }
        }

        private GalleryToolItemGroup Group
        {
            get { return ((PopupGalleryGroupUIElement)this.Parent).Group; }
        }

        #endregion Properties
    }

    #endregion PopupGalleryGroupHeaderUIElement Class

    #region PopupGalleryGroupItemAreaUIElement Class

    public class PopupGalleryGroupItemAreaUIElement : UIElement
    {

        #region Constructor

        public PopupGalleryGroupItemAreaUIElement(UIElement parent)
            : base(parent)
        {
        }

        #endregion Constructor

        #region Base Class Overrides

        #region Abstract Members Implementation

        #region InitAppearance

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.Group.ResolveItemAreaAppearance(ref appearance, ref requestedProps, this.UIRole);
        }

        #endregion InitAppearance

        #region UIRole

        public override AppStyling.UIRole UIRole
        {
            get { return this.Group.ItemAreaUIRole; }
        }

        #endregion UIRole

        #endregion Abstract Members Implementation

        #region Other Overrides

        #region ClipChildren

        protected override bool ClipChildren
        {
            get { return true; }
        }

        #endregion ClipChildren

        #region ClipSelf

        protected override bool ClipSelf
        {
            get { return true; }
        }

        #endregion ClipSelf

        #region PositionChildElements

        protected override void PositionChildElements()
        {
            // initialize the child elements collection, saving the old collection
            UIElementsCollection oldChildElements = this.ChildElements;
            this.childElementsCollection = null;

            Rectangle rectInsideBorders = this.RectInsideBorders;

            Margins groupItemAreaPadding = this.GalleryTool.GroupItemAreaPadding;
            Margins itemPadding = this.GalleryTool.ItemPadding;
            Size itemSize = this.GalleryTool.ItemSizeInDropDownResolved;

            Rectangle clipRect = this.ClipRect;

            // The first item starts inside both the group padding and the item padding.
            Point location = rectInsideBorders.Location;
            location.Offset(groupItemAreaPadding.Left, groupItemAreaPadding.Top);
            location.Offset(itemPadding.Left, itemPadding.Top);

            int itemsInRow = 0; // for column spans
            for (int i = 0; i < this.Group.Items.Count; i++)
            {
                GalleryToolItem item = this.Group.Items[i];

                Rectangle itemBorder = new Rectangle(location, itemSize);

                // account for column span
                if (item.ColumnSpan > 1)
                {
                    // A spanning item also covers the padding between the columns it spans. For
                    // example, a span of 2 with width 40 and padding 2+2 gives 84.
                    itemBorder.Width = (itemSize.Width * item.ColumnSpan);
                    itemBorder.Width += ((itemPadding.Left + itemPadding.Right) * (item.ColumnSpan - 1));
                }

                // if the element was clipped, stop (unless this is the first element)
                //
                if (itemsInRow > 0 && itemBorder.Right + itemPadding.Right + groupItemAreaPadding.Right > rectInsideBorders.Right)
                {
                    // The next row starts below the previous item, including its vertical padding.
                    location = new Point(rectInsideBorders.X + itemPadding.Left + groupItemAreaPadding.Left, itemBorder.Bottom + itemPadding.Height);

                    // set itemsInRow to 0, but we must decrement i by 1 to account for the for loop's increment,
                    // and make it reprocess that element.
                    //
                    i--;
                    itemsInRow = 0;
                    continue;
                }
                else
                    // increment itemsInRow by the column span of this item. this
                    // was added for value lists so the code would break the value list
                    // into multiple lines based on the actual width of each value.
                    //
                    itemsInRow += item.ColumnSpan;

                // only bother creating the element if it is going to be visible.
                if (clipRect.IntersectsWith(itemBorder))
                {
                    PopupGalleryItemUIElement itemElement = (PopupGalleryItemUIElement)ExtractExistingElement(oldChildElements, typeof(PopupGalleryItemUIElement), true, item);

                    if (itemElement == null)
                        itemElement = new PopupGalleryItemUIElement(this, item);

                    itemElement.Rect = itemBorder;

                    this.ChildElements.Add(itemElement);
                }

                // move the location
                //
                location = new Point(itemBorder.Right + itemPadding.Left + itemPadding.Right, location.Y);
            }
        }

        #endregion PositionChildElements

        #endregion Other Overrides

        #endregion Base Class Overrides

        #region Properties

        #region GalleryTool

        internal PopupGalleryTool GalleryTool
        {
            get { return ((PopupGalleryGroupUIElement)this.Parent).GalleryTool; }
        }

        #endregion GalleryTool

        #region Group

        internal GalleryToolItemGroup Group
        {
            get { return ((PopupGalleryGroupUIElement)this.Parent).Group; }
        }

        #endregion Group

        #endregion Properties
    }

    #endregion PopupGalleryGroupItemAreaUIElement Class

    #region PopupGalleryItemDescriptionUIElement Class

    public class PopupGalleryItemDescriptionUIElement : FormattedLinkLabel.FormattedTextUIElement
    {
        #region Constants

        // The properties which are not resolved by this element or its parent item element.
        private const AppearancePropFlags UnresolvedProps = (AppearancePropFlags)0x3E00008;

        private GalleryItemUIElementBase parent;

        #endregion Constants

        #region Constructor

        public PopupGalleryItemDescriptionUIElement(GalleryItemUIElementBase parent)
            : base(parent)
        {
            this.parent = parent;
        }

        #endregion Constructor

        #region Base Class Overrides

        #region InitAppearance

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Descriptions are never bold, even when the item font is bold.
            if ((requestedProps & AppearancePropFlags.FontData) != 0)
            {
                appearance.FontData.Bold = DefaultableBoolean.False;
                requestedProps = requestedProps & ~AppearancePropFlags.FontData;
            }

            this.parent.InitAppearanceInternal(ref appearance, ref requestedProps);

            base.InitAppearance(ref appearance, ref requestedProps);

            // These flags are cleared so the callers never resolve them for the description.
            requestedProps &= ~UnresolvedProps;
		}

        #endregion InitAppearance

        #endregion Base Class Overrides
    }

    #endregion PopupGalleryItemDescriptionUIElement Class

    #region PopupGalleryItemImageUIElement Class

    public class PopupGalleryItemImageUIElement : UIElement
    {
        #region Constants

        // The image related properties resolved for this element.
        private const AppearancePropFlags ImagePropFlags = (AppearancePropFlags)0x1C0;

        #endregion Constants

        #region Constructor

        internal PopupGalleryItemImageUIElement(UIElement parent, GalleryToolItem item)
            : base(parent)
        {
            this.PrimaryContext = item;
        }

        #endregion Constructor

        #region Base Class Overrides

        #region Abstract Members Implementation

        #region BorderStyle

        public override UIElementBorderStyle BorderStyle
        {
            get { return UIElementBorderStyle.Rounded1; }
        }

        #endregion BorderStyle

        #region InitAppearance

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Only the image flags are resolved through the item. Any flag the item leaves
            // unresolved stays requested for other sources.
            AppearancePropFlags propsToResolve = ImagePropFlags;
            AppearancePropFlags originalPropsToResolve = propsToResolve;

            bool isActive, isCheckedOrPressed, isSelected;
            ((GalleryItemUIElementBase)this.Parent).GetStateFlags(out isActive, out isCheckedOrPressed, out isSelected);

            Item.ResolveAppearance(ref appearance, ref propsToResolve, this.UIRole, this.Group, isSelected, isCheckedOrPressed, isActive);

            // only the props which were resolved are removed from the requested props
            originalPropsToResolve &= ~propsToResolve;
            requestedProps &= ~originalPropsToResolve;

			// The image highlight shows the selected state only when the selection style
			// highlights the image alone.
			Item.ResolveImageHighlightAppearance(ref appearance, ref requestedProps, this.UIRole, this.Group, isSelected && this.DisplayImageSelected);
		}

        #endregion InitAppearance

        #region Region

        public override System.Drawing.Region Region
        {
            get { return DrawUtility.CreateBorderRegion(this.Rect, this.BorderStyle); }
        }

        #endregion Region

        #region UIRole

        public override AppStyling.UIRole UIRole
        {
            get
            {
                UltraToolbarsManager manager = this.GalleryTool.ToolbarsManager;

                if (manager != null)
                    return StyleUtils.GetRole(manager, StyleUtils.Role.PopupGalleryItemImageHighlight);

                return null;
            }
        }

        #endregion UIRole

        #endregion Abstract Members Implementation

        #region Other Overrides

        #region ClipSelf

        protected override bool ClipSelf
        {
            get { return true; }
        }

        #endregion ClipSelf

        #region PositionChildElements

        protected override void PositionChildElements()
        {
            // initialize the child elements collection, saving the old collection
            UIElementsCollection oldChildElements = this.ChildElements;
            this.childElementsCollection = null;

            Rectangle rectInsideBorders = this.RectInsideBorders;

            // if an Image is specified, create an ImageUIElement to display it.
            AppearanceData imageAppearance = new AppearanceData();
            AppearancePropFlags imagePropFlags = ImagePropFlags;
            System.Drawing.Image image = null;
            // The element resolves its own appearance here just to find the image.
            this.InitAppearance(ref imageAppearance, ref imagePropFlags);

            if (imageAppearance.Image != null)
            {
                // The image list follows the tool's large-image setting.
                if (this.GalleryTool.UseLargeImagesInItems)
                    image = imageAppearance.GetImage(this.GalleryTool.ToolbarsManager.ImageListLargeResolved);
                else
                    image = imageAppearance.GetImage(this.GalleryTool.ToolbarsManager.ImageListSmallResolved);
            }

            if (image != null)
            {
                ImageUIElement imageElement = (ImageUIElement)ExtractExistingElement(oldChildElements, typeof(ImageUIElement), true);
                if (imageElement == null)
                    imageElement = new ImageUIElement(this, image);
                else
                    imageElement.Image = image;

                imageElement.ColorMaps = this.GalleryTool.GetColorRemapTable(imageAppearance.Image, true, false);

                Rectangle imageRect = rectInsideBorders;
                Margins imagePadding = GalleryToolItemSettings.ResolveImagePadding(this.GalleryTool, this.Group, this.Item);

                imageRect.X += imagePadding.Left;
                imageRect.Y += imagePadding.Top;
                // Padding shrinks the image rectangle on both sides. Width reduces by left plus
                // right.
                imageRect.Width -= imagePadding.Width;
                imageRect.Height -= imagePadding.Height;

                imageElement.Rect = imageRect;

                this.ChildElements.Add(imageElement);
            }
        }

        #endregion PositionChildElements

        #endregion Other Overrides

        #endregion Base Class Overrides

        #region Properties

        #region Item

        public GalleryToolItem Item
        {
            get { return this.PrimaryContext as GalleryToolItem; }
        }

        #endregion Item

        #region GalleryTool

        private PopupGalleryTool GalleryTool
        {
            get { return ((GalleryItemUIElementBase)this.Parent).GalleryTool; }
        }

        #endregion GalleryTool

        #region Group

        private GalleryToolItemGroup Group
        {
            get { return ((GalleryItemUIElementBase)this.Parent).Group; }
        }

        #endregion Group

        #region DisplayImageSelected

        private bool DisplayImageSelected
        {
            get
            {
                return GalleryToolItemSettings.ResolveSelectionDisplayStyle(this.GalleryTool, this.Group, this.Item) == SelectionDisplayStyle.HighlightImageOnly;
            }
        }

        #endregion DisplayImageSelected

        #endregion Properties
    }

    #endregion PopupGalleryItemImageUIElement Class

    #region PopupGalleryItemUIElement Class

    /// <summary>
    /// Represents the UIElement associated with a gallery item displayed in the drop down.
    /// </summary>
    public class PopupGalleryItemUIElement : GalleryItemUIElementBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of PopupGalleryItemUIElement.
        /// </summary>
        /// <param name="parent">The UIElement that is the parent of the current instance.</param>
        /// <param name="item">The GalleryToolItem associated with the current UIElement.</param>
        internal PopupGalleryItemUIElement(UIElement parent, GalleryToolItem item)
            : base(parent, item)
        {
        }

        #endregion Constructor

        #region Utility Methods

        #region ActivateItem

        /// <summary>
        /// Called by the OnMouseEnter method when the element corresponding to this item should be made active.
        /// </summary>
        protected override void ActivateItem()
        {
            // Hover activation also forces the item area to lay out again so the highlight moves.
            if (this.CanActivate)
            {
                this.Group.SetActiveItem(this.Item, this.GalleryTool, this.ItemLocation);
                this.GalleryTool.DropDownItemAreaUIElement.DirtyChildElements();
            }
        }

        #endregion ActivateItem

        #endregion Utility Methods

        #region Properties

        #region Overriden

        #region GalleryTool

        protected internal override PopupGalleryTool GalleryTool
        {
            get { return ((PopupGalleryGroupItemAreaUIElement)this.Parent).GalleryTool; }
        }

        #endregion GalleryTool

        #region Group

        protected internal override GalleryToolItemGroup Group
        {
            get { return ((PopupGalleryGroupItemAreaUIElement)this.Parent).Group; }
        }

        #endregion Group

        #region IgnoreMouseEvents

        protected internal override bool IgnoreMouseEvents
        {
            get { return this.GroupAreaElement.IgnoreMouseEvents; }
        }

        #endregion IgnoreMouseEvents

        #region ItemLocation

        public override GalleryArea ItemLocation
        {
            get { return GalleryArea.DropDown; }
        }

        #endregion ItemLocation

        #region LastMousePosition

        protected internal override Point LastMousePosition
        {
            get
            {
                // The mouse position is shared through the group area when there is one, so all
                // items compare against the same last point.
                if (this.GroupAreaElement == null)
                    return base.LastMousePosition;

                return this.GroupAreaElement.LastMousePosition;
            }
            set
            {
                if (this.GroupAreaElement == null)
                    base.LastMousePosition = value;
                else
                    this.GroupAreaElement.LastMousePosition = value;
            }
        }

        #endregion LastMousePosition

        #region ShowText

        internal override bool ShowText
        {
            get { return this.GalleryTool.ShowItemTextInDropDown; }
        }

        #endregion ShowText

        #region UIRole

        /// <summary>
        /// Returns the UIRole instance that exposes appearance information for the UIElement.
        /// </summary>
        /// <remarks>
        /// <p class="body">The UltraToolbarsManager exposes a StyleSet property, which will return a UIRoleCollection instance containing UIRole objects. The UIRoleCollection will automatically initialize itself with role settings when it is first accessed by taking the Style from the Office2007StyleSettings component associated with the UltraToolbarsManger (as exposed by the StyleSet property). Each UIRole instance within the collection corresponds to a UIElement, and the UIElement can expose the corresponding UIRole instance through this property. When the element is initializing its appearance (via its InitAppearance method) it can merge settings from the UIRole instance that this property returns into the specified AppearanceData.</p>
        /// <p class="body">The UIElements are also contained within a UIElementCollection class, and the UIElementCollection exposes a StyleSet property that can be set to an Office2007StyleSettings instance or a UIRoleCollection instance. This allows you to customize the theming on individual UIElements. As an example, you might have a tree embedded within a ToolbarDockArea and you might want it to use different appearance characteristics than the tree embedded within the MdiClientArea. To accomplish this you could set the StyleSet of the UIElementsCollection of the UIElement with which the tree would be associated equal to a different set of settings.</p>
        /// </remarks>
        public override AppStyling.UIRole UIRole
        {
            get { return this.Item.DropDownUIRole; }
        }

		#endregion UIRole

		#endregion Overriden

		#endregion Properties

		#region Instance Methods

		#region GetRelativeItem

		private GalleryItemUIElementBase GetRelativeItem(bool forward)
		{
            // A closed drop-down has no item elements, so the result is null.
            if ( this.GalleryTool.IsOpen == false )
                return null;

			GalleryToolItemGroup group = this.Group;

			// increment or decrement item index
			int delta = forward ? 1 : -1;
			int index = @group.Items.IndexOf(this.Item) + delta;

			GalleryToolItem itemNext;
			// The index may step outside the group. In that case the search moves to the
			// neighbouring visible group.
			if (0 <= index && @group.Items.Count > index)
				itemNext = @group.Items[index];
			else
			{
				// we are at the end of a group.  We must now find out
				// if there is a group before or after this one and step into it
				List<GalleryToolItemGroup> groupsVisible = this.GalleryTool.GetAllVisibleGroups();
				int iGroup = groupsVisible.IndexOf(group) + delta;

				// skip empty groups
				while (0 <= iGroup && groupsVisible.Count > iGroup && groupsVisible[iGroup].Items.Count == 0)
					iGroup += delta;

				// if no group is found then punt
				if (0 > iGroup || groupsVisible.Count <= iGroup)
					return null;

				// find the new group
				group = groupsVisible[iGroup];
				// Moving forward enters a group at its first item, and moving back enters at its
				// last.
				itemNext = group.Items[forward ? 0 : group.Items.Count - 1];
			}

			// scroll item into view if necessary
			itemNext.BringIntoView(this.GalleryTool, group, GalleryArea.DropDown);

			// update layout
			this.GalleryTool.DropDownItemAreaUIElement.VerifyChildElements();

			// retrieve item UIElement
			return (GalleryItemUIElementBase) itemNext.GetUIElement(this.GalleryTool, group, GalleryArea.DropDown);
		}

		#endregion GetRelativeItem

		#endregion Instance Methods

        #region NonPublic Properties

            #region GroupAreaElement

            internal PopupGalleryGroupAreaUIElement GroupAreaElement
            {
                get
                {
                    // The ancestor is looked up once and cached, and may be null.
                    if (this.groupAreaElement == null)
                        this.groupAreaElement = (PopupGalleryGroupAreaUIElement)this.GetAncestor(typeof(PopupGalleryGroupAreaUIElement));

                    return this.groupAreaElement;
                }
            }

            #endregion GroupAreaElement

        #endregion NonPublic Properties

        #region Private Variables

        PopupGalleryGroupAreaUIElement groupAreaElement;

		#endregion Private Variables
	}

	#endregion // PopupGalleryItemUIElement Class

    #region PopupGalleryMenuItemUIElement Class

    /// <summary>
    /// UIElement corresponding to a GalleryToolMenuItem
    /// </summary>
    public class PopupGalleryMenuItemUIElement : PopupMenuItemUIElement
    {
        #region Member Variables

        internal const Border3DSide ElementBorderSides = Border3DSide.All;
        internal const UIElementBorderStyle ElementBorderStyle = UIElementBorderStyle.None;

        #endregion Member Variables

        #region Constructor

        internal PopupGalleryMenuItemUIElement(UIElement parent, GalleryToolMenuItem galleryToolMenuItem)
            : base(parent, galleryToolMenuItem)
		{
			this.PrimaryContext = galleryToolMenuItem;

            // Construction registers this element as the tool's drop-down item area, and
            // navigation and hover code rely on it.
            GalleryTool.DropDownItemAreaUIElement = this;
		}
		#endregion // Constructor

        #region Base Class Overrides

            #region Abstract Members Implementation

                #region BorderSides

        public override Border3DSide BorderSides
        {
            get { return ElementBorderSides; } 
        }

                #endregion BorderSides

                #region BorderStyle

		public override UIElementBorderStyle BorderStyle
        {
            get { return ElementBorderStyle; } 
        }

                #endregion BorderStyle

            #endregion Abstract Members Implementation

            #region Other Overrides

                #region ClipChildren

        protected override bool ClipChildren
        {
            get { return true; }
        }
        #endregion ClipChildren

        protected override bool ClipSelf
        {
            get { return false; }
        }

                #region DrawBackColor

        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // Only the invalid area is painted.
            drawParams.DrawBackColor(drawParams.InvalidRect);
        }

                #endregion DrawBackColor

                #region DrawBorders

        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            drawParams.DrawBorders();
        }

                #endregion DrawBorders

                #region DrawImageBackground

        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            drawParams.DrawImageBackground();
        }

                #endregion DrawImageBackground

                #region InitAppearance

        /// <summary>
        /// Nothing is resolved here, so every requested property comes from other sources.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // do nothing
        }

                #endregion InitAppearance

                #region OnMouseLeave

		protected internal override void OnMouseLeave()
        {
            // When the mouse leaves the gallery area, the hover highlight is cleared.
            this.GalleryTool.ClearActiveItem(true, GalleryArea.DropDown);
            
	 		base.OnMouseLeave();
        }
                #endregion OnMouseLeave

                #region OnMouseUp

        protected internal override bool OnMouseUp(MouseEventArgs e)
        {
			// Mouse up is always consumed so that the base menu item does not treat it as a click.
			return true;
        }

                #endregion OnMouseUp

                #region PositionChildElements
        
        protected override void PositionChildElements()
        {
            // initialize the child elements collection, saving the old collection
            UIElementsCollection oldChildElements = this.ChildElements;
            childElementsCollection = null;

            Rectangle rectInsideBorders = this.RectInsideBorders;

			// The position of this element has already been determined by the call to
			// PopupMenuToolMenuItem.OnBeforeDropDown() from the toolbar manager during initialization, and this 
			// position will reflect any adjustments made for multi-monitor scenarios

            PopupGalleryFilterBarUIElement filterBarElement = null;
            Rectangle filterBarRect = Rectangle.Empty;
            PopupGalleryTool tool = GalleryTool;

            // The filter bar takes a strip of fixed height from the top, and the group area gets
            // the rest.
            if (tool.ShowFilterBarResolved)
            {
                filterBarElement = (PopupGalleryFilterBarUIElement)ExtractExistingElement(oldChildElements, typeof(PopupGalleryFilterBarUIElement), true);
                if (filterBarElement == null)
                    filterBarElement = new PopupGalleryFilterBarUIElement(this);

                // The tool keeps the filter bar element so that Enter can place the filter list
                // under it.
                tool.FilterBarUIElementInternal = filterBarElement;

                filterBarRect = rectInsideBorders;
                filterBarRect.Height = tool.FilterBarHeight;

                filterBarElement.Rect = filterBarRect;
            }

			PopupGalleryGroupAreaUIElement groupAreaElement = (PopupGalleryGroupAreaUIElement)ExtractExistingElement(oldChildElements, typeof(PopupGalleryGroupAreaUIElement), true);
			if (groupAreaElement == null)
				groupAreaElement = new PopupGalleryGroupAreaUIElement(this, tool, (GalleryToolMenuItem)this.MenuItem);

            Rectangle groupRect = rectInsideBorders;
            // With no filter bar the height is 0, so the group area fills the whole element.
            groupRect.Y += filterBarRect.Height;
            groupRect.Height -= filterBarRect.Height;
			groupAreaElement.Rect = groupRect;

            this.ChildElements.Add(groupAreaElement);

            // The filter bar is added after the group area, which puts it later in the child
            // order.
            if (filterBarElement != null)
                this.ChildElements.Add(filterBarElement);
        }

                #endregion PositionChildElements

            #endregion Other Overrides

        #endregion Base Class Overrides

        #region Instance Methods

            #region InitializeElement

        internal void InitializeElement( GalleryToolMenuItem galleryTool, UIElement parentElement )
        {
            // Reassigns the parent and context so that an existing element can be reused.
            this.SetParent(parentElement);
            this.PrimaryContext = galleryTool;
        }

            #endregion InitializeElement

        #endregion Instance Methods

        #region Properties

            #region GalleryTool

        internal PopupGalleryTool GalleryTool
		{
			get { return this.GalleryToolMenuItem.GalleryTool; }
		}

			#endregion GalleryTool


			#region GalleryToolMenuItem

		internal GalleryToolMenuItem GalleryToolMenuItem
		{
			get { return this.PrimaryContext as GalleryToolMenuItem; }
		}

			#endregion GalleryToolMenuItem

		#endregion Properties

    }

    #endregion PopupGalleryMenuItemUIElement Class
}
