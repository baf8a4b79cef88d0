/*
 * Lays out the content area of a backstage view as a row of columns. On each layout pass it
 * rebuilds its child elements from the backstage manager's menu info list. It places columns left
 * to right and puts one-pixel separator elements between them. A popup control container tool that
 * accepts the given area is sized to fill it, and its control size is recorded in the menu agent's
 * initial size table. Appearance comes from the backstage content area settings and the styling
 * role from the toolbars manager. A nested automation stub exposes the element as a non-focusable
 * group, named after the active content tool.
 */
using Infragistics.Win.UIAutomation.Stubs;
using System;
using System.Drawing;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// UIElement class for the Content Area
    /// </summary>
    public class BackStageContentAreaUIElement : UIElement
    {
        #region Base Class Overrides

        #region CreateUIAutomationProvider
        /// <summary>
        /// Creates the stand-in object for the control's automation peer implementation. 
        /// </summary>
        /// <returns><see cref="BackStageContentAreaUIElementUiaProviderStub"/> object</returns>
        protected override IRawElementProviderFragment CreateUIAutomationProvider()
        {
            // Wraps this element in the nested stub and hands back the stub's provider.
            return new BackStageContentAreaUIElementUiaProviderStub(this).Provider;
        }
        #endregion

        #region IsUiaElement
        /// <summary>
        /// Returns true to indicate this is a UIA element.
        /// </summary>
        public override bool IsUiaElement
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region BorderSides

        /// <summary>
        /// Returns an empty enumeration.
        /// </summary>
        public override System.Windows.Forms.Border3DSide BorderSides
        {
            // Zero combines no Border3DSide flags, so no side gets a border.
            get { return (System.Windows.Forms.Border3DSide)0; }
        }
        #endregion

        #region BorderStyle

        /// <summary>
        /// Returns a 'None' border style.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get { return UIElementBorderStyle.None; }
        }
        #endregion

        #region InitAppearance

        /// <summary>
        /// Initializes object's appearance
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The backstage ContentArea settings object resolves the requested appearance
            // properties.
            this.BackStage.ContentArea.ResolveAppearance(ref appearance, ref requestedProps);
        }

        #endregion

        #region PositionChildElements

        /// <summary>
        /// Overriden. Arranges the child element
        /// </summary>
        protected override void PositionChildElements()
        {
            // Children are cleared first so each pass rebuilds them from scratch; the early return
            // below then leaves the area empty when there is no manager or no menu info.
            this.ChildElements.Clear();

            System.Drawing.Rectangle containerRect = this.RectInsideBorders;

            if (!this.BackStage.HasBackStageManager || !this.BackStage.BackStageManager.HasMenuInfoList)
                return;

            List<BackStageManager.MenuInfo> menuInfoList = this.BackStage.BackStageManager.MenuInfoList;
            int columnAmount = menuInfoList.Count;

            int distanceBetweenColumns = this.BackStage.ContentArea.SpaceBetweenColumns;

            // processedContainerRect acts as a cursor: its X moves right and its Width shrinks as
            // gaps and columns are used up, while containerRect keeps the full area.
            System.Drawing.Rectangle processedContainerRect = containerRect;

                for (int i = 0; i < columnAmount; i++)
                {
                    // The gap is taken before every column, including the first. Example: area
                    // X=0, width 600, gap 10, columns 200 wide gives column one at X=10 and the
                    // cursor at X=210, width 390; column two then starts at X=220.
                    processedContainerRect.X += distanceBetweenColumns;
                    processedContainerRect.Width -= distanceBetweenColumns;

                    BackStageManager.MenuInfo currentInfo = menuInfoList[i];

                    UIElement uiElement = currentInfo.GetUIElement(this);

                    PopupControlContainerTool tool = currentInfo.Tool as PopupControlContainerTool;

                    if (tool != null)
                    {
                        // Only a single-column layout lets the tool take the whole container rect,
                        // ignoring the leading gap.
                        bool isEntire = (i == 0 && columnAmount == 1);
                        Rectangle ctrlArea = Rectangle.Empty;
                        if (isEntire)
                        {
                            ctrlArea = containerRect;
                        }
                        else
                        {
                            ctrlArea = processedContainerRect;
                        }

                        // If ResizeControlToFillArea returns false, the tool falls through and is
                        // laid out like any other column at its preferred size.
                        if (tool.ResizeControlToFillArea(ctrlArea))
                        {
                            uiElement.Rect = ctrlArea;
                            var control = tool.Control;
                            var size = tool.GetControlSize();

                            // The control's resulting size is stored against the control itself,
                            // replacing any entry from an earlier pass.
                            var initialSizes = this.BackStage.BackStageMenuAgent.InitialControlsSize;
                            initialSizes[control] = size;

                            this.ChildElements.Add(uiElement);

                            if (isEntire)
                            {
                                // With a single column nothing else remains to lay out.
                                return;
                            }

                            // The cursor is not advanced past a filling tool and no separator is
                            // added after it.
                            continue;
                        }
                    }

                    // Columns that are not filling tools take their preferred width and, unless
                    // stretched below, their preferred height.
                    Size menuSize = currentInfo.PreferredSize;

                    int fillMenuHeight = menuSize.Height;

                    int distanceFromTop = this.BackStage.ContentArea.DistanceFromTop;

                if (uiElement is BackStageContentAreaMenuUIElement)
                {
                    ((BackStageContentAreaMenuUIElement)uiElement).SetParentInternal(this);
                    // Menu elements are reparented to this element and stretched to the height
                    // left below the top offset, never shorter than preferred. Example: cursor
                    // height 500, DistanceFromTop 20, preferred height 300 gives 480.
                    fillMenuHeight = Math.Max(processedContainerRect.Height - distanceFromTop, menuSize.Height);
                }

                // The column sits at the cursor X, DistanceFromTop below the cursor top.
                System.Drawing.Rectangle boundsRect = new System.Drawing.Rectangle(processedContainerRect.Location.X,
                                                                                      processedContainerRect.Location.Y + distanceFromTop,
                                                                                      menuSize.Width,
                                                                                      fillMenuHeight);

                    // Moving the cursor by the column width keeps the next gap and column to the
                    // right of this one.
                    processedContainerRect.X += boundsRect.Width;
                    processedContainerRect.Width -= boundsRect.Width;

                    uiElement.Rect = boundsRect;

                    // Separators go only between columns, never after the last. The line sits at
                    // cursor X minus 1, the last pixel of the column just placed, and spans the
                    // full cursor height without the top offset. Example: column at X=10, width
                    // 200 puts the line at X=209.
                    if (i + 1 < columnAmount)
                    {
                        ContentAreaSeparatorUIElement line = new ContentAreaSeparatorUIElement(this);
                        line.SetParentInternal(this);
                        System.Drawing.Rectangle lineRect = new System.Drawing.Rectangle(new System.Drawing.Point(processedContainerRect.X - 1,
                                                                              processedContainerRect.Y),
                                                                              new System.Drawing.Size(1, processedContainerRect.Height));
                        line.Rect = lineRect;
                        this.ChildElements.Add(line);
                    }
                    // A separator is added before its column's element, so children alternate
                    // separator then column after the first.
                    this.ChildElements.Add(uiElement);
                }
        }
        #endregion

        #region UIRole

        /// <summary>
        /// <see cref="Infragistics.Win.AppStyling.IStyledElement.UIRole"/>
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                // With no toolbars manager on the ribbon there is no role, and null is returned.
                UltraToolbarsManager manager = this.BackStage.Ribbon.ToolbarsManager;
                return manager != null ? StyleUtils.GetRole(manager, StyleUtils.Role.ApplicationMenu2010ContentArea) : null;
            }
        }
        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Parent element.</param>
        /// <param name="navigationMenu">Related NavigationMenu</param>
        internal BackStageContentAreaUIElement(UIElement parent, NavigationMenu navigationMenu) : base(parent)
        {
            // The navigation menu is the only state kept; the backstage is reached through it on
            // every access.
            this.menu = navigationMenu;
        }

        #endregion

        #region Private Properties

        private ApplicationMenu2010 BackStage
        {
            get { return this.menu.ApplicationMenu2010; }
        }

        #endregion

        #region Private/Internal Methods

        #region SetParentInternal
        /// <summary>
        /// Exposes the protected SetParent so code elsewhere in the assembly can reparent this
        /// element.
        /// </summary>
        internal void SetParentInternal(UIElement parent)
        {
            this.SetParent(parent);
        } 
        #endregion

        #endregion

        #region Private Members

        private NavigationMenu menu;

        #endregion

        #region UiaProviderStub

        /// <summary>
        /// Class which serves as the UI Automation provider and exposes the functionality of the <see cref="BackStageContentAreaUIElement"/> object.
        /// </summary>
        public class BackStageContentAreaUIElementUiaProviderStub : UIElementUIAProviderStub
        {
            internal BackStageContentAreaUIElementUiaProviderStub(UIElement element)
                : base(element)
            {
            }

            protected override string CreateAutomationId()
            {
                // we need to return the same value as we would return from IRawElementProviderSimple.Name because
                // we don't want to have unique id for this control as this is temporal element created
                // only when backstage view is shown, so any automation script recorded with previous 
                // automation id would not be playbacked correctly at a later time
                return GetDefaultName();
            }

            public override ControlType GetControlType()
            {
                // Reported as a group because it only contains the column elements.
                return ControlType.Group;
            }

            protected internal override string GetDefaultName()
            {
                // Reading the name can change state: with no active content tool, the manager is
                // asked to assign a default one first.
                var content = BackStage.BackStageManager.ActiveContentTool;

                if (content == null)
                {
                    BackStage.BackStageManager.AssignDefaultContentTool();
                    content = BackStage.BackStageManager.ActiveContentTool;
                }

                if (content != null)
                {
                    // Falls back from caption to tooltip text; if both are empty, that empty value
                    // is returned rather than the base name.
                    var name = content.CaptionResolved;
                    if (String.IsNullOrEmpty(name))
                    {
                        name = content.ToolTipTextResolved;
                    }
                    return name;
                }

                // Only reached when no content tool exists even after default assignment.
                return base.GetDefaultName();
            }

            protected override bool GetIsKeyboardFocusable()
            {
                // The content area itself never takes keyboard focus; its children do.
                return false;
            }

            public override IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
            {
                // For a menu agent stub, navigation runs through a wrapper around the agent's
                // UIElement instead of the stub; if the cast fails or that element is null, the
                // original stub is passed on unchanged.
                var e = childStub as MenuAgentBase.MenuAgentBaseUiaProviderStub;
                if (e != null)
                {
                    var uie = e.UIElement;
                    if (uie != null)
                    {
                        var w = new UIElement.UIElementUIAProviderStubNavigateChildrenWrapper(uie);
                        return base.NavigateChildren(w, forward);
                    }
                }

                return base.NavigateChildren(childStub, forward);
            }

            private ApplicationMenu2010 BackStage
            {
                // Reaches the backstage through the owning content area element that this stub
                // wraps.
                get { return ((BackStageContentAreaUIElement)base.UIElement).BackStage; }
            }
        }
        #endregion UiaProviderStub
    }
}
