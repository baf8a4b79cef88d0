using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Notifications;
using Infragistics.Win.UIAutomation.Stubs;
using Infragistics.Win.UltraWinStatusBar;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinToolbars
{
    // AS - 7/7/08
    // Changed type converter to be based upon the ExpandableObjectConverter.
    //
    #region UltraToolbar Class

    /// <summary>
    /// Represents an <see cref="UltraToolbar"/> on the toolbars manager.
    /// </summary>
    /// <seealso cref="UltraToolbarsManager"/>
    /// <seealso cref="DockedPosition"/>
    [TypeConverter(typeof(UltraToolbar.ToolbarConverter))]
    [Serializable]
    public class UltraToolbar : UltraToolbarBase,
        IToolsCollectionOwner
        , IKeyTipProvider
        , IKeyTipContainer
    {
        #region Member Variables

        private bool bumpedToolsOnly;
        private int targetPositionInDockedRow;
        private bool isMainMenuBar;

        private bool visible = true;
        private int dockedColumn = -1;
        private int dockedRow = -1;
        private int dockedColumnSnapShot = -1;
        private int dockedRowSnapShot = -1;
        private int targetPositionInDockedRowSnapShot = -1;
        private int dockedColumnMergedSnapShot = -1;
        private int dockedRowMergedSnapShot = -1;
        private int targetPositionInDockedRowMergedSnapShot = -1;
        private Point floatingLocation = Point.Empty;
        private Size floatingSize = Size.Empty;
        private const bool DefaultIsStockToolbar = true;
        private bool isStockToolbar = DefaultIsStockToolbar;
        private bool showInToolbarList = true;
        private UltraToolbarBase[] rootToolbars;
        private UltraToolbarBase mainRootToolbar;
        private DockedPosition positionWhenLastDocked = DockedPosition.Floating;

        private ToolBase tearawayToolOwner;

        private ToolbarType toolbarType;
        private int dockedColumnWhenLastDocked = -1;
        private int dockedRowWhenLastDocked = -1;
        private DockedPosition dockedPosition;
        private bool isHiddenByMdiMerge;
        private bool isMdiMergeToolbar;
        private string text = string.Empty;
        private UltraToolbar underlyingToolbar;

        private SystemActionTool closeWindowTool;
        private SystemActionTool restoreWindowTool;
        private SystemActionTool minimizeWindowTool;

        // AS - NAS v6.3
        private UltraTaskPaneToolbar taskPaneToolbar;

        private ToolbarSettings toolbarSettings;
        private ToolbarSettingsResolved toolbarSettingsResolved;

        // JJD 1/10/06 - NAS 6.1 Keyboard support
        private const string DefaultKeyTip = null;
        private string keyTip = UltraToolbar.DefaultKeyTip;

        // AS - 12/13/06 Layout Manager
        bool returnToRelativeLocation;
        ArrayList relativeHiddenToolbars;

        #endregion //Member Variables

        #region Constructor

        /// <summary>
        /// Initializes a new instance of <see cref="UltraToolbar"/> class
        /// </summary>
        /// <param name="key">Unique key represinting the toolbar</param>
        public UltraToolbar(string key)
        {
            base.Key = key;
        }

        // Added an internal constructor that takes a bool
        //
        internal UltraToolbar(string key, bool isStockToolbar)
        {
            base.Key = key;
            this.isStockToolbar = isStockToolbar;
        }

        /// <summary>
        /// Initializes a new instance of <see cref="UltraToolbar"/> class
        /// </summary>
        /// <param name="key">Unique key representing the toolbar</param>
        /// <param name="tearawayToolOwner">The <see cref="ToolBase">instance</see> of the tearaway tool that owns this toolbar</param>
        internal UltraToolbar(string key, ToolBase tearawayToolOwner, ToolbarType toolbarType)
        {
            base.Key = key;
            this.tearawayToolOwner = tearawayToolOwner;
            this.dockedPosition = DockedPosition.Floating;
            this.visible = false;
            this.toolbarType = toolbarType;
        }

        // JJD 12/05/01
        internal UltraToolbar(UltraToolbarBase mainRootToolbar, UltraToolbarBase[] rootToolbars)
        {
            this.mainRootToolbar = mainRootToolbar;
            this.rootToolbars = rootToolbars;
            this.dockedPosition = DockedPosition.Floating;
            this.bumpedToolsOnly = true;
            this.toolbarType = ToolbarType.Popup;
        }

        internal UltraToolbar(UltraTaskPaneToolbar taskPaneToolbar)
        {
            this.taskPaneToolbar = taskPaneToolbar;
            this.toolbarType = ToolbarType.TaskPaneHeader;
        }

        /// <summary>
        /// Constructor used in deserialization.
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Serialization context</param>
        protected UltraToolbar(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Only the names listed here are read, and fields not present keep their initializer
            // defaults such as -1 or true. Unknown names are ignored.
            SerializationInfoEnumerator e = info.GetEnumerator();

            while (e.MoveNext())
            {
                SerializationEntry entry = e.Current;

                switch (entry.Name)
                {
                    case "Settings":
                        this.toolbarSettings = (ToolbarSettings)Utils.DeserializeProperty(entry, typeof(ToolbarSettings), null);
                        break;
                    case "DockedColumn":
                        this.dockedColumn = (int)Utils.DeserializeProperty(entry, typeof(int), this.dockedColumn);
                        break;
                    case "DockedPosition":
                        this.dockedPosition = (DockedPosition)Utils.DeserializeProperty(entry, typeof(DockedPosition), this.dockedPosition);
                        break;
                    case "DockedColumnWhenLastDocked":
                        this.dockedColumnWhenLastDocked = (int)Utils.DeserializeProperty(entry, typeof(int), this.dockedColumnWhenLastDocked);
                        break;
                    case "DockedRow":
                        this.dockedRow = (int)Utils.DeserializeProperty(entry, typeof(int), this.dockedRow);
                        break;
                    case "DockedRowWhenLastDocked":
                        this.dockedRowWhenLastDocked = (int)Utils.DeserializeProperty(entry, typeof(int), this.dockedRowWhenLastDocked);
                        break;
                    case "FloatingLocation":
                        this.floatingLocation = (Point)Utils.DeserializeProperty(entry, typeof(Point), this.floatingLocation);
                        break;
                    case "FloatingSize":
                        this.floatingSize = (Size)Utils.DeserializeProperty(entry, typeof(Size), this.floatingSize);
                        break;
                    case "IsMainMenuBar":
                        this.isMainMenuBar = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.isMainMenuBar);
                        break;
                    case "IsMdiMergeToolbar":
                        this.isMdiMergeToolbar = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.isMdiMergeToolbar);
                        break;
                    case "IsStockToolbar":
                        this.isStockToolbar = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.isStockToolbar);
                        break;
                    case "PositionWhenLastDocked":
                        this.positionWhenLastDocked = (DockedPosition)Utils.DeserializeProperty(entry, typeof(DockedPosition), this.positionWhenLastDocked);
                        break;
                    case "ShowInToolbarList":
                        this.showInToolbarList = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.showInToolbarList);
                        break;
                    case "TargetPositionInDockedRow":
                        this.targetPositionInDockedRow = (int)Utils.DeserializeProperty(entry, typeof(int), this.targetPositionInDockedRow);
                        break;
                    case "TearawayToolOwner":
                        this.tearawayToolOwner = (ToolBase)Utils.DeserializeProperty(entry, typeof(ToolBase), null);
                        break;
                    case "ToolbarType":
                        this.toolbarType = (ToolbarType)Utils.DeserializeProperty(entry, typeof(ToolbarType), this.toolbarType);
                        break;
                    case "Visible":
                        this.visible = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.visible);
                        break;
                    case "Text":
                        this.text = (string)Utils.DeserializeProperty(entry, typeof(string), this.text);
                        break;
                        // JJD 1/10/06 - NAS 6.1 Keyboard Support
                    case "KeyTip":
                        this.keyTip = (string)Utils.DeserializeProperty(entry, typeof(string), this.keyTip);
                        break;

                        // AS - 12/13/06 Layout Manager
                    case "ReturnToRelativeLocation":
                        this.returnToRelativeLocation = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.returnToRelativeLocation);
                        break;
                    case "RelativeHiddenToolbars":
                        this.relativeHiddenToolbars = (ArrayList)Utils.DeserializeProperty(entry, typeof(ArrayList), this.relativeHiddenToolbars);
                        break;
                }
            }
        }

        #endregion //Constructor

        #region ShouldKeepDropDownOpenBasedOnProperties

        // An open drop down of a tool of this button style keeps the tool drawn as not active, so a
        // toolbar button and a menu are not both highlighted; the ribbon styles draw the open
        // drop down with their own pressed look.
        internal static bool ShouldKeepDropDownOpenBasedOnProperties(UIElementButtonStyle buttonStyle)
        {
            switch (buttonStyle)
            {
                case UIElementButtonStyle.Office2007RibbonButton:
                case UIElementButtonStyle.ScenicRibbonButton:
                case UIElementButtonStyle.Office2010RibbonButton:
                case UIElementButtonStyle.Office2013RibbonButton:
                case UIElementButtonStyle.RibbonButton:
                    return false;
            }

            return true;
        }

        #endregion //ShouldKeepDropDownOpenBasedOnProperties

        #region Base Class Overrides

        #region GetObjectData

        /// <summary>
        /// Adds the properties that differ from their defaults to the serialization info.
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Serialization context</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            if (this.ShouldSerializeSettings())
                Utils.SerializeProperty(info, "Settings", this.toolbarSettings);

            if (this.ShouldSerializeDockedColumn())
                Utils.SerializeProperty(info, "DockedColumn", this.dockedColumn);

            if (this.ShouldSerializeDockedPosition())
                Utils.SerializeProperty(info, "DockedPosition", this.dockedPosition);

            if (this.ShouldSerializeDockedRow())
                Utils.SerializeProperty(info, "DockedRow", this.dockedRow);

            if (this.ShouldSerializeFloatingLocation())
                Utils.SerializeProperty(info, "FloatingLocation", this.floatingLocation);

            if (this.ShouldSerializeFloatingSize())
                Utils.SerializeProperty(info, "FloatingSize", this.floatingSize);

            if (this.ShouldSerializeIsMainMenuBar())
                Utils.SerializeProperty(info, "IsMainMenuBar", this.isMainMenuBar);

            if (this.isMdiMergeToolbar)
                Utils.SerializeProperty(info, "IsMdiMergeToolbar", this.isMdiMergeToolbar);

            if (this.isStockToolbar == false)
                Utils.SerializeProperty(info, "IsStockToolbar", this.isStockToolbar);

            // Last-docked row and column are written only with a non-floating last position. The
            // deserializing constructor then keeps their -1 defaults otherwise.
            if (this.positionWhenLastDocked != DockedPosition.Floating)
            {
                Utils.SerializeProperty(info, "PositionWhenLastDocked", this.positionWhenLastDocked);
                Utils.SerializeProperty(info, "DockedRowWhenLastDocked", this.dockedRowWhenLastDocked);
                Utils.SerializeProperty(info, "DockedColumnWhenLastDocked", this.dockedColumnWhenLastDocked);
            }

            if (this.ShouldSerializeShowInToolbarList())
                Utils.SerializeProperty(info, "ShowInToolbarList", this.showInToolbarList);

            if (this.tearawayToolOwner != null)
                Utils.SerializeProperty(info, "TearawayToolOwner", this.tearawayToolOwner);

            if (this.toolbarType != ToolbarType.None)
                Utils.SerializeProperty(info, "ToolbarType", this.toolbarType);

            if (this.targetPositionInDockedRow != 0)
                Utils.SerializeProperty(info, "TargetPositionInDockedRow", this.targetPositionInDockedRow);

            if (this.ShouldSerializeVisible())
                Utils.SerializeProperty(info, "Visible", this.visible);

            if (this.ShouldSerializeText())
                Utils.SerializeProperty(info, "Text", this.text);

            if (this.keyTip != null)
                Utils.SerializeProperty(info, "KeyTip", this.keyTip);

            if (this.relativeHiddenToolbars != null)
                Utils.SerializeProperty(info, "RelativeHiddenToolbars", this.relativeHiddenToolbars);

            if (this.returnToRelativeLocation)
                Utils.SerializeProperty(info, "ReturnToRelativeLocation", this.returnToRelativeLocation);
        }

        #endregion //GetObjectData

        #region AccessibleParent

        internal override AccessibleObject AccessibleParent
        {
            get
            {
                UltraToolbarsDockArea dockArea = this.DockArea;

                if (dockArea != null)
                    return dockArea.AccessibilityObject;

                return null;
            }
        }

        #endregion //AccessibleParent

        #region AccessibilityNotifyClientsInternal
        internal override void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childID)
        {
            if (this.DockArea != null)
                this.DockArea.AccessibilityNotifyClientsInternal(accEvent, childID);
        }
        #endregion //AccessibilityNotifyClientsInternal

        #region AllowCustomizeResolved

        internal override bool AllowCustomizeResolved
        {
            get
            {
                return this.SettingsResolved.AllowCustomizeResolved;
            }
        }

        #endregion //AllowCustomizeResolved

        #region AreTransitionsEnabled

        internal override bool AreTransitionsEnabled
        {
            get
            {
                return this.ToolbarsManager != null
                        && (this.ToolbarsManager.TransitionAreasResolved & ToolbarTransitionAreas.ToolbarTools) != 0;
            }
        }

        #endregion //AreTransitionsEnabled

        #region BorderStyleDockedResolved

        internal override Infragistics.Win.UIElementBorderStyle BorderStyleDockedResolved
        {
            get
            {
                return this.SettingsResolved.BorderStyleDockedResolved;
            }
        }

        #endregion //BorderStyleDockedResolved

        #region BumpedToolsOnly

        internal override bool BumpedToolsOnly
        {
            get
            {
                return this.bumpedToolsOnly;
            }
        }

        #endregion //BumpedToolsOnly

        #region CanBeModified
        internal override bool CanBeModified
        {
            get
            {
                // A toolbar is read-only only when it is inherited and the manager is in design
                // mode.
                return !this.Inherited ||
                        this.ToolbarsManager == null ||
                        !this.ToolbarsManager.IsDesignMode;
            }
        }
        #endregion //CanBeModified	

        #region CaptionPlacementResolved

        internal override TextPlacement CaptionPlacementResolved
        {
            get
            {
                return this.SettingsResolved.CaptionPlacementResolved;
            }
        }

        #endregion //CaptionPlacementResolved

        #region CreateQuickCustomizeTool

        internal override QuickCustomizeToolBase CreateQuickCustomizeTool()
        {
            return new QuickCustomizeTool(this);
        }

        #endregion //CreateQuickCustomizeTool

        #region DockedAppearance

        internal override AppearanceBase DockedAppearance
        {
            get
            {
                if (this.Settings.HasDockedAppearance == false)
                    return null;

                return this.Settings.DockedAppearance;
            }
        }

        #endregion //DockedAppearance

        #region DockedColumnInternal

        internal override int DockedColumnInternal
        {
            get
            {
                return this.DockedColumn;
            }
        }

        #endregion //DockedColumnInternal

        #region DockedRowInternal

        internal override int DockedRowInternal
        {
            get
            {
                return this.DockedRow;
            }
        }

        #endregion //DockedRowInternal

        #region FillEntireRowResolved

        internal override bool FillEntireRowResolved
        {
            get
            {
                return this.SettingsResolved.FillEntireRowResolved;
            }
        }

        #endregion //FillEntireRowResolved

        #region FloatingAppearance

        internal override AppearanceBase FloatingAppearance
        {
            get
            {
                if (this.Settings.HasFloatingAppearance == false)
                    return null;

                return this.Settings.FloatingAppearance;
            }
        }

        #endregion //FloatingAppearance

        #region IsBumpedToolsToolbar

        internal override bool IsBumpedToolsToolbar
        {
            get
            {
                return this.rootToolbars != null;
            }
        }

        #endregion //IsBumpedToolsToolbar

        #region IsFloating
        internal override bool IsFloating
        {
            get { return this.dockedPosition == DockedPosition.Floating; }
        }
        #endregion //IsFloating	

        #region IsMainMenuBarInternal

        internal override bool IsMainMenuBarInternal
        {
            get
            {
                return this.isMainMenuBar;
            }
        }
        #endregion  //IsMainMenuBarInternal

        #region IsVisible

        protected override bool IsVisible
        {
            get
            {
                return this.Visible;
            }
        }

        #endregion //IsVisible

        #region MainRootToolbar

        internal override UltraToolbarBase MainRootToolbar
        {
            get
            {
                return mainRootToolbar;
            }
        }

        #endregion //MainRootToolbar

        #region Navigate

        internal override AccessibleObject Navigate(AccessibleNavigation navdir)
        {
            UltraToolbarsDockArea dockArea = this.DockArea;

            if (dockArea != null)
				return dockArea.NavigateToolbar(this, navdir);

            return null;
        }

        #endregion //Navigate

        #region PaddingTopResolved

        internal override int PaddingTopResolved
        {
            get
            {
                return this.SettingsResolved.PaddingTopResolved;
            }
        }

        #endregion //PaddingTopResolved

        #region PaddingBottomResolved

        internal override int PaddingBottomResolved
        {
            get
            {
                return this.SettingsResolved.PaddingBottomResolved;
            }
        }

        #endregion //PaddingBottomResolved

        #region PaddingLeftResolved

        internal override int PaddingLeftResolved
        {
            get
            {
                return this.SettingsResolved.PaddingLeftResolved;
            }
        }

        #endregion //PaddingLeftResolved

        #region PaddingRightResolved

        internal override int PaddingRightResolved
        {
            get
            {
                return this.SettingsResolved.PaddingRightResolved;
            }
        }

        #endregion //PaddingRightResolved

        #region RefreshDockAreaContents

        internal override void RefreshDockAreaContents()
        {
            if (dockedPosition == DockedPosition.Floating)
            {
                FloatingToolbarWindowBase win =
                    this.ToolbarsManager.GetFloatingWindow(this);

                if (win != null)
                    win.DirtyChildElements();
            }
            else
            {
                UltraToolbarsDockArea dockArea =
                    this.ToolbarsManager.GetToolbarDockArea(this);

                if (dockArea != null)
                    dockArea.DirtyChildElements();
            }
        }

        #endregion //RefreshDockAreaContents

        #region ResolveDefaultAppearance

        internal override void ResolveDefaultAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // for scenic ribbon - make sure we have lines demarcating our toolbars
            if (this.ToolbarType == ToolbarType.None
                && !this.IsMainMenuBar
                && Utilities.IsHighContrast
                )
            {
                UltraToolbarsManager tm = this.ToolbarsManager;
                if (tm != null)
                {
                    switch (tm.StyleResolved)
                    {
                        case ToolbarStyle.ScenicRibbon:
                        case ToolbarStyle.Office2010:
                        case ToolbarStyle.Office2013:
							// JDN 11/16/17 - Ensure that the HighContrast BorderColor is only set when it is requested.
							// As a result of not checking this, the Office2013 style reports itself as being in HC mode
							// but does not provide a specific border color so we will end up using the control dark regardless.
							if ( (requestedProps & AppearancePropFlags.BorderColor) != 0 &&
								 !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
							{
								appearance.BorderColor = SystemColors.ControlDark;
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}

                            break;
                    }
                }
            }

            base.ResolveDefaultAppearance(ref appearance, ref requestedProps);
        }

        #endregion //ResolveDefaultAppearance	
    
        #region RootToolbars

        internal override UltraToolbarBase[] RootToolbars
        {
            get
            {
                return this.rootToolbars;
            }
        }

        #endregion //RootToolbars

        #region SaveDockedPosition

        /// <summary>
        /// Only docked positions are remembered, so floating never overwrites the last dock
        /// location.
        /// </summary>
        internal override void SaveDockedPosition()
        {
            if (DockedPosition != DockedPosition.Floating)
            {
                this.positionWhenLastDocked = DockedPosition;
                this.dockedRowWhenLastDocked = DockedRow;
                this.dockedColumnWhenLastDocked = DockedColumn;
            }
        }

        #endregion //SaveDockedPosition

        #region SettingsInternal

        internal override ToolbarSettingsBase SettingsInternal
        {
            get
            {
                return this.Settings;
            }
        }

        #endregion //SettingsInternal

        #region ShouldSerialize

        /// <summary>
        /// Indicates whether any properties have been modified from there default values.
        /// </summary>
        /// <returns>True if any properties have been modified from there default values; false otherwise.</returns>
        public override bool ShouldSerialize()
        {
            return base.ShouldSerialize() ||
                    this.ShouldSerializeDockedColumn() ||
                    this.ShouldSerializeDockedPosition() ||
                    this.ShouldSerializeDockedRow() ||
                    this.ShouldSerializeFloatingSize() ||
                    this.ShouldSerializeFloatingLocation() ||
                    this.ShouldSerializeIsMainMenuBar() ||
                    this.IsStockToolbar == false ||
                    this.KeyTip != UltraToolbar.DefaultKeyTip ||
                    this.ShouldSerializeSettings() ||
                    this.ShouldSerializeShowInToolbarList() ||
                    this.ShouldSerializeText() ||
                    this.ShouldSerializeVisible();
        }

        #endregion // ShouldSerialize

        #region ShowAddRemoveButtonsInQuickCustomize

        internal override bool ShowAddRemoveButtonsInQuickCustomize
        {
            get
            {
                return true;
            }
        }

        #endregion //ShowAddRemoveButtonsInQuickCustomize

        #region ShowToolTipsResolved

        internal override bool ShowToolTipsResolved
        {
            get
            {
                return this.SettingsResolved.ShowToolTipsResolved;
            }
        }

        #endregion //ShowToolTipsResolved	
    
        #region SortToolsByIndex

        internal override bool SortToolsByIndex
        {
            get
            {
                return false;
            }
        }

        #endregion //SortToolsByIndex

        #region ToolDisplayStyleResolved

        internal override ToolDisplayStyle ToolDisplayStyleResolved
        {
            get
            {
                return this.SettingsResolved.ToolDisplayStyleResolved;
            }
        }

        #endregion //ToolDisplayStyleResolved

        #region ToolOrientationResolved

        internal override ToolOrientation ToolOrientationResolved
        {
            get
            {
                return this.SettingsResolved.ToolOrientationResolved;
            }
        }

        #endregion //ToolOrientationResolved

        #region ToolSpacingResolved

        internal override int ToolSpacingResolved
        {
            get
            {
                return this.SettingsResolved.ToolSpacingResolved;
            }
        }

        #endregion //ToolSpacingResolved

        #region ToString

        /// <summary>
        /// Returns a string representing this instance.
        /// </summary>
        /// <returns>A string containing the key and text if any; otherwise it returns the type name.</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            string key = this.Key;
            if (key != null && key.Length > 0)
            {
                sb.Append("[");
                sb.Append(this.Key);
                sb.Append("] - ");
            }

            sb.Append(this.Text);

            if (this.IsMainMenuBar)
                sb.Append(" (main menu)");

            return sb.ToString();
        }

        #endregion //ToString

        #region UnderlyingToolbar

        /// <summary>
        /// Returns the underlying toolbar in the heirarchy (if any).
        /// </summary>
        /// <remarks>
        /// <para class="body">This property is only useful in an MdiMergeManager scenario. Since it is possible that toolbars can be merged together, this property can be useful to determine which tools are being displayed. Also, certain operations, such as changes of property values are defered to the underlying toolbar.</para>
        /// </remarks>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override UltraToolbar UnderlyingToolbar
        {
            get
            {
                return this.underlyingToolbar;
            }
        }

        #endregion //UnderlyingToolbar	

        #region UseLargeImagesResolved

        internal override bool UseLargeImagesResolved
        {
            get
            {
                return this.SettingsResolved.UseLargeImagesResolved;
            }
        }

        #endregion //UseLargeImagesResolved

        #region GetNotificationSettingsOwnerParent
        /// <summary>
        /// Returns the <see cref="INotificationBadgeSettingsOwner"/> that is used as the next parent in resolving notification badge settings.
        /// </summary>
        /// <returns>The main root toolbar for a bumped tools toolbar; otherwise the parent returned by the base class.</returns>
        protected override INotificationBadgeSettingsOwner GetNotificationSettingsOwnerParent()
        {
            if (this.IsBumpedToolsToolbar)
                return this.MainRootToolbar;

            return base.GetNotificationSettingsOwnerParent();
        }
        #endregion //GetNotificationSettingsOwnerParent

        #endregion //Base Class Overrides

        #region Public Properties

        #region DockedColumn

        /// <summary>
        /// Returns or sets the docked column this toolbar should reside in when the <see cref="DockedPosition"/> is set to any of the docked positions.
        /// </summary>
        /// <seealso cref="DockedPosition"/>
        /// <seealso cref="ToolBase.BumpedFromToolbar"/>
        /// <remarks>
        /// <p class="body"><b>DockedColumn</b> has no effect if the <b>DockedPosition</b> is <b>Floating</b>.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraToolbar_P_DockedColumn")]
        [LocalizedCategory("LC_Data")]
        public int DockedColumn
        {
            get
            {
                return this.dockedColumn;
            }
            set
            {
                if (value != this.dockedColumn)
                {
                    // Repositioning is skipped without a manager. The new value is still stored
                    // and notified. An explicit column also cancels any pending return to a
                    // relative location.
                    VerifyCanBeModified();

                    this.dockedColumn = value;

                    // AS - 12/13/06 Layout Manager
                    this.returnToRelativeLocation = false;

                    // AS - 10/17/06 - Fixed bug when ToolbarsManager was null.
                    if (this.ToolbarsManager != null)
                        Reposition(this.DockedPosition, this.DockedRow, this.DockedColumn);

                    this.NotifyPropChange(PropertyIds.DockedColumn);
                }
            }
        }

        #region ShouldSerializeDockedColumn

        /// <summary>
        /// Indicates whether the <see cref="DockedColumn"/> should be serialized.
        /// </summary>
        /// <seealso cref="DockedColumn"/>
        /// 
        protected internal bool ShouldSerializeDockedColumn()
        {
            return this.dockedColumn != -1;
        }

        #endregion //ShouldSerializeDockedColumn

        #region ResetDockedColumn

        /// <summary>
        /// Resets the <see cref="DockedColumn"/> to its default value.
        /// </summary>
        /// <seealso cref="DockedColumn"/>
        /// <seealso cref="ShouldSerializeDockedColumn"/>		
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDockedColumn()
        {
            this.DockedColumn = -1;
        }

        #endregion //ResetDockedColumn

        #endregion //DockedColumn

        #region DockedPosition

        /// <summary>
        /// Returns or sets the position the toolbar should appear within the UltraToolbarsManager.
        /// </summary>
        /// <remarks>
        /// <p class="body"><html><p class="body">Use the value <b>Floating</b> if you want the toolbar to display in a floating window.</p><p class="body">Use the values <b>Left</b>, <b>Right</b>, <b>Top</b> and <b>Bottom</b> to dock the toolbar on the left, right, top, or bottom of the manager, respectively.</p></html></p>
        /// </remarks>
        /// <seealso cref="ToolBase.BumpedFromToolbar"/>
        /// <seealso cref="ToolbarSettingsResolved.AllowDockLeftResolved"/>
        /// <seealso cref="ToolbarSettingsResolved.AllowDockRightResolved"/>
        /// <seealso cref="ToolbarSettingsResolved.AllowDockTopResolved"/>
        /// <seealso cref="ToolbarSettingsResolved.AllowDockBottomResolved"/>
        [LocalizedDescription("LD_UltraToolbar_P_DockedPosition")]
        [LocalizedCategory("LC_Appearance")]
        public DockedPosition DockedPosition
        {
            get
            {
                return this.dockedPosition;
            }
            set
            {
                if (value != this.dockedPosition)
                {
                    VerifyCanBeModified();

                    // close any open submenus
                    if (this.ToolbarsManager != null)
                        this.CloseOpenSubmenuTools(null);

                    // AS - 12/13/06 Layout Manager
                    this.returnToRelativeLocation = false;

                    SetDockedPosition(value);
                }
            }
        }

        #region ShouldSerializeDockedPosition

        /// <summary>
        /// Indicates whether the <see cref="DockedPosition"/> should be serialized.
        /// </summary>
        /// <seealso cref="DockedPosition"/>
        protected internal bool ShouldSerializeDockedPosition()
        {
            return DockedPosition.Top != this.dockedPosition;
        }

        #endregion //ShouldSerializeDockedPosition

        #region ResetDockedPosition

        /// <summary>
        /// Resets the <see cref="DockedPosition"/> to its default value.
        /// </summary>
        /// <seealso cref="DockedPosition"/>
        /// <seealso cref="ShouldSerializeDockedPosition"/>		
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDockedPosition()
        {
            this.DockedPosition = DockedPosition.Top;
        }

        #endregion //ResetDockedPosition

        #endregion //DockedPosition

        #region DockedRow

        /// <summary>
        /// Returns or sets the docked row this toolbar should reside in when the <see cref="DockedPosition"/> is set to any of the docked positions.
        /// </summary>
        /// <remarks>
        /// <p class="body"><b>DockedRow</b> has no effect if the <see cref="DockedPosition"/> is <b>Floating</b>. </p>
        /// </remarks>
        /// <seealso cref="DockedPosition"/>
        /// <seealso cref="ToolBase.BumpedFromToolbar"/>
        [LocalizedDescription("LD_UltraToolbar_P_DockedRow")]
        [LocalizedCategory("LC_Data")]
        public int DockedRow
        {
            get
            {
                return this.dockedRow;
            }
            set
            {
                if (value != this.dockedRow)
                {
                    VerifyCanBeModified();

                    this.dockedRow = value;

                    // AS - 12/13/06 Layout Manager
                    this.returnToRelativeLocation = false;

                    // AS - 10/17/06 - Fixed bug when ToolbarsManager was null.
                    if (this.ToolbarsManager != null)
                        Reposition(this.DockedPosition, this.DockedRow, this.DockedColumn);

                    this.NotifyPropChange(PropertyIds.DockedRow);
                }
            }
        }

        #region ShouldSerializeDockedRow

        /// <summary>
        /// Indicates whether the <see cref="DockedRow"/> should be serialized.
        /// </summary>
        /// <seealso cref="DockedRow"/>
        protected internal bool ShouldSerializeDockedRow()
        {
            return this.dockedRow != -1;
        }

        #endregion //ShouldSerializeDockedRow

        #region ResetDockedRow

        /// <summary>
        /// Resets the <see cref="DockedRow"/> to its default value.
        /// </summary>
        /// <seealso cref="DockedRow"/>
        /// <seealso cref="ShouldSerializeDockedRow"/>		
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDockedRow()
        {
            this.DockedRow = -1;
        }

        #endregion //ResetDockedRow

        #endregion //DockedRow

        #region FloatingLocation

        /// <summary>
        /// Returns or sets the location of the toolbar within the UltraToolbarsManager when the <see cref="DockedPosition"/> is <b>Floating</b>.
        /// </summary>
        /// <seealso cref="FloatingSize"/>
        [LocalizedDescription("LD_UltraToolbar_P_FloatingLocation")]
        [LocalizedCategory("LC_Appearance")]
        public Point FloatingLocation
        {
            get
            {
                return this.floatingLocation;
            }
            set
            {
                if (value != this.floatingLocation)
                {
                    VerifyCanBeModified();

                    this.floatingLocation = value;
                    this.NotifyPropChange(PropertyIds.FloatingLocation);
                }
            }
        }

        #region ShouldSerializeFloatingLocation

        /// <summary>
        /// Indicates whether the <see cref="FloatingLocation"/> should be serialized.
        /// </summary>
        /// <seealso cref="FloatingLocation"/>
        protected internal bool ShouldSerializeFloatingLocation()
        {
            return this.floatingLocation.X != 0 || this.floatingLocation.Y != 0;
        }

        #endregion //ShouldSerializeFloatingLocation

        #region ResetFloatingLocation

        /// <summary>
        /// Resets the <see cref="FloatingLocation"/> to its default value.
        /// </summary>
        /// <seealso cref="FloatingLocation"/>
        /// <seealso cref="ShouldSerializeFloatingLocation"/>		
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetFloatingLocation()
        {
            // The setter checks modifiability again, but the reset checks first so that an equal
            // value still throws when modification is not allowed.
            VerifyCanBeModified();
            this.FloatingLocation = Point.Empty;
        }

        #endregion //ResetFloatingLocation

        #endregion //FloatingLocation

        #region FloatingSize

        /// <summary>
        /// Returns or sets the size of the toolbar within the UltraToolbarsManager when the <see cref="DockedPosition"/> is <b>Floating</b>.
        /// </summary>
        /// <remarks>
        /// <p class="body">If not initialized or set to <b>Size.Empty</b> the toolbar will display at its default size based on its content.</p>
        /// </remarks>
        /// <seealso cref="FloatingLocation"/>
        [LocalizedDescription("LD_UltraToolbar_P_FloatingSize")]
        [LocalizedCategory("LC_Appearance")]
        public Size FloatingSize
        {
            get
            {
                return this.floatingSize;
            }
            set
            {
                if (value != this.floatingSize)
                {
                    VerifyCanBeModified();

                    this.InternalSetFloatingSize(value);

                    this.NotifyPropChange(PropertyIds.FloatingSize);
                }
            }
        }

        #region ShouldSerializeFloatingSize

        /// <summary>
        /// Indicates whether the <see cref="FloatingSize"/> should be serialized.
        /// </summary>
        /// <seealso cref="DockedPosition"/>
        protected internal bool ShouldSerializeFloatingSize()
        {
            return this.floatingSize.Width != 0 || this.floatingSize.Height != 0;
        }

        #endregion //ShouldSerializeFloatingSize

        #region ResetFloatingSize

        /// <summary>
        /// Resets the <see cref="FloatingSize"/> to its default value.
        /// </summary>
        /// <seealso cref="FloatingSize"/>
        /// <seealso cref="ShouldSerializeFloatingSize"/>		
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetFloatingSize()
        {
            VerifyCanBeModified();
            this.FloatingSize = Size.Empty;
        }

        #endregion //ResetFloatingSize

        #endregion //FloatingSize

        #region Index

        /// <summary>
        /// Returns the zero-based index of this toolbar within the <see cref="ToolbarsManager.Toolbars"/> collection.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property will return -1 if the toolbar is not contained in the ToolbarsManager.Toolbars collection or if the toolbar is not part of a ToolbarsManager.</p>
        /// </remarks>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), MergableProperty(false)]
        public int Index
        {
            get
            {
                if (this.ToolbarsManager != null)
                    return this.ToolbarsManager.Toolbars.IndexOf(this);
                else
                    return -1;
            }
        }

        #endregion //Index

        #region IsMainMenuBar

        // JJD 1/28/03
        // Added ability to set this property. It used to be a
        // read-only.
        //
        /// <summary>
        /// Returns or sets whether the toolbar is the main menu bar.
        /// </summary>
        /// <remarks>
        /// <p class="body">It's recommended that you do not programmatically change this property at runtime (other than changing the ToolStyle of the manager). You should only set this property (or the ToolStyle of the manager) once when the toolbar is placed in the <see cref="ToolbarsManager"/> during design-time.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraToolbar_P_IsMainMenuBar")]
        [LocalizedCategory("LC_Appearance")]
        public bool IsMainMenuBar
        {
            get
            {
                return this.isMainMenuBar;
            }
            set
            {
                // The main menu bar flag cannot change while an initialized manager is MDI merged.
                // Only one main menu bar is allowed, and task pane toolbars can never be one.
                if (this.ToolbarsManager != null && this.ToolbarsManager.Initialized && this.ToolbarsManager.IsMdiMerged)
                    throw new InvalidOperationException(SR.GetString("LE_V2_Exception_52"));
                
                if (value != this.isMainMenuBar)
                {
                    VerifyCanBeModified();

                    if (value && this.ToolbarsManager != null && this.ToolbarsManager.MainMenuBar != null)
                        throw new InvalidOperationException(SR.GetString("LE_V2_Exception_53"));

                    // AS - NAS v6.3
                    if (this is UltraTaskPaneToolbar)
                        throw new InvalidOperationException(SR.GetString("LE_V2_Exception_123"));

                    this.isMainMenuBar = value;

                    // A main menu bar is forced visible. The field is set directly, so no
                    // visibility events or dock updates happen here.
                    if (this.IsMainMenuBar)
						#pragma warning disable 618,612
                        this.visible = true;
						#pragma warning restore 618,612

                    // AS - 10/17/06 - Fixed bug when ToolbarsManager was null.
                    if (value && this.ToolbarsManager != null)
                        Reposition(this.DockedPosition, this.DockedRow, this.DockedColumn);

                    this.NotifyPropChange(PropertyIds.IsMainMenuBar);
                }
            }
        }

        #region ShouldSerializeIsMainMenuBar

        /// <summary>
        /// Indicates whether the <see cref="IsMainMenuBar"/> should be serialized.
        /// </summary>
        /// <seealso cref="IsMainMenuBar"/>
        protected bool ShouldSerializeIsMainMenuBar()
        {
            return this.isMainMenuBar;
        }

        #endregion //ShouldSerializeIsMainMenuBar

        #region ResetIsMainMenuBar

        /// <summary>
        /// Resets the <see cref="IsMainMenuBar"/> to its default false.
        /// </summary>
        /// <seealso cref="IsMainMenuBar"/>
        /// <seealso cref="ShouldSerializeIsMainMenuBar"/>		
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetIsMainMenuBar()
        {
            this.IsMainMenuBar = false;
        }

        #endregion //ResetIsMainMenuBar

        #endregion //IsMainMenuBar

        #region IsStockToolbar
        /// <summary>
        /// Indicates whether the toolbar is added to the manager when the any of the reset methods are invoked on the UltraToolbarsManager.
        /// </summary>
        [DefaultValue(true)]
        [LocalizedDescription("LD_ToolBase_P_IsStockToolbar")]
        [LocalizedCategory("LC_Behavior")]
        public bool IsStockToolbar
        {
            get
            {
                return this.isStockToolbar;
            }
            set
            {
                if (value != this.IsStockToolbar)
                {
                    VerifyCanBeModified();

                    // The stock flag can change only on ordinary toolbars. Others throw.
                    if (this.ToolbarType != ToolbarType.None)
                        throw new Exception("LE_V2_Exception_126");

                    this.isStockToolbar = value;

                    this.NotifyPropChange(PropertyIds.IsStockToolbar);
                }
            }
        }
        #endregion //IsStockToolbar

        #region Key
        /// <summary>
        /// Returns or sets the key of the toolbar.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), MergableProperty(false)]
        [LocalizedDescription("LD_UltraToolbar_P_Key")]
        [LocalizedCategory("LC_Data")]
        public override string Key
        {
            get
            {
                return base.Key;
            }
            set
            {
                // Renaming is allowed only without a manager or in design mode.
                if (!this.Key.Equals(value))
                {
                    if (this.ToolbarsManager != null && !this.ToolbarsManager.IsDesignMode)
                        throw new NotSupportedException(SR.GetString("LE_V2_Exception_54"));

                    VerifyCanBeModified();

                    base.Key = value;
                    this.NotifyPropChange(PropertyIds.Key);
                }
            }
        }

        #region ShouldSerializeKey
        /// <summary>
        /// Key is never to be serailized
        /// </summary>
        public override bool ShouldSerializeKey()
        {
            return false;
        }
        #endregion //ShouldSerializeKey

        #region ResetKey
        /// <summary>
        /// Key is never to be reset
        /// </summary>
        public override void ResetKey()
        {
        }
        #endregion //ResetKey	
        #endregion //Key

        #region KeyTip

        // JJD 1/10/06 - NAS 6.1 Keyboard Support
        /// <summary>
        /// Returns or sets the key tip used to reach the toolbar from the keyboard.
        /// </summary>
        [DefaultValue(UltraToolbar.DefaultKeyTip)]
        [LocalizedDescription("LD_UltraToolbar_P_KeyTip")]
        [LocalizedCategory("LC_Data")]
        [Localizable(true)]
        public string KeyTip
        {
            get
            {
                return this.keyTip;
            }
            set
            {
                // normalize the string
                ToolbarsManagerUtilities.ValidateKeyTip(ref value);

                if (value != this.keyTip)
                {
                    this.VerifyCanBeModified();

                    this.keyTip = value;
                    this.NotifyPropChange(PropertyIds.KeyTip);
                }
            }
        }

        #endregion //KeyTip

        #region ParentCollection

        /// <summary>
        /// Returns the collection to which the toolbar belongs.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ToolbarsCollection ParentCollection
        {
            get
            {
                return (ToolbarsCollection)this.PrimaryCollection;
            }
        }

        #endregion //ParentCollection

        #region Settings

        /// <summary>
        /// Returns an object that represents the settings for this toolbar.
        /// </summary>
        [LocalizedDescription("LD_UltraToolbar_P_Settings")]
        [LocalizedCategory("LC_Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ToolbarSettings Settings
        {
            get
            {
                if (toolbarSettings == null)
                {
                    this.toolbarSettings = new ToolbarSettings(this);
                    // Settings are created lazily, and the toolbar subscribes to them so their
                    // changes surface as a ToolbarSettings property change.
                    this.toolbarSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
                return this.toolbarSettings;
            }
        }

        #region ShouldSerializeSettings

        /// <summary>
        /// Indicates whether the <see cref="Settings"/> should be serialized.
        /// </summary>
        /// <seealso cref="Settings"/>
        protected internal bool ShouldSerializeSettings()
        {
            // Settings borrowed from an MDI child are not serialized. Only settings owned by this
            // toolbar are.
            return (this.toolbarSettings != null && this.toolbarSettings.Owner == this && this.toolbarSettings.ShouldSerialize());
        }

        #endregion //ShouldSerializeSettings

        #region ResetSettings

        /// <summary>
        /// Resets <see cref="Settings"/> to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSettings()
        {
            if (this.toolbarSettings != null)
                this.toolbarSettings.Reset();
        }

        #endregion //ResetSettings

        #endregion // Settings

        #region SettingsResolved
        /// <summary>
        /// Returns an object that contains property values for the Toolbar.Settings objects after resolving and inheritance from control parents.
        /// </summary>	
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ToolbarSettingsResolved SettingsResolved
        {
            get
            {
                if (this.toolbarSettingsResolved == null)
                    this.toolbarSettingsResolved = new ToolbarSettingsResolved(this);

                return this.toolbarSettingsResolved;
            }
        }
        #endregion // SettingsResolved

        #region ShowInToolbarList

        /// <summary>
        /// Returns or sets a flag indicating whether the toolbar should appear in the toolbar list in customization or visibility dialog.
        /// </summary>
        [LocalizedDescription("LD_UltraToolbar_P_ShowInToolbarList")]
        [LocalizedCategory("LC_Appearance")]
        public bool ShowInToolbarList
        {
            get
            {
                return this.showInToolbarList;
            }
            set
            {
                if (value != this.showInToolbarList)
                {
                    VerifyCanBeModified();

                    this.showInToolbarList = value;
                    this.NotifyPropChange(PropertyIds.ShowInToolbarList);
                }
            }
        }

        #region ShouldSerializeShowInToolbarList

        /// <summary>
        /// Indicates whether the <see cref="ShowInToolbarList"/> should be serialized.
        /// </summary>
        /// <seealso cref="ShowInToolbarList"/>
        protected bool ShouldSerializeShowInToolbarList()
        {
            return this.showInToolbarList == false;
        }

        #endregion //ShouldSerializeShowInToolbarList

        #region ResetShowInToolbarList

        /// <summary>
        /// Resets the <see cref="ShowInToolbarList"/> to its default value.
        /// </summary>
        /// <seealso cref="ShowInToolbarList"/>
        /// <seealso cref="ShouldSerializeShowInToolbarList"/>		
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetShowInToolbarList()
        {
            this.ShowInToolbarList = true;
        }

        #endregion //ResetShowInToolbarList

        #endregion //ShowInToolbarList

        #region TearawayToolOwner

        /// <summary>
        /// Returns a <see cref="ToolBase"/> object that represents the parent tear away menu tool for this <see cref="UltraToolbar"/> instance.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ToolBase TearawayToolOwner
        {
            get
            {
                return this.tearawayToolOwner;
            }
        }

        #endregion //TearawayToolOwner

        #region TearawayToolOwnerInternal

        internal override ToolBase TearawayToolOwnerInternal
        {
            get
            {
                return tearawayToolOwner;
            }
        }

        #endregion //TearawayToolOwnerInternal

        #region Text

        /// <summary>
        /// Returns or sets the text displayed on the toolbar.
        /// </summary>
        [LocalizedDescription("LD_UltraToolbar_P_Text")]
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
                if (this.text != value)
                {
                    VerifyCanBeModified();

                    this.text = value;
                    this.NotifyPropChange(PropertyIds.Text);
                }
            }
        }

        /// <summary>
        /// Indicates whether the <see cref="Text"/> should be serialized.
        /// </summary>
        /// <seealso cref="Text"/>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Advanced)]
        protected internal bool ShouldSerializeText()
        {
            return ToolbarsManagerUtilities.IsNullOrEmpty(this.text) == false;
        }

        /// <summary>
        /// Resets the text to <b>String.Empty</b>.
        /// </summary>
        /// <seealso cref="Text"/>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetText()
        {
            this.Text = string.Empty;
        }
        #endregion //Text

        #region ToolbarsManager

        /// <summary>
        /// Returns the <see cref="UltraToolbarsManager"/> instance this toolbar instance belongs to.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public sealed override UltraToolbarsManager ToolbarsManager
        {
            get
            {
                ToolbarsCollection coll = this.ParentCollection;

                // The manager is found by trying, in order, the parent collection, tearaway owner,
                // first root toolbar and then the owning task pane. Null means detached.
                if (coll != null)
                    return coll.ToolbarsManager;

                if (this.TearawayToolOwner != null)
                    return this.TearawayToolOwner.ToolbarsManager;

                // A bumped-tools toolbar is assumed to have at least one root toolbar here.
                if (this.rootToolbars != null)
                    return this.rootToolbars[0].ToolbarsManager;

                if (this.taskPaneToolbar != null)
                    return this.taskPaneToolbar.ToolbarsManager;

                return null;
            }
        }

        #endregion //ToolbarsManager	

        // AS - 11/29/06 AppStyling
        #region UIRole
        /// <summary>
        /// Returns the resolved <see cref="UIRole"/>.
        /// </summary>
        /// <remarks>
        /// <p class="body">If <see cref="UltraToolbarsManager.UseAppStylingResolved"/> is true, this property returns the UIRole that controls the appearance of this object.</p>
        /// </remarks>
        /// <seealso cref="UltraToolbarsManager.UseAppStylingResolved"/>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override UIRole UIRole
        {
            get
            {
                StyleUtils.Role uiRole;

                if (this.IsMainMenuBar)
                {
                    if (this.IsVertical)
                        uiRole = StyleUtils.Role.MainMenubarVertical;
                    else
                        uiRole = StyleUtils.Role.MainMenubarHorizontal;
                }
                else if (this.OwningTaskPaneToolbar != null)
                    uiRole = StyleUtils.Role.TaskPaneToolbar;
                else if (this.rootToolbars != null)
                    uiRole = StyleUtils.Role.QuickCustomizeToolbar;
                else if (this.IsVertical)
                    uiRole = StyleUtils.Role.ToolbarVertical;
                else
                    uiRole = StyleUtils.Role.ToolbarHorizontal;

                return StyleUtils.GetRole(this.ToolbarsManager, uiRole);
            }
        }
        #endregion //UIRole

        #region Visible
        /// <summary>
        /// Returns or sets a flag indicating whether the toolbar is visible.
        /// </summary>
        [LocalizedDescription("LD_UltraToolbar_P_Visible")]
        [LocalizedCategory("LC_Appearance")]
        public bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                this.VerifyCanBeModified();
                this.InternalSetVisible(value, true);
            }
        }

        #region ShouldSerializeVisible
        /// <summary>
        /// Indicates whether the <see cref="Visible"/> should be serialized.
        /// </summary>
        /// <seealso cref="Visible"/>
        protected bool ShouldSerializeVisible()
        {
            return this.visible == false;
        }
        #endregion //ShouldSerializeVisible

        #region ResetVisible
        /// <summary>
        /// Resets the <see cref="Visible"/> to its default value.
        /// </summary>
        /// <seealso cref="Visible"/>		
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetVisible()
        {
            this.Visible = true;
        }
        #endregion // ResetVisible
        #endregion //Visible

        #region VisibleResolvedInternal
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal override bool VisibleResolvedInternal
        {
            get
            {
                UltraToolbarsManager tm = this.ToolbarsManager;

                if (tm == null)
                    return this.IsVisible;

                // An inherited floating toolbar is never shown in the designer.
                if (this.Inherited &&
                    this.DockedPosition == DockedPosition.Floating &&
                    tm.IsDesignMode)
                    return false;

                if (this.IsHiddenByMdiMerge)
                    return false;
                else if (this.isMdiMergeToolbar && this.underlyingToolbar == null)
                    return false;

                // AS - 10/06/06 Optimization
                // Inline the enforcement the Office2007Resolution check since we'll always
                // hit it in the Office2007 scenario.
                //
                if (this is UltraTaskPaneToolbar == false &&
                    this.IsBumpedToolsToolbar == false &&
                    tm.EnforceOffice2007Resolution == true)
                    return false;

                // AS - NAS v6.3
                // task pane toolbars shouldn't be visible if the owning task pane is not visible.
                if (this.OwningTaskPaneToolbar != null && !this.OwningTaskPaneToolbar.VisibleResolved)
                    return false;

                // AS - 10/06/06 Optimization
                // Do this check last since it is most likely to fail.
                if (this.tearawayToolOwner != null)
                {
                    // A tearaway toolbar is hidden when its merge tool has no underlying tool, or
                    // when its control container tool has no control.
                    if ((this.tearawayToolOwner.IsMdiMergeTool && this.tearawayToolOwner.UnderlyingTool == null) ||
                        (this.tearawayToolOwner.IsControlContainer && this.tearawayToolOwner.Control == null))
                        return false;
                }

                return this.IsVisible;
            }
        }
        #endregion //VisibleResolvedInternal
        #endregion //Public Properties

        #region Internal Properties

        #region CanBeDragged

        internal override bool CanBeDragged
        {
            get
            {
                // AS - NAS v6.3
                if (this.OwningTaskPaneToolbar != null)
                    return this.OwningTaskPaneToolbar.CanBeDragged;

                // bumped toolbars don't support dragging
                if (this.IsBumpedToolsToolbar)
                    return false;

                // AS - 1/16/06 NAS v8.1 - UltraToolbarsManagerSecurity
                if (this.ToolbarsManager == null)

                    return false;

                if (!this.ToolbarsManager.Enabled)
                    return false;

                if (this.DockedPosition == DockedPosition.Floating)
                    return true;

                ToolbarSettingsResolved settings = this.SettingsResolved;

                // if FillEntireRow resolves to false then the toolbar can be moved
                // within the docked area.
                if (settings.FillEntireRowResolved == false)
                    return true;

                // AS - 1/16/06 NAS v8.1 - UltraToolbarsManagerSecurity
                if (settings.AllowFloatingResolved == true)
                    return true;

                // UltraToolbarDockArea has one static collection of toolbars 
                // and the dock rows in a toolbar dock area are based upon the 
                // toolbars within that collection. There is no support for having 
                // multiple rows that represent a particular position
                // since that would be too difficult (need to loop through all the
                // rows to find the right row, insert row at end and move toolbars).
                // Therefore if the row fills the entire row, the only way we can
                // move it is to move it through another part of the UI. That is, if
                // we have only one toolbar in a particular row and that toolbar can be
                // floated or moved down (in logical order of the dock area), then we can
                // float or move down to adjacent dock area as appropriate.
                UltraToolbarsDockArea dockArea = this.DockArea;

                if (dockArea == null)
                    return false;

                // With more than one row the toolbar can still be moved to another row in the same
                // area.
                if (dockArea.DockRows.Count > 1)
                    return true;

                switch (this.DockedPosition)
                {
                    case DockedPosition.Left:
                        // AS - 1/16/06 NAS v8.1 - UltraToolbarsManagerSecurity
                        return settings.AllowDockRightResolved ||
                                settings.AllowDockTopResolved ||
                                settings.AllowDockBottomResolved;
                    case DockedPosition.Right:
                        // AS - 1/16/06 NAS v8.1 - UltraToolbarsManagerSecurity
                        return settings.AllowDockLeftResolved ||
                            settings.AllowDockTopResolved ||
                            settings.AllowDockBottomResolved;
                    case DockedPosition.Bottom:
                        // AS - 1/16/06 NAS v8.1 - UltraToolbarsManagerSecurity
                        return settings.AllowDockRightResolved ||
                            settings.AllowDockTopResolved ||
                            settings.AllowDockLeftResolved;
                    case DockedPosition.Top:
                        // AS - 1/16/06 NAS v8.1 - UltraToolbarsManagerSecurity
                        return settings.AllowDockRightResolved ||
                            settings.AllowDockLeftResolved ||
                            settings.AllowDockBottomResolved;
                    default:
                        return false;
                }
            }
        }

        #endregion //CanBeDragged

        #region CloseToolbarTool

        internal ToolbarCloseButtonTool CloseToolbarTool
        {
            get
            {
                if (this.OwningTaskPaneToolbar == null ||
                    !this.SettingsResolved.AllowHidingResolved)
                    return null;

                return this.OwningTaskPaneToolbar.CloseButtonTool;
            }
        }

        #endregion //CloseToolbarTool

        #region CloseWindowTool

        internal override SystemActionTool CloseWindowTool
        {
            get
            {
                UltraToolbarsManager tm = this.ToolbarsManager;

                if (tm == null)
                    return null;

                if (!this.IsMainMenuBar)
                    return null;

                if (tm.SystemMenu == null)
                    return null;

                if (tm.ShowMdiButtonsInRibbon)
                    return null;

                // SC_CLOSE
                if (this.closeWindowTool == null)
                    this.closeWindowTool = new SystemActionTool(string.Empty, this, 0xF060, false, null);

                return this.closeWindowTool;
            }
        }

        #endregion //CloseWindowTool

        #region DockArea

        internal UltraToolbarsDockArea DockArea
        {
            get
            {
                UltraToolbarsManager tm = this.ToolbarsManager;

                if (tm != null)
                    return tm.GetToolbarDockArea(this);

                return null;
            }
        }

        #endregion // DockArea

        #region ExtraTools

        internal override ToolBase[] ExtraTools
        {
            get
            {
                // The slot count must match the fills below exactly, or the array keeps null
                // entries. Next and previous buttons take two slots.
                int cnt = 0;

                if (this.CloseToolbarTool != null)
                    cnt += 1;

                if (this.Tools.NewToolPlaceHolder != null)
                    cnt += 1;

                // AS - NAS v6.3
                if (this.OwningTaskPaneToolbar != null)
                {
                    if (this.OwningTaskPaneToolbar.ShowNavigationMenuInToolbar)
                        cnt += 1;

                    if (this.OwningTaskPaneToolbar.ShowHeaderLabelInToolbar)
                        cnt += 1;

                    if (this.OwningTaskPaneToolbar.ShowNextPreviousButtonInToolbar)
                        cnt += 2;

                    if (this.OwningTaskPaneToolbar.ShowHomeButtonInToolbar)
                        cnt += 1;
                }

                // JJD 12/20/05
                // if this is a root toolbar and we are in runtime mode then add the qat customize tool
                // for the qat
                if (this.IsBumpedToolsToolbar &&
                    this.MainRootToolbar is QuickAccessToolbar &&
                    this.ToolbarsManager != null &&
                    this.ToolbarsManager.IsDesignMode == false)
                    cnt += 1;

                ToolBase[] tools = new ToolBase[cnt];

                int j = 0;

                // AS - NAS v6.3
                if (this.OwningTaskPaneToolbar != null)
                {
                    // The fill order sets the display order: previous, next, home, label, then the
                    // navigation menu after the label, close button, the new-tool placeholder, and
                    // last the QAT customize tool.
                    if (this.OwningTaskPaneToolbar.ShowNextPreviousButtonInToolbar)
                    {
                        tools[j++] = this.OwningTaskPaneToolbar.NavigatePreviousTool;
                        tools[j++] = this.OwningTaskPaneToolbar.NavigateNextTool;
                    }

                    if (this.OwningTaskPaneToolbar.ShowHomeButtonInToolbar)
                        tools[j++] = this.OwningTaskPaneToolbar.NavigateHomeTool;

                    if (this.OwningTaskPaneToolbar.ShowHeaderLabelInToolbar)
                        tools[j++] = this.OwningTaskPaneToolbar.NavigationLabelTool;

                    // navigation menu appears after the navigation label
                    if (this.OwningTaskPaneToolbar.ShowNavigationMenuInToolbar)
                        tools[j++] = this.TaskPaneToolbarMenu;
                }

                if (this.CloseToolbarTool != null)
                    tools[j++] = this.CloseToolbarTool;

                if (this.Tools.NewToolPlaceHolder != null)
                    tools[j++] = this.Tools.NewToolPlaceHolder;

                // JJD 12/20/05
                // if this is a root toolbar and we are in runtime mode then add the qat customize tool
                // for the qat at the end of the tool collection since we want it the very first tool in
                // the row
                if (this.IsBumpedToolsToolbar &&
                    this.MainRootToolbar is QuickAccessToolbar &&
                    this.ToolbarsManager != null &&
                    this.ToolbarsManager.IsDesignMode == false)
                    tools[j++] = ((QuickAccessToolbar)this.MainRootToolbar).GetQatCustomizeMenuTool(this);

                return tools;
            }
        }

        #endregion //ExtraTools

        #region FloatingSizeWithoutPadding

        internal Size FloatingSizeWithoutPadding
        {
            get
            {
                Size floatingSize = this.FloatingSize;
                ToolbarSettingsResolved settings = this.SettingsResolved;

                // Padding on both sides is taken off. For example, a 200x40 size with left 2,
                // right 2, top 3 and bottom 3 gives 196x34. An empty size turns negative.
                floatingSize.Width -= settings.PaddingLeftResolved + settings.PaddingRightResolved;
                floatingSize.Height -= settings.PaddingTopResolved + settings.PaddingBottomResolved;
                return floatingSize;
            }
        }
        #endregion //FloatingSizeWithoutPadding	
    
        #region GrabHandleWidth
        internal override int GrabHandleWidth
        {
            get
            {
                if (this.ToolbarsManager.LockToolbars ||
                    dockedPosition == DockedPosition.Floating ||
                    this.SettingsResolved.GrabHandleStyleResolved == GrabHandleStyle.None)
                {
                    return 0;
                }

                // The extra 3 pixels are added to the style's grab handle size. Locked, floating
                // or handle-less toolbars get 0.
                if (this.IsVertical)
                    return 3 + this.ToolbarsManager.GetResolvedVerticalToolbarGrabHandleHeight(this);
                else
                    return 3 + this.ToolbarsManager.GetResolvedHorizontalToolbarGrabHandleWidth(this);
            }
        }
        #endregion //GrabHandleWidth	

        #region IsHiddenByMdiMerge

        protected internal virtual bool IsHiddenByMdiMerge
        {
            get
            {
                if (this.isMdiMergeToolbar && this.underlyingToolbar == null)
                    return true;

                if (this.isHiddenByMdiMerge)
                    return true;

                if (this.tearawayToolOwner != null &&
                    this.TearawayToolOwner.IsHiddenByMdiMerge)
                    return true;

                // Every toolbar of a manager that has an MDI parent manager counts as hidden by
                // the merge, whatever its own flag says.
                if (this.ToolbarsManager != null &&
                    this.ToolbarsManager.MdiParentManagerInternal != null)
                {
                    return true;
                }

                return false;
            }
            set
            {
                this.isHiddenByMdiMerge = value;
            }
        }

        #endregion //IsHiddenByMdiMerge

        #region IsMdiMergeToolbar
        internal bool IsMdiMergeToolbar
        {
            get { return this.isMdiMergeToolbar; }
            set { this.isMdiMergeToolbar = value; }
        }
        #endregion //IsMdiMergeToolbar	
    
        #region IsTaskPaneToolbar

        // AS - NAS v6.3 
        internal virtual bool IsTaskPaneToolbar
        {
            get { return false; }
        }
        #endregion //IsTaskPaneToolbar	
    
        #region IsVertical

        internal override bool IsVertical
        {
            get
            {
                return this.DockedPosition == DockedPosition.Left ||
                    this.DockedPosition == DockedPosition.Right;
            }
        }

        #endregion //IsVertical	

        #region MinimizeWindowTool

        internal override SystemActionTool MinimizeWindowTool
        {
            get
            {
                UltraToolbarsManager tm = this.ToolbarsManager;

                if (tm == null)
                    return null;

                if (!this.IsMainMenuBar)
                    return null;

                if (tm.SystemMenu == null)
                    return null;

                if (tm.ShowMdiButtonsInRibbon)
                    return null;

                // Minimize and restore appear only for an active MDI child that has at least one
                // of the minimize or maximize boxes.
                if (tm.ActiveMdiChildForm == null ||
                    (tm.ActiveMdiChildForm.MinimizeBox == false &&
                    tm.ActiveMdiChildForm.MaximizeBox == false))
                {
                    return null;
                }

                // SC_MINIMIZE
                if (this.minimizeWindowTool == null)
                    this.minimizeWindowTool = new SystemActionTool(string.Empty, this, 0xF020, false, null);

                return this.minimizeWindowTool;
            }
        }

        #endregion //MinimizeWindowTool

        #region PositionWhenLastDocked

        internal DockedPosition PositionWhenLastDocked
        {
            get
            {
                return this.positionWhenLastDocked;
            }
        }
        #endregion //PositionWhenLastDocked	
    
        #region OwningTaskPaneToolbar

        // AS - NAS v6.3
        internal override UltraTaskPaneToolbar OwningTaskPaneToolbar
        {
            get { return taskPaneToolbar; }
        }
        #endregion //OwningTaskPaneToolbar	
    
        #region RestoreWindowTool

        internal override SystemActionTool RestoreWindowTool
        {
            get
            {
                UltraToolbarsManager tm = this.ToolbarsManager;

                if (tm == null)
                    return null;

                if (!this.IsMainMenuBar)
                    return null;

                if (tm.SystemMenu == null)
                    return null;

                if (tm.ShowMdiButtonsInRibbon)
                    return null;

                if (tm.ActiveMdiChildForm == null ||
                    (tm.ActiveMdiChildForm.MinimizeBox == false &&
                    tm.ActiveMdiChildForm.MaximizeBox == false))
                {
                    return null;
                }

                // SC_RESTORE
                if (this.restoreWindowTool == null)
                    this.restoreWindowTool = new SystemActionTool(string.Empty, this, 0xF120, false, null);

                return this.restoreWindowTool;
            }
        }

        #endregion //RestoreWindowTool

        #region RestrictToolToToolbarWidth
        internal override bool RestrictToolToToolbarWidth
        {
            get { return this.IsMainMenuBar && this.DockedPosition != DockedPosition.Floating; }
        }
        #endregion //RestrictToolToToolbarWidth	

        #region ShowFloatingWindowCaption
        internal override bool ShowFloatingWindowCaption
        {
            get
            {
                return true;
            }
        }
        #endregion //ShowFloatingWindowCaption	

        #region ShowSystemMenu

        internal override bool ShowSystemMenu
        {
            get
            {
                if (this.ToolbarsManager == null ||
                    this.ToolbarsManager.Customizing ||
                    this.IsMainMenuBar == false ||
                    this.ToolbarsManager.ShowMdiButtonsInRibbon ||
                    this.ToolbarsManager.ActiveMdiChildForm == null)
                    return false;

                return this.ToolbarsManager.SystemMenu != null;
            }
        }

        #endregion //ShowSystemMenu

        #region SystemMenuToolSize

        internal override Size SystemMenuToolSize
        {
            get
            {
                if (!this.ShowSystemMenu)
                    return Size.Empty;

                return this.ToolbarsManager.SystemMenu.CalculateLogicalSizeOfToolInstanceHelper();
            }
        }

        #endregion //SystemMenuToolSize

        #region TargetPositionInDockedRow

        internal override int TargetPositionInDockedRow
        {
            get { return this.targetPositionInDockedRow; }
            set { this.targetPositionInDockedRow = value; }
        }

        #endregion //TargetPositionInDockedRow

        #region TaskPaneToolbarMenu

        // AS - NAS v6.3
        internal ToolBase TaskPaneToolbarMenu
        {
            get
            {
                if (this.taskPaneToolbar == null)
                    return null;

                return this.taskPaneToolbar.NavigationMenuTool;
            }
        }
        #endregion //TaskPaneToolbarMenu	
    
        #region ToolbarType

        internal override ToolbarType ToolbarType
        {
            get { return toolbarType; }
        }
        #endregion //ToolbarType	
    
        #region UIElementType
        internal override Type UIElementType
        {
            get { return typeof(ToolbarUIElement); }
        }
        #endregion // UIElementType

        #endregion //Internal Properties

        #region Public Methods

        // create Convenience method for repositioning a toolbar
        // AB-5-5-03
        /// <summary>
        /// Repositions the specified toolbar using the specified values.
        /// </summary>
        /// <param name="newDockPosition">The new <see cref="DockedPosition"/> for the specified <see cref="UltraToolbar.DockedPosition"/>.</param>
        /// <param name="newDockedRow">The row within the <see cref="DockArea"/> to position the toolbar.</param>
        public void Reposition(DockedPosition newDockPosition, int newDockedRow)
        {
            this.Reposition(newDockPosition, newDockedRow, false);
        }

        // AS - Added new overload of Reposition
        /// <summary>
        /// Repositions the specified toolbar using the specified values.
        /// </summary>
        /// <param name="newDockPosition">The new <see cref="DockedPosition"/> for the specified <see cref="UltraToolbar.DockedPosition"/>.</param>
        /// <param name="newDockedRow">The row within the <see cref="DockArea"/> to position the toolbar.</param>
        /// <param name="resetUserDragPosition">False to have the manager evaluate the best position for the toolbar; true to explictly position the toolbar only if it belongs to the same dock area instance that the toolbar is currently docked in.</param>
        public void Reposition(DockedPosition newDockPosition, int newDockedRow, bool resetUserDragPosition)
        {
            this.Reposition(newDockPosition, newDockedRow, -1, resetUserDragPosition);
        }

        // create Convenience method for repositioning a toolbar
        // AB-5-5-03
        /// <summary>
        /// Repositions the specified toolbar using the specified values.
        /// </summary>
        /// <param name="newDockPosition">The new <see cref="DockedPosition"/> for the specified <see cref="UltraToolbar.DockedPosition"/>.</param>
        /// <param name="newDockedRow">The row within the <see cref="DockArea"/> to position the tool.</param>
        /// <param name="newDockedColumn">The column within the <see cref="DockArea"/> to position the tool.</param>
        public void Reposition(DockedPosition newDockPosition, int newDockedRow, int newDockedColumn)
        {
            this.Reposition(newDockPosition, newDockedRow, newDockedColumn, false);
        }

        // AS - Added new overload of Reposition.
        /// <summary>
        /// Repositions the specified toolbar using the specified values.
        /// </summary>
        /// <param name="newDockPosition">The new <see cref="DockedPosition"/> for the specified <see cref="UltraToolbar.DockedPosition"/>.</param>
        /// <param name="newDockedRow">The row within the <see cref="DockArea"/> to position the tool.</param>
        /// <param name="newDockedColumn">The column within the <see cref="DockArea"/> to position the tool.</param>
        /// <param name="resetUserDragPosition">False to have the manager evaluate the best position for the toolbar; true to explictly position the toolbar only if it belongs to the same dock area instance that the toolbar is currently docked in.</param>
        public void Reposition(DockedPosition newDockPosition, int newDockedRow, int newDockedColumn, bool resetUserDragPosition)
        {
            this.ToolbarsManager.RepositionToolbar(this, newDockPosition, newDockedRow, newDockedColumn, false, resetUserDragPosition);
        }

        #region Reset

        /// <summary>
        /// This merthod resets the toolbar position. That is, toolbar is set to it's default values.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            this.ResetText();
            this.ResetDockedColumn();
            this.ResetDockedPosition();
            this.ResetDockedRow();
            this.ResetFloatingLocation();
            this.ResetFloatingSize();
            this.ResetIsMainMenuBar();

            this.ResetShowInToolbarList();
            this.ResetVisible();
            this.ResetSettings();

            // JJD 1/10/06 - NAS 6.1 Keyboard Support
            this.KeyTip = UltraToolbar.DefaultKeyTip;

            this.IsStockToolbar = true;
        }

        #endregion //Reset

        // AB 5/5/03
        #region ResetState

        /// <summary>
        /// This method restores state for all the tools on the specified toolbar.
        /// </summary>
        public void ResetState()
        {
            // SSP 8/4/03 Undo/Redo
            // Undo/redo related changes.
            //

            if (this.ToolbarsManager != null)
            {
                CancelableToolbarEventArgs ea = new CancelableToolbarEventArgs(this);
                this.ToolbarsManager.FireEvent(ToolbarEventIds.BeforeToolbarReset, ea);

                if (ea.Cancel)
                    return;
            }

            // AB 5/5/04
            this.Tools.ResetCustomizations();

            if (this.UIElement != null)
                this.UIElement.Parent.DirtyChildElements();

            if (this.ToolbarsManager != null)
                this.ToolbarsManager.FireEvent(ToolbarEventIds.AfterToolbarReset, new ToolbarEventArgs(this));
        }

        #endregion //ResetState

        #endregion //Public Methods

        #region Protected Methods

        #region OnDispose

        // AS 10/17/06
        // Optimization - Clear member variables when we're disposed.
        //
        protected override void OnDispose()
        {
            // Clearing the underlying toolbar first unhooks the handlers attached to the child
            // before the settings are disposed.
            this.InternalSetUnderlyingToolbar(null);

            if (this.toolbarSettings != null)
            {
                this.toolbarSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.toolbarSettings.Dispose();
                this.toolbarSettings = null;
            }

            if (this.closeWindowTool != null)
            {
                this.closeWindowTool.Dispose();
                this.closeWindowTool = null;
            }
            if (this.restoreWindowTool != null)
            {
                this.restoreWindowTool.Dispose();
                this.restoreWindowTool = null;
            }
            if (this.minimizeWindowTool != null)
            {
                this.minimizeWindowTool.Dispose();
                this.minimizeWindowTool = null;
            }

            this.mainRootToolbar = null;
            this.tearawayToolOwner = null;
            this.taskPaneToolbar = null;

            base.OnDispose();
        }

        #endregion //OnDispose
    
        #region OnSubObjectPropChanged

        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Settings changes are re-raised under the ToolbarSettings id and not passed to the
            // base class.
            if (propChange.Source == this.toolbarSettings)
            {
                this.NotifyPropChange(PropertyIds.ToolbarSettings, propChange);
                return;
            }

            base.OnSubObjectPropChanged(propChange);
        }

        #endregion //OnSubObjectPropChanged

        #endregion //Protected Methods

        #region Internal Methods

        #region CalculateFloatingWindowSize

        internal virtual Size CalculateFloatingWindowSize()
        {
            return this.GetMetrics(this.FloatingSizeWithoutPadding, Size.Empty).Size;
        }

        #endregion //CalculateFloatingWindowSize	

        #region ClearRelativeHiddenToolbars

        internal void ClearRelativeHiddenToolbars()
        {
            if (this.relativeHiddenToolbars == null)
                return;

            this.relativeHiddenToolbars.Clear();
        }

        #endregion //ClearRelativeHiddenToolbars	

        #region Clone

        internal override UltraToolbarBase Clone()
        {
            UltraToolbar clone = new UltraToolbar(this.Key);
            clone.InitializeFrom(this);
            return clone;
        }

        #endregion //Clone

        #region GetRelativeHiddenToolbarInfo

        internal RelativeHiddenToolbarInfo GetRelativeHiddenToolbarInfo(UltraToolbar toolbar)
        {
            if (this.relativeHiddenToolbars == null)
                return null;

            foreach (RelativeHiddenToolbarInfo relativeInfo in this.relativeHiddenToolbars)
            {
                if (relativeInfo.Toolbar == toolbar)
                    return relativeInfo;
            }

            return null;
        }

        #endregion //GetRelativeHiddenToolbarInfo

		#region GetToolbarPickerRootToolbars
		internal override UltraToolbarBase[] GetToolbarPickerRootToolbars()
		{
			// With Office2000 style, or when floating, the picker shows only this toolbar.
			// Otherwise it shows every toolbar sharing its dock row.
			if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 ||
				this.DockedPosition == DockedPosition.Floating)
			{
				return new UltraToolbar[] { this };
			}

			if (this.rootToolbars != null)
				return null;

			if (this.OwningTaskPaneToolbar != null)
				return null;

			UltraToolbarsDockArea dockArea = this.ToolbarsManager.GetToolbarDockArea(this);

			if (dockArea == null)
				return null;

			// An out-of-range DockedRow throws when the dock rows are indexed. The exception is
			// swallowed and null is returned while a manager exists; without a manager it is
			// rethrown.
			try {
				DockRow dockRow = dockArea.DockRows[this.DockedRow];

				if (dockRow == null)
					return null;

				return dockRow.Toolbars.ToArray();
			} catch (Exception) {
				if (null == this.ToolbarsManager)
					throw;
			}

			return null;
		}
		#endregion //GetToolbarPickerRootToolbars	

        #region GetToolsThatMatchMnemonic
        internal override void GetToolsThatMatchMnemonic(char charCode, List<IProcessMnemonic> toolsForThisMnemonic)
        {
            if (this.Visible == false)
                return;

            base.GetToolsThatMatchMnemonic(charCode, toolsForThisMnemonic);
        }
        #endregion //GetToolsThatMatchMnemonic	

        #region HookupTools

        internal override void HookupTools()
        {
            UltraToolbarsManager tm = this.ToolbarsManager;

            if (tm == null)
                return;

            // AS - 12/13/06 Layout Manager
            if (this.relativeHiddenToolbars != null)
            {
                // The loop runs backwards so that RemoveAt leaves the indexes still to visit
                // unchanged. Entries whose toolbar cannot be resolved against the manager are
                // dropped.
                for (int i = this.relativeHiddenToolbars.Count - 1; i >= 0; i--)
                {
                    RelativeHiddenToolbarInfo relativeInfo = (RelativeHiddenToolbarInfo)this.relativeHiddenToolbars[i];

                    if (relativeInfo.Initialize(tm) == false)
                        this.relativeHiddenToolbars.RemoveAt(i);
                }
            }

            TearawayToolBase tearawayTool = this.tearawayToolOwner as TearawayToolBase;

            // A deserialized tearaway toolbar re-attaches itself to its owning tool before the
            // base hooks up the tools.
            if (tearawayTool != null)
                tearawayTool.ReattachTearawayToolbar(this);

            base.HookupTools();
        }

        #endregion //HookupTools	
    
        #region Initialize
        internal override void Initialize(object owner)
        {
            base.Initialize(owner);

            if (this.toolbarSettings != null)
            {
                this.toolbarSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                this.toolbarSettings.Initialize(this);
            }
        }

        #endregion //Initialize

        #region InitializeFrom
        internal override void InitializeFrom(UltraToolbarBase toolbarBase)
        {
            UltraToolbar toolbar = toolbarBase as UltraToolbar;

            if (toolbar == null)
                return;

            base.InitializeFrom(toolbar);

            this.text = toolbar.text;
            this.dockedColumn = toolbar.dockedColumn;
            this.dockedPosition = toolbar.dockedPosition;
            this.dockedRow = toolbar.dockedRow;
            this.floatingLocation = toolbar.floatingLocation;
            this.floatingSize = toolbar.floatingSize;
            this.isMainMenuBar = toolbar.isMainMenuBar;
            this.isStockToolbar = toolbar.isStockToolbar;
            // Don't initialize the Key. Otherwise we'll end up with duplicate keys.
            this.Key = base.Key;
            this.showInToolbarList = toolbar.showInToolbarList;
            this.visible = toolbar.visible;

			// We have to "bump" the docked column by a large number if this is an MDI merge toolbar 
			// since we have to move the toolbar positions around in the oolbar's dock area but we
			// only want to move the merge toolbars in the MdiParent's dock area and don't care about
			// the toolbarsm in the dock areas of the MDI children.
			//
			// Add 5000 (just a arbitrary big number) to the dock toolbar's column to diffrentiate one
			// from the other (i.e. instead of 0 we will now have 5000.
			//
			if (this.isMainMenuBar == false &&
				toolbar.ToolbarsManager != null &&
				toolbar.ToolbarsManager.MdiParentManagerInternal != null)
			{
				// An MDI child toolbar that is not the main menu bar gets 5000 added to its docked
				// column. This keeps its column distinct from the parent's own toolbars while the
				// parent's dock areas are reordered. For example, column 0 becomes 5000 and column
				// 2 becomes 5002. OnBeforeMdiMerge puts the saved merged values back.
				this.dockedColumn += 5000;
			}
		}

        #endregion //InitializeFrom

        #region InternalClearSettingsMember

        internal void InternalClearSettingsMember()
        {
            this.toolbarSettings = null;
        }

        #endregion //InternalClearSettingsMember

        #region InternalClearSettingsResolvedMember

        internal void InternalClearSettingsResolvedMember()
        {
            this.toolbarSettingsResolved = null;
        }

        #endregion //InternalClearSettingsResolvedMember	

        #region InternalSetDockedColumn
        internal override void InternalSetDockedColumn(int dockedColumn, bool clearSnapShotValues)
        {
            this.dockedColumn = dockedColumn;

            if (clearSnapShotValues == true)
            {
                // Any direct column assignment that clears snapshots also discards the
                // target-position snapshot, since that position is relative to the column.
                this.dockedColumnSnapShot = -1;
                this.targetPositionInDockedRowSnapShot = -1;
            }
        }
        #endregion //InternalSetDockedColumn

        #region InternalSetDockedRow
        internal override void InternalSetDockedRow(int dockedRow, bool clearSnapShotValues)
        {
            this.dockedRow = dockedRow;

            if (clearSnapShotValues == true)
            {
                // Changing the row invalidates all three snapshots, because column and position
                // depend on the row.
                this.dockedRowSnapShot = -1;
                this.dockedColumnSnapShot = -1;
                this.targetPositionInDockedRowSnapShot = -1;
            }
        }
        #endregion //InternalSetDockedRow

        #region InternalSetFloatingLocation
        internal void InternalSetFloatingLocation(Point location)
        {
            this.floatingLocation = location;
        }
        #endregion //InternalSetFloatingLocation

        #region InternalSetFloatingSize
        internal virtual void InternalSetFloatingSize(Size size)
        {
            this.floatingSize = size;
        }
        #endregion //InternalSetFloatingSize

        #region InternalSetToolbarSettings
        internal virtual void InternalSetToolbarSettings(ToolbarSettings settings)
        {
            if (this.toolbarSettings != null)
                this.toolbarSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            this.toolbarSettings = settings;
        }
        #endregion //InternalSetToolbarSettings

        #region InternalSetUnderlyingToolbar
        internal void InternalSetUnderlyingToolbar(UltraToolbar underlyingToolbar)
        {
            // Same-reference assignment is a no-op, so the before and after hooks never run twice
            // for one merge.
            if (this.underlyingToolbar == underlyingToolbar)
                return;

            this.OnBeforeSetUnderlyingToolbar();
            this.underlyingToolbar = underlyingToolbar;
            this.OnAfterSetUnderlyingToolbar();
        }

        #endregion //InternalSetUnderlyingToolbar	
    
        #region InternalSetVisible
        internal void InternalSetVisible(bool newVisibleValue, bool bypassDockUpdateForMergedToolbars)
        {
            // Setting the value it already has does nothing: no dock update, no events, no
            // property notification.
            if (newVisibleValue != this.visible)
            {
                if (this.ToolbarsManager != null && this.ToolbarsManager.Initialized && this.IsMainMenuBar)
                    throw new InvalidOperationException(SR.GetString("LE_V2_Exception_55"));

                // The resolved visibility is captured before the field changes. This lets
                // relative-location info be recorded only when a toolbar that was really shown is
                // hidden.
                bool originalVisibleResolved = this.VisibleResolved;

                this.visible = newVisibleValue;

                if (this.ToolbarsManager != null && this.ToolbarsManager.Initialized)
                {
                    // We do not want the MDI merge toolbars in the MDI parent to inform
                    // the other toolbars about the change in visibility as they may be 
                    // docked just for indicating the position where the child toolbars
                    // should dock. We should only update the docking in the MDI children.
                    if (!bypassDockUpdateForMergedToolbars || 
                        !this.IsMdiMergeToolbar ||
                        !this.IsHiddenByMdiMerge)
                    {
                        if (this.VisibleResolved)
                            this.ToolbarsManager.AddToolbarToDockArea(this, this.returnToRelativeLocation);
                        else
                        {
                            if (originalVisibleResolved)
                                this.OnBeforeRemovedFromDockArea();

                            this.ToolbarsManager.RemoveToolbarFromDockArea(this);
                        }
                    }

                    // Toolbars hidden by an MDI merge raise no Opened or Closed event.
                    if (!this.IsHiddenByMdiMerge)
                    {
                        ToolbarModifiedEventArgs e;
                        if (this.visible == true)
                            e = new ToolbarModifiedEventArgs(this, ToolbarChangeType.Opened);
                        else
                            e = new ToolbarModifiedEventArgs(this, ToolbarChangeType.Closed);

                        this.ToolbarsManager.FireEvent(ToolbarEventIds.ToolbarModified, e);
                    }
                }

                this.NotifyPropChange(PropertyIds.Visible);
            }
        }
        #endregion //InternalSetVisible

        #region MergeWithChildToolbar
        internal virtual void MergeWithChildToolbar(UltraToolbar childToolbar)
        {
            // Only MDI merge toolbars share the child's settings object. Other toolbars just
            // record the child as their underlying toolbar.
            if (this.IsMdiMergeToolbar)
                this.InternalSetToolbarSettings(childToolbar.Settings);

            this.InternalSetUnderlyingToolbar(childToolbar);
        }
        #endregion //MergeWithChildToolbar	

        #region OnAfterMdiMergeDisconnect
        internal virtual void OnAfterMdiMergeDisconnect()
        {
        }
        #endregion //OnAfterMdiMergeDisconnect	

        #region OnAfterSetUnderlyingToolbar
        internal virtual void OnAfterSetUnderlyingToolbar()
        {
            if (this.underlyingToolbar != null)
            {
                if (this.IsMdiMergeToolbar)
                {
                    // A merge toolbar takes on the child's visibility. The bypass flag is true so
                    // the parent's placeholder docking is left alone.
                    this.InternalSetVisible(this.underlyingToolbar.Visible, true);
                }

                // Two handlers are hooked here: the manager's child handler and this toolbar's
                // own. OnBeforeSetUnderlyingToolbar unhooks both, so the two methods must stay
                // paired or handlers will pile up on each merge.
                this.underlyingToolbar.SubObjectPropChanged += this.ToolbarsManager.ChildToolbarPropChangeHandler;
                this.underlyingToolbar.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(OnUnderlyingToolbarPropChanged);
                return;
            }
            
            if (!this.isMdiMergeToolbar)
                return;

            // Once the underlying toolbar is gone, a merge toolbar hides itself. It tears down its
            // floating window and pager, and drops the borrowed settings so it stops sharing the
            // child's settings object.
            this.isHiddenByMdiMerge = true;

            this.ToolbarsManager.DestroyFloatingWindowForToolbar(this);
            this.ToolbarsManager.DestroyPagerControlForToolbar(this);

            // We need to move the logic here that was previously leveraging the visible resolution.
            // since the visibility will be false now that the HideWhenEmpty condition is met.
            if (this.DockedPosition != DockedPosition.Floating)
                this.ToolbarsManager.RemoveToolbarFromDockArea(this);

            this.InternalClearSettingsMember();
            this.InternalClearSettingsResolvedMember();
        }
        #endregion //OnAfterSetUnderlyingToolbar	

        #region OnBeforeMdiMerge
        internal virtual void OnBeforeMdiMerge()
        {
			// We need to restore the structure since we bumped the docked column by a large number
			// in order to facilitate us moving toolbars around in just the MdiParent's dock areas 
			// and not the MdiChilds' dock areas.
			//
			if (this.isMdiMergeToolbar)
			{
				// Restores the row, column and target position saved when the merge was
				// disconnected. This undoes the 5000 column offset from InitializeFrom. A value of
				// -1 means nothing was saved, so the field is left as it is.
				if (this.dockedRowMergedSnapShot != -1)
					this.dockedRow = this.dockedRowMergedSnapShot;

				if (this.dockedColumnMergedSnapShot != -1)
					this.dockedColumn = this.dockedColumnMergedSnapShot;

				if (this.targetPositionInDockedRowMergedSnapShot != -1)
					this.targetPositionInDockedRow = this.targetPositionInDockedRowMergedSnapShot;
			}
        }
        #endregion //OnBeforeMdiMerge	

        #region OnBeforeMdiMergeDisconnect
        internal virtual void OnBeforeMdiMergeDisconnect()
        {
			// Preserve heirarchy if we are a merge toolbar so we can restore it later
			if (this.IsMdiMergeToolbar)
			{
				// The merge layout is saved here so that OnBeforeMdiMerge can restore it on the
				// next merge.
				this.dockedColumnMergedSnapShot = this.dockedColumn;
				this.dockedRowMergedSnapShot = this.dockedRow;
				this.targetPositionInDockedRowMergedSnapShot = this.targetPositionInDockedRow;
			}
        }
        #endregion //OnBeforeMdiMergeDisconnect	

        #region OnBeforeSetUnderlyingToolbar
        internal virtual void OnBeforeSetUnderlyingToolbar()
        {

            if (this.underlyingToolbar == null)
                return;

            this.underlyingToolbar.SubObjectPropChanged -= this.ToolbarsManager.ChildToolbarPropChangeHandler;
            this.underlyingToolbar.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(OnUnderlyingToolbarPropChanged);

            // The settings field is cleared only when it is the child's shared instance. Otherwise
            // the merged toolbar would keep pointing at, and later dispose, settings it does not
            // own.
            if (this.Settings == this.underlyingToolbar.Settings)
                this.InternalClearSettingsMember();
        }
        #endregion //OnBeforeSetUnderlyingToolbar	

        #region OnBeforeToolRemovedFromCollection

        internal override void OnBeforeToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
        {
        }

        #endregion //OnBeforeToolRemovedFromCollection
    
        #region OnCustomizeModeBegin

        internal override void OnCustomizeModeBegin()
        {
            // Save the current dock settings so we can restor
            // them when we return 
            // 
            this.dockedColumnSnapShot = this.dockedColumn;
            this.dockedRowSnapShot = this.dockedRow;
            this.targetPositionInDockedRowSnapShot =
                this.targetPositionInDockedRow;
        }

        #endregion //OnCustomizeModeBegin

        #region OnCustomizeModeEnd

        internal override void OnCustomizeModeEnd()
        {
            // Each value is restored only if it was saved. A value of -1 means unset. All three
            // snapshots are then cleared, so a second end call changes nothing.
            if (this.dockedRowSnapShot != -1)
                this.dockedRow = this.dockedRowSnapShot;

            if (this.dockedColumnSnapShot != -1)
                this.dockedColumn = this.dockedColumnSnapShot;

            if (this.targetPositionInDockedRowSnapShot != -1)
                this.targetPositionInDockedRow = this.targetPositionInDockedRowSnapShot;

            this.dockedRowSnapShot = -1;
            this.dockedColumnSnapShot = -1;
            this.targetPositionInDockedRowSnapShot = -1;
        }

        #endregion //OnCustomizeModeEnd	
    
        #region OnResizeBegin

        internal override void OnResizeBegin()
        {
        }

        #endregion //OnResizeBegin

        #region OnResizeEnd

        internal override void OnResizeEnd()
        {
        }

        #endregion //OnResizeEnd

        #region OnToolAddedToCollection

        internal override void OnToolAddedToCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
        {
        }

        #endregion //OnToolAddedToCollection

        #region OnUnderlyingToolbarPropChanged

        /// <summary>
        /// Called when a property gets changed on the underlying toolbar
        /// </summary>
        /// <param name="propChangeInfo">Describes the property that changed on the underlying toolbar.</param>
        internal virtual void OnUnderlyingToolbarPropChanged(PropChangeInfo propChangeInfo)
        {
            // Mirrors only the listed properties from the MDI child, and only once the manager is
            // initialized. Docked values go through the public setters so the toolbar repositions.
            // Floating values are set quietly.
            if (this.ToolbarsManager == null ||
                this.ToolbarsManager.Initialized == false ||
                propChangeInfo.Source is UltraToolbar == false)
            {
                return;
            }

            UltraToolbar sourceToolbar = (UltraToolbar)propChangeInfo.Source;

            switch ((PropertyIds)propChangeInfo.PropId)
            {


                case PropertyIds.DockedColumn:
                    {
                        this.DockedColumn = sourceToolbar.DockedColumn;
                        break;
                    }

                case PropertyIds.DockedPosition:
                    {
                        this.DockedPosition = sourceToolbar.DockedPosition;
                        break;
                    }
                case PropertyIds.DockedRow:
                    {
                        this.DockedRow = sourceToolbar.DockedRow;
                        break;
                    }
                case PropertyIds.FloatingLocation:
                    {
                        this.InternalSetFloatingLocation(sourceToolbar.FloatingLocation);
                        break;
                    }
                case PropertyIds.FloatingSize:
                    {
                        this.InternalSetFloatingSize(sourceToolbar.FloatingSize);
                        break;
                    }
                case PropertyIds.ShowInToolbarList:
                    {
                        this.ShowInToolbarList = sourceToolbar.ShowInToolbarList;
                        break;
                    }
                case PropertyIds.Text:
                    {
                        this.Text = sourceToolbar.Text;
                        break;
                    }
                case PropertyIds.Visible:
                    {
                        // The bypass flag is false here, so a child's visibility change updates
                        // docking in this toolbar too.
                        this.InternalSetVisible(sourceToolbar.Visible, false);
                        break;
                    }
            }
        }

        #endregion //OnUnderlyingToolbarPropChanged	

        #region RemoveRelativeHiddenToolbarInfo

        internal void RemoveRelativeHiddenToolbarInfo(UltraToolbar toolbar)
        {
            if (this.relativeHiddenToolbars == null)
                return;

            for (int i = 0; i < this.relativeHiddenToolbars.Count; i++)
            {
                RelativeHiddenToolbarInfo relativeInfo = (RelativeHiddenToolbarInfo)this.relativeHiddenToolbars[i];

                if (relativeInfo.Toolbar == toolbar)
                {
                    this.relativeHiddenToolbars.RemoveAt(i);
                    return;
                }
            }
        }

        #endregion //RemoveRelativeHiddenToolbarInfo

        #region RemoveRelativeHiddenToolbarReferencesFromOtherToolbars

        internal void RemoveRelativeHiddenToolbarReferencesFromOtherToolbars(ToolbarsCollection toolbars)
        {
            foreach (UltraToolbar toolbar in toolbars)
            {
                if (this == toolbar)
                    continue;

                toolbar.RemoveRelativeHiddenToolbarInfo(this);
            }
        }

        #endregion //RemoveRelativeHiddenToolbarReferencesFromOtherToolbars	
    
        #region ResetToolDockedSettings

        internal void ResetToolDockedSettings()
        {
            this.InternalClearBumpedFlag();

            for (int i = 0; i < this.Tools.Count; i++)
            {
                ToolBase tool = this.Tools[i];
                tool.BumpedFromToolbar = false;
                tool.SpringWidth = 0;
            }
        }

        #endregion //ResetToolDockedSettings	
    
        #region RestoreLastDockedPosition
        internal bool RestoreLastDockedPosition()
        {
            // Floating is the "never docked" value. In that case nothing is moved and false is
            // returned.
            if (this.positionWhenLastDocked != DockedPosition.Floating)
            {
                this.Reposition(this.positionWhenLastDocked,
                    this.dockedRowWhenLastDocked,
                    this.dockedColumnWhenLastDocked);

                return true;
            }

            return false;
        }
        #endregion //RestoreLastDockedPosition	

        #region SetNewDockedPosition

        /// <summary>
        /// Docks to the first allowed valid area in the order top, left, right, bottom, in a new
        /// row appended at the end and at column 0. Returns false if no area allows it.
        /// </summary>
        internal bool SetNewDockedPosition()
        {

            UltraToolbarsDockArea dockArea = null;
            // AS - 1/16/06 NAS v8.1 - UltraToolbarsManagerSecurity
            if (this.SettingsResolved.AllowDockTopResolved)
                dockArea = this.ToolbarsManager.GetValidDockArea(DockedPosition.Top);

            if (dockArea == null && this.SettingsResolved.AllowDockLeftResolved)
                dockArea = this.ToolbarsManager.GetValidDockArea(DockedPosition.Left);

            if (dockArea == null && this.SettingsResolved.AllowDockRightResolved)
                dockArea = this.ToolbarsManager.GetValidDockArea(DockedPosition.Right);

            if (dockArea == null && this.SettingsResolved.AllowDockBottomResolved)
                dockArea = this.ToolbarsManager.GetValidDockArea(DockedPosition.Bottom);

            if (dockArea == null)
            {
                return false;
            }
            DockRow newRow = new DockRow(dockArea);
            // The new row's index is its count before Add, so with 2 existing rows the toolbar
            // lands on row index 2.
            int newRowIndex = dockArea.DockRows.Count;
            dockArea.DockRows.Add(newRow);
            this.Reposition(dockArea.DockedPosition, newRowIndex, 0);
            return true;
        }
        #endregion //SetNewDockedPosition	

        #region SetDockedPosition
        internal void SetDockedPosition(DockedPosition newDockedPosition)
        {
            this.SetDockedPosition(newDockedPosition, false);
        }

        /// <summary>
        /// Validates the position, moves the toolbar between dock areas and raises DockedPosition
        /// only on a real change. When the dock area itself is adding the toolbar, only the field
        /// is set, so the area is not re-entered.
        /// </summary>
        internal override void SetDockedPosition(DockedPosition newDockedPosition, bool calledFromDockAreaAddToolbar)
        {
            // AS - 1/22/03
            bool value = (newDockedPosition != this.dockedPosition);

            // verify the new docked position
            if (!Enum.IsDefined(typeof(DockedPosition), newDockedPosition))
            {
                throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_56"));
            }

            if (calledFromDockAreaAddToolbar == true)
            {
                this.dockedPosition = newDockedPosition;
            }
            else
            {
                // remove the toolbar from its old dock position
                if (this.ToolbarsManager != null)
                    this.ToolbarsManager.RemoveToolbarFromDockArea(this);

                this.dockedPosition = newDockedPosition;

                // add the toolbar to it's new dock position
                if (this.ToolbarsManager != null)
                    this.ToolbarsManager.AddToolbarToDockArea(this);
            }

            // AS - 1/22/03
            if (value)
                this.NotifyPropChange(PropertyIds.DockedPosition);
        }
        #endregion //SetDockedPosition	

        #endregion //Internal Methods	
    
        #region Private Methods

        #region AddRelativeHiddenToolbarInfo
        // AS - 12/13/06 Layout Manager
        private void AddRelativeHiddenToolbarInfo(RelativeHiddenToolbarInfo relativeInfo)
        {
            if (this.relativeHiddenToolbars == null)
                this.relativeHiddenToolbars = new ArrayList();
            
            this.relativeHiddenToolbars.Add(relativeInfo);
        }
        #endregion //AddRelativeHiddenToolbarInfo	
    
        #region GetReltiveHiddenToolbarLocation
        // AS - 12/13/06 Layout Manager
        private RelativeHiddenToolbarLocation GetReltiveHiddenToolbarLocation(int fromToolbarDockedRow, int fromToolbarDockedColumn)
        {
            RelativeHiddenToolbarLocation location;

            if (this.dockedRow < fromToolbarDockedRow)
                location = RelativeHiddenToolbarLocation.HiddenToolbarIsMoreOutside;
            else if (this.dockedRow == fromToolbarDockedRow)
            {
                if (this.dockedColumn < fromToolbarDockedColumn)
                    location = RelativeHiddenToolbarLocation.HiddenToolbarIsOnSameRowWithLowerColumn;
                else
                    location = RelativeHiddenToolbarLocation.HiddenToolbarIsOnSameRowWithHigherColumn;
            }
            else
                location = RelativeHiddenToolbarLocation.HiddenToolbarIsMoreInside;

            return location;
        }
        #endregion //GetReltiveHiddenToolbarLocation	
    
        #region OnBeforeRemovedFromDockArea
        // AS - 12/13/06 Layout Manager
        private void OnBeforeRemovedFromDockArea()
        {
            if (this.DockedPosition == DockedPosition.Floating)
                return;

            if (this.ToolbarsManager != null)
            {
                foreach (UltraToolbar prevToolbar in this.ToolbarsManager.Toolbars)
                {
                    if (prevToolbar != this &&
                        prevToolbar.DockedPosition == this.DockedPosition && 
                        prevToolbar.VisibleResolved)
                    {
                        prevToolbar.AddRelativeHiddenToolbarInfo(new RelativeHiddenToolbarInfo(this, this.GetReltiveHiddenToolbarLocation(prevToolbar.dockedRow, prevToolbar.dockedColumn)));

                        this.AddRelativeHiddenToolbarInfo(new RelativeHiddenToolbarInfo(prevToolbar, prevToolbar.GetReltiveHiddenToolbarLocation(this.dockedRow, this.dockedColumn)));

                        this.returnToRelativeLocation = true;
                    }
                }
                // When a manager exists the loop over its Toolbars collection is enough, so the
                // dock-row walk below is reached only without a manager.
                return;
            }

            UltraToolbarsDockArea dockArea = this.DockArea;

            if (dockArea == null)
                return;

            for (int i = 0; i < dockArea.DockRows.Count; i++)
            {
                DockRow row = dockArea.DockRows[i];

                foreach( UltraToolbarBase toolbarBase in row.Toolbars)
                {
                    UltraToolbar prevToolbar = toolbarBase as UltraToolbar;

                    if (prevToolbar == null || this == prevToolbar)
                        continue;

                    prevToolbar.AddRelativeHiddenToolbarInfo(new RelativeHiddenToolbarInfo(this, this.GetReltiveHiddenToolbarLocation(prevToolbar.dockedRow, prevToolbar.dockedColumn)));

                    this.AddRelativeHiddenToolbarInfo(new RelativeHiddenToolbarInfo(prevToolbar, prevToolbar.GetReltiveHiddenToolbarLocation(this.dockedRow, this.dockedColumn)));

                    this.returnToRelativeLocation = true;
                }
            }
        }
        #endregion //OnBeforeRemovedFromDockArea	
    
        #endregion //Private Methods	
    
		#region IToolsCollectionOwner Members

		bool IToolsCollectionOwner.CollectionIsReadOnly(ToolsCollectionBase toolsCollection)
		{
			// Added IToolsCollectionOwner interface.
			//
			return this.tearawayToolOwner != null || this.rootToolbars != null;
		}

		void IToolsCollectionOwner.OnToolAddedToCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
			// Added IToolsCollectionOwner interface.
			//
			if ( null != this.ToolbarsManager )
			{
				ControlContainerTool cct = tool.UnderlyingTool as ControlContainerTool;
				// An added control container tool with no host yet is bound to this toolbar's dock
				// area, and only when the dock area exists.
				if ( null != cct && null == cct.ToolWithContainedControl )
				{
					UltraToolbarsDockArea da = this.ToolbarsManager.GetToolbarDockArea( this );
					if ( null != da )
						tool.SetToolWithContainedControl( true, da );
				}
			}

			this.OnToolAddedToCollection( tool, toolsCollection );
		}

		#endregion

        #region IKeyTipProvider Members

        // JJD 01/09/06 - NAS 6.1 Keyboard support
        // Processed implemementation of IKeyTipItem
        //
        bool IKeyTipProvider.Activate()
        {
            if (this.ToolbarsManager != null &&
                this.ToolbarsManager.HasRibbon &&
                this.ToolbarsManager.Ribbon.VisibleResolved)
                this.ToolbarsManager.Ribbon.SetItemWithFocus(null);

            return true;
        }

        System.Drawing.ContentAlignment IKeyTipProvider.Alignment
        {
            get { return ContentAlignment.TopLeft; }
        }

        string IKeyTipProvider.AutoGeneratePrefix
        {
            get { return null; }
        }

        string IKeyTipProvider.Caption
        {
            get { return this.Text; }
        }

        bool IKeyTipProvider.DeactivateParentContainersOnActivate
        {
            get { return true; }
        }

        bool IKeyTipProvider.Equals(IKeyTipProvider provider)
        {
            return this == provider;
        }

        IKeyTipContainer IKeyTipProvider.GetContainer()
        {
            return this;
        }

        bool IKeyTipProvider.IsEnabled
        {
            get { return true; }
        }

        bool IKeyTipProvider.IsVisible
        {
            get { return this.VisibleResolved; }
        }

        string IKeyTipProvider.KeyTipValue
        {
            get { return this.KeyTip; }
        }

        System.Drawing.Point IKeyTipProvider.Location
        {
            get 
            {
                UIElement uiElement = this.UIElement;

                if (uiElement == null)
                    return System.Drawing.Point.Empty;

                return uiElement.Control.PointToScreen(uiElement.Rect.Location);
            }
        }

        char IKeyTipProvider.Mnemonic
        {
            get { return Utilities.GetFirstMnemonicChar(((IKeyTipProvider)this).Caption); }
        }

        System.Windows.Forms.Control IKeyTipProvider.OwningControl
        {
            get 
            {
                UIElement uiElement = this.UIElement;

                if (uiElement != null)
                    return uiElement.Control;

                return null;
            }
        }
        #endregion

        #region IKeyTipContainer Members

        // JJD 01/09/06 - NAS 6.1 Keyboard support
        // Processed implemementation of IKeyTipItem
        //
        void IKeyTipContainer.Deactivate()
        {
            // nothing to do here
        }

        IKeyTipProvider[] IKeyTipContainer.GetKeyTipProviders()
        {
            List<IKeyTipProvider> providers = new List<IKeyTipProvider>();

            foreach (ToolBase tool in this.Tools)
            {
                providers.AddRange(tool.GetKeyTipProviders());
            }

            // the quick customize tool is like a sub toolbar so we need to add a
            // key tip item for it if the any of the tools have been bumped from the
            // toolbar
            if (this.ToolsHaveBeenBumped)
            {
                providers.Add(this.QuickCustomizeTool);
            }

            return providers.ToArray();
        }

        bool IKeyTipContainer.ReuseParentKeyTips
        {
            get { return false; }
        }

        #endregion

        #region GetAutomationProvider
        // They may need to use the faked automation object to get a hold of the instance
        // that actually represents one on screen.
        //
        protected override FragmentUIAProviderStub GetAutomationProvider()
        {
            // A toolbar hidden by the merge points automation at the visible instance in the MDI
            // parent: its main menu bar, or the toolbar with the same key.
            if (this.IsHiddenByMdiMerge &&
                null != this.ToolbarsManager.MdiParentManagerInternal)
            {
                UltraToolbarBase parentInstance = this.IsMainMenuBarInternal ?
                    this.ToolbarsManager.MdiParentManagerInternal.MainMenuBar :
                    this.ToolbarsManager.MdiParentManagerInternal.Toolbars[this.Key];

                if (null != parentInstance)
                {
                    UIElement uiElem = parentInstance.UIElement;

                    if (null != uiElem)
                        return CreateUIAutomationStub(uiElem);
                }
            }

            return base.GetAutomationProvider();
        }
        #endregion //GetAutomationProvider

        #region ToolbarConverter

        /// <summary>
        /// Converter for toolbars
        /// </summary>
        public class ToolbarConverter : ExpandableObjectConverter
        {

            // AS - 7/7/08
            // Changed type converter to be based upon the ExpandableObjectConverter.
            //
            /// <summary>
            /// Determines whether this converter can convert an object to the given destination type using the context.
            /// </summary>
            /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
            /// <param name="destinationType">A Type that represents the type you want to convert to.</param>
            /// <returns>True if this converter can perform the conversion; otherwise, false.</returns>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(InstanceDescriptor))
                    return true;

                return base.CanConvertTo(context, destinationType);

            }


            // AS - 7/7/08
            // Changed type converter to be based upon the ExpandableObjectConverter.
            //
            /// <summary>
            /// Converts the given value object to the specified type, using the specified context and culture information.
            /// </summary>
            /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
            /// <param name="culture">The culture to use in the conversion.</param>
            /// <param name="value">The toolbar to convert.</param>
            /// <param name="destinationType">The type to convert the value to.</param>
            /// <returns>An <see cref="InstanceDescriptor"/> that creates the toolbar from its key, or the result of the base conversion.</returns>
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == typeof(InstanceDescriptor))
                {
                    // Designer code recreates the toolbar through its one-string constructor from
                    // its key. Other state is serialized separately.
                    ConstructorInfo ctor = value.GetType().GetConstructor(new Type[] { typeof(string) });
                    UltraToolbar toolbar = (UltraToolbar)value;
                    return new InstanceDescriptor(ctor, new object[] { toolbar.Key }, false);
                }

                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
        #endregion //ToolbarConverter
    }

    #endregion // UltraToolbar Class
}
