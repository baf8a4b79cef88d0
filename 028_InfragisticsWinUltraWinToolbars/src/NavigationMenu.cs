using System;
using System.Text;
using System.Runtime.Serialization;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Win.Design;
using System.ComponentModel.Design.Serialization;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
	#region NavigationMenu
    /// <summary>
    /// The <see cref="NavigationMenu"/> serves as a container for <see cref="PopupToolBase"/> items.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Serializable()]
    public class NavigationMenu : ApplicationMenuAreaBase
    {
        #region Member Variables

        /// <summary>
        /// Created lazily by GetUIElement and then reused, so the element keeps its identity across
        /// layouts; only its parent is changed.
        /// </summary>
        private NavigationMenuAreaUIElement uiElement;
        private bool reserveImageSpace;

        /// <summary>
        /// Minimum width of the navigation list in pixels, returned as the DefaultMinWidth for this
        /// area.
        /// </summary>
        internal const int MINITEMWIDTH = 108;

        private const bool DefaultReserveImageSpace = false;

        /// <summary>
        /// Width in pixels of the strip that DrawCurvedEdge fills with a gradient at the right edge
        /// of a rectangle.
        /// </summary>
        internal const int GradientCurvedEdgeWidth = 6;

        #endregion Member Variables

        #region Constructor

        internal NavigationMenu(ApplicationMenu2010 fileMenu)
            : base(fileMenu)
        {
        }

        #endregion Constructor

        #region Deserialization Constructor

        /// <summary>
		/// Constructor used for deserialization of objects implementing ISerializable
		/// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
		protected NavigationMenu( SerializationInfo info, StreamingContext context ) : base( info, context ) 
		{	
			// Loop through the serialization entries and initialize the members of this object from it
			//
			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			// Only entries with a recognised name are read; any other entry is ignored, so unknown
			// data does not stop deserialization.
			while (enumerator.MoveNext())
			{
				SerializationEntry entry = enumerator.Current;
                string entryName = entry.Name;
                switch (entryName)
                {
                    //  ReserveImageSpace
                    //
                    case "ReserveImageSpace":
                        // The current field value is passed as the fallback, so if the entry can't
                        // be converted the default of false is kept.
                        this.reserveImageSpace = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.reserveImageSpace);
                        break;
                }
			}
		}

        #endregion Deserialization Constructor

        #region Base Overrides

        internal override int DefaultMinWidth { get { return MINITEMWIDTH; } }

        internal override bool DefaultShowTooltips { get { return false; } }
        internal override bool DefaultUseLargeImages { get { return false; } }

        /// <summary>
        /// Taken from the menu agent's default context rather than from this area's own tools, so
        /// the navigation list and the agent agree on where the items start.
        /// </summary>
        internal override int FirstItemIndex { get { return this.ApplicationMenu2010.MenuAgent.GetFirstItemIndex(this.ApplicationMenu2010.MenuAgent.DefaultContext); } }

        /// <summary>
        /// Populates the SerializationInfo with the property values that should be persisted.
        /// </summary>
        /// <seealso cref="ReserveImageSpace"/>
        /// <seealso cref="ResetReserveImageSpace"/>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData( SerializationInfo info, StreamingContext context ) 
		{
            // Only a true value is written, because false is the default and is restored when the
            // entry is absent.
            if (this.ShouldSerializeReserveImageSpace())
                Utils.SerializeProperty(info, "ReserveImageSpace", this.reserveImageSpace);

			// Runs after this class's entries have been added, so the base class's data ends up in
			// the same SerializationInfo.
			base.GetObjectData( info, context );
		}

        protected internal override UIElement GetUIElement(UIElement parent)
        {
            // Built on first request and kept in the uiElement field, which the UIElement and
            // UIElementInternal properties hand back.
            if (this.uiElement == null)
                this.uiElement = new NavigationMenuAreaUIElement(parent, this);

            // The cached element can be asked for by a different parent after the menu is rebuilt,
            // so it is moved to that parent rather than recreated.
            if (this.uiElement.Parent != parent)
                this.uiElement.SetParentInternal(parent);

            return this.uiElement;
        }

        internal override MenuItemsCollection MenuItems { get { return this.ApplicationMenu2010.MenuAgent.MenuItems;} }

        /// <summary>
        /// Called after a tool has been added to a <see cref="ToolsCollectionBase"/>.
        /// </summary>
        /// <param name="tool">The tool</param>
        /// <param name="toolsCollection">The collection</param>
        /// <seealso cref="OnToolRemovedFromCollection"/>
        protected override void OnToolAddedToCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
        {
            //  When a tool is added to the NavigationMenu, it needs to be checked to see
            //  if there is an open menu associated with the File Menu that would need to be
            //  updated to show the new item appropriately. This is only done if the
            //  BackstageManager has an open menu because we know that is the only  
            //  case where the tools are being added dynamically.
            if (this.FileMenu != null && this.FileMenu.IsOpen == true)
                this.FileMenu.RefreshDropDownIfToolsWereChanged();

            // The open drop-down is refreshed before the base handler runs.
            base.OnToolAddedToCollection(tool, toolsCollection);
        }

        /// <summary>
        /// Called after a tool has been removed from a <see cref="ToolsCollectionBase"/>.
        /// </summary>
        /// <param name="tool">The tool</param>
        /// <param name="toolsCollection">The collection</param>
        /// <seealso cref="OnToolAddedToCollection"/>
        protected override void OnToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
        {
            //  When a tool is removed from the NavigationMenu, it needs to be checked to see
            //  if there is an open menu associated with the File Menu that would need to be
            //  updated to show the removed item appropriately. This is only done if the
            //  BackstageManager has an open menu because we know that is the only  
            //  case where the tools are being removed dynamically.
            if (this.FileMenu != null && this.FileMenu.IsOpen == true)
                this.FileMenu.RefreshDropDownIfToolsWereChanged();

            // As in the add case, the open drop-down is refreshed before the base handler runs.
            base.OnToolRemovedFromCollection(tool, toolsCollection);
        }
        /// <summary>
		/// Resets all properties on the object back to their ShouldSerialize state.
		/// </summary>
		public override void Reset()
		{
            // This area's own property is reset first, then the base class resets the shared
            // settings.
            this.ResetReserveImageSpace();
            base.Reset();
        }

        /// <summary>
        /// Order is style-before, then control Settings.Appearance, then style-after, then built-in
        /// defaults. Each step clears the flags it fills, so an earlier source wins over a later
        /// one.
        /// </summary>
        internal override void ResolveAppearance(UIRole role, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Whether the application style comes before or after the control settings is decided
            // per toolbars manager.
            Infragistics.Win.AppStyling.ResolutionOrderInfo resInfo = 
                StyleUtils.GetResolutionOrder(this.ToolbarsManager);

            if (resInfo.UseStyleBefore && role != null)
                role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

            if (resInfo.UseControlInfo && this.Settings.HasAppearance)
                this.Settings.Appearance.MergeData(ref appearance, ref requestedProps);

            if (resInfo.UseStyleAfter && role != null)
                role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

            // Runs last, so the display-style colours fill only the properties that nothing else
            // has supplied.
            this.ResolveAppearanceDefaults(ref appearance, ref requestedProps);
        }


        /// <summary>
        /// Returns true if properties on the object are set to a non-default value and should be persisted.
        /// </summary>
        /// <returns>True if one or more properties should be serialized.</returns>
        public override bool ShouldSerialize()
        {
            // True when either ReserveImageSpace is set or the base class has non-default values.
            return this.ShouldSerializeReserveImageSpace() ||
                   base.ShouldSerialize();
        }

        protected override UIElement UIElement { get { return this.uiElement; } }

        /// <summary>
        /// Gets the UIRole for the ToolbarBase
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override UIRole UIRole
        {
            // Returns null when no toolbars manager is reachable, so callers must handle a missing
            // role.
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;

                if (manager == null)
                    return null;

                return StyleUtils.GetRole(manager, StyleUtils.Role.ApplicationMenu2010NavigationMenu);
            }
        }

#endregion Base Overrides

        #region Public Properties

            #region ActiveContentTool

        /// <summary>
        /// Gets/sets the tool that will be displayed in the Office Backstage content area.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// Sets the tool that will be displayed in the Office Backstage content area.  
        /// The tool must currently be one of the tools being displayed in the <see cref="NavigationMenu"/>.
        /// The tool also must be enabled and visible.
        /// </p>
        /// </remarks>
        /// <exception cref="System.ArgumentException">An exception is thrown if the tool is not currently displayed in the <see cref="NavigationMenu"/>, is not visible, or is not enabled.</exception>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public PopupToolBase ActiveContentTool
        {
            get
            {
                // The active tool is whatever the backstage manager holds first in its menu info
                // list. An absent or empty list yields null.
                BackStageManager backstageManager = this.ApplicationMenu2010.BackStageManager;
                if (backstageManager.HasMenuInfoList == true && backstageManager.MenuInfoList.Count > 0)
                    return backstageManager.MenuInfoList[0].Tool;
                return null;
            }
            set
            {
                // Null is allowed and skips validation; it clears the active content tool.
                if (value != null)
                {
                    // The search also goes into sub-menus, so a tool nested in a PopupMenuTool on
                    // this menu is accepted.
                    if (this.VerifyToolOnNavigationMenu(value, true) == false)
                        throw new ArgumentException(SR.GetString("NavigationMenu_ToolDoesNotExist_Exception"));

                    // Uses the resolved values, so a tool hidden or disabled through inherited
                    // settings is rejected as well.
                    if (!value.EnabledResolved || !value.VisibleResolved)
                        throw new ArgumentException(SR.GetString("NavigationMenu_ToolNotVisibleEnabled_Exception"));
                }
                // Setting the same tool again raises no change notification and does not touch the
                // backstage manager.
                if (value != this.ActiveContentTool)
                {
                    this.OnActiveContentToolChanged(value);
                    this.NotifyPropChange(PropertyIds.ActiveContentTool);
                }
            }
        }

            #endregion ActiveContentTool

            #region ApplicationMenu2010

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ApplicationMenu2010 ApplicationMenu2010
        {
            // Null when the owning FileMenu is not an ApplicationMenu2010. Many members here
            // dereference this property without checking.
            get { return this.FileMenu as ApplicationMenu2010; }
        }

            #endregion ApplicationMenu2010

            #region ReserveImageSpace

        /// <summary>
        /// Gets/sets whether space is reserved for the images of the tools.
        /// </summary>
        [LocalizedDescription("LD_NavigationMenu_P_ReserveImageSpace")]
        [LocalizedCategory("LC_Appearance")]
        public bool ReserveImageSpace
		{
			get 
            {
                return this.reserveImageSpace;  
            }
			set
			{
                // Unchanged values do not raise a property change notification.
                if (value != this.reserveImageSpace)
                {
				    this.reserveImageSpace = value;
				    this.NotifyPropChange( PropertyIds.ReserveImageSpace );
                }
			}
		}

        /// <summary>
        /// Returns whether the property should be serialized. Useful if
        /// the ShouldSerializeXXX method is needed by a third party such
        /// as the PropertyGrid control from the .NET Framework
        /// </summary>
        /// <returns>True if the property should should be serialized</returns>
        /// <seealso cref="ReserveImageSpace"/>
        protected bool ShouldSerializeReserveImageSpace()
        {
            // The default is false, so any true value counts as non-default.
            return this.reserveImageSpace;
        }
        
        /// <summary>
        /// Resets the <see cref="ReserveImageSpace"/> property to it's default value.
        /// </summary>
        /// <seealso cref="ReserveImageSpace"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetReserveImageSpace()
		{
            // Goes through the property setter, so a change notification fires only if the value
            // was true.
            this.ReserveImageSpace = DefaultReserveImageSpace;
		}

            #endregion ReserveImageSpace

        #endregion Public Properties

        #region Internal Properties

        internal UIElement UIElementInternal
        {
            get { return this.uiElement; }
        }

        #endregion Internal Properties

        #region Private Methods

        /// <summary>
        /// Matching is done on the tool's ToolBeingDisplayed, not the instance passed in. A null
        /// collection or a null tool gives false.
        /// </summary>
        private bool ContainsTool(ToolsCollection tools, PopupToolBase tool, bool recursive)
        {
            if (tools == null || tool == null)
                return false;

            //  Check if the tool is in the collection
            //
            if (0 <= tools.IndexOf(tool.ToolBeingDisplayed))
                return true;

            //  If recursive is true, then need to loop throught the tools
            //  in the collection recursively to see if the tool is in
            //  one of the sub collections
            if (recursive)
            {
                // Only PopupMenuTool children are searched further; other tools have no
                // sub-collection.
                int count = tools.Count;

                for (int i = 0; i < count; i++)
                {
                    PopupMenuTool menuTool = tools[i] as PopupMenuTool;

                    if (menuTool != null && this.ContainsTool(menuTool.Tools, tool, recursive))
                        return true;
                }
            }
            return false;
        }

        private void ResolveAppearanceDefaults(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Only the Office2010 and Office2013 display styles supply defaults; any other style
            // leaves the requested flags set.
            switch (this.ApplicationMenu2010.DisplayStyleResolved)
            {
                case ApplicationMenu2010DisplayStyle.Office2010:

                    // Each default is applied only if the flag is still requested, and the flag is
                    // then cleared, so values from the role or the settings are never overwritten.
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = Office2010ColorTable.Colors.ApplicationMenu2010NavigationAreaBackGroundGradientLight;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
                    {
                        appearance.BackColor2 = Office2010ColorTable.Colors.ApplicationMenu2010NavigationAreaBackGroundGradientDark;
                        requestedProps &= ~AppearancePropFlags.BackColor2;
                    }

                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                    {
                        appearance.BackGradientStyle = GradientStyle.Vertical;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }

                    if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
                    {
                        appearance.BorderColor = Office2010ColorTable.Colors.ApplicationMenu2010NavigationMenuBorderColor;
                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }
                    break;

                case ApplicationMenu2010DisplayStyle.Office2013:
                    // The Office2013 style sets no BackColor2 and a GradientStyle of None, so the
                    // fill is a flat colour. BorderColor is left to later resolution.
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = Office2013ColorTable.Colors.ApplicationMenu2010NavigationAreaBackGroundGradientLight;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                    {
                        appearance.BackGradientStyle = GradientStyle.None;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }
                    break;
            }
        }

        /// <summary>
        /// Forwards straight to the backstage manager without the checks done by the
        /// ActiveContentTool setter.
        /// </summary>
        internal void OnActiveContentToolChanged(PopupToolBase activeTool)
        {
            this.ApplicationMenu2010.BackStageManager.ActiveContentTool = activeTool;
        }

        private bool VerifyToolOnNavigationMenu(PopupToolBase tool, bool checkSubMenus)
        {
            return this.ContainsTool(this.Tools, tool, checkSubMenus);
        }

        #endregion Private Methods

        #region Internal Methods

        internal static void DrawCurvedEdge(ref UIElementDrawParams drawParams,
            Rectangle rect, Color borderColor)
        {
            // With the 6-pixel width and a rect with Right 200, the gradient runs from x 194 to
            // 200 at the rect's full height.
            int width = GradientCurvedEdgeWidth;
            Rectangle gradientRect = new Rectangle(rect.Right - width, rect.Y, width, rect.Height);

            // The brush goes from transparent to borderColor left to right, so the edge fades in
            // toward the right.
            using (LinearGradientBrush linearGradientBrush = new LinearGradientBrush(gradientRect, Color.Transparent, borderColor, LinearGradientMode.Horizontal))
            {
                // Adjust the rectangle by one column.
                //
                Rectangle adjustedRect = new Rectangle(gradientRect.X + 1, gradientRect.Y, gradientRect.Width - 1, gradientRect.Height);

                // Create a custom blend.
                //
                Blend blend = new Blend(4);
                // Factors of 0, .1, .4 and 1 at positions 0, .4, .8 and 1 keep the first 40%
                // almost transparent and put most of the colour in the last fifth.
                blend.Factors = new float[] { 0f, .1f, .4f, 1f };
                blend.Positions = new float[] { 0f, .4f, .8f, 1f };
                linearGradientBrush.Blend = blend;

                // Draw the rectangle
                //
                drawParams.Graphics.FillRectangle(linearGradientBrush, adjustedRect);
            }
        }

        internal void SetActiveContentToolInternal(PopupToolBase tool)
        {
            // A tool owned by the navigation menu goes through the validating setter and can throw
            // ArgumentException. Any other tool is passed straight to the backstage manager.
            if (tool.OwnerIsApplicationMenu2010NavigationMenu)
                this.ActiveContentTool = tool;
            else
                this.OnActiveContentToolChanged(tool);
        }

        #endregion Internal Methods

        #region NavigationMenuAccessibleObject Class

        public class NavigationMenuAccessibleObject : AccessibleObjectWrapper
        {
            private NavigationMenu navigationMenu;

            public NavigationMenuAccessibleObject(NavigationMenu navigationMenu)
            {
                this.navigationMenu = navigationMenu;
            }

            public override Rectangle Bounds
            {
                get 
                { 
                    Rectangle bounds = Rectangle.Empty;
                    MenuItemAreaUIElement popupTopAreaUIElement = this.MenuItemAreaUIElement;

                    // Uses the menu item area when there is one. Otherwise it falls back to an
                    // empty rectangle mapped to the backstage control's screen position. When
                    // neither exists it is Rectangle.Empty.
                    if (popupTopAreaUIElement != null)
                    {
                        bounds = popupTopAreaUIElement.Rect;
                        bounds = popupTopAreaUIElement.Control.RectangleToScreen(bounds);
                    }
                    else if (this.BackStageViewControl != null)
                    {
                        bounds = this.BackStageViewControl.RectangleToScreen(bounds);
                    }

                    return bounds;
                }
            }

            public override System.Windows.Forms.AccessibleObject GetChild(int index)
            {
                // A negative index is not guarded here and goes on to the Tools indexer.
                if (index < this.NavigationMenu.Tools.Count)
                    return this.NavigationMenu.Tools[index].AccessibilityObject;
                else
                    return null;
            }

            public override int GetChildCount()
            {
                int count = 0;

                count = this.NavigationMenu.Tools.Count;

                return count;
            }

            protected override Control GetMarshallingControl()
            {
                UltraToolbarsManager manager = this.navigationMenu.ToolbarsManager;

                if (manager == null)
                    return null;
                else
                    return manager.DockWithinContainer;
            }

            public override System.Windows.Forms.AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                switch (navdir)
                {
                    case AccessibleNavigation.FirstChild:
                        return this.GetChild(0);
                    case AccessibleNavigation.LastChild:
                        // This is the last index; when there are no children it is -1 and null is
                        // returned.
                        int count = this.GetChildCount() - 1;

                        if (count < 0)
                            return null;
                        else
                            return this.GetChild(count);
                }
                // Only first and last child are supported; sibling and other directions return
                // null.
                return null;
            }

            public override System.Windows.Forms.AccessibleObject Parent
            {
                get 
                {
                    if (this.BackStageViewControl != null)
                        return this.BackStageViewControl.AccessibilityObject;
                    else
                        return null;
                }
            }

            public override AccessibleRole Role
            {
                get { return AccessibleRole.Grouping; }
            }

            public override AccessibleStates State
            {
                get 
                {
                    AccessibleStates flags = AccessibleStates.None;

                    // The menu counts as invisible while its UI element is not a
                    // MenuItemAreaUIElement, including before one has been created.
                    if (this.MenuItemAreaUIElement == null)
                        flags |= AccessibleStates.Invisible;

                    return flags;
                }
            }

            public NavigationMenu NavigationMenu
            {
                get { return this.navigationMenu; }
            }

            private MenuItemAreaUIElement MenuItemAreaUIElement
            {
                get { return this.navigationMenu.UIElement as MenuItemAreaUIElement; }
            }

            private BackStageViewControl BackStageViewControl
            {
                get 
                {
                    // Returns null unless both the application menu and its agent exist and the
                    // agent's popup is a BackStageViewControl.
                    if (this.NavigationMenu.ApplicationMenu2010 == null ||
                        this.NavigationMenu.ApplicationMenu2010.MenuAgent == null)
                        return null;

                    return this.NavigationMenu.ApplicationMenu2010.MenuAgent.PopupControl as BackStageViewControl; 
                }
            }
        }

        #endregion NavigationMenuAccessibleObject Class
    }

    #endregion // NavigationMenu

}
