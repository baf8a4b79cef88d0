using System;


namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// Utility class providing static methods for calculating tab orientations.
	/// </summary>
	internal class TabUtilities
	{
		#region Constructor
		/// <summary>
		/// Creates a new <see cref="TabUtilities"/> instance
		/// </summary>
		private TabUtilities()
		{
		}
		#endregion Constructor

		#region Methods

		#region CalculatePropertyPage2003SlopeExtent

		// We need to know about the total length of the slope so we can determine if there's room for it on the render.
		internal static double CalculatePropertyPage2003SlopeExtent(int height)
		{
			// The tab width is the minimum of the tab height or 15
			int width = (int)TabUtilities.CalculatePropertyPage2003TabWidth(height);
			// The slope's length will be a diagonal line from the lower left to top right.
			return Math.Sqrt(Math.Pow(height, 2d) + Math.Pow(width, 2d));
		}
		#endregion //CalculatePropertyPage2003SlopeExtent

		#region CalculatePropertyPage2003TabWidth

		/// <summary>
		/// Width of the sloped part of the tab, capped at 15 pixels so tall tabs keep the same
		/// slope width; for example a height of 10 gives 10 and a height of 22 gives 15.
		/// </summary>
		internal static double CalculatePropertyPage2003TabWidth(int height)
		{
			return Math.Min((double)height, 15d);
		}

		#endregion CalculatePropertyPage2003TabWidth

		#region GetPropertyPage2003Path



		/// <summary>
		/// Builds the outline for TopLeft or LeftTop, then mirrors or rotates it into the requested
		/// orientation, so every orientation shares one drawing; the caller owns and must dispose
		/// the returned path.
		/// </summary>
		internal static System.Drawing.Drawing2D.GraphicsPath GetPropertyPage2003Path(TabOrientation tabOrientation, System.Drawing.Rectangle r, int leadingSlopeExtent)
		{
			// Create a new object for path
			System.Drawing.Drawing2D.GraphicsPath r_Path = new System.Drawing.Drawing2D.GraphicsPath(System.Drawing.Drawing2D.FillMode.Winding);

			// Stays null for TopLeft and LeftTop and for any other value, which leaves the path
			// untransformed.
			System.Drawing.Drawing2D.Matrix m = null;

			// Convert rectangle object to rect f
			System.Drawing.RectangleF  rect = new System.Drawing.RectangleF(r.X, r.Y, r.Width, r.Height);
			switch(tabOrientation)
			{
				case TabOrientation.TopLeft:
				case TabOrientation.TopRight:
				case TabOrientation.BottomLeft:
				case TabOrientation.BottomRight:
				{
					// Mirroring about the vertical centre uses an X offset of Right + Left, so x
					// maps to Left + Right - x and the rectangle stays in place; for example Left
					// 10 and Right 60 send x = 10 to 60.
					if (tabOrientation == TabOrientation.TopRight)
						m = new System.Drawing.Drawing2D.Matrix(-1, 0, 0, 1, rect.Right + rect.Left, 0);
					else if (tabOrientation == TabOrientation.BottomLeft)
					{
						m = new System.Drawing.Drawing2D.Matrix(-1, 0, 0, 1, rect.Right + rect.Left, 0);
						// BottomLeft is mirrored and then rotated 180 degrees about the centre,
						// which leaves the tab flipped vertically only.
						m.RotateAt(180, new System.Drawing.PointF(rect.Left + rect.Width / 2.0f, rect.Top + rect.Height / 2.0f));
					}
					else if (tabOrientation == TabOrientation.BottomRight)
					{
						m = new System.Drawing.Drawing2D.Matrix();
						m.RotateAt(180, new System.Drawing.PointF(rect.Left + rect.Width / 2.0f, rect.Top + rect.Height / 2.0f));
					}

					// Make sure that there's room for the slope line.  Just adjust it to whatever is available.
					if ( leadingSlopeExtent > rect.Width - 3)
						leadingSlopeExtent = (int)rect.Width - 3;

					double tabWidth = TabUtilities.CalculatePropertyPage2003TabWidth((int)rect.Height);
					// Both inner Bezier control points sit here, one tab width plus four pixels
					// right of the left edge on the top line; for example Left 0 and height 20
					// give Round(15 + 3 + 0 + 1) = 19.
					int tempXStartPoint = (int)Math.Round(tabWidth + 3 + rect.Left + 1);
					r_Path.AddLine(rect.Left, rect.Bottom, rect.Left+1, rect.Bottom - 1);
					r_Path.AddBezier(rect.Left+1, rect.Bottom - 1, tempXStartPoint, rect.Top, tempXStartPoint, rect.Top, rect.Left + leadingSlopeExtent + 3, rect.Top);
					// The half-pixel offsets on the top, right and bottom edges push the outline
					// outward so a fill of this path covers the edge pixels the border pen draws.
					r_Path.AddLine(rect.Left + leadingSlopeExtent + 3, rect.Top - 0.5f, rect.Right - 3, rect.Top - 0.5f);
					r_Path.AddLine(rect.Right - 2, rect.Top + 1, rect.Right, rect.Top + 3);
					r_Path.AddLine(rect.Right + 0.5f, rect.Top + 3, rect.Right + 0.5f, rect.Bottom);
					r_Path.AddLine(rect.Right, rect.Bottom + 0.5f, rect.Left, rect.Bottom + 0.5f);
				}
					break;

				case TabOrientation.LeftTop:
				case TabOrientation.LeftBottom:
				case TabOrientation.RightTop:
				case TabOrientation.RightBottom:
				{
					if (tabOrientation == TabOrientation.LeftBottom)
						m = new System.Drawing.Drawing2D.Matrix(1, 0, 0, -1, 0, rect.Bottom + rect.Top);
					else if (tabOrientation == TabOrientation.RightBottom)
					{
						m = new System.Drawing.Drawing2D.Matrix();
						// RightBottom is nudged half a pixel before the rotation to line the
						// rotated fill up with the border drawn for the same orientation.
						m.Translate(0.5f, 0);
						m.RotateAt(180, new System.Drawing.PointF(rect.Left + rect.Width / 2.0f, rect.Top + rect.Height / 2.0f));
					}
					else if (tabOrientation == TabOrientation.RightTop)
					{
						m = new System.Drawing.Drawing2D.Matrix(1, 0, 0, -1, 0, rect.Bottom + rect.Top);
						m.RotateAt(180, new System.Drawing.PointF(rect.Left + rect.Width / 2.0f, rect.Top + rect.Height / 2.0f));
					}

					// Make sure that there's room for the slope line.  Just adjust it to whatever is available.
					if ( leadingSlopeExtent > rect.Height - 3)
						leadingSlopeExtent = (int)rect.Height - 3;

					// For vertical tabs the rectangle's width plays the part of the height, so the
					// slope runs down the left side.
					double tabWidth = TabUtilities.CalculatePropertyPage2003TabWidth((int)rect.Width);
					int tempYStartPoint = (int)Math.Round(tabWidth + 3 + rect.Top + 1);
					r_Path.AddLine(rect.Right + 0.5f , rect.Top,  rect.Right - 1, rect.Top + 1);
					r_Path.AddBezier(rect.Right - 1 , rect.Top + 1 , rect.Left, tempYStartPoint, rect.Left, tempYStartPoint, rect.Left, rect.Top + leadingSlopeExtent + 2);
					r_Path.AddLine(rect.Left, rect.Top + leadingSlopeExtent + 2, rect.Left, rect.Bottom - 3);
					r_Path.AddLine(rect.Left + 1, rect.Bottom - 2, rect.Left + 3, rect.Bottom);
					r_Path.AddLine(rect.Left + 3 , rect.Bottom + 0.5f, rect.Right + 0.5f, rect.Bottom + 0.5f);
					r_Path.AddLine(rect.Right + 0.5f, rect.Top, rect.Right + 0.5f, rect.Bottom + 0.5f);
				}
					break;
			}


			// Draw the changes for the matrices
			if (m != null)
			{
				// Transform bakes the matrix into the path points, so the matrix can be disposed
				// right away.
				r_Path.Transform (m);
				m.Dispose ();
			}

			return r_Path;
		}


		#endregion GetPropertyPage2003Path

		#region TabUtilities

		/// <summary>
		/// Draws the border in three passes: a white highlight shifted one pixel in, a lighter
		/// shadow on the far side, then the full outline in the border colour over the top, so the
		/// order of the passes decides which colour wins where they overlap.
		/// </summary>
		internal static void DrawPropertyPage2003TabBorder(ref UIElementDrawParams drawParams, TabOrientation tabOrientation, System.Drawing.Rectangle rect, int leadingSlopeExtent)
		{
			// We need to reverse the orientation if RTL
			if (drawParams.Element.RightToLeftResolved)
				tabOrientation = TabUtilities.GetTabOrientationForRTL(tabOrientation);

			System.Drawing.Drawing2D.Matrix transform = null;
			System.Drawing.Drawing2D.Matrix originalTransform = null;
			System.Drawing.Color borderColor = drawParams.AppearanceData.BorderColor;

			// An empty border colour falls back to the fore colour; the highlight keeps the
			// border's alpha so a translucent border gives a translucent highlight.
			if (borderColor.IsEmpty)
				borderColor = drawParams.AppearanceData.ForeColor;

			System.Drawing.Color highLightColor = System.Drawing.Color.FromArgb(borderColor.A, System.Drawing.Color.White);
			System.Drawing.Color shadowColor = Infragistics.Win.DrawUtility.LightLight(borderColor);
			System.Drawing.Color darkShadowColor = borderColor;

			System.Drawing.Pen highLightPen = drawParams.GetPen(DrawCache.PenType.Solid, highLightColor);
			System.Drawing.Graphics g = drawParams.Graphics;

			switch (tabOrientation)
			{
				case TabOrientation.TopLeft:
				case TabOrientation.TopRight:
				case TabOrientation.BottomLeft:
				case TabOrientation.BottomRight:
				{
					if (tabOrientation == TabOrientation.TopRight)
					{
						originalTransform = g.Transform;
						// The graphics' existing offset is added into the new matrix because
						// assigning Transform replaces it, and the old matrix is kept so it can be
						// put back at the end. Only the offset carries over; any scaling or
						// rotation in the old matrix does not.
						transform = new System.Drawing.Drawing2D.Matrix(-1, 0, 0, 1, rect.Right + rect.Left + originalTransform.OffsetX, 0 + originalTransform.OffsetY);
						g.Transform = transform;
					}
					else if (tabOrientation == TabOrientation.BottomLeft)
					{
						originalTransform = g.Transform;
						transform = new System.Drawing.Drawing2D.Matrix(-1, 0, 0, 1, rect.Right + rect.Left + originalTransform.OffsetX, originalTransform.OffsetY);
						transform.RotateAt(180, new System.Drawing.PointF(rect.Left + rect.Width / 2.0f, rect.Top + rect.Height / 2.0f));
						g.Transform = transform;

						// Let the matrix handle the positioning, but decrement it since we will overdraw a line in the bottom right corner.
						rect.Y += 1;
						rect.Height -= 1;
						rect.Width -= 1;
					}
					else if (tabOrientation == TabOrientation.BottomRight)
					{
						originalTransform = g.Transform;
						transform = new System.Drawing.Drawing2D.Matrix(1, 0, 0, 1, originalTransform.OffsetX, originalTransform.OffsetY);
						transform.RotateAt(180, new System.Drawing.PointF(rect.Left + rect.Width / 2.0f, rect.Top + rect.Height / 2.0f));
						g.Transform = transform;

						// Decrement both sides slightly since we're overdrawing a line.
						rect.X += 1;
						rect.Y += 1;
						rect.Height -= 1;
						rect.Width -= 1;
					}
					else
						// This is a little unfortunate, but necessary to work around rounding issues when zoomed.  We have to overdraw a bit sometimes, otherwise
						// we get a gap to the left of the tab.
						rect.X -= 1;

					// Make sure that there's room for the slope line.  Just adjust it to whatever is available.
					if ( leadingSlopeExtent > rect.Width - 3)
						leadingSlopeExtent = rect.Width - 3;

					double tempWidth = TabUtilities.CalculatePropertyPage2003TabWidth(rect.Height);
					int tempXStartPoint = (int)Math.Round(tempWidth + 2 + rect.Left + 1);

					// This one-pixel shift affects only the highlight and shadow passes; it is
					// undone before the border pass so the border lies on the rectangle itself.
					g.TranslateTransform(0, 1);
					g.DrawBezier(highLightPen, rect.Left+1, rect.Bottom - 1 , tempXStartPoint, rect.Top, tempXStartPoint, rect.Top, rect.Left + leadingSlopeExtent, rect.Top);
					g.DrawLine(highLightPen, rect.Left + leadingSlopeExtent, rect.Top, rect.Right - 3, rect.Top);

					// The variable is reused for each colour, and the pens come from the draw
					// cache, so none of them are disposed here.
					highLightPen = drawParams.GetPen(DrawCache.PenType.Solid, shadowColor);
					g.DrawLine(highLightPen, rect.Right - 2, rect.Top, rect.Right - 1, rect.Top + 1);
					g.DrawLine(highLightPen, rect.Right - 1, rect.Top + 2, rect.Right - 1, rect.Bottom - 1);

					highLightPen = drawParams.GetPen(DrawCache.PenType.Solid, darkShadowColor);
					g.TranslateTransform(0, -1);
					g.DrawLine(highLightPen, rect.Left, rect.Bottom, rect.Left + 1, rect.Bottom - 1);
					g.DrawBezier(highLightPen, rect.Left+1, rect.Bottom - 1 , tempXStartPoint, rect.Top, tempXStartPoint, rect.Top, rect.Left + leadingSlopeExtent, rect.Top);
					g.DrawLine(highLightPen, rect.Left + leadingSlopeExtent, rect.Top, rect.Right - 2, rect.Top);
					g.DrawLine(highLightPen, rect.Right - 1, rect.Top + 1, rect.Right, rect.Top + 2);
					g.DrawLine(highLightPen, rect.Right, rect.Top + 2, rect.Right, rect.Bottom);
				}
					break;

				case TabOrientation.LeftTop:
				case TabOrientation.LeftBottom:
				case TabOrientation.RightTop:
				case TabOrientation.RightBottom:
				{
					if (tabOrientation == TabOrientation.LeftBottom)
					{
						originalTransform = g.Transform;
						// For vertical tabs the flip is about the horizontal centre, so the Y
						// offset is Bottom + Top plus the existing Y offset.
						transform = new System.Drawing.Drawing2D.Matrix(1, 0, 0, -1, 0 + originalTransform.OffsetX, rect.Bottom + rect.Top + originalTransform.OffsetY);
						g.Transform = transform;
					}
					else if (tabOrientation == TabOrientation.RightBottom)
					{
						originalTransform = g.Transform;
						transform = new System.Drawing.Drawing2D.Matrix(1, 0, 0, 1, originalTransform.OffsetX, originalTransform.OffsetY);
						transform.RotateAt(180, new System.Drawing.PointF(rect.Left + rect.Width / 2.0f, rect.Top + rect.Height / 2.0f));
						g.Transform = transform;

						// Decrement both sides slightly since we're overdrawing a line.
						rect.X += 1;
						rect.Y += 1;
						rect.Height -= 1;
						rect.Width -= 1;
					}
					else if (tabOrientation == TabOrientation.RightTop)
					{
						originalTransform = g.Transform;
						transform = new System.Drawing.Drawing2D.Matrix(1, 0, 0, -1, 0 + originalTransform.OffsetX, rect.Bottom + rect.Top + originalTransform.OffsetY);
						transform.RotateAt(180, new System.Drawing.PointF(rect.Left + rect.Width / 2.0f, rect.Top + rect.Height / 2.0f));
						g.Transform = transform;

						// Let the matrix handle the horizontal positioning, but decrement it since we will overdraw a line in the bottom right corner.
						rect.X += 1;
						rect.Height -= 1;
						rect.Width -= 1;
					} else
						rect.Y -= 1;

					// Make sure that there's room for the slope line.  Just adjust it to whatever is available.
					if ( leadingSlopeExtent > rect.Height - 3)
						leadingSlopeExtent = rect.Height - 3;

					double tempWidth = TabUtilities.CalculatePropertyPage2003TabWidth(rect.Width);
					int tempYStartPoint = (int)Math.Round(tempWidth + 2 + rect.Top + 1);

					// Vertical tabs shift the highlight one pixel sideways rather than down.
					g.TranslateTransform(1, 0);
					g.DrawBezier(highLightPen, rect.Right - 1, rect.Top + 1, rect.Left, tempYStartPoint, rect.Left, tempYStartPoint, rect.Left, rect.Top + leadingSlopeExtent);
					g.DrawLine(highLightPen, rect.Left, rect.Top + leadingSlopeExtent, rect.Left, rect.Bottom - 3);

					highLightPen = drawParams.GetPen(DrawCache.PenType.Solid, shadowColor);
					g.DrawLine(highLightPen, rect.Left, rect.Bottom - 2, rect.Left + 1, rect.Bottom - 1);
					g.DrawLine(highLightPen, rect.Left + 2, rect.Bottom - 1, rect.Right -1, rect.Bottom - 1);

					highLightPen = drawParams.GetPen(DrawCache.PenType.Solid, darkShadowColor);
					g.TranslateTransform(-1, 0);
					g.DrawLine(highLightPen, rect.Right, rect.Top, rect.Right - 1, rect.Top + 1);
					g.DrawBezier(highLightPen, rect.Right - 1, rect.Top + 1, rect.Left, tempYStartPoint, rect.Left, tempYStartPoint, rect.Left, rect.Top + leadingSlopeExtent);
					g.DrawLine(highLightPen, rect.Left, rect.Top + leadingSlopeExtent, rect.Left, rect.Bottom - 2);
					g.DrawLine(highLightPen, rect.Left + 1, rect.Bottom - 1, rect.Left + 2, rect.Bottom);
					g.DrawLine(highLightPen, rect.Left + 2, rect.Bottom, rect.Right, rect.Bottom);
				}
					break;
			}

			// Draw the changes for the matrices
			if (transform != null)
				g.Transform = originalTransform;

			// Dispose the allocated resource for matrix data
			if (transform != null)
				transform.Dispose();
		}

		#endregion TabUtilities

		#region GetTabOrientationForRTL
		/// <summary>
		/// Returns the TabOrientation to use when RightToLeft by flipping left and right
		/// </summary>
		/// <param name="orientation"></param>
		/// <returns></returns>
		internal static TabOrientation GetTabOrientationForRTL(TabOrientation orientation)
		{
			// Left and right are swapped for right-to-left layouts. Default is treated like
			// TopLeft, and unknown values also end up as TopRight.
			switch (orientation)
			{
				case TabOrientation.Default:
				case TabOrientation.TopLeft:
					return TabOrientation.TopRight;
				case TabOrientation.TopRight:
					return TabOrientation.TopLeft;
				case TabOrientation.BottomLeft:
					return TabOrientation.BottomRight;
				case TabOrientation.BottomRight:
					return TabOrientation.BottomLeft;

				case TabOrientation.LeftBottom:
					return TabOrientation.RightBottom;
				case TabOrientation.LeftTop:
					return TabOrientation.RightTop;
				case TabOrientation.RightTop:
					return TabOrientation.LeftTop;
				case TabOrientation.RightBottom:
					return TabOrientation.LeftBottom;

				default:
					return TabOrientation.TopRight;
			}
		}
		#endregion //GetTabOrientationForRTL
		#endregion
	}
}
