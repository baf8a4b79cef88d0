/*
 * Serves as the property layer of the explorer bar control. It resolves the sizes of the
 * navigation pane flyout, creates and caches helper objects on first use, loads and caches
 * embedded images and cursors, and answers style and edit-state questions. Most lazy getters store
 * their object in a backing field, so every later read returns that same instance until something
 * else clears the field. Several setters invalidate shared state (the visible-groups list, cached
 * navigation pane metrics, child UI elements) before raising a property change. Readers such as
 * ActivateableGroupsAndItems then rebuild only when their dirty flag is set. NeedScrollBar stores
 * its answer in the needScrollBar field, and ScrollBarWidth reads that field after
 * ConfigureScrollBar, so width and visibility depend on when NeedScrollBar last ran.
 */
namespace Infragistics.Win.UltraWinExplorerBar
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.IO;
    using Infragistics.Win;
    using Infragistics.Win.AppStyling;
    using Infragistics.Shared.Serialization;
    using Infragistics.Shared;
    using Infragistics.Win.CalcEngine;
    using Infragistics.Win.UltraWinMaskedEdit;
    using System.Windows.Automation;
    using System.ComponentModel.Design.Serialization;
    using Infragistics.Win.Notifications;

    public partial class UltraExplorerBar : UltraControlBase, IImageListProvider, ISupportInitialize,
        Infragistics.Shared.Serialization.ICodeDomSerializableEX, ISelectionManager, IItemContainer,
        System.Configuration.IPersistComponentSettings, IValidatorClient,
        Infragistics.Win.Touch.IGestureConsumer,
        INotificationBadgeSettingsOwner
	{
        /// <summary>
        /// Gets a Size structure that represents the maximum size of the flyout navigation pane; either the value supplied in the property or the control's current dimensions if the Size is Empty.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Drawing.Size NavigationPaneFlyoutMaximumSizeResolved
        {
            get
            {
                // Each dimension resolves on its own. A positive width or height from
                // NavigationPaneFlyoutMaximumSize wins. Otherwise the width falls back to
                // Int16.MaxValue (32767), which acts as no practical limit, and the height falls
                // back to the control's current Height.
                Size maxFlyoutSize = this.NavigationPaneFlyoutMaximumSize;
                int maxWidth = maxFlyoutSize.Width > 0 ? maxFlyoutSize.Width : Int16.MaxValue;
                int maxHeight = maxFlyoutSize.Height > 0 ? maxFlyoutSize.Height : this.Height;

                // Worked example: a maximum of (0, 400) on a control 600 pixels high yields
                // (32767, 400), and a maximum of (0, 0) yields (32767, 600).
                return new Size( maxWidth, maxHeight );
            }
        }

        /// <summary>
        /// Returns or sets the preferred size of the flyout panel for the Outlook navigation pane button.
        /// </summary>
        [ LocalizedDescription("LD_UltraExplorerBar_P_NavigationPaneFlyoutSize") ]
        [ LocalizedCategory("LC_Behavior") ]
        public System.Drawing.Size NavigationPaneFlyoutSize
        {
            get
            {
                return this.navigationPaneFlyoutSize;
            }
            set
            {
                // The field is assigned and the change announced only when the value really
                // differs, so assigning the same size again raises no second NotifyPropChange.
                if ( value != this.navigationPaneFlyoutSize )
                {
                    this.navigationPaneFlyoutSize = value;
                    this.NotifyPropChange( PropertyIds.NavigationPaneFlyoutSize );
                }
            }
        }

        /// <summary>
        /// Resetting stores Size.Empty through the property setter, which makes
        /// NavigationPaneFlyoutSizeResolved fall back to the computed width and group area height.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected void ResetNavigationPaneFlyoutSize()
        {
            this.NavigationPaneFlyoutSize = Size.Empty;
        }

        /// <summary>
        /// Empty is the default, so only a non-empty preferred size is written into
        /// designer-generated code.
        /// </summary>
        protected bool ShouldSerializeNavigationPaneFlyoutSize()
        {
            return false == this.navigationPaneFlyoutSize.IsEmpty;
        }

        
        /// <summary>
        /// Gets a Size structure that represents the size of the flyout navigation pane; either the value supplied in the property or the control's current dimensions if the Size is Empty.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Drawing.Size NavigationPaneFlyoutSizeResolved
        {
            get
            {
                Size size = this.NavigationPaneFlyoutSize;
                if ( size.IsEmpty )
                {
                    // Default to the current height of the group area, which is the thing we're
                    // trying to always mimic before applying min/max height rules.
                    //
                    // This should default to the Metrics.GroupAreaRect.Height and not the height
                    // of the scrollable area within the group area, because those 2 areas
                    // can be different, and eventually differ, when we change the height.
                    int height = this.Metrics.NavigationPane.CurrentGroupAreaHeight;

                    // With no preferred size, the width comes from the expansion manager's
                    // ExpandedWidth and the height from the navigation pane metrics described
                    // above.
                    size = new Size( this.NavigationPaneExpansionManager.ExpandedWidth, height );
                }

                // Both an explicit size and the computed fallback go through ApplyMinMaxFlyoutSize
                // by reference, together with the resolved minimum and maximum sizes. The value
                // returned is whatever that call leaves in size, not the raw preferred size.
                this.NavigationPaneExpansionManager.ApplyMinMaxFlyoutSize( 
                    ref size, 
                    this.NavigationPaneFlyoutMinimumSizeResolved, 
                    this.NavigationPaneFlyoutMaximumSizeResolved);
                
                return size;
            }
        }

        /// <summary>
        /// Gets a value indicating if the navigation pane is currently collapsed and the flyout panel is being shown.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsNavigationPaneFlyoutVisible
        {
            get
            {
                // Both conditions must hold, so a flyout-visible flag on the expansion manager
                // reports false while the pane is expanded.
                return this.IsNavigationPaneCollapsed
                       && this.NavigationPaneExpansionManager.IsFlyoutVisible;
            }
        }

        /// <summary>
        /// Created on first access with this control as its owner and kept in the field, so every
        /// later caller shares one expansion manager.
        /// </summary>
        internal NavigationPaneExpansionManager NavigationPaneExpansionManager
        {
            get
            {
                if (this.navigationPaneExpansionManager == null)
                {
                    this.navigationPaneExpansionManager = new NavigationPaneExpansionManager(this);
                }
                return this.navigationPaneExpansionManager;
            }
        }

        /// <summary>
        /// Returns or sets a value indicating whether the navigation overflow button area should display when the control style property is set to OutlookNavigationPane.
        /// </summary>
        [ LocalizedDescription("LD_UltraExplorerBar_P_NavigationOverflowButtonAreaVisible") ]
        [ LocalizedCategory("LC_Appearance") ]
        public bool NavigationOverflowButtonAreaVisible
        {
            get { return this.navigationOverflowButtonAreaVisible; }
            set
            {
                // The guard skips all invalidation when the value does not change.
                if (value != this.navigationOverflowButtonAreaVisible)
                {
                    this.navigationOverflowButtonAreaVisible = value;

                    // The visible-groups list and the navigation pane's cached metrics are
                    // invalidated before the child elements are dirtied. The next layout then
                    // recomputes from the new setting instead of reusing values measured under the
                    // old one.
                    this.VisibleGroupsManager.VisibleGroupsDirty = true;
                    this.Metrics.NavigationPane.ResetCachedMetrics();

                    this.DirtyChildElements();

                    this.NotifyPropChange( PropertyIds.NavigationOverflowButtonAreaVisible );
                }
            }
        }
        
        /// <summary>
        /// The default is true, so only a false value is serialized.
        /// </summary>
        protected bool ShouldSerializeNavigationOverflowButtonAreaVisible()
        {
            return this.navigationOverflowButtonAreaVisible == false;
        }

        /// <summary>
        /// Reset goes through the property setter rather than the field, so restoring the default
        /// also runs the invalidation steps and the property change notification.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetNavigationOverflowButtonAreaVisible()
        {
            this.NavigationOverflowButtonAreaVisible = true;
        }

        internal Color NavigationSplitterBarGrabHandleLightShadingColor
        {
            get 
            {
                // Picks the grab handle's light shading color from the resolved view style.
                UltraExplorerBarViewStyle viewStyleResolved = this.ViewStyleResolved;
                Color color = Color.Empty;

                // Office2003 and Office2007 take the light square color from their own color
                // tables. Every other view style falls back to SystemColors.ControlLightLight.
                switch ( viewStyleResolved )
                {
                    case UltraExplorerBarViewStyle.Office2003:
                        {
                            color = Office2003Colors.OutlookNavPaneSplitterLightSquare;
                            break;
                        }
                    case UltraExplorerBarViewStyle.Office2007:
                        {
                            // The Office2007 color table is read through a cast to
                            // MicrosoftColorTable to reach its navigation pane splitter color.
                            color = ((MicrosoftColorTable)Office2007ColorTable.Colors).OutlookNavPaneSplitterLightSquare;
                            break;
                        }
                    default:
                        {
                            color = SystemColors.ControlLightLight;
                            break;
                        }
                }

                return color;
            }
        }

        internal GroupArrayList ActivateableGroups
        {
            // Returns the visible-groups manager's list of activateable groups directly; this
            // getter builds nothing itself.
            get { return this.VisibleGroupsManager.ActivateableGroupsArray; }
        }

        // We need to preserve the navigation overflow button so it should be
        // treated like a group.
        //
        internal ActivateableGroupsAndItemsArrayList ActivateableGroupsAndItems
        {
            get
            {
                // The list object is created once, and later rebuilds clear and refill that same
                // instance.
                if ( null == this.activateableGroupsAndItems )
                {
                    // The initial capacity is ten entries per group, for example 50 for five
                    // groups. A control with no groups starts at capacity zero and grows as
                    // entries are added.
                    this.activateableGroupsAndItems = new ActivateableGroupsAndItemsArrayList( this, this.Groups.Count * 10 );
                }

                // The list is rebuilt only while the dirty flag is set. A caller that changes
                // groups or items must set ActivateableGroupsAndItemsDirty, or it will keep
                // getting the stale list.
                if ( this.ActivateableGroupsAndItemsDirty )
                {
                    // For now we will manually recreate the array list
                    //
                    this.ActivateableGroupsAndItemsDirty = false;
                    // The flag is cleared and the old entries removed before refilling, so each
                    // rebuild starts from an empty list.
                    this.activateableGroupsAndItems.Clear();

                    // Only add visible, non-null visti elements in the list of ActivateableItems
                    //
                    if ( this.IsOutlookNavigationPaneStyle )
                    {
                        // In Outlook navigation pane style nothing is added without a selected
                        // group, so the list stays empty when SelectedGroup is null.
                        if ( this.SelectedGroup != null )
                        {
                            // Three cases follow. An expanded pane lists the selected group's
                            // items, then the overflow groups, then the quick customize button. A
                            // collapsed pane with the flyout showing lists only the selected
                            // group's items. A collapsed pane without a flyout lists only the
                            // overflow groups and the button.
                            bool isNavigationPaneCollapsed = this.IsNavigationPaneCollapsed;
                            // In a flyout, we don't want to check the state of the Flyout container's displayed groups.
                            bool isFlyoutVisible = isNavigationPaneCollapsed ? this.NavigationPaneExpansionManager.IsFlyoutVisible : false;

                            // A collapsed pane whose flyout is hidden shows no items, so none are
                            // added in that case.
                            if ( isNavigationPaneCollapsed == false || isFlyoutVisible )
                            {
                                for ( int i = 0; i < this.SelectedGroup.ActivateableItems.Count; i++ )
                                {
                                    this.activateableGroupsAndItems.Add( this.SelectedGroup.ActivateableItems[ i ] );
                                }
                            }

                            // While the flyout is open, the overflow groups and the quick
                            // customize button are left out, so keyboard navigation stays inside
                            // the flyout's items.
                            if ( !isFlyoutVisible )
                            {
                                // Add visible groups that are currently showing in the navigation pane button overflow area
                                //
                                GroupArrayList groups = this.ActivateableGroups;

                                for ( int i = 0; i < groups.Count; i++ )
                                {
                                    this.activateableGroupsAndItems.Add( groups[ i ] );
                                }

                                // The quick customize button element is treated like a group and
                                // appended after all groups, only when that element currently
                                // exists.
                                NavigationOverflowQuickCustomizeButtonUIElement quickCustomizeButtonUIElement = this.NavigationOverflowQuickCustomizeButtonUIElement;

                                if ( quickCustomizeButtonUIElement != null )
                                    this.activateableGroupsAndItems.Add( quickCustomizeButtonUIElement );
                            }
                        }
                    }
                    else
                    {
                        //get list of all non-collapsed items on all visible groups
                        for ( int i = 0; i < this.VisibleGroups.Count; i++ )
                        {
                            // Each visible group is followed directly by its activateable items. A
                            // group that is not itself activateable still contributes its items.
                            if ( this.VisibleGroups[ i ].IsActivateable )
                            {
                                this.activateableGroupsAndItems.Add( this.VisibleGroups[ i ] );
                            }

                            for ( int ii = 0; ii < this.VisibleGroups[ i ].ActivateableItems.Count; ii++ )
                            {
                                // Example: group A (activateable, items a1 and a2) and group B
                                // (not activateable, item b1) produce the order A, a1, a2, b1.
                                this.activateableGroupsAndItems.Add( this.VisibleGroups[ i ].ActivateableItems[ ii ] );
                            }
                        }
                    }
                }

                return this.activateableGroupsAndItems;
            }
        }

        /// <summary>
        /// Set to true by other code to force a rebuild on the next read of
        /// ActivateableGroupsAndItems; that getter sets it back to false.
        /// </summary>
        internal bool ActivateableGroupsAndItemsDirty
        {
            get { return this.activateableGroupsAndItemsDirty; }
            set { this.activateableGroupsAndItemsDirty = value; }
        }


        internal int ActivateableItemsVersion
        {
            get { return this.activateableItemsVersion; }
            set { this.activateableItemsVersion = value; }
        }

        internal ActiveControlInfo ActiveControlInfo
        {
            get
            {
                // Created on first access and reused afterwards.
                if (this.activeControlInfo == null)
                    this.activeControlInfo = new ActiveControlInfo();
                return this.activeControlInfo;
            }
        }


        internal bool AllContainerControlsNeedRefresh
        {
            get { return this.allContainerControlsNeedRefresh; }
            set { this.allContainerControlsNeedRefresh = value; }
        }

        internal AnimationStage AnimationStageBefore
        {
            get { return this.animationStageBefore; }
        }

        internal AnimationStage AnimationStageAfter
        {
            get { return this.animationStageAfter; }
        }

        internal int ColumnCountResolved
        {
            get 
            {
                // Only ExplorerBar style honors ColumnCount; every other style resolves to a
                // single column.
                if (this.IsExplorerBarStyle)
                    return this.ColumnCount;
                else
                    return 1;
            }
        }

        internal ContextMenuManager ContextMenuManager
        {
            get
            {
                if (this.contextMenuManager == null)
                {
                    this.contextMenuManager = new ContextMenuManager(this);
                }
                return this.contextMenuManager;
            }
        }

        internal bool CurrentStyleSupportsExpandableGroups
        {
            get 
            {
                // Only ExplorerBar and VisualStudio2005Toolbox styles allow groups to expand and
                // collapse.
                return 
                    this.IsExplorerBarStyle ||
                    this.IsVisualStudio2005ToolboxStyle ;
            }
        }

        internal bool CurrentStyleSupportsScrollableGroups
        {
            get 
            {
                // The same two styles allow group scrolling. This flag gates NeedScrollBar,
                // IsGroupScrollingRequired and the ScrollPosition setter.
                return 
                    this.IsExplorerBarStyle ||
                    this.IsVisualStudio2005ToolboxStyle;
            }
        }

        internal EmbeddableEditorBase DefaultEditor
        {
            get
            {
                // An EditorWithText is created on first use and shared as the default editor.
                if (this.defaultEmbeddableEditor == null)
                    this.defaultEmbeddableEditor = new EditorWithText();
    
                return this.defaultEmbeddableEditor;
            }
        }


        internal System.Drawing.Image DefaultNavigationOverflowButtonImage
        {
            get
            {
                if (this.defaultNavigationOverflowButtonImage == null)
                {
                    // The resource name is resolved relative to the UltraExplorerBar type's
                    // namespace in its own assembly.
                    Type type = typeof(UltraExplorerBar);
                    Stream stream = type.Module.Assembly.GetManifestResourceStream(type, "DefaultNavigationOverflowButtonImage.ico");

                    // A missing resource leaves the field null, so the lookup is attempted again
                    // on every access and null is returned.
                    if (stream != null)
                        this.defaultNavigationOverflowButtonImage = System.Drawing.Image.FromStream(stream);
                }

                return this.defaultNavigationOverflowButtonImage;
            }
        }
        
        internal bool DesignModeBeginInitCalled
        {
            get { return this.designModeBeginInitCalled; }
            // The setter works only one way: any assignment, even false, sets the flag to true,
            // and only the first assignment does anything.
            set 
            {
                //we only want to set this property once
                if (this.designModeBeginInitCalled == true)
                    return;

                this.designModeBeginInitCalled = true;

                //set the groups collection array list to inherited
                if (this.groups != null)
                {
                    foreach (UltraExplorerBarGroup group in this.Groups)
                    {
                        //needed to handle items in clone mode insert command in design mode
                        group.Inherited = true;
                    }
                }
            }
        }

        internal System.ComponentModel.Design.IDesignerHost DesignerHost
        {
            // The as-cast yields null when no IDesignerHost service is available from GetService.
            get { return this.GetService( typeof( System.ComponentModel.Design.IDesignerHost ) ) as System.ComponentModel.Design.IDesignerHost; }
        }

        internal bool DraggingSplitterBar
        {
            get { return this.draggingSplitterBar; }
        }

        internal System.Drawing.Image ExpansionButtonImage
        {
            get 
            {
                // Loaded from the embedded bitmap once; it stays null, and is retried, if the
                // resource stream is missing.
                if (this.expansionButtonImage == null)
                {
                    Type type = typeof(UltraExplorerBar);
                    Stream stream = type.Module.Assembly.GetManifestResourceStream(type, "ExpansionButton.bmp");

                    if (stream != null)
                        this.expansionButtonImage = System.Drawing.Image.FromStream(stream);
                }

                return this.expansionButtonImage;
            }
        }

        internal System.Drawing.Image ExpansionButtonImageResolved
        {
            get 
            {
                // Falls back to the built-in image unless the application style role defines a
                // collapsed image.
                if ( !base.ComponentRole.HasProperty( "ExpansionButtonCollapsedImage" ) )
                    return this.ExpansionButtonImage;

                Infragistics.Win.AppStyling.ResolutionOrderInfo roInfo = StyleUtils.GetResolutionOrder( this );
				// A resolution order that uses neither style-before nor style-after settings
				// ignores the styled image entirely.
				if ( !roInfo.UseStyleAfter && !roInfo.UseStyleBefore )
					return this.ExpansionButtonImage;

                object imgVal = base.ComponentRole.GetProperty( "ExpansionButtonCollapsedImage" );
                System.Drawing.Image img;

                // A styled value that is not an Image is ignored, and the built-in image is used.
                if ( imgVal is System.Drawing.Image )
                    img = imgVal as System.Drawing.Image;
                else
                    return this.ExpansionButtonImage;

                // The styled image is returned only when style settings take precedence. When only
                // style-after applies, the built-in image still wins.
                if ( roInfo.UseStyleBefore )
                    return img;

                return this.ExpansionButtonImage;
            }
        }

        internal System.Drawing.Image ExpansionButtonImageRotated
        {
            get 
            {
                // Built once and cached. It stays null, and is retried, while ExpansionButtonImage
                // itself is null.
                if (this.expansionButtonImageRotated == null)
                {
                    System.Drawing.Image image = this.ExpansionButtonImage;

                    if (image != null)
                    {
                        // It may get disposed so instead of setting ExpansionButtonImage itself,
                        // set a clones image.
                        // 
                        System.Drawing.Bitmap imageRotated = new System.Drawing.Bitmap( image );

                        // Rotating a Bitmap copy by 180 degrees leaves the cached
                        // ExpansionButtonImage unrotated, so both orientations remain available.
                        imageRotated.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone);

                        this.expansionButtonImageRotated = imageRotated;
                    }
                }

                return this.expansionButtonImageRotated;
            }
        }

        internal System.Drawing.Image ExpansionButtonImageRotatedResolved
        {
            get 
            {
                // Same resolution as ExpansionButtonImageResolved, but for the expanded image. The
                // fallback is the rotated built-in image instead of the plain one.
                if ( !base.ComponentRole.HasProperty( "ExpansionButtonExpandedImage" ) )
                    return this.ExpansionButtonImageRotated;

                Infragistics.Win.AppStyling.ResolutionOrderInfo roInfo = StyleUtils.GetResolutionOrder( this );
				if ( !roInfo.UseStyleAfter && !roInfo.UseStyleBefore )
					return this.ExpansionButtonImageRotated;

                object imgVal = base.ComponentRole.GetProperty( "ExpansionButtonExpandedImage" );
                System.Drawing.Image img;

                if ( imgVal is System.Drawing.Image )
                    img = imgVal as System.Drawing.Image;
                else
                    return this.ExpansionButtonImageRotated;

                // The styled expanded image is returned only when style settings come before
                // control settings.
                if ( roInfo.UseStyleBefore )
                    return img;

                return this.ExpansionButtonImageRotated;
            }
        }


        internal System.Drawing.Image ExpansionIndicatorCollapsedImage
        {
            get 
            {
                // Loaded from the embedded resource once, on first use.
                if (this.expansionIndicatorCollapsedImage == null)
                {
                    Type type = typeof(UltraExplorerBar);
                    Stream stream = type.Module.Assembly.GetManifestResourceStream(type, "ExpansionIndicator_Collapsed.bmp");

                    if (stream != null)
                        this.expansionIndicatorCollapsedImage = System.Drawing.Image.FromStream(stream);
                }

                return this.expansionIndicatorCollapsedImage;
            }
        }

        internal System.Drawing.Image ExpansionIndicatorExpandedImage
        {
            get 
            {
                // Loaded from the embedded resource once, on first use.
                if (this.expansionIndicatorExpandedImage == null)
                {
                    Type type = typeof(UltraExplorerBar);
                    Stream stream = type.Module.Assembly.GetManifestResourceStream(type, "ExpansionIndicator_Expanded.bmp");

                    if (stream != null)
                        this.expansionIndicatorExpandedImage = System.Drawing.Image.FromStream(stream);
                }

                return this.expansionIndicatorExpandedImage;
            }
        }

        internal System.Drawing.Rectangle GroupAreaRect
        {
            get 
            {
                // Starts from the control element's area inside its borders.
                System.Drawing.Rectangle rect = this.ControlUIElement.RectInsideBorders;

                // decrease the ControlUIElement rect by the width of the scroll bar
                // if one is going to be displayed
                //
                if (this.NeedScrollBar)
                    rect.Width -= this.ScrollBarWidth;

                // Margins are removed last, after the scroll bar width.
                return UltraExplorerBarUtility.RectMinusMargins(rect, this.MarginsResolved);
            }
        }

        internal System.Drawing.Size GroupHeaderImageSize
        {
            get
            {
                // Recomputed when the dirty flag is set or the cache is still Size.Empty. A
                // resolved size of 0 by 0 therefore recomputes on every read.
                if (this.cachedGroupHeaderImageSize == Size.Empty || this.cachedGroupHeaderImageSizeDirty)
                {
                    // Large group header images take ImageSizeLarge, otherwise ImageSizeSmall.
                    // Both dimensions come from the same source, so width and height never mix the
                    // two sizes.
                    int width = this.UseLargeGroupHeaderImagesResolved ? this.ImageSizeLarge.Width : this.ImageSizeSmall.Width;
                    int height = this.UseLargeGroupHeaderImagesResolved ? this.ImageSizeLarge.Height : this.ImageSizeSmall.Height;

                    this.cachedGroupHeaderImageSize = new Size(width, height);

                    this.cachedGroupHeaderImageSizeDirty = false;
                }

                return this.cachedGroupHeaderImageSize;
            }
        }

        internal static System.Drawing.Point HiddenContainerControlLocation
        {
            // A new point far outside any visible area is returned on each call.
            get { return new System.Drawing.Point( -10000, -10000 ); }
        }

        internal bool IgnoreContainerControlRemoval
        {
            get { return this.ignoreContainerControlRemoval; }
            set { this.ignoreContainerControlRemoval = value; }
        }

        internal bool IsActiveItemInCollapsedGroup
        {
            get
            {
                // False when there is no active item or the item has no group. Otherwise it
                // reports whether that group is not expanded.
                return
                    this.ActiveItem != null &&
                    this.ActiveItem.Group != null &&
                    false == this.ActiveItem.Group.ExpandedResolved;
            }
        }


        internal bool IsInitializing
        {
            get { return this.isInitializing; }
        }

        internal bool IsDeserializing
        {
            get { return this.isDeserializing; }
        }

        internal bool IsDesignMode
        {
            get { return base.DesignMode; }
        }

        internal bool IsDisplayingDesignerDialog
        {
            get { return this.isDisplayingDesignerDialog; }
        }

        internal bool IsExplorerBarStyle
        {
            get { return this.Style == UltraExplorerBarStyle.ExplorerBar; }
        }

        internal bool IsGroupScrollingRequired
        {
            get
            {
				// Only styles that support scrollable groups can require scrolling; the rest
				// always return false.
				if (this.CurrentStyleSupportsScrollableGroups)
				{
					// get the rect from the element and subtract margins
					System.Drawing.Rectangle rect = UltraExplorerBarUtility.RectMinusMargins(this.ControlUIElement.RectInsideBorders, this.MarginsResolved);

					// Compares the margin-reduced client height with the total scroll height. For
					// example, 300 pixels of room against a ScrollHeight of 450 returns true.
					return (rect.Height < this.VisibleGroupsManager.ScrollHeight);
				}

                return false;
            }
        }


        internal bool IsInEditMode
        {
            get
            {
                // Checks the active group first and then the active item; either one being in edit
                // mode is enough.
                if ( null != this.ActiveGroup && this.ActiveGroup.IsInEditMode )
                    return true;

                if ( null != this.ActiveItem && this.ActiveItem.IsInEditMode )
                    return true;

                return false;
            }
        }

        internal bool IsActiveItemInEditMode
        {
            get
            {
                return null != this.ActiveItem && this.ActiveItem.IsInEditMode;
            }
        }

        internal bool IsActiveGroupInEditMode
        {
            get
            {
                return null != this.ActiveGroup && this.ActiveGroup.IsInEditMode;
            }
        }
        
        internal EmbeddableUIElementBase ElementBeingEdited
        {
            get
            {
                // The active item takes precedence over the active group. Each path needs its UI
                // element to exist before asking its resolved editor for the element being edited.
                EmbeddableUIElementBase elementBeingEdited = null;
                
                if ( this.IsActiveItemInEditMode )
                {
                    if ( this.ActiveItem.UIElement != null )
                        elementBeingEdited = this.ActiveItem.SettingsResolved.Editor.ElementBeingEdited;
                }
                else if ( this.IsActiveGroupInEditMode && 
                    UltraExplorerBarUtility.GetGroupUIElement( this.ActiveGroup ) != null )
                    elementBeingEdited = this.ActiveGroup.SettingsResolved.Editor.ElementBeingEdited;

                // Null when neither the item nor the group is in edit mode, or when the relevant
                // UI element is missing.
                return elementBeingEdited;
            }
        }

        internal bool IsToolboxStyle
        {
            get { return this.Style == UltraExplorerBarStyle.Toolbox; }
        }

        internal bool IsListbarStyle
        {
            get { return this.Style == UltraExplorerBarStyle.Listbar; }
        }

        internal bool IsVisualStudio2005ToolboxStyle
        {
            get { return this.Style == UltraExplorerBarStyle.VisualStudio2005Toolbox; }
        }

        /// <summary>
        /// Internal property that returns True when multi-columns are used
        /// ( Style is ExplorerBar and ColumnCount > 1 )
        /// </summary>
        internal bool IsMultiColumn
        {
            get
			{
                // Reads the columnCount field directly, so the result depends on the stored value
                // and the ExplorerBar style.
                return IsExplorerBarStyle && this.columnCount > 1;
			}
        }

        internal bool IsQuickCustomizeButtonActive
        {
            get { return this.isQuickCustomizeButtonActive; }
            set 
            {
                // The setter does not compare with the old value. Every assignment dirties the
                // child elements and raises an accessibility focus notification.
                this.isQuickCustomizeButtonActive = value;

                // Activating the quick customize button clears the activeGroup and activeItem
                // fields, so no group or item remains active alongside it.
                if (value)
                {
                    //set the active group and item to null
                    this.activeGroup = null;
                    this.activeItem = null;
                }

                this.DirtyChildElements();
                // The notification uses the quick customize button's accessible index, so
                // accessibility clients track focus on that button.
                this.AccessibilityNotifyClientsInternal(AccessibleEvents.Focus,
                                                        this.GetQuickCustomizeAccessibleIndex());
            }
        }

        /// <summary>
        /// Internal property that returns True when the Style is OutlookNavigationPane
        /// </summary>
        internal bool IsOutlookNavigationPaneStyle
        {
            get { return this.Style == UltraExplorerBarStyle.OutlookNavigationPane; }
        }
        
        internal bool IsViewStyleExplorerBar
        {
            get { return this.ViewStyleResolved == UltraExplorerBarViewStyle.XPExplorerBar; }
        }
        
        internal bool IsViewStyleOffice2000
        {
            get { return this.ViewStyleResolved == UltraExplorerBarViewStyle.Office2000; }
        }

        internal bool IsViewStyleOffice2003
        {
            get { return this.ViewStyleResolved == UltraExplorerBarViewStyle.Office2003; }
        }

        internal bool IsViewStyleOffice2007
        {
            get { return this.ViewStyleResolved == UltraExplorerBarViewStyle.Office2007; }
        }

        internal bool IsViewStyleVisualStudio2005
        {
            get { return this.ViewStyleResolved == UltraExplorerBarViewStyle.VisualStudio2005; }
        }

        internal bool IsViewStyleXP
        {
            get { return this.ViewStyleResolved == UltraExplorerBarViewStyle.XP; }
        }

        internal uint ItemHeightVersion
        {
            get { return this.itemHeightVersion; }
        }

        internal int ItemPositionsVersion
        {
            get { return this.itemPositionsVersion; }
            set { this.itemPositionsVersion = value; }
        }

        internal int ItemSortVersion
        {
            get { return this.itemSortVersion; }
        }

        internal UltraExplorerBarGroup LastGroupToReceiveMouseDown
        {
            // The as-cast returns null when the last mouse down went to an item rather than a
            // group.
            get { return this.lastGroupOrItemToReceiveMouseDown as UltraExplorerBarGroup; }
        }

        internal Metrics Metrics
        {
            get
            {
                // Created on first use with this control as owner and shared afterwards.
                if (this.metrics == null)
                    this.metrics = new Metrics(this);

                return this.metrics;
            }
        }

		internal NavigationAreaUIElement NavigationAreaUIElement
		{
            get
			{
				// Walks from the control element to its first GroupAreaUIElement descendant, then
				// to that area's NavigationAreaUIElement.
				GroupAreaUIElement groupArea = ((UIElement)this.ControlUIElement).GetDescendant(typeof(GroupAreaUIElement)) as GroupAreaUIElement;

				if (null != groupArea)
					return groupArea.GetDescendant(typeof(NavigationAreaUIElement)) as NavigationAreaUIElement;

				// Null when there is no group area element.
				return null;
			}
		}

		private Image NavigationOverflowQuickCustomizeImage
		{
			get
			{
				// Loaded from the embedded icon once, on first use.
				if (this.navigationOverflowQuickCustomizeImage == null)
				{
					Type type = typeof(UltraExplorerBar);
					Stream stream = type.Module.Assembly.GetManifestResourceStream(type, "NavigationOverflowQuickCustomize.ico");

					if (stream != null)
						this.navigationOverflowQuickCustomizeImage = Image.FromStream(stream);
				}

				return this.navigationOverflowQuickCustomizeImage;
			}
		}

        internal NavigationSplitterBarUIElement NavigationSplitterBarUIElement
        {
            get
            {
                // Same two-step search as NavigationAreaUIElement, but for the splitter bar
                // element; null when the group area element is absent.
                GroupAreaUIElement groupArea = ((UIElement)this.ControlUIElement).GetDescendant(typeof(GroupAreaUIElement)) as GroupAreaUIElement;

                if (null != groupArea)
                    return groupArea.GetDescendant(typeof(NavigationSplitterBarUIElement)) as NavigationSplitterBarUIElement;

                return null;
            }
        }

        internal System.Drawing.Size NavigationOverflowButtonImageSize
        {
            get
            {
                // Cached like GroupHeaderImageSize. It reads
                // UseLargeNavigationOverflowButtonImages directly, so it is independent of the
                // group header image setting.
                if (this.cachedNavigationOverflowButtonImageSize == Size.Empty || this.cachedNavigationOverflowButtonImageSizeDirty)
                {
                    int width = this.UseLargeNavigationOverflowButtonImages ? this.ImageSizeLarge.Width : this.ImageSizeSmall.Width;
                    int height = this.UseLargeNavigationOverflowButtonImages ? this.ImageSizeLarge.Height : this.ImageSizeSmall.Height;

                    this.cachedNavigationOverflowButtonImageSize = new Size(width, height);

                    this.cachedNavigationOverflowButtonImageSizeDirty = false;
                }

                return this.cachedNavigationOverflowButtonImageSize;
            }
        }

        internal bool NeedScrollBar
        {
            get
            {
                // Each read re-evaluates the choice and stores it in needScrollBar, which
                // ScrollBarWidth later reads. Styles without scrollable groups always store false.
                if ( this.CurrentStyleSupportsScrollableGroups )
                    switch (Scrollbars)
                    {
                        case ScrollbarStyle.Always:
							// There's a chance that our 'true' animation may change
							// the scrollbars for the duration of the animation
							//
							if (this.IsAnimationPending && this.animationScrollbarsValueOriginal != ScrollbarStyle.Always)
								this.needScrollBar = this.IsGroupScrollingRequired;
							else
								this.needScrollBar = true;
                            break;
        
                        case ScrollbarStyle.Never:
							this.needScrollBar = false;
                            break;
        
                        case ScrollbarStyle.Automatic:
							// Automatic shows the bar only when the content height exceeds the
							// available height.
							this.needScrollBar = this.IsGroupScrollingRequired;
                            break;
        
                        default:
                            this.needScrollBar = false;
                            break;
                    }
                else
                    needScrollBar = false;

                return needScrollBar;
            }
        }

        internal Image QuickCustomizeMenuShowFewerButtonsImage
        {
            get
            {
                // Loaded from the embedded icon once, on first use.
                if (this.showFewerButtonsImage == null)
                {
                    Type type = typeof(UltraExplorerBar);
                    Stream stream = type.Module.Assembly.GetManifestResourceStream(type, "ShowFewerButtons.ico");

                    if (stream != null)
                        this.showFewerButtonsImage = Image.FromStream(stream);
                }

                return this.showFewerButtonsImage;
            }
        }

        internal Image QuickCustomizeMenuShowMoreButtonsImage
        {
            get
            {
                // Loaded from the embedded icon once, on first use.
                if (this.showMoreButtonsImage == null)
                {
                    Type type = typeof(UltraExplorerBar);
                    Stream stream = type.Module.Assembly.GetManifestResourceStream(type, "ShowMoreButtons.ico");

                    if (stream != null)
                        this.showMoreButtonsImage = Image.FromStream(stream);
                }

                return this.showMoreButtonsImage;
            }
        }

        internal Infragistics.Win.UltraWinScrollBar.ScrollBarInfo ScrollBar
        {
            get
            {
                // Every read calls ConfigureScrollBar before returning the field.
                this.ConfigureScrollBar();
                return this.scrollBar;
            }
        }

        internal int ScrollBarWidth
        {
            get
            {
                // After ConfigureScrollBar, the width comes from the stored needScrollBar flag.
                // The result is zero whenever that flag is false.
                this.ConfigureScrollBar();

                if (this.needScrollBar)
                    return this.GetScrollBarWidth();
                else
                    return 0;
            }
        }

        internal int ScrollPosition
        {
            get { return this.scrollPosition; }
            set
            {
                // Ignored when the position does not change or the current style cannot scroll
                // groups.
                if (value != this.scrollPosition && this.CurrentStyleSupportsScrollableGroups)
                {
                    // The requested value passes through VerifyScrollPosition first. If the
                    // adjusted value equals the current position, nothing is updated or redrawn.
                    int newScrollPosition = this.VerifyScrollPosition(value);

                    if (this.scrollPosition == newScrollPosition)
                        return;

                    this.scrollPosition = newScrollPosition;

                    //update the scroll bar
                    if (this.ScrollBar != null && this.ScrollBar.Value != this.scrollPosition)
                        this.ScrollBar.Value = this.scrollPosition;

                    //we need to reconfigure the group ui elements
                    //so they are in their correct positions
                    this.DirtyChildElements(false);

                    ((UIElement)this.ControlUIElement).VerifyChildElements(true);

                    //refresh the display
                    if (this.IsHandleCreated)
                        this.Invalidate(true);

                    ((UIElement)this.ControlUIElement).Invalidate(true);
                }
            }
        }

        internal void ShowNavigationOverflowButtonAreaQuickCustomizeMenu()
        {
            // The menu is shown only in Outlook navigation pane style; other styles return without
            // doing anything.
            if ( false == this.IsOutlookNavigationPaneStyle )
                return;

            // The default popup position is the mouse pointer in client coordinates.
            Point defaultPopupLocation = this.PointToClient(Control.MousePosition);
            NavigationOverflowButtonAreaUIElement overflowArea = this.NavigationOverflowButtonAreaUIElement;

            if (overflowArea != null)
            {
                NavigationOverflowQuickCustomizeButtonUIElement quickCustomizeButtonUIElement = overflowArea.GetDescendant(typeof(NavigationOverflowQuickCustomizeButtonUIElement)) as NavigationOverflowQuickCustomizeButtonUIElement;

                if (quickCustomizeButtonUIElement != null)
                {
                    // When the quick customize button element exists, the menu opens at its right
                    // edge, vertically centered. Example: a rect at (100, 50) sized 20 by 30 gives
                    // the point (120, 65).
                    Rectangle rect = quickCustomizeButtonUIElement.DrawingRect;

                    defaultPopupLocation = new Point( rect.Right, rect.Top + rect.Height / 2 );
                }
            }


            // The current menu is saved so it can be restored after the popup.
            ContextMenu prevContextMenu = this.ContextMenu;

            try
            {
                // Freezing first makes OnContextMenuChanged skip both the swap to the quick
                // customize menu and the restore in the finally block.
                this.freezeContextMenuChanged = true;

                this.ContextMenu = this.NavigationOverflowAreaQuickCustomizeMenu;
                this.VerifyDefaultContextMenusStyle();

                // The quick customize menu is temporarily installed as ContextMenu before being
                // shown, and the default context menu style is verified first.
                this.NavigationOverflowAreaQuickCustomizeMenu.Show(this, defaultPopupLocation);                
            }
            finally
            {
                // The finally block restores the previous menu and unfreezes even if Show throws.
                this.ContextMenu = prevContextMenu;
                this.freezeContextMenuChanged = false;
            }
        }

		protected override void OnContextMenuChanged( EventArgs e )
		{
		    // While frozen, the base handler is skipped, so the ContextMenuChanged event is not
		    // raised for the temporary swap.
		    if ( this.freezeContextMenuChanged )
		    {
				// Cancel the OnContextMenuChanged if the _freezeContextMenuChanged is true. 
				return;
		    }

			base.OnContextMenuChanged( e );
		}

        internal bool ThemesActive
        {
            get
            {
                // All four conditions must hold: the control resolves to using OS themes, and
                // themes are supported, active and applied to application controls.
                return
                    this.UseOsThemesResolved &&
                    XPThemes.ThemesSupported &&
                    XPThemes.IsThemeActive &&
                    XPThemes.AppControlsThemeThemed;
            }
        }

        internal GroupArrayList VisibleGroups
        {
            // Returns the visible-groups manager's list directly.
            get { return this.VisibleGroupsManager.VisibleGroupsArray; }
        }

        internal VisibleGroupsManager VisibleGroupsManager
        {
            get
            {
                // Created on first use with this control as owner and shared afterwards.
                if (this.visibleGroupsManager == null)
                    this.visibleGroupsManager = new VisibleGroupsManager(this);

                return this.visibleGroupsManager;
            }
        }

        internal int VisibleItemsVersion
        {
            get { return this.visibleItemsVersion; }
            set { this.visibleItemsVersion = value; }
        }


        internal StateButtonCheckStyle StateButtonCheckStyleResolved
        {
            get
            {
                // In toolbox style, state buttons have to work differently. Each group works
                // independently. StateButtons with the same group are exclusive, and StateButtons
                // without a group are exclusive to themselves. In a StateButtonGroup, all the StateButtons
                // are exclusive to each other, and those without a StateButtonGroup are considered their
                // own group just like in the default style.
                if ( StateButtonCheckStyle != StateButtonCheckStyle.Default )
                    return this.StateButtonCheckStyle;

                // With the Default setting, Toolbox style resolves to ExclusiveWithinGroup and
                // every other style resolves to ExclusiveWithinControl.
                if ( this.IsToolboxStyle )
                    return StateButtonCheckStyle.ExclusiveWithinGroup;

                return StateButtonCheckStyle.ExclusiveWithinControl;
            }
        }

        internal EmbeddableEditorOwnerBase EditorOwner
        {
            get
            {
                // An UltraExplorerBarEmbeddableEditorOwner is created on first use and shared by
                // all editors.
                if (this.editorOwner == null)
                    this.editorOwner = new UltraExplorerBarEmbeddableEditorOwner(this);

                return this.editorOwner;
            }
        }

        internal bool IsGroupInEditMode
        {
            get
            {
                // Same test as IsActiveGroupInEditMode.
                return this.ActiveGroup != null && this.ActiveGroup.IsInEditMode;
            }
        }

        internal bool IsItemInEditMode
        {
            get
            {
                // Same test as IsActiveItemInEditMode.
                return this.ActiveItem != null && this.ActiveItem.IsInEditMode;
            }
        }


        internal System.Windows.Forms.Cursor DragCursor
        {
            get
            {
                if (this.dragCursor == null)
                {
                    // The cursor is built from the embedded resource once, and the stream is
                    // closed after construction.
                    Type type = typeof(UltraExplorerBar);
                    Stream stream = type.Module.Assembly.GetManifestResourceStream(type, "DRAGMOVE.CUR");
                    this.dragCursor = new Cursor(stream);
                    stream.Close();
                }
                return this.dragCursor;
            }
        }

        internal System.Windows.Forms.Cursor DragPlusCursor
        {
            get
            {
                if (this.dragPlusCursor == null)
                {
                    // The cursor is built from the embedded resource once, and the stream is
                    // closed after construction.
                    Type type = typeof(UltraExplorerBar);
                    Stream stream = type.Module.Assembly.GetManifestResourceStream(type, "DragMovePlus.cur");
                    this.dragPlusCursor = new Cursor(stream);
                    stream.Close();
                }
                return this.dragPlusCursor;
            }
        }


        internal SelectionStrategySingle SelectionStrategySingle
        {
            get
            {
                // Created on first use with this control as owner and shared afterwards.
                if (null == this.selectionStrategySingle)
                    this.selectionStrategySingle = new SelectionStrategySingle(this);

                return this.selectionStrategySingle;
            }
        }

        internal ItemDragDropInfo ItemDragDropInfo
		{
            get
            {
                // A single drag-drop info object is created on first use and reused for every item
                // drag.
                if (this.itemDragDropInfo == null)
                    this.itemDragDropInfo = new ItemDragDropInfo();

                return this.itemDragDropInfo;
            }
        }

        internal GroupDragDropInfo GroupDragDropInfo
        {
            get
            {
                // A single drag-drop info object is created on first use and reused for every
                // group drag.
                if (this.groupDragDropInfo == null)
                    this.groupDragDropInfo = new GroupDragDropInfo();

                return this.groupDragDropInfo;
            }
        }
	}
}
