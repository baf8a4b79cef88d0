/*
 * Exposes parts of an explorer bar group to UI Automation through four nested provider stubs: the
 * group's expansion button, its navigation overflow button, the header found as the selected
 * group's header, and the flyout pane that shows the selected group. All four report enabled state
 * from the group's EnabledResolved, always report themselves as keyboard focusable, and use the
 * owning explorer bar as the marshalling control. The fragment root is looked up from the explorer
 * bar's UI element and is null when the group has no explorer bar. Bounding rectangles are a UI
 * element's DrawingRect converted to screen coordinates, or Rectangle.Empty when the element is
 * absent or its control is being disposed. In the automation tree the button and header stubs are
 * leaves, while the flyout stub's only child is the provider of the group's items collection.
 */
using System;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;


using System.Drawing.Drawing2D;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.Notifications;
using Infragistics.Win.UIAutomation.Stubs;



namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
    /// The <see cref="UltraExplorerBarGroup"/> object is the basic building block of an UltraExplorerBar control. Each group can hold an unlimited number of items and the UltraExplorerBar itself can have an unlimited number of groups.
	/// </summary>
	/// <seealso cref="UltraExplorerBarItem"/>
	/// <seealso cref="UltraExplorerBar"/>
    public partial class UltraExplorerBarGroup : Infragistics.Shared.KeyedSubObjectBase, System.Runtime.Serialization.ISerializable, ISelectableItem, INotificationBadgeProvider
	{
        #region GroupExpansionButtonUiaProviderStub
        internal partial class GroupExpansionButtonUiaProviderStub : FragmentUIAProviderStub
        {
            #region Base class override methods

            /// <see cref="FragmentUIAProviderStub.GetFragmentRoot()"/>
            public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                // A group that is not attached to an explorer bar has no fragment root, so the
                // null check below returns null instead of dereferencing a missing bar.
                UltraExplorerBar explorerBar = this.Group.ExplorerBar;

                if (explorerBar == null)
                    return null;

                // The root is resolved from the explorer bar's top UI element, so every element of
                // the bar shares one fragment root.
                return UIAutomation.Utilities.GetFragmentRootFromUIElement(explorerBar.UIElement);
            }
                        
            /// <see cref="FragmentUIAProviderStub.GetIsEnabled()"/>
            protected override bool GetIsEnabled()
            {
                // The button has no enabled state of its own; it mirrors the resolved enabled
                // state of its group.
                return this.Group.EnabledResolved;
            }

            /// <see cref="FragmentUIAProviderStub.GetIsKeyboardFocusable()"/>
            protected override bool GetIsKeyboardFocusable()
            {
                // Reported as focusable even when the group is disabled, since this value does not
                // consult EnabledResolved.
                return true;
            }

            /// <see cref="FragmentUIAProviderStub.GetMarshallingControl()"/>
            protected override Control GetMarshallingControl()
            {
                // The explorer bar control is the marshalling control; this is null when the group
                // is detached.
                return this.Group.ExplorerBar;
            }

            /// <see cref="FragmentUIAProviderStub.GetParent()"/>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetParent()
            {
                // The parent is the provider of the owning group's own stub, which places the
                // expansion button under the group element in the automation tree.
                return this.Group.GetUiaProviderStub().Provider;
            }

            /// <see cref="FragmentUIAProviderStub.NavigateChildren(FragmentUIAProviderStub, bool)"/>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
            {
                // Button has no children
                return null;
            }
            #endregion // Base class override methods
        }
        #endregion // GroupExpansionButtonStub

        #region GroupNavigationOverflowButtonUiaProviderStub

        /// <summary>
        /// Provider for a group's navigation overflow button. It is built with the group as context
        /// plus a parent stub that is handed to the base class; it has no GetParent override of its
        /// own, so parent navigation is whatever the base class does with that stub.
        /// </summary>
        internal class GroupNavigationOverflowButtonUiaProviderStub : FragmentUIAProviderStubWithParent
        {
            internal GroupNavigationOverflowButtonUiaProviderStub(UltraExplorerBarGroup group, FragmentUIAProviderStub parentStub)
                : base(group, parentStub)
            {
            }

            /// <summary>
            /// Read from the group on every access, so it can be null; GetBoundingRectangle checks
            /// for that before using it.
            /// </summary>
            private NavigationOverflowButtonUIElement NavigationOverflowButtonUIElement
            {
                get { return this.Group.NavigationOverflowButtonUIElement; }
            }

            #region Properties

            /// <summary>
            /// Returns the group owning this stub.
            /// </summary>
            public UltraExplorerBarGroup Group
            {
                // The cast with as yields null if Context is not a group, so every member below
                // relies on the stub having been built with a group.
                get { return this.Context as UltraExplorerBarGroup; }
            }
            #endregion // Properties

            /// <summary>
            /// Internal wrapper so other code in the assembly can read this stub's automation id
            /// through GetAutomationId.
            /// </summary>
            internal string GetAutomationIDInternal()
            {
                return this.GetAutomationId();
            }

            #region Stub overrides

            /// <see cref="FragmentUIAProviderStub.CreateAutomationId()"/>
            protected override string CreateAutomationId()
            {
                // The id is a fixed prefix plus the group's Index, for example
                // "NavigationOverflowButton2" for the group at index 2, so it follows the group's
                // position rather than its key.
                return "NavigationOverflowButton" + this.Group.Index.ToString();
            }

            /// <see cref="FragmentUIAProviderStub.GetBoundingRectangle()"/>
            public override System.Drawing.Rectangle GetBoundingRectangle()
            {
                // DrawingRect is in the hosting control's client coordinates; UI Automation needs
                // screen coordinates, hence the RectangleToScreen conversion below.
                UIElement navOverflowButtonUIElement = this.NavigationOverflowButtonUIElement;
                if (navOverflowButtonUIElement != null)
                {
                    Control controlElement = navOverflowButtonUIElement.Control;

                    // RectangleToScreen is a control call, so it is made only when the element
                    // still has a control that is neither disposing nor disposed.
                    if (controlElement != null &&
                        !controlElement.Disposing &&
                        !controlElement.IsDisposed)
                    {
                        Rectangle rect = navOverflowButtonUIElement.DrawingRect;
                        return controlElement.RectangleToScreen(rect);
                    }
                }

                // Rectangle.Empty stands for "no on-screen location" when the element or its
                // control is unavailable.
                return Rectangle.Empty;
            }

            /// <see cref="FragmentUIAProviderStub.GetControlType()"/>
            public override System.Windows.Automation.ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.Button;
            }

            /// <see cref="FragmentUIAProviderStub.GetDefaultName()"/>
            protected internal override string GetDefaultName()
            {
                // Delegates to the static overload, which lets callers compute the same name from
                // a group without having a stub.
                return GetDefaultName(this.Group);
            }

            internal static string GetDefaultName(UltraExplorerBarGroup group)
            {
                // For a group whose Text is "Mail" this yields "Mail NavigationOverflowButton".
                return group.Text + " NavigationOverflowButton";
            }

            /// <see cref="FragmentUIAProviderStub.GetFirstChild()"/>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild()
            {
                // This element is a content element, and has no children
                return null;
            }

            /// <see cref="FragmentUIAProviderStub.GetLastChild()"/>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChild()
            {
                // This element is a content element, and has no children
                return null;
            }

            /// <see cref="FragmentUIAProviderStub.GetFragmentRoot()"/>
            public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                // Same detached-group rule as in the expansion button: a null explorer bar yields
                // a null root.
                UltraExplorerBar explorerBar = this.Group.ExplorerBar;

                if (explorerBar == null)
                    return null;

                return UIAutomation.Utilities.GetFragmentRootFromUIElement(explorerBar.UIElement);
            }

            /// <see cref="FragmentUIAProviderStub.GetIsEnabled()"/>
            protected override bool GetIsEnabled()
            {
                // Enabled state comes from the owning group.
                return this.Group.EnabledResolved;
            }            

            /// <see cref="FragmentUIAProviderStub.GetIsKeyboardFocusable()"/>
            protected override bool GetIsKeyboardFocusable()
            {
                return true;
            }

            /// <see cref="FragmentUIAProviderStub.GetMarshallingControl()"/>
            protected override System.Windows.Forms.Control GetMarshallingControl()
            {
                // Marshalling goes through the explorer bar, which is null for a detached group.
                return this.Group.ExplorerBar;
            }

            /// <see cref="FragmentUIAProviderStub.NavigateChildren(FragmentUIAProviderStub, bool)"/>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
            {
                // This element is a content element, and has no children
                return null;
            }
            #endregion // Base class override methods
        }
        #endregion // GroupNavigationOverflowButtonUiaProviderStub

        #region SelectedGroupHeaderUiaProviderStub
        /// <summary>
        /// Provider for the header shown for the selected group; it is built from the group alone
        /// and reports the explorer bar's provider as its parent.
        /// </summary>
        internal class SelectedGroupHeaderUiaProviderStub : FragmentUIAProviderStub
        {
            internal SelectedGroupHeaderUiaProviderStub(UltraExplorerBarGroup group)
                : base(group)
            {
            }

            private UltraExplorerBarGroupHeaderUIElement GroupHeaderUIElement
            {
                get
                {
                    // Returns null when the group has no explorer bar or the bar has no UI element
                    // yet, and GetBoundingRectangle then reports Rectangle.Empty.
                    UltraExplorerBar eb = this.Group.ExplorerBar;

                    if (eb == null ||
                        eb.UIElement == null)
                        return null;

                    // Searches the whole explorer bar element tree for the first
                    // UltraExplorerBarGroupHeaderUIElement; the search is not narrowed to this
                    // stub's group.
                    return eb.UIElement.GetDescendant(typeof(UltraExplorerBarGroupHeaderUIElement)) as UltraExplorerBarGroupHeaderUIElement;
                }
            }

            #region Properties

            /// <summary>
            /// Returns the group owning this stub.
            /// </summary>
            public UltraExplorerBarGroup Group
            {
                get { return this.Context as UltraExplorerBarGroup; }
            }
            #endregion // Properties

            internal string GetAutomationIDInternal()
            {
                return GetAutomationId();
            }

            #region Stub overrides

            /// <see cref="FragmentUIAProviderStub.CreateAutomationId()"/>
            protected override string CreateAutomationId()
            {
                // For the group at index 0 the id is "SelectedGroup0".
                return "SelectedGroup" + this.Group.Index.ToString();
            }

            /// <see cref="FragmentUIAProviderStub.GetBoundingRectangle()"/>
            public override System.Drawing.Rectangle GetBoundingRectangle()
            {
                UIElement headerUIElement = this.GroupHeaderUIElement;
                if (headerUIElement != null)
                {
                    Control controlElement = headerUIElement.Control;

                    if (controlElement != null && !controlElement.Disposing && !controlElement.IsDisposed)
                    {
                        Rectangle rect = headerUIElement.DrawingRect;
                        // Converts the header's client-space DrawingRect into screen coordinates,
                        // which is what UI Automation expects.
                        return controlElement.RectangleToScreen(rect);
                    }
                }

                return Rectangle.Empty;
            }

            /// <see cref="FragmentUIAProviderStub.GetControlType()"/>
            public override System.Windows.Automation.ControlType GetControlType()
            {
                // The header is reported with the DataItem control type rather than as a button or
                // header.
                return System.Windows.Automation.ControlType.DataItem;
            }

            /// <see cref="FragmentUIAProviderStub.GetDefaultName()"/>
            protected internal override string GetDefaultName()
            {
                 return GetDefaultName(this.Group);
            }

            /// <summary>
            /// Gets the default name of the specified group. 
            /// </summary>
            /// <param name="group">The group whose header's name is returned.</param>
            internal static string GetDefaultName(UltraExplorerBarGroup group)
            {
                // The header's name is the group's Text unchanged, with no prefix or suffix.
                return group.Text;                
            }

            /// <see cref="FragmentUIAProviderStub.GetFirstChild()"/>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild()
            {
                // This element is a content element, and has no children
                return null;
            }

            /// <see cref="FragmentUIAProviderStub.GetLastChild()"/>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChild()
            {
                // This element is a content element, and has no children
                return null;
            }

            /// <see cref="FragmentUIAProviderStub.GetFragmentRoot()"/>
            public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                UltraExplorerBar explorerBar = this.Group.ExplorerBar;

                if (explorerBar == null)
                    return null;

                return UIAutomation.Utilities.GetFragmentRootFromUIElement(explorerBar.UIElement);
            }

            /// <see cref="FragmentUIAProviderStub.GetIsEnabled()"/>
            protected override bool GetIsEnabled()
            {
                return this.Group.EnabledResolved;
            }            

            /// <see cref="FragmentUIAProviderStub.GetIsKeyboardFocusable()"/>
            protected override bool GetIsKeyboardFocusable()
            {
                return true;
            }

            /// <see cref="FragmentUIAProviderStub.GetMarshallingControl()"/>
            protected override System.Windows.Forms.Control GetMarshallingControl()
            {
                return this.Group.ExplorerBar;
            }

            /// <see cref="FragmentUIAProviderStub.GetParent()"/>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetParent()
            {
                // Unlike GetFragmentRoot, this step has no null check, so it needs the group to
                // belong to an explorer bar; the header then appears directly under the bar's
                // provider.
                return this.Group.ExplorerBar.UIAutomationProvider;
            }

            /// <see cref="FragmentUIAProviderStub.NavigateChildren(FragmentUIAProviderStub, bool)"/>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
            {
                // This element is a content element, and has no children
                return null;
            }
            #endregion // Base class overrides
        }
        #endregion // SelectedGroupHeaderUiaProviderStub

        #region GroupFlyoutUiaProviderStub
        /// <summary>
        /// Provider for the flyout pane that displays the selected group; its context is that
        /// group, exposed as SelectedGroup.
        /// </summary>
        internal class GroupFlyoutUiaProviderStub : FragmentUIAProviderStub
        {
            internal GroupFlyoutUiaProviderStub(UltraExplorerBarGroup selectedGroup)
                : base(selectedGroup)
            {
            }

            #region Properties

            public UltraExplorerBarGroup SelectedGroup
            {
                get { return this.Context as UltraExplorerBarGroup; }
            }

            #endregion // Properties


            #region Stub overrides

            /// <see cref="FragmentUIAProviderStub.CreateAutomationId()"/>
            protected override string CreateAutomationId()
            {
                // For the group at index 1 the id is "FlyoutSelectedGroup1".
                return "FlyoutSelectedGroup" + this.SelectedGroup.Index.ToString();
            }

            /// <see cref="FragmentUIAProviderStub.GetBoundingRectangle()"/>
            public override System.Drawing.Rectangle GetBoundingRectangle()
            {
                // Only the flyout element is null-checked; this line needs both the explorer bar
                // and its NavigationPaneExpansionManager to exist.
                NavigationPaneExpansionManager manager = this.SelectedGroup.ExplorerBar.NavigationPaneExpansionManager;
                UIElement flyoutContainerControlElement = manager.FlyoutContainerControlElement;

                if (flyoutContainerControlElement != null)
                {
                    Control controlElement = flyoutContainerControlElement.Control;

                    if (controlElement != null &&
                        !controlElement.Disposing &&
                        !controlElement.IsDisposed)
                    {
                        // The flyout element's DrawingRect is relative to its own control, which
                        // hosts the flyout, so it is converted through that control.
                        Rectangle rect = flyoutContainerControlElement.DrawingRect;
                        return controlElement.RectangleToScreen(rect);
                    }
                }

                return Rectangle.Empty;
            }

            /// <see cref="FragmentUIAProviderStub.GetControlType()"/>
            public override System.Windows.Automation.ControlType GetControlType()
            {
                // The flyout is reported as a Pane, a container for the items below it.
                return System.Windows.Automation.ControlType.Pane;
            }

            /// <see cref="FragmentUIAProviderStub.GetDefaultName()"/>
            protected internal override string GetDefaultName()
            {
                return GetDefaultName(this.SelectedGroup);
            }

            internal static string GetDefaultName(UltraExplorerBarGroup selectedGroup)
            {
                // For a group whose Text is "Mail" this yields "FlyoutSelectedGroup.Mail".
                return "FlyoutSelectedGroup." + selectedGroup.Text;
            }

            /// <see cref="FragmentUIAProviderStub.GetFirstChild()"/>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild()
            {
                // The first and last child are the same provider, the one for the group's Items
                // collection, so the flyout has exactly one child in the automation tree.
                return this.SelectedGroup.Items.GetUiaProviderStub().Provider;
            }

            /// <see cref="FragmentUIAProviderStub.GetLastChild()"/>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChild()
            {
                return this.SelectedGroup.Items.GetUiaProviderStub().Provider;
            }

            /// <see cref="FragmentUIAProviderStub.GetFragmentRoot()"/>
            public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                UltraExplorerBar explorerBar = this.SelectedGroup.ExplorerBar;

                if (explorerBar == null)
                    return null;

                return UIAutomation.Utilities.GetFragmentRootFromUIElement(explorerBar.UIElement);
            }

            /// <see cref="FragmentUIAProviderStub.GetIsEnabled()"/>
            protected override bool GetIsEnabled()
            {
                return this.SelectedGroup.EnabledResolved;
            }

            /// <see cref="FragmentUIAProviderStub.GetIsKeyboardFocusable()"/>
            protected override bool GetIsKeyboardFocusable()
            {
                return true;
            }

            /// <see cref="FragmentUIAProviderStub.GetMarshallingControl()"/>
            protected override System.Windows.Forms.Control GetMarshallingControl()
            {
                return this.SelectedGroup.ExplorerBar; 
            }

            /// <see cref="FragmentUIAProviderStub.GetParent()"/>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetParent()
            {
                NavigationPaneExpansionManager manager = this.SelectedGroup.ExplorerBar.NavigationPaneExpansionManager;
                // The parent is the flyout container control's provider, so the flyout pane sits
                // under that control rather than under the explorer bar.
                return manager.FlyoutContainerControl.UIAutomationProvider;
            }

            /// <see cref="FragmentUIAProviderStub.NavigateChildren(FragmentUIAProviderStub, bool)"/>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
            {
                // With a single child there is never a sibling to move to, so child navigation
                // always returns null.
                return null;
            }
            #endregion // Stub overrides
        }
        #endregion // GroupFlyoutUiaProviderStub        
	}
}
