/*
 * Resolves the ribbon's effective state and runs its user-facing operations. The resolved
 * properties turn stored settings into what is actually used, such as the file menu style, whether
 * auto-hide is allowed and the display mode. Visibility, the hidden-ribbon metric, the toolbar
 * style and open back-stage menus are checked in a fixed order, so earlier checks override later
 * settings. The public methods use those resolved values to drop down the ribbon, hit-test tabs
 * and groups, and run a customization dialog on a cloned manager whose state is copied back only
 * on OK. The internal helpers handle metrics invalidation, popup closing, mnemonic matching,
 * caption buttons and rewiring sub-objects after loading.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Collections;
using System.Resources;
using System.Text;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabs;
using RibbonStyle = Infragistics.Win.UltraWinForm.RibbonStyle;
using SystemButtonId = Infragistics.Win.UltraWinForm.SystemButtonId;


namespace Infragistics.Win.UltraWinToolbars
{
	#region Ribbon Class

	/// <summary>
	/// The Ribbon class is the root class of the UltraToolbarsManager ribbon interface.
	/// </summary>
    public partial class Ribbon : SubObjectBase, ISerializable, IDeserializationCallback, IKeyTipContainer, Infragistics.Win.Notifications.INotificationBadgeSettingsOwner, Infragistics.Win.UIAutomation.IProvideUIAutomation
	{
		#region Internal Properties

        #region FileMenuStyleResolved

        /// <summary>
        /// Returns the file menu style that is actually used. An invisible ribbon, a hidden ribbon
        /// area or a hidden tab item area forces None, because there is nowhere to show the button.
        /// Otherwise the stored FileMenuStyle is returned as is, unless the manager has
        /// Office2007UICompatibility on.
        /// </summary>
        internal FileMenuStyle FileMenuStyleResolved
		{
			get
			{
				if ( this.VisibleResolved == false )
					return FileMenuStyle.None;
				if ( this.Metrics.HideRibbonArea )
					return FileMenuStyle.None;
				if ( this.TabItemAreaDisplayStyleResolved == TabItemAreaDisplayStyle.Hidden )
					return FileMenuStyle.None;

				UltraToolbarsManager mgr = this.ToolbarsManager;
				// In compatibility mode, a style other than ScenicRibbon, Office2010 or Office2013
				// is always mapped to ApplicationMenu. For example, FileMenuStyle
				// ApplicationMenu2010 under such a style resolves to ApplicationMenu.
				if ( mgr != null && mgr.Office2007UICompatibility == true )
				{
					switch ( mgr.StyleResolved )
					{
						case ToolbarStyle.ScenicRibbon:
						case ToolbarStyle.Office2010:
                        case ToolbarStyle.Office2013:
							// Under these three styles an explicit non-None choice is kept. None
							// falls through to the ApplicationMenu fallback below instead of
							// hiding the menu.
							if ( this.FileMenuStyle != FileMenuStyle.None )
								return this.FileMenuStyle;
							break;
						default:
							break;
					}

					// Reached for every style in compatibility mode when no explicit style was
					// kept above.
					return FileMenuStyle.ApplicationMenu;

				}

				return this.FileMenuStyle;
			}
		} 
		#endregion //FileMenuStyleResolved

        #region AllowAutoHideResolved

        /// <summary>
        /// Auto-hide is possible only for a visible ribbon with its area shown, a non-null manager
        /// and glass not supported. When glass is supported this returns false even if
        /// allowAutoHide is True.
        /// </summary>
        internal bool AllowAutoHideResolved
        {
            get
            {
                if (!this.VisibleResolved)
                    return false;

                if (this.Metrics.HideRibbonArea)
                    return false;

                var mgr = this.ToolbarsManager;
                if (mgr != null && !mgr.IsGlassSupportedResolved)
                {
                    // An explicit False or True on allowAutoHide wins. Only the default value
                    // falls through to the style check below.
                    if(this.allowAutoHide == DefaultableBoolean.False)
                        return false;
                    if (this.allowAutoHide == DefaultableBoolean.True)
                        return true;

                    // With allowAutoHide left at its default, only the Office2013 toolbar style
                    // turns auto-hide on.
                    if (mgr.StyleResolved == ToolbarStyle.Office2013)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        #endregion //AllowAutoHideResolved

        #region DisplayModeResolved

        /// <summary>
        /// Returns the display mode the layout actually uses. Design mode always shows the full
        /// ribbon. A requested AutoHide that AllowAutoHideResolved rejects becomes Full. Otherwise
        /// the stored displayMode is returned, except in the back-stage case below.
        /// </summary>
        internal RibbonDisplayMode DisplayModeResolved
        {
            get
            {
                if (this.IsDesignMode)
                    return RibbonDisplayMode.Full;

                if (this.displayMode == RibbonDisplayMode.AutoHide && !this.AllowAutoHideResolved)
                    return RibbonDisplayMode.Full;

                // While an Office2013-style ApplicationMenu2010 is open, opening or having its
                // drop-down size measured, the ribbon is reported as Full. The mode returns to the
                // stored value once none of these states holds.
                if (this.FileMenuStyleResolved == FileMenuStyle.ApplicationMenu2010 && this.HasApplicationMenu2010)
                {
                    var abm = this.ApplicationMenu2010;

                    if (abm.DisplayStyleResolved == ApplicationMenu2010DisplayStyle.Office2013)
                    {
                        if (abm.IsOpen || abm.IsOpening || abm.BackStageMenuAgent.IsCalculatingDropDownSize)
                            return RibbonDisplayMode.Full;
                    }
                }

                return this.displayMode;
            }
        }

        #endregion //DisplayModeResolved

        #region RibbonDisplayOptionsMenuAgent

        /// <summary>
        /// Created on first access and cached in the field, so every caller shares one agent per
        /// ribbon.
        /// </summary>
        internal RibbonDisplayOptionsMenuAgent RibbonDisplayOptionsMenuAgent
        {
            get
            {
                if (ribbonDisplayOptionsMenuAgent == null)
                    ribbonDisplayOptionsMenuAgent = new RibbonDisplayOptionsMenuAgent(this);

                return ribbonDisplayOptionsMenuAgent;
            }
        }

        #endregion //RibbonDisplayOptionsMenuAgent

        #region AutoHideMenuAgent

        /// <summary>
        /// Created lazily like the display options agent. Code that only needs to test state should
        /// read the autoHideMenuAgent field, as IsAutoHidePopupOpen does, to avoid creating the
        /// agent.
        /// </summary>
        internal RibbonAutoHideMenuAgent AutoHideMenuAgent
        {
            get
            {
                if (autoHideMenuAgent == null)
                    autoHideMenuAgent = new RibbonAutoHideMenuAgent(this);

                return autoHideMenuAgent;
            }
        }

        #endregion //AutoHideMenuAgent

		#region HasAutoHideMenuAgent

		/// <summary>
		/// Reads through the AutoHideMenuAgent property, which creates the agent on first access.
		/// </summary>
		internal bool HasAutoHideMenuAgent
		{
			get { return this.AutoHideMenuAgent != null; }
		}

		#endregion //HasAutoHideMenuAgent

        #region IsAutoHidePopupOpen

        internal bool IsAutoHidePopupOpen
        {
            // Uses the field rather than the property, so asking whether the popup is open never
            // creates the agent.
            get { return autoHideMenuAgent != null && autoHideMenuAgent.IsOpen; }
        }

        #endregion //IsAutoHidePopupOpen

        #region IsOffice2013StyleBackStageOpen

        internal bool IsOffice2013StyleBackStageOpen
        {
            get 
            {
                // True only when the resolved file menu is an existing ApplicationMenu2010 in
                // Office2013 display style and is open. This matches the first half of the
                // back-stage test in DisplayModeResolved, without the opening and size-measuring
                // states.
                if (this.FileMenuStyleResolved == FileMenuStyle.ApplicationMenu2010 && this.HasApplicationMenu2010)
                {
                    var abm = this.ApplicationMenu2010;

                    if (abm.DisplayStyleResolved == ApplicationMenu2010DisplayStyle.Office2013)
                        return abm.IsOpen;
                }

                return false;
            }
        }

        #endregion //IsOffice2013StyleBackStageOpen

        #endregion //Internal Properties

		#region Public Methods

        #region DropDown

        /// <summary>
        /// Displays the ribbon's drop down window(s).
        /// </summary>
        /// <exception cref="System.InvalidOperationException">The Ribbon's <see cref="DisplayMode"/> must not be set to 'Full' and <see cref="Visible"/> set to 'True'.</exception>
        public void DropDown()
        {
            // The drop-down is meant for a collapsed ribbon. A resolved Full mode or a hidden
            // ribbon throws InvalidOperationException with a localized message. Note that AutoHide
            // is resolved through AllowAutoHideResolved here, while the branch below tests the
            // stored displayMode.
            if (this.DisplayModeResolved == RibbonDisplayMode.Full || this.VisibleResolved == false)
                throw new InvalidOperationException(SR.GetString("InvalidRibbonDropdownState"));

            Control resContainer = this.RibbonContainer;

            // In TabsOnly mode the tab page pops up below the tab strip through TabMenuAgent.
            // Every other non-Full mode uses the auto-hide agent in the else branch.
            if (this.displayMode == RibbonDisplayMode.TabsOnly)
            {
                UIElement mainElem = ((IUltraControlElement)resContainer).MainUIElement;
                // Child elements are verified before searching so the element tree is current.
                // Without it, GetDescendant could find stale elements or none.
                mainElem.VerifyChildElements();

                UIElement tabAreaElem = resContainer != null
                    ? mainElem.GetDescendant(typeof(RibbonTabAreaUIElement))
                    : null;

                // The pager content element is looked up inside the tab area. If either element is
                // missing, the method returns without dropping anything down.
                RibbonPagerContentAreaUIElement contentUIElement = tabAreaElem != null
                    ? (RibbonPagerContentAreaUIElement)tabAreaElem.GetDescendant(typeof(RibbonPagerContentAreaUIElement))
                    : null;

                if (contentUIElement != null)
                {
                    Rectangle rc = resContainer.RectangleToScreen(contentUIElement.Rect);

                    TabManager tm = this.TabManager;

                    // For Office2010 and Office2013 styles the exclusion rectangle shrinks to the
                    // total width of the visible tabs when that is narrower than the content area.
                    // For example, a content area 800 wide with three visible tabs of 70 each
                    // gives a width of 210. Tabs totalling 900 leave the width at 800.
                    if (this.Style == RibbonStyle.Office2010 || this.Style == RibbonStyle.Office2013)
                    {
                        int visTabsTotalWidth = 0;

                        IList visTabs = this.Tabs.VisibleTabs;

                        for (int i = 0, count = visTabs.Count; i < count; i++)
                        {
                            RibbonTab tab = (RibbonTab)visTabs[i];

                            // VisibleTabs items are checked again with VisibleResolved, so only
                            // tabs that really show add their TabManager size.
                            if (tab.VisibleResolved)
                                visTabsTotalWidth += tm.GetTabItemSize(tab).Width;
                        }

                        if (visTabsTotalWidth < rc.Width)
                            rc.Width = visTabsTotalWidth;
                    }

                    Rectangle tabAreaRect = resContainer.RectangleToScreen(tabAreaElem.Rect);

                    // The drop-down's left edge is moved right by the ribbon's horizontal tab-area
                    // inset.
                    tabAreaRect.X += this.Metrics.TabAreaInsetHorizontal;

                    // Anchored at the last pixel row of the tab area (Bottom - 1), so the popup
                    // starts on the tab area's bottom edge rather than one pixel below it.
                    Point bottomLeft = new Point(tabAreaRect.X, tabAreaRect.Bottom - 1);

                    // The tab area's children are dirtied so they are rebuilt for the dropped-down
                    // state on the next layout.
                    tabAreaElem.DirtyChildElements(true);

                    // The split-monitor behaviour comes from the resolved multi-monitor setting
                    // combined with the pendingDropDownSplitMonitorAction field.
                    this.TabMenuAgent.DropDown(resContainer, bottomLeft, rc, DropDownPosition.BelowExclusionRect, false, true, false, true,
                        ToolbarsManagerUtilities.ResolveSplitMonitorAction(this.MultiMonitorDropDownBehaviorResolved, pendingDropDownSplitMonitorAction));

                    return;
                }
            }
            else
            {
                // In auto-hide style the popup is anchored at the container's own location
                // converted to screen coordinates, with an empty exclusion rectangle. The size is
                // adjusted when it would split across monitors.
                Rectangle rResContainer = resContainer.Bounds;

                this.AutoHideMenuAgent.DropDown(resContainer, resContainer.PointToScreen(rResContainer.Location), Rectangle.Empty, DropDownPosition.BelowExclusionRect, false, true, false, true, SplitMonitorAction.AdjustActualDropDownSize);
            }
        } 

        #endregion //DropDown

		#region TabFromPoint

		/// <summary>
		/// Returns the <see cref="RibbonTab"/> at the specified point.
		/// </summary>
		/// <param name="point">Screen coordinates of point to hit-test</param>
		/// <returns><see cref="RibbonTab"/> or null</returns>
		public RibbonTab TabFromPoint( Point point )
		{
			// Expects screen coordinates, which are converted to the container's client space. It
			// returns null when there is no container, its handle is not yet created, there is no
			// main element, nothing is hit, or the hit element's tab context is not a RibbonTab.
			RibbonTab tab = null;

			Control hostControl = this.RibbonContainer;

			IUltraControlElement cntrl = hostControl as IUltraControlElement;

			if ( null != hostControl && hostControl.IsHandleCreated && null != cntrl.MainUIElement )
			{
				Point point2 = hostControl.PointToClient( point );
				UIElement elem = ((UIElement)(cntrl.MainUIElement)).ElementFromPoint( point2 );
				if ( null != elem )
					tab = elem.GetContext( typeof( ITabItem ), true ) as RibbonTab;
			}

			return tab;
		}

		#endregion //TabFromPoint

        #region GroupFromPoint

        /// <summary>
        /// Returns the <see cref="RibbonGroup"/> at the specified point.
        /// </summary>
        /// <param name="point">Screen coordinates of point to hit-test</param>
        /// <returns><see cref="RibbonGroup"/> or null</returns>
        public RibbonGroup GroupFromPoint(Point point)
        {
            // Unlike TabFromPoint, hit-testing goes through the manager's UIElementFromPoint with
            // the screen point. The group is taken from the nearest RibbonGroupUIElement ancestor,
            // so a point over a tool inside a group still returns that group. It returns null
            // without a manager or when no such ancestor exists.
            RibbonGroup group = null;
            if (this.ToolbarsManager != null)
            {
                UIElement elem = this.ToolbarsManager.UIElementFromPoint(point);
                if (elem != null)
                {
                    RibbonGroupUIElement rgUIElem = elem.GetAncestor(typeof(RibbonGroupUIElement)) as RibbonGroupUIElement;
                    if (rgUIElem != null)
                    {
                        group = rgUIElem.Group;
                    }
                }
            }
            return group;
        } 

        #endregion //GroupFromPoint

        #region ShowRibbonCustomizationDialog

        /// <summary>
        /// <p class="body">Displays one of two ribbon customization dialogs. One dialog is designed to customize the appearance and behavior of the Ribbon control, the other is designed to customize the items on the Quick Access toolbar.</p>
        /// </summary>
        /// <param name="customizationType">Specifies the dialog to be displayed</param>
        /// <remarks>
        /// <p class="body">The ShowRibbonCustomizationDialog method returns immediately if no <see cref="IRibbonCustomizationProvider"/> has been specified (the <see cref="RibbonCustomizationProvider"/> is null), if ribbon end-user-customization has been disabled (the <see cref="IRibbonCustomizationProvider.AllowRibbonCustomization"/> property is false), or if QAT end-user-customization has been disabled (the <see cref="IRibbonCustomizationProvider.AllowQATCustomization"/> property is false).</p>
        /// <p class="body">The ShowRibbonCustomizationDialog method cannot be used to display a customization dialog if an UltraToolbarsManager tool is currently in edit mode.</p>
        /// <p class="body">To cancel displaying the customization dialog box, simply handle the <see cref="UltraToolbarsManager.BeforeRibbonCustomizationDialogDisplayed"/> event and set its Cancel property to true.</p>
        /// <p class="body">If the user clicks an OK button on the ribbon or QAT customization dialog, the state of the UltraToolbarsManager owning the ribbon will be updated to match the state of the customization dialog. If the user clicks a cancel button on the customization dialogs, the state of the ribbon will not change from the previous value.</p>
        /// <p class="body">The links below provide information that may help you when you implement a dialog for ribbon customizaion:</p>
        /// <p class="body">For information about the supplied ribbon customization dialogs, please see <see cref="IRibbonCustomizationProvider"/> and <see cref="RibbonCustomizationProviderInternal"/>.</p>
        /// <p class="body">For information about how to customize the appearance of the RibbonCaptionArea, please see <see cref="RibbonElementName.RibbonCaptionArea"/>.</p>
        /// <p class="body">For information about how to customize the appearance of the RibbonGroupArea, please see <see cref="RibbonElementName.RibbonGroupArea"/>, <see cref="RibbonElementName.RibbonInnerGroupArea"/>, <see cref="RibbonElementName.RibbonGroupCaption"/>, <see cref="RibbonElementName.RibbonGroupCaptionArea"/>, and <see cref="RibbonElementName.RibbonGroupToolAreaFill"/>.</p>
        /// <p class="body">For information about how to customize the appearance of the RibbonTabArea, please see <see cref="RibbonElementName.TabItemArea"/>.</p>
        /// </remarks>
        public void ShowRibbonCustomizationDialog(RibbonCustomizationType customizationType)
        {
            // Checks run in order: a provider and a manager must exist, then the requested dialog
            // type must be allowed, then the Before event must not be cancelled. Any failure
            // returns silently with no After event.
            if (this.ribbonCustomizationProvider == null || this.ToolbarsManager == null)
                return;
			
			if ( ( customizationType == RibbonCustomizationType.QuickAccessToolbar && ribbonCustomizationProvider.AllowQATCustomizationResolved == false ) ||
				 ( customizationType == RibbonCustomizationType.Ribbon && ribbonCustomizationProvider.AllowRibbonCustomizationResolved == false ) )
				return;

            BeforeRibbonCustomizationDialogDisplayedEventArgs eventArgs = new BeforeRibbonCustomizationDialogDisplayedEventArgs(customizationType);
            this.ToolbarsManager.FireEvent(ToolbarEventIds.BeforeRibbonCustomizationDialogDisplayed, eventArgs);
            if (eventArgs.Cancel)
                return;

			// Create the necessary UltraToolbarsManager objects.
			// Set the ForceControlNameToExtraSharedProps flag to true.
			// This causes the toolbars manager to save some extra information
			// when we save to binary - namely the tool or ribbon group key.
			using ( UltraToolbarsManager clonedManager = new UltraToolbarsManager() )
			{
				// The clone receives the live manager's state through a binary save and load.
				// Image lists and sizes are assigned directly, so the clone refers to the same
				// image lists rather than copies.
				clonedManager.ForceControlNameToExtraSharedProps = true;
				CopyToolbarsManager( this.ToolbarsManager, clonedManager );                
				clonedManager.Office2007UICompatibility = this.ToolbarsManager.Office2007UICompatibility;
				clonedManager.ImageListLarge = this.ToolbarsManager.ImageListLarge;
				clonedManager.ImageListSmall = this.ToolbarsManager.ImageListSmall;
				clonedManager.ImageSizeLarge = this.ToolbarsManager.ImageSizeLarge;
                clonedManager.ImageSizeSmall = this.ToolbarsManager.ImageSizeSmall;    
                
                clonedManager.ImageListTouchLarge = this.ToolbarsManager.ImageListTouchLarge;
                clonedManager.ImageListTouchSmall = this.ToolbarsManager.ImageListTouchSmall;
                clonedManager.ImageSizeTouchLarge = this.ToolbarsManager.ImageSizeTouchLarge;
                clonedManager.ImageSizeTouchSmall = this.ToolbarsManager.ImageSizeTouchSmall;

                // A restore point is created on the live manager if needed, and its whole stream
                // is copied into a fresh stream on the clone. MemoryStream.WriteTo writes the full
                // buffer whatever the current position is.
                clonedManager.HasBeenRibbonCustomized = this.ToolbarsManager.HasBeenRibbonCustomized;
                if ( false == this.ToolbarsManager.HasRestorePoint )
                    this.ToolbarsManager.CreateRestorePoint();
                clonedManager.restorePointStream = new MemoryStream();
                this.ToolbarsManager.restorePointStream.WriteTo(clonedManager.restorePointStream);

				// if applicable, set up a clone of the MdiChildManager
                UltraToolbarsManager clonedMdiChildManager = null;
				// When an MDI child manager is active it is cloned the same way. The cloned child
				// is attached to the cloned parent, so the dialog sees merged state without
				// touching the live child.
				UltraToolbarsManager mdiChildManager = this.ToolbarsManager.ActiveMdiChildManager;
				if ( mdiChildManager != null )
				{
					clonedMdiChildManager = new UltraToolbarsManager();
					clonedMdiChildManager.ForceControlNameToExtraSharedProps = true;
					CopyToolbarsManager( mdiChildManager, clonedMdiChildManager );
					clonedMdiChildManager.Office2007UICompatibility = mdiChildManager.Office2007UICompatibility;
					clonedMdiChildManager.ImageListLarge = mdiChildManager.ImageListLarge;
					clonedMdiChildManager.ImageListSmall = mdiChildManager.ImageListSmall;
					clonedMdiChildManager.ImageSizeLarge = mdiChildManager.ImageSizeLarge;
                    clonedMdiChildManager.ImageSizeSmall = mdiChildManager.ImageSizeSmall;    

                    clonedMdiChildManager.ImageListTouchLarge = mdiChildManager.ImageListTouchLarge;
                    clonedMdiChildManager.ImageListTouchSmall = mdiChildManager.ImageListTouchSmall;
                    clonedMdiChildManager.ImageSizeTouchLarge = mdiChildManager.ImageSizeTouchLarge;
                    clonedMdiChildManager.ImageSizeTouchSmall = mdiChildManager.ImageSizeTouchSmall;

					// The RibbonCustomizationInProgress flag must be set on the cloned mdi child
					// manager before creating a restore point since this is a ribbon customization.
					clonedMdiChildManager.RibbonCustomizationInProgress = true;

					// If there is no restore point, create one.
					//
					if ( false == mdiChildManager.HasRestorePoint )
						mdiChildManager.CreateRestorePoint();

					// Save the mdi child manager to a restore point stream on the cloned manager.
					//
					clonedMdiChildManager.restorePointStream = new MemoryStream();
					mdiChildManager.restorePointStream.WriteTo(clonedMdiChildManager.restorePointStream);

					// Set up the cloned manager to act as the MdiChildManager. Also kill its
					// reference to its MdiChildManager so that a circular reference is not created.
					//
					clonedManager.InternalSetActiveMdiChildManager( clonedMdiChildManager, false );
				}

                // Set after the MDI child setup. The dialog works only on clones, so cancelling
                // leaves the live manager untouched.
                clonedManager.RibbonCustomizationInProgress = true;

                // Get the customization dialog to be shown by the Ribbon Control from the IRibbonCustomizationProvider
                //
                UltraToolbarsManager srcToolbarsManager = this.ToolbarsManager;
                DialogResult result = this.ribbonCustomizationProvider.ShowCustomizationDialog(clonedManager, customizationType);

                // Only OK copies the clone back into the live manager, again by binary save and
                // load. The customized flag is set before the copy.
                if (result == DialogResult.OK)
                {
                    // since the state of the ribbon has changed, set the flag
                    // so validation knows to leave shortcut keys that match
                    // ShortcutsForMergedTools in tools.
                    //
                    srcToolbarsManager.HasBeenRibbonCustomized = true;
                    CopyToolbarsManager(clonedManager, srcToolbarsManager);
                }

                // Metrics are dirtied whatever the result, and the After event always reports the
                // dialog result, including Cancel. Disposing the cloned manager at the end of the
                // using block happens after both.
                srcToolbarsManager.Ribbon.DirtyAllMetrics();

                AfterRibbonCustomizationDialogClosedEventArgs afterEventArgs = new AfterRibbonCustomizationDialogClosedEventArgs(result);
                srcToolbarsManager.FireEvent(ToolbarEventIds.AfterRibbonCustomizationDialogClosed, afterEventArgs);
            }

            
        }

        /// <summary>
        /// Copies state by saving the source to memory in binary form and loading it into the
        /// destination. The true argument passed to SaveAsBinary is the same on every call here.
        /// </summary>
        private void CopyToolbarsManager(UltraToolbarsManager srcToolbarsManager, UltraToolbarsManager destToolbarsManager)
        {
            // Save the srcToolbarsManager
            using (MemoryStream ms = new MemoryStream())
            {
                srcToolbarsManager.SaveAsBinary(ms, true);
                // Saving leaves the stream positioned at its end. Rewinding is required, or
                // LoadFromBinary would start reading at the end of the data.
                ms.Seek(0, SeekOrigin.Begin);

                // Load the destToolbarsManager
                destToolbarsManager.LoadFromBinary(ms);
            }
        } 

        #endregion //ShowRibbonCustomizationDialog

        #region ShouldSerialize..

        /// <summary>
        /// Returns true if the object's public properties have been modified and the
        /// code serializer should serialize as initialization code.
        /// </summary>
        public bool ShouldSerialize()
        {
            // Returns true as soon as any property differs from its default, so later checks are
            // skipped by short-circuit evaluation. The defaults used here match the values Reset
            // assigns: null caption, Default border style, not visible, -1 collapse thresholds and
            // ReserveMenuBarKeyTips true.
            return this.caption != null ||
                this.groupBorderStyle != UIElementBorderStyle.Default ||
                ShouldSerializeContextualTabGroups() ||
                ShouldSerializeTag() ||
                 ShouldSerializeApplicationMenu() ||
                 ShouldSerializeGroupSettings() ||
                 ShouldSerializeIsMinimized() ||
                 ShouldSerializeQuickAccessToolbar() ||
                 ShouldSerializeTabs() ||
                 this.visible != false ||
                 this.ShouldSerializeTabSettings() ||
                 this.AutoCollapseThresholdHorizontal != -1 ||
                 this.AutoCollapseThresholdVertical != -1 ||
                 (this.appearances != null && this.appearances.ShouldSerialize()) ||
                 this.applicationMenuButtonImage != null ||
                 this.reservedKeyTipToolTipText != null ||
                 this.reservedKeyTipToolTipTitle != null ||
                 this.reserveMenuBarKeyTips != true ||
                 ShouldSerializeTabItemToolbar() ||
                 this.captionInactive != null ||
                 this.ShouldSerializeAccessibleDescription() ||
                 this.ShouldSerializeFileMenuButtonCaption() ||
                 this.ShouldSerializeFileMenuButtonCaptionVisible() ||
                 this.ShouldSerializeFileMenuStyle() ||
                 this.ShouldSerializeApplicationMenu2010() ||
                 this.ShouldSerializeRibbonCustomizationProvider() ||
                 this.ShouldSerializeAllowAutoHide() ||
                 this.ShouldSerializeTabItemAreaDisplayStyle() ||
                 this.ShouldSerializeNotificationBadgeSettings() ||
                 this.ShouldSerializeCaptionButtonsAppearances() ||
                 this.ShouldSerializeDefaultCaptionButtonsAppearances() ||
                 this.ShouldSerializeMaximizedMdiChildFormCaptionButtonsAppearances() ||
                 this.ShouldSerializeMultiMonitorDropDownBehavior();
        }

        #endregion //ShouldSerialize..

        #region Reset

        /// <summary>
        /// Resets the state of the object to its default values.
        /// </summary>
        public void Reset()
        {
            // Restores every property checked by ShouldSerialize to its default, so
            // ShouldSerialize reports false afterwards for these members. Appearances are reset
            // only if the collection has been created, without forcing it into existence.
            this.Caption = null;
            this.ResetContextualTabGroups();
            this.ResetTag();
            this.ResetApplicationMenu();
            this.ResetGroupSettings();
            this.ResetIsMinimized();
            this.ResetQuickAccessToolbar();
            this.ResetTabs();
            this.Visible = false;
            this.ResetTabSettings();
            this.GroupBorderStyle = UIElementBorderStyle.Default;
            this.AutoCollapseThresholdHorizontal = -1;
            this.AutoCollapseThresholdVertical = -1;
            this.ApplicationMenuButtonImage = null;
            if (this.appearances != null)
                this.appearances.Reset();
            this.ReservedKeyTipToolTipText = null;
            this.ReservedKeyTipToolTipTitle = null;
            this.ReserveMenuBarKeyTips = true;
            this.ResetTabItemToolbar();
            this.CaptionInactive = null;
            this.ResetAccessibleDescription();
            this.ResetFileMenuButtonCaption();
            this.ResetFileMenuStyle();
            this.ResetFileMenuButtonCaptionVisible();
            this.ResetApplicationMenu2010();
            this.ResetRibbonCustomizationProvider();
            this.ResetAllowAutoHide();
            this.ResetTabItemAreaDisplayStyle();
            this.ResetNotificationBadgeSettings();
            this.ResetCaptionButtonsAppearances();
            this.ResetDefaultCaptionButtonsAppearances();
            this.ResetMaximizedMdiChildFormCaptionButtonsAppearances();
            this.ResetMultiMonitorDropDownBehavior();
        } 

        #endregion //Reset

		#endregion //Public Methods

        #region Internal Methods

        #region CalculateBorderWidths (UIElementBorderStyle)

        /// <summary>
        /// Uses all four sides.
        /// </summary>
        internal UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style)
        {
            return this.CalculateBorderWidths(style, Border3DSide.All);
        }

        internal UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style,
            Border3DSide sides)
        {
            // Prefers the manager's calculation when attached. A detached ribbon falls back to the
            // shared DrawUtility widths.
            if (this.ToolbarsManager != null)
            {
                return this.ToolbarsManager.CalculateBorderWidths(style, sides);
            }
            else
            {
                return DrawUtility.CalculateBorderWidths(style, sides);
            }

        } 

        #endregion //CalculateBorderWidths (UIElementBorderStyle)
        
        #region CalculateGroupCaptionSize

        /// <summary>
        /// Measures a group caption as image plus text under the resolved caption appearance, then
        /// adds room for the dialog box launcher. Without a container the text size is empty, so
        /// only the image and launcher count.
        /// </summary>
        internal Size CalculateGroupCaptionSize(RibbonGroup group)
        {
            AppearanceData appData = new AppearanceData();
            AppearancePropFlags requestFlags = AppearancePropFlags.AllRender;
            this.ResolveGroupCaptionAppearance(group, ref appData, ref requestFlags);

            System.Drawing.ContentAlignment imageCA = AppearanceData.ContentAlignmentFromHVAlign(appData.ImageHAlign, appData.ImageVAlign);

            // With no group, a fixed sample string is measured so a generic caption size can be
            // computed.
            string caption = group != null ? group.Caption : "Wj";
            Control ctl = this.RibbonContainer;
            Size textSize = ctl == null
                ? Size.Empty
                : ImageAndTextUIElement.CalculateTextSize(caption, System.Drawing.Text.HotkeyPrefix.None, false, this.RibbonContainer, ref appData);

            Size imageSize = this.ImageSize;

            Size size = ImageAndTextUIElement.CalculateImageAndTextSize(
                imageSize,
                textSize,
                Size.Empty,
                Size.Empty,
                Size.Empty,
                false,
                UIElementBorderStyle.None,
                (Border3DSide)0,
                imageCA);

            Size dboxSize = this.Metrics.DialogBoxLauncherSize;

            // The launcher is included when no group is given or the group shows it. It adds its
            // width plus a 2-pixel gap and raises the height if needed. For example, a 60x15
            // caption with a 15x15 launcher gives 77x15.
            if (group == null || group.IsDialogBoxLauncherVisible)
            {
                size.Width += dboxSize.Width + 2;
                size.Height = Math.Max(size.Height, dboxSize.Height);
            }

            return size;
        }

        #endregion //CalculateGroupCaptionSize

        #region CanHotTrack

        /// <summary>
        /// Hot tracking is off without a manager or in design mode. While a popup is open, it is
        /// allowed only if the popup belongs to the tab menu, to this same group's menu, to the
        /// back stage or to the auto-hide menu. Any other popup blocks it. Without a popup, it
        /// follows whether the owning form is active.
        /// </summary>
        internal bool CanHotTrack(RibbonGroup group)
        {
            UltraToolbarsManager mgr = this.ToolbarsManager;

            if (mgr == null || mgr.IsDesignMode)
                return false;

            if (mgr.CurrentPopupControl != null)
            {
                MenuAgentBase otherMA = mgr.CurrentPopupControl.MenuAgent;

                if (otherMA is RibbonTabMenuAgent)
                    return true;

                if (otherMA is RibbonGroupMenuAgent &&
                    ((RibbonGroupMenuAgent)otherMA).Group == group)
                    return true;

                if (otherMA is BackStageMenuAgent)
                    return true;

                if (otherMA is RibbonAutoHideMenuAgent)
                    return true;

                return false;
            }

            return mgr.IsFormActiveInternal;
        }

        #endregion //CanHotTrack

        #region ClearItemWithFocus

        /// <summary>
        /// Clearing focus also hides key tips, but only when a key tip manager already exists and
        /// is active, so none is created here.
        /// </summary>
        internal void ClearItemWithFocus()
        {
            this.SetItemWithFocus(null);

            if (this.HasKeyTipManager && this.KeyTipManager.IsActive)
                this.KeyTipManager.HideKeyTips();
        }

        #endregion //ClearItemWithFocus

        #region CloseAllOpenSubmenus

        /// <summary>
        /// Walks every tab, not just the visible ones.
        /// </summary>
        internal void CloseAllOpenSubmenus()
        {
            for (int i = 0; i < this.Tabs.Count; i++)
            {
                this.Tabs[i].CloseAllOpenSubmenus();
            }
        }

        #endregion //CloseAllOpenSubmenus

        #region CloseAllPopups

        /// <summary>
        /// Closes popups in a fixed order: the tab drop-down, the application menu, the submenus of
        /// both toolbars, the auto-hide popup, and finally each tab's submenus. Only parts that
        /// already exist are touched; the tab popup is closed through the TabMenuAgent property.
        /// </summary>
        internal void CloseAllPopups()
        {
            if (this.IsTabPopupOpen)
                this.TabMenuAgent.CloseDropDown(false);

            if (this.applicationMenu != null)
                this.applicationMenu.CloseDropDown();

            if (this.quickAccessToolbar != null)
                this.quickAccessToolbar.CloseOpenSubmenuTools(null);

            if (this.tabItemToolbar != null)
                this.tabItemToolbar.CloseOpenSubmenuTools(null);

            if (this.autoHideMenuAgent != null)
                this.autoHideMenuAgent.CloseDropDown(false);

            this.CloseAllOpenSubmenus();
        }

        #endregion //CloseAllPopups

        #region DirtyAllMetrics

        /// <summary>
        /// Invalidates the tab manager, including font metrics, then the ribbon metrics, then each
        /// tab's metrics, so the next layout recalculates everything.
        /// </summary>
        internal void DirtyAllMetrics()
        {
            this.DirtyTabManager(TabManagerChangeType.AllMetrics | TabManagerChangeType.Font);

            this.Metrics.Dirty(RibbonMetricsFlags.AllMetrics);

            for (int i = 0; i < this.Tabs.Count; i++)
            {
                this.Tabs[i].DirtyAllMetrics();
            }
        }

        #endregion //DirtyAllMetrics

        #region DirtyCaptionArea

        internal void DirtyCaptionArea()
        {
            // Only the width available to the quick access toolbar's top area is invalidated;
            // other caption metrics are kept.
            this.Metrics.Dirty(RibbonMetricsFlags.QatTopAreaWidthAvailable);
        }

        #endregion //DirtyCaptionArea

        #region DirtyRibbonCaptionElement

        internal void DirtyRibbonCaptionElement()
        {
            // Returns quietly when no caption area element exists yet.
            UIElement ribCaptionAreaElement = this.GetRibbonElement(typeof(RibbonCaptionAreaUIElement));

            if (ribCaptionAreaElement != null)
                ribCaptionAreaElement.DirtyChildElements(true);
        }

        #endregion //DirtyRibbonCaptionElement        

        #region DisconnectMergedItems

        /// <summary>
        /// Disconnects merged contextual groups and tabs, then each existing menu and toolbar.
        /// Metrics are dirtied at the end so layout reflects the unmerged state.
        /// </summary>
        internal void DisconnectMergedItems()
        {
            this.DisconnectMergedContextualTabGroups();
            this.DisconnectMergedTabs();

            if (this.HasApplicationMenu)
                this.ApplicationMenu.DisconnectMergedItems();

            if (this.HasApplicationMenu2010)
                this.ApplicationMenu2010.DisconnectMergedItems();

            if (this.HasQuickAccessToolbar)
                this.QuickAccessToolbar.DisconnectMergedItems();

            if (this.HasTabItemToolbar)
                this.TabItemToolbar.DisconnectMergedItems();

            this.DirtyAllMetrics();
        } 

        #endregion //DisconnectMergedItems

        #region DisplayFormCaptionToolTip

        /// <summary>
        /// Shows a caption button tooltip. The display-options button uses a localized resource
        /// string. Every other button id is used as a command id in the form's system menu to read
        /// that item's text.
        /// </summary>
        internal void DisplayFormCaptionToolTip(SystemButtonId id)
        {
            // Bail out if the tool tip display style is none
            if (this.ToolbarsManager == null ||
                this.ToolbarsManager.ToolTipDisplayStyle == ToolTipDisplayStyle.None)
                return;

            Form currentForm = this.ToolbarsManager != null
                ? this.ToolbarsManager.DockWithinContainer as Form
                : null;

            // The native system menu needs a window handle, so a form without a created handle
            // shows nothing.
            if (currentForm == null || currentForm.IsHandleCreated == false)
                return;

            string toolTipText = null;

            if (id == SystemButtonId.RibbonDisplayOptions)
            {
                toolTipText = SR.GetString("RibbonDisplayOptions");
            }
            else
            {
                try
                {
                    IntPtr hMenu = NativeWindowMethods.GetSystemMenuApi(currentForm.Handle, false);

                    if (hMenu != IntPtr.Zero)
                    {
                        StringBuilder sb = new StringBuilder(100);

                        // The buffer holds 100 characters. A count of zero means no menu item
                        // matched the id, which leaves the text null and no tooltip is shown.
                        int cch = NativeWindowMethods.GetMenuStringApi(hMenu, (uint)id, ref sb, sb.Capacity, NativeWindowMethods.MF_BYCOMMAND);

                        if (cch > 0)
                        {
                            toolTipText = sb.ToString();

                            // The part after a tab character is cut off and mnemonic markers are
                            // stripped. For example, a menu text of "&Close" followed by a tab and
                            // "Alt+F4" becomes "Close".
                            int tabIndex = toolTipText.IndexOf('\t');

                            if (tabIndex >= 0)
                                toolTipText = toolTipText.Substring(0, tabIndex);

                            toolTipText = Utilities.StripMnemonics(toolTipText);
                        }
                    }
                }
                catch { /* return quietly */ }
            }

            if (toolTipText != null)
                this.toolbarsManager.DisplayToolTip(toolTipText);
        }

        #endregion //DisplayFormCaptionToolTip

        #region GetDirection

        /// <summary>
        /// Maps the four arrow keys to layout directions. Every other key returns the out-of-range
        /// value -1 cast to the enum, which callers have to test for.
        /// </summary>
        internal static RibbonLayoutItemDirection GetDirection(Keys keyCode)
        {
            RibbonLayoutItemDirection layoutDirection = (RibbonLayoutItemDirection)(-1);

            switch (keyCode)
            {
                case Keys.Left:
                    layoutDirection = RibbonLayoutItemDirection.Left;

                    break;
                case Keys.Right:
                    layoutDirection = RibbonLayoutItemDirection.Right;

                    break;
                case Keys.Up:
                    layoutDirection = RibbonLayoutItemDirection.Above;

                    break;
                case Keys.Down:
                    layoutDirection = RibbonLayoutItemDirection.Below;

                    break;
            }

            return layoutDirection;
        }

        #endregion //GetDirection

        #region GetRibbonElement

        /// <summary>
        /// Searches the container's main element for the first descendant of the given type. It
        /// returns null when there is no container or main element.
        /// </summary>
        internal UIElement GetRibbonElement(Type elementType)
        {
            return this.GetRibbonElement(elementType, null);
        }		
        
        internal UIElement GetRibbonElement(Type elementType, object context)
        {
            IUltraControlElement cntrl = this.RibbonContainer;
            ControlUIElementBase mainElement = cntrl != null ? cntrl.MainUIElement : null;

            if (mainElement == null)
                return null;

            // When a context is given, the match must also carry that context.
            if (context != null)
                return (UIElement)mainElement.GetDescendant(elementType, context);

            return (UIElement)mainElement.GetDescendant(elementType);
        }

        #endregion //GetRibbonElement

        #region GetGroupBorderWidths
        
        /// <summary>
        /// Starts from the border widths of the resolved group border style, then adds per-style
        /// padding.
        /// </summary>
        internal UIElementBorderWidths GetGroupBorderWidths()
        {
            UIElementBorderStyle groupBorderStyle = this.GroupBorderStyleResolved;
            UIElementBorderWidths borderWidths = this.CalculateBorderWidths(groupBorderStyle);

			// Rounded4 borders outside flat mode get one extra pixel on the right; every other
			// case adds 1 to both sides.
			if ( groupBorderStyle == UIElementBorderStyle.Rounded4 &&
				 this.ToolbarsManager != null &&
				 false == this.ToolbarsManager.UseFlatModeResolved )
			{
				borderWidths.Left += 1;
				borderWidths.Right += 2;
			}
			else
			{
				borderWidths.Left += 1;
				borderWidths.Right += 1;
			}

            // Style-specific extras. For example, Rounded4 in Scenic style outside flat mode adds
            // 1 on the left, 2 + 4 = 6 on the right and 4 on top, on top of the base widths.
            switch (this.Style)
            {
                case RibbonStyle.Scenic:
                    borderWidths.Right += 4;
                    borderWidths.Top += 4;
                    break;
                case RibbonStyle.Office2010:
                    int separatorPadding;
                    UIElementBorderStyle separatorBorderStyle;
                    // Office2010 reserves the group separator's width on the right; its padding
                    // and border style outputs are not used here.
                    int separatorWidth = RibbonMetrics.GetGroupSeparatorWidthOffice2010(out separatorPadding, out separatorBorderStyle);
                    borderWidths.Right += separatorWidth;
                    borderWidths.Top += 1;
                    break;
                case RibbonStyle.Office2013:
                    borderWidths.Right += 4;
                    borderWidths.Top += 1;
                    break;
            }

            return borderWidths;
        }
        #endregion //GetGroupBorderWidths

        #region GetResolvedFileMenu

        /// <summary>
        /// Picks the menu object that matches the resolved file menu style. None and any other
        /// style give null, so callers must handle null.
        /// </summary>
        internal ApplicationMenuBase GetResolvedFileMenu()
        {
            if (this.FileMenuStyleResolved == FileMenuStyle.ApplicationMenu)
                return this.ApplicationMenu;

            if (this.FileMenuStyleResolved == FileMenuStyle.ApplicationMenu2010)
                return this.ApplicationMenu2010;

            return null;
        }

        #endregion //GetResolvedFileMenu       
        
        #region DrawVS2005Tab

        internal void DrawVS2005Tab(ref UIElementDrawParams drawParams, 
            Color baseColor,
            ITabItem tab)
        {
            // Draws only when the tab manager is a RibbonTabManager; otherwise nothing is drawn.
            RibbonTabManager tm = this.TabManager as RibbonTabManager;

            if (tm != null)
                tm.DrawVS2005Tab(ref drawParams, baseColor, tab);
        }

        #endregion //DrawVS2005Tab

        // BringIntoView methods on Ribbon handle bringing objects into view.
        // This is required if scrolling has occurred
        #region BringIntoView

        internal void BringIntoView(RibbonGroup group)
        {
            // Each overload forwards to the two-argument overload with true as the second
            // argument.
            this.BringIntoView(group, true);
        }

        internal void BringIntoView(ToolBase tool)
        {
            this.BringIntoView(tool, true);
        }

        internal void BringIntoView(RibbonTab tab)
        {
            this.BringIntoView(tab, true);
        }

        #endregion //BringIntoView

		#region GetCaptionAreaButtons

		/// <summary>
		/// Builds the set of caption buttons to draw. It dereferences ToolbarsManager without a
		/// null check, so a manager is required.
		/// </summary>
		internal FormCaptionButtons GetCaptionAreaButtons(bool honorMdiChildActivation, bool isAutoHideState)
		{
			Form form = this.ToolbarsManager.DockWithinContainer as Form;
			FormCaptionButtons supportedButtons = FormCaptionButtons.None;

            // The display-options button is added when auto-hide is allowed and no
            // Office2013-style back stage is open. It is kept even in the early returns below,
            // except the MDI dialog case, which returns None.
            if (this.AllowAutoHideResolved && this.IsOffice2013StyleBackStageOpen == false)
                supportedButtons |= FormCaptionButtons.RibbonDisplayOptions;

            Form maxedMdi = form == null
                 ? null
                 : ToolbarsManagerUtilities.GetMdiParent(form);

            // Window buttons are considered only for a form that is not maximized under the form
            // returned by GetMdiParent.
            if (form != null && (maxedMdi == null || form.WindowState != FormWindowState.Maximized))
            {
                // Only a rounded form without a glass area gets drawn window buttons; other forms
                // get only what was added above.
                if (this.ToolbarsManager.IsFormRounded && !this.ToolbarsManager.HasGlassArea)
                {
                    if (!form.ControlBox)
                    {
                        return supportedButtons;
                    }

                    // The child counts as active when there is no MDI parent, the form is not an
                    // MDI child, or it is the parent's active child.
                    bool isActiveMdiChild = maxedMdi == null || !form.IsMdiChild || maxedMdi.ActiveMdiChild == form;

                    // An inactive MDI child with a dialog or floating dialog border style, when
                    // honorMdiChildActivation is set, shows no caption buttons at all.
                    if (honorMdiChildActivation && !isActiveMdiChild &&
                        (this.ToolbarsManager.CurrentToolbarFormBorderStyle == ToolbarFormBorderStyle.Dialog ||
                        this.ToolbarsManager.CurrentToolbarFormBorderStyle == ToolbarFormBorderStyle.FloatingDialog))
                    {
                        return FormCaptionButtons.None;
                    }

                    supportedButtons |= FormCaptionButtons.Close;

                    // In the auto-hide state only Close, plus display options if added above, is
                    // offered.
                    if (isAutoHideState)
                        return supportedButtons;
                    else
                    {
                        // For example, a normal window with both boxes gets Close, Maximize and
                        // Minimize. A maximized one gets Close, Restore and Minimize, and a
                        // minimized one gets Close, Maximize and Restore.
                        if (form.MaximizeBox || form.MinimizeBox)
                        {
                            // If we are already maximized, add just a restore button
                            if (form.WindowState == FormWindowState.Maximized)
                                supportedButtons |= FormCaptionButtons.Restore;
                            else
                                supportedButtons |= FormCaptionButtons.Maximize;

                            // If we are already minimized, add just a restore button
                            if (form.WindowState == FormWindowState.Minimized)
                                supportedButtons |= FormCaptionButtons.Restore;
                            else
                                supportedButtons |= FormCaptionButtons.Minimize;

                            // With a maximize or minimize box, Help is added only for a sizable
                            // tool window border. Without those boxes, HelpButton alone is enough.
                            if (form.HelpButton && this.ToolbarsManager.CurrentToolbarFormBorderStyle == ToolbarFormBorderStyle.SizableToolWindow)
                                supportedButtons |= FormCaptionButtons.ContextHelp;
                        }
                        else if (form.HelpButton)
                            supportedButtons |= FormCaptionButtons.ContextHelp;
                    }
                }
            }

			return supportedButtons;
		}

				#endregion //GetCaptionAreaButtons
        
        #region GetGroupsThatMatchMnemonic

        /// <summary>
        /// Returns a collection of RibbonGroup(s) with a specified mnemonic.
        /// </summary>
        /// <param name="charCode">Character key to match.</param>
        /// <param name="groupsForThisMnemonic">Collection of RibbonGroup (s) that have a KeyTip that matches the specified mnemonic.</param>
        internal void GetGroupsThatMatchMnemonic(char charCode, List<RibbonGroup> groupsForThisMnemonic)
        {
            //only add groups to collection if visible
            if (this.VisibleResolved)
            {
                // Group matches come only from the selected tab, and only while its tab page is in
                // view. Results are appended to the caller's list, which is not cleared first.
                if (this.IsTabPageInView == false || this.SelectedTab == null)
                    return;

                this.SelectedTab.GetGroupsThatMatchMnemonic(charCode, groupsForThisMnemonic);
            }
        }						        
        #endregion //GetGroupsThatMatchMnemonic

        #region GetTabsThatMatchMnemonic

        /// <summary>
        /// Returns a collection of RibbonTab(s) with a specified mnemonic.
        /// </summary>
        /// <param name="charCode">Character key to match.</param>
        /// <param name="tabsForThisMnemonic">Collection of RibbonTab(s) that have a KeyTip that matches the specified mnemonic.</param>
        internal void GetTabsThatMatchMnemonic(char charCode, List<RibbonTab> tabsForThisMnemonic)
        {
            // KeyTips for Tabs ignore the visible state of ribbon
            // and tab settings so return immediately
            // if we aren't visible at all.
            if (this.VisibleResolved == false || this.tabs == null)
                return;

            // Each visible tab whose mnemonic matches is appended to the caller's list, so calling
            // twice with the same list adds duplicates.
            foreach (RibbonTab tab in this.tabs.VisibleTabs)
            {
                if (tab.IsMnemonic(charCode))
                    tabsForThisMnemonic.Add(tab);
            }
        }
        #endregion //GetTabsThatMatchMnemonic		        
        
        #region GetToolsThatMatchMnemonic

        /// <summary>
        /// Returns a collection of Tools with a specified mnemonic.
        /// </summary>
        /// <param name="charCode">Character key to match.</param>
        /// <param name="toolsForThisMnemonic">Collection of Tools(s) that have a KeyTip that matches the specified mnemonic.</param>
        internal void GetToolsThatMatchMnemonic(char charCode, List<IProcessMnemonic> toolsForThisMnemonic)
        {
            //only add tools to collection if visible
            if (this.VisibleResolved)
            {
                // Like the group search, tools are collected only from the selected tab while its
                // page is in view, and appended to the caller's list.
                if (this.IsTabPageInView == false || this.SelectedTab == null)
                    return;

                this.SelectedTab.GetToolsThatMatchMnemonic(charCode, toolsForThisMnemonic);
            }
        }	
        #endregion //GetToolsThatMatchMnemonic			        
        
        #region GetUniqueKey

        /// <summary>
        /// Appends an increasing number to the default key until the collection has no such key,
        /// starting at 1. For example, with "Tab1" and "Tab2" already present and a default of
        /// "Tab", it returns "Tab3".
        /// </summary>
        internal static string GetUniqueKey(KeyedSubObjectsCollectionBase keyedCollection,
            string defaultKey)
        {
            int id = 1;
            string uniqueKey;

            do
            {
                uniqueKey = defaultKey + id.ToString();
                id++;
            }
            while (keyedCollection.Exists(uniqueKey));

            return uniqueKey;
        } 

        #endregion //GetUniqueKey

        #region HookupAllSubObjects

        /// <summary>
        /// Rewires all sub-objects: tabs, both application menus, the quick access toolbar and the
        /// tab item toolbar. Popup ribbon group tools are then linked back to their groups. Caption
        /// button appearances are given the manager as owner. Finally contextual tabs are verified,
        /// metrics are dirtied and the selected tab is verified, in that order.
        /// </summary>
        internal void HookupAllSubObjects()
        {
            // hook up the tabs first since some tools go in those tab
            //
            for (int i = 0; i < this.Tabs.Count; i++)
            {
                this.Tabs[i].HookupAllSubObjects();
            }

            if (applicationMenu != null)
                applicationMenu.HookupAllSubObjects();
            
            // Make sure we process the ApplicationMenu2010 if it exists
            if (applicationMenu2010 != null)
                applicationMenu2010.HookupAllSubObjects();

            if (this.quickAccessToolbar != null)
                this.quickAccessToolbar.HookupAllSubObjects();

            if (null != this.tabItemToolbar)
                this.tabItemToolbar.HookupTools();

            // Hookup Popup Groups
            UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

            if (toolbarsManager != null)
            {
                ToolsCollectionBase tools = toolbarsManager.Tools;
                
                // Walks the manager's tools backward. Only PopupRibbonGroupTools with no
                // underlying group are processed.
                for (int i = tools.Count - 1; i >= 0; i--)
                {
                    PopupRibbonGroupTool popupRGT = tools[i] as PopupRibbonGroupTool;

                    // If this tool doesn't have an underlying group hooked up then
                    // we need to hook it up.
                    if (popupRGT != null 
                        && popupRGT.UnderlyingGroup == null)
                    {
                        // Iterate through all visible and invisible tabs since we need to hook up the group.
                        for (int j = 0; j < this.Tabs.Count; j++)
                        {
                            RibbonTab tab = Tabs[j];

                            for (int k = 0; k < tab.Groups.Count; k++)
                            {
                                RibbonGroup group = tab.Groups[k];

                                if (group.GetPopupGroupKey() == popupRGT.Key)
                                    group.HookUpDeserializedPopupGroup(popupRGT);
                            }
                        }
                    }
                }
            }

            // Appearance collections are given their owner only if they already exist, so none is
            // created here.
            if (this.HasCaptionButtonsAppearances)
                this.CaptionButtonsAppearances.InitializeOwner(this.ToolbarsManager);

            if (this.HasDefaultCaptionButtonsAppearances)
                this.DefaultCaptionButtonsAppearances.InitializeOwner(this.ToolbarsManager);

            if (this.HasMaximizedMdiChildFormCaptionButtonsAppearances)
                this.MaximizedMdiChildFormCaptionButtonsAppearances.InitializeOwner(this.ToolbarsManager);

            this.VerifyContextualTabs();

            this.DirtyAllMetrics();

            // The selected tab is verified last, after contextual tabs and metrics have been
            // refreshed.
            this.VerifySelectedTab();
        } 

        #endregion //HookupAllSubObjects

        #endregion //Internal Methods		
	}
	#endregion //Ribbon Class
}
