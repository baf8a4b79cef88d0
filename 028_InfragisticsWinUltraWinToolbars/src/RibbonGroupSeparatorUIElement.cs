using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// UIElement for drawing a separator between two <see cref="RibbonGroup">RibbonGroups</see> when in the 
    /// <see cref="RibbonStyle"/> of <see cref="RibbonStyle.Office2007"/>.
    /// </summary>
    /// <remarks>
    /// <para class="body"> 
    /// Normally in the Office 2007 style, the RibbonGroups draw seperators around them. However, due to unique tweaks in
    /// the design of the Office 2007 2nd beta, it has been changed a bit. This element explicitly draws that separator
    /// seperate from the group so that the lines can be drawn closer together.
    /// </para>
    /// </remarks>
    public class RibbonGroupSeparatorUIElement : UIElement
    {
        #region Constructor
        /// <summary>
        /// Constructor for the <see cref="RibbonGroupSeparatorUIElement"/>
        /// </summary>
        /// <param name="parent">The <see cref="UIElement"/> parent of this element.</param>
        public RibbonGroupSeparatorUIElement(UIElement parent)
            : base(parent)
        {
        }
        #endregion // Constructor

        #region BorderStyle
        /// <summary>
        /// Gets the border style used by this element
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.Solid;
            }
        }
        #endregion // BorderStyle

        #region DrawBackColor
        /// <summary>
        /// Override of <see cref="UIElement.DrawBackColor"/> which will call the <see cref="UIElementDrawParams.DrawBackColor"/>
        /// method to have the background draw.
        /// </summary>
        /// <param name="drawParams">See <see cref="UIElementDrawParams"/></param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // Fills only the part of the inside rect that needs repainting.
            drawParams.DrawBackColor(Rectangle.Intersect(drawParams.InvalidRect, this.RectInsideBorders));
        }
        #endregion // DrawBackColor

        #region InitAppearance
        /// <summary>
        /// Calls the Role's ResolveAppearance method if it should occur before the style library.
        /// </summary>
        /// <param name="appearance">A reference to the appearance whose property values will be resolved</param>
        /// <param name="requestedProps">The properties of the <see cref="AppearanceData"/> object that are actually needed to be resolved.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            Ribbon ribbon = this.GetContext(typeof(Ribbon)) as Ribbon;

            if (ribbon != null)
            {
                Infragistics.Win.AppStyling.ResolutionOrderInfo resOrderInfo = StyleUtils.GetResolutionOrder(ribbon.ToolbarsManager);

                // The style role is applied before the defaults, so values the style sets win over
                // the fallback colors below.
                if (resOrderInfo.UseStyleBefore || resOrderInfo.UseStyleAfter)
                    this.UIRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);
            }
            
            if (((AppearancePropFlags.BackColor & requestedProps) > 0) &&
                !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                // Fallback color used only when requested and not already set by the style.
                appearance.BackColor = ScenicRibbonColorTable.Colors.RibbonGroupSeparator;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if (((AppearancePropFlags.BorderColor & requestedProps) > 0) &&
                !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
            {
                appearance.BorderColor = ScenicRibbonColorTable.Colors.RibbonGroupSeparatorBorderColor;
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }

            
            // The base sees the flags with any defaulted colors removed, so it does not resolve
            // them again.
            base.InitAppearance(ref appearance, ref requestedProps);
        }
        #endregion // InitAppearance

        #region UIRole
        /// <summary>
        /// Gets the Role used to style the element.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This property is only set by the functionality behind the Style Library. 
        /// </para>
        /// <para class="note"><b>Note:</b> When creating custom elements, do not override this property if you want to use the Style
        /// Library. The run-time code only checks to see if this property is not null to determine whether
        /// an element is using Style Library, so if you return non-null, you may cause strange behavior</para>
        /// </remarks>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                Ribbon ribbon = this.GetContext(typeof(Ribbon)) as Ribbon;

                if (ribbon != null)
                    return StyleUtils.GetRole(ribbon.ToolbarsManager, StyleUtils.Role.RibbonGroupSeperator);

                // Without a ribbon context the base role is used.
                return base.UIRole;
            }
        }
        #endregion // UIRole
    }
}
