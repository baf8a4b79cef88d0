using System.Drawing;
using System.Windows.Forms;
using System.Windows.Automation.Provider;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// Represents the containing for all buttons in the overflow button area of a <see cref="UltraExplorerBarGroup"/>'s <see cref="NavigationPane"/>.
    /// </summary>
    public class NavigationOverflowButtonAreaUIElement : UIElement
    {
        #region Constructor

        /// <summary>
        /// Creates a new instance of the <see cref="NavigationOverflowButtonAreaUIElement"/>.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        public NavigationOverflowButtonAreaUIElement(UIElement parent)
            : base(parent)
        {
        }

        #endregion // Constructor

        #region Base Class Overrides

        #region BorderSides

        /// <summary>
        /// Returns the sides that the borders should appear on. (read-only)
        /// </summary>
        /// <value>
        /// <para class="body">
        /// Determines which sides will have borders painted. 
        /// This only has an effect if the <see cref="BorderStyle"/> has been set for the element.
        /// </para>
        /// <para class="body">The element returns <see cref="System.Windows.Forms.Border3DSide.All"/>.</para>
        /// </value>
        public override System.Windows.Forms.Border3DSide BorderSides
        {
            get { return System.Windows.Forms.Border3DSide.All; }
        }

        /// <summary>
        /// Returns the border style (read-only)
        /// </summary>
        /// <value>
        /// <para class="body">
        /// Determines the apperance of the element's border. Border sides, which are
        /// specified by the <see cref="BorderSides"/> property, only appear when this 
        /// property is set to something other than <see cref="UIElementBorderStyle.None"/>.
        /// </para>
        /// <para class="body">
        /// The <see cref="NavigationOverflowButtonAreaUIElement"/> returns <see cref="UIElementBorderStyle.None"/> unless office2000 borders are visible, in
        /// which case it returns <see cref="UIElementBorderStyle.RaisedSoft"/>.
        /// </para>
        /// </value>
        public override UIElementBorderStyle BorderStyle
        {
            get { return this.ExplorerBar.IsViewStyleOffice2000 ? UIElementBorderStyle.RaisedSoft : UIElementBorderStyle.None; }
        }
        #endregion // BorderStyle

        #region InitAppearance
        /// <summary>
        /// Called to initialize an appearance object.
        /// </summary>
        /// <param name="appearance">The appearance object that is getting initialized.</param>
        /// <param name="requestedProps">The requested appearance properties that need to be initialized.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.ExplorerBar.ResolveNavigationOverflowButtonAreaAppearance(ref appearance, ref requestedProps);
        }
        #endregion // InitAppearance

        #region UIRole

        /// <summary>
        /// Returns the assigned UIRole for the element (read-only)
        /// </summary>
        /// <value>
        /// <p class="body"><b>UltraExplorerBar's</b> UI Element's UIRole property return values' purpose is to just enforce validation within the UIRole collection editor.</p>
        /// </value>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get { return StyleUtils.GetRole(this.ExplorerBar, StyleUtils.Role.NavigationOverflowButtonArea); }
        }
        #endregion //UIRole

        #region PositionChildElements

        /// <summary>
        /// Positions child elements of this element.
        /// </summary>
        protected override void PositionChildElements()
        {
            // The old children are kept aside so existing button elements can be pulled out and
            // reused instead of rebuilt on every layout pass.
            UIElementsCollection childElements = this.ChildElements;

            // Clearing the collection makes each pass rebuild the child list from scratch; any old
            // element not extracted below is dropped.
            this.childElementsCollection = null;

            // get the content area
            Rectangle rectContentArea = this.RectInsideBorders;

            // get the buttons area.
            Rectangle rectButtonsArea = Rectangle.Empty;

            UltraExplorerBarGroup group = null;
            // Groups before the header count are shown as full headers, so only the later visible
            // groups can get an overflow button.
            for (int i = ExplorerBar.Metrics.NavigationPane.NavigationGroupHeaderCount; i < this.ExplorerBar.VisibleGroups.Count; i++)
            {
                // The group is read through the manager's list while the bound comes from
                // VisibleGroups.Count; the two are assumed to hold the same groups in the same
                // order.
                group = this.ExplorerBar.VisibleGroupsManager.VisibleGroups[i] as UltraExplorerBarGroup;

                // An empty virtual rectangle marks a group with no room in the strip, so it gets
                // no button.
                if (group.VirtualRectNavigationOverflowButtonArea == Rectangle.Empty)
                    continue;

                // Passing true removes the found element from the old list, so the same button is
                // never handed to two groups in one pass.
                NavigationOverflowButtonUIElement navOverflowButton = UIElement.ExtractExistingElement(childElements, typeof(NavigationOverflowButtonUIElement), true) as NavigationOverflowButtonUIElement;

                if (navOverflowButton == null)
                    navOverflowButton = new NavigationOverflowButtonUIElement(this, group);
                else
                    navOverflowButton.Initialize(group);

                // The group's rectangle is relative to the strip, so it is shifted by the content
                // origin. For example, a virtual X of 30 with content left 2 gives X 32. Every
                // button then takes the full strip height.
                rectButtonsArea = group.VirtualRectNavigationOverflowButtonArea;
                rectButtonsArea.Offset(rectContentArea.Left, rectContentArea.Top);
                rectButtonsArea.Height = rectContentArea.Height;
                navOverflowButton.Rect = rectButtonsArea;

                this.ChildElements.Add(navOverflowButton);
            }

            // The customize button is shown whenever the bar has any groups, even if none of them
            // overflow.
            if (this.ExplorerBar.Groups.Count > 0)
            {
                NavigationOverflowQuickCustomizeButtonUIElement navOverflowQCButton = UIElement.ExtractExistingElement(childElements, typeof(NavigationOverflowQuickCustomizeButtonUIElement), true) as NavigationOverflowQuickCustomizeButtonUIElement;

                if (navOverflowQCButton == null)
                    navOverflowQCButton = new NavigationOverflowQuickCustomizeButtonUIElement(this);

                rectButtonsArea = rectContentArea;
                // The customize button is anchored to the right edge. With content right 200 and
                // width 16 it spans X 184 to 200, and it may overlap a group button placed there.
                rectButtonsArea.X = rectContentArea.Right - ExplorerBar.Metrics.NavigationPane.NavigationQuickCustomizeButtonWidth;
                rectButtonsArea.Width = ExplorerBar.Metrics.NavigationPane.NavigationQuickCustomizeButtonWidth;
                navOverflowQCButton.Rect = rectButtonsArea;

                this.ChildElements.Add(navOverflowQCButton);
            }
        }
        #endregion // PositionChildElements
        #endregion // Base Class Overrides

        #region Properties

        #region ExplorerBar
        /// <summary>
        /// Returns the containing <see cref="UltraExplorerBar"/>
        /// </summary>
        public UltraExplorerBar ExplorerBar
        {
            get
            {
                return this.Control as UltraExplorerBar;
            }
        }
        #endregion // ExplorerBar
        #endregion // Properties
    }
}
