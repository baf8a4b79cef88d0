using System;
using System.Windows.Forms;
using Infragistics.Win.UltraColorPalette.UIElements;
using System.Drawing;
using Infragistics.Win.Design;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraColorPalette.UIElements
{
    /// <summary>
    /// UIElement class for the options button 
    /// which toggles the visibility of the OptionsContextMenu.
    /// </summary>
    public class OptionsButtonUIElement : ColorPaletteButtonUIElementBase
    {
        /// <summary>
        /// Initializes a new <see cref="OptionsButtonUIElement"/>.
        /// </summary>
        public OptionsButtonUIElement(UIElement parent) : base(parent)
        {
        }

        /// <summary>
        /// Called by <see cref="ButtonUIElementBase.ButtonAction"/> when button is pressed.
        /// Result determines whether or not to actually perform the action or to ignore it.
        /// </summary>
        /// <returns>Flag value specifing whether or not to ignore the button action; true to ignore action; otherwise, false</returns>
        protected override bool ButtonClick()
        {
            float zoomFactor = this.ColorPalette.ZoomFactor;

            // The element rectangle is in unzoomed coordinates, so it is scaled by the zoom factor
            // before the menu is placed at its bottom-left corner.
            Rectangle rect = Utilities.GetRectangleForZoomFactor(this.Rect, zoomFactor, false);
            Point menuPoint = new Point(rect.Left, rect.Bottom);

            this.ColorPalette.ShowOptionContextMenu(menuPoint);

            // The menu is shown before the base decides whether the button action is ignored.
            return base.ButtonClick();
        }

        internal override bool CanTakeFocus { get { return true; } }

        /// <summary>
        /// Sets the initial colors for this element.
        /// </summary>
        /// <param name="appearance">The AppearanceData with the properties that have been initialized.</param>
        /// <param name="requestedProps">Flags that specify which properties aren't initialized.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Colours come from the control for the current button state, so pressed and hot looks
            // follow its appearance settings.
            this.ColorPalette.ResolveOptionsButtonAppearance(ref appearance, ref requestedProps, ButtonState);
            base.InitAppearance(ref appearance, ref requestedProps);
        }
    }
}
