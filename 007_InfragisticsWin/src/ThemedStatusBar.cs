using System.Drawing;
using Win32 = Infragistics.Win.XPThemes.NativeWindowMethods;

using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Provides properties and methods for drawing a theme status bar.
    /// </summary>
	public class ThemedStatusBar : ThemeItemBase
	{
		/// <summary>
		/// This state is used for the left-side gripper. It is not a named theme constant.
		/// </summary>
		private const int GripperLeftState = 2;

		/// <summary>
		/// Initializes a ThemedStatusBar.
		/// </summary>
		internal ThemedStatusBar()
            : base(@"STATUS")
        {
		}

		/// <summary>
		/// DrawStatusBarItem
		/// </summary>
		/// <param name="item"><see cref="StatusBarItem"/></param>
		/// <param name="drawParams">UIElementDrawParams structure to use for drawing attributes.</param>
		/// <param name="rect">Bounding rectangle.</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		public bool DrawStatusBarItem(StatusBarItem item, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
		{
			int themePart;
			int themeState = 0;

			switch ( item )
			{
				case StatusBarItem.GripperLeft:  themePart = (int)Win32.STATUSPARTS.SP_GRIPPER; themeState = ThemedStatusBar.GripperLeftState; break;
				case StatusBarItem.Gripper:  themePart = (int)Win32.STATUSPARTS.SP_GRIPPER; break;
				case StatusBarItem.GripperPane:  themePart = (int)Win32.STATUSPARTS.SP_GRIPPERPANE; break;
				// Part 0 draws the status bar's background as a whole instead of a sub-part.
				case StatusBarItem.Background:  themePart = 0; break;
				// Pane, and any value not listed, is drawn as a normal pane.
				default:	 themePart = (int)Win32.STATUSPARTS.SP_PANE; break;
			}

			return this.DrawThemeBackground(ref drawParams, themePart, themeState, rect, clipRect);
		}

		/// <summary>
		///  Defines the different types of statusbar items.
        /// </summary>
		public enum StatusBarItem
		{
			/// <summary>
            /// Specifies a pane on the status bar.
            /// </summary>
			Pane = 0,

			/// <summary>
            /// Specifies a grip.pane
            /// </summary>
			GripperPane = 1,

			/// <summary>
            /// Specifies a gripper
            /// </summary>
			Gripper = 2,

			/// <summary>
            /// Specifies a the entire background.
            /// </summary>
			Background = 3,

			/// <summary>
			/// Specifies a left gripper
			/// </summary>
			GripperLeft = 4,
        }
	}
}
