/*
 * Keeps the explorer bar's navigation pane expanded or collapsed state, its width and its flyout
 * popup in step with each other. ExpandNavigationPane raises cancelable expanding and collapsing
 * events, applies the new state and width, and then moves a control-container group's container
 * between the bar and the flyout through VerifyContainerControl. OnExplorerBarSizeChanged lets a
 * resize across the expansion threshold switch the state, and it records the last expanded width,
 * which also becomes the flyout width. The flyout opens through DropDownManager with a close-up
 * handler, and every way of closing it (item click, explicit call or drop-down close-up) ends in
 * OnNavigationPaneFlyoutClosed. Reentrancy flags stop the expand, size and close paths from
 * recursing through the events they raise, and Dispose undoes the event hooks the constructor
 * adds.
 */
namespace Infragistics.Win.UltraWinExplorerBar
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinExplorerBar;

    /// <summary>
    /// Internal class used to manage navigation pane expanded state.
    /// </summary>
    internal class NavigationPaneExpansionManager
    {
        #region Private Members

        /// <summary>
        /// The owning explorer bar; all state this class reads or changes lives on it.
        /// </summary>
        UltraExplorerBar explorerBar;
        /// <summary>
        /// Width to restore when the pane expands. Each pass through OnExplorerBarSizeChanged also
        /// copies it into the flyout width.
        /// </summary>
        int lastControlWidth;
        /// <summary>
        /// Set while OnExplorerBarSizeChanged runs, so a size change raised by its own width
        /// changes returns at once.
        /// </summary>
        bool isInOnExplorerBarSizeChanged;
        /// <summary>
        /// Set only while ExpandNavigationPane applies the new state and width, and reset in that
        /// method's inner finally block.
        /// </summary>
        bool isExpanding;
        /// <summary>
        /// Mirror of isExpanding for the collapse direction, set and reset at the same points.
        /// </summary>
        bool isCollapsing;
        /// <summary>
        /// Zero means unset, and CollapsedWidth then computes a default. A collapsing handler's
        /// non-negative PreferredWidth is stored here.
        /// </summary>
        int collapsedWidth;
        /// <summary>
        /// Cached close-up delegate, created on first use by DropDownManagerCloseUpEventHandler.
        /// </summary>
        EventHandler dropDownManagerCloseUpEventHandler;
        /// <summary>
        /// Created lazily by FlyoutContainerControl and disposed in Dispose.
        /// </summary>
        NavigationPaneFlyoutContainerControl flyoutContainerControl;
        /// <summary>
        /// Reentrancy guard for OnNavigationPaneFlyoutClosed.
        /// </summary>
        bool isInOnNavigationPaneFlyoutClosed;
        /// <summary>
        /// Shadow for the drop-down form that hosts the flyout. GetShadowManager replaces it when
        /// that form changes.
        /// </summary>
        ShadowManager shadowManager;
        /// <summary>
        /// Cached result of the resize-handle lookup; it stays null until a lookup succeeds while
        /// the flyout is shown.
        /// </summary>
        FlyoutResizeHandleUIElement flyoutResizeHandleElement;
        /// <summary>
        /// Set for the whole of ExpandNavigationPane. It also makes OnExplorerBarSizeChanged return
        /// early while the width is being changed.
        /// </summary>
        bool isInExpandNavigationPane;
        /// <summary>
        /// Forces ExpandNavigationPane to reapply the state even when it already matches;
        /// VerifyPendingExpandedStateChange consumes and clears it.
        /// </summary>
        bool expandedStateChangePending;

        #endregion //Private Members

        #region Constructor

        /// <summary>
        /// Initializes a new instance of <see cref="NavigationPaneExpansionManager"/>
        /// </summary>
        public NavigationPaneExpansionManager(UltraExplorerBar explorerBar)
        {
            this.explorerBar = explorerBar;

            // A bar created collapsed is at its collapsed width, so the default size width is
            // taken as the width to expand back to.
            this.lastControlWidth = this.explorerBar.IsNavigationPaneCollapsed ? this.explorerBar.DefaultSizeInternal.Width : this.explorerBar.Width;
            // Dispose calls HookEvents(false) to remove these subscriptions.
            this.HookEvents(true);
        }

        #endregion //Constructor

        #region Properties

        #region Public Properties

        #region CollapsedWidth

        /// <summary>
        /// Returns the width of the <see cref="UltraExplorerBar"/> in the NavigationPane's collapsed state.
        /// </summary>
        public int CollapsedWidth
        {
            get
            {
                // The computed default is not cached, so it is recomputed on each call until
                // collapsedWidth is set. Example: a 16-pixel image, 3-pixel left padding and a
                // 1-pixel border give 16 + 3*2 + 1 = 23.
                if (this.collapsedWidth == 0)
                {
                    bool useLarge = this.explorerBar.UseLargeGroupHeaderImagesResolved;
                    Size imageSize = useLarge ? this.explorerBar.ImageSizeLarge : this.explorerBar.ImageSizeSmall;
                    Padding imagePadding = this.explorerBar.Metrics.Header.ImagePadding;
                    int borderWidth = this.explorerBar.Metrics.BorderWidth;

                    return imageSize.Width + imagePadding.Left * 2 + borderWidth;
                }

                return this.collapsedWidth;
            }
        }

        #endregion //CollapsedWidth

        #region ExpandedWidth

        /// <summary>
        /// Returns the width of the <see cref="UltraExplorerBar"/> in the NavigationPane's expanded state.
        /// </summary>
        public int ExpandedWidth
        {
            get
            {
                // The same value that OnExplorerBarSizeChanged and OnFlyoutSizeChanged keep
                // updated.
                return this.lastControlWidth;
            }
        }

        #endregion //ExpandedWidth

        #region ExpansionButtonState

        /// <summary>
        /// Returns the state of the expansion button defaulting to <see cref="Infragistics.Win.AppStyling.RoleState.Normal"/>.
        /// </summary>
        public Infragistics.Win.AppStyling.RoleState ExpansionButtonState
        {
            get
            {
                UltraExplorerBarUIElement mainElement = this.explorerBar.UIElement;
                // Searches the bar's element tree for the button. When there is no main element or
                // no button, the state falls back to Normal.
                NavigationPaneExpansionButtonUIElement expansionButtonElement = mainElement != null ? mainElement.GetDescendant(typeof(NavigationPaneExpansionButtonUIElement)) as NavigationPaneExpansionButtonUIElement : null;

                if (expansionButtonElement == null)
                    return Infragistics.Win.AppStyling.RoleState.Normal;

                return expansionButtonElement.State;
            }
        }

        #endregion //ExpansionButtonState

        #region CollapsedGroupAreaState

        /// <summary>
        /// Returns the state of the collapsed group area defaulting to <see cref="Infragistics.Win.AppStyling.RoleState.Normal"/>.
        /// </summary>
        public Infragistics.Win.AppStyling.RoleState CollapsedGroupAreaState
        {
            get
            {
                UltraExplorerBarUIElement mainElement = this.explorerBar.UIElement;
                // Same descendant lookup as ExpansionButtonState, applied to the collapsed group
                // area element.
                NavigationPaneCollapsedGroupAreaUIElement collapsedGroupAreaElement = mainElement != null ? mainElement.GetDescendant(typeof(NavigationPaneCollapsedGroupAreaUIElement)) as NavigationPaneCollapsedGroupAreaUIElement : null;

                if (collapsedGroupAreaElement == null)
                    return Infragistics.Win.AppStyling.RoleState.Normal;

                return collapsedGroupAreaElement.State;
            }
        }

        #endregion //CollapsedGroupAreaState

        #endregion //Public Properties

        #region Private Properties

        #region DropDownManagerCloseUpEventHandler

        private EventHandler DropDownManagerCloseUpEventHandler
        {
            get
            {
                // One cached instance is handed to DropDownManager each time the flyout opens.
                if (this.dropDownManagerCloseUpEventHandler == null)
                    this.dropDownManagerCloseUpEventHandler = new EventHandler(this.OnDropDownManagerCloseUp);

                return this.dropDownManagerCloseUpEventHandler;
            }
        }

        #endregion //DropDownManagerCloseUpEventHandler

        #endregion //Private Properties

        #region Internal Properties

        #region SetNavigationPaneFlyoutWidth

        /// <summary>
        /// Sets the flyout size that the flyouts container control will assume upon the next invocation.
        /// </summary>
        /// <param name="width"></param>
        internal void SetFlyoutSize(int width, int height)
        {
            // Ignored unless the flyout is showing. The size is stored on the bar and used the
            // next time the flyout is shown.
            if (this.IsFlyoutVisible == false)
                return;

            Size newSize = new Size(width, height);

            if (width > 0)
                newSize.Width = width;

            if (height > 0)
                newSize.Height = height;

            this.explorerBar.NavigationPaneFlyoutSize = newSize;
        }

        #endregion //SetNavigationPaneFlyoutWidth

        #region FlyoutContainerControl

        /// <summary>
        /// Returns the <see cref="NavigationPaneFlyoutContainerControl"/> UI element.
        /// </summary>
        public NavigationPaneFlyoutContainerControl FlyoutContainerControl
        {
            get
            {
                if (this.flyoutContainerControl == null)
                {
                    // Built on first access and reused after that, until Dispose releases it.
                    this.flyoutContainerControl = new NavigationPaneFlyoutContainerControl(this.explorerBar);

                    // Same string as the DropDownFormIdentifier used in ShowNavigationPaneFlyout.
                    this.flyoutContainerControl.Name = "ExplorerBar.FlyoutContainerControl";
                }

				// Refreshed on every access, so the flyout follows the bar's current RightToLeft
				// even after the control has been created.
				this.flyoutContainerControl.RightToLeft = this.explorerBar.RightToLeft;

				return this.flyoutContainerControl;
            }
        }

        #endregion //FlyoutContainerControl

        #region FlyoutContainerControlElement

        /// <summary>
        /// Returns the <see cref="NavigationPaneFlyoutContainerControlUIElement"/>.
        /// </summary>
        public NavigationPaneFlyoutContainerControlUIElement FlyoutContainerControlElement
        {
            get
            {
                // Null whenever the flyout is not shown, so callers must check the result.
                if (this.IsFlyoutVisible == false)
                    return null;

                return this.FlyoutContainerControl.UIElement;
            }
        }

        #endregion //FlyoutContainerControlElement

        #region IsNavigationPaneFlyoutVisible

        /// <summary>
        /// Returns true if the navigation pane flyout is dropped down. 
        /// </summary>
        public bool IsFlyoutVisible
        {
            get
            {
                // True only when the bar has a drop-down open and that drop-down is this manager's
                // flyout control. Another drop-down owned by the bar gives false.
                bool isDroppedDown = DropDownManager.IsDroppedDown(this.explorerBar);

                System.Windows.Forms.Control currentDropDownControl = isDroppedDown ? DropDownManager.GetCurrentDropDownControl(this.explorerBar) : null;

                return currentDropDownControl != null && currentDropDownControl == this.flyoutContainerControl;
            }
        }

        #endregion //IsNavigationPaneFlyoutVisible

        #region GetShadowManager

        /// <summary>
        /// Returns the <see cref="ShadowManager"/> associated with the specified form.
        /// </summary>
        public ShadowManager GetShadowManager(DropDownManager.DropDownFormBase dropDownForm)
        {
            // Reuses the existing shadow for the same form. For a different form, the old shadow
            // is disposed and a new one is built from that form's current bounds.
            if (this.shadowManager != null)
            {
                if (this.shadowManager.FormToShadow == dropDownForm)
                    return this.shadowManager;

                this.shadowManager.Dispose();
                this.shadowManager = null;
            }

            if (this.shadowManager == null)
            {
                Rectangle bounds = dropDownForm.Bounds;

                this.shadowManager = new ShadowManager(dropDownForm, bounds, bounds, true, true);
            }

            return this.shadowManager;
        }

        #endregion //GetShadowManager

        #region FlyoutResizeHandleElement

        /// <summary>
        /// Returns the resize element of the flyout.
        /// </summary>
        private FlyoutResizeHandleUIElement FlyoutResizeHandleElement
        {
            get
            {
                // If the flyout is not shown, the lookup gives null and is tried again on the next
                // access.
                if (this.flyoutResizeHandleElement == null)
                {
                    UIElement resizeContainer = this.FlyoutContainerControlElement;
                    if (resizeContainer != null)
                        this.flyoutResizeHandleElement = resizeContainer.GetDescendant(typeof(FlyoutResizeHandleUIElement)) as FlyoutResizeHandleUIElement;
                }
                return this.flyoutResizeHandleElement;
            }
        }

        #endregion //FlyoutResizeHandleElement

        /// <summary>
        /// Returns true if the user is resizing the flyout container control.
        /// </summary>
        private bool IsUserResizing
        {
            get
            {
                if (this.IsFlyoutVisible == false)
                    return false;

                ControlUIElementBase containerElement = this.FlyoutContainerControlElement;
                FlyoutResizeHandleUIElement elementWithCapture = containerElement != null ? this.FlyoutResizeHandleElement : null;

                // True only while the resize handle element holds mouse capture in the visible
                // flyout.
                return containerElement != null && elementWithCapture != null && containerElement.ElementWithMouseCapture == elementWithCapture;
            }
        }

        /// <summary>
        /// Indicates whether the selected group is a control container.
        /// </summary>
        public bool IsControlContainer
        {
            get
            {
                UltraExplorerBarGroup group = this.explorerBar.SelectedGroup;

                // False when no group is selected.
                return group != null && group.SettingsResolved.Style == GroupStyle.ControlContainer;
            }
        }

        /// <summary>
        /// Returns the size for the item display area of the flyout. This accomodates for the flyout resize bar size, which is floating in the container control. Its value is Empty if <see cref="IsFlyoutVisible"/> is false.
        /// </summary>
        public Size FlyoutItemAreaSize
        {
            get
            {
                if (!this.IsFlyoutVisible)
                    return Size.Empty;

                // Example: a 200x300 flyout with a handle of height h and 1-pixel borders gives
                // (200-2) x (300-h-2). FlyoutContainerControlElement is non-null here because
                // visibility was checked above.
                Size itemAreaSize = this.explorerBar.NavigationPaneFlyoutSizeResolved;

                // Take the height of the flyout container control and remove the height of the resize handle.
                itemAreaSize.Height -= FlyoutResizeHandleUIElement.elementSize.Height;

                // Take out the borders from the size, since the flyout might not have a resize handle.
                UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths(this.FlyoutContainerControlElement.BorderStyle);
                itemAreaSize.Height -= borderWidths.Top + borderWidths.Bottom;
                itemAreaSize.Width -= borderWidths.Left + borderWidths.Right;

                return itemAreaSize;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a pending expanded state change is pending for the <see cref="NavigationPaneExpansionManager"/>. If true, then the <see cref="NavigationPaneExpansionManager"/> will expand or collapse the navigation pane when the next relevant condition is reached.
        /// </summary>
        public bool ExpandedStateChangePending
        {
            // Callers set this so that VerifyPendingExpandedStateChange reapplies the current
            // state later.
            get { return this.expandedStateChangePending; }
            set { this.expandedStateChangePending = value; }
        }

        /// <summary>
        /// Returns the smallest control width which the control can be sized to. 
        /// </summary>
        public int MinimumControlWidth
        {
            // The expansion button width, so the button always fits in the bar.
            get { return this.explorerBar.NavigationPaneExpansionButtonUIElementSize.Width; }
        }

        /// <summary>
        /// Returns the minimum size of the flyout.
        /// </summary>
        public Size MinimumFlyoutSize
        {
            // A square using the minimum control width on both sides. ApplyMinMaxFlyoutSize
            // applies it as the final floor.
            get { return new Size(this.MinimumControlWidth, this.MinimumControlWidth); }
        }

        #endregion //Internal Properties

        #endregion //Properties
        
        #region Methods

        #region Public Methods

        #region ExpandNavigationPane

        /// <summary>
        /// Expands or collapses the navigation pane.
        /// </summary>
        /// <param name="expand"></param>
        /// <returns></returns>
        public bool ExpandNavigationPane(bool expand)
        {
            // The default overload also resizes the bar.
            return this.ExpandNavigationPane(expand, true);
        }

        public bool ExpandNavigationPane(bool expand, bool changeWidth)
        {
            // A nested call made while one is already running returns false and does nothing.
            if (this.isInExpandNavigationPane)
                return false;

            bool isCurrentlyExpanded = this.explorerBar.NavigationPaneExpandedState == NavigationPaneExpandedState.Expanded;

            // Already in the requested state: succeed without events, unless a pending change
            // forces the state to be reapplied.
            if (expand == isCurrentlyExpanded && !this.expandedStateChangePending)
                return true;

            try
            {
                this.isInExpandNavigationPane = true;

                this.isCollapsing = false;
                this.isExpanding = false;

                // Clearing the stored width makes CollapsedWidth compute its default before that
                // default is offered to handlers.
                this.collapsedWidth = 0;

                // Expanding proposes the last expanded width and collapsing proposes the collapsed
                // width. Handlers may replace either through PreferredWidth.
                int preferredNavigationPaneWidth = expand ? this.ExpandedWidth : this.CollapsedWidth;
                NavigationPaneExpandedStateChangingEventArgsBase e = null;

                if (expand)
                    e = new NavigationPaneExpandingEventArgs(preferredNavigationPaneWidth);
                else
                    e = new NavigationPaneCollapsingEventArgs(preferredNavigationPaneWidth);

                if (expand)
                    this.explorerBar.FireEvent(UltraExplorerBarEventIds.NavigationPaneExpanding, e);
                else
                    this.explorerBar.FireEvent(UltraExplorerBarEventIds.NavigationPaneCollapsing, e);

                // On cancel the state is left unchanged. Only the outer finally runs, so the
                // activatable list is not marked dirty.
                if (e.Cancel)
                    return false;

                // Only a collapse stores the handler's width. A negative value keeps the computed
                // default, and an expand width is never saved to lastControlWidth.
                if (!expand && e.PreferredWidth >= 0)
                    this.collapsedWidth = e.PreferredWidth;

                try
                {
                    this.isExpanding = expand;
                    this.isCollapsing = !this.isExpanding;

                    this.explorerBar.NavigationPaneExpandedState = expand ? NavigationPaneExpandedState.Expanded : NavigationPaneExpandedState.Collapsed;

                    // Setting Width re-enters OnExplorerBarSizeChanged, which returns at once
                    // because isInExpandNavigationPane is set. Example: a preferred width of 10
                    // with a 30-pixel expansion button gives 30.
                    if (changeWidth)
                        this.explorerBar.Width = Math.Max(this.MinimumControlWidth, e.PreferredWidth);

                    // Shows, hides or moves a container group's control to match the new state.
                    this.VerifyContainerControl();

                    if (expand)
                        this.explorerBar.FireEvent(UltraExplorerBarEventIds.NavigationPaneExpanded, EventArgs.Empty);
                    else
                        this.explorerBar.FireEvent(UltraExplorerBarEventIds.NavigationPaneCollapsed, EventArgs.Empty);

                    return true;
                }
                finally
                {
                    this.isCollapsing = false;
                    this.isExpanding = false;

                    // Runs after a completed or failed state change, so the activatable groups and
                    // items are rebuilt.
                    this.explorerBar.ActivateableGroupsAndItemsDirty = true;
                }
            }
            finally
            {
                this.isInExpandNavigationPane = false;
            }
        }

        #endregion //ExpandNavigationPane

        #region ShowNavigationPaneFlyout

        /// <summary>
        /// Displays the Navigation Pane Flyout.
        /// </summary>
        /// <returns></returns>
        public bool ShowNavigationPaneFlyout(System.Drawing.Point location, bool assumeClientCoordinates)
        {
            // First use creates both the flyout control and the cached close-up handler.
            NavigationPaneFlyoutContainerControl flyoutContainerControl = this.FlyoutContainerControl;
            EventHandler closeUpHandler = this.DropDownManagerCloseUpEventHandler;

            // If the selected group needs a container, add it to the flyout.
            if (this.IsControlContainer)
            {
                UltraExplorerBarContainerControl userControl = this.explorerBar.SelectedGroup.Container;
                userControl.Visible = true;

                if (flyoutContainerControl.Controls.Contains(userControl) == false)
                    flyoutContainerControl.Controls.Add(userControl);
            }

            Size preferredSize = this.explorerBar.NavigationPaneFlyoutSizeResolved;

            // Client coordinates are converted to screen coordinates, because the flyout opens as
            // a separate drop-down.
            Point preferredLocation = assumeClientCoordinates ? this.explorerBar.PointToScreen(location) : location;

            Rectangle bounds = new Rectangle(preferredLocation, preferredSize);
            NavigationPaneFlyoutDisplayingEventArgs e = new NavigationPaneFlyoutDisplayingEventArgs(bounds);

            // Handlers may cancel, or change the location and size through the event arguments
            // read back below.
            this.explorerBar.FireEvent(UltraExplorerBarEventIds.NavigationPaneFlyoutDisplaying, e);

            if (e.Cancel)
                return false;

            preferredLocation = e.PreferredLocation;
            preferredSize = e.PreferredSize;

            // Clamps the handler's size to the bar's minimum and maximum, then to
            // MinimumFlyoutSize.
            this.ApplyMinMaxFlyoutSize(ref preferredSize,
                this.explorerBar.NavigationPaneFlyoutMinimumSizeResolved,
                this.explorerBar.NavigationPaneFlyoutMaximumSizeResolved);

            // The close-up handler makes OnDropDownManagerCloseUp run the cleanup when the
            // drop-down closes on its own.
            DropDownManagerParameters parameters = new DropDownManagerParameters(this.explorerBar, flyoutContainerControl, null, closeUpHandler, Rectangle.Empty, preferredSize, preferredLocation, false);

            parameters.DropDownFormIdentifier = "ExplorerBar.FlyoutContainerControl";

            DropDownManager.DropDown(parameters);

            // The result comes from DropDownManager's actual state rather than being assumed from
            // the DropDown call.
            bool isFlyoutVisible = this.IsFlyoutVisible;

            if (isFlyoutVisible)
            {
                // Focus, shadow and active item are set up only when the flyout really opened. The
                // activatable list is marked dirty before VerifyActiveItem reads it.
                flyoutContainerControl.Focus();
                this.UpdateDropShadow();

                this.explorerBar.ActivateableGroupsAndItemsDirty = true;

                this.VerifyActiveItem();

                this.explorerBar.FireEvent(UltraExplorerBarEventIds.NavigationPaneFlyoutDisplayed, EventArgs.Empty);
            }

            return isFlyoutVisible;
        }

        #endregion //ShowNavigationPaneFlyout

        #region CloseNavigationPaneFlyout

        /// <summary>
        /// Closes the Navigation Pane Flyout
        /// </summary>
        public void CloseNavigationPaneFlyout(UltraExplorerBarItem item)
        {
            if (item != null)
            {
                bool active = item.Active;
            }

            // A non-null item counts as a committed selection. The closed event reports the bar's
            // ActiveItem, not this argument.
            this.OnNavigationPaneFlyoutClosed(true, item != null);
        }

        /// <summary>
        /// Closes the Navigation Pane Flyout
        /// </summary>
        public void CloseNavigationPaneFlyout(bool commit)
        {
            // Closes the drop-down too, and commit decides whether the active item is reported.
            this.OnNavigationPaneFlyoutClosed(true, commit);
        }

        /// <summary>
        /// A helper method to close the navigation pane.
        /// </summary>
        /// <param name="closeDropDownManager"></param>
        /// <param name="commit">Indicates whether the user made a commital selection. Active item is ignored if commit is false.</param>
        private void OnNavigationPaneFlyoutClosed(bool closeDropDownManager, bool commit)
        {
            // A nested call made while a close is running returns at once, so the cleanup and the
            // closed event happen once per pass.
            if (this.isInOnNavigationPaneFlyoutClosed)
                return;

            try
            {
                this.isInOnNavigationPaneFlyoutClosed = true;

                // Must run before CloseDropDown: VerifyActiveItem returns false once the flyout is
                // no longer visible.
                bool activeItemVerified = this.VerifyActiveItem();

                // The close-up path passes false because the drop-down is already closing.
                if (closeDropDownManager)
                    DropDownManager.CloseDropDown(this.explorerBar);

                // Close any embedded containers.
                if (this.IsControlContainer)
                {
                    // The container goes back to the bar hidden, matching the collapsed pane.
                    UltraExplorerBarContainerControl userControl = this.explorerBar.SelectedGroup.Container;
                    userControl.Visible = false;

                    if (this.explorerBar.Controls.Contains(userControl) == false)
                        this.explorerBar.Controls.Add(userControl);
                }

                // Update the active item if the user made a selection other than an item that de-activated the group.
                UltraExplorerBarItem activeItem = commit && activeItemVerified ? this.explorerBar.ActiveItem : null;

                // The first argument is the negation of commit, so a non-committed close is
                // reported with it set to true.
                NavigationPaneFlyoutClosedEventArgs e = new NavigationPaneFlyoutClosedEventArgs(!commit, activeItem);

                this.explorerBar.FireEvent(UltraExplorerBarEventIds.NavigationPaneFlyoutClosed, e);

                // The bar's elements are rebuilt after the flyout is gone.
                this.explorerBar.DirtyChildElements(true);
            }
            finally
            {
                this.isInOnNavigationPaneFlyoutClosed = false;

                this.explorerBar.ActivateableGroupsAndItemsDirty = true;
            }
        }

        private void OnDropDownManagerCloseUp(object sender, EventArgs e)
        {
            // A close-up started by DropDownManager is treated as non-committed and does not close
            // the drop-down again.
            this.OnNavigationPaneFlyoutClosed(false, false);
        }

        #endregion //CloseNavigationPaneFlyout

        #region DirtyFlyoutUIElement

        /// <summary>
        /// Discard the flyout UIElement and rebuild it with new values.
        /// </summary>
        public void DirtyFlyoutUIElement()
        {
            // Invalidates by default.
            this.DirtyFlyoutUIElement(true);
        }

        /// <summary>
        /// Discard the flyout UIElement and rebuild it with new values.
        /// </summary>
        /// <param name="invalidate">Specifies whether the container needs to be invalidated.</param>
        public void DirtyFlyoutUIElement(bool invalidate)
        {
            NavigationPaneFlyoutContainerControl ctrl = this.FlyoutContainerControl;
            // Dirties and then verifies immediately, so the element tree is rebuilt now rather
            // than on the next paint.
            ctrl.UIElement.DirtyChildElements( false );
            ctrl.UIElement.VerifyChildElements( true );

            if (invalidate)
            {
                // Update forces the invalidated area to paint synchronously.
                ctrl.Invalidate();
                ctrl.Update();
            }
        }

        #endregion //DirtyContainerControlFlyoutUIElement

        #region OnExplorerBarSizeChanged

        /// <summary>
        /// Adjusts the proposed size through the ref argument and returns true when the caller
        /// should use the adjusted size.
        /// </summary>
        public bool OnExplorerBarSizeChanged(ref Size size)
        {
            // Does nothing unless the bar uses the navigation pane style with an expansion mode
            // other than None.
            if (!this.explorerBar.IsOutlookNavigationPaneStyle || this.explorerBar.NavigationPaneExpansionMode == NavigationPaneExpansionMode.None)
                return false;
            
            // Skips nested calls, including the width set inside ExpandNavigationPane.
            if (this.isInOnExplorerBarSizeChanged || this.isInExpandNavigationPane)
                return false;

            try
            {
                this.isInOnExplorerBarSizeChanged = true;

                bool overriding = false;
                // collapsed is true exactly when the pane is currently in the Expanded state. The
                // branches below follow that value.
                bool collapsed = this.explorerBar.NavigationPaneExpandedState == NavigationPaneExpandedState.Expanded;
                bool onSizeChanging = (this.explorerBar.NavigationPaneExpansionMode & NavigationPaneExpansionMode.OnSizeChanged) == NavigationPaneExpansionMode.OnSizeChanged;
                int expansionThreshold = this.explorerBar.NavigationPaneExpansionThresholdResolved;
                bool expandedStateChanged = false;

                if (onSizeChanging)
                {
                    // Example with threshold 100: an expanded pane resized to 80 collapses,
                    // collapsed flips to false, and the width becomes CollapsedWidth.
                    if (size.Width < expansionThreshold && collapsed)
                    {
                        overriding = this.ExpandNavigationPane(false, false);
                        expandedStateChanged = overriding;
                    }
                    else if (size.Width >= expansionThreshold && !collapsed)
                    {
                        // Example: a collapsed pane resized to 150 stores 150 first, so once the
                        // expand succeeds the width below becomes ExpandedWidth, which is 150.
                        this.lastControlWidth = size.Width;
                        overriding = this.ExpandNavigationPane(true, false);
                        expandedStateChanged = overriding;
                    }
                }
                else
                {
                    overriding = true;
                    // Without size-driven expansion, the state never changes here. The width only
                    // has CollapsedWidth as its floor.
                    size.Width = Math.Max(size.Width, this.CollapsedWidth);
                }

                if (expandedStateChanged)
				{
					// Flips to the new state, so the width picks the target width of the state
					// just entered.
					collapsed = !collapsed;
                    size.Width = collapsed ? this.ExpandedWidth : this.CollapsedWidth;
				}
                else if (collapsed)
                    this.lastControlWidth = size.Width;
                else
                {
                    // Collapsed with no state change: the size is pinned to the collapsed width.
                    // This also happens after a canceled expand.
                    size.Width = this.CollapsedWidth;
                    overriding = true;
                }

                return overriding;
            }
            finally
            {
                // Every pass that gets past the early returns makes the flyout width match the
                // remembered expanded width.
                Size newSize = this.explorerBar.NavigationPaneFlyoutSize;
                newSize.Width = this.lastControlWidth;
                this.explorerBar.NavigationPaneFlyoutSize = newSize;

                this.isInOnExplorerBarSizeChanged = false;
            }
        }

        #endregion //OnExplorerBarSizeChanged

        #region OnExplorerBarItemClick

        private void OnExplorerBarItemClick(object sender, ItemEventArgs e)
        {
            // Item clicks matter only while the flyout is shown, and they close it as a committed
            // selection.
            if (!this.IsFlyoutVisible)
                return;

            this.CloseNavigationPaneFlyout(e.Item);
        }

        #endregion //OnExplorerBarItemClick

        #region OnFlyoutSizeChanged

        public void OnFlyoutSizeChanged(Size newSize)
        {
            // While the flyout is shown, its new size is stored and its width also becomes the
            // width the pane expands to.
            if (this.IsFlyoutVisible)
            {
                this.SetFlyoutSize(newSize.Width, newSize.Height);
                this.lastControlWidth = newSize.Width;

            }
        }

        #endregion //OnFlyoutSizeChanged

        #region OnExplorerBarItemEditModeStatusChanged

        private void OnExplorerBarItemEditModeStatusChanged(object sender, ItemEventArgs e)
        {
            // Entering or leaving edit mode rebuilds the flyout's elements so the item is redrawn.
            if (!this.IsFlyoutVisible)
                return;

            this.DirtyFlyoutUIElement();
        }

        #endregion //OnExplorerBarItemEditModeStatusChanged

        #region HookEvents

        private void HookEvents(bool hook)
        {
            if (hook)
            {
                this.explorerBar.PropertyChanged += new PropertyChangedEventHandler(this.OnExplorerBarPropertyChanged);
                this.explorerBar.ItemClick += new Infragistics.Win.UltraWinExplorerBar.ItemClickEventHandler(OnExplorerBarItemClick);
                this.explorerBar.SelectedGroupChanged += new Infragistics.Win.UltraWinExplorerBar.SelectedGroupChangedEventHandler(this.OnExplorerBarSelectedGroupChanged);
                this.explorerBar.ItemEnteredEditMode += new Infragistics.Win.UltraWinExplorerBar.ItemEnteredEditModeEventHandler(this.OnExplorerBarItemEditModeStatusChanged);
                this.explorerBar.ItemExitedEditMode += new Infragistics.Win.UltraWinExplorerBar.ItemExitedEditModeEventHandler(this.OnExplorerBarItemEditModeStatusChanged);
            }
            else
            {
                // Removing a new delegate instance works because delegates compare equal by target
                // and method.
                this.explorerBar.PropertyChanged -= new PropertyChangedEventHandler(this.OnExplorerBarPropertyChanged);
                this.explorerBar.ItemClick -= new Infragistics.Win.UltraWinExplorerBar.ItemClickEventHandler(OnExplorerBarItemClick);
                this.explorerBar.SelectedGroupChanged -= new Infragistics.Win.UltraWinExplorerBar.SelectedGroupChangedEventHandler(this.OnExplorerBarSelectedGroupChanged);
                this.explorerBar.ItemEnteredEditMode -= new Infragistics.Win.UltraWinExplorerBar.ItemEnteredEditModeEventHandler(this.OnExplorerBarItemEditModeStatusChanged);
                this.explorerBar.ItemExitedEditMode -= new Infragistics.Win.UltraWinExplorerBar.ItemExitedEditModeEventHandler(this.OnExplorerBarItemEditModeStatusChanged);
            }
        }

        #endregion //HookEvents

        #region Dispose

        /// <summary>
        /// Disposes of the manager and releases references.
        /// </summary>
        public void Dispose()
        {
            // Unhooks events first, then disposes the flyout control and the shadow and drops both
            // references.
            this.HookEvents(false);

            if (this.flyoutContainerControl != null)
            {
                this.flyoutContainerControl.Dispose();
                this.flyoutContainerControl = null;
            }

            if (this.shadowManager != null)
            {
                this.shadowManager.Dispose();
                this.shadowManager = null;
            }
        }

        #endregion //Dispose

        #endregion //Public Methods

        #region Private Methods

        #region ApplyMinMaxFlyoutSize

        /// <summary>
        /// Bounds of zero or less leave that axis unlimited. The maximum is applied after the
        /// minimum, and MinimumFlyoutSize overrides both. Example: width 50, max 40 and a 60-pixel
        /// floor give 40 and then 60.
        /// </summary>
        internal void ApplyMinMaxFlyoutSize(ref Size value, Size minSize, Size maxSize)
        {
            if (minSize.Width > 0)
                value.Width = Math.Max(value.Width, minSize.Width);

            if (maxSize.Width > 0)
                value.Width = Math.Min(value.Width, maxSize.Width);

            if (minSize.Height > 0)
                value.Height = Math.Max(value.Height, minSize.Height);

            if (maxSize.Height > 0)
                value.Height = Math.Min(value.Height, maxSize.Height);

            value.Width = Math.Max(value.Width, this.MinimumFlyoutSize.Width);
            value.Height = Math.Max(value.Height, this.MinimumFlyoutSize.Height);
        }

        #endregion //ApplyMinMaxFlyoutSize

        #region OnExplorerBarPropertyChanged

        private void OnExplorerBarPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property changes rebuild the flyout's elements only while the flyout is shown.
            if (!this.IsFlyoutVisible)
                return;

            UIElement element = this.FlyoutContainerControl.UIElement;

            if (element != null)
                element.DirtyChildElements(true);
        }

        #endregion //OnExplorerBarPropertyChanged

        #region OnExplorerBarSelectedGroupChanged

        private void OnExplorerBarSelectedGroupChanged(object sender, GroupEventArgs e)
        {
            UltraExplorerBar explorerBar = sender as UltraExplorerBar;

            // Reacts only to an explorer bar sender in navigation pane style with expansion
            // enabled.
            if (explorerBar == null || !explorerBar.IsOutlookNavigationPaneStyle || explorerBar.NavigationPaneExpansionMode == NavigationPaneExpansionMode.None)
                return;

            this.VerifyContainerControl();
        }

        #endregion //OnExplorerBarSelectedGroupChanged

        #region UpdateDropShadow

        internal void UpdateDropShadow()
        {
            this.UpdateDropShadow(false);
        }

        /// <summary>
        /// The flyout is hosted in a drop-down form, and the shadow tracks that parent form's
        /// bounds. With no such parent, nothing happens.
        /// </summary>
        internal void UpdateDropShadow(bool removeShadows)
        {
            NavigationPaneFlyoutContainerControl flyoutControlContainer = this.FlyoutContainerControl;

            if (flyoutControlContainer != null)
            {
                DropDownManager.DropDownFormBase parentForm = flyoutControlContainer.Parent as DropDownManager.DropDownFormBase;

                if (parentForm != null)
                {
                    ShadowManager shadowManager = this.GetShadowManager(parentForm);

                    if (shadowManager != null)
                    {
                        if (removeShadows)
                        {
                            // With removeShadows the shadow is hidden and left in place for reuse.
                            shadowManager.Hide();
                            return;
                        }

                        Rectangle parentFormBounds = parentForm.Bounds;
                        shadowManager.Show(parentFormBounds, parentFormBounds);
                    }
                }
            }
        }

        #endregion //UpdateDropShadow

        #region VerifyActiveItem

        /// <summary>
        /// Verifies that the active item is still valid.
        /// </summary>
        /// <returns>Returns true if after verification there is still an active item. Returns false if cleared.</returns>
        private bool VerifyActiveItem()
        {
            // Returns false with no change when the flyout is not shown.
            if (!this.IsFlyoutVisible)
                return false;

            UltraExplorerBarGroup selectedGroup = this.explorerBar.SelectedGroup;

            if (this.IsControlContainer)
            {
                // A container group has no items, so the active item is cleared. True is still
                // returned, so a committed close counts as verified.
                this.explorerBar.ActiveItem = null;
                return true;
            }

            UltraExplorerBarItem activeItem = this.explorerBar.ActiveItem;

            // An active item that is missing, or outside the selected group, is replaced with the
            // first activatable entry when that entry is an item. Otherwise it is replaced with
            // null.
            if (activeItem == null || activeItem.Group == null || activeItem.Group.Selected == false)
            {
                ActivateableGroupsAndItemsArrayList list = this.explorerBar.ActivateableGroupsAndItems;

                UltraExplorerBarItem newActiveItem = list.Count > 0 ? list[0] as UltraExplorerBarItem : null;

                this.explorerBar.ActiveItem = newActiveItem;
            }

            activeItem = this.explorerBar.ActiveItem;

            // True only if the resulting active item belongs to the selected group.
            return activeItem != null && activeItem.Group != null && activeItem.Group.Selected;
        }

        #endregion //VerifyActiveItem
        
        #region VerifyContainerControl

        /// <summary>
        /// Takes action to show the container control, if needed.
        /// </summary>
        public void VerifyContainerControl()
        {
            // Only a selected group of the control container style has a container to place.
            if (!this.IsControlContainer)
                return;

            bool isCollapsed = this.explorerBar.IsNavigationPaneCollapsed;
            bool isFlyoutVisible = this.IsFlyoutVisible;

            UltraExplorerBarContainerControl container = this.explorerBar.SelectedGroup.Container;
            NavigationPaneFlyoutContainerControl flyoutContainer = this.FlyoutContainerControl;

            if (isFlyoutVisible)
            {
                // The flyout is visible, but the container is not in it. Add it and make it visible.
                if (!flyoutContainer.Contains(container))
                {
                    // The flyout is open: the container is moved into it and shown.
                    flyoutContainer.Controls.Add(container);
                    container.Visible = true;
                }
            }
            else
            {
                // The nav pane is collapsed, hide the container control.
                if (isCollapsed)
                {
                    // Focus moves to the bar before the container is hidden, so focus does not
                    // stay on a hidden control.
                    if (container.ContainsFocus)
                        this.explorerBar.Select();

                    container.Visible = false;
                }
                else // Nav pane is visible. Show the container control and move it back to the explorer bar if needed.
                {
                    // Expanded with no flyout: the container is shown and returned to the bar if
                    // it was in the flyout.
                    container.Visible = true;

                    if (this.explorerBar.Contains(container) == false)
                        this.explorerBar.Controls.Add(container);
                }
            }
        }

        #endregion //VerifyContainerControl

        #region VerifyPendingExpandedStateChange

        public void VerifyPendingExpandedStateChange()
        {
            if (this.expandedStateChangePending == false)
                return;

            try
            {
                // We don't have a way to know the actual width previously when the 
                // NavigationPaneExpansionMode.None mode was set so we'll just skip it
                // because this method is dealing with expansions.
                //
                if (this.explorerBar.NavigationPaneExpansionMode == NavigationPaneExpansionMode.None)
                    return;

                // Reapplies the current state. Because the pending flag is still set,
                // ExpandNavigationPane skips its already-in-state return, raises its events and
                // sets the width.
                bool expand = this.explorerBar.NavigationPaneExpandedState == NavigationPaneExpandedState.Expanded;

                this.ExpandNavigationPane(expand);
            }
            finally
            {
                // Cleared in every case, including mode None and exceptions, so a pending change
                // is attempted at most once.
                this.expandedStateChangePending = false;
            }
        }

        #endregion //VerifyPendingExpandedStateChange

        #endregion //Private Methods

        #endregion //Methods
    }
}
