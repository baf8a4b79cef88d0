using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.FormattedLinkLabel;

namespace Infragistics.Win
{
    /// <summary>
    /// This class is very similar to the ImageAndFormattedTextButtonUIElement 
    /// with the following differences:
    /// 1. ImageAndFormattedTextButtonUIElement is based on 
    ///    ImageAndFormattedTextButtonUIElementBase and this element contains a 
    ///    single child which is ImageAndFormattedTextUIElement. This class implements 
    ///    the element as child element instead.
    /// 2. Since this derives from ButtonUIElementBase, it raises the necessary 
    ///    events such as DoubleClick, MouseMove, etc..., automatically whereas
    ///    the ImageAndFormattedTextButtonUIElement element doesn't raise these.
    /// 3. ButtonUIElement exposes the ButtonStyle property. This class overrides 
    ///    ButtonStyle property and adds the Style property. Just stressing the 
    ///    fact that this element supports different styles. This property is 
    ///    kind of obsolute in this element because the ButtonStyle property already 
    ///    handles button style. However setting ButtonStyle would take in account 
    ///    the style of the control (such as Office2007) whereas the Style property 
    ///    overrides that. How someone draws one element has no bearing on what all 
    ///    styles the element supports.
    /// 4. Overrides ChildElementRect method to provide the rectangle for the child 
    ///    element to be laid out. This by default covers the rect inside the 
    ///    button's borders.
    /// </summary>
    public class ImageAndFormattedTextButtonExUIElement : ButtonUIElementBase
    {
        /// <summary>
        /// Created lazily and recreated after disposal by the ImageAndFormattedTextElement getter.
        /// </summary>
        private ImageAndFormattedTextUIElementEx imageAndFormattedTextElement;
        private UIElementButtonStyle style;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">Parent element</param>
        public ImageAndFormattedTextButtonExUIElement(UIElement parent)
            : base(parent)
        {
        }

        /// <summary>
        /// ImageAndFormattedTextUIElementEx element
        /// </summary>
        public ImageAndFormattedTextUIElementEx ImageAndFormattedTextElement
        {
            get
            {
                // Re-creating a disposed child keeps layout working after the element tree has
                // released it.
                if (null == this.imageAndFormattedTextElement || this.imageAndFormattedTextElement.Disposed)
                    this.imageAndFormattedTextElement = new ImageAndFormattedTextUIElementEx(this);

                return this.imageAndFormattedTextElement;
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

            // Resize the ImageAndFormattedTextElement to cover the child 
            // element rect.
            //
            this.ImageAndFormattedTextElement.Rect = this.ChildElementRect;

            this.ChildElements.Add(this.ImageAndFormattedTextElement);
        }
    }
}
