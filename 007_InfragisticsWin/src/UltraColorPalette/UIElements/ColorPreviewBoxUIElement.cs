using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraColorPalette;
using Infragistics.Win.UltraColorPalette.UIElements;
using Infragistics.Win.Design;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraColorPalette.UIElements
{
    /// <summary>
    /// UIElement class for color preview box.
    /// </summary>
    public class ColorPreviewBoxUIElement : ColorPaletteUIElementBase
    {
        Color color = Color.Empty;
        bool isPrimary;

        /// <summary>
        /// Initializes a new <see cref="ColorPreviewBoxUIElement"/>.
        /// </summary>
        /// <param name="parent">Parent element.</param>
        /// <param name="color">The color to display.</param>
        /// <param name="isPrimary">True if this is the primary preview box.</param>
        public ColorPreviewBoxUIElement(UIElement parent, Color color, bool isPrimary)
            : base(parent)
        {
            // Both the constructor and later layouts go through Initialize, so a reused box always
            // shows the latest colour.
            this.Initialize(color, isPrimary);
        }

        /// <summary>
        /// Initializes the element.
        /// </summary>
        /// <param name="color">The color to display.</param>
        /// <param name="isPrimary">True if this is the primary preview box.</param>
        public void Initialize(Color color,bool isPrimary)
        {
            this.color = color;
            this.isPrimary = isPrimary;
        }

        /// <summary>
        /// Specifies the border style of the element. Default is UIElementBorderStyle.Solid.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This property is read-only.
        /// </para>
        /// </remarks>
        /// <seealso cref="Infragistics.Win.UIElementBorderStyle"/>
        /// <seealso cref="UIElement.DrawBorders"/>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.Solid;
            }
            set
            {
                // The border style is fixed; assigning it is rejected instead of silently ignored.
                throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Draws the background color.
        /// </summary>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            Rectangle rectForeColor = drawParams.ElementDrawingRectInsideBorders;
            // Any transparency shows a checkerboard beneath, so the partly transparent back colour
            // drawn by the base appears over it.
            if (this.color.A < 255)
            {
                drawParams.Graphics.FillRectangle(this.ColorPalette.CheckerboardBrushLarge, rectForeColor);
            }

            base.DrawBackColor(ref drawParams);
        }

        /// <summary>
        /// Sets the initial colors.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor)
            {
                // The border is derived from the displayed colour with factor 0.9, so it tracks
                // each colour shown.
                Color borderColor = ColorPickerUtils.GetDarkerColor(color, 0.9f);
                appearance.BorderColor =  borderColor;
                // The flag is cleared so that base appearance resolution does not overwrite the
                // colour set here.
                requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
            }
            if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
            {
                // An empty colour is drawn as transparent.
                appearance.BackColor = color.IsEmpty ? Color.Transparent : color;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }
            base.InitAppearance(ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Performs the default action when the <see cref="UIElement"/> has been clicked.
        /// </summary>
        protected internal override void OnClick()
        {
            base.OnClick();
            // The base click runs first, then the control decides what a click on this box means,
            // using IsPrimary to tell the boxes apart.
            this.ColorPalette.ColorBoxPreviewElementClicked(this);
        }

        /// <summary>
        /// Called when an <see cref="Control"/> is double clicked.
        /// </summary>
        /// <param name="adjustableArea"></param>
        protected internal override void OnDoubleClick(bool adjustableArea)
        {
            base.OnDoubleClick(adjustableArea);
            this.ColorPalette.ColorPreviewBoxElementDoubleClicked(this);
        }

        /// <summary>
        /// The color to be displayed in this child element.
        /// </summary>
        public Color Color
        {
            get { return this.color; }
        }

        /// <summary>
        /// True when this element is the primary ui element within the color preview area element.
        /// </summary>
        public bool IsPrimary
        {
            get { return this.isPrimary; }
        }
    }
}
