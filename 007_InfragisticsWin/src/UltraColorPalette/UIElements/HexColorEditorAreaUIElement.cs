using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraColorPalette.UIElements
{
    /// <summary>
    /// Represents an UIElement that encapsulates functionality of the hexadecimal color editor area.
    /// Unlike other ColorComponent UIElements, this element does not parent another element for
    /// the 3D borders part.
    /// Instead the element encloses the text box UIElement.
    /// </summary>
    public class HexColorEditorAreaUIElement : ColorPaletteUIElementBase
    {
        private HexColorTextBoxUIElement hexColorTextBoxUIElement;
        /// <summary>
        /// Built on first use of UIRole and kept for the element's life.
        /// </summary>
        private AppStyling.UIRoleCache roleCache;

        /// <summary>
        /// Initializes a new <see cref="HexColorEditorAreaUIElement"/> with the given parent.
        /// </summary>
        /// <param name="parent">Parent of the new element.</param>
        public HexColorEditorAreaUIElement(UIElement parent)
            : base(parent)
        {
        }

        private HexColorTextBoxUIElement HexColorTextBoxUIElement
        {
            get
            {
                if (this.hexColorTextBoxUIElement == null)
                {
                    // Created once and reused on every layout; disposed and cleared in OnDispose.
                    this.hexColorTextBoxUIElement = new HexColorTextBoxUIElement(this);
                }
                return this.hexColorTextBoxUIElement;
            }
        }

        /// <summary>
        /// Peforms object cleanup in response to <see cref="M:Infragistics.Win.UIElement.Dispose()"/>.
        /// </summary>
        protected override void OnDispose()
        {
            if (this.hexColorTextBoxUIElement != null)
            {
                this.hexColorTextBoxUIElement.Dispose();
                this.hexColorTextBoxUIElement = null;
            }                        
            base.OnDispose();
        }

        /// <summary>
        /// Resize child elements and add them to child elements of this UIElement.
        /// </summary>
        protected override void PositionChildElements()
        {
            UIElementsCollection oldChildElements = this.childElementsCollection;
            this.childElementsCollection = null;

            // If the control has been disposed, we will exit.
            UltraColorPalette ctlColorPalette = this.ColorPalette;
            if (ctlColorPalette == null)
                return;

            // Obtain the inner rectangle that covers the whole
            // region excluding 3D borders transition.
            Rectangle rcInside = this.RectInsideBorders;
            ColorPaletteMetrics metrics = ctlColorPalette.Metrics;

            HexColorTextBoxUIElement textBoxElement = this.HexColorTextBoxUIElement;
            // The text box element takes the whole inside area; this element draws no border part
            // of its own.
            textBoxElement.Rect = rcInside;

            this.ChildElements.Add(textBoxElement);
        }

        /// <summary>
        /// Specifies the role whose properties define the appearance and behavior of this element.
        /// </summary>
        public override AppStyling.UIRole UIRole
        {
            get
            {
                if (this.roleCache.IsEmpty)
                {
                    this.roleCache = new AppStyling.UIRoleCache(this, "UltraColorPaletteTextBox");
                }
                return this.roleCache.Role;
            }
        }
    }
}
