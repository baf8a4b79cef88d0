/*
 * A button element that acts as the image-and-text provider for one child element of the private
 * ImageAndTextUIElementOfButton type. Most setters store a value and, unless a draw is in
 * progress, either dirty child elements or invalidate; the explicit provider members then hand the
 * stored values to the child. PositionChildElements fetches or recreates that child, sizes it to
 * the area inside the borders and makes it the only child. The child's appearance goes through
 * InitElementAppearance, which fills unset alignments, merges Appearance and then runs
 * InitAppearance. VerifyShadowImageSetting runs on layout, appearance resolution and state
 * changes, so ShadowImage follows the button style and state.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win
{
    /// <summary>
    /// Button element that acts as its own image-and-text provider, so its child element reads
    /// every layout and content setting back from the properties below through the interface
    /// members.
    /// </summary>
    public class ImageAndTextButtonUIElement
        : ButtonUIElementBase,
        IUIElementImageAndTextProvider,
        IUIElementProvider
    {
        /// <summary>
        /// Compared by reference in the Image setter and returned unchanged by GetImage.
        /// </summary>
        private Image image;

        /// <summary>
        /// Starts empty rather than null, so GetText returns an empty string until Text is set.
        /// </summary>
        private string text = string.Empty;
        private bool multiline;
        private bool rotateText;
        /// <summary>
        /// Cached child element, created on first access to ImageAndTextElement and created again
        /// if it has been disposed.
        /// </summary>
        private ImageAndTextUIElement imageAndTextElement;
        /// <summary>
        /// Returned through the ButtonStyle override, so the base class and
        /// VerifyShadowImageSetting see this value.
        /// </summary>
        private UIElementButtonStyle style = UIElementButtonStyle.Button;
        /// <summary>
        /// Read only in InitElementAppearance, where it decides whether Appearance is merged into
        /// the child's appearance.
        /// </summary>
        private bool useDefaultAppearance = true;
        private System.Drawing.Text.HotkeyPrefix hotkey;
        private bool wraptext;
        private bool vertical;
        private bool shadowimage;
        private bool reserveShadowSpace;
        private TextPlacement textplacement = TextPlacement.RightOfImage;
        /// <summary>
        /// Default scaled size of 16 by 16, which the child reads through GetScaledImageSize.
        /// </summary>
        private Size scaledSize = new Size(16, 16);
        private Size imagepadding = Size.Empty;
        /// <summary>
        /// Default scaling mode, which the child reads through the ScaleImage provider member.
        /// </summary>
        private ScaleImage scaleimage = ScaleImage.OnlyWhenNeeded;
        private Size textpadding = Size.Empty;
        private Size padding = Size.Empty;
        /// <summary>
        /// Returned to the child by the UseTextPlacement provider member; the setter dirties child
        /// elements when it changes.
        /// </summary>
        private bool useTextPlacement = true;
        /// <summary>
        /// The four alignments are used in InitElementAppearance only when the appearance has not
        /// already set them; only TextVAlign has an explicit starting value.
        /// </summary>
        private HAlign imageHAlign;
        private VAlign imageVAlign;
        private HAlign textHAlign;
        private VAlign textVAlign = VAlign.Middle;

        /// <summary>
        /// Leaves ButtonType at whatever the base class sets.
        /// </summary>
        public ImageAndTextButtonUIElement(UIElement parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Sets ButtonType after the base constructor runs; OnClick later reads it to skip the
        /// click event for Toggle buttons.
        /// </summary>
        public ImageAndTextButtonUIElement(UIElement parent, UIElementButtonType buttonType)
            : base(parent)
        {
            this.ButtonType = buttonType;
        }
        public bool UseTextPlacement
        {
            get
            {
                return this.useTextPlacement;
            }
            set
            {
                // Assigning the current value returns early, so it causes no re-layout.
                if (this.useTextPlacement == value) return;

                this.useTextPlacement = value;

                // While the element is drawing, the value is stored but child elements are not
                // dirtied.
                if (!this.IsDrawing)
                {
                    this.DirtyChildElements();
                }
            }
        }

        public Size Padding
        {
            get
            {
                return this.padding;
            }
            set
            {
                if (this.padding == value) return;

                this.padding = value;
                // Unlike the guarded setters, this one always calls DirtyChildElements and passes
                // the negation of IsDrawing as the argument.
                this.DirtyChildElements(!this.IsDrawing);
            }
        }

        public bool ReserveShadowSpace
        {
            get
            {
                return this.reserveShadowSpace;
            }
            set
            {
                if (this.reserveShadowSpace == value) return;

                this.reserveShadowSpace = value;

                // Only invalidates; child elements are not dirtied for this change.
                if (!this.IsDrawing)
                    this.Invalidate();
            }
        }


        public bool ShadowImage
        {
            get
            {
                return this.shadowimage;
            }
            set
            {
                if (this.shadowimage == value) return;

                this.shadowimage = value;

                // ShadowImage is also assigned by VerifyShadowImageSetting during layout,
                // appearance resolution and state changes; the IsDrawing check keeps those
                // assignments from dirtying child elements while the element draws.
                if (!this.IsDrawing)
                    this.DirtyChildElements(true);
            }
        }

        public TextPlacement TextPlacement
        {
            get
            {
                return this.textplacement;
            }
            set
            {
                if (this.textplacement == value) return;

                this.textplacement = value;
                // Always calls DirtyChildElements, passing the negation of IsDrawing, like
                // Padding.
                this.DirtyChildElements(!this.IsDrawing);
            }
        }

        public Size ScaledImageSize
        {
            get
            {
                return this.scaledSize;
            }
            set
            {
                if (this.scaledSize == value) return;

                this.scaledSize = value;

                // Only invalidates, like the other size and text settings, while Image and the
                // alignments dirty child elements.
                if (!this.IsDrawing)
                    this.Invalidate();
            }
        }

        public Image Image
        {
            get
            {
                return this.image;
            }
            set
            {
                // Image has no value equality here, so a different Image instance with the same
                // pixels still counts as a change.
                if (this.image == value) return;

                this.image = value;
                if (!this.IsDrawing)
                    this.DirtyChildElements();
            }
        }

        public Size ImagePadding
        {
            get
            {
                return this.imagepadding;
            }
            set
            {
                if (this.imagepadding == value) return;

                this.imagepadding = value;

                if (!this.IsDrawing)
                    this.Invalidate();
            }
        }

        public ScaleImage ScaleImage
        {
            get
            {
                return this.scaleimage;
            }
            set
            {
                if (this.scaleimage == value) return;

                this.scaleimage = value;

                if (!this.IsDrawing)
                    this.Invalidate();
            }
        }

        /// <summary>
        /// The text of the button.
        /// </summary>
        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                // String comparison is by value; null is accepted, stored, and then returned by
                // GetText.
                if (this.text == value) return;
                this.text = value;
                if (!this.IsDrawing)
                    this.Invalidate();
            }
        }

        /// <summary>
        /// Whether the text is shown on more than one line.
        /// </summary>
        public bool MultiLine
        {
            get
            {
                return this.multiline;
            }
            set
            {
                if (this.multiline == value) return;
                this.multiline = value;
                if (!this.IsDrawing)
                    this.Invalidate();
            }
        }

        /// <summary>
        /// Whether vertical text is rotated rather than stacked.
        /// </summary>
        public bool RotateText
        {
            get
            {
                return this.rotateText;
            }
            set
            {
                if (this.rotateText == value) return;
                this.rotateText = value;
                if (!this.IsDrawing)
                    this.Invalidate();
            }
        }

        public Size TextPadding
        {
            get
            {
                return this.textpadding;
            }
            set
            {
                if (this.textpadding == value) return;

                this.textpadding = value;

                if (!this.IsDrawing)
                    this.Invalidate();
            }
        }

        public System.Drawing.Text.HotkeyPrefix HotkeyPrefix
        {
            get
            {
                return this.hotkey;
            }
            set
            {
                if (this.hotkey == value) return;

                this.hotkey = value;

                if (!this.IsDrawing)
                    this.Invalidate();
            }
        }

        public bool Vertical
        {
            get
            {
                return this.vertical;
            }
            set
            {
                if (this.vertical == value) return;

                this.vertical = value;

                if (!this.IsDrawing)
                    this.Invalidate();
            }
        }

        public bool WrapText
        {
            get
            {
                return this.wraptext;
            }
            set
            {
                if (this.wraptext == value) return;

                this.wraptext = value;

                if (!this.IsDrawing)
                    this.Invalidate();
            }
        }

        public HAlign ImageHAlign
        {
            get
            {
                return this.imageHAlign;
            }

            set
            {
                // Each alignment setter dirties child elements when not drawing, because
                // InitElementAppearance copies these values into the child's appearance.
                if (value == this.imageHAlign)
                    return;

                this.imageHAlign = value;
                if (!this.IsDrawing)
                    this.DirtyChildElements(true);
            }
        }

        public VAlign ImageVAlign
        {
            get
            {
                return this.imageVAlign;
            }

            set
            {
                if (value == this.imageVAlign)
                    return;

                this.imageVAlign = value;
                if (!this.IsDrawing)
                    this.DirtyChildElements(true);
            }
        }

        public HAlign TextHAlign
        {
            get
            {
                return this.textHAlign;
            }

            set
            {
                if (value == this.textHAlign)
                    return;

                this.textHAlign = value;
                if (!this.IsDrawing)
                    this.DirtyChildElements(true);
            }
        }

        public VAlign TextVAlign
        {
            get
            {
                return this.textVAlign;
            }

            set
            {
                if (value == this.textVAlign)
                    return;

                this.textVAlign = value;
                if (!this.IsDrawing)
                    this.DirtyChildElements(true);
            }
        }


        /// <summary>
        /// The default returns this. ImageAndTextElement passes the result to the child on every
        /// access, so an override takes effect without recreating the child; the child then no
        /// longer reads the button's own properties.
        /// </summary>
        protected virtual IUIElementImageAndTextProvider Provider
        {
            get { return this; }
        }

        /// <summary>
        /// Whether the button resolves its default appearance.
        /// </summary>
        public bool UseDefaultAppearance
        {
            get { return this.useDefaultAppearance; }
            // The setter neither compares nor dirties anything; the new value applies the next
            // time InitElementAppearance resolves the child's appearance.
            set { this.useDefaultAppearance = value; }
        }

        /// <summary>
        /// The style the button is drawn in.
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

                if (!this.IsDrawing)
                    this.DirtyChildElements();
            }
        }

        /// <summary>
        /// The style the button is drawn in.
        /// </summary>
        public override UIElementButtonStyle ButtonStyle
        {
            // Base-class code that reads ButtonStyle gets the value set through Style.
            get { return this.Style; }
        }

        /// <summary>
        /// The child element that draws the image and the text.
        /// </summary>
        public ImageAndTextUIElement ImageAndTextElement
        {
            get
            {
                // A null or disposed child is replaced. Otherwise InitProvider is called again, so
                // the current Provider result is always in use. The button is passed as both the
                // owner and the parent.
                if (this.imageAndTextElement == null || this.imageAndTextElement.Disposed)
                    this.imageAndTextElement = new ImageAndTextUIElementOfButton(this, this.Provider, this);
                else
                    this.imageAndTextElement.InitProvider(this.Provider);

                return this.imageAndTextElement;
            }
        }

        /// <summary>
        /// Lets the button change the attributes its image is drawn with.
        /// </summary>
        protected internal virtual void AdjustImageAttributes(ref UIElementDrawParams drawParams, System.Drawing.Imaging.ImageAttributes attributes)
        {
        }


        /// <summary>
        /// A subclass returning false makes VerifyShadowImageSetting force ShadowImage to false
        /// before any style check.
        /// </summary>
        protected virtual bool IsShadowImageSupported
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Brings ShadowImage in line with the style and state. For OfficeXPToolbarButton, the
        /// shadow shows only while the mouse is over or down and the button is enabled; for
        /// example, MouseOver with Enabled true gives true, while any other state gives false. The
        /// listed newer styles always give false. Any other style keeps whatever value was set.
        /// </summary>
        private void VerifyShadowImageSetting()
        {
            if (this.IsShadowImageSupported == false)
            {
                this.ShadowImage = false;
                return;
            }

            switch (this.ButtonStyle)
            {
                case UIElementButtonStyle.OfficeXPToolbarButton: 
                    {
                        // The state is read once, so both comparisons test the same value.
                        UIElementButtonState buttonState = this.ButtonState;

                        if (buttonState == UIElementButtonState.MouseOver ||
                            buttonState == UIElementButtonState.MouseDown)
                        {
                            // A disabled button gets no shadow even while hovered or pressed.
                            this.ShadowImage = this.Enabled;
                        }
                        else
                        {
                            this.ShadowImage = false;
                        }
                        break;
                    }
                case UIElementButtonStyle.Office2003ToolbarButton:
                case UIElementButtonStyle.VisualStudio2005Button:
                case UIElementButtonStyle.Office2007RibbonButton:
                case UIElementButtonStyle.Office2007ScrollbarButton:
                case UIElementButtonStyle.WindowsVistaToolbarButton:
                case UIElementButtonStyle.WindowsVistaButton:
                case UIElementButtonStyle.ScenicRibbonButton:
                case UIElementButtonStyle.ScenicRibbonScrollbarButton:
                case UIElementButtonStyle.Office2010Button:
                case UIElementButtonStyle.Office2010ScrollbarButton:
                case UIElementButtonStyle.Office2013Button:
                case UIElementButtonStyle.Office2013ScrollbarButton:
                {
                        // These styles never shadow the image, whatever value the caller set.
                        this.ShadowImage = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Runs the shadow check first, so the child sees a ShadowImage that matches the current
        /// state when it reads its provider values.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.VerifyShadowImageSetting();

            if (this.ButtonStyle == UIElementButtonStyle.OfficeXPToolbarButton)
            {
                // Stays true only when a back color below is chosen; otherwise the base class
                // resolves the back color as usual.
                bool setAppearance = true;

                // Based on the state of the button set the backcolor of the 
                // button.
                //
                if (this.IsStateButtonDown)
                {
                    //  If mouse is also over the button or it is down, appearance
                    //  should be for mousedown
                    //
                    if (this.IsMouseOver || this.IsMouseDown)
                    {
                        appearance.BackColor = Infragistics.Shared.XPItemColor.HighlightMouseDown;
                    }
                    else
                    {
                        appearance.BackColor = Infragistics.Shared.XPItemColor.HighlightStateToolPressed;
                    }
                }
                else if (this.IsMouseDown)
                {
                    appearance.BackColor = Infragistics.Shared.XPItemColor.HighlightMouseDown;
                }
                else if (this.IsMouseOver)
                {
                    appearance.BackColor = Infragistics.Shared.XPItemColor.HighlightMouseOver;
                }
                else
                {
                    // No press and no hover: the BackColor and BackGradientStyle flags stay
                    // requested for the base class.
                    setAppearance = false;
                }

                if (setAppearance)
                {
                    // Turn off the gradients, since the office toolbar buttons
                    // have colors that show a flat appearance.
                    //
                    appearance.BackGradientStyle = GradientStyle.None;
                    // Clearing both flags keeps base.InitAppearance and later resolution from
                    // overwriting the chosen color and the disabled gradient.
                    requestedProps &= ~(AppearancePropFlags.BackColor | AppearancePropFlags.BackGradientStyle);
                }
            }

            // Fills the properties still requested after the XP handling above.
            base.InitAppearance(ref appearance, ref requestedProps);

        }

        /// <summary>
        /// Re-checks the shadow after a state change, so an XP toolbar button gains or drops its
        /// shadow as the mouse enters, presses or leaves.
        /// </summary>
        protected override void OnButtonStateChange()
        {
            base.OnButtonStateChange();
            this.VerifyShadowImageSetting();
        }

        /// <summary>
        /// A check-state change can change ButtonState, so the shadow is checked again.
        /// </summary>
        protected override void OnCheckStateChange()
        {
            base.OnCheckStateChange();
            this.VerifyShadowImageSetting();
        }

        /// <summary>
        /// Checks the shadow before the child is placed, because the child reads ShadowImage
        /// through the provider.
        /// </summary>
        protected override void PositionChildElements()
        {
            this.VerifyShadowImageSetting();

            // Clearing first and then adding means the button always has exactly this one child
            // after layout.
            this.ChildElements.Clear();

            // The child covers only the area inside the borders, so its image and text never
            // overlap the button border.
            this.ImageAndTextElement.Rect = this.RectInsideButtonBorders;
            this.ChildElements.Add(this.ImageAndTextElement);
        }

        protected internal override void OnClick()
        {
            // Read before base.OnClick runs, so the test below uses the left-button state from
            // before the base handling.
            bool wasMouseDown = this.leftButtonDown;

            base.OnClick();

            // The click event fires only when the left button was down and the button is not a
            // Toggle; Toggle buttons raise no click event here.
            if (wasMouseDown && this.ButtonType != UIElementButtonType.Toggle)
                this.FireClickEvent();
        }		

        #region IUIElementProvider Members

        Border3DSide IUIElementProvider.GetBorderSides(UIElement element)
        {
            // All sides are returned, but GetBorderStyle returns None for the same element.
            return Border3DSide.All;
        }

        UIElementBorderStyle IUIElementProvider.GetBorderStyle(UIElement element)
        {
            return UIElementBorderStyle.None;
        }

        Cursor IUIElementProvider.GetCursor(UIElement element)
        {
            return null;
        }

        /// <summary>
        /// Resolves the child's appearance in order: button alignments, then the merged Appearance,
        /// then the button's InitAppearance. Each step clears the flags it fills, so an earlier
        /// value wins. For example, a TextHAlign already set on the appearance keeps the button's
        /// TextHAlign from being used; if unset and requested, the button's value is copied and the
        /// flag cleared.
        /// </summary>
        void IUIElementProvider.InitElementAppearance(UIElement element, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Because the element is a child element of ButtonUIElementBase, alignment
            // properties of the child element do not get set from the root element based
            // on the button style.
            // 
            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) && 0 != (requestedProps & AppearancePropFlags.ImageHAlign))
            {
                // Copies the button's value even when it is the enum's default, since only
                // HasPropertyBeenSet and the requested flag are checked.
                appearance.ImageHAlign = this.ImageHAlign;
                requestedProps &= ~AppearancePropFlags.ImageHAlign;
            }

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) && 0 != (requestedProps & AppearancePropFlags.ImageVAlign))
            {
                appearance.ImageVAlign = this.ImageVAlign;
                requestedProps &= ~AppearancePropFlags.ImageVAlign;
            }

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) && 0 != (requestedProps & AppearancePropFlags.TextHAlign))
            {
                appearance.TextHAlign = this.TextHAlign;
                requestedProps &= ~AppearancePropFlags.TextHAlign;
            }

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) && 0 != (requestedProps & AppearancePropFlags.TextVAlign))
            {
                appearance.TextVAlign = this.TextVAlign;
                requestedProps &= ~AppearancePropFlags.TextVAlign;
            }

            // Merge the appearance maintained by the element with the appearance
            // property.
			if (this.UseDefaultAppearance && null != this.Appearance)
			{
				// Skipped when UseDefaultAppearance is false or Appearance is null; alignments
				// copied above are already cleared from requestedProps and are not overwritten by
				// the merge.
				this.Appearance.MergeData(ref appearance, ref requestedProps);
			}

            // Applies the button's own InitAppearance to the child's appearance, so the XP back
            // colors and the shadow check also reach the child.
            this.InitAppearance(ref appearance, ref requestedProps);
			

        }

        #endregion // IUIElementProvider Members

        #region IUIElementImageAndTextProvider Members

        bool IUIElementImageAndTextProvider.ReserveShadowSpace(ImageAndTextUIElement element)
        {
            // Reads the field directly; the property returns the same value.
            return this.reserveShadowSpace;
        }

        /// <summary>
        /// The remaining members below return the matching button property unchanged, so the child
        /// always sees the latest stored setting.
        /// </summary>
        bool IUIElementImageAndTextProvider.ShadowImage(ImageAndTextUIElement element)
        {
            return this.ShadowImage;
        }

        Size IUIElementImageAndTextProvider.GetScaledImageSize(ImageAndTextUIElement element)
        {
            return this.ScaledImageSize;
        }

        TextPlacement IUIElementImageAndTextProvider.GetTextPlacement(ImageAndTextUIElement element)
        {
            return this.TextPlacement;
        }

        ScaleImage IUIElementImageAndTextProvider.ScaleImage(ImageAndTextUIElement element)
        {
            return this.ScaleImage;
        }

        Image IUIElementImageAndTextProvider.GetImage(ImageAndTextUIElement element)
        {
            return this.Image;
        }

        string IUIElementImageAndTextProvider.GetText(ImageAndTextUIElement element)
        {
            return this.Text;
        }

        bool IUIElementImageAndTextProvider.IsMultiLine(ImageAndTextUIElement element)
        {
            return this.MultiLine;
        }

        bool IUIElementImageAndTextProvider.IsVertical(ImageAndTextUIElement element)
        {
            return this.Vertical;
        }

        System.Drawing.Text.HotkeyPrefix IUIElementImageAndTextProvider.HotkeyPrefix(ImageAndTextUIElement element)
        {
            return this.HotkeyPrefix;
        }

        bool IUIElementImageAndTextProvider.RotateText(ImageAndTextUIElement element)
        {
            return this.RotateText;
        }

        Size IUIElementImageAndTextProvider.GetTextPadding(ImageAndTextUIElement element)
        {
            return this.TextPadding;
        }

        Size IUIElementImageAndTextProvider.GetImagePadding(ImageAndTextUIElement element)
        {
            return this.ImagePadding;
        }

        void IUIElementImageAndTextProvider.AdjustTextDisplayRect(ImageAndTextUIElement element, ref Rectangle displayRect)
        {
            // The offset depends on ButtonState, ButtonStyle and ButtonType, so the text can shift
            // as the state changes; for example, an offset of (1, 1) moves a rect at (4, 4) to (5,
            // 5).
            Size offset = DrawCache.GetButtonTextOffset(
                this.ButtonState,
                this.ButtonStyle,
                this.ButtonType);

            displayRect.Offset(offset.Width, offset.Height);
        }

        void IUIElementImageAndTextProvider.AdjustImageDisplayRect(ImageAndTextUIElement element, ref Rectangle displayRect)
        {
            // The image is offset by its own DrawCache lookup, which may differ from the text
            // offset for the same state.
            Size offset = DrawCache.GetButtonImageOffset(
                this.ButtonState,
                this.ButtonStyle,
                this.ButtonType);
            displayRect.Offset(offset.Width, offset.Height);
        }

        bool IUIElementImageAndTextProvider.WrapText(ImageAndTextUIElement element)
        {
            return this.WrapText;
        }

        Size IUIElementImageAndTextProvider.GetPadding(ImageAndTextUIElement element)
        {
            return this.Padding;
        }

        bool IUIElementImageAndTextProvider.UseTextPlacement(ImageAndTextUIElement element)
        {
            // Reads the field directly, matching the UseTextPlacement property.
            return this.useTextPlacement;
        }


        #endregion // IUIElementImageAndTextProvider Members

        #region ImageAndTextUIElementOfButton

        /// <summary>
        /// The child element of the button; it hands its image attributes to the button.
        /// </summary>
        private sealed class ImageAndTextUIElementOfButton : ImageAndTextUIElement
        {
            /// <summary>
            /// Always the button that created this child, because only ImageAndTextElement
            /// constructs it and it passes this.
            /// </summary>
            private ImageAndTextButtonUIElement owner;

            internal ImageAndTextUIElementOfButton(ImageAndTextButtonUIElement owner, IUIElementImageAndTextProvider provider, UIElement parent)
                : base(provider, parent)
            {
                this.owner = owner;
            }

            protected internal override void AdjustImageAttributes(ref UIElementDrawParams drawParams, System.Drawing.Imaging.ImageAttributes attributes)
            {
                // Forwards to the button's virtual AdjustImageAttributes, so a subclass of the
                // button can change how the image is drawn by overriding that method.
                this.owner.AdjustImageAttributes(ref drawParams, attributes);
            }
        }

        #endregion // ImageAndTextUIElementOfButton
    }
}
