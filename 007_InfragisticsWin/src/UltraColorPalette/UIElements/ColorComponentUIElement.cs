using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.Win.UltraColorPalette.UIElements
{
    /// <summary>
    /// UI element that provides an area for the
    /// text box used for editing the color components.
    /// </summary>
    public class ColorComponentUIElement : EditorContainerUIElement
    {
        private ColorComponent colorComponent;
        private AppStyling.UIRoleCache roleCache;

        /// <summary>
        /// Initializes a new ColorComponentUIElement
        /// </summary>
        /// <param name="parent">Parent element.</param>
        /// <param name="colorComponent">ColorComponent that corresponds to this element.</param>
        public ColorComponentUIElement(UIElement parent, ColorComponent colorComponent)
            : base(parent)
        {
            this.colorComponent = colorComponent;
            // The component is the primary context, so the area can reuse this element for the
            // same component on later layouts.
            this.PrimaryContext = colorComponent;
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
            // Apply @colorComponent textbox appearance.
            this.ColorPalette.ResolveTextBoxAppearance(ref appearance, ref requestedProps);
            base.InitAppearance(ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Resize embeddable element and add it to child elements.
        /// Other elements are filled in similar way.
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

            // get the component specific textbox editor and owner
            EmbeddableEditorBase tEditor = 
                ctlColorPalette.GetColorComponentTextBoxEditor(this.colorComponent);
            
            EmbeddableEditorOwnerBase tOwner = 
                ctlColorPalette.GetColorComponentTextBoxEditorOwner(this.colorComponent);

            // see if a textbox exists based on the editor
            EmbeddableUIElementBase embEditorChild =
                                this.GetEmbeddableElement(
                                    tEditor,
                                    tOwner,
                                    this.colorComponent,
                                    oldChildElements);

            // The editor fills the inside area with no margin.
            embEditorChild.Rect = rcInside;

            this.ChildElements.Add(embEditorChild);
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
