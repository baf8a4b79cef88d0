using System.Drawing;
using Win32 = Infragistics.Win.XPThemes.NativeWindowMethods;

using Infragistics.Shared;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Provides properties and methods for drawing themed buttons, check boxes, combos and options.
    /// </summary>
	public class ThemedButton : ThemeItemBase
	{
		/// <summary>
		/// Initializes a ThemedButton.
		/// </summary>
		internal ThemedButton()
            : base(@"BUTTON")
        {
		}

		/// <summary>
		/// Draws a pushbutton with specified parameters
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams</param>
		/// <param name="rect">Bounding rectangle.</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		/// <param name="buttonState"><see cref="System.Windows.Forms.ButtonState"/> of the button.</param>
		/// <param name="isDefault">Specifies if this is the default button</param>
		public bool DrawPushButton(ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, System.Windows.Forms.ButtonState buttonState, bool isDefault)
		{
			UIElementButtonState elementState = XPThemes.ElementButtonStateFromButtonState(buttonState);
			return this.DrawPushButton(ref drawParams, rect, clipRect, elementState, isDefault);
		}

		/// <summary>
		/// Draws a pushbutton with specified parameters
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams</param>
		/// <param name="rect">Bounding rectangle.</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		/// <param name="buttonState"><see cref="UIElementButtonState"/> of the button.</param>
		/// <param name="isDefault">Specifies if this is the default button</param>
		public bool DrawPushButton(ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, UIElementButtonState buttonState, bool isDefault)
		{
			int themePart = (int)Win32.BUTTONPARTS.BP_PUSHBUTTON;
			int themeState = (int)Win32.PUSHBUTTONSTATES.PBS_NORMAL;
			
			// Checked (StateButtonDown) or indeterminate buttons are drawn pressed even without
			// the mouse, which makes toggle buttons look latched.
			bool isActive = (buttonState & UIElementButtonState.StateButtonDown) != 0 ||
								(buttonState & UIElementButtonState.Indeterminate) != 0; 
			
			bool isMouseDown = (buttonState & UIElementButtonState.MouseDown) != 0;

			bool isMouseOver = (buttonState & UIElementButtonState.MouseOver) != 0;

			bool isInactive = (buttonState & UIElementButtonState.Inactive) != 0;
			
			// A latched button keeps its pressed look even when inactive; only an inactive button
			// that is not latched is drawn disabled.
			if (isInactive && !isActive)
				themeState = (int)Win32.PUSHBUTTONSTATES.PBS_DISABLED;
			else if (isActive || (isMouseDown && isMouseOver))
				themeState = (int)Win32.PUSHBUTTONSTATES.PBS_PRESSED;
			else if (isMouseOver)
				themeState = (int)Win32.PUSHBUTTONSTATES.PBS_HOT;
			else if (isDefault)
				themeState = (int)Win32.PUSHBUTTONSTATES.PBS_DEFAULTED;
			else
				themeState = (int)Win32.PUSHBUTTONSTATES.PBS_NORMAL;
				
			return this.DrawThemeBackground(ref drawParams, themePart, themeState, rect, clipRect);
		}

		/// <summary>
		/// Draws a radiobutton with specified parameters
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams</param>
		/// <param name="rect">Bounding rectangle.</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		/// <param name="buttonState"><see cref="System.Windows.Forms.ButtonState"/> of the button.</param>
		public bool DrawRadioButton(ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, System.Windows.Forms.ButtonState buttonState)
		{
			UIElementButtonState elementState = XPThemes.ElementButtonStateFromButtonState(buttonState);
			return this.DrawRadioButton(ref drawParams, rect, clipRect, elementState);
		}

		/// <summary>
		/// Draws a radiobutton with specified parameters
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams</param>
		/// <param name="rect">Bounding rectangle.</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		/// <param name="buttonState"><see cref="UIElementButtonState"/> of the button.</param>
		public bool DrawRadioButton(ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, UIElementButtonState buttonState)
		{
			int themePart = (int)Win32.BUTTONPARTS.BP_RADIOBUTTON;
			int themeState = (int)Win32.RADIOBUTTONSTATES.RBS_UNCHECKEDNORMAL;

			// Indeterminate is treated as checked, because radio buttons have no mixed theme
			// state.
			bool active = (buttonState & UIElementButtonState.StateButtonDown) == UIElementButtonState.StateButtonDown ||
							(buttonState & UIElementButtonState.Indeterminate) == UIElementButtonState.Indeterminate; 
	
			if ( (buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive)
			{
				if (active)
					themeState = (int)Win32.RADIOBUTTONSTATES.RBS_CHECKEDDISABLED;
				else
					themeState = (int)Win32.RADIOBUTTONSTATES.RBS_UNCHECKEDDISABLED;
			}
			else if ( (buttonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
			{
				if (active)
					themeState = (int)Win32.RADIOBUTTONSTATES.RBS_CHECKEDPRESSED;
				else
					themeState = (int)Win32.RADIOBUTTONSTATES.RBS_UNCHECKEDPRESSED;
			}
			else if ((buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
			{
				if (active)
					themeState = (int)Win32.RADIOBUTTONSTATES.RBS_CHECKEDHOT;
				else
					themeState = (int)Win32.RADIOBUTTONSTATES.RBS_UNCHECKEDHOT;
			}
			else
			{
				if (active)
					themeState = (int)Win32.RADIOBUTTONSTATES.RBS_CHECKEDNORMAL;
				else
					themeState = (int)Win32.RADIOBUTTONSTATES.RBS_UNCHECKEDNORMAL;
			}

			return this.DrawThemeBackground(ref drawParams, themePart, themeState, rect, clipRect);
		}

		/// <summary>
		/// Draws a checkbox with specified parameters
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams</param>
		/// <param name="rect">Bounding rectangle.</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		/// <param name="buttonState"><see cref="System.Windows.Forms.ButtonState"/> of the checkbox.</param>
		/// <param name="checkState"><see cref="System.Windows.Forms.CheckState"/> of the checkbox.</param>
		public bool DrawCheckBox(ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, System.Windows.Forms.ButtonState buttonState, System.Windows.Forms.CheckState checkState)
		{
			UIElementButtonState elementState = XPThemes.ElementButtonStateFromButtonState( buttonState );
			return this.DrawCheckBox(ref drawParams, rect, clipRect, elementState, checkState);
		}
		
		/// <summary>
		/// Draws a checkbox with specified parameters
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams</param>
		/// <param name="rect">Bounding rectangle.</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		/// <param name="buttonState"><see cref="UIElementButtonState"/> of the checkbox.</param>
		/// <param name="checkState"><see cref="System.Windows.Forms.CheckState"/> of the checkbox.</param>
		public bool DrawCheckBox(ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, UIElementButtonState buttonState, System.Windows.Forms.CheckState checkState)
		{
			int themePart = (int)Win32.BUTTONPARTS.BP_CHECKBOX;
			int themeState = (int)Win32.CHECKBOXSTATES.CBS_UNCHECKEDNORMAL;

			// Any CheckState other than Checked or Unchecked falls through to the mixed
			// (indeterminate) state.
			if ( (buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive)
			{
				if ( checkState == CheckState.Checked )
					themeState = (int)Win32.CHECKBOXSTATES.CBS_CHECKEDDISABLED;
				else if (checkState == CheckState.Unchecked)
					themeState = (int)Win32.CHECKBOXSTATES.CBS_UNCHECKEDDISABLED;
				else
					themeState = (int)Win32.CHECKBOXSTATES.CBS_MIXEDDISABLED;
			}
			else if ( (buttonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
			{
				if ( checkState == CheckState.Checked )
					themeState = (int)Win32.CHECKBOXSTATES.CBS_CHECKEDPRESSED;
				else if (checkState == CheckState.Unchecked)
					themeState = (int)Win32.CHECKBOXSTATES.CBS_UNCHECKEDPRESSED;
				else
					themeState = (int)Win32.CHECKBOXSTATES.CBS_MIXEDPRESSED;
			}
			else if ((buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
			{
				if ( checkState == CheckState.Checked )
					themeState = (int)Win32.CHECKBOXSTATES.CBS_CHECKEDHOT;
				else if (checkState == CheckState.Unchecked)
					themeState = (int)Win32.CHECKBOXSTATES.CBS_UNCHECKEDHOT;
				else
					themeState = (int)Win32.CHECKBOXSTATES.CBS_MIXEDHOT;
			}
			else
			{
				if ( checkState == CheckState.Checked )
					themeState = (int)Win32.CHECKBOXSTATES.CBS_CHECKEDNORMAL;
				else if (checkState == CheckState.Unchecked)
					themeState = (int)Win32.CHECKBOXSTATES.CBS_UNCHECKEDNORMAL;
				else
					themeState = (int)Win32.CHECKBOXSTATES.CBS_MIXEDNORMAL;
			}

			return this.DrawThemeBackground(ref drawParams, themePart, themeState, rect, clipRect);
		}

		/// <summary>
		/// DrawGroupByBox
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams</param>
		/// <param name="rect">Bounding rectangle.</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		/// <param name="enabled">specifies if this is enabled</param>
		public bool DrawGroupByBox(ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, bool enabled)
		{
			int themePart = (int)Win32.BUTTONPARTS.BP_GROUPBOX;
			int themeState;
			if (enabled)
				themeState = (int)Win32.GROUPBOXSTATES.GBS_NORMAL;
			else
				themeState = (int)Win32.GROUPBOXSTATES.GBS_DISABLED;

			return this.DrawThemeBackground(ref drawParams, themePart, themeState, rect, clipRect);
		}

		/// <summary>
		/// Gets the Button Accent Color
		/// </summary>
		public Color ButtonAccentColor
		{
			// The accent color is read from the hot push-button state, not the normal state.
			get { return this.GetThemeColor((int)Win32.BUTTONPARTS.BP_PUSHBUTTON, (int)Win32.PUSHBUTTONSTATES.PBS_HOT, ThemeColorProperty.ACCENTCOLORHINT); }
		}

		/// <summary>
		/// Gets the TextColor for the GroupBox
		/// </summary>
		public Color GroupBoxTextColor
		{
			get { return this.GetThemeColor((int)Win32.BUTTONPARTS.BP_GROUPBOX, (int)Win32.GROUPBOXSTATES.GBS_NORMAL, ThemeColorProperty.TEXTCOLOR);}
		}

		/// <summary>
		/// Gets the GroupBoxBorderColor
		/// </summary>
		public Color GroupBoxBorderColor
		{
			get { return this.GetThemeColor((int)Win32.BUTTONPARTS.BP_GROUPBOX, (int)Win32.GROUPBOXSTATES.GBS_NORMAL, ThemeColorProperty.BORDERCOLORHINT); }
		}

        /// <summary>
        /// Gets the buttons foreground color.
        /// </summary>
        public Color ScrollButtonForeColor
        {
            get
            {
                // These colors are fixed values keyed by theme name, because the values are not
                // read from the theme data. Unknown theme names, or no theme at all, fall back to
                // the system control text color.
                string themeName = XPThemes.CurrentMsThemeName;
                switch (themeName)
                {
                    case "NormalColor":
                        return Color.FromArgb(77, 97, 133);
                    case "HomeStead":
                        return Color.White;
                    case "Metallic":
                        return Color.FromArgb(63, 61, 61);
                    default:
                        return SystemColors.ControlText;
                }
            }
        }

        /// <summary>
        /// Gets the buttons disabled foreground color.
        /// </summary>
        public Color ScrollButtonForeColorDisabled
        {
            get
            {
                string themeName = XPThemes.CurrentMsThemeName;
                // The same three theme names share a single fixed disabled color; every other
                // theme name uses the system gray text color.
                if (themeName == "NormalColor" ||
                    themeName == "HomeStead" ||
                    themeName == "Metallic")
                    return Color.FromArgb(201, 201, 194);

                return SystemColors.GrayText;
            }
        }
	}
}
