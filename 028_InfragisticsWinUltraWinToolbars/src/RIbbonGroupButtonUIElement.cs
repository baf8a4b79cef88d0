using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using Infragistics.Shared;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using System.Windows.Automation.Provider;
using RibbonStyle = Infragistics.Win.UltraWinForm.RibbonStyle;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Button drawn in place of a ribbon group when the group is collapsed; clicking it opens the
    /// group's popup.
    /// </summary>
    public class RibbonGroupButtonUIElement : ButtonUIElementBase
    {
        #region Constant Vars
        private const int OFFICE2010SEPERATORWIDTH = 3;
        #endregion Constant Vars

        private RibbonGroup                 group;
        private TextUIElement               textElementLine1;
        private TextUIElement               textElementLine2;
        private ArrowUIElement              arrowElement;
        private Office2010GroupSeparatorUIElement  office2010SeperatorElement;

        private bool forceMouseOver;

        #region IsUiaElement
        /// <summary>
        /// Gets a Boolean value indicating whether this UIElement should be represented in the AutomationPeer hierarchy.
        /// </summary>
        public override bool IsUiaElement
        {
            get { return true; }
        }
        #endregion //IsUiaElement

        #region UIAutomationProvider
        /// <summary>
        /// Gets the <see cref="System.Windows.Automation.Provider.IRawElementProviderFragment"/> which hosts the
        /// automation element provider for this element (if available). The provider may or may not already have
        /// been created.
        /// </summary>
        public override System.Windows.Automation.Provider.IRawElementProviderFragment UIAutomationProvider
        {
            get
            {
                // Automation goes through the group's collapsed-state provider; without a group
                // context the element exposes no provider.
                RibbonGroup group = this.GetContext(typeof(RibbonGroup)) as RibbonGroup;
                if (group == null)
                    return null;

                return group.CollapsedUiaProviderStub.Provider;
            }
        }
        #endregion //UIAutomationProvider

        #region Constructor

        internal RibbonGroupButtonUIElement(UIElement parent, RibbonGroup group)
            : base(parent)
        {
            this.Initialize(group);
        }
        #endregion //Constructor

        #region ArrowElement
        internal ArrowUIElement ArrowElement
        {
            get
            {
                ArrowUIElement.ArrowSize size = ArrowUIElement.ArrowSize.Small;

                // Created once and reinitialized on later calls so the same arrow element is kept
                // across layouts.
                if (this.arrowElement == null)
                    this.arrowElement = new ArrowUIElement(this, this.group.ToolbarsManager, ArrowUIElement.ArrowOrientation.Down, size); 
                else
                    this.arrowElement.Initialize(ArrowUIElement.ArrowOrientation.Down, size);

                return this.arrowElement; 
                
            }
        }
        #endregion //ArrowElement

        #region BorderStyleRegion

        private UIElementBorderStyle BorderStyleRegion
        {
            get
            {
                return Ribbon.RibbonMetrics.GetBorderStyleRegion(this.ButtonStyle);
            }
        }
        #endregion //BorderStyleRegion

        #region ForceMouseOver
        internal bool ForceMouseOver
        {
            get
            {
                return this.forceMouseOver;
            }
            set
            {
                this.forceMouseOver = value;

                // when it's force, don't wait for the mouse to enter this element.
                if (value)
                {
                    // Sets the hover state right away so the button draws hot even though the
                    // mouse has not entered it.
                    base.buttonStateValue |= UIElementButtonState.MouseOverButton;
                    this.OnButtonStateChange();
                }
                else
                {
                    // When forcing ends, the real mouse position is checked again to decide
                    // whether hover should stay.
                    if ((this.buttonStateValue & UIElementButtonState.MouseOverButton) != 0)
                        this.VerifyMouseOverButton();
                }
            }
        }
        #endregion //ForceMouseOver

        #region Group
        public RibbonGroup Group
        {
            get { return this.group; }
        }
        #endregion //Group

        #region Office2010SeparatorElement
        private Office2010GroupSeparatorUIElement Office2010SeparatorElement
        {
            get
            {
                if (null == this.office2010SeperatorElement)
                    this.office2010SeperatorElement = new Office2010GroupSeparatorUIElement(this);

                return this.office2010SeperatorElement;
            }
        }
        #endregion Office2010SeparatorElement

        #region TextElementLine1
        private TextUIElement TextElementLine1
        {
            get
            {
                if (this.textElementLine1 == null)
                {
                    this.textElementLine1 = new TextUIElement(this, null);
                    // Uses the group's hotkey prefix setting so mnemonic characters are handled
                    // the same way as in the group caption.
                    this.textElementLine1.HotkeyPrefix = this.group.HotkeyPrefix;
                }

                return this.textElementLine1; 
            }
        }
        #endregion //TextElementLine1

        #region TextElementLine2
        private TextUIElement TextElementLine2
        {
            get
            {
                if (this.textElementLine2 == null)
                {
                    this.textElementLine2 = new TextUIElement(this, null);
                    this.textElementLine2.TextHAlign = HAlign.Left;
                    this.textElementLine2.HotkeyPrefix = this.group.HotkeyPrefix;
                }

                return this.textElementLine2;
            }
        }
        #endregion //TextElementLine2

        #region Initialize

        internal void Initialize(RibbonGroup group)
        {
            this.group = group;
            // Sets the group as this element's context, which the automation lookup and other
            // context searches depend on.
            this.PrimaryContext = group;
        }
        #endregion //Initialize

        #region BorderStyle

        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                RibbonGroup group = this.group;
                Ribbon ribbon = group != null ? group.Ribbon : null;
                if (ribbon != null)
                    return ribbon.GroupButtonBorderStyleResolved;

                return base.BorderStyle;    

            }
            set
            {
                // The border style always comes from the ribbon, so setting it is not supported.
                throw new NotSupportedException();
            }
        }
        #endregion //BorderStyle

        #region ButtonClick

        protected override bool ButtonClick()
		{
            // Always reports the click as handled.
            this.Group.OnGroupButtonClicked(this);
			return true;
		}
        #endregion //ButtonClick

        #region ButtonStyle

        public override UIElementButtonStyle ButtonStyle
        {
            get
            {
                Ribbon ribbon = this.group != null ? this.group.Ribbon : null;
                if (ribbon == null)
                    return base.ButtonStyle;

                return ribbon.Metrics.CollapsedRibbonGroupButtonStyle;
                                 
            }
        }
        #endregion //ButtonStyle

        #region ClipSelf

        protected override bool ClipSelf
        {
            get
            {
                // Clip for final painting when the region has rounded borders, since the
                // painting would otherwise extend outside of them.
                return DrawUtility.IsRoundedBorderStyle(this.BorderStyleRegion);
            }
        }
        #endregion //ClipSelf

        #region DrawBackColor

        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            base.DrawBackColor(ref drawParams);

            // don't draw over custom painted appearances
            if (this.ButtonStyle == UIElementButtonStyle.SystemCaptionButton)
                return;

            // we want to draw the glow e
            Color glowColor = Color.Empty;
            // The pressed glow applies while the popup is opening as well as when it is open, so
            // there is no flicker between the two states.
            bool isPopupOpenOrOpeinng = this.group.IsGroupPopupOpen || this.group.IsGroupPopupOpening;
            if (isPopupOpenOrOpeinng)
            {
                // Office2007RibbonButton gets a transparent glow while pressed; other styles get
                // the pressed glow color.
                if ( this.ButtonStyle == UIElementButtonStyle.Office2007RibbonButton)
                    glowColor = Color.Transparent;
                else
                    glowColor = Office2007ColorTable.Colors.ButtonPressedGlow;
            }
            else if (this.IsMouseOver && this.group.CanHotTrack)
            {
                glowColor = Office2007ColorTable.Colors.ButtonHighlightGlow;
            }

            if (glowColor.IsEmpty)
                return;

            // The hot-tracked Office2007RibbonButton uses 43 where every other case uses 50 for
            // the glow gradient call.
            if (this.ButtonStyle == UIElementButtonStyle.Office2007RibbonButton && !isPopupOpenOrOpeinng)
                DrawUtility.DrawGlowGradient(this.Rect, GlowOrientation.Bottom, drawParams.Graphics, glowColor, ToolBase.OuterGlowColor, 43, 0, 100);
            else
                DrawUtility.DrawGlowGradient(this.Rect, GlowOrientation.Bottom, drawParams.Graphics, glowColor, ToolBase.OuterGlowColor, 50, 0, 100);
        }
        #endregion //DrawBackColor

        #region DrawBorders

        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            UIElementButtonState state = this.ButtonState;
            if (group != null)
            {
                // in the RibbonGroupButtonUIElement.DrawBorders,
                // we check for the rtab group's group popup open so
                // that the border for the whole toolbar is drawn
                // and not just the group button
                if (group.IsGroupPopupOpen)
                    state |= UIElementButtonState.PopupActive;
                else if ( this.IsMouseOver &&
                    group.CanHotTrack == false)
                    state &= ~UIElementButtonState.MouseOverButton;
            }

			// Draw no borders for office2007ribbonbutton style
			if (this.ButtonStyle == UIElementButtonStyle.Office2007RibbonButton)
				return;

            drawParams.DrawButtonBorders(this.ButtonStyle, state, this.BorderSides, this.Rect, drawParams.InvalidRect, this.IsDefaultButton);
        }
        #endregion //DrawBorders

        #region InitAppearance

        protected override void InitAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
        {
            this.group.ResolveButtonAppearance(this.ButtonState, ref appearanceData, ref requestedProps);
        }
        #endregion //InitAppearance

        #region OnAfterDraw

        /// <summary> 
        /// Anything which needs to draw after all the child elements have been drawn should do so here.
        /// </summary>
        protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
        {
			// Nothing, including the base after-draw, is drawn while the group's popup is open.
			if (this.Group != null && !this.Group.IsGroupPopupOpen)
			{
				ControlUIElementBase controlElement = drawParams.ControlElement;

				// Draw any customizing borders before calling the base class implementation
				//
				UltraToolbarsManager tm = controlElement != null ? controlElement.UltraControl as UltraToolbarsManager : null;

				if (tm != null && 
					tm.Customizing &&
					tm.CustomizeDialog != null &&
					tm.CustomizeDialog.SelectedObject == this.Group)
					tm.DrawToolSelectionRect(Rectangle.Inflate(this.RectInsideBorders, -1, -1), ref drawParams);
               
                base.OnAfterDraw(ref drawParams);
            }
           
        }
        #endregion //OnAfterDraw

        #region OnButtonStateChange

        protected override void OnButtonStateChange()
        {
            // needed the forcemouseover value to be back
            if (this.forceMouseOver && (this.buttonStateValue & (UIElementButtonState.MouseOverButton|UIElementButtonState.MouseOverElement)) == 0)
                this.buttonStateValue |= UIElementButtonState.MouseOverButton;

            base.OnButtonStateChange();
        }

        #endregion //OnButtonStateChange

        #region OnMouseLeave

        protected internal override void OnMouseHover()
		{
			if (this.group != null && 
				this.group.SettingsResolved.ShowToolTips &&
				!this.group.IsGroupPopupOpen &&
				this.group.CanHotTrack &&
				this.group.ToolbarsManager != null)
			{
				Rectangle tipPathRect = Rectangle.Empty;
				Point tipPoint = Point.Empty;

				// The tooltip exclusion area is the nearest tab area, then tab page, then group
				// element ancestor.
				UIElement ribbonTabElement = this.GetAncestor(typeof(RibbonTabAreaUIElement));
				if (null == ribbonTabElement)
					ribbonTabElement = this.GetAncestor(typeof(RibbonTabPageUIElement));
				if (null == ribbonTabElement)
					ribbonTabElement = this.GetAncestor(typeof(RibbonGroupUIElement));

				Control c = this.Control;

				if (c != null)
				{
					tipPoint = c.PointToScreen(this.Rect.Location);
				}

				if (ribbonTabElement != null)
				{
					// If an ancestor is found but there is no control, this call fails on a null
					// control.
					tipPathRect = c.RectangleToScreen(ribbonTabElement.Rect);
				}

				this.group.ToolbarsManager.DisplayToolTipHelper(
					this.group.Caption, 
					null, 
					null, 
					null, 
					false, 
					tipPathRect,
					tipPoint);
			}
			base.OnMouseHover ();
		}

        protected internal override void OnMouseLeave()
        {
			if (this.group != null && 
				this.group.SettingsResolved.ShowToolTips && 
				this.group.ToolbarsManager != null)
				this.group.ToolbarsManager.HideToolTip();

            // Restarts the tool transition on leave so the hover highlight fades out.
            if (this.group != null && this.group.AreToolTransitionsEnabled)
                this.InitiateTransition(UltraToolbarsManager.DefaultTransitionSettings, UIElementTransitionType.None);

            base.OnMouseLeave();
        }
        #endregion //OnMouseLeave

        #region PositionChildElements

        protected override void PositionChildElements()
        {
			// verify elements
			this.ChildElements.Clear();

			// With no cached text info nothing is positioned, and the children cleared above stay
			// cleared.
			ToolBase.LargeRibbonButtonTextInfoCache textInfo = this.group.LargeRibbonButtonTextInfo;
			if (textInfo == null)
				return;

			Size imageSize = this.group.ToolbarsManager.ImageSizeLargeResolved;
			const int bottomDrawOffsetForImageSpace = 2; //when drawing the image, allow some offset from the bottom border
			const int bottomMostElementSpace = 4; //allow some space when positioning the bottom most element (the text). we may be drawing this between groups.
			// For example, a 32-pixel large image gives 32 + 4 + 2 = 38 pixels reserved above the
			// text area.
			int bottomMostElementOffset = imageSize.Height + bottomMostElementSpace + bottomDrawOffsetForImageSpace;
			// For example, an arrow 5 high gives 5 + 2 + 2 = 9.
			int arrowSize = textInfo.ArrowSize.Height + bottomDrawOffsetForImageSpace + bottomDrawOffsetForImageSpace;

			Rectangle rect = this.Rect;

            // set a smaller rect for the children elements. The group caption will be drawn on an element below this one.
            rect.Height -= this.group.Ribbon.Metrics.DefaultGroupCaptionHeightWithBorders;

			// The Office 2010 separator is drawn at the right edge only in the Office 2010 style
			// and only outside high contrast.
			if (this.Group != null && this.Group.Ribbon.Style == RibbonStyle.Office2010 && !Utilities.IsHighContrast)
			{
				UIElementBorderStyle seperatorBorderStyle = UIElementBorderStyle.Etched;

				int adjust = 0,
					seperatorWidth = Ribbon.RibbonMetrics.GetGroupSeparatorWidthOffice2010(out adjust, out seperatorBorderStyle);

				// For example, a separator width of 3 with an adjust of 1 gives an element 3
				// pixels wide.
				int seperatorElementWidth = seperatorWidth - adjust + 1;

				Rectangle seperatorRect = new Rectangle(this.Rect.Right - seperatorElementWidth, this.Rect.Top, seperatorElementWidth, this.Rect.Height);

				Office2010SeparatorElement.Rect = seperatorRect;
				this.ChildElements.Add(Office2010SeparatorElement);
			}

			// start off at the position of our rect
			Rectangle imageOrArrowRect = rect, textRect = rect;

			// the text rect should be bottom justified. since we have no position available at this time...
			// we aren't positioning, but we still know the width/height which is what's important
			int calculatedElementHeight = rect.Height - (bottomMostElementOffset + arrowSize);

			// set a height of our rect to exact size of our image space, and use that rect for our absolute position to start from.
			textRect.Height = rect.Height - bottomMostElementOffset;

			//center the textRect so it can be bottom justified within it.
			if (calculatedElementHeight > 0)
				textRect.Height -= calculatedElementHeight / 2;

			// Keeps the text area bottom aligned within the shortened rect.
			textRect.Y = rect.Bottom - textRect.Height;

			// add to the imageOrArrowRect to ensure they don't intersect and the imageOrArrowRect is always larger than the textRect.
			imageOrArrowRect.Height -= textRect.Height;

			// IMAGE ELEMENT
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.Image;
			this.InitAppearance(ref appData, ref flags);

			Image image = appData.GetImage(this.group.ToolbarsManager.ImageListLargeResolved);
			if (image != null)
			{
				Rectangle rectImage = new Rectangle(Point.Empty, imageSize);

				// center the image in the bounds
                DrawUtility.AdjustHAlign(HAlign.Center, ref rectImage, imageOrArrowRect);
                DrawUtility.AdjustVAlign(VAlign.Middle, ref rectImage, imageOrArrowRect);

				ImageUIElement imageElement = new ImageUIElement(this, image);
				imageElement.CenterImage = true;
				imageElement.ReserveShadowSpace = this.group.ToolbarsManager.StyleResolved == ToolbarStyle.OfficeXP;
				
				// don't draw the selection rect 
				DefaultableBoolean selection = this.IsHotTracked ? DefaultableBoolean.True : DefaultableBoolean.False;
				// Hot tracking selects the color map passed here.
				imageElement.ColorMaps = this.group.ToolbarsManager.GetTransparentColorMapTable(image, true, selection);
				imageElement.Rect = imageOrArrowRect;

				// add it to our elements
				this.ChildElements.Add(imageElement);
			}

			// TEXT ELEMENT
			if (textInfo.LineCount == 0)
				return;

			// measure our text
			Rectangle rectText = new Rectangle(Point.Empty, textInfo.TotalTextSize);
			Rectangle rect1 = new Rectangle(Point.Empty, textInfo.Line1Size), rect2 = new Rectangle(Point.Empty, textInfo.Line2Size),
				rectArrow;

			DrawUtility.AdjustHAlign(HAlign.Center, ref rectText, textRect);
			DrawUtility.AdjustVAlign(VAlign.Bottom, ref rectText, textRect);
			DrawUtility.AdjustHAlign(HAlign.Center, ref rect1, rectText);
			DrawUtility.AdjustVAlign(VAlign.Top, ref rect1, rectText);
			DrawUtility.AdjustHAlign(HAlign.Center, ref rect2, rectText);
			DrawUtility.AdjustVAlign(VAlign.Bottom, ref rect2, rectText);

			this.TextElementLine1.Text = textInfo.Line1;
			this.TextElementLine1.Rect = rect1;
			this.ChildElements.Add(this.TextElementLine1);

            ArrowUIElement arrowElement = this.ArrowElement;

			// set the rect and figure out where we may want to put the arrow.
			rectArrow = new Rectangle(Point.Empty, arrowElement.Image.Size);
			// One line puts the arrow centered where the second line would be; two lines put it
			// right aligned beside the second line.
			if (textInfo.LineCount == 1)
			{
				// center
                DrawUtility.AdjustHAlign(HAlign.Center, ref rectArrow, rect2);
                DrawUtility.AdjustVAlign(VAlign.Middle, ref rectArrow, rect2);
			}
			else if (textInfo.LineCount == 2)
			{
				this.TextElementLine2.Text = textInfo.Line2;
				this.TextElementLine2.Rect = rect2;
                this.ChildElements.Add(TextElementLine2);

				// right
                DrawUtility.AdjustHAlign(HAlign.Right, ref rectArrow, rect2);
                DrawUtility.AdjustVAlign(VAlign.Middle, ref rectArrow, rect2);
			}
			else
				Debug.Assert(false, "Invalid number of lines. Cannot single/double justify");

			// apply the rect
			arrowElement.Rect = rectArrow;
			this.ChildElements.Add(arrowElement);
		}
        #endregion //PositionChildElements

        #region Region
        public override System.Drawing.Region Region
        {
            get
            {
				// The clip region follows the same border style that ClipSelf checks.
				return DrawUtility.CreateBorderRegion(this.Rect, this.BorderStyleRegion, Win.Corners.All);
            }
        }
        #endregion //Region

        #region UIRole
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                // Uses the group's collapsed role so the button is styled apart from the expanded
                // group.
                return this.group.UIRoleCollapsed;
            }
        }
        #endregion //UIRole

        #region WantsMouseHoverNotification

        // Wants mouse hover notification
        /// <summary>
        /// Override to receive mouse hover notification. If enabled then when the mouse hovers over the UIElement the 
        /// UIElement can respond via the OnMouseHover method
        /// </summary>
        protected override bool WantsMouseHoverNotification 
        {
            // Needed so OnMouseHover runs and shows the group caption tooltip.
            get { return true; }
        }
        #endregion //WantsMouseHoverNotification

    }
}
