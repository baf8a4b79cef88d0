using System;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.Win
{
    /// <summary>
    /// An extenstion of <see  cref="ImageAndTextUIElement"/> that is appearance aware.
    /// </summary>
    public class ImageAndTextUIElementEx : ImageAndTextUIElement, IUIElementImageAndTextProvider, IUIElementProvider
    {
        #region Member variables

        private TextPlacement textplacement = TextPlacement.RightOfImage;
        private Size scaledSize = new System.Drawing.Size(16, 16);
        private Size imagepadding = System.Drawing.Size.Empty;
        private ScaleImage scaleimage = ScaleImage.OnlyWhenNeeded;
        private Image image;
        private string text = string.Empty;
        private Size textpadding = System.Drawing.Size.Empty;
        private HotkeyPrefix hotkey;
        private bool wraptext;
        private bool vertical;
        private Size padding = System.Drawing.Size.Empty;
        private bool multiline;
        private bool shadowimage;
        private bool reserveShadowSpace;
        private bool useTextPlacement = true;
        private bool rotateText;
        private HAlign imageHAlign;
        private VAlign imageVAlign;
        private HAlign textHAlign;
        private VAlign textVAlign;
        private int angle;

        // holds the graphics container that will be used to
        // reset the angles back to the orginal
        private System.Drawing.Drawing2D.GraphicsContainer graphicsContainer;
        #endregion

        /// <summary>
        /// Initializes a new <see cref="ImageAndTextUIElementEx"/> class.
        /// </summary>
        /// <param name="parent">Parent of the element.</param>
        public ImageAndTextUIElementEx(UIElement parent) : base(parent)
        {
            // Registers this element as its own provider, so the base element reads image, text
            // and layout settings from the properties below.
            this.InitProvider(this);
        }

        #region Protected Properties
        /// <summary>
        /// If true, the element will be invalidated when a property is modified.
        /// </summary>
        protected virtual bool AutoInvalidate
        {
            get
            {
                return true;
            }
        }
        #endregion //Protected Properties

        #region Public Properties
        /// <summary>
        /// Indicates whether text should be rotated based on the angle 
        /// of the element.
        /// </summary>
        public bool RotateText
        {
            get { return this.rotateText; }
            set
            {
                if (this.rotateText != value)
                {
                    this.rotateText = value;

                    // Changes made while the element is drawing are not invalidated, which avoids
                    // repainting from inside a paint.
                    if (this.AutoInvalidate &&
                        !this.IsDrawing)
                        this.Invalidate();
                }
            }
        }


        /// <summary>
        /// Indicates whether the text placement is used.
        /// </summary>
        public bool UseTextPlacement
        {
            get { return this.useTextPlacement; }
            set
            {
                if (this.useTextPlacement != value)
                {
                    // Placement affects layout of the child elements, so the children are marked
                    // dirty instead of only repainting.
                    this.useTextPlacement = value;
                    if (this.AutoInvalidate &&
                        !this.IsDrawing)
                        this.DirtyChildElements();
                }
            }
        }

        /// <summary>
        /// Gets or sets the amount of space with in the <see cref="ImageAndTextUIElement.RectInsideBorders"/> on which content will start to draw.
        /// </summary>
        public System.Drawing.Size Padding
        {
            get { return this.padding; }
            set
            {
                if (this.padding == value)
                    return;

                this.padding = value;

                // Padding changes layout; the argument requests an invalidate only when not in the
                // middle of drawing.
                if (this.AutoInvalidate)
                    this.DirtyChildElements(!this.IsDrawing);
            }
        }

        /// <summary>
        /// Indicates whether the shadow space should be reserved for the drop shadow.
        /// </summary>
        public bool ReserveShadowSpace
        {
            get { return this.reserveShadowSpace; }
            set
            {
                if (this.reserveShadowSpace != value)
                {
                    this.reserveShadowSpace = value;
                    if (this.AutoInvalidate &&
                        !this.IsDrawing)
                        this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Indicates whether a shadow effect should be drawn for the object represented by the element.
        /// </summary>
        public bool ShadowImage
        {
            get { return this.shadowimage; }
            set
            {
                if (this.shadowimage != value)
                {
                    this.shadowimage = value;
                    if (this.AutoInvalidate && !this.IsDrawing)
                        this.DirtyChildElements(true);
                }
            }
        }

        /// <summary>
        /// Indicates where the text will be drawn relative to the image.
        /// </summary>
        public TextPlacement TextPlacement
        {
            get { return this.textplacement; }
            set
            {
                if (this.textplacement == value)
                    return;

                this.textplacement = value;

                if (this.AutoInvalidate)
                    this.DirtyChildElements(!this.IsDrawing);
            }
        }

        /// <summary>
        /// Gets or sets the scale of the image.
        /// </summary>
        public System.Drawing.Size ScaledImageSize
        {
            get { return this.scaledSize; }
            set
            {
                if (this.scaledSize != value)
                {
                    this.scaledSize = value;

                    if (this.AutoInvalidate &&
                        !this.IsDrawing)
                        this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the image that is represented by the element.
        /// </summary>
        public Image Image
        {
            get { return this.image; }
            set
            {
                // Reference comparison: assigning a different Image object with the same pixels
                // still relayouts.
                if (this.image == value)
                    return;

                this.image = value;

                if (this.AutoInvalidate &&
                    !this.IsDrawing)
                    this.DirtyChildElements();
            }
        }

        /// <summary>
        /// Gets or sets the amount of space with in the <see cref="ImageAndTextUIElement.RectInsideBorders"/> where the image is restricted to being drawn in.
        /// </summary>
        public System.Drawing.Size ImagePadding
        {
            get { return this.imagepadding; }
            set
            {
                if (this.imagepadding != value)
                {
                    this.imagepadding = value;
                    if (this.AutoInvalidate && !this.IsDrawing)
                        this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether and under what conditions the image should be scaled.
        /// </summary>
        public ScaleImage ScaleImage
        {
            get { return this.scaleimage; }
            set
            {
                if (this.scaleimage != value)
                {
                    this.scaleimage = value;

                    if (this.AutoInvalidate && !this.IsDrawing)
                        this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the text that is drawn in the element.
        /// </summary>
        public string Text
        {
            get { return this.text; }
            set
            {
                if (this.text != value)
                {
                    this.text = value;
                    if (this.AutoInvalidate && !this.IsDrawing)
                        this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets the amount of space with in the <see cref="ImageAndTextUIElement.RectInsideBorders"/> where the text is restricted to being drawn in.
        /// </summary>
        public Size TextPadding
        {
            get { return this.textpadding; }
            set
            {
                if (this.textpadding != value)
                {
                    this.textpadding = value;
                    if (this.AutoInvalidate && !this.IsDrawing)
                        this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Indicates how the prefix characters in the DisplayText property are displayed.
        /// </summary>
        /// <remarks>
        /// <para class="body">If HotkeyPrefix is set to Show the DisplayText property will draw an underline under the specified prefix character.  If HotkeyPrefix is set to Hide, the DisplayText property will eat the prefix character.</para>
        /// </remarks>
        public System.Drawing.Text.HotkeyPrefix HotkeyPrefix
        {
            get { return this.hotkey; }
            set
            {
                if (this.hotkey != value)
                {
                    this.hotkey = value;
                    if (this.AutoInvalidate && !this.IsDrawing)
                        this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Indicates whether word wrap functionality is enabled.
        /// </summary>
        public bool MultiLine
        {
            get { return this.multiline; }
            set
            {
                if (this.multiline != value)
                {
                    this.multiline = value;
                    if (this.AutoInvalidate && !this.IsDrawing)
                        this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Indicates whether the cell text should be rendered at an 90 degree angle.
        /// </summary>
        public bool Vertical
        {
            get { return this.vertical; }
            set
            {
                if (this.vertical != value)
                {
                    this.vertical = value;
                    if (this.AutoInvalidate && !this.IsDrawing)
                        this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Indicates whether wrapping should be used when drawing the text.
        /// </summary>
        public bool WrapText
        {
            get { return this.wraptext; }
            set
            {
                if (this.wraptext != value)
                {
                    this.wraptext = value;
                    if (this.AutoInvalidate && !this.IsDrawing)
                        this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the requested horizontal alingment of the image.
        /// </summary>
        public HAlign ImageHAlign
        {
            get { return this.imageHAlign; }
            set
            {
                if (value == this.imageHAlign)
                    return;

                this.imageHAlign = value;

                if (this.AutoInvalidate && !this.IsDrawing)
                    this.DirtyChildElements(true);
            }
        }

        /// <summary>
        /// Gets or sets the requested vertical alingment of the image.
        /// </summary>
        public VAlign ImageVAlign
        {
            get { return this.imageVAlign; }
            set
            {
                if (value == this.imageVAlign)
                    return;

                this.imageVAlign = value;

                if (this.AutoInvalidate && !this.IsDrawing)
                    this.DirtyChildElements(true);
            }
        }

        /// <summary>
        /// Gets or sets the requested horizontal alingment of the text.
        /// </summary>
        public HAlign TextHAlign
        {
            get { return this.textHAlign; }
            set
            {
                if (value == this.textHAlign)
                    return;

                this.textHAlign = value;

                if (this.AutoInvalidate && !this.IsDrawing)
                    this.DirtyChildElements(true);
            }
        }

        /// <summary>
        /// Gets or sets the requested vertical alingment of the text.
        /// </summary>
        public VAlign TextVAlign
        {
            get { return this.textVAlign; }
            set
            {
                if (value == this.textVAlign)
                    return;

                this.textVAlign = value;

                if (this.AutoInvalidate && !this.IsDrawing)
                    this.DirtyChildElements(true);
            }
        }

        /// <summary>
        /// Indicates the angle the image and text should be rotated.
        /// </summary>
        public int Angle
        {
            get { return this.angle; }
            set
            {
                if (value == this.angle)
                    return;

                // Math.Abs on the remainder folds negative angles onto their absolute value rather
                // than their positive equivalent, so -90 stores 90 (not 270); 450 stores 90 and
                // -450 stores 90. The equality check above compares the raw value, so setting 360
                // when the angle is 0 still stores 0 but goes on to dirty the children.
                this.angle = Math.Abs(value % 360);

                if (this.AutoInvalidate && !this.IsDrawing)
                    this.DirtyChildElements(true);
            }
        }

        private bool DrawUsingAngle
        {
            // Rotation through a graphics transform applies only when the text is neither rotated
            // nor vertical; in those modes the clip and invalid-rect overrides fall back to the
            // base behaviour even with a non-zero angle.
            get { return this.angle != 0 && this.RotateText == false && this.Vertical == false; }
        }
        #endregion //Public Properties

        #region IUIElementProvider Implementation

        /// <summary>
        /// Returns the border sides for the element
        /// </summary>
        /// <param name="element">The element in question</param>
        /// <returns>The Border3DSide of the element</returns>
        System.Windows.Forms.Border3DSide IUIElementProvider.GetBorderSides(UIElement element)
        {
            return Border3DSide.All;
        }

        /// <summary>
        /// Returns the border style for the element
        /// </summary>
        /// <param name="element">The element in question</param>
        /// <returns>The border style of the element</returns>
        UIElementBorderStyle IUIElementProvider.GetBorderStyle(UIElement element)
        {
            return UIElementBorderStyle.None;
        }

        /// <summary>
        /// Returns the cursor for the element.
        /// </summary>
        /// <param name="element">The element in question.</param>
        /// <returns>This will always be <b>null</b>.</returns>
        System.Windows.Forms.Cursor IUIElementProvider.GetCursor(UIElement element)
        {
            // only the mousepointer underlying the element will be used.
            return null;
        }

        /// <summary>
        /// Initializes the appearance for the element.
        /// </summary>
        /// <param name="element">The element in question.</param>
        /// <param name="appearance">Appearance specified.</param>
        /// <param name="requestedProps">Appearance specified.</param>
        void IUIElementProvider.InitElementAppearance(UIElement element, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Each alignment fills the appearance only when it was requested and not already set.
            // Clearing its flag tells later providers in the chain that it has been resolved.
            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) &&
                ((requestedProps & AppearancePropFlags.ImageHAlign) != 0))
            {
                appearance.ImageHAlign = this.ImageHAlign;
                requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
            }

            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) &&
                ((requestedProps & AppearancePropFlags.ImageVAlign) != 0))
            {
                appearance.ImageVAlign = this.ImageVAlign;
                requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;
            }

            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) &&
                ((requestedProps & AppearancePropFlags.TextHAlign) != 0))
            {
                appearance.TextHAlign = this.TextHAlign;
                requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
            }

            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) &&
                ((requestedProps & AppearancePropFlags.TextVAlign) != 0))
            {
                appearance.TextVAlign = this.TextVAlign;
                requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
            }
        }
        #endregion //IUIElementProvider Implementation

        #region IUIElementImageAndTextProvider

        bool IUIElementImageAndTextProvider.ReserveShadowSpace(ImageAndTextUIElement element)
        {
            return this.reserveShadowSpace;

        }

        bool IUIElementImageAndTextProvider.ShadowImage(ImageAndTextUIElement element)
        {
            return this.shadowimage;
        }

        System.Drawing.Size IUIElementImageAndTextProvider.GetScaledImageSize(ImageAndTextUIElement element)
        {
            return this.scaledSize;
        }

        TextPlacement IUIElementImageAndTextProvider.GetTextPlacement(ImageAndTextUIElement element)
        {
            return this.textplacement;
        }

        ScaleImage IUIElementImageAndTextProvider.ScaleImage(ImageAndTextUIElement element)
        {
            return this.scaleimage;
        }

        Image IUIElementImageAndTextProvider.GetImage(ImageAndTextUIElement element)
        {
            return this.image;
        }

        string IUIElementImageAndTextProvider.GetText(ImageAndTextUIElement element)
        {
            return this.text;
        }

        bool IUIElementImageAndTextProvider.IsMultiLine(ImageAndTextUIElement element)
        {
            return this.multiline;
        }

        Size IUIElementImageAndTextProvider.GetTextPadding(ImageAndTextUIElement element)
        {
            return this.textpadding;
        }

        Size IUIElementImageAndTextProvider.GetImagePadding(ImageAndTextUIElement element)
        {
            return this.imagepadding;
        }

        void IUIElementImageAndTextProvider.AdjustTextDisplayRect(ImageAndTextUIElement element, ref Rectangle displayRect)
        {
            // Inside a button, the text is shifted by the offset for the button's current state,
            // style and type, so content moves when the button is pressed.
            ButtonUIElementBase buttonElement = this.parentElement as ButtonUIElementBase;

            if (buttonElement != null)
            {
                Size textOffset = DrawCache.GetButtonTextOffset(buttonElement.ButtonState, buttonElement.ButtonStyle, buttonElement.ButtonType);
                displayRect.Offset(textOffset.Width, textOffset.Height);
            }

        }

        void IUIElementImageAndTextProvider.AdjustImageDisplayRect(ImageAndTextUIElement element, ref Rectangle displayRect)
        {
            // Same offset rule as for the text, using the image offset for the button's state.
            ButtonUIElementBase buttonElement = this.parentElement as ButtonUIElementBase;

            if (buttonElement != null)
            {
                Size imageOffset = DrawCache.GetButtonImageOffset(buttonElement.ButtonState, buttonElement.ButtonStyle, buttonElement.ButtonType);
                displayRect.Offset(imageOffset.Width, imageOffset.Height);
            }
        }
        
        bool IUIElementImageAndTextProvider.IsVertical(ImageAndTextUIElement element)
        {
            return this.vertical;
        }

        HotkeyPrefix IUIElementImageAndTextProvider.HotkeyPrefix(ImageAndTextUIElement element)
        {
            return this.hotkey;
        }

        bool IUIElementImageAndTextProvider.WrapText(ImageAndTextUIElement element)
        {
            return this.wraptext;
        }
        System.Drawing.Size IUIElementImageAndTextProvider.GetPadding(ImageAndTextUIElement element)
        {
            return this.padding;
        }
        bool IUIElementImageAndTextProvider.UseTextPlacement(ImageAndTextUIElement element)
        {
            return this.useTextPlacement;
        }
        bool IUIElementImageAndTextProvider.RotateText(ImageAndTextUIElement element)
        {
            return this.rotateText;
        }
        #endregion IUIElementImageAndTextProvider

        #region Base Overrides

        #region ClipChildren

        /// <summary>
        /// Indicates whether to clip all child elements.
        /// </summary>
        protected override bool ClipChildren
        {
            get { return true; }
        }
        #endregion ClipChildren

        #region ClipRectChildren

        protected override System.Drawing.Rectangle ClipRectChildren
        {
            get
            {
                // Without a rotation, or without a parent to bound it, the base clip rectangle is
                // used unchanged.
                if (false == this.DrawUsingAngle ||
                    null == this.Parent)
                    return base.ClipRectChildren;

                // get the rectangle that should be used to clip the
                // elements within it.
                System.Drawing.Rectangle clipRect = this.Parent.RectInsideBorders;

                // get the drawing rectangle for this element. Get the
                // center point, this will be used to perform the rotation.
                System.Drawing.Rectangle elementRect = this.RectInsideBorders;
                // Integer division truncates, so a 5x5 rect at (0,0) rotates about (2,2) rather
                // than (2.5,2.5).
                Point center = new Point(elementRect.Left + elementRect.Width / 2, elementRect.Top + elementRect.Height / 2);

                // create a rotation matrix
                System.Drawing.Drawing2D.Matrix transform = new System.Drawing.Drawing2D.Matrix();
                // Rotating all four corners and taking their bounding box gives the area the
                // rotated content can reach; for a 100x20 rect turned by 90 degrees this becomes a
                // 20x100 box about the same center.
                transform.RotateAt(this.angle, center);

                // create a array of the corners of the drawing rect
                Point[] corners = new Point[]
                {
                    elementRect.Location,
                    new System.Drawing.Point(elementRect.Right, elementRect.Bottom),
                    new System.Drawing.Point(elementRect.Left, elementRect.Bottom),
                    new System.Drawing.Point(elementRect.Right, elementRect.Top)
                };
                
                // transform the corners
                transform.TransformPoints(corners);

                // get the boundaries of the transforms corners
                int left = Math.Min(Math.Min(Math.Min(corners[0].X, corners[1].X), corners[2].X), corners[3].X);
                // The four Min/Max calls give the axis-aligned bounding box of the rotated
                // corners, whatever order the rotation leaves them in.
                int top = Math.Min(Math.Min(Math.Min(corners[0].Y, corners[1].Y), corners[2].Y), corners[3].Y);
                int right = Math.Max(Math.Max(Math.Max(corners[0].X, corners[1].X), corners[2].X), corners[3].X);
                int bottom = Math.Max(Math.Max(Math.Max(corners[0].Y, corners[1].Y), corners[2].Y), corners[3].Y);

                // return the intersection of the transformed corners and the
                // parent's drawing rect
                return System.Drawing.Rectangle.Intersect(System.Drawing.Rectangle.FromLTRB(left, top, right, bottom), clipRect);
            }
        }
        #endregion ClipRectChildren

        #region IntersectChildElementInvalidRect

        /// <summary>
        /// When drawing at an angle, the child's own rect no longer matches where it is painted, so
        /// the invalid area is clipped to this element's interior instead of to the child.
        /// </summary>
        protected override System.Drawing.Rectangle IntersectChildElementInvalidRect(UIElement element, Rectangle invalidRect, int rightToLeftOffset, float zoomFactor)
        {
            if (false == this.DrawUsingAngle)
                return base.IntersectChildElementInvalidRect(element, invalidRect, rightToLeftOffset, zoomFactor);

            return System.Drawing.Rectangle.Intersect(invalidRect, this.RectInsideBorders);
        }
        #endregion IntersectChildElementInvalidRect

        #region BeforeDrawChild
        /// <summary>
        /// Runs before each child is drawn; the container opened here must be closed in
        /// AfterDrawChild, or the rotation would leak into later drawing on the same Graphics.
        /// </summary>
        protected override void BeforeDrawChild(ref UIElementDrawParams drawParams, Infragistics.Win.DrawPhase phase)
        {
            // if the angle is not zero, set to transform
            if (this.angle != 0)
            {
                // get the graphics object from the draw params
                Graphics g = drawParams.Graphics;

                // save the graphics container so the angle can be reset
                // when the child element is drawn
                this.graphicsContainer = g.BeginContainer();

                // get the drawing rectangle
                System.Drawing.Rectangle elementRect = drawParams.ElementDrawingRect;

                // use the center point to rotate around
                Point[] center = new Point[] { new Point(elementRect.Left + elementRect.Width / 2, elementRect.Top + elementRect.Height / 2) };
                 
                // set the rotation on the graphics object
                GraphicsTransform.RotateGraphicsAt(g, this.angle, center[0]);
            }
        }
        #endregion BeforeDrawChild

        #region AfterDrawChild
        /// <summary>
        /// Closing the container restores the Graphics transform saved in BeforeDrawChild. Clearing
        /// the field keeps a second call from ending the same container twice and lets the next
        /// child start fresh.
        /// </summary>
        protected override void AfterDrawChild(ref UIElementDrawParams drawParams, Infragistics.Win.DrawPhase phase)
        {
            // reset the angle 
            if (this.graphicsContainer != null)
            {
                drawParams.Graphics.EndContainer(this.graphicsContainer);
                this.graphicsContainer = null;
            }
        }

        #endregion AfterDrawChild

        #region WantsDrawNotifications
        /// <summary>
        /// Indicates whether the element wants draw notifications from its parent.
        /// </summary>
        protected override bool WantsDrawNotifications
        {
            // Draw notifications are needed both for the rotation hooks and for a button parent,
            // whose state offsets shift the image and text.
            get { return this.angle != 0 || this.parentElement is ButtonUIElementBase; }
        }
        #endregion WantsDrawNotifications

        #endregion Base Overrides
    }
}
