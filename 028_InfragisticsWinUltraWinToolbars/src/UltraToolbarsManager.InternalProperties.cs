/*
 * Supplies the internal and private properties and a few methods that the toolbars manager reads
 * while laying out, painting, customizing, handling MDI forms and tracking mouse capture. Many
 * getters build their object on first use, keep it in a field and return that same instance
 * afterwards. Several getters forward to the MDI parent's manager: the popup manager, tool being
 * edited, large-image flags, color table and capture owner. Some forward only when IsMdiMerged is
 * also true, so in those cases the shared state lives on the parent. The setters for capture
 * owner, customized tool and forced-active tool clear or repaint the old holder before taking the
 * new value. CreateRestorePoint marks the current tabs, groups and tool instances as stock, saves
 * the layout as binary to a memory stream, and then does the same for the active MDI child's
 * manager.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using Infragistics.Win.UltraWinToolbars.Design;
    using Infragistics.Win;
    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    using System.Drawing.Design;
    using static Infragistics.Win.XPThemes;
    using Infragistics.Win.UltraWinTabs;
    using Microsoft.Win32;
    using System.Drawing.Drawing2D;
    using System.Threading;
    using System.IO;
    using static Infragistics.Win.UltraWinToolbars.Ribbon;

	public partial class UltraToolbarsManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, IToolsCollectionOwner, IExtenderProvider, IMessageFilter, IImageListProvider, IPopupItemProvider, IToolbarsManager, ICodeDomSerializableEX, ICodeDomSerializable, IValidatorClient, System.Configuration.IPersistComponentSettings, IHandleUserPreferenceChanged, Infragistics.Win.Notifications.INotificationBadgeSettingsOwner
    {
        #region Private Vars

        /// <summary>
        /// Only created by the PopupManager getter. It stays null while this manager is MDI-merged,
        /// because the getter then returns the parent's instance without touching this field.
        /// </summary>
        private PopupManager popupManager;
        /// <summary>
        /// Read directly by PreventMdiParentPaintProcessing, so that property is true whenever this
        /// flag is true.
        /// </summary>
        private bool processingSysCommand = false;

        #endregion //Private Vars

        #region Internal props

        /// <summary>
        /// When merged into an MDI parent, returns the parent's popup manager, so the child and
        /// parent share one instance. The parent's own getter may forward again if the parent is
        /// merged too. Otherwise a manager owned by this instance is created on first access and
        /// reused after that.
        /// </summary>
        internal PopupManager PopupManager
        {
            get
            {
                if (this.MdiParentManagerInternal != null && this.IsMdiMerged)
                    return this.MdiParentManagerInternal.PopupManager;

                if (this.popupManager == null)
                    this.popupManager = new PopupManager(this);

                return this.popupManager;
            }
        }

        #region ProcessingSysCommand
        internal bool ProcessingSysCommand
        {
            get
            {
                return this.processingSysCommand;
            }
            set
            {
                // The field is stored before ProcessPendingInvalidation runs, so that call sees
                // the new value. It runs on every assignment, true or false, even when the value
                // does not change.
                this.processingSysCommand = value;

                // process any invalidations that we were holding
                // off on
                //
                this.ProcessPendingInvalidation();
            }
        }
        #endregion //ProcessingSysCommand

        #region QatTopSeparatorBitmap

        /// <summary>
        /// Gets the image of the top 'shadow' that is drawn above separators in the QAT
        /// </summary>
        internal Image QatTopSeparatorBitmap
        {
            get
            {
                // Every bitmap getter in this file differs only in the CachedBitmapIndex it passes
                // to GetCachedBitmap; the caller gets whatever that method returns for the index.
                return this.GetCachedBitmap(CachedBitmapIndex.QATTopSeparator);
            }
        }
        #endregion //QatTopSeparatorBitmap

        #region Office2010QATTopSeparatorBitmap

        /// <summary>
        /// Gets the image of the top 'shadow' that is drawn above separators in the QAT
        /// </summary>
        internal Image Office2010QATTopSeparatorBitmap
        {
            get
            {
                return this.GetCachedBitmap(CachedBitmapIndex.Office2010QATTopSeparator);
            }
        }
        #endregion //Office2010QATTopSeparatorBitmap

        #region QatCustomizeHeader
        internal static string QatCustomizeHeader
        {
            get
            {
                // Static, so the result does not depend on any manager instance or its style; the
                // key is the only input.
                return SR.GetString("QatQuickCustomizeHeader");
            }
        }
        #endregion //QatCustomizeHeader

        #region QatQuickCustomizeToolTip
        internal static string QatQuickCustomizeToolTip
        {
            get
            {
                return SR.GetString("QatQuickCustomizeToolTip");
            }
        }
        #endregion //QatQuickCustomizeToolTip

        #region QatQuickCustomizeToolTipBumped
        internal static string QatQuickCustomizeToolTipBumped
        {
            get
            {
                // Differs from QatQuickCustomizeToolTip only in the key passed to SR.GetString.
                return SR.GetString("QatQuickCustomizeToolTipBumped");
            }
        }
        #endregion //QatQuickCustomizeToolTipBumped

        #region QuickCustomizeToolTipText
        internal string QuickCustomizeToolTipText
        {
            get
            {
                // Only Office2000 gets its own key. Every other resolved style, including OfficeXP
                // and all ribbon styles, falls through to the XP key.
                if (this.StyleResolved == ToolbarStyle.Office2000)
                    return SR.GetString("QuickCustomizeToolTip2000");

                return SR.GetString("QuickCustomizeToolTipXP");
            }
        }
        #endregion //QuickCustomizeToolTipText

        #region Office2010RibbonPinButtonCollapseBitmap
        /// <summary>
        /// Gets the bitmap used by the Office2010 ribbon auto hide button
        /// </summary>
        internal Image Office2010RibbonPinButtonCollapseBitmap
        {
            get
            {
                // Collapse, expand and pin images for Office2010 each have their own index, so
                // each is fetched separately.
                return this.GetCachedBitmap(CachedBitmapIndex.Office2010RibbonPinButtonCollapse);
            }
        }
        #endregion //Office2010RibbonPinButtonCollapseBitmap

        #region Office2010RibbonPinButtonExpandBitmap
        /// <summary>
        /// Gets the bitmap used by the Office2010 ribbon pin button
        /// </summary>
        internal Image Office2010RibbonPinButtonExpandBitmap
        {
            get
            {
                return this.GetCachedBitmap(CachedBitmapIndex.Office2010RibbonPinButtonExpand);
            }
        }
        #endregion //Office2010RibbonPinButtonExpandBitmap

        #region Office2010RibbonPinButtonPinBitmap
        /// <summary>
        /// Gets the bitmap used by the Office2010 ribbon pin button
        /// </summary>
        internal Image Office2010RibbonPinButtonPinBitmap
        {
            get
            {
                return this.GetCachedBitmap(CachedBitmapIndex.Office2010RibbonPinButtonPin);
            }
        }
        #endregion //Office2010RibbonPinButtonPinBitmap

        #region Office2013RibbonPinButtonCollapseBitmap

        /// <summary>
        /// Gets the bitmap used by the Office2013 ribbon auto hide button
        /// </summary>
        internal Image Office2013RibbonPinButtonCollapseBitmap
        {
            get
            {
                // The Office2013 pin and collapse images use indexes of their own, separate from
                // the Office2010 ones above.
                return GetCachedBitmap(CachedBitmapIndex.Office2013RibbonPinButtonCollapse);
            }
        }
        #endregion //Office2013RibbonPinButtonCollapseBitmap

        #region Office2013RibbonPinButtonPinBitmap

        /// <summary>
        /// Gets the bitmap used by the Office2013 ribbon pin button
        /// </summary>
        internal Image Office2013RibbonPinButtonPinBitmap
        {
            get
            {
                return GetCachedBitmap(CachedBitmapIndex.Office2013RibbonPinButtonPin);
            }
        }
        #endregion //Office2013RibbonPinButtonPinBitmap

        #region RibbonAutoHideBitmap
        /// <summary>
        /// Gets the bitmap used by the Office2010 ribbon auto hide button
        /// </summary>
        internal Image RibbonAutoHideBitmap
        {
            get
            {
                return this.GetCachedBitmap(CachedBitmapIndex.RibbonAutoHide);
            }
        }
        #endregion //RibbonAutoHideBitmap

        #region ApplicationMenuBackBitmap

        /// <summary>
        /// Gets the image used by the Office2010 application menu back button
        /// </summary>
        internal Image ApplicationMenuBackBitmap
        {
            get
            {
                return this.GetCachedBitmap(CachedBitmapIndex.ApplicationMenuBack);
            }
        }

        #endregion //ApplicationMenuBackBitmap

        #region RegionSet
        /// <summary>
        /// Gets flag indicating if the form's clipping region has been specified by this component.
        /// </summary>
        internal bool RegionSet
        {
            get
            {
                // Exposes the regionSet field without a setter, so other classes can read the flag
                // but cannot change it through this property.
                return this.regionSet;
            }
        }
        #endregion RegionSet

        #region RestoreWindowBitmap

        /// <summary>
        /// Gets the image of the Restore button
        /// </summary>
        internal Image RestoreWindowBitmap
        {
            get
            {
                return this.GetCachedBitmap(CachedBitmapIndex.RestoreWindow);
            }
        }
        #endregion //RestoreWindowBitmap

        #region RibbonCustomizationInProgress
        /// <summary>
        /// Indicates if the ribbon customization is in progress
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
        public bool RibbonCustomizationInProgress
        {
            // Plain field access: setting the value raises no event and invalidates nothing. The
            // attributes above keep it out of the property grid, editor listings and designer
            // serialization even though it is public.
            get { return this.ribbonCustomizationInProgress; }
            set { this.ribbonCustomizationInProgress = value; }
        }
        #endregion //RibbonCustomizationInProgress

        #region RibbonGroupWithCapture

        internal RibbonGroup RibbonGroupWithCapture
        {
            get
            {
                // Reads the toolOwnerWithCapture field directly, unlike ToolOwnerWithCapture, so
                // it does not forward to an MDI parent manager. It returns null whenever the owner
                // is not a RibbonGroup.
                return this.toolOwnerWithCapture as RibbonGroup;
            }
        }
        #endregion //RibbonGroupWithCapture

        #region RightAlignedMenusResolved

        internal bool RightAlignedMenusResolved
        {
            get
            {
                // Default, and any other value, defers to the system setting, which is read again
                // on each access. True and False override it; for example, False gives
                // left-aligned menus even when the system asks for right alignment.
                switch (this.rightAlignedMenus)
                {
                    default:
                        return System.Windows.Forms.SystemInformation.RightAlignedMenus;

                    case DefaultableBoolean.True:
                        return true;

                    case DefaultableBoolean.False:
                        return false;
                }
            }
        }
        #endregion //RightAlignedMenusResolved

        #region RoundedFormBorderWidth

        int IToolbarsManager.RoundedFormBorderWidth
        {
            // The interface always asks for the Normal window state. For Office2013 without a
            // glass area it therefore yields 1, even while the form is maximized.
            get { return this.GetRoundedFormBorderWidth( FormWindowState.Normal ); }
        }


        internal int RoundedFormBorderWidth
        {
            // The internal property uses the form's current window state, so it can differ from
            // the interface value above when the form is maximized.
            get { return this.GetRoundedFormBorderWidth( this.FormWindowState );  }
        }

        /// <summary>
        /// The order of checks matters: a glass area wins and gives 0; next, Office2013 in any
        /// state but Maximized gives 1; otherwise a rounded form uses the themed frame border width
        /// and a square form gives 0. For example, a maximized, rounded Office2013 form without
        /// glass returns XPThemes.FrameBorderSize.Width, while the same form in the Normal state
        /// returns 1.
        /// </summary>
        private int GetRoundedFormBorderWidth( FormWindowState windowState )
        {
            if ( this.HasGlassArea )
                return 0;

            // For Office2013 adjust border width, unless form is zoomed
            //
            if(StyleResolved == ToolbarStyle.Office2013 && windowState != FormWindowState.Maximized)
                return 1;
                
            return this.IsFormRounded
                ? XPThemes.FrameBorderSize.Width
                : 0;
        }
        #endregion //RoundedFormBorderWidth

        #region ShouldToolImagesReserveShadowSpace

        internal bool ShouldToolImagesReserveShadowSpace
        {
            get
            {
                // True only for OfficeXP; every other resolved style reserves no shadow space.
                return this.StyleResolved == ToolbarStyle.OfficeXP;
            }
        }
        #endregion //ShouldToolImagesReserveShadowSpace

        #region ShowMdiButtonsInRibbon

        internal bool ShowMdiButtonsInRibbon
        {
            get
            {
                // False when there is no ribbon, or when the ribbon exists but VisibleResolved is
                // false.
                if (this.ribbon != null && this.ribbon.VisibleResolved)
                    return true;

                return false;
            }
        }
        #endregion //ShowMdiButtonsInRibbon
        
        #region ShowRibbonButtonSize

        internal Size ShowRibbonButtonSize
        {
            get
            {
                // An empty Size marks the value as not yet computed. The first read measures both
                // captions and stores the result; later reads return the stored size.
                if (this.showRibbonButtonSize.IsEmpty)
                {
                    Size showSize = this.CalculateDesignerButtonSize(SR.GetString("ShowRibbonButtonCaption"));
                    Size hideSize = this.CalculateDesignerButtonSize(SR.GetString("HideRibbonButtonCaption"));

                    // Width and height are maximized separately, so one button size fits either
                    // caption. For example, a show size of 60x20 and a hide size of 55x22 give
                    // 60x22.
                    this.showRibbonButtonSize = new Size(Math.Max(showSize.Width, hideSize.Width), Math.Max(showSize.Height, hideSize.Height));
                }

                return this.showRibbonButtonSize;
            }
        }
        #endregion //ShowRibbonButtonSize

        #region ShowToolTipsResolved

        internal bool ShowToolTipsResolved
        {
            get
            {
                // Don't show tooltips at design-time because their purpose is
                // to educate the developer that right clicking gives you context sensitive
                // menus. In addition, toolbars often contain custom controls like drop-down
                // color menu trigger buttons. If the tooltip is showing when one is dropped
                // down, the drop down appears on top of the tooltip which can look weird and 
                // can cause some problems. Since none of this pertains to the designer
                // we just disable them there.
                //
                return this.ShowToolTips && !this.IsDesignMode;
            }
        }

        #endregion //ShowToolTipsResolved  

        #region SettingsSequence

        internal int SettingsSequence
        {
            get
            {
                return this.settingsSequence;
            }
        }
        #endregion //SettingsSequence

        #region SystemMenu

        internal SystemMenuTool SystemMenu
        {
            get
            {
                // No system menu tool is offered while the manager is customizing.
                if (this.Customizing)
                    return null;

                Form form = this.ActiveMdiChildForm;

                // An active MDI child form is also needed, and it must show at least one of the
                // control box, minimize or maximize buttons. A child with all three turned off
                // gets null, as does having no active child.
                if (form == null || !(form.ControlBox || form.MinimizeBox || form.MaximizeBox))
                    return null;

                // Returns the stored field as it is, which may itself be null; this getter never
                // creates the tool.
                return this.systemMenu;
            }
        }
        #endregion //SystemMenu

        #region TextEditor

        /// <summary>
        /// Editor used for in-place editing
        /// </summary>
        internal EditorWithText TextEditor
        {
            get
            {
                // The editor is created once, and its events are hooked only at creation, so
                // repeated reads do not attach handlers again.
                if (this.textEditor == null)
                {
                    this.textEditor = new EditorWithText();

                    // Hook up the events of the editor for spell-cecking / auto
                    // correct.
                    //
                    this.HookEditorEvents(this.textEditor);
                }
                    
                return this.textEditor;
            }
        }
        #endregion TextEditor

        #region ToggleOffice2007CompatibilityButtonSize

        internal Size ToggleOffice2007CompatibilityButtonSize
        {
            get
            {
                // Same scheme as ShowRibbonButtonSize: an empty Size means not yet measured, and
                // the stored size covers both the enable and disable captions.
                if (this.toggleOffice2007UICompatibiltySize.IsEmpty)
                {
                    Size enableSize = this.CalculateDesignerButtonSize(SR.GetString("EnableOffice2007UICompatibility"));
                    Size disableSize = this.CalculateDesignerButtonSize(SR.GetString("DisableOffice2007UICompatibility"));

                    // Each dimension takes the larger of the two measurements. For example, 120x18
                    // and 130x16 give 130x18.
                    this.toggleOffice2007UICompatibiltySize = new Size(Math.Max(enableSize.Width, disableSize.Width), Math.Max(enableSize.Height, disableSize.Height));
                }

                return this.toggleOffice2007UICompatibiltySize;
            }
        }
        #endregion //ToggleOffice2007CompatibilityButtonSize

        #region ToolbarCloseButtonToolTipText

        internal static string ToolbarCloseButtonToolTipText
        {
            get
            {
                return SR.GetString("ToolbarCloseButtonToolTip");
            }
        }
        #endregion //ToolbarCloseButtonToolTipText

        #region ToolbarListMenuAgent

        internal ToolbarListMenuAgent ToolbarListMenuAgent
        {
            get
            {
                // Created on first access with this manager as its owner; later reads return the
                // same agent.
                if (this.toolbarListMenuAgent == null)
                    this.toolbarListMenuAgent = new ToolbarListMenuAgent(this);

                return this.toolbarListMenuAgent;
            }
        }
        #endregion //ToolbarListMenuAgent

        #region ToolBeingCustomized

        internal ToolBase ToolBeingCustomized
        {
            get
            {
                return this.toolBeingCustomized;
            }
            set
            {
                // The previous tool is captured before any filtering, so both the old and the new
                // tool can be repainted below.
                ToolBase curTool = this.toolBeingCustomized;

                // If customization not allowed, then return from here.
                //
                if ( null != value && null != this.customizeDialog && 
                    !this.customizeDialog.AllowToolCustomization )
                    value = null;

                // Check if the owning ribbon is the ribbon associated with this toolbars manager.
                //
                if ( null != value && value.OwnerIsRibbonGroup && 
                    ! this.CanCustomizerAffectRibbon )
                    value = null;

                // Tools in the application menu area get the same ribbon check as ribbon-group
                // tools. A rejected value turns into null, which clears the selection rather than
                // keeping the previous tool selected.
                if ( null != value && value.OwnerIsApplicationMenuArea &&
                    !this.CanCustomizerAffectRibbon )
                    value = null;

                // Assigned even when unchanged or filtered to null, so a rejected selection still
                // deselects the current tool.
                this.toolBeingCustomized = value;

                // The new tool's element and the old tool's element are both invalidated, so the
                // customize highlight is redrawn on each. A tool without a UI element is skipped.
                if ((null != this.toolBeingCustomized) && (null != this.toolBeingCustomized.UIElement))
                    this.toolBeingCustomized.UIElement.Invalidate(false);

                if (null != curTool && null != curTool.UIElement)
                    curTool.UIElement.Invalidate(false);

                // The dialog receives the filtered value together with the current screen mouse
                // position, so it sees null when the selection was rejected.
                if ( null != this.customizeDialog )
                    this.customizeDialog.OnNewCustomizeToolSelected( value, Control.MousePosition );
            }
        }
        #endregion ToolBeingCustomized

        #region ToolBeingDragged

        internal ToolBase ToolBeingDragged
        {
            get
            {
                // Read-only here: this file assigns no value to toolBeingDragged.
                return this.toolBeingDragged;
            }
        }
        #endregion ToolBeingDragged

        #region ToolbarBeingDragged

        internal UltraToolbar ToolbarBeingDragged
        {
            get
            {
                return this.toolbarBeingDragged;
            }
        }
        #endregion //ToolbarBeingDragged

        #region ToolBeingEdited

        /// <summary>
        /// The getter forwards only when both an MDI parent manager exists and IsMdiMerged is true;
        /// otherwise this manager's own field is returned.
        /// </summary>
        internal ToolBase ToolBeingEdited
        {
            get
            {
                // If we are in mdi merge mode, then the one that has the editor is the root
                // manager added to the mdi parent chain so call that manager's ToolBeingEdited
                // value.
                //
                if (null != this.MdiParentManagerInternal && this.IsMdiMerged)
                    return this.MdiParentManagerInternal.ToolBeingEdited;

                return this.toolBeingEdited;
            }
        }
        #endregion ToolBeingEdited

        #region ToolBeingResized

        internal ToolBase ToolBeingResized
        {
            get
            {
                return this.toolBeingResized;
            }
        }
        #endregion ToolBeingResized

        #region ToolbarWithCapture

        /// <summary>
        /// Shares the toolOwnerWithCapture field with RibbonGroupWithCapture and, like it, reads
        /// the field directly. It returns null when the owner is not an UltraToolbarBase.
        /// </summary>
        internal UltraToolbarBase ToolbarWithCapture
        {
            get
            {
                return this.toolOwnerWithCapture as UltraToolbarBase;
            }
        }
        #endregion //ToolbarWithCapture

        #region ToolDrawnAsActive

        /// <summary>
        /// Gets the active tool resolved taking into account its forced active tool property.
        /// </summary>
        internal ToolBase ToolDrawnAsActive
        {
            get
            {
                // Support the ToolForcedToDrawAsActive property
                if (null != this.ToolForcedToDrawAsActive)
                    return this.ToolForcedToDrawAsActive;

                return this.ActiveTool;
            }
        }
        #endregion ToolDrawnAsActive

        #region ToolEnteringEditMode

        /// <summary>
        /// Gets or sets the tool that is entering edit mode.
        /// </summary>
        internal ToolBase ToolEnteringEditMode
        {
            get
            {
                return this.toolEnteringEditMode;
            }
            set
            {
                // A plain assignment, with no invalidation or check against the current value.
                this.toolEnteringEditMode = value;
            }
        }
        #endregion ToolEnteringEditMode

        #region ToolForcedToDrawAsActive

        internal ToolBase ToolForcedToDrawAsActive
        {
            get
            {
                return this.toolForcedToDrawAsActive;
            }
            set
            {
                // Assigning the tool that is already stored is a no-op, so ForceDrawAsActive is
                // not toggled off and back on.
                if (this.toolForcedToDrawAsActive == value)
                    return;

                // The old tool's flag is cleared before the field changes. Through this property,
                // at most one tool therefore holds ForceDrawAsActive set to true.
                if (this.toolForcedToDrawAsActive != null)
                    this.toolForcedToDrawAsActive.ForceDrawAsActive = false;

                this.toolForcedToDrawAsActive = value;

                if (this.toolForcedToDrawAsActive != null)
                    this.toolForcedToDrawAsActive.ForceDrawAsActive = true;
            }
        }
        #endregion ToolForcedToDrawAsActive

        #region ToolLayoutVersion

        internal int ToolLayoutVersion
        {
            get
            {
                // Read-only exposure of the field; this getter does not increment it.
                return this.toolLayoutVersion;
            }
        }
        #endregion ToolLayoutVersion

        #region ToolMetricsVersion

        internal int ToolMetricsVersion
        {
            get
            {
                return this.toolMetricsVersion;
            }
        }
        #endregion ToolMetricsVersion

        #region ToolOwnerWithCapture

        internal object ToolOwnerWithCapture
        {
            get
            {
                // Delegate the execution to the MdiParentManager.
                //
                if (null != this.mdiParentManager)
                    return this.mdiParentManager.ToolOwnerWithCapture;

                return this.toolOwnerWithCapture;
            }
            set
            {
                // When an MDI parent manager exists, the capture owner is stored on the parent
                // instead. None of the release, submenu-closing or accessibility steps below run
                // on this manager; the parent's setter does that work.
                if ( null != this.mdiParentManager )
                {
                    UltraToolbarsManager mdiParentContainer = null;

                    // If the tool owner is ribbon group then get the captured manager from
                    // the RibbonGroup.ToolbarsManager property instead.
                    //
                    if ( value is RibbonGroup )
                        mdiParentContainer = ((RibbonGroup)value).ToolbarsManager;
                    else if ( value is UltraToolbarBase )
                        mdiParentContainer = ((UltraToolbarBase)value).ToolbarsManager;

                    this.mdiParentManager.ToolOwnerWithCapture = value;

                    return;
                }

                // Don't do anything if caputure is being released but capture cannot be
                // released.
                //
                if ( null == value && ! this.AllowToolbarCaptureRelease )
                    return;

                // The previous owner is held in three forms: as a toolbar, as a ribbon group and
                // as a plain object. The cleanup and notification steps below use these after the
                // field is overwritten.
                UltraToolbarBase prevToolbar = this.toolOwnerWithCapture as UltraToolbarBase;
                RibbonGroup prevRibbonGroup = this.toolOwnerWithCapture as RibbonGroup;
                object prevToolOwner = this.toolOwnerWithCapture;

                if ( null == value )
                {
                    // Releasing capture always sets HideNonRecentlyUsedItems back to true before
                    // any submenus are closed.
                    this.HideNonRecentlyUsedItems = true;

                    if ( null != prevToolbar )
                    {
                        // When Esc is pressed release the capture. In addition,
                        // if there are open submenus close them.
                        //
                        prevToolbar.IsMenuAnimationActive = true;
                        prevToolbar.CloseOpenSubmenuTools( null );
                    }
                    else  if ( null != prevRibbonGroup )
                    {
                        prevRibbonGroup.CloseAllOpenSubmenus( null );
                    }
                }
                else if ( value is UltraToolbarBase && ((UltraToolbarBase)value).IsBumpedToolsToolbar )
                    return;

                // Stored for a new owner and for a release alike; a release only reaches this
                // point when AllowToolbarCaptureRelease allowed it.
                this.toolOwnerWithCapture = value;

                // If we were doing dropdown checking then set it to false.
                //
                if ( this.toolOwnerWithCapture is UltraToolbarBase )
                    ((UltraToolbarBase)this.toolOwnerWithCapture).AutoDropDownMode = false;

                // If the tool owner has changed then notify about it.
                //
                if ( this.toolOwnerWithCapture != prevToolOwner )
                {
                    // Only the previous owner is notified, with SystemMenuEnd, and only when the
                    // owner actually changed. The new owner gets no notification here.
                    if ( prevToolOwner is UltraToolbarBase )
                        prevToolbar.AccessibilityNotifyClientsInternal( AccessibleEvents.SystemMenuEnd, -1 );
                    else if ( prevToolOwner is RibbonGroup )
                        ((RibbonGroup)prevToolOwner).AccessibilityNotifyClients( AccessibleEvents.SystemMenuEnd, -1 );
                }
            }
        }
        #endregion ToolOwnerWithCapture

        #region ToolWithFocus

        internal ToolBase ToolWithFocus
        {
            get
            {
                // A tool in edit mode wins over every other source of focus.
                if ( null != this.toolBeingEdited )
                    return this.toolBeingEdited;

                // Ask the popup control's menu agent (if there is such a thing) for the
                // tool that has focus. If the dropped down menu includes things like sizing
                // border, scroll buttons and such ones that we don't set as tool's
                // MouseOverElement then we need to ask him.
                //
                if ( null != this.CurrentPopupControl )
                {
                    RibbonMenuAgentBase ribbonMenuAgent = this.CurrentPopupControl.MenuAgent as RibbonMenuAgentBase;

                    // When the open popup has a ribbon menu agent, its answer is final. The result
                    // is null if the agent has no focused item; otherwise it is that item's
                    // Context as a ToolBase, or null for any other context. The ribbon and
                    // active-tool checks below are then skipped.
                    if ( null != ribbonMenuAgent )
                    {
						if ( null == ribbonMenuAgent.ItemWithFocus )
							return null;

						return ribbonMenuAgent.ItemWithFocus.Context as ToolBase;
                    }
                }
                
                // Next comes the ribbon's own focused item, converted to a tool the same way.
                if ( this.HasRibbon && null != this.Ribbon.ItemWithFocus )
                    return this.Ribbon.ItemWithFocus.Context as ToolBase;

                ControlContainerTool activeCCTool = this.activeTool as ControlContainerTool;

                // A control container tool on a bumped-tools toolbar counts as focused whenever
                // its control contains focus, even if no capture owner is set.
                if ( ToolbarsManagerUtilities.ContainsFocus(activeCCTool) &&
                    null != activeCCTool.OwningToolbarInternal &&
                    activeCCTool.OwningToolbarInternal.IsBumpedToolsToolbar )
                    return activeCCTool;

				// Otherwise the active tool counts as focused only while this manager's own
				// capture field is set. With no capture owner, the result is null.
				if ( null == this.toolOwnerWithCapture )
					return null;

				return this.activeTool;
            }
        }
        #endregion ToolWithFocus

        #region ToolTip

        internal Infragistics.Win.ToolTip ToolTip
        {
            get
            {
                // Specify the DockWithinContainer and the Role.
                //
                if(null == this.toolTip)
                    this.toolTip = new Infragistics.Win.ToolTip(this.DockWithinContainer, this.ComponentRole);

                return this.toolTip;
            }
        }
        #endregion ToolTip

        #region ToolTypes

        internal static Hashtable ToolTypes
        {
            get
            {
                // A static field, so one table is shared by every UltraToolbarsManager instance.
                // It is created on the first read from any of them.
                if (UltraToolbarsManager.toolTypes == null)
                {
                    UltraToolbarsManager.toolTypes = new Hashtable(15); 
                }

                return UltraToolbarsManager.toolTypes;
            }
        }
        #endregion ToolTypes

        #region UseLargeImagesOnMenuResolved
        internal bool UseLargeImagesOnMenuResolved
        {
            get 
            {
                // Forwards only when the manager is both attached to an MDI parent manager and
                // merged; otherwise this manager's own UseLargeImagesOnMenu is used.
                if (  null != this.MdiParentManagerInternal && this.IsMdiMerged )
                    return this.MdiParentManagerInternal.UseLargeImagesOnMenuResolved;

                return this.UseLargeImagesOnMenu; 
            }
        }
        #endregion UseLargeImagesOnMenuResolved

        #region UseLargeImagesOnToolbarResolved

        internal bool UseLargeImagesOnToolbarResolved
        {
            get
            {
                // Uses the same forwarding rule as UseLargeImagesOnMenuResolved, but for the
                // toolbar image flag.
                if ( null != this.MdiParentManagerInternal && this.IsMdiMerged )
                    return this.MdiParentManagerInternal.UseLargeImagesOnToolbarResolved;

                return this.UseLargeImagesOnToolbar;
            }
        }
        #endregion UseLargeImagesOnToolbarResolved

        #region GradientBlend

        /// <summary>
        /// Our visual studio 2005 like blend
        /// </summary>
        internal Blend GradientBlend
        {
            get
            {
                // The blend is returned only for VisualStudio2005 with themes active; in every
                // other case the result is null. Once built, the blend is kept, and the same
                // instance is returned the next time the condition holds.
                if (this.StyleResolved == ToolbarStyle.VisualStudio2005 && this.ThemesActive)
                {
                    if (this.gradientBlend == null)
                    {
                        this.gradientBlend = new Blend();
                        // In a GDI+ Blend, factors pair with positions by index, and the positions
                        // start at 0 and end at 1. At 0.5 of the gradient the color is 10% of the
                        // way to the end color, at 0.6 it is 35%, and from 0.95 onward it is fully
                        // the end color.
                        float[] factors = new float[] { 0f, 0.1f, 0.35f, 1f, 1f };
                        float[] positions = new float[] { 0.0f, .5f, .6f, .95f, 1.0f };

                        this.gradientBlend.Factors = factors;
                        this.gradientBlend.Positions = positions;
                    }
                    return this.gradientBlend;
                }
                return null;
            }
        }
        #endregion //GradientBlend

        #region CheckColumnGradientBlend
        /// <summary>
        /// Our visual studio 2005 like blend
        /// </summary>
        internal Blend CheckColumnGradientBlend
        {
            get
            {
                // A blend is built only when MSColors returns a table. Office2000, OfficeXP and
                // any other unmapped style, without an MDI parent manager, get null.
                if( null != this.MSColors )
                {
                    if (this.checkColumnGradientBlend == null)
                    {
                        this.checkColumnGradientBlend = new Blend();
                        // Four stops: the color is 10% of the way to the end color at 0.29,
                        // reaches the full end color at 0.49, and stays there up to 1.0.
                        float[] factors = new float[] { 0f, .1f, 1f, 1f };
                        float[] positions = new float[] { 0.0f, .29f, .49f, 1.0f }; 

                        this.checkColumnGradientBlend.Factors = factors;
                        this.checkColumnGradientBlend.Positions = positions;
                    }
                    return this.checkColumnGradientBlend;
                }
                return null;
            }
        }
        #endregion //CheckColumnGradientBlend

        #region MSColors
        /// <summary>
        /// Gets the color table for checked colors.
        /// </summary>
        internal MicrosoftColorTable MSColors
        {
            get
            {
                // StyleResolved is read first but goes unused when an MDI parent manager exists.
                // This property forwards whenever that parent exists, without the IsMdiMerged
                // check that several properties above require.
                ToolbarStyle style = StyleResolved;

                if ( null != this.MdiParentManagerInternal )
                    return this.MdiParentManagerInternal.MSColors;
                else if ( ToolbarStyle.Office2003 == style )
                    return Office2003ColorTable.Colors;
                else if ( ToolbarStyle.VisualStudio2005 == style )
                    return VisualStudio2005ColorTable.Colors;
                else if ( ToolbarStyle.Office2007 == style )
                    return Office2007ColorTable.Colors;
                else if ( ToolbarStyle.WindowsVista == style )
                    return WindowsVistaColorTable.Colors;
                else if ( ToolbarStyle.ScenicRibbon == style )
                    return ScenicRibbonColorTable.Colors;
                else if ( ToolbarStyle.Office2010 == style )
                    return Office2010ColorTable.Colors;
                else if ( ToolbarStyle.Office2013 == style )
                    return Office2013ColorTable.Colors;
                else
                    return null;
            }
        }
        #endregion //MSColors

        #region ThemesActive

        internal bool ThemesActive
        {
            get
            {
                // All four conditions must hold. The component's own setting is checked first and
                // the system checks after it, and the chain stops at the first false one.
                return this.UseOsThemesResolved && 			
                    XPThemes.ThemesSupported &&
                    XPThemes.IsThemeActive &&
                    XPThemes.AppControlsThemeThemed;
            }
        }
        #endregion ThemesActive

        #region SupportsOffice2007ViewStyle

        internal bool SupportsOffice2007ViewStyle
        {
            // Office2007 and above view styles require the Office2007ViewStyle license option
            //
            get
            {
                // A missing license counts as LicenseOptions.All, so the check passes. With a
                // license, the Office2007UI bits must all be set in its options; otherwise
                // Office2007 and later view styles are reported as unsupported.
                UltraLicense license = this.license;
                LicenseOptions licenseOptions = license != null ? license.LicenseOptions : LicenseOptions.All;

				return ( licenseOptions & LicenseOptions.Office2007UI ) == LicenseOptions.Office2007UI;
            }
        }
        #endregion //SupportsOffice2007ViewStyle

        #region ActiveToolHasControlWithFocus
        internal bool ActiveToolHasControlWithFocus
        {
            get
            {
                // Read once into a local, so the null check and the HasControlWithFocus call use
                // the same tool.
                ToolBase activeTool = this.ActiveTool;
                return null != activeTool && activeTool.HasControlWithFocus;
            }
        }
        #endregion ActiveToolHasControlWithFocus

        #region CachedToolsList

        internal List<ToolBase> CachedToolsList
        {
            get
            {
                // Cache the tools for faster access of tools in order they appear in the
                // toolbars collection since it's one of the more frequently used operations.
                //
                if ( this.cachedToolsVersion != this.Tools.Version )
                {
                    // The capacity is set to the current count, so adding every tool needs no
                    // regrowth.
                    this.cachedTools = new List<ToolBase>( this.Tools.Count );

                    foreach ( ToolBase tool in this.Tools )
                        this.cachedTools.Add( tool );

                    // The final order comes from ToolListComparer, not from the enumeration order
                    // of Tools.
                    this.cachedTools.Sort( ToolListComparer.Instance );

                    // Storing the version last means a new list is only marked current once it is
                    // filled and sorted.
                    this.cachedToolsVersion = this.Tools.Version;
                }

                return this.cachedTools;
            }
        }

        #endregion // CachedToolsList

        #endregion //Internal props

        #region Private/Internal Props

        #region CanInitializeRoundedForm

        private bool CanInitializeRoundedForm
        {
            // There are three outcomes: not initializing gives true; initializing while the
            // designer host is loading gives false; initializing with no container, or a container
            // without a handle, gives false.
            get
            {
                // If the component is  being sited on a form then the OnParentChanged is called before the 
                // InitializeComponent is called. So before we initilaize the rounded form, we need to make
                // sure that we are not in the midst of initializing the component (so the published properties
                // are all hooked up correctly), ...
                //
                if ( !this.Initializing )
                    return true;

                // If we are in design-mode then wait until the designer host is laoded.
                //
                IDesignerHost designerHost = this.DesignerHost;
                if ( null != designerHost && designerHost.Loading )
                    return false;

                // In addition to that, the dock-within-container may not be sited at this
                // point or even if it is sited, the handle for it may not have been 
                // created. This is because the host can be created before the control is added
                // to the forms collection of controls. So check for these conditions and wait
                // till after the InitializeComponent is called.
                //
                if ( null == this.dockWithinContainer || !this.dockWithinContainer.IsHandleCreated )
                    return false;

                // Initializing, but past both checks, so the rounded form may be set up now.
                return true;
            }
        }
        #endregion // CanInitializeRoundedForm

        #region ContextMenuUltraCollection

        private Hashtable ContextMenuUltras
        {
            get
            {
                // Created on first access; the getter never returns null.
                if (this.contextMenuUltras == null)
                {
                    this.contextMenuUltras = new Hashtable();
                }
                return this.contextMenuUltras;
            }
        }
        #endregion ContextMenuUltraCollection

        #region IsDockWithinContainerBeingDesigned
        
        private bool IsDockWithinContainerBeingDesigned
        {
            get
            {
                // False when there is no container or the container is not sited; otherwise the
                // site's DesignMode decides.
                if ( null == this.dockWithinContainer )
                    return false;

                ISite site = this.dockWithinContainer.Site;

                if ( null == site )
                    return false;

                return site.DesignMode;
            }
        }
        #endregion // IsDockWithinContainerBeingDesigned

        #region QuickToolCustomizer

        internal Infragistics.Win.UltraWinToolbars.Design.QuickToolCustomizer QuickToolCustomizer
        {
            get
            {
                if (this.quickToolCustomizer == null)
                {
                    // Created on first access and reused; this getter passes no reference to the
                    // manager.
                    this.quickToolCustomizer = new Infragistics.Win.UltraWinToolbars.Design.QuickToolCustomizer();
                }
                return this.quickToolCustomizer;
            }
        }
        #endregion QuickToolCustomizer

        #region LastActiveTaskPane

        private UltraTaskPaneToolbar LastActiveTaskPane
        {
            get
            {
                return this.lastActiveTaskPane;
            }
            set
            {
                // InvalidateActiveTaskPaneToolbar is called once before the field changes. It is
                // called again afterwards only if the new value is non-null and the form is
                // active, so the two calls see different values of lastActiveTaskPane.
                this.InvalidateActiveTaskPaneToolbar();
                this.lastActiveTaskPane = value;
                if (value != null && this.IsFormActiveInternal)
                {
                    this.InvalidateActiveTaskPaneToolbar();
                }
            }
        } 
        #endregion //LastActiveTaskPane

        #region MdiParentHandle

        private IntPtr MdiParentHandle
        {
            get
            {
                // Returns IntPtr.Zero when mdiParentSubClasser is null or is not a NativeWindow.
                NativeWindow nativeWindow = this.mdiParentSubClasser as NativeWindow;
                if (null != nativeWindow)
                    return nativeWindow.Handle;

                return IntPtr.Zero;
            }
        }
        #endregion //MdiParentHandle

        #region MenuAccessKeysUnderlined

        private static bool MenuAccessKeysUnderlined
        {
            get
            {
                // The system setting is read only when the static nullable cache has no value. The
                // first read is then shared by every manager until menuAccessKeysUnderlinedCache
                // is cleared.
                if (!UltraToolbarsManager.menuAccessKeysUnderlinedCache.HasValue)
                    UltraToolbarsManager.menuAccessKeysUnderlinedCache = SystemInformation.MenuAccessKeysUnderlined;

                return UltraToolbarsManager.menuAccessKeysUnderlinedCache.Value;
            }
        }
        #endregion MenuAccessKeysUnderlined

        #region OnTabbedMdiManagerEnabledChanged

        private void OnTabbedMdiManagerEnabledChanging(object sender, EventArgs e)
        {
        }

        private void OnTabbedMdiManagerEnabledChanged(object sender, EventArgs e)
        {
            // Events from senders that are not an ITabbedMdiManager are ignored.
            ITabbedMdiManager tabbedMdiManager = sender as ITabbedMdiManager;

            if (tabbedMdiManager != null)
            {
                Form parentForm = this.FindForm();

                // Without a containing form there is nothing to refresh.
                if (parentForm == null)
                    return;

                // An MDI child with no MDI parent manager refreshes itself. It marks the ribbon
                // caption-area height dirty, updates the form region and dirties every element,
                // because tabbed MDI changes how the child's caption is shown.
                if (parentForm.IsMdiChild && this.mdiParentManager == null)
                {
                    if (this.ribbon != null)
                        this.ribbon.Metrics.Dirty(RibbonMetricsFlags.CaptionAreaHeight);

                    this.UpdateFormRegion();
                    this.DirtyAllElements();
                }
                else if (parentForm.IsMdiContainer)
                {
                    // On the MDI container, every child that has a toolbars manager gets the same
                    // three refresh steps; children without one are skipped.
                    foreach (Form mdiChild in parentForm.MdiChildren)
                    {
                        UltraToolbarsManager toolbarsManager = UltraToolbarsManager.FromForm(mdiChild);

                        if (toolbarsManager != null)
                        {
                            if (toolbarsManager.ribbon != null)
                                toolbarsManager.ribbon.Metrics.Dirty(RibbonMetricsFlags.CaptionAreaHeight);

                            toolbarsManager.UpdateFormRegion();
                            toolbarsManager.DirtyAllElements();
                        }
                    }
                }
            }
        }
        #endregion OnTabbedMdiManagerEnabledChanged

        #region PreferredViewStyle

        private Infragistics.Win.AppStyling.ViewStyle PreferredViewStyle
        {
            get
            {
                // Each toolbar style maps to the app-styling view style of the same name, except
                // ScenicRibbon, which maps to Windows7. WindowsVista and any other style fall
                // through to Default.
                switch (this.StyleResolved)
                {
                    case ToolbarStyle.Office2000:
                        return AppStyling.ViewStyle.Office2000;
                    case ToolbarStyle.Office2003:
                        return AppStyling.ViewStyle.Office2003;
                    case ToolbarStyle.Office2007:
                        return AppStyling.ViewStyle.Office2007;
                    case ToolbarStyle.OfficeXP:
                        return AppStyling.ViewStyle.OfficeXP;
                    case ToolbarStyle.VisualStudio2005:
                        return AppStyling.ViewStyle.VisualStudio2005;
                    case ToolbarStyle.ScenicRibbon:
                        return AppStyling.ViewStyle.Windows7;
                    case ToolbarStyle.Office2010:
                        return AppStyling.ViewStyle.Office2010;
                    case ToolbarStyle.Office2013:
                        return AppStyling.ViewStyle.Office2013;
                    default:
                        return AppStyling.ViewStyle.Default;
                }
            }
        }

        #endregion //PreferredViewStyle

        #region Settings

        private UltraToolbarsManagerApplicationSettings Settings
        {
            get
            {
                // Created once from this manager and the settingsKey value current at that moment;
                // a later key change does not rebuild it here.
                if (null == this.settings)
                    this.settings = new UltraToolbarsManagerApplicationSettings(this, this.settingsKey);

                return this.settings;
            }
        }
        #endregion Settings

        #region PreventMdiParentPaintProcessing

        private bool PreventMdiParentPaintProcessing
        {
            get
            {						
                // True while any of three conditions holds: a set-redraw is pending, an MDI child
                // activation is in progress, or a system command is being processed.
                return this.setRedrawPending || isInMdiChildActivate || processingSysCommand;
            }
        }
        #endregion PreventMdiParentPaintProcessing

        #region ToolbarPagerControlsList

        private Hashtable ToolbarPagerControlList
        {
            get
            {
                if (null == this.toolbarPagerControlsList)
                    this.toolbarPagerControlsList = new Hashtable(10); // intital capacity of 10 should be fine
                
                return this.toolbarPagerControlsList;
            }
        }
        #endregion //ToolbarPagerControlsList

        #region ToolTipDisplayModeDelayTimer

        private System.Windows.Forms.Timer ToolTipDisplayModeDelayTimer
        {
            get
            {
                if (null == this.toolTipDisplayModeDelayTimer)
                {
                    // The timer is created disabled, and its Tick handler is attached only here at
                    // creation, so repeated reads never add a second handler.
                    this.toolTipDisplayModeDelayTimer = Utilities.CreateTimer();
                    this.toolTipDisplayModeDelayTimer.Enabled = false;
                    this.toolTipDisplayModeDelayTimer.Tick += new System.EventHandler(this.ToolTipDisplayModeDelayTimerExpired);
                }

                return this.toolTipDisplayModeDelayTimer;
            }
        }
        #endregion ToolTipDisplayModeDelayTimer
    
        #endregion

        #region Methods

        #region CalculateBorderWidths

        internal UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style)
        {
            // Uses Border3DSide.All, so every side is measured.
            return CalculateBorderWidths(style, Border3DSide.All);
        }

        internal UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style, Border3DSide sides)
        {
            // This manager's UseFlatModeResolved value is passed along, so the widths follow the
            // flat-mode setting.
            return DrawUtility.CalculateBorderWidths(style, sides, this.UseFlatModeResolved);
        }
        #endregion CalculateBorderWidths

        #region CreateRestorePoint

        /// <summary>
        /// Creates a point that the layout can be reset to.
        /// </summary>
        public void CreateRestorePoint()
        {
            // The public parameterless overload always runs synchronously.
            this.CreateRestorePoint(false);
        }

        /// <summary>
        /// Overload that allows to specify whether the action should be performed asynchronously
        /// </summary>
        /// <param name="asynchronous">Indicates if the action should be performed asynchronously.</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
        public void CreateRestorePoint( bool asynchronous )
        {
            // When asynchronous, the work is posted to the UI thread of the dock-within container.
            // If that is not possible, the same work runs on the calling thread instead, so a
            // restore point is still made.
            if( asynchronous )
            {
                try
                {
                    Control container = this.dockWithinContainer;
                    // BeginInvoke needs a created handle, so with no container, or no handle yet,
                    // the helper runs at once on the calling thread.
                    if ( null != container && container.IsHandleCreated )
                        container.BeginInvoke( new MethodInvoker( this.CreateRestorePointHelper ) );
                    else
                        this.CreateRestorePointHelper( );
                }
                catch
                {
                    // The work could not be posted to the UI thread
                    //
                    this.CreateRestorePointHelper( );
                }
            }
            else
            {
                // Synchronous path: the layout is marked and saved before this call returns.
                this.CreateRestorePointHelper( );
            }
        }

        private void CreateRestorePointHelper()
        {
            // First mark the stock tabs, groups, tools and toolbars. Additionally move the customized images into
            // the stock image slots.
            // The key here is to do this first, since none of the other actions like adding, the instance tools
            // will have any effect after this has been done.
            //

			// Only one set of restore data is maintained, so release the stream
			// holding the previous restore point before creating a new one.
			//
			if ( this.HasRestorePoint )
			{
				// The old stream is closed and disposed here, and the field is replaced further
				// down by a new MemoryStream.
				this.restorePointStream.Close();
				this.restorePointStream.Dispose();
			}
			
			if (null != this.ribbon)
            {
                // Every tab is marked stock, and so is every group of a tab that has groups.
                foreach (RibbonTab tab in this.ribbon.Tabs)
                {
                    tab.IsStockItem = true;

                    if (tab.HasGroups)
                    {
                        foreach (RibbonGroup group in tab.Groups)
                            group.IsStockItem = true;
                    }
                }
            }

            foreach (ToolBase tool in this.Tools)
            {
                // Each tool's shared props list all of its instances, so customizations on every
                // placed instance are folded in, not only those on the root tool.
                foreach (ToolBase instanceTool in tool.SharedProps.ToolInstances)
                {
                    if (null != instanceTool.RibbonCustomizedSmallImage)
                    {
                        // The customized image moves into the stock slot and the customized slot
                        // is cleared. The same is done for the large image below.
                        instanceTool.RibbonCustomizedStockSmallImage = instanceTool.RibbonCustomizedSmallImage;
                        instanceTool.RibbonCustomizedSmallImage = null;
                    }

                    if (null != instanceTool.RibbonCustomizedLargeImage)
                    {
                        instanceTool.RibbonCustomizedStockLargeImage = instanceTool.RibbonCustomizedLargeImage;
                        instanceTool.RibbonCustomizedLargeImage = null;
                    }

                    // Customized sizes and visibility move into the instance properties only when
                    // their ShouldSerialize check reports a value, and are then reset to Default.
                    // For example, a customized preferred size becomes PreferredSizeOnRibbon, and
                    // the customized value goes back to Default.
                    if (instanceTool.ShouldSerializeRibbonCustomizedPreferredSize())
                    {
                        instanceTool.InstanceProps.PreferredSizeOnRibbon = instanceTool.RibbonCustomizedPreferredSize;
                        instanceTool.RibbonCustomizedPreferredSize = RibbonToolSize.Default;
                    }

                    if (instanceTool.ShouldSerializeRibbonCustomizedMinimumSize())
                    {
                        instanceTool.InstanceProps.MinimumSizeOnRibbon = instanceTool.RibbonCustomizedMinimumSize;
                        instanceTool.RibbonCustomizedMinimumSize = RibbonToolSize.Default;
                    }

                    if (instanceTool.ShouldSerializeRibbonCustomizedVisibility())
                    {
                        instanceTool.InstanceProps.Visible = instanceTool.RibbonCustomizedVisibility;
                        instanceTool.RibbonCustomizedVisibility = DefaultableBoolean.Default;
                    }

                    // Every instance is marked stock, whether or not it had any customization.
                    instanceTool.IsStockItem = true;
                }
            }

			// The restore information is saved within a MemoryStream.
			//
            this.restorePointStream = new MemoryStream();
            
            // We don't want changes to the debug settings to invalidate the restore point
            //
            this.SaveAsBinary(this.restorePointStream, true);

            // The active MDI child's manager gets its own restore point through the same helper,
            // synchronously and on the same thread, after this manager's stream is written.
            if (this.activeMdiChildManager != null)
                this.activeMdiChildManager.CreateRestorePointHelper();
        }

        #endregion CreateRestorePoint
        
        #endregion Methods
    }
}
