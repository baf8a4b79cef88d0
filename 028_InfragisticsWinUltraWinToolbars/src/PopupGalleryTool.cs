/*
 * Adds an item gallery to a popup menu tool. In a ribbon group it can also show an in-place
 * preview of items whose width grows or shrinks one column at a time. The deserialization
 * constructor reads named entries into SerializedProps, and GetObjectData writes the same names
 * from ExtraSharedProps, but only for the properties whose ShouldSerialize method allows it. When
 * ShowPreviewInRibbon is set and the current size info is a GalleryPreviewToolSizeInfo, several
 * members switch to preview behavior: the element type, the element, the logical size, drop-down
 * placement and key tip placement. Accessibility exposes the item area as one extra child placed
 * ahead of the base children.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Runtime.Serialization;
using Infragistics.Win;
using System.Windows.Forms;


namespace Infragistics.Win.UltraWinToolbars
{
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(PopupGalleryTool.PopupGalleryToolConverter))]
    public partial class PopupGalleryTool : PopupMenuTool, ISerializable
    {
        // private fields

        private PopupGalleryFilterBarUIElement              filterBarUIElement              = null;
        private GalleryToolFilterListMenuAgent              filterListMenuAgent             = null;
        private bool                                        filterListDropedDown            = false;
        private PopupGalleryMenuItemUIElement               dropDownItemAreaUIElement       = null;
        /// <summary>
        /// Element of the in-place preview. When the preview is visible and this is set,
        /// CalculateDropDownInfo anchors the drop-down to it; when it is null, placement falls back
        /// to the base class.
        /// </summary>
        private GalleryPreviewUIElement                     previewUIElement                = null;
        private GalleryPreviewInfo                          previewInfo                     = null;
        private GalleryToolExtraSharedProps                 serializedProps                 = null;
        private GalleryToolMenuItem                         itemAreaMenuItem                = null;
        private AccessibleObject                            filterBarAccessibleObject       = null;
        private bool                                        delayItemDeactivation           = false;
        private bool                                        itemDeactivationPending         = false;


        // constants

        internal const int DROPDOWNRESIZEHANDLE_HEIGHT = 11;
        internal const string DEFAULTGROUP_KEY  = "<DefaultGroup>";

        /// <summary>
        /// These defaults are the fallback values that the deserialization constructor passes to
        /// Utils.DeserializeProperty for the entries of the same name.
        /// </summary>
        private const int DEFAULT_ACTIVATIONACTIONDELAY                 = 0;
        private const int DEFAULT_ACTIVATIONINITIALACTIONDELAY          = -1;
        private const bool DEFAULT_ALLOWRESIZEDROPDOWN                  = true;
        private const ItemStyle DEFAULT_ITEMSTYLE                       = ItemStyle.Button;
        private const int DEFAULT_MAXDROPDOWNCOLUMNS                    = 0;
        /// <summary>
        /// Fallback for MaxPreviewColumns, which GetLargerToolSizeInfo uses as one of its two
        /// ceilings on the preview column count.
        /// </summary>
        private const int DEFAULT_MAXPREVIEWCOLUMNS                     = 255;
        private const int DEFAULT_MINDROPDOWNCOLUMNS                    = 1;
        private const int DEFAULT_MINPREVIEWCOLUMNS                     = 1;
        private const int DEFAULT_PREFERREDDROPDOWNCOLUMNS              = 0;
        private const bool DEFAULT_SHOWFILTERBAR                        = true;
        private const ShowGalleryItemText DEFAULT_SHOWITEMTEXT          = ShowGalleryItemText.Default;
        private const bool DEFAULT_SHOWPREVIEWINRIBBON                  = true;
        private const bool DEFAULT_USELARGEIMAGESINITEMS                = true;

        #region CreateUIAutomationStub
        /// <summary>
        /// Creates the UI automation stub for this tool.
        /// </summary>
        protected override ToolBase.ToolBaseUiaProviderStub CreateUIAutomationStub()
        {
            // The gallery supplies its own UI automation stub type, built around this tool
            // instance.
            return new PopupGalleryToolUiaProviderStub( this );
        }
        #endregion //CreateUIAutomationStub

        #region Constructor
        /// <summary>
        /// All state comes from the base class and from lazily used fields, so the key is the only
        /// input.
        /// </summary>
        public PopupGalleryTool(string key) : base(key)
        {
            
        }
        #endregion

        #region Serialization
        /// <summary>
        /// The base constructor runs first and restores the menu state. This loop then restores
        /// only the gallery's own properties, each one converted through Utils.DeserializeProperty
        /// with its expected type and a fallback value.
        /// </summary>
        protected PopupGalleryTool(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Each case writes a different field, so the order of entries does not matter. Entry
            // names that no case matches are left alone here.
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "ActivationActionDelay":
                        this.SerializedProps.activationActionDelay = (Int32)Utils.DeserializeProperty(entry, typeof(Int32), DEFAULT_ACTIVATIONACTIONDELAY);
                        break;
                    case "ActivationInitialActionDelay":
                        this.SerializedProps.activationInitialActionDelay = (Int32)Utils.DeserializeProperty(entry, typeof(Int32), DEFAULT_ACTIVATIONINITIALACTIONDELAY);
                        break;
                    case "AllowResizeDropDown":
                        this.SerializedProps.allowResizeDropDown = (Boolean)Utils.DeserializeProperty(entry, typeof(Boolean), DEFAULT_ALLOWRESIZEDROPDOWN);
                        break;
                    case "FilterBarAppearance":
                        // Appearance holders, collections, settings and paddings fall back to null
                        // rather than to a default object.
                        this.SerializedProps.filterBarAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
                        break;
                    case "GroupFilters":
                        this.SerializedProps.groupFilters = (GalleryToolItemGroupFilterCollection)Utils.DeserializeProperty(entry, typeof(GalleryToolItemGroupFilterCollection), null);
                        break;
                    case "GroupItemAreaPadding":
                        this.SerializedProps.groupItemAreaPadding = (Margins)Utils.DeserializeProperty(entry, typeof(Margins), null);
                        break;
                    case "Groups":
                        this.SerializedProps.groups = (GalleryToolItemGroupCollection)Utils.DeserializeProperty(entry, typeof(GalleryToolItemGroupCollection), null);
                        break;
                    case "GroupSettings":
                        this.SerializedProps.groupSettings = (GalleryToolItemGroupSettings)Utils.DeserializeProperty(entry, typeof(GalleryToolItemGroupSettings), null);
                        break;
                    case "HotTrackFilterBarAppearance":
                        this.SerializedProps.hotTrackFilterBarAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
                        break;
                    case "HotTrackPreviewItemAreaAppearance":
                        this.SerializedProps.hotTrackPreviewItemAreaAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
                        break;
                    case "ItemPadding":
                        this.SerializedProps.itemPadding = (Margins)Utils.DeserializeProperty(entry, typeof(Margins), null);
                        break;
                    case "Items":
                        this.SerializedProps.items = (GalleryToolItemCollection)Utils.DeserializeProperty(entry, typeof(GalleryToolItemCollection), null);
                        break;
                    case "ItemSettings":
                        this.SerializedProps.itemSettings = (GalleryToolItemSettings)Utils.DeserializeProperty(entry, typeof(GalleryToolItemSettings), null);
                        break;
                    case "ItemSizeInDropDown":
                        this.SerializedProps.itemSizeInDropDown = (Size)Utils.DeserializeProperty(entry, typeof(Size), DEFAULT_ITEMSIZEINDROPDOWN);
                        break;
                    case "ItemSizeInPreview":
                        this.SerializedProps.itemSizeInPreview = (Size)Utils.DeserializeProperty(entry, typeof(Size), DEFAULT_ITEMSIZEINPREVIEW);
                        break;
                    case "ItemStyle":
                        this.SerializedProps.itemStyle = (ItemStyle)Utils.DeserializeProperty(entry, typeof(ItemStyle), DEFAULT_ITEMSTYLE);
                        break;
                    case "MaxDropDownColumns":
                        this.SerializedProps.maxDropDownColumns = (Int32)Utils.DeserializeProperty(entry, typeof(Int32), DEFAULT_MAXDROPDOWNCOLUMNS);
                        break;
                    case "MaxPreviewColumns":
                        this.SerializedProps.maxPreviewColumns = (Int32)Utils.DeserializeProperty(entry, typeof(Int32), DEFAULT_MAXPREVIEWCOLUMNS);
                        break;
                    case "MinDropDownColumns":
                        this.SerializedProps.minDropDownColumns = (Int32)Utils.DeserializeProperty(entry, typeof(Int32), DEFAULT_MINDROPDOWNCOLUMNS);
                        break;
                    case "MinPreviewColumns":
                        this.SerializedProps.minPreviewColumns = (Int32)Utils.DeserializeProperty(entry, typeof(Int32), DEFAULT_MINPREVIEWCOLUMNS);
                        break;
                    case "PreferredDropDownColumns":
                        this.SerializedProps.preferredDropDownColumns = (Int32)Utils.DeserializeProperty(entry, typeof(Int32), DEFAULT_PREFERREDDROPDOWNCOLUMNS);
                        break;
                    case "PreviewItemAreaAppearance":
                        this.SerializedProps.previewItemAreaAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
                        break;
                    case "SelectedGroupFilterKey":
                        // The selected group filter and the selected item are restored as key
                        // strings, not as object references.
                        this.SerializedProps.selectedGroupFilterKey = (String)Utils.DeserializeProperty(entry, typeof(String), null);
                        break;
                    case "SelectedItemKey":
                        this.SerializedProps.selectedItemKey =  (String)Utils.DeserializeProperty(entry, typeof(String), null);
                        break;
                    case "ShowFilterBar":
                        this.SerializedProps.showFilterBar = (Boolean)Utils.DeserializeProperty(entry, typeof(Boolean), DEFAULT_SHOWFILTERBAR);
                        break;
                    case "ShowItemText":
                        this.SerializedProps.showItemText = (ShowGalleryItemText)Utils.DeserializeProperty(entry, typeof(ShowGalleryItemText), DEFAULT_SHOWITEMTEXT);
                        break;
                    case "ShowPreviewInRibbon":
                        this.SerializedProps.showPreviewInRibbon = (Boolean)Utils.DeserializeProperty(entry, typeof(Boolean), DEFAULT_SHOWPREVIEWINRIBBON);
                        break;
                    case "UseLargeImagesInItems":
                        this.SerializedProps.useLargeImagesInItems = (Boolean)Utils.DeserializeProperty(entry, typeof(Boolean), DEFAULT_USELARGEIMAGESINITEMS);
                        break;
                }
            }
        }

        /// <summary>
        /// The LinkDemand requires callers to hold the SerializationFormatter permission, the same
        /// as the protected override it forwards to.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Forwards the explicit interface call to the protected virtual GetObjectData, so
            // derived overrides are the ones that run.
            this.GetObjectData(info, context);
        }
        #endregion //Serialization

        #region AccessibleChildCount
        /// <summary>
        /// Returns the number of accessible children of the tool.
        /// </summary>
        protected internal override int AccessibleChildCount
        {
            get
            {
                // Starts from the base children, such as the menu's own tools, and adds one for
                // the gallery item area. Example: with 3 base children and the filter bar shown,
                // the count is 4.
                int count = base.AccessibleChildCount;

                // the item area is exposed as an additional child
                if ( this.ShowFilterBarResolved || this.HasVisibleItems() )
                    count++;

                // This count must match GetAccessibleChild, which maps the extra child to index 0
                // and shifts every base index down by one.
                return count;
            }
        }
        #endregion //AccessibleChildCount

        #region AccessibleValue
        /// <summary>
        /// AccessibleValue of the GalleryButton 
        /// </summary>
        protected internal override string AccessibleValue 
        {
            get
            {
                string value = base.AccessibleValue;

                // Only the StateButton style reports the selected item's accessible name. Other
                // styles, and a StateButton with no selected item, keep the base value.
                if ( this.ItemStyle == ItemStyle.StateButton )
                {
                    GalleryToolItem selectedItem = this.SelectedItem;

                    if ( selectedItem != null )
                        value = selectedItem.AccessibleNameResolved;
                }

                return value;
            }
        }
        #endregion //AccessibleValue

        #region AllowPopupStyle

        /// <summary>
        /// Returns true if the PopupMenuTool can be docked to the specified popupStyle
        /// </summary>
        protected internal override bool AllowPopupStyle(PopupStyle popupStyle)
        {
            // Every popup style is allowed except Toolbar.
            return popupStyle != PopupStyle.Toolbar;
        }
        #endregion //AllowPopupStyle

        #region AllowTearaway
        /// <summary>
        /// Gets or sets whether the tool can be teared away from its Popup. (Not Supported by PopupGalleryTool)
        /// </summary>
        /// <remarks>
        /// <p class="body">Not valid on the <see cref="PopupGalleryTool"/>.</p>
        /// </remarks>
        [Browsable(false)]
        public new bool AllowTearaway
        {
            get
            {
                // The property is re-declared with new only to hide it from the property browser;
                // get and set pass straight through to the base.
                return base.AllowTearaway;
            }
            set
            {
                base.AllowTearaway = value;
            }			
        }
        #endregion //AllowTearaway

        #region CalculateDropDownInfo
        internal override bool CalculateDropDownInfo( out System.Windows.Forms.Control dropDownOwner, out System.Drawing.Point dropDownPoint, out System.Drawing.Rectangle rectInScreenCoordinates, out Infragistics.Win.DropDownPosition dropDownPosition, out bool rightAligned )
		{
			if ( this.IsPreviewVisible && null != this.previewUIElement )
			{
				// Preview path: screen coordinates are taken from the preview element's own
				// control.
				System.Drawing.Rectangle defaultRect = this.previewUIElement.Control.RectangleToScreen( this.previewUIElement.Rect );

				System.Drawing.Rectangle exceedRect = defaultRect;
				// A zero-height exclusion rectangle at the preview's top edge puts the drop-down
				// below that edge, so it starts at the preview's top. Example: a preview at screen
				// (100, 50) sized 300x60 gives an exclusion rect of (100, 50, 300, 0).
				exceedRect.Height = 0;

				dropDownOwner				=	this.previewUIElement.Control;
				dropDownPoint				=	defaultRect.Location;
				rectInScreenCoordinates		=	exceedRect;
				dropDownPosition			=	Infragistics.Win.DropDownPosition.BelowExclusionRect;

				// Right alignment follows the manager's resolved setting when there is a manager,
				// and the system menu setting otherwise.
				UltraToolbarsManager manager = this.ToolbarsManager;
				if ( null != manager )
					rightAligned = manager.RightAlignedMenusResolved;
				else
					rightAligned = System.Windows.Forms.SystemInformation.RightAlignedMenus;

				return true;
			}
			else
				return base.CalculateDropDownInfo( out dropDownOwner, out dropDownPoint, out rectInScreenCoordinates, out dropDownPosition, out rightAligned );
		}
        #endregion //CalculateDropDownInfo

        #region CalculateLogicalSizeOfToolInstance
        /// <summary>
        /// Returns the preferred size of this tool.
        /// </summary>
        protected internal override Size CalculateLogicalSizeOfToolInstance()
        {
            // The base size is returned unchanged unless the preview is shown in a ribbon group
            // and the current size info is a preview size.
            Size calculatedSize = base.CalculateLogicalSizeOfToolInstance();

            if ( this.ShowPreviewInRibbon && this.OwnerIsRibbonGroup )
            {
                GalleryPreviewToolSizeInfo toolSizeInfo = this.CurrentToolSizeInfo as GalleryPreviewToolSizeInfo;
                if ( null != toolSizeInfo )
                {
                    // The preview is given the available height before the width is computed,
                    // derived from the base height.
                    this.PreviewInfo.AvailableHeight = calculatedSize.Height - 2;

                    UltraToolbarsManager manager = this.ToolbarsManager;
                    // When no manager is attached, the border width is measured for the Office2007
                    // style.
                    int borderWidth = GalleryPreviewUIElement.GetTotalBorderWidth(null == manager ? ToolbarStyle.Office2007 : manager.StyleResolved );

					// Width = border + button area + (item width + horizontal padding) × columns,
					// and the height stays the base height. Example: border 4, button area 15,
					// item 60, padding 4 and 3 columns give 4 + 15 + 64 × 3 = 211.
					return new Size( borderWidth + this.ButtonAreaWidth + ( this.ItemSizeInPreviewResolved.Width + this.ItemPadding.Width ) * toolSizeInfo.PreviewColumns, calculatedSize.Height );
                }
            }

            return calculatedSize;
        }
        #endregion //CalculateLogicalSizeOfToolInstance

        #region Clone
        /// <summary>
        /// Returns a cloned copy of this tool
        /// </summary>
        /// <param name="cloneNewInstance">true to clone a new tool instance, false to clone back to the existing one that's being edited</param>
        protected internal override ToolBase Clone(bool cloneNewInstance)
        {
            // create the cloned object
            PopupGalleryTool clone = new PopupGalleryTool(this.Key);

            // initialize the cloned object's properties
            clone.InitializeFrom(this, cloneNewInstance);

            return clone;
        }
        #endregion //Clone

        #region ContainsAllDisabledItems
        /// <summary>
        /// Even one gallery item means the tool is not treated as all-disabled, whatever the menu's
        /// own tools are.
        /// </summary>
        internal override bool ContainsAllDisabledItems
        {
            get
            {
                // if the tool contains items, don't let the base class decide
                if ( this.Items.Count > 0 )
                    return false;

                // otherwise defer to the base class
                return base.ContainsAllDisabledItems;
            }
        }

        #endregion //ContainsAllDisabledItems

        #region CreateMenuAgent
        [System.Security.Permissions.StrongNameIdentityPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010001AFA6285B0AF5CDD03AA2B6FDAF33FC4759CF9CD9BCF8B778AE60B9FCF71FC8126B78DBF930519614013B7999297907DD9C00BCC487A14F4C6733FE9ADB96C053F005D7148F1666FCB882A0F9BA4307C85694B3322889DAB357AD5CEFD72CCC45E1B6973BDD2F15B2A300077B8D9DE30739200887C5407C8A68C90345CBC4F1")]
        internal override MenuAgentBase CreateMenuAgent()
        {
            PopupGalleryAgent agent = new PopupGalleryAgent( this );

            // The agent must be initialized through InitializeMenuAgent before it is returned,
            // like the agents of other menus.
            this.InitializeMenuAgent( agent );

            return agent;
        }
        #endregion //CreateMenuAgent

        #region CreateMenuForMdiMerge
        /// <summary>
        /// Creates a copy of this tool to be added to the mdi merge context instance tools.
        /// </summary>
        /// <returns></returns>
        protected internal override PopupMenuTool CreateMenuForMdiMerge()
        {
            // The merge copy carries only the key; no gallery properties are copied here.
            return new PopupGalleryTool(this.Key);
        }
        #endregion //CreateMenuForMdiMerge

        #region DefaultPreferredSizeOnRibbon
        /// <summary>
        /// A default setting for the <see cref="PreferredSizeOnRibbon"/> property based on other properties.
        /// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> The returned value will be not be used to return the <see cref="RibbonTool.PreferredSizeOnRibbon"/> property. It will be used
		/// internally by the tool to provide support for tools with variable sizes, like the <see cref="PopupGalleryTool"/>.</p>
		/// </remarks>
        /// <seealso cref="RibbonTool.PreferredSizeOnRibbon"/>
        protected internal override RibbonToolSize DefaultPreferredSizeOnRibbon
        {
            get
            {
                if(this.HasInstanceProps)
                {
                    // This is meant to provide an upgrade path for previous versions that had a different
                    // default.  In our newer versions, we want to encourage the use of the variable size
                    // preview version, however, the ButtonGroup gives us the unique ability to have a gallery
                    // that looks the same in both dropdown and in-situ, so providing that deserializes
                    // with a non-default value, we want to maintain that
                    if ( this.InstanceProps.ShouldSerializeButtonGroup() )							
                        return RibbonToolSize.ImageOnly;					
                }

                // This is reached only when there are no instance props or the ButtonGroup check
                // does not apply, so a serialized ButtonGroup wins over ShowPreviewInRibbon.
                if (this.ShowPreviewInRibbon)
                    return RibbonToolSize.Large;

                return base.DefaultPreferredSizeOnRibbon;
            }
        }
        #endregion //DefaultPreferredSizeOnRibbon

        #region DefaultSplitMonitorAction
        internal override Infragistics.Win.SplitMonitorAction DefaultSplitMonitorAction
        {
            get
            {
                // While the preview is visible, the split monitor is moved away and closed;
                // otherwise the base action applies.
                if (this.IsPreviewVisible)
                    return SplitMonitorAction.MoveMonitorAwayAndClose;

                return base.DefaultSplitMonitorAction;
            }
        }
        #endregion //DefaultSplitMonitorAction

        #region GetAccessibleChild
        /// <summary>
        /// Returns an AccessibleObjectChild at the specified index
        /// </summary>
        /// <param name="index">index to the accessible object in the collection</param>
        /// <returns>AccessibleObject for the specified index of the collection</returns>
        protected internal override AccessibleObject GetAccessibleChild( int index )
        {
            // Mirrors AccessibleChildCount. Index 0 is the item area's accessibility object, and
            // later indexes are shifted by one into the base children. Example: index 2 becomes
            // base index 1.
            if (this.ShowFilterBarResolved || this.HasVisibleItems())
            {
                if (index == 0)
                    return this.ItemAreaMenuItem.AccessibilityObject;

                index--;
            }

            return base.GetAccessibleChild(index);
        }
        #endregion //GetAccessibleChild

        #region GetKeyTipLocationInfo
        internal override void GetKeyTipLocationInfo( out System.Drawing.Point location, out System.Drawing.ContentAlignment alignment )
        {
            // The base location is kept unless the preview is visible, its element exists and the
            // tool belongs to a ribbon group.
            location = Point.Empty;
            alignment = ContentAlignment.TopLeft;

            // call the base version
            base.GetKeyTipLocationInfo( out location, out alignment );

            if ( false == this.IsPreviewVisible )
                return;

            Infragistics.Win.UIElement uiElement = this.PreviewUIElement;

            if ( null == uiElement )
                return;

            // The key tip is centered on the preview's drop-down button when there is one, and
            // otherwise on the whole preview element.
            Infragistics.Win.UIElement dropDownButtonElement = uiElement.GetDescendant( typeof(GalleryPreviewDropDownButtonUIElement) );

            // ok, try to get the rect relative to the dropDown button
            if ( dropDownButtonElement != null )
                uiElement = dropDownButtonElement;

            // calculate the target rect and owner window
            Rectangle targetRect = uiElement.Control.RectangleToScreen(uiElement.Rect);

            RibbonGroup ribbonGroup = this.OwningRibbonGroup;

            // Without a ribbon group, the location stays as the base computed it, even though the
            // target rect was found.
            if ( null == ribbonGroup )
                return;

            // The vertical position starts at the target's top and is replaced by the group's key
            // tip center line for this tool's row when a layout exists.
            int Y = targetRect.Y;
            RibbonGroupLayoutItem layout = ribbonGroup.GetCurrentToolLayout( false );

            if ( layout != null )
                Y = ribbonGroup.GetKeyTipCenterLine( layout.GetKeyTipToolRowNumber( this ) );

            // determine the horizontal position
            int X = (targetRect.Left + targetRect.Right) / 2;

            location = new Point( X, Y );
        }
        #endregion //GetKeyTipLocationInfo

        #region GetLargerToolSizeInfo

        /// <summary>
        /// Returns a toolSizeInfo for a larger size of the tool.
        /// </summary>
		protected internal override ToolBase.ToolSizeInfo GetLargerToolSizeInfo(ToolBase.ToolSizeInfo toolSizeInfo)
        {
            // With the preview enabled, sizes grow from the base sizes up to Large, then to the
            // minimum preview columns, then one column per step. Example: with minimum 2, maximum
            // 255 and room for 5 columns, the steps are Large → 2 → 3 → 4 → 5 → null.
            if ( this.ShowPreviewInRibbon )
            {
                GalleryPreviewToolSizeInfo currentSizeInfo = toolSizeInfo as GalleryPreviewToolSizeInfo;

                if ( null == currentSizeInfo )
                {
                    // The step up from the Large button starts the preview at its minimum column
                    // count. Any other non-preview size steps up to the next base size.
                    if ( ToolBase.RibbonToolSizeInfo.Large.Equals( toolSizeInfo ) )
                        return new GalleryPreviewToolSizeInfo( this.MinPreviewColumns );

                    return base.GetLargerToolSizeInfo(toolSizeInfo);
                }

				// With no positive item width, the preview cannot grow at all.
				if ( 0 >= this.ItemSizeInPreviewResolved.Width )
					return null;

                // Growth stops at whichever is reached first: the MaxPreviewColumns setting or the
                // column count that PreviewInfo reports as fitting.
                if ( currentSizeInfo.PreviewColumns >= MaxPreviewColumns
                    || currentSizeInfo.PreviewColumns >= this.PreviewInfo.GetMaxColumnsInPreview() )
                    return null;

                // A preview size below the minimum snaps up to the minimum instead of adding one.
                if ( currentSizeInfo.PreviewColumns < MinPreviewColumns )
                    return new GalleryPreviewToolSizeInfo( MinPreviewColumns );

                return new GalleryPreviewToolSizeInfo( currentSizeInfo.PreviewColumns + 1 );
            }
            else
            {
                return base.GetLargerToolSizeInfo(toolSizeInfo);
            }
        }

        #endregion //GetLargerToolSizeInfo

        #region GetObjectData

        /// <summary>
        /// The base state is written first. Each gallery value is then written only when its
        /// ShouldSerialize method allows it, so absent entries come back as the constructor's
        /// defaults. The entry names must match the cases in the deserialization constructor.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        override protected void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // call the base class' version
            base.GetObjectData(info, context);

            // Values are read from ExtraSharedProps here, while the deserialization constructor
            // writes them through SerializedProps.
            if (this.ShouldSerializeActivationActionDelay())
                Utils.SerializeProperty(info, "ActivationActionDelay", this.ExtraSharedProps.activationActionDelay);

            if (this.ShouldSerializeActivationInitialActionDelay())
                Utils.SerializeProperty(info, "ActivationInitialActionDelay", this.ExtraSharedProps.activationInitialActionDelay);

            if (this.ShouldSerializeAllowResizeDropDown())
                Utils.SerializeProperty(info, "AllowResizeDropDown", this.ExtraSharedProps.allowResizeDropDown);

            if (this.ShouldSerializeFilterBarAppearance())
                Utils.SerializeProperty(info, "FilterBarAppearance", this.ExtraSharedProps.filterBarAppearanceHolder);

            // Collections use the Internal variants of their ShouldSerialize checks.
            if (this.ShouldSerializeGroupFiltersInternal())
                Utils.SerializeProperty(info, "GroupFilters", this.ExtraSharedProps.groupFilters);

            if (this.ShouldSerializeGroupItemAreaPadding())
                Utils.SerializeProperty(info, "GroupItemAreaPadding", this.ExtraSharedProps.groupItemAreaPadding);

            if (this.ShouldSerializeGroupsInternal())
                Utils.SerializeProperty(info, "Groups", this.ExtraSharedProps.groups);

            if (this.ShouldSerializeGroupSettings())
                Utils.SerializeProperty(info, "GroupSettings", this.ExtraSharedProps.groupSettings);

            if (this.ShouldSerializeHotTrackFilterBarAppearance())
                Utils.SerializeProperty(info, "HotTrackFilterBarAppearance", this.ExtraSharedProps.hotTrackFilterBarAppearanceHolder);

            if (this.ShouldSerializeHotTrackPreviewItemAreaAppearance())
                Utils.SerializeProperty(info, "HotTrackPreviewItemAreaAppearance", this.ExtraSharedProps.hotTrackPreviewItemAreaAppearanceHolder);

            if (this.ShouldSerializeItemPadding())
                Utils.SerializeProperty(info, "ItemPadding", this.ExtraSharedProps.itemPadding);

            if (this.ShouldSerializeItemsInternal())
                Utils.SerializeProperty(info, "Items", this.ExtraSharedProps.items);

            if (this.ShouldSerializeItemSettings())
                Utils.SerializeProperty(info, "ItemSettings", this.ExtraSharedProps.itemSettings);

            if (this.ShouldSerializeItemSizeInDropDown())
                Utils.SerializeProperty(info, "ItemSizeInDropDown", this.ExtraSharedProps.itemSizeInDropDown);

            if (this.ShouldSerializeItemSizeInPreview())
                Utils.SerializeProperty(info, "ItemSizeInPreview", this.ExtraSharedProps.itemSizeInPreview);

            if (this.ShouldSerializeItemStyle())
                Utils.SerializeProperty(info, "ItemStyle", this.ExtraSharedProps.itemStyle);

            if (this.ShouldSerializeMaxDropDownColumns())
                Utils.SerializeProperty(info, "MaxDropDownColumns", this.ExtraSharedProps.maxDropDownColumns);

            if (this.ShouldSerializeMaxPreviewColumns())
                Utils.SerializeProperty(info, "MaxPreviewColumns", this.ExtraSharedProps.maxPreviewColumns);

            if (this.ShouldSerializeMinDropDownColumns())
                Utils.SerializeProperty(info, "MinDropDownColumns", this.ExtraSharedProps.minDropDownColumns);

            if (this.ShouldSerializeMinPreviewColumns())
                Utils.SerializeProperty(info, "MinPreviewColumns", this.ExtraSharedProps.minPreviewColumns);

            if (this.ShouldSerializePreferredDropDownColumns())
                Utils.SerializeProperty(info, "PreferredDropDownColumns", this.ExtraSharedProps.preferredDropDownColumns);

            if (this.ShouldSerializePreviewItemAreaAppearance())
                Utils.SerializeProperty(info, "PreviewItemAreaAppearance", this.ExtraSharedProps.previewItemAreaAppearanceHolder);

            if (this.ShouldSerializeSelectedGroupFilterKey())
                Utils.SerializeProperty(info, "SelectedGroupFilterKey", this.ExtraSharedProps.selectedGroupFilterKey);

            if (this.ShouldSerializeSelectedItemKey())
                Utils.SerializeProperty(info, "SelectedItemKey", this.ExtraSharedProps.selectedItemKey);

            if (this.ShouldSerializeShowFilterBar())
                Utils.SerializeProperty(info, "ShowFilterBar", this.ExtraSharedProps.showFilterBar);

            if (this.ShouldSerializeShowItemText())
                Utils.SerializeProperty(info, "ShowItemText", this.ExtraSharedProps.showItemText);

            if (this.ShouldSerializeShowPreviewInRibbon())
                Utils.SerializeProperty(info, "ShowPreviewInRibbon", this.ExtraSharedProps.showPreviewInRibbon);

            if (this.ShouldSerializeUseLargeImagesInItems())
                Utils.SerializeProperty(info, "UseLargeImagesInItems", this.ExtraSharedProps.useLargeImagesInItems);
        }
        #endregion //GetObjectData

        #region GetRibbonToolUIElementType
        /// <summary>
        /// Retrieves the type of the Ribbon element that represents this tool.
        /// </summary>
        protected internal override Type GetRibbonToolUIElementType()
        {
            // The preview element type is used only while the current size is a preview size. This
            // check must stay the same as the one in GetRibbonToolUIElement, or the element type
            // and the element would disagree.
            if (this.ShowPreviewInRibbon)
            {
                GalleryPreviewToolSizeInfo toolSizeInfo = this.CurrentToolSizeInfo as GalleryPreviewToolSizeInfo;

                if ( null != toolSizeInfo )
                    return typeof(GalleryPreviewUIElement);
            }

            return base.GetRibbonToolUIElementType();
        }
        #endregion //GetRibbonToolUIElementType

        #region GetRibbonToolUIElement

        /// <summary>
        /// Returns a new Ribbon UI element that represents this tool.
        /// </summary>
        /// <param name="tool">The tool instance associated with the element (according to the type returned by <see cref="GetRibbonToolUIElementType"/>)</param>
        /// <param name="parentElement">Element to position the new UI element off of.</param>
        /// <param name="previousElement">Most recent element created for sibling tools.</param>
        /// <param name="drawAsActive">Indicates if this tools child elements are in a logical 'active' state for drawing purposes.</param>
        /// <param name="drawAsPressed">Indicates whether this ribbon element is in a 'logical' pressed state this should be drawn as.</param>
        /// <returns>A new tool UI element</returns>
        /// <seealso cref="ToolBase.GetRibbonToolUIElementType"/>
		protected internal override UIElement GetRibbonToolUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
        {
            if (this.ShowPreviewInRibbon)
            {
                GalleryPreviewToolSizeInfo toolSizeInfo = this.CurrentToolSizeInfo as GalleryPreviewToolSizeInfo;

                // With a preview size, the element comes from GetPreviewUIElement; every other
                // size uses the base ribbon element.
                if ( null != toolSizeInfo )
                    return this.GetPreviewUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);

            }

            return base.GetRibbonToolUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
        }
        #endregion //GetRibbonToolUIElement

        #region GetSmallerToolSizeInfo

        /// <summary>
        /// Returns a toolSizeInfo for a <see cref="GalleryPreviewToolSizeInfo.PreviewColumns"/> one smaller than toolSizeInfo.
        /// </summary>
		protected internal override ToolBase.ToolSizeInfo GetSmallerToolSizeInfo(ToolBase.ToolSizeInfo toolSizeInfo)
        {
            // Only preview sizes are handled here; any other size, or a disabled preview, steps
            // down through the base class.
            if ( this.ShowPreviewInRibbon && toolSizeInfo is GalleryPreviewToolSizeInfo )
            {
                GalleryPreviewToolSizeInfo currentSizeInfo = toolSizeInfo as GalleryPreviewToolSizeInfo;

                if ( null == currentSizeInfo )
                    return ToolBase.RibbonToolSizeInfo.Large;

                // At or below the minimum column count, the next smaller size leaves the preview
                // and returns to the Large button.
                if ( currentSizeInfo.PreviewColumns <= MinPreviewColumns )
                    return ToolBase.RibbonToolSizeInfo.Large;

                // Otherwise the preview loses one column. Example: with a minimum of 2, the
                // sequence is 4 → 3 → 2 → Large.
                return new GalleryPreviewToolSizeInfo( currentSizeInfo.PreviewColumns - 1 );
            }
            else
            {
                return base.GetSmallerToolSizeInfo(toolSizeInfo);
            }
        }

        #endregion //GetSmallerToolSizeInfo
    }
}
