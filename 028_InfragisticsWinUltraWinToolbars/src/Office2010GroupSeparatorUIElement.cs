/*
 * Draws the separator between ribbon groups in the Office 2010 look. The border style comes from
 * the ribbon metrics, and borders are limited to the left and right sides. Appearance is resolved
 * from the application style when a Ribbon is in context. Any colors and gradient still unset are
 * then filled from the Office 2010 color table before the base class runs. DrawBorders paints each
 * side as a one-pixel vertical line whose brush fades from transparent at the top to the resolved
 * border color at the bottom.
 */
using Infragistics.Win.UltraWinToolbars;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
    using UltraWinToolbars = Infragistics.Win.UltraWinToolbars;

    internal class Office2010GroupSeparatorUIElement : Infragistics.Win.UltraWinToolbars.RibbonGroupSeparatorUIElement
    {
        #region Constructor
        public Office2010GroupSeparatorUIElement(UIElement parent) : base(parent) { }
        #endregion Constructor

        #region Properties
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                UIElementBorderStyle borderStyle;

                int separatorWidth;
                // Only the border style is taken from the metrics call; the width output is
                // discarded here.
                Infragistics.Win.UltraWinToolbars.Ribbon.RibbonMetrics.GetGroupSeparatorWidthOffice2010(out separatorWidth, out borderStyle);
                return borderStyle;
            }
        }

        public override Border3DSide BorderSides
        {
            get
            {
                //-----------------------------------------------------
                //
                // Line on Left and Right Sides
                //
                //-----------------------------------------------------
                return Border3DSide.Left | Border3DSide.Right;
            }
        }
        #endregion Properties

        #region InitAppearance Method
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            //-----------------------------------------------------
            // Apply appearance from the application style
            //-----------------------------------------------------
            Ribbon ribbon = this.GetContext(typeof(Ribbon)) as Ribbon;

            // Without a Ribbon in this element's context, style resolution is skipped and only the
            // color table defaults below apply.
            if (ribbon != null)
            {
                ResolutionOrderInfo resolutionInfo = StyleUtils.GetResolutionOrder(ribbon.ToolbarsManager);

                // The role is applied once if either the before or the after position is enabled,
                // so the two positions are not told apart here.
                if (resolutionInfo.UseStyleBefore || resolutionInfo.UseStyleAfter)
                {
                    this.UIRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
                }
            }

            // Each default applies only while the property is still requested and was not set by
            // the style. Its request bit is then cleared so later resolution treats it as done.
            if ((requestedProps & AppearancePropFlags.BackColor) > 0 &&
                appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) == false)
            {
                appearance.BackColor = Office2010ColorTable.Colors.RibbonGroupSeparatorLight;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if ((requestedProps & AppearancePropFlags.BackColor2) > 0 &&
                appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) == false)
            {
                appearance.BackColor2 = Office2010ColorTable.Colors.RibbonGroupSeparatorDark;
                requestedProps &= ~AppearancePropFlags.BackColor2;
            }

                        if ((requestedProps & AppearancePropFlags.BackGradientStyle) > 0 &&
                appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) == false)
            {

                // With BackColor and BackColor2 above, this gives a top-to-bottom gradient between
                // the separator's light and dark colors.
                appearance.BackGradientStyle = GradientStyle.Vertical;
                requestedProps &= ~AppearancePropFlags.BackGradientStyle;
            }

            if ((requestedProps & AppearancePropFlags.BorderColor) > 0 &&
                appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) == false)
            {
                appearance.BorderColor = Office2010ColorTable.Colors.RibbonGroupSeparatorBorderColor;
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }

            // The base call runs last, so it only sees properties that neither the style nor the
            // defaults above resolved.
            base.InitAppearance(ref appearance, ref requestedProps);
        }
        #endregion InitAppearance Method

        #region DrawBorders Method
        /// <summary>
        /// Draws the borders of the element as gradient lines along its
        /// left and right edges, fading from transparent at the top to the
        /// border color at the bottom.
        /// </summary>
        /// <param name="drawParams">Drawing parameters</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {

                //-----------------------------------------------------
                //
                //  Light/Dark Border along left and right of element
                //
                //-----------------------------------------------------
                Rectangle elementRect = this.Rect;
                // The brush spans the same two points as the line, so the fade covers the
                // element's full height.
                Point lightPoint = elementRect.Location;
                Point darkPoint = new Point(elementRect.Left, elementRect.Bottom);

                // A fresh brush and pen are created and disposed for each side because each brush
                // is tied to its own line's end points.
                using (LinearGradientBrush gBrush = new LinearGradientBrush(lightPoint, darkPoint,Color.Transparent,drawParams.AppearanceData.BorderColor))
                {
                    using (Pen gradientPen = new Pen(gBrush))
                    {
                        drawParams.Graphics.DrawLine(gradientPen, lightPoint, darkPoint);
                    }
                }

                // Right is one past the last pixel column, so Right - 1 keeps the line inside the
                // element; for X=10 and Width=4, Right is 14 and the line is drawn at column 13.
                lightPoint = new Point(elementRect.Right - 1, elementRect.Top);
                darkPoint = new Point(elementRect.Right - 1, elementRect.Bottom);
                using (LinearGradientBrush gBrush = new LinearGradientBrush(lightPoint, darkPoint, Color.Transparent, drawParams.AppearanceData.BorderColor))
                {
                    using (Pen gradientPen = new Pen(gBrush))
                    {
                        drawParams.Graphics.DrawLine(gradientPen, lightPoint, darkPoint);
                    }
                }
        }
        #endregion DrawBorders Method
    }
}
