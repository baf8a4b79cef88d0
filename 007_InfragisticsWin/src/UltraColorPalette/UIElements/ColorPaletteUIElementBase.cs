/*
 * Common base for the palette's elements: it reaches the owning UltraColorPalette through the
 * hosting control and the top UltraColorPaletteUIElement through the ancestor chain. Focus is
 * opt-in, because CanTakeFocus is false unless overridden. An element that opts in makes itself
 * the top element's ElementWithFocus on mouse down. Tab order treats -1 as unset and then falls
 * back to an ancestor's value.
 */
namespace Infragistics.Win.UltraColorPalette.UIElements
{
    public abstract class ColorPaletteUIElementBase : UIElement
    {
        private decimal tabIndex = -1;

        #region ColorPaletteUIElementBase

        public ColorPaletteUIElementBase(UIElement parent)
            : base(parent) { }


        public UltraColorPalette ColorPalette
        {
            get { return this.Control as UltraColorPalette; }
        }


        public UltraColorPaletteUIElement ColorPaletteControlUIElement
        {
            get { return this.GetAncestor(typeof(UltraColorPaletteUIElement)) as UltraColorPaletteUIElement; }
        }


        internal virtual bool CanTakeFocus
        {
            get { return false; }
        }


        internal decimal TabIndex
        {
            get { return this.tabIndex; }
            set { this.tabIndex = value; }
        }


        internal decimal TabIndexResolved
        {
            get
            {
                // Only one level is borrowed, and the ancestor's raw TabIndex is returned. So an
                // element with -1 under an ancestor with 3 gives 3, but under an ancestor that is
                // also -1 it stays -1.
                if (-1 == this.tabIndex )
                {
                    UIElement parent = this.Parent;

                    if (parent != null)
                    {
                        ColorPaletteUIElementBase parentElement = parent.GetAncestor(typeof(ColorPaletteUIElementBase)) as ColorPaletteUIElementBase;

                        if (parentElement != null)
                            return parentElement.TabIndex;
                    }
                }

                return this.tabIndex;
            }
        }


        /// <summary>
        /// Null when the element is not hosted by an UltraColorPalette.
        /// </summary>
        internal UltraPaletteInfo GetPaletteInfo()
        {
            UltraColorPalette palette = this.ColorPalette;

            if (null != palette)
                return palette.PaletteInfo;

            return null;
        }

        public void SetFocus()
        {
            this.ColorPaletteControlUIElement.ElementWithFocus = this;
        }

        #endregion //ColorPaletteUIElementBase

        #region Base Class Overrides

        /// <summary>
        /// Focus is set before the base mouse-down handling runs.
        /// </summary>
        protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref Infragistics.Win.UIElement captureMouseForElement)
        {
            if (this.CanTakeFocus)
                this.SetFocus();

            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }

        #endregion Base Class Overrides
        
    }
}
