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
		/// <param name="isHotTrackingEnabled">Whether the button shows the hot state while the mouse is over it.</param>
		/// <param name="buttonState">State of the button.</param>
		/// <param name="drawParams">UIElementDrawParams</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		/// <param name="rect">Bounding rectangle.</param>
		public bool DrawToolbarButton( bool isDropDown, bool isHotTrackingEnabled, UIElementButtonState buttonState, ref UIElementDrawParams drawParams, Rectangle clipRect, Rectangle rect )
		{
			int part = isDropDown ? (int)Win32.TOOLBARPARTS.TP_DROPDOWNBUTTON : (int)Win32.TOOLBARPARTS.TP_BUTTON;
			bool hot = isHotTrackingEnabled && ( buttonState & UIElementButtonState.MouseOver ) != 0;
			int state;

			if ( ( buttonState & UIElementButtonState.Inactive ) == UIElementButtonState.Inactive )
				state = (int)Win32.TOOLBARSTATES.TS_DISABLED;
			else if ( ( buttonState & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver )
				state = (int)Win32.TOOLBARSTATES.TS_PRESSED;
			else if ( ( buttonState & UIElementButtonState.StateButtonDown ) == UIElementButtonState.StateButtonDown )
				state = hot ? (int)Win32.TOOLBARSTATES.TS_HOTCHECKED : (int)Win32.TOOLBARSTATES.TS_CHECKED;
			else
				state = hot ? (int)Win32.TOOLBARSTATES.TS_HOT : (int)Win32.TOOLBARSTATES.TS_NORMAL;

			return this.DrawThemeBackground( ref drawParams, part, state, rect, clipRect );
		}
	}
}
