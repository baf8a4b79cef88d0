/*
 * Shows the navigation pane flyout's content inside a drop-down, drawing it through its own main
 * UI element while the owning explorer bar handles mouse, key and mnemonic input. Every resize is
 * reported to the bar's expansion manager, which keeps the size as the flyout size and the
 * expanded width while the flyout is shown. Through IItemContainer it answers item hit tests,
 * always naming the selected group. Its UI Automation provider exposes the selected group's flyout
 * provider as its single child.
 */
namespace Infragistics.Win.UltraWinExplorerBar
{
    using System;
    using System.Drawing;
    using System.Security.Permissions;
    using System.Windows.Forms;

    using Infragistics.Win.UIAutomation;
    using Infragistics.Win.UIAutomation.Stubs;

    using AutomationEventIds = Infragistics.Win.UIAutomation.AutomationEventIds;
    using AutomationPropertyIds = Infragistics.Win.UIAutomation.AutomationPropertyIds;
    using RawElementProviderFragment = System.Windows.Automation.Provider.IRawElementProviderFragment;
    using ControlType = System.Windows.Automation.ControlType;


	/// <summary>
	/// The control used to display the navigation pane UI (for outlook navigation pane style).
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
    public class NavigationPaneFlyoutContainerControl : UltraControlBase, IItemContainer
	{
		#region Private Variables

		/// <summary>
		/// The owning bar; the constructor requires it to be non-null and in the navigation pane
		/// style.
		/// </summary>
		private UltraExplorerBar explorerBar;
        /// <summary>
        /// Created lazily by ControlUIElement.
        /// </summary>
        private NavigationPaneFlyoutContainerControlUIElement mainElement;

        #endregion //Private Variables

        #region Constructor

        /// <summary>
        /// Initializes a new instance of <see cref="NavigationPaneFlyoutContainerControl"/>
        /// </summary>
        /// <param name="explorerBar"></param>
        public NavigationPaneFlyoutContainerControl(UltraExplorerBar explorerBar)
        {
            // Fails fast on a null bar or a bar not in the navigation pane style, because the
            // later code relies on both.
            if (explorerBar == null)
                throw new ArgumentNullException("explorerBar");

            if (!explorerBar.IsOutlookNavigationPaneStyle)
                throw new Exception("The NavigationPaneFlyoutContainerControl can only be used with the OutlookNavigationPane style.");

            this.explorerBar = explorerBar;

            // The bar's font is copied once, at construction.
            this.Font = this.explorerBar.Font;
        }

        #endregion //Constructor

        #region Properties

        #region Protected Properties

        protected override ControlUIElementBase ControlUIElement
        {
            get
            {
                // Built on first request and reused after that.
                if (this.mainElement == null)
                    this.mainElement = new NavigationPaneFlyoutContainerControlUIElement(this, this.explorerBar);

                return this.mainElement;
            }
        }

        #endregion // Protected Properties

        #region Public Properties

        /// <summary>
        /// Returns the UIElement used to display the results of the User Control container.
        /// </summary>
        public NavigationPaneFlyoutContainerControlUIElement UIElement
        {
            get
            {
                // Falls back to ControlUIElement, which creates the element, so the result is not
                // null.
                NavigationPaneFlyoutContainerControlUIElement mainElement = this.mainElement ?? this.ControlUIElement as NavigationPaneFlyoutContainerControlUIElement;
                return mainElement;
            }
        }

        #endregion //Public Properties

        #endregion //Properties

        #region Methods

        #region Overrides

        #region OnResize

        /// <summary>
        /// Raises the <see cref="ContainerControl.Resize"/> event and synchronizes the size with the explorer bar.
        /// </summary>
        /// <param name="eventArgs">Event arguments.</param>
        protected override void OnResize(EventArgs eventArgs)
        {
            base.OnResize(eventArgs);

            // The manager stores the size only while the flyout is shown, so resizes before
            // display are ignored there.
            this.explorerBar.NavigationPaneExpansionManager.OnFlyoutSizeChanged(this.Size);

            // Paints synchronously after the size change.
            this.Update();
        }

        #endregion //OnResize

        #region OnMouseDown

        /// <summary>
        /// Called when a mouse button is pressed in the control.
        /// </summary>
        /// <param name="e"><see cref="MouseEventArgs"/></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Point clientPoint = new Point(e.X, e.Y);
            // The bar runs its mouse-down handling with this control as the source, before the
            // base class raises MouseDown.
            this.explorerBar.OnMouseDownHelper(this, e);

            // Base call
            base.OnMouseDown(e);
        }

        #endregion //OnMouseDown

        #region IsInputKey

        /// <summary>
        /// Returns a value determining if a key value should be preprocessed and returned as an input key by the control.
        /// </summary>
        /// <param name="keyData">The keys being checked.</param>
        protected override bool IsInputKey(Keys keyData)
        {
            // The bar decides which keys this control handles as input keys.
            return this.explorerBar.IsInputKeyHelper(this, keyData);
        }

        #endregion //IsInputKey

        #endregion //Overrides

        #region Internal Methods

        /// <summary>
        /// Helper method to determine the item at the specified point.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        internal UltraExplorerBarItem ItemFromPoint(Point point)
        {
            UIElement mainElement = this.UIElement;
            ItemUIElementBase item = null;

            if (mainElement != null)
            {
                // Walks from the deepest element under the point up the parent chain and stops at
                // the first item element. The result is null if none is found.
                for (UIElement element = mainElement.ElementFromPoint(point); element != null; element = element.Parent)
                {
                    item = element as ItemUIElementBase;

                    if (item != null)
                        break;
                }
            }

            if (item == null)
                return null;

            return item.Item;
        }
        #endregion //Internal Methods

        #region Protected Methods

        #region ProcessMnemonic

        /// <summary>
        /// Processes a mnemonic character.
        /// </summary>
        /// <param name="charCode">The character to process.</param>
        [UIPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, Window = UIPermissionWindow.AllWindows)]
        [UIPermission(System.Security.Permissions.SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]//security
        protected override bool ProcessMnemonic(char charCode)
        {
            // True means handled. Default defers to the base control, and any other value means
            // not handled.
            switch (this.explorerBar.ProcessMnemonicHelper(charCode))
            {
                case DefaultableBoolean.True:
                    return true;

                case DefaultableBoolean.Default:
                    return base.ProcessMnemonic(charCode);

                default:
                    return false;
            }
        }
        #endregion //ProcessMnemonic

        #endregion //Protected Methods

        #region IItemContainer Members

        UltraExplorerBarGroup IItemContainer.GroupFromPoint(Point point)
        {
            // The flyout shows only the selected group, so the point is ignored.
            return this.explorerBar.SelectedGroup;
        }

        UltraExplorerBarItem IItemContainer.ItemFromPoint(Point point)
        {
            return this.ItemFromPoint(point);
        }

        #endregion

        #region UIAutomation

        /// <summary>
        /// Automation provider for the flyout; it reports a pane whose only child is the selected
        /// group's flyout provider.
        /// </summary>
        protected internal class NavigationPaneFlyoutContainerControlUIAProviderStub : UltraControlUIAProviderStub
        {
            public NavigationPaneFlyoutContainerControl NavigationPaneFlyoutContainerControl
            {
                get { return this.Context as NavigationPaneFlyoutContainerControl; }
            }

            public NavigationPaneFlyoutContainerControlUIAProviderStub(NavigationPaneFlyoutContainerControl navigationPaneFlyoutContainerControl)
                : base(navigationPaneFlyoutContainerControl)
            { }

            public NavigationPaneFlyoutContainerControlUIAProviderStub(NavigationPaneFlyoutContainerControl navigationPaneFlyoutContainerControl, IUltraControlElement controlElement)
                : base(navigationPaneFlyoutContainerControl, controlElement)
            { }

            public override RawElementProviderFragment ElementProviderFromPoint(Point clientPoint)
            {
                // Any group provider found by hit testing is swapped for the selected group's
                // flyout provider, so hit tests and child navigation report the same element.
                RawElementProviderFragment provider = base.ElementProviderFromPoint(clientPoint);
                if (provider == null)
                    return null;

                UltraExplorerBarGroup.GroupUiaProviderStub groupUiaProviderStub = Utilities.GetStub(provider) as UltraExplorerBarGroup.GroupUiaProviderStub;
                if (groupUiaProviderStub != null)
                    provider = this.NavigationPaneFlyoutContainerControl.explorerBar.SelectedGroup.GetGroupFlyoutUiaProviderStub().Provider;

                return provider;
            }

            public override ControlType GetControlType()
            {
                return ControlType.Pane;
            }

            public override RawElementProviderFragment GetFirstChild()
            {
                // First and last child are the same provider, so clients see one child.
                return this.NavigationPaneFlyoutContainerControl.explorerBar.SelectedGroup
                    .GetGroupFlyoutUiaProviderStub().Provider;
            }

            public override RawElementProviderFragment GetLastChild()
            {
                return this.NavigationPaneFlyoutContainerControl.explorerBar.SelectedGroup
                    .GetGroupFlyoutUiaProviderStub().Provider;
            }

            public override RawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
            {
                // No sibling navigation between children, which is consistent with the single
                // child.
                return null;
            }
        }

        protected override RawElementProviderFragment CreateUIAutomationProvider(object context)
        {
            // Only this control gets the custom stub. Any other context is handled by the base
            // class.
            if (context == this)
                return new NavigationPaneFlyoutContainerControlUIAProviderStub(this).Provider;
            
            return base.CreateUIAutomationProvider(context);
        }

        internal void RaiseUIAutomationEventInternal(AutomationEventIds automationEventId, RawElementProviderFragment provider = null)
        {
            // Exposes the protected raise method to other code in the assembly.
            base.RaiseUIAutomationEvent(automationEventId, provider);
        }

        internal void RaiseUIAutomationPropertyChangedEventInternal(AutomationPropertyIds propertyId, object oldValue, object newValue, RawElementProviderFragment provider = null)
        {
            // Same pattern for property-changed notifications.
            base.RaiseUIAutomationPropertyChangedEvent(propertyId, oldValue, newValue, provider);
        }

        #endregion //UIAutomation

        #endregion //Methods
    }
}
