using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	#region Base Class Ommitted

    public abstract partial class ToolBase : KeyedSubObjectBase, System.IComparable, IKeyTipProvider, IProcessMnemonic,
        Infragistics.Win.Notifications.INotificationBadgeProvider, Infragistics.Win.Notifications.INotificationBadgeSettingsOwner
    {
        #region ResolveEditorAppearance

        /// <summary>
		/// Called when an editor that this tool is owned by, is resolving its appearance. 
		/// </summary>
		/// <param name="appearance">Appearance into which to merge attributes.</param>
		/// <param name="requestedProps">Indicates which appearance attributes are to be resolved.</param>
		/// <param name="area">Indicates which area of the editor the appearance is being resolved for.</param>
		/// <param name="hotTracking">If true the resolution is for a hot tracking state.</param>
		/// <param name="customArea">On some file-test additional information is needed so that the editor can return accurate
		/// appearance.  For example, a image normal state appearance can be different from a image selected state.  In this instance
		/// area parameter is serving as image instead of the area in which the image resides.  This parameter is only valid when area=Image,
		/// otherwise it will have no meaning.</param>
		protected internal virtual bool ResolveEditorAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
            // Only the whole element and the text area are resolved from the tool. The text flag
            // is passed when area is Text. The return value tells the editor whether the tool
            // handled the area.
            if (EmbeddableEditorArea.Element == area || EmbeddableEditorArea.Text == area)
            {
                this.ResolveAppearance(
                    (EmbeddableEditorArea.Text == area),
                    ref appearance,
                    ref requestedProps,
                    this.IsActiveTool,
                    false);

                return true;
            }

            return false;
		}
		#endregion // ResolveEditorAppearance

        #region SetExtraSharedProps	

        /// <summary>
        /// Allows a custom ToolBase derived tool to specify a custom shared props object.
        /// </summary>
        /// <param name="extraSharedProps">An object.</param>
        /// <param name="extraSharedPropsIndex">The index of the custom shared props which must be greater than 0.</param>
        protected void SetExtraSharedProps(object extraSharedProps, int extraSharedPropsIndex)
        {
            // ExtraSharedPropsCount is passed along, so the index can be checked against the
            // number of extra slots that this tool declares.
            this.SharedProps.SetExtraSharedProps(extraSharedProps, extraSharedPropsIndex, this.ExtraSharedPropsCount);
        }
        #endregion //SetExtraSharedProps	

        #region GetTextArea

        // This method is called if a custom tool determines it should have hot background or text. 
        // In the event that hot support is specified but the custom tool does not support 
        // custom hit testing, the element hit tested will be this tool element. If that is
        // the case, the tool can query this method to determine the text area.
		protected internal virtual System.Drawing.Rectangle GetTextArea()
        {
            return System.Drawing.Rectangle.Empty;
        }

        #endregion //GetTextArea

        #region GetImageArea

        // This method is called if a custom tool determines it should have hot background or image. 
        // In the event that hot support is specified but the custom tool does not support 
        // custom hit testing, the element hit tested will be this tool element. If that is
        // the case, the tool can query this method to determine the image area.
		protected internal virtual System.Drawing.Rectangle GetImageArea()
        {
            return System.Drawing.Rectangle.Empty;
        }

		#endregion //GetImageArea

        #region NotificationBadgeBounds
        /// <summary>
        /// Return the bounds in which the notification badge should display relative to the given ToolBeingDisplayed.UIElement.Rect
        /// </summary>
        protected virtual Rectangle NotificationBadgeBounds()
        {
            // Uses the element of the tool being displayed, which can differ from this tool. With
            // no element the badge gets an empty rectangle.
            UIElement element = this.ToolBeingDisplayed.UIElement;

            if (element == null)
                return Rectangle.Empty;

            Rectangle bounds = element.Rect;

            // Child elements are verified first, because GetImageArea and GetTextArea in derived
            // tools may read child element rects.
            element.VerifyChildElements();

            switch (((Infragistics.Win.Notifications.INotificationBadgeProvider)this).NotificationBadgeSettingsResolved.PreferredDisplayArea)
            {
                // Default and Image use the image area first, then the text area, then the whole
                // element rect. Text falls back straight to the element rect.
                case Notifications.DisplayArea.Default:
                case Notifications.DisplayArea.Image:
                    {
                        Rectangle contentArea = this.GetImageArea();
                        if (contentArea != Rectangle.Empty)
                        {
                            bounds = contentArea;
                        }
                        else
                        {
                            contentArea = this.GetTextArea();
                            if (contentArea != Rectangle.Empty)
                            {
                                bounds = contentArea;
                            }
                        }
                    }
                    break;

                case Notifications.DisplayArea.Text:
                    {
                        Rectangle contentArea = this.GetTextArea();
                        if (contentArea != Rectangle.Empty)
                        {
                            bounds = contentArea;
                        }
                    }
                    break;
                default:
                    break;
            }
            return bounds;
        }
        #endregion // NotificationBadgeBounds

        #region Private Methods
        #region CacheInstanceIDInfo

        /// <summary>
        /// Records the owner type, owner key and occurrence of the underlying tool so that
        /// GetUnderlyingTool can find it again later. The owner type is worked out only once; after
        /// that it is neither None nor ToolbarsManager, and the method returns early.
        /// </summary>
        private void CacheInstanceIDInfo()
        {
            if (this.underlyingToolOwnerType != ToolOwnerType.None && this.underlyingToolOwnerType != ToolOwnerType.ToolbarsManager)
                return;

            // Root tools and tools without instance props are not tracked by owner, so they are
            // left with the root lookup by key.
            if (this.underlyingTool == null || this.underlyingTool.IsRootTool || this.underlyingTool.InstanceProps == null)
                return;

            object owner = this.underlyingTool.ParentCollectionOwner;
            this.underlyingToolOwnerType = ToolbarsManagerUtilities.GetToolOwnerType(owner);

            ToolsCollection ownerTools;

            switch (this.underlyingToolOwnerType)
            {
                case ToolOwnerType.Toolbar:
                    this.underlyingToolOwnerKey = ((IKeyedSubObjectEx)owner).KeyLowercaseInterned;
                    ownerTools = ((UltraToolbar)owner).Tools;
                    break;
                case ToolOwnerType.RibbonGroup:
                    RibbonGroup group = (RibbonGroup)owner;
                    // The tab key and the group key are joined with '\b' because a group key is
                    // only unique within its tab. GetUnderlyingTool splits on the same character.
                    this.underlyingToolOwnerKey = ((IKeyedSubObjectEx)group.Tab).KeyLowercaseInterned + "\b" + ((IKeyedSubObjectEx)group).KeyLowercaseInterned;
                    ownerTools = group.Tools;
                    break;
                case ToolOwnerType.MiniToolbar:
                case ToolOwnerType.QuickAccessToolbar:
                case ToolOwnerType.NavigationToolbar:
                case ToolOwnerType.RibbonTabItemToolbar:
                    // These owners exist only once per manager, so they are found again by type
                    // alone and no owner key is stored.
                    ownerTools = ((UltraToolbarBase)owner).Tools;
                    break;
                case ToolOwnerType.PopupMenu:
                    this.underlyingToolOwnerKey = ((IKeyedSubObjectEx)owner).KeyLowercaseInterned;
                    ownerTools = ((PopupMenuTool)owner).Tools;
                    break;
                case ToolOwnerType.ApplicationMenuLeftArea:
                case ToolOwnerType.ApplicationMenuRightArea:
                    ownerTools = ((ApplicationMenuArea)owner).Tools;
                    break;
                case ToolOwnerType.ApplicationMenuFooterToolbar:
                    ownerTools = ((ApplicationMenuFooterToolbar)owner).Tools;
                    break;
                // A tool owned directly by the manager is found by key, so there is no occurrence
                // to cache.
                case ToolOwnerType.ToolbarsManager:
                    return;

                case ToolOwnerType.ApplicationMenu2010NavigationMenu:
                    ownerTools = ((NavigationMenu)owner).Tools;
                    break;

                default:
                    return;
            }

            // cache the occurrence number so we can get the right tool later
            this.underlyingToolOwnerOccurrence = ownerTools.GetOccurrenceNumber(this.underlyingTool);
        }
        #endregion // CacheInstanceIDInfo

        #region EnsureInstancePropsIsUniqueInParent

        /// <summary>
        /// Compiled only into DEBUG builds. Release builds drop every call to it.
        /// </summary>
        [Conditional("DEBUG")]
        private void EnsureInstancePropsIsUniqueInParent()
        {
            if (null == this.parentCollection)
                return;

            ToolEnumerator enumerator = this.parentCollection.GetEnumerator();

            try
            {
                while (enumerator.MoveNext())
                {
                    ToolBase current = enumerator.Current;

                    if (current == this)
                        continue;

                    bool isUnique = current.HasInstanceProps == false;
                }
            }
            finally
            {
                // The enumerator is disposed only if it implements IDisposable.
                if (enumerator is IDisposable)
                    ((IDisposable)enumerator).Dispose();
            }
        }
        #endregion EnsureInstancePropsIsUniqueInParent

        #region GetOwnerElement

        /// <summary>
        /// Finds the UI element of the owner that hosts this tool: a toolbar, a floating window, a
        /// menu item area, a ribbon group or an application menu area. It returns null when there
        /// is no manager, or when none of these owners applies.
        /// </summary>
        private UIElement GetOwnerElement()
        {
            UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

            if (toolbarsManager == null)
                return null;

            UIElement ownerElement = null;

            if (this.OwnerIsToolbarInternal)
            {
                // Check to see if the tool is in a floating toolbar.
                //
                if (this.IsSpecialTool && this.OwningToolbarInternal.IsFloating)
                {
                    FloatingToolbarWindowBase floatingWindow = toolbarsManager.GetFloatingWindow(this.OwningToolbarInternal as UltraToolbar);
                    
                    if (floatingWindow != null)
                        ownerElement = floatingWindow.UIElement;
				}
                else
                {
                    // We should use the UIElementType. In some cases the type
                    // will be an alias of what the native element type is.
                    //
                    ownerElement = toolbarsManager.GetUIElement( this.OwningToolbarInternal.UIElementType, this.OwnerInternal );
                }
			}
			else if ( this.OwnerIsMenuInternal )
				ownerElement = toolbarsManager.GetUIElement( typeof( PopupMenuItemAreaUIElement ), this.OwnerInternal );
            else if (this.OwnerIsRibbonGroup)
            {
                ownerElement = toolbarsManager.GetUIElement(typeof(RibbonGroupUIElement), this.OwnerInternal);
            }
            else if (this.OwnerIsApplicationMenuArea)
            {
                ownerElement = toolbarsManager.GetUIElement(typeof(MenuItemAreaUIElement), this.OwnerInternal);
            }

            return ownerElement;
        }
        #endregion // GetOwnerElement

        #region GetUnderlyingTool

        /// <summary>
        /// Rebuilds the link to the tool this merged copy stands for, in the active MDI child
        /// manager, from the owner type, owner key and occurrence number cached by
        /// CacheInstanceIDInfo. It returns null when the owner or the tool can no longer be found.
        /// </summary>
        private ToolBase GetUnderlyingTool()
        {
            UltraToolbarsManager toolbars = this.ToolbarsManager.ActiveMdiChildManager;
            ToolsCollection owner;

            // With no cached owner, or an owner that is the manager itself, the tool is looked up
            // by key in the root Tools collection.
            if (this.underlyingToolOwnerType == ToolOwnerType.None || this.underlyingToolOwnerType == ToolOwnerType.ToolbarsManager)
            {
                int index = toolbars.Tools.IndexOf(this.Key);
                return 0 <= index ? toolbars.Tools[index] : null;
            }

            switch (this.underlyingToolOwnerType)
            {
                case ToolOwnerType.ApplicationMenuFooterToolbar:
                    owner = toolbars.Ribbon.ApplicationMenu.FooterToolbar.Tools;
                    break;
                case ToolOwnerType.ApplicationMenuLeftArea:
                    owner = toolbars.Ribbon.ApplicationMenu.ToolAreaLeft.Tools;
                    break;
                case ToolOwnerType.ApplicationMenuRightArea:
                    owner = toolbars.Ribbon.ApplicationMenu.ToolAreaRight.Tools;
                    break;
                case ToolOwnerType.MiniToolbar:
                    owner = toolbars.MiniToolbar.Tools;
                    break;
                case ToolOwnerType.NavigationToolbar:
                    owner = toolbars.NavigationToolbar.Tools;
                    break;
                case ToolOwnerType.PopupMenu:
                    {
                        int index = toolbars.Tools.IndexOf(this.underlyingToolOwnerKey);
                        if (index < 0)
                            return null;
                        PopupMenuTool menu = toolbars.Tools[index] as PopupMenuTool;
                        if (menu == null)
                            return null;
                        owner = menu.Tools;
                        break;
                    }
                case ToolOwnerType.QuickAccessToolbar:
                    owner = toolbars.Ribbon.QuickAccessToolbar.Tools;
                    break;
                case ToolOwnerType.RibbonGroup:
                    {
                        // The key holds the tab key and the group key joined by '\b', as
                        // CacheInstanceIDInfo builds it. Anything other than exactly two pieces
                        // cannot be resolved, so null is returned.
                        string[] pieces = this.underlyingToolOwnerKey.Split(new char[] { '\b' });
                        if (pieces.Length != 2)
                            return null;
                        string tabKey = pieces[0];
                        string groupKey = pieces[1];
                        int tabIndex = toolbars.Ribbon.Tabs.IndexOf(tabKey);
                        if (tabIndex < 0)
                            return null;
                        RibbonTab tab = toolbars.Ribbon.Tabs[tabIndex];
                        int groupIndex = tab.Groups.IndexOf(groupKey);
                        if (groupIndex < 0)
                            return null;
                        owner = tab.Groups[groupIndex].Tools;
                        break;
                    }
                case ToolOwnerType.RibbonTabItemToolbar:
                    owner = toolbars.Ribbon.TabItemToolbar.Tools;
                    break;
                case ToolOwnerType.Toolbar:
                    {
                        int index = toolbars.Toolbars.IndexOf(this.underlyingToolOwnerKey);

                        if (index < 0)
                            return null;

                        owner = toolbars.Toolbars[index].Tools;
                        break;
                    }

                case ToolOwnerType.ApplicationMenu2010NavigationMenu:
                    owner = toolbars.Ribbon.ApplicationMenu2010.NavigationMenu.Tools;
                    break;

                default:
                    return null;
            }

            // The occurrence number tells apart several instances of the same key within one
            // owner. For example, with occurrence 1 the second instance of that key in owner is
            // returned.
            return owner.GetOccurrenceOfTool(((IKeyedSubObjectEx)this).KeyLowercaseInterned, this.underlyingToolOwnerOccurrence);
        }
        #endregion // GetUnderlyingTool

        #region HookUnderlyingTool

        /// <summary>
        /// The handler is attached before the owner info is cached. UnhookUnderlyingTool removes
        /// the same handler, so each hook must be paired with one unhook or the handler will fire
        /// more than once.
        /// </summary>
        private void HookUnderlyingTool()
        {
            if (this.underlyingTool == null)
                return;

            this.underlyingTool.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            this.CacheInstanceIDInfo();
        }
        #endregion // HookUnderlyingTool

        #region ResolveToolLevelAppearanceHelper

        /// <summary>
        /// Merges appearance from the most specific source to the least specific: first the
        /// context-specific instance props, then the context-specific shared props, then the
        /// generic instance props, then the generic shared props. Each step is skipped once
        /// requestedProps reaches 0, so a value from an earlier source wins.
        /// </summary>
        private void ResolveToolLevelAppearanceHelper(
            AppearanceResolutionPhase phase,
            ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool largeImages, bool onMenu, bool onRibbonGroup)
        {
            bool onTool = !onMenu && !onRibbonGroup;

            // resolve intance specific appearance
            if (null != this.InstanceProps && requestedProps != 0)
                this.InstanceProps.MergeAppearance(phase, ref appearance, ref requestedProps, largeImages, onMenu, onTool, onRibbonGroup);

            // resolve shared props specific appearance
            if (requestedProps != 0)
                this.SharedProps.MergeAppearance(phase, ref appearance, ref requestedProps, largeImages, onMenu, onTool, onRibbonGroup);

            // resolve generic instance specific appearance
            if (null != this.InstanceProps && requestedProps != 0)
                this.InstanceProps.MergeAppearance(phase, ref appearance, ref requestedProps, largeImages, false, false, false);

            // resolve generic shared props specific appearance
            if (requestedProps != 0)
                this.SharedProps.MergeAppearance(phase, ref appearance, ref requestedProps, largeImages, false, false, false);

            // need to recurse to see if the large image should do its own resolution
            if (largeImages && requestedProps != 0)
                this.ResolveToolLevelAppearanceHelper(phase, ref appearance, ref requestedProps, false, onMenu, onRibbonGroup);
        }
        #endregion // ResolveToolLevelAppearanceHelper

        #region UnhookUnderlyingTool

        private void UnhookUnderlyingTool()
        {
            if (this.underlyingTool == null)
                return;

            // cache the merge order so if the tool is removed we still know the merge order to insert it in the
            // UI at
            this.cachedMergeOrder = this.underlyingTool.MergeOrderResolved;

            // Release any contained control references.
            if (this.underlyingTool.IsControlContainer && this.underlyingTool.IsContainedControlShared)
                this.SetToolWithContainedControl(false, null);

            this.underlyingTool.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

            // if the underlying tool was using our instance props then
            // disassociate our instance props from it
            if (this.underlyingTool.instanceProps == this.instanceProps)
                this.InternalSetInstanceProps(null);

            // unhook from the underlying tool and clear the reference
            this.underlyingTool = null;
        }
        #endregion // UnhookUnderlyingTool

        #region ResolveBackStageNavigationMenuItemsAppearance
        /// <summary>
        /// Colours back-stage navigation menu items from the Office 2010 or Office 2013 colour
        /// tables. It does this only for properties that are still requested and have not been set.
        /// Each property it handles is cleared from requestedProps, so later resolution steps leave
        /// it alone.
        /// </summary>
        private void ResolveBackStageNavigationMenuItemsAppearance(ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            ToolBase tool = this.ToolBeingDisplayed;
            PopupToolBase popupTool = tool.PopupTool;
            // An item counts as selected while its popup is open, and the selected colours take
            // priority over the pressed and hot-track colours.
            bool isSelected = popupTool != null && popupTool.IsOpen;

            if (tool.OwnerIsApplicationMenu2010NavigationMenu)
            {
                switch (this.ToolbarsManagerInControl.Ribbon.ApplicationMenu2010.DisplayStyleResolved)
                {
                    case ApplicationMenu2010DisplayStyle.Office2010:
                        // In the Office 2010 style only the HotTrack and Pressed phases are
                        // coloured here. Other phases pass through unchanged.
                        switch (phaseInfo.Phase)
                        {
                            case AppearanceResolutionPhase.HotTrack:
                            case AppearanceResolutionPhase.Pressed:
                                if ((AppearancePropFlags.ForeColor & requestedProps) != 0 && 
                                    !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                                {
                                    if (isSelected)
                                        appearance.ForeColor = Office2010ColorTable.Colors.ApplicationMenu2010NavigationAreaItemSelectedForeColor;
                                    else if (phaseInfo.DrawAsActive && phaseInfo.DrawAsPressed)
                                        appearance.ForeColor = Office2010ColorTable.Colors.ApplicationMenu2010NavigationAreaItemSelectedActiveForeColor;
                                    else
                                        appearance.ForeColor = Office2010ColorTable.Colors.ApplicationMenu2010NavigationAreaItemForeColor;

                                    // XOR clears the flag only because the surrounding check has
                                    // already proven that it is set.
                                    requestedProps ^= AppearancePropFlags.ForeColor;
                                }

                                if ((AppearancePropFlags.BorderColor & requestedProps) != 0 &&
                                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                                {
                                    // The pressed border applies only to items without a popup.
                                    // Items with a popup keep the hot-track border.
                                    if (popupTool == null && phaseInfo.DrawAsPressed)
                                        appearance.BorderColor = Office2010ColorTable.Colors.ApplicationMenu2010NavigationAreaItemPressedBorderColor;
                                    else
                                        appearance.BorderColor = Office2010ColorTable.Colors.ApplicationMenu2010NavigationAreaItemHotTrackBorderColor;

                                    requestedProps ^= AppearancePropFlags.BorderColor;
                                }

                                if ((AppearancePropFlags.BorderColor3DBase & requestedProps) != 0 &&
                                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase))
                                {
                                    // This flag is consumed without a value being assigned, which
                                    // keeps later steps from supplying one.
                                    requestedProps ^= AppearancePropFlags.BorderColor3DBase;
                                }

                                if ((AppearancePropFlags.BackColor & requestedProps) != 0 &&
                                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                                {
                                    if (isSelected)
                                        appearance.BackColor = Office2010ColorTable.Colors.ApplicationMenu2010NavigationAreaSelectedItemGradientDark;
                                    else if (phaseInfo.DrawAsActive && phaseInfo.DrawAsPressed)
                                        appearance.BackColor = Office2010ColorTable.Colors.ApplicationMenu2010NavigationAreaItemPressedBackgroundColor;
                                    else
                                        appearance.BackColor = Office2010ColorTable.Colors.ApplicationMenu2010NavigationAreaItemHotTrackColor;
                                    requestedProps ^= AppearancePropFlags.BackColor;
                                }

                                if ((AppearancePropFlags.BackColor2 & requestedProps) != 0 &&
                                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                                {
                                    if (isSelected)
                                        appearance.BackColor2 = Office2010ColorTable.Colors.ApplicationMenu2010NavigationAreaSelectedItemGradientLight;
                                    requestedProps ^= AppearancePropFlags.BackColor2;
                                }

                                if ((AppearancePropFlags.BackGradientStyle & requestedProps) != 0 &&
                                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                                {
                                    if (isSelected)
                                        appearance.BackGradientStyle = GradientStyle.Elliptical;
                                    requestedProps ^= AppearancePropFlags.BackGradientStyle;
                                }

                                break;
                        }
                        break;

                    case ApplicationMenu2010DisplayStyle.Office2013:
                        {
                            if ((AppearancePropFlags.ForeColor & requestedProps) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                            {
                                appearance.ForeColor = Office2013ColorTable.Colors.ApplicationMenu2010NavigationAreaItemForeColor;
                                requestedProps ^= AppearancePropFlags.ForeColor;
                            }


                            if ((AppearancePropFlags.BorderColor & requestedProps) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                            {
                                // In the Office 2013 style the border flags are consumed without a
                                // colour being set.
                                requestedProps ^= AppearancePropFlags.BorderColor;
                            }

                            if ((AppearancePropFlags.BorderColor3DBase & requestedProps) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase))
                            {
                                requestedProps ^= AppearancePropFlags.BorderColor3DBase;
                            }

                            if ((AppearancePropFlags.BackColor & requestedProps) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                            {
                                // Only HotTrack and Pressed get a back colour. The flag is
                                // consumed in every phase, though, so other phases get no back
                                // colour from later steps either.
                                switch (phaseInfo.Phase)
                                {
                                    case AppearanceResolutionPhase.HotTrack:
                                        appearance.BackColor = Office2013ColorTable.Colors.ApplicationMenu2010NavigationAreaItemHotTrackColor;
                                        break;
                                    case AppearanceResolutionPhase.Pressed:
                                        appearance.BackColor = Office2013ColorTable.Colors.ApplicationMenu2010NavigationAreaItemPressedBackgroundColor;
                                        break;
                                }
                                requestedProps ^= AppearancePropFlags.BackColor;
                            }


                            if ((AppearancePropFlags.BackGradientStyle & requestedProps) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                            {
                                appearance.BackGradientStyle = GradientStyle.None;
                                requestedProps ^= AppearancePropFlags.BackGradientStyle;
                            }
                        }
                        break;
                }
            }
        }
        #endregion // ResolveBackStageNavigationMenuItemsAppearance

        #region ResolveBackStageItemsAppearance
        /// <summary>
        /// Styles back-stage items as buttons. Pressed is treated as selected, and hot-tracking is
        /// shown only when the item is not pressed. Any button style not listed falls back to the
        /// Office 2007 ribbon appearance.
        /// </summary>
        private void ResolveBackStageItemsAppearance(AppearanceResolutionPhase phase, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool enabledResolved)
        {
            if (this.IsOnBackStage)
            {
                bool isPressed = this.IsPressed;
                bool hotTracking = phase == AppearanceResolutionPhase.HotTrack && isPressed == false;

                if (this.ButtonStyle == UIElementButtonStyle.ScenicRibbonBackstageItem)
                {
                    bool isSelected = isPressed;
                    Infragistics.Win.ButtonUIElementBase.ResolveScenicRibbonButtonAppearance(ref appearance, ref requestedProps, enabledResolved, isSelected, isSelected, isSelected, hotTracking);
                }
                else if (this.ButtonStyle == UIElementButtonStyle.Office2010RibbonBackstageItem)
                {
                    bool isSelected = isPressed;
                    Infragistics.Win.ButtonUIElementBase.ResolveOffice2010ButtonAppearance(ref appearance, ref requestedProps, enabledResolved, isSelected, isSelected, isSelected, hotTracking);
                }
                else if (this.ButtonStyle == UIElementButtonStyle.Office2013RibbonBackstageItem)
                {
                    bool isSelected = isPressed;
                    Infragistics.Win.ButtonUIElementBase.ResolveOffice2013ButtonAppearance(ref appearance, ref requestedProps, enabledResolved, isSelected, isSelected, isSelected, hotTracking);
                }
                else
                {
                    bool isSelected = isPressed;
                    Infragistics.Win.ButtonUIElementBase.ResolveOffice2007RibbonButtonAppearance(ref appearance, ref requestedProps, enabledResolved, isSelected, isSelected, isSelected, hotTracking);
                }
            }
        }
        #endregion // ResolveBackStageItemsAppearance

        #endregion //Private Methods

        #region EventRaisers

        #region OnAfterToolActivate

        /// <summary>
        /// <p class="body">Raises the <see cref="AfterToolActivate"/> event.</p>
		/// </summary>
        /// <param name="e">An <see cref="ToolEventArgs"/> which contains the event data.</param>
        /// <seealso cref="AfterToolActivate"/><seealso cref="ToolEventArgs"/>
		protected internal virtual void OnAfterToolActivate( ToolEventArgs e )
		{
			// Every event raiser throws when its event args are null. Handlers are stored in the
			// shared props, so all instances of a tool that share those props raise the same
			// handlers.
			if ( e == null )
				throw new System.ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			// No handler list exists until a handler has been added, so HasEvents lets the raiser
			// skip the lookup.
			if ( this.SharedProps != null && this.SharedProps.HasEvents )
			{
				ToolEventHandler eDelegate = (ToolEventHandler)this.SharedProps.Events[ TOOLEVENT_AFTERTOOLACTIVATE ];
				if (eDelegate != null)
					eDelegate( this, e );
			}
        }
		#endregion // OnAfterToolActivate
    
		#region OnAfterToolCloseup

		/// <summary>
        /// <p class="body">Raises the <see cref="AfterToolCloseup"/> event.</p>
		/// </summary>
		/// <param name="e">An <see cref="ToolDropdownEventArgs"/> which contains the event data.</param>
        /// <seealso cref="AfterToolCloseup"/><seealso cref="ToolDropdownEventArgs"/>
		protected internal virtual void OnAfterToolCloseup( ToolDropdownEventArgs e )
		{
			if ( e == null )
				throw new System.ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			if ( this.SharedProps != null && this.SharedProps.HasEvents )
			{
				ToolDropdownEventHandler eDelegate = (ToolDropdownEventHandler)this.SharedProps.Events[ TOOLEVENT_AFTERTOOLCLOSEUP ];
				if (eDelegate != null)
					eDelegate( this, e );
			}
		}
		#endregion // OnAfterToolCloseup

		#region OnAfterToolDeactivate

		/// <summary>
        /// <p class="body">Raises the <see cref="AfterToolDeactivate"/> event.</p>
		/// </summary>
		/// <param name="e">An <see cref="ToolEventArgs"/> which contains the event data.</param>
        /// <seealso cref="AfterToolDeactivate"/><seealso cref="ToolEventArgs"/>
		protected internal virtual void OnAfterToolDeactivate( ToolEventArgs e )
		{
			if ( e == null )
				throw new System.ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			if ( this.SharedProps != null && this.SharedProps.HasEvents )
			{
				ToolEventHandler eDelegate = (ToolEventHandler)this.SharedProps.Events[ TOOLEVENT_AFTERTOOLDEACTIVATE ];
				if (eDelegate != null)
					eDelegate( this, e );
			}
		}
		#endregion // OnAfterToolDeactivate

		#region OnAfterToolDropdown

		/// <summary>
        /// <p class="body">Raises the <see cref="AfterToolDropdown"/> event.</p>
		/// </summary>
		/// <param name="e">An <see cref="ToolDropdownEventArgs"/> which contains the event data.</param>
        /// <seealso cref="AfterToolDropdown"/><seealso cref="ToolDropdownEventArgs"/>
		protected internal virtual void OnAfterToolDropdown( ToolDropdownEventArgs e )
		{
			if ( e == null )
				throw new System.ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			if ( this.SharedProps != null && this.SharedProps.HasEvents )
			{
				ToolDropdownEventHandler eDelegate = (ToolDropdownEventHandler)this.SharedProps.Events[ TOOLEVENT_AFTERTOOLDROPDOWN ];
				if (eDelegate != null)
					eDelegate( this, e );
			}
		}
		#endregion // OnAfterToolDropdown

		#region OnAfterToolEnterEditMode

		/// <summary>
        /// <p class="body">Raises the <see cref="AfterToolEnterEditMode"/> event.</p>
		/// </summary>
		/// <param name="e">An <see cref="AfterToolEnterEditModeEventArgs"/> which contains the event data.</param>
        /// <seealso cref="AfterToolEnterEditMode"/><seealso cref="AfterToolEnterEditModeEventArgs"/>
		protected internal virtual void OnAfterToolEnterEditMode( AfterToolEnterEditModeEventArgs e )
		{
			if ( e == null )
				throw new System.ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			if ( this.SharedProps != null && this.SharedProps.HasEvents )
			{
				AfterToolEnterEditModeEventHandler eDelegate = (AfterToolEnterEditModeEventHandler)this.SharedProps.Events[ TOOLEVENT_AFTERTOOLENTEREDITMODE ];
				if (eDelegate != null)
					eDelegate( this, e );
			}
        }
		#endregion // OnAfterToolEnterEditMode
    
		#region OnAfterToolExitEditMode

		/// <summary>
        /// <p class="body">Raises the <see cref="AfterToolExitEditMode"/> event.</p>
		/// </summary>
		/// <param name="e">An <see cref="AfterToolExitEditModeEventArgs"/> which contains the event data.</param>
        /// <seealso cref="AfterToolExitEditMode"/><seealso cref="AfterToolExitEditModeEventArgs"/>
		protected internal virtual void OnAfterToolExitEditMode( AfterToolExitEditModeEventArgs e )
		{
			if ( e == null )
				throw new System.ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			if ( this.SharedProps != null && this.SharedProps.HasEvents )
			{
				AfterToolExitEditModeEventHandler eDelegate = (AfterToolExitEditModeEventHandler)this.SharedProps.Events[ TOOLEVENT_AFTERTOOLEXITEDITMODE ];
				if (eDelegate != null)
					eDelegate( this, e );
			}
		}
		#endregion // OnAfterToolExitEditMode

		#region OnBeforeToolActivate

		/// <summary>
        /// <p class="body">Raises the <see cref="BeforeToolActivate"/> event.</p>
		/// </summary>
		/// <param name="e">An <see cref="ToolEventArgs"/> which contains the event data.</param>
        /// <seealso cref="BeforeToolActivate"/><seealso cref="ToolEventArgs"/>
		protected internal virtual void OnBeforeToolActivate( CancelableToolEventArgs e )
		{
			if ( e == null )
				throw new System.ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			if ( this.SharedProps != null && this.SharedProps.HasEvents )
			{
				CancelableToolEventHandler eDelegate = (CancelableToolEventHandler)this.SharedProps.Events[ TOOLEVENT_BEFORETOOLACTIVATE ];
				if (eDelegate != null)
					eDelegate( this, e );
			}
		}
		#endregion // OnBeforeToolActivate

		#region OnBeforeToolDropdown

		/// <summary>
        /// <p class="body">Raises the <see cref="BeforeToolDropdown"/> event.</p>
		/// </summary>
		/// <param name="e">An <see cref="ToolEventArgs"/> which contains the event data.</param>
        /// <seealso cref="BeforeToolDropdown"/><seealso cref="ToolEventArgs"/>
		protected internal virtual void OnBeforeToolDropdown( BeforeToolDropdownEventArgs e )
		{
			if ( e == null )
				throw new System.ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			if ( this.SharedProps != null && this.SharedProps.HasEvents )
			{
				BeforeToolDropdownEventHandler eDelegate = (BeforeToolDropdownEventHandler)this.SharedProps.Events[ TOOLEVENT_BEFORETOOLDROPDOWN ];
				if (eDelegate != null)
					eDelegate( this, e );
			}
		}
		#endregion // OnBeforeToolDropdown

		#region OnBeforeToolEnterEditMode

		/// <summary>
        /// <p class="body">Raises the <see cref="BeforeToolEnterEditMode"/> event.</p>
		/// </summary>
		/// <param name="e">An <see cref="BeforeToolEnterEditModeEventArgs"/> which contains the event data.</param>
        /// <seealso cref="BeforeToolEnterEditMode"/><seealso cref="BeforeToolEnterEditModeEventArgs"/>
		protected internal virtual void OnBeforeToolEnterEditMode( BeforeToolEnterEditModeEventArgs e )
		{
			if ( e == null )
				throw new System.ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			if ( this.SharedProps != null && this.SharedProps.HasEvents )
			{
				BeforeToolEnterEditModeEventHandler eDelegate = (BeforeToolEnterEditModeEventHandler)this.SharedProps.Events[ TOOLEVENT_BEFORETOOLENTEREDITMODE ];
				if (eDelegate != null)
					eDelegate( this, e );
			}
        }
		#endregion // OnBeforeToolEnterEditMode
    
		#region OnBeforeToolExitEditMode

		/// <summary>
        /// <p class="body">Raises the <see cref="BeforeToolExitEditMode"/> event.</p>
		/// </summary>
		/// <param name="e">An <see cref="BeforeToolExitEditModeEventArgs"/> which contains the event data.</param>
        /// <seealso cref="BeforeToolExitEditMode"/><seealso cref="BeforeToolExitEditModeEventArgs"/>
		protected internal virtual void OnBeforeToolExitEditMode( BeforeToolExitEditModeEventArgs e )
		{
			if ( e == null )
				throw new System.ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			if ( this.SharedProps != null && this.SharedProps.HasEvents )
			{
				BeforeToolExitEditModeEventHandler eDelegate = (BeforeToolExitEditModeEventHandler)this.SharedProps.Events[ TOOLEVENT_BEFORETOOLEXITEDITMODE ];
				if (eDelegate != null)
					eDelegate( this, e );
			}
		}
		#endregion // OnBeforeToolExitEditMode

		#region OnToolClick

		/// <summary>
        /// <p class="body">Raises the <see cref="ToolClick"/> event.</p>
		/// </summary>
		/// <param name="e">An <see cref="ToolEventArgs"/> which contains the event data.</param>
        /// <seealso cref="ToolClick"/><seealso cref="ToolEventArgs"/>
		protected internal virtual void OnToolClick( ToolClickEventArgs e )
		{
			if ( e == null )
				throw new System.ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			if ( this.SharedProps != null && this.SharedProps.HasEvents )
			{
				ToolClickEventHandler eDelegate = (ToolClickEventHandler)this.SharedProps.Events[ TOOLEVENT_TOOLCLICK ];
				if (eDelegate != null)
					eDelegate( this, e );
			}
		}
		#endregion // OnToolClick

		#region OnToolDoubleClick

		/// <summary>
        /// <p class="body">Raises the <see cref="ToolDoubleClick"/> event.</p>
		/// </summary>
		/// <param name="e">An <see cref="ToolEventArgs"/> which contains the event data.</param>
        /// <seealso cref="ToolDoubleClick"/><seealso cref="ToolEventArgs"/>
		protected internal virtual void OnToolDoubleClick( ToolEventArgs e )
		{
			if ( e == null )
				throw new System.ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			if ( this.SharedProps != null && this.SharedProps.HasEvents )
			{
				ToolEventHandler eDelegate = (ToolEventHandler)this.SharedProps.Events[ TOOLEVENT_TOOLDOUBLECLICK ];
				if (eDelegate != null)
					eDelegate( this, e );
			}
		}
		#endregion // OnToolDoubleClick

		#region OnToolEditError

		/// <summary>
        /// <p class="body">Raises the <see cref="ToolEditError"/> event.</p>
		/// </summary>
		/// <param name="e">An <see cref="ToolEditErrorEventArgs"/> which contains the event data.</param>
        /// <seealso cref="ToolEditError"/><seealso cref="ToolEventArgs"/>
		protected internal virtual void OnToolEditError( ToolEditErrorEventArgs e )
		{
			if ( e == null )
				throw new System.ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			if ( this.SharedProps != null && this.SharedProps.HasEvents )
			{
				ToolEditErrorEventHandler eDelegate = (ToolEditErrorEventHandler)this.SharedProps.Events[ TOOLEVENT_TOOLEDITERROR ];
				if (eDelegate != null)
					eDelegate( this, e );
			}
		}
		#endregion // OnToolEditError

		#region OnToolKeyDown

		/// <summary>
        /// <p class="body">Raises the <see cref="ToolKeyDown"/> event.</p>
		/// </summary>
		/// <param name="e">An <see cref="ToolEventArgs"/> which contains the event data.</param>
        /// <seealso cref="ToolKeyDown"/><seealso cref="ToolEventArgs"/>
		protected internal virtual void OnToolKeyDown( ToolKeyEventArgs e )
		{
			if ( e == null )
				throw new System.ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			if ( this.SharedProps != null && this.SharedProps.HasEvents )
			{
				ToolKeyEventHandler eDelegate = (ToolKeyEventHandler)this.SharedProps.Events[ TOOLEVENT_TOOLKEYDOWN ];
				if (eDelegate != null)
					eDelegate( this, e );
			}
		}
		#endregion // OnToolKeyDown

		#region OnToolKeyPress

		/// <summary>
        /// <p class="body">Raises the <see cref="ToolKeyPress"/> event.</p>
		/// </summary>
		/// <param name="e">An <see cref="ToolEventArgs"/> which contains the event data.</param>
        /// <seealso cref="ToolKeyPress"/><seealso cref="ToolEventArgs"/>
		protected internal virtual void OnToolKeyPress( ToolKeyPressEventArgs e )
		{
			if ( e == null )
				throw new System.ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			if ( this.SharedProps != null && this.SharedProps.HasEvents )
			{
				ToolKeyPressEventHandler eDelegate = (ToolKeyPressEventHandler)this.SharedProps.Events[ TOOLEVENT_TOOLKEYPRESS ];
				if (eDelegate != null)
					eDelegate( this, e );
			}
		}
		#endregion // OnToolKeyPress

		#region OnToolKeyUp

		/// <summary>
        /// <p class="body">Raises the <see cref="ToolKeyUp"/> event.</p>
		/// </summary>
		/// <param name="e">An <see cref="ToolEventArgs"/> which contains the event data.</param>
        /// <seealso cref="ToolKeyUp"/><seealso cref="ToolEventArgs"/>
		protected internal virtual void OnToolKeyUp( ToolKeyEventArgs e )
		{
			if ( e == null )
				throw new System.ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			if ( this.SharedProps != null && this.SharedProps.HasEvents )
			{
				ToolKeyEventHandler eDelegate = (ToolKeyEventHandler)this.SharedProps.Events[ TOOLEVENT_TOOLKEYUP ];
				if (eDelegate != null)
					eDelegate( this, e );
			}
		}
		#endregion // OnToolKeyUp

		#region OnToolValueChanged

		/// <summary>
        /// <p class="body">Raises the <see cref="ToolValueChanged"/> event.</p>
		/// </summary>
		/// <param name="e">An <see cref="ToolEventArgs"/> which contains the event data.</param>
        /// <seealso cref="ToolValueChanged"/><seealso cref="ToolEventArgs"/>
		protected internal virtual void OnToolValueChanged( ToolEventArgs e )
		{
			if ( e == null )
				throw new System.ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			if ( this.SharedProps != null && this.SharedProps.HasEvents )
			{
				ToolEventHandler eDelegate = (ToolEventHandler)this.SharedProps.Events[ TOOLEVENT_TOOLVALUECHANGED ];
				if (eDelegate != null)
					eDelegate( this, e );
			}
		}
		#endregion // OnToolValueChanged

		#endregion // EventRaisers

		#region Events

		#region AfterToolActivate
		/// <summary>
		/// Occurs when the tools in the hierarchy are activated.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Referring to a tool's location within the visible Toolbar user interface is difficult and prone to error. 
		/// Instead, the Infragistics Windows Toolbars Engine gives each tool a unique identifier, called a tool key, 
		/// which can be used to access tools.
		/// </p>
		/// <p class="note"><b>Note:</b> This event occurs after the <see cref="ToolClick"/> event.</p>
        /// </remarks>		
		[ LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolActivate") ]
		public event ToolEventHandler AfterToolActivate 
		{
			add
			{
				// Handlers are added to the shared props rather than to this instance. When
				// SharedProps is null the subscription is silently dropped.
				if ( null != this.SharedProps )
					this.SharedProps.Events.AddHandler( TOOLEVENT_AFTERTOOLACTIVATE, value );
			}
			remove
			{
				// Removal also goes through the shared props. Removing a handler here removes it
				// for every instance that shares those props.
				if ( null != this.SharedProps )
					this.SharedProps.Events.RemoveHandler( TOOLEVENT_AFTERTOOLACTIVATE, value );
			}
		}
		#endregion //AfterToolActivate

		#region AfterToolCloseup
		/// <summary>
		/// Occurs after a tool has finished popping up its dependant items.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Referring to a tool's location within the visible Toolbar user interface is difficult and prone to error. 
		/// Instead, the Infragistics Windows Toolbars Engine gives each tool a unique identifier, called a tool key, 
		/// which can be used to access tools.
		/// </p>
		/// </remarks>		
		[ LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolCloseup") ]
		public event ToolDropdownEventHandler AfterToolCloseup 
		{
			add
			{
				if ( null != this.SharedProps )
					this.SharedProps.Events.AddHandler( TOOLEVENT_AFTERTOOLCLOSEUP, value );
			}
			remove
			{
				if ( null != this.SharedProps )
					this.SharedProps.Events.RemoveHandler( TOOLEVENT_AFTERTOOLCLOSEUP, value );
			}
		}
		#endregion //AfterToolCloseup

		#region AfterToolDeactivate
		/// <summary>
		/// Occurs when the tools in the hierarchy are deactivated.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Referring to a tool's location within the visible Toolbar user interface is difficult and prone to error. 
		/// Instead, the Infragistics Windows Toolbars Engine gives each tool a unique identifier, called a tool key, 
		/// which can be used to access tools.
		/// </p>
		/// <p class="note"><b>Note:</b>This event occurs after the <see cref="ToolClick"/> event.</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolDeactivate") ]
        public event ToolEventHandler AfterToolDeactivate 
		{
			add
			{
				if ( null != this.SharedProps )
					this.SharedProps.Events.AddHandler( TOOLEVENT_AFTERTOOLDEACTIVATE, value );
			}
			remove
			{
				if ( null != this.SharedProps )
					this.SharedProps.Events.RemoveHandler( TOOLEVENT_AFTERTOOLDEACTIVATE, value );
			}
		}
			#endregion //AfterToolDeactivate
		#endregion //Events
	}
	#endregion
}
