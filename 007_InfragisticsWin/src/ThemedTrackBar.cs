using System.Drawing;
using System.Windows.Forms;
using Win32 = Infragistics.Win.XPThemes.NativeWindowMethods;

namespace Infragistics.Win
{
	/// <summary>
	/// Provides methods for drawing themed track bar tracks and thumbs.
	/// </summary>
	public class ThemedTrackBar : ThemeItemBase
	{
		internal ThemedTrackBar()
			: base( @"TRACKBAR" )
		{
		}

		/// <summary>
		/// Draws the track of a track bar of the orientation.
		/// </summary>
		public bool DrawTrack( Orientation orientation, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect )
		{
			int part = orientation == Orientation.Vertical ? (int)Win32.TRACKBARPARTS.TKP_TRACKVERT : (int)Win32.TRACKBARPARTS.TKP_TRACK;
			return this.DrawThemeBackground( ref drawParams, part, 1, rect, clipRect );
		}

		/// <summary>
		/// Draws the thumb of a track bar of the orientation in the button state.
		/// </summary>
		public bool DrawThumb( Orientation orientation, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, UIElementButtonState buttonState )
		{
			int part = orientation == Orientation.Vertical ? (int)Win32.TRACKBARPARTS.TKP_THUMBVERT : (int)Win32.TRACKBARPARTS.TKP_THUMB;
			int state;

			if ( ( buttonState & UIElementButtonState.Inactive ) == UIElementButtonState.Inactive )
				state = (int)Win32.THUMBSTATES.TUS_DISABLED;
			else if ( ( buttonState & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver )
				state = (int)Win32.THUMBSTATES.TUS_PRESSED;
			else if ( ( buttonState & UIElementButtonState.MouseOver ) == UIElementButtonState.MouseOver )
				state = (int)Win32.THUMBSTATES.TUS_HOT;
			else
				state = (int)Win32.THUMBSTATES.TUS_NORMAL;

			return this.DrawThemeBackground( ref drawParams, part, state, rect, clipRect );
		}
	}
}
