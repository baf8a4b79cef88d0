using Win32 = Infragistics.Win.XPThemes.NativeWindowMethods;
using System.Drawing;

using Infragistics.Shared;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Provides properties and methods for drawing a themed rebar.
    /// </summary>
	public class ThemedRebar : ThemeItemBase
	{
		/// <summary>
		/// initializes a new ThemedRebar.
		/// </summary>
		internal ThemedRebar()
            : base(@"REBAR")
        {
		}
		

		/// <summary>
		/// DrawGripper
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams structure to use for drawing attributes.</param>
		/// <param name="vertical">Specfies it this should draw a gripper for a vertical axis</param>
		/// <param name="rect">Bounding rectangle.</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		public bool DrawGripper(bool vertical, ref UIElementDrawParams drawParams, 
			Rectangle rect, Rectangle clipRect)
		{
			int themePart;
			if (vertical)
				themePart = (int)Win32.REBARPARTS.RP_GRIPPERVERT;
			else
				themePart = (int)Win32.REBARPARTS.RP_GRIPPER;

			int themeState = 0;

			return this.DrawThemeBackground(ref drawParams, themePart, themeState, rect, clipRect);
		}
		

		/// <summary>
		/// Draws the Chevron
		/// </summary>
		/// <param name="vertical">Specfies it this should draw a chevron for a vertical axis</param>
		/// <param name="drawParams">UIElementDrawParams structure to use for drawing attributes.</param>
		/// <param name="rect">Bounding rectangle.</param>
		/// <param name="buttonState">The buttonState will determine the tone of the chevron.</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		public bool DrawChevron(bool vertical, UIElementButtonState buttonState, 
			ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
		{
			int themePart;
			if (vertical)
				themePart = (int)Win32.REBARPARTS.RP_CHEVRONVERT;
			else
				themePart = (int)Win32.REBARPARTS.RP_CHEVRON;

			int themeState = 0;

			// Chevrons have no disabled state, so the Inactive flag is ignored here.
			if ((buttonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
                themeState = (int)Win32.CHEVRONSTATES.CHEVS_PRESSED;
            else if ((buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
                themeState = (int)Win32.CHEVRONSTATES.CHEVS_HOT;
            else
                themeState = (int)Win32.CHEVRONSTATES.CHEVS_NORMAL;

			return this.DrawThemeBackground(ref drawParams, themePart, themeState, rect, clipRect);
		}

		/// <summary>
		/// DrawBand
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams structure to use for drawing attributes.</param>
		/// <param name="rect">Bounding rectangle.</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		public bool DrawBand(ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
		{
			int themePart = (int)Win32.REBARPARTS.RP_BAND;
			int themeState = 0;
			return this.DrawThemeBackground(ref drawParams, themePart, themeState, rect, clipRect);
		}
	}
}
