using System.Drawing;
using System.Drawing.Imaging;

namespace Infragistics.Win
{
    #region ImageAndFormattedTextButtonUIElementBase

    /// <summary>
    /// Base class for button elements that display an image and formatted text.
    /// </summary>
    public abstract class ImageAndFormattedTextButtonUIElementBase : ButtonUIElementBase
    {
        private ImageAndFormattedTextUIElement imageAndFormattedTextElement;
        /// <summary>
        /// Button is the default style until Style is set.
        /// </summary>
        private UIElementButtonStyle style = UIElementButtonStyle.Button;
        private bool useDefaultAppearance = true;

        /// <summary>
        /// The provider of the image and formatted text shown by the element.
        /// </summary>
        protected abstract IUIElementImageAndFormattedTextProvider Provider
        {
            get;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        protected ImageAndFormattedTextButtonUIElementBase(UIElement parent) : base(parent)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        protected ImageAndFormattedTextButtonUIElementBase(UIElement parent, UIElementButtonType buttonType) : base(parent)
        {
            this.ButtonType = buttonType;
        }

        /// <summary>
        /// Determines whether the default appearance is resolved for the element.
        /// </summary>
        public bool UseDefaultAppearance
        {
            get { return this.useDefaultAppearance; }
            set { this.useDefaultAppearance = value; }
        }

        /// <summary>
        /// The style of the button.
        /// </summary>
        public UIElementButtonStyle Style
        {
            get
            {
                return this.style;
            }
            set
            {
                if (this.style == value)
                    return;

                this.style = value;

                // While drawing, the children are not dirtied, so the new style is not positioned
                // until a later layout pass.
                if (!this.IsDrawing)
                    this.DirtyChildElements();
            }
        }

        /// <summary>
        /// Returns the style of the button.
        /// </summary>
        public override UIElementButtonStyle ButtonStyle
        {
            get { return this.Style; }
        }

        /// <summary>
        /// The child element that displays the image and formatted text.
        /// </summary>
        public ImageAndFormattedTextUIElement ImageAndFormattedTextElement
        {
            get
            {
                // Rebuilt if missing or disposed; otherwise the cached element is reused and given
                // the current Provider, since Provider is abstract and may return another object.
                if (this.imageAndFormattedTextElement == null || this.imageAndFormattedTextElement.Disposed)
                    this.imageAndFormattedTextElement = new ImageAndFormattedTextUIElementEx(this, this.Provider, this);
                else
                    this.imageAndFormattedTextElement.InitProvider(this.Provider);

                return this.imageAndFormattedTextElement;
            }
        }

        /// <summary>
        /// Allows derived elements to adjust the attributes used to draw the image.
        /// </summary>
        protected internal virtual void AdjustImageAttributes(ref UIElementDrawParams drawParams, ImageAttributes attributes)
        {
        }

        /// <summary>
        /// Positions the image and formatted text element inside the button borders.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Cleared and re-added on each layout so the single child always fills the area inside
            // the borders.
            this.ChildElements.Clear();

            Rectangle rect = this.RectInsideButtonBorders;
            this.ImageAndFormattedTextElement.Rect = rect;
            this.ChildElements.Add(this.ImageAndFormattedTextElement);
        }

        /// <summary>
        /// Resolves the appearance, unless the default appearance is not used.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // When the default appearance is off, nothing is resolved here and the properties are
            // left to other sources.
            if (!this.useDefaultAppearance)
                return;

            base.InitAppearance(ref appearance, ref requestedProps);
        }
    }

    #endregion // ImageAndFormattedTextButtonUIElementBase
}
