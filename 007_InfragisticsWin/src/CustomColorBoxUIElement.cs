/*
 * Builds and manages the grid of color buttons inside a CustomColorBox control. Each layout
 * creates or reuses one hot-tracking button per entry of CustomColorBox.ColorBoxes and places them
 * in either an 8x8 grid of 24-pixel cells or a 5x8 grid of 18-pixel cells; the smaller grid sits
 * under optional Automatic and Transparent buttons, with a More Colors button below it. Focus and
 * selection are each stored twice, as an element and as its CustomColor, so that after a relayout
 * the matching element can be found again by color. Arrow keys, activation keys and the color
 * picker all report their result through CustomColorBox.FireColorChanged, and focus and selection
 * changes are announced to accessibility clients.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
    /// <summary>
    /// This UI element represents color bucket in CustomColorBox control
    /// </summary>
    public class CustomColorBoxUIElement : ControlUIElementBase
    {
		#region Private variables

        /// <summary>
        /// Created lazily by ShowMoreColorsButton and kept across layouts; PositionChildElements
        /// removes it from the detached collection and then adds it back.
        /// </summary>
        private CustomColorBoxHotTrackingButtonUIElement showMoreColorsButton;
        /// <summary>
        /// The element last passed to FocusElement, kept even while the control is unfocused; the
        /// FocusedElement property hides it in that case.
        /// </summary>
        private CustomColorBoxChildElement focusedElement;
        /// <summary>
        /// Bucket elements in the same order as CustomColorBox.ColorBoxes; GetIndexOfColorBucket
        /// uses this order for tooltip lookup.
        /// </summary>
        private CustomColorBoxHotTrackingButtonUIElement[] colorElements;
        private CustomColorBoxAutomaticTrackingButtonUIElement automaticButton;

        /// <summary>
        /// The CustomColor of focusedElement, kept so that focus can be restored to the right
        /// element after child elements are rebuilt.
        /// </summary>
        private CustomColor focusedColor;
        /// <summary>
        /// Element drawn in the pressed (StateButtonDown) state to mark the current selection.
        /// </summary>
        private CustomColorBoxChildElement selectedElement;
        /// <summary>
        /// Null whenever there is no selection, including when an empty color was assigned.
        /// </summary>
        private CustomColor selectedColor;

        private CustomColorBoxSpecialButtonUIElement transparentColorElement;

		#endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public CustomColorBoxUIElement(CustomColorBox colorChooser)
        : base(colorChooser, colorChooser) {}
		#endregion

        #region Private Methods

        /// <summary>
        /// Fills colorElements from ColorBoxes and assigns bucket rectangles in row-major order;
        /// originY moves the grid down by the height of any buttons shown above it.
        /// </summary>
        private void PositionAndSizeColorBuckets(bool ShowCustomColors, UIElementsCollection oldElements, int originY)
        {
            // Read fresh on each layout, so the array length follows the control's current
            // palette.
            CustomColor[] CustomColorBoxes = CustomColorBox.ColorBoxes;
            this.colorElements = new CustomColorBoxHotTrackingButtonUIElement[CustomColorBoxes.Length];
            // Buckets from index 48 on can be customized
            bool isCustomizable;
            for (int i = 0; i < CustomColorBoxes.Length; ++i)
            {
                // Asks the detached collection for an existing bucket of this type keyed on the
                // same CustomColor; a null result means a new element is built.
                CustomColorBoxHotTrackingButtonUIElement element =
                    UIElement.ExtractExistingElement(oldElements,
                        typeof(CustomColorBoxHotTrackingButtonUIElement), true, CustomColorBoxes[i]) as CustomColorBoxHotTrackingButtonUIElement;
                // Buckets from index 48 are customizable, so right-clicking them, or activating
                // them from the keyboard, opens the color picker. In the 8x8 grid these are the
                // last two rows.
                isCustomizable = (i >= 48);
                if (element == null)
                    element = new CustomColorBoxHotTrackingButtonUIElement(this, CustomColorBoxes[i], isCustomizable);
                else
                    element.Initialize(CustomColorBoxes[i], isCustomizable);
                this.colorElements[i] = element;
            }

            // Custom layout: 24-pixel cells starting at (4, 4 + originY). For example, row 2,
            // column 3 (index 19) gets the rectangle (76, 52, 24, 24) when originY is 0.
            if (ShowCustomColors)
            {
                int colorIndex = 0;
                int originX = 4;
                originY = 4 + originY;
                for (int row = 0; row < 8; ++row)
                {
                    for (int col = 0; col < 8; ++col)
                    {
                        Rectangle bucketRect = new Rectangle(col * 24 + originX, row * 24 + originY, 24, 24);
                        this.colorElements[colorIndex].Rect = bucketRect;
                        ++colorIndex;
                    }
                }
            }
            else
            {
                // Standard layout: 40 cells of 18 pixels starting at (3, 2 + originY). With both
                // special buttons shown, originY is 48, so the first row starts at y = 50 and the
                // grid ends at y = 140.
                int colorIndex = 0;
                int originX = 3;
                // Offset the colors by the height of the buttons placed above them
                originY = 2 + originY;
                for (int row = 0; row < 5; ++row)
                {
                    for (int col = 0; col < 8; ++col)
                    {
                        Rectangle bucketRect = new Rectangle(col * 18 + originX, row * 18 + originY, 18, 18);
                        this.colorElements[colorIndex].Rect = bucketRect;
                        ++colorIndex;
                    }
                }
            }

            // Focus goes to the first bucket only on the first layout, when no previous children
            // existed and nothing was focused yet. Later layouts keep the focus that was restored
            // by color.
            if (null == oldElements && null == this.focusedElement)
                this.FocusElement(this.colorElements[0]);

        }

        /// <summary>
        /// Called before a mouse button is pressed; prefilters messages.
        /// </summary>
        /// <param name="msgInfo">Message structure; can be modified</param>
        /// <returns>True to prevent the message from being further processed</returns>
        protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
        {
            // Pressing the mouse anywhere in the element gives the control keyboard focus first.
            // FocusedElement returns null until the control is focused, so this lets the focus
            // rectangle appear.
            if (!CustomColorBox.Focused)
                CustomColorBox.Focus();
            return base.OnPreMouseDown(ref msgInfo);
        }

        #endregion

        #region PositionChildElements

        /// <summary>
        /// Positions and size the element and its descendants.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Detach the existing child elements so that they can be
            // reused while the new child elements are being created.
            //
            UIElementsCollection temp = this.childElementsCollection;
            // After this the old children live only in temp, which is handed to
            // PositionAndSizeColorBuckets so that bucket elements can be reused.
            this.childElementsCollection = null;
            // Remove the more colors button from the previous elements
            if (temp != null && showMoreColorsButton != null)
                temp.Remove(this.showMoreColorsButton);

			// The custom palette layout has no Automatic, Transparent or More Colors buttons, only
			// the 8x8 grid.
			if (this.CustomColorBox.DisplaysCustomColors)
				this.PositionAndSizeColorBuckets(true, temp, 0);
			else
			{
				// Each visible special button adds 24 pixels (23-pixel button plus 1-pixel gap) to
				// the grid's starting y.
				int colorOriginY = 0;

				if (this.CustomColorBox.ShowAutomaticColorButton)
					colorOriginY += 24;
				if (this.CustomColorBox.ShowTransparentColorResolved)
					colorOriginY += 24;

				this.PositionAndSizeColorBuckets(false, temp, colorOriginY);

				// Lazily created and reused on each layout; it is only added to the children when
				// ShowAutomaticColorButton is true.
				CustomColorBoxAutomaticTrackingButtonUIElement automaticButton = this.AutomaticButton;

				// the height of a UI element that is the 'more colors' table
				int nextButtonOrigin = 92;
				// the next location where we will position a button
				int buttonOriginY = 2;

                // Buttons stack from y = 2 in steps of 24. The More Colors button starts at 92
                // plus 24 per shown button, so with both shown it sits at y = 140, directly under
                // the grid.
                if (this.CustomColorBox.ShowAutomaticColorButton)
                {
                    nextButtonOrigin += 24;
                    automaticButton.Rect = new Rectangle(3, buttonOriginY, 144, 23);
                    automaticButton.Text = Shared.SR.GetString( "LDR_CustomColorBoxUIElement_Automatic" );

                    buttonOriginY += 24;
                    this.ChildElements.Add(automaticButton);
                }
                if (this.CustomColorBox.ShowTransparentColorResolved)
                {
                    // Lazily created through the TransparentColorElement property, then reused
                    // across layouts.
                    CustomColorBoxSpecialButtonUIElement transparentButton = this.TransparentColorElement;
	                transparentButton.Text = Shared.SR.GetString( "LDR_CustomColorBoxUIElement_Transparent" );
                    transparentButton.Rect = new Rectangle(3, buttonOriginY, 143, 23);
                    this.ChildElements.Add(transparentButton);
                    nextButtonOrigin += 24;
                    buttonOriginY += 24;
                }

                // Always added in the standard layout. Its CustomColor comes from MoreColorsItem,
                // and it is built as customizable.
                CustomColorBoxHotTrackingButtonUIElement moreColorsButton = this.ShowMoreColorsButton;
                moreColorsButton.Rect = new Rectangle(3, nextButtonOrigin, 144, 23);
                moreColorsButton.Text = Shared.SR.GetString( "LDR_CustomColorBoxUIElement_MoreColors" );
                this.ChildElements.Add(moreColorsButton);
			}

            // Buckets are added after the special buttons, so the special buttons come first in
            // the child collection.
            this.ChildElements.AddRange(this.colorElements);

            // If the rebuilt tree no longer holds the stored selection on the same element, the
            // old element loses its pressed look and the element now carrying SelectedColorBox is
            // looked up.
            if (null != this.SelectedElement && this.SelectedElement.CustomColor != this.SelectedColorBox)
            {
                // sync the element and color bucket
                this.selectedElement.ButtonState &= ~UIElementButtonState.StateButtonDown;
                this.selectedElement = this.GetElementWithColorBox(this.SelectedColorBox);
            }
            // Focus is restored the same way, through FocusElement, which also resets the
            // hot-track state and fires the accessibility event.
            if (null != this.FocusedElement && this.FocusedElement.CustomColor != this.FocusedColorBox)
            {
                // sync the element and color bucket
                this.FocusElement(this.GetElementWithColorBox(this.FocusedColorBox));
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Returns the special element that represents extra colors for CustomColorBox.
        /// </summary>
        private CustomColorBoxHotTrackingButtonUIElement ShowMoreColorsButton
        {
            // Created on first use with customizable set to true and reused afterwards; OnDispose
            // disposes it.
            get
            {
                if (this.showMoreColorsButton == null)
                    this.showMoreColorsButton = new CustomColorBoxHotTrackingButtonUIElement(this, this.CustomColorBox.MoreColorsItem, true);
                return this.showMoreColorsButton;
            }
        }

        /// <summary>
        /// Returns the element that represents the automatic color for CustomColorBox.
        /// </summary>
        private CustomColorBoxAutomaticTrackingButtonUIElement AutomaticButton
        {
            // Created on first use from AutomaticColorItem and reused afterwards; OnDispose
            // disposes it.
            get
            {
                if (this.automaticButton == null)
                    this.automaticButton = new CustomColorBoxAutomaticTrackingButtonUIElement(this, this.CustomColorBox.AutomaticColorItem);
                return this.automaticButton;
            }
        }

        /// <summary>
        /// The cast requires the owning control to be a CustomColorBox, which the constructor
        /// passes in as the control.
        /// </summary>
        internal CustomColorBox CustomColorBox
        {
            get { return (CustomColorBox)this.Control; }
        }
        #endregion

        #region Public Methods

        #region FocusElement

        /// <summary>
        /// Moves hot-track focus to newBucket; passing null clears focus and sets focusedColor to
        /// null. Reassigning the element that is already focused does nothing, so no duplicate
        /// accessibility event is raised.
        /// </summary>
        internal void FocusElement(CustomColorBoxChildElement newBucket)
        {
            if (newBucket == this.focusedElement)
                return;

            // Restore drawing state of the old bucket.
            if (null != this.focusedElement)
            {
                // The old element loses its mouse-over and pressed state and is redrawn.
                this.focusedElement.ButtonState &= ~UIElementButtonState.MouseDownAndOver;
                this.focusedElement.DirtyChildElements(true);
            }
            this.focusedElement = newBucket;

            // Show the bucket as hot tracked, or as pressed while a mouse button is down.
            if (null != this.focusedElement)
            {
                // If a left or right mouse button is down at this moment, the element is drawn
                // pressed rather than only hot-tracked.
                if ((MouseButtons.Left & Control.MouseButtons) != 0 || (MouseButtons.Right & Control.MouseButtons) != 0)
                {
                    focusedElement.ButtonState |= UIElementButtonState.MouseDownAndOver;
                }
                else
                {
                    focusedElement.ButtonState |= UIElementButtonState.MouseOver;
                }

                this.focusedColor = this.focusedElement.CustomColor;
                this.focusedElement.DirtyChildElements(true);
            }
            else
            {
                this.focusedColor = null;
            }


            // Raised for both a new focus and a cleared focus; a cleared focus passes null as the
            // color.
            this.CustomColorBox.InternalNotifyAccessibleClients(AccessibleEvents.Focus, this.focusedColor);
        }
        #endregion

        #region ShowColorPicker

        /// <summary>
        /// Opens the picker only for a customizable focused element, seeded with that element's
        /// color; the picker's result is reported as the new color.
        /// </summary>
        internal void ShowColorPicker()
        {
            if (null != this.focusedElement)
            {
                if (this.focusedElement.IsCustomizable)
                {
                    this.CustomColorBox.FireColorChanged(
                        this.focusedElement.ShowColorPicker(
                        this.focusedElement.CustomColor.Color));
                }
            }
        }
        #endregion

        #region ShiftFocus

        /// <summary>
        /// Non-arrow keys are ignored. The neighbor is chosen by CustomColorBox.Navigate from the
        /// focused CustomColor, not from element rectangles.
        /// </summary>
        internal void ShiftFocus(Keys key)
        {
            if (key != Keys.Right && key != Keys.Left
                && key != Keys.Up && key != Keys.Down) return;

            AccessibleNavigation direction;

            switch (key)
            {
                case Keys.Up:
                    direction = AccessibleNavigation.Up;
                    break;
                case Keys.Down:
                    direction = AccessibleNavigation.Down;
                    break;
                case Keys.Left:
                    direction = AccessibleNavigation.Left;
                    break;
                case Keys.Right:
                    direction = AccessibleNavigation.Right;
                    break;
                default: return;
            }

            // A null result means there is no neighbor in that direction, so focus stays where it
            // is.
            CustomColor colorBucket = this.CustomColorBox.Navigate(this.focusedColor, direction);
            if (null == colorBucket)
                return;

            // Any CustomColorBoxChildElement matches, so a special button can take focus too. If
            // no descendant carries the color, FocusElement receives null and focus is cleared.
            UIElement element = this.GetDescendant(typeof(CustomColorBoxChildElement), colorBucket);
            this.FocusElement(element as CustomColorBoxChildElement);
        }
		#endregion

		#region ProcessFocusedElement

		/// <summary>
		/// Keyboard equivalent of clicking the focused element. Customizable elements open the
		/// color picker and report its result; fixed buckets report their own color directly.
		/// </summary>
		internal void ProcessFocusedElement()
		{
			if (null == this.focusedElement)
				return;

            if (this.focusedElement.IsCustomizable)
            {
                // An element with no color is seeded with the control's current Color instead.
                if (this.focusedElement.Color.IsEmpty)
                {
                    this.CustomColorBox.FireColorChanged(
                        this.focusedElement.ShowColorPicker(
                        this.CustomColorBox.Color)
                        );
                }
                else
                {
                    this.CustomColorBox.FireColorChanged(
                        focusedElement.ShowColorPicker(
                        this.focusedElement.Color));
                }
            }
            else
            {
                this.CustomColorBox.FireColorChanged(this.focusedElement.Color);
            }
		}
		#endregion

		#endregion

		#region internal Properties

        /// <summary>
        /// The setter routes through FocusElement. A color that no element carries clears the
        /// focus.
        /// </summary>
        internal CustomColor FocusedColorBox
        {
            get { return this.focusedColor; }
            set
            {
                if (value == this.focusedColor)
                    return;

                this.FocusElement(this.GetElementWithColorBox(value));
            }
        }

        internal CustomColor SelectedColorBox
        {
            get 
            {
                return this.selectedColor;
            }
            // Moves the pressed look from the old element to the element carrying value. A null
            // value or an empty color clears the selection.
            set
            {
                if (this.selectedColor == value)
                    return;

                if (null != this.selectedElement)
                {
                    this.selectedElement.ButtonState &= ~UIElementButtonState.StateButtonDown;
                    this.selectedElement.DirtyChildElements(true);
                }

                if (null == value || value.Color.IsEmpty)
                {
                    selectedColor = null;
                    this.selectedElement = null;
                }
                else
                {
                    selectedColor = value;
                    this.selectedElement = this.GetElementWithColorBox(value);
                }

                if (null != this.selectedElement)
                {
                    this.selectedElement.ButtonState |= UIElementButtonState.StateButtonDown;
                    this.selectedElement.DirtyChildElements(true);
                }

                this.CustomColorBox.InternalNotifyAccessibleClients(AccessibleEvents.Selection, this.selectedColor);

				// We need to set the FocusedColorBox property
				// because we need to specify exactly which ColorBox buttons we want focused
				// the color could be present on multiple ColorBox buttons.
				this.FocusedColorBox = value;
            }
        }

		/// <summary>
		/// Maps a Color to a palette entry in priority order: the Automatic item if shown, then the
		/// Transparent item if shown, then the first ColorBoxes entry with the same ARGB value.
		/// Null means there is no match.
		/// </summary>
		private CustomColor GetCustomColorBox(Color value)
		{
			if (this.CustomColorBox.ShowAutomaticColorButton
				&& this.CustomColorBox.AutomaticColorItem.Color == value)
				return this.CustomColorBox.AutomaticColorItem;

			if (this.CustomColorBox.ShowTransparentColorResolved)
			{
				// The Transparent item is matched on the alpha channel alone, so any value with
				// the same alpha returns it before the palette is searched.
				if(this.CustomColorBox.TransparentColorItem.Color.A == value.A)
					return this.CustomColorBox.TransparentColorItem;
			}

			CustomColor[] CustomColorBoxes = this.CustomColorBox.ColorBoxes;

			foreach (CustomColor cb in CustomColorBoxes)
			{
				// ToArgb makes a named color and an unnamed color with the same channels equal;
				// for example, Color.Red matches FromArgb(255, 255, 0, 0). If colors repeat, the
				// first one wins.
				if (cb.Color.ToArgb() == value.ToArgb())
					return cb;
			}
			return null;
		}

        private CustomColorBoxChildElement GetElementWithColorBox(CustomColor value)
        {
            return this.GetDescendant(typeof(CustomColorBoxChildElement), value) as CustomColorBoxChildElement;
        }

        /// <summary>
        /// The setter makes sure the child elements exist before looking up buckets. If the focused
        /// box already holds the color, that box is selected, so a color that appears in more than
        /// one bucket picks the one the user focused.
        /// </summary>
        internal Color SelectedColor
        {
            get
            {
                if (this.SelectedColorBox == null)
                    return Color.Empty;
                return this.SelectedColorBox.Color;
            }
            set
            {
                if (value == this.SelectedColor)
                    return;

                // Make sure the color elements exist for the current ColorBoxes.
                //
                this.VerifyChildElements();

                if (this.FocusedColorBox != null && value == this.FocusedColorBox.Color)
                {
                    this.SelectedColorBox = this.FocusedColorBox;
                    return;
                }

				this.SelectedColorBox = this.GetCustomColorBox(value);
            }
        }
        
        /// <summary>
        /// Null while the control lacks keyboard focus. Hot-tracking buttons draw their focus
        /// rectangle only when they equal this value.
        /// </summary>
        internal CustomColorBoxChildElement FocusedElement
        {
            get
            {
                if (!this.Control.Focused)
                    return null;

                return this.focusedElement;
            }
        }

        internal CustomColorBoxChildElement SelectedElement
        {
            get { return this.selectedElement; }
        }

        /// <summary>
        /// Returns -1 for any element that is not a bucket, such as the More Colors button. The
        /// tooltip code uses only indexes 0 through 39.
        /// </summary>
        internal int GetIndexOfColorBucket(CustomColorBoxHotTrackingButtonUIElement element)
        {
            return Array.IndexOf(this.colorElements, element);
        }
        #endregion

        #region OnDispose
        /// <summary>
        /// Initialize the element for disposal.
        /// </summary>
        protected override void OnDispose()
        {
            // The three lazily created buttons are disposed here and their fields reset, so an
            // element cannot be disposed twice through these fields.
            if (null != this.showMoreColorsButton)
            {
                this.showMoreColorsButton.Dispose();
                this.showMoreColorsButton = null;
            }
            if (null != this.automaticButton)
            {
                this.automaticButton.Dispose();
                this.automaticButton = null;
            }
            if (null != this.transparentColorElement)
            {
                this.transparentColorElement.Dispose();
                this.transparentColorElement = null;
            }
            base.OnDispose();
        }
        #endregion

		#region OnLostFocus

		/// <summary>
		/// Called when the element or its contained focusble element loses focus.
		/// </summary>
		protected override void OnLostFocus()
		{
			// Focus loss strips the mouse-over and pressed look from the remembered element but
			// keeps it stored, so OnGotFocus can restore it.
			if (null != this.focusedElement)
			{
				this.focusedElement.ButtonState &= ~UIElementButtonState.MouseDownAndOver;
				this.focusedElement.Invalidate();
			}
			base.OnLostFocus();
		}
		#endregion

		#region OnGotFocus

		/// <summary>
		/// Called when the element or its contained focusble element gets focus.
		/// </summary>
		protected override void OnGotFocus()
		{
			if (null != focusedElement)
			{
                // Same rule as FocusElement: the element is drawn pressed if a left or right
                // button is held, otherwise hot-tracked.
                if ((MouseButtons.Left & Control.MouseButtons) != 0 || (MouseButtons.Right & Control.MouseButtons) != 0)
                    focusedElement.ButtonState |= UIElementButtonState.MouseDownAndOver;
                else
                    focusedElement.ButtonState |= UIElementButtonState.MouseOver;

				focusedElement.Invalidate();
			}

			base.OnGotFocus();
		}
		#endregion

        #region TransparentColorElement

        /// <summary>
        /// Lazily created, non-customizable button for TransparentColorItem; it is added to the
        /// children only when ShowTransparentColorResolved is true.
        /// </summary>
        private CustomColorBoxSpecialButtonUIElement TransparentColorElement
        {
            get
            {
                if (this.transparentColorElement == null)
            	    this.transparentColorElement = new CustomColorBoxSpecialButtonUIElement(this, this.CustomColorBox.TransparentColorItem, false);
                return this.transparentColorElement;
            }
        }
        #endregion

        #region RightToLeft

		/// <summary>
		/// Indicates whether right-to-left mapping is in effect.
		/// </summary>
        public override RightToLeft RightToLeft
        {
            // Taken directly from the control instead of being resolved through the element tree.
            get { return this.Control.RightToLeft; }
        }
        #endregion
    }
}
