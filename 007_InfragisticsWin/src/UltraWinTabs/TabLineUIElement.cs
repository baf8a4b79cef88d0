/*
 * Draws the edge line between a tab strip and its client area, taking orientation, style,
 * appearance role and the selected tab from the TabManager given to Reset. DrawBorders picks pens
 * by the resolved TabStyle and orientation and passes them to the five-argument DrawLine. That
 * method cuts out the part of the line covered by the selected tab. The four-argument DrawLine
 * then puts a one-pixel line on the edge facing the client area. DrawTheme takes over only for the
 * PropertyPage styles, painting an enlarged XP theme tab pane around the selected tab, and back
 * color and image background are never painted.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Shared;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
    /// <summary>
    /// Tab Folder UIElement
    /// </summary>
    public class TabLineUIElement : UIElement
    {
		#region Member Variables

		/// <summary>
		/// Set only through Reset, which rejects null, so the constructor never leaves it null.
		/// </summary>
		private TabManager	tabManager;

		#endregion Member Variables

		#region Constructor/Destructor

		/// <summary>
		/// Initializes a new <see cref="TabLineUIElement"/>
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="tabManager"></param>
		public TabLineUIElement( UIElement parent, TabManager tabManager ) 
			: base( parent )
		{
			// A null manager throws ArgumentNullException here, before the element can be drawn.
			this.Reset( tabManager );

		}

		#endregion Constructor/Destructor

		#region Base class overrides

		#region Orientation
		/// <summary>
		/// TopLeft is returned with no manager, and every orientation switch here treats TopLeft
		/// like its default branch.
		/// </summary>
		private TabOrientation Orientation
		{
			get
			{
				if ( null == this.tabManager )
					return TabOrientation.TopLeft;

				return tabManager.TabOrientationResolved;
			}
		}
		#endregion

		#region Style
		/// <summary>
		/// No null check here; DrawBorders returns early on a null manager before it reads this.
		/// </summary>
		private TabStyle Style
		{
			get
			{
				return tabManager.StyleResolved;
			}
		}
		#endregion

		#region UIRole
		/// <summary>
		/// Returns the <see cref="UIRole"/> defined for this element. If null, the element uses its parent context to resolve appearance.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				if ( null == this.tabManager )
					return null;

				// The line resolves its app-style appearance through the ClientArea role rather
				// than a role of its own.
				return this.tabManager.GetRole( TabManager.TabRole.ClientArea );
			}
		}
		#endregion UIRole

		#endregion Base class overrides
        
		#region Methods

		#region Reset

		/// <summary>
		/// Resets the element with the specified tabManager
		/// </summary>
		/// <param name="tabManager"></param>
		public void Reset( TabManager tabManager )
		{
			if ( tabManager == null )
				throw new ArgumentNullException( SR.GetString( "LE_ArgumentNullException_186" ) );

			this.tabManager = tabManager;
		}
		#endregion // Reset

		#region DrawBorders

		/// <summary>
		/// Renders the border for the UIElement
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams )
		{
			Debug.Assert( this.tabManager != null, "Null TabManager prop on tab line!" );
			if ( null == this.tabManager )
				return;

			// Null when there is no manager, no selected item, or no element for that item.
			UIElement selectedTabElement = this.GetSelectedTabElement( );

			// The line will be vertical if tabs are rendered left or right
			// of the tab area.
			bool	isTabVertical = this.tabManager.IsVerticalTab;

			Rectangle exclusionRect;
			Rectangle rect = this.Rect;
			// The test uses the selected tab's Rect but cuts out its ClipRect; Rectangle.Empty
			// means nothing is cut out.
			if ( null != selectedTabElement && rect.IntersectsWith( selectedTabElement.Rect ) )
				exclusionRect = selectedTabElement.ClipRect;
			else
				exclusionRect = Rectangle.Empty;

			// Default, StateButtons and Wizard draw no line, and any style not listed also leaves
			// the switch without drawing.
			switch ( this.Style )
			{
				case TabStyle.Default:
				case TabStyle.StateButtons:
				case TabStyle.Wizard:
					return;

				case TabStyle.VisualStudio:
					Color lineColor = drawParams.AppearanceData.BorderColor3DBase;
					if ( lineColor.IsEmpty )
						lineColor = drawParams.AppearanceData.BackColor;

					// If the color is the stock Control system color, system 3D pens are requested
					// instead of pens derived from lineColor.
					bool	colorIsControl = lineColor == SystemColors.Control;

					Pen pen = null;
					// Bottom and right strips get the shadow or border pen; left strips, and top
					// strips through the default branch, get the highlight or window frame pen.
					switch( this.Orientation )
					{
						case TabOrientation.BottomLeft:
						case TabOrientation.BottomRight:
						case TabOrientation.RightTop:
						case TabOrientation.RightBottom:
							pen = drawParams.GetPen( colorIsControl ? DrawCache.PenType.ThreeDShadow : DrawCache.PenType.Border, lineColor );
							break;
												
						case TabOrientation.LeftTop:
						case TabOrientation.LeftBottom:
						default:
							pen = drawParams.GetPen( colorIsControl ? DrawCache.PenType.ThreeDHighlight : DrawCache.PenType.WindowFrame, lineColor );
							break;
					}
					
					this.DrawLine( ref drawParams, pen, this.Orientation, rect, exclusionRect );

					break;

				case TabStyle.Flat:
				case TabStyle.Excel:
				case TabStyle.PropertyPageFlat:
				case TabStyle.PropertyPage2003:
				case TabStyle.VisualStudio2005:
				case TabStyle.Office2007Ribbon:
				case TabStyle.Office2010Ribbon:
					// Flat-type styles use BorderColor, falling back to ForeColor, with one pen
					// for every orientation.
					lineColor = drawParams.AppearanceData.BorderColor;
					if ( lineColor.IsEmpty )
						lineColor = drawParams.AppearanceData.ForeColor;

					colorIsControl = lineColor == SystemColors.Control;

					pen = drawParams.GetPen( colorIsControl ? DrawCache.PenType.ControlDark : DrawCache.PenType.Text, lineColor );

					this.DrawLine( ref drawParams, pen, this.Orientation, rect, exclusionRect );

					break;

				case TabStyle.PropertyPage:
				case TabStyle.PropertyPageSelected:
					Rectangle newRect = rect;
					TabOrientation orientation = this.Orientation;
					// invert is true when the strip is on the top or left, so the client area lies
					// below or to the right of the line.
					bool invert = TabOrientation.LeftTop == orientation || TabOrientation.LeftBottom == orientation
						|| TabOrientation.TopLeft == orientation || TabOrientation.TopRight == orientation;

					lineColor = drawParams.AppearanceData.BorderColor3DBase;
					if ( lineColor.IsEmpty )
						lineColor = drawParams.AppearanceData.BackColor;

					colorIsControl = lineColor == SystemColors.Control;

					Pen lightPen, darkPen;
					if ( invert )
					{
						lightPen = drawParams.GetPen( colorIsControl ? DrawCache.PenType.ThreeDHighlight : DrawCache.PenType.WindowFrame, lineColor );
						darkPen = drawParams.GetPen( colorIsControl ? DrawCache.PenType.ThreeDLightShadow : DrawCache.PenType.LightShadow, lineColor );
					}
					else
					{
						lightPen = drawParams.GetPen( colorIsControl ? DrawCache.PenType.ThreeDShadow : DrawCache.PenType.Border, lineColor );
						darkPen = drawParams.GetPen( colorIsControl ? DrawCache.PenType.ThreeDDarkShadow : DrawCache.PenType.DarkShadow, lineColor );
					}

					// Draws two parallel lines. Inverted: light one pixel toward the tabs, then
					// dark on the edge. Otherwise: dark on the edge, then light one pixel further
					// in. Example, bottom tabs with Top=40: dark at y=40, light at y=41.
					if ( invert )
					{
						if ( isTabVertical )
							newRect.X -= 1; 
						else
							newRect.Y -= 1; 
					}

					if ( invert )
						this.DrawLine( ref drawParams, lightPen, orientation, newRect, exclusionRect );
					else
						this.DrawLine( ref drawParams, darkPen, orientation, newRect, exclusionRect );

					if ( isTabVertical )
						newRect.X += 1; 
					else
						newRect.Y += 1; 

					if ( invert )
						this.DrawLine( ref drawParams, darkPen, orientation, newRect, exclusionRect );
					else
						this.DrawLine( ref drawParams, lightPen, orientation, newRect, exclusionRect );
											
					break;
			}
		}

		/// <summary>
		/// With no overlap the whole rect is drawn. Otherwise the line is stretched along the
		/// invalid rect and drawn as up to two pieces, one on each side of exclusionRect. Example:
		/// invalid Left=0 Width=200, exclusion 50..120 gives pieces 0..50 and 120..200.
		/// </summary>
		private void DrawLine( ref UIElementDrawParams drawParams, Pen pen, TabOrientation tabOrientation, Rectangle rect, Rectangle exclusionRect )
		{
			if ( !rect.IntersectsWith( exclusionRect ) )
			{
				this.DrawLine( ref drawParams, pen, tabOrientation, rect );
				return;
			}

			switch ( tabOrientation )
			{
				default:
				case TabOrientation.TopLeft:
				case TabOrientation.TopRight:
				case TabOrientation.BottomLeft:
				case TabOrientation.BottomRight:
					// Taking the extent from the invalid rect keeps the pieces inside the area
					// being repainted.
					rect.X = drawParams.InvalidRect.Left;
					rect.Width = drawParams.InvalidRect.Width;

					// A piece is skipped when the exclusion reaches that end, so a tab flush with
					// an edge leaves only one piece.
					if ( rect.Left < exclusionRect.Left )
					{
						this.DrawLine( ref drawParams, pen, tabOrientation,
							new Rectangle( rect.Left, rect.Top, exclusionRect.Left - rect.Left, rect.Height )	);
					}

					if ( exclusionRect.Right < rect.Right )
					{
						this.DrawLine( ref drawParams, pen, tabOrientation,
							new Rectangle( exclusionRect.Right, rect.Top, rect.Right - exclusionRect.Right, rect.Height )	);
					}

					break;
				
				case TabOrientation.LeftTop:
				case TabOrientation.LeftBottom:
				case TabOrientation.RightTop:
				case TabOrientation.RightBottom:
					// Vertical strips split along Y instead. Example: invalid Y=0 Height=300,
					// exclusion 30..90 gives pieces 0..30 and 90..300.
					rect.Y = drawParams.InvalidRect.Y;
					rect.Height = drawParams.InvalidRect.Height;

					if ( rect.Top < exclusionRect.Top )
					{
						this.DrawLine( ref drawParams, pen, tabOrientation,
							new Rectangle( rect.Left, rect.Top, rect.Width, exclusionRect.Top - rect.Top )	);
					}

					if ( exclusionRect.Bottom < rect.Bottom )
					{
						this.DrawLine( ref drawParams, pen, tabOrientation,
							new Rectangle( rect.Left, exclusionRect.Bottom, rect.Width, rect.Bottom - exclusionRect.Bottom )	);
					}
					
					break;
			}

            
		}
		/// <summary>
		/// Draws a straight line into the passed in rect and with with a param pen
		/// </summary>
		/// <param name="drawParams"></param>
		/// <param name="pen"></param>
		/// <param name="tabOrientation"></param>
		/// <param name="rect"></param>
		protected virtual void DrawLine(ref UIElementDrawParams drawParams, Pen pen, TabOrientation tabOrientation, Rectangle rect )
		{
			// Right and Bottom are one past the last pixel, hence the -1. Example: top strip, rect
			// (10,5,100,3) gives (10,7) to (109,7).
			Point p1, p2;
			Graphics g = drawParams.Graphics;

			switch ( tabOrientation )
			{
				default:
				case TabOrientation.TopLeft:
				case TabOrientation.TopRight:
					p1 = new Point( rect.Left, rect.Bottom - 1 );
					p2 = new Point( rect.Right - 1, rect.Bottom  - 1 );
					break;
                
				case TabOrientation.BottomLeft:
				case TabOrientation.BottomRight:
					p1 = new Point( rect.Left, rect.Top );
					p2 = new Point( rect.Right - 1, rect.Top );
					break;

				case TabOrientation.LeftTop:
				case TabOrientation.LeftBottom:
					p1 = new Point( rect.Right - 1, rect.Top );
					p2 = new Point( rect.Right - 1, rect.Bottom - 1 );
					break;

				case TabOrientation.RightBottom:
				case TabOrientation.RightTop:
					p1 = new Point( rect.Left, rect.Top );
					p2 = new Point( rect.Left, rect.Bottom - 1 );
					break;
			}

			// Both end points are mirrored and adjusted for right-to-left before drawing, so the
			// line follows the control's layout.
			drawParams.MirrorPointIfNeeded( ref p1 );
			drawParams.MirrorPointIfNeeded( ref p2 );

			drawParams.AdjustForRightToLeft( ref p1 );
			drawParams.AdjustForRightToLeft( ref p2 );

			g.DrawLine( pen, p1, p2 );
		}

		#endregion DrawBorders

		#region DrawBackColor

		/// <summary>
		/// Resolves the background color for the UIElement
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams )
		{
			// Do nothing
			//
		}
		#endregion DrawBackColor 

		#region DrawImageBackground

		/// <summary>
		/// Resolves the image background for the UIElement
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams )
		{
			// Do nothing
			//
		}
		#endregion DrawBackgroundImage
        
		/// <summary>
		/// Used by both DrawBorders and DrawTheme to find the tab whose area the line must not
		/// cover.
		/// </summary>
		private UIElement GetSelectedTabElement( )
		{
			if ( ( null != this.tabManager ) && ( null != this.tabManager.SelectedTabItem ) )
                return this.tabManager.GetUIElement( this.tabManager.SelectedTabItem );
            
			return null;
		}


		#region InitAppearance
		/// <summary>
		/// Resolves the specified appearance. Called, after the default vb-net style user and control level appearance resolution, but before other element based background color and border styles are drawn.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			TabManager manager = this.tabManager;

			// Manager-supplied tab line appearance is applied before base resolution.
			if ( manager != null )
				manager.ResolveTabLineAppearance( ref appearance, ref requestedProps );
            
			base.InitAppearance( ref appearance, ref requestedProps );
		}
		#endregion InitAppearance

		#region DrawTheme
		/// <summary>
		/// Draws the UIelement using Windows XP themes
		/// </summary>
		/// <param name="drawParams"></param>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			// Returning false lets the normal DrawBorders path draw the line; this happens with no
			// manager or with any non-PropertyPage style.
			TabManager manager = this.tabManager;

			if ( null == manager )
				return false;

			TabStyle style = manager.StyleResolved;

			if ( style != TabStyle.PropertyPage && style != TabStyle.PropertyPageSelected )
				return false;

			Rectangle drawRect = this.Rect;

			// need to flood each side a bit
			Rectangle clippedDrawRect = drawRect;

			// adjust the rect to be the size of the item, plus some
			// line edges
			//
			switch ( manager.TabOrientationResolved )
			{
				// The pane grows 10 pixels mainly toward the client area. Example, bottom strip
				// Y=50 H=2: Y=41 H=12, so it spans 41..53. Top and left grow away from the origin
				// only.
				default:
				case TabOrientation.TopLeft:
				case TabOrientation.TopRight:
					drawRect.Height += 10 ;
					break;

				case TabOrientation.BottomLeft:
				case TabOrientation.BottomRight:
					drawRect.Height += 10;
					drawRect.Y -= 9;
					break;

				case TabOrientation.RightTop:
				case TabOrientation.RightBottom:
					drawRect.Width += 10;
					drawRect.X -= 9;
					break;

				case TabOrientation.LeftTop:
				case TabOrientation.LeftBottom:
					drawRect.Width += 10;
					break;

			}

			// Retrieve the rectangle of the selected item
			//
			UIElement selectedTabItem = this.GetSelectedTabElement();

			// The pane is drawn in up to two clipped pieces, before and after the selected tab,
			// leaving the tab's span unpainted. i=0 is the leading piece and i=1 the trailing
			// piece, and each is skipped when the tab is flush with that end.
			if ( null != selectedTabItem && drawRect.IntersectsWith( selectedTabItem.Rect ) )
			{
				Rectangle selectedItemRect = selectedTabItem.Rect;
				Rectangle selectedItemClipRect;
				bool vertical = manager.IsVerticalTab;

				// Holds only the result of the last DrawTabPane call, and stays false if both
				// pieces are skipped.
				bool retVal = false;

				for ( int i = 0; i < 2; i++ )
				{
					if ( vertical )
					{
						if ( 0 == i && selectedItemRect.Top != drawRect.Top )
						{
							// calculate the section of the tab to draw
							selectedItemClipRect = new Rectangle( clippedDrawRect.X, drawRect.Top,
								clippedDrawRect.Width,
								selectedItemRect.Top - drawRect.Top );
							drawParams.AdjustForDrawing( ref selectedItemClipRect );

							retVal = XPThemes.Tab.DrawTabPane( ref drawParams, drawRect, selectedItemClipRect );
						}
						else if ( 1 == i && selectedItemRect.Bottom != drawRect.Bottom  )
						{
							// calculate the section of the tab to draw
							selectedItemClipRect = new Rectangle( clippedDrawRect.X, selectedItemRect.Bottom,
								clippedDrawRect.Width,
								drawRect.Bottom - selectedItemRect.Bottom + 1 );
							drawParams.AdjustForDrawing( ref selectedItemClipRect );

							retVal = XPThemes.Tab.DrawTabPane( ref drawParams, drawRect, selectedItemClipRect );
						}
					}
					// draw the part of the tab that doesn't have the selected tab
					//
					else
					{
						// Example: drawRect 0..300, tab 40..120. The first piece is X=0 Width=40
						// and the second is X=120 Width=181, counting the extra trailing pixel.
						if ( 0 == i && selectedItemRect.Left != drawRect.Left )
						{
							// calculate the section of the tab to draw
							selectedItemClipRect = new Rectangle( drawRect.X, clippedDrawRect.Top,
								selectedItemRect.Left - drawRect.Left,
								clippedDrawRect.Height );
							// Only horizontal pieces are mirrored, before AdjustForDrawing;
							// vertical pieces go straight to AdjustForDrawing.
							drawParams.MirrorRectIfNeeded( ref selectedItemClipRect, false );

							drawParams.AdjustForDrawing( ref selectedItemClipRect );

							retVal = XPThemes.Tab.DrawTabPane( ref drawParams, drawRect, selectedItemClipRect );
						}
						else if ( 1 == i && selectedItemRect.Right != drawRect.Right  )
						{
							// calculate the section of the tab to draw
							selectedItemClipRect = new Rectangle( selectedItemRect.Right, clippedDrawRect.Top,
								drawRect.Right - selectedItemRect.Right + 1,
								clippedDrawRect.Height );
							drawParams.MirrorRectIfNeeded( ref selectedItemClipRect, false );

							drawParams.AdjustForDrawing( ref selectedItemClipRect );

							retVal = XPThemes.Tab.DrawTabPane( ref drawParams, drawRect, selectedItemClipRect );
						}
					}
				}

				return retVal;
            }
			else
			{
				// With no overlapping selected tab, the whole enlarged pane is drawn, clipped to
				// the invalid rect.
				return XPThemes.Tab.DrawTabPane( ref drawParams, drawRect, drawParams.InvalidRect );
			}
		}
		#endregion // DrawTheme
        
        #endregion Methods
    }
}
