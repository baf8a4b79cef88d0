using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;


namespace Infragistics.Win
{
	/// <summary>
	/// A themed tab item.
	/// </summary>
	public class ThemedTab : ThemeItemBase
	{
		internal ThemedTab() : base( "TAB" )
		{

		}

		/// <summary>
		/// Draws the tab pane.
		/// </summary>
		/// <param name="drawParams">Provides information about how to draw.</param>
		/// <param name="rect">The rectangle in which to draw.</param>
		/// <param name="clipRect">The clipping rectangle.</param>
		/// <returns>True if drawn, false otherwise.</returns>
		public bool DrawTabPane(
			ref UIElementDrawParams drawParams,
			Rectangle rect, Rectangle clipRect )
		{
			const int partId = 9;    // TABP_PANE
			const int stateId = 0;

			bool rightToLeft = drawParams.RightToLeft;

			// Mirroring is switched on only for the duration of this call and undone in the
			// finally block even if drawing throws.
			if ( rightToLeft )
				drawParams.BeginMirroringThemes();

			try
			{
				return this.DrawThemeBackground( ref drawParams, partId, stateId, rect, clipRect );
			}
			finally
			{
				if ( rightToLeft )
					drawParams.EndMirroringThemes();
			}
		}

		/// <summary>
		/// Draws the tab body.
		/// </summary>
		/// <param name="drawParams">Provides information about how to draw.</param>
		/// <param name="rect">The rectangle in which to draw.</param>
		/// <param name="clipRect">The clipping rectangle.</param>
		/// <returns>True if drawn, false otherwise.</returns>
		public bool DrawTabBody( 
			ref UIElementDrawParams drawParams,
			Rectangle rect, Rectangle clipRect )
		{
			const int partId = 10;    // TABP_BODY
			const int stateId = 0;

			// The body is drawn without right-to-left mirroring, unlike the pane.
			return this.DrawThemeBackground( ref drawParams, partId, stateId, 
				rect, clipRect );
		}

		/// <summary>
		/// Draws a themed tab item.
		/// </summary>
		/// <param name="leftEdge">True if this is the left-most tab.</param>
		/// <param name="rightEdge">True if this is the right-most tab.</param>
		/// <param name="focused">True if this tab has focus.</param>
		/// <param name="selected">True if this tab is selected.</param>
		/// <param name="tabState">The state of the tab.</param>
		/// <param name="drawParams">Provides information about how to draw.</param>
		/// <param name="rect">The bounding rectangle.</param>
		/// <param name="clipRect">The clipping rectangle.</param>
		/// <returns></returns>
		public bool DrawTabItem( bool leftEdge, bool rightEdge, 
			bool focused, bool selected, UIElementButtonState tabState,
			ref UIElementDrawParams drawParams,
			Rectangle rect, Rectangle clipRect )
		{
			// Avoid having to duplicate this method.
			//
			return this.DrawTabItem(leftEdge, rightEdge, focused, selected, tabState, 
				ref drawParams, rect, clipRect, TabLocation.Top);
		}

		/// <summary>
		/// Draws a themed tab item.
		/// </summary>
		/// <param name="leftEdge">True if this is the left-most tab.</param>
		/// <param name="rightEdge">True if this is the right-most tab.</param>
		/// <param name="focused">True if this tab has focus.</param>
		/// <param name="selected">True if this tab is selected.</param>
		/// <param name="tabState">The state of the tab.</param>
		/// <param name="drawParams">Provides information about how to draw.</param>
		/// <param name="rect">The bounding rectangle.</param>
		/// <param name="clipRect">The clipping rectangle.</param>
		/// <param name="tabLocation">The location of the tab.</param>
		/// <returns></returns>
		public bool DrawTabItem(bool leftEdge, bool rightEdge, 
			bool focused, bool selected, UIElementButtonState tabState,
			ref UIElementDrawParams drawParams,
			Rectangle rect, Rectangle clipRect,
			TabLocation tabLocation )
		{
			int partId;

			// A tab that is both leftmost and rightmost, such as a single tab, uses the both-edges
			// part rather than either edge part.
			if ( leftEdge && rightEdge )
				partId = 4;    // TABP_TABITEMBOTHEDGE
			else if ( leftEdge )
				partId = 2;    // TABP_TABITEMLEFTEDGE
			else if ( rightEdge )
				partId = 3;    // TABP_TABITEMRIGHTEDGE
			else
				partId = 1;    // TABP_TABITEM

			int stateId = 0;

			// Order sets priority: focus wins over selection, and selection over the disabled and
			// hot states, so a focused tab never shows as hot or disabled.
			if( focused )
				stateId = 5;         // TIS_FOCUSED
			else if ( selected )					            
				stateId = 3;         // TIS_SELECTED
			else if ( (tabState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive )
				stateId = 4;         // TIS_DISABLED
			else if ( (tabState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver )
				stateId = 2;         // TIS_HOT
			else
				stateId = 1;         // TIS_NORMAL
			
			bool rightToLeft = drawParams.RightToLeft;

			// Top tabs are drawn directly, mirrored for right-to-left; mirroring is always ended
			// in the finally block so drawParams is not left mirrored if drawing throws.
			if ( tabLocation == TabLocation.Top )
			{
				if ( rightToLeft )
					drawParams.BeginMirroringThemes();

				try
				{
					return this.DrawThemeBackground( ref drawParams, partId, stateId, rect, clipRect );
				}
				finally
				{
					if ( rightToLeft )
						drawParams.EndMirroringThemes();
				}
			}
			else
			{
				RotateFlipType flipType;
				Rectangle drawTarget;

				switch( tabLocation )
				{
					// Any location other than Left or Right is treated as Bottom: the top
					// rendering is turned 180 degrees, and the extra X flip undoes the horizontal
					// reversal so left and right edges stay on their own sides; in right-to-left
					// layouts that reversal is kept, which stands in for mirroring.
					case TabLocation.Bottom:
					default:
						drawTarget = new Rectangle( Point.Empty, rect.Size );

						if ( rightToLeft == false )
							flipType = RotateFlipType.Rotate180FlipX;
						else 
							flipType = RotateFlipType.Rotate180FlipNone;
						break;
					case TabLocation.Left:
						drawTarget = new Rectangle( 0, 0, rect.Height, rect.Width );

						if ( rightToLeft == false )
							flipType = RotateFlipType.Rotate90FlipX;
						else 
							flipType = RotateFlipType.Rotate90FlipNone;
						break;
					// Right is the Left case with the flip choice swapped, so a right tab is the
					// left tab mirrored across the vertical axis.
					case TabLocation.Right:
						drawTarget = new Rectangle( 0, 0, rect.Height, rect.Width );

						if ( rightToLeft == false )
							flipType = RotateFlipType.Rotate90FlipNone;
						else 
							flipType = RotateFlipType.Rotate90FlipX;
						break;
				}

				Bitmap bmp = null;
				Graphics imgGraphics = null;

				try
				{
					// The tab is drawn upright at the origin into a scratch bitmap, then rotated
					// or flipped into place; side tabs swap width and height so the top-tab
					// artwork is rendered at its natural proportions before the 90 degree turn.
					bmp = new Bitmap( drawTarget.Width, drawTarget.Height );
					imgGraphics = Graphics.FromImage( bmp );

					// if we couldn't render the image, abort
					if ( false == this.DrawThemeBackground( imgGraphics,
						partId, stateId, drawTarget, drawTarget ) )
						return false;

					// rotate the bits
					bmp.RotateFlip( flipType );

					// image is drawn in the original location so adjust the rect
					drawParams.AdjustForDrawing( ref rect );

					// intersect with the clip rect
					Rectangle destRect = rect;
					// Only the visible part is copied; the source origin is the offset of the
					// clipped area inside the full tab, so a tab at X=100 clipped to start at
					// X=130 reads the bitmap from column 30.
					destRect.Intersect( clipRect );

					// draw the image
					drawParams.Graphics.DrawImage( bmp, 
						destRect, // destination rect
						destRect.X - rect.X, destRect.Y - rect.Y, // source origin 
						destRect.Width, destRect.Height,		// size in pixels
						GraphicsUnit.Pixel );

					// Any exception from creating or drawing the bitmap is swallowed and the
					// method falls through to return false, so callers fall back to their own
					// drawing.
					return true;
				}
				catch
				{
				}
				finally
				{
					// The Graphics is disposed before the Bitmap it draws on.
					if ( imgGraphics != null )
						imgGraphics.Dispose();

					if ( bmp != null )
						bmp.Dispose();
				}
			}

			return false;
		}
	}


	/// <summary>
	/// A themed page item.
	/// </summary>
	public class ThemedPage : ThemeItemBase
	{
		internal ThemedPage() : base( "PAGE" )
		{

		}

		/// <summary>
		/// Draws a themed page arrow.
		/// </summary>
		/// <param name="orientation">The orientation of the arrow.</param>
		/// <param name="upLeft">True for an up or left arrow, false for a down or right arrow.</param>
		/// <param name="buttonState">The state of the button.</param>
		/// <param name="drawParams">Provides information about how to draw.</param>
		/// <param name="rect">The rectangle in which to draw.</param>
		/// <param name="clipRect">The clipping rectangle.</param>
		/// <returns>True if drawn, false otherwise.</returns>
		public bool DrawThemedPageArrow(
			Orientation orientation, bool upLeft,
			UIElementButtonState buttonState,
			ref UIElementDrawParams drawParams,
			Rectangle rect, Rectangle clipRect )
		{
			int partId;
			bool isVert = ( orientation == Orientation.Vertical );

			if ( isVert && upLeft )
				partId = 1; // PGRP_UP
			else if ( isVert && !upLeft )
				partId = 2;  // PGRP_DOWN
			else if( !isVert && upLeft )
				partId = 3;  // PGRP_UPHORZ
			else
				partId = 4; // PGRP_DOWNHORZ

			int stateId;

			// Disabled is tested first so an inactive arrow never shows as pressed or hot; pressed
			// needs mouse-down and mouse-over both set, and is tested before hot.
			if( (buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive )
				stateId = 4;  // UPS_DISABLED
			else if( (buttonState & UIElementButtonState.MouseDownAndOver) ==
				UIElementButtonState.MouseDownAndOver )
				stateId = 3;   // UPS_PRESSED
			else if( (buttonState & UIElementButtonState.MouseOver) == 
				UIElementButtonState.MouseOver )
				stateId = 2;       // UPS_HOT
			else
				stateId = 1;    // UPS_NORMAL

			return this.DrawThemeBackground( ref drawParams, partId, stateId, rect, clipRect );
		}
	}
}
