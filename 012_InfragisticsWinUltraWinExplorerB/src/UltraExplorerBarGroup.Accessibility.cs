using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Design;

using System.Resources;

using Infragistics.Win.AppStyling.Runtime;


using System.Security.Permissions;
using System.Runtime.Serialization;

using DialogResult = System.Windows.Forms.DialogResult;
using HorizontalAlign = Infragistics.Win.HAlign;
using VerticalAlign = Infragistics.Win.VAlign;
using Infragistics.Win.Layout;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using Infragistics.Win.Notifications;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// Represents a group within the <see cref="UltraExplorerBar"/> control.
    /// </summary>
    public partial class UltraExplorerBarGroup : KeyedSubObjectBase, ISerializable, ISelectableItem, INotificationBadgeProvider
    {
        #region Classes

        /// <summary>
        /// Type converter for the group. Converts the object into an Instance Descriptor,
        /// passing in the necessary info required to create the object at runtime.
        /// </summary>
        public sealed class UltraExplorerBarGroupTypeConverter :
            System.ComponentModel.TypeConverter
        {
            /// <summary>
            /// Returns true if the object can be converted to another type, using an optional context.
            /// This override returns true for InstanceDescriptor.
            /// </summary>
            /// <param name="context">Format context.</param>
            /// <param name="destinationType"></param>
            /// <returns></returns>
            public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType)
            {
                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                    return true;

                return base.CanConvertTo(context, destinationType);
            }

            /// <summary>
            /// Converts the given object to another type, using an optional context. In this case it 
            /// converts a UltraExplorerBarGroup object into an instance descriptor.
            /// </summary>
            /// <param name="context">Format context.</param>
            /// <param name="culture"></param>
            /// <param name="value"></param>
            /// <param name="destinationType"></param>
            /// <returns></returns>
            public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture,
                object value, System.Type destinationType)
            {
                // A null destination type is rejected before any comparison, so the base converter
                // is never reached with null.
                if (destinationType == null)
                {
                    throw new ArgumentNullException(Shared.SR.GetString("LE_V2_Exception_5"));
                }

                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) &&
                    value is UltraExplorerBarGroup)
                {
                    // Only a public parameterless constructor is looked up, so the designer emits
                    // "new UltraExplorerBarGroup()" and restores the group's properties through
                    // separate statements. If the runtime type lacks such a constructor, the base
                    // converter handles the value.
                    ConstructorInfo ctor = value.GetType().GetConstructor(new System.Type[] { });
                    if (ctor != null)
                    {
                        // The third argument is false, so the instance descriptor does not
                        // describe the object completely and serialization still writes out the
                        // individual property values.
                        return new InstanceDescriptor(ctor, new object[] { }, false);
                    }
                }

                // Default
                //
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }

        #endregion	// Classes

        #region Constants

        /// <summary>
        /// Each of these spacings is one pixel, read-only at runtime.
        /// </summary>
        internal static readonly int HORIZONTAL_SPACING_BETWEEN_ITEM_ICONS = 1;
        internal static readonly int VERTICAL_SPACING_BETWEEN_ITEM_ICONS = 1;
        internal static readonly int VERTICAL_SPACING_BETWEEN_TEXT_ITEMS = 1;


        #endregion	// Constants

        #region UI Automation

        /// <summary>
        /// Lazily creates the expansion-indicator stub and caches it per group. Passing false only
        /// queries the cache and may return null, which lets callers check for a stub without
        /// allocating one.
        /// </summary>
        internal GroupExpansionIndicatorUiaProviderStub GetGroupExpansionIndicatorUiaProviderStub(bool createIfNeeded)
        {
            if (this.groupExpansionIndicatorUiaProviderStub == null && createIfNeeded)
                this.groupExpansionIndicatorUiaProviderStub = new GroupExpansionIndicatorUiaProviderStub(this);

            return this.groupExpansionIndicatorUiaProviderStub;
        }

        internal GroupExpansionButtonUiaProviderStub GetGroupExpansionButtonUiaProviderStub()
        {
            return this.GetGroupExpansionButtonUiaProviderStub(true);
        }

        internal GroupExpansionButtonUiaProviderStub GetGroupExpansionButtonUiaProviderStub(bool createIfNeeded)
        {
            if (this.groupExpansionButtonUiaProviderStub == null && createIfNeeded)
                this.groupExpansionButtonUiaProviderStub = new GroupExpansionButtonUiaProviderStub(this);

            return this.groupExpansionButtonUiaProviderStub;
        }

        internal GroupNavigationOverflowButtonUiaProviderStub GetNavigationOverflowButtonUiaProviderStub(UltraExplorerBar.NavigationOverflowButtonAreaUiaProviderStub parentStub)
        {
            return this.GetNavigationOverflowButtonUiaProviderStub(true, parentStub);
        }

        /// <summary>
        /// The parent area stub is used only when the cached stub is first created; on later calls
        /// it is ignored, so the cached stub keeps the parent it was built with.
        /// </summary>
        internal GroupNavigationOverflowButtonUiaProviderStub GetNavigationOverflowButtonUiaProviderStub(bool createIfNeeded, UltraExplorerBar.NavigationOverflowButtonAreaUiaProviderStub parentStub)
        {
            if (this.groupNavigationOverflowButtonUiaProviderStub == null && createIfNeeded)
                this.groupNavigationOverflowButtonUiaProviderStub = new GroupNavigationOverflowButtonUiaProviderStub(this, parentStub);

            return this.groupNavigationOverflowButtonUiaProviderStub;
        }

        internal GroupFlyoutUiaProviderStub GetGroupFlyoutUiaProviderStub()
        {
            return this.GetGroupFlyoutUiaProviderStub(true);
        }

        internal GroupFlyoutUiaProviderStub GetGroupFlyoutUiaProviderStub(bool createIfNeeded)
        {
            // The flyout stub is built for the bar's currently selected group, not for this group,
            // and is cached on first request; later calls return that same stub even if the
            // selection has changed since.
            if (this.groupFlyoutUiaProviderStub == null && createIfNeeded)
                this.groupFlyoutUiaProviderStub = new GroupFlyoutUiaProviderStub(this.ExplorerBar.SelectedGroup);

            return this.groupFlyoutUiaProviderStub;
        }

        // Discard the cached provider stub when its automation id no longer matches the group's index.
        //
        private void VerifyGroupUiaProviderStub()
        {
            if (this.groupUiaProviderStub == null)
                return;

            if (GROUP_PREFIX + this.Index.ToString() != this.groupUiaProviderStub.GetAutomationIDInternal())
                this.groupUiaProviderStub = null;
        }

        #region AccessibleObjects

        /// <summary>
        /// AccessibleObject for the ExplorerBarGroup.  Since the ExplorerBarAccessibleObject is
        /// the runtime Accessible object, it is responsible for maintaining and returning this object.
        /// This AccessibleObject raises the RtGetChild event.
        /// </summary>
        public class ExplorerBarGroupAccessibleObject : AccessibleObjectWrapper
        {
            UltraExplorerBarGroup group;

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="group">The AccessibleObject will be associated to this Group.</param>
            public ExplorerBarGroupAccessibleObject(UltraExplorerBarGroup group)
            {
                if (null == group)
                    throw new ArgumentNullException("group");

                this.group = group;
            }

            /// <summary>
            /// Gets the location of object in pixels relative to the upper-left corner of the display area for UltraExplorerBarGroupAccessibleObject
            /// </summary>
            /// <returns>return the group location in pixel</returns>
            public override Rectangle Bounds
            {
                get 
                { 
                    UIElement groupElement = this.group.UIElement;

                    //  BF 5/28/04  Header may not exist (ex. layout code where 
                    //              the header is not getting rendered)
                    //
                    if ( groupElement != null )
                        groupElement = groupElement.GetDescendant(typeof(UltraExplorerBarGroupHeaderUIElement));

                    if (groupElement == null)
                        return Rectangle.Empty;

                    Control control = groupElement.Control;

                    // RectangleToScreen needs a window handle, so bounds are empty until the
                    // handle exists.
                    if (control == null || false == control.IsHandleCreated)
                        return Rectangle.Empty;

                    return control.RectangleToScreen(groupElement.ClipRect);
                }
            }
            /// <summary>
            /// Gets a string that describes the default action of the object
            /// For ExplorerBar with the style "NavigationPane", the default action of the object will be "Press", otherwise "Expand" or "Collapse"
            /// </summary>
            public override string DefaultAction
            {
                get
                {
                    if (this.group.ExplorerBar != null && this.group.ExplorerBar.Style == UltraExplorerBarStyle.OutlookNavigationPane)
                        return Shared.SR.GetString("DefaultAction_Press");

                    else if (this.group.Expanded == true)
                        return Shared.SR.GetString("DefaultAction_Collapse");
                    else
                        return Shared.SR.GetString("DefaultAction_Expand");
                }
            }
            /// <summary>
            /// Gets a string that describes the visual appearance of the specified object.
            /// </summary>
            public override string Description
            {
                get
                {
                    return null;
                }
            }
            /// <summary>
            /// Performs the default action of the object.
            /// If the style of UltraExplorerBar is "NavigationPane", the default action behaves the same as clicking the group header.
            /// </summary>
            public override void DoDefaultAction()
            {
                if (this.group.ExplorerBar != null)
                {
                    if (this.group.ExplorerBar.Style == UltraExplorerBarStyle.OutlookNavigationPane)
                        this.group.Selected = true;
                    else
                        this.group.Expanded = !this.group.Expanded;
                }
            }
            /// <summary>
            /// Retrieves the accessible child corresponding to the specified index.
            /// </summary>
            /// <param name="index">The zero-based index of the accessible child.</param>
            /// <returns>An AccessibleObject that represents the accessible child corresponding to the specified index.</returns>
            public override AccessibleObject GetChild(int index)
            {
                // The only child is the editor's accessible object, and only while the group
                // header text is being edited. This matches GetChildCount, which returns 1 in that
                // case and 0 otherwise.
                if (index == 0 && this.group.IsInEditMode)
                    return this.group.EditorAccessibilityObject;

                return null;
            }
            /// <summary>
            /// Retrieves the number of children beloning to an accessible object.
            /// Returns 0 or 1;
            /// </summary>
            /// <returns>The number of children.</returns>
            public override int GetChildCount()
            {
                if (this.group.IsInEditMode == false)
                    return 0;

                return 1;
            }
            /// <summary>
            /// Retrieves the accessible child corresponding to the currently focused item. The currently focused item can be a child of this accessible object, or the object itself.
            /// </summary>
            /// <returns>An AccessibleObject that represents the currently focused child. This method returns this if the object itself is focused. This method returns null if neither this object nor any of its children has the focus.</returns>
            public override AccessibleObject GetFocused()
            {
                // A group that is not focused reports no focus at all, even while an editor is
                // open. When the editor's own object reports no focused child, the group itself is
                // returned.
                if ((this.State & AccessibleStates.Focused) != AccessibleStates.Focused)
                    return null;

                // MD 12/13/07 - 8.2 - Editors
                if (this.group.IsInEditMode)
                {
                    AccessibleObject child = this.group.EditorAccessibilityObject.GetFocused();

                    if (child != null)
                        return child;
                }

                return this.AccessibleObject;
            }
            /// <summary>
            /// Gets the control to use for marshalling.
            /// </summary>
            /// <returns>The explorer bar that owns the group.</returns>
            protected override Control GetMarshallingControl()
            {
                return this.group.ExplorerBar;
            }

            /// <summary>
            /// Retrieves the selected child.
            /// </summary>
            /// <returns>The selected child.</returns>
            public override AccessibleObject GetSelected()
            {
                // MD 12/13/07 - 8.2 - Editors
                if (this.group.IsInEditMode)
                {
                    // An editor selection takes precedence and is returned before the group's own
                    // Selected state is checked.
                    AccessibleObject child = this.group.EditorAccessibilityObject.GetSelected();

                    if (child != null)
                        return child;
                }

                if ((this.State & AccessibleStates.Selected) != AccessibleStates.Selected)
                    return null;

                return this.AccessibleObject;
            }
            /// <summary>
            /// Gets a description of what the object does or how the object is used.
            /// </summary>
            public override string Help
            {
                get
                {
                    return null;
                }
            }
            // MRS NAS v8.1 - Context Menu
            /// <summary>
            /// Retrieves the child object at the specified screen coordinates.
            /// </summary>
            /// <param name="x">The horizontal screen coordinate.</param>
            /// <param name="y">The vertical screen coordinate.</param>
            /// <returns>An AccessibleObject that represents the child object at the screen position or null if there is no child object at the specified location.</returns>
            public override AccessibleObject HitTest(int x, int y)
            {
                return base.HitTest(x, y);
            }

            /// <summary>
            /// Gets or sets the object name.
            /// </summary>
            public override string Name
            {
                get
                {
                    string name = base.Name;
                    // An explicitly assigned accessible name wins. A null or empty name falls back
                    // to the group's Text.
                    return ( null == name || name.Length == 0 ) ? this.group.Text : name;
                }
                set
                {
                    base.Name = value;
                }
            }
            /// <summary>
            /// Navigates to another accessible object.
            /// </summary>
            /// <param name="navdir">One of the AccessibleNavigation values.</param>
            /// <returns>An AccessibleObject set to the object as specified by the navdir parameter. Otherwise, null if no object exists in the specified direction.</returns>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                UltraExplorerBarGroup targetGroup = null;

                UltraExplorerBar explorerBar = this.Group.ExplorerBar;
                // ExplorerBar is dereferenced without a null check, so Navigate requires the group
                // to belong to a bar.
                UltraExplorerBarStyle style = this.Group.ExplorerBar.Style;

                // MRS 12/8/2006 - New New Navigation Pane.
                bool isNavigationPaneStyle = this.Group.ExplorerBar.Style == UltraExplorerBarStyle.OutlookNavigationPane;

                bool isClassicExplorerBar = this.Group.ExplorerBar.Style == UltraExplorerBarStyle.ExplorerBar;

                switch (navdir)
                {
                    case AccessibleNavigation.Up:
                    case AccessibleNavigation.Previous:
                        {
                            // If the style is OutlookNavigationPane
                            if (isNavigationPaneStyle)
                            {
                                // If the group is not the top group
                                if (this.IsFirstVisibleGroup() == false)
                                {
                                    // set the targetGroup as the above group to the current group
                                    // And exit the case
                                    // Then, the targetGroup's AccessibilityObject will be returned
                                    //
                                    targetGroup = explorerBar.VisibleGroups[this.Group.VisibleIndex - 1];
                                    break;
                                }

                                // If the group is the top group, return nav pane splitter
                                return explorerBar.SplitterBarAccessibleObject;
                            }


                            // If the group is not the top group
                            if (this.IsFirstVisibleGroup() == false)
                            {
                                // set the targetGroup as the above group to the current group
                                // And exit the case
                                // Then, the targetGroup's AccessibilityObject will be returned
                                //
                                targetGroup = explorerBar.VisibleGroups[this.Group.VisibleIndex - 1];

                                // If the targetGrpup is expanded, and the group has one or more visible Items
                                // and the current group is not ControlContainer style, 
                                // return previous item's AccessibleObject
                                //
                                if (targetGroup.ExpandedResolved && targetGroup.VisibleItems.Count > 0 &&
                                    this.Group.SettingsResolved.Style != GroupStyle.ControlContainer)
                                {
                                    return targetGroup.VisibleItems[targetGroup.VisibleItems.Count - 1].AccessibilityObject;
                                }

                                // Otherwise, return the targetGroup's AccesssibleObject
                                //
                                break;
                            }

                            // If the group is the top group, there is no target
                            break;

                        }



                    case AccessibleNavigation.Down:
                    case AccessibleNavigation.Next:
                        {
                            // If the current group is expanded, return the first item's AccessibleObject
                            //
                            if (this.Group.ExpandedResolved && this.Group.SettingsResolved.Style != GroupStyle.ControlContainer &&
                                this.Group.VisibleItems.Count > 0 && isNavigationPaneStyle == false)
                            {
                                return this.Group.VisibleItems[0].AccessibilityObject;
                            }


                            // If the group is not the bottom group
                            //
                            if (this.IsLastVisibleGroup() == false)
                            {
                                // set the targetGroup as the following group to the current group
                                // And exit the case
                                // Then, the targetGroup's AccessibilityObject will be returned
                                //
                                targetGroup = explorerBar.VisibleGroups[this.Group.VisibleIndex + 1];

                                #region Additional handling for New Nav Pane

                                if (isNavigationPaneStyle)
                                {

                                    // If the group is the last Main NavigationGroupHeader, 
                                    // we need to get an AccessibleObject from overflow group header or quick customize button
                                    if (this.Group == explorerBar.GetLastNavigationGroupWithHeader())
                                    {
                                        UltraExplorerBarGroup overflowGroup = explorerBar.GetFirstOverflowGroup();
                                        if (overflowGroup != null)
                                        {
                                            // if the targetGroup is the first overflow group, 
                                            // we need to return OverflowButtonAccesibleObject to simulate NavigationOverflowButtonUIElement navigation
                                            if (targetGroup == explorerBar.GetFirstOverflowGroup())
                                                return explorerBar.GetFirstOverflowGroup().OverflowButtonAccesibleObject;
                                            else
                                                break;
                                        }
                                        else
                                            return explorerBar.QuickCustomizeButtonAccessibleObject;
                                    }

                                    // Otherwise, just return the AccessibleObject of the targetGroup
                                    break;
                                }

                                #endregion	// Additional handling for New Nav Pane




                                // Otherwise, return the targetGroup's AccesssibleObject
                                //
                                break;
                            }


                            // If the group is the bottom group
                            //

                            // If the style is "OutlookNavigationPane"
                            // Check the quick customize button
                            //
                            if (isNavigationPaneStyle)
                            {
                                // Past the last visible group in navigation pane style, navigation
                                // continues to the quick customize button. In other styles the
                                // bottom group has no successor and null is returned.
                                return explorerBar.QuickCustomizeButtonAccessibleObject;
                            }

                            
                            // Otherwise, there is no target
                            //
                            break;
                        }



                    // Directions not handled here, such as FirstChild and LastChild, fall back to
                    // the base implementation. Left and Right fall through to the null return.
                    default:
                        return base.Navigate(navdir);


                    case AccessibleNavigation.Left:
                    case AccessibleNavigation.Right:
                        break;
                }


                // return the targetGroup's AccessibleObject
                //
                if (targetGroup != null)
                    return targetGroup.AccessibilityObject;

                // if the targetGroup is null, return null
                //
                return null;
            }

            /// <summary>
            /// Gets the parent of an accessible object.
            /// </summary>
            public override AccessibleObject Parent
            {
                get {
                    return this.group.ExplorerBar.AccessibilityObject; 
                }
            }			
            /// <summary>
            /// Gets the role of this accessible object.
            /// For ExplorerBar with the style "NavigationPane", the role of the object will be AccessibleRole.PushButton, otherwise "OutlineButton"
            /// </summary>
            public override AccessibleRole Role
            {
                get 
                {
                    if (this.group.ExplorerBar.Style == UltraExplorerBarStyle.OutlookNavigationPane)
                        return AccessibleRole.PushButton;
                    else
                        return AccessibleRole.OutlineButton;
                }
            }			
            /// <summary>
            /// Modifies the selection or moves the keyboard focus of the accessible object.
            /// </summary>
            /// <param name="flags">One of the AccessibleSelection values.</param>
            public override void Select(AccessibleSelection flags)
            {
                UltraExplorerBar explorerBar = this.group.ExplorerBar;

                if (explorerBar == null) 
                    return; 	
	
                //if the Select flag is AccessibleSelection.TakeFocus 
                //if the ExplorerBar is capable of receiving focus and 
                //if this object is not the active group 
                //make it the active group 
                if ((AccessibleSelection.TakeFocus == 
                    (AccessibleSelection.TakeFocus & flags)) && 
                    explorerBar.AcceptsFocusResolved && 
                    this.group != this.group.ExplorerBar.ActiveGroup) 
                { 
                    explorerBar.ActiveGroup = this.group; 
                } 
            }
            /// <summary>
            /// Gets the state of this accessible object.
            /// </summary>
            public override AccessibleStates State
            {
                get 
                {
                    AccessibleStates mask = AccessibleStates.None;

                    UltraExplorerBar explorerBar = this.group.ExplorerBar;
                    
                    // Expanded and Collapsed are reported only for the classic ExplorerBar style.
                    // Navigation pane headers act as push buttons and carry no expansion state.
                    if ( null != explorerBar && (UltraExplorerBarStyle.ExplorerBar == explorerBar.Style) )
                    {
                        if ( this.group.Expanded )
                            mask |= AccessibleStates.Expanded;
                        else
                            mask |= AccessibleStates.Collapsed;
                    }

                    // Check if the object is unavailable. If the Group dosn't satisfy 
                    // both the Enabled and Visible properties, return the Unavailable state which shows no Focus.
                    // Note: Enabled and Visible are exclusive.
                    //
                    if ( false == this.group.EnabledResolved )
                    {
                        mask |= AccessibleStates.Unavailable;
                    }                        
                    else if ( true == this.group.VisibleResolved )
                    {
                        // Check if it is focusable.
                        //
                        if (explorerBar.AcceptsFocusResolved)
                            mask |= AccessibleStates.Focusable;
                        
                        // Check if the group is HotTracked.

                        if ( this.group.IsHeaderHotTracking )
                            mask |= AccessibleStates.HotTracked;

                        // Check if it is focused.
                        //
                        if (explorerBar.Focused && this.group.Active)
                            mask |= AccessibleStates.Focused;
                    }
                    else
                        mask |= AccessibleStates.Invisible;

                    // Check if the object is out of view (offscreen).
                    //
                    if (this.Bounds.IsEmpty)
                        mask |= AccessibleStates.Offscreen;

                    return mask; 
                }      
            }
            /// <summary>
            /// Gets or sets the object value.
            /// </summary>
            public override string Value
            {
                get
                {
                    return string.Empty;
                }
                set
                {
                    // In the GroupAccessibility object nothing happens
                    // when the value Text for the group is read only. This is by design.
                    // you could change the value by setting the group.Text to something else
                    // both public properties.
                }
            }

            /// <summary>
            /// Gets the UltraExplorerBarGroup associated with the accessible object.
            /// </summary>
            public UltraExplorerBarGroup Group { get { return this.group; } }


            #region Utility Method

            // Check if it is the bottom group.
            //
            bool IsLastVisibleGroup()
            {
                // VisibleIndex is compared with the last index of VisibleGroups. For example, with
                // 4 visible groups the last one has VisibleIndex 3.
                if (this.Group.VisibleIndex == this.Group.ExplorerBar.VisibleGroups.Count - 1)
                    return true;

                return false;
            }

            // Check if it is the top group.
            //
            bool IsFirstVisibleGroup()
            {
                return this.Group.VisibleIndex == 0;
            }

            #endregion // Utility Method


        }
        /// <summary>
        /// AccessibleObject for the NavigationPaneHeader.  Since the ExplorerBarAccessibleObject is
        /// the runtime Accessible object, it is responsible for maintaining and returning this object.
        /// This AccessibleObject raises the RtGetChild event.
        /// </summary>
        public class NavigationPaneHeaderAccessibleObject : ExplorerBarGroupAccessibleObject
        {
            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="group">The AccessibleObject will be associated to this Group.</param>
            public NavigationPaneHeaderAccessibleObject(UltraExplorerBarGroup group) : base(group)
            {
            }

            #region Overrides

            /// <summary>
            /// Gets the location of object in pixels relative to the upper-left corner of the display area for UltraExplorerBarGroupAccessibleObject
            /// </summary>
            /// <returns>return the group location in pixel</returns>
            public override Rectangle Bounds
            {
                get 
                {
                    if (this.Group.ExplorerBar == null || !this.Group.ExplorerBar.IsHandleCreated)
                        return Rectangle.Empty;

                    // The header is located as the first group-header descendant of the whole bar,
                    // not of this group. Its DrawingRect is used rather than a clipped rectangle.
                    UIElement groupElement = (UltraExplorerBarGroupHeaderUIElement)this.Group.ExplorerBar.UIElement.GetDescendant(typeof(UltraExplorerBarGroupHeaderUIElement));

                    if (groupElement == null)
                        return Rectangle.Empty;

                    return this.Group.ExplorerBar.RectangleToScreen(groupElement.DrawingRect);
                }
            }
            /// <summary>
            /// Gets a string that describes the default action of the object
            /// For a NavigationPaneHeader, there is no default action.
            /// </summary>
            public override string DefaultAction
            {
                get { return string.Empty; }
            }
            /// <summary>
            /// Performs the default action of the object.
            /// For a NavigationPaneHeader, the default action is nothing.
            /// </summary>
            public override void DoDefaultAction()
            {
                // Do Nothing
            }

            // MRS NAS v8.1 - Context Menu
            /// <summary>
            /// Navigates to another accessible object.
            /// </summary>
            /// <param name="navdir">One of the AccessibleNavigation values.</param>
            /// <returns>An AccessibleObject set to the object as specified by the navdir parameter. Otherwise, null if no object exists in the specified direction.</returns>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                if (navdir == AccessibleNavigation.Down || navdir == AccessibleNavigation.Next)
                {
                    // Moving down from the pane header enters this group's first visible item, or
                    // the first visible group when the group shows no items. All other directions
                    // return null.
                    if (this.Group.VisibleItems.Count > 0)
                        return this.Group.VisibleItems[0].AccessibilityObject;

                    // Assumes at least one visible group; an empty VisibleGroups collection would
                    // make index 0 fail.
                    return this.Group.ExplorerBar.VisibleGroups[0].AccessibilityObject;
                }
                return null;
            }

            /// <summary>
            /// Gets the role of this accessible object.
            /// For a NavigationPaneHeader, the role will be AccessibleRole.StaticText
            /// </summary>
            public override AccessibleRole Role
            {
                get { return AccessibleRole.StaticText; }
            }

            /// <summary>
            /// Gets the state of this accessible object.
            /// </summary>
            public override AccessibleStates State
            {
                get
                {
                    // The header is static text, so ReadOnly is always set and the object is never
                    // reported as Focusable or Focused.
                    AccessibleStates mask = AccessibleStates.ReadOnly;

                    // Check if the object is unavailable. If the Group dosn't satisfy 
                    // both the Enabled and Visible properties, return the Unavailable state which shows no Focus.
                    // Note: Enabled and Visible are exclusive.
                    //
                    if (!this.Group.EnabledResolved)
                        mask |= AccessibleStates.Unavailable;
                    else if (!this.Group.VisibleResolved)
                        mask |= AccessibleStates.Invisible;

                    // Check if the object is out of view (offscreen).
                    //
                    if (this.Bounds.IsEmpty)
                        mask |= AccessibleStates.Offscreen;

                    return mask;
                }
            }

            #endregion // Overrides
        }
        /// <summary>
        /// AccessibleObject for the NavigationOverflowButtonUIElement.  Since the ExplorerBarAccessibleObject is
        /// the runtime Accessible object, it is responsible for maintaining and returning this object.
        /// This AccessibleObject raises the RtGetChild event.
        /// </summary>
        public class NavigationOverFlowButtonAccessibleObject : ExplorerBarGroupAccessibleObject
        {
            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="group">The AccessibleObject will be associated to this Group.</param>
            public NavigationOverFlowButtonAccessibleObject(UltraExplorerBarGroup group) : base(group)
            {
            }

            #region Overrides

            /// <summary>
            /// Gets the location of object in pixels relative to the upper-left corner of the display area for UltraExplorerBarGroupAccessibleObject
            /// </summary>
            /// <returns>return the OverFlowButton location in pixel</returns>
            public override Rectangle Bounds
            {
                get 
                {
                    if (this.Group.ExplorerBar == null || !this.Group.ExplorerBar.IsHandleCreated)
                        return Rectangle.Empty;

                    UIElement navigationOverflowButtonUIElement = this.Group.NavigationOverflowButtonUIElement;
                    if (navigationOverflowButtonUIElement == null)
                        return Rectangle.Empty;

                    // ClipRect is used so that the reported bounds cover only the visible part of
                    // the overflow button.
                    return this.Group.ExplorerBar.RectangleToScreen(this.Group.NavigationOverflowButtonUIElement.ClipRect);
                }
            }

            /// <summary>
            /// Retrieves the accessible child corresponding to the specified index.
            /// In NavigationOverflowButtonUIElement, it returns always null.
            /// </summary>
            /// <param name="index">The zero-based index of the accessible child.</param>
            /// <returns>An AccessibleObject that represents the accessible child corresponding to the specified index.</returns>
            public override AccessibleObject GetChild(int index)
            {
                return null;
            }

            /// <summary>
            /// Retrieves the number of children beloning to an accessible object.
            /// In NavigationOverflowButtonUIElement, it returns always 0;
            /// </summary>
            /// <returns>The number of children.</returns>
            public override int GetChildCount()
            {
                return 0;
            }

            // MRS NAS v8.1 - Context Menu
            /// <summary>
            /// Navigates to another accessible object.
            /// </summary>
            /// <param name="navdir">One of the AccessibleNavigation values.</param>
            /// <returns>An AccessibleObject set to the object as specified by the navdir parameter. Otherwise, null if no object exists in the specified direction.</returns>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                // Without an overflow button element there is nothing to navigate from, so every
                // direction returns null.
                if (this.Group.NavigationOverflowButtonUIElement == null)
                    return null;

                AccessibleObject targetAccessibilityObject = null;

                switch (navdir)
                {
                    case AccessibleNavigation.Next:
                        {
                            // Next is mapped to Right so that it walks the horizontal row of
                            // overflow buttons in visual order.
                            targetAccessibilityObject = this.Group.NavigationOverflowButtonUIElement.Navigate(AccessibleNavigation.Right);
                        }
                        break;
                    case AccessibleNavigation.Up:
                        {
                            targetAccessibilityObject = this.Group.ExplorerBar.GetAccessibleObjectAboveOverflowArea();
                        }
                        break;
                    case AccessibleNavigation.Previous:
                        {
                            // Previous from the first overflow button leaves the row and moves to
                            // whatever sits above the overflow area, like Up. From any other
                            // button it moves Left within the row.
                            if (!this.IsFirstOverflowGroup())
                                targetAccessibilityObject = this.Group.NavigationOverflowButtonUIElement.Navigate(AccessibleNavigation.Left);
                            else
                                targetAccessibilityObject = this.Group.ExplorerBar.GetAccessibleObjectAboveOverflowArea();
                        }
                        break;
                    default:
                        {
                            targetAccessibilityObject = this.Group.NavigationOverflowButtonUIElement.Navigate(navdir);
                        }
                        break;
                }

                return targetAccessibilityObject;
            }

            #endregion // Overrides

            #region Utility Method

            // Check if it is the first overflow group.
            //
            bool IsFirstOverflowGroup()
            {
                // With no overflow buttons no group counts as the first overflow group. Otherwise
                // the first overflow group is the visible group that directly follows the last
                // full header. For example, with 3 headers shown, the first overflow group has
                // VisibleIndex 3.
                if (this.Group.ExplorerBar.Metrics.NavigationPane.NavigationOverflowButtonCount == 0)
                    return false;

                int normalGroupCount = this.Group.ExplorerBar.Metrics.NavigationPane.NavigationGroupHeaderCount;

                if (this.Group.VisibleIndex == normalGroupCount)
                    return true;

                return false;
            }

            #endregion	// Utility Method
        }

        #endregion // AccessibleObjects


        internal class GroupUiaProviderStub : FragmentUIAProviderStub,
            System.Windows.Automation.Provider.IScrollItemProvider
            , System.Windows.Automation.Provider.IExpandCollapseProvider
        {
            internal GroupUiaProviderStub(UltraExplorerBarGroup group) : base(group) { }

            private GroupUIElement GroupUIElement
            {
                get
                {
                    return this.Group.UIElement;
                }
            }

            public UltraExplorerBarGroup Group
            {
                get { return this.Context as UltraExplorerBarGroup; }
            }

            private UltraExplorerBarItemsCollection.ItemsCollectionUiaProviderStub GetItemsCollectionUiaProviderStub()
            {
                return this.Group.Items.GetUiaProviderStub();
            }

            private void SetGroupExpanded(bool expanded)
            {
                UltraExplorerBarGroup group = this.Group;
                group.Expanded = expanded;
            }

            internal string GetAutomationIDInternal()
            {
                return this.GetAutomationId();
            }

            protected override string CreateAutomationId()
            {
                return GROUP_PREFIX + this.Group.Index.ToString();
            }

            public override Rectangle GetBoundingRectangle()
            {
                UIElement uiElement = this.GroupUIElement;
                if (null != uiElement)
                {
                    Control uiElementControl = uiElement.Control;
                    // Stops converting to screen coordinates once the hosting control is disposing
                    // or disposed, and reports empty bounds in that case.
                    if (null != uiElementControl && !uiElementControl.Disposing && !uiElementControl.IsDisposed)
                    {
                        Rectangle bounds = uiElement.DrawingRect;
                        return uiElementControl.RectangleToScreen(bounds);
                    }
                }
                return Rectangle.Empty;
            }

            public override System.Windows.Automation.ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.Group;
            }

            protected internal override string GetDefaultName()
            {
                return GetDefaultName(this.Group);
            }

            internal static string GetDefaultName(UltraExplorerBarGroup group)
            {
                return group.Text;
            }

            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild()
            {
                UltraExplorerBar bar = this.Group.ExplorerBar;

                // The first child depends on the style. The ExplorerBar style starts with the
                // expansion button, the toolbox style with the expansion indicator, and the
                // remaining styles with the item collection. This order must agree with
                // GetLastChild and NavigateChildren.
                if (bar.IsExplorerBarStyle)
                {
                    GroupExpansionButtonUiaProviderStub expansionButton = this.Group.GetGroupExpansionButtonUiaProviderStub();
                    if (null != expansionButton)
                    {
                        return expansionButton.Provider;
                    }
                    return null;
                }
                else if (bar.IsVisualStudio2005ToolboxStyle)
                {
                    GroupExpansionIndicatorUiaProviderStub indicator = this.Group.GetGroupExpansionIndicatorUiaProviderStub();
                    if (null != indicator)
                    {
                        return indicator.Provider;
                    }
                    return null;
                }

                UltraExplorerBarItemsCollection.ItemsCollectionUiaProviderStub itemsCollection = this.GetItemsCollectionUiaProviderStub();
                if (null != itemsCollection)
                {
                    return itemsCollection.Provider;
                }
                return null;
            }

            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChild()
            {
                // The item collection is the last child whenever it exists, and the header
                // controls come before it. The style branches below apply only when the collection
                // stub is null.
                UltraExplorerBarItemsCollection.ItemsCollectionUiaProviderStub itemsCollection = this.GetItemsCollectionUiaProviderStub();
                if (null != itemsCollection)
                {
                    return itemsCollection.Provider;
                }

                UltraExplorerBar bar = this.Group.ExplorerBar;

                if (bar.IsExplorerBarStyle)
                {
                    GroupExpansionButtonUiaProviderStub expansionButton = this.Group.GetGroupExpansionButtonUiaProviderStub();
                    if (null != expansionButton)
                    {
                        return expansionButton.Provider;
                    }
                    return null;
                }
                else if (bar.IsVisualStudio2005ToolboxStyle)
                {
                    GroupExpansionIndicatorUiaProviderStub indicator = this.Group.GetGroupExpansionIndicatorUiaProviderStub();
                    if (null != indicator)
                    {
                        return indicator.Provider;
                    }
                    return null;
                }

                return null;
            }

            public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                UltraExplorerBar bar = this.Group.ExplorerBar;
                if (null == bar)
                {
                    return null;
                }
                return Infragistics.Win.UIAutomation.Utilities.GetFragmentRootFromUIElement(bar.UIElement);
            }

            protected override bool GetIsEnabled()
            {
                return this.Group.EnabledResolved;
            }

            protected override bool GetIsKeyboardFocusable()
            {
                return true;
            }

            protected override Control GetMarshallingControl()
            {
                return this.Group.ExplorerBar;
            }

            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetParent()
            {
                return this.Group.ParentCollection.GetUiaProviderStub().Provider;
            }

            public override object GetPatternProvider(AutomationPatternIds patternId)
            {
                switch (patternId)
                {
                    // Only the ExpandCollapse pattern is served by this stub directly. The stub
                    // also implements IScrollItemProvider, but requests for that pattern go to the
                    // base class.
                    case AutomationPatternIds.ExpandCollapsePatternId:
                        return this;
                }

                return base.GetPatternProvider(patternId);
            }

            public override System.Windows.Automation.Provider.IRawElementProviderFragment NavigateChildren(Win.UIAutomation.Stubs.FragmentUIAProviderStub childStub, bool forward)
            {
                UltraExplorerBarItemsCollection.ItemsCollectionUiaProviderStub itemsCollection = childStub as UltraExplorerBarItemsCollection.ItemsCollectionUiaProviderStub;
                if (null != itemsCollection)
                {
                    // The item collection is the last child, so moving forward from it ends the
                    // list. Moving backward reaches the expansion button or indicator, matching
                    // the first child chosen for the style.
                    if (forward)
                        return null;

                    // There's no child after the ItemsCollection; before it there may be
                    // an expansion button or an expansion indicator, depending on the style.
                    UltraExplorerBar bar = this.Group.ExplorerBar;
                    if (bar.IsExplorerBarStyle)
                    {
                        GroupExpansionButtonUiaProviderStub expansionButton = this.Group.GetGroupExpansionButtonUiaProviderStub();
                        if (null != expansionButton)
                        {
                            return expansionButton.Provider;
                        }
                        return null;
                    }
                    else if (bar.IsVisualStudio2005ToolboxStyle)
                    {
                        GroupExpansionIndicatorUiaProviderStub indicator = this.Group.GetGroupExpansionIndicatorUiaProviderStub();
                        if (null != indicator)
                        {
                            return indicator.Provider;
                        }
                        return null;
                    }

                    return null;
                }

                #region ExpansionButton
                GroupExpansionButtonUiaProviderStub expansionButtonProvider = childStub as GroupExpansionButtonUiaProviderStub;
                if (null != expansionButtonProvider)
                {
                    // From the button or the indicator, moving forward leads to the item
                    // collection and moving backward ends the list, because the button or
                    // indicator is the first child.
                    if (forward)
                    {
                        itemsCollection = this.GetItemsCollectionUiaProviderStub();
                        if (null != itemsCollection)
                        {
                            return itemsCollection.Provider;
                        }
                    }
                    return null;
                }
                #endregion // Group expansion button

                #region ExpansionIndicator
                GroupExpansionIndicatorUiaProviderStub expansionIndicatorProvider = childStub as GroupExpansionIndicatorUiaProviderStub;
                if (null != expansionIndicatorProvider)
                {
                    if (forward)
                    {
                        itemsCollection = this.GetItemsCollectionUiaProviderStub();
                        if (null != itemsCollection)
                        {
                            return itemsCollection.Provider;
                        }
                    }
                    return null;
                }
                #endregion // Group expansion indicator

                return null;
            }
            void System.Windows.Automation.Provider.IScrollItemProvider.ScrollIntoView()
            {
                UltraExplorerBar explorerBar = this.Group.ExplorerBar;

                // Scrolls the bar so that this group's item scroll position is in view.
                explorerBar.VerifyScrollPosition(this.Group.ItemScrollPosition);
            }
            void System.Windows.Automation.Provider.IExpandCollapseProvider.Collapse()
            {
                SetGroupExpanded(false);
            }
            void System.Windows.Automation.Provider.IExpandCollapseProvider.Expand()
            {
                SetGroupExpanded(true);
            }

            System.Windows.Automation.ExpandCollapseState System.Windows.Automation.Provider.IExpandCollapseProvider.ExpandCollapseState
            {
                get
                {
                    UltraExplorerBarGroup group = this.Group;
                    // Reports the group's own Expanded flag rather than ExpandedResolved, so it
                    // matches what Expand and Collapse set.
                    return group.Expanded ? System.Windows.Automation.ExpandCollapseState.Expanded : System.Windows.Automation.ExpandCollapseState.Collapsed;
                }
            }
        }

        internal class GroupExpansionIndicatorUiaProviderStub : FragmentUIAProviderStub
        {
            internal GroupExpansionIndicatorUiaProviderStub(UltraExplorerBarGroup group)
                : base(group)
            {
            }

            private UltraExplorerBarGroupHeaderUIElement GroupHeaderUIElement
            {
                get
                {
                    return this.Group.UltraExplorerBarGroupHeaderUIElement;
                }
            }

            private ExpansionIndicatorUIElement ExpansionIndicatorUIElement
            {
                get
                {
                    if (null == GroupHeaderUIElement)
                        return null;
                    return GroupHeaderUIElement.GetDescendant(typeof(ExpansionIndicatorUIElement), this.Group) as ExpansionIndicatorUIElement;
                }
            }

            public UltraExplorerBarGroup Group { get { return this.Context as UltraExplorerBarGroup; } }

            internal string GetAutomationIDInternal()
            {
                return this.GetAutomationId();
            }

            protected override string CreateAutomationId()
            {
                // The id here is the bare index with no prefix, while the group stub prefixes its
                // id with GROUP_PREFIX.
                return this.Group.Index.ToString();
            }

            public override Rectangle GetBoundingRectangle()
            {
                UIElement uiElement = this.ExpansionIndicatorUIElement;
                if (null != uiElement)
                {
                    Control uiElementControl = uiElement.Control;
                    if (null != uiElementControl && !uiElementControl.Disposing && !uiElementControl.IsDisposed)
                    {
                        Rectangle bounds = uiElement.DrawingRect;
                        return uiElementControl.RectangleToScreen(bounds);
                    }
                }
                return Rectangle.Empty;
            }

            public override System.Windows.Automation.ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.Button;
            }

            protected internal override string GetDefaultName()
            {
                return GetDefaultName(this.Group);
            }

            internal static string GetDefaultName(UltraExplorerBarGroup group)
            {
                // The accessible name is built from the group's Text plus a fixed suffix, so the
                // indicator can be told apart from its group.
                return group.Text + " ExpansionIndicator";
            }

            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild()
            {
                return null;
            }

            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChild()
            {
                return null;
            }

            public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                UltraExplorerBar bar = this.Group.ExplorerBar;
                if (null == bar)
                {
                    return null;
                }
                return Infragistics.Win.UIAutomation.Utilities.GetFragmentRootFromUIElement(bar.UIElement);
            }

            protected override bool GetIsEnabled()
            {
                return this.Group.EnabledResolved;
            }

            protected override bool GetIsKeyboardFocusable()
            {
                return true;
            }

            protected override Control GetMarshallingControl()
            {
                return this.Group.ExplorerBar;
            }

            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetParent()
            {
                // The indicator and the button are children of their group's provider, which in
                // turn lists them through GetFirstChild and NavigateChildren.
                return this.Group.GetUiaProviderStub().Provider;
            }

            public override System.Windows.Automation.Provider.IRawElementProviderFragment NavigateChildren(Win.UIAutomation.Stubs.FragmentUIAProviderStub childStub, bool forward)
            {
                return null;
            }
        }

        internal partial class GroupExpansionButtonUiaProviderStub : FragmentUIAProviderStub
        {
            internal GroupExpansionButtonUiaProviderStub(UltraExplorerBarGroup group)
                : base(group)
            {
            }

            private UltraExplorerBarGroupHeaderUIElement GroupHeaderUIElement
            {
                get
                {
                    return this.Group.UltraExplorerBarGroupHeaderUIElement;
                }
            }

            private ExpansionButtonUIElement ExpansionButtonUIElement
            {
                get
                {
                    if (null == GroupHeaderUIElement)
                        return null;
                    return GroupHeaderUIElement.GetDescendant(typeof(ExpansionButtonUIElement), this.Group) as ExpansionButtonUIElement;
                }
            }

            public UltraExplorerBarGroup Group { get { return this.Context as UltraExplorerBarGroup; } }

            internal string GetAutomationIDInternal()
            {
                return this.GetAutomationId();
            }

            protected override string CreateAutomationId()
            {
                // Like the indicator, the button's id is the bare group index. The two never
                // appear in the same group, because the bar style picks one of them.
                return this.Group.Index.ToString();
            }

            public override Rectangle GetBoundingRectangle()
            {
                UIElement uiElement = this.ExpansionButtonUIElement;
                if (null != uiElement)
                {
                    Control uiElementControl = uiElement.Control;
                    if (null != uiElementControl && !uiElementControl.Disposing && !uiElementControl.IsDisposed)
                    {
                        Rectangle bounds = uiElement.DrawingRect;
                        return uiElementControl.RectangleToScreen(bounds);
                    }
                }
                return Rectangle.Empty;
            }

            public override System.Windows.Automation.ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.Button;
            }

            protected internal override string GetDefaultName()
            {
                return GetDefaultName(this.Group);
            }

            internal static string GetDefaultName(UltraExplorerBarGroup group)
            {
                // The button's name is the group's Text plus a fixed suffix, so it can be told
                // apart from its group.
                return group.Text + " ExpansionButton";
            }

            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild()
            {
                return null;
            }

            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChild()
            {
                return null;
            }
        }


        #endregion // UI Automation
    }
}
