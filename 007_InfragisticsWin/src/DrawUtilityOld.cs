using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
    #region DrawUtility class

    /// <summary>
    /// A static class that provides helper methods used for drawing custom UIElements.
    /// </summary>
    /// <include file='doc\DrawUtility.uex' path='docs/class[@name="DrawUtility"]/*' />
    public partial class DrawUtility
    {
		#region Constructor/Destructor

        static DrawUtility()
        {
			ts_cachedGraphics = null;
			ts_cachedGraphicsRefCount = 0;
			ImageDisabledMonitorLock = new object();
			useGDIPlusTextRendering = true;
			screenDpi = SizeF.Empty;
			scalingFactor = -1;
			dpiAwareScalingFactor = -1;

			try
			{
				InitUserPreferenceChanged();
			}
			catch
			{
				// InitUserPreferenceChanged() will throw an exception if the caller doesn't have
				// the required permissions
			}
        }
		#endregion Constructor/Destructor

		#region Private Methods

		#region DrawBordersHelper

		private static void DrawBordersHelper(Graphics gr, UIElementBorderStyle style, Border3DSide sides, Corners roundedCorners,
			Pen outerLeftTopPen, Pen outerRightBottomPen, Pen innerLeftTopPen, Pen innerRightBottomPen,
			RectangleF rect, RectangleF invalidRect, IDrawCache drawCache)
		{
			// Dotted and dashed pens need the dash phase aligned on partial redraws, handled in
			// the per-side helper.
			bool isDashedPen = style == UIElementBorderStyle.Dotted || style == UIElementBorderStyle.Dashed;

			// draw the inner borders first, inside the outer ones
			if (innerLeftTopPen != null && style != UIElementBorderStyle.Rounded1Etched)
			{
				RectangleF innerRect = rect;

				// With all sides drawn the inner rect shrinks by one pixel on each edge; otherwise
				// only the drawn sides are pulled in, so an absent side keeps the inner line flush
				// with the edge.
				if (sides == Border3DSide.All)
				{
					innerRect.Inflate(-1f, -1f);
				}
				else
				{
					if ((sides & Border3DSide.Left) != 0)
					{
						innerRect.X += 1f;
						innerRect.Width -= 1f;
					}

					if ((sides & Border3DSide.Top) != 0)
					{
						innerRect.Y += 1f;
						innerRect.Height -= 1f;
					}

					// Right and bottom only reduce the size, since the origin is unaffected by
					// those edges.
					if ((sides & Border3DSide.Right) != 0)
						innerRect.Width -= 1f;

					if ((sides & Border3DSide.Bottom) != 0)
						innerRect.Height -= 1f;
				}

				DrawBordersHelper(gr, sides, innerLeftTopPen, innerRightBottomPen, innerRect, invalidRect, isDashedPen);
			}

			// The outer border is drawn after the inner one, so where they overlap the outer pen
			// wins.
			switch (style)
			{
				case UIElementBorderStyle.Rounded1:
					DrawRounded1Border(gr, sides, outerLeftTopPen, rect, invalidRect, roundedCorners, true);
					break;

				case UIElementBorderStyle.Rounded4:
					DrawRoundedBorderHelper(drawCache, gr, sides, roundedCorners, outerLeftTopPen, DrawCache.PenType.Solid, rect, invalidRect, 4);
					break;

				case UIElementBorderStyle.Rounded4Thick:
					DrawRoundedBorderHelper(drawCache, gr, sides, roundedCorners, outerLeftTopPen, DrawCache.PenType.Thick, rect, invalidRect, 4);
					break;

				case UIElementBorderStyle.Rounded3:
					DrawRoundedBorderHelper(drawCache, gr, sides, roundedCorners, outerLeftTopPen, DrawCache.PenType.Solid, rect, invalidRect, 3);
					break;

				// Nothing is drawn for this style on this path.
				case UIElementBorderStyle.Rounded1Etched:
					break;

				default:
					DrawBordersHelper(gr, sides, outerLeftTopPen, outerRightBottomPen, rect, invalidRect, isDashedPen);
					break;
			}
		}

		private static void DrawBordersHelper(Graphics gr, Border3DSide sides, Pen leftTopPen, Pen rightBottomPen,
			RectangleF rect, RectangleF invalidRect, bool isDashedPen)
		{
			RectangleF borderRect = rect;
			// Width and height are reduced by one because GDI+ lines run through pixel centres; a
			// 10-pixel rect puts its right line at X + 9, inside the bounds.
			borderRect.Width--;
			borderRect.Height--;

			// Only the part of the border inside the invalid area is used for the dashed and
			// horizontal lines, so partial repaints stay cheap.
			RectangleF visibleRect = RectangleF.Intersect(borderRect, invalidRect);

			// A side is drawn only when the invalid area reaches that edge, so repaints strictly
			// inside the element skip it.
			if ((sides & Border3DSide.Left) != 0 && invalidRect.Left <= borderRect.Left)
			{
				if (isDashedPen)
				{
					// keep the dash pattern aligned when only part of the border is redrawn
					int offset = 0;
					// Starting odd rows one pixel later keeps dots on the same parity as a full
					// redraw; for example a repaint starting at Y 7 begins the dash at 8.
					if ((int)visibleRect.Y % 2 != 0)
						offset++;

					gr.DrawLine(leftTopPen, borderRect.Left, visibleRect.Top + offset, borderRect.Left, visibleRect.Bottom);
				}
				else
				{
					gr.DrawLine(leftTopPen, borderRect.Left, borderRect.Bottom, borderRect.Left, borderRect.Top);
				}
			}

			if ((sides & Border3DSide.Top) != 0 && invalidRect.Top <= borderRect.Top)
			{
				int offset = 0;
				if (isDashedPen && (int)visibleRect.Left % 2 != 0)
					offset++;

				gr.DrawLine(leftTopPen, visibleRect.Left + offset, borderRect.Top, visibleRect.Right, borderRect.Top);
			}

			// The right and bottom tests allow one pixel of slack so an invalid rect ending just
			// short of the line still redraws it.
			if ((sides & Border3DSide.Right) != 0 && invalidRect.Right >= borderRect.Right - 1f)
			{
				int offset = 0;
				if (isDashedPen && (int)visibleRect.Y % 2 != 0)
					offset++;

				gr.DrawLine(rightBottomPen, borderRect.Right, visibleRect.Top + offset, borderRect.Right, visibleRect.Bottom);
			}

			if ((sides & Border3DSide.Bottom) != 0 && invalidRect.Bottom >= borderRect.Bottom - 1f)
			{
				int offset = 0;
				if (isDashedPen && (int)visibleRect.Left % 2 != 0)
					offset++;

				gr.DrawLine(rightBottomPen, visibleRect.Left + offset, borderRect.Bottom, visibleRect.Right, borderRect.Bottom);
			}
		}
		#endregion DrawBordersHelper

		#region DrawRoundedBorderHelper

		private static void DrawRoundedBorderHelper(IDrawCache drawCache, Graphics gr, Border3DSide sides, Corners roundedCorners,
			Pen pen, DrawCache.PenType penType, RectangleF rect, RectangleF invalidRect, int radius)
		{
			if (radius < 0)
				radius = 0;

			float halfWidth = rect.Width / 2f;
			float halfHeight = rect.Height / 2f;
			// The radius is capped at half the smaller side, so for a 6x20 rect a radius of 4
			// becomes 3 and the arcs never overlap.
			float maxRadius = Math.Min(halfWidth, halfHeight);

			// the radius can't exceed half of the smaller dimension
			float actualRadius = radius;
			if (radius > maxRadius)
				actualRadius = maxRadius;

			RectangleF borderRect = rect;
			// The thick pen is two pixels wide, so the rect is moved in one pixel at the top and
			// left to keep the stroke inside the bounds.
			if (penType == DrawCache.PenType.Thick)
				borderRect = RectangleF.FromLTRB(rect.Left + 1f, rect.Top + 1f, rect.Right, rect.Bottom);

			borderRect.Width--;
			borderRect.Height--;

			bool drawLeft = invalidRect.Left <= borderRect.Left && (sides & Border3DSide.Left) != 0;
			bool drawTop = invalidRect.Top <= borderRect.Top && (sides & Border3DSide.Top) != 0;
			bool drawRight = invalidRect.Right >= borderRect.Right - 1f && (sides & Border3DSide.Right) != 0;
			bool drawBottom = invalidRect.Bottom >= borderRect.Bottom - 1f && (sides & Border3DSide.Bottom) != 0;

			if (drawLeft)
				gr.DrawLine(pen, borderRect.Left, borderRect.Bottom - actualRadius, borderRect.Left, borderRect.Top + actualRadius);

			if (drawTop)
				gr.DrawLine(pen, borderRect.Left + actualRadius, borderRect.Top, borderRect.Right - actualRadius, borderRect.Top);

			if (drawRight)
				gr.DrawLine(pen, borderRect.Right, borderRect.Top + actualRadius, borderRect.Right, borderRect.Bottom - actualRadius);

			if (drawBottom)
				gr.DrawLine(pen, borderRect.Left + actualRadius, borderRect.Bottom, borderRect.Right - actualRadius, borderRect.Bottom);

			// The straight sides stop short of each corner by the radius; each corner below is
			// then closed either by an arc or by square line pieces.
			if (actualRadius > 0f)
			{
				float diameter = 2f * actualRadius;
				SmoothingMode oldSmoothingMode = gr.SmoothingMode;
				// Antialiasing is used for arcs only and restored at the end.
				gr.SmoothingMode = SmoothingMode.AntiAlias;

				// With the thick pen the arcs and square corner pieces are shifted by one pixel so
				// they meet the offset straight lines.
				int thickOffset = penType == DrawCache.PenType.Thick ? 1 : 0;

				// top left corner
				if (drawLeft && drawTop && (roundedCorners & Corners.TopLeft) != 0)
				{
					gr.DrawArc(pen, borderRect.Left, borderRect.Top, diameter - thickOffset, diameter - thickOffset, 180f, 90f);
				}
				else
				{
					// Square corner pieces for the thick pen are drawn without antialiasing so
					// they stay crisp, then antialiasing is turned back on for the next arc.
					if (thickOffset > 0)
						gr.SmoothingMode = oldSmoothingMode;

					if (drawLeft)
						gr.DrawLine(pen, new PointF(borderRect.Left, borderRect.Top), new PointF(borderRect.Left, borderRect.Top + actualRadius));

					if (drawTop)
						gr.DrawLine(pen, new PointF(borderRect.Left - thickOffset, borderRect.Top), new PointF(borderRect.Left + actualRadius, borderRect.Top));

					if (thickOffset > 0)
						gr.SmoothingMode = SmoothingMode.AntiAlias;
				}

				// bottom right corner
				if (drawBottom && drawRight && (roundedCorners & Corners.BottomRight) != 0)
				{
					gr.DrawArc(pen, borderRect.Right - diameter - thickOffset, borderRect.Bottom - diameter - thickOffset, diameter, diameter, 0f, 90f);
				}
				else
				{
					if (thickOffset > 0)
						gr.SmoothingMode = oldSmoothingMode;

					if (drawRight)
						gr.DrawLine(pen, new PointF(borderRect.Right, borderRect.Bottom - actualRadius), new PointF(borderRect.Right, borderRect.Bottom + thickOffset));

					if (drawBottom)
						gr.DrawLine(pen, new PointF(borderRect.Right - actualRadius, borderRect.Bottom), new PointF(borderRect.Right + thickOffset, borderRect.Bottom));

					if (thickOffset > 0)
						gr.SmoothingMode = SmoothingMode.AntiAlias;
				}

				// top right corner
				if (drawTop && drawRight && (roundedCorners & Corners.TopRight) != 0)
				{
					gr.DrawArc(pen, borderRect.Right - diameter - thickOffset, borderRect.Top, diameter, diameter, 270f, 90f);
				}
				else
				{
					if (thickOffset > 0)
						gr.SmoothingMode = oldSmoothingMode;

					if (drawRight)
						gr.DrawLine(pen, new PointF(borderRect.Right, borderRect.Top), new PointF(borderRect.Right, borderRect.Top + actualRadius));

					if (drawTop)
						gr.DrawLine(pen, new PointF(borderRect.Right - actualRadius, borderRect.Top), new PointF(borderRect.Right + thickOffset, borderRect.Top));

					if (thickOffset > 0)
						gr.SmoothingMode = SmoothingMode.AntiAlias;
				}

				// bottom left corner
				if (drawBottom && drawLeft && (roundedCorners & Corners.BottomLeft) != 0)
				{
					gr.DrawArc(pen, borderRect.Left, borderRect.Bottom - diameter - thickOffset, diameter, diameter, 90f, 90f);
				}
				else
				{
					if (thickOffset > 0)
						gr.SmoothingMode = oldSmoothingMode;

					if (drawLeft)
						gr.DrawLine(pen, new PointF(borderRect.Left, borderRect.Bottom - actualRadius), new PointF(borderRect.Left, borderRect.Bottom + thickOffset));

					if (drawBottom)
						gr.DrawLine(pen, new PointF(borderRect.Left - thickOffset, borderRect.Bottom), new PointF(borderRect.Left + actualRadius, borderRect.Bottom));
				}

				// The smoothing mode is restored even for the last corner, which does not switch
				// it back itself.
				gr.SmoothingMode = oldSmoothingMode;
			}
		}
		#endregion DrawRoundedBorderHelper

		#region DrawRounded1Border

		private static void DrawRounded1Border(Graphics gr, Border3DSide sides, Pen pen, RectangleF rect, RectangleF invalidRect,
			Corners roundedCorners, bool insetCorners)
		{
			RectangleF borderRect = rect;
			borderRect.Width--;
			borderRect.Height--;

			bool drawLeft = invalidRect.Left <= borderRect.Left && (sides & Border3DSide.Left) != 0;
			bool drawTop = invalidRect.Top <= borderRect.Top && (sides & Border3DSide.Top) != 0;
			bool drawRight = invalidRect.Right >= borderRect.Right - 1f && (sides & Border3DSide.Right) != 0;
			bool drawBottom = invalidRect.Bottom >= borderRect.Bottom - 1f && (sides & Border3DSide.Bottom) != 0;

			// A rounded corner trims one pixel from each meeting side, leaving the corner pixel
			// empty.
			float topLeftOffset = (roundedCorners & Corners.TopLeft) != 0 ? 1 : 0;
			float topRightOffset = (roundedCorners & Corners.TopRight) != 0 ? 1 : 0;
			float bottomLeftOffset = (roundedCorners & Corners.BottomLeft) != 0 ? 1 : 0;
			float bottomRightOffset = (roundedCorners & Corners.BottomRight) != 0 ? 1 : 0;
			// With inset corners the vertical sides lose one more pixel, and a one-pixel step is
			// drawn inside each rounded corner instead.
			int insetOffset = insetCorners ? 1 : 0;

			if (drawLeft)
				gr.DrawLine(pen, borderRect.Left, borderRect.Bottom - bottomLeftOffset - insetOffset, borderRect.Left, borderRect.Top + topLeftOffset + insetOffset);

			if (drawTop)
				gr.DrawLine(pen, borderRect.Left + topLeftOffset, borderRect.Top, borderRect.Right - topRightOffset, borderRect.Top);

			if (drawRight)
				gr.DrawLine(pen, borderRect.Right, borderRect.Top + topRightOffset + insetOffset, borderRect.Right, borderRect.Bottom - bottomRightOffset - insetOffset);

			if (drawBottom)
				gr.DrawLine(pen, borderRect.Left + bottomLeftOffset, borderRect.Bottom, borderRect.Right - bottomRightOffset, borderRect.Bottom);

			if (insetCorners)
			{
				// The step is drawn when either adjoining side is drawn, so a corner is still
				// closed on a partial repaint.
				if ((roundedCorners & Corners.TopLeft) != 0 && (drawLeft || drawTop))
					gr.DrawLine(pen, borderRect.Left, borderRect.Top + 1f, borderRect.Left + 1f, borderRect.Top + 1f);

				if ((roundedCorners & Corners.TopRight) != 0 && (drawRight || drawTop))
					gr.DrawLine(pen, borderRect.Right, borderRect.Top + 1f, borderRect.Right - 1f, borderRect.Top + 1f);

				if ((roundedCorners & Corners.BottomRight) != 0 && (drawRight || drawBottom))
					gr.DrawLine(pen, borderRect.Right, borderRect.Bottom - 1f, borderRect.Right - 1f, borderRect.Bottom - 1f);

				if ((roundedCorners & Corners.BottomLeft) != 0 && (drawLeft || drawBottom))
					gr.DrawLine(pen, borderRect.Left, borderRect.Bottom - 1f, borderRect.Left + 1f, borderRect.Bottom - 1f);
			}
		}
		#endregion DrawRounded1Border

		#region DrawRoundedSmallEtchedBorder

		private static void DrawRoundedSmallEtchedBorder(Graphics gr, Border3DSide sides, Color upperColor, Color lowerColor,
			RectangleF rect, RectangleF invalidRect)
		{
			RectangleF borderRect = rect;
			borderRect.Width -= 1f;
			borderRect.Height -= 1f;

			// draw the highlight offset by one pixel
			borderRect.Offset(1f, 1f);
			using (Pen highlightPen = new Pen(Color.FromArgb(121, 255, 255, 255)))
			{
				DrawRounded1Border(gr, sides, highlightPen, borderRect, invalidRect, Corners.All, true);
			}

			borderRect.Offset(-1f, -1f);
			// The gradient brush covers a rect one pixel larger all round so the colour bands span
			// the whole border.
			using (LinearGradientBrush brush = new LinearGradientBrush(RectangleF.Inflate(borderRect, 1f, 1f), upperColor, lowerColor, LinearGradientMode.Vertical))
			{
				using (Pen pen = new Pen(brush))
				{
					DrawRounded1Border(gr, sides, pen, borderRect, invalidRect, Corners.All, true);
				}
			}
		}
		#endregion DrawRoundedSmallEtchedBorder

		#region DrawMultiColorBorder

		/// <summary>
		/// Empty colours give no pen, so that side is skipped; every pen created here is disposed
		/// even if drawing throws.
		/// </summary>
		private static void DrawMultiColorBorder(Graphics gr, Color topColor, Color leftColor, Color rightColor, Color bottomColor,
			RectangleF rect, RectangleF invalidRect)
		{
			Pen topPen = null;
			Pen leftPen = null;
			Pen rightPen = null;
			Pen bottomPen = null;

			try
			{
				if (!topColor.IsEmpty)
					topPen = new Pen(topColor);

				if (!leftColor.IsEmpty)
					leftPen = new Pen(leftColor);

				if (!rightColor.IsEmpty)
					rightPen = new Pen(rightColor);

				if (!bottomColor.IsEmpty)
					bottomPen = new Pen(bottomColor);

				DrawMultiColorBorder(gr, topPen, leftPen, rightPen, bottomPen, rect, invalidRect);
			}
			finally
			{
				if (topPen != null)
					topPen.Dispose();

				if (leftPen != null)
					leftPen.Dispose();

				if (rightPen != null)
					rightPen.Dispose();

				if (bottomPen != null)
					bottomPen.Dispose();
			}
		}

		private static void DrawMultiColorBorder(Graphics gr, Pen topPen, Pen leftPen, Pen rightPen, Pen bottomPen,
			RectangleF rect, RectangleF invalidRect)
		{
			RectangleF borderRect = rect;
			borderRect.Width -= 1f;
			borderRect.Height -= 1f;

			if (leftPen != null)
				gr.DrawLine(leftPen, borderRect.Location, new PointF(borderRect.Left, borderRect.Bottom));

			if (rightPen != null)
				gr.DrawLine(rightPen, new PointF(borderRect.Right, borderRect.Top), new PointF(borderRect.Right, borderRect.Bottom));

			if (bottomPen != null)
				gr.DrawLine(bottomPen, new PointF(borderRect.Left, borderRect.Bottom), new PointF(borderRect.Right, borderRect.Bottom));

			// The top line is drawn last so it covers the top ends of the left and right lines.
			if (topPen != null)
				gr.DrawLine(topPen, borderRect.Location, new PointF(borderRect.Right, borderRect.Top));
		}
		#endregion DrawMultiColorBorder

		#endregion Private Methods

		#region Public Methods

		#region BeginGraphicsCaching

		/// <summary>
		/// Skip creation and release of graphics objects until an explicit and balanced call to EndGraphicsCaching.
		/// </summary>
		/// <remarks>
		/// <p class="body">Calls to BeginGraphicsCaching/EndGraphicsCaching MUST be balanced. Translation: For each 
		/// call to BeginGraphicsCaching there must be a corresponding call to EndGraphicsCaching</p>
		/// <p class="body">Scenario:</p>
		/// <code>BeginGraphicsCaching();
		///try
		/// {
		///     <..do lots of calls to DrawUtility.GetCachedGraphics()/ReleaseCachedGraphics>...
		///     -OR-
		///     <.do lots of anything where calls to GetPaletteEntry or GetContrastingPenXXX are also made>...
		/// }
		/// finally
		/// {
		///     // make SURE this gets called so as to avoid memory leaks
		///     EndGraphicsCaching();
		/// }</code>
		/// </remarks>
		/// <include file='doc\DrawUtility.uex' path='docs/method[@name="DrawUtility.BeginGraphicsCaching"]/*' />
		public static void BeginGraphicsCaching()
		{
			// Each Begin pairs with the DecrementReferenceFormCounter call in EndGraphicsCaching;
			// an unbalanced call leaves both counters raised.
			IncrementReferenceFormCounter();

			ts_cachedGraphicsRefCount++;
		}
		#endregion BeginGraphicsCaching

		#region EndGraphicsCaching

		/// <summary>
		/// Cancells the effects of a previous call to BeginGraphicsCaching and free's any remaining cached graphics.
		/// </summary>
		/// <include file='doc\DrawUtility.uex' path='docs/method[@name="DrawUtility.EndGraphicsCaching"]/*' />
		public static void EndGraphicsCaching()
		{
			// The count never goes below zero, so an unbalanced extra call cannot drive it
			// negative, but it still decrements the reference form counter.
			if (ts_cachedGraphicsRefCount > 0)
				ts_cachedGraphicsRefCount--;

			// The shared graphics object is disposed only when the outermost scope ends, so nested
			// Begin/End pairs reuse one object.
			if (ts_cachedGraphicsRefCount < 1)
			{
				if (ts_cachedGraphics != null)
				{
					try
					{
						ts_cachedGraphics.Dispose();
					}
					catch (System.Exception) 
					{  // this gets thrown when the system is shutting down due to 
						// low memory.
					}

					ts_cachedGraphics = null;
				}
			}

			DecrementReferenceFormCounter();
		}
		#endregion EndGraphicsCaching

		#region GetCachedGraphics

		/// <summary>
		/// Obtain a graphics object.
		/// </summary>
		/// <remarks>
		/// <p class="note"><B>Note:</B> this method may return a graphics object that is being shared by overlapping calls.
		/// Callers must therefor NOT dispose of this object.</p>
		/// </remarks>
		/// <include file='doc\DrawUtility.uex' path='docs/method[@name="DrawUtility.GetCachedGraphics"]/*' />
		public static Graphics GetCachedGraphics(Control control)
		{
			IncrementReferenceFormCounter();

			// While a cache exists every caller shares the same object, so callers must never
			// dispose it directly.
			if (ts_cachedGraphics != null)
			{
				return ts_cachedGraphics;
			}
			else
			{
				Graphics g = Infragistics.Win.DrawUtility.CreateReferenceGraphicsNoWarn(control);

				// Only cache the new object when a BeginGraphicsCaching scope is open; otherwise
				// the caller owns it and ReleaseCachedGraphics disposes it.
				if (ts_cachedGraphicsRefCount > 0)
					ts_cachedGraphics = g;

				return g;
			}
		}
		#endregion GetCachedGraphics

		#region ReleaseCachedGraphics

		/// <summary>
		/// Release a graphics object obtained with GetCachedGraphics.
		/// </summary>
		/// <remarks>
		/// <p class="body">All objects returned from GetCachedGraphics shouls be released with ReleaseCachedGraphics.</p>
		/// </remarks>
		/// <include file='doc\DrawUtility.uex' path='docs/method[@name="DrawUtility.ReleaseCachedGraphics"]/*' />
		public static void ReleaseCachedGraphics(Graphics g)
		{
			// The form counter is decremented for every release, matching the increment in
			// GetCachedGraphics, whether or not the object is disposed.
			DecrementReferenceFormCounter();

			// A graphics object that is the current shared cache is left alive while caching is
			// active; any other object is disposed, including one created while no caching scope
			// was open.
			if (ts_cachedGraphicsRefCount > 0 && ts_cachedGraphics == g )
				return;

			g.Dispose();
		}
		#endregion ReleaseCachedGraphics

		#region SynchronizingObject

		/// <summary>
		/// Returns the reference object used to synchronize access to synchronous events. This will always be an object of 
		/// type System.Windows.Form
		/// </summary>
        /// <seealso cref="System.ComponentModel.ISynchronizeInvoke" />
		/// <include file='doc\DrawUtility.uex' path='docs/property[@name="DrawUtility.SynchronizingObject"]/*' />
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static System.ComponentModel.ISynchronizeInvoke SynchronizingObject
		{
			get
			{
                // this property is merely for backwards compatibility
                System.ComponentModel.ISynchronizeInvoke isi = DrawUtility.s_ReferenceForm;

                System.Windows.Forms.Control control = isi as System.Windows.Forms.Control;

                // accessing the Handle property forces the control to create its handle
                if (null != control)
                {
                    // Reading Handle forces the window to be created so that Invoke calls on the
                    // returned object work; the value itself is not needed.
                    IntPtr h = control.Handle;
                    h = IntPtr.Zero;
                }

                return isi;
			}
		}
		#endregion SynchronizingObject

		#region s_ReferenceForm

		private static System.Windows.Forms.Form s_ReferenceForm
		{
			get
			{
				// Caching the strong reference keeps the form alive once obtained; the weak
				// reference only matters before the first access.
				if (DrawUtility.s_referenceForm == null)
					DrawUtility.s_referenceForm = DrawUtility.s_ReferenceFormWeakRefForm;

				return DrawUtility.s_referenceForm;			
			}
		}
		#endregion s_ReferenceForm

		#region s_ReferenceFormWeakRefForm

		private static System.Windows.Forms.Form s_ReferenceFormWeakRefForm
		{
			get 
			{
				if (null == DrawUtility.s_referenceFormWeakRef || !DrawUtility.s_referenceFormWeakRef.IsAlive)
				{
					// create the global reference form using a weak reference so that the
					// form becomes available for garbage collection if it is no longer used
					System.Windows.Forms.Form refForm = new System.Windows.Forms.Form();
					refForm.TopLevel = false;
					refForm.CreateControl();

					// Creating the form can re-enter this getter, so if another form was stored
					// meanwhile this one is discarded and the stored one is kept.
					if (null != DrawUtility.s_referenceFormWeakRef && DrawUtility.s_referenceFormWeakRef.IsAlive)
						refForm.Dispose();
					else
						DrawUtility.s_referenceFormWeakRef = new WeakReference(refForm);						
				}

				// Target can still be null here if the form was collected after the IsAlive check,
				// so callers must handle null.
				return DrawUtility.s_referenceFormWeakRef.Target as Form;
			}
		}
		#endregion s_ReferenceFormWeakRefForm

		#region ScrollControl

		/// <summary>
		/// Scrolls the contents of the specified client area. 
		/// </summary>
		/// <param name="scrollRect">Indicates the rectangle to scroll</param>
		/// <param name="clipRect">Clipping rectangle for clipping the scrolling and causes the part clipped out due to scrolling to be reformatted</param>
		/// <param name="xAmount">Indicates how much to scroll the rectangle in the x-direction</param>
		/// <param name="yAmount">Indicates how much to scroll the rectangle in the y-direction</param>
		/// <param name="updateRect">UpdateRect: On source, the rectangle is invalidated; on target, it is validated. </param>
		/// <param name="eraseBackground">Erase the control background before the scrolling</param>
		/// <param name="invalidate">Causes parts of the client area scrolled in the target to be reformatted.</param>
		/// <param name="scrollChildren">Scroll child controls that intersect the scroll rectangle by the amount specified by the XAmount and YAmount parameters.</param>
		/// <param name="smoothScrollAmount">Used to achieve smooth scrolling effect. Specifies number of intervals to sleep between the scrolling animation. The valid range is 0-100.The actual sleep delay depends on the speed of the system's processor. Slower processors would take longer to perform scrolling specified by the XAmount and YAmount parameters. </param>
		/// <returns>The ScrollWindowEx method can return one of the following values.<br/>
		/// SIMPLEREGION = 1<br/>
		/// COMPLEXREGION = 2<br/>
		/// NULLREGION = 3<br/>
		/// ERROR = 0
		/// </returns>
		/// <include file='doc\DrawUtility.uex' path='docs/method[@name="DrawUtility.ScrollControl"]/*' />	
		public static int ScrollControl( System.Windows.Forms.Control control, int xAmount, int yAmount, 
			Rectangle scrollRect, Rectangle clipRect, ref Rectangle updateRect, bool eraseBackground, bool invalidate, bool scrollChildren, short smoothScrollAmount )
		{
			// While the control is suspended for updates nothing is scrolled and 0 is returned.
			if ( UltraControlBase.IsUpdatingHelper( control ) )
				return 0;

			try
			{
				System.Security.Permissions.SecurityPermission unsafeCodePermission = 
					new System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode );

				unsafeCodePermission.Demand( );
				unsafeCodePermission.Assert();

				NativeWindowMethods.RECT sR = NativeWindowMethods.RECT.FromRectangle(scrollRect);
				NativeWindowMethods.RECT cR = NativeWindowMethods.RECT.FromRectangle(clipRect);
				NativeWindowMethods.RECT uR = new NativeWindowMethods.RECT(0,0,0,0);
				                
				int scrollFlags = 0;
				if (eraseBackground)
				{
					// Flag 0x0004 asks ScrollWindowEx to erase the background of the exposed area.
					scrollFlags |= 0x0004;
				}
				if (invalidate)
				{
					// Flag 0x0002 invalidates the area uncovered by the scroll.
					scrollFlags |= 0x0002;
				}
				if (scrollChildren)
				{
					// Flag 0x0001 also moves child windows that lie in the scroll rectangle.
					scrollFlags |= 0x0001;
				}
                if (smoothScrollAmount > 0)
                {
                    // This flag marks that the high word holds a smooth scroll time.
                    const int SCROLL_INTERVAL = 16;
                    int sleep = smoothScrollAmount;
                    // The smooth scroll time is carried in the high word of the flags; for example
                    // 5 becomes 5 * 0x10000 = 0x50000.
                    sleep *= 0x10000;
                    scrollFlags |= SCROLL_INTERVAL | sleep;
                }

				int ret = NativeWindowMethods.ScrollWindowExApi( control.Handle, xAmount, yAmount,
					ref sR, ref cR, IntPtr.Zero, ref uR, scrollFlags );

				// The native RECT holds edges, so width and height are derived from them; for
				// example left 10, right 50 gives width 40.
				updateRect = new Rectangle( uR.left, uR.top, uR.right - uR.left, uR.bottom - uR.top );

				return ret;
			}
			catch
			{
				// When the native call is not possible, the area grown by the scroll distance is
				// repainted instead; for example a 100x20 rect scrolled by 0,5 is inflated to
				// 100x30 around its centre.
				scrollRect.Inflate( Math.Abs( xAmount ), Math.Abs( yAmount ) );
				control.Invalidate( scrollRect, eraseBackground );
				return NativeWindowMethods.ERROR;
			}
		}
		#endregion //ScrollControl

		#region CreateReferenceGraphics
        /// <summary>
        /// Obtain a Graphics object that is in a valid state for a specified control.
        /// </summary>
        /// <param name="control">A control that has been or will be added to a container.</param>
        /// <returns>Valid Graphics object that can be used to determine the capabilities of the physical device.</returns>
        /// <include file='doc\DrawUtility.uex' path='docs/method[@name="DrawUtility.CreateReferenceGraphics"]/*' />
        [Obsolete("Optimization - use the new GetCachedGraphics and ReleaseCachedGraphics methods instead.", false)]
		public static System.Drawing.Graphics CreateReferenceGraphics( System.Windows.Forms.Control control )
		{
			return CreateReferenceGraphicsNoWarn(control);
		}

		// Added the ability to inhibit the Obsolete warning in CreateReferenceGraphics. This is
		// used in the two places where we may use the deprecated method.
		// 
		internal static System.Drawing.Graphics CreateReferenceGraphicsNoWarn( System.Windows.Forms.Control control )
		{
			try
			{
				// Assert that the safe sub window permission has been assigned. We should
				// not be overriding the permissions of the caller though. We should therefore
				// just assert the safe sub window permission. A restriced custom tasks should
				// therefore also be asserted.
				//				
				System.Security.Permissions.UIPermission uiPerm = new System.Security.Permissions.UIPermission(
					System.Security.Permissions.UIPermissionWindow.SafeSubWindows );
				uiPerm.Assert();

				if ( control != null && control.Created && control.IsHandleCreated )
				{
					return control.CreateGraphics();
				}

				// if the control hasn't been created, we need to create a reference object
				System.Drawing.Graphics g = null;

				try
				{
					// first we'll try using our reference form
                    System.Windows.Forms.Form referenceForm = DrawUtility.s_ReferenceForm;

					// With no reference form, the graphics for the desktop window (handle zero) is
					// used instead.
					g = referenceForm != null ? referenceForm.CreateGraphics()  // s_ReferenceForm can throw an exception in a form resizing
						: Graphics.FromHwnd(IntPtr.Zero);

				}
				catch ( System.Exception ) {}

				// if we still don't have it, try the Form that this control is one
				if ( g == null )
				{
					try
					{
						// Any failure, including a null control or a control with no form, is
						// swallowed so the next fallback is tried.
						g = control.FindForm().CreateGraphics();
					}
					catch ( System.Exception ) {}
				}

				// if we still don't have it, try creating the graphics object from the control
				if ( g == null && control != null )
				{
					// This last attempt is not guarded, so an exception here propagates; if
					// control is null the method may return null.
					g = control.CreateGraphics();
				}

				return g;
			}
			catch ( System.Security.SecurityException )
			{
				// If the app-domain doesn't allow us the permission to access the screen (windows forms controls
				// do have this demand), then we allocate an image (using new Bitmap has security assert already,
				// so we don't need to worry about it) and get its graphics. This is what VS.NET does with its
				// Design mode.
				//
				if (imageForGraphicsFallback == null)
					imageForGraphicsFallback = new Bitmap(1, 1);

				return System.Drawing.Graphics.FromImage(imageForGraphicsFallback);
			}
		}
		#endregion

		#region CalculateBorderWidths

		#region Overload 1

		/// <summary>
		/// Calculates the widths of the borders for the specified border style.
		/// </summary>
		/// <param name="style">Border style for which widths are requested</param>
		/// <returns>The border widths</returns>
		/// <include file='doc\DrawUtility.uex' path='docs/method[@name="DrawUtility.CalculateBorderWidths"]/*' />
		public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style)
		{
			return CalculateBorderWidths(style, System.Windows.Forms.Border3DSide.All, (UIElement)null);
		}
		#endregion Overload 1

        #region Overload 2

        /// <summary>
        /// Calculates the widths of the borders for the specified border style.
        /// </summary>
        /// <param name="style">Border style for which widths are requested</param>
        /// <param name="isFlatMode">Indicates whether a button element is drawn in flat mode</param>
        /// <returns>Returns the widths of the specified border style.</returns>
        /// <remarks>
        /// <p class="body">In most situation you should use CalculateBorderWidths(UIElementBorderStyle style, Border3DSide sides, UIElement element)
        /// overload. This overload could be used before positioning any element. By passing in true for isFlatMode parameter the method would
        /// adjust the specified borderStyle according to the bevel in the OrderStyle enum so the border widths are calculated correctly.
        /// For example passing in Button3D as the border style and true for isFlatMode the method would calculate the widths for Button
        /// border style.</p>
        /// </remarks>
        /// <include file='doc\DrawUtility.uex' path='docs/method[@name="DrawUtility.CalculateBorderWidths2"]/*' />
        public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style, bool isFlatMode)
        {
            return CalculateBorderWidths(style, System.Windows.Forms.Border3DSide.All, isFlatMode);
        }
        #endregion Overload 2

		#region Overload 3

		/// <summary>
		/// Calculates the widths of the borders for the specified border style and sides.
		/// </summary>
        /// <param name="style">Border style for which widths are requested</param>
		/// <param name="sides">Sides for which widths are requested</param>
		/// <returns>The border widths</returns>
		/// <include file='doc\DrawUtility.uex' path='docs/method[@name="DrawUtility.CalculateBorderWidths2"]/*' />
		public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style, System.Windows.Forms.Border3DSide sides)
		{
			return CalculateBorderWidths(style, sides, (UIElement)null);
		}
		#endregion Overload 3

		#region Overload 4

		/// <summary>
		/// Calculates the widths of the borders for the specified border style and sides.
		/// </summary>
		/// <param name="style">Border style for which widths are requested</param>
		/// <param name="sides">Sides for which widths are requested</param>
		/// <param name="element">The element whose border widths are requested</param>
		/// <returns>The border widths</returns>
		/// <include file='doc\DrawUtility.uex' path='docs/method[@name="DrawUtility.CalculateBorderWidths3"]/*' />
		public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style, System.Windows.Forms.Border3DSide sides, UIElement element)
		{
			style = AdjustBorderStyle(style, element);
			return CalculateBorderWidthsHelper(style, sides);
		}
		#endregion Overload 4

        #region Overload 5

        /// <summary>
        /// Calculates the widths of the borders for the specified border style and sides.
        /// </summary>		
        /// <param name="style">Border style for which widths are requested</param>
        /// <param name="sides">Sides for which widths are requested</param>
        /// <param name="isFlatMode">Indicates whether a button element is drawn in flat mode</param>
        /// <returns>The border widths</returns>
        /// <include file='doc\DrawUtility.uex' path='docs/method[@name="DrawUtility.CalculateBorderWidths4"]/*' />
        public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style, System.Windows.Forms.Border3DSide sides, bool isFlatMode)
        {
            style = AdjustBorderStyle(style, isFlatMode);
            return CalculateBorderWidthsHelper(style, sides);
        }
        #endregion Overload 5

        #region CalculateBorderWidthsHelper

        // MUST MUST MUST change the values included in the returned result of BorderWidths -- no other changes will take
        // effect on the rest of the components.
		//
		private static UIElementBorderWidths CalculateBorderWidthsHelper(UIElementBorderStyle style, System.Windows.Forms.Border3DSide sides)
		{
			UIElementBorderWidths borderWidths = new UIElementBorderWidths();
			// For simple borders width be 1 rather than 2.
			//
			int borderWidth = 0;
			int rightBorderWidth = 0;

			// Styles not listed, including Rounded1Etched once flattened to Rounded1, fall through
			// with a width of 0.
			switch (style)
			{
				case UIElementBorderStyle.Dotted:
				case UIElementBorderStyle.Dashed:
				case UIElementBorderStyle.Solid:
				case UIElementBorderStyle.WindowsVista:
					borderWidth = 1;
					rightBorderWidth = 1;
					break;

				case UIElementBorderStyle.Rounded1:
				case UIElementBorderStyle.Rounded4:
                case UIElementBorderStyle.Rounded3:
					borderWidth = 2;
					rightBorderWidth = 2;
					break;

				case UIElementBorderStyle.Inset:
				case UIElementBorderStyle.Raised:
				case UIElementBorderStyle.Etched:
				case UIElementBorderStyle.TwoColor:
					borderWidth = 2;
					rightBorderWidth = 2;
					break;
				
				case UIElementBorderStyle.Rounded1Etched:
				case UIElementBorderStyle.Rounded4Thick:
					borderWidth = 3;
					rightBorderWidth = 3;
					break;

				case UIElementBorderStyle.InsetSoft:
					borderWidth = 1;
					rightBorderWidth = 1;
					break;

				case UIElementBorderStyle.RaisedSoft:
					borderWidth = 1;
					rightBorderWidth = 1;
					break;
			}

            // A side left out of the sides mask always gets 0; for example Rounded4Thick with
            // Left|Top gives 3,3,0,0.
            if ((int)Border3DSide.Left == ((int)sides & (int)Border3DSide.Left))
                borderWidths.Left = borderWidth;
            else
                borderWidths.Left = 0;

            if ((int)Border3DSide.Top == ((int)sides & (int)Border3DSide.Top))
                borderWidths.Top = borderWidth;
            else
                borderWidths.Top = 0;

            if ((int)Border3DSide.Right == ((int)sides & (int)Border3DSide.Right))
                borderWidths.Right = rightBorderWidth;
            else
                borderWidths.Right = 0;

            if ((int)Border3DSide.Bottom == ((int)sides & (int)Border3DSide.Bottom))
                borderWidths.Bottom = rightBorderWidth;
            else
                borderWidths.Bottom = 0;

			
			return borderWidths;
		}
        #endregion CalculateBorderWidthsHelper

		#endregion CalculateBorderWidths

		#region CalculateButtonBorderWidths

        #region OverLoad 1

        /// <summary>
        /// Calculates the widths of the borders for the specified border style when drawn around a button.
        /// Buttons have different types of borders than normal borders.
        /// </summary>
        /// <param name="buttonStyle">Button border style for which widths are requested</param>
        /// <param name="buttonState">State of the button for which widths are requested</param>
        /// <returns>The border widths</returns>
        /// <include file='doc\DrawUtility.uex' path='docs/method[@name="DrawUtility.CalculateButtonBorderWidths"]/*' />
        public static UIElementBorderWidths CalculateButtonBorderWidths(UIElementButtonStyle buttonStyle, UIElementButtonState buttonState)
        {
            return CalculateButtonBorderWidths(buttonStyle, buttonState, System.Windows.Forms.Border3DSide.All, (UIElement)null, false);
        }
        #endregion OverLoad 1

        #region OverLoad 2

        /// <summary>
        /// Calculates the widths of the borders for the specified border style when drawn around a button.
        /// Buttons have different types of borders than normal borders.
        /// </summary>
        /// <param name="buttonStyle">Button border style for which widths are requested</param>
        /// <param name="buttonState">State of the button for which widths are requested</param>
        /// <param name="sides">Border sides for which widths are requested</param>
        /// <param name="element">The button element whose border widths are requested.</param>
        /// <param name="smallestInsideRect">True to calculate widths for computing internal client rectangle for which ever button state has the smallest
        /// border widths. Usually the state with smallest border widths is mouse over, followed by normal, followed by mouse down.</param>
        /// <returns>The border widths</returns>
        /// <include file='doc\DrawUtility.uex' path='docs/method[@name="DrawUtility.CalculateButtonBorderWidths2"]/*' />
        public static UIElementBorderWidths CalculateButtonBorderWidths(UIElementButtonStyle buttonStyle, UIElementButtonState buttonState, Border3DSide sides, UIElement element, bool smallestInsideRect)
        {
            // make sure that we didn't get an adjusted button style (in the case of an inactive state).
            buttonStyle = AdjustedButtonStyle(buttonStyle, element);

            UIElementBorderWidths borderWidths = new UIElementBorderWidths();

            // For simple borders width be 1 rather than 2.
            //			
            int borderWidth = 0;
            int rightBorderWidth = 0;

            bool inactiveState = ((buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive);

            // if the specified button state is inactive, we simply reset it to normal and process it like any
            // other button state except we use different button colors.
            if (inactiveState)
                buttonState = UIElementButtonState.Normal;

            bool mouseDownState = ((buttonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown);
            bool mouseOverState = ((buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver);

            switch (buttonStyle)
            {
                case UIElementButtonStyle.Button3DOldStyle:
                    borderWidth = rightBorderWidth = 2;
                    break;

                case UIElementButtonStyle.Button:
                case UIElementButtonStyle.Button3D:
                    {
                        // Buttons in the pressed and hovered state draw a thinner one-pixel
                        // border; smallestInsideRect measures the widest border so content fits
                        // every state.
                        if (smallestInsideRect)
                            borderWidth = rightBorderWidth = 2;
                        else if (mouseDownState && mouseOverState)
                            borderWidth = rightBorderWidth = 1;
                        else
                            borderWidth = rightBorderWidth = 2;
                    }
                    break;

                case UIElementButtonStyle.Popup:
                    {
                        if (smallestInsideRect)
                            borderWidth = rightBorderWidth = 2;
                        else if (mouseDownState && mouseOverState)
                            borderWidth = rightBorderWidth = 1;
                        else if (mouseDownState || mouseOverState)
                            borderWidth = rightBorderWidth = 2;
                        else
                            borderWidth = rightBorderWidth = 1;
                    }
                    break;

                case UIElementButtonStyle.PopupBorderless:
                    {
                        // This style has no border at rest, so it reports 0 unless
                        // smallestInsideRect or a mouse state applies.
                        if (smallestInsideRect)
                            borderWidth = rightBorderWidth = 2;	// We still draw the borders in onpaint.
                        else if (mouseDownState && mouseOverState)
                            borderWidth = rightBorderWidth = 1;
                        else if (mouseDownState || mouseOverState)
                            borderWidth = rightBorderWidth = 2;
                    }
                    break;

                case UIElementButtonStyle.ButtonSoft:
                    {
                        borderWidth = rightBorderWidth = 1;
                    }
                    break;

                case UIElementButtonStyle.Flat:
                    {
                        borderWidth = rightBorderWidth = 1;
                    }
                    break;

                case UIElementButtonStyle.FlatBorderless:
                    {
                        if (smallestInsideRect
                            || mouseDownState || mouseOverState)
                            borderWidth = rightBorderWidth = 1;
                    }
                    break;

                case UIElementButtonStyle.PopupSoft:
                    {
                        borderWidth = rightBorderWidth = 1;
                    }
                    break;

                case UIElementButtonStyle.PopupSoftBorderless:
                    {
                        if (smallestInsideRect || mouseDownState || mouseOverState)
                            borderWidth = rightBorderWidth = 1;
                    }
                    break;

                case UIElementButtonStyle.ButtonSoftExtended:
                    {
                        if (smallestInsideRect
                            || mouseDownState || mouseOverState)
                            borderWidth = rightBorderWidth = 2;
                        else
                            borderWidth = rightBorderWidth = 1;
                    }
                    break;

                case UIElementButtonStyle.OfficeXPToolbarButton:
                case UIElementButtonStyle.Office2003ToolbarButton:
                case UIElementButtonStyle.VisualStudio2005Button:
                case UIElementButtonStyle.Office2007RibbonButton:
                case UIElementButtonStyle.WindowsVistaToolbarButton:
                case UIElementButtonStyle.WindowsVistaButton:
                    {
                        if (smallestInsideRect
                            || mouseDownState || mouseOverState)
                            borderWidth = rightBorderWidth = 2;
                    }
                    break;
                case UIElementButtonStyle.ScenicRibbonButton:
				case UIElementButtonStyle.Office2010Button:
				case UIElementButtonStyle.Office2013Button:
					{
                        if (smallestInsideRect
                            || mouseDownState || mouseOverState)
                            borderWidth = rightBorderWidth = 1;
                    }
                    break;

                case UIElementButtonStyle.WindowsXPCommandButton:
                    {
                        if (smallestInsideRect
                            || mouseDownState || mouseOverState)
                            borderWidth = rightBorderWidth = 3;
                    }
                    break;

				// These scroll bar buttons never report a border; both branches leave the width at
				// 0.
				case UIElementButtonStyle.Office2007ScrollbarButton:
				case UIElementButtonStyle.ScenicRibbonScrollbarButton:
				case UIElementButtonStyle.Office2010ScrollbarButton:
                    {
                        if (smallestInsideRect
                            || mouseDownState || mouseOverState)
                            borderWidth = rightBorderWidth = 0;
                    }
                    break;
				case UIElementButtonStyle.Office2013ScrollbarButton:
					{
						if (smallestInsideRect
							|| mouseDownState || mouseOverState)
							borderWidth = rightBorderWidth = 0;
					}
					break;

				case UIElementButtonStyle.Windows8Button:	
					{
						 borderWidth = rightBorderWidth = 1;
					}
					break;
            }

            if ((int)Border3DSide.Left == ((int)sides & (int)Border3DSide.Left))
                borderWidths.Left = borderWidth;
            else
                borderWidths.Left = 0;

            if ((int)Border3DSide.Top == ((int)sides & (int)Border3DSide.Top))
                borderWidths.Top = borderWidth;
            else
                borderWidths.Top = 0;

            if ((int)Border3DSide.Right == ((int)sides & (int)Border3DSide.Right))
                borderWidths.Right = rightBorderWidth;
            else
                borderWidths.Right = 0;

            if ((int)Border3DSide.Bottom == ((int)sides & (int)Border3DSide.Bottom))
                borderWidths.Bottom = rightBorderWidth;
            else
                borderWidths.Bottom = 0;

            return borderWidths;
        }
        #endregion OverLoad 2

		#endregion Button

		#region CalculateSmallestButtonClientRect

		/// <summary>
		/// Calculates the smallest client bounds for button border styles when ever that button
		/// element is in the normal state.
		/// </summary>
		/// <param name="buttonStyle">UIElementButtonStyle enum specifying the button border style</param>
		/// <param name="rect">Rectangle to inflate</param>
		/// <param name="element">The element whose border details are to be used.</param>
		/// <include file='doc\DrawUtility.uex' path='docs/method[@name="DrawUtility.CalculateSmallestButtonClientRect"]/*' />
		public static Rectangle CalculateSmallestButtonClientRect( UIElementButtonStyle buttonStyle, Rectangle rect, UIElement element )
		{
			// With no element there are no border sides to use, so the rect is returned unchanged.
			if ( element == null ) 
				return rect;

			UIElementBorderWidths borderWidths = CalculateButtonBorderWidths( buttonStyle, UIElementButtonState.Normal, element.BorderSides, element, true );

			// If all the border widths are the same then inflate regardless of the
			// border sides.
			//
			if ( borderWidths.Left == borderWidths.Right && 
				borderWidths.Top == borderWidths.Bottom )
			{
				rect.Inflate( -borderWidths.Left, -borderWidths.Top );
			}
			else
			{
				// Unequal sides are removed one at a time, so an absent side takes no space.
				if ( borderWidths.Left > 0 )
				{
					rect.Width -= borderWidths.Left;
					rect.X += borderWidths.Left;
				}

				if ( borderWidths.Top > 0 )
				{
					rect.Height -= borderWidths.Top;
					rect.Y += borderWidths.Top;
				}

				if ( borderWidths.Right > 0 )
				{
					rect.Width -= borderWidths.Right;
				}

				if ( borderWidths.Bottom > 0 )
				{
					rect.Height -= borderWidths.Bottom;
				}
			}
			
			return rect;
		}
        #endregion CalculateSmallestButtonClientRect

		#region AdjustBorderStyle

		#region AdjustBorderStyle(UIElementBorderStyle<br/>borderStyle, UIElement element)

		/// <summary>
		/// Adjusts the specified UIElementBorderStyle based on a control's FlatMode property.
		/// </summary>
		/// <param name="borderStyle">UIElementBorderStyle that is to be adjusted</param>
		/// <param name="element">The element whose border style is being adjusted</param>
		/// <returns>Returns the adjusted UIElementBorderStyle.</returns>
        /// <include file='doc\DrawUtility.uex' path='docs/method[@name="DrawUtility.AdjustBorderStyle1"]/*' />
		public static UIElementBorderStyle AdjustBorderStyle( UIElementBorderStyle borderStyle, UIElement element )
		{
            // Solid needs no adjustment, and with no element there is no control to read flat mode
            // from.
            if (UIElementBorderStyle.Solid != borderStyle && null != element)
            {
				ControlUIElementBase ctrlElem = element.ControlElement;

                if (ctrlElem != null)
                {
                    // Moved most of this logic into another method so we can
                    // call it without an element.
                    return DrawUtility.AdjustBorderStyle(borderStyle, ctrlElem.IsPrint || ctrlElem.UltraControl.IsFlatMode );
                }
            }

			return borderStyle;
		}
		#endregion AdjustBorderStyle(UIElementBorderStyle borderStyle, UIElement element)

		#region AdjustBorderStyle(UIElementBorderStyle<br/>borderStyle, bool flat)

		/// <summary>
		/// Adjusts the specified UIElementBorderStyle based on a control's FlatMode property.
		/// </summary>
		/// <param name="borderStyle">UIElementBorderStyle that is to be adjusted</param>
		/// <param name="flat">A control's FlatMode property</param>
		/// <returns>Returns the adjusted UIElementBorderStyle.</returns>
		/// <include file='doc\DrawUtility.uex' path='docs/method[@name="DrawUtility.AdjustBorderStyle2"]/*' />
		public static UIElementBorderStyle AdjustBorderStyle( UIElementBorderStyle borderStyle, bool flat )
		{
			if ( flat == true )
			{
				// Flat mode replaces 3D bevel styles with their plain counterparts; all other
				// styles pass through unchanged.
				switch ( borderStyle )
				{
					case UIElementBorderStyle.Inset:
					case UIElementBorderStyle.Raised:		
					case UIElementBorderStyle.InsetSoft:			
					case UIElementBorderStyle.RaisedSoft:
					case UIElementBorderStyle.Etched:			
						return UIElementBorderStyle.Solid;

					case UIElementBorderStyle.Rounded1Etched:
						return UIElementBorderStyle.Rounded1;
				}
			}

			return borderStyle;
		}
		#endregion AdjustBorderStyle(UIElementBorderStyle borderStyle, bool flat)

		#endregion AdjustBorderStyle

		#endregion Public Methods
    }
	#endregion //DrawUtility class
}
