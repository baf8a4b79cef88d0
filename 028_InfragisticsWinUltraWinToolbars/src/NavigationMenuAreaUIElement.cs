using System.Windows;
using System.Windows.Automation.Provider;

using Infragistics.Win;

using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIAutomation;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Item area of a NavigationMenu; borders, border style, appearance and role are all taken from
    /// the owning NavigationMenu rather than stored here.
    /// </summary>
    public class NavigationMenuAreaUIElement : MenuItemAreaUIElement
    {
        private NavigationMenu toolArea = null;

        #region UIAutomationProvider

        /// <summary>
        /// Gets the automation provider for the element.
        /// </summary>
        public override IRawElementProviderFragment UIAutomationProvider
        {
            get
            {
                // Assumes the element's context is a NavigationMenu; any other context makes the
                // cast null and the next line throws.
                NavigationMenu navigationMenu = this.GetContext() as NavigationMenu;
                IProvideUIAutomation automationProvider = navigationMenu.ApplicationMenu2010.BackStageMenuAgent;

                // With no backstage agent there is no provider, so the element reports none to UI
                // Automation.
                if (automationProvider == null)
                    return null;

                return automationProvider.UIAutomationProvider;
            }
        }

        #endregion //UIAutomationProvider

        /// <summary>
        /// The base receives the menu agent of the owning ApplicationMenu2010, so toolArea and its
        /// ApplicationMenu2010 must be non-null here.
        /// </summary>
        internal NavigationMenuAreaUIElement(UIElement parent, NavigationMenu toolArea)
            : base(parent, toolArea.ApplicationMenu2010.MenuAgent)
        {
            this.toolArea = toolArea;
            // Setting the primary context to the navigation menu lets GetContext in
            // UIAutomationProvider find it.
            this.PrimaryContext = toolArea;
        }

        #region BorderSides

        /// <summary>
        /// Returns the border sides of the tool area.
        /// </summary>
        public override System.Windows.Forms.Border3DSide BorderSides
        {
            get
            {
                return this.toolArea.BorderSides;
            }
        }
        #endregion //BorderSides

        #region BorderStyle

        /// <summary>
        /// Returns the border style of the tool area.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return this.toolArea.BorderStyle;
            }
        }
        #endregion //BorderStyle

        #region DrawBackColor

        /// <summary>
        /// Draws the back colors for the element.
        /// </summary>
        /// <param name="drawParams">The object containing info about what is being drawn and where to draw it.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // The base background is drawn first so the curved edge is painted over it rather than
            // covered by it.
            base.DrawBackColor(ref drawParams);

            // Only draw the curved edge when the Office 2010 display style is used.
            if (this.toolArea.ApplicationMenu2010.DisplayStyleResolved == ApplicationMenu2010DisplayStyle.Office2010)
                NavigationMenu.DrawCurvedEdge(ref drawParams, this.Rect, drawParams.AppearanceData.BorderColor);
        }
        #endregion //DrawBackColor

        #region InitAppearance

        /// <summary>
        /// Initializes the object's appearance.
        /// </summary>
        /// <param name="appearance">The appearance to initialize</param>
        /// <param name="requestedProps">The requested properties of the appearance</param>
        protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
        {
            // Resolve the appearance using the toolarea's role
            this.toolArea.ResolveAppearance(this.toolArea.UIRole, ref appearance, ref requestedProps);
        }
        #endregion //InitAppearance
        #region PositionChildElements

        /// <summary>
        /// Used to position the element's children.
        /// </summary>
        protected override void PositionChildElements()
        {
            MenuAgentBase menuAgent = this.toolArea.ApplicationMenu2010.MenuAgent;
            // Items are positioned starting at the first item index for the agent's default
            // context, so leading items before that index are not laid out.
            this.PositionMenuItems(menuAgent.MenuItems, menuAgent.GetFirstItemIndex(menuAgent.DefaultContext));
        }
        #endregion //PositionChildElements

        #region UIRole

        /// <summary>
        /// Returns the role of the element.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                return this.toolArea.UIRole;
            }
        }
        #endregion //UIRole
        #region SetParentInternal


        /// <summary>
        /// Lets code in the same assembly re-parent this element, since SetParent is not reachable
        /// from there otherwise.
        /// </summary>
        internal void SetParentInternal(UIElement parent)
        {
            this.SetParent(parent);
        }


        #endregion
    }
}
