using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// A UI element which represents a horizontal rule
    /// </summary>
    public class HRUIElement : SectionUIElement
    {
        /// <summary>
        /// Initializes a new <see cref="HRUIElement"/>
        /// </summary>
        /// <param name="parent"></param>
        public HRUIElement(UIElement parent) : base(parent)
        {
        }

		/// <summary>
		/// Draws the back color of the element
		/// </summary>
		/// <param name="drawParams">Contains information about the UI element to make drawing decisions.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			if (!DrawHelper(ref drawParams, DrawPhase.BeforeDrawBackColor))
				base.DrawBackColor(ref drawParams);
		}

        /// <summary>
        /// Draws borders of the element.
        /// </summary>
        /// <param name="drawParams">Contains information about the UI element to make drawing decisions.</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
			if (!DrawHelper(ref drawParams, DrawPhase.BeforeDrawBorders))
				base.DrawBorders(ref drawParams);
        }

        /// <summary>
        /// Shared by DrawBackColor and DrawBorders. Returns true when it has painted this phase
        /// itself, so the caller must skip the base drawing; false leaves drawing to the base
        /// class.
        /// </summary>
        private bool DrawHelper(ref UIElementDrawParams drawParams, DrawPhase phase)
        {
            // Only a NodeHR gets the custom shading. Any other node, or a null node, falls through
            // to the default drawing.
            NodeHR hr = this.Node as NodeHR;
            if (hr != null)
            {
                StyleInfo style = hr.StyleIfAllocated;
                AppearanceBase appearance = (style != null && style.HasAppearance) ? style.Appearance : null;

				// NoShade
				if (DefaultableBoolean.True == hr.NoShade)
				{
					// With NoShade the rule is drawn as a solid fill. This happens only when the
					// style has not set an explicit BackColor, so a user-set color is never
					// replaced.
					if (DrawPhase.BeforeDrawBackColor == phase &&
						(appearance == null || !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)))
					{
						// Darken and brighten the back color to create a unified look with the border color.
						Color color = drawParams.AppearanceData.BackColor;

						Color color1 = FormattedTextUtils.GetShadeHelper(color, 0.33f, true);
						Color color2 = FormattedTextUtils.GetShadeHelper(color, 0.33f, false);

						// Of the darker and lighter shade, the one whose brightness is further
						// from the original wins. With 0.33f on both sides this keeps the rule
						// visible on very light and very dark backgrounds.
						float colorBrightness = color.GetBrightness();

						drawParams.AppearanceData.BackColor = Math.Abs(color1.GetBrightness() - colorBrightness) >= Math.Abs(color2.GetBrightness() - colorBrightness) ? color1 : color2;
						drawParams.DrawBackColor(drawParams.InvalidRect);

						return true;
					}
				}
				else
				{
					if (DrawPhase.BeforeDrawBorders == phase)
					{
						UIElementBorderStyle borderStyle = this.BorderStyle;
						Border3DSide borderSides = this.BorderSides;
						Border3DSide allSides = Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom;

						// We only need to shade if the BorderStyle is InsetSoft and all 4 sides are visible
						if (UIElementBorderStyle.InsetSoft == borderStyle && allSides == (allSides & borderSides))
						{
							Color color = drawParams.AppearanceData.BackColor;
							// An explicit BorderColor3DBase takes priority over the back color as
							// the base for the two shades.
							if (appearance != null && appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase))
								color = appearance.BorderColor3DBase;

							Color topLeft = FormattedTextUtils.GetShadeHelper(color, 0.33f, true);
							Color bottomRight = FormattedTextUtils.GetShadeHelper(color, 0.33f, false);

							// The two Solid passes replace the InsetSoft look: darker top and
							// left, lighter bottom and right, clipped to ClipRect.
							Rectangle rect = this.Rect;
							Rectangle clipRect = this.ClipRect;

							// Draw the top and left sides with the shaded topLeft color
							drawParams.DrawBorders(UIElementBorderStyle.Solid, Border3DSide.Top | Border3DSide.Left, topLeft, rect, clipRect);

							// Draw the right and bottom sides with the shaded bottomRight color
							drawParams.DrawBorders(UIElementBorderStyle.Solid, Border3DSide.Right | Border3DSide.Bottom, bottomRight, rect, clipRect);
							
							return true;
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Processes a phase of drawing the element.
		/// </summary>
		/// <param name="drawParams">Contains information about the UI element to make drawing decisions.</param>
		protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
		{
			// We need to draw the focus/selected appearance last to ensure that it will not be overdrawn
			// by borders/backcolor extending beyond the bounds of the element.
			DrawSelectedRectHelper(ref drawParams, true);
		}

		// ******************************************************************************************
		#region ShouldDrawSelectedBackColor

		/// <summary>
		/// Returns true if the element should draw with the selected backcolor.
		/// </summary>
		internal override bool ShouldDrawSelectedBackColor
		{
			// Always false for this element.
			get
			{
				// The selected appearance is drawn in OnAfterDraw instead. Drawing the base
				// element version here would cover up the border of the element.
				return false;
			}
		}

		#endregion ShouldDrawSelectedBackColor
        // ******************************************************************************************
    }
}
