using System;
using System.Windows.Forms;
using Infragistics.Win.UltraColorPalette.UIElements;
using Infragistics.Shared;
using Infragistics.Win.Design;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraColorPalette.UIElements
{
    /// <summary>
    /// UIElement class for the Add custom color button.
    /// </summary>
    public class AddCustomColorButtonUIElement : ColorPaletteButtonUIElementBase
    {
        /// <summary>
        /// Initializes a new <see cref="AddCustomColorButtonUIElement"/>.
        /// </summary>
        public AddCustomColorButtonUIElement(UIElement parent) : base(parent)
        {
            this.Initialize();
        }

        /// <summary>
        /// Initializes the element.
        /// </summary>
        public void Initialize()
        {
        }

        /// <summary>
        /// Specifies the border style of the element. Default is UIElementBorderStyle.None.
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
                return UIElementBorderStyle.None;
            }
            set
            {
                throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Called by <see cref="ButtonUIElementBase.ButtonAction"/> when button is pressed.
        /// Result determines whether or not to actually perform the action or to ignore it.
        /// </summary>
        /// <returns>Flag value specifing whether or not to ignore the button action; true to ignore action; otherwise, false</returns>
        protected override bool ButtonClick()
        {
            // The palette is notified before the base decides whether the button action is
            // ignored.
            this.ColorPalette.AddCustomColorButtonElementClicked();

            return base.ButtonClick();
        }

        /// <summary>
        /// Sets the initial foreground color.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The control resolves colours for the current button state first; the base only fills
            // whatever flags remain requested.
            ColorPalette.ResolveAddCustomColorButtonAppearance(ref appearance, ref requestedProps, this.ButtonState);
            base.InitAppearance(ref appearance, ref requestedProps);
        }
    }
}
