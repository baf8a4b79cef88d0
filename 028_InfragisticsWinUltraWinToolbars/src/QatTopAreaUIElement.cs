using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using static Infragistics.Win.DrawCache;
using System.Collections.Generic;
using System;
using System.ComponentModel;
using System.Security.Permissions;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using System.Windows.Forms.VisualStyles;

using Infragistics.Win.Layout;
using RibbonStyle = Infragistics.Win.UltraWinForm.RibbonStyle;
using PenType = Infragistics.Win.DrawCache.PenType;

namespace Infragistics.Win.UltraWinToolbars
{
	#region QatTopAreaUIElement class

	/// <summary>
	/// UIElement type representing the top section of the QAT that is drawn in the non-client area for the Ribbon and is positioned above the caption.
	/// </summary>
    /// <seealso cref="QuickAccessToolbar.Location"/>
    /// <seealso cref="Ribbon"/>
    /// <seealso cref="Ribbon.QuickAccessToolbar"/>  
    public class QatTopAreaUIElement : UIElement
	{
        #region Constructor

        /// <summary>
        /// Only a caption area element can host the top area.
        /// </summary>
        internal QatTopAreaUIElement( RibbonCaptionAreaUIElement parent )
			: base( parent )
        {
        }

        #endregion Constructor

        #region Private Members

        /// <summary>
        /// Outline traced clockwise from the top right: top edge, left edge (orb curve or a
        /// two-pixel bevel), bottom edge, then the right curve.
        /// </summary>
        internal static GraphicsPath GetBorderPath( Rectangle rect, bool isApplicationMenuVisible )
		{
			GraphicsPath path = new GraphicsPath();			

			path.AddLine( new Point( rect.Right, rect.Top ), new Point( rect.Left, rect.Top ));

			if ( isApplicationMenuVisible )
			{
				path.AddPath( QatTopAreaUIElement.GetLeftCurvePath( rect, true ), false );
			}
			else
			{
				// Without the orb the left side is a straight edge with single-pixel bevels at the
				// top and bottom corners.
				path.AddLine( new Point( rect.Left+1, rect.Top+1 ), new Point( rect.Left, rect.Top+2 ) );
				path.AddLine( new Point( rect.Left, rect.Top+1 ), new Point( rect.Left, rect.Bottom-3 ) );
				path.AddLine( new Point( rect.Left, rect.Bottom-3 ), new Point( rect.Left+1, rect.Bottom-2 ) );
			}

			path.AddLine( new Point( rect.Left, rect.Bottom-1 ), new Point( rect.Right, rect.Bottom-1 ));

			path.AddPath( QatTopAreaUIElement.GetRightCurvePath( rect, true ), false );

			return path;
		}

		/// <summary>
		/// Builds the clip region from the rect plus the curve shapes; the paths are disposed here,
		/// but the caller owns the returned region.
		/// </summary>
		internal static Region GetCurvedRegion( Rectangle rect, bool isApplicationMenuVisible )
		{
			Region region = new Region( rect );

			if ( isApplicationMenuVisible )
			{
				GraphicsPath pathLeft = QatTopAreaUIElement.GetLeftCurvePath( rect, false );
				region.Union( pathLeft );
				pathLeft.Dispose();
			}
			else
			{
				// Xor removes the two corner pixels of each bevel on the left, matching the
				// bevelled outline that GetBorderPath draws.
				region.Xor( new Rectangle( new Point( rect.Left, rect.Top ), new Size( 2, 1 ) ) );
				region.Xor( new Rectangle( new Point( rect.Left, rect.Top + 1 ), new Size( 1, 1 ) ) );
				region.Xor( new Rectangle( new Point( rect.Left, rect.Bottom - 1 ), new Size( 2, 1 ) ) );
				region.Xor( new Rectangle( new Point( rect.Left, rect.Bottom - 2 ), new Size( 1, 1 ) ) );
			}

			GraphicsPath pathRight = QatTopAreaUIElement.GetRightCurvePath( rect, false );

			region.Union( pathRight );

			pathRight.Dispose();

			return region;
		}

		/// <summary>
		/// Samples twelve points of a circle centred left of the rect, one per pixel column, ending
		/// at the rect's left edge.
		/// </summary>
		private static GraphicsPath GetLeftCurvePath( Rectangle rect, bool isBorderPath )
		{
			int radius = 12;
			int originVertical = 21;
            int originHorizontal = 25;

			// The radius of the circle actually sampled is originHorizontal (25), not the radius
			// variable, which only sets the point count and the run to the left.
			int radius_squared = ( int )Math.Pow( originHorizontal, 2 );

			// Example: with rect.Left 100 and rect.Top 0 the centre is (75, 21), and x runs 89 to
			// 100.
			Point origin = new Point( rect.Left - originHorizontal, rect.Top + originVertical );

			Point[] points = new Point[ radius ];
			byte[] types = new byte[ radius ];

			int startX = 1 + rect.Left - radius;

			for ( int i = 0; i < points.Length; i++ )
			{
				int pointX = ( i == 0 ) ? startX : 1 + points[ i - 1 ].X;
				int pointY = origin.Y - ( int )Math.Sqrt( radius_squared - Math.Pow( pointX - ( origin.X ), 2 ) );

				// Points whose circle height lies above the rect are clamped to the top edge.
				if ( pointY < rect.Top )
					pointY = rect.Top;

				points[ i ] = new Point( pointX, pointY );
				types[ i ] = ( byte )( ( i == 0 ) ? 0 : 1 );
			}

			// For the region case, gaps of more than one pixel between neighbouring points are
			// filled with vertical points so the cut-out has no jagged steps.
			if ( false == isBorderPath )
			{
				List<Point> transformedPoints = new List<Point>( );

				for ( int i = 0; i < points.Length; i++ )
				{                    
                    transformedPoints.Add( points[i] );

					if ( i != points.Length - 1 ) // if not the last
                    {
						int diff = points[ i + 1 ].Y - points[ i ].Y;

                        // "jaggies" can show up in the region when our curve is used to cut out a small area for the region, so smooth it out.
						if ( diff > 1 ) // There is a gap
						{
							const int maxGap = 4;
							// diff / 2 is integer division, so the Round has nothing left to do; a
							// diff of 6 gives a gap of 3, adding 2 filler points.
							int gap = ( diff > maxGap )
                                ? ( int )Math.Round( ( double )( diff / 2 ) ) 
                                : 2;

							for ( int j = 1; j < gap; j++ )
                            {
                                transformedPoints.Add( new Point( points[ i ].X, points[ i ].Y + j ) );
                            }
                        }
					}
				}

				points = transformedPoints.ToArray( );
				types = new byte[ points.Length ];

				types[ 0 ] = 0x00;

				for ( int i = 1; i < types.Length; i++ )
					types[ i ] = 0x01;
			}

            // we want to add a line and the curve
			GraphicsPath path1 = new GraphicsPath( new Point[ 2 ]{ new Point( rect.Left, rect.Top ), new Point( rect.Left - radius, rect.Top ) }, new byte[ 2 ]{ 0x00, 0x01 } );
			// The connect flag joins the curve to the end of the top-edge segment, making one
			// figure.
			path1.AddPath( new GraphicsPath( points, types ), true );

			return path1;
		}

		/// <summary>
		/// Builds a quarter circle of radius 8 past the right edge going down, then mirrors it up
		/// from the bottom edge so the right end is rounded at both corners.
		/// </summary>
		private static GraphicsPath GetRightCurvePath( Rectangle rect, bool isBorderPath )
		{
			int radius = 8;
			int radius_squared = ( int )Math.Pow( radius, 2 );

			Point origin = new Point( rect.Right, rect.Top + radius );

			Point[] points = new Point[ radius + 1 ];
			Point[] transformedPoints = new Point[ radius + 1 ];

			byte[] types = new byte[ radius + 1 ];

            // we need a starting point
			points[ 0 ] = new Point( rect.Right, rect.Top );
			types[ 0 ] = 0x00;

			for ( int i = 1; i < points.Length; i++ )
			{
				int pointX = 1 + points[ i - 1 ].X;
				int pointY;

				double val = Math.Pow( pointX - ( origin.X ), 2 );

				// Once x is past the circle's reach, the point is pinned at Right + radius and y
				// steps down by one pixel, giving a straight side.
				if ( val > radius_squared )
				{
					// Shift graph linearly
					pointX = rect.Right + radius;
					pointY = 1 + points[ i - 1 ].Y;
				}
				else
				{
					// Example: radius 8, origin (Right, Top+8); at x = Right+4, y = Top + 8 -
					// round(sqrt(48)) = Top + 1.
					pointY = ( int )Math.Round( origin.Y - Math.Sqrt( radius_squared - Math.Pow( pointX - ( origin.X ), 2 ) ) );
				}

				points[ i ] = new Point( pointX, pointY );
				types[ i ] = 0x01;
			}

			for ( int i = points.Length - 1; i >= 0; i-- )
			{
				// The distance below the top is reused as a distance above the bottom, mirroring
				// the curve; walking backwards reverses it so the lower half runs back toward the
				// rect.
				int lineShiftUp = points[ i ].Y - rect.Top;

				// For the outline the mirror sits one pixel higher, so the stroke stays inside the
				// bottom edge.
				if ( isBorderPath )
					lineShiftUp += 1;

                // line reversal
				transformedPoints[ points.Length - ( 1 + i ) ] = new Point( points[ i ].X, rect.Bottom - lineShiftUp );
			}

			if ( false == isBorderPath )
			{
				// Require an extra pixel since the radius is of less precedence than width when constructing the rect, whereas path's precedence is reverse
				for ( int i = 1; i < points.Length - 1; i++ )
					points[ i ].X += 1;
			}

            // start with the positions from the first part
			GraphicsPath path1 = new GraphicsPath( points, types );

			if ( isBorderPath )
			{
				// Connects the end of the upper curve to one pixel above the start of the mirrored
				// lower curve.
				path1.AddLine( points[ points.Length - 1 ], new Point( transformedPoints[ 0 ].X, transformedPoints[ 0 ].Y - 1 ) );
				path1.AddPath( new GraphicsPath( transformedPoints, types ), false );
			}
			else
			{
				path1.AddPath( new GraphicsPath( transformedPoints, types ), true );

				Rectangle rem = new Rectangle( new Point( rect.Right + radius, points[ points.Length - 1 ].Y - 1 ), new Size( 1, 2 + ( transformedPoints[ 0 ].Y - ( points[ points.Length - 1 ].Y ) ) ) );
				// This one-pixel-wide column fills the straight right side between the two curves,
				// which would otherwise leave a gap in the region.
				path1.AddRectangle( rem );
			}

			return path1;
		}

		#endregion // Private Members

		#region Base Class Overrides

		#region ChildElements

		/// <summary>
		/// Returns true if the element needs to be clipped in its positioned extent.
		/// </summary>
		protected override bool ClipSelf
		{
			get 
			{
				// This.Ribbon is dereferenced without a null check, here and in Region,
				// RectInsideBorders and ToolbarAreaRect.
				switch ( this.Ribbon.Style )
				{
					// Scenic and Office2010 draw their own backgrounds.
					case RibbonStyle.Scenic:
					case RibbonStyle.Office2010:
					case RibbonStyle.Office2013:
						return false;
				}

				// Clips only when a toolbar child exists.
				return this.ChildElements.Count > 0; 
			}
		}

		#endregion // ChildElements

		#region DrawBackColor

		/// <summary>
		/// Draws the background.
		/// </summary>
		/// <param name="drawParams">Parameters for drawing.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			Ribbon ribbon = this.Ribbon;

			if ( null != ribbon )
			{
				switch ( ribbon.Style )
				{
					case RibbonStyle.Scenic:
					case RibbonStyle.Office2010:
					case RibbonStyle.Office2013:
						base.DrawBackColor( ref drawParams );
						return;
				}
			}

			// Fill in the entire top area behind everything in the caption area and over the IE title bar 
			// area for the Office2007/2010 caption-less window.
			Rectangle captionRect = this.RectInsideBorders;

			// Widens the fill 11 pixels left and 21 wider, so it extends past the rect on both
			// sides, under the curved ends.
			Rectangle fillRect = new Rectangle( new Point( captionRect.X - 12 + 1, captionRect.Y ), 
				new Size( captionRect.Width+12+9, captionRect.Height ) );

			drawParams.DrawBackColor( ref drawParams.AppearanceData, fillRect, drawParams.InvalidRect, this.Enabled );
		}

		#endregion // DrawBackColor

		#region DrawBorders

		/// <summary>
		/// Draws the borders.
		/// </summary>
		/// <param name="drawParams">Parameters for drawing.</param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			Ribbon ribbon = this.Ribbon;

			// This reads the ribbon before the null check below, so a null ribbon fails here.
			FileMenuButtonStyle fileMenuButtonStyle = ribbon.FileMenuButtonStyleResolved;

			if ( null != ribbon )
				if ( ribbon.Style == RibbonStyle.Scenic ||
					ribbon.Style == RibbonStyle.Office2010 )
				{
					base.DrawBorders( ref drawParams );
					return;
				}

			// It's very easy to refactor this method so that more concerns are separated out.  For the 
			// time being, however, we keep these concerns together because there is a lot going on with 
			// regard to coordinate positioning that would be far less convenient if broken out.			

            // First, get the rect inside the top four pixels.  First, we calculate this by the ToolbarAreaRect
            // and then work in terms of that.
			Rectangle toolbarAreaRect = this.ToolbarAreaRect;
			// The separator line spans from the element's left edge to two pixels past the toolbar
			// area's right edge, along its bottom row.
			Point lineStart = new Point( this.Rect.Left, toolbarAreaRect.Bottom-1 );
			Point lineEnd = new Point( toolbarAreaRect.Right+2, toolbarAreaRect.Bottom-1 );

			Pen borderPen = drawParams.GetPen( PenType.Border, drawParams.AppearanceData.BorderColor );
			Pen borderPen2 = drawParams.GetPen( PenType.Solid, drawParams.AppearanceData.BorderColor2 );

			bool isApplicationMenuVisible = ribbon != null ? (ribbon.FileMenuButtonStyleResolved == FileMenuButtonStyle.Orb ) : false;
			GraphicsPath borderPath = QatTopAreaUIElement.GetBorderPath( toolbarAreaRect, isApplicationMenuVisible );

			SmoothingMode mode = drawParams.Graphics.SmoothingMode;
			// The old smoothing mode is restored on both exit paths below, since the Graphics is
			// shared with other elements.
			drawParams.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

			drawParams.Graphics.DrawPath( borderPen, borderPath );
			drawParams.Graphics.DrawLine( borderPen2, lineStart, lineEnd );

			// If we are on Office 2007+ glass, or high-contrast, or using the Silver color scheme, 
            // skip the inner shadow borders
			if (ribbon != null && ribbon.ToolbarsManager != null && 
				ribbon.ToolbarsManager.StyleResolved != ToolbarStyle.Office2007 || 
				ribbon.IsOnGlassArea || 
				Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Silver || 
				Utilities.IsHighContrast )
			{
				drawParams.Graphics.SmoothingMode = mode;
				return;
			}

			// Draw inner border
			int innerBorderOffset = 4;

			// An inactive caption takes 50 off every shadow alpha, e.g. Blue's inner shadow goes
			// from 150 to 100.
			int innerBorderAlpha = ribbon.DrawCaptionAsActive ? 0 : 50;

			Color innerShadowColor = Color.Transparent;
			Color outerShadowColor = Color.Transparent;

			// Any scheme other than Blue or Black keeps both shadow colours transparent.
			if ( Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue )
			{
				innerShadowColor = Color.FromArgb( 150 - innerBorderAlpha, Color.White );
				outerShadowColor = Color.FromArgb( 75 - innerBorderAlpha, Color.White );
			}
			else if ( Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black )
			{
				innerShadowColor = Color.FromArgb( 225 - innerBorderAlpha, drawParams.AppearanceData.BorderColor );
				outerShadowColor = Color.FromArgb( 125 - innerBorderAlpha, drawParams.AppearanceData.BorderColor );
			}

			// With the orb, the shadow lines start 12 pixels further left, matching the orb's
			// 12-pixel inset of the rect.
			int menuOffset = ( fileMenuButtonStyle == FileMenuButtonStyle.Orb ) ? 12 : 2;

			Rectangle inner1Symbolic = this.RectInsideBorders;

			Point inner1UpperLeft = new Point( inner1Symbolic.Left - menuOffset - 1, inner1Symbolic.Y - 1);
			Point inner1UpperRight = new Point( inner1Symbolic.Right + 4, inner1UpperLeft.Y );

			Point inner1LeftVertexUpper = new Point( inner1UpperLeft.X + innerBorderOffset , inner1UpperLeft.Y );
			Point inner1RightVertexUpper = new Point( inner1UpperRight.X - ( 1 + innerBorderOffset ), inner1UpperRight.Y );

			Point inner1LeftVertexLower = new Point( inner1UpperLeft.X, inner1UpperLeft.Y - 1 );
			Point inner1RightVertexLower = new Point( inner1UpperRight.X, inner1UpperRight.Y - 1 );

			Point inner1LeftVertexVertLower = new Point( inner1LeftVertexUpper.X, inner1LeftVertexUpper.Y - 1 );
			Point inner1RightVertexVertLower = new Point( inner1RightVertexUpper.X, inner1RightVertexUpper.Y - 1 );

			Point inner2LowerLeft = new Point( inner1Symbolic.X - 2, inner1Symbolic.Bottom );
			Point inner2LowerLeft2 = new Point( inner2LowerLeft.X + innerBorderOffset, inner2LowerLeft.Y );

			Point inner2LowerRight = new Point( inner1Symbolic.Right + 4, inner1Symbolic.Bottom );
			Point inner2LowerRight2 = new Point( inner2LowerRight.X - ( 1 + innerBorderOffset ), inner2LowerRight.Y );

			// Draw horizontal lines
			using ( Pen borderPenWhite = new Pen( innerShadowColor ) )
			{
				drawParams.Graphics.DrawLine( borderPenWhite, inner1LeftVertexUpper, inner1RightVertexUpper );
				drawParams.Graphics.DrawLine( borderPenWhite, inner2LowerLeft2, inner2LowerRight2 );
			}

			// Left
			using ( Brush borderBrush = new LinearGradientBrush( inner1LeftVertexUpper, inner1UpperLeft, innerShadowColor, Color.Transparent ) )
			using ( Pen borderPenWhite = new Pen( borderBrush ) )
			{
				drawParams.Graphics.DrawLine( borderPenWhite, inner1UpperLeft, inner1LeftVertexUpper );
			}

			// Right
			using ( Brush borderBrush = new LinearGradientBrush( inner1RightVertexUpper, inner1UpperRight, innerShadowColor, Color.Transparent ) )
			using ( Pen borderPenWhite = new Pen( borderBrush ) )
			{
				drawParams.Graphics.DrawLine( borderPenWhite, inner1RightVertexUpper, inner1UpperRight );
			}

			// Draw horizontal lines
			using ( Pen borderPenSingleComposite = new Pen( outerShadowColor ) )
			{
				drawParams.Graphics.DrawLine( borderPenSingleComposite, inner1LeftVertexVertLower, inner1RightVertexVertLower );
			}

			// Left
			using ( Brush borderBrush = new LinearGradientBrush( inner1LeftVertexVertLower, inner1LeftVertexLower, outerShadowColor, Color.Transparent ) )
			using ( Pen borderPenSingleComposite = new Pen( borderBrush ) )
			{
				drawParams.Graphics.DrawLine( borderPenSingleComposite, inner1LeftVertexLower, inner1LeftVertexVertLower );
			}

			// Right
			using ( Brush borderBrush = new LinearGradientBrush( inner1RightVertexVertLower, inner1RightVertexLower, outerShadowColor, Color.Transparent ) )
			using ( Pen borderPenSingleComposite = new Pen( borderBrush ) )
			{
				drawParams.Graphics.DrawLine( borderPenSingleComposite, inner1RightVertexVertLower, inner1RightVertexLower );
			}
			                
			// Left horizontal
            using ( Brush borderBrush = new LinearGradientBrush( inner2LowerLeft2, inner2LowerLeft, innerShadowColor, Color.Transparent ) )
            using ( Pen borderPenWhite = new Pen( borderBrush ) )
            {
                drawParams.Graphics.DrawLine( borderPenWhite, inner2LowerLeft, inner2LowerLeft2 );
            }

            // Right horizontal
            using ( Brush borderBrush = new LinearGradientBrush( inner2LowerRight2, inner2LowerRight, innerShadowColor, Color.Transparent ) )
            using ( Pen borderPenWhite = new Pen( borderBrush ) )
            {
                drawParams.Graphics.DrawLine( borderPenWhite, inner2LowerRight2, inner2LowerRight );
            }

            // We must reset
            drawParams.Graphics.SmoothingMode = mode;
		}

		#endregion // DrawBorders

		#region DrawForeground

		/// <summary>
		/// Draws the foreground.
		/// </summary>
		/// <param name="drawParams">Parameters for drawing.</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Ribbon ribbon = this.Ribbon;

			// The glow is drawn only for Scenic and Office2010; Office2013 falls through to the
			// base only.
			if ( null != ribbon )
				if ( ribbon.Style == RibbonStyle.Scenic ||
					ribbon.Style == RibbonStyle.Office2010 )
				{
					if ( false == Utilities.IsHighContrast )
					{
						using ( GraphicsPath path = new GraphicsPath( ) )
						{
							path.StartFigure( );

							Rectangle pathRect = this.Rect;
							// Half the height is the end-cap radius, giving a pill shape; e.g. 60
							// by 20 gives caps of radius 10 and a straight run of 40.
							int endCapRadius = pathRect.Height / 2;
							int throughBlockWidth = pathRect.Width - ( endCapRadius * 2 );
							path.AddLine( pathRect.X + endCapRadius, pathRect.Y, pathRect.X + endCapRadius + throughBlockWidth, pathRect.Y );
							path.AddArc( pathRect.X + throughBlockWidth, pathRect.Y, endCapRadius * 2, pathRect.Height - 1, -90.0f, 180.0f );
							path.AddLine( pathRect.X + endCapRadius + throughBlockWidth, pathRect.Y + pathRect.Height, pathRect.X + endCapRadius, pathRect.Y + pathRect.Height );
							path.AddArc( pathRect.X, pathRect.Y, endCapRadius * 2, pathRect.Height - 1, 90.0f, 180.0f );
							path.CloseFigure( );

							using ( PathGradientBrush g = new PathGradientBrush( path ) )
							{
								g.CenterColor = Color.FromArgb( 64, Color.White );
								// Focus scales widen the solid centre to 90% of the width and 30%
								// of the height before it fades to transparent at the edge.
								g.FocusScales = new PointF( 0.9F, 0.3F );
								g.SurroundColors = new Color[] { Color.Transparent };
								drawParams.Graphics.FillRectangle( g, pathRect );
							}
						}
					}
				}

			base.DrawForeground( ref drawParams );
		}

		#endregion // DrawForeground

		#region InitAppearance

		/// <summary>
		/// Initializes the AppearanceData structure appropriate to the element.
		/// </summary>
		/// <param name="appearance">Reference to an AppearanceData structure that should be initialized.</param>
		/// <param name="requestedProps">Flags indicating which properties are being requested.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			Ribbon ribbon = this.Ribbon;

			if ( null != ribbon )
				ribbon.ResolveQatTopAreaAppearance( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion InitAppearance

		#region NonClientArea

		/// <summary>
		/// Returns the non-client hit test code for the specified point.
		/// </summary>
		/// <param name="point">The point to test.</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override int GetNonClientHitTestCode( Point point )
		{
			// HTCLIENT
			return 1;
		}

		#endregion // NonClientArea

		#region Region

		/// <summary>
		/// Positions the child elements from top to bottom.
		/// </summary>
		protected override void PositionChildElements()
		{
			// As in the bottom area, the existing toolbar element is reused across layout passes.
			ToolbarUIElement qatElement = UIElement.ExtractExistingElement( this.childElementsCollection, typeof( ToolbarUIElement ), true ) as ToolbarUIElement;

            this.ChildElements.Clear();

			Ribbon ribbon = this.Ribbon;

			if ( null != ribbon &&
				null != ribbon.RibbonContainer )
			{
				if ( null == qatElement )
					qatElement = new ToolbarUIElement( this, ribbon.QuickAccessToolbar, ribbon.RibbonContainer );
				else
					qatElement.InitializeElement( ribbon.QuickAccessToolbar );

				ribbon.Metrics.AdjustQatWidthIfNecessary();

				qatElement.Rect = this.RectInsideBorders;

				// Add the element to the the child elements collection
				this.ChildElements.Add( qatElement );
			}
		}

		/// <summary>
		/// Returns the actual UI region that represents this element.
		/// </summary>
		public override Region Region
		{
			get
			{
				// Null means these styles use no custom clip region.
				if ( Ribbon.Style == RibbonStyle.Scenic )
					return null;

				if ( Ribbon.Style == RibbonStyle.Office2010 )
					return null;

				if ( Ribbon.Style == RibbonStyle.Office2013 )
					return null;

				// The caller owns the returned region.
				Region region = QatTopAreaUIElement.GetCurvedRegion( this.ToolbarAreaRect, Ribbon.FileMenuButtonStyleResolved == FileMenuButtonStyle.Orb );

				Rectangle gr = this.RectInsideBorders;

				// Extends the region two pixels above the inside-borders rect, reaching 13 pixels
				// left of it, so the inner shadow lines drawn in DrawBorders are not clipped.
				Rectangle gr1 = new Rectangle( new Point( gr.Left - ( 12 + 1 ), gr.Y - 2 ), new Size( gr.Width + 12 + 2 + 3, 2 ) );
				// Extends the region one pixel below for the lower shadow line.
				Rectangle gr2 = new Rectangle( new Point( gr.Left - 2, gr.Bottom ), new Size( gr.Width + 2 + 5, 1 ) );

				region.Union( gr1 );
				region.Union( gr2 );

				return region;
			}
		}

		/// <summary>
		/// Returns a rectangle that has been positioned by the parent element and represents the extents of the 
		/// client area of the element, mirroring the margins returned by the BorderThickness property.  If the 
		/// RectValue property is set, it will override the rectangle positioned by the parent element.  If the 
		/// RectValue property is an empty rectangle, the parent positioned extent will be used.
		/// </summary>
		public override Rectangle RectInsideBorders
		{
			get
			{
				Rectangle r = this.Rect;

				// The orb overlaps the left 12 pixels, so content starts past it.
				if ( this.Ribbon.FileMenuButtonStyleResolved == FileMenuButtonStyle.Orb )
				{
					r.X += 12;
					r.Width -= 12;
				}

				switch ( this.Ribbon.Style )
				{
					// Example: for Square with orb, a 200 by 30 rect at (0,0) becomes (14, 2) with
					// size 177 by 27.
					case RibbonStyle.Square:
						r.X += 2;
						r.Width -= 11;

						r.Y += 2;
						r.Height -= 3;
						break;
				}

				return r;
			}
		}

		#endregion // Region

		#region UIRole

		/// <summary>
		/// Role of the element. Exposed to provide support for different elements to have their visuals rendered by different aspect pack UI roles.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				Ribbon ribbon = this.Ribbon;

				if ( null == ribbon )
					return null;

				return StyleUtils.GetRole( ribbon.ToolbarsManager, StyleUtils.Role.QuickAccessToolbarTop );
			}
		}

		#endregion // UIRole

        #endregion Base Class Overrides

        #region Properties

        private Ribbon Ribbon
		{
			get { return this.GetContext( typeof( Ribbon ) ) as Ribbon; }
		}

        /// <summary>
        /// Same insets as RectInsideBorders except that Square keeps X, taking only the nine pixels
        /// off the width.
        /// </summary>
        private Rectangle ToolbarAreaRect
		{
			get
			{
				Rectangle r = this.Rect;

				if ( this.Ribbon.Style == RibbonStyle.Square )
					r.Width -= 9;

				if ( this.Ribbon.FileMenuButtonStyleResolved == FileMenuButtonStyle.Orb )
				{
					r.X += 12;
					r.Width -= 12;
				}

				switch ( this.Ribbon.Style )
				{
					case RibbonStyle.Square:
						r.Y += 2;
						r.Height -= 3;
						break;
				}

				return r;

			}
		}

		#endregion // Properties
	}

	#endregion // QatTopAreaUIElement class
}
