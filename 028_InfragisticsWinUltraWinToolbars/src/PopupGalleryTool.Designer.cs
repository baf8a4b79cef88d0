namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using Infragistics.Shared;
    using Infragistics.Win;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win.UltraWinScrollBar;

#region PopupGalleryTool Class

    public partial class PopupGalleryTool : PopupMenuTool, ISerializable
    {
        #region CreateFilterBarAccessibleObject

        /// <summary>
        /// Creates the accessibility object for the filter bar.
        /// </summary>
        protected virtual AccessibleObject CreateFilterBarAccessibleObject()
        {
            return new DropDownFilterBarAccessibleObject(this).AccessibleObject;
        }
        #endregion //CreateFilterBarAccessibleObject

        #region CanActivateItem

        internal bool CanActivateItem(GalleryToolItem item, GalleryToolItemGroup group, GalleryArea itemLocation)
        {
            return this.CanHotTrackItems &&
                !item.IsActive(this, group, itemLocation) &&
                !this.FilterListDropedDown &&
                !this.ToolbarsManager.Customizing;
        }
        #endregion //CanActivateItem

        #region ClearActiveItem

        internal void ClearActiveItem(bool leftItemArea, GalleryArea itemLocation)
        {
            this.IsFilterBarActive = false;
            this.SetActiveItemInternal(null, itemLocation);
            this.SetGroupWithActiveItem(null, itemLocation);

            if (leftItemArea)
            {
                if (this.delayItemDeactivation)
                {
                    this.itemDeactivationPending = true;
                }
                else
                {
                    this.SettingsOwner.ExtraSharedProps.DeactivateItemOnLeave(this, itemLocation);
                }
            }
        }
        #endregion //ClearActiveItem

        #region ClickItem

        internal void ClickItem(GalleryToolItem item, GalleryToolItemGroup group, GalleryArea itemLocation)
        {
            if (!this.Items.Contains(item))
                return;

            UltraToolbarsManager tm = this.ToolbarsManager;

            if (tm.Customizing)
                return;


            if (group != null)
            {
                if (!group.Items.Contains(item))
                    return;

                if (group == this.SettingsOwner.ExtraSharedProps.defaultGroup)
                    group = null;
            }

            this.itemDeactivationPending = false;
            this.delayItemDeactivation = true;

            if (this.IsOpen)
                tm.InternalSetActiveTool(null, false, true);

            tm.PopupManager.CloseAllPopups(true);
            

            this.delayItemDeactivation = false;

            this.DirtyPreviewContents();
            this.DirtyDropDownContents();
            
            if (this.ItemStyle == ItemStyle.StateButton)
                this.SelectedItem = item;

            tm.FireEvent(ToolbarEventIds.GalleryToolItemClick, new GalleryToolItemEventArgs(this, group, item, itemLocation));

            if (this.itemDeactivationPending)
            {
                this.itemDeactivationPending = false;
                this.SettingsOwner.ExtraSharedProps.DeactivateItemOnLeave(this, itemLocation);
            }
        }
        #endregion //ClickItem

        #region DirtyPreviewContents

        private void DirtyPreviewContents()
		{
			UIElement uie = this.PreviewUIElement;

			if (uie != null)
                uie.DirtyChildElements();
		}
        #endregion //DirtyPreviewContents

        #region DirtyDropDownContents

        private void DirtyDropDownContents()
        {
            if (this.DropDownItemAreaUIElement != null)
                this.DropDownItemAreaUIElement.DirtyChildElements();
        }
        #endregion //DirtyDropDownContents

        #region GetAccessibleObject

        internal AccessibleObject GetAccessibleObject(GalleryArea area)
        {
            switch (area)
            {
                case GalleryArea.DropDown:
                    return this.ItemAreaMenuItem == null || !this.IsOpen
                        ? null
                        : this.ItemAreaMenuItem.AccessibilityObject;
                case GalleryArea.Preview:
                    return this.AccessibilityObject;
                default:
                    return null;
            }
        }
        #endregion //GetAccessibleObject

        #region GetAllGroups

        internal List<GalleryToolItemGroup> GetAllGroups()
        {
            return this.SettingsOwner.ExtraSharedProps.GetAllGroups();
        }
        #endregion //GetAllGroups

        #region GetAllVisibleGroups

        internal List<GalleryToolItemGroup> GetAllVisibleGroups()
        {
            return this.SettingsOwner.ExtraSharedProps.GetAllVisibleGroups();
        }
        #endregion //GetAllVisibleGroups

        #region GetDropDownColumnsNeededToSpanWidth

        private int GetDropDownColumnsNeededToSpanWidth(int width)
        {
            if (this.AllowResizeDropDown)
            {
                UltraToolbarsManager tm = this.ToolbarsManager;
                AppStyling.ComponentRole role = tm != null ? tm.ComponentRole : null;

                int scrollbarWidth = ScrollBarLook.GetVerticalScrollBarWidthResolved( null, role );
                width -= scrollbarWidth;
            }

            width -= this.GroupItemAreaPadding.Width;

            int spanWidth = Math.Max(1, this.ItemSizeInDropDownResolved.Width + this.ItemPadding.Width);

            return (width - 1) / spanWidth + 1;
        }
        #endregion //GetDropDownColumnsNeededToSpanWidth

        #region GetFirstVisibleGroup

        internal GalleryToolItemGroup GetFirstVisibleGroup(bool mustHaveItems)
        {
            GalleryToolItemGroupFilter selectedFilter = this.SelectedGroupFilter;

            return selectedFilter == null
                ? this.Groups.FindFirstGroup(true, mustHaveItems)
                : selectedFilter.Groups.FindFirstGroup(mustHaveItems);
        }
        #endregion //GetFirstVisibleGroup

        #region GetLastVisibleGroup

        internal GalleryToolItemGroup GetLastVisibleGroup(bool mustHaveItems)
        {
            GalleryToolItemGroupFilter selectedFilter = this.SelectedGroupFilter;

            return selectedFilter == null
                ? this.Groups.FindLastGroup(true, mustHaveItems)
                : selectedFilter.Groups.FindLastGroup(mustHaveItems);
        }
        #endregion //GetLastVisibleGroup
        
        #region GetMaximumItemColumnsForItem

        private int GetMaximumItemColumnsForItem()
        {
            int maxItemColumsForItem = 0;

            foreach (GalleryToolItemGroup group in this.GetAllVisibleGroups())
            {
                int itemColumsForGroup = group.GetMaximumItemColumnsForItem();

                if (itemColumsForGroup > maxItemColumsForItem)
                    maxItemColumsForItem = itemColumsForGroup;
            }

            return maxItemColumsForItem;
        }
        #endregion //GetMaximumItemColumnsForItem

        #region GetMinimumHeight

        internal int GetMinimumHeight(int width)
        {
            int maxHeight = 0;

            List<GalleryToolItemGroup> visibleGroups = this.GetAllVisibleGroups();

            foreach (GalleryToolItemGroup group in visibleGroups)
                maxHeight += group.GetRequiredHeight(width, false);

            int filterBarHeight = this.ShowFilterBarResolved ? this.FilterBarHeight : 0;

            return maxHeight + filterBarHeight + 2;
        }
        #endregion //GetMinimumHeight

        #region GetPreviewUIElement

        private UIElement GetPreviewUIElement(
            ToolBase tool,
            UIElement parentElement,
            UIElement previousElement, 
            bool drawAsActive,
            bool drawAsPressed)
        {
            this.previewUIElement = null;

            if (previousElement != null && previousElement.GetType() == typeof(GalleryPreviewUIElement))
                this.previewUIElement = previousElement as GalleryPreviewUIElement;

            if (this.previewUIElement == null)
            {
                this.previewUIElement = new GalleryPreviewUIElement(parentElement, (PopupGalleryTool)tool);
            }
            else
            {
                this.previewUIElement.InitializeElement((PopupGalleryTool)tool);
            }

            return this.previewUIElement;
        }
        #endregion //GetPreviewUIElement

        #region GetVisibleGroup

        internal GalleryToolItemGroup GetVisibleGroup(int startIndex, int increment, bool mustHaveItems)
        {
            GalleryToolItemGroupFilter selectedFilter = this.SelectedGroupFilter;

            return selectedFilter == null
                ? this.Groups.FindGroup(startIndex, increment, true, mustHaveItems)
                : selectedFilter.Groups.FindGroup(startIndex, increment, mustHaveItems);
        }
        #endregion //GetVisibleGroup

        #region HasVisibleItems

        internal bool HasVisibleItems()
        {
            foreach (GalleryToolItemGroup group in this.GetAllVisibleGroups())
            {
                if (group.Items.Count > 0)
                    return true;
            }

            return false;
        }
        #endregion //HasVisibleItems

        #region HookupAllSubObjects

        /// <summary>
        /// Hook up all objects managed by extra shared props.
        /// </summary>
        internal void HookupAllSubObjects()
        {
            this.SettingsOwner.ExtraSharedProps.HookupAllSubObjects();
        }
        #endregion //HookupAllSubObjects

        #region RefreshOpenDropDowns

        private void RefreshOpenDropDowns()
        {
            foreach (PopupGalleryTool tool in this.SharedProps.ToolInstances)
            {
                if (tool.IsOpen)
                    tool.RefreshDropDownContents();
            }
        }
        #endregion //RefreshOpenDropDowns

        #region ResetExtraSharedPropsCache

        internal void ResetExtraSharedPropsCache()
        {
            PopupGalleryTool.GalleryToolExtraSharedProps glSharedProps = 
                this.GetExtraSharedProps(base.ExtraSharedPropsCount) as PopupGalleryTool.GalleryToolExtraSharedProps;

            if (glSharedProps != null)
                glSharedProps.ResetCache();
        }
        #endregion //ResetExtraSharedPropsCache

        #region ResolveFilterBarAppearance

        protected internal virtual void ResolveFilterBarAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppStyling.UIRole filterBarUIRole, bool drawAsActive)
        {
            AppStyling.ResolutionOrderInfo roi = StyleUtils.GetResolutionOrder(this.ToolbarsManager);

            if (drawAsActive)
                this.ResolveHotTrackFilterBarAppearance(ref appearance, ref requestedProps, filterBarUIRole, ref roi);

            this.ResolveFilterBarAppearance(ref appearance, ref requestedProps, filterBarUIRole, ref roi);
        }

        private void ResolveFilterBarAppearance(
            ref AppearanceData appearance, 
            ref AppearancePropFlags requestedProps, 
            AppStyling.UIRole filterBarUIRole, 
            ref AppStyling.ResolutionOrderInfo roi)
        {
            if (roi.UseStyleBefore && filterBarUIRole != null)
                filterBarUIRole.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );

            if (roi.UseControlInfo && this.HasFilterBarAppearance)
                this.FilterBarAppearance.MergeData(ref appearance, ref requestedProps);

            if (roi.UseStyleAfter && filterBarUIRole != null)
                filterBarUIRole.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );

            switch (this.ToolbarsManager.StyleResolved)
            {            
                case ToolbarStyle.ScenicRibbon:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = ScenicRibbonColorTable.Colors.PopupGalleryFilterBarGradientLight;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }
                    if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
                    {
                        appearance.BackColor2 = ScenicRibbonColorTable.Colors.PopupGalleryFilterBarGradientDark;
                        requestedProps &= ~AppearancePropFlags.BackColor2;
                    }
                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                    {
                        appearance.BackGradientStyle = GradientStyle.Vertical;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }
                    if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
                    {
                        appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupGalleryFilterBarBorderColor;
                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }
                    if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
                    {
                        appearance.ForeColor = ScenicRibbonColorTable.Colors.PopupGalleryFilterBarForeColor;
                        requestedProps &= ~AppearancePropFlags.ForeColor;
                    }                   
                    break;
                case ToolbarStyle.Office2010:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = Office2010ColorTable.Colors.PopupGalleryFilterBarGradientLight;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }
                    if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
                    {
                        appearance.BackColor2 = Office2010ColorTable.Colors.PopupGalleryFilterBarGradientDark;
                        requestedProps &= ~AppearancePropFlags.BackColor2;
                    }
                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                    {
                        appearance.BackGradientStyle = GradientStyle.Vertical;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }
                    if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
                    {
                        appearance.BorderColor = Office2010ColorTable.Colors.PopupGalleryFilterBarBorderColor;
                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }
                    if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
                    {
                        appearance.ForeColor = Office2010ColorTable.Colors.PopupGalleryFilterBarForeColor;
                        requestedProps &= ~AppearancePropFlags.ForeColor;
                    }                   
                    break;
                case ToolbarStyle.Office2013:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = Office2013ColorTable.Colors.PopupGalleryFilterBarGradientLight;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }
                    if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
                    {
                        appearance.BackColor2 = Office2013ColorTable.Colors.PopupGalleryFilterBarGradientDark;
                        requestedProps &= ~AppearancePropFlags.BackColor2;
                    }
                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                    {
                        appearance.BackGradientStyle = GradientStyle.Vertical;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }
                    if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
                    {
                        appearance.BorderColor = Office2013ColorTable.Colors.PopupGalleryFilterBarBorderColor;
                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }
                    if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
                    {
                        appearance.ForeColor = Office2013ColorTable.Colors.PopupGalleryFilterBarForeColor;
                        requestedProps &= ~AppearancePropFlags.ForeColor;
                    }                   
                    break;
                case ToolbarStyle.Office2007:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = Office2007ColorTable.Colors.PopupGalleryFilterBarBackColor;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }
                    if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
                    {
                        appearance.BorderColor = Office2007ColorTable.Colors.PopupGalleryFilterBarBorderColor;
                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }
                    if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
                    {
                        appearance.ForeColor = Office2007ColorTable.Colors.PopupGalleryFilterBarForeColor;
                        requestedProps &= ~AppearancePropFlags.ForeColor;
                    }
                    break;
                case ToolbarStyle.Office2003:
                case ToolbarStyle.VisualStudio2005:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = this.MSColors.ToolbarGradientDark;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }
                    if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
                    {
                        appearance.ForeColor = this.MSColors.ToolForecolor;
                        requestedProps &= ~AppearancePropFlags.ForeColor;
                    }
                    break;
                case ToolbarStyle.Office2000:
                case ToolbarStyle.OfficeXP:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = SystemColors.ControlDark;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }
                    if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
                    {
                        appearance.BorderColor = SystemColors.ControlDarkDark;
                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }
                    if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
                    {
                        appearance.ForeColor = SystemColors.ControlText;
                        requestedProps &= ~AppearancePropFlags.ForeColor;
                    }
                    break;
            }
            
            if ((requestedProps & AppearancePropFlags.TextTrimming) != 0)
            {
                appearance.TextTrimming = TextTrimming.EllipsisCharacter;
                requestedProps &= ~AppearancePropFlags.TextTrimming;
            }
        }
        #endregion //ResolveFilterBarAppearance
        
        #region ResolveGroupAreaAppearance

        /// <summary>
        /// Resolves the appearance used to draw the group item area.
        /// </summary>
        protected internal virtual void ResolveGroupAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppStyling.UIRole groupAreaUIRole)
        {
            AppStyling.ResolutionOrderInfo roi = StyleUtils.GetResolutionOrder(this.ToolbarsManager);
            
            if (groupAreaUIRole != null && (roi.UseStyleBefore || roi.UseStyleAfter))
                groupAreaUIRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

            if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
            {
                UIElementButtonStyle style = this.ButtonStyle;

                if (style == UIElementButtonStyle.ScenicRibbonButton)
                    appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupGalleryGroupHeaderBorderColor;
                else if (style == UIElementButtonStyle.Office2010RibbonButton)
                    appearance.BorderColor = Office2010ColorTable.Colors.PopupGalleryGroupHeaderBorderColor;
                else if (style == UIElementButtonStyle.Office2013RibbonButton)
                    appearance.BorderColor = Office2013ColorTable.Colors.PopupGalleryGroupHeaderBorderColor;
                else
                    appearance.BorderColor = Office2007ColorTable.Colors.PopupGalleryGroupHeaderBorderColor;
                
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }

            if ((requestedProps & AppearancePropFlags.BorderColor2) != 0)
            {
                UIElementButtonStyle style = this.ButtonStyle;

                if (style == UIElementButtonStyle.ScenicRibbonButton)
                    appearance.BorderColor2 = ScenicRibbonColorTable.Colors.PopupGalleryGroupHeaderBorderColor2;
                else if (style == UIElementButtonStyle.Office2010RibbonButton)
                    appearance.BorderColor2 = Office2010ColorTable.Colors.PopupGalleryGroupHeaderBorderColor2;
                else if (style == UIElementButtonStyle.Office2013RibbonButton)
                    appearance.BorderColor2 = Office2013ColorTable.Colors.PopupGalleryGroupHeaderBorderColor2;
                else
                    appearance.BorderColor2 = Office2007ColorTable.Colors.PopupGalleryGroupHeaderBorderColor2;

                requestedProps &= ~AppearancePropFlags.BorderColor2;
            }
        }
        #endregion ResolveGroupAreaAppearance

        #region ResolveHotTrackPreviewItemAreaAppearance

        /// <summary>
        /// Resolves the appearance used to draw the preview item area when it is hot-tracked.
        /// </summary>
        /// <seealso cref="HotTrackPreviewItemAreaAppearance" />
        internal void ResolveHotTrackPreviewItemAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppStyling.UIRole previewItemAreaUIRole)
        {
            AppStyling.ResolutionOrderInfo roi = StyleUtils.GetResolutionOrder(this.ToolbarsManager);

            if (roi.UseStyleBefore && previewItemAreaUIRole != null)
                previewItemAreaUIRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.HotTracked);

            if (roi.UseControlInfo && this.HasHotTrackPreviewItemAreaAppearance)
                this.HotTrackPreviewItemAreaAppearance.MergeData(ref appearance, ref requestedProps);

            if (roi.UseStyleAfter && previewItemAreaUIRole != null)
                previewItemAreaUIRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.HotTracked);

            switch ( this.ToolbarsManager.StyleResolved )
            {                
                case ToolbarStyle.Office2007:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = Office2007ColorTable.Colors.PopupGalleryPreviewItemAreaHotTrackedBackColor;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }
                    break;
                case ToolbarStyle.ScenicRibbon:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = ScenicRibbonColorTable.Colors.PopupGalleryPreviewItemAreaHotTrackedBackColor;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }
                    break;
                case ToolbarStyle.Office2010:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = Office2010ColorTable.Colors.PopupGalleryPreviewItemAreaHotTrackedBackColor;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }
                    break;
                case ToolbarStyle.Office2013:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = Office2013ColorTable.Colors.PopupGalleryPreviewItemAreaHotTrackedBackColor;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }
                    break;
            }
        }
        #endregion //ResolveHotTrackPreviewItemAreaAppearance

        #region ResolvePreviewItemAreaAppearance

        /// <summary>
        /// Resolves the appearance used to draw the preview item area.
        /// </summary>
        /// <seealso cref="PreviewItemAreaAppearance" />
        internal void ResolvePreviewItemAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppStyling.UIRole previewItemAreaUIRole)
        {
            AppStyling.ResolutionOrderInfo roi = StyleUtils.GetResolutionOrder(this.ToolbarsManager);

            if (roi.UseStyleBefore && previewItemAreaUIRole != null)
                previewItemAreaUIRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

            if (roi.UseControlInfo && this.HasPreviewItemAreaAppearance)
                this.PreviewItemAreaAppearance.MergeData(ref appearance, ref requestedProps);

            if (roi.UseStyleAfter && previewItemAreaUIRole != null)
                previewItemAreaUIRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

            switch( this.ToolbarsManager.StyleResolved )
            {            
                case ToolbarStyle.Office2007:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = Office2007ColorTable.Colors.PopupGalleryPreviewItemAreaBackColor;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }
                    break;
                case ToolbarStyle.ScenicRibbon:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = ScenicRibbonColorTable.Colors.PopupGalleryPreviewItemAreaBackColor;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }
                    break;
                case ToolbarStyle.Office2010:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = Office2010ColorTable.Colors.PopupGalleryPreviewItemAreaBackColor;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }
                    break;
                case ToolbarStyle.Office2013:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = Office2013ColorTable.Colors.PopupGalleryPreviewItemAreaBackColor;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }
                    break;
            }
        }
        #endregion //ResolvePreviewItemAreaAppearance
        
        #region SetActiveItemInternal

        internal void SetActiveItemInternal(GalleryToolItem item, GalleryArea itemLocation)
        {
            this.SettingsOwner.ExtraSharedProps.SetActiveItem(this, item, itemLocation);
        }
        #endregion //SetActiveItemInternal

        #region SetGroupWithActiveItem

        internal void SetGroupWithActiveItem(GalleryToolItemGroup group, GalleryArea itemLocation)
        {
            this.SettingsOwner.ExtraSharedProps.SetGroupWithActiveItem(this, group, itemLocation);
        }
        #endregion //SetGroupWithActiveItem

        #region ShowFilterListPopup

        internal void ShowFilterListPopup(Control owningControl, Rectangle filterBarRect, bool activateFirstItem)
        {
            this.FilterListMenuAgent.MenuItems.Clear();
            MenuItemBase selectedMenuItem = null;

            foreach (GalleryToolItemGroupFilter filter in this.GroupFilters)
            {
                GalleryToolFilterMenuItem filterMenuItem = new GalleryToolFilterMenuItem(filter);

                if (filter == this.SelectedGroupFilter)
                    selectedMenuItem = filterMenuItem;

                this.FilterListMenuAgent.MenuItems.Add(filterMenuItem);
            }

            if (selectedMenuItem == null)
                selectedMenuItem = this.FilterListMenuAgent.MenuItems.GetFirstMenuItem(true, true);


            Point filterListLocation = new Point(filterBarRect.X, filterBarRect.Bottom);
            filterListLocation = owningControl.PointToScreen(filterListLocation);
            filterListLocation.Offset(7, 0);

            Rectangle cSourceRect = filterBarRect;
            cSourceRect.Offset(owningControl.PointToScreen(Point.Empty));

            this.FilterListDropedDown = true;
            this.FilterListMenuAgent.DropDown(
                owningControl,
                filterListLocation,
                cSourceRect,
                DropDownPosition.BelowExclusionRect,
                false,
                true,
                this.ToolbarsManager.RightAlignedMenusResolved,
                true);

            if (activateFirstItem)
                this.FilterListMenuAgent.ActivateMenuItem(selectedMenuItem);
        }
        #endregion //ShowFilterListPopup

        #region TryNavigate

        internal object TryNavigate(GalleryToolItem.ItemLocationInfo startLocation, NavigationAction navigationAction, bool wrapAround)
        {
            switch (startLocation.ItemLocation)
            {
                case GalleryArea.DropDown:
                    return this.TryNavigateInDropDown(startLocation, navigationAction, wrapAround);
                case GalleryArea.Preview:
                    return this.TryNavigateInPreview(startLocation, navigationAction, wrapAround);
                default:
                    return null;
            }
        }
        #endregion //TryNavigate

        #region TryNavigateInDropDown

        internal object TryNavigateInDropDown(GalleryToolItem.ItemLocationInfo startLocation, NavigationAction navigationAction, bool wrapAround)
        {
            if (this.ItemAreaMenuItem == null)
                return null;

            int visibleIndex = 0;
            int increment = 1;

            switch (navigationAction)
            {
                case NavigationAction.PageUp:
                    {
                        GalleryToolItemGroup group = startLocation.Group;

                        return group == null
                            ? this.ItemAreaMenuItem.GetPageUpItem(null, -1)
                            : this.ItemAreaMenuItem.GetPageUpItem(group, group.GetVirtualLocation(startLocation.Item).Y);
                    }
                case NavigationAction.PageDown:
                    {
                        GalleryToolItemGroup group = startLocation.Group;

                        return group == null
                            ? this.ItemAreaMenuItem.GetPageDownItem(null, -1)
                            : this.ItemAreaMenuItem.GetPageDownItem(group, group.GetVirtualLocation(startLocation.Item).Y);
                    }
                case NavigationAction.Up:
                case NavigationAction.Left:
                case NavigationAction.End:
                    {
                        GalleryToolItemGroupFilter selectedFilter = this.SelectedGroupFilter;

                        if (selectedFilter == null)
                        {
                            visibleIndex = this.Groups.Count == 0 ? 0 : this.Groups.Count - 1;
                        }
                        else
                        {
                            visibleIndex = selectedFilter.Groups.Count - 1;
                        }

                        increment = -1;
                        break;
                    }
            }

            if (navigationAction == NavigationAction.Up && this.IsFilterBarActive)
                return null;

            if (navigationAction == NavigationAction.Home ||
                navigationAction == NavigationAction.End)
            {
                GalleryToolItemGroup group = this.GetVisibleGroup(visibleIndex, increment, true);

                if (group != null)
                    return group.NavigateFromItem(
                        new GalleryToolItem.ItemLocationInfo(null, this, null, GalleryArea.DropDown),
                        navigationAction,
                        -1,
                        wrapAround);
                else
                    return null;
            }

            int columnIndex = -1;
            GalleryToolItemGroup startGroup = startLocation.Group;

            if (startGroup != null)
            {
                columnIndex = startGroup.GetVirtualLocation(startLocation.Item).X;

                GalleryToolItem.ItemLocationInfo startGroupItem = startGroup.NavigateFromItem(startLocation, navigationAction, wrapAround);

                if (startGroupItem != null)
                    return startGroupItem;

                visibleIndex = startGroup.VisibleIndex + increment;
            }

            GalleryToolItemGroup group2;

            do
            {
                group2 = this.GetVisibleGroup(visibleIndex, increment, true);

                if (group2 != null)
                {
                    GalleryToolItem.ItemLocationInfo nextItem = group2.NavigateFromItem(new GalleryToolItem.ItemLocationInfo(null, this, null, GalleryArea.DropDown), navigationAction, columnIndex, wrapAround);

                    if (nextItem != null)
                        return nextItem;

                    visibleIndex = group2.VisibleIndex + increment;
                }
            } while (group2 != null);

            if (group2 == null && navigationAction == NavigationAction.Up && this.ShowFilterBarResolved)
                return this.SelectedGroupFilter;

            return null;
        }
        #endregion //TryNavigateInDropDown

        #region TryNavigateInPreview

        internal GalleryToolItem.ItemLocationInfo TryNavigateInPreview(GalleryToolItem.ItemLocationInfo startLocation, NavigationAction navigationAction, bool wrapAround)
        {
            if (!this.IsPreviewVisible)
                return null;

            GalleryToolItem nextItem = this.PreviewInfo.NavigateFromItem(startLocation.Item, navigationAction, wrapAround);

            return nextItem != null
                ? new GalleryToolItem.ItemLocationInfo(nextItem, this, null, GalleryArea.Preview)
                : null;
        }
        #endregion //TryNavigateInPreview

        #region VerifyGroupsInSelectedFilter

        internal void VerifyGroupsInSelectedFilter()
        {
            this.SettingsOwner.ExtraSharedProps.VerifyGroupsInSelectedFilter();
        }
        #endregion //VerifyGroupsInSelectedFilter
    }
    #endregion //PopupGalleryTool Class
}
