using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Windows.Automation;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Notifications;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// A Microsoft Outlook like pane that provides an explorer like user interface for navigating through the workspace. Contains multiple UltraExplorerBarContainerControl objects each of which can contain multiple tools or any arbitrary controls.
	/// </summary>
	public partial class UltraExplorerBar : UltraControlBase, IUltraLicensedComponent, IImageListProvider, 
		ISupportInitialize, ICodeDomSerializableEX, ICodeDomSerializable, ISelectionManager, IItemContainer, IPersistComponentSettings, IValidatorClient, Infragistics.Win.Touch.IGestureConsumer, INotificationBadgeSettingsOwner
	{
        #region UltraExplorerBarUIAProviderStub

        /// <summary>
        /// Specifies the UltraExplorerBarUIAProviderStub class 
        /// </summary>
        protected internal partial class UltraExplorerBarUIAProviderStub : UltraControlBase.UltraControlUIAProviderStub
        {
            /// <summary>
            /// Returns the Group Collection Stub provider
            /// </summary>
            private System.Windows.Automation.Provider.IRawElementProviderFragment GetGroupsCollectionProvider()
            {
                return this.ExplorerBar.groups.GetUiaProviderStub().Provider;
            }

            /// <summary>
            /// Gets the NavigationSplitterBar UI element.
            /// </summary>
            internal NavigationSplitterBarUiaProviderStub GetNavigationSplitterBarProviderStub()
            {
                return this.GetNavigationSplitterBarProviderStub(true);
            }

            /// <summary>
            /// Gets the NavigationSplitterBar UI element.
            /// </summary>
            /// <param name="createIfNeeded">If NavigationSplitterBar isn't found, create a new one.</param>
            internal NavigationSplitterBarUiaProviderStub GetNavigationSplitterBarProviderStub(bool createIfNeeded)
            {
                // Each getter creates its stub lazily and caches it, so a UIA client gets the same
                // provider object on repeated queries. With createIfNeeded false, callers can
                // check for an existing stub without creating one.
                if (this.navigationSplitterBarUiaProviderStub == null && createIfNeeded)
                    this.navigationSplitterBarUiaProviderStub = new NavigationSplitterBarUiaProviderStub(this.ExplorerBar);
                return this.navigationSplitterBarUiaProviderStub;
            }




            /// <summary>
            /// Gets the NavigationOverflowButtonArea UI element.
            /// </summary>
            internal NavigationOverflowButtonAreaUiaProviderStub GetNavigationOverflowButtonAreaUiaProviderStub()
            {
                return this.GetNavigationOverflowButtonAreaUiaProviderStub(true);
            }

            /// <summary>
            /// Gets the NavigationOverflowButtonArea UI element.
            /// </summary>
            /// <param name="createIfNeeded">If NavigationOverflowButtonArea isn't found, create a new one.</param>
            internal NavigationOverflowButtonAreaUiaProviderStub GetNavigationOverflowButtonAreaUiaProviderStub(bool createIfNeeded)
            {
                if (this.navigationOverflowButtonAreaUiaProviderStub == null && createIfNeeded)
                    this.navigationOverflowButtonAreaUiaProviderStub = new NavigationOverflowButtonAreaUiaProviderStub(this.ExplorerBar);
                return this.navigationOverflowButtonAreaUiaProviderStub;
            }




            /// <summary>
            /// Gets the ConfigureButtons UI element.
            /// </summary>
            internal ConfigureButtonsUiaProviderStub GetConfigureButtonsUiaProviderStub()
            {
                return this.GetConfigureButtonsUiaProviderStub(true);
            }

            /// <summary>
            /// Gets the ConfigureButtons UI element.
            /// </summary>
            /// <param name="createIfNeeded">If ConfigureButtons isn't found, create a new one.</param>
            internal ConfigureButtonsUiaProviderStub GetConfigureButtonsUiaProviderStub(bool createIfNeeded)
            {
                // The configure buttons stub is parented to the overflow button area stub, which
                // is created first if needed. This matches the area listing the configure buttons
                // as its child.
                if (this.configureButtonsUiaProviderStub == null && createIfNeeded)
                    this.configureButtonsUiaProviderStub = new ConfigureButtonsUiaProviderStub(this.ExplorerBar, this.GetNavigationOverflowButtonAreaUiaProviderStub());
                return this.configureButtonsUiaProviderStub;
            }

            /// <summary>
            /// Gets the related NavigationOverflowButtonStub.
            /// </summary>
            /// <param name="overflowGroupStub">The stub from which the forward or previous button are returned.</param>
            /// <param name="forward">True for the next, and False for the previous button.</param>
            internal UltraExplorerBarGroup.GroupNavigationOverflowButtonUiaProviderStub GetRelatedNavigationOverflowButtonUiaProviderStub(UltraExplorerBarGroup.GroupNavigationOverflowButtonUiaProviderStub overflowGroupStub, bool forward)
            {
                // Overflow buttons are addressed by VisibleIndex, so "next" and "previous" are
                // neighbours in ExplorerBar.VisibleGroups, bounded by the first and last overflow
                // groups. A group with no overflow group on either side leaves that bound at -1.
                UltraExplorerBarGroup g = overflowGroupStub.Group;
                UltraExplorerBarGroup lastGroup = this.ExplorerBar.GetLastOverflowGroup();
                UltraExplorerBarGroup firstGroup = this.ExplorerBar.GetFirstOverflowGroup();
                int first = -1, index = -1, last = -1;
                if (null != firstGroup)
                    first = firstGroup.VisibleIndex;
                if (null != g)
                    index = g.VisibleIndex;
                if (null != lastGroup)
                    last = lastGroup.VisibleIndex;
                // Forward from the last overflow group returns null, which lets the area's
                // NavigateChildren fall through to the configure buttons as the final sibling.
                if (forward)
                {
                    if (index == last)
                        return null;
                    // The pre-increment moves to the neighbouring visible group. For example, with
                    // overflow groups at visible indexes 3 to 5, forward from index 4 returns the
                    // button for index 5, and forward from 5 returns null.
                    return ((UltraExplorerBarGroup)this.ExplorerBar.VisibleGroups[++index]).GetNavigationOverflowButtonUiaProviderStub(this.GetNavigationOverflowButtonAreaUiaProviderStub());
                }
                else
                {
                    // Backward from the first overflow group returns null, so the first overflow
                    // button has no previous sibling.
                    if (index == first)
                        return null;
                    return ((UltraExplorerBarGroup)this.ExplorerBar.VisibleGroups[--index]).GetNavigationOverflowButtonUiaProviderStub(this.GetNavigationOverflowButtonAreaUiaProviderStub());
                }
            }




            /// <summary>
            /// Gets the NavigationPaneExpansionButton UI element.
            /// </summary>
            internal NavigationPaneExpansionButtonUiaProviderStub GetNavigationPaneExpansionButtonProviderStub()
            {
                return this.GetNavigationPaneExpansionButtonProviderStub(true);
            }

            /// <summary>
            /// Gets the NavigationPaneExpansionButton UI element.
            /// </summary>
            /// <param name="createIfNeeded">If NavigationPaneExpansionButton isn't found, create a new one.</param>
            internal NavigationPaneExpansionButtonUiaProviderStub GetNavigationPaneExpansionButtonProviderStub(bool createIfNeeded)
            {
                if (this.navigationPaneExpansionButtonUiaProviderStub == null && createIfNeeded)
                    this.navigationPaneExpansionButtonUiaProviderStub = new NavigationPaneExpansionButtonUiaProviderStub(this.ExplorerBar);
                return this.navigationPaneExpansionButtonUiaProviderStub;
            }




            /// <summary>
            /// Gets the NavigationPaneCollapsedGroupArea UI element.
            /// </summary>
            internal NavigationPaneCollapsedGroupAreaUiaProviderStub GetNavigationPaneCollapsedGroupAreaUiaProviderStub()
            {
                return this.GetNavigationPaneCollapsedGroupAreaUiaProviderStub(true);
            }

            /// <summary>
            /// Gets the NavigationPaneCollapsedGroupArea UI element.
            /// </summary>
            /// <param name="createIfNeeded">If NavigationPaneCollapsedGroupArea isn't found, create a new one.</param>
            internal NavigationPaneCollapsedGroupAreaUiaProviderStub GetNavigationPaneCollapsedGroupAreaUiaProviderStub(bool createIfNeeded)
            {
                // The stub is bound to the group selected at first creation and is kept
                // afterwards. A later selection change does not rebuild it, so its Context stays
                // that first group.
                if (this.navigationPaneCollapsedGroupAreaUiaProviderStub == null && createIfNeeded)
                    this.navigationPaneCollapsedGroupAreaUiaProviderStub = new NavigationPaneCollapsedGroupAreaUiaProviderStub(this.ExplorerBar.SelectedGroup);
                return this.navigationPaneCollapsedGroupAreaUiaProviderStub;
            }
        }
        #endregion //UltraExplorerBarUIAProviderStub

        #region NavigationSplitterBarUiaProviderStub

        /// <summary>
        /// Specifies the NavigationSplitterBarUiaProviderStub class 
        /// </summary>
        internal class NavigationSplitterBarUiaProviderStub : Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub
        {
            internal NavigationSplitterBarUiaProviderStub(UltraExplorerBar explorerBar)
                : base(explorerBar)
            {
            }

            /// <summary>
            /// Gets the NavigationSplitterBarUIElement.
            /// </summary>
            private NavigationSplitterBarUIElement NavigationSplitterBarUIElement
            {
                get { return this.ExplorerBar.NavigationSplitterBarUIElement; }
            }

            /// <summary>
            /// Gets a reference to the owning UltraExplorerBar.
            /// </summary>
            public UltraExplorerBar ExplorerBar
            {
                get { return this.Context as UltraExplorerBar; }
            }

            #region Protected Methods

            /// <summary>
            /// Returns the Automation Id.
            /// </summary>
            protected override string CreateAutomationId()
            {
                return "ExplorerBar.NavigationSplitterBar";
            }

            /// <summary>
            /// Returns the bounding rectangle.
            /// </summary>
            public override System.Drawing.Rectangle GetBoundingRectangle()
            {
                // The element rectangle is in control client coordinates and UIA expects screen
                // coordinates. The control is checked for disposal first because RectangleToScreen
                // needs a live handle, and an empty rectangle is reported when there is no element
                // or control.
                NavigationSplitterBarUIElement uie = this.NavigationSplitterBarUIElement;
                if (uie != null)
                {
                    Control control = uie.Control;
                    if (control != null && false == (control.Disposing || control.IsDisposed))
                    {
                        System.Drawing.Rectangle rect = uie.Rect;
                        return control.RectangleToScreen(rect);
                    }
                }

                return System.Drawing.Rectangle.Empty;
            }

            /// <summary>
            /// Returns the control type (ie. Button, Window, ListItem, etc.)
            /// </summary>
            public override ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.Button;
            }

            /// <summary>
            /// Returns the default item name.
            /// </summary>
            protected internal override string GetDefaultName()
            {
                return GetDefaultName(this.ExplorerBar);
            }

            internal static string GetDefaultName(UltraExplorerBar explorerBar)
            {
                return "NavigationSplitterBar";
            }

            /// <summary>
            /// Gets the first child
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild()
            {
                return null;
            }

            /// <summary>
            /// Gets the last child
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChild()
            {
                return null;
            }

            /// <summary>
            /// Returns the fragment root
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                UltraExplorerBar explorerBar = this.ExplorerBar;
                if (explorerBar == null)
                    return null;

                return UIAutomation.Utilities.GetFragmentRootFromUIElement(explorerBar.UIElement);
            }

            /// <summary>
            /// Gets whether the item is enabled.
            /// </summary>
            protected override bool GetIsEnabled()
            {
                return this.ExplorerBar.Enabled;
            }

            /// <summary>
            /// Gets whether the item is keyboard focusable.
            /// </summary>
            protected override bool GetIsKeyboardFocusable()
            {
                return true;
            }

            /// <summary>
            /// Gets the marshalling control.
            /// </summary>
            protected override System.Windows.Forms.Control GetMarshallingControl()
            {
                return this.ExplorerBar;
            }

            /// <summary>
            /// Returns the parent.
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetParent()
            {
                // The splitter bar is a direct child of the control's own provider and has no
                // children of its own.
                return this.ExplorerBar.UIAutomationProvider;
            }

            /// <summary>
            /// Returns the Sibling of the given child
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment NavigateChildren(Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub childStub, bool forward)
            {
                return null;
            }

            #endregion //Protected Methods
        }
        #endregion //NavigationSplitterBarUiaProviderStub

        #region NavigationOverflowButtonAreaUiaProviderStub

        /// <summary>
        /// Specifies the NavigationOverflowButtonAreaUiaProviderStub class 
        /// </summary>
        internal class NavigationOverflowButtonAreaUiaProviderStub : Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub
        {
            internal NavigationOverflowButtonAreaUiaProviderStub(UltraExplorerBar explorerBar)
                : base(explorerBar)
            {
            }

            /// <summary>
            /// Gets the NavigationOverflowButtonAreaUIElement.
            /// </summary>
            private NavigationOverflowButtonAreaUIElement NavigationOverflowButtonAreaUIElement
            {
                get { return this.ExplorerBar.NavigationOverflowButtonAreaUIElement; }
            }

            /// <summary>
            /// Gets a reference to the owning UltraExplorerBar.
            /// </summary>
            public UltraExplorerBar ExplorerBar
            {
                get { return this.Context as UltraExplorerBar; }
            }

            /// <summary>
            /// Overridden. Gets a value indicating if this stub is delegating to external provider.
            /// </summary>
            public override bool IsDelegatingProvider { get { return false; } }

            #region Protected Methods

            /// <summary>
            /// Returns the Automation Id.
            /// </summary>
            protected override string CreateAutomationId()
            {
                return "ExplorerBar.NavigationOverflowButtonArea";
            }

            /// <summary>
            /// Returns the bounding rectangle.
            /// </summary>
            public override System.Drawing.Rectangle GetBoundingRectangle()
            {
                NavigationOverflowButtonAreaUIElement uie = this.NavigationOverflowButtonAreaUIElement;
                if (uie != null)
                {
                    Control control = uie.Control;
                    if (control != null && false == (control.Disposing || control.IsDisposed))
                    {
                        System.Drawing.Rectangle rect = uie.Rect;
                        return control.RectangleToScreen(rect);
                    }
                }

                return System.Drawing.Rectangle.Empty;
            }

            /// <summary>
            /// Returns the control type (ie. Button, Window, ListItem, etc.)
            /// </summary>
            public override ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.Pane;
            }

            /// <summary>
            /// Returns the default item name.
            /// </summary>
            protected internal override string GetDefaultName()
            {
                return GetDefaultName(this.ExplorerBar);
            }

            internal static string GetDefaultName(UltraExplorerBar explorerBar)
            {
                return "NavigationOverflowButtonArea";
            }

            /// <summary>
            /// Gets the first child
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild()
            {
                // Children are ordered with the overflow group buttons first and the configure
                // buttons last. With no overflow groups, the configure buttons become the first
                // child.
                UltraExplorerBarGroup g = this.ExplorerBar.GetFirstOverflowGroup();
                if (null != g)
                {
                    return g.GetNavigationOverflowButtonUiaProviderStub(this).Provider;
                }
                UltraExplorerBar.UltraExplorerBarUIAProviderStub explorerBarProviderStub = UIAutomation.Utilities.GetStub(this.ExplorerBar.UIAutomationProvider) as UltraExplorerBar.UltraExplorerBarUIAProviderStub;

                if (null != explorerBarProviderStub)
                {
                    FragmentUIAProviderStub configureButtonsUiaProviderStub = explorerBarProviderStub.GetConfigureButtonsUiaProviderStub();
                    if (null != configureButtonsUiaProviderStub)
                        return configureButtonsUiaProviderStub.Provider;
                }
                return null;
            }

            /// <summary>
            /// Gets the last child
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChild()
            {
                // The configure buttons come last in the order, so they are returned here whenever
                // that stub exists. Because the parameterless getter always creates the stub, the
                // overflow-group branch below is reached only if that getter returns null.
                UltraExplorerBar.UltraExplorerBarUIAProviderStub explorerBarProviderStub = UIAutomation.Utilities.GetStub(this.ExplorerBar.UIAutomationProvider) as UltraExplorerBar.UltraExplorerBarUIAProviderStub;

                if (null != explorerBarProviderStub)
                {
                    FragmentUIAProviderStub configureButtonsUiaProviderStub = explorerBarProviderStub.GetConfigureButtonsUiaProviderStub();
                    if (null != configureButtonsUiaProviderStub)
                        return configureButtonsUiaProviderStub.Provider;
                }

                UltraExplorerBarGroup g = this.ExplorerBar.GetLastOverflowGroup();
                if (null != g)
                {
                    return g.GetNavigationOverflowButtonUiaProviderStub(this).Provider;
                }
                return null;
            }

            /// <summary>
            /// Returns the fragment root
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                UltraExplorerBar explorerBar = this.ExplorerBar;
                if (explorerBar == null)
                    return null;

                return UIAutomation.Utilities.GetFragmentRootFromUIElement(explorerBar.UIElement);
            }

            /// <summary>
            /// Gets whether the item is enabled.
            /// </summary>
            protected override bool GetIsEnabled()
            {
                // Enabled state follows whether the overflow button area is visible, not the
                // control's Enabled property as the other stubs use.
                return this.ExplorerBar.NavigationOverflowButtonAreaVisible;
            }

            /// <summary>
            /// Gets whether the item is keyboard focusable.
            /// </summary>
            protected override bool GetIsKeyboardFocusable()
            {
                return true;
            }

            /// <summary>
            /// Gets the marshalling control.
            /// </summary>
            protected override System.Windows.Forms.Control GetMarshallingControl()
            {
                return this.ExplorerBar;
            }

            /// <summary>
            /// Returns the parent.
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetParent()
            {
                return this.ExplorerBar.UIAutomationProvider;
            }

            /// <summary>
            /// Returns the sibling of the given child
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment NavigateChildren(Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub childStub, bool forward)
            {
                UltraExplorerBar.UltraExplorerBarUIAProviderStub explorerBarProviderStub;
                UltraExplorerBarGroup.GroupNavigationOverflowButtonUiaProviderStub g = childStub as UltraExplorerBarGroup.GroupNavigationOverflowButtonUiaProviderStub;
                // For an overflow group button, forward navigation tries the next overflow button
                // and then the configure buttons, and backward navigation tries only the previous
                // overflow button. If both forward lookups come back null, the second lookup below
                // repeats the forward query and returns null.
                if (null != g)
                {
                    if (forward)
                    {
                        explorerBarProviderStub = UIAutomation.Utilities.GetStub(this.ExplorerBar.UIAutomationProvider) as UltraExplorerBar.UltraExplorerBarUIAProviderStub;
                        if (null != explorerBarProviderStub)
                        {   // request parent to handle the hierarchy.
                            UltraExplorerBarGroup.GroupNavigationOverflowButtonUiaProviderStub navigationOverflowButtonUiaProviderStub = explorerBarProviderStub.GetRelatedNavigationOverflowButtonUiaProviderStub(g, forward);
                            if (null != navigationOverflowButtonUiaProviderStub)
                                return navigationOverflowButtonUiaProviderStub.Provider;
                            FragmentUIAProviderStub configureButtonsUiaProviderStub = explorerBarProviderStub.GetConfigureButtonsUiaProviderStub();
                            if (null != configureButtonsUiaProviderStub)
                                return configureButtonsUiaProviderStub.Provider;
                        }
                    }

                    explorerBarProviderStub = UIAutomation.Utilities.GetStub(this.ExplorerBar.UIAutomationProvider) as UltraExplorerBar.UltraExplorerBarUIAProviderStub;
                    if (null != explorerBarProviderStub)
                    {   // request parent to handle the hierarchy.
                        FragmentUIAProviderStub g2 = explorerBarProviderStub.GetRelatedNavigationOverflowButtonUiaProviderStub(g, forward);
                        if (null != g2)
                            return g2.Provider;
                    }
                }
                // The configure buttons are the last child, so forward returns null and backward
                // returns the last overflow group's button. If there are no overflow groups, null
                // is returned.
                UltraExplorerBar.ConfigureButtonsUiaProviderStub configureButtonsStub = childStub as UltraExplorerBar.ConfigureButtonsUiaProviderStub;
                if(null != configureButtonsStub)
                {
                    if(forward)
                        return null;

                    UltraExplorerBarGroup lastGroup = this.ExplorerBar.GetLastOverflowGroup();
                    if(null != lastGroup)
                        return lastGroup.GetNavigationOverflowButtonUiaProviderStub(this).Provider;
                }
                return null;
            }

            #endregion //Protected Methods
        }
        #endregion //NavigationOverflowButtonAreaUiaProviderStub

        #region ConfigureButtonsUiaProviderStub

        /// <summary>
        /// Specifies the ConfigureButtonsUiaProviderStub class 
        /// </summary>
        internal class ConfigureButtonsUiaProviderStub : Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStubWithParent
        {
            internal ConfigureButtonsUiaProviderStub(UltraExplorerBar explorerBar, FragmentUIAProviderStub parentStub)
                : base(explorerBar, parentStub)
            {
            }

            /// <summary>
            /// Gets the NavigationOverflowQuickCustomizeButtonUIElement.
            /// </summary>
            private NavigationOverflowQuickCustomizeButtonUIElement NavigationOverflowQuickCustomizeButtonUIElement
            {
                get { return this.ExplorerBar.NavigationOverflowQuickCustomizeButtonUIElement; }
            }

            /// <summary>
            /// Gets a reference to the owning UltraExplorerBar.
            /// </summary>
            public UltraExplorerBar ExplorerBar
            {
                get { return this.Context as UltraExplorerBar; }
            }

            #region Protected Methods

            /// <summary>
            /// Returns the Automation Id.
            /// </summary>
            protected override string CreateAutomationId()
            {
                return "ExplorerBar.ConfigureButtons";
            }

            /// <summary>
            /// Returns the bounding rectangle.
            /// </summary>
            public override System.Drawing.Rectangle GetBoundingRectangle()
            {
                NavigationOverflowQuickCustomizeButtonUIElement uie = this.NavigationOverflowQuickCustomizeButtonUIElement;
                if (uie != null)
                {
                    Control control = uie.Control;
                    if (control != null && false == (control.Disposing || control.IsDisposed))
                    {
                        System.Drawing.Rectangle rect = uie.Rect;
                        return control.RectangleToScreen(rect);
                    }
                }

                return System.Drawing.Rectangle.Empty;
            }

            /// <summary>
            /// Returns the control type (ie. Button, Window, ListItem, etc.)
            /// </summary>
            public override ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.Button;
            }

            /// <summary>
            /// Returns the default item name.
            /// </summary>
            protected internal override string GetDefaultName()
            {
                return GetDefaultName(this.ExplorerBar);
            }

            internal static string GetDefaultName(UltraExplorerBar explorerBar)
            {
                return "NavigationConfigureButtons";
            }

            /// <summary>
            /// Gets the first child
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild()
            {
                return null;
            }

            /// <summary>
            /// Gets the last child
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChild()
            {
                return null;
            }

            /// <summary>
            /// Returns the fragment root
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                UltraExplorerBar explorerBar = this.ExplorerBar;
                if (explorerBar == null)
                    return null;

                return UIAutomation.Utilities.GetFragmentRootFromUIElement(explorerBar.UIElement);
            }

            /// <summary>
            /// Gets whether the item is enabled.
            /// </summary>
            protected override bool GetIsEnabled()
            {
                return this.ExplorerBar.Enabled;
            }

            /// <summary>
            /// Gets whether the item is keyboard focusable.
            /// </summary>
            protected override bool GetIsKeyboardFocusable()
            {
                return true;
            }

            /// <summary>
            /// Gets the marshalling control.
            /// </summary>
            protected override System.Windows.Forms.Control GetMarshallingControl()
            {
                return this.ExplorerBar;
            }

            /// <summary>
            /// Returns the sibling of the given child
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment NavigateChildren(Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub childStub, bool forward)
            {
                return null;
            }

            #endregion //Protected Methods
        }
        #endregion //ConfigureButtonsUiaProviderStub

        #region NavigationPaneExpansionButtonUiaProviderStub

        /// <summary>
        /// Specifies the NavigationPaneExpansionButtonUiaProviderStub class 
        /// </summary>
        internal class NavigationPaneExpansionButtonUiaProviderStub : Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub
        {
            internal NavigationPaneExpansionButtonUiaProviderStub(UltraExplorerBar explorerBar)
                : base(explorerBar)
            {
            }

            /// <summary>
            /// Gets the NavigationPaneExpansionButtonUIElement.
            /// </summary>
            private NavigationPaneExpansionButtonUIElement NavigationPaneExpansionButtonUIElement
            {
				// The element is found by searching the UI element tree on each call, so it is
				// null while the expansion button is not part of the current layout.
				get { return this.ExplorerBar.UIElement.GetDescendant(typeof(NavigationPaneExpansionButtonUIElement)) as NavigationPaneExpansionButtonUIElement; }
            }

            /// <summary>
            /// Gets a reference to the owning UltraExplorerBar.
            /// </summary>
            public UltraExplorerBar ExplorerBar
            {
                get { return this.Context as UltraExplorerBar; }
            }

            #region Protected Methods

            /// <summary>
            /// Returns the Automation Id.
            /// </summary>
            protected override string CreateAutomationId()
            {
                return "ExplorerBar.NavigationPaneExpansionButton";
            }

            /// <summary>
            /// Returns the bounding rectangle.
            /// </summary>
            public override System.Drawing.Rectangle GetBoundingRectangle()
            {
                NavigationPaneExpansionButtonUIElement uie = this.NavigationPaneExpansionButtonUIElement;
                if (uie != null)
                {
                    Control control = uie.Control;
                    if (control != null && false == (control.Disposing || control.IsDisposed))
                    {
                        System.Drawing.Rectangle rect = uie.Rect;
                        return control.RectangleToScreen(rect);
                    }
                }

                return System.Drawing.Rectangle.Empty;
            }

            /// <summary>
            /// Returns the control type (ie. Button, Window, ListItem, etc.)
            /// </summary>
            public override ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.Button;
            }

            /// <summary>
            /// Returns the default item name.
            /// </summary>
            protected internal override string GetDefaultName()
            {
                return GetDefaultName(this.ExplorerBar);
            }

            internal static string GetDefaultName(UltraExplorerBar explorerBar)
            {
                return "NavigationPaneExpansionButton";
            }

            /// <summary>
            /// Gets the first child
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild()
            {
                return null;
            }

            /// <summary>
            /// Gets the last child
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChild()
            {
                return null;
            }

            /// <summary>
            /// Returns the fragment root
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                UltraExplorerBar explorerBar = this.ExplorerBar;
                if (explorerBar == null)
                    return null;

                return UIAutomation.Utilities.GetFragmentRootFromUIElement(explorerBar.UIElement);
            }

            /// <summary>
            /// Gets whether the item is enabled.
            /// </summary>
            protected override bool GetIsEnabled()
            {
                return this.ExplorerBar.Enabled;
            }

            /// <summary>
            /// Gets whether the item is keyboard focusable.
            /// </summary>
            protected override bool GetIsKeyboardFocusable()
            {
                return true;
            }

            /// <summary>
            /// Gets the marshalling control.
            /// </summary>
            protected override System.Windows.Forms.Control GetMarshallingControl()
            {
                return this.ExplorerBar;
            }

            /// <summary>
            /// Returns the parent.
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetParent()
            {
                return this.ExplorerBar.UIAutomationProvider;
            }

            /// <summary>
            /// Returns the sibling of the given child
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment NavigateChildren(Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub childStub, bool forward)
            {
                return null;
            }

            #endregion //Protected Methods
        }
        #endregion //NavigationPaneExpansionButtonUiaProviderStub

        #region NavigationPaneCollapsedGroupAreaUiaProviderStub

        /// <summary>
        /// Specifies the NavigationPaneCollapsedGroupAreaUiaProviderStub class 
        /// </summary>
        internal class NavigationPaneCollapsedGroupAreaUiaProviderStub : Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub
        {
            internal NavigationPaneCollapsedGroupAreaUiaProviderStub(UltraExplorerBarGroup selectedGroup)
                : base(selectedGroup)
            {
            }

            /// <summary>
            /// Gets the NavigationPaneCollapsedGroupAreaUIElement.
            /// </summary>
            private NavigationPaneCollapsedGroupAreaUIElement NavigationPaneCollapsedGroupAreaUIElement
            {
                // The element is looked up on each call under the control's main UI element. The
                // result is null when the pane is not showing the collapsed group area.
                get { return this.SelectedGroup.ExplorerBar.UIElement.GetDescendant(typeof(NavigationPaneCollapsedGroupAreaUIElement)) as NavigationPaneCollapsedGroupAreaUIElement; }
            }

            /// <summary>
            /// Gets a reference to the selected UltraExplorerBarGroup.
            /// </summary>
            public UltraExplorerBarGroup SelectedGroup
            {
                get { return this.Context as UltraExplorerBarGroup; }
            }

            #region Protected Methods

            /// <summary>
            /// Returns the Automation Id.
            /// </summary>
            protected override string CreateAutomationId()
            {
                // The id includes the selected group's index and text, so it changes if the bound
                // group is renamed or moved.
                return "NavigationPaneCollapsedGroupArea " + this.SelectedGroup.Index + " " + this.SelectedGroup.Text;
            }

            /// <summary>
            /// Returns the bounding rectangle.
            /// </summary>
            public override System.Drawing.Rectangle GetBoundingRectangle()
            {
                NavigationPaneCollapsedGroupAreaUIElement uie = this.NavigationPaneCollapsedGroupAreaUIElement;
                if (uie != null)
                {
                    Control control = uie.Control;
                    if (control != null && false == (control.Disposing || control.IsDisposed))
                    {
                        System.Drawing.Rectangle rect = uie.Rect;
                        return control.RectangleToScreen(rect);
                    }
                }

                return System.Drawing.Rectangle.Empty;
            }

            /// <summary>
            /// Returns the control type (ie. Button, Window, ListItem, etc.)
            /// </summary>
            public override ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.Button;
            }

            /// <summary>
            /// Returns the default item name.
            /// </summary>
            protected internal override string GetDefaultName()
            {
                return GetDefaultName(this.SelectedGroup);
            }

            internal static string GetDefaultName(UltraExplorerBarGroup selectedGroup)
            {
                return "ExplorerBar.NavigationPaneCollapsedGroupArea";
            }

            /// <summary>
            /// Gets the first child
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild()
            {
                return null;
            }

            /// <summary>
            /// Gets the last child
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChild()
            {
                return null;
            }

            /// <summary>
            /// Returns the fragment root
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                UltraExplorerBar explorerBar = this.SelectedGroup.ExplorerBar;
                if (explorerBar == null)
                    return null;

                return UIAutomation.Utilities.GetFragmentRootFromUIElement(explorerBar.UIElement);
            }

            /// <summary>
            /// Gets whether the item is enabled.
            /// </summary>
            protected override bool GetIsEnabled()
            {
                return this.SelectedGroup.EnabledResolved;
            }

            /// <summary>
            /// Gets whether the item is keyboard focusable.
            /// </summary>
            protected override bool GetIsKeyboardFocusable()
            {
                return true;
            }

            /// <summary>
            /// Gets the marshalling control.
            /// </summary>
            protected override System.Windows.Forms.Control GetMarshallingControl()
            {
                return this.SelectedGroup.ExplorerBar;
            }

            /// <summary>
            /// Returns the parent.
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetParent()
            {
                return this.SelectedGroup.ExplorerBar.UIAutomationProvider;
            }

            /// <summary>
            /// Returns the sibling of the given child
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment NavigateChildren(Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub childStub, bool forward)
            {
                return null;
            }

            #endregion //Protected Methods
        }
        #endregion //NavigationPaneCollapsedGroupAreaUiaProviderStub


		
		#region Animation
		
		/// <summary>
		/// The numeric values are explicit, and None is 0 so that a default value means no
		/// animation.
		/// </summary>
		internal enum AnimationTypes
		{
			None					= 0,
			ListbarSlideUp 			= 1,
			ListbarSlideDown 		= 2,
			ExplorerBarExpand 		= 3,
			ExplorerBarCollapse 	= 4
		}

		private delegate void EnsureActiveControlInViewHandler( bool fullyInView );
				

		#endregion Animation

	}

    #region AnimationStage Private Class

    /// <summary>
    /// Holds a single animation frame: an image painted from a source rectangle into a destination
    /// rectangle at a given alpha level. The image is held by reference and is not disposed here.
    /// </summary>
    internal class AnimationStage
	{
		private short alphaLevel;
		private Image image;
		private Rectangle destination;
		private Rectangle source;

		internal AnimationStage( Image img )
		{
			this.image = img;
		}

		/// <summary>
		/// This must be called before Draw, otherwise the alpha level is 0 and both rectangles are
		/// empty.
		/// </summary>
		internal void Initialize( short alphaLevel, Rectangle source, Rectangle destination )
		{
			this.alphaLevel = alphaLevel;
			this.source = source;
			this.destination = destination;
		}


		internal void Draw( Graphics g )
		{
			// The destination rectangle is passed a second time as the clip or bounds argument, so
			// drawing never goes outside the frame's own area.
			DrawUtility.DrawImage( g, this.image, this.alphaLevel, 
				this.destination, this.source, this.destination, null, false );
		}
	}

    #endregion // AnimationStage Private Class
}
