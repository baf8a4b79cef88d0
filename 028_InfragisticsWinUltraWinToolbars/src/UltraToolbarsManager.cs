/*
 * Declares the toolbars manager component's default field values and constructors, and routes
 * events from its tools, toolbars and ribbon to subscribers. A caller passes an event id and its
 * args to FireEvent. For args that carry a tool, FireEvent drops events from special or merge
 * tools and from tools without a manager. It hands an event whose tool belongs to the active MDI
 * child's manager over to that manager. Otherwise it asks the event manager for permission and
 * dispatches to a protected virtual raiser inside an in-progress count. Each raiser rejects null
 * args, then invokes the delegate stored under its key in the component's Events list.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    using Infragistics.Win;
    using Infragistics.Win.Layout;
    using Infragistics.Win.Misc;
    using Infragistics.Win.Notifications;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinStatusBar;
    using Infragistics.Win.UltraWinTabControl;
    using Infragistics.Win.UltraWinToolTip;
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Configuration;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Security.Permissions;
    using System.Windows.Forms;
    using UltraLicenseAttribute = Infragistics.Shared.UltraLicenseAttribute;

    [LicenseProvider(typeof(UltraLicenseProvider)), UltraLicense("UltraToolbarsManager"), ToolboxBitmap(typeof(UltraToolbarsManager), "ToolboxBitmaps.CLR2.UltraToolbarsManager.png"), ToolboxItemFilter("System.Windows.Forms", ToolboxItemFilterType.Allow), Designer("Infragistics.Win.UltraWinToolbars.Design.UltraToolbarsManagerDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb"), DefaultEvent("ToolClick"), DefaultProperty("DockWithinContainer"), PropertyTab(typeof(Infragistics.Win.UltraWinToolbars.Design.SelectedObjectPropertyTab), PropertyTabScope.Component), ProvideProperty("ContextMenuUltra", typeof(Component)), LocalizedDescription("LD_UltraToolbarsManager"), DesignerSerializer("Infragistics.Win.UltraWinToolbars.UltraToolbarsManagerCodeDomSerializer, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public partial class UltraToolbarsManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, IToolsCollectionOwner, IExtenderProvider, IMessageFilter, IImageListProvider, IPopupItemProvider, IToolbarsManager, ICodeDomSerializableEX, ICodeDomSerializable, IValidatorClient, IPersistComponentSettings, IHandleUserPreferenceChanged, INotificationBadgeSettingsOwner
    {
        /// <summary>
        /// Holds a window handle and starts at IntPtr.Zero, the value that marks no handle in Win32
        /// interop.
        /// </summary>
        private IntPtr cachedParentMenu = IntPtr.Zero;
        /// <summary>
        /// Fixed at 140 slots; any index from 0 to 139 is valid and anything larger throws
        /// IndexOutOfRangeException.
        /// </summary>
        private System.Drawing.Image[] cachedBitmaps = new System.Drawing.Image[140];
        /// <summary>
        /// Also sized at 140 slots, so an index that is valid in the image array is valid here too.
        /// </summary>
        private Stream[] cachedBitmapStreams = new Stream[140];
        private bool showQuickCustomizeButton = true;
        private bool showToolTips = true;
        private bool hideNonRecentlyUsedItems = true;
        private bool allowToolbarCaptureRelease = true;
        private bool showFontNamesInFont = true;
        private bool menuAnimationEnabled = true;
        private bool mdiMergeable = true;
        /// <summary>
        /// Written in hexadecimal; the literal equals 5000.
        /// </summary>
        private int showFullMenusDelay = 0x1388;
        private Size imageSizeLarge = DefaultImageSizeLarge;
        private Size imageSizeSmall = DefaultImageSizeSmall;
        /// <summary>
        /// These four points start as Point.Empty (0,0) and hold the coordinates for a toolbar
        /// being captured or dragged between mouse messages.
        /// </summary>
        private Point toolbarCapturePoint = Point.Empty;
        private Point originalCapturePoint = Point.Empty;
        private Point toolbarDragOffset = Point.Empty;
        private Point toolbarLastDragPoint = Point.Empty;
        /// <summary>
        /// Four slots, indexed 0 to 3; the array is created empty, so each element is null until it
        /// is assigned.
        /// </summary>
        private UltraToolbarsDockArea[] dockAreas = new UltraToolbarsDockArea[4];
        private System.Drawing.Color imageTransparentColor = System.Drawing.Color.Empty;
        /// <summary>
        /// Seeded with the current millisecond, so the seed is always in the range 0 to 999; two
        /// managers seeded with the same millisecond value produce the same sequence.
        /// </summary>
        private Random randomNumber = new Random(DateTime.Now.Millisecond);
        /// <summary>
        /// Tearaway drag state: the capture point, the offset, and a threshold rectangle that
        /// starts as Rectangle.Empty.
        /// </summary>
        private Point tearawayCapturePoint = Point.Empty;
        private Point tearawayDragOffset = Point.Empty;
        private Rectangle tearawayDragThreshholdRect = Rectangle.Empty;
        /// <summary>
        /// Starts true, marking that a tearaway drag has not yet begun.
        /// </summary>
        private bool tearawayDragIsPending = true;
        /// <summary>
        /// Tool drag and resize state follows the same pattern as the toolbar and tearaway fields:
        /// an empty point or rectangle, plus a pending flag that starts true.
        /// </summary>
        private Point toolCapturePoint = Point.Empty;
        private bool toolDragIsPending = true;
        private Rectangle toolResizeLastRect = Rectangle.Empty;
        private Rectangle toolResizeInitialRect = Rectangle.Empty;
        /// <summary>
        /// Starts at -1 rather than 0, the same starting value as the dock-row position below.
        /// </summary>
        private int cachedToolsVersion = -1;
        private int holdToolbarTargetPositionInDockRow = -1;
        private int designerFlags = 1;
        private RuntimeCustomizationOptions runtimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.All;
        /// <summary>
        /// Starts true, so the toolbar drag-start notification is still outstanding when a drag
        /// begins.
        /// </summary>
        private bool waitingToSendToolbarDragStart = true;
        private string settingsKey = "";
        /// <summary>
        /// Starts at -1, as does the cached tools version above.
        /// </summary>
        private int lastGlassExtensionHeight = -1;
        private IntPtr lastRestoredParentMenu = IntPtr.Zero;
        private FormDisplayStyle currentFormDisplayStyle = FormDisplayStyle.AllowAppearanceChanges;
        private Size newToolbarButtonSize = Size.Empty;
        private Size showRibbonButtonSize = Size.Empty;
        private Size newRibbonGroupButtonSize = Size.Empty;
        private Size designMiniToolbarButtonSize = Size.Empty;
        private Size toggleOffice2007UICompatibiltySize = Size.Empty;
        private ToolbarTransitionAreas transitionAreas = ToolbarTransitionAreas.Default;
        private bool autoGenerateKeyTips = true;
        private bool office2007UICompatibility = true;
        private bool isInitialGlassExtension = true;
        private bool isEnabled = true;
        private bool isGlassSupported = true;
        private Size imageSizeTouchLarge = DefaultImageSizeTouchLarge;
        private Size imageSizeTouchSmall = DefaultImageSizeTouchSmall;
        /// <summary>
        /// The resolved touch image sizes start as Size.Empty, unlike the touch image size fields
        /// above, which start from their static defaults.
        /// </summary>
        private Size resolvedImageTouchSizeLarge = Size.Empty;
        private Size resolvedImageTouchSizeSmall = Size.Empty;
        private MultiMonitorDropDownBehavior multiMonitorDropDownBehavior = Infragistics.Win.UltraWinToolbars.MultiMonitorDropDownBehavior.Default;
        /// <summary>
        /// Starts true, so the cached resolved style is marked dirty from the outset.
        /// </summary>
        private bool cachedResolvedStyleDirty = true;
        private IntPtr hookHandle = IntPtr.Zero;

        /// <summary>
        /// Validates the license, runs Initialize, then subscribes to three static change
        /// notifications; the theme change goes to OnThemeChanged, and both color scheme events go
        /// to one shared handler.
        /// </summary>
        public UltraToolbarsManager()
        {
            // Only FileNotFoundException is swallowed, and construction then continues with the
            // license field unassigned by this call; any other exception from Validate propagates
            // out of the constructor.
            try
            {
                // The `as` cast yields null when Validate returns a license that is not an
                // UltraLicense.
                this.license = LicenseManager.Validate(typeof(UltraToolbarsManager), this) as UltraLicense;
            }
            catch (FileNotFoundException)
            {
            }
            // Initialize runs before the static subscriptions, so no theme or color-scheme
            // callback can reach this instance while it is still being set up.
            this.Initialize();
            // These are static events, so they keep a reference to this instance and keep it
            // reachable until the handlers are removed.
            XPThemes.ThemeChanged += new EventHandler(this.OnThemeChanged);
            Office2007ColorSchemeChangedNotifier.ColorSchemeChanged += new EventHandler(this.OnOffice2007ColorSchemeChanged);
            WindowsVistaColorTable.ColorSchemeChanged += new EventHandler(this.OnOffice2007ColorSchemeChanged);
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so license validation, Initialize and the
        /// static subscriptions all finish before the component is added to the container.
        /// </summary>
        public UltraToolbarsManager(IContainer container) : this()
        {
            this.container = container;
            // A null container is accepted; the component is then simply not added to any
            // container.
            if (this.container != null)
            {
                this.container.Add(this);
            }
        }
        /// <summary>
        /// Central dispatcher for every id in ToolbarEventIds. It filters events by the tool they
        /// carry, forwards some to the active MDI child's manager, and guards each raise with the
        /// event manager. The outer finally always runs, including after an early return. For
        /// ToolClick it closes the quick-customize menu that was open at entry, clears ribbon
        /// focus, exits hotkey mode and closes an open ribbon tab popup, even when no event was
        /// raised.
        /// </summary>
        internal void FireEvent(ToolbarEventIds id, EventArgs e)
        {
            PopupToolBase quickCustomizeTool = null;
            // The open quick-customize tool is captured before any handler runs, so the finally
            // block closes the menu that was open when the click began even if a handler changes
            // which toolbar holds capture.
            if ((id == ToolbarEventIds.ToolClick) && ((this.ToolbarWithCapture != null) && ((this.ToolbarWithCapture.QuickCustomizeTool != null) && this.ToolbarWithCapture.QuickCustomizeTool.IsOpen)))
            {
                quickCustomizeTool = this.ToolbarWithCapture.QuickCustomizeTool;
            }
            try
            {
                ToolBase tool = null;
                // Starts true and becomes false only when the args are none of the four
                // tool-carrying types; args such as RibbonTabEventArgs or plain EventArgs then
                // skip the tool checks below entirely.
                bool flag = true;
                if (e is CancelableToolEventArgs)
                {
                    tool = ((CancelableToolEventArgs) e).Tool;
                }
                else if (e is ToolEventArgs)
                {
                    tool = ((ToolEventArgs) e).Tool;
                }
                else if (e is ToolKeyEventArgs)
                {
                    tool = ((ToolKeyEventArgs) e).Tool;
                }
                else if (e is ToolKeyPressEventArgs)
                {
                    tool = ((ToolKeyPressEventArgs) e).Tool;
                }
                else
                {
                    flag = false;
                }
                if (flag)
                {
                    // A tool-carrying event is dropped when its tool is null, when the tool is a
                    // special tool, or when it has no manager; AfterToolDragEnd is exempt from the
                    // no-manager test, so a drag end can still be raised for a tool that no longer
                    // belongs to any manager.
                    if (((tool == null) || ((tool.ToolbarsManager == null) && (id != ToolbarEventIds.AfterToolDragEnd))) || tool.IsSpecialTool)
                    {
                        return;
                    }
                    // Events from MDI merge tools are dropped here, whichever manager owns them.
                    if (tool.IsMdiMergeTool)
                    {
                        return;
                    }
                    // A tool owned by another manager is forwarded only when that manager is this
                    // one's active MDI child manager; otherwise the event is dropped. For example,
                    // a click on a tool of the active child raises ToolClick on the child's
                    // manager, then the child's finally block runs and this manager's finally
                    // block runs as well.
                    if ((tool.ToolbarsManager != this) && (id != ToolbarEventIds.AfterToolDragEnd))
                    {
                        if (this.ActiveMdiChildManager != tool.ToolbarsManager)
                        {
                            return;
                        }
                        tool.ToolbarsManager.FireEvent(id, e);
                        return;
                    }
                }
                // If the event manager refuses this id, nothing is raised and the in-progress
                // count is not touched.
                if (!this.EventManager.CanFireEvent(id))
                {
                    return;
                }
                // Guards against an integer cast to ToolbarEventIds that has no named member; such
                // an id raises nothing and never touches the in-progress count.
                if (Enum.IsDefined(typeof(ToolbarEventIds), id))
                {
                    // The increment is paired with the decrement in the inner finally, so the
                    // in-progress count for this id stays balanced even when a subscriber throws.
                    this.EventManager.IncrementInProgress(id);
                    try
                    {
                        // Each case converts the args with `as`, so an args object of the wrong
                        // type arrives as null, and the raiser shown below then throws
                        // ArgumentException. For example, passing a plain ToolEventArgs for
                        // AfterToolCloseup gives null, and OnAfterToolCloseup throws.
                        switch (id)
                        {
                            case ToolbarEventIds.AfterToolDeactivate:
                                this.OnAfterToolDeactivate(e as ToolEventArgs);
                                return;

                            case ToolbarEventIds.AfterToolActivate:
                                this.OnAfterToolActivate(e as ToolEventArgs);
                                return;

                            case ToolbarEventIds.AfterToolCloseup:
                                this.OnAfterToolCloseup(e as ToolDropdownEventArgs);
                                return;

                            case ToolbarEventIds.AfterToolDropdown:
                                this.OnAfterToolDropdown(e as ToolDropdownEventArgs);
                                return;

                            case ToolbarEventIds.AfterToolbarReset:
                                this.OnAfterToolbarReset(e as ToolbarEventArgs);
                                return;

                            case ToolbarEventIds.AfterComponentReset:
                                this.OnAfterComponentReset(e);
                                return;

                            case ToolbarEventIds.AfterCustomizeDialogClosed:
                                this.OnAfterCustomizeDialogClosed(e);
                                return;

                            case ToolbarEventIds.BeforeComponentReset:
                                this.OnBeforeComponentReset(e as CancelEventArgs);
                                return;

                            case ToolbarEventIds.BeforeDisplayCustomizeDialog:
                                this.OnBeforeDisplayCustomizeDialog(e as BeforeDisplayCustomizeDialogEventArgs);
                                return;

                            case ToolbarEventIds.BeforeDisplayMoreItemsDialog:
                                this.OnBeforeDisplayMoreItemsDialog(e as CancelableToolEventArgs);
                                return;

                            case ToolbarEventIds.BeforeToolActivate:
                                this.OnBeforeToolActivate(e as CancelableToolEventArgs);
                                return;

                            case ToolbarEventIds.BeforeToolbarListDropdown:
                                this.OnBeforeToolbarListDropdown(e as BeforeToolbarListDropdownEventArgs);
                                return;

                            case ToolbarEventIds.BeforeToolbarReset:
                                this.OnBeforeToolbarReset(e as CancelableToolbarEventArgs);
                                return;

                            case ToolbarEventIds.BeforeToolDropdown:
                                this.OnBeforeToolDropdown(e as BeforeToolDropdownEventArgs);
                                return;

                            // The mouse enter and leave ids are raised by the base class's own
                            // methods rather than by a raiser in this class.
                            case ToolbarEventIds.MouseEnterElement:
                                base.OnMouseEnterElement(e as UIElementEventArgs);
                                return;

                            case ToolbarEventIds.MouseLeaveElement:
                                base.OnMouseLeaveElement(e as UIElementEventArgs);
                                return;

                            case ToolbarEventIds.TearawayToolbarCreated:
                                this.OnTearawayToolbarCreated(e as TearawayToolbarCreatedEventArgs);
                                return;

                            case ToolbarEventIds.ToolbarModified:
                                this.OnToolbarModified(e as ToolbarModifiedEventArgs);
                                return;

                            case ToolbarEventIds.ToolClick:
                                this.OnToolClick(e as ToolClickEventArgs);
                                return;

                            case ToolbarEventIds.ToolDoubleClick:
                                this.OnToolDoubleClick(e as ToolEventArgs);
                                return;

                            case ToolbarEventIds.ToolKeyDown:
                                this.OnToolKeyDown(e as ToolKeyEventArgs);
                                return;

                            case ToolbarEventIds.ToolKeyPress:
                                this.OnToolKeyPress(e as ToolKeyPressEventArgs);
                                return;

                            case ToolbarEventIds.ToolKeyUp:
                                this.OnToolKeyUp(e as ToolKeyEventArgs);
                                return;

                            case ToolbarEventIds.ToolValueChanged:
                                this.OnToolValueChanged(e as ToolEventArgs);
                                return;

                            case ToolbarEventIds.BeforeTaskPaneToolSelected:
                                this.OnBeforeTaskPaneToolSelected(e as BeforeTaskPaneToolSelectedEventArgs);
                                return;

                            case ToolbarEventIds.AfterTaskPaneToolSelected:
                                this.OnAfterTaskPaneToolSelected(e as TaskPaneToolbarEventArgs);
                                return;

                            case ToolbarEventIds.TaskPaneToolResize:
                                this.OnTaskPaneToolResize(e as TaskPaneToolResizeEventArgs);
                                return;

                            case ToolbarEventIds.AfterToolDragEnd:
                                this.OnAfterToolDragEnd(e as AfterToolDragEventArgs);
                                return;

                            case ToolbarEventIds.BeforeToolDragBegin:
                                this.OnBeforeToolDragBegin(e as CancelableToolEventArgs);
                                return;

                            case ToolbarEventIds.BeforeShortcutKeyProcessed:
                                this.OnBeforeShortcutKeyProcessed(e as BeforeShortcutKeyProcessedEventArgs);
                                return;

                            case ToolbarEventIds.BeforeToolExitEditMode:
                                this.OnBeforeToolExitEditMode(e as BeforeToolExitEditModeEventArgs);
                                return;

                            case ToolbarEventIds.BeforeToolEnterEditMode:
                                this.OnBeforeToolEnterEditMode(e as BeforeToolEnterEditModeEventArgs);
                                return;

                            case ToolbarEventIds.AfterToolExitEditMode:
                                this.OnAfterToolExitEditMode(e as AfterToolExitEditModeEventArgs);
                                return;

                            case ToolbarEventIds.AfterToolEnterEditMode:
                                this.OnAfterToolEnterEditMode(e as AfterToolEnterEditModeEventArgs);
                                return;

                            case ToolbarEventIds.ToolEditError:
                                this.OnToolEditError(e as ToolEditErrorEventArgs);
                                return;

                            case ToolbarEventIds.BeforeRibbonTabSelected:
                                this.OnBeforeRibbonTabSelected(e as BeforeRibbonTabSelectedEventArgs);
                                return;

                            case ToolbarEventIds.AfterRibbonTabSelected:
                                this.OnAfterRibbonTabSelected(e as RibbonTabEventArgs);
                                return;

                            case ToolbarEventIds.GalleryToolActiveItemChange:
                                this.OnGalleryToolActiveItemChange(e as GalleryToolItemEventArgs);
                                return;

                            case ToolbarEventIds.GalleryToolFilterChange:
                                this.OnGalleryToolFilterChange(e as GalleryToolFilterChangeEventArgs);
                                return;

                            case ToolbarEventIds.GalleryToolItemClick:
                                this.OnGalleryToolItemClick(e as GalleryToolItemEventArgs);
                                return;

                            case ToolbarEventIds.AfterApplicationMenuCloseUp:
                                this.OnAfterApplicationMenuCloseUp(e);
                                return;

                            case ToolbarEventIds.AfterApplicationMenuDropDown:
                                this.OnAfterApplicationMenuDropDown(e);
                                return;

                            case ToolbarEventIds.BeforeApplicationMenuDropDown:
                                this.OnBeforeApplicationMenuDropDown(e as CancelEventArgs);
                                return;

                            case ToolbarEventIds.QuickAccessToolbarModified:
                                this.OnQuickAccessToolbarModified(e as QuickAccessToolbarModifiedEventArgs);
                                return;

                            case ToolbarEventIds.AfterRibbonGroupCloseUp:
                                this.OnAfterRibbonGroupCloseUp(e as RibbonGroupEventArgs);
                                return;

                            case ToolbarEventIds.AfterRibbonGroupDropDown:
                                this.OnAfterRibbonGroupDropDown(e as RibbonGroupEventArgs);
                                return;

                            case ToolbarEventIds.BeforeRibbonGroupDropDown:
                                this.OnBeforeRibbonGroupDropDown(e as BeforeRibbonGroupDropDownEventArgs);
                                return;

                            case ToolbarEventIds.AfterRibbonTabCloseUp:
                                this.OnAfterRibbonTabCloseUp(e as RibbonTabEventArgs);
                                return;

                            case ToolbarEventIds.AfterRibbonTabDropDown:
                                this.OnAfterRibbonTabDropDown(e as RibbonTabEventArgs);
                                return;

                            case ToolbarEventIds.BeforeRibbonTabDropDown:
                                this.OnBeforeRibbonTabDropDown(e as BeforeRibbonTabDropDownEventArgs);
                                return;

                            case ToolbarEventIds.AfterMiniToolbarHidden:
                                this.OnAfterMiniToolbarHidden(e as AfterMiniToolbarHiddenEventArgs);
                                return;

                            case ToolbarEventIds.AfterMiniToolbarShown:
                                this.OnAfterMiniToolbarShown(e as AfterMiniToolbarShownEventArgs);
                                return;

                            case ToolbarEventIds.BeforeMiniToolbarShown:
                                this.OnBeforeMiniToolbarShown(e as BeforeMiniToolbarShownEventArgs);
                                return;

                            case ToolbarEventIds.AfterNavigation:
                                this.OnAfterNavigation(e as AfterNavigationEventArgs);
                                return;

                            case ToolbarEventIds.BeforeNavigation:
                                this.OnBeforeNavigation(e as BeforeNavigationEventArgs);
                                return;

                            case ToolbarEventIds.AfterApplicationMenu2010Displayed:
                                this.OnAfterApplicationMenu2010Displayed(e);
                                return;

                            case ToolbarEventIds.AfterApplicationMenu2010Closed:
                                this.OnAfterApplicationMenu2010Closed(e);
                                return;

                            case ToolbarEventIds.BeforeApplicationMenu2010Displayed:
                                this.OnBeforeApplicationMenu2010Displayed(e as BeforeApplicationMenu2010DisplayedEventArgs);
                                return;

                            case ToolbarEventIds.BeforeApplicationMenu2010Closed:
                                this.OnBeforeApplicationMenu2010Closed(e as BeforeApplicationMenu2010ClosedEventArgs);
                                return;

                            case ToolbarEventIds.BeforeRibbonCustomizationDialogDisplayed:
                                this.OnBeforeRibbonCustomizationDialogDisplayed(e as BeforeRibbonCustomizationDialogDisplayedEventArgs);
                                return;

                            case ToolbarEventIds.AfterRibbonCustomizationDialogClosed:
                                this.OnAfterRibbonCustomizationDialogClosed(e as AfterRibbonCustomizationDialogClosedEventArgs);
                                return;

                            case ToolbarEventIds.LoadHelperComplete:
                                this.OnLoadHelperComplete(e);
                                return;

                            case ToolbarEventIds.Restored:
                                this.OnRestored(e);
                                return;

                            case ToolbarEventIds.AfterAutoHideRibbonCloseUp:
                                this.OnAfterAutoHideRibbonCloseUp(e);
                                return;

                            case ToolbarEventIds.AfterAutoHideRibbonDropDown:
                                this.OnAfterAutoHideRibbonDropDown(e);
                                return;

                            case ToolbarEventIds.BeforeAutoHideRibbonDropDown:
                                this.OnBeforeAutoHideRibbonDropDown(e as CancelEventArgs);
                                return;
                        }
                        // A defined id that has no case here falls through to this return; the
                        // count is still incremented and decremented, but nothing is raised.
                        return;
                    }
                    finally
                    {
                        this.EventManager.DecrementInProgress(id);
                    }
                }
            }
            finally
            {
                // The captured tool is checked for disposal first, because a click handler may
                // have disposed it while the event was running.
                if ((quickCustomizeTool != null) && (!((DisposableObject) quickCustomizeTool).Disposed && (quickCustomizeTool.MenuAgent != null)))
                {
                    quickCustomizeTool.MenuAgent.CloseDropDown(false);
                }
                // This cleanup runs for every ToolClick that reached FireEvent, including clicks
                // that were filtered out or that the event manager refused.
                if (id == ToolbarEventIds.ToolClick)
                {
                    this.ClearRibbonItemWithFocus();
                    this.ExitHotkeyMode();
                    // The tab popup is closed only when a ribbon exists and reports its tab popup
                    // as open.
                    if ((this.ribbon != null) && this.ribbon.IsTabPopupOpen)
                    {
                        this.ribbon.TabMenuAgent.CloseDropDown(false);
                    }
                }
            }
        }

        /// <summary>
        /// Every raiser from here on follows one pattern: null args throw ArgumentException with a
        /// localized message, and the delegate is then read from the Events list by its key. A null
        /// delegate means no subscribers, and the raiser then does nothing more. Because each
        /// raiser is protected virtual, an override that does not call the base method stops
        /// subscribers from being notified, and for the tool events it also skips the tool's own
        /// callback.
        /// </summary>
        protected virtual void OnAfterAutoHideRibbonCloseUp(EventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));
            }
            // The Events list returns null when no handler was ever added under this key, which is
            // why the null check follows.
            EventHandler handler = (EventHandler) base.Events[EVENT_AFTERAUTOHIDERIBBONCLOSEUP];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnAfterAutoHideRibbonDropDown(EventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));
            }
            EventHandler handler = (EventHandler) base.Events[EVENT_AFTERAUTOHIDERIBBONDROPDOWN];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Raised after a component reset, and paired with OnBeforeComponentReset, which carries
        /// cancelable args.
        /// </summary>
        protected virtual void OnAfterComponentReset(EventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));
            }
            EventHandler handler = (EventHandler) base.Events[EVENT_AFTERCOMPONENTRESET];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnAfterCustomizeDialogClosed(EventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));
            }
            EventHandler handler = (EventHandler) base.Events[EVENT_AFTERCUSTOMIZEDIALOGCLOSED];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Reads its handler from the EVENT_AFTERFILEMENUCLOSEUP key, so subscribers registered
        /// under that key receive the application menu close-up.
        /// </summary>
        protected virtual void OnAfterApplicationMenuCloseUp(EventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));
            }
            EventHandler handler = (EventHandler) base.Events[EVENT_AFTERFILEMENUCLOSEUP];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Likewise reads EVENT_AFTERFILEMENUDROPDOWN for the application menu drop-down.
        /// </summary>
        protected virtual void OnAfterApplicationMenuDropDown(EventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));
            }
            EventHandler handler = (EventHandler) base.Events[EVENT_AFTERFILEMENUDROPDOWN];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// The mini toolbar raisers use their own typed delegates, and the cast from the Events
        /// entry must match the delegate type stored under each key.
        /// </summary>
        protected virtual void OnAfterMiniToolbarHidden(AfterMiniToolbarHiddenEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));
            }
            AfterMiniToolbarHiddenEventHandler handler = (AfterMiniToolbarHiddenEventHandler) base.Events[EVENT_AFTERMINITOOLBARHIDDEN];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnAfterMiniToolbarShown(AfterMiniToolbarShownEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));
            }
            AfterMiniToolbarShownEventHandler handler = (AfterMiniToolbarShownEventHandler) base.Events[EVENT_AFTERMINITOOLBARSHOWN];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Navigation raisers follow the same pattern, with AfterNavigationEventHandler as the
        /// delegate type.
        /// </summary>
        protected virtual void OnAfterNavigation(AfterNavigationEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));
            }
            AfterNavigationEventHandler handler = (AfterNavigationEventHandler) base.Events[EVENT_AFTERNAVIGATION];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// The ribbon group and ribbon tab raisers below only notify subscribers; unlike the tool
        /// raisers, they make no callback on the item afterwards.
        /// </summary>
        protected virtual void OnAfterRibbonGroupCloseUp(RibbonGroupEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));
            }
            RibbonGroupEventHandler handler = (RibbonGroupEventHandler) base.Events[EVENT_AFTERRIBBONGROUPCLOSEUP];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnAfterRibbonGroupDropDown(RibbonGroupEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));
            }
            RibbonGroupEventHandler handler = (RibbonGroupEventHandler) base.Events[EVENT_AFTERRIBBONGROUPDROPDOWN];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnAfterRibbonTabCloseUp(RibbonTabEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));
            }
            RibbonTabEventHandler handler = (RibbonTabEventHandler) base.Events[EVENT_AFTERRIBBONTABCLOSEUP];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnAfterRibbonTabDropDown(RibbonTabEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));
            }
            RibbonTabEventHandler handler = (RibbonTabEventHandler) base.Events[EVENT_AFTERRIBBONTABDROPDOWN];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Raised for AfterRibbonTabSelected; it shares RibbonTabEventArgs with the tab close-up
        /// and drop-down raisers above.
        /// </summary>
        protected virtual void OnAfterRibbonTabSelected(RibbonTabEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));
            }
            RibbonTabEventHandler handler = (RibbonTabEventHandler) base.Events[EVENT_AFTERRIBBONTABSELECTED];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// The task pane selection is reported only to subscribers; there is no follow-up call on
        /// the tool.
        /// </summary>
        protected virtual void OnAfterTaskPaneToolSelected(TaskPaneToolbarEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));
            }
            TaskPaneToolbarEventHandler handler = (TaskPaneToolbarEventHandler) base.Events[EVENT_AFTERTASKPANETOOLSELECTED];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Subscribers run first and the tool's own OnAfterToolActivate runs afterwards, so a
        /// subscriber that throws prevents the tool's callback. The FireEvent filters ensure the
        /// tool is not null when the event is raised from there.
        /// </summary>
        protected virtual void OnAfterToolActivate(ToolEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));
            }
            ToolEventHandler handler = (ToolEventHandler) base.Events[EVENT_AFTERTOOLACTIVATE];
            if (handler != null)
            {
                handler(this, e);
            }
            e.Tool.OnAfterToolActivate(e);
        }

        /// <summary>
        /// Subscribers run first, then the tool's own close-up callback. After a root tool closes
        /// up, HideNonRecentlyUsedItems is set back to true through its property.
        /// </summary>
        protected virtual void OnAfterToolCloseup(ToolDropdownEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));
            }
            ToolDropdownEventHandler handler = (ToolDropdownEventHandler) base.Events[EVENT_AFTERTOOLCLOSEUP];
            if (handler != null)
            {
                handler(this, e);
            }
            e.Tool.OnAfterToolCloseup(e);
            if ((e.Tool != null) && e.Tool.IsRootTool)
            {
                this.HideNonRecentlyUsedItems = true;
            }
        }

        /// <summary>
        /// Same order as activation: subscribers first, then the tool's own deactivate callback.
        /// </summary>
        protected virtual void OnAfterToolDeactivate(ToolEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));
            }
            ToolEventHandler handler = (ToolEventHandler) base.Events[EVENT_AFTERTOOLDEACTIVATE];
            if (handler != null)
            {
                handler(this, e);
            }
            e.Tool.OnAfterToolDeactivate(e);
        }

        /// <summary>
        /// Only subscribers are notified, with no call back into the tool. This matches FireEvent
        /// letting drag-end events through for tools that have no manager.
        /// </summary>
        protected virtual void OnAfterToolDragEnd(AfterToolDragEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));
            }
            AfterToolDragEventHandler handler = (AfterToolDragEventHandler) base.Events[EVENT_AFTERTOOLDRAGEND];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Subscribers first, then the tool's drop-down callback; the close-up raiser above is the
        /// matching event, and it also resets HideNonRecentlyUsedItems.
        /// </summary>
        protected virtual void OnAfterToolDropdown(ToolDropdownEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));
            }
            ToolDropdownEventHandler handler = (ToolDropdownEventHandler) base.Events[EVENT_AFTERTOOLDROPDOWN];
            if (handler != null)
            {
                handler(this, e);
            }
            e.Tool.OnAfterToolDropdown(e);
        }

        /// <summary>
        /// The edit-mode raisers call back into the tool after subscribers, in the same order as
        /// the activate and drop-down raisers.
        /// </summary>
        protected virtual void OnAfterToolEnterEditMode(AfterToolEnterEditModeEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));
            }
            AfterToolEnterEditModeEventHandler handler = (AfterToolEnterEditModeEventHandler) base.Events[EVENT_AFTERTOOLENTEREDITMODE];
            if (handler != null)
            {
                handler(this, e);
            }
            e.Tool.OnAfterToolEnterEditMode(e);
        }

        /// <summary>
        /// The exit callback on the tool runs only after every subscriber has returned.
        /// </summary>
        protected virtual void OnAfterToolExitEditMode(AfterToolExitEditModeEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));
            }
            AfterToolExitEditModeEventHandler handler = (AfterToolExitEditModeEventHandler) base.Events[EVENT_AFTERTOOLEXITEDITMODE];
            if (handler != null)
            {
                handler(this, e);
            }
            e.Tool.OnAfterToolExitEditMode(e);
        }

        /// <summary>
        /// Toolbar reset notifications go to subscribers only; ToolbarEventArgs carries a toolbar
        /// rather than a tool, so FireEvent applies none of its tool filters to it.
        /// </summary>
        protected virtual void OnAfterToolbarReset(ToolbarEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));
            }
            ToolbarEventHandler handler = (ToolbarEventHandler) base.Events[EVENT_AFTERTOOLBARRESET];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// The args are a CancelEventArgs, so any subscriber can set Cancel to true, and whoever
        /// started the reset reads that flag after this method returns. Subscribers share one args
        /// object, so a later subscriber can overwrite a value set by an earlier one.
        /// </summary>
        protected virtual void OnBeforeComponentReset(CancelEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));
            }
            CancelEventHandler handler = (CancelEventHandler) base.Events[EVENT_BEFORECOMPONENTRESET];
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
