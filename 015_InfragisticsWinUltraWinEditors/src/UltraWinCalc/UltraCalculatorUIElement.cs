/*
 * Lays out the UltraCalculator's display text, its row of edit buttons and its grid of calculator
 * buttons, and scales every size from a baseline layout to the control's current inner rectangle.
 * PositionChildElements does this only for the Basic calculator style. PositionBasicLayout
 * computes the regions and hands each block of button indices to PositionCalcButtonSet, which
 * arranges them in columns of four. Button and text elements from the previous layout are reused
 * when available rather than recreated. OriginalControlSize supplies the baseline size, which
 * changes with the memory and custom button settings.
 */
namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	using Infragistics.Win;
	using System.Drawing;
	using Infragistics.Win.AppStyling;
	using System.Windows.Forms;
    using Infragistics.Shared;

	/// <summary>
    /// Represents the ui element for the UltraCalculator control.
	/// </summary>
    public class UltraCalculatorUIElement : ControlUIElementBase
	{
        /// <summary>
        /// Created once by the TextElement property and kept across layouts, rather than being
        /// taken from the previous child elements.
        /// </summary>
        CalculatorTextUIElement textElement;

        /// <summary>
        /// Baseline sizes in pixels for a control of OriginalControlSize. Each layout multiplies
        /// them by the ratio of the current inner size to that baseline.
        /// </summary>
        private readonly int defaultTextHeight = 24;
        private readonly int defaultCalcButtonHeight = 28;
        private readonly int defaultCalcButtonWidth = 36;
        private readonly int defaultEditButtonHeight = 29;
        private readonly int defaultEditButtonWidth = 63;
        private readonly int defaultEditButtonTopSpace = 12;
        private readonly int defaultButtonSpacing = 4;

        /// <summary>
        /// Initializes a new instance of the UltraCalculatorUIElement class.
        /// </summary>
        /// <param name="ultraCalculator">The owning UltraCalculator control.</param>
        public UltraCalculatorUIElement(UltraCalculator ultraCalculator)
            : base(ultraCalculator, ultraCalculator)
        {
        }		

		/// <summary>
		/// Returns the border style of this UIElement
		/// </summary>
		/// <remarks>
		/// By default the UIElement's BorderStyle is mapped to parent's UIElement.
		/// Derived classes can override to return a specific BorderStyle for this object.
		/// </remarks>
		/// <value>The border style associated with this UIElement.</value>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
                // The border comes from the owning control's resolved setting rather than from any
                // parent element.
                return this.UltraCalculator.BorderStyleResolved;
			}
		}

		/// <summary>
		/// Initializes an appearance object with any relevant attributes.
		/// </summary>
		/// <param name="appearance">The appearance object to initialize</param>
		/// <param name="requestedProps">A subset of AppearancePropFlags that describe what properties need initialized.</param>
		protected override void InitAppearance( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			// Get the basic appearance settings
            this.UltraCalculator.ResolveAppearance(ref appearance, ref requestedProps);

			// Let our base finish.
			//

			base.InitAppearance( ref appearance, ref requestedProps );
		}

        /// <summary>
        /// Called to position any child elements that this element displays.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Any other calculator style leaves the child elements untouched.
            if (this.UltraCalculator.CalculatorStyle == CalculatorStyle.Basic)
                this.PositionBasicLayout();

        }

        /// <summary>
		/// Returns the UIRole associated with this element
		/// </summary>
		/// <remarks>
		/// <p class="body">Note that the override of this property supplied by UIElement is sealed. This was done in order
		/// to eliminate the performance penalty potentially introduced by late binding calls through this property. It is
		/// intended that derived classes will instead override the ComponentRole property as needed to specify the
		/// UIRole of that component.</p>
		/// </remarks>
		/// <value></value>
		public override UIRole UIRole
		{
			get
			{
                // Falls back to the UltraCalculator role when the component supplies no role of
                // its own.
                return StyleUtils.GetRole(this.GetComponentRole(), StyleUtils.Role.UltraCalculator);
			}
		}

        /// <summary>
        /// Places, in order: the display text across the top; three edit buttons right-aligned
        /// beneath it; then, depending on the memory and custom flags, optional one-column and
        /// two-column button blocks plus a memory text box; and finally a five-column block that
        /// fills the remaining width to the text's right edge.
        /// </summary>
        private void PositionBasicLayout()
        {
            // The previous children are kept in oldElements so they can be reused, and the field
            // is cleared so that the Add calls below rebuild the child list.
            UIElementsCollection oldElements = this.childElementsCollection;

            if (this.childElementsCollection != null)
                this.childElementsCollection = null;

            // Scale factors from the baseline size. For example, a baseline width of 248 and an
            // inner width of 496 give ratioX = 2, so an edit button becomes 63 * 2 = 126 pixels
            // wide.
            float ratioX = 1f / this.OriginalControlSize.Width * this.RectInsideBorders.Width;
            float ratioY = 1f / this.OriginalControlSize.Height * this.RectInsideBorders.Height;

            // Only the height is scaled. The width comes from the inner rectangle's right edge
            // minus 2.
            SizeF textSize = new SizeF((float)(this.RectInsideBorders.Right - 2), defaultTextHeight * ratioY);
            SizeF editButtonSize = new SizeF(defaultEditButtonWidth * ratioX, defaultEditButtonHeight * ratioY);
            SizeF calcButtonSize = new SizeF(defaultCalcButtonWidth * ratioX, defaultCalcButtonHeight * ratioY);

            // Gaps are truncated to whole pixels, so small ratios can shrink them to 0.
            int widthBetweenButtons = (int)(defaultButtonSpacing * ratioX);
            int heightBetweenButtons = (int)(defaultButtonSpacing * ratioY);
            int topSpace = (int)(defaultEditButtonTopSpace * ratioY);
            // Vertical gap of two scaled spacings, used between the edit row and the button grid
            // and again above the memory box.
            int extraSpace = (int)(defaultButtonSpacing * 2 * ratioY);

            // position the text 
            this.TextElement.Rect = new Rectangle(this.RectInsideBorders.Location, textSize.ToSize());
            // Text is placed first because every later rectangle is computed from its position and
            // size.
            this.ChildElements.Add(this.TextElement);


            //position the edit button row

            Rectangle editCopyRect = new Rectangle(new Point(this.TextElement.Rect.Location.X + this.TextElement.Rect.Size.Width - editButtonSize.ToSize().Width, this.TextElement.Rect.Location.Y + this.TextElement.Rect.Size.Height + topSpace), editButtonSize.ToSize());

            // Keeps the first edit button's rectangle, whose bottom edge sets the top of the
            // button grid.
            Rectangle rectBase = editCopyRect; // keep the reference for later usage

            // Edit buttons fill from right to left: Copy at the far right, then Paste and
            // DeleteLastCharacter, each moved left by one button width plus the gap.
            CalculatorButtonUIElement button = this.GetCalculatorButtonUIElement(oldElements, this.UltraCalculator.Buttons[CalculatorButton.EditCopy]);
            button.Rect = editCopyRect;
            this.ChildElements.Add(button);

            editCopyRect.Offset(-(editCopyRect.Width + widthBetweenButtons), 0);
            button = this.GetCalculatorButtonUIElement(oldElements, this.UltraCalculator.Buttons[CalculatorButton.EditPaste]);
            button.Rect = editCopyRect;
            this.ChildElements.Add(button);

            editCopyRect.Offset(-(editCopyRect.Width + widthBetweenButtons), 0);
            button = this.GetCalculatorButtonUIElement(oldElements, this.UltraCalculator.Buttons[CalculatorButton.EditDeleteLastCharacter]);
            button.Rect = editCopyRect;
            this.ChildElements.Add(button);

            // position the main calc button row
            Rectangle customButton = new Rectangle(this.TextElement.Rect.Location.X, rectBase.Bottom + extraSpace, calcButtonSize.ToSize().Width, 4 * calcButtonSize.ToSize().Height + 3 * heightBetweenButtons);

            // Candidate regions one, two and five button columns wide, each four rows tall. All
            // start at the text's left edge and are moved into place by the branch below.
            Rectangle calcStandardButtonMemoryFunction = new Rectangle(this.TextElement.Rect.Location.X, rectBase.Bottom + extraSpace, (2 * calcButtonSize.ToSize().Width + widthBetweenButtons), 4 * calcButtonSize.ToSize().Height + 3 * heightBetweenButtons);
            Rectangle calcStandardButtonMemoryFunctionButton = new Rectangle(this.TextElement.Rect.Location.X, rectBase.Bottom + extraSpace, 5 * calcButtonSize.ToSize().Width + widthBetweenButtons * 4, 4 * calcButtonSize.ToSize().Height + 3 * heightBetweenButtons);

            // Running total of the width the shown blocks need at their base sizes, used to spread
            // any spare text width among them.
            int realWidth = calcStandardButtonMemoryFunctionButton.Width;

            int addedWidth = 0;
            // The gap between blocks is three times the gap between buttons.
            int spaceBetween = 3 * widthBetweenButtons;

            // With both flags on, the spare width is split in thirds. At ratio 1 the blocks are
            // 196, 76 and 36 wide, so realWidth = 196 + 76 + 36 + 24 = 332. A text width of 392
            // gives addedWidth = 20, making the two-column block 96 and the one-column block 56.
            // The five-column block receives its third through the stretch after the branches.
            if( this.UltraCalculator.ShowCustomButtons && this.UltraCalculator.ShowMemoryButtons)
			{
                realWidth += calcStandardButtonMemoryFunction.Width + customButton.Width + 2 * spaceBetween;
                addedWidth = (this.TextElement.Rect.Width - realWidth) / 3;
                calcStandardButtonMemoryFunction.Width += addedWidth;
                customButton.Width += addedWidth;

                customButton.X = calcStandardButtonMemoryFunction.Right + spaceBetween;
                calcStandardButtonMemoryFunctionButton.X = customButton.Right + spaceBetween;

                // Indices 24 to 31 fill the two-column block (two columns of four), and indices 0
                // to 3 fill the one-column block to its right.
                this.PositionCalcButtonSet(24, 32, 4, calcStandardButtonMemoryFunction, oldElements);
                this.PositionCalcButtonSet(0, 4, 4, customButton, oldElements);

                // The memory text box sits above the one-column block, in the band of the edit
                // row, and is inset 4 pixels horizontally and 2 vertically.
                Infragistics.Win.TextUIElement stateElement = this.GetTextUIElement(oldElements, this.UltraCalculator.GetMemoryText());
                Rectangle memoryRect = new Rectangle(customButton.X, customButton.Y - ((int)editButtonSize.Height + extraSpace), customButton.Width, (int)editButtonSize.Height);
                memoryRect.Inflate(-4, -2);
                stateElement.Rect = memoryRect;
                this.ChildElements.Add(stateElement);
            }
            else if (this.UltraCalculator.ShowCustomButtons)
            {
                // Only the two-column block is shown. The spare width is halved between it and the
                // five-column block.
                realWidth += calcStandardButtonMemoryFunction.Width + spaceBetween;
                addedWidth = (this.TextElement.Rect.Width - realWidth) / 2;
                calcStandardButtonMemoryFunction.Width += addedWidth;
                calcStandardButtonMemoryFunctionButton.X = calcStandardButtonMemoryFunction.Right + spaceBetween;
                this.PositionCalcButtonSet(24, 32, 4, calcStandardButtonMemoryFunction, oldElements);
            }
            else if (this.UltraCalculator.ShowMemoryButtons)
            {
                // Only the one-column block and the memory text box are shown. The spare width is
                // halved between that block and the five-column block.
                realWidth += customButton.Width + spaceBetween;
                addedWidth = (this.TextElement.Rect.Width - realWidth) / 2;
                customButton.Width += addedWidth;
                calcStandardButtonMemoryFunctionButton.X = customButton.Right + spaceBetween;
                this.PositionCalcButtonSet(0, 4, 4, customButton, oldElements);

                Infragistics.Win.TextUIElement stateElement = this.GetTextUIElement(oldElements, this.UltraCalculator.GetMemoryText());
                Rectangle memoryRect = new Rectangle(customButton.X, customButton.Y - ((int)editButtonSize.Height + extraSpace), customButton.Width, (int)editButtonSize.Height);
                memoryRect.Inflate(-4, -2);
                stateElement.Rect = memoryRect;
                this.ChildElements.Add(stateElement);
            }
            else
            {
                // With neither optional block, the five-column block starts at the text's left
                // edge and spans its full width.
                calcStandardButtonMemoryFunctionButton.X = this.TextElement.Rect.Location.X;
                calcStandardButtonMemoryFunctionButton.Width = this.TextElement.Rect.Size.Width;
            }

            // Extends the five-column block so its right edge meets the text's right edge. This
            // absorbs the share of spare width not added above, plus any remainder lost to integer
            // division.
            calcStandardButtonMemoryFunctionButton.Width = calcStandardButtonMemoryFunctionButton.Width + (this.TextElement.Rect.Location.X + this.TextElement.Rect.Size.Width - calcStandardButtonMemoryFunctionButton.Right);
            // Indices 4 to 23 are 20 buttons in rows of four, which makes five columns.
            this.PositionCalcButtonSet(4, 24, 4, calcStandardButtonMemoryFunctionButton, oldElements);
        }

        /// <summary>
        /// Fills rectBound column by column, placing rowCount buttons top to bottom in each column
        /// before moving to the next. The shown callers always pass 4 rows.
        /// </summary>
        private void PositionCalcButtonSet(int startIndex, int endIndex, int rowCount, Rectangle rectBound, UIElementsCollection oldElements )
        {
            float ratioX = 1f / this.OriginalControlSize.Width * this.RectInsideBorders.Width;
            float ratioY = 1f / this.OriginalControlSize.Height * this.RectInsideBorders.Height;

            SizeF calcButtonSize = new SizeF(defaultCalcButtonWidth * ratioX, defaultCalcButtonHeight * ratioY);
                        
            int widthBetweenButtons = (int)(defaultButtonSpacing * ratioX);
            int heightBetweenButtons = (int)(defaultButtonSpacing * ratioY);

            // Rounds the column count up: 8 buttons in rows of 4 give 2 columns, and 20 give 5.
            int columnCount = (endIndex - startIndex) / rowCount;
            if ((endIndex - startIndex) % rowCount != 0)
            {
                columnCount++;
            }

            Rectangle r = new Rectangle(rectBound.Location, calcButtonSize.ToSize());      // method calls ToSize because rect position does not have to be floating point number
            CalculatorButtonUIElement button;

            // Width left over after the base-size buttons and the gaps between them, shared
            // equally by the columns. For example, a 96-wide block with two 36-wide buttons and a
            // 4-pixel gap leaves 20, so space = 10.
            int availableSpace = rectBound.Width - (r.Width * columnCount + widthBetweenButtons * (columnCount - 1));
            int space = availableSpace / columnCount;

            int buttonIndex = startIndex;
            for (int columnIndex = 0; columnIndex < columnCount; columnIndex++)
            {
                r.Y = rectBound.Location.Y;

                for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                {
                    button = this.GetCalculatorButtonUIElement(oldElements, this.UltraCalculator.Buttons[buttonIndex]);
                    button.Rect = r;

                    // The last column stretches to the block's right edge, which takes up any
                    // remainder from dividing availableSpace. Every other column gains the same
                    // extra width.
                    if (columnIndex == columnCount - 1)
                    {
                        Rectangle tempRect = button.Rect;
                        tempRect.Width += rectBound.Right - tempRect.Right;
                        button.Rect = tempRect;
                    }
                    else
                    {
                        Rectangle tempRect = button.Rect;
                        tempRect.Width += space;
                        button.Rect = tempRect;
                    }

                    // The bottom row stretches down to one pixel above the inner bottom edge, so
                    // the grid always reaches the bottom of the control.
                    if (rowIndex == rowCount - 1)
                    {
                        Rectangle tempRect = button.Rect;
                        tempRect.Height += this.RectInsideBorders.Bottom - r.Bottom - 1;
                        button.Rect = tempRect;
                    }
                    this.ChildElements.Add(button);

                    // Rows advance from the unstretched rectangle r, so the stretching above never
                    // shifts later buttons.
                    r.Y = r.Y + r.Height + heightBetweenButtons;
                    buttonIndex++;
                }

                // The next column starts one base button width plus the gap to the right.
                r.X = r.Right + widthBetweenButtons;
            }
        }

        /// <summary>
        /// Reuses a previous button element when one is available and re-initializes it for the new
        /// button. Otherwise it creates a new element.
        /// </summary>
        private CalculatorButtonUIElement GetCalculatorButtonUIElement(UIElementsCollection oldElements, CalculatorButton buttonContext)
        {
            CalculatorButtonUIElement buttonElement;
            // The extracted element is taken out of oldElements, so each old element is reused at
            // most once.
            buttonElement = (CalculatorButtonUIElement)UIElement.ExtractExistingElement(oldElements, typeof(CalculatorButtonUIElement), true);
            if (buttonElement == null)
            {
                buttonElement = new CalculatorButtonUIElement(this, buttonContext);
            }
            else
            {
                buttonElement.Initialize(buttonContext);
            }

            return buttonElement;
        }

        /// <summary>
        /// Same reuse pattern as for buttons. The memory text is set on both the new and the reused
        /// element.
        /// </summary>
        private TextUIElement GetTextUIElement(UIElementsCollection oldElements, string text)
        {
            Infragistics.Win.TextUIElement stateElement;
            stateElement = (Infragistics.Win.TextUIElement)UIElement.ExtractExistingElement(oldElements, typeof(Infragistics.Win.TextUIElement), true);
            if (stateElement == null)
            {
                stateElement = new Infragistics.Win.TextUIElement(this, text);
            }
            else
            {
                stateElement.Text = text;
            }
            // Border and alignment are applied on both paths, so a reused element always gets this
            // styling.
            stateElement.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            stateElement.TextHAlign = Infragistics.Win.HAlign.Center;
            stateElement.TextVAlign = Infragistics.Win.VAlign.Middle;

            return stateElement;
        }

        /// <summary>
        /// Null when the owning control is not an UltraCalculator.
        /// </summary>
        private UltraCalculator UltraCalculator
        {
            get { return this.Control as UltraCalculator; }
        }

        internal CalculatorTextUIElement TextElement
        {
            get
            {
                if (this.textElement == null)
                {
                    // The initial display text is "0" followed by the control's decimal symbol,
                    // right-aligned like a calculator readout.
                    this.textElement = new CalculatorTextUIElement(this, "0" + this.UltraCalculator.DecimalSymbol);
                    this.textElement.TextHAlign = Infragistics.Win.HAlign.Right;
                }
                return this.textElement;
            }
        }

        /// <summary>
        /// The baseline layout size that all scale ratios use. It starts at 248 by 195, and only
        /// the width changes with the flags: hiding memory buttons gives 204, showing custom
        /// buttons adds 84, so both settings give 288 when memory is hidden and 332 when it is
        /// shown.
        /// </summary>
        private Size OriginalControlSize
        {
            get 
            {
                // One base button width plus one spacing, 36 + 4 = 40, the width a single button
                // column takes up.
                int minWidthButton = defaultCalcButtonWidth + defaultButtonSpacing;
                int minHeight = 195;
                int minWidth = 248;

                if (this.UltraCalculator.ShowMemoryButtons == false)
                {
                    // Hiding memory buttons removes 40 + 4 = 44 from the width.
                    minWidth -= (minWidthButton + defaultButtonSpacing);
                }
                if (this.UltraCalculator.ShowCustomButtons == true)
                {
                    // Showing custom buttons adds 2 * 40 + 4 = 84 to the width.
                    minWidth += (minWidthButton * 2 + defaultButtonSpacing);
                }
                return new Size(minWidth, minHeight);
            }
        }

        /// <summary>
        /// Returns the resolved right to left behavior for the control.
        /// </summary>
        /// <remarks>
        /// <p class="body">Note that the override of this property supplied by UIElement is sealed. This was done in order
        /// to eliminate the performance penalty potentially introduced by late binding calls through this property. It is
        /// intended that derived classes will instead override the ControlRightToLeft property as needed to specify the
        /// ControlRightToLeft that it resolves to.</p>
        /// </remarks>
        public override RightToLeft RightToLeft
        {
            get
            {
                // Takes the owning control's RightToLeft setting directly.
                return this.Control.RightToLeft;
            }
        }
    }
}
