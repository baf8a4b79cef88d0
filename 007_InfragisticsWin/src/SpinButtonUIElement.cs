using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win
{
    /// <summary>
    /// Base element for a spin button.
    /// </summary>
    public class SpinButtonUIElement : UIElement
    {
		#region Member Variables

		// A cached reference to the INCREMENT button
        private SpinScrollButtonUIElement buttonInc = null;

		// A cached reference to the DECREMENT button.
        private SpinScrollButtonUIElement buttonDec = null;


        private UIElementEventHandler uiElementEventHandler = null;

		private System.Windows.Forms.Orientation orientation;

		private int autoRepeatDelay;
		private int initialDelay;

        private SpinScrollButtonUIElement buttonPageInc = null;
		private SpinScrollButtonUIElement buttonPageDec = null;
		private SpinScrollButtonUIElement buttonMin = null;
		private SpinScrollButtonUIElement buttonMax = null;

		private UIRoleCache roleCache;

		private bool alwaysDrawHorizontalInTouchMode = false;

		internal const bool DEFAULT_accelerationEnabled = false;
		internal const int DEFAULT_accelerationThreshold = 10;
		internal const int DEFAULT_acceleratedInterval = 1;

		private bool	accelerationEnabled = SpinButtonUIElement.DEFAULT_accelerationEnabled;
		#endregion // Member Variables

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="orientation">A <see cref="System.Windows.Forms.Orientation"/> value indicating the direction of the bar and the spin buttons.</param>
        /// <param name="parent">The parent UIElement.</param>
        /// <param name="autoRepeatDelay">The delay between repeated clicks while a button is held down.</param>
        /// <param name="initialDelay">The delay before a held button starts repeating.</param>				
        public SpinButtonUIElement(System.Windows.Forms.Orientation orientation, UIElement parent, int autoRepeatDelay, int initialDelay)
			: this(orientation, parent, autoRepeatDelay, initialDelay, SpinButtonTypes.NextOrPreviousItem, 1, 5, false)
        {
        }

		private SpinButtonTypes spinButtons = SpinButtonTypes.NextOrPreviousItem;
		private int			accelerationThreshold = SpinButtonUIElement.DEFAULT_accelerationThreshold;
		private int			acceleratedInterval = SpinButtonUIElement.DEFAULT_acceleratedInterval;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="orientation">A <see cref="System.Windows.Forms.Orientation"/> value indicating the direction of the bar and the spin buttons.</param>
        /// <param name="parent">The parent UIElement.</param>
		/// <param name="autoRepeatDelay">The delay between repeated clicks while a button is held down.</param>
		/// <param name="initialDelay">The delay before a held button starts repeating.</param>		
		/// <param name="spinButtons">One or more buttons - defaults to <see cref="SpinButtonTypes.NextOrPreviousItem"/></param>		
		public SpinButtonUIElement(System.Windows.Forms.Orientation orientation, UIElement parent, 
            int autoRepeatDelay, int initialDelay, 
            SpinButtonTypes spinButtons, 
            int acceleratedInterval = SpinButtonUIElement.DEFAULT_acceleratedInterval, 
            int accelerationThreshold = 5, 
            bool accelerationEnabled = SpinButtonUIElement.DEFAULT_accelerationEnabled)
			: base(parent)
		{			
			this.spinButtons = spinButtons;

			this.orientation = orientation;
			this.initialDelay = initialDelay;
			this.autoRepeatDelay = autoRepeatDelay;

			// At this point ChildElements is still empty, so this only stores the values;
			// ResetSpinButtons passes them on to each button as it is created.
			this.InitializeAccelerationSettings(acceleratedInterval, accelerationThreshold, accelerationEnabled);

			// Buttons are built after the delays and acceleration values are stored, because
			// CreateSpinButtonElement reads those fields.
			this.ResetSpinButtons();
        }

		#region Spin Button Accessors

		/// <summary>
		/// Returns the increment button.
		/// </summary>
		protected SpinScrollButtonUIElement IncrementSpinButton
		{
			get { return this.buttonInc; }
		}

		/// <summary>
		/// Returns the decrement button.
		/// </summary>
		protected SpinScrollButtonUIElement DecrementSpinButton
		{
			get { return this.buttonDec; }
		}

		/// <summary>
		/// Returns the page increment button.
		/// </summary>
		protected SpinScrollButtonUIElement IncrementPageSpinButton
		{
			get { return this.buttonPageInc; }
		}

		/// <summary>
		/// Returns the page decrement button.
		/// </summary>
		protected SpinScrollButtonUIElement DecrementPageSpinButton
		{
			get { return this.buttonPageDec; }
		}

		/// <summary>
		/// Returns the minimum value button.
		/// </summary>
		protected SpinScrollButtonUIElement MinSpinButton
		{
			get { return this.buttonMin; }
		}

		/// <summary>
		/// Returns the maximum value button.
		/// </summary>
		protected SpinScrollButtonUIElement MaxSpinButton
		{
			get { return this.buttonMax; }
		}

		#endregion // Spin Button Accessors

		#region Orientation

		/// <summary>
		/// Gets and sets the orientation of the spin buttons.
		/// </summary>
		public System.Windows.Forms.Orientation Orientation
		{
			get { return this.orientation; }
			set
			{
				if (this.orientation != value)
				{
					this.orientation = value;

					this.ResetSpinButtons();

					this.DirtyChildElements(!this.IsDrawing);
				}
			}
		}
		#endregion // Orientation

        #region Base Class Overrides
				
        #region SpinButtonTypes

        /// <summary>
        /// Gets and sets which buttons are available to be clicked
        /// </summary>
		public SpinButtonTypes SpinButtonTypes
		{
			get { return this.spinButtons; }
			set 
			{
				if (this.spinButtons != value)
				{
					this.spinButtons = value;

					this.ResetSpinButtons();

					// Layout is redone at once only when no paint is running; during a paint only
					// the flag is set, so the child collection is not rebuilt while it is being
					// drawn.
					this.DirtyChildElements(!this.IsDrawing);
				}
			}
		}
        #endregion SpinButtonTypes

		#region ResetSpinButtons
		/// <summary>
		/// Resets the set of spin buttons
		/// </summary>
		protected  void ResetSpinButtons() 		
		{
			// Uses the stored Orientation, not OrientationResolved, so in touch mode the arrows
			// can point up and down while the layout runs horizontally.
			bool verticalOrientation = this.Orientation == System.Windows.Forms.Orientation.Vertical;

			ScrollButton directionUpOrRight = verticalOrientation ? ScrollButton.Up : ScrollButton.Right;
			ScrollButton directionDownOrLeft = verticalOrientation ? ScrollButton.Down : ScrollButton.Left;

			if ((this.SpinButtonTypes & SpinButtonTypes.NextOrPreviousItem) != 0)
			{
				this.CreateSpinButtonElement(ref this.buttonInc, directionUpOrRight, SpinButtonTypes.NextOrPreviousItem);
				this.CreateSpinButtonElement(ref this.buttonDec, directionDownOrLeft, SpinButtonTypes.NextOrPreviousItem);													
			}
			else
			{
				this.DestroySpinButtonElement(ref this.buttonInc);
				this.DestroySpinButtonElement(ref this.buttonDec);													
			}

			if ((this.SpinButtonTypes & SpinButtonTypes.NextOrPreviousPage) != 0)
			{
				this.CreateSpinButtonElement(ref this.buttonPageInc, directionUpOrRight, SpinButtonTypes.NextOrPreviousPage);
				this.CreateSpinButtonElement(ref this.buttonPageDec, directionDownOrLeft, SpinButtonTypes.NextOrPreviousPage);													
			}
			else
			{
				this.DestroySpinButtonElement(ref this.buttonPageInc);
				this.DestroySpinButtonElement(ref this.buttonPageDec);													
			}

			if ((this.SpinButtonTypes & SpinButtonTypes.FirstOrLast) != 0)
			{
				// Max gets the up or right direction and Min gets the down or left one, the same
				// pairing as increment and decrement.
				this.CreateSpinButtonElement(ref this.buttonMax, directionUpOrRight, SpinButtonTypes.FirstOrLast);
				this.CreateSpinButtonElement(ref this.buttonMin, directionDownOrLeft, SpinButtonTypes.FirstOrLast);			
	
				// First and last buttons jump straight to an end value, so holding them down never
				// auto-repeats.
				this.buttonMax.AutoScrollEnabled = false;
				this.buttonMin.AutoScrollEnabled = false;
			}
			else
			{
				this.DestroySpinButtonElement(ref this.buttonMax);
				this.DestroySpinButtonElement(ref this.buttonMin);													
			}
		}		
		#endregion ResetSpinButtons

		#region CreateSpinScrollButton
		/// <summary>
		/// Creates a spin scroll button.
		/// </summary>
		/// <param name="direction">The direction of the button.</param>
		/// <param name="autoRepeatDelay">The delay between repeated clicks while the button is held down.</param>
		/// <param name="initialDelay">The delay before a held button starts repeating.</param>
		/// <param name="buttonType">The type of the spin button.</param>
		/// <returns>The new spin scroll button.</returns>
		protected virtual SpinScrollButtonUIElement CreateSpinScrollButton(ScrollButton direction, int autoRepeatDelay, int initialDelay, SpinButtonTypes buttonType)
		{
			return new SpinScrollButtonUIElement(this, direction, autoRepeatDelay, initialDelay, buttonType);
		}
		#endregion CreateSpinScrollButton

        #region CreateSpinButtonElement
        /// <summary>
        /// Creates the button only on first use and hooks its click once; on later calls the
        /// existing instance is re-initialized in place, so the click handler is never attached
        /// twice.
        /// </summary>
        private void CreateSpinButtonElement(ref SpinScrollButtonUIElement spinButton, ScrollButton direction, SpinButtonTypes spinButtonType)
        {
            if (spinButton is null)
            {
                spinButton = this.CreateSpinScrollButton(direction, this.autoRepeatDelay, this.initialDelay, spinButtonType);
                spinButton.ElementClick += this.ElementClickHandler;
            }
            else
            {
                // Re-initializing picks up a changed orientation or changed delays without
                // replacing the element, so its subscription and cached state carry over.
                spinButton.Initialize(direction, this.autoRepeatDelay, this.initialDelay);

                spinButton.SpinButtonType = spinButtonType;
            }

            // Acceleration settings are pushed on every call, so a reused button stays in step
            // with values changed after it was first built.
            this.InitializeAccelerationSettings(spinButton);

			// Enabled state is set here as well as during layout, so a button has a valid state
			// even before it is first positioned.
			spinButton.Enabled = this.CanSpin(direction, spinButtonType);
        }
        #endregion CreateSpinButtonElement

        #region DestroySpinButtonElement
        private void DestroySpinButtonElement(ref SpinScrollButtonUIElement spinButton)
        {
            if (spinButton is null)
            {
                return;
            }
			// The handler is removed before the field is cleared; the lazily cached delegate in
			// ElementClickHandler is the same instance that was added, so the removal matches.
			spinButton.ElementClick -= this.ElementClickHandler;
            
			// The element is disabled as well as released, because it may still sit in
			// ChildElements until the next layout clears that collection.
			spinButton.Enabled = false;

            spinButton = null;
        }
        #endregion DestroySpinButtonElement			

		#region InitAppearance
		/// <summary>
		/// Initialized the appearance for the element.
		/// </summary>
		/// <param name="appearance">Reference to the AppearanceData struture to be initialized.</param>
		/// <param name="requestedPropFlags">Reference to the flags that indicate which appearance properties are being requested.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags)
		{																							
			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) &&
				(requestedPropFlags & AppearancePropFlags.BackColor) != 0)
			{																													
				if (this.ButtonStyle == UIElementButtonStyle.Office2013Button)
				{
					appearance.BackColor = Color.Transparent;
				}
				else
				{
					appearance.BackColor = SystemColors.Control;
				}

				// remove the item being requested from his list of
				// requested properties
				//
							requestedPropFlags &= ~AppearancePropFlags.BackColor;
			}
			
			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) &&
				(requestedPropFlags & AppearancePropFlags.ForeColor) != 0)
			{
				appearance.ForeColor = SystemColors.ControlText;
				requestedPropFlags &= ~AppearancePropFlags.ForeColor;
			}
			
		}
		#endregion InitAppearance

        #region PositionChildElements
        /// <summary>
        /// Positions the child elements of this element.   Must be overridden by derived classes.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Always clear the collection of child elements first so we
            // don't have any left over elements from last time we ran.
            this.ChildElements.Clear();

            // Get the rectangle for the area within our borders. The spin buttons that we display will
            // be allocated from within this area.
            Rectangle workRect = this.RectInsideBorders;

            // If there are no drawable dimensions, we are done.
            //
            if (workRect.Width <= 0 || workRect.Height <= 0)
                return;

			bool allowNextPrevItem = (this.SpinButtonTypes & SpinButtonTypes.NextOrPreviousItem) != 0;
			bool allowNextPrevPage = (this.SpinButtonTypes & SpinButtonTypes.NextOrPreviousPage) != 0;
			bool allowFirstLast = (this.SpinButtonTypes & SpinButtonTypes.FirstOrLast) != 0;

			int numSpinButtons = 0;
            if (allowNextPrevItem)
                numSpinButtons += 2;
            if (allowNextPrevPage)
                numSpinButtons += 2;

            if (allowFirstLast)
                numSpinButtons += 2;

            // Read once, because ContainedElement is virtual and may build a new element on every
            // call.
            var containedElement = ContainedElement;
			// With no buttons and no contained element there is nothing to place, so the cleared
			// collection stays empty.
			if (numSpinButtons == 0 && containedElement == null)
            {
                return;
            }

            // Uses the resolved orientation, so touch mode can force a horizontal layout whatever
            // the stored Orientation is.
            bool vertical = this.OrientationResolved == System.Windows.Forms.Orientation.Vertical;

            int totalExtent = vertical ? workRect.Height : workRect.Width;

			// Space given to the contained element is taken off the total before the buttons are
			// sized, so it takes priority.
			int extra = 0;				

			// give the contained element first shot at the space
			if (containedElement != null)
				extra = this.GetContainedElementExtent(numSpinButtons, totalExtent);
			
			if (numSpinButtons>0)
			{
				// compute the total available space
				//
				int remaining = totalExtent - extra;

				// compute the standard height of each button
				//
				int buttonExtent = remaining / numSpinButtons;

				// we are adding them in this order to insure to maintain compatibility with the original implementation
				// which added them in this order: bottom, bottom page, top, top page
				//

				int extraOffset = 0;

				// Integer division leaves a remainder unassigned. For example, 23 pixels over 4
				// buttons gives 5 each, and the 3 pixels left over stay in workRect for the
				// contained element. extraOffset starts at 0, so AddButton never adds a pixel.
				Size buttonSize = vertical 
					? new Size(workRect.Width, buttonExtent)
					: new Size(buttonExtent, workRect.Height);

				// The pairs are placed outermost first: first/last, then page, then item buttons.
				// Each pair takes one button from each end, so the item buttons end up nearest the
				// middle and the contained element fills the centre.
				if (allowFirstLast)
				{
					// Vertical layout places Min at the bottom (near is false) and Max at the top.
					// Horizontal layout places Min at the left and Max at the right, because the
					// near edge is left there.
					this.AddButton(this.buttonMin, vertical, !vertical, ref workRect, buttonSize, ref extraOffset);
					this.AddButton(this.buttonMax, vertical, vertical, ref workRect, buttonSize, ref extraOffset);
				}
				
				if (allowNextPrevPage)
				{
					this.AddButton(this.buttonPageDec, vertical, !vertical, ref workRect, buttonSize, ref extraOffset);
					this.AddButton(this.buttonPageInc, vertical, vertical, ref workRect, buttonSize, ref extraOffset);
				}

				if (allowNextPrevItem)
				{
					this.AddButton(this.buttonDec, vertical, !vertical, ref workRect, buttonSize, ref extraOffset);
					this.AddButton(this.buttonInc, vertical, vertical, ref workRect, buttonSize, ref extraOffset);
				}
			}

            // The contained element gets whatever is left after the buttons have shrunk workRect
            // from both ends, including any remainder from integer division.
            if (workRect.Width > 0 && workRect.Height > 0 && containedElement != null)
            {				
				containedElement.Rect = workRect;				

                this.ChildElements.Add(containedElement);
            }
        }

		/// <summary>
		/// Takes one button's slice off the near edge (top or left) or the far edge (bottom or
		/// right) and shrinks workRect to match, so the next call works on what is left. A null
		/// button is skipped without using any space.
		/// </summary>
		private void AddButton(SpinScrollButtonUIElement element, bool vertical, bool near, ref Rectangle workRect, Size size, ref int extraExtent)
		{
			if (element == null)
				return;

			Rectangle elementRect;

			if (vertical)
			{
				// When extraExtent is positive this button grows by one pixel and the count drops,
				// so at most extraExtent buttons are widened.
				if (extraExtent>0)
				{
					size.Height++;
					extraExtent--;
				}
				
				if (near)
				{
					elementRect = new Rectangle(workRect.Left, workRect.Top, size.Width, size.Height);
					workRect.Y += size.Height;
					workRect.Height -= size.Height;
				}
				else
				{
					// A far-edge slice only shrinks the height; Y stays put, so the far edge moves
					// inward.
					elementRect = new Rectangle(workRect.Left, workRect.Bottom - size.Height, size.Width, size.Height);					
					workRect.Height -= size.Height;
				}					
			}
			else
			{
				if (extraExtent>0)
				{
					size.Width++;
					extraExtent--;
				}
				
				if (near)
				{
					elementRect = new Rectangle(workRect.Left, workRect.Top, size.Width, size.Height);
					workRect.X += size.Width;
					workRect.Width -= size.Width;
				}
				else
				{
					elementRect = new Rectangle(workRect.Right - size.Width, workRect.Top, size.Width, size.Height);					
					workRect.Width -= size.Width;
				}					
			}			
			
			// Enabled state is worked out again on every layout, so a change in the spin range
			// shows up even when no click has happened.
			element.Enabled = this.CanSpin(element.Direction, element.SpinButtonType);							
			element.Rect = elementRect;								
			ChildElements.Add(element);
		}

		#region UIRole
		/// <summary>
		/// Returns or sets the role that determines the standard behavior and appearance of the element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				// The role is built lazily the first time it is asked for and reused after that.
				if (this.roleCache.IsEmpty)
					this.roleCache = new UIRoleCache(this, "SpinButton");

				return this.roleCache.Role;
			}
		}
		#endregion //UIRole		

        #endregion PositionChildElements

		#region ElementClickHandler

		/// <summary>
		/// The delegate is created once and cached, so -= in DestroySpinButtonElement removes
		/// exactly the instance that += added.
		/// </summary>
		private UIElementEventHandler ElementClickHandler
		{ get
			{
				if (this.uiElementEventHandler == null)
					this.uiElementEventHandler = new UIElementEventHandler(this.OnElementClick);

				return this.uiElementEventHandler;
			}
		}
		#endregion ElementClickHandler

		#region OnElementClick
		/// <summary>
		/// Called when a spin button is clicked.
		/// </summary>
		/// <param name="sender">The object sending the event</param>
		/// <param name="e">The UIElementEventArgs instance containing the event data</param>
		private void OnElementClick(object sender, UIElementEventArgs e)
		{
			SpinScrollButtonUIElement elem = e.Element as SpinScrollButtonUIElement;			

			if (elem is null)
				return;
			
			// Item buttons go through the one-argument overload so that subclasses overriding only
			// that older form still get called; other types go straight to the two-argument form.
			if ( elem.SpinButtonType == SpinButtonTypes.NextOrPreviousItem )
				this.SpinButtonClick(elem.Direction );
			else
				this.SpinButtonClick(elem.Direction, elem.SpinButtonType);

			// After a click every button's enabled state is worked out again, since reaching an
			// end of the range can change what the other buttons are allowed to do.
			if (this.buttonDec != null)
				this.buttonDec.Enabled = this.CanSpin(this.buttonDec.Direction);

			if (this.buttonInc != null)
				this.buttonInc.Enabled = this.CanSpin(this.buttonInc.Direction);

			if (this.buttonMax != null)
				this.buttonMax.Enabled = this.CanSpin(this.buttonMax.Direction, this.buttonMax.SpinButtonType);

			if (this.buttonMin != null)
				this.buttonMin.Enabled = this.CanSpin(this.buttonMin.Direction, this.buttonMin.SpinButtonType);

			if (this.buttonPageDec != null)
				this.buttonPageDec.Enabled = this.CanSpin(this.buttonPageDec.Direction, this.buttonPageDec.SpinButtonType);

			if (this.buttonPageInc != null)
				this.buttonPageInc.Enabled = this.CanSpin(this.buttonPageInc.Direction, this.buttonPageInc.SpinButtonType);
		}
		#endregion OnElementClick

		#region SpinButtonClick
		/// <summary>
		/// Called when one of the spin buttons is clicked.
		/// </summary>
		/// <param name="direction">Whether the button is a decrement or increment button.</param>
		protected virtual void SpinButtonClick(ScrollButton direction)
		{
			this.SpinButtonClick(direction, SpinButtonTypes.NextOrPreviousItem);			
		}

		/// <summary>
		/// Called to determine if a given button can spin in the particular direction.
		/// </summary>
		/// <param name="direction">The direction of the button.</param>
		/// <returns>True if the button can spin in that direction.</returns>
		protected virtual bool CanSpin(ScrollButton direction)
		{
			return this.CanSpin(direction, SpinButtonTypes.NextOrPreviousItem);			
		}

		/// <summary>
		/// Called when one of the spin buttons is clicked.
		/// </summary>
		/// <param name="direction">Whether the button is a decrement or increment button.</param>
		/// <param name="buttonType">Specifies which button is clicked</param>
		protected virtual void SpinButtonClick(ScrollButton direction, SpinButtonTypes buttonType)
		{

		}
		
		/// <summary>
		/// Called to determine if a given button can spin in the particular direction.
		/// </summary>
		/// <param name="direction">The direction of the button.</param>
		/// <param name="buttonType">The type of the button.</param>
		/// <returns>True if the button can spin in that direction.</returns>
		protected virtual bool CanSpin(ScrollButton direction, SpinButtonTypes buttonType)
		{
			// The base class never restricts spinning; subclasses decide what limits apply.
			return true;
		}
		#endregion SpinButtonClick

		#region ButtonStyle

		/// <summary>
		/// Exposes the button style.
		/// </summary>
		protected internal virtual UIElementButtonStyle ButtonStyle
		{
			get
			{
                return Infragistics.Win.AppStyling.StyleUtilities.GetResolvedButtonStyle(this, UIElementButtonStyle.Default, UIElementButtonStyle.Button);
			}
		}

		#endregion //ButtonStyle

		#region DrawThemedSpinButton

		/// <summary>
		/// Called to draw the themed image for the specified <see cref="SpinScrollButtonUIElement"/>.
		/// </summary>
		/// <param name="drawParams">The <see cref="UIElementDrawParams"/> instance to modify and use when performing the requested drawing.</param>		
		/// <returns>True if the method handled the drawing of the spin button</returns>
		protected internal virtual bool DrawThemedSpinButton(ref UIElementDrawParams drawParams)
		{
			return this.DrawSpinButton(ref drawParams, true);
		}

        /// <summary>
        /// Called after all UIAdornments have been drawn and allows the element to draw over the adorns.
        /// </summary>
        /// <param name="drawParams">The <see cref="UIElementDrawParams"/> instance to modify and use when performing the requested drawing.</param>		
        /// <returns>True if the method handled the drawing of the spin button</returns>
        protected internal virtual bool DrawSpinButtonForeground(ref UIElementDrawParams drawParams)
        {
            return this.DrawSpinButton(ref drawParams, false);
        }

		private bool DrawSpinButton(ref UIElementDrawParams drawParams, bool themed)
		{
            SpinScrollButtonUIElement element = drawParams.Element as SpinScrollButtonUIElement;

			if (element is null)
				return false;
						
            UIElementButtonState buttonState = element.ButtonState;
            Size imageOffsetFromButtonState = DrawCache.GetButtonImageOffset(buttonState, this.ButtonStyle, element.ButtonType);
						
			Point offset = new Point(imageOffsetFromButtonState.Width, imageOffsetFromButtonState.Height);

			Rectangle imageRect = Rectangle.Empty;

			// Each arrow glyph is an 11x11 cell in one image strip. Item uses cell 0 (x 0), page
			// uses cell 1 (x 11), first/last uses cell 2 (x 22). The themed variants sit 33 pixels
			// further along, for example a themed page arrow starts at x 44.
			switch (element.SpinButtonType)
			{
				case SpinButtonTypes.FirstOrLast:
					imageRect = new Rectangle(22, 0, 11, 11);
					break;
				case SpinButtonTypes.NextOrPreviousItem:
					imageRect = new Rectangle(0, 0, 11, 11);
					break;
				case SpinButtonTypes.NextOrPreviousPage:
					imageRect = new Rectangle(11, 0, 11, 11);
					break;
			}

			if (themed)
				imageRect.X += 33;
			

            float rotateAmount = 0;

			// The strip's glyphs point left, so Left needs no rotation. Down turns 270, Right
			// turns 180, Up turns 90.
			switch (element.Direction)
			{
				case ScrollButton.Down:
					rotateAmount = 270;
					break;
				case ScrollButton.Right:
					rotateAmount = 180;
					break;
				case ScrollButton.Up:
					rotateAmount = 90;
					break;
			}

			// In right-to-left layout only the horizontal arrows are mirrored by swapping 0 and
			// 180; vertical arrows keep their rotation.
			if (drawParams.RightToLeft)
			{
				if (rotateAmount == 0)
				{
					rotateAmount = 180;
				}
				else if (rotateAmount == 180)
				{
					rotateAmount = 0;
				}
			}

            // Magenta in the strip becomes transparent, and black and lime become the enabled or
            // disabled glyph colour.
            System.Drawing.Imaging.ImageAttributes imageAttributes = new System.Drawing.Imaging.ImageAttributes();

            System.Drawing.Imaging.ColorMap colorMap1 = new System.Drawing.Imaging.ColorMap();
            colorMap1.OldColor = Color.Magenta;
            colorMap1.NewColor = Color.Transparent;       

            Color replaceColor = this.GetReplacementColor(ref drawParams, element.Enabled);

            System.Drawing.Imaging.ColorMap colorMap2 = new System.Drawing.Imaging.ColorMap();
            colorMap2.OldColor = Color.Black;
            colorMap2.NewColor = replaceColor;

            System.Drawing.Imaging.ColorMap colorMap3 = new System.Drawing.Imaging.ColorMap();
            colorMap3.OldColor = Color.Lime;
            colorMap3.NewColor = replaceColor;

            imageAttributes.SetRemapTable(new System.Drawing.Imaging.ColorMap[] { colorMap2, colorMap1, colorMap3 });


            // Get the rectangle where the actual image will be drawn.
            Rectangle elementRect = element.Rect;
						
						Rectangle destRect = imageRect;

			// bail if the image is too big
			if (destRect.Width > elementRect.Height)
				return false;

			// bail if the image is too big
			if (destRect.Width > elementRect.Width)
				return false;
			
			
			// The themed scroll thumb is drawn before the glyph so that the glyph lands on top of
			// it. If the theme cannot draw, false lets the caller fall back.
			if (themed)
			{						
				// get the scroller drawn first since we will be applying the offset that wa supplied later
				ScrollButton direction = element.Direction;
				var orientation = direction == ScrollButton.Left || direction == ScrollButton.Right ? System.Windows.Forms.Orientation.Horizontal : System.Windows.Forms.Orientation.Vertical;

				if (!XPThemes.ScrollBar.DrawScrollThumb(orientation, ref drawParams, elementRect, drawParams.InvalidRect, buttonState))																
					return false;
			}

			
			// align the rect within its container
			DrawUtility.AdjustHAlign(HAlign.Center, ref destRect, elementRect);
			DrawUtility.AdjustVAlign(VAlign.Middle, ref destRect, elementRect);			

			// The pressed or hot offset from the draw cache is applied after centring, so the
			// glyph shifts with the button state.
			if (!offset.IsEmpty)
				destRect.Offset(offset);


            GraphicsTransform transform = null;

            try
            {
                Image image = drawParams.AppearanceData.Image as Image;

                // An image from the appearance replaces the built-in glyph and is drawn without
                // rotation.
                if (image != null)
                {
                    drawParams.DrawImage(image, destRect, true, imageAttributes, true);
                    return true;
                }

                PointF centerParam;

                // A 180 degree turn pivots at the exact centre in floats, so the flipped glyph
                // stays on the same pixels. Other angles use integer halves; for example width 11
                // gives an offset of 5, not 5.5.
                if (rotateAmount == 180)
                    centerParam = new PointF(destRect.Left + destRect.Width / 2f, destRect.Top + destRect.Height / 2f);
                else
                    centerParam = new PointF(destRect.Left + destRect.Width / 2, destRect.Top + destRect.Height / 2);

                if (rotateAmount != 0)
                {
                    drawParams.AdjustForDrawing(ref centerParam);

                    transform = GraphicsTransform.CacheGraphicsTransform(drawParams.Graphics);

                    GraphicsTransform.RotateGraphicsAt(drawParams.Graphics, rotateAmount, centerParam);
                }

                Image img = drawParams.draw.GetImageResource("Infragistics.Win.Tabs.ButtonsImages.bmp", typeof(SpinButtonUIElement));

                if (img != null)
                {
                    // The cell is copied into its own 11x11 bitmap first, so the colour remap and
                    // half-pixel offset apply only to this glyph and not to the whole strip.
                    using (Bitmap b = new Bitmap(img, imageRect.Size))
                    {
                        using (Graphics g = Graphics.FromImage(b))
                        {
                            g.DrawImage(img, new Rectangle(Point.Empty, destRect.Size), imageRect, GraphicsUnit.Pixel);
                        }

                        var oldPixelOffsetMode = drawParams.Graphics.PixelOffsetMode;
                        try
                        {
                            // Half pixel offset keeps the small glyph's edges aligned with the
                            // pixel grid. The previous mode is restored in finally so that later
                            // drawing on the shared Graphics is not affected.
                            drawParams.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
                            drawParams.DrawImage(b, destRect, new Rectangle(Point.Empty, imageRect.Size), imageAttributes);
                        }
                        finally
                        {
                            drawParams.Graphics.PixelOffsetMode = oldPixelOffsetMode;
                        }
                    }
                }
            }
            finally
            {
                // The rotation is undone and the attributes are disposed on every exit, including
                // the early return after an appearance image has been drawn.
                if (transform != null )
                    transform.Dispose();

                if (imageAttributes != null)
                    imageAttributes.Dispose();
            }
                    			
			return true;
		}
		#endregion DrawThemedSpinButton

		#region ContainedElement
		/// <summary>
		/// Returns an element that is managed by this element and sized/positioned with the buttons.
		/// </summary>
		protected virtual UIElement ContainedElement
		{
			get { return null; }
		}
        #endregion //ContainedElement	
    
		#region GetContainedElementExtent
		/// <summary>
		/// Return the total amount of extra space that should be allocated to the contained element.
		/// </summary>
		/// <param name="buttonCount">Total number of buttons</param>
		/// <param name="totalExtent">Total width or height available</param>
		/// <returns>The extent allocated to the contained element.</returns>
		protected virtual int GetContainedElementExtent(int buttonCount, int totalExtent)
		{
			return 0;
		}
        #endregion // GetContainedElementExtent

		#region OrientationResolved
		internal System.Windows.Forms.Orientation OrientationResolved
		{
			get 
			{ 
				// Forcing horizontal layout needs both the flag and enabled touch metrics.
				if (this.AlwaysDrawHorizontalInTouchMode && this.AreTouchMetricsEnabled)
					return System.Windows.Forms.Orientation.Horizontal;
				else
					return this.Orientation;
			}
		}
		#endregion OrientationResolved

		#region AlwaysDrawHorizontalInTouchMode
		/// <summary>
		/// Gets and sets whether the buttons are always arranged horizontally when touch metrics are enabled.
		/// </summary>
		protected internal bool AlwaysDrawHorizontalInTouchMode
		{
			get { return this.alwaysDrawHorizontalInTouchMode; }
			set { this.alwaysDrawHorizontalInTouchMode = value; }
		}
		#endregion AlwaysDrawHorizontalInTouchMode

		#region IsMouseOver
		internal bool IsMouseOver
		{
			get
			{
				ControlUIElementBase controlElement = this.ControlElement;

				if (controlElement != null )
				{
					System.Drawing.Point mousePos = controlElement.CurrentMousePosition;

					return this.Contains(mousePos);
				}

				return false;
			}
		}
		#endregion //IsMouseOver

		#region InitializeAccelerationSettings
		internal void InitializeAccelerationSettings(int acceleratedInterval, int accelerationThreshold, bool accelerationEnabled)
		{
			this.acceleratedInterval= acceleratedInterval;
			this.accelerationThreshold= accelerationThreshold;
			this.accelerationEnabled = accelerationEnabled;
			
			foreach ( UIElement elem in this.ChildElements )
			{
				SpinScrollButtonUIElement btn = elem as SpinScrollButtonUIElement;

				if (btn != null )
					this.InitializeAccelerationSettings(btn);
			}
		}

		private void InitializeAccelerationSettings(SpinScrollButtonUIElement spinButton)
		{
			spinButton.AcceleratedInterval = this.acceleratedInterval;
			spinButton.AccelerationThreshold = this.accelerationThreshold;
			spinButton.AccelerationEnabled = this.accelerationEnabled;
		}
		#endregion InitializeAccelerationSettings	

		#region InitializeSpinSettings
		internal void InitializeSpinSettings(int initialDelay, int autoRepeatDelay)
		{
			bool resetButtons = false;

			// Buttons are rebuilt only when a delay has actually changed, which avoids needless
			// re-initialization.
			if (this.initialDelay != initialDelay)
			{
				this.initialDelay = initialDelay;
				resetButtons = true;
			}

			if (this.autoRepeatDelay != autoRepeatDelay)
			{
				this.autoRepeatDelay = autoRepeatDelay;
				resetButtons = true;
			}

			if (resetButtons)
				this.ResetSpinButtons();
		}
		#endregion InitializeSpinSettings	
	
		#region InitializeSpinButtonSettings
		/// <summary>
		/// Initializes spin button timing and acceleration settings.
		/// </summary>
		/// <param name="initialDelay">The delay before a held button starts repeating.</param>
		/// <param name="autoRepeatDelay">The delay between repeated clicks while a button is held down.</param>
		/// <param name="acceleratedInterval">The interval used once acceleration has started.</param>
		/// <param name="accelerationThreshold">The number of repeats before acceleration starts.</param>
		/// <param name="accelerationEnabled">Whether acceleration is enabled.</param>
		public void InitializeSpinButtonSettings(int initialDelay, int autoRepeatDelay, int acceleratedInterval, int accelerationThreshold, bool accelerationEnabled)
		{
			// Acceleration is applied first, straight onto the current children, and any rebuild
			// that follows copies those same values again.
			this.InitializeAccelerationSettings(acceleratedInterval, accelerationThreshold, accelerationEnabled);
			this.InitializeSpinSettings(initialDelay, autoRepeatDelay);
		}
		#endregion InitializeSpinButtonSettings		

		#region RightToLeft
		/// <summary>
		/// Returns the right to left setting of the element.
		/// </summary>
		public override RightToLeft RightToLeft
		{
			get 
			{
				return base.RightToLeft;
			}
		}
		#endregion // RightToLeft
	
		#region ResolveSpinScrollButtonAppearance
		/// <summary>
		/// Called to permit deriving classes to customize the appearance of their child buttons before that appearance is resolved against the default button appearance.
		/// </summary>
		/// <param name="appearanceData">The appearance being resolved.</param>
		/// <param name="requestedProps">The appearance properties being requested.</param>
		/// <param name="childElement">The child button whose appearance is resolved.</param>
		/// <returns><b>True</b> if derived classes handled the initialization of the appearance; otherwise <b>false</b> to permit default initialization to occur.</returns>
		protected internal virtual bool ResolveSpinScrollButtonAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps, SpinScrollButtonUIElement childElement)
		{
			return false;
		}
		#endregion //ResolveSpinScrollButtonAppearance

		#region TryGetChildElementsMouseActive
		/// <summary>
		/// Called to get whether the mouse is over a spin scroll button element
		/// </summary>
		/// <param name="isMouseActive">Returns whether the mouse is active over a child spin button element</param>
		/// <returns>True if mouse active is reliably determined, otherwise calling method needs to fall back to a generic resolution</returns>
		protected internal virtual bool TryGetChildElementsMouseActive(out bool isMouseActive)
		{
			isMouseActive = false;
			return false;
		}
		#endregion //TryGetChildElementsMouseActive

		#region GetReplacementColor

		/// <summary>
		/// Called when a spin button needs to draw part of its foreground using a replacement color (usually to indicate disabled or mouseover state)
		/// </summary>
		/// <param name="drawParams">The draw params used for drawing.</param>
		/// <param name="enabled">Whether the button is enabled</param>
		/// <returns>The replacement color.</returns>
		protected virtual Color GetReplacementColor(ref UIElementDrawParams drawParams, bool enabled)
		{
			if (!enabled)
				return SystemColors.GrayText;

			return SystemColors.ControlText;
		}

		#endregion //GetReplacementColor

		#region GetRoleInfoMatrix

		/// <summary>
		/// Called to get the info about the specific roles to apply to each 
		/// spin button based on its <see cref="SpinButtonTypes"/>
		/// </summary>
		/// <returns>An array that contains the information used to determined the roles for each spin button.</returns>
		protected internal virtual object[] GetRoleInfoMatrix()
		{
			return null;
			}

		#endregion //GetRoleInfoMatrix		

        #endregion // Base Class Overrides
    }
}
