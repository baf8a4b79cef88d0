using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
    /// <summary>
    /// A button that lays out a single <see cref="ImageAndTextUIElementEx"/> child, which holds
    /// its own image and text settings, over <see cref="ChildElementRect"/>. Unlike
    /// <see cref="ImageAndTextButtonUIElement"/>, which is its own provider, the settings live on
    /// the child. <see cref="Style"/>, when set, overrides the style the control resolves.
    /// </summary>
    public class ImageAndTextButtonExUIElement : ButtonUIElementBase
    {
        /// <summary>
        /// Created lazily and recreated after disposal by the ImageAndTextElement getter.
        /// </summary>
        private ImageAndTextUIElementEx imageAndTextElement;
        private UIElementButtonStyle style;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">Parent element</param>
        public ImageAndTextButtonExUIElement(UIElement parent)
            : base(parent)
        {
        }

        /// <summary>
        /// ImageAndTextUIElementEx element
        /// </summary>
        public ImageAndTextUIElementEx ImageAndTextElement
        {
            get
            {
                // Re-creating a disposed child keeps layout working after the element tree has
                // released it.
                if (null == this.imageAndTextElement || this.imageAndTextElement.Disposed)
                    this.imageAndTextElement = new ImageAndTextUIElementEx(this);

                return this.imageAndTextElement;
            }
        }

        /// <summary>
        /// Gets or sets the ButtonStyle of the element. Default is UIElementButtonStyle.Default
        /// in which case the ButtonUIElementBase.ButtonStyle is used to pick the style.
        /// </summary>
        public UIElementButtonStyle Style
        {
            get
            {
                // Default defers to the base style resolution; any other value overrides it.
                return this.style == UIElementButtonStyle.Default
                    ? base.ButtonStyle
                    : this.style;
            }
            set
            {
                if (this.style == value) return;

                this.style = value;
                if (!this.IsDrawing)
                    this.DirtyChildElements();
            }
        }

        /// <summary>
        /// Overridden. Returns the Style.
        /// </summary>
        public override UIElementButtonStyle ButtonStyle
        {
            // All base drawing that reads ButtonStyle therefore honours an explicit Style.
            get
            {
                return this.Style;
            }
        }

        /// <summary>
        /// Default implementation returns the RectInsideButtonBorders.
        /// </summary>
        protected virtual Rectangle ChildElementRect
        {
            get
            {
                return this.RectInsideButtonBorders;
            }
        }

        /// <summary>
        /// Overirdden to position the child elements
        /// </summary>
        protected override void PositionChildElements()
        {
            // Drops the existing collection so the child list is rebuilt holding exactly one
            // element.
            this.childElementsCollection = null;

            // Resize the ImageAndTextElement to cover the child 
            // element rect.
            //
            this.ImageAndTextElement.Rect = this.ChildElementRect;

            this.ChildElements.Add(this.ImageAndTextElement);
        }
    }
}
