namespace Infragistics.Win.UltraWinExplorerBar
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using System.Windows.Forms;   
    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    using Infragistics.Win;
    using Infragistics.Win.Design;
    using Infragistics.Win.Layout;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms.Design;
    using Infragistics.Win.Notifications;

    /// <summary>
    /// Represents a group in an <see cref="UltraExplorerBar"/> control.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(UltraExplorerBarGroup.UltraExplorerBarGroupTypeConverter))]
    [DesignerSerializer("Infragistics.Win.Design.SubObjectCodeDomSerializer`1[Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup], Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public partial class UltraExplorerBarGroup : KeyedSubObjectBase, ISerializable, ISelectableItem, INotificationBadgeProvider
    {
        #region CONSTANTS
        /// <summary>
        /// The constant preface for group names.
        /// </summary>
        private const string GROUP_PREFIX = "[Group] ";
        #endregion //CONSTANTS

        #region Private Instance Variables
        private UltraExplorerBarGroupSettings settings;
        private UltraExplorerBarItemsCollection items;
        private UltraExplorerBarItemSettings itemSettings;
        private UltraExplorerBarGroupSettingsResolved settingsResolved;

        // variables that can be serialized
        private int columnsSpanned = 1;
        private bool enabled = true;
        private bool expanded = true;
        private string text = Shared.SR.GetString("DefaultGroupName");
        private string toolTipText = string.Empty;
        private bool visible = true;

        private int cachedIndex = -1;
        private int width;

        // Cached virtual item rect.
        //
        private Rectangle virtualRect = Rectangle.Empty;

        private VisibleItemsManager visibleItemsManager;
        private int visibleItemsVersion;

        private int visibleIndex = -1;
        private int activateableIndex = -1;
        private int activateableItemsVersion;
        private int itemPositionsVersion;
        private int itemScrollPosition;

        // Container control held by the group.
        private UltraExplorerBarContainerControl containerControl;

        private string containerControlName = string.Empty;
        private EventHandler containerControlResizeEventHandler;
        private bool ignoreContainerControlResize;
        private bool containerControlNeedsRefresh;

        // Keeps track of which mouse button was pressed on the group header.
        //
        internal MouseButtons lastMouseButtonDownOnHeader = MouseButtons.None;

        // Keeps track of the last time that the user pressed the mouse down on the group header.
        //
        internal DateTime lastMouseDownOnHeaderTime = DateTime.MinValue;

        private int itemSortVersion;

        private bool isBeingRepositioned;
        private System.Windows.Forms.AccessibleObject accessibilityObject;
        private System.Windows.Forms.AccessibleObject editorAccessibilityObject;
        private System.Windows.Forms.AccessibleObject navigationPaneHeaderAccesibleObject;
        private System.Windows.Forms.AccessibleObject overflowButtonAccesibleObject;
        private bool containsActiveControl;
        private bool inherited;
        private string notificationBadgeText;

        private GroupUiaProviderStub groupUiaProviderStub;
        private GroupExpansionIndicatorUiaProviderStub groupExpansionIndicatorUiaProviderStub;
        private GroupExpansionButtonUiaProviderStub groupExpansionButtonUiaProviderStub;
        private GroupNavigationOverflowButtonUiaProviderStub groupNavigationOverflowButtonUiaProviderStub;
        private SelectedGroupHeaderUiaProviderStub selectedGroupHeaderUiaProviderStub;
        private GroupFlyoutUiaProviderStub groupFlyoutUiaProviderStub;

        private System.Drawing.Rectangle virtualRectNavigationGroupHeaderArea = System.Drawing.Rectangle.Empty;
        private System.Drawing.Rectangle virtualRectNavigationOverflowButtonArea = System.Drawing.Rectangle.Empty;
        #endregion //Private Instance Variables

        #region Constructors

        /// <summary>
        ///  Initializes a new instance of the <see cref="UltraExplorerBarGroup"/> class.
        /// </summary>
        public UltraExplorerBarGroup()
        {
        }

        /// <summary>
        ///  Initializes a new instance of the <see cref="UltraExplorerBarGroup"/> class.
        /// </summary>
        /// <param name="key">The key for this group.</param>
        public UltraExplorerBarGroup(string key)
        {
            base.Key = key;
        }

        /// <summary>
        /// Serialization ctor. Implements the <see cref="ISerializable.GetObjectData"/> interface
        /// </summary>
        /// <param name="info">Serialization information</param>
        /// <param name="context">Streaming context</param>
        protected UltraExplorerBarGroup(SerializationInfo info, StreamingContext context)
        {
            // Entries are read in whatever order the stream holds them, so each case must stand
            // alone; a name not listed is skipped, and a name that is absent keeps the field
            // default set above.
            SerializationInfoEnumerator e = info.GetEnumerator();

            while (e.MoveNext())
            {
                SerializationEntry entry = e.Current;

                switch (entry.Name)
                {
                    case "ColumnsSpanned":
                        this.columnsSpanned = (int)Utils.DeserializeProperty(entry, typeof(int), this.columnsSpanned);
                        break;
                    case "ContainerControlName":
                        this.containerControlName = (string)Utils.DeserializeProperty(entry, typeof(string), this.containerControlName);
                        break;
                    case "Enabled":
                        this.enabled = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.enabled);
                        break;
                    case "Expanded":
                        this.expanded = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.expanded);
                        break;
                    case "Items":
                        this.items = (UltraExplorerBarItemsCollection)Utils.DeserializeProperty(entry, typeof(UltraExplorerBarItemsCollection), this.items);
                        break;
                    case "ItemSettings":
                        this.itemSettings = (UltraExplorerBarItemSettings)Utils.DeserializeProperty(entry, typeof(UltraExplorerBarItemSettings), this.itemSettings);
                        break;
                    case "Key":
                        this.Key = (string)Utils.DeserializeProperty(entry, typeof(string), this.Key);
                        break;
                    case "NotificationBadgeText":
                        this.notificationBadgeText = (string)Utils.DeserializeProperty(entry, typeof(string), this.notificationBadgeText);
                        break;
                    case "Settings":
                        this.settings = (UltraExplorerBarGroupSettings)Utils.DeserializeProperty(entry, typeof(UltraExplorerBarGroupSettings), this.settings);
                        break;
                    case "Tag":
                        this.DeserializeTag(entry);
                        break;
                    case "Text":
                        this.text = (string)Utils.DeserializeProperty(entry, typeof(string), this.text);
                        break;
                    case "ToolTipText":
                        this.toolTipText = (string)Utils.DeserializeProperty(entry, typeof(string), this.toolTipText);
                        break;
                    case "Visible":
                        this.visible = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.visible);
                        break;
                }
            }
        }

        #endregion // Constructors

        #region Serialization

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Each property is written only when it differs from its default, and the constructor
            // falls back to that default when the entry is missing, so the two lists must keep the
            // same names and defaults.
            if (this.ShouldSerializeColumnsSpanned())
                Utils.SerializeProperty(info, "ColumnsSpanned", this.columnsSpanned);

            // The name written here is read back as ContainerControlName; the deserializing
            // constructor restores only the name, not the control.
            if (this.ShouldSerializeContainer())
                Utils.SerializeProperty(info, "ContainerControlName", this.containerControl.Name);

            if (this.ShouldSerializeEnabled())
                Utils.SerializeProperty(info, "Enabled", this.enabled);

            if (this.ShouldSerializeExpanded())
                Utils.SerializeProperty(info, "Expanded", this.expanded);

            if (this.ShouldSerializeItems())
                Utils.SerializeProperty(info, "Items", this.items);

            if (this.ShouldSerializeItemSettings())
                Utils.SerializeProperty(info, "ItemSettings", this.itemSettings);

            if (this.ShouldSerializeKey())
                Utils.SerializeProperty(info, "Key", this.Key);

            if (this.ShouldSerializeNotificationBadgeText())
                Utils.SerializeProperty(info, "NotificationBadgeText", this.NotificationBadgeText);

            if (this.ShouldSerializeSettings())
                Utils.SerializeProperty(info, "Settings", this.settings);

            // ShouldSerializeText always returns true, so Text is always written, even when it
            // equals the default group name.
            if (this.ShouldSerializeText())
                Utils.SerializeProperty(info, "Text", this.text);

            if (this.ShouldSerializeToolTipText())
                Utils.SerializeProperty(info, "ToolTipText", this.toolTipText);

            if (this.ShouldSerializeVisible())
                Utils.SerializeProperty(info, "Visible", this.visible);

            this.SerializeTag(info);

            // Runs after this group's own entries and the tag are written, so anything the base
            // class adds goes into the same SerializationInfo as these.
            this.GetObjectData(info, context);
        }

        #endregion //Serialization

        #region ForceApplyResources

        /// <summary>
        /// Names the sub-objects to which the designer applies localized resources; the designer code sets it, and it changes nothing at run time.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue("")]
        public string ForceApplyResources
        {
            get { return this.forceApplyResources; }
            set { this.forceApplyResources = value == null ? string.Empty : value; }
        }

        private string forceApplyResources = string.Empty;

        #endregion ForceApplyResources

        #region Private/Internal Properties	

        #region Active

        /// <summary>
        ///  Indiciates whether the group is active. True if it is, false if it is not. Set the property to true
        ///  to make the group active. The property can get reset automatically if another group
        ///  that also has its active property set to true, gets made active.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Active
        {
            get
            {
                if (this.ExplorerBar == null)
                    return false;

                // Active is computed from the bar's ActiveGroup rather than stored, so it is false
                // whenever the group is not in a bar.
                return this == this.ExplorerBar.ActiveGroup;
            }
            set
            {
                if (this.ExplorerBar != null)
                {
                    // Setting false only clears the bar's active group when this group holds it;
                    // setting the value it already has does nothing.
                    if (this == this.ExplorerBar.ActiveGroup && !value)
                    {
                        this.ExplorerBar.ActiveGroup = null;

                        this.NotifyPropChange(PropertyIds.Active);
                    }
                    else if (this != this.ExplorerBar.ActiveGroup && value)
                    {
                        this.ExplorerBar.ActiveGroup = this;

                        // Active and Selected are runtime only members so that they don't get
                        // serialized.
                        //
                        this.NotifyPropChange(PropertyIds.Active);
                    }
                }
            }
        }

        #endregion // Active	

        #region CheckedItem

        /// <summary>
        /// Gets/sets the checked item in the button group. Setting this property is equivalent to setting 
        /// the <see cref="UltraExplorerBarItem.Checked"/> property on the item to true.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraExplorerBarItem CheckedItem
        {
            get
            {
                foreach (UltraExplorerBarItem item in this.Items)
                {
                    if (item.Checked)
                        return item;
                }

                return null;
            }
            set
            {
                // A null value throws NullReferenceException here, and an item from another group
                // throws ArgumentException. Checking the item is expected to uncheck the others in
                // the group.
                if (value.ParentCollection != this.Items)
                    throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_2"));

                if (false == value.Checked)
                    value.Checked = true;
            }
        }
        #endregion // CheckedItem

        #region ColumnsSpanned

        /// <summary>
        ///  Spans the groups across the specified number of columns in the control.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBarGroup_P_ColumnsSpanned")]
        [LocalizedCategory("LC_Appearance")]
        public int ColumnsSpanned
        {
            get
            {
                if (null != this.ExplorerBar)
                {
                    // Reading the value clamps the stored field to the control's resolved column
                    // count, so a getter call can change state. For example, a value of 3 on a bar
                    // with 2 columns is stored and returned as 2.
                    if (this.columnsSpanned > this.ExplorerBar.ColumnCountResolved)
                        this.columnsSpanned = this.ExplorerBar.ColumnCountResolved;
                }

                return this.columnsSpanned;
            }
            set
            {
                this.VerifyCanBeModified();

                if (value != this.columnsSpanned)
                {
                    // The range check sits inside the change test, so setting the current value
                    // never throws, even before the field has been clamped.
                    if (value < 1)
                        throw new ArgumentOutOfRangeException(Shared.SR.GetString("LE_V2_Exception_3"));

                    this.columnsSpanned = value;
                    this.NotifyPropChange(PropertyIds.ColumnsSpanned);
                }
            }
        }

        /// <summary>
        /// Used by the forms designer to determine whether to persist the ColumnsSpanned property. 
        /// Returns true if value is not 1.
        /// </summary>
        /// <returns>True if the ColumnsSpanned property should be persisted.</returns>
        protected internal bool ShouldSerializeColumnsSpanned()
        {
            return (this.columnsSpanned != 1);
        }

        /// <summary>
        /// Called by the forms designer to reset this property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetColumnsSpanned()
        {
            this.ColumnsSpanned = 1;
        }

        #endregion // ColumnsSpanned

        #region Container

        /// <summary>
        /// Returns a reference to the <see cref="UltraExplorerBarContainerControl"/> associated with this group.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public UltraExplorerBarContainerControl Container
        {
            get
            {
                // Outside the ControlContainer style no container is ever created, and null is
                // returned even when one was assigned earlier.
                if (false == this.IsControlContainer)
                {
                    VerifyContainerControl();
                    return null;
                }

                // The container is created lazily on first read. Under a designer host it is made
                // through the host so the designer tracks it; without one it gets the group's key
                // as its name.
                if (null == this.containerControl && null != this.ExplorerBar)
                {
                    IDesignerHost designerHost = this.ExplorerBar.DesignerHost;
                    if (designerHost != null)
                    {
                        this.containerControl = designerHost.CreateComponent(typeof(UltraExplorerBarContainerControl)) as UltraExplorerBarContainerControl;
                    }
                    else
                    {
                        this.containerControl = new UltraExplorerBarContainerControl();

                        // Set the container's name to the group's key.
                        //
                        if (0 == this.containerControl.Name.Length && null != this.Key && this.Key.Length > 0)
                            this.containerControl.Name = this.Key;
                    }

                    // Resize and enter/leave handlers are hooked before Initialize, so events
                    // raised during setup reach the group.
                    this.containerControl.Resize += this.ContainerControlResizedEventHandler;
                    this.HookContainerControlEnterAndLeaveEvents();

                    this.containerControl.Initialize(this.ExplorerBar, this);

                    this.ExplorerBar.SetContainerVisibility(this.containerControl, true);

                    // While the navigation pane is collapsed the control is not added to the bar's
                    // Controls.
                    if (!this.ExplorerBar.IsNavigationPaneCollapsed)
                        this.ExplorerBar.Controls.Add(this.containerControl);
                }

                return this.containerControl;
            }
            set
            {
                if (value != this.containerControl)
                {
                    // The old container is torn down before the new one is stored, so the group
                    // never holds two hooked containers at once.
                    if (null != this.containerControl)
                        DestroyContainerControl();

                    this.containerControl = value;

                    // Assigning null only detaches the old container.
                    if (null != this.containerControl)
                    {
                        this.containerControl.Initialize(this.ExplorerBar, this);
                        this.containerControl.Resize += this.ContainerControlResizedEventHandler;

                        this.HookContainerControlEnterAndLeaveEvents();
                    }
                }
            }
        }
        /// <summary>
        /// Verifies whether the <see cref="UltraExplorerBarContainerControl"/> reference is set.
        /// </summary>
        /// <returns>True if the <see cref="UltraExplorerBarContainerControl"/> has been set.</returns>
        protected internal bool ShouldSerializeContainer()
        {
            return (this.containerControl != null);
        }

        #endregion // Container

        #region Enabled
        /// <summary>
        /// Determines whether the user can interact with the group. By setting this
        /// property to true the user can effect the control. Setting the property to
        /// false disables the user from being able to effect the control.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBarGroup_P_Enabled")]
        [LocalizedCategory("LC_Behavior")]
        public bool Enabled
        {

            get
            {
                return this.enabled;
            }
            set
            {
                this.VerifyCanBeModified();

                if (value != this.enabled)
                {
                    this.enabled = value;

                    // Changing Enabled changes which items can be activated, so the cached
                    // activateable list must be rebuilt.
                    this.VisibleItemsManager.ActivateableItemsDirty = true;

                    this.NotifyPropChange(PropertyIds.Enabled);
                }
            }
        }

        /// <summary>
        /// Called by designer to determine if <see cref="Enabled"/> property should be persisted to ;
        /// code serialization routine.
        /// </summary>
        /// <returns>true if <see cref="Enabled"/> property should be persisted; otherwise false.</returns>
        protected bool ShouldSerializeEnabled()
        {
            return (!this.enabled);
        }

        /// <summary>
        /// Resets <see cref="Enabled"/> to its default value of true.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetEnabled()
        {
            this.Enabled = true;
        }
        #endregion // Enabled

        #region Expanded
        /// <summary>
        /// Indicates whether the group has been expanded. "Expanded" means that it is not shown in its 
        /// minimized state. Setting the property to false will minimize the group.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBarGroup_P_Expanded")]
        [LocalizedCategory("LC_Behavior")]
        public bool Expanded
        {
            get
            {
                return this.expanded;
            }
            set
            {
                this.VerifyCanBeModified();

                // With no owning bar the field is set directly, with no events and no style check.
                // This happens while loading or before the group is added.
                if (null == this.ExplorerBar)
                {
                    this.expanded = value;
                    return;
                }

                // In any style other than explorer bar or VS2005 toolbox, setting Expanded does
                // nothing, and the field keeps its old value.
                if (this.ExplorerBar.IsExplorerBarStyle == false &&
                    this.ExplorerBar.IsVisualStudio2005ToolboxStyle == false)
                    return;

                if (value == this.expanded)
                    return;

                // The Expanding and Collapsing events can cancel the change, and nothing is
                // altered when one does.
                CancelableGroupEventArgs e = new CancelableGroupEventArgs(this, false);

                if (value)
                    this.ExplorerBar.FireEvent(UltraExplorerBarEventIds.GroupExpanding, e);
                else
                    this.ExplorerBar.FireEvent(UltraExplorerBarEventIds.GroupCollapsing, e);

                if (e.Cancel == false)
                {
                    // With no UI element there is nothing to animate, so the field and the dirty
                    // flags are set at once.
                    if (this.ExplorerBar.HasControlUIElementBeenCreated == false || this.UIElement == null)
                    {
                        // If there is no element just set the variable since
                        // we are not interested in animation in this case

                        this.expanded = value;

                        this.ExplorerBar.VisibleGroupsManager.VisibleGroupsDirty = true;
                        this.VisibleItemsManager.VisibleItemsDirty = true;

                        // The visible form of group in VS2005Toolbox style is the toolbox tab. We need to hide the
                        // tab immediately.
                        // 
                        this.ExplorerBar.VisibleGroupsManager.VerifyVisibleGroups();
                        this.NotifyPropChange(PropertyIds.Expanded);

                        return;
                    }
                    else
                    {
                        // The toolbox style changes state without animation and raises Expanded or
                        // Collapsed itself. The inner null check always passes, because the bar
                        // was checked above.
                        if (this.ExplorerBar.IsVisualStudio2005ToolboxStyle)
                        {
                            this.expanded = value;

                            if (null != this.ExplorerBar)
                            {
                                this.VisibleItemsVersion++;

                                this.ExplorerBar.VisibleGroupsManager.VisibleGroupsDirty = true;
                                this.ExplorerBar.VisibleGroupsManager.VerifyVisibleGroups();
                                this.ExplorerBar.VisibleGroupsManager.GroupPositionsDirty = true;

                                this.ExplorerBar.UIElement.DirtyChildElements();

                                if (true == value)
                                    this.ExplorerBar.FireEvent(UltraExplorerBarEventIds.GroupExpanded, new GroupEventArgs(this));
                                else
                                    this.ExplorerBar.FireEvent(UltraExplorerBarEventIds.GroupCollapsed, new GroupEventArgs(this));

                                this.ExplorerBar.AllContainerControlsNeedRefresh = true;

                                return;
                            }
                        }
                        else
                        {
                            UltraExplorerBar control = this.ExplorerBar;

                            bool animate = control.AnimationEnabledResolved && control.Visible;

                            // In the other styles the field is not set here. AnimateGroupExpansion
                            // is expected to apply it, and animation is skipped when the bar is
                            // hidden or animation is off.
                            this.ExplorerBar.AnimateGroupExpansion(this, animate);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Called by designer to determine if <see cref="Expanded"/> property should be persisted to ;
        /// code serialization routine.
        /// </summary>
        /// <returns>true if <see cref="Expanded"/> property should be persisted; otherwise false.</returns>
        protected bool ShouldSerializeExpanded()
        {
            return (!this.expanded);
        }

        /// <summary>
        /// Resets <see cref="Expanded"/> to its default value of true.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetExpanded()
        {
            this.Expanded = true;
        }
        #endregion // Expanded

        #region ExplorerBar

        /// <summary>
        /// Returns a reference to the <see cref="UltraExplorerBar"/> that contains this group.
        /// </summary>
        public UltraExplorerBar ExplorerBar
        {
            get
            {
                if (this.ParentCollection != null)
                    return this.ParentCollection.ExplorerBar;

                return null;
            }
        }

        #endregion // ExplorerBar

        #region Index
        /// <summary>
        /// Returns the index of the group within the ParentCollection.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Index
        {
            get
            {
                if (this.ParentCollection != null)
                {
                    // The cached index is reused only if it is still in range and still points to
                    // this group. Otherwise it is found again with IndexOf, so inserts and removes
                    // in the collection are handled.
                    if (this.cachedIndex == -1 ||
                        this.cachedIndex > this.ParentCollection.Count - 1 ||
                        this.ParentCollection[this.cachedIndex] != this)
                    {
                        this.cachedIndex = this.ParentCollection.IndexOf(this);
                        return this.cachedIndex;
                    }
                    else
                        return this.cachedIndex;

                }
                else
                    return -1;
            }
        }
        #endregion // Index

        #region IsInView
        /// <summary>
        /// Indicates whether there is any portion of this group visible in the display area of the explorer bar.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsInView
        {
            get
            {
                if (this.ExplorerBar == null)
                    return false;

                UIElement groupElement = UltraExplorerBarUtility.GetGroupUIElement(this);

                if (groupElement == null)
                    return false;

                UIElement explorerBarElement = this.ExplorerBar.UIElement;

                // A group counts as in view when any part of its element's rect overlaps the bar's
                // rect, even a one-pixel sliver.
                if (groupElement.Rect.IntersectsWith(explorerBarElement.Rect) == false)
                    return false;

                return true;
            }
        }
        #endregion IsInView

        #region Items
        /// <summary>
        /// Returns a reference to the collection of <see cref="UltraExplorerBarItem"/>s associated with the group.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_UltraExplorerBarGroup_P_Items")]
        [LocalizedCategory("LC_Data")]
        [Editor(typeof(GroupsItemsTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public UltraExplorerBarItemsCollection Items
        {
            get
            {
                if (null == this.items)
                {
                    // The collection is created on first access and its changes are forwarded
                    // through SubObjectPropChangeHandler. A collection that came from
                    // deserialization is not hooked here.
                    this.items = new UltraExplorerBarItemsCollection(this);

                    // Hook into the SubObjectPropChanged event.
                    //
                    this.items.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.items;
            }
        }

        /// <summary>
        /// Used by the forms designer to determine whether to persist the Items collection.
        /// </summary>
        /// <returns>True if the collection should be persisted.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeItems()
        {
            if (null != this.items && this.items.Count > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Called by the forms designer to reset the Items collection.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetItems()
        {
            // Inherited groups keep their items, so the reset does nothing for them.
            if (null != this.items && this.CanBeModified)
                this.items.Clear();
        }
        #endregion // Items	

        #region ItemSettings
        /// <summary>
        /// Returns a reference to the <see cref="UltraExplorerBarItemSettings"/> object associated
        /// with the parent group.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_UltraExplorerBarGroup_P_ItemSettings")]
        [LocalizedCategory("LC_Data")]
        public UltraExplorerBarItemSettings ItemSettings
        {
            get
            {
                if (null == this.itemSettings)
                {
                    this.itemSettings = new UltraExplorerBarItemSettings(this);

                    this.itemSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.itemSettings;
            }
        }

        /// <summary>
        /// (Used by the designer to control code gen, and its runtime counterpart - ResetItemSettings)
        /// </summary>
        protected bool ShouldSerializeItemSettings()
        {
            return this.itemSettings != null && this.itemSettings.ShouldSerialize();
        }

        /// <summary>
        /// (Used by the designer to control runtime behavior in its code gen)
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetItemSettings()
        {
            if (null != this.itemSettings)
                this.itemSettings.Reset();
        }

        internal bool HasItemSettings
        {
            get
            {
                return this.ShouldSerializeItemSettings();
            }
        }
        #endregion // ItemSettings

        #region NavigationOverflowButtonUIElement
        /// <summary>
        /// Returns a reference to the <see cref="NavigationOverflowButtonUIElement"/> associated with the group. 
        /// Returns null if the <see cref="UltraExplorerBar"/> is not using a navigation pane style.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NavigationOverflowButtonUIElement NavigationOverflowButtonUIElement
        {
            get
            {
                if (this.ExplorerBar == null)
                    return null;
                // Update is forced when the bar has no element yet, so reading this property can
                // cause a layout pass.
                if (this.ExplorerBar.UIElement == null)
                    this.ExplorerBar.Update();
                if (this.ExplorerBar.IsOutlookNavigationPaneStyle == false)
                    return null;
                NavigationAreaUIElement navArea = this.ExplorerBar.NavigationAreaUIElement;
                if (navArea != null)
                {
                    NavigationOverflowButtonAreaUIElement overflowButtonArea = navArea.GetDescendant(typeof(NavigationOverflowButtonAreaUIElement)) as NavigationOverflowButtonAreaUIElement;
                    if (overflowButtonArea != null)
                        return overflowButtonArea.GetDescendant(typeof(NavigationOverflowButtonUIElement), this) as NavigationOverflowButtonUIElement;
                }
                return null;
            }
        }
        #endregion // NavigationOverflowButtonUIElement

        #region ParentCollection
        /// <summary>
        /// Returns a reference the collection that contains the group.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraExplorerBarGroupsCollection ParentCollection
        {
            get
            {
                return this.PrimaryCollection as UltraExplorerBarGroupsCollection;
            }
        }

        #endregion ParentCollection	

        #region Selected
        /// <summary>
        /// Indicates whether or not the group has been selected. 
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Selected
        {
            get
            {
                if (this.ExplorerBar != null)
                {
                    // Styles with expandable groups have no selection: the getter always returns
                    // false and the setter ignores the value.
                    if (this.ExplorerBar.CurrentStyleSupportsExpandableGroups)
                        return false;

                    return this == this.ExplorerBar.SelectedGroup;
                }
                return false;
            }
            set
            {
                if (this.ExplorerBar != null)
                {
                    if (this.ExplorerBar.CurrentStyleSupportsExpandableGroups)
                        return;

                    // A group can only be selected, not deselected; selecting another group is how
                    // this one loses selection.
                    if (false == value)
                        throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_4"));

                    if (this != this.ExplorerBar.SelectedGroup && value)
                    {
                        this.ExplorerBar.SelectedGroup = this;

                        // Active and Selected are runtime only members so that they don't get
                        // serialized.
                        //
                        this.NotifyPropChange(PropertyIds.Selected);
                    }
                }
            }
        }

		#endregion // Selected

        #region Settings
        /// <summary>
        /// Returns a reference to the <see cref="UltraExplorerBarGroupSettings"/> object associated
        /// with the parent group.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_UltraExplorerBarGroup_P_Settings")]
        [LocalizedCategory("LC_Data")]
        public UltraExplorerBarGroupSettings Settings
        {
            get
            {
                if (null == this.settings)
                {
                    this.settings = new UltraExplorerBarGroupSettings(this);

                    this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.settings;
            }
        }

        /// <summary>
        /// (Used by the designer to control code gen, and its runtime counterpart - ResetSettings)
        /// </summary>
        protected bool ShouldSerializeSettings()
        {
            return this.settings != null && this.settings.ShouldSerialize();
        }

        /// <summary>
        /// (Used by the designer to control runtime behavior in its code gen)
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSettings()
        {
            if (null != this.settings)
                this.settings.Reset();
        }
        #endregion // Settings	

        #region SettingsResolved

        /// <summary>
        /// Returns the cumulative values of the <see cref="UltraExplorerBarGroupSettings"/> that
        /// are in effect for this group.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraExplorerBarGroupSettingsResolved SettingsResolved
        {
            get
            {
                if (null == this.settingsResolved)
                    this.settingsResolved = new UltraExplorerBarGroupSettingsResolved(this);

                return this.settingsResolved;
            }
        }
        #endregion //SettingsResolved

        #region Text
        /// <summary>
        ///  Returns/sets the string appearing on the group header. 
        /// </summary>		
        [LocalizedDescription("LD_UltraExplorerBarGroup_P_Text")]
        [LocalizedCategory("LC_Data")]
        [Localizable(true)]
        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.VerifyCanBeModified();

                if (value != this.text)
                {
                    this.text = value;
                    this.NotifyPropChange(PropertyIds.Text);
                }
            }
        }

        /// <summary>
        /// Called by designer to determine if <see cref="Text"/> property should be persisted to ;
        /// code serialization routine.
        /// </summary>
        /// <returns>true if <see cref="Text"/> property should be persisted; otherwise false.</returns>
        protected bool ShouldSerializeText()
        {
            // Return true all the time.
            //
			return true;
        }

        /// <summary>
        /// Resets <see cref="Text"/> to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetText()
        {
            // In reset, set it to the default value of the Text prop.
            //
            this.Text = Shared.SR.GetString("DefaultGroupName");
        }



        /// <summary>
        /// Falls back to the key when the text is null or empty, so the header never shows blank
        /// while a key exists.
        /// </summary>
        internal string TextResolved
        {
            get
            {
                // Return the key if text is null or empty.
                //
                if (null == this.text || 0 == this.text.Length)
                    return this.Key;

                return this.text;
            }
        }


		#endregion // Text

        #region ToolTipText
        /// <summary>
        /// Returns/sets that text that appears in the tooltip for the group. 
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBarGroup_P_ToolTipText")]
        [LocalizedCategory("LC_Data")]
        [Localizable(true)]
        public string ToolTipText
        {
            get
            {
                // The getter maps a null field to an empty string, so callers can read Length
                // without a null check.
                if (this.toolTipText != null)
                    return this.toolTipText;

                return string.Empty;
            }
            set
            {
                this.VerifyCanBeModified();

                if (value != this.toolTipText)
                {
                    this.toolTipText = value;
                    this.NotifyPropChange(PropertyIds.ToolTipText);
                }
            }
        }

        /// <summary>
        /// Called by designer to determine if <see cref="ToolTipText"/> property should be persisted to ;
        /// code serialization routine.
        /// </summary>
        /// <returns>true if <see cref="ToolTipText"/> property should be persisted; otherwise false.</returns>
        protected bool ShouldSerializeToolTipText()
        {
            // Uses the property, not the field, so a null tooltip counts as empty and is not
            // persisted.
            return this.ToolTipText.Length > 0;
        }

        /// <summary>
        /// Resets <see cref="ToolTipText"/> to its default value, an empty string.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetToolTipText()
        {
            this.ToolTipText = string.Empty;
        }
		#endregion // ToolTipText

        #region UIElement
        /// <summary>
        /// Returns a reference to the group UI element associated with the object.
        /// Returns null if the <see cref="UltraExplorerBar"/> has not been completely initialized.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GroupUIElement UIElement
        {
            get
            {
                if (this.ExplorerBar == null)
                    return null;
                if (this.ExplorerBar.UIElement == null)
                    this.ExplorerBar.Update();
                // In navigation pane style the group element lives under the navigation area, not
                // under the bar's root element.
                if (this.ExplorerBar.IsOutlookNavigationPaneStyle)
                {
                    NavigationAreaUIElement navArea = this.ExplorerBar.NavigationAreaUIElement;
                    if (navArea != null)
                        return navArea.GetDescendant(typeof(GroupUIElement), this) as GroupUIElement;
                    return null;
                }
                if (this.ExplorerBar.UIElement == null)
                    return null;

                return this.ExplorerBar.UIElement.GetDescendant(typeof(GroupUIElement), this) as GroupUIElement;
            }
        }
        #endregion // UIElement
        
        #region Visible
        /// <summary>
        ///  Indicates whether group is shown or not. 
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBarGroup_P_Visible")]
        [LocalizedCategory("LC_Behavior")]
        public bool Visible
        {
            get
            {
                return this.visible;
            }
            set
            {
                this.VerifyCanBeModified();

                if (value != this.visible)
                {
                    this.visible = value;
                    this.NotifyPropChange(PropertyIds.Visible);
                }


            }
        }
        /// <summary>
        /// Called by designer to determine if <see cref="Visible"/> property should be persisted to ;
        /// code serialization routine.
        /// </summary>
        /// <returns>true if <see cref="Visible"/> property should be persisted; otherwise false.</returns>
        protected bool ShouldSerializeVisible()
        {
            return (!this.visible);
        }

        /// <summary>
        /// Resets <see cref="Visible"/> to its default value of true.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetVisible()
        {
            this.Visible = true;
        }

        #endregion // Visible	
               
        #region Private

        #region ActivateableIndex

        /// <summary>
        /// Used by the internal visible items management to cache the actvateable index
        /// of the group. This is set by the VisibleItemsManager while it is managing
        /// its ActivateableItemsArray. This property is not useful when this array
        /// is dirty. Note that the property could be set to -1 or some other illegal
        /// index if the group is not activateable.
        /// </summary>
        internal int ActivateableIndex
        {
            get
            {
                // make sure it is up to date
                this.ExplorerBar.VisibleGroupsManager.VerifyActivateableGroups();

                return this.activateableIndex;
            }
            set
            {
                this.activateableIndex = value;
            }
        }

        #endregion // ActivateableIndex	

        #region ActivateableItems

        internal ItemArrayList ActivateableItems
        {
            get
            {
                return this.VisibleItemsManager.ActivateableItemsArray;
            }
        }

        #endregion // ActivateableItems	
             
        #region ActivateableItemsVersion

        /// <summary>
        /// Used by the cached activateable items collection to determine whether
        /// it is dirty or not. The group's activateable items get changes when
        /// the list of items is changed or if the item settings change.
        /// </summary>
        internal int ActivateableItemsVersion
        {
            set
            {
                this.activateableItemsVersion = value;
            }
            get
            {
                return this.activateableItemsVersion;
            }
        }
        #endregion // ActivateableItemsVersion

        #region CanBeModified
        internal bool CanBeModified
        {
            get
            {
                // Inherited groups are read-only; the setters call VerifyCanBeModified, and
                // ResetItems checks this flag.
                return this.Inherited == false;
            }
        }
        #endregion // CanBeModified

        #region ContainerControlNeedsRefresh

        /// <summary>
        /// Used by the ultra explorer bar to update all the visible group's container controls.
        /// </summary>
        internal bool ContainerControlNeedsRefresh
        {
            get
            {
                return this.containerControlNeedsRefresh;
            }
            set
            {
                this.containerControlNeedsRefresh = value;
            }
        }
        #endregion // ContainerControlNeedsRefresh	

        #region ExpansionIndicatorImage

        /// <summary>
        /// Internal property used to retrieve the image used to display the expansion indicator
        /// for a group in the ExplorerBarGroupUIElement.
        /// </summary>
        internal System.Drawing.Image ExpansionIndicatorImage
        {
            get
            {
                if (this.ExplorerBar == null)
                    return null;

                // Uses the resolved expanded state, not the Expanded field, to pick the indicator
                // image.
                if (!this.ExpandedResolved)
                    return this.ExplorerBar.ExpansionIndicatorCollapsedImage;
                else
                    return this.ExplorerBar.ExpansionIndicatorExpandedImage;
            }
        }
        #endregion // ExpansionIndicatorImage

        #region HeaderHeight

        /// <summary>
        /// -1 means the height has not been measured. The cached value is kept after the first
        /// measure and is not cleared anywhere in this class.
        /// </summary>
        private int cachedHeaderHeight = -1;
        internal int HeaderHeight
        {
            get
            {
                // A hidden header always counts as height 0, whatever value is cached.
                if (false == this.SettingsResolved.HeaderVisible)
                    return 0;

                if (cachedHeaderHeight == -1)
                    cachedHeaderHeight = this.ExplorerBar.Metrics.Header.GetHeight(this, this.Width);
                return cachedHeaderHeight;
            }
        }
        #endregion // HeaderHeight

        #region IgnoreContainerControlResize

        /// <summary>
        /// Used by the ultra explorer bar to determine if the container control resize event
        /// handler should to anything. For example, when animating a group in, the group
        /// needs to collapse and then expand that can leave the container controls to get their
        /// Resize event fired a couple of times. This can cause the entire synchronous container
        /// control painting animation to break if the container control's client's area initially
        /// was empty due to the group being too small in height.
        /// </summary>
        internal bool IgnoreContainerControlResize
        {
            get
            {
                return this.ignoreContainerControlResize;
            }
            set
            {
                this.ignoreContainerControlResize = value;
            }
        }
        #endregion // IgnoreContainerControlResize	

        #region Inherited

        /// <summary>
        /// Used to identify an inherited group. An inherited group cannot be modified.
        /// </summary>
        internal bool Inherited
        {
            get
            {
                return this.inherited;
            }
            set
            {
                this.inherited = value;
            }
        }
        #endregion // Inherited	

        #region IsActivateable

        internal bool IsActivateable
        {
            get
            {
                bool isOutlookNavigationPaneStyle = this.ExplorerBar.IsOutlookNavigationPaneStyle;
                // Once a navigation pane has painted, a group is activateable only if it has a
                // header element or an overflow button. Before the first paint, the header-visible
                // setting decides instead.
                if (isOutlookNavigationPaneStyle && this.ExplorerBar.HasPainted)
                {
                    // A rebuild leaves the element tree dirty until the next paint: it is verified
                    // first, so a group added since then finds its header or overflow button.
                    this.ExplorerBar.UIElement.VerifyChildElements();
                    return this.EnabledResolved && (this.UIElement != null || this.NavigationOverflowButtonUIElement != null);
                }
                else
                    return this.EnabledResolved && this.SettingsResolved.HeaderVisible;
            }
        }

        #endregion // IsActivateable

        #region IsControlContainer

        internal bool IsControlContainer
        {
            get
            {
                // Reads the resolved style, so a style inherited from the bar's settings also
                // makes the group a container.
                return this.SettingsResolved.Style == GroupStyle.ControlContainer;
            }
        }
        #endregion // IsControlContainer	

        #region IsDisplayingLargeImages	
        internal bool IsDisplayingLargeImages
        {
            get
            {
                if (this.SettingsResolved.Style == GroupStyle.LargeImages ||
                     this.SettingsResolved.Style == GroupStyle.LargeImagesWithText ||
                     this.SettingsResolved.Style == GroupStyle.LargeImagesWithTextBelow)
                    return true;
                return false;
            }
        }

        #endregion // IsDisplayingLargeImages

        #region IsDisplayingLargeHeaderImages
        internal bool IsDisplayingLargeHeaderImages
        {
            get
            {
                if (this.ExplorerBar == null)
                    return false;

                return this.ExplorerBar.UseLargeGroupHeaderImagesResolved;
            }
        }
        #endregion //IsDisplayingLargeHeaderImages

        #region IsItemAreaHotTracking

        internal bool IsItemAreaHotTracking
        {
            get
            {
                // Outside explorer bar style, hot tracking applies only when the bar is on the
                // active form.
                if (!this.ExplorerBar.IsExplorerBarStyle && Utilities.IsControlOnActiveForm(this.ExplorerBar) != true)
                    return false;

                GroupUIElement groupElement = UltraExplorerBarUtility.GetGroupUIElement(this);

                if (groupElement != null)
                {
                    ItemAreaOuterUIElement element = groupElement.GetDescendant(typeof(ItemAreaOuterUIElement)) as ItemAreaOuterUIElement;

                    if (element == null)
                        return false;

                    return element.IsMouseOver && this.SettingsResolved.HotTracking;
                }

                return false;
            }
        }
        #endregion // IsItemAreaHotTracking

        #endregion // Private

        #endregion // Private/Internal Properties
    }
}
