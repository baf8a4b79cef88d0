/*
 * Models one group of tools on a ribbon tab: its caption, keytip, layout options, settings, tool
 * collection and an optional dialog box launcher tool. A group takes one of three forms. It can be
 * a plain tab group. It can be a popup copy, whose properties read and write through
 * UnderlyingGroup. Or it can be an MDI merge placeholder, which mirrors a child manager's group
 * through InternalSetUnderlyingGroup and OnUnderlyingRibbonGroupPropChanged. Tools, settings and
 * notification badge settings are created lazily and subscribed to SubObjectPropChangeHandler, so
 * their changes reach OnSubObjectPropChanged and are raised again under this group's property ids.
 * Nested classes expose the group, its collapsed drop-down button and its launcher to UI
 * Automation and Windows Forms accessibility, convert the group for designer code and edit the
 * launcher key.
 */
using System;
using Infragistics.Shared;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Notifications;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using Infragistics.Win.AppStyling;
using IAutomationProviderFromPoint = Infragistics.Win.UltraWinScrollBar.IAutomationProviderFromPoint;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Represents a group of tools on a RibbonTab.
    /// </summary>
    /// <remarks>
    ///	<p class="body">Tools in the group will be layed out vertically or horizontally, and can be of different sizes.</p>
	/// </remarks>
    [Serializable]
    [TypeConverter( typeof( RibbonGroup.RibbonGroupConverter ) )]
    [DesignerSerializer( "Infragistics.Win.Design.SubObjectCodeDomSerializer`1[Infragistics.Win.UltraWinToolbars.RibbonGroup], Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
        "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
    public class RibbonGroup : KeyedSubObjectBase, IProvideUIAutomation, IToolsCollectionOwner, 
        System.Runtime.Serialization.ISerializable, System.Runtime.Serialization.IDeserializationCallback, 
        IKeyTipProvider, IKeyTipContainer, INotificationBadgeSettingsOwner
    {
        /// <summary>
        /// Created on first access to AutomationProviderStub and then reused, so every UI
        /// Automation query on this group goes through the same stub object and the same provider.
        /// </summary>
        private RibbonGroupUiaProviderStub uiaProviderStub = null;
        internal RibbonGroupUiaProviderStub AutomationProviderStub
        {
            get
            {
                if (this.uiaProviderStub == null)
                    this.uiaProviderStub = new RibbonGroupUiaProviderStub(this);

                return this.uiaProviderStub;
            }
        }

        /// <summary>
        /// Separate stub used while the group's layout is collapsed. GetParent on the main stub
        /// routes through it, so the collapsed drop-down button becomes the group's automation
        /// parent.
        /// </summary>
        private CollapsedRibbonGroupUiaProviderStub collapsedUiaProviderStub = null;
        internal CollapsedRibbonGroupUiaProviderStub CollapsedUiaProviderStub
        {
            get
            {
                if (this.collapsedUiaProviderStub == null)
                    this.collapsedUiaProviderStub = new CollapsedRibbonGroupUiaProviderStub(this);

                return this.collapsedUiaProviderStub;
            }
        }

        /// <summary>
        /// Always exposes the expanded-group provider. When the group is collapsed, that provider's
        /// GetParent redirects to the collapsed stub, so the tree still links up.
        /// </summary>
        IRawElementProviderFragment IProvideUIAutomation.UIAutomationProvider
        {
            get { return this.AutomationProviderStub.Provider; }
        }

        /// <summary>
        /// Automation node for the group. Its children are the tools collection's provider,
        /// followed by a dialog box launcher node when the resolved launcher key is not empty.
        /// NavigateChildren links only those two siblings.
        /// </summary>
        internal class RibbonGroupUiaProviderStub :
            FragmentUIAProviderStub
            , IAutomationProviderFromPoint
        {
            internal RibbonGroupUiaProviderStub(RibbonGroup ribbonGroup)
                : base(ribbonGroup)
            {
            }

            protected override string CreateAutomationId()
            {
                // The id embeds the group key, e.g. key "Clipboard" gives "Group : Clipboard". The
                // collapsed stub builds the same id.
                return string.Format("Group : {0}", this.RibbonGroup.Key);
            }

            public override System.Drawing.Rectangle GetBoundingRectangle()
            {
                // Screen bounds come from the group's element. A group without an element, because
                // it is not currently laid out, reports an empty rectangle.
                UIElement element = this.RibbonGroup.UIElement;

                if (element != null)
                    return element.Control.RectangleToScreen(element.Rect);

                return Rectangle.Empty;
            }

            public override ControlType GetControlType()
            {
                return ControlType.Group;
            }

            protected internal override string GetDefaultName()
            {
                // Falls back to the base name only when the caption is null or empty.
                string caption = this.RibbonGroup.Caption;

                if (!string.IsNullOrEmpty(caption))
                    return caption;
                else
                    return base.GetDefaultName();
            }

            public override IRawElementProviderFragment GetFirstChild()
            {
                return this.ToolsCollectionStub.Provider;
            }

            public override IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                // The fragment root is borrowed from the parent, so a group detached from any
                // collection, with a null parent, has no root.
                IRawElementProviderFragment parent = this.GetParent();
                if (parent == null)
                    return null;

                return parent.FragmentRoot;
            }

            protected override bool GetIsEnabled()
            {
                return true;
            }

            protected override bool GetIsKeyboardFocusable()
            {
                return false;
            }

            public override IRawElementProviderFragment GetLastChild()
            {
                // When present, the launcher is the last child. Otherwise the tools collection
                // provider is both first and last child.
                DialogBoxLauncherToolStub toolStub = this.DialogBoxLauncherStub;

                if (toolStub != null)
                    return toolStub.Provider;

                return this.ToolsCollectionStub.Provider;
            }

            protected override System.Windows.Forms.Control GetMarshallingControl()
            {
                return Infragistics.Win.UIAutomation.Utilities.GetMarshallingControl(this.GetParent());
            }

            public override IRawElementProviderFragment GetParent()
            {
                RibbonGroup ribbonGroup = this.RibbonGroup;

                // A collapsed group hangs under the collapsed drop-down node instead of under the
                // group collection, giving the chain collection, then collapsed button, then
                // group.
                if (ribbonGroup.Layout.IsCollapsed)
                    return ribbonGroup.CollapsedUiaProviderStub.Provider;

                IProvideUIAutomation parent = ribbonGroup.ParentCollection;

                if (parent == null)
                    return null;

                return parent.UIAutomationProvider;
            }

            public override IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
            {
                // Only the tools-to-launcher and launcher-to-tools steps exist. Every other
                // request returns null, including moving forward from the launcher, moving
                // backward from the tools, or a null child.
                if (forward)
                {
                    if (childStub == this.ToolsCollectionStub)
                    {
                        DialogBoxLauncherToolStub toolStub = this.DialogBoxLauncherStub;

                        if (toolStub != null)
                            return toolStub.Provider;
                    }
                }
                else
                {
                    if (childStub != null)
                    {
                        if (childStub == this.DialogBoxLauncherStub)
                            return this.ToolsCollectionStub.Provider;
                    }
                }

                return null;
            }

            internal RibbonGroup RibbonGroup
            {
                get { return this.Context as RibbonGroup; }
            }

            private ToolsCollectionBase.ToolsCollectionBaseUiaProviderStub ToolsCollectionStub
            {
                get { return this.RibbonGroup.Tools.AutomationProviderStub; }
            }

            private DialogBoxLauncherToolStub dialogBoxLauncherStub;
            /// <summary>
            /// Returns null whenever the resolved launcher key is empty. The stub is created once
            /// and kept; if the key becomes empty and later reappears, the same stub is handed out
            /// again.
            /// </summary>
            private DialogBoxLauncherToolStub DialogBoxLauncherStub
            {
                get
                {
                    RibbonGroup group = this.RibbonGroup;

                    if (string.IsNullOrEmpty(group.DialogBoxLauncherKeyResolved))
                        return null;

                    if (this.dialogBoxLauncherStub == null)
                        this.dialogBoxLauncherStub = new DialogBoxLauncherToolStub(group);

                    return this.dialogBoxLauncherStub;
                }
            }

            /// <summary>
            /// Hit-tests the group element with a point in client coordinates and maps the element
            /// found to a provider. A group with no element, or a point over no element, yields
            /// null.
            /// </summary>
            internal IRawElementProviderFragment GetProviderFromPoint(Point clientPoint)
            {
                UIElement rootUIElement = this.RibbonGroup.UIElement;

                if (rootUIElement == null)
                    return null;

                UIElement elementUnderPoint = rootUIElement.ElementFromPoint(clientPoint);

                if (elementUnderPoint != null)
                {
                    return this.GetProviderFromUIElement(elementUnderPoint);
                }

                return null;
            }

            internal IRawElementProviderFragment GetProviderFromUIElement(UIElement elementUnderPoint)
            {
                // The launcher check runs first, so a point anywhere inside the launcher element
                // maps to the launcher node. If no launcher key resolves, the search falls through
                // to the element's tool context.
                if (elementUnderPoint.GetAncestor(typeof(RibbonGroupDialogBoxLauncherUIElement)) != null)
                {
                    DialogBoxLauncherToolStub toolStub = this.DialogBoxLauncherStub;

                    if (toolStub != null)
                        return toolStub.Provider;
                }

                // Any element carrying a ToolBase context maps to that tool's own provider.
                // Elements with neither a launcher ancestor nor a tool context give null.
                ToolBase tool = elementUnderPoint.GetContext(typeof(ToolBase)) as ToolBase;

                if (tool != null)
                {
                    return tool.AutomationProviderStub.Provider;
                }

                return null;
            }

            IRawElementProviderFragment IAutomationProviderFromPoint.AutomationProviderFromPoint(Point clientPoint)
            {
                return this.GetProviderFromPoint(clientPoint);
            }

            /// <summary>
            /// Invokable button node for the group's dialog box launcher. Its context is the group,
            /// and the tool is looked up again through the group on every call, so the node follows
            /// key changes.
            /// </summary>
            internal class DialogBoxLauncherToolStub 
                : FragmentUIAProviderStub
                , IInvokeProvider
            {
                internal DialogBoxLauncherToolStub(RibbonGroup group)
                    : base(group)
                {
                }

                protected override string GetAutomationId()
                {
                    ToolBase tool = this.Tool;

                    // With a resolved tool the id includes the tool key, e.g. "DialogBoxLauncher:
                    // Options". Otherwise a fixed id without a key is used.
                    if (tool != null)
                        return string.Format("DialogBoxLauncher: {0}", tool.Key);
                    else
                        return "DialogBoxLauncher";
                }

                public override System.Drawing.Rectangle GetBoundingRectangle()
                {
                    UIElement element = this.UIElement;

                    if (element != null)
                    {
                        // The element can exist before it is sited on a control, so both the
                        // element and its control are checked before converting to screen
                        // coordinates.
                        System.Windows.Forms.Control cntrl = element.Control;

                        if (cntrl == null)
                            return Rectangle.Empty;

                        return cntrl.RectangleToScreen(element.Rect);
                    }

                    return Rectangle.Empty;
                }

                public override ControlType GetControlType()
                {
                    return ControlType.Button;
                }

                protected internal override string GetDefaultName()
                {
                    // The resolved caption is preferred. The resolved tooltip text is used when
                    // the caption is null or empty.
                    string name = this.Tool.CaptionResolved;

                    if (string.IsNullOrEmpty(name))
                        name = this.Tool.ToolTipTextResolved;

                    return name;
                }

                public override IRawElementProviderFragmentRoot GetFragmentRoot()
                {
                    return this.GetParent().FragmentRoot;
                }

                protected override bool GetIsEnabled()
                {
                    ToolBase tool = this.Tool;

                    // With no resolved tool the launcher is reported disabled. Otherwise it
                    // follows the tool's resolved enabled state.
                    if (tool == null)
                        return false;

                    return tool.EnabledResolved;
                }

                protected override bool GetIsKeyboardFocusable()
                {
                    return false;
                }

                protected override System.Windows.Forms.Control GetMarshallingControl()
                {
                    return Infragistics.Win.UIAutomation.Utilities.GetMarshallingControl(this.GetParent());
                }

                public override IRawElementProviderFragment GetParent()
                {
                    return this.RibbonGroup.AutomationProviderStub.Provider;
                }

                internal RibbonGroup RibbonGroup
                {
                    get { return this.Context as RibbonGroup; }
                }

                internal ButtonTool Tool
                {
                    get
                    {
                        // An empty resolved key short-circuits to null before the group's tool
                        // lookup, which may scan the tools collection, runs at all.
                        if (string.IsNullOrEmpty(this.RibbonGroup.DialogBoxLauncherKeyResolved))
                            return null;

                        return this.RibbonGroup.DialogBoxLauncherTool;
                    }
                }

                internal UIElement UIElement
                {
                    get
                    {
                        return this.RibbonGroup.UIElement.GetDescendant(typeof(RibbonGroupDialogBoxLauncherUIElement));
                    }
                }

                void IInvokeProvider.Invoke()
                {
                    // Invoking performs the tool's default action. Without a resolved tool the
                    // call does nothing.
                    ButtonTool tool = this.Tool;

                    if (tool != null)
                        tool.DoDefaultActionInternal();
                }
            }
        }

        /// <summary>
        /// Automation node for a collapsed group's drop-down button. Its single child, both first
        /// and last, is the group's main provider, and its parent is the group collection's
        /// provider.
        /// </summary>
        internal class CollapsedRibbonGroupUiaProviderStub :
            FragmentUIAProviderStub
        {
            internal CollapsedRibbonGroupUiaProviderStub(RibbonGroup ribbonGroup)
                : base(ribbonGroup)
            {
            }

            protected override string CreateAutomationId()
            {
                return string.Format("Group : {0}", this.RibbonGroup.Key);
            }

            public override System.Drawing.Rectangle GetBoundingRectangle()
            {
                // Bounds come from the drop-down button element rather than the group element,
                // because the button is what a collapsed group shows.
                UIElement element = this.RibbonGroup.DropDownButtonUIElement;

                if (element != null)
                    return element.Control.RectangleToScreen(element.Rect);

                return System.Drawing.Rectangle.Empty;
            }

            public override ControlType GetControlType()
            {
                return ControlType.Group;
            }

            protected internal override string GetDefaultName()
            {
                string caption = this.RibbonGroup.Caption;

                if (!string.IsNullOrEmpty(caption))
                    return caption;
                else
                    return base.GetDefaultName();
            }

            public override IRawElementProviderFragment GetFirstChild()
            {
                return this.RibbonGroup.AutomationProviderStub.Provider;
            }

            public override IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                IRawElementProviderFragment parent = this.GetParent();
                if (parent == null)
                    return null;

                return parent.FragmentRoot;
            }

            protected override bool GetIsEnabled()
            {
                return true;
            }

            protected override bool GetIsKeyboardFocusable()
            {
                return false;
            }

            public override IRawElementProviderFragment GetLastChild()
            {
                return this.RibbonGroup.AutomationProviderStub.Provider;
            }

            protected override System.Windows.Forms.Control GetMarshallingControl()
            {
                return Infragistics.Win.UIAutomation.Utilities.GetMarshallingControl(this.GetParent());
            }

            public override IRawElementProviderFragment GetParent()
            {
                // Unlike the main stub, this GetParent does not check the collapsed state. The two
                // GetParent methods therefore never call each other in a loop.
                IProvideUIAutomation parent = this.RibbonGroup.ParentCollection;

                if (parent == null)
                    return null;

                return parent.UIAutomationProvider;
            }

            internal RibbonGroup RibbonGroup
            {
                get { return this.Context as RibbonGroup; }
            }
        }

        /// <summary>
        /// Cached launcher tool resolved from DialogBoxLauncherKeyResolved. DialogBoxLauncherTool
        /// rebuilds it when the tools collection's Version changes, and UnhookDialogBoxLauncherTool
        /// clears it.
        /// </summary>
        private ButtonTool dialogBoxLauncherTool = null;
        private string dialogBoxLauncherKey = string.Empty;
        /// <summary>
        /// Version of the tools collection at the last launcher lookup. It starts at int.MaxValue
        /// and is reset to int.MinValue on unhook, so that as long as the collection's Version
        /// differs from it, the next DialogBoxLauncherTool read searches again.
        /// </summary>
        private int lastDialogBoxLauncherVersion = int.MaxValue;

        /// <summary>
        /// A null caption is the default. The public constructors replace it, and ShouldSerialize
        /// treats any non-null caption as modified.
        /// </summary>
        private const string DefaultCaption = null;
        private string caption = DefaultCaption;
        private bool visible = true;
        private RibbonGroupSettings settings = null;
        private ToolsCollection tools = null;
        private bool isHotTracked = false;
        private RibbonGroupLayoutItem layout = null;
        private const RibbonGroupToolLayoutDirection DefaultLayoutDirection = RibbonGroupToolLayoutDirection.Vertical;
        private RibbonGroupToolLayoutDirection layoutDirection = DefaultLayoutDirection;
        private RibbonGroupSettingsResolved settingsResolved = null;
        private RibbonGroupMenuAgent groupMenuAgent = null;

        private const bool DefaultVisible = true;

        /// <summary>
        /// Cached position in the parent collection, -1 when unknown. Index revalidates it on every
        /// read.
        /// </summary>
        private int index = -1;
        /// <summary>
        /// Set only for groups created for a popup tool. When non-null, most public properties read
        /// from and write to this group instead of the local fields.
        /// </summary>
        private RibbonGroup underlyingGroup = null;
        private PopupRibbonGroupTool owningPopupTool = null;
        /// <summary>
        /// Popup tool created when this group is placed in the quick access toolbar. Its key comes
        /// from GetPopupGroupKey and is kept in step by SynchronizePopupGroupToolKey when the group
        /// or tab key changes.
        /// </summary>
        private PopupRibbonGroupTool rootPopupGroupTool = null;
        private const string DefaultPopupKeyPrefix = "_PopupRibbonGroupTool.key_";
        /// <summary>
        /// When true and the manager is in design mode, VerifyCanBeModified makes the property
        /// setters throw.
        /// </summary>
        private bool inherited = false;
        private AccessibleObject ribbonGroupAccessibilityObject = null;
        private AccessibleObject ribbonGroupButtonAccessibilityObject = null;
        private AccessibleObject dialogBoxLauncherAccessibilityObject = null;
        /// <summary>
        /// Created once by UnderlyingRibbonGroupPropChangedHandler, so subscribing and
        /// unsubscribing on the MDI child group use the same delegate instance.
        /// </summary>
        private SubObjectPropChangeEventHandler underlyingRibbonGroupPropChangedHandler = null;
        private object ribbonCustomizedStockCaptionImage = null;
        private object ribbonCustomizedStockCollapsedImage = null;
        private ToolNotificationBadgeSettings notificationBadgeSettings = null;

        /// <summary>
        /// Creates a new RibbonGroup object.
        /// </summary>
        /// <param name="key">The key of the new RibbonGroup object.</param>
        public RibbonGroup( string key )
            : this( key, key )
        {
        }

        /// <summary>
        /// Creates a new RibbonGroup object.
        /// </summary>
        /// <param name="key">The key of the new RibbonGroup object.</param>
        /// <param name="caption">The caption of the new RibbonGroup object.</param>
        public RibbonGroup( string key, string caption )
            : base( key )
        {
            // The single-argument constructor passes the key here as the caption, so new
            // RibbonGroup("Paste") shows "Paste" until the caption is changed.
            this.caption = caption;
        }

        #region Constructor - PopupRibbonGroup related

        /// <summary>
        /// Builds a popup copy with no key of its own. The underlying group supplies caption,
        /// layout, visibility and settings through the delegating properties.
        /// </summary>
        internal RibbonGroup( PopupRibbonGroupTool owner, RibbonGroup underlyingGroup )
            :
            base( (string)null )
        {
            this.owningPopupTool = owner;
            this.underlyingGroup = underlyingGroup;
        }
        #endregion Constructor - PopupRibbonGroup related

        #region Deserialization constructor

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        protected RibbonGroup( System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context )
        {
            // Entries are matched by name and unknown names are ignored. Fields absent from the
            // stream keep their field initializer values, e.g. visible stays true and
            // layoutDirection stays Vertical.
            foreach ( System.Runtime.Serialization.SerializationEntry entry in info )
            {
                switch ( entry.Name )
                {
                    case "Caption":
                        this.caption = (string)Utils.DeserializeProperty( entry,
                            typeof( string ), this.caption );
                        break;
                    case "DialogBoxLauncherKey":
                        this.dialogBoxLauncherKey = (string)Utils.DeserializeProperty( entry,
                            typeof( string ), this.dialogBoxLauncherKey );
                        break;
                    case "Settings":
                        this.settings = (RibbonGroupSettings)Utils.DeserializeProperty( entry,
                            typeof( RibbonGroupSettings ), this.settings );
                        break;
                    case "Tools":
                        this.tools = (ToolsCollection)Utils.DeserializeProperty( entry,
                            typeof( ToolsCollection ), this.tools );
                        break;
                    case "Visible":
                        this.visible = (bool)Utils.DeserializeProperty( entry,
                            typeof( bool ), this.visible );
                        break;
                    case "LayoutDirection":
                        this.layoutDirection = (RibbonGroupToolLayoutDirection)Utils.DeserializeProperty( entry,
                            typeof( RibbonGroupToolLayoutDirection ), this.layoutDirection );
                        break;
                    case "Key":
                        this.Key = (string)Utils.DeserializeProperty( entry, typeof( string ), this.Key );
                        break;
                    case "Tag":
                        this.DeserializeTag( entry );
                        break;
                    case "PreferredToolSize":
                        this.preferredToolSize = (RibbonToolSize)Utils.DeserializeProperty( entry,
                            typeof( RibbonToolSize ), this.preferredToolSize );
                        break;
                    case "KeyTip":
                        this.keyTip = (string)Utils.DeserializeProperty( entry, typeof( string ), this.keyTip );
                        break;
                    case "LayoutAlignment":
                        this.layoutAlignment = (RibbonGroupLayoutAlignment)Utils.DeserializeProperty( entry,
                            typeof( RibbonGroupLayoutAlignment ), this.layoutAlignment );
                        break;
                    case "MergeOrder":
                        this.mergeOrder = (int)Utils.DeserializeProperty( entry, typeof( int ), this.mergeOrder );
                        break;
                    case "IsMdiMergeGroup":
                        this.isMdiMergeGroup =
                            (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.isMdiMergeGroup );
                        break;
                    // This entry goes through the IsStockItem setter rather than the field. When
                    // true, that setter moves any caption or collapsed image already read from the
                    // stream into the stock slots. Images read after this entry stay where they
                    // were stored.
                    case "IsStockItem":
                        this.IsStockItem =
                            (bool)Utils.DeserializeProperty( entry, typeof( bool ), false );
                        break;
                    case "RibbonCustomizedCaptionImage":
                        this.ribbonCustomizedCaptionImage = Utils.DeserializeObjectProperty( entry );
                        break;
                    case "RibbonCustomizedCollapsedImage":
                        this.ribbonCustomizedCollapsedImage = Utils.DeserializeObjectProperty( entry );
                        break;
                    case "RibbonCustomizedStockCaptionImage":
                        this.ribbonCustomizedStockCaptionImage = Utils.DeserializeObjectProperty( entry );
                        break;
                    case "RibbonCustomizedStockCollapsedImage":
                        this.ribbonCustomizedStockCollapsedImage = Utils.DeserializeObjectProperty( entry );
                        break;
                    case "RibbonCustomizationMergedTabKey":
                        this.ribbonCustomizationMergedTabKey =
                            (string)Utils.DeserializeProperty(entry, typeof(string), this.ribbonCustomizationMergedTabKey);
                        break;
                    case "RibbonCustomizationMergedGroupKey":
                        this.ribbonCustomizationMergedGroupKey =
                            (string)Utils.DeserializeProperty(entry, typeof(string), this.ribbonCustomizationMergedGroupKey);
                        break;
                    case "NonAutogenerateMergeToolKeys":
                        // The stored value depends on whether binary or XML format is in use.
                        // 
                        if ( UltraToolbarsManager.UsingBinaryFormat )
                            this.nonAutogenerateMergeToolKeys = (List<string>)Utils.DeserializeObjectProperty( entry );
                        else
                            this.nonAutogenerateMergeToolKeys = new List<string>( (string[])Utils.DeserializeObjectProperty( entry ) );
                        break;
                    // The badge settings are subscribed as soon as they are read, while tools and
                    // settings are subscribed later in OnDeserialization.
                    case "NotificationBadgeSettings":
                        this.notificationBadgeSettings = (ToolNotificationBadgeSettings)Utils.DeserializeProperty(entry,
                        typeof(ToolNotificationBadgeSettings), null);
                        this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                        break;
                }
            }
        }
        #endregion Deserialization constructor

        #region Constructor - Internal only

        /// <summary>
        /// Internal constructor that marks the group as an MDI merge placeholder.
        /// IsHiddenByMdiMerge reports it hidden until an MDI child group is attached.
        /// </summary>
        internal RibbonGroup( string key, string caption, bool isMdiMergeGroup )
            : this( key, caption )
        {
            this.isMdiMergeGroup = isMdiMergeGroup;
        }
        #endregion Constructor - Internal only

        #region AttachedParentMdiGroup

        /// <summary>
        /// Cached result of AttachedParentMdiGroup. It is cleared only by ClearCachedMdiInfo when
        /// the parent MDI manager detaches, so later tab changes are not seen until then.
        /// </summary>
        private RibbonGroup cachedAttachedParentMdiGroup = null;

        /// <summary>
        /// If the <see cref="RibbonTab.HasAttachedParentTab"/> is true, this property returns
        /// our corresponding <see cref="RibbonGroup"/> object on the parent ribbon. This property
        /// returns null if there is no parent/child mdi manager attached or if the corresponding
        /// object could not be located.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public RibbonGroup AttachedParentMdiGroup
        {
            get
            {
                // Matches by comparing KeyLowercaseInterned values, and the first matching group
                // on the attached parent tab wins. A failed search is not cached, so it is
                // repeated on the next read.
                if ( null == this.cachedAttachedParentMdiGroup )
                {
                    RibbonTab tab = this.Tab;
                    if ( null == tab )
                        return null;

                    RibbonTab attachedTab = tab.AttachedParentTab;
                    if ( null == attachedTab )
                        return null;

                    string key = this.KeyLowercaseInterned;
                    foreach ( RibbonGroup group in attachedTab.Groups )
                    {
                        if ( group.KeyLowercaseInterned == key )
                        {
                            this.cachedAttachedParentMdiGroup = group;
                            break;
                        }
                    }
                }

                return this.cachedAttachedParentMdiGroup;
            }
        }

        #endregion AttachedParentMdiGroup

        #region DialogBoxLauncherKey

        /// <summary>
        /// Gets or sets the <see cref="ButtonTool"/> that will act as a dialog box launcher for the group.
        /// </summary>
        [LocalizedDescription( "LD_RibbonGroup_P_DialogBoxLauncherKey" )]
        [LocalizedCategory( "LC_Behavior" )]
        [DefaultValue( "" )]
        [Editor( typeof( Infragistics.Win.UltraWinToolbars.RibbonGroup.DialogBoxLauncherToolUITypeEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
        public string DialogBoxLauncherKey
        {
            get
            {
                // Popup copies forward both get and set to the underlying group, so the launcher
                // key is stored only on the source group.
                if ( null != this.UnderlyingGroup )
                    return this.UnderlyingGroup.DialogBoxLauncherKey;

                return this.dialogBoxLauncherKey;
            }
            set
            {
                if ( null != this.UnderlyingGroup )
                    this.UnderlyingGroup.DialogBoxLauncherKey = value;
                else
                {
                    // Null is normalized to an empty string, so assigning null when the key is
                    // already empty counts as no change and raises no notification.
                    if ( null == value )
                        value = string.Empty;

                    if ( value != this.dialogBoxLauncherKey )
                    {
                        // Unhooking runs before the new key is stored. In design mode, or with no
                        // ribbon, it writes the old tool's key back into the field, and the
                        // assignment below then overwrites that value.
                        this.UnhookDialogBoxLauncherTool( );
                        this.dialogBoxLauncherKey = value;
                        this.NotifyPropChange( PropertyIds.DialogBoxLauncherKey );
                    }
                }
            }
        }
        #endregion // DialogBoxLauncherKey

        #region Caption

        /// <summary>
        /// Returns or sets the caption displayed on the RibbonGroup.
        /// </summary>
        /// <remarks>
        ///	<p class="body">The caption is the descriptive text displayed at the bottom of the group.</p>
		/// </remarks>
        [LocalizedDescription( "LD_RibbonGroup_P_Caption" )]
        [LocalizedCategory( "LC_Appearance" )]
        [Localizable( true )]
        [DefaultValue( RibbonGroup.DefaultCaption )]
        public string Caption
        {
            get
            {
                if ( null != this.UnderlyingGroup )
                    return this.UnderlyingGroup.Caption;

                return this.caption;
            }
            set
            {
                if ( null != this.UnderlyingGroup )
                    this.UnderlyingGroup.Caption = value;
                else
                {
                    if ( value != this.caption )
                    {
                        // Throws NotSupportedException before any field changes when the group is
                        // inherited and the manager is in design mode.
                        this.VerifyCanBeModified( );

                        this.caption = value;
                        // After a caption change, the layout items of both the group and its tab
                        // are invalidated before listeners are notified.
                        this.DirtyAllMetrics( );

                        this.NotifyPropChange( PropertyIds.Caption );
                    }
                }
            }
        }
        #endregion // Caption

        #region DropDownButtonUIElement

        /// <summary>
        /// Returns the associated element (if any, null otherwise). These element types are available in in the RibbonGroupButton control.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public UIElement DropDownButtonUIElement
        {
            get
            {
                // Returns null without a manager. Otherwise the manager looks up the
                // RibbonGroupButtonUIElement registered for this group, which exists only while
                // that button is displayed.
                UltraToolbarsManager manager = this.ToolbarsManager;

                if ( manager == null )
                    return null;

                return manager.GetUIElement( typeof( RibbonGroupButtonUIElement ), this );
            }
        }
        #endregion // DropDownButtonUIElement

        #region Key

        /// <summary>
        /// Returns or sets the key of the group.
        /// </summary>
        [LocalizedDescription( "LD_RibbonGroup_P_Key" )]
        [LocalizedCategory( "LC_Data" )]
        [MergableProperty( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public override string Key
        {
            get
            {
                return base.Key;
            }
            set
            {
                // Only a real change reaches the base setter. The root popup tool's key, which
                // embeds this key, is rebuilt afterwards.
                if ( value != this.Key )
                {
                    base.Key = value;
                    this.SynchronizePopupGroupToolKey( );
                }
            }
        }
        #endregion // Key

        #region KeyTip

        private const string DefaultKeyTip = null;
        private string keyTip = DefaultKeyTip;

        /// <summary>
        /// Returns or sets the keytip.
        /// </summary>
        /// <remarks>
        ///	<p class="body">The keytip is the shortcut that displays in keytip mode. Keytips are activated with the Alt key.</p>
		/// </remarks>
        [LocalizedDescription( "LD_RibbonGroup_P_KeyTip" )]
        [LocalizedCategory( "LC_Data" )]
        [Localizable( true )]
        [DefaultValue( RibbonGroup.DefaultKeyTip )]
        public string KeyTip
        {
            get
            {
                return this.keyTip;
            }
            set
            {
                if ( null != this.UnderlyingGroup )
                    this.UnderlyingGroup.KeyTip = value;
                else
                {
                    // The value is validated, and may be adjusted through the ref parameter,
                    // before the comparison, so the stored and compared keytip is the validated
                    // form.
                    ToolbarsManagerUtilities.ValidateKeyTip( ref value );
                    if ( value != this.keyTip )
                    {
                        this.VerifyCanBeModified( );

                        this.keyTip = value;
                        this.NotifyPropChange( PropertyIds.KeyTip );
                    }
                }
            }
        }

        #endregion KeyTip

        #region IsStockItem

        private bool isStockItem = false;

        /// <summary>
        /// Used for customizing Ribbon layout.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// This property is useful when customizing the layout of the ribbon using
        /// the <see cref="Ribbon.LayoutStyle"/> feature. Set this property to true
        /// to indicate that this group is a stock item that should get recycled
        /// instead of getting recreated when the layout is changes. For more information
        /// see the LayoutStyle topic.
        /// </p>
        /// </remarks>
        /// <seealso cref="Ribbon.LayoutStyle"/>
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public virtual bool IsStockItem
        {
            get
            {
                // If this RibbonGroup instance represents a placeholder for mdi manager's ribbon group
                // then return the IsStockItem value of the mdi manager's ribbon group.
                // 
                RibbonGroup underlyingMdiGroup = this.UnderlyingMdiGroup;
                // A group merged from an MDI child reports, and in the setter stores, the child
                // group's flag instead of its own field.
                if ( null != underlyingMdiGroup )
                    return underlyingMdiGroup.IsStockItem;

                return this.isStockItem;
            }
            set
            {
                // Setting true moves any existing caption and collapsed images into the stock
                // slots and clears the originals. Setting false moves nothing back.
                if ( value )
                {
                    // Use stock images to initialize StockCaptionImage and StockCollapsedImage.
                    // 
                    if ( null != this.ribbonCustomizedCaptionImage )
                    {
                        this.ribbonCustomizedStockCaptionImage = this.ribbonCustomizedCaptionImage;
                        this.ribbonCustomizedCaptionImage = null;
                    }

                    if ( null != this.ribbonCustomizedCollapsedImage )
                    {
                        this.ribbonCustomizedStockCollapsedImage = this.ribbonCustomizedCollapsedImage;
                        this.ribbonCustomizedCollapsedImage = null;
                    }
                }

                RibbonGroup underlyingMdiGroup = this.UnderlyingMdiGroup;
                if ( null != underlyingMdiGroup )
                    underlyingMdiGroup.IsStockItem = value;
                else
                    this.isStockItem = value;
            }
        }

        #endregion // IsStockItem

        #region LayoutDirection

        /// <summary>
        /// Gets or sets whether the tools that belong to this group will be layed vertically or horizontally.
        /// </summary>
        /// <remarks>
        ///	<p class="body">By default the tools are layed out vertically.</p>
		/// </remarks>
        [LocalizedDescription( "LD_RibbonGroup_P_LayoutDirection" )]
        [LocalizedCategory( "LC_Layout" )]
        [DefaultValue( RibbonGroup.DefaultLayoutDirection )]
        public RibbonGroupToolLayoutDirection LayoutDirection
        {
            get
            {
                if ( null != this.UnderlyingGroup )
                    return this.UnderlyingGroup.LayoutDirection;

                return this.layoutDirection;
            }
            set
            {
                if ( null != this.UnderlyingGroup )
                    this.UnderlyingGroup.LayoutDirection = value;
                else
                {
                    if ( value != this.layoutDirection )
                    {
                        this.VerifyCanBeModified( );

                        this.layoutDirection = value;
                        // Both the group's and the tab's layout items are invalidated, so tools
                        // are rearranged in the new direction on the next layout.
                        this.InvalidateLayoutItems( );
                        this.NotifyPropChange( PropertyIds.LayoutDirection );
                    }
                }
            }
        }
        #endregion // LayoutDirection

        #region LayoutAlignment

        private const RibbonGroupLayoutAlignment DefaultLayoutAlignment = RibbonGroupLayoutAlignment.Default;
        private RibbonGroupLayoutAlignment layoutAlignment = DefaultLayoutAlignment;

        /// <summary>
        /// Gets or sets the layout alignment.
        /// </summary>
        [LocalizedDescription( "LD_RibbonGroup_P_LayoutAlignment" )]
        [LocalizedCategory( "LC_Layout" )]
        [DefaultValue( RibbonGroupLayoutAlignment.Default )]
        public RibbonGroupLayoutAlignment LayoutAlignment
        {
            get
            {
                if ( null != this.UnderlyingGroup )
                    return this.UnderlyingGroup.LayoutAlignment;

                return this.layoutAlignment;
            }
            set
            {
                if ( null != this.UnderlyingGroup )
                    this.UnderlyingGroup.LayoutAlignment = value;
                else
                {
                    if ( value != this.layoutAlignment )
                    {
                        this.VerifyCanBeModified( );

                        this.layoutAlignment = value;
                        this.InvalidateLayoutItems( );
                        this.NotifyPropChange( PropertyIds.LayoutAlignment );
                    }
                }
            }
        }


        /// <summary>
        /// Retuns the resolved <see cref="RibbonGroupLayoutAlignment"/>.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public RibbonGroupLayoutAlignment LayoutAlignmentResolved
        {
            get
            {
                // Default resolves to Near, and any explicit value is returned as is. This reads
                // the local field directly, without consulting an underlying group.
                if ( DefaultLayoutAlignment != this.layoutAlignment )
                    return this.layoutAlignment;

                return RibbonGroupLayoutAlignment.Near;
            }
        }
        #endregion // LayoutAlignment

        #region MergeOrder

        /// <summary>
        /// Merge order 0 is the default; ShouldSerialize and GetObjectData skip it.
        /// </summary>
        private const int DEFAULT_MERGEORDER = 0;
        private int mergeOrder = DEFAULT_MERGEORDER;
        /// <summary>
        /// Set by the internal constructor or by deserialization. Marks this group as a placeholder
        /// to be paired with a group of the active MDI child manager.
        /// </summary>
        private bool isMdiMergeGroup = false;
        /// <summary>
        /// MDI child group currently merged into this group. It is set and cleared only through
        /// InternalSetUnderlyingGroup and UnhookUnderlyingMdiGroup, which also swap the borrowed
        /// settings.
        /// </summary>
        private RibbonGroup underlyingMdiGroup = null;
        /// <summary>
        /// Launcher key taken from the merged MDI child group. When non-empty it overrides
        /// dialogBoxLauncherKey in DialogBoxLauncherKeyResolved, and the launcher is then looked up
        /// among the merged tools.
        /// </summary>
        private string mergedDialogBoxLauncherKey = null;
        /// <summary>
        /// Keys of placeholder tools removed during ribbon customization. The list is created
        /// lazily by NonAutogenerateMergeToolKeys and serialized only when non-empty.
        /// </summary>
        private List<string> nonAutogenerateMergeToolKeys = null;

        /// <summary>
        /// Specifies the order the group appears in the tab being Mdi merged.
        /// </summary>
        [LocalizedDescription( "LD_RibbonGroup_P_MergeOrder" )]
        [LocalizedCategory( "LC_Behavior" )]
        [DefaultValue( RibbonGroup.DEFAULT_MERGEORDER )]
        public int MergeOrder
        {
            get { return this.mergeOrder; }
            set
            {
                if ( value != this.mergeOrder )
                {
                    this.VerifyCanBeModified( );

                    this.mergeOrder = value;
                    this.NotifyPropChange( PropertyIds.MergeOrder );
                }
            }
        }
        #endregion // MergeOrder

        #region OwningPopupTool

        /// <summary>
        /// Popup tool that owns this copy; null for groups that live on a tab.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public PopupRibbonGroupTool OwningPopupTool
        {
            get { return this.owningPopupTool; }
        }
        #endregion OwningPopupTool

        #region ParentCollection

        /// <summary>
        /// Set by OnAddedToCollection and cleared on removal or dispose. Tab, Index and the
        /// automation parent are all derived from it.
        /// </summary>
        private RibbonGroupCollection parentCollection = null;

        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public RibbonGroupCollection ParentCollection
        {
            get
            {
                return this.parentCollection;
            }
        }
        #endregion // ParentCollection

        #region PreferredToolSize

        private const RibbonToolSize DefaultPreferredToolSize = RibbonToolSize.Default;
        private RibbonToolSize preferredToolSize = DefaultPreferredToolSize;

        /// <summary>
        /// Gets or sets the default size for tools in this group.
        /// </summary>
        [LocalizedDescription( "LD_RibbonGroup_P_PreferredToolSize" )]
        [LocalizedCategory( "LC_Layout" )]
        [DefaultValue( RibbonToolSize.Default )]
        public RibbonToolSize PreferredToolSize
        {
            get
            {
                if ( null != this.UnderlyingGroup )
                    return this.UnderlyingGroup.PreferredToolSize;

                return this.preferredToolSize;
            }
            set
            {
                if ( null != this.UnderlyingGroup )
                    this.UnderlyingGroup.PreferredToolSize = value;
                else
                {
                    if ( value != this.preferredToolSize )
                    {
                        this.VerifyCanBeModified( );

                        this.preferredToolSize = value;
                        this.InvalidateLayoutItems( );
                        this.NotifyPropChange( PropertyIds.PreferredToolSize );
                    }
                }
            }
        }
        #endregion // PreferredToolSize

        #region Ribbon

        /// <summary>
        /// Returns the associated Ribbon object (if any, null otherwise).
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public Ribbon Ribbon
        {
            get
            {
                // A popup copy resolves the ribbon through its popup tool's manager first. If that
                // manager is null it falls back to the tab.
                if ( null != this.owningPopupTool )
                {
                    UltraToolbarsManager manager = this.owningPopupTool.ToolbarsManagerInControl;

                    if ( manager != null )
                        return manager.Ribbon;
                }

                RibbonTab tab = this.Tab;

                if ( tab != null )
                    return tab.Ribbon;

                return null;
            }
        }
        #endregion // Ribbon

        #region RibbonCustomizedCaptionImage

        private object ribbonCustomizedCaptionImage = null;

        /// <summary>
        /// Used for customizing Ribbon layout.
        /// A value of type Image or string specifying the image caption for the ribbon group.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// When the <see cref="Ribbon.LayoutStyle"/> is set to <see cref="RibbonLayoutStyle.Custom"/>
        /// and user could choose from any given set of layouts, it is often times desirable to
        /// specify images for the image caption mode. <see cref="RibbonCustomizedCaptionImage"/> and 
        /// <see cref="RibbonCustomizedCollapsedImage"/> properties below allow you do that.
        /// </p>
        /// <p class="body">
        /// When specifying these RibbonCustomizedCaptionImage and 
        /// <see cref="RibbonCustomizedCollapsedImage"/> properties, use
        /// StockCaptionImage and <see cref="RibbonCustomizedStockCollapsedImage"/>
        /// if you intend on setting <see cref="RibbonGroup.IsStockItem"/> to true.
        /// StockCaptionImage and StockCollapsedImage are the same as
        /// RibbonCustomizedCaptionImage and RibbonCustomizedCollapsedImage
        /// respectively, the only difference being that StockCaptionImage and 
        /// <see cref="RibbonCustomizedStockCollapsedImage"/> are recycled when <see cref="Ribbon.LayoutStyle"/>
        /// is reset.
        /// </p>
        /// </remarks>
        /// <seealso cref="Ribbon.LayoutStyle"/>
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public object RibbonCustomizedCaptionImage
        {
            get
            {
                return this.ribbonCustomizedCaptionImage;
            }
            set
            {
                // Stored without notification or layout invalidation; only the field changes.
                if ( value != this.ribbonCustomizedCaptionImage )
                {
                    this.ribbonCustomizedCaptionImage = value;
                }
            }
        }

        /// <summary>
        /// Serialized only when an image is set. The deserialization constructor restores it under
        /// the same entry name.
        /// </summary>
        internal bool ShouldSerializeRibbonCustomizedCaptionImage( )
        {
            return null != this.RibbonCustomizedCaptionImage;
        }

        #endregion // RibbonCustomizedCaptionImage

        #region RibbonCustomizedCollapsedImage

        // This gets used when the ribbon group is collapsed.
        // 
        private object ribbonCustomizedCollapsedImage = null;

        /// <summary>
        /// Used for customizing Ribbon layout.
        /// The image that displays up when tab is collapsed. 
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// When the <see cref="Ribbon.LayoutStyle"/> is set to <see cref="RibbonLayoutStyle.Custom"/>
        /// and user could choose from any given set of layouts, it is often times desirable to
        /// specify images for the image caption mode. <see cref="RibbonCustomizedCaptionImage"/> and 
        /// <see cref="RibbonCustomizedCollapsedImage"/> properties allow you do that.
        /// </p>
        /// </remarks>
        /// <seealso cref="Ribbon.LayoutStyle"/>
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public object RibbonCustomizedCollapsedImage
        {
            get
            {
                return this.ribbonCustomizedCollapsedImage;
            }
            set
            {
                if ( value != this.ribbonCustomizedCollapsedImage )
                {
                    this.ribbonCustomizedCollapsedImage = value;
                }
            }
        }

        internal bool ShouldSerializeRibbonCustomizedCollapsedImage( )
        {
            return null != this.RibbonCustomizedCollapsedImage;
        }

        #endregion // RibbonCustomizedCollapsedImage

        #region Settings

        /// <summary>
        /// Returns the group settings.
        /// </summary>
        [LocalizedDescription( "LD_RibbonGroup_P_Settings" )]
        [LocalizedCategory( "LC_Behavior" )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        public RibbonGroupSettings Settings
        {
            get
            {
                // Popup copies return the underlying group's settings, so edits made through a
                // copy land on the source group.
                if ( null != this.UnderlyingGroup )
                    return this.UnderlyingGroup.Settings;

                // Created on first access with this group as owner, and subscribed so its changes
                // reach OnSubObjectPropChanged as PropertyIds.Settings.
                if ( null == this.settings )
                {
                    this.settings = new RibbonGroupSettings( this );
                    this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.settings;
            }
        }

        /// <summary>
        /// Returns true if the group has its own settings object.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool HasSettings
        {
            get
            {
                // For the MDI merged groups, don't use the underlying groups' settings.
                // 
                if ( null != this.UnderlyingGroup )
                    return false;

                // False until Settings is read, settings are deserialized, or an MDI group's
                // settings are borrowed, so it can be tested without creating an object.
                return null != this.settings;
            }
        }

        /// <summary>
        /// Returns true if the object's property has been modified from its default value and needs to be serialized.
        /// </summary>
        /// <returns>True if the object's property has been modified from its default value and needs to be serialized.</returns>
        public bool ShouldSerializeSettings( )
        {
            // For the MDI merged groups, don't use the underlying groups' settings.
            // 
            if ( null != this.UnderlyingGroup )
                return false;

            // The owner check excludes settings borrowed from a merged MDI child group through
            // InternalSetSettings, because they belong to that group.
            return this.settings != null && this.settings.Owner == this && this.settings.ShouldSerialize( );
        }

        /// <summary>
        /// Resets the specified property to its default value.
        /// </summary>
        public void ResetSettings( )
        {
            if ( null != this.UnderlyingGroup )
            {
                this.UnderlyingGroup.ResetSettings( );
                return;
            }

            // Resets the existing object's values in place; the settings object itself is kept and
            // stays subscribed.
            if ( this.settings != null )
                this.settings.Reset( );
        }
        #endregion // Settings

        #region SettingsResolved

        /// <summary>
        /// Returns the object used for resolving the settings.
        /// </summary>
		/// <remarks>
        ///	<p class="body">
        /// This object resolves the property that are written in the Settings of this Group and those coming from the Ribbon default Settings. 
        /// Helps building the correct look of the RibbonGroup.</p>
		/// </remarks>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public RibbonGroupSettingsResolved SettingsResolved
        {
            get
            {
                // Created on first read and cached for the life of the group; OnDispose drops the
                // reference.
                if ( this.settingsResolved == null )
                    this.settingsResolved = new RibbonGroupSettingsResolved( this );

                return this.settingsResolved;
            }
        }
        #endregion // SettingsResolved

        #region Tab

        /// <summary>
        /// Returns the associated RibbonTab (if any, null otherwise).
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public RibbonTab Tab
        {
            get
            {
                // A popup copy reports its source group's tab. Otherwise the tab comes from the
                // parent collection, and a group not in any collection has none.
                if ( null != this.underlyingGroup )
                    return this.underlyingGroup.Tab;

                if ( null != this.parentCollection )
                    return this.parentCollection.Tab;

                return null;
            }
        }
        #endregion // Tab

        #region Tools

        /// <summary>
        /// Returns a collection of tools on the RibbonGroup. 
        /// </summary>
        [LocalizedDescription( "LD_RibbonGroup_P_Tools" )]
        [LocalizedCategory( "LC_Behavior" )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        public ToolsCollection Tools
        {
            get
            {
                if ( this.tools == null )
                {
                    // Created on first read with this group as owner. Subscribing routes tool
                    // changes to OnSubObjectPropChanged, where a Tools trigger invalidates layout
                    // items.
                    this.tools = new ToolsCollection( this );
                    this.tools.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.tools;
            }
        }

        /// <summary>
		/// Returns true if the object has a tools collection and the tools collection has tools.
		/// </summary>
		internal bool HasTools
		{
			// Reads the field rather than Tools, so the check never creates an empty collection.
			get { return this.tools != null && this.tools.HasTools; }
		}

        /// <summary>
        /// Returns true if the object's Tools collection contains items.
        /// </summary>
        public bool ShouldSerializeTools( )
        {
            // A collection that is empty or was never created is not serialized.
            return this.tools != null && this.tools.Count > 0;
        }

        /// <summary>
        /// Resets the specified property to its default value.
        /// </summary>
        public void ResetTools( )
        {
            if ( null != this.tools )
                this.tools.Clear( );
        }
        #endregion // Tools

        #region UIElement

        /// <summary>
        /// Returns the associated element (if any, null otherwise). These element types are available in in the RibbonGroup control.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public UIElement UIElement
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;

                if ( manager == null )
                    return null;

                // The element is looked up from the manager on each call rather than cached. It
                // reflects the current layout and is null when the group is not displayed.
                return manager.GetUIElement( typeof( RibbonGroupUIElement ), this );
            }
        }
        #endregion // UIElement

        #region UnderlyingGroup

        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public RibbonGroup UnderlyingGroup
        {
            get { return this.underlyingGroup; }
        }
        #endregion UnderlyingGroup

        #region UnderlyingMdiGroup

        /// <summary>
        /// If the RibbonGroup object is merged/synchronized from the child mdi manager ribbon, then this property
        /// returns the ribbon group on the child mdi manager ribbon that this RibbonGroup object is associated
        /// with.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public RibbonGroup UnderlyingMdiGroup
        {
            get
            {
                // Popup copies answer from their source group, so a copy of a merged group still
                // reports the MDI child group.
                if ( null != this.UnderlyingGroup )
                    return this.UnderlyingGroup.UnderlyingMdiGroup;

                return this.underlyingMdiGroup;
            }
        }
        #endregion // UnderlyingMdiGroup

        #region Visible

        /// <summary>
        /// Specifies if the RibbonGroup should be visible.
        /// </summary>
        [LocalizedDescription( "LD_RibbonGroup_P_Visible" )]
        [LocalizedCategory( "LC_Behavior" )]
        [DefaultValue( RibbonGroup.DefaultVisible )]
        public bool Visible
        {
            get
            {
                if ( null != this.UnderlyingGroup )
                    return this.UnderlyingGroup.Visible;

                return this.visible;
            }
            set
            {
                if ( null != this.UnderlyingGroup )
                    this.UnderlyingGroup.Visible = value;
                else
                {
                    if ( value != this.visible )
                    {
                        this.VerifyCanBeModified( );

                        this.visible = value;
                        // Visibility changes call InvalidateLayout, which invalidates the group
                        // layout and the tab's layout items, rather than only invalidating items.
                        this.InvalidateLayout( );

                        // When hiding, controls hosted by container tools in the group are hidden
                        // too; showing does not bring them back here.
                        if ( !value )
                            this.HideContainedControls( );

                        this.NotifyPropChange( PropertyIds.Visible );
                    }
                }
            }
        }
        #endregion // Visible

        #region Notification Badge related

        /// <summary>
        /// Gets/sets the object that specifies the settings related to displaying of a notification badge.
        /// </summary>
        [LocalizedDescription("LD_RibbonGroup_P_NotificationBadgeSettings")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ToolNotificationBadgeSettings NotificationBadgeSettings
        {
            get
            {
                if (null == this.notificationBadgeSettings)
                {
                    this.notificationBadgeSettings = new ToolNotificationBadgeSettings( );
                    this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.notificationBadgeSettings;
            }
            set
            {
                // The handler moves from the old object to the new one, so only the current
                // settings report changes. Assigning null leaves nothing subscribed until the
                // getter creates a fresh object.
                if (this.notificationBadgeSettings != value)
                {
                    if (null != this.notificationBadgeSettings)
                        this.notificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                    this.notificationBadgeSettings = value;

                    if (null != this.notificationBadgeSettings)
                        this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                    this.NotifyPropChange(PropertyIds.NotificationBadgeSettings);
                }
            }
        }

        /// <summary>
		/// Returns true if object's property has been modified from its default value and needs to be serialized.
		/// </summary>
		/// <returns>True if the object's property has been modified from its default value and needs to be serialized.</returns>
		public bool ShouldSerializeNotificationBadgeSettings( )
		{
            // Never creates the settings object; a missing object means there is nothing to
            // serialize.
            return null != this.notificationBadgeSettings && this.notificationBadgeSettings.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the specified properties to their default value.
		/// </summary>
		public void ResetNotificationBadgeSettings( )
		{
			// Assigning null unsubscribes and drops the object, and the getter then lazily builds
			// a default one.
			this.NotificationBadgeSettings = null;
		}

        INotificationBadgeSettingsOwner INotificationBadgeSettingsOwner.Parent
        {
            // The tab is reported as the parent owner when notification badge settings are
            // resolved up the chain.
            get { return this.Tab; }
        }

        bool INotificationBadgeSettingsOwner.HasNotificationBadgeSettings
        {
            get { return this.ShouldSerializeNotificationBadgeSettings( ); }
        }

        NotificationBadgeSettings INotificationBadgeSettingsOwner.NotificationBadgeSettings
        {
            // Returns the raw field, which is null until the public getter or deserialization
            // creates it.
            get { return this.notificationBadgeSettings; }
        }
        #endregion // Notification Badge related

        #region Accessibility Objects

        /// <summary>
        /// Returns the accessible object representing the group.
        /// </summary>
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public AccessibleObject RibbonGroupAccessiblilityObject
        {
            get
            {
                if ( null == this.ribbonGroupAccessibilityObject )
                {
                    // The context array tells the manager which accessible object to build and for
                    // which group. The result is cached in a field and returned on later reads.
                    object[] context = new object[] { Ribbon.RibbonAccessibleObjectContext.RibbonGroup, this };
                    this.ribbonGroupAccessibilityObject = this.Ribbon.ToolbarsManager.CreateAccessibilityInstance( context );
                }

                return this.ribbonGroupAccessibilityObject;
            }
        }

        /// <summary>
        /// Returns the accessible object representing the drop down button of the collapsed group.
        /// </summary>
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public AccessibleObject RibbonGroupButtonAccessiblilityObject
        {
            get
            {
                if ( null == this.ribbonGroupButtonAccessibilityObject )
                {
                    object[] context = new object[] { Ribbon.RibbonAccessibleObjectContext.RibbonGroupButton, this };
                    this.ribbonGroupButtonAccessibilityObject = this.Ribbon.ToolbarsManager.CreateAccessibilityInstance( context );
                }

                return this.ribbonGroupButtonAccessibilityObject;
            }
        }

        /// <summary>
        /// Returns the accessible object representing the dialog box launcher of the group.
        /// </summary>
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public AccessibleObject DialogBoxLauncherAccessiblilityObject
        {
            get
            {
                if ( null == this.dialogBoxLauncherAccessibilityObject )
                {
                    object[] context = new object[] { Ribbon.RibbonAccessibleObjectContext.DialogBoxLauncher, this };
                    this.dialogBoxLauncherAccessibilityObject = this.Ribbon.ToolbarsManager.CreateAccessibilityInstance( context );
                }

                return this.dialogBoxLauncherAccessibilityObject;
            }
        }
        #endregion // Accessibility Objects

        #region Public Methods

        #region AddToQuickAccessToolbar

        /// <summary>
        /// Adds the group to the quick access toolbar.
        /// </summary>
        public void AddToQuickAccessToolbar( )
        {
            // Preconditions are checked in order: not a popup copy, not already in the quick
            // access toolbar, and placed on a tab of a ribbon. Each failure throws
            // InvalidOperationException before anything is created.
            if ( null != this.OwningPopupTool )
                throw new InvalidOperationException( SR.GetString( "CannotAddPopupRibbonGroupToQat" ) );

            if ( null != this.rootPopupGroupTool )
                throw new InvalidOperationException( SR.GetString( "RibbonGroupAlreadyInQat" ) );

            if ( null == this.Tab || null == this.Ribbon )
                throw new InvalidOperationException( SR.GetString( "RibbonGroupNotInRibbon" ) );

            this.VerifyNotDisposed( );

            // Creates the root popup tool and registers it with the manager if needed, then adds
            // its key to the quick access toolbar's tools.
            PopupRibbonGroupTool popupTool = this.GetRootPopupTool( );
            this.Ribbon.QuickAccessToolbar.Tools.AddTool( popupTool.Key );
        }
        #endregion // AddToQuickAccessToolbar

        #region BringIntoView

        /// <summary>
        /// Scrolls the group into view.
        /// </summary>
        public void BringIntoView( )
        {
            // Throws when the group is not on a ribbon; otherwise asks the ribbon to scroll to
            // this group.
            if ( null == this.Ribbon )
                throw new InvalidOperationException( SR.GetString( "RibbonGroup_NotAddedToRibbon" ) );

            this.Ribbon.BringIntoView( this );
        }
        #endregion // BringIntoView

        #region CloneForRibbonCustomization

        /// <summary>
        /// Creates a copy of the group used for customizing the ribbon layout.
        /// </summary>
        /// <param name="excludedToolKeys">Keys of the tools that should not be copied.</param>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public RibbonGroup CloneForRibbonCustomization( List<string> excludedToolKeys )
        {
            // The clone starts with its key as its caption. The caption below replaces it only
            // when this group's caption field is non-null, so a null caption leaves the clone
            // captioned with its key.
            RibbonGroup clone = new RibbonGroup( this.Key );

            if ( null != this.caption )
                clone.caption = this.caption;

            if ( !ToolbarsManagerUtilities.IsNullOrEmpty( this.dialogBoxLauncherKey ) )
                clone.dialogBoxLauncherKey = this.dialogBoxLauncherKey;

            if ( DefaultLayoutAlignment != this.layoutAlignment )
                clone.layoutAlignment = this.layoutAlignment;

            if ( DefaultLayoutDirection != this.layoutDirection )
                clone.layoutDirection = this.layoutDirection;

            if ( null != this.keyTip )
                clone.keyTip = this.keyTip;

            if ( DefaultPreferredToolSize != this.preferredToolSize )
                clone.preferredToolSize = this.preferredToolSize;

            // Settings are cloned with the clone as owner, but only when this group owns them and
            // they hold something to serialize. The clone's copy is subscribed to the clone's
            // handler.
            if ( this.ShouldSerializeSettings( ) )
            {
                clone.settings = (RibbonGroupSettings)this.settings.Clone( clone );
                clone.settings.SubObjectPropChanged += clone.SubObjectPropChangeHandler;
            }

            if ( this.ShouldSerializeRibbonCustomizedCaptionImage( ) )
                clone.ribbonCustomizedCaptionImage = CloneCustomizedImage( this.ribbonCustomizedCaptionImage );

            if ( this.ShouldSerializeRibbonCustomizedCollapsedImage( ) )
                clone.ribbonCustomizedCollapsedImage = CloneCustomizedImage( this.ribbonCustomizedCollapsedImage );

            if ( this.ShouldSerializeRibbonCustomizedStockCaptionImage( ) )
                clone.ribbonCustomizedStockCaptionImage = CloneCustomizedImage( this.ribbonCustomizedStockCaptionImage );

            if ( this.ShouldSerializeRibbonCustomizedStockCollapsedImage( ) )
                clone.ribbonCustomizedStockCollapsedImage = CloneCustomizedImage( this.ribbonCustomizedStockCollapsedImage );

            if ( this.ShouldSerializeTag( ) )
                clone.Tag = this.Tag;

            if ( !this.visible )
                clone.visible = this.visible;

            // Tools whose keys appear in excludedToolKeys are skipped, and the list is also passed
            // to InsertToolForRibbonCustomization. A null list copies every tool.
            if ( this.HasTools )
            {
                foreach ( ToolBase tool in this.tools )
                {
                    if ( null == excludedToolKeys || !excludedToolKeys.Contains( tool.Key ) )
                        clone.Tools.InsertToolForRibbonCustomization( -1, tool, true, excludedToolKeys );
                }
            }

            // MDI merge state and the underlying group references are shared with the clone, not
            // copied, so the clone points at the same source groups.
            clone.isMdiMergeGroup = this.isMdiMergeGroup;
            clone.underlyingGroup = this.underlyingGroup;
            clone.underlyingMdiGroup = this.underlyingMdiGroup;

            return clone;
        }

        private static object CloneCustomizedImage( object image )
        {
            // String and Image values are cloned. Any other value type is dropped, and the clone
            // gets null for that slot.
            if ( image is string )
                return ( (string)image ).Clone( );

            if ( image is Image )
                return ( (Image)image ).Clone( );

            return null;
        }
        #endregion // CloneForRibbonCustomization

        #region InsertIntoQuickAccessToolbar

        /// <summary>
        /// Inserts the group into the quick access toolbar at the specified position.
        /// </summary>
        /// <param name="position">The position at which to insert the group.</param>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public void InsertIntoQuickAccessToolbar( int position )
        {
            if ( null != this.OwningPopupTool )
                throw new InvalidOperationException( SR.GetString( "CannotAddPopupRibbonGroupToQat" ) );

            if ( null != this.rootPopupGroupTool )
                throw new InvalidOperationException( SR.GetString( "RibbonGroupAlreadyInQat" ) );

            if ( null == this.Tab || null == this.Ribbon )
                throw new InvalidOperationException( SR.GetString( "RibbonGroupNotInRibbon" ) );

            this.VerifyNotDisposed( );

            PopupRibbonGroupTool popupTool = this.GetRootPopupTool( );
            // Uses the same checks and popup tool creation as AddToQuickAccessToolbar; only the
            // placement differs, inserting at the given position.
            this.Ribbon.QuickAccessToolbar.Tools.InsertTool( position, popupTool.Key );
        }
        #endregion // InsertIntoQuickAccessToolbar

        #region ShouldSerialize

        /// <summary>
        /// Returns true if any property of the object has been modified from its default value.
        /// </summary>
        public bool ShouldSerialize( )
        {
            // Any non-null caption counts as modified, even one equal to the key. An empty
            // launcher key does not count.
            if ( null != this.caption )
                return true;

            if ( null != this.dialogBoxLauncherKey && this.dialogBoxLauncherKey.Length > 0 )
                return true;

            return this.ShouldSerializeTag( ) ||
                this.ShouldSerializeTools( ) ||
                this.ShouldSerializeSettings( ) ||
                DefaultLayoutDirection != this.layoutDirection ||
                DefaultPreferredToolSize != this.preferredToolSize ||
                null != this.keyTip ||
                DefaultLayoutAlignment != this.layoutAlignment ||
                DEFAULT_MERGEORDER != this.mergeOrder ||
                DefaultVisible != this.visible ||
                this.ShouldSerializeNotificationBadgeSettings( );
        }
        #endregion // ShouldSerialize

        #region Reset

        /// <summary>
        /// Resets the properties of the object to their default values.
        /// </summary>
        public void Reset( )
        {
            // Resets through the public setters, so each change is validated, forwarded for popup
            // copies and notified. The stock image fields have no setter and are cleared directly.
            this.Caption = null;
            this.DialogBoxLauncherKey = string.Empty;
            this.LayoutDirection = DefaultLayoutDirection;
            this.ResetTag( );
            this.ResetTools( );
            this.ResetSettings( );
            this.KeyTip = null;
            this.LayoutAlignment = DefaultLayoutAlignment;
            this.PreferredToolSize = DefaultPreferredToolSize;
            this.MergeOrder = DEFAULT_MERGEORDER;
            this.Visible = DefaultVisible;
            this.RibbonCustomizedCaptionImage = null;
            this.RibbonCustomizedCollapsedImage = null;
            this.ribbonCustomizedStockCaptionImage = null;
            this.ribbonCustomizedStockCollapsedImage = null;
            this.ResetNotificationBadgeSettings( );
        }
        #endregion // Reset

        #region SynchronizeRibbonCustomizationMergedKeys

        /// <summary>
        /// Updates the merged tab and group keys used for ribbon customization.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public void SynchronizeRibbonCustomizationMergedKeys( )
        {
            // Without a manager the keys are still synchronized. With a manager, they are updated
            // only while ribbon customization is in progress.
            if ( null != this.ToolbarsManager && !this.ToolbarsManager.RibbonCustomizationInProgress )
                return;

            if ( this.IsMdiMergeGroup && null != this.UnderlyingMdiGroup )
            {
                RibbonGroup mdiGroup = this.UnderlyingMdiGroup;
                RibbonTab mdiTab = mdiGroup.Tab;

                // Records the merged MDI child's group key and, when that group is on a tab, its
                // tab key, so customization output can find the parent pair.
                this.ribbonCustomizationMergedGroupKey = mdiGroup.KeyLowercaseInterned;

                if ( null != mdiTab )
                    this.ribbonCustomizationMergedTabKey = mdiTab.Key;
            }
            else
            {
                // Only the group key is cleared; the tab key keeps whatever value it last had.
                this.ribbonCustomizationMergedGroupKey = null;
            }
        }
        #endregion // SynchronizeRibbonCustomizationMergedKeys

        #region ToString

        /// <summary>
        /// Returns the key and caption of the group.
        /// </summary>
        public override string ToString( )
        {
            // E.g. key "Clipboard" and caption "Clip" give "[ Clipboard ] - Clip".
            return string.Format( "[ {0} ] - {1}", this.Key, this.Caption );
        }
        #endregion // ToString

        #endregion // Public Methods

        #region Private/Internal Methods

        #region AccessibilityNotifyClients

        internal void AccessibilityNotifyClients(AccessibleEvents accEvent, int childID)
        {
            UIElement element = this.UIElement;
            // Notification happens only when the group element sits on a dock area control;
            // otherwise the event is dropped.
            UltraToolbarsDockArea dockArea = null != element ? element.Control as UltraToolbarsDockArea : null;
            if ( null != dockArea)
                dockArea.AccessibilityNotifyClientsInternal(accEvent, childID);
        }
        #endregion AccessibilityNotifyClients

        #region CalculateCaptionSize

        internal Size CalculateCaptionSize( bool includeBorder )
        {
            Size size = this.CalculateCaptionSize( );

            if ( includeBorder )
            {
                Ribbon ribbon = this.Ribbon;
                // Without a ribbon, a new UIElementBorderWidths is used. Only the left, right and
                // bottom borders are added, e.g. a 60×20 caption with left 3, right 3 and bottom 2
                // becomes 66×22.
                UIElementBorderWidths borderInfo = null != ribbon 
                    ? ribbon.GetGroupBorderWidths( ) : new UIElementBorderWidths();

                size.Width += borderInfo.Left + borderInfo.Right;
                size.Height += borderInfo.Bottom;
            }

            return size;
        }

        private Size CalculateCaptionSize( )
        {
            Ribbon ribbon = this.Ribbon;

            if ( null == ribbon )
                return Size.Empty;

            // The width comes from the ribbon's measurement of this group's caption, while the
            // height is always the metrics' default caption height.
            Size size = ribbon.CalculateGroupCaptionSize( this );
            size.Height = ribbon.Metrics.DefaultGroupCaptionHeight;

            return size;
        }
        #endregion // CalculateCaptionSize

        #region CloseAllOpenSubmenus

        internal void CloseAllOpenSubmenus( ToolBase excludeTool )
        {
            this.CloseAllOpenSubmenus( excludeTool, false );
        }

        internal void CloseAllOpenSubmenus( ToolBase excludeTool, bool delay )
        {
            foreach ( ToolBase tool in this.Tools )
            {
                if ( tool.Equals( excludeTool ) )
                    continue;

                if (tool.PopupTool is PopupToolBase)
                {
                    PopupToolBase pt = (PopupToolBase)tool.PopupTool;
                    // Only agents that already exist are asked to close, so closing never creates
                    // a menu agent for a tool that never dropped down.
                    if (pt.IsMenuAgentCreated)
                        pt.MenuAgent.CloseDropDown(delay);
                }
            }
        }
        #endregion CloseAllOpenSubmenus

        #region CloseAllPopups

        internal void CloseAllPopups( )
        {
            // Closes the group's own drop-down, if open, without delay before closing the submenus
            // of all tools.
            if ( this.IsGroupPopupOpen )
                this.GroupMenuAgent.CloseDropDown( false );

            this.CloseAllOpenSubmenus( null );
        }
        #endregion CloseAllPopups

        #region DirtyAllMetrics

        internal void DirtyAllMetrics( )
        {
            this.InvalidateLayoutItems( );
        }
        #endregion DirtyAllMetrics

        #region DisconnectMergedTools

        internal void DisconnectMergedTools( )
        {
            // A merge placeholder drops its MDI child group, which also unhooks the borrowed
            // settings and the change handler.
            if ( this.IsMdiMergeGroup )
                this.InternalSetUnderlyingGroup( null );

            if ( this.HasTools )
                this.Tools.DisconnectMergedTools( );

            // Reset the cached info.
            // 
            this.mergedDialogBoxLauncherKey = null;
            // Clearing the merged key and unhooking makes the next DialogBoxLauncherTool read
            // search again with this group's own key.
            this.UnhookDialogBoxLauncherTool( );
        }
        #endregion DisconnectMergedTools

        #region DropDown

        internal void DropDown( )
        {
            UltraToolbarsManager manager = this.ToolbarsManager;
            // Starts from zero and lets the manager's multi-monitor behavior resolve it. Without a
            // manager, zero is passed on.
            SplitMonitorAction splitMonitorAction = 0;
            if ( manager != null )
                splitMonitorAction = ToolbarsManagerUtilities.ResolveSplitMonitorAction( manager.MultiMonitorDropDownBehavior, splitMonitorAction );

            this.DropDown( splitMonitorAction );
        }

        internal void DropDown( SplitMonitorAction splitMonitorAction )
        {
            UltraToolbarsManager manager = this.ToolbarsManager;
            // The button element exists only while the group is shown as a drop-down button. A
            // null element makes the next overload do nothing.
            UIElement btnElement = null != manager 
                ? manager.GetUIElement( typeof( RibbonGroupButtonUIElement ), this ) : null;

            this.DropDown( btnElement, splitMonitorAction );
        }

        internal void DropDown( UIElement btnElement, SplitMonitorAction splitMonitorAction )
        {
            UltraToolbarsManager manager = this.ToolbarsManager;
            if ( null != btnElement && null != manager )
            {
                ControlUIElementBase controlElement = btnElement.ControlElement;
                Control owningControl = null != controlElement ? controlElement.Control : null;
                if ( null != owningControl )
                {
                    bool alignRight = manager.RightAlignedMenusResolved;
                    Rectangle exclusionRect = btnElement.Rect;

                    // In these styles the exclusion rectangle is stretched down to the tab page's
                    // bottom. E.g. a button at top 10 with height 60 over a page ending at 120
                    // becomes height 110, and the popup is placed below that rectangle.
                    switch ( manager.StyleResolved )
                    {
                        case ToolbarStyle.ScenicRibbon:
                        case ToolbarStyle.Office2010:
                        case ToolbarStyle.Office2013:
                            // Under Office2010 style, the button element includes the area where the caption
                            // text is displayed however that area is not clickable because the clcikable area
                            // holding the icon on the button and the group caption ui element share the same area
                            // because of Infragistics.Win.UltraWinToolbars.RibbonGroupUIElement.CaptionAreaMode.Overlapped
                            // area mode.
                            // Fix the height of the exclusion rect so it includes the whole height from the top of the
                            // button to the bottom of the tab page.
                            // 
                            UIElement tabPageElement = btnElement.GetAncestor( typeof( RibbonTabPageUIElement ) );
                            if ( null != tabPageElement )
                                exclusionRect.Height = tabPageElement.Rect.Bottom - exclusionRect.Top; 
                            break;
                    }

                    // The popup anchors at the exclusion rectangle's bottom edge, in screen
                    // coordinates. It uses the left corner, or the right corner when menus are
                    // right-aligned.
                    exclusionRect = owningControl.RectangleToScreen( exclusionRect );
                    Point dropDownPos = alignRight
                        ? new Point( exclusionRect.Right, exclusionRect.Bottom )
                        : new Point( exclusionRect.X, exclusionRect.Bottom );

                    this.DropDown( owningControl, dropDownPos, exclusionRect, false, false,
                        alignRight, true, splitMonitorAction );
                }
            }
        }

        internal void DropDown( Control owningControl, Point point, Rectangle exclusionRect, bool delay, 
            bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown, SplitMonitorAction splitMonitorAction )
        {
            // Only a collapsed group drops down; for an expanded group this call does nothing.
            if ( this.Layout.IsCollapsed )
            {
                // Close any open submenus of the tab other than this group's.
                // 
                RibbonTab tab = this.Tab;
                // Other open submenus on the tab are closed first, passing this group so that its
                // own are left untouched.
                if ( null != tab )
                    tab.CloseAllOpenSubmenus( this );

                this.GroupMenuAgent.DropDown( owningControl, point, exclusionRect,
                    DropDownPosition.BelowExclusionRect,
                    delay, closeIfAlreadyOpen, alignRight,
                    autocloseDropdown, splitMonitorAction );
            }
        }
        #endregion // DropDown

        #region GetKeyTipProviders

        internal IKeyTipProvider[] GetKeyTipProviders( )
        {
            // Tool providers come first, then the launcher when one resolves. E.g. three tools
            // plus a launcher give a four-element array with the launcher at index 3.
            IKeyTipProvider[] toolKeyTipProviders = this.Tools.GetKeyTipProviders( );

            int numKeyTipProviders = toolKeyTipProviders.Length;
            ButtonTool dialogBoxLauncherTool = this.DialogBoxLauncherTool;
            if ( null != dialogBoxLauncherTool )
                numKeyTipProviders++;

            IKeyTipProvider[] keyTipProviders = new IKeyTipProvider[numKeyTipProviders];
            int index = 0;
            toolKeyTipProviders.CopyTo( keyTipProviders, index );
            index += toolKeyTipProviders.Length;

            if ( null != dialogBoxLauncherTool )
                keyTipProviders[index++] = new DialogBoxLauncherKeyTipProvider( dialogBoxLauncherTool, this );

            return keyTipProviders;
        }
        #endregion // GetKeyTipProviders

        #region GetKeyTipCenterLine

        /// <summary>
        /// Gets the center line of the keytip for the indicated row, where 
        /// row 0 is the top row and row 3 is the bottom row.
        /// </summary>
        /// <param name="keyTipRow">Index of the row, where row 0 is the top row and row 3 is the bottom row.</param>
        internal int GetKeyTipCenterLine( int keyTipRow )
        {
            UIElement ge;
            // Uses the group element when present and the drop-down button element otherwise. With
            // neither, 0 is returned.
            if ( null != this.UIElement )
                ge = this.UIElement;
            else
                ge = this.DropDownButtonUIElement;

            if ( ge == null )
                return 0;

            Rectangle rect = ge.Control.RectangleToScreen( ge.Rect );

            RibbonGroupCaptionAreaUIElement groupCaptionArea =
                (RibbonGroupCaptionAreaUIElement)ge.GetDescendant( typeof( RibbonGroupCaptionAreaUIElement ) );

            int captionHeight = 0;
            if ( groupCaptionArea != null )
                captionHeight = groupCaptionArea.Rect.Height;

            // Rows are screen y-values. With an element at top 100 and height 90, and a caption
            // area of height 20, row 0 gives 100, row 1 gives 100 + (90 - 20) / 2 = 135, row 2
            // gives 170, row 3 gives 190 plus half a keytip height, and any other row gives 190.
            switch ( keyTipRow )
            {
                case 0:
                    return rect.Top;
                case 1:
                    return rect.Top + ( rect.Height - captionHeight ) / 2;
                case 2:
                    return rect.Bottom - captionHeight;
                case 3:
                    return rect.Bottom + Infragistics.Win.UltraWinToolbars.KeyTip.GetKeyTipHeight( this.ToolbarsManager ) / 2;
                default:
                    return rect.Bottom;
            }
        }
        #endregion GetKeyTipCenterLine

        #region GetPopupGroupKey

        internal string GetPopupGroupKey( )
        {
            // The tab and group keys are combined, e.g. tab "Home" and group "Clipboard" give
            // "_PopupRibbonGroupTool.key_Home.Clipboard". Without a tab, only the group key is
            // appended.
            if ( null != this.Tab )
                return DefaultPopupKeyPrefix + this.Tab.Key + "." + this.Key;

            return DefaultPopupKeyPrefix + this.Key;
        }
        #endregion GetPopupGroupKey

        #region GetRootPopupTool

        internal PopupRibbonGroupTool GetRootPopupTool( )
        {
            // Created once, and only for a group that is not a popup copy and has a manager.
            // Otherwise the current field, possibly null, is returned. The new tool is added to
            // the manager's root tools.
            if ( null == this.rootPopupGroupTool && null == this.owningPopupTool && null != this.ToolbarsManager )
            {
                string popupKey = this.GetPopupGroupKey( );

                this.rootPopupGroupTool = new PopupRibbonGroupTool( popupKey );
                this.rootPopupGroupTool.Initialize( this );
                this.ToolbarsManager.Tools.Add( this.rootPopupGroupTool );
            }

            return this.rootPopupGroupTool;
        }

        #endregion GetRootPopupTool

        #region GetCurrentToolLayout


        /// <summary>
        /// Depending on whether the group is collapsed or not or whether it is on
        /// a popup palette, returns the current group layout.
        /// </summary>
        /// <param name="onlyIfOpen">Specifies if only the available intances of the tools layout should be returned.</param>		
        internal RibbonGroupLayoutItem GetCurrentToolLayout( bool onlyIfOpen )
        {
            // A popup copy uses its popup tool's menu agent layout, a collapsed group uses its own
            // drop-down's layout, and an expanded group uses Layout. With onlyIfOpen, the first
            // two return null when the popup is neither open nor opening.
            if ( null != this.OwningPopupTool )
            {
                if ( onlyIfOpen && !this.OwningPopupTool.IsOpen && !this.OwningPopupTool.IsOpening )
                    return null;

                return ( (RibbonGroupMenuAgent)this.OwningPopupTool.MenuAgent ).GroupLayout;
            }

            if ( this.Layout.IsCollapsed )
            {
                if ( onlyIfOpen && !this.IsGroupPopupOpening && !this.IsGroupPopupOpen )
                    return null;

                return this.GroupMenuAgent.GroupLayout;
            }

            return this.Layout;
        }

        #endregion GetCurrentToolLayout

        #region GetToolsThatMatchMnemonic

        internal void GetToolsThatMatchMnemonic( char charCode, List<IProcessMnemonic> toolsForThisMnemonic )
        {
            foreach ( ToolBase tool in this.Tools )
            {
                // Every matching tool is appended; the caller's list is not cleared first.
                if ( tool.IsMnemonic( charCode ) )
                    toolsForThisMnemonic.Add( tool );
            }
        }
        #endregion GetToolsThatMatchMnemonic

        #region HideContainedControls

        internal void HideContainedControls( )
        {
            for ( int i = 0; i < this.Tools.Count; i++ )
            {
                ToolBase tool = this.Tools[i];
                ControlContainerTool container = tool as ControlContainerTool;

                // The control container may be the tool itself or, for a tool instance, its
                // underlying tool.
                if ( container == null && tool != null )
                    container = tool.UnderlyingTool as ControlContainerTool;

                // Releases the hosted control only when it is currently shown by this container
                // itself or by this tool instance, and leaves it alone when another instance shows
                // it.
                if ( container != null )
                {
                    // Is the tool this container is contained in or one of the instances
                    // of the tool?
                    // 
                    if ( container == container.ToolWithContainedControl
                        || container.ToolWithContainedControl == tool )
                        container.SetToolWithContainedControl( false, null );
                }
            }
        }
        #endregion HideContainedControls

        #region HookDialogBoxLauncherTool

        private void HookDialogBoxLauncherTool( )
        {
            // Only state button tools are subscribed, so that a Checked change can repaint the
            // launcher in OnSubObjectPropChanged.
            if ( this.dialogBoxLauncherTool is StateButtonTool )
                this.dialogBoxLauncherTool.SubObjectPropChanged += this.SubObjectPropChangeHandler;
        }
        #endregion // HookDialogBoxLauncherTool

        #region HookUnderlyingMdiGroup

        private void HookUnderlyingMdiGroup( )
        {
            if ( null == this.underlyingMdiGroup )
                return;

            // Borrows the MDI child's settings object, which that group's getter creates if
            // missing, and follows the child's property changes to mirror them.
            this.InternalSetSettings( this.underlyingMdiGroup.Settings );
            this.underlyingMdiGroup.SubObjectPropChanged += this.UnderlyingRibbonGroupPropChangedHandler;
        }
        #endregion // HookUnderlyingMdiGroup

        #region HookUpAllSubObjects

        internal void HookupAllSubObjects( )
        {
            // Goes through Tools, so an empty collection is created if none exists yet.
            this.Tools.HookUpTools( );
        }
        #endregion HookUpAllSubObjects

        #region HookUpDeserializedPopupGroup

        internal void HookUpDeserializedPopupGroup( PopupRibbonGroupTool popupTool )
        {
            // Reattaches a popup tool restored from a stream as this group's root popup tool
            // instead of creating a new one.
            this.rootPopupGroupTool = popupTool;
            popupTool.Initialize( this );
        }
        #endregion HookUpDeserializedPopupGroup

        #region Initialize

        internal void Initialize( )
        {
            // Does nothing until the group can reach a manager. OnAddedToCollection calls this
            // right after the parent collection is set.
            if ( null == this.ToolbarsManager )
                return;

            if ( null != this.tools )
            {
                this.tools.Initialize( this );
                this.tools.BumpVersion( );
            }

            if ( null != this.settings )
                this.settings.Initialize( this );
        }
        #endregion Initialize

        #region InitializeMdiMergeGroupFromChild

        internal void InitializeMdiMergeGroupFromChild( RibbonGroup group )
        {
            // Copies only non-default values from the child group straight into fields. Setters
            // are bypassed, so there is no validation, layout invalidation or notification.
            if ( null != group.caption )
                this.caption = group.caption;

            if ( !ToolbarsManagerUtilities.IsNullOrEmpty( group.dialogBoxLauncherKey ) )
                this.dialogBoxLauncherKey = group.dialogBoxLauncherKey;

            if ( DefaultLayoutAlignment != group.layoutAlignment )
                this.layoutAlignment = group.layoutAlignment;

            if ( DefaultLayoutDirection != group.layoutDirection )
                this.layoutDirection = group.layoutDirection;

            if ( null != group.keyTip )
                this.keyTip = group.keyTip;

            if ( DefaultPreferredToolSize != group.preferredToolSize )
                this.preferredToolSize = group.preferredToolSize;

            if ( group.ShouldSerializeTag( ) )
                this.Tag = group.Tag;

            if ( !group.visible )
                this.visible = group.visible;
        }
        #endregion // InitializeMdiMergeGroupFromChild

        #region InternalSetSettings

        private void InternalSetSettings( RibbonGroupSettings settings )
        {
            // Only the old object is unsubscribed; the new settings object is not subscribed here.
            if ( null != this.settings )
                this.settings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            this.settings = settings;
        }
        #endregion // InternalSetSettings

        #region InternalSetUnderlyingGroup

        internal void InternalSetUnderlyingGroup( RibbonGroup underlyingMdiChildGroup )
        {
            // Assigning the group that is already merged does nothing.
            if ( underlyingMdiChildGroup == this.underlyingMdiGroup )
                return;

            // A non-null group is accepted only when it belongs to the active MDI child manager.
            // Otherwise the current merge stays as it is.
            if ( null != underlyingMdiChildGroup )
            {
                // If the ribbon group instance contained in the group collection of the mdi child 
                // manager isn't being used by the child mdi manager (as indicated by its 
                // ribbon group collection null), then don't merge it.
                // 
                if ( underlyingMdiChildGroup.ToolbarsManager != this.ToolbarsManager.ActiveMdiChildManager )
                    return;
            }

            // The old group is unhooked before the new one is hooked, so at most one MDI group's
            // settings and change events are attached.
            this.UnhookUnderlyingMdiGroup( );

            this.underlyingMdiGroup = underlyingMdiChildGroup;

            this.HookUnderlyingMdiGroup( );
        }
        #endregion InternalSetUnderlyingGroup

        #region InvalidateElements

        internal void InvalidateElements( )
        {
            UIElement element = this.UIElement;
            // Repaints the group element. When collapsed, it also dirties the drop-down button's
            // children so they are rebuilt.
            if ( element != null )
                element.Invalidate( false );

            if ( this.Layout.IsCollapsed )
            {
                UltraToolbarsManager manager = this.ToolbarsManager;

                if ( manager != null )
                {
                    UIElement btnElem = manager.GetUIElement( typeof( RibbonGroupButtonUIElement ), this );
                    if ( btnElem != null )
                        btnElem.DirtyChildElements( );
                }
            }
        }
        #endregion InvalidateElements

        #region InvalidateDialogBoxLauncher

        internal void InvalidateDialogBoxLauncher( )
        {
            UIElement ge = this.UIElement;

            if ( null != ge )
            {
                UIElement dialogBoxLauncher = ge.GetDescendant( typeof( RibbonGroupDialogBoxLauncherUIElement ) );
                if ( null != dialogBoxLauncher )
                    dialogBoxLauncher.Invalidate( );
            }
        }

        #endregion // InvalidateDialogBoxLauncher

        #region InvalidateLayout

        internal void InvalidateLayout( )
        {
            // Invalidates the group layout and the tab's layout items, so the tab arranges its
            // groups again on the next pass.
            this.Layout.InvalidateLayout( true );

            RibbonTab tab = this.Tab;
            if ( null != tab )
                tab.Layout.InvalidateLayoutItems( );
        }

        /// <summary>
        /// Invalidates only the layout items of the group and of its tab, without calling
        /// InvalidateLayout on the group layout.
        /// </summary>
        internal void InvalidateLayoutItems( )
        {
            this.Layout.InvalidateLayoutItems( );

            RibbonTab tab = this.Tab;
            if ( null != tab )
                tab.Layout.InvalidateLayoutItems( );
        }
        #endregion InvalidateLayout

        #region IsInView

        internal bool IsInView( ToolBase tool )
        {
            // A copy whose popup tool is closed is not in view, nor is a collapsed group whose
            // drop-down is closed. In every other case the result is true.
            if ( null != this.OwningPopupTool && !this.OwningPopupTool.IsOpen )
                return false;

            // A collapsed group whose popup is closed reports false.
            if ( this.Layout.IsCollapsed && !this.GroupMenuAgent.IsOpen )
                return false;

            return true;
        }
        #endregion IsInView

        #region IsMnemonic

        internal bool IsMnemonic( char charCode )
        {
            // A group that is not on the selected visible tab or an open popup never matches.
            // Otherwise the caption's mnemonic character decides.
            if ( !this.IsVisibleResolved )
                return false;

            return Control.IsMnemonic( charCode, this.Caption );
        }
        #endregion IsMnemonic

        #region LayoutItems

        internal void LayoutItems( Rectangle rect, RibbonGroupUIElement element, ArrayList oldElements )
        {
            // While the group's drop-down is open or opening, items are arranged by the popup's
            // group layout instead of the in-tab layout.
            if ( this.IsGroupPopupOpen || this.IsGroupPopupOpening )
                this.GroupMenuAgent.GroupLayout.LayoutContainer( rect, element, oldElements );
            else
                this.Layout.LayoutContainer( rect, element, oldElements );
        }
        #endregion LayoutItems

        #region MergeMdiChildGroup

        internal void MergeMdiChildGroup( RibbonGroup childGroup )
        {
            // If the ribbon group instance contained in the group collection of the mdi child 
            // manager isn't being used by the child mdi manager (as indicated by its 
            // ribbon group collection null), then don't merge it.
            // 
            if ( childGroup.ToolbarsManager != this.ToolbarsManager.ActiveMdiChildManager )
                return;

            // Only a merge placeholder takes over the child group and its launcher key. Any group
            // merges the child's tools below.
            if ( this.IsMdiMergeGroup )
            {
                this.InternalSetUnderlyingGroup( childGroup );
                this.DialogBoxLauncherKey = childGroup.DialogBoxLauncherKey;
            }

            // Merging is skipped when neither group has tools, so no empty collection is created.
            if ( this.HasTools || childGroup.HasTools )
                this.Tools.MergeMdiChildTools( childGroup.Tools );

            // Set the merged dialog box launcher key.
            this.mergedDialogBoxLauncherKey = childGroup.dialogBoxLauncherKey;
            // The merged launcher key was just changed, and unhooking forces the next
            // DialogBoxLauncherTool read to resolve it.
            this.UnhookDialogBoxLauncherTool( );

            // When the child's group is in its quick access toolbar and this one is not, this
            // group is added and takes over the child's merge order.
            if ( childGroup.IsRootPopupGroupToolInQat && !this.IsRootPopupGroupToolInQat)
            {
                this.AddToQuickAccessToolbar( );
                this.rootPopupGroupTool.SharedProps.MergeOrder = childGroup.rootPopupGroupTool.SharedProps.MergeOrder;
            }
        }
        #endregion // MergeMdiChildGroup

        #region OnCustomizeModeBegin

        /// <summary>
        /// Customize mode begin and end both rebuild the group's layout items.
        /// </summary>
        internal void OnCustomizeModeBegin( )
        {
            this.Layout.InvalidateLayoutItems( );
        }
        #endregion OnCustomizeModeBegin

        #region OnCustomizeModeEnd

        internal void OnCustomizeModeEnd( )
        {
            this.Layout.InvalidateLayoutItems( );
        }
        #endregion OnCustomizeModeEnd

        #region OnGroupButtonClicked

        /// <summary>
        /// A click toggles the drop-down. An open popup is closed and the method returns. Otherwise
        /// the group is scrolled into view and then dropped down.
        /// </summary>
        internal void OnGroupButtonClicked( RibbonGroupButtonUIElement buttonElement )
        {
            // If the group popup is open, close it and return.
            // 
            if ( this.IsGroupPopupOpen )
            {
                this.GroupMenuAgent.CloseDropDown( false );
                return;
            }

            // The control element is captured before scrolling, so its children can be re-verified
            // afterwards and the drop-down uses a current button rectangle.
            ControlUIElementBase ctlElem = buttonElement.ControlElement;

            this.BringIntoView( );

            // Since the bring into view may scroll RibbonGroups (in the tab), verify all the child elements.
            // 
            ctlElem.VerifyChildElements( );

            UltraToolbarsManager manager = this.ToolbarsManager;
            // Here the starting split monitor action is DropDown, whereas DropDown() starts from
            // zero.
            SplitMonitorAction splitMonitorAction = SplitMonitorAction.DropDown;
            if ( manager != null )
                splitMonitorAction = ToolbarsManagerUtilities.ResolveSplitMonitorAction( manager.MultiMonitorDropDownBehavior, splitMonitorAction );

            this.DropDown( splitMonitorAction );
        }
        #endregion // OnGroupButtonClicked

        #region OnMnemonicPressed

        internal bool OnMnemonicPressed( )
        {
            this.DropDown( );

            // Reports success only if the drop-down is open or opening after the call. An expanded
            // group does not drop down, so it yields false unless its agent was already open.
            return this.IsGroupPopupOpen || this.IsGroupPopupOpening;
        }
        #endregion // OnMnemonicPressed

        #region OnUnderlyingRibbonGroupPropChanged

        private void OnUnderlyingRibbonGroupPropChanged( PropChangeInfo propChangeInfo )
        {
            // Ignored until the manager exists and is initialized, and for sources that are not
            // ribbon groups.
            if ( null == this.ToolbarsManager || !this.ToolbarsManager.Initialized )
                return;

            RibbonGroup group = propChangeInfo.Source as RibbonGroup;
            if ( null == group )
                return;

            if ( !( propChangeInfo.PropId is PropertyIds ) )
                return;

            // Mirrors six properties of the MDI child group through the public setters, so each
            // change is validated and notified here too. Other property ids, and ids that are not
            // PropertyIds, are ignored.
            switch ( (PropertyIds)propChangeInfo.PropId )
            {
                case PropertyIds.Caption:
                    this.Caption = group.Caption;
                    break;
                case PropertyIds.KeyTip:
                    this.KeyTip = group.KeyTip;
                    break;
                case PropertyIds.LayoutAlignment:
                    this.LayoutAlignment = group.LayoutAlignment;
                    break;
                case PropertyIds.LayoutDirection:
                    this.LayoutDirection = group.LayoutDirection;
                    break;
                case PropertyIds.PreferredToolSize:
                    this.PreferredToolSize = group.PreferredToolSize;
                    break;
                case PropertyIds.Visible:
                    this.Visible = group.Visible;
                    break;
            }
        }
        #endregion // OnUnderlyingRibbonGroupPropChanged

        #region RemoveRootPopupGroupTool

        internal void RemoveRootPopupGroupTool( bool onlyIfNotInQat )
        {
            if ( null != this.rootPopupGroupTool )
            {
                // The reference is always dropped. The tool is removed from the manager only when
                // onlyIfNotInQat is false or the tool is not in the quick access toolbar.
                if ( !onlyIfNotInQat || !this.IsRootPopupGroupToolInQat)
                    this.ToolbarsManager.Tools.Remove( this.rootPopupGroupTool );

                this.rootPopupGroupTool = null;
            }
        }
        #endregion // RemoveRootPopupGroupTool

        #region OnMdiParentManagerDetached

        internal void OnMdiParentManagerDetached( )
        {
            this.ClearCachedMdiInfo( );
        }

        private void ClearCachedMdiInfo( )
        {
            // Forces AttachedParentMdiGroup to search the parent tab again on its next read.
            this.cachedAttachedParentMdiGroup = null;
        }
        #endregion // OnMdiParentManagerDetached

        #region OnTabKeyChanged

        internal void OnTabKeyChanged( )
        {
            // The popup key includes the tab key, so renaming the tab renames the popup tool.
            this.SynchronizePopupGroupToolKey( );
        }
        #endregion OnTabKeyChanged

        #region PreventMouseInputNotification

        internal bool PreventMouseInputNotification( UIElementInputType inputType )
        {
            switch ( inputType )
            {
                case UIElementInputType.MouseEnter:
                case UIElementInputType.MouseLeave:
                case UIElementInputType.MouseMove:
                    {
                        Ribbon ribbon = this.Ribbon;

                        // Mouse enter, leave and move are suppressed at run time while transitions
                        // are enabled, no resize is in progress and the ribbon refuses hot
                        // tracking for this group. Other input types always pass.
                        if ( !ribbon.IsDesignMode &&
                            ribbon.AreTransitionsEnabled &&
                            !this.ToolbarsManager.IsInResize &&
                            !ribbon.CanHotTrack( this )
                            )
                            return true;

                        break;
                    }
            }

            return false;
        }
        #endregion // PreventMouseInputNotification

        #region ResolveAppearance

        /// <summary>
        /// Each of the three resolvers does nothing without a ribbon, leaving the caller's
        /// appearance data and flags untouched.
        /// </summary>
        internal void ResolveAppearance( ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps )
        {
            Ribbon ribbon = this.Ribbon;

            if ( ribbon != null )
                ribbon.ResolveGroupAppearance( this, ref appearance, ref requestedProps );
        }
        #endregion ResolveAppearance

        #region ResolveButtonAppearance

        internal void ResolveButtonAppearance( UIElementButtonState state, ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps )
        {
            Ribbon ribbon = this.Ribbon;

            if ( ribbon != null )
                ribbon.ResolveGroupButtonAppearance( this, state, ref appearance, ref requestedProps );
        }
        #endregion ResolveButtonAppearance

        #region ResolveCaptionAppearance

        internal void ResolveCaptionAppearance( ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps )
        {
            Ribbon ribbon = this.Ribbon;

            if ( ribbon != null )
                ribbon.ResolveGroupCaptionAppearance( this, ref appearance, ref requestedProps );
        }
        #endregion ResolveCaptionAppearance

        #region SetDialogBoxLauncherForceMouseOver

        internal void SetDialogBoxLauncherForceMouseOver( bool forceMouseOver )
        {
            UIElement ge = this.UIElement;

            if ( null != ge )
            {
                RibbonGroupDialogBoxLauncherUIElement dialogBoxLauncherElement =
                    ge.GetDescendant( typeof( RibbonGroupDialogBoxLauncherUIElement ) ) as RibbonGroupDialogBoxLauncherUIElement;

                if ( null != dialogBoxLauncherElement )
                    dialogBoxLauncherElement.ForceMouseOver = forceMouseOver;
            }
        }
        #endregion // SetDialogBoxLauncherForceMouseOver

        #region SetDropDownButtonForceMouseOver

        internal void SetDropDownButtonForceMouseOver( bool forceMouseOver )
        {
            RibbonGroupButtonUIElement buttonElement = this.DropDownButtonUIElement as RibbonGroupButtonUIElement;

            if ( null != buttonElement )
                buttonElement.ForceMouseOver = forceMouseOver;
        }
        #endregion SetDropDownButtonForceMouseOver

        #region SetNestedItemWithFocus

        internal void SetNestedItemWithFocus( RibbonItem newItemWithFocus, bool bringIntoView )
        {
            // For a collapsed group, the drop-down is opened if needed, the item inside it gets
            // focus, and the tab focuses the drop-down button. For a popup copy, its popup tool is
            // opened and the item is focused there. Otherwise the tab handles focus directly.
            if ( this.Layout.IsCollapsed )
            {
                if ( bringIntoView && !this.IsGroupPopupOpen )
                {
                    this.BringIntoView( );
                    this.DropDown( );

                    // If the drop-down could not open, focus goes to the collapsed button on the
                    // tab and the request ends.
                    if ( !this.IsGroupPopupOpen )
                    {
                        this.Tab.SetNestedItemWithFocus( new RibbonItem( RibbonItemType.RibbonGroupDropDownButton, this ), bringIntoView );
                        return;
                    }
                }

                if ( this.IsGroupPopupOpen )
                    this.GroupMenuAgent.ItemWithFocus = newItemWithFocus;

                this.Tab.SetNestedItemWithFocus(new RibbonItem(RibbonItemType.RibbonGroupDropDownButton, this), bringIntoView);
            }
            else if ( null != this.OwningPopupTool )
            {
                RibbonGroupMenuAgent agent = this.OwningPopupTool.MenuAgent as RibbonGroupMenuAgent;
                if ( bringIntoView && !agent.IsOpen )
                {
                    this.OwningPopupTool.BringIntoView( );
                    this.OwningPopupTool.DropDown( );

                    // accessing the property may cause it to update
                    bool isOpen = agent.IsOpen;
                }

                agent.ItemWithFocus = newItemWithFocus;
            }
            else
            {
                this.Tab.SetNestedItemWithFocus( newItemWithFocus, bringIntoView );
            }
        }
        #endregion SetNestedItemWithFocus

        #region SynchronizePopupGroupToolKey

        private void SynchronizePopupGroupToolKey( )
        {
            if ( null != this.rootPopupGroupTool )
                this.rootPopupGroupTool.Key = this.GetPopupGroupKey( );
        }
        #endregion // SynchronizePopupGroupToolKey

        #region UnhookDialogBoxLauncherTool

        private void UnhookDialogBoxLauncherTool( )
        {
            // Unsubscribes a state button launcher. Then, in design mode or without a ribbon, it
            // writes the tool's current key back into the key field before the reference is
            // dropped.
            if ( this.dialogBoxLauncherTool is StateButtonTool )
                this.dialogBoxLauncherTool.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            if ( null == this.Ribbon || this.Ribbon.IsDesignMode )
            {
                if ( null != this.dialogBoxLauncherTool )
                    this.dialogBoxLauncherKey = this.dialogBoxLauncherTool.Key;
            }

            this.dialogBoxLauncherTool = null;
            // int.MinValue makes the next DialogBoxLauncherTool read see a version mismatch and
            // search again.
            this.lastDialogBoxLauncherVersion = int.MinValue;
        }
        #endregion // UnhookDialogBoxLauncherTool

        #region UnhookUnderlyingMdiGroup

        private void UnhookUnderlyingMdiGroup( )
        {
            if ( null == this.underlyingMdiGroup )
                return;

            // Dropping the borrowed settings leaves this group with none, and the next Settings
            // read creates a fresh object owned by this group.
            this.InternalSetSettings( null );
            this.underlyingMdiGroup.SubObjectPropChanged -= this.UnderlyingRibbonGroupPropChangedHandler;
            this.underlyingMdiGroup = null;
        }
        #endregion // UnhookUnderlyingMdiGroup

        #region VerifyCanBeModified

        internal void VerifyCanBeModified( )
        {
            // Changes are refused only for inherited groups in design mode, as decided by
            // CanBeModified.
            if ( !this.CanBeModified )
                throw new NotSupportedException( SR.GetString("LE_V2_Exception_113") );
        }
        #endregion VerifyCanBeModified

        #endregion // Private/Internal Methods

        #region Resolved

        #region LargeRibbonButtonTextInfo

        private ToolBase.LargeRibbonButtonTextInfoCache largeRibbonButtonTextInfo;

        internal ToolBase.LargeRibbonButtonTextInfoCache LargeRibbonButtonTextInfo
        {
            get { return this.largeRibbonButtonTextInfo; }
            set { this.largeRibbonButtonTextInfo = value; }
        }
        #endregion // LargeRibbonButtonTextInfo

        #region Layout

        internal RibbonGroupLayoutItem Layout
        {
            get
            {
                // Created on first use. IsCollapsed checks, layout passes and invalidation all go
                // through it, so reading them creates the layout item.
                if ( null == this.layout )
                    this.layout = new RibbonGroupLayoutItem( this );

                return this.layout;
            }
        }
        #endregion // Layout

        #region CaptionSize

        internal Size CaptionSize
        {
            get { return this.CalculateCaptionSize( false ); }
        }
        #endregion // CaptionSize

        #region DialogBoxLauncherKeyResolved

        // Resolves the merged dialog box launcher key.
        // 
        internal string DialogBoxLauncherKeyResolved
        {
            get
            {
                // The merged key wins when non-empty. E.g. own key "Options" with merged key
                // "ChildOptions" resolves to "ChildOptions", while a null or empty merged key
                // resolves to "Options".
                if ( null == this.mergedDialogBoxLauncherKey || this.mergedDialogBoxLauncherKey.Length == 0 )
                    return this.dialogBoxLauncherKey;

                return this.mergedDialogBoxLauncherKey;
            }
        }
        #endregion // DialogBoxLauncherKeyResolved

        #region MergeOrderResolved

        internal int MergeOrderResolved
        {
            get
            {
                RibbonGroup tmpGroup = this.UnderlyingMdiGroup;
                // A merged group sorts by the MDI child group's merge order instead of its own.
                return null != tmpGroup ? tmpGroup.MergeOrder : this.MergeOrder;
            }
        }
        #endregion MergeOrderResolved

        #region GroupMenuAgent

        internal RibbonGroupMenuAgent GroupMenuAgent
        {
            get
            {
                // Created on demand. IsGroupPopupOpen and IsGroupPopupOpening read the field
                // instead, so those checks do not create an agent.
                if ( null == this.groupMenuAgent )
                    this.groupMenuAgent = new RibbonGroupMenuAgent( this );

                return this.groupMenuAgent;
            }
        }
        #endregion // GroupMenuAgent

        #region NonAutogenerateMergeToolKeys

        // Keys of the MdiMergePlaceholderTool tools removed from the group while
        // the ribbon is being customized.
        // 
        internal List<string> NonAutogenerateMergeToolKeys
        {
            get
            {
                if ( null == this.nonAutogenerateMergeToolKeys )
                    this.nonAutogenerateMergeToolKeys = new List<string>( );

                return this.nonAutogenerateMergeToolKeys;
            }
        }

        internal bool HasNonAutogenerateMergeToolKeys
        {
            get
            {
                // Checks the field, so asking never allocates the list.
                return null != this.nonAutogenerateMergeToolKeys && this.nonAutogenerateMergeToolKeys.Count > 0;
            }
        }
        #endregion // NonAutogenerateMergeToolKeys

        #region RibbonCustomizationMergedGroupKey

        // Ribbon customization related. Specifies the key of the parent mdi ribbon group
        // into which this ribbon group will be merged.
        // 
        private string ribbonCustomizationMergedGroupKey = null;

        internal string RibbonCustomizationMergedGroupKey
        {
            get { return this.ribbonCustomizationMergedGroupKey; }
        }

        internal bool ShouldSerializeRibbonCustomizationMergedGroupKey( )
        {
            return !string.IsNullOrEmpty( this.RibbonCustomizationMergedGroupKey );
        }

        #endregion // RibbonCustomizationMergedGroupKey

        #region RibbonCustomizationMergedTabKey

        // Ribbon customization related. Specifies the key of the parent mdi ribbon tab
        // that contains the group into which this ribbon group will be merged.
        // 
        private string ribbonCustomizationMergedTabKey = null;

        internal string RibbonCustomizationMergedTabKey
        {
            get { return this.ribbonCustomizationMergedTabKey; }
        }

        internal bool ShouldSerializeRibbonCustomizationMergedTabKey( )
        {
            return !string.IsNullOrEmpty( this.RibbonCustomizationMergedTabKey );
        }

        #endregion // RibbonCustomizationMergedTabKey

        #region RibbonCustomizedStockImage/Image

        internal object RibbonCustomizedStockCaptionImage
        {
            get { return this.ribbonCustomizedStockCaptionImage; }
        }

        internal bool ShouldSerializeRibbonCustomizedStockCaptionImage( )
        {
            return null != this.RibbonCustomizedStockCaptionImage;
        }

        internal object RibbonCustomizedStockCollapsedImage
        {
            get { return this.ribbonCustomizedStockCollapsedImage; }
        }

        internal bool ShouldSerializeRibbonCustomizedStockCollapsedImage( )
        {
            return null != this.RibbonCustomizedStockCollapsedImage;
        }
        #endregion // RibbonCustomizedStockImage/Image

        #region Toolbars Manager

		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
                // A popup copy uses its popup tool's manager. Otherwise the ribbon's manager is
                // used, and failing that the root popup tool's manager.
                if ( this.OwningPopupTool != null )
                {
                    return this.OwningPopupTool.ToolbarsManagerInControl;
                }
                else
                {
					Ribbon ribbon = this.Ribbon;

					if ( ribbon != null )
						return ribbon.ToolbarsManager;

                    if (this.rootPopupGroupTool != null)
                        return this.rootPopupGroupTool.ToolbarsManager;

                    return null;
                }
			}
		}
        #endregion Toolbars Manager

        #region UIRole

        internal UIRole UIRole
        {
            get
            {
                 UltraToolbarsManager manager = this.ToolbarsManager;

                if (null == manager)
                    return null;

                // Collapsed groups are styled with the drop-down role, expanded groups with the
                // group role. Without a manager, no role is returned.
                if (this.Layout.IsCollapsed)
                    return StyleUtils.GetRole(manager, StyleUtils.Role.RibbonGroupDropDown);
                else
                    return StyleUtils.GetRole(manager, StyleUtils.Role.RibbonGroup);
            }
        }
        #endregion UIRole

        #region UIRoleCaption
        internal UIRole UIRoleCaption
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;

                if (null == manager)
                    return null;

                return StyleUtils.GetRole(manager, StyleUtils.Role.RibbonGroupCaption);
            }
        }
        #endregion UIRoleCaption

        #region UIRoleCollapsed
        internal UIRole UIRoleCollapsed
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;

                if (null == manager)
                    return null;

                return StyleUtils.GetRole(manager, StyleUtils.Role.RibbonGroupCollapsed);
            }
        }
        #endregion UIRoleCollapsed

        #region UnderlyingRibbonGroupPropChangedHandler

        protected internal SubObjectPropChangeEventHandler UnderlyingRibbonGroupPropChangedHandler
        {
            get
            {
                if ( null == this.underlyingRibbonGroupPropChangedHandler )
                    this.underlyingRibbonGroupPropChangedHandler = new SubObjectPropChangeEventHandler( this.OnUnderlyingRibbonGroupPropChanged );

                return this.underlyingRibbonGroupPropChangedHandler;
            }
        }
        #endregion // UnderlyingRibbonGroupPropChangedHandler

        #region VisibleResolved

        internal bool VisibleResolved
        {
            get
            {
                Ribbon ribbon = this.Ribbon;

                // Show all groups when customizing.
                // 
                if ( null != ribbon && ribbon.Customizing && ribbon.IsDesignMode )
                    return true;

                // Popup copies follow their source group. The order matters: design-time
                // customizing shows everything, then a merge placeholder without a merged child is
                // hidden, and only then does Visible apply.
                if ( null != this.UnderlyingGroup )
                    return this.UnderlyingGroup.VisibleResolved;

                // If a group is going to be merged into a child mdi manager's ribbon group, then 
                // make it invisible.
                // 
                if ( this.IsHiddenByMdiMerge )
                    return false;

                return this.Visible;
            }
        }
        #endregion VisibleResolved

        #region IsVisibleResolved

        internal bool IsVisibleResolved
        {
            get
            {
                // Reports whether the group can be seen now. A popup copy needs its popup tool
                // visible and open. A tab group needs a ribbon, and its tab must be visible and
                // selected. The group's own Visible flag is not part of this test.
                if (this.OwningPopupTool != null)
                {
                    // Only return true if the containing popup tool is open.
                    // 
                    return this.OwningPopupTool.VisibleResolved && this.OwningPopupTool.IsOpen;
                }

                RibbonTab tab = this.Tab;
                Ribbon ribbon = null != tab ? tab.Ribbon : null;
                if (null != ribbon && tab.VisibleResolved && ribbon.SelectedTab == tab)
                {
                    return true;
                }
                return false;
            }
        }
        #endregion IsVisibleResolved

        #region IsDialogBoxLauncherIsVisible

        internal bool IsDialogBoxLauncherVisible
        {
            get
            {
                // Visibility needs a resolved launcher tool that is resolved visible. Activation
                // further below also needs that tool to be enabled.
                return null != this.DialogBoxLauncherTool && this.DialogBoxLauncherTool.VisibleResolved;
            }
        }
        #endregion IsDialogBoxLauncherIsVisible

        #region IsDialogBoxLauncherActivatable

        internal bool IsDialogBoxLauncherActivatable
        {
            get
            {
                return this.IsDialogBoxLauncherVisible && this.DialogBoxLauncherTool.EnabledResolved;
            }
        }
        #endregion IsDialogBoxLauncherActivatable

        #region IsGroupPopupOpen

        internal bool IsGroupPopupOpen
        {
            get
            {
                return null != this.groupMenuAgent && this.groupMenuAgent.IsOpen;
            }
        }
        #endregion IsGroupPopupOpen

        #region IsGroupPopupOpening

        internal bool IsGroupPopupOpening
        {
            get
            {
                return null != this.groupMenuAgent && this.groupMenuAgent.IsOpening;
            }
        }
        #endregion IsGroupPopupOpening

        #region IsHotTrackResolved

        internal bool IsHotTrackResolved { get { return this.isHotTracked && this.CanHotTrack; } }
        #endregion IsHotTrackResolved

        #region CanHotTrack

        internal bool CanHotTrack
        {
            // Hot tracking needs a ribbon with a manager, no gesture in progress, and the ribbon's
            // consent for this group. IsHotTrackResolved combines this with the hot-tracked flag.
            get { UltraToolbarsManager manager = this.Ribbon != null ? this.Ribbon.ToolbarsManager : null; return manager != null && !manager.GestureInProgress && this.Ribbon.CanHotTrack(this); }
        }
        #endregion CanHotTrack

        #region IsRootPopupGroupToolInQat

        internal bool IsRootPopupGroupToolInQat
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;
                if ( null != manager )
                {
                    // First checks the quick access toolbar's uncustomized key list using the
                    // computed popup key, which works before the root popup tool is created. Then
                    // it checks whether the existing tool's key is in the toolbar.
                    ToolsCollectionBase qatTools = manager.Ribbon.QuickAccessToolbar.Tools;

                    if ( qatTools.IsKeyInUnCustomizedList( this.GetPopupGroupKey( ) ) )
                        return true;

                    // Also check for the root popup tool itself.
                    // 
                    if ( null != this.rootPopupGroupTool && qatTools.Exists( this.rootPopupGroupTool.Key ) )
                        return true;
                }

                return false;
            }
        }
        #endregion // IsRootPopupGroupToolInQat


        #region IsHotTracked

        internal bool IsHotTracked
        {
            get { return this.isHotTracked; }

            set { this.isHotTracked = value; }
        }
        #endregion IsHotTracked

        #region DialogBoxLauncherTool


        internal ButtonTool DialogBoxLauncherTool
        {
            get
            {
                // Popup copies use the source group's launcher.
                if ( null != this.UnderlyingGroup )
                    return this.UnderlyingGroup.DialogBoxLauncherTool;

                // Update the dialog box launcher tool if the tool collection has been
                // modified.
                // 
                Ribbon ribbon = this.Ribbon;
                if ( null != ribbon )
                {
                    string key = this.DialogBoxLauncherKeyResolved;
                    // A key equal to the merged launcher key is looked up among the manager's
                    // merged tools, and any other key among its root tools.
                    ToolsCollectionBase toolsCollection = key == this.mergedDialogBoxLauncherKey
                        ? ribbon.ToolbarsManager.MergedTools : ribbon.ToolbarsManager.Tools;

                    // The lookup is repeated only when the collection's version has changed since
                    // the last check. The cached tool is replaced only when it is missing, has
                    // another key or belongs to another manager.
                    if ( this.lastDialogBoxLauncherVersion != toolsCollection.Version )
                    {
                        if (this.dialogBoxLauncherTool == null || key != this.dialogBoxLauncherTool.Key || this.dialogBoxLauncherTool.ToolbarsManager != ribbon.ToolbarsManager)
                        {
                            // A key that is not found leaves the previous tool in place, and the
                            // version is still recorded.
                            int index = toolsCollection.IndexOf(key);
                            if (index >= 0)
                            {
                                this.UnhookDialogBoxLauncherTool();

                                ToolBase dbl = toolsCollection[index];
                                // An instance's underlying ButtonTool is preferred. The instance
                                // itself is used only when its underlying tool is not a
                                // ButtonTool.
                                this.dialogBoxLauncherTool = dbl.UnderlyingTool as ButtonTool;
                                if (null == this.dialogBoxLauncherTool)
                                    this.dialogBoxLauncherTool = dbl as ButtonTool;

                                // A root tool hidden by MDI merge is dropped and its key becomes
                                // the merged key. The recursive call then resolves the same key
                                // against the merged tools, and the version reset by the unhook
                                // above forces that search, e.g. own key "Options" is hidden in
                                // the root tools, so "Options" is searched for again in
                                // MergedTools.
                                if (toolsCollection is RootToolsCollection
                                    && null != this.dialogBoxLauncherTool && this.dialogBoxLauncherTool.IsHiddenByMdiMerge)
                                {
                                    this.dialogBoxLauncherTool = null;
                                    this.mergedDialogBoxLauncherKey = this.dialogBoxLauncherKey;
                                    return this.DialogBoxLauncherTool;
                                }

                                this.HookDialogBoxLauncherTool();
                            }
                        }

                        this.lastDialogBoxLauncherVersion = toolsCollection.Version;
                    }
                }

                return this.dialogBoxLauncherTool;
            }
        }
        #endregion DialogBoxLauncherTool

        #region AreTransitionsEnabled

        internal bool AreTransitionsEnabled
        {
            get
            {
                Ribbon ribbon = this.Ribbon;
                return null != ribbon && ribbon.AreTransitionsEnabled;
            }
        }
        #endregion // AreTransitionsEnabled

        #region AreToolTransitionsEnabled
        internal bool AreToolTransitionsEnabled
        {
            get
            {
                Ribbon ribbon = this.Ribbon;

                // Tool transitions need the RibbonTools bit set in the manager's resolved
                // transition areas.
                return null != ribbon &&
                    null != ribbon.ToolbarsManager &&
                    0 != ( ribbon.ToolbarsManager.TransitionAreasResolved & ToolbarTransitionAreas.RibbonTools );
            }
        }
        #endregion // AreToolTransitionsEnabled
        #region CanBeModified

        internal bool CanBeModified
        {
            get
            {
                // The group can be modified unless all three hold: it is inherited, it is attached
                // to a manager, and that manager is in design mode.
                return !this.inherited || null == this.ToolbarsManager || !this.ToolbarsManager.IsDesignMode;
            }
        }
        #endregion CanBeModified
        #region ImageList

        internal System.Windows.Forms.ImageList ImageList
        {
            get
            {
                Ribbon ribbon = this.Ribbon;
                return null != ribbon ? ribbon.ImageList : null;
            }
        }
        #endregion ImageList

        #region Index

        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        internal int Index
        {
            get
            {
                if ( null != this.parentCollection )
                {
                    // The cached index is reused while it still points at this group; otherwise it
                    // is recomputed with IndexOf. E.g. after an earlier group is removed, the
                    // stale index 3 now holds another group, so the search returns 2.
                    if ( this.index < 0 || this.index >= this.parentCollection.Count || this.parentCollection[this.index] != this )
                        this.index = this.parentCollection.IndexOf( this );
                }
                else
                    this.index = -1;

                return this.index;
            }
        }
        #endregion Index

        #region Inherited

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
        #endregion Inherited

        #region IsMdiMergeGroup

        internal bool IsMdiMergeGroup
        {
            get { return this.isMdiMergeGroup; }
        }
        #endregion IsMdiMergeGroup

        #region IsHiddenByMdiMerge

        /// <summary>
        /// If this ribbon group is going to act as a placeholder for a corresponding ribbon group on the parent mdi
        /// manager's ribbon, then this property returns true.
        /// </summary>
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool IsHiddenByMdiMerge
        {
            get
            {
                // A merge placeholder stays hidden until InternalSetUnderlyingGroup attaches an
                // MDI child group.
                if ( this.isMdiMergeGroup && null == this.underlyingMdiGroup )
                    return true;

                return false;
            }
        }
        #endregion // IsHiddenByMdiMerge

        #region HotkeyPrefix

        internal System.Drawing.Text.HotkeyPrefix HotkeyPrefix
        {
            // Hotkey underlines are shown only while the group is collapsed and hidden otherwise.
            get { return this.Layout.IsCollapsed ? System.Drawing.Text.HotkeyPrefix.Show : System.Drawing.Text.HotkeyPrefix.Hide; }
        }
        #endregion HotkeyPrefix

        #endregion // Resolved

        #region Base Class Overrides

        #region OnAddedToCollection

        /// <summary>
        /// Called when the object is added to a collection.
        /// </summary>
        protected override void OnAddedToCollection( KeyedSubObjectsCollectionBase primaryCollection )
        {
            // Only a RibbonGroupCollection adopts the group. Any other collection skips the base
            // call, the parent link and initialization entirely.
            RibbonGroupCollection groups = primaryCollection as RibbonGroupCollection;

            if ( null != groups )
            {
                base.OnAddedToCollection( primaryCollection );
                this.parentCollection = groups;
                this.Initialize( );
            }
        }
        #endregion // OnAddedToCollection

        #region OnDispose

        /// <summary>
        /// Called when the object is disposed.
        /// </summary>
        protected override void OnDispose( )
        {
            // Handlers are removed before each owned sub-object is disposed, so nothing raised
            // during its disposal reaches this group.
            if ( null != this.tools )
            {
                this.tools.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.tools.Dispose( );
            }

            if ( this.HasSettings )
            {
                this.settings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.settings.Dispose( );
            }

            // The launcher and root popup tool are released before the references below are
            // cleared, because both steps reach the ribbon and manager through the parent
            // collection.
            this.UnhookDialogBoxLauncherTool( );
            this.RemoveRootPopupGroupTool( false );

            if ( null != this.groupMenuAgent )
            {
                this.groupMenuAgent.Dispose( );
                this.groupMenuAgent = null;
            }

            this.parentCollection = null;
            this.settingsResolved = null;
            this.underlyingGroup = null;
            this.owningPopupTool = null;
            this.underlyingMdiGroup = null;

            if ( null != this.notificationBadgeSettings )
            {
                this.notificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.notificationBadgeSettings.Dispose( );
            }

            base.OnDispose( );
        }
        #endregion // OnDispose

        #region OnRemovedFromCollection

        /// <summary>
        /// Called when the object is removed from a collection.
        /// </summary>
        protected override void OnRemovedFromCollection( KeyedSubObjectsCollectionBase primaryCollection )
        {
            // Removal from any collection other than the parent leaves the parent link and the
            // popup tool untouched.
            if ( primaryCollection == this.parentCollection )
            {
                this.parentCollection = null;
                this.UnhookDialogBoxLauncherTool( );
                this.RemoveRootPopupGroupTool( false );
            }

            base.OnRemovedFromCollection( primaryCollection );
        }
        #endregion // OnRemovedFromCollection

        #region OnSubObjectPropChanged

        /// <summary>
        /// Called when a property of a sub object has changed.
        /// </summary>
        protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
        {
            // Changes from the launcher tool are handled here and not passed upward. Only a
            // Checked change acts, by rebuilding the group element's children.
            if ( propChange.Source == this.dialogBoxLauncherTool )
            {
                if ( PropertyIds.Checked.Equals( propChange.PropId ) )
                {
                    UIElement element = this.UIElement;
                    if ( null != element )
                        element.DirtyChildElements( true );
                }

                return;
            }

            // The original trigger of a bubbled change chain decides whether layout items must be
            // rebuilt; tool collection and CanCollapse changes do.
            PropChangeInfo trigger = propChange.FindTrigger( null );
            if ( trigger.PropId is PropertyIds )
            {
                PropertyIds triggerId = (PropertyIds)trigger.PropId;
                if ( triggerId == PropertyIds.Tools || triggerId == PropertyIds.CanCollapse )
                    this.InvalidateLayoutItems( );
            }

            PropertyIds propId;
            // The direct source selects the id reported upward. Unknown sources are reported as -1
            // cast to PropertyIds, with the original change attached.
            if ( propChange.Source == this.tools )
                propId = PropertyIds.Tools;
            else if ( propChange.Source == this.settings )
                propId = PropertyIds.Settings;
            else if ( propChange.Source == this.notificationBadgeSettings )
                propId = PropertyIds.NotificationBadgeSettings;
            else
                propId = (PropertyIds)( -1 );

            this.NotifyPropChange( propId, propChange );
        }
        #endregion // OnSubObjectPropChanged

        #endregion // Base Class Overrides

        #region IToolsCollectionOwner

        UltraToolbarsManager IToolsCollectionOwner.ToolbarsManager
        {
            get
            {
                Ribbon ribbon = this.Ribbon;
                return null != ribbon ? ribbon.ToolbarsManager : null;
            }
        }

        object IToolsCollectionOwner.Object
        {
            get { return this; }
        }

        bool IToolsCollectionOwner.CollectionIsReadOnly( ToolsCollectionBase toolsCollection )
        {
            return false;
        }

        /// <summary>
        /// Duplicate keys are always allowed and added tools are cloned, so each entry in the
        /// collection is its own instance even when keys repeat.
        /// </summary>
        AllowDuplicates IToolsCollectionOwner.AllowDuplicateKeysInCollection( ToolsCollectionBase toolsCollection )
        {
            return AllowDuplicates.Always;
        }

        bool IToolsCollectionOwner.AllowEmptyKeysInCollection( ToolsCollectionBase toolsCollection )
        {
            return false;
        }

        bool IToolsCollectionOwner.CloneToolsWhenAddedToCollection( ToolsCollectionBase toolsCollection )
        {
            return true;
        }

        void IToolsCollectionOwner.OnToolAddedToCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
        {
            // Adding a tool invalidates layout items. During ribbon customization the merge tool
            // positions are cached again, and re-adding a placeholder tool removes its key from
            // the removed-keys list.
            this.InvalidateLayoutItems( );

            if ( null != this.ToolbarsManager && this.ToolbarsManager.RibbonCustomizationInProgress )
                this.Tools.CacheMdiMergeToolsPositionsAndOccurrences( this.Tools.CloneIntoList( ), true );

            if ( tool is MdiMergePlaceholderTool && this.NonAutogenerateMergeToolKeys.Contains( tool.Key ) )
                this.NonAutogenerateMergeToolKeys.Remove( tool.Key );
        }

        void IToolsCollectionOwner.OnBeforeToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
        {
        }

        void IToolsCollectionOwner.OnToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
        {
            // The removed tool's current size is cleared before layout is invalidated. During
            // customization a removed placeholder's key is recorded once, with no duplicates.
            tool.SetCurrentToolSize( null );
            this.InvalidateLayoutItems( );

            if ( null != this.ToolbarsManager && this.ToolbarsManager.RibbonCustomizationInProgress )
            {
                this.Tools.CacheMdiMergeToolsPositionsAndOccurrences( this.Tools.CloneIntoList( ), true );

                if ( tool is MdiMergePlaceholderTool && !this.NonAutogenerateMergeToolKeys.Contains( tool.Key ) )
                    this.NonAutogenerateMergeToolKeys.Add( tool.Key );
            }
        }

        bool IToolsCollectionOwner.CanAddTool( ToolBase tool, ToolsCollectionBase toolsCollection )
        {
            return null != tool;
        }
        #endregion // IToolsCollectionOwner

        #region IKeyTipProvider

        bool IKeyTipProvider.Activate( )
        {
            // Activation counts as successful only if the drop-down opened; the group then acts as
            // the container for its tools' keytips.
            this.DropDown( );
            return this.GroupMenuAgent.IsOpen;
        }

        ContentAlignment IKeyTipProvider.Alignment
        {
            get { return ContentAlignment.MiddleCenter; }
        }

        string IKeyTipProvider.AutoGeneratePrefix
        {
            get { return SR.GetString( "RibbonGroupAutoGeneratePrefix" ); }
        }

        string IKeyTipProvider.Caption
        {
            get { return this.Caption; }
        }

        bool IKeyTipProvider.DeactivateParentContainersOnActivate
        {
            get { return true; }
        }

        bool IKeyTipProvider.Equals( IKeyTipProvider provider )
        {
            return (object)this == provider;
        }

        IKeyTipContainer IKeyTipProvider.GetContainer( )
        {
            return this;
        }

        bool IKeyTipProvider.IsEnabled
        {
            get { return true; }
        }

        bool IKeyTipProvider.IsVisible
        {
            // The keytip is shown only when the drop-down button element exists.
            get { return null != this.DropDownButtonUIElement; }
        }

        string IKeyTipProvider.KeyTipValue
        {
            get { return this.KeyTip; }
        }

        Point IKeyTipProvider.Location
        {
            get
            {
                UIElement buttonElement = this.DropDownButtonUIElement;

                if ( null == buttonElement )
                    return Point.Empty;

                Rectangle rect = buttonElement.Control.RectangleToScreen( buttonElement.Rect );
                // Centered horizontally on the button and placed on keytip row 3, below the group.
                // E.g. a button spanning x 200 to 260 gives x = 230.
                return new Point( ( rect.Left + rect.Right ) / 2, this.GetKeyTipCenterLine( 3 ) );
            }
        }

        char IKeyTipProvider.Mnemonic
        {
            get { return Infragistics.Win.Utilities.GetFirstMnemonicChar( ( (IKeyTipProvider)this ).Caption ); }
        }

        Control IKeyTipProvider.OwningControl
        {
            get
            {
                Ribbon ribbon = this.Ribbon;

                if ( null == ribbon )
                    return null;

                // While an auto-hide ribbon's popup is open, keytips are owned by that popup's
                // dock area rather than by the ribbon container.
                if ( ribbon.DisplayModeResolved == RibbonDisplayMode.AutoHide && ribbon.IsAutoHidePopupOpen )
                    return ribbon.AutoHideMenuAgent.DockArea;

                return ribbon.RibbonContainer;
            }
        }
        #endregion // IKeyTipProvider

        #region IKeyTipContainer

        void IKeyTipContainer.Deactivate( )
        {
            // Leaving the group's keytip scope closes its popups and puts focus back on its
            // drop-down button.
            this.CloseAllPopups( );
            this.Tab.SetNestedItemWithFocus( new RibbonItem( RibbonItemType.RibbonGroupDropDownButton, this ), true );
        }

        IKeyTipProvider[] IKeyTipContainer.GetKeyTipProviders( )
        {
            return this.GetKeyTipProviders( );
        }

        bool IKeyTipContainer.ReuseParentKeyTips
        {
            get { return true; }
        }
        #endregion // IKeyTipContainer

        #region Serialization

        [SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
        protected virtual
            void GetObjectData( System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context )
        {
        }

        [SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
        void System.Runtime.Serialization.ISerializable.GetObjectData( System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context )
        {
            // Only non-default values are written, under the names the deserialization constructor
            // reads. The virtual GetObjectData runs last, so derived classes can add entries.
            if ( this.caption != null )
                Utils.SerializeProperty( info, "Caption", this.caption );

            // Only a null launcher key is skipped, so the default empty string is still written.
            if ( this.dialogBoxLauncherKey != null )
                Utils.SerializeProperty( info, "DialogBoxLauncherKey", this.dialogBoxLauncherKey );

            if ( this.ShouldSerializeTools( ) )
                Utils.SerializeProperty( info, "Tools", this.tools );

            if ( this.ShouldSerializeSettings( ) )
                Utils.SerializeProperty( info, "Settings", this.settings );

            if ( this.visible != DefaultVisible )
                Utils.SerializeProperty( info, "Visible", this.visible );

            if ( this.layoutDirection != DefaultLayoutDirection )
                Utils.SerializeProperty( info, "LayoutDirection", this.layoutDirection );

            if ( this.ShouldSerializeKey( ) )
                Utils.SerializeProperty( info, "Key", this.Key );

            this.SerializeTag( info );

            if ( this.preferredToolSize != DefaultPreferredToolSize )
                Utils.SerializeProperty( info, "PreferredToolSize", this.preferredToolSize );

            if ( this.keyTip != DefaultKeyTip )
                Utils.SerializeProperty( info, "KeyTip", this.keyTip );

            if (this.layoutAlignment != DefaultLayoutAlignment)
                Utils.SerializeProperty( info, "LayoutAlignment", this.layoutAlignment );

            if ( DEFAULT_MERGEORDER != this.mergeOrder )
                Utils.SerializeProperty( info, "MergeOrder", this.mergeOrder );

            if ( this.isMdiMergeGroup )
                Utils.SerializeProperty( info, "IsMdiMergeGroup", this.isMdiMergeGroup );

            if ( this.isStockItem )
                Utils.SerializeProperty( info, "IsStockItem", this.isStockItem );

            if ( this.ShouldSerializeRibbonCustomizedCaptionImage( ) )
                Utils.SerializeObjectProperty( info, "RibbonCustomizedCaptionImage", this.RibbonCustomizedCaptionImage );

            if ( this.ShouldSerializeRibbonCustomizedCollapsedImage( ) )
                Utils.SerializeObjectProperty( info, "RibbonCustomizedCollapsedImage", this.RibbonCustomizedCollapsedImage );

            if ( this.ShouldSerializeRibbonCustomizedStockCaptionImage( ) )
                Utils.SerializeObjectProperty( info, "RibbonCustomizedStockCaptionImage", this.RibbonCustomizedStockCaptionImage );

            if ( this.ShouldSerializeRibbonCustomizedStockCollapsedImage( ) )
                Utils.SerializeObjectProperty( info, "RibbonCustomizedStockCollapsedImage", this.RibbonCustomizedStockCollapsedImage );

            if ( this.ShouldSerializeRibbonCustomizationMergedTabKey( ) )
                Utils.SerializeProperty( info, "RibbonCustomizationMergedTabKey", this.ribbonCustomizationMergedTabKey );

            if ( this.ShouldSerializeRibbonCustomizationMergedGroupKey( ) )
                Utils.SerializeProperty( info, "RibbonCustomizationMergedGroupKey", this.ribbonCustomizationMergedGroupKey );

            if ( this.HasNonAutogenerateMergeToolKeys )
            {
                // A string[] can't be stored when the XML format is in use, so the generic list is
                // stored for the binary format and an array otherwise (converted back in the
                // deserialization constructor).
                // 
                Utils.SerializeObjectProperty( info,
                    "NonAutogenerateMergeToolKeys",
                    UltraToolbarsManager.UsingBinaryFormat ? (object)(this.nonAutogenerateMergeToolKeys) : (object)(this.nonAutogenerateMergeToolKeys.ToArray( ))
                	);
            }

            if ( this.ShouldSerializeNotificationBadgeSettings() )
                Utils.SerializeProperty( info, "NotificationBadgeSettings", this.notificationBadgeSettings );
            
            this.GetObjectData( info, context );
        }

        void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization( object sender )
        {
			// Tools and settings are subscribed only after the whole object graph is deserialized,
			// and the derived-class hook runs after that.
			if ( null != this.tools )
                this.tools.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.settings )
                this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            this.OnDeserialization( sender );
        }

        protected virtual void OnDeserialization( object sender )
        {
        }
        #endregion // Serialization

        #region RibbonGroupConverter Class

        /// <summary>
        /// Type converter for <see cref="RibbonGroup"/> objects.
        /// </summary>
        public class RibbonGroupConverter : ExpandableObjectConverter
        {
            /// <summary>
            /// Gets a value indicating whether this converter can convert an object to the given destination type using the context.
            /// </summary>
            /// <returns>
            /// true if this converter can perform the conversion; false otherwise.
            /// </returns>
            /// <param name="destinationType">A <see cref="T:System.Type"/> that represents the type you want to convert to
            /// </param><param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.
            /// </param>
            public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
            {
                if ( destinationType == typeof( InstanceDescriptor ) )
                    return true;

                return base.CanConvertTo( context, destinationType );
            }

            /// <summary>
            /// Converts the given object to the given type, using the specified context and culture information.
            /// </summary>
            /// <returns>
            /// An <see cref="T:System.Object"/> that represents the converted value.
            /// </returns>
            /// <param name="value">The <see cref="T:System.Object"/> to convert. </param>
            /// <param name="destinationType">The <see cref="T:System.Type"/> to which to convert the value. </param>
            /// <param name="culture">A <see cref="T:System.Globalization.CultureInfo"/> that specifies the culture to which to convert. </param>
            /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context. </param>
            public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
            {
                if ( destinationType == typeof( InstanceDescriptor ) )
                {
                    // Designer code recreates the group through a single-string constructor taking
                    // just the key. The constructor is looked up on the value's runtime type.
                    System.Reflection.ConstructorInfo ci = value.GetType( ).GetConstructor( new Type[] { typeof( string ) } );
                    RibbonGroup ribbonGroup = (RibbonGroup)value;
                    return new InstanceDescriptor( ci, new object[] { ribbonGroup.Key }, false );
                }

                return base.ConvertTo( context, culture, value, destinationType );
            }
        }
        #endregion // RibbonGroupConverter Class

        #region RibbonGroupAccessibleObject Class

        public class RibbonGroupAccessibleObject : AccessibleObjectWrapper
		{
			#region Private Variables

			private RibbonGroup ribbonGroup;

			#endregion // Private Variables

			#region Constructor

			public RibbonGroupAccessibleObject( RibbonGroup ribbonGroup )
			{
				this.ribbonGroup = ribbonGroup;
			}

			#endregion // Constructor

			#region Base Class Overrides

			#region Bounds

			/// <summary>
			/// Returns a System::Drawing::Rectangle that represents the location and size of the accessible object. The bounds are in screen coordinates.
			/// </summary>
			public override System.Drawing.Rectangle Bounds
			{
				get
				{
					Rectangle screenBounds = Rectangle.Empty;

					// Bounds come from the group element when it is displayed. When the element is
					// missing and the ribbon has a container, empty bounds are returned.
					RibbonGroupUIElement ribbonGroupUIElement = this.RibbonGroupUIElement;
					if ( null != ribbonGroupUIElement )
					{
						screenBounds = ribbonGroupUIElement.Rect;
						screenBounds = ribbonGroupUIElement.Control.RectangleToScreen( screenBounds );
					}
					else
					{
						Control container = this.ribbonGroup.Ribbon.RibbonContainer;
						if ( null != container )
						{
							// When a group is not on popup, we don't provide any accessibility info.
							// 
							return Rectangle.Empty;
						}

						screenBounds = container.RectangleToScreen( screenBounds );
					}

					return screenBounds;
				}
			}
			#endregion // Bounds

			#region GetChild

			/// <summary>
			/// Returns the specified child accessible object.
			/// </summary>
			public override AccessibleObject GetChild( int index )
			{
				// Children are the tools by index followed by the launcher. E.g. with three tools,
				// indexes 0 to 2 are tools, 3 is the launcher when one resolves, and 4 gives null.
				if ( index < this.ribbonGroup.Tools.Count )
					return this.ribbonGroup.Tools[index].AccessibilityObject;

				index -= this.ribbonGroup.Tools.Count;

				if ( index == 0 && null != this.ribbonGroup.DialogBoxLauncherTool )
					return this.ribbonGroup.DialogBoxLauncherAccessiblilityObject;

				return null;
			}
			#endregion // GetChild

			#region GetChildCount

			/// <summary>
			/// Returns the number of children belonging to an accessible object.
			/// </summary>
			public override int GetChildCount()
			{
				int count = 0;

				count = this.ribbonGroup.Tools.Count;

				if ( null != this.ribbonGroup.DialogBoxLauncherTool )
					count++;

				return count;
			}
			#endregion // GetChildCount

			#region GetMarshallingControl
			protected override Control GetMarshallingControl(  )
			{
				UltraToolbarsManager manager = this.ribbonGroup.Ribbon.ToolbarsManager;
				if ( manager == null )
					return null;

				return manager.DockWithinContainer;
			}
			#endregion // GetMarshallingControl
	
			#region Name

			/// <summary>
			/// Gets or sets the object name.
			/// </summary>
			public override string Name
			{
				get
				{
					// An explicitly set name wins; otherwise the group caption is used.
					string name = base.Name;
					if ((null != name) && (name.Length > 0))
						return name;

					return this.ribbonGroup.Caption;
				}
				set
				{
					base.Name = value;
				}
			}
			#endregion // Name

			#region Navigate

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{
				switch ( navdir )
				{
					case AccessibleNavigation.FirstChild:
						return this.GetChild( 0 );

					case AccessibleNavigation.LastChild:
						// The last child is at one less than the child count, so an empty group
						// has no last child.
						int childCount = this.GetChildCount() - 1;
						if (childCount < 0)
							return null;
						return this.GetChild( childCount );

					default:
                        // Navigation between groups is not supported for groups on a popup.
                        // 
                        if ( this.IsOnPopup )
							return null;

						// Sibling navigation goes to the neighboring group on the tab, using its
						// drop-down button object when that group is collapsed.
						switch ( navdir )
						{
							case AccessibleNavigation.Left:
							case AccessibleNavigation.Previous:
								int prevIndex = this.ribbonGroup.Index - 1;

								if (prevIndex < 0)
									return null;

								RibbonGroup prevGroup = this.ribbonGroup.Tab.Groups[prevIndex];
								if ( prevGroup.Layout.IsCollapsed)
									return prevGroup.RibbonGroupButtonAccessiblilityObject;

								return prevGroup.RibbonGroupAccessiblilityObject;

							case AccessibleNavigation.Right:
							case AccessibleNavigation.Next:
								int lastGroupIndex = this.ribbonGroup.Tab.Groups.Count - 1;
								int nextIndex = this.ribbonGroup.Index + 1;

								if (nextIndex <= lastGroupIndex)
								{
									RibbonGroup nextGroup = this.ribbonGroup.Tab.Groups[nextIndex];
									if ( nextGroup.Layout.IsCollapsed)
										return nextGroup.RibbonGroupButtonAccessiblilityObject;

									return nextGroup.RibbonGroupAccessiblilityObject;
								}

								// Moving past the last group lands on the ribbon's left pager
								// button object.
								return this.ribbonGroup.Ribbon.RibbonGroupAreaPagerButtonLeftAccessibilityObject;

							default:
								break;
						}
						break;
				}

				return null;
			}
			#endregion // Navigate

			#region Parent

			/// <summary>
			/// Returns the parent accessible object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					// Popup copies hang under their popup tool, and other groups under the
					// ribbon's group area unless they are collapsed.
					if ( null != this.ribbonGroup.owningPopupTool )
						return ribbonGroup.owningPopupTool.AccessibilityObject;

					// A collapsed group is a child of the accessible object of its drop down button.
					// 
					if ( this.ribbonGroup.Layout.IsCollapsed )
						return this.ribbonGroup.RibbonGroupButtonAccessiblilityObject;

					return this.ribbonGroup.Ribbon.RibbonGroupAreaAccessibilityObject;
				}
			}
			#endregion // Parent

			#region Role

			/// <summary>
			/// Returns the accessible role.
			/// </summary>
			public override AccessibleRole Role
			{
				get { return AccessibleRole.ToolBar; }
			}
			#endregion // Role

			#region State

			/// <summary>
			/// Returns an accessible object state.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;
					
					// Reported invisible whenever the group element is absent; no other state bits
					// are set.
					if ( null == this.RibbonGroupUIElement )
					{
						state |= System.Windows.Forms.AccessibleStates.Invisible;
					}

					return state;
				}
			}
			#endregion // State

			#endregion // Base Class Overrides

			#region Properties

			#region RibbonGroup
			internal protected RibbonGroup RibbonGroup
			{
				get { return this.ribbonGroup; }
			}
			#endregion // RibbonGroup

			#region RibbonGroupUIElement
			private RibbonGroupUIElement RibbonGroupUIElement
			{
				get
				{
					return this.ribbonGroup.UIElement as RibbonGroupUIElement;
				}
			}
			#endregion // RibbonGroupUIElement

			#region IsOnPopup
			
			private bool IsOnPopup
			{
				get
				{
					return this.ribbonGroup.owningPopupTool != null || ribbonGroup.Layout.IsCollapsed;
				}
			}

			#endregion // IsOnPopup

			#endregion // Properties
		}
        #endregion RibbonGroupAccessibleObject Class

        #region RibbonGroupButtonAccessibleObject Class

        /// <summary>
        /// Accessible object for a collapsed group's drop-down button. It has the group as its
        /// single child only while the drop-down is open, and reuses the group's sibling
        /// navigation.
        /// </summary>
        public class RibbonGroupButtonAccessibleObject : RibbonGroup.RibbonGroupAccessibleObject
        {
            #region Constructor

            public RibbonGroupButtonAccessibleObject( RibbonGroup ribbonGroup )
                : base( ribbonGroup )
            {
            }

            #endregion // Constructor

            #region Overrides

            #region Bounds

            /// <summary>
            /// Returns a System::Drawing::Rectangle that represents the location and size of the accessible object. The bounds are in screen coordinates.
            /// </summary>
            public override Rectangle Bounds
            {
                get
                {
                    Rectangle screenBounds = Rectangle.Empty;

                    RibbonGroupButtonUIElement ribbonGroupButtonUIElement = this.RibbonGroupButtonUIElement;
                    if ( null != ribbonGroupButtonUIElement )
                    {
                        screenBounds = ribbonGroupButtonUIElement.Rect;
                        screenBounds = ribbonGroupButtonUIElement.Control.RectangleToScreen( screenBounds );
                    }
                    else
                    {
                        Control container = this.RibbonGroup.Ribbon.RibbonContainer;
                        if ( null != container )
                        {
                            // When a group is not on popup, we don't provide any accessibility info.
                            // 
                            return Rectangle.Empty;
                        }

                        screenBounds = container.RectangleToScreen(screenBounds);
                    }

                    return screenBounds;
                }
            }
            #endregion // Bounds

            #region DefaultAction

            /// <summary>
            /// Gets a string that describes the default action for the object.
            /// </summary>
            public override string DefaultAction
            {
                get
                {
                    return this.RibbonGroup.IsGroupPopupOpen
                        ? SR.GetString("DefaultAction_RibbonGroupButtonClose")
                        : SR.GetString("DefaultAction_RibbonGroupButtonOpen");
                }
            }
            #endregion // DefaultAction

            #region DoDefaultAction

            /// <summary>
            /// Performs the default action associated with this accessible object.
            /// </summary>
            public override void DoDefaultAction()
            {
                // Acts like a click on the button, so it toggles the drop-down.
                this.RibbonGroup.OnGroupButtonClicked(this.RibbonGroupButtonUIElement);
            }
            #endregion // DoDefaultAction

            #region GetChild

            /// <summary>
            /// Returns the specified child accessible object.
            /// </summary>
            public override AccessibleObject GetChild(int index)
            {
                // We need to return a child accessible object when there is a popup open, because
                // that's how screen readers know that some object necessarily needs to be clicked
                // to get to the next object.
                // 
                if ( 0 == index && this.RibbonGroup.IsGroupPopupOpen )
                    return this.RibbonGroup.RibbonGroupAccessiblilityObject;
                
                return null;
            }
            #endregion // GetChild

            #region GetChildCount

            /// <summary>
            /// Returns the number of children belonging to an accessible object.
            /// </summary>
            public override int GetChildCount()
            {
                int count = 0;

                // We need to return a child accessible object when there is a popup open, because
                // that's how screen readers know that some object necessarily needs to be clicked
                // to get to the next object.
                // 
                if ( this.RibbonGroup.IsGroupPopupOpen )
                    count++;

                return count;
            }
            #endregion // GetChildCount

            #region Navigate

            /// <summary>
            /// Navigates to another accessible object.
            /// </summary>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                switch (navdir)
                {
                    case AccessibleNavigation.FirstChild:
                    case AccessibleNavigation.LastChild:
                        // First and last child are the same single child, which is null while the
                        // popup is closed.
                        return this.GetChild( 0 );
                    default:
                        return base.Navigate( navdir );
                }
            }
            #endregion // Navigate

            #region Parent

            /// <summary>
            /// Returns the parent accessible object.
            /// </summary>
            public override AccessibleObject Parent
            {
                get
                {
                    return this.RibbonGroup.Ribbon.RibbonGroupAreaAccessibilityObject;
                }
            }
            #endregion // Parent

            #region Role

            /// <summary>
            /// Returns the accessible role.
            /// </summary>
            public override System.Windows.Forms.AccessibleRole Role
            {
                get { return System.Windows.Forms.AccessibleRole.ButtonDropDownGrid; }
            }
            #endregion // Role

            #region State

            /// <summary>
            /// Returns an accessible object state.
            /// </summary>
            public override AccessibleStates State
            {
                get
                {
                    AccessibleStates state = AccessibleStates.None;

                    if ( null == this.RibbonGroupButtonUIElement )
                    {
                        state |= System.Windows.Forms.AccessibleStates.Invisible;
                    }
                    else
                    {
                        state |= System.Windows.Forms.AccessibleStates.Focusable;
                    }

					RibbonItem itemWithFocus = null;
					// Focus is read from the tab menu agent when the ribbon is minimized in legacy
					// mode, and from the ribbon otherwise. The button counts as focused when that
					// item is this group's drop-down button.
					if ( this.RibbonGroup.Ribbon.IsMinimized_Legacy )
						itemWithFocus = this.RibbonGroup.Ribbon.TabMenuAgent.ItemWithFocus;
					else
						itemWithFocus = this.RibbonGroup.Ribbon.ItemWithFocus;

                    if ( itemWithFocus is RibbonItem)
                    {
                        RibbonItem item = (RibbonItem)itemWithFocus;
                        if ( item.ItemType == RibbonItemType.RibbonGroupDropDownButton &&
                            item.Context == (object)this.RibbonGroup )
                        {
                            state |= AccessibleStates.Focused;
                        }
                    }

                    return state;
                }
            }
            #endregion // State

            #endregion // Overrides

            #region Properties

            #region RibbonGroupButtonUIElement
            private RibbonGroupButtonUIElement RibbonGroupButtonUIElement
            {
                get
                {
                    return this.RibbonGroup.DropDownButtonUIElement as RibbonGroupButtonUIElement;
                }
            }
            #endregion // RibbonGroupButtonUIElement

            #endregion // Properties
        }
        #endregion // RibbonGroupButtonAccessibleObject Class

        #region DialogBoxLauncherAccessibleObject Class

        /// <summary>
        /// Accessible object for the launcher. Most members defer to the resolved launcher tool and
        /// fall back to base behavior when no tool resolves.
        /// </summary>
        public class DialogBoxLauncherAccessibleObject : AccessibleObjectWrapper
		{
			#region Private Variables

			private RibbonGroup ribbonGroup;

			#endregion // Private Variables

			#region Constructor

			public DialogBoxLauncherAccessibleObject( RibbonGroup ribbonGroup )
			{
				this.ribbonGroup = ribbonGroup;
			}

			#endregion // Constructor

			#region Base Class Overrides

			#region Bounds
			/// <summary>
			/// Returns a System::Drawing::Rectangle that represents the location and size of the accessible object. The bounds are in screen coordinates.
			/// </summary>
			public override Rectangle  Bounds
			{
				get
				{
					Rectangle screenBounds = Rectangle.Empty;

					RibbonGroupDialogBoxLauncherUIElement ribbonGroupDialogBoxLauncherUIElement = this.RibbonGroupDialogBoxLauncherUIElement;
					if ( null != ribbonGroupDialogBoxLauncherUIElement )
					{
						screenBounds = ribbonGroupDialogBoxLauncherUIElement.Rect;
						screenBounds = ribbonGroupDialogBoxLauncherUIElement.Control.RectangleToScreen( screenBounds );
						return screenBounds;
					}
						
					Control container =  this.ribbonGroup.Ribbon.RibbonContainer;
					if ( null != container )
					{
						// When a group is not on popup, we don't provide any accessibility info.
						// 
						return Rectangle.Empty;
					}

					screenBounds = container.RectangleToScreen( screenBounds );
					return screenBounds;
				
				}
			}
			#endregion // Bounds

            #region DefaultAction

            /// <summary>
            /// Gets a string that describes the default action for the object.
            /// </summary>
            public override string DefaultAction
            {
                get
                {
                    ToolBase tool = this.Tool;
                    if ( null == tool )
                        return base.Description;

                    return tool.DefaultActionInternal;
                }
            }
            #endregion // DefaultAction

            #region Description
            public override string Description
            {
                get
                {
                    ToolBase tool = this.Tool;

                    if ( null == tool )
                        return base.Description;

                    string toolTipText;

                    // Try the accessible description of the underlying tool first.
                    // 
                    ToolBase underlyingTool = tool.UnderlyingTool;
                    // Description is chosen in order: the underlying tool's accessible
                    // description, then the resolved tooltip text, then the caption formatted as a
                    // tooltip.
                    if ( null != underlyingTool )
                    {
                        toolTipText = underlyingTool.SharedProps.AccessibleDescription;

                        if ( null != toolTipText && toolTipText.Length > 0 )
                            return toolTipText;
                    }

                    toolTipText = tool.ToolTipTextResolved;
                    if ( null != toolTipText && toolTipText.Length > 0 )
                        return toolTipText;

                    return tool.CaptionAsToolTip;
                }
            }
            #endregion // Description

            #region DoDefaultAction

            /// <summary>
            /// Performs the default action associated with this accessible object.
            /// </summary>
            public override void DoDefaultAction()
            {
                ToolBase tool = this.Tool;
                if ( null == tool )
                {
                    base.DoDefaultAction();
                    return;
                }

                tool.DoDefaultActionInternal( );
            }
            #endregion // DoDefaultAction

            #region GetChild
            /// <summary>
            /// Returns the specified child accessible object.
            /// </summary>
            public override AccessibleObject GetChild(int index)
            {
                ToolBase tool = this.Tool;
                if ( null == tool )
                    return base.GetChild(index);

                return tool.GetAccessibleChild( index );
            }
            #endregion // GetChild

            #region GetChildCount
            /// <summary>
            /// Returns the number of children belonging to an accessible object.
            /// </summary>
            public override int GetChildCount()
            {
                ToolBase tool = this.Tool;
                if ( null == tool )
                    return base.GetChildCount();

                return tool.AccessibleChildCount;
            }
            #endregion // GetChildCount

            #region GetMarshallingControl
            protected override Control GetMarshallingControl(  )
            {
                UltraToolbarsManager manager = this.ribbonGroup.Ribbon.ToolbarsManager;
                if ( manager == null )
                    return null;

                return manager.DockWithinContainer;
            }
            #endregion // GetMarshallingControl

            #region KeyboardShortcut

            /// <summary>
            /// Gets or sets the object keyboard Shortcut.
            /// </summary>
            public override string KeyboardShortcut
            {
                get
                {
                    ToolBase tool = this.Tool;
                    if ( null == tool )
                        return base.KeyboardShortcut;

                    return tool.KeyboardShortcut;
                }
            }
            #endregion //KeyboardShortcut

            #region Name
            /// <summary>
            /// Gets or sets the object name.
            /// </summary>
            public override string Name
            {
                get
                {
                    ToolBase tool = this.Tool;
                    // Name is chosen in order: a fixed resource string when no tool resolves, then
                    // an explicit name, then the underlying tool's accessible name, then the
                    // tooltip for a quick-customize tool, and finally the caption as a tooltip.
                    if ( null == tool )
                        return SR.GetString("AccessibleName_DialogBoxLauncher");

                    string name = base.Name;
                    if ((null != name) && (name.Length > 0))
                        return name;

                    if ( null != tool.UnderlyingTool )
                    {
                        // Get the name from the underlying tool first.
                        // 
                        name = tool.UnderlyingTool.SharedProps.AccessibleName;

                        if ( null != name && name.Length > 0 )
                            return name;

                        // However if it's a QuickCustomizeTool, then return the tool tip text
                        // of that.
                        // 
                        if ( tool.UnderlyingTool is QuickCustomizeTool )
                            return tool.ToolTipTextResolved;
                    }

                    return tool.CaptionAsToolTip;
                }
                set
                {
                    base.Name = value;
                }
            }
            #endregion // Name

            #region Navigate

            /// <summary>
            /// Navigates to another accessible object.
            /// </summary>
            public override AccessibleObject Navigate( AccessibleNavigation navdir )
            {
                switch (navdir)
                {
                    case AccessibleNavigation.Up:
                    case AccessibleNavigation.Previous:
                        // Up and Previous go to the last tool in the group, and null for an empty
                        // group. Other directions return null.
                        int lastToolIndex = this.ribbonGroup.Tools.Count - 1;
                        if (lastToolIndex < 0)
                            return null;

                        ToolBase lastTool = this.ribbonGroup.Tools[lastToolIndex];
                        return lastTool.AccessibilityObject;
                    default:
                        return null;
                }
            }
            #endregion // Navigate

            #region Parent
            /// <summary>
            /// Returns the parent accessible object.
            /// </summary>
            public override AccessibleObject Parent
            {
                get
                {
                    return ribbonGroup.RibbonGroupAccessiblilityObject;
                }
            }
            #endregion // Parent

            #region Role
            /// <summary>
            /// Returns the accessible role.
            /// </summary>
            public override System.Windows.Forms.AccessibleRole Role
            {
                get
                {
                    ToolBase tool = this.Tool;
                    if ( null == tool )
                        return System.Windows.Forms.AccessibleRole.PushButton;

                    return tool.AccessibleRoleResolved;
                }
            }
            #endregion // Role

            #region State
            /// <summary>
            /// Returns an accessible object state.
            /// </summary>
            public override System.Windows.Forms.AccessibleStates State
            {
                get
                {
                    ToolBase tool = this.Tool;
                    if ( null == tool )
                        return AccessibleStates.Unavailable | AccessibleStates.Invisible;

                    AccessibleStates state = AccessibleStates.None;

                    // Empty bounds mean invisible. Otherwise the launcher is focusable only when
                    // the tool is enabled.
                    if ( this.Bounds.Size.IsEmpty )
                    {
                        state |= System.Windows.Forms.AccessibleStates.Invisible;
                    }
                    else if (tool.EnabledResolved)
                    {
                        state |= System.Windows.Forms.AccessibleStates.Focusable;
                    }

                    RibbonItem itemWithFocus = null;

                    // Focus is read from whichever agent hosts the launcher: the popup tool's
                    // agent, the collapsed drop-down's agent, or the ribbon.
                    if (null != ribbonGroup.OwningPopupTool)
                    {
                        RibbonGroupMenuAgent agent = (RibbonGroupMenuAgent)this.ribbonGroup.OwningPopupTool.MenuAgent;

                        itemWithFocus = agent.ItemWithFocus;
                    }
                    else if (ribbonGroup.Layout.IsCollapsed)
                    {
                        itemWithFocus = this.ribbonGroup.GroupMenuAgent.ItemWithFocus;
                    }
                    else
                    {
                        itemWithFocus = this.ribbonGroup.Ribbon.ItemWithFocus;
                    }

                    if ( itemWithFocus is RibbonItem)
                    {
                        RibbonItem item = (RibbonItem)itemWithFocus;
                        if ( item.ItemType == RibbonItemType.RibbonGroupDialogBoxLauncher &&
                            item.Context == (object)this.ribbonGroup )
                        {
                            state |= AccessibleStates.Focused;
                        }
                    }

                    // Only the Checked bit is copied from the tool's own accessible state.
                    AccessibleStates toolState = tool.AccessibleState;
                    if ( ( toolState & AccessibleStates.Checked ) == AccessibleStates.Checked )
                        state |= AccessibleStates.Checked;

                    return state;
                }
            }
            #endregion // State

            #region Value
            /// <summary>
            /// Gets or sets a string that corresponds to the value of the IAccessible object.
            /// </summary>
            public override string Value
            {
                get
                {
                    ToolBase tool = this.Tool;
                    if ( null == tool )
                        return base.Value;

                    return tool.AccessibleValue;
                }
                set
                {
                    ToolBase tool = this.Tool;
                    if ( null == tool )
                    {
                        base.Value = value;
                        return;
                    }

                    tool.AccessibleValue = value;
                }
            }
            #endregion // Value

            #endregion // Base Class Overrides

            #region Properties

            #region Tool
            public ToolBase Tool
            {
                get
                {
                    return this.ribbonGroup.DialogBoxLauncherTool;
                }
            }
            #endregion // Tool

            #region RibbonGroupUIElement
            private RibbonGroupUIElement RibbonGroupUIElement
            {
                get
                {
                    return this.ribbonGroup.UIElement as RibbonGroupUIElement;
                }
            }
            #endregion // RibbonGroupUIElement

            #region RibbonGroupDialogBoxLauncherUIElement
            private RibbonGroupDialogBoxLauncherUIElement RibbonGroupDialogBoxLauncherUIElement
            {
                get
                {
                    // Null when no tool resolves or the group element is missing; otherwise the
                    // launcher element is searched for beneath the group element.
                    if ( null == this.Tool )
                        return null;

                    RibbonGroupUIElement ribbonGroupUIElement = this.RibbonGroupUIElement;
                    if ( null == ribbonGroupUIElement )
                        return null;

                    UIElement uiElement = ribbonGroupUIElement.GetDescendant(typeof(RibbonGroupDialogBoxLauncherUIElement));
                    return uiElement as RibbonGroupDialogBoxLauncherUIElement;
                }
            }
            #endregion // RibbonGroupDialogBoxLauncherUIElement

            #endregion // Properties
		}
		#endregion DialogBoxLauncherAccessibleObject Class

		#region DialogBoxLauncherToolUITypeEditor

        /// <summary>
        /// Drop-down type editor for tools on the Ribbon. Drop-down list will contain keys of buttons.
        /// </summary>
        public sealed class DialogBoxLauncherToolUITypeEditor : System.Drawing.Design.UITypeEditor
        {
            /// <summary>
            /// Editor service kept in a field so that OnListClick can close the drop-down after a
            /// click.
            /// </summary>
            private System.Windows.Forms.Design.IWindowsFormsEditorService edSvc;

            /// <summary>
            /// Returns the editting style (Modal or DropDown).
            /// </summary>
            public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
            {
                return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
            }

            /// <summary>
            /// Shows the list and assigns the selected item (key) to the value parameter.
            /// </summary>
            public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                // The value is returned unchanged when there is no context, instance, provider,
                // editor service, group or manager.
                if (context != null && context.Instance != null && provider != null)
                {
                    this.edSvc = (System.Windows.Forms.Design.IWindowsFormsEditorService)provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
                    if (this.edSvc != null)
                    {
                        // populate the list
                        List<string> list = new List<string>();

                        RibbonGroup group = context.Instance as RibbonGroup;

                        if ( null == group )
                            return value;

                        UltraToolbarsManager manager = group.ToolbarsManager;

                        if ( null == manager )
                            return value;

                        string noneString = SR.GetString("NoneLiteral");

                        // The none entry comes first, followed by the keys of every ButtonTool in
                        // the manager's root tools, in collection order.
                        list.Add(noneString);
                        foreach (ToolBase t in manager.Tools)
                        {
                            if (t is ButtonTool)
                                list.Add(t.Key);
                        }

                        object[] toolKeys = list.ToArray();

                        DropDownListBox ddBox = new DropDownListBox(toolKeys, group.DialogBoxLauncherKey, true);

                        ddBox.Click += new EventHandler(OnListClick);

                        edSvc.DropDownControl(ddBox);

                        // Only an actual click changes the value. The none entry is compared by
                        // reference with the instance put into the list and yields null, which the
                        // DialogBoxLauncherKey setter stores as an empty string.
                        if (ddBox.SelectedItem != null && ddBox.WasItemClicked)
                        {
                            value = ddBox.SelectedItem as string;
                            if ( value == (object)noneString )
                                value = null;
                        }
                    }
                }
                return value;
            }

            private void OnListClick(object sender, System.EventArgs e)
            {
                if (this.edSvc != null)
                    this.edSvc.CloseDropDown();
            }
        }
		#endregion DialogBoxLauncherToolUITypeEditor
    }
}
