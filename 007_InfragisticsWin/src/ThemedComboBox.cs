using System.Drawing;

using Infragistics.Shared;
using Win32 = Infragistics.Win.XPThemes.NativeWindowMethods;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Provides properties and methods for drawing a themed ComboBox.
    /// </summary>
	public class ThemedComboBox : ThemeItemBase
	{
		/// <summary>
		/// Initializes a ThemedComboBox
		/// </summary>
		internal ThemedComboBox()
            : base(@"COMBOBOX")
        {
		}
		/// <summary>
		/// Draws a combo drop down button.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams structure to use for drawing attributes.</param>
		/// <param name="rect">Bounding rectangle.</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		/// <param name="buttonState"><see cref="System.Windows.Forms.ButtonState"/> of the combo button.</param>
		public bool DrawComboButton(ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, System.Windows.Forms.ButtonState buttonState)
		{
			UIElementButtonState elementState = XPThemes.ElementButtonStateFromButtonState(buttonState);
			return this.DrawComboButton(ref drawParams, rect, clipRect, elementState);
		}
		
		/// <summary>
		/// Draws a combo drop down button.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams structure to use for drawing attributes.</param>
		/// <param name="rect">Bounding rectangle.</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		/// <param name="buttonState"><see cref="UIElementButtonState"/> of the combo button.</param>
		public bool DrawComboButton(ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, UIElementButtonState buttonState)
		{
			int themePart = (int)Win32.COMBOBOXPARTS.CP_DROPDOWNBUTTON;
			int themeState;

			// The same priority order is used as for scroll buttons: disabled, then pressed (mouse
			// down and over), then hot, then normal.
			if ((buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive)
				themeState = (int)Win32.COMBOBOXSTATES.CBXS_DISABLED;
			else if ((buttonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
				themeState = (int)Win32.COMBOBOXSTATES.CBXS_PRESSED;
			else if ((buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
				themeState = (int)Win32.COMBOBOXSTATES.CBXS_HOT;
			else
				themeState = (int)Win32.COMBOBOXSTATES.CBXS_NORMAL;

			return this.DrawThemeBackground(ref drawParams, themePart, themeState, rect, clipRect);
		}
	}
}
