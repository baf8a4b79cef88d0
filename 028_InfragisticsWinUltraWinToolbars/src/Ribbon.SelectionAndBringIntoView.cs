/*
 * Resolves appearance for several ribbon regions, moves keyboard focus and tab selection, and
 * scrolls ribbon groups, tools and tabs into view by adjusting pager elements. Each Resolve method
 * applies the app-style role before and/or after the control's own appearance, as the resolution
 * order asks. It then fills any property that is still requested and unset with a per-style
 * default, clearing that bit from requestedProps so later resolvers leave it alone. Focus methods
 * route a RibbonItem to the ribbon, its tab or its owning group by item type, and all of them end
 * in the shared itemWithFocus field. The BringIntoView overloads check their arguments, then
 * either throw or return quietly, and otherwise turn clip rectangles or layout positions into a
 * pager scroll delta.
 */
using System;
using Infragistics.Shared;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.Notifications;
using RibbonStyle = Infragistics.Win.UltraWinForm.RibbonStyle;

namespace Infragistics.Win.UltraWinToolbars
{
    public partial class Ribbon : SubObjectBase,
        ISerializable, IDeserializationCallback,
        Infragistics.Win.UltraWinToolbars.IKeyTipContainer,
        Infragistics.Win.Notifications.INotificationBadgeSettingsOwner,
        IProvideUIAutomation
    {
        /// <summary>
        /// Resolves the bottom-area appearance of the quick access toolbar in a fixed order: role
        /// before, control settings, role after, then hard-coded defaults for the resolved toolbar
        /// style, each filling only bits still present in requestedProps.
        /// </summary>
        internal void ResolveQatBottomAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The resolution order decides whether the role is applied before the control's
            // settings, after them, or not at all, and whether control settings count.
            Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder(this.ToolbarsManager);
            Infragistics.Win.AppStyling.UIRole role = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.QuickAccessToolbarBottom);

            // apply the ui role before our ui information
            if (resolutionOrder.UseStyleBefore && null != role)
                role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

            // The control's bottom-area settings are merged only when the resolution order allows
            // control info; the merge consumes the requested bits it supplies.
            if (resolutionOrder.UseControlInfo)
                this.QuickAccessToolbar.Settings.MergeAppearance(QuickAccessToolbarSettings.AppearanceIds.BottomArea, ref appearance, ref requestedProps);

            // apply the ui role after our ui information
            if (resolutionOrder.UseStyleAfter && null != role)
                role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

            // Style defaults are the last resort; styles without a case here leave any remaining
            // requested bits untouched for the caller.
            switch (this.ToolbarsManager.StyleResolved)
            {
                case ToolbarStyle.ScenicRibbon:
                    // A default applies only if the caller still asks for the property and nothing
                    // earlier set it; clearing the bit afterwards marks it as resolved.
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                    {
                        appearance.BackColor = ScenicRibbonColorTable.Colors.RibbonQATBottomBackColor;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                    {
                        appearance.BackGradientStyle = GradientStyle.None;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                    }

                    if ((requestedProps & AppearancePropFlags.BorderColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                    {
                        appearance.BorderColor = ScenicRibbonColorTable.Colors.RibbonQATBottomBorderColor;
                        requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
                    }

                    break;
                case ToolbarStyle.Office2010:

                    if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                    {
                        appearance.BackColor = Office2010ColorTable.Colors.RibbonQATBottomBackColor;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                    {
                        appearance.BackGradientStyle = GradientStyle.None;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                    }

                    if ((requestedProps & AppearancePropFlags.BorderColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                    {
                        appearance.BorderColor = Office2010ColorTable.Colors.RibbonQATBottomBorderColor;
                        requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
                    }
                    break;

                case ToolbarStyle.Office2013:

                    if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                    {
                        appearance.BackColor = Office2013ColorTable.Colors.RibbonQATBottomBackColor;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                    {
                        appearance.BackGradientStyle = GradientStyle.None;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                    }

                    if ((requestedProps & AppearancePropFlags.BorderColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                    {
                        appearance.BorderColor = Office2010ColorTable.Colors.RibbonQATBottomBorderColor;
                        requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
                    }
                    break;

                    
                // Office2007 paints the bottom area as a vertical gradient from a dark to a light
                // back color, so BackColor2 and BorderColor2 are resolved too.
                case ToolbarStyle.Office2007:
                    if ((requestedProps & Infragistics.Win.AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor))
                    {
                        appearance.BackColor = Office2007ColorTable.Colors.RibbonQATBottomBackColorGradientDark;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & Infragistics.Win.AppearancePropFlags.BackColor2) != 0 && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor2))
                    {
                        appearance.BackColor2 = Office2007ColorTable.Colors.RibbonQATBottomBackColorGradientLight;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
                    }

                    if ((requestedProps & Infragistics.Win.AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackGradientStyle))
                    {
                        appearance.BackGradientStyle = GradientStyle.Vertical;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                    }

                    if ((requestedProps & Infragistics.Win.AppearancePropFlags.BorderColor) != 0 && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BorderColor))
                    {
                        appearance.BorderColor = Office2007ColorTable.Colors.RibbonQATBottomBorderColor;
                        requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
                    }

                    if ((requestedProps & Infragistics.Win.AppearancePropFlags.BorderColor2) != 0 && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BorderColor2))
                    {
                        appearance.BorderColor2 = Office2007ColorTable.Colors.RibbonQATBottomBorderColor;
                        requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;
                    }

                    break;

                
                // VisualStudio2005 and Office2003 share a light-to-dark vertical toolbar gradient
                // and differ only in border color.
                case ToolbarStyle.VisualStudio2005:
                case ToolbarStyle.Office2003:

                    if ((requestedProps & Infragistics.Win.AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor))
                    {
                        appearance.BackColor = MSColors.ToolbarGradientLight;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & Infragistics.Win.AppearancePropFlags.BackColor2) != 0 && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor2))
                    {
                        appearance.BackColor2 = MSColors.ToolbarGradientDark;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
                    }

                    if ((requestedProps & Infragistics.Win.AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackGradientStyle))
                    {
                        appearance.BackGradientStyle = GradientStyle.Vertical;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                    }

                    if ((requestedProps & Infragistics.Win.AppearancePropFlags.BorderColor) != 0 && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BorderColor))
                    {
                        // Office2003 draws the border in the dark gradient color; VisualStudio2005
                        // uses the popup menu border color.
                        appearance.BorderColor = this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2003
                            ? MSColors.ToolbarGradientDark : MSColors.PopupMenuBorder;
                        requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
                    }

                    break;

                case ToolbarStyle.Office2000:
                case ToolbarStyle.OfficeXP:
                    {
                        // OfficeXP uses a lightened form of the manager's default back color,
                        // while Office2000 uses it unchanged; the same color is then used for both
                        // fill and border.
                        Color backColor = this.ToolbarsManager.StyleResolved == ToolbarStyle.OfficeXP
                            ? UltraToolbarsManager.LightenColor(this.ToolbarsManager.DefaultBackColor)
                            : this.ToolbarsManager.DefaultBackColor;

                        if ((requestedProps & Infragistics.Win.AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor))
                        {
                            appearance.BackColor = backColor;
                            requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                        }

                        // Here the request is tested on BorderColor3DBase while the already-set
                        // test and the assignment use BorderColor, so only a 3D-base request
                        // produces this border default.
                        if ((requestedProps & Infragistics.Win.AppearancePropFlags.BorderColor3DBase) != 0 && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BorderColor))
                        {
                            appearance.BorderColor = backColor;
                            requestedProps = requestedProps & ~AppearancePropFlags.BorderColor3DBase;
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Resolves the ribbon area behind the tabs and groups: role and control appearance first,
        /// then the back color is forced if it is still requested.
        /// </summary>
        internal void ResolveRibbonAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder(this.ToolbarsManager);
            Infragistics.Win.AppStyling.UIRole role = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.Ribbon, out resolutionOrder);

            // apply the ui role before our ui information
            if (resolutionOrder.UseStyleBefore && null != role)
                role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

            // The control appearance is merged only when one exists, so unset ribbons do not
            // create an appearance object just to read it.
            if (resolutionOrder.UseControlInfo && this.HasRibbonAreaAppearance)
                this.RibbonAreaAppearance.MergeData(ref appearance, ref requestedProps);

            // apply the ui role after our ui information
            if (resolutionOrder.UseStyleAfter && null != role)
                role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

            // Unlike the other resolvers, this does not test HasPropertyBeenSet; the request bit
            // alone decides, and that bit is cleared only by layers that actually supplied a
            // color.
            if (0 != (requestedProps & Infragistics.Win.AppearancePropFlags.BackColor))
            {
                // With an Office2013-style backstage open the area takes the application menu
                // content color; otherwise it is transparent so what lies beneath shows through.
                if (this.IsOffice2013StyleBackStageOpen)
                    appearance.BackColor = Infragistics.Win.Office2013ColorTable.Colors.ApplicationMenu2010ContentAreaBackGroundColor;
                else
                    appearance.BackColor = Color.Transparent;

                // The bit is known to be set inside this block, so the exclusive-or clears it.
                requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
            }
        }

        /// <summary>
        /// Resolves the tab item area; an open Office2013 backstage forces a transparent back color
        /// before any role or control appearance can set one.
        /// </summary>
        internal void ResolveTabAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Clearing the bit here means the role and control merges below can no longer supply a
            // back color.
            if ((requestedProps & Infragistics.Win.AppearancePropFlags.BackColor) != 0 && IsOffice2013StyleBackStageOpen)
            {
                appearance.BackColor = Color.Transparent;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }

            Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder(this.ToolbarsManager);
            Infragistics.Win.AppStyling.UIRole role = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.RibbonTabItemArea, out resolutionOrder);

            // apply the ui role before our ui information
            if (resolutionOrder.UseStyleBefore && null != role)
                role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

            if (resolutionOrder.UseControlInfo && this.HasTabAreaAppearance)
                this.TabAreaAppearance.MergeData(ref appearance, ref requestedProps);

            // apply the ui role after our ui information
            if (resolutionOrder.UseStyleAfter && null != role)
                role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

            // The fallback applies only when no earlier layer set a back color.
            if (0 != (Infragistics.Win.AppearancePropFlags.BackColor & requestedProps) && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                // On glass, outside the Office2010 ribbon style and without an Office2013
                // backstage, the tab area borrows the caption area's back color so the two blend.
                if (this.IsOnGlassArea && this.Style != RibbonStyle.Office2010 && false == IsOffice2013StyleBackStageOpen)
                {
                    // A local flag set is passed so the caption resolver cannot clear bits in the
                    // caller's requestedProps; returning here skips the bit clear below.
                    AppearancePropFlags temp = AppearancePropFlags.BackColor;
                    this.ResolveCaptionAreaAppearance(this.DrawCaptionAsActive, false, ref appearance, ref temp);
                    return;
                }
                else
                    appearance.BackColor = Color.Transparent;

                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }
        }

        /// <summary>
        /// Static because it reads no ribbon state: the tab header area is always transparent when
        /// a back color is requested.
        /// </summary>
        internal static void ResolveTabHeaderAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (0 != (requestedProps & Infragistics.Win.AppearancePropFlags.BackColor))
            {
                appearance.BackColor = Color.Transparent;
                // The bit is known to be set here, so the exclusive-or clears it.
                requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
            }
        }

        /// <summary>
        /// Moves ribbon-level keyboard focus: the field is updated first, then the old item is
        /// deactivated and the new one activated, each followed by a repaint; passing null just
        /// clears focus.
        /// </summary>
        internal void SetItemWithFocus(RibbonItem newItemWithFocus)
        {
            RibbonItem oldItem = this.itemWithFocus;
            this.itemWithFocus = newItemWithFocus;

            // Invalidate any items whose active state changed
            // as a result of the focus change
            if (oldItem != null)
            {
                // Deactivation comes before invalidation so the repaint reflects the item's new
                // state.
                oldItem.Deactivate();
                
                // invalidate after deactivating since that may have
                // changed some properties of the old item
                oldItem.Invalidate();
            }

            if (newItemWithFocus != null)
            {
                newItemWithFocus.Activate();

                // invalidate after activating since that may have
                // changed some properties of the new item
                newItemWithFocus.Invalidate();
            }
        }

		/// <summary>
		/// Routes focus for an item to whatever owns it: top-level items go straight to this
		/// ribbon, dropdown buttons to their group's tab, and group tools or launchers to their
		/// group; newItemWithFocus must not be null because its type is read at once.
		/// </summary>
		internal void SetNestedItemWithFocus(RibbonItem newItemWithFocus, bool bringIntoView)
		{
			RibbonGroup owningGroup = null;

            // Item types with no case here leave owningGroup null and end in SetItemWithFocus
            // below.
            switch ( newItemWithFocus.ItemType )
            {
                case RibbonItemType.TabItem:        
                case RibbonItemType.TabItemToolbarTool:    
                case RibbonItemType.QatTool:      
                case RibbonItemType.ApplicationMenu:     
                case RibbonItemType.SystemMenu:    
                    
                    this.SetItemWithFocus(newItemWithFocus);
                    return;

                // For a group dropdown button the item's Context is cast to RibbonGroup, and its
                // tab takes over focus handling.
                case RibbonItemType.RibbonGroupDropDownButton:  

                        ((RibbonGroup)newItemWithFocus.Context).Tab.
                            SetNestedItemWithFocus(newItemWithFocus, bringIntoView);
                    return;	
                    	
                case RibbonItemType.RibbonTool:          

                        ToolBase tool = newItemWithFocus.Context as ToolBase;

                        // A tool whose owner is not a ribbon group, such as one on a tab item
                        // toolbar, is focused at the ribbon level.
                        if ( tool == null ||
                             !tool.OwnerIsRibbonGroup )
                        {
                            this.SetItemWithFocus(newItemWithFocus);
                            return;
                        }

                        owningGroup = tool.OwningRibbonGroup;

                        break;				


                // A dialog box launcher's Context is its group; if the cast fails, owningGroup
                // stays null and the ribbon takes focus.
                case RibbonItemType.RibbonGroupDialogBoxLauncher:       
                       
                        owningGroup = newItemWithFocus.Context as RibbonGroup;

                        break;				
            }

            // Group-owned items are handed to the group with the bringIntoView flag; everything
            // else lands in the ribbon's own focus field.
            if ( owningGroup != null)
                owningGroup.SetNestedItemWithFocus(newItemWithFocus, bringIntoView);
            else
                this.SetItemWithFocus(newItemWithFocus);
        }			

		/// <summary>
		/// Selects a tab with events enabled.
		/// </summary>
		internal void SetSelectedTab( RibbonTab tab, bool expandRibbonIfCollapsed )
		{
            this.SetSelectedTab(tab, expandRibbonIfCollapsed, false); 
        }

        /// <summary>
        /// Selects a tab by one of two paths: through the tab manager when tabs are shown in full
        /// or in a popup (or when forced), or directly with Before/After events when the ribbon is
        /// collapsed without a popup.
        /// </summary>
        internal void SetSelectedTab(RibbonTab tab, bool expandRibbonIfCollapsed, bool forceSkipEvents)
        {
            // The previous flag value is saved and restored in finally, so nested calls leave the
            // outer value intact even if an exception is thrown.
            bool temp = this.isSettingSelectingTab;
            this.isSettingSelectingTab = true;
            
            try
            {
                RibbonTab oldSelectedTab = this.SelectedTab;

                // forceSkipEvents also forces the tab-manager path and is passed on to it.
                if (this.DisplayModeResolved == RibbonDisplayMode.Full || this.IsTabPopupOpen || IsAutoHidePopupOpen || forceSkipEvents)
                {
                    this.InitializeTabManagerSelectedTab(tab, forceSkipEvents);

                    // selectedTab is committed only if the tab manager actually accepted the tab,
                    // for example when a handler did not cancel it.
                    if (tab == this.TabManager.SelectedTabItem)
                    {
                        this.selectedTab = tab;

                        // make sure the last selected tab's containedcontrols are hidden
                        if (null != oldSelectedTab && oldSelectedTab != tab)
                            oldSelectedTab.HideContainedControls();

                        // Dirtying the tab area's children makes the next layout pass rebuild
                        // elements for the new selection.
                        Infragistics.Win.UIElement tabItemAreaElement = this.GetRibbonElement(typeof(RibbonTabAreaUIElement));
                        if (null != tabItemAreaElement)
                            tabItemAreaElement.DirtyChildElements();
                    }
                }
                else
                {
                    // In the collapsed display mode the tab manager is bypassed, so the selection
                    // events are fired here and only for a real change.
                    if (this.selectedTab != tab)
                    {
                        UltraToolbarsManager manager = this.ToolbarsManager;

                        if (null != manager)
                        {
                            BeforeRibbonTabSelectedEventArgs beforeRibbonTabSelectedEventArgs = new BeforeRibbonTabSelectedEventArgs(tab);
                            manager.FireEvent(ToolbarEventIds.BeforeRibbonTabSelected, beforeRibbonTabSelectedEventArgs);

                            // When EnforceOffice2007Resolution is set, a Cancel from the Before
                            // event is ignored and the tab is selected anyway.
                            if (manager.EnforceOffice2007Resolution || false == beforeRibbonTabSelectedEventArgs.Cancel)
                            {
                                this.selectedTab = tab;

                                manager.FireEvent(ToolbarEventIds.AfterRibbonTabSelected, new RibbonTabEventArgs(tab));
                            }
                        }
                        else
                            this.selectedTab = tab;
                    }
                }

                // Scrolling happens only when the selection really changed to this tab and the
                // manager is not loading, when layout may not be ready.
                if (this.selectedTab == tab && tab != oldSelectedTab && this.ToolbarsManager != null && this.ToolbarsManager.Loading == false)
                    this.BringIntoView(tab, false);

                // A legacy-minimized ribbon drops down for the newly selected tab unless its tab
                // menu is already opening or open.
                if (expandRibbonIfCollapsed && this.IsMinimized_Legacy)
                {
                    if (this.tabMenuAgent == null || (!this.tabMenuAgent.IsOpening && !this.tabMenuAgent.IsOpen))
                        this.DropDown();
                }
            }
            finally
            {
                this.isSettingSelectingTab = temp;
            }

            // The property change is raised after the guard flag is restored, and it is raised
            // even when the selection did not change.
            this.NotifyPropChange(PropertyIds.SelectedTab);
		}

		/// <summary>
		/// Design-time selection goes through the tab manager with events enabled; if a customize
		/// session is active, the customize dialog is kept in step.
		/// </summary>
		internal void SelectTabViaDesigner(Infragistics.Win.UltraWinTabs.ITabItem tabItem)
		{
            this.InitializeTabManagerSelectedTab(tabItem, false);

            // selecting the tab in the designer should select it in the customize dialog as well
            if (this.TabManager.SelectedTabItem != null &&
                this.toolbarsManager != null &&
                this.toolbarsManager.Customizing == true)
            {
                this.toolbarsManager.CustomizeDialog.OnTabClicked(this.SelectedTab);
            }
		}

        /// <summary>
        /// Turns ribbon keyboard focus on or off; returns whether focus ended on an item when
        /// turning on, and always true when turning off.
        /// </summary>
        internal bool ToggleItemWithFocus()
        {
            if (this.itemWithFocus == null)
            {
                // Candidates in priority order: the selected tab, the application menu, the
                // caption system menu, the first QAT tool, then the first tab item toolbar tool.
                RibbonItem newItemWithFocus = null;

                // Allow tools in the QAT to receive keyboard focus if no
                // Tab is selected
                if (this.IsMinimized_Legacy == false &&
                    this.Tabs.VisibleTabsCount > 0 &&
                    this.SelectedTab != null)
                    newItemWithFocus = new RibbonItem(RibbonItemType.TabItem, this.SelectedTab);

                // Each branch below yields at most one candidate; a null from CreateQatItem falls
                // through to the tab item toolbar.
                if (newItemWithFocus == null)
                {
                    if (this.FileMenuStyleResolved == FileMenuStyle.ApplicationMenu)
                        newItemWithFocus = new RibbonItem(RibbonItemType.ApplicationMenu, this);
                    else
                    if (this.IsSystemMenuVisibleInCaption(true))
                        newItemWithFocus = new RibbonItem(RibbonItemType.SystemMenu, this);
                    else
                        newItemWithFocus = this.CreateQatItem(true, null, true, true);
                }

                if (null == newItemWithFocus)
                    newItemWithFocus = this.CreateTabItemToolbarItem(true, null);

                this.SetItemWithFocus(newItemWithFocus);

                // This is false when no candidate was found, so the caller knows focus was not
                // taken.
                return this.itemWithFocus != null;
            }

            this.SetItemWithFocus(null);
            return true;
        }


		/// <summary>
		/// Repairs the two-way links between contextual tab groups and tabs: first drops tabs from
		/// groups that no longer hold them, then clears or re-adds each tab's group reference.
		/// </summary>
		internal void VerifyContextualTabs()
		{
			// verify any references in the groups
			for ( int i = 0; i < this.ContextualTabGroups.Count; i++ )
			{
				ContextualTabGroup group = this.ContextualTabGroups[i];

				// The loop runs backwards so RemoveAt does not shift entries still to be checked.
				for ( int j = group.Tabs.Count - 1; j >= 0; j-- )
				{
					// A tab is removed when its Index is negative or when it now names a different
					// group.
					if ( group.Tabs[j].Index < 0 ||
						group.Tabs[j].ContextualTabGroup != group )
						group.Tabs.RemoveAt(j);
				}
			}

			// verify any references in the tab
			for ( int i = 0; i < this.Tabs.Count; i++ )
			{
				RibbonTab tab = this.Tabs[i];
				ContextualTabGroup group = tab.ContextualTabGroup;

				if ( null != group )
				{
					// A tab whose group has a negative Index or belongs to another ribbon loses
					// its group reference.
					if ( group.Index < 0	||
						  group.Ribbon != this )
						tab.ContextualTabGroup = null;
					else
					if ( tab.ContextualTabGroupIndex < 0 )
						group.Tabs.Add(tab);
				}
			}
		}

		/// <summary>
		/// Makes sure SelectedTab refers to a live, visible tab of this ribbon, picking a
		/// replacement or null, and assigns it through the property so the normal selection logic
		/// runs.
		/// </summary>
		internal void VerifySelectedTab()
		{
			RibbonTab newTab = this.SelectedTab;

			// A missing, foreign, unindexed or disposed selection is replaced by the first visible
			// tab, or by null when no tab is visible.
			if ( this.SelectedTab == null ||
				this.SelectedTab.Ribbon != this ||
				this.SelectedTab.Index < 0 ||
				this.SelectedTab.Disposed )
			{
				if ( this.Tabs.VisibleTabsCount > 0 )
				{
					newTab = (RibbonTab)this.TabManager.FirstVisibleTabItem;
				}
				else
					newTab = null;
			}
			else
			if ( !this.SelectedTab.VisibleResolved )
			{
				// At design time a hidden selected tab gives way to its neighbour, keeping the
				// selection close to where it was.
				if ( this.IsDesignMode )
				{
					// Get the next visible tab or the previous if this the only
					// real visible tab that exists is the "Add Tab" button.
					newTab = (RibbonTab)this.TabManager.GetNextVisibleTabItem(this.SelectedTab, false);

					// The designer's add-tab placeholder is skipped in favour of the previous
					// visible tab.
					if ( newTab == null || newTab == this.DesignerAddTab )
						newTab = (RibbonTab)this.TabManager.GetPreviousVisibleTabItem(this.SelectedTab, false);
				}
				else
					newTab = (RibbonTab)this.TabManager.FirstVisibleTabItem;
			}

			// Make sure we don't select the DesignerAddTab
			if (newTab == this.DesignerAddTab)
			    newTab = null;

			this.SelectedTab = newTab;
		}

		/// <summary>
		/// Scrolls a group into view once it passes the checks; the first failing check picks the
		/// exception, which is thrown or, when canThrowExceptions is false, ends the call silently.
		/// </summary>
		private void BringIntoView( RibbonGroup group, bool canThrowExceptions )
		{
			Exception exceptionToThrow = null;

			if ( group == null )
				exceptionToThrow = new ArgumentNullException("group");
			else
			if ( group.Ribbon != this ) 
				exceptionToThrow = new ArgumentException( SR.GetString("Ribbon_SpecifiedItemDoesNotBelongToRibbon") );
			else
			if ( !group.VisibleResolved ) 
				exceptionToThrow = new ArgumentException( SR.GetString("Ribbon_SpecifiedGroupIsHidden") );
			else
			if ( !this.VisibleResolved )
				exceptionToThrow = new InvalidOperationException( SR.GetString("Ribbon_MustBeVisible") );
			else
			{
				// We shouldn't proceed if the owning tab isn't visible. The UIElement may have
				// been cleared.
				if ((group.Tab == null || !group.Tab.VisibleResolved) && group.UnderlyingGroup == null)
					exceptionToThrow = new ArgumentException(SR.GetString("Ribbon_TabIsHidden"));
			}
				

			if ( exceptionToThrow != null )
			{
				if (canThrowExceptions )
					throw exceptionToThrow;

				return;
			}

            // If the group is collapsed we need to get the element from the owning tool not
            // from the underlying ribbon group.
            UIElement elementToScroll = group.Layout.IsCollapsed
                ? group.DropDownButtonUIElement
                : group.UIElement;
            
            RibbonLayoutItemBase layoutItem = group.Layout;

			this.BringIntoView(elementToScroll, layoutItem, group, null);
		}

		/// <summary>
		/// Scrolls a tool into view using the same check-then-throw-or-return pattern as the group
		/// overload; the tool must sit in a ribbon group of this ribbon.
		/// </summary>
		private void BringIntoView( ToolBase tool, bool canThrowExceptions )
		{
			RibbonGroup owningGroup = tool != null ? tool.OwningRibbonGroup : null;
			Exception exceptionToThrow = null;

			if ( tool == null )
				exceptionToThrow = new ArgumentNullException("tool");
			else
			if (  owningGroup == null || owningGroup.Ribbon != this  ) 
				exceptionToThrow = new ArgumentException ( SR.GetString("Ribbon_SpecifiedItemDoesNotBelongToRibbon"));
				
			else
			if ( !tool.VisibleResolved )
				exceptionToThrow = new ArgumentException(SR.GetString("Ribbon_ToolIsHidden") );
			else
			if ( !this.VisibleResolved )
				exceptionToThrow = new InvalidOperationException( SR.GetString("Ribbon_MustBeVisible") );
			else
			if ( !owningGroup.VisibleResolved )
				exceptionToThrow = new ArgumentException( SR.GetString("Ribbon_ContainingGroupIsHidden"));
			else
			{
				// We shouldn't proceed if the owning tab isn't visible. The UIElement may have
				// been cleared.
				if ((owningGroup.Tab == null || !owningGroup.Tab.VisibleResolved) && owningGroup.UnderlyingGroup == null)
					exceptionToThrow = new ArgumentException( SR.GetString ("Ribbon_TabIsHidden"));
			}

			if ( exceptionToThrow != null )
			{
				if (canThrowExceptions )
					throw exceptionToThrow;

				return;
			}


			// The tool's element may be null, for example when it sits on a collapsed group's
			// menu; the worker then falls back to layout positions.
			UIElement elementToScroll = tool.UIElement;
			RibbonLayoutItemBase layoutItem = null;

			this.BringIntoView(elementToScroll, layoutItem, owningGroup, tool);
		}

		/// <summary>
		/// Shared worker for groups and tools: scrolls the group pager, caches the result on the
		/// tab, selects the group's tab if needed, and drops down a minimized ribbon or collapsed
		/// group so the item can be seen.
		/// </summary>
		private void BringIntoView( UIElement itemElement, RibbonLayoutItemBase layoutItem, RibbonGroup group, ToolBase tool )
		{
			bool selectedTab =  (group.Tab == this.SelectedTab);

			// store the current position since we'll want to get that from the pager 
			// element just above. This will avoid getting the same out of date value 
			// even after we update the grouppagerposition
			int scrollPosition = selectedTab ? this.CurrentGroupAreaScrollPosition : 0;

			// make sure the metrics are up to date so we have the groups in their
			// proper positions relative to the tab's group pager element
			this.Metrics.VerifyTabLayout(group.Tab, false);

			// Without an element, the tool's layout item is located inside the group's layout or,
			// for a collapsed group, inside its popup menu layout.
			if ( itemElement == null && tool != null )
			{
				// if we couldn't find the element because the tool
				// is on a minimized menu - try to get the layout information
				// so we can if needed, scroll based on the layout positions
				RibbonGroupLayoutItem groupLayout = group.Layout.IsCollapsed
					? group.GroupMenuAgent.GroupLayout : group.Layout;

				groupLayout.CalculateItemPositions();

				layoutItem = groupLayout.FindToolLayoutItem(tool);
			}

			// The pager element itself is moved only when the group's tab is already selected;
			// otherwise the position is just computed.
			int position = this.BringIntoView(itemElement, layoutItem, typeof(RibbonGroupAreaUIElement), null, scrollPosition, selectedTab);

			// cache the position
			group.Tab.ScrollPosition = position;

			// Groups shown in a popup tool are not on a tab page, so their tab is not selected.
			if (selectedTab == false &&			
               group.OwningPopupTool == null)
			{
				// Setting the SelectedTab will dirty the Element list but
				// since we are going to need to location the elements
				// to see if we ned to drop down we need to verify
				// the child elements right after
				//
				this.SelectedTab = group.Tab;

				// Child elements are verified right away because the dropdown checks below need
				// current element locations.
				if ( this.UIElement != null )
					this.UIElement.VerifyChildElements();
			}

			if ( group.Tab == this.SelectedTab )
			{
				if ( this.IsMinimized_Legacy && !this.IsTabPopupOpen )
					this.DropDown();

				// scroll the item into view
				if ( this.IsTabPageInView && group.Layout.IsCollapsed && tool != null )
				{
					// display the minimized popup 
					group.DropDown();
					return;
				}
			}
			else
				group.Tab.ScrollPosition = 0;
		}

		/// <summary>
		/// Computes a new pager position that brings an element or layout item into view and
		/// returns it, applying it to the pager only when updatePagerElement is true; a fully
		/// visible element returns currentPagerPosition unchanged.
		/// </summary>
		private int BringIntoView( UIElement itemElement, RibbonLayoutItemBase layoutItem, Type contentElementType, object contentElementContext, int currentPagerPosition, bool updatePagerElement  )
		{
			int scrollDelta = 0;

			if ( itemElement != null  )
			{
				Rectangle r = itemElement.Rect;
				Rectangle visibleRect = itemElement.ClipRect;

				// A clip width that differs from the element width means it is partly hidden.
				// Example: element 100..180 clipped to 100..150 shares its left edge, so delta =
				// 180 - 150 = 30; element 20..100 clipped to 40..100 gives delta = 20 - 40 = -20.
				if ( visibleRect.Width != r.Width )
				{
					if ( visibleRect.X == r.X )
						scrollDelta = r.Right - visibleRect.Right;
					else
						scrollDelta = r.Left - visibleRect.Left;
				}
				else
					return currentPagerPosition;
			}

			// The content element is looked up through the manager by type and context, and the
			// pager is found among its ancestors.
			UIElement appAreaElement = this.ToolbarsManager.GetUIElement(contentElementType, contentElementContext );
			
			if ( appAreaElement != null)
			{
				// Children are verified so the pager rectangle read below is current.
				appAreaElement.VerifyChildElements();

				RibbonPagerAreaUIElement pagerElement = appAreaElement.GetAncestor(typeof(RibbonPagerAreaUIElement)) as RibbonPagerAreaUIElement;

				if ( pagerElement != null )
				{
					// A zero delta here means no element was measured, so the layout item's last
					// position is used and layoutItem must not be null.
					if ( scrollDelta == 0 )
					{
						// determine the exact scroll amount
						Rectangle groupRect = layoutItem.LastPosition;

						// The extra pager button extent leaves the item clear of the scroll
						// button. Example: item left 10, pager left 30, extent 15 gives delta = 10
						// - 30 - 15 = -35.
						if ( groupRect.Left < pagerElement.Rect.Left )
							scrollDelta = groupRect.Left - pagerElement.Rect.Left + -this.Metrics.PagerButtonExtentResolved;
						else
							scrollDelta = groupRect.Right - pagerElement.Rect.Right + this.Metrics.PagerButtonExtentResolved;
					}

					if ( scrollDelta != 0 )
					{
						// A position of 0 first gains one pager button extent. Example: extent 15
						// and delta 30 give 0 + 15 + 30 = 45.
						if ( currentPagerPosition == 0 )
							currentPagerPosition += this.Metrics.PagerButtonExtentResolved;
						
						currentPagerPosition += scrollDelta;

						// The pager is dirtied and re-verified at once so the new position shows
						// in its child layout.
						if ( updatePagerElement )
						{
							pagerElement.Position = currentPagerPosition;
							pagerElement.DirtyChildElements();
							pagerElement.VerifyChildElements();
						}
					}
				}
			}

			return currentPagerPosition;
		}			

		/// <summary>
		/// Scrolls a tab into view without selecting it or dropping the ribbon down.
		/// </summary>
		private void BringIntoView( RibbonTab tab, bool canThrowExceptions )
		{
            this.BringIntoView(tab, canThrowExceptions, false);
		}

		/// <summary>
		/// Scrolls a tab into view in the tab row's pager and, when asked, also selects it and
		/// drops down a legacy-minimized ribbon.
		/// </summary>
		private void BringIntoView( RibbonTab tab, bool canThrowExceptions, bool selectTabAndDropDown )
		{
            // if the container is null or the handle is not created just return
            if (this.RibbonContainer == null || !this.RibbonContainer.IsHandleCreated)
                return;

			Exception exceptionToThrow = null;

			if ( tab == null )
				exceptionToThrow = new ArgumentNullException("tab");
			else
			if ( tab.Ribbon != this )
				exceptionToThrow = new ArgumentException( SR.GetString("Ribbon_SpecifiedItemDoesNotBelongToRibbon") );
			else
			if ( !tab.VisibleResolved )
				exceptionToThrow = new ArgumentException( SR.GetString("Ribbon_SpecifiedTabIsHidden") );	
			else
			if ( !this.VisibleResolved )
				exceptionToThrow = new InvalidOperationException( SR.GetString("Ribbon_MustBeVisible") );

			if ( exceptionToThrow != null )
			{
				if (canThrowExceptions )
					throw exceptionToThrow;

				return;
			}
			
			// A tab that has an element is measured by its clip rectangle; a fully visible one
			// needs no scrolling.
			UIElement tabElement = this.TabManager.GetUIElement(tab);
			int scrollDelta = 0;
			bool calculateScrollDelta = true;

			if ( tabElement != null)
			{
				
				Rectangle r = tabElement.Rect;
				Rectangle visibleRect = tabElement.ClipRect;

				// The same clipped-edge rule as for groups: a shared left edge means clipped on
				// the right, so the delta is positive, otherwise it is negative.
				if ( visibleRect.Width != r.Width )
				{
					if ( visibleRect.X == r.X )
						scrollDelta = r.Right - visibleRect.Right;
					else
						scrollDelta = r.Left - visibleRect.Left;
				}
				else
					calculateScrollDelta = false;
			}

			if ( calculateScrollDelta )
			{
				UIElement appAreaElement = this.GetRibbonElement(typeof(RibbonTabItemAreaUIElement));

				if ( appAreaElement != null)
				{
					appAreaElement.VerifyChildElements();

					RibbonPagerAreaUIElement pagerElement = appAreaElement.GetAncestor(typeof(RibbonPagerAreaUIElement)) as RibbonPagerAreaUIElement;

					if ( pagerElement != null )
					{
						if ( scrollDelta != 0 )
						{
							// As with groups, a position of 0 first gains one pager button extent
							// before the delta is added.
							if ( pagerElement.Position == 0 )
								pagerElement.Position += this.Metrics.PagerButtonExtentResolved;
                        
							pagerElement.Position += scrollDelta;
						}
						else
						{
							// Get the offset of this tab relative to the scrolling area
							int offsetFound = 0;

							IList tabList = this.Tabs.VisibleTabs;
							int spacing = this.TabManager.InterTabSpacingResolved;

							for (int i = 0; i < tabList.Count; i++)
							{
								RibbonTab iterTab = (RibbonTab)tabList[i];

								if ( !iterTab.VisibleResolved )
									continue;

								if ( iterTab == tab )
									break;

								offsetFound += this.TabManager.GetTabItemSize(iterTab).Width;
								offsetFound += spacing;
							}
							
							// A tab left of the current position is aligned at the pager's left
							// edge; otherwise its right edge is aligned at the right. Example:
							// offset 400, pager width 300, tab width 80, extent 15 gives 400 - 300
							// + 80 + 30 = 210.
							if ( offsetFound < pagerElement.Position )
								pagerElement.Position = offsetFound;
							else
								pagerElement.Position = offsetFound - pagerElement.Rect.Width + this.TabManager.GetTabItemSize(tab).Width + this.Metrics.PagerButtonExtentResolved * 2;
						}

						// The pager is rebuilt at once so the new position shows in its children.
						pagerElement.DirtyChildElements();
						pagerElement.VerifyChildElements();
					}
				}
			}

            // Selection goes through the property, and dropdown happens only if the selection took
            // effect.
            if (selectTabAndDropDown)
            {
                if (tab != this.SelectedTab)
                    this.SelectedTab = tab;

                // the tab selection should expand the ribbon
                if (this.IsMinimized_Legacy && tab == this.SelectedTab)
                    this.DropDown();
            }
		}

		/// <summary>
		/// Creates the AppearancesManager
		/// </summary>
		private void CreateAppearancesManager()
		{
            // The IDs define which appearance slots the manager holds.
            Enum[] ids = AppearanceManagerPropIds;
            
            // Create a new AppearancesManager
			this.appearances = new AppearancesManager(ids);

			// Hook up to the prop change handler
			this.appearances.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler ); 
			
			// When a toolbars manager exists, named appearances are drawn from its shared
			// collection.
			if ( this.toolbarsManager != null )
				this.appearances.Appearances = this.toolbarsManager.Appearances;
		}
        
		/// <summary>
		/// Returns a focus item for the first or last visible QAT tool relative to startingTool, or
		/// null when no tool is found or the placement test fails.
		/// </summary>
		private RibbonItem CreateQatItem( bool first, ToolBase startingTool, bool canBeOnTop, bool canBeOnBottom )
		{
            // Proceeds when canBeOnTop equals IsQatAboveRibbon or canBeOnBottom equals
            // IsQatBelowRibbon; with both true, as ToggleItemWithFocus passes, this means the QAT
            // is above or below the ribbon.
            if ((canBeOnTop == this.IsQatAboveRibbon || canBeOnBottom == this.IsQatBelowRibbon))
            {
                // first searches forward from startingTool and otherwise backward; the two true
                // arguments are passed unchanged to the QAT's search.
                ToolBase tool = first
                                ? this.QuickAccessToolbar.GetNextTool( startingTool, true, true )
                                : this.QuickAccessToolbar.GetPreviousTool( startingTool, true, true );

                if (tool != null)
                    return new RibbonItem(RibbonItemType.QatTool, tool);
            }

			return null;
		}
    }
}
