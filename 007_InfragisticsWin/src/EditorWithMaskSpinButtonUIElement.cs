using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	/// <summary>
	/// SpinButton element (up/down spinner buttons) for EditorWithMask.
	/// </summary>
	internal class EditorWithMaskSpinButtonUIElement : UIElement
	{
		/// <summary>
		/// Button for spinning the value incrementally up.
		/// </summary>
		private EditorWithMaskSpinScrollButtonUIElement buttonInc;

		/// <summary>
		/// Button for spinning the value incrementally down.
		/// </summary>
		private EditorWithMaskSpinScrollButtonUIElement buttonDec;

		/// <summary>
		/// Reusable element event handler delegate.
		/// </summary>
		private UIElementEventHandler uiElementEventHandler;

		/// <summary>
		/// Time in milliseconds between each auto refresh.
		/// </summary>
		private int autoRepeatDelay;

		/// <summary>
		/// The amount of time in milliseconds to wait before repeat events start to occur.
		/// </summary>
		private int initialDelay;

		/// <summary>
		/// The role for this element.
		/// </summary>
		private UIRoleCache roleCache;
		/// <summary>
		/// Copied onto each button when the buttons are built, so a later change has to go through
		/// InitializeAccelerationSettings to take effect. These defaults match the constructor's
		/// optional arguments.
		/// </summary>
		private bool accelerationEnabled;
		private int accelerationThreshold = 5;
		private int acceleratedInterval = 1;

		/// <summary>
		/// Creates a new instance of the <see cref="EditorWithMaskSpinButtonUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="accelerationEnabled">(optional)</param>
		/// <param name="accelerationThreshold">(optional)</param>
		/// <param name="acceleratedInterval">(optional)</param>
		internal EditorWithMaskSpinButtonUIElement(UIElement parent, bool accelerationEnabled = false, int accelerationThreshold = 5, int acceleratedInterval = 1)
			: base(parent)
		{
			// Set before InitializeAccelerationSettings so the two delays compare equal there, and
			// only the acceleration arguments can trigger a rebuild.
			this.initialDelay = 750;
			this.autoRepeatDelay = 150;

			this.InitializeAccelerationSettings(this.initialDelay, this.autoRepeatDelay, accelerationEnabled, accelerationThreshold, acceleratedInterval);

			// Always builds the buttons, because InitializeAccelerationSettings rebuilds only when
			// an acceleration argument differs from its field default.
			this.ResetSpinButtons();
		}

		/// <summary>
		/// Resets the spin buttons, in case up/down styling changed.
		/// </summary>
		internal void ResetSpinButtons()
		{
			// Unhook and dispose the old buttons before replacing them, so clicks on a discarded
			// button no longer reach OnElementClick.
			if (null != this.buttonDec)
			{
				this.buttonDec.ElementClick -= this.ElementClickHandler;
				this.buttonDec.Dispose();
			}

			if (null != this.buttonInc)
			{
				this.buttonInc.ElementClick -= this.ElementClickHandler;
				this.buttonInc.Dispose();
			}

			// The constructor takes the repeat delay before the initial delay, which is the
			// reverse of the order this class's fields are set in.
			this.buttonInc = new EditorWithMaskSpinScrollButtonUIElement(this, System.Windows.Forms.ScrollButton.Up, this.autoRepeatDelay, this.initialDelay);
			this.buttonDec = new EditorWithMaskSpinScrollButtonUIElement(this, System.Windows.Forms.ScrollButton.Down, this.autoRepeatDelay, this.initialDelay);

			this.buttonInc.AcceleratedInterval = this.acceleratedInterval;
			this.buttonInc.AccelerationThreshold = this.accelerationThreshold;
			this.buttonInc.AccelerationEnabled = this.accelerationEnabled;
			this.buttonDec.AcceleratedInterval = this.acceleratedInterval;
			this.buttonDec.AccelerationThreshold = this.accelerationThreshold;
			this.buttonDec.AccelerationEnabled = this.accelerationEnabled;


			// New buttons start with an enabled state that matches the editor's current value.
			this.buttonInc.Enabled = this.CanSpin(this.buttonInc.Direction);
			this.buttonDec.Enabled = this.CanSpin(this.buttonDec.Direction);

			// Both buttons share the one cached handler, which is the same instance removed above.
			this.buttonInc.ElementClick += this.ElementClickHandler;
			this.buttonDec.ElementClick += this.ElementClickHandler;
		}

		/// <summary>
		/// The embeddable element this element is associated with.
		/// </summary>
		internal EditorWithMaskEmbeddableUIElement MaskedEditEmbeddableElement
		{
			// Returns null when this element is not under a masked-edit embeddable element, and
			// every caller checks for that.
			get { return (EditorWithMaskEmbeddableUIElement)this.GetAncestor(typeof(EditorWithMaskEmbeddableUIElement)); }
		}

		/// <summary>
		/// Right counts as increasing, like Up. Without an ancestor the buttons are disabled.
		/// Without EditInfo they follow only the owner's enabled state.
		/// </summary>
		internal bool CanSpin(System.Windows.Forms.ScrollButton direction)
		{
			EditorWithMaskEmbeddableUIElement uie = this.MaskedEditEmbeddableElement;

			if (null != uie)
			{
				UltraWinMaskedEdit.EditInfo editInfo = uie.EditInfo;

				if (null != editInfo)
				{
					bool isIncreasing = (direction == System.Windows.Forms.ScrollButton.Up) ||
						(direction == System.Windows.Forms.ScrollButton.Right);

					return editInfo.CanSpin(isIncreasing);
				}
				else
				{
					if ( false == uie.Owner.IsEnabled(uie.OwnerContext) )
						return false;

					return true;
				}
			}
			else
				return false;
		}

		/// <summary>
		/// Gets the style in which the spin buttons should be drawn.
		/// </summary>
		internal UIElementButtonStyle ButtonStyle
		{
			// Standard display uses the owner's style and falls back to the resolved app style.
			// The listed Office-like display styles are borderless. Any other display style keeps
			// Button.
			get
			{
				EditorWithMaskEmbeddableUIElement maskedEdit = this.MaskedEditEmbeddableElement;

				if (null == maskedEdit)
					return UIElementButtonStyle.Button;

				EmbeddableEditorBase editor = maskedEdit.Editor;
				EmbeddableEditorOwnerBase owner = maskedEdit.Owner;
				object context = maskedEdit.OwnerContext;
				UIElementButtonStyle style = UIElementButtonStyle.Button;

				if (null != editor && null != owner)
				{
					EmbeddableElementDisplayStyle displayStyle = maskedEdit.DisplayStyle;

					style = UIElementButtonStyle.Button;

					if (EmbeddableElementDisplayStyle.Standard == displayStyle)
					{
						if (false == owner.GetButtonStyle(context, out style))
							style = StyleUtilities.GetResolvedButtonStyle(this, UIElementButtonStyle.Default, UIElementButtonStyle.Button);
					}
					else if (EmbeddableElementDisplayStyle.Office2000 == displayStyle)
						style = UIElementButtonStyle.Borderless;
					else if ((EmbeddableElementDisplayStyle.OfficeXP == displayStyle) ||
						(EmbeddableElementDisplayStyle.Office2003 == displayStyle) ||
						(EmbeddableElementDisplayStyle.VisualStudio2005 == displayStyle) ||
						(EmbeddableElementDisplayStyle.Office2007 == displayStyle) ||
						(EmbeddableElementDisplayStyle.WindowsVista == displayStyle) ||
						(EmbeddableElementDisplayStyle.ScenicRibbon == displayStyle) ||
						(EmbeddableElementDisplayStyle.Office2010 == displayStyle) ||
						(EmbeddableElementDisplayStyle.Office2013 == displayStyle))
						style = UIElementButtonStyle.Borderless;
				}

				return style;
			}
		}

		/// <summary>
		/// Gets the <see cref="UIElementBorderStyle"/> for this element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.None; }
		}

		/// <summary>
		/// Indicates if one or more of the buttons are hot tracked.
		/// </summary>
		internal bool IsHotTracked
		{
			get
			{
				if (null != this.buttonDec &&
					this.buttonDec.IsMouseOver)
					return true;

				if (null != this.buttonInc &&
					this.buttonInc.IsMouseOver)
					return true;

				return false;
			}
		}

		/// <summary>
		/// Sizes and positions the child elements.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method provides the element with an opportunity to position its chil elements when it gets egt for sizing and positioning. The base class implementation will take each child element and position it one after another vertically starting from the element's top.</p>
		/// </remarks>
		protected override void PositionChildElements()
		{
			// The list is cleared and the two buttons are re-added at the end, so the children are
			// always exactly these buttons, up first.
			this.ChildElements.Clear();

			System.Drawing.Rectangle rect = this.RectInsideBorders;

			UIElementButtonStyle buttonStyle = this.ButtonStyle;

			EditorWithMaskEmbeddableUIElement maskedEditEmbeddable =
				this.Parent as EditorWithMaskEmbeddableUIElement;

			bool specialBorderAdjustment = false;

			if (null != maskedEditEmbeddable)
			{
				// With flat buttons inside a solid, dashed or dotted border, the buttons move 1 px
				// horizontally and grow 1 px above and below. The down button then also gets the
				// one-pixel gap that borderless buttons get.
				if (buttonStyle == UIElementButtonStyle.Flat)
				{
					UIElementBorderStyle borderStyle = maskedEditEmbeddable.BorderStyle;

					if (borderStyle == UIElementBorderStyle.Solid ||
						borderStyle == UIElementBorderStyle.Dashed ||
						borderStyle == UIElementBorderStyle.Dotted)
					{
						if (SpinButtonDisplayStyle.OnLeft == maskedEditEmbeddable.MaskedEdit.SpinButtonDisplayStyle)
							rect.X -= 1;
						else
							rect.X += 1;

						rect.Y -= 1;
						rect.Height += 2;

						specialBorderAdjustment = true;
					}
				}
			}

			// Touch layout puts the buttons side by side, up on the left. Width 21 gives halfWidth
			// 10: the up button is 10 wide and the down button starts at X + 10 (X + 11 with the
			// gap) and is 11 wide (10 with the gap).
			if (this.AreTouchMetricsEnabled)
			{
				int halfWidth = rect.Width / 2;
				this.buttonInc.Rect = new System.Drawing.Rectangle(rect.X, rect.Y, halfWidth, rect.Height);
				int left = rect.X + halfWidth;

				if (buttonStyle == UIElementButtonStyle.Borderless || specialBorderAdjustment)
					left++;

				// Max keeps the width from going negative when the rectangle is too narrow.
				rect.Width = System.Math.Max(0, rect.Right - left);
				rect.X = left;
				this.buttonDec.Rect = rect;
			}
			else
			{
				// Height 21 gives halfHeight 10. Office 2013 makes the up button 11 high, and the
				// down button still starts at Y + 10. Otherwise a borderless style starts the down
				// button at Y + 11, so it is 10 high.
				int halfHeight = rect.Height / 2;

				// scenic office 2013 requires an extra pixel added in its incremental button
				bool isOffice2013Editor = maskedEditEmbeddable != null && maskedEditEmbeddable.DisplayStyle == EmbeddableElementDisplayStyle.Office2013;
				int incHeight = isOffice2013Editor && halfHeight * 2 != rect.Height ? halfHeight + 1 : halfHeight;

				this.buttonInc.Rect = new System.Drawing.Rectangle(rect.X, rect.Y, rect.Width, incHeight);
				int top = rect.Y + halfHeight;

				if ((buttonStyle == UIElementButtonStyle.Borderless || specialBorderAdjustment) && !isOffice2013Editor)
					top++;

				rect.Height = System.Math.Max(0, rect.Bottom - top);
				rect.Y = top;
				this.buttonDec.Rect = rect;
			}

			// set enabled states
			this.buttonDec.Enabled = this.CanSpin(this.buttonDec.Direction);
			this.buttonInc.Enabled = this.CanSpin(this.buttonInc.Direction);

			// add the buttons back in
			this.ChildElements.Add(this.buttonInc);
			this.ChildElements.Add(this.buttonDec);
		}

		/// <summary>
		/// Event handler delegate.
		/// </summary>
		private UIElementEventHandler ElementClickHandler
		{
			// A single delegate instance is created lazily and reused for every subscription and
			// unsubscription.
			get
			{
				if (null == this.uiElementEventHandler)
					this.uiElementEventHandler = new UIElementEventHandler(this.OnElementClick);

				return this.uiElementEventHandler;
			}
		}

		/// <summary>
		/// Called when user clicks on the elements.
		/// </summary>
		private void OnElementClick(object sender, UIElementEventArgs e)
		{
			// Clicks from any element other than a spin button are ignored.
			EditorWithMaskSpinScrollButtonUIElement spinButton = e.Element as EditorWithMaskSpinScrollButtonUIElement;

			if (null == spinButton)
				return;

			this.SpinButtonClick(spinButton.Direction);

			// Spinning can bring the value to a limit, so both enabled states are refreshed after
			// each click.
			if (null != this.buttonDec)
				this.buttonDec.Enabled = this.CanSpin(this.buttonDec.Direction);
			if (null != this.buttonInc)
				this.buttonInc.Enabled = this.CanSpin(this.buttonInc.Direction);
		}

		/// <summary>
		/// Spins the value in response to a click on one of the spin buttons.
		/// </summary>
		/// <param name="direction">The scroll button that was clicked.</param>
		private void SpinButtonClick(System.Windows.Forms.ScrollButton direction)
		{
			EditorWithMaskEmbeddableUIElement maskedEdit = this.MaskedEditEmbeddableElement;
			if (null != maskedEdit)
			{
				UltraWinMaskedEdit.EditInfo editInfo = maskedEdit.EditInfo;

				if (null != editInfo)
				{
					bool isIncreasing =
						(direction == System.Windows.Forms.ScrollButton.Up) ||
						(direction == System.Windows.Forms.ScrollButton.Right);

					// The spin is reported as coming from the mouse, not from a key.
					bool spinFromKey = false;
					editInfo.Spin(isIncreasing, spinFromKey,true);
				}
			}
		}

		/// <summary>
		/// Gets the role of the element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				// The role is created on the first request and then reused.
				if (this.roleCache.IsEmpty)
					this.roleCache = new UIRoleCache(this, "SpinButton");

				return this.roleCache.Role;
			}
		}

		/// <summary>
		/// Buttons copy these settings only when they are created, so they are rebuilt only if at
		/// least one value actually changed.
		/// </summary>
		internal void InitializeAccelerationSettings(int initialDelay, int autoRepeatDelay, bool accelerationEnabled, int accelerationThreshold, int acceleratedInterval)
		{
			bool forceRefresh = false;

			if (this.initialDelay != initialDelay)
			{
				this.initialDelay = initialDelay;
				forceRefresh = true;
			}

			if (this.autoRepeatDelay != autoRepeatDelay)
			{
				this.autoRepeatDelay = autoRepeatDelay;
				forceRefresh = true;
			}

			if (this.accelerationEnabled != accelerationEnabled)
			{
				this.accelerationEnabled = accelerationEnabled;
				forceRefresh = true;
			}

			if (this.accelerationThreshold != accelerationThreshold)
			{
				this.accelerationThreshold = accelerationThreshold;
				forceRefresh = true;
			}

			if (this.acceleratedInterval != acceleratedInterval)
			{
				this.acceleratedInterval = acceleratedInterval;
				forceRefresh = true;
			}

			if (forceRefresh)
				this.ResetSpinButtons();
		}
	}
}
