using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraColorPalette.UIElements
{
    /// <summary>
    /// UI element that provides an area for the
    /// text box used for editing the hexadecimal
    /// color value.
    /// </summary>
    public class HexColorTextBoxUIElement : EditorContainerUIElement
    {
        /// <summary>
        /// Initializes a new <see cref="HexColorTextBoxUIElement"/> instance.
        /// </summary>
        /// <param name="parent">Parent element.</param>
        public HexColorTextBoxUIElement(UIElement parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Gets or sets a bitwise combination of <see cref="Border3DSide"/> values that
        /// indicates the sides of this element that should display borders.
        /// </summary>
        public override Border3DSide BorderSides
        {
            get { return Border3DSide.Bottom; }
            // Borders are fixed; setting them throws NotSupportedException.
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Gets or sets the style of any borders drawn for the element.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get { return UIElementBorderStyle.Solid; }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Overriden. See <see cref="UIElement.InitAppearance"/> for more information.
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Hot track is not applicable for child element, since it never receives mouse events.
            // The parent element of this element will receive mouse events and will probably
            // be hot-tracked, so we need to not show hot-track-look for this element.
            if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor)
            {
                // A fixed gray border; the flag is cleared so later resolution does not replace
                // it.
                appearance.BorderColor = Color.FromArgb(0x9B, 0x9B, 0x9B);
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }
        }

        /// <summary>
        /// Resize embeddable element and add it to child elements.
        /// Other elements are filled in similar way.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Old children are kept so GetEmbeddableElement can reuse an existing editor element
            // rather than build a new one.
            UIElementsCollection oldChildElements = this.childElementsCollection;
            this.childElementsCollection = null;

            // If the control has been disposed, we will exit.
            UltraColorPalette ctlColorPalette = this.ColorPalette;
            // A null palette means the control is gone; the element is left with no children.
            if (ctlColorPalette == null)
                return;

            // Obtain the inner rectangle that covers the whole
            // region excluding 3D borders transition.
            Rectangle rcInside = this.RectInsideBorders;

            EmbeddableUIElementBase embEditorChild =
                                this.GetEmbeddableElement(
                                    ctlColorPalette.HexColorEditor,
                                    ctlColorPalette.HexColorEditorOwner,
                                    ctlColorPalette.hexColorEditorOwnerContext,
                                    oldChildElements);

            embEditorChild.Rect = rcInside;

            // The editor element fills the whole inside area.
            this.ChildElements.Add(embEditorChild);
        }
    }
}
