using System;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Design;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraColorPalette.UIElements
{
    /// <summary>
    /// Base component class for button ui element.
    /// </summary>
    public abstract class ColorPaletteButtonUIElementBase : ButtonUIElementBase
    {
        /// <summary>
        /// -1 means no tab position has been assigned; nothing in these elements reads it except
        /// the TabIndex accessor.
        /// </summary>
        private int tabIndex = -1;

        /// <summary>
        /// Initializes a new <see cref="ColorPaletteButtonUIElementBase"/>.
        /// </summary>
        /// <param name="parent">Parent element.</param>
        public ColorPaletteButtonUIElementBase(UIElement parent) : base(parent)
        {
        }

        /// <summary>
        /// Gets the value that specifies how the button is displayed.
        /// </summary>
        public override UIElementButtonStyle ButtonStyle
        {
            // Every palette button draws without a button frame, whatever style the control itself
            // uses.
            get { return UIElementButtonStyle.Borderless; }
        }

        /// <summary>
        /// Sets the initial button colors.
        /// </summary>
        /// <param name="appearance">The AppearanceData with the properties that have been initialized.</param>
        /// <param name="requestedProps">Flags that specify which properties aren't initialized.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
        }

        /// <summary>
        /// Determines if the element is active in response to the mouse position.
        /// </summary>
        protected override bool IsButtonStyleMouseActive
        {
            // Returning true makes the button react to the mouse being over it, so hot-tracked
            // states are resolved even though the style is borderless.
            get { return true; }
        }

        /// <summary>
        /// Called when the mouse has been pressed down within <see cref="UIElement.Rect"/> but before any mouse down tracking occurs.
        /// </summary>
        protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // move focus if the element can take focus
            if (CanTakeFocus)
                SetFocus();

            // Focus is moved before the base handling runs, so the element already holds focus
            // when press tracking and appearance resolution begin.
            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }

        /// <summary>
        /// Returns the associated UltraColorPalette control
        /// (result may be null if this element has not been positioned yet).
        /// </summary>
        public UltraColorPalette ColorPalette
        {
            // Null until the element is attached to an UltraColorPalette control; callers in these
            // elements dereference it without checking.
            get { return this.Control as UltraColorPalette; }
        }

        /// <summary>
        /// Returns the UltraColorPaletteUIElement that contains this button element.
        /// </summary>
        public UltraColorPaletteUIElement UltraColorPaletteControlUIElement
        {
            // Walks up the parent chain, so it only works once the element sits under an
            // UltraColorPaletteUIElement.
            get { return this.GetAncestor(typeof(UltraColorPaletteUIElement)) as UltraColorPaletteUIElement; }
        }

        /// <summary>
        /// Off by default; focusable subclasses such as the options button and the grid palettes
        /// override this to true.
        /// </summary>
        internal virtual bool CanTakeFocus { get { return false; } }

        internal int TabIndex
        {
            get { return tabIndex; }
            set { tabIndex = value; }
        }

        /// <summary>
        /// Gives the focus to this UIElement.
        /// </summary>
        public void SetFocus()
        {
            // Throws if no UltraColorPaletteUIElement ancestor exists, because the ancestor lookup
            // result is used without a null check.
            UltraColorPaletteControlUIElement.ElementWithFocus = this;
        }
    }
}
