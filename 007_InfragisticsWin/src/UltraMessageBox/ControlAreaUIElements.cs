using System;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraMessageBox
{
	/// <summary>
	/// UIElement for buttons area of messagebox.
	/// </summary>
	public class ButtonAreaUIElement : MessageBoxAreaUIElementBase
	{
		/// <summary>
		/// Creates an instance of this class.
		/// </summary>
		/// <param name="parent">Messagebox UIElement.</param>
		public ButtonAreaUIElement(UIElement parent) : base(parent)
		{

		}

        #region CreateAccessibilityInstance

        /// <summary>
        /// Creates the accessibility instance.
        /// </summary>
        /// <returns></returns>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new UIElementAccessibleObject(this, AccessibleRole.Window).AccessibleObject;
        }
        #endregion //CreateAccessibilityInstance

        /// <summary>
        /// Draws the borders of this element.
        /// </summary>
        /// <param name="drawParams">Drawing parameter object.</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            drawParams.DrawBorders(UIElementBorderStyle.Raised, Border3DSide.Top);
        }

        /// <summary>
        /// Resolves button area appearance.
        /// </summary>
        /// <param name="appearance">Appearance reference.</param>
        /// <param name="requestedProps">Flags that determine requested properties.</param>
        protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
        {
            this.MessageBoxInfo.ResolveButtonAreaAppearance(ref appearance, ref requestedProps, true);
        }

        /// <summary>
        /// Implementatino of System.Windows.Forms.AccessibleObject.Navigate. Performs the
        /// navigation on one of the child elements
        /// </summary>
        /// <param name="navdir">Navigation direction.</param>
        /// <param name="includedTypes">List of included types. null to not do any type filtering</param>
        /// <returns>AccessibleObject for the navigated to element</returns>
        public override System.Windows.Forms.AccessibleObject Navigate(System.Windows.Forms.AccessibleNavigation navdir, Type[] includedTypes)
        {
            // get the child elements
            UIElementsCollection childElements = this.ChildElements;

            // With no buttons created, every direction falls through to the base navigation.
            if (childElements.Count > 0)
            {
                switch (navdir)
                {
                    // Left goes to the last child and Right goes to the first, so arrow navigation
                    // that arrives at the button area from outside lands on the nearest edge
                    // button.
                    case System.Windows.Forms.AccessibleNavigation.Left:
                    case System.Windows.Forms.AccessibleNavigation.LastChild:
                        return childElements[childElements.Count - 1].AccessibilityInstanceResolved;
                    case System.Windows.Forms.AccessibleNavigation.Right:
                    case System.Windows.Forms.AccessibleNavigation.FirstChild:
                        return childElements[0].AccessibilityInstanceResolved;
                }
            }

            return base.Navigate(navdir, includedTypes);
        }

		/// <summary>
		/// Positions child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraMessageBoxInfo messageBoxInfo = this.MessageBoxInfo;
			// restrict enumeration as list may change in the loop
			IList<MessageBoxButton> buttons = messageBoxInfo.Metrics.Buttons;
			HAlign alignment = messageBoxInfo.ButtonAlignmentResolved;
            int defaultButtonIndex = ((MessageBoxControl)this.Control).ActiveButtonIndex;

			// first clear child elements
			this.ChildElements.Clear();

			Size buttonSize = Size.Empty;
			int x = 0;
			int y = 0;
			// if right aligned, start at the right with last button and create elements for all visible buttons
			if(alignment == HAlign.Right)
			{
				// Right alignment walks the buttons from last to first so each rectangle can be
				// placed leftward from the area's right edge, keeping a 10 pixel gap after each
				// button.
				x = this.rectValue.Right; // start at the right, only used to offset by width/height of the button

				for(int i = buttons.Count - 1; i >= 0; i--)
				{
					MessageBoxButtonUIElement button = new MessageBoxButtonUIElement(this, buttons[i]);	
					// build button rect
					buttonSize = buttons[i].ButtonSize;
					// The gap is subtracted together with the width, so with a right edge of 300
					// and buttons 75 wide, the last button gets x = 215 and the one before it gets
					// x = 130.
					x -= buttonSize.Width + 10;
					y = this.rectValue.Y + 11;
					button.Rect = new Rectangle(x, y, buttonSize.Width, buttonSize.Height);

					// Only the button whose index in the metrics list matches the control's
					// ActiveButtonIndex is flagged as default; an index outside the list flags
					// none.
					if (i == defaultButtonIndex)
					{
						button.IsDefaultButton = true;
					}

					// add to child elements
					this.ChildElements.Insert(0, button);

				}
			}
			else 
			{
				if (alignment == HAlign.Center)
				{
					int width = messageBoxInfo.Metrics.GetMinWidthBasedOnButtons();
					// The total button width from the metrics is split evenly on both sides, and
					// 10 is added for the left gap. For example, with Right = 400 and a button
					// width of 250, x = (400 - 250) / 2 + 10 = 85. This uses Right, not Width, so
					// the result assumes the area starts at x = 0.
					x = (this.rectValue.Right - width) / 2 + 10;
				}
				else
				{
					x = this.rectValue.X + 10; // start at the left where all elements lay in left to right order
				}

				for(int i = 0; i < buttons.Count; i++)
				{
					MessageBoxButtonUIElement button = new MessageBoxButtonUIElement(this, buttons[i]);						
					// build button rect
					buttonSize = buttons[i].ButtonSize;
					y = this.rectValue.Y + 11;
					button.Rect = new Rectangle(x, y, buttonSize.Width, buttonSize.Height);

					if (i == defaultButtonIndex)
					{
						button.IsDefaultButton = true;
					}

					// add to child elements
					this.ChildElements.Add(button);						

					// next button location is width of this button + space between buttons
					x += buttonSize.Width + 8;
				}
			}
		}
		#region Role

		internal override string Role
		{
			get { return "MessageBoxButtonArea"; }
		}

		#endregion //Role
	}

	/// <summary>
	/// Base class for 4 areas of message box that are based on ImageAndTextUIElement.
	/// </summary>
	public abstract class MessageBoxAreaUIElementBase : UIElement
	{		
		/// <summary>
		/// Creates an instance of this class.
		/// </summary>
		/// <param name="parent">Parent messagebox element.</param>
		public MessageBoxAreaUIElementBase(UIElement parent) : base(parent)
		{
		}

        #region CreateAccessibilityInstance

        /// <summary>
        /// Creates the accessibility instance.
        /// </summary>
        /// <returns></returns>
        protected abstract AccessibleObject CreateAccessibilityInstance();

        #endregion //CreateAccessibilityInstance

        private AccessibleObject accessibleObject = null;

        #region UIRole
        
        /// <summary>
        /// Gets the role of this <see cref="UIElement"/>.
        /// </summary>
        public override UIRole UIRole
        {
            // The role cache is built on first access, and it uses the Role supplied by the
            // concrete area class.
            get
            {
                if (this.roleCache.IsEmpty)
                    this.roleCache = new UIRoleCache(this, this.Role);

                return this.roleCache.Role;
            }
        }

        private UIRoleCache roleCache;

        internal abstract string Role { get; }

        #endregion //UIRole

        #region MessageBoxInfo

        /// <summary>
		/// Returns base > base context pointing to messagebox object.
		/// </summary>
		protected UltraMessageBoxInfo MessageBoxInfo
		{
			get
			{
                // This returns null when the element is not hosted in a MessageBoxControl. Callers
                // such as InitAppearance dereference the result without checking it.
                MessageBoxControl messageBoxControl = this.Control as MessageBoxControl;
                if (messageBoxControl != null)
                    return messageBoxControl.MessageBoxInfo;
                else
                    return null;
			}
		}
		#endregion //MessageBoxInfo

        #region AccessibilityInstance

        /// <summary>
        /// Gets the AccessibleObject for this element.
        /// </summary>
        public override AccessibleObject AccessibilityInstance
        {
            get
            {
                // The accessible object is created once per element and reused afterwards.
                if (this.accessibleObject == null)
                    this.accessibleObject = this.CreateAccessibilityInstance();

                return accessibleObject;
            }
        }
        #endregion //AccessibilityInstance

        #region IsAccessibleElement

        /// <summary>
        /// Indicates if the element should participate in accessibility functionality.
        /// </summary>
        public override bool IsAccessibleElement
        {
            get
            {
                return true;
            }
        }
        #endregion //IsAccessibleElement
    }

	/// <summary>
	/// Base class for 4 areas of message box that are based on ImageAndTextUIElement.
	/// </summary>
	public abstract class MessageBoxAreaWithTextUIElementBase : MessageBoxAreaUIElementBase
	{
		private bool								useFormatting;

		/// <summary>
		/// Creates an instance of this class.
		/// </summary>
		/// <param name="parent">Parent messagebox element.</param>
		public MessageBoxAreaWithTextUIElementBase(UIElement parent) : base(parent)
		{
		}

        #region CreateAccessibilityInstance

        /// <summary>
        /// Creates the accessibility instance.
        /// </summary>
        /// <returns></returns>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            // An empty text is passed as null, so the accessible object gets no name instead of an
            // empty one.
            string s = this.RawText;
            return new UIElementAccessibleObject(this, AccessibleRole.StaticText, (s != null && s.Length > 0) ? s : null).AccessibleObject;
        }
        #endregion //CreateAccessibilityInstance

        #region PositionChildElements

        /// <summary>
        /// Positions child elements of this element.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Create the image and text.
            AddImageAndTextElement();

        }
        #endregion // PositionChildElements

        #region TextElement

        private UIElement TextElement
        {
            get 
            {
                // Which descendant type to look for follows UseFormatting, and that flag is set
                // only when AddImageAndTextElement runs.
                if (this.UseFormatting == false)
                {
                    return this.GetDescendant(typeof(ImageAndTextUIElementEx));
                }
                else
                {
                    return this.GetDescendant(typeof(ImageAndFormattedTextUIElementEx));
                }

            }
        }

        #endregion //TextElement

        #region RawText

        private string RawText
        {
            get 
            {
                ImageAndTextUIElementEx iat = this.TextElement as ImageAndTextUIElementEx;
                if (iat != null)
                {
                    return iat.Text;
                }

                ImageAndFormattedTextUIElementEx iftElement;
                iftElement = this.TextElement as ImageAndFormattedTextUIElementEx;

                // Formatted text is flattened to plain text for accessibility. If no parsed value
                // is set, the result is an empty string.
                if (iftElement != null && iftElement.Value != null)
                {
                    return iftElement.Value.RootNode.GetText(true);
                }

                return string.Empty;
            }
        }

        #endregion //RawText
		
        #region AreaType

        internal virtual MessageBoxElement AreaType
		{
			get
			{
				return MessageBoxElement.Base;  
			}
		}
		
        #endregion //AreaType

        #region UseFormatting

        internal bool UseFormatting
		{
			get
			{
				return this.useFormatting;
			}
		}
		#endregion //UseFormatting

		#region AddImageAndTextElement

		private void AddImageAndTextElement()
		{
			UltraMessageBoxInfo mbInfo = this.MessageBoxInfo;
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.AllRender;
			string textVal = string.Empty;
			string formattedTextVal = string.Empty;
			FormattedLinkLabel.ParsedFormattedTextValue parsedVal = null;
			MessageBoxAreaInfo areaInfo = null;
			ScaleImage imageScaling = ScaleImage.Never;
			bool wrapText = false;
			Size offset = Size.Empty;

			// Each area picks its own text source, layout metrics, appearance and inset. An area
			// type that is not listed adds no child element.
			switch (this.AreaType)
			{
				case MessageBoxElement.HeaderArea:
					textVal = mbInfo.Header;
					formattedTextVal = mbInfo.HeaderFormatted;
					parsedVal = mbInfo.HeaderParsed;
					areaInfo = mbInfo.Metrics.HeaderAreaInfo;
					imageScaling = ScaleImage.Never;
					wrapText = false;
					mbInfo.ResolveHeaderAppearance(ref appData, ref requestedProps, true);
					offset = new Size(15, 15);
					break;

				case MessageBoxElement.ContentArea:
					textVal = mbInfo.Text;
					formattedTextVal = mbInfo.TextFormatted;
					parsedVal = mbInfo.TextParsed;
					areaInfo = mbInfo.Metrics.ContentAreaInfo;
					imageScaling = ScaleImage.Never;
					wrapText = true;
					mbInfo.ResolveContentAreaAppearance(ref appData, ref requestedProps, true);
					offset = new Size(15, 25);
					break;

				// The button area reuses the header's text, parsed value and metrics, and only
				// takes its appearance from the button area.
				case MessageBoxElement.ButtonArea:
					textVal = mbInfo.Header;
					formattedTextVal = mbInfo.HeaderFormatted;
					parsedVal = mbInfo.HeaderParsed;
					areaInfo = mbInfo.Metrics.HeaderAreaInfo;
					imageScaling = ScaleImage.Never;
					wrapText = false;
					mbInfo.ResolveButtonAreaAppearance(ref appData, ref requestedProps, true);
					offset = new Size(15, 15);
					break;

				case MessageBoxElement.FooterArea:
					textVal = mbInfo.Footer;
					formattedTextVal = mbInfo.FooterFormatted;
					parsedVal = mbInfo.FooterParsed;
					areaInfo = mbInfo.Metrics.FooterAreaInfo;
					imageScaling = ScaleImage.OnlyWhenNeeded;
					wrapText = true;
					mbInfo.ResolveFooterAppearance(ref appData, ref requestedProps, true);
					offset = new Size(15, 15);
					break;

				default:
					return;
			}
			this.AddImageAndTextElement(textVal, parsedVal, appData, areaInfo, imageScaling, wrapText, offset);
		}
		#endregion //AddImageAndTextElement	
	
		#region AddImageAndTextElement

		internal void AddImageAndTextElement(string textValue, FormattedLinkLabel.ParsedFormattedTextValue parsedValue, AppearanceData appData, 
			MessageBoxAreaInfo areaInfo, ScaleImage imageScaling, bool wrapText, Size elementOffset)
		{
			// The existing children are kept in a local variable and the collection field is
			// cleared, so a matching old element can be pulled out and reused instead of being
			// recreated.
			UIElementsCollection childElements = this.ChildElements;
			this.childElementsCollection = null;

			// A parsed value, when present, takes priority over plain text. The plain textValue is
			// then ignored.
			this.useFormatting = parsedValue != null;

			// The text rectangle is inset by the offset on every side. Its height comes from the
			// area's minimum height, not from the element's own rectangle. For example, a content
			// area with a minimum height of 100 and an offset of (15, 25) gets a rectangle 50
			// pixels tall.
			Rectangle elementRect = new Rectangle(new Point(this.rectValue.X + elementOffset.Width, this.rectValue.Y + elementOffset.Height),
				new Size(this.rectValue.Width -  2 * elementOffset.Width, areaInfo.minSizeOfArea.Height - 2 * elementOffset.Height));

			HAlign textHorizAlign;
			if (appData.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
				textHorizAlign = appData.TextHAlign;
			else
				textHorizAlign = HAlign.Left;

			HAlign imageHorizAlign;
			VAlign textVertAlign;
			if (appData.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
				textVertAlign = appData.TextVAlign;
			else
				textVertAlign = VAlign.Middle;

			if (appData.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign))
				imageHorizAlign = appData.ImageHAlign;
			else
				imageHorizAlign = HAlign.Center;

			VAlign imageVertAlign;
			if (appData.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign))
				imageVertAlign = appData.ImageVAlign;
			else
				imageVertAlign = VAlign.Top;

			if (this.useFormatting)
			{
				// A reused formatted-text element keeps whatever properties it already had unless
				// they are set again below.
				ImageAndFormattedTextUIElementEx ift = UIElement.ExtractExistingElement(childElements, typeof(ImageAndFormattedTextUIElementEx), true) as ImageAndFormattedTextUIElementEx;
				if (ift == null)
					ift = new ImageAndFormattedTextUIElementEx(this);

				// The parsed value is cloned so the element does not share the message box's copy.
				ift.Value = parsedValue.Clone();
				ift.TextHAlign = textHorizAlign;
				ift.TextVAlign = textVertAlign;

				if (appData.Image != null)
				{
					Image image = appData.GetImage(null);
					if (image != null)
					{
						ift.ImageHAlign = imageHorizAlign;
						ift.ImageVAlign = imageVertAlign;
						ift.Image = image;
						ift.ScaleImage = imageScaling;
						// The formatted path makes the image a square whose side is the text
						// height, while the plain path uses the image size from the metrics.
						ift.ScaledImageSize = new Size(areaInfo.textSize.Height, areaInfo.textSize.Height);
						ift.ImagePadding = this.MessageBoxInfo.Metrics.GeneralImagePadding;
					}
				}
				else
					ift.Image = null;

				// this will cause the construction of child elements
				ift.WrapText = wrapText;

				// The rectangle is assigned after WrapText, because setting WrapText builds the
				// child elements.
				ift.Rect = elementRect;
				this.ChildElements.Add(ift);
			}
			else
			{
				// Extract exsting from childElements. This way the check below to see if the items can be reused works.
				ImageAndTextUIElementEx iat = UIElement.ExtractExistingElement(childElements, typeof(ImageAndTextUIElementEx), true) as ImageAndTextUIElementEx;

				// if there is no element, create it
				if (iat == null)
					iat = new ImageAndTextUIElementEx(this);

				iat.Text = textValue;
				iat.TextHAlign = textHorizAlign;
				iat.TextVAlign = textVertAlign;
				iat.WrapText = wrapText;
				iat.MultiLine = true;
				iat.Rect = elementRect;

				if (appData.Image != null)
				{
					Image image = appData.GetImage(null);
					if (image != null)
					{
						iat.ImageHAlign = imageHorizAlign;
                        iat.ImageVAlign = imageVertAlign;
						iat.Image = image;
						iat.ScaleImage = imageScaling;
						iat.ScaledImageSize = areaInfo.imageSize;
						iat.ImagePadding = this.MessageBoxInfo.Metrics.GeneralImagePadding;
					}
				}

				this.ChildElements.Add(iat);
			}
		}
		#endregion //AddImageAndTextElement	
	}
}
