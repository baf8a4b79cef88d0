using System.Drawing;
using System.Windows.Forms;
using Win32 = Infragistics.Win.XPThemes.NativeWindowMethods;

namespace Infragistics.Win
{
	/// <summary>
	/// Provides methods for drawing themed toolbar buttons.
	/// </summary>
	public class ThemedToolBar : ThemeItemBase
	{
		internal ThemedToolBar()
			: base( @"TOOLBAR" )
		{
		}

		/// <summary>
		/// Draws a toolbar button (or its drop down part) in the button state.
		/// </summary>
		/// <param name="isDropDown">True for the drop down part of a button.</param>
		/// <param name="isHotTrackingEnabled">Whether the button shows the hot state under the mouse.</param>
		/// <param name="buttonState">State of the button.</param>
		/// <param name="drawParams">UIElementDrawParams</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		/// <param name="rect">Bounding rectangle.</param>
		public bool DrawToolbarButton( bool isDropDown, bool isHotTrackingEnabled, ButtonState buttonState, ref UIElementDrawParams drawParams, Rectangle clipRect, Rectangle rect )
		{
			int part = isDropDown ? (int)Win32.TOOLBARPARTS.TP_DROPDOWNBUTTON : (int)Win32.TOOLBARPARTS.TP_BUTTON;
			int state;

			if ( ( buttonState & ButtonState.Inactive ) == ButtonState.Inactive )
				state = (int)Win32.TOOLBARSTATES.TS_DISABLED;
			else if ( ( buttonState & ButtonState.Pushed ) == ButtonState.Pushed )
				state = (int)Win32.TOOLBARSTATES.TS_PRESSED;
			else if ( ( buttonState & ButtonState.Checked ) == ButtonState.Checked )
				state = isHotTrackingEnabled ? (int)Win32.TOOLBARSTATES.TS_HOTCHECKED : (int)Win32.TOOLBARSTATES.TS_CHECKED;
			else
				state = isHotTrackingEnabled ? (int)Win32.TOOLBARSTATES.TS_HOT : (int)Win32.TOOLBARSTATES.TS_NORMAL;

			return this.DrawThemeBackground( ref drawParams, part, state, rect, clipRect );
		}
	}
}
