using System.Drawing;
using Win32 = Infragistics.Win.XPThemes.NativeWindowMethods;
using System.Windows.Forms;


using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Provides properties and methods for drawing a themed spin buttons.
    /// </summary>
	public class ThemedSpinButton : ThemeItemBase
	{
		/// <summary>
		/// Initializes a new ThemedSpinButton.
		/// </summary>
		internal ThemedSpinButton()
            : base(@"SPIN")
        {
		}

		/// <summary>
		/// Draws a spin button.
		/// </summary>
		/// <param name="direction">the spin button direction</param>
		/// <param name="drawParams">UIElementDrawParams structure to use for drawing attributes.</param>
		/// <param name="rect">Bounding rectangle.</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		/// <param name="buttonState"><see cref="System.Windows.Forms.ButtonState"/> of the spin button.</param>
		public bool DrawSpinButton(ScrollButton direction, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, System.Windows.Forms.ButtonState buttonState)
		{
			UIElementButtonState state = XPThemes.ElementButtonStateFromButtonState(buttonState);
			return this.DrawSpinButton(direction, ref drawParams, rect, clipRect, state);
		}

		/// <summary>
		/// Draws a spin button.
		/// </summary>
		/// <param name="direction">the spin button direction</param>
		/// <param name="drawParams">UIElementDrawParams structure to use for drawing attributes.</param>
		/// <param name="rect">Bounding rectangle.</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		/// <param name="buttonState"><see cref="UIElementButtonState"/> of the spin button.</param>
		public bool DrawSpinButton(ScrollButton direction, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, UIElementButtonState buttonState)
		{
			int partId = 0;
			switch (direction)
			{
				// For horizontal spin buttons, Left maps to the "down" part and Right maps to the
				// "up" part. Any other direction keeps part 0.
				case ScrollButton.Left : partId = (int)Win32.SPINPARTS.SPNP_DOWNHORZ;   break;
				case ScrollButton.Right: partId = (int)Win32.SPINPARTS.SPNP_UPHORZ;     break;
				case ScrollButton.Up   : partId = (int)Win32.SPINPARTS.SPNP_UP;         break;
				case ScrollButton.Down : partId = (int)Win32.SPINPARTS.SPNP_DOWN;       break;
			}

			int stateId = 0;
			if ((buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive)
				stateId = (int)Win32.SPINSTATES.UPS_DISABLED;
			else if ((buttonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
				stateId = (int)Win32.SPINSTATES.UPS_PRESSED;
			else if ((buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
				stateId = (int)Win32.SPINSTATES.UPS_HOT;
			else
				stateId = (int)Win32.SPINSTATES.UPS_NORMAL;

			return this.DrawThemeBackground(ref drawParams, partId, stateId, rect, clipRect);
		}

	}
}
