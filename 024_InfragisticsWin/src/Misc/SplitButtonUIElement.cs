using System.Drawing;

namespace Infragistics.Win.Misc
{
	#region SplitButtonUIElement

	/// <summary>
	/// The main part of an <see cref="UltraDropDownButton"/>: it shows the button's text and image.
	/// A click raises the button's Click, or drops the popup down when the button has no separate
	/// drop down part.
	/// </summary>
	public class SplitButtonUIElement : ImageAndTextButtonUIElement
	{
		/// <summary>
		/// Initializes a new <see cref="SplitButtonUIElement"/>.
		/// </summary>
		public SplitButtonUIElement(DropDownButtonControlUIElement parent) : base(parent)
		{
		}

		internal UltraDropDownButton Button
		{
			get { return this.Control as UltraDropDownButton; }
		}

		/// <summary>
		/// The element's state as the drop down button shows it: pressed while the popup of a
		/// button without a separate drop down part is open.
		/// </summary>
		public override UIElementButtonState ButtonState
		{
			get
			{
				DropDownButtonControlUIElement parent = this.Parent as DropDownButtonControlUIElement;
				return parent != null ? parent.GetPrimaryButtonState(base.ButtonState) : base.ButtonState;
			}
			set { base.ButtonState = value; }
		}

		/// <summary>
		/// Lets the drop down part repaint with this part's state.
		/// </summary>
		protected override void OnButtonStateChange()
		{
			base.OnButtonStateChange();

			DropDownButtonControlUIElement parent = this.Parent as DropDownButtonControlUIElement;
			if (parent != null)
				parent.NotifyButtonStateChanged(this);
		}

		/// <summary>
		/// Takes the appearance the button resolves for the element's current state.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraDropDownButton button = this.Button;
			if (button != null)
				button.ResolveAppearance(this.ButtonState, ref appearance, ref requestedProps);

			base.InitAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Takes the button's style, text, image and alignments before the image and text are placed.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraDropDownButton button = this.Button;
			if (button != null)
			{
				this.Style = button.ButtonStyleResolved;
				this.Text = button.Text;
				this.HotkeyPrefix = button.HotkeyStyle;
				this.WrapText = button.WrapText;
				this.MultiLine = true;
				this.UseTextPlacement = false;
				this.Padding = button.Padding;

				AppearanceData appData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.Image | AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign
					| AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;
				this.InitAppearance(ref appData, ref flags);

				this.ImageHAlign = appData.ImageHAlign;
				this.ImageVAlign = appData.ImageVAlign;
				this.TextHAlign = appData.TextHAlign;
				this.TextVAlign = appData.TextVAlign;
				this.Image = appData.Image as Image ?? appData.GetImage(button.ImageList);
				this.ScaledImageSize = button.GetImageSize(ref appData);
				this.ScaleImage = ScaleImage.UpOrDown;
			}

			base.PositionChildElements();
		}

		/// <summary>
		/// Raises the button's Click, or drops the popup down for a drop-down-only button.
		/// </summary>
		protected override bool ButtonClick()
		{
			UltraDropDownButton button = this.Button;
			if (button == null)
				return false;

			if (button.HasSplitDropDownButton)
				button.InvokeClick();
			else
				button.DropDown();

			return true;
		}

		/// <summary>
		/// Clears the pressed state, for example when the space key is released.
		/// </summary>
		public void Reset()
		{
			this.ResetButtonState();
			this.Invalidate();
		}

		/// <summary>
		/// The accessible object of the main part of the drop down button.
		/// </summary>
		public class SplitButtonUIElementAccessibleObject : ButtonElementAccessibleObject
		{
			/// <summary>
			/// Creates the accessible object of the element.
			/// </summary>
			public SplitButtonUIElementAccessibleObject(SplitButtonUIElement element) : base(element)
			{
			}
		}
	}

	#endregion // SplitButtonUIElement

	#region SplitButtonDropDownUIElement

	/// <summary>
	/// The arrow part of an <see cref="UltraDropDownButton"/> in the split button style: pressing
	/// it drops the button's popup down.
	/// </summary>
	public class SplitButtonDropDownUIElement : Infragistics.Win.DropDownButtonUIElement
	{
		/// <summary>
		/// Initializes a new <see cref="SplitButtonDropDownUIElement"/>.
		/// </summary>
		public SplitButtonDropDownUIElement(DropDownButtonControlUIElement parent) : base(parent)
		{
			this.ElementClick += new UIElementEventHandler(this.OnElementClick);
		}

		internal UltraDropDownButton Button
		{
			get { return this.Control as UltraDropDownButton; }
		}

		/// <summary>
		/// The element's state as the drop down button shows it: pressed while the popup is open.
		/// </summary>
		public override UIElementButtonState ButtonState
		{
			get
			{
				DropDownButtonControlUIElement parent = this.Parent as DropDownButtonControlUIElement;
				return parent != null ? parent.GetDropDownButtonState(base.ButtonState) : base.ButtonState;
			}
			set { base.ButtonState = value; }
		}

		/// <summary>
		/// The button style of the drop down button.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				UltraDropDownButton button = this.Button;
				return button != null ? button.ButtonStyleResolved : base.ButtonStyle;
			}
		}

		/// <summary>
		/// Lets the main part repaint with this part's state.
		/// </summary>
		protected override void OnButtonStateChange()
		{
			base.OnButtonStateChange();

			DropDownButtonControlUIElement parent = this.Parent as DropDownButtonControlUIElement;
			if (parent != null)
				parent.NotifyButtonStateChanged(this);
		}

		/// <summary>
		/// Takes the appearance the button resolves for the element's current state.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraDropDownButton button = this.Button;
			if (button != null)
				button.ResolveAppearance(this.ButtonState, ref appearance, ref requestedProps);

			base.InitAppearance(ref appearance, ref requestedProps);
		}

		private void OnElementClick(object sender, UIElementEventArgs e)
		{
			UltraDropDownButton button = this.Button;
			if (button != null && !button.IsDroppedDown)
				button.DropDown();
		}

		/// <summary>
		/// The accessible object of the arrow part of the drop down button.
		/// </summary>
		public class SplitButtonDropDownUIElementAccessibleObject : ButtonElementAccessibleObject
		{
			/// <summary>
			/// Creates the accessible object of the element.
			/// </summary>
			public SplitButtonDropDownUIElementAccessibleObject(SplitButtonDropDownUIElement element) : base(element)
			{
			}
		}
	}

	#endregion // SplitButtonDropDownUIElement
}
