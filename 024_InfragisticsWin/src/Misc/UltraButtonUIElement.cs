using System.Drawing;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// The button drawn by an <see cref="UltraButton"/>: it shows the button's text and image,
	/// tracks the pressed and hot-tracked states, and raises the button's Click when clicked.
	/// </summary>
	public class UltraButtonUIElement : ImageAndTextButtonUIElement
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraButtonUIElement"/>.
		/// </summary>
		public UltraButtonUIElement(UltraButtonControlUIElement parent) : base(parent)
		{
		}

		#endregion // Constructor

		#region Button

		/// <summary>
		/// Returns the button the element belongs to.
		/// </summary>
		public UltraButton Button
		{
			get { return this.Control as UltraButton; }
		}

		#endregion // Button

		#region InitAppearance

		/// <summary>
		/// Takes the appearance the button resolves for the element's current state.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraButton button = this.Button;
			if (button != null)
				button.ResolveAppearance(this.ButtonState, ref appearance, ref requestedProps);

			base.InitAppearance(ref appearance, ref requestedProps);
		}

		#endregion // InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Takes the button's style, text, image and alignments before the image and text are placed.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraButton button = this.Button;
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

		#endregion // PositionChildElements

		#region ButtonClick

		/// <summary>
		/// Raises the button's Click event.
		/// </summary>
		protected override bool ButtonClick()
		{
			UltraButton button = this.Button;
			if (button == null)
				return false;

			button.InvokeClick();
			return true;
		}

		#endregion // ButtonClick

		#region Reset

		/// <summary>
		/// Clears the pressed state, for example when the button loses focus or the space key is released.
		/// </summary>
		public void Reset()
		{
			this.ResetButtonState();
			this.Invalidate();
		}

		#endregion // Reset
	}
}
