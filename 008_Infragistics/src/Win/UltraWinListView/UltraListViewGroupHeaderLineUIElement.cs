using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinListView
{
    /// <summary>
    /// Group header line UI element
    /// </summary>
    public class UltraListViewGroupHeaderLineUIElement : UIElement
    {
        #region Constructor
        /// <summary>
        /// Initializes item UI element
        /// </summary>
        /// <param name="parent">Parent of this UI element</param>
        public UltraListViewGroupHeaderLineUIElement(UltraListViewGroupUIElement parent)
            : base(parent)
        {
        }
        #endregion


        # region Base Class Overrides

        #region InitAppearance

        /// <summary>
        /// Initializes the appearance for the element.
        /// </summary>
        /// <param name="appearance">The AppearanceData to be resolved.</param>
        /// <param name="requestedProps">The properties to be resolved.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Only properties whose flags are still set are filled; each default below clears its
            // flag once applied.
            this.ResolveAppearance(ref appearance, ref requestedProps);
        }

        #region ResolveAppearance

        // For some appearance prop resolution we would need to pass in additional
        // parameters. Therefore, added this method that just resolve metrics/appearance
        // and let these look at the additional info in resolving appearance.
        //
        private void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags flags)
        {
            UltraListView listView = this.Control as UltraListView;
            ComponentRole role = listView != null ? listView.ComponentRole as UltraListViewRole : null;
            // Without an UltraListViewRole the resolution order falls back to HighestPrecedence.
            ResolutionOrderInfo roInfo = role != null ? role.GetResolutionOrderInfo() : new ResolutionOrderInfo(ResolutionOrder.HighestPrecedence);
            Infragistics.Win.AppStyling.UIRole elementRole = role != null ? role.GetRole(UltraListViewRoleInfo.ToInteger(UltraListViewApplicationStylingRole.ListViewGroupHeaderLine)) : null;

            // The application style is resolved first when the order uses style before or after;
            // the defaults below fill only flags still requested afterwards.
            if (roInfo.UseStyleBefore || roInfo.UseStyleAfter)
            {
                ApplicationStylingUtilities.ResolveAppearance(this.UIRole, RoleState.Normal, ref appearance, ref flags);
            }

            // back color
            //
            if (AppearancePropFlags.BackColor == (flags & AppearancePropFlags.BackColor))
            {
                // The line runs horizontally from the themed header line color to the window
                // color, so it fades into the background.
                appearance.BackColor = XPThemes.ListView.GroupHeaderLineColor;
                flags &= ~AppearancePropFlags.BackColor;
            }

            // backcolor2
            //
            if (AppearancePropFlags.BackColor2 == (flags & AppearancePropFlags.BackColor2))
            {
                appearance.BackColor2 = SystemColors.Window;
                flags &= ~AppearancePropFlags.BackColor2;
            }

            // backgradient style
            //
            if (AppearancePropFlags.BackGradientStyle == (flags & AppearancePropFlags.BackGradientStyle))
            {
                appearance.BackGradientStyle = GradientStyle.Horizontal;
                flags &= ~AppearancePropFlags.BackGradientStyle;
            }
        }
        #endregion  //ResolveAppearance

        #endregion // InitAppearance

        #region UIRole

        /// <summary>
        /// Returns the UIRole for the element. 
        /// </summary>
        /// <remarks><para class="body">
        /// This property is provided to allow a special role to be applied to certain elements.
        /// </para></remarks>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraListView listView = this.Control as UltraListView;
                ComponentRole role = listView != null ? listView.ComponentRole as UltraListViewRole : null;

                // Null when the control has no UltraListViewRole.
                return role != null ? role.GetRole(UltraListViewRoleInfo.ToInteger(UltraListViewApplicationStylingRole.ListViewGroupHeaderLine)) : null;
            }
        }

        #endregion //UIRole

        #endregion //Base Class Overrides
    }
}
