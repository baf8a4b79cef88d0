using System.Drawing;
using Win32 = Infragistics.Win.XPThemes.NativeWindowMethods;

namespace Infragistics.Win
{
	/// <summary>
	/// Provides methods for drawing themed tab items and tab panes.
	/// </summary>
	public class ThemedTab : ThemeItemBase
	{
		internal ThemedTab()
			: base( @"TAB" )
		{
		}

		/// <summary>
		/// Draws the pane that the tabs sit on.
		/// </summary>
		public bool DrawTabPane( ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect )
		{
			return this.DrawThemeBackground( ref drawParams, (int)Win32.TABPARTS.TABP_PANE, 1, rect, clipRect );
		}

		/// <summary>
		/// Draws a tab item. The theme draws tabs on top; tabs on the other sides are drawn on top
		/// into a rotated (or flipped) copy of the graphics.
		/// </summary>
		/// <param name="isFirst">Whether the tab is at the left edge of its row.</param>
		/// <param name="isLast">Whether the tab is at the right edge of its row.</param>
		/// <param name="isTopRow">Whether the tab is in the row at the pane's top.</param>
		/// <param name="isSelected">Whether the tab is selected.</param>
		/// <param name="buttonState">The state of the tab.</param>
		/// <param name="drawParams">UIElementDrawParams</param>
		/// <param name="rect">Bounding rectangle.</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		/// <param name="location">The side of the pane the tab is on.</param>
		public bool DrawTabItem( bool isFirst, bool isLast, bool isTopRow, bool isSelected, UIElementButtonState buttonState,
			ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, TabLocation location )
		{
			if ( !XPThemes.ThemesSupported )
				return false;

			int part;

			if ( isFirst && isLast )
				part = isTopRow ? (int)Win32.TABPARTS.TABP_TOPTABITEMBOTHEDGE : (int)Win32.TABPARTS.TABP_TABITEMBOTHEDGE;
			else if ( isFirst )
				part = isTopRow ? (int)Win32.TABPARTS.TABP_TOPTABITEMLEFTEDGE : (int)Win32.TABPARTS.TABP_TABITEMLEFTEDGE;
			else if ( isLast )
				part = isTopRow ? (int)Win32.TABPARTS.TABP_TOPTABITEMRIGHTEDGE : (int)Win32.TABPARTS.TABP_TABITEMRIGHTEDGE;
			else
				part = isTopRow ? (int)Win32.TABPARTS.TABP_TOPTABITEM : (int)Win32.TABPARTS.TABP_TABITEM;

			int state;

			if ( ( buttonState & UIElementButtonState.Inactive ) == UIElementButtonState.Inactive )
				state = (int)Win32.TABITEMSTATES.TIS_DISABLED;
			else if ( isSelected )
				state = (int)Win32.TABITEMSTATES.TIS_SELECTED;
			else if ( ( buttonState & UIElementButtonState.MouseOver ) == UIElementButtonState.MouseOver )
				state = (int)Win32.TABITEMSTATES.TIS_HOT;
			else
				state = (int)Win32.TABITEMSTATES.TIS_NORMAL;

			if ( location == TabLocation.Top )
				return this.DrawThemeBackground( ref drawParams, part, state, rect, clipRect );

			// Other sides: draw a top tab into a bitmap of the turned size, then turn it into place.
			bool sideways = location == TabLocation.Left || location == TabLocation.Right;
			Size size = sideways ? new Size( rect.Height, rect.Width ) : rect.Size;

			if ( size.Width <= 0 || size.Height <= 0 )
				return false;

			using ( Bitmap bitmap = new Bitmap( size.Width, size.Height ) )
			{
				using ( Graphics g = Graphics.FromImage( bitmap ) )
				{
					if ( !this.DrawThemeBackground( g, part, state, new Rectangle( Point.Empty, size ), new Rectangle( Point.Empty, size ) ) )
						return false;
				}

				switch ( location )
				{
					case TabLocation.Bottom:	bitmap.RotateFlip( RotateFlipType.RotateNoneFlipY ); break;
					case TabLocation.Left:		bitmap.RotateFlip( RotateFlipType.Rotate270FlipNone ); break;
					case TabLocation.Right:		bitmap.RotateFlip( RotateFlipType.Rotate90FlipNone ); break;
				}

				Region oldClip = drawParams.Graphics.Clip;
				drawParams.Graphics.IntersectClip( clipRect );
				drawParams.Graphics.DrawImage( bitmap, rect );
				drawParams.Graphics.Clip = oldClip;
			}

			return true;
		}
	}
}
