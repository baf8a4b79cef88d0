using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinDock
{
	// The outline of a pane dropped as a tab: the pane's body with a tab on the side its group shows tabs.
	internal partial class DragManager
	{
		#region GetTabShape

		private static void GetTabShape( Rectangle rect, Location tabLocation, out Rectangle body, out Rectangle tab )
		{
			bool vertical = tabLocation == Location.Left || tabLocation == Location.Right;
			int tabExtent = Math.Min( SystemInformation.ToolWindowCaptionHeight + 4, ( vertical ? rect.Width : rect.Height ) / 2 );
			int tabLength = Math.Min( 60, ( vertical ? rect.Height : rect.Width ) / 2 );

			switch ( tabLocation )
			{
				case Location.Top:
					tab = new Rectangle( rect.X, rect.Y, tabLength, tabExtent );
					body = Rectangle.FromLTRB( rect.Left, rect.Top + tabExtent, rect.Right, rect.Bottom );
					break;
				case Location.Left:
					tab = new Rectangle( rect.X, rect.Y, tabExtent, tabLength );
					body = Rectangle.FromLTRB( rect.Left + tabExtent, rect.Top, rect.Right, rect.Bottom );
					break;
				case Location.Right:
					tab = new Rectangle( rect.Right - tabExtent, rect.Y, tabExtent, tabLength );
					body = Rectangle.FromLTRB( rect.Left, rect.Top, rect.Right - tabExtent, rect.Bottom );
					break;
				default:
					tab = new Rectangle( rect.X, rect.Bottom - tabExtent, tabLength, tabExtent );
					body = Rectangle.FromLTRB( rect.Left, rect.Top, rect.Right, rect.Bottom - tabExtent );
					break;
			}
		}

		#endregion GetTabShape

		#region GetTabRegion

		// The region of the layered drag window, in its own coordinates.
		private static Region GetTabRegion( Rectangle rect, Location tabLocation )
		{
			Rectangle body, tab;
			GetTabShape( new Rectangle( Point.Empty, rect.Size ), tabLocation, out body, out tab );

			Region region = new Region( body );
			region.Union( tab );
			return region;
		}

		#endregion GetTabRegion

		#region GetTabRects

		// The frame pieces, each width thick, of the body and the tab.
		private static Rectangle[] GetTabRects( Rectangle rect, int width, Location tabLocation )
		{
			Rectangle body, tab;
			GetTabShape( rect, tabLocation, out body, out tab );

			Rectangle[] bodyRects = NativeWindowMethods.GetRects( body, width );
			Rectangle[] tabRects = NativeWindowMethods.GetRects( tab, width );
			Rectangle[] rects = new Rectangle[ bodyRects.Length + tabRects.Length ];
			bodyRects.CopyTo( rects, 0 );
			tabRects.CopyTo( rects, bodyRects.Length );
			return rects;
		}

		#endregion GetTabRects

		#region DrawTabRectFrame

		// Drawn with XOR like the plain frame, so drawing it again erases it.
		private static void DrawTabRectFrame( Rectangle screenRect, Location tabLocation )
		{
			Rectangle body, tab;
			GetTabShape( screenRect, tabLocation, out body, out tab );

			NativeWindowMethods.DrawReversibleFrame( body );
			NativeWindowMethods.DrawReversibleFrame( tab );
		}

		#endregion DrawTabRectFrame
	}
}
