using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Infragistics.Win {
	public partial class DrawUtility
	{
		#region DrawString
		/// <summary>
		/// Renders a string. Use this method instead of Graphics.DrawString when you want to use <see cref="TextOrientationInfo"/> to draw the text at an oriented angle.
		/// </summary>
		/// <param name="parameters">Draw string parameters.</param>
		/// <remarks>Note that the underlying Graphics.DrawString method requires that the Graphics.TextRenderingHint be <see cref="System.Drawing.Text.TextRenderingHint.SystemDefault"/> (default) or <see cref="System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit"/> in order to draw the text correctly when rotating text within a Graphics whose page unit is points (as opposed to pixels).</remarks>
		public static void DrawString(ref DrawStringParameters parameters)
		{
			TextOrientationInfo resolvedOrientation = parameters.TextOrientationResolved;

			// Unknown flow values fall through to horizontal flow.
			switch (resolvedOrientation.FlowDirection)
			{
				case TextFlowDirection.Horizontal:
				default:
				
					DrawStringHorizontalFlow(ref parameters);
					break;

				case TextFlowDirection.Vertical:

					VerticalFlowTextRenderer.DrawString(ref parameters);
					break;

			}

		}

		private static void DrawStringHorizontalFlow(ref DrawStringParameters parameters)
		{
			// The parameters are passed by ref, so the caller's StringFormat must be restored in
			// the finally block. The clone is disposed even if drawing throws.
			StringFormat origFormat = parameters.Format;
			bool needToUndoFormatCopy = false;

			try
			{
				if (parameters.TextOrientation != null)
				{
					// Copy the format so we can clear the vertical direction flag
					//
					needToUndoFormatCopy = true;
					// Clone the resolved format rather than changing the caller's object. Rotated
					// horizontal text is drawn flat and then turned, so DirectionVertical has to
					// be cleared.
					parameters.Format = (StringFormat)parameters.FormatResolved.Clone();
					parameters.Format.FormatFlags &= ~StringFormatFlags.DirectionVertical;
				}

				DrawStringHorizontalFlowHelper(ref parameters);
			}
			finally
			{
				if (needToUndoFormatCopy)
				{
					parameters.Format.Dispose();
					parameters.Format = origFormat;
				}
			}

		}

		private static void DrawStringHorizontalFlowHelper(ref DrawStringParameters parameters)
		{
			int textDegrees = parameters.TextOrientationResolved.DegreesNormalized;

			// With no rotation, the text is drawn straight onto the target, skipping the bitmap
			// round trip.
			if (textDegrees == 0)
			{
				DrawString(parameters.Graphics, parameters.Text, parameters.Font, parameters.Brush, parameters.LayoutBounds, parameters.Format, parameters.DrawStringFlags);

				return;
			}

			// Get the rotated bounds in addition to the unrotated layout and text sizes
			//
			SizeF unrotatedTextSize, unrotatedLayoutBounds;
			RectangleF visibleTextBounds;
			SizeF boundingSize;
			PointF[] drawingCorners;

			GetRotatedTextInfo(ref parameters,
				out unrotatedTextSize,
				out unrotatedLayoutBounds,
				out visibleTextBounds,
				out boundingSize,
				out drawingCorners);


			// A Bitmap cannot be created with a zero dimension, so empty text sizes return here
			// before allocation.
			if (boundingSize.Width == 0.0f || boundingSize.Height == 0.0f)
				return;

			// Create a new bitmap with a transparent surface and draw the text at an origin of (0,0)
			//
			Bitmap bmp = new  Bitmap(
				(int)Math.Ceiling(boundingSize.Width),
				(int)Math.Ceiling(boundingSize.Height),
				System.Drawing.Imaging.PixelFormat.Format32bppArgb);

			// The text is drawn unrotated into a transparent ARGB bitmap, and the rotation is
			// applied when that bitmap is mapped onto the corner points below.
			using (Graphics g = Graphics.FromImage(bmp))
			{
				RectangleF bmpLayoutArea = new RectangleF(PointF.Empty, unrotatedLayoutBounds);

				// If no layout area (layout width and height are both 0), use bmp size
				//
				if (bmpLayoutArea.Width == 0.0f)
					bmpLayoutArea.Width = boundingSize.Width;

				if (bmpLayoutArea.Height == 0.0f)
					bmpLayoutArea.Height = boundingSize.Height;

				// Make it look nice
				//
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

				DrawString(g, parameters.Text, parameters.Font, parameters.Brush, bmpLayoutArea, 
					parameters.Format, parameters.DrawStringFlags);
			}

			// Spin the bitmap and draw it to the Graphics
			//
			Region savedClipRegion = null;
			try
			{
				// Clipping applies unless the NoClip flag is set: OR-ing NoClip into the flags
				// changes the value only when it was absent.
				bool clip = parameters.FormatResolved.FormatFlags != (parameters.FormatResolved.FormatFlags | StringFormatFlags.NoClip);

				// Clip only when a layout size was supplied and NoClip is not set. Otherwise the
				// rotated text may spill outside the layout.
				if (parameters.LayoutSize.IsEmpty == false && clip)
				{
					// Clip the rotated text to be within the layout clip rect
					//
					savedClipRegion = parameters.Graphics.Clip;
					parameters.Graphics.SetClip(visibleTextBounds, System.Drawing.Drawing2D.CombineMode.Intersect);
				}

				parameters.Graphics.DrawImage(bmp, drawingCorners);
			}
			finally
			{
				if (savedClipRegion != null)
				{
					parameters.Graphics.Clip = savedClipRegion;
					savedClipRegion.Dispose();
				}

				bmp.Dispose();
			}
		}

		/// <summary>
		/// Retrieves metrics about the oriented text that would be drawn using DrawUtility.DrawString.
		/// </summary>
		/// <param name="parameters">Draw string parameters.</param>
		/// <param name="unrotatedTextSize">Returns the size of the text as if it weren't rotated.</param>
		/// <param name="unrotatedLayoutArea">Returns the size of the layout area as if the text were not rotated.</param>
		/// <param name="visibleTextBounds">Returns the visible area in which the text would be drawn. On the horizontal flow, this will match the handling of the .NET framework's visible area for <c>LayoutAlignment</c>.Center versus Far. On the vertical flow, this will have the text flush against the edge of the layout area and center aligned horizontally, assuming the visible text height is greater than that of the layout area.</param>
		/// <param name="boundingSize">Returns the size of the area to which the text would be fit.</param>
		/// <param name="boundingCorners">Returns the corners of the area to which the text would be constained, subtracting out any whitespace space outside the visible text (i.e. this is the location of visibleTextBounds after it has been rotated).</param>
		/// <remarks>Note on geometry of boundingCorners: The points in the Point array boundingCorners will be in the following orientation: The first Point(boundingCorners[0]) is while the second Point(boundingCorners[1]) is the upper-right corner of the boundary, and the third Point(boundingCorners[2]) is the lower-left corner of the boundary. The fourth point of the parallelogram can be inferred by using these three points.
		/// <para />Note that this method relies on not exceeding the specified parameters.LayoutSize.</remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void GetRotatedTextInfo(ref DrawStringParameters parameters,
			out SizeF unrotatedTextSize,
			out SizeF unrotatedLayoutArea,
			out RectangleF visibleTextBounds,
			out SizeF boundingSize,
			out PointF[] boundingCorners)
		{
			// Gather metrics.
			//
			unrotatedLayoutArea = DrawUtility.CreateUnrotatedLayoutArea(parameters.LayoutSize);
			int charactersFitted, linesFilled;
			SizeF unrotatedVisibleTextSize = MeasureStringHorizontalFlow(ref parameters, false,
				out charactersFitted, out linesFilled,
				ref unrotatedLayoutArea, out unrotatedTextSize);

			// The visible bounds start at the layout location with the measured visible size, and
			// alignment offsets are added later.
			visibleTextBounds = new RectangleF(parameters.LayoutLocation, unrotatedVisibleTextSize);

			SizeF unclippedSize = unrotatedTextSize;
			// A positive layout height may have clipped the first measurement. Measuring again
			// with height 0 lets the full text height set the bitmap size.
			if (unrotatedLayoutArea.Height > 0)
			{
				unrotatedLayoutArea.Height = 0;

				unclippedSize = DrawUtility.MeasureString(parameters.Graphics, parameters.Text, parameters.Font, unrotatedLayoutArea, parameters.Format, parameters.DrawStringFlags);
			}

			boundingSize = unclippedSize;
			
			// Clipping is on unless NoClip is set: OR-ing NoClip into the flags changes them only
			// when the flag was absent.
			bool clip = parameters.FormatResolved.FormatFlags != (parameters.FormatResolved.FormatFlags | StringFormatFlags.NoClip);
			// When clipping, the pre-rotation height is capped at the diagonal of the visible text
			// box, since no longer line can cross that box. For a 30 x 40 box the cap is 50.
			if (clip)
				boundingSize.Height = (float)Math.Min(
					boundingSize.Height, 
					Math.Sqrt(Math.Pow(visibleTextBounds.Width, 2) + Math.Pow(visibleTextBounds.Height, 2))
				);

			// With nothing to draw, all three corners collapse onto the layout location so callers
			// still get a valid three-point array.
			if (boundingSize.Width == 0.0f || boundingSize.Height == 0.0f)
			{
				boundingCorners = new PointF[3];
				boundingCorners[0] = boundingCorners[1] = boundingCorners[2] = parameters.LayoutLocation;
				return;
			}

			Size bounds = new Size((int)Math.Ceiling(boundingSize.Width), (int)Math.Ceiling(boundingSize.Height));

			double angleRadians = Utilities.DegreesToRadians(parameters.TextOrientationResolved.DegreesNormalized);
			// Rounding to 10 places makes sin and cos of the quarter angles exact. For example,
			// cos(90°) would otherwise be about 6e-17 instead of 0. The values are signed here, so
			// corners can land at negative coordinates.
			double absSinValue = Math.Round(Math.Sin(angleRadians), 10, MidpointRounding.AwayFromZero);
			double absCosValue = Math.Round(Math.Cos(angleRadians), 10, MidpointRounding.AwayFromZero);

			// Get the corners of the parallelogram
			//
			PointF layoutUpperRightOrigin = new PointF(0, (float)(bounds.Width * absSinValue));
			PointF layoutLowerRightOrigin = new PointF((float)(bounds.Width * absCosValue), 0);

			PointF layoutLowerLeftOrigin = new PointF(
				(float)(layoutUpperRightOrigin.X + bounds.Height * absSinValue),
				(float)(layoutUpperRightOrigin.Y + bounds.Height * absCosValue));

			PointF layoutFourthPointOrigin = new PointF(
				(float)(layoutLowerRightOrigin.X + bounds.Height * absSinValue),
				(float)(layoutLowerRightOrigin.Y + bounds.Height * absCosValue));

			// Now start to adjust the respective final corners based upon the visible widths/heights, the alignments, and the layout bounds limits on clipping
			//

			// 1. First we need to establish the bounding box's offsets by checking against the origin and the min/max heights and widths.
			//
			float minXClip = Math.Max(0, Math.Max(-layoutLowerRightOrigin.X, Math.Max(-layoutLowerLeftOrigin.X, -layoutFourthPointOrigin.X)));
			float minYClip = Math.Max(0, Math.Max(-layoutUpperRightOrigin.Y, Math.Max(-layoutLowerLeftOrigin.Y, -layoutFourthPointOrigin.Y)));

			// This is the space left in the visible box after the furthest of the first two
			// corners. The shift is capped below so the text does not pass the box's far edge.
			float maxXClip = visibleTextBounds.Width - Math.Max(layoutUpperRightOrigin.X, layoutLowerRightOrigin.X);
			float maxYClip = visibleTextBounds.Height - Math.Max(layoutUpperRightOrigin.Y, layoutLowerRightOrigin.Y);

			minXClip = Math.Min(minXClip, maxXClip);
			minYClip = Math.Min(minYClip, maxYClip);

			// 2. Now we need to adjust the OL origin positions accordingly first allocating any excess space into the offsets as necessary.
			//
			float freeWidthSpaceInLayoutBounds = parameters.LayoutBounds.Width - visibleTextBounds.Width;
			if (parameters.FormatResolved.Alignment == StringAlignment.Center)
			{
				minXClip += freeWidthSpaceInLayoutBounds / 2f;
				visibleTextBounds.X += freeWidthSpaceInLayoutBounds / 2f;
			}
			else if (parameters.FormatResolved.Alignment == StringAlignment.Far)
			{
				minXClip += freeWidthSpaceInLayoutBounds;
				visibleTextBounds.X += freeWidthSpaceInLayoutBounds;
			}

			float freeHeightSpaceInLayoutBounds = parameters.LayoutBounds.Height - visibleTextBounds.Height;
			if (parameters.FormatResolved.LineAlignment == StringAlignment.Center)
			{
				minYClip += freeHeightSpaceInLayoutBounds / 2f;
				visibleTextBounds.Y += freeHeightSpaceInLayoutBounds / 2f;
			}
			else if (parameters.FormatResolved.LineAlignment == StringAlignment.Far)
			{
				minYClip += freeHeightSpaceInLayoutBounds;
				visibleTextBounds.Y += freeHeightSpaceInLayoutBounds;
			}

			// 3. Now we can finally update the OL origins by the rounded offsets and the layout location.
			//
			minXClip = (float)Math.Round(minXClip, MidpointRounding.AwayFromZero);
			minYClip = (float)Math.Round(minYClip, MidpointRounding.AwayFromZero);
			SizeF offsetSize = new SizeF(minXClip + parameters.LayoutLocation.X, minYClip + parameters.LayoutLocation.Y);

			layoutUpperRightOrigin = PointF.Add(layoutUpperRightOrigin, offsetSize);
			layoutLowerRightOrigin = PointF.Add(layoutLowerRightOrigin, offsetSize);
			layoutLowerLeftOrigin = PointF.Add(layoutLowerLeftOrigin, offsetSize);

			// These three points are the upper-left, upper-right and lower-left destinations of
			// the bitmap, in the order Graphics.DrawImage(Image, PointF[]) expects. The fourth
			// point is implied.
			boundingCorners = new PointF[3];
			boundingCorners[0] = layoutUpperRightOrigin;
			boundingCorners[1] = layoutLowerRightOrigin;
			boundingCorners[2] = layoutLowerLeftOrigin;
		}

		#endregion //DrawString
		
		#region MeasureString
		/// <summary>
		/// Measures a given string and returns a size, taking into account any oriented text specified by the parameters.
		/// </summary>
		/// <param name="parameters">Measure String Parameters</param>
		/// <returns>The SizeF measured.</returns>
		/// <remarks>If parameters.LayoutSize is not empty, this method accounts for the rotation and rearranges the layout area such that a rotated text size will never exceed the LayoutSize.</remarks>
		public static SizeF MeasureString(ref DrawStringParameters parameters)
		{
			int charactersFitted, linesFilled;
			return MeasureStringHelper(ref parameters, false, out charactersFitted, out linesFilled);
		}


		/// <summary>
		/// Measures a given string and returns a size, taking into account any oriented text specified by the parameters.
		/// </summary>
		/// <param name="parameters">Measure String Parameters</param>
		/// <param name="charactersFitted">The number of characters that fit in the rectangle.</param>
		/// <param name="linesFilled">The number of text lines that fit into the rectangle.</param>
		/// <returns>The SizeF measured.</returns>
		/// <remarks>If parameters.LayoutSize is not empty, this method accounts for the rotation and rearranges the layout area such that a rotated text size will never exceed the LayoutSize.</remarks>
		public static SizeF MeasureString(ref DrawStringParameters parameters, out int charactersFitted, out int linesFilled)
		{
			return MeasureStringHelper(ref parameters, true, out charactersFitted, out linesFilled);
		}

		private static SizeF MeasureStringHelper(ref DrawStringParameters parameters, bool trackCharactersFitted, out int charactersFitted, out int linesFilled)
		{
			// Horizontal flow measures through the rotation-aware path. Any unknown flow value is
			// treated as horizontal.
			TextFlowDirection flowDirection = parameters.TextOrientationResolved.FlowDirection;

			switch (flowDirection)
			{
				case TextFlowDirection.Horizontal:
				default:


					SizeF unrotatedLayoutArea = DrawUtility.CreateUnrotatedLayoutArea(parameters.LayoutSize);
					SizeF unrotatedTextSize;

					return MeasureStringHorizontalFlow(ref parameters, trackCharactersFitted,
						out charactersFitted, out linesFilled, 
						ref unrotatedLayoutArea, out unrotatedTextSize);

				case TextFlowDirection.Vertical:

					return VerticalFlowTextRenderer.MeasureString(ref parameters, trackCharactersFitted, out charactersFitted, out linesFilled);

			}
		}


		private static SizeF MeasureStringHorizontalFlow(ref DrawStringParameters parameters, bool trackCharactersFitted,
			out int charactersFitted, out int linesFilled,
			ref SizeF unrotatedLayoutArea, out SizeF unrotatedTextSize)
		{			
			// Same copy-and-restore pattern as the draw path: the clone exists only for this
			// measurement and is disposed on every exit.
			StringFormat origFormat = parameters.Format;
			bool needToUndoFormatCopy = false;

			try
			{
				if (parameters.TextOrientation != null)
				{
					// Copy the format so we can clear the direction flags for the Measure Strings
					//
					needToUndoFormatCopy = true;
					parameters.Format = (StringFormat)parameters.FormatResolved.Clone();
					// For measuring, DirectionRightToLeft is cleared as well as DirectionVertical.
					parameters.Format.FormatFlags &= ~StringFormatFlags.DirectionRightToLeft;
					parameters.Format.FormatFlags &= ~StringFormatFlags.DirectionVertical;

				}

				return MeasureStringHorizontalFlowHelper(ref parameters, trackCharactersFitted, 
					out charactersFitted, out linesFilled, 
					ref unrotatedLayoutArea, out unrotatedTextSize);
			}
			finally
			{
				if (needToUndoFormatCopy)
				{
					parameters.Format.Dispose();
					parameters.Format = origFormat;
				}
			}

		}

		private static SizeF MeasureStringHorizontalFlowHelper(ref DrawStringParameters parameters, bool trackCharactersFitted,
			out int charactersFitted, out int linesFilled,
			ref SizeF unrotatedLayoutArea, out SizeF unrotatedTextSize)
		{
			SizeF originalLayoutArea = unrotatedLayoutArea;

			// At 0 degrees the raw LayoutSize is used directly. The unrotated area only matters
			// when rotation can swap the constraining axis.
			if (parameters.TextOrientationResolved.DegreesNormalized == 0)
				originalLayoutArea = parameters.LayoutSize;

			SizeF layoutArea = originalLayoutArea;

			bool useGDIPlus = DrawUtility.UseGDIPlusHelper(parameters.DrawStringFlags, parameters.Format);

			// Outside the GDI+ path, a zero dimension is replaced with MaxLayoutDimension to mean
			// unlimited. The unconstrained branch below turns it back into 0 before returning.
			if (useGDIPlus == false)
			{
				if (layoutArea.Height == 0)
					layoutArea.Height = MaxLayoutDimension;

				if (layoutArea.Width == 0)
					layoutArea.Width = MaxLayoutDimension;
			}

			if (trackCharactersFitted)
			{
				unrotatedTextSize = DrawUtility.MeasureString(parameters.Graphics, 
					parameters.Text, parameters.Font, layoutArea, parameters.Format, 
					out charactersFitted, out linesFilled, parameters.DrawStringFlags);
			}
			else
			{
				// Counts are tracked only when a caller asked for them. Otherwise they are 0.
				charactersFitted = linesFilled = 0;

				unrotatedTextSize = DrawUtility.MeasureString(parameters.Graphics,
					parameters.Text, parameters.Font, layoutArea, parameters.Format, parameters.DrawStringFlags);
			}


			// With point page units, the measured size is rounded up to whole units.
			if (parameters.Graphics.PageUnit == GraphicsUnit.Point)
			{
				unrotatedTextSize = Size.Ceiling(unrotatedTextSize);
			}

			// If there's no rotation, we're done.
			//
			if (parameters.TextOrientationResolved.DegreesNormalized == 0)			
			{
				unrotatedLayoutArea = originalLayoutArea;
				return unrotatedTextSize;
			}

			// The text size is the measured size constrained by the layout area if exists
			//
			SizeF textSize = new SizeF(unrotatedLayoutArea.Width == 0 ? unrotatedTextSize.Width : Math.Min(unrotatedTextSize.Width, unrotatedLayoutArea.Width),
				unrotatedLayoutArea.Height == 0 ? unrotatedTextSize.Height : Math.Min(unrotatedTextSize.Height, unrotatedLayoutArea.Height));

			// Known triangle values
			//
			double angle = Utilities.DegreesToRadians(parameters.TextOrientationResolved.DegreesNormalized);
			double absCosValue = Math.Round(Math.Abs(Math.Cos(angle)), 10, MidpointRounding.AwayFromZero);
			double absSinValue = Math.Round(Math.Abs(Math.Sin(angle)), 10, MidpointRounding.AwayFromZero);

			// Figure out the bounding (max reach) size
			//
			// Width = (W * cos0)  +  (H * sin0)
			// Height= (W * sin0)  +  (H * cos0)

			// sin^2 + cos^2 = 1   ==> !(sin > 1) && !(cos > 1)

			double boundingWidth = textSize.Width * absCosValue + textSize.Height * absSinValue;
			double boundingHeight = textSize.Width * absSinValue + textSize.Height * absCosValue;

			SizeF exceeding, constraining;
			
			// Width is checked first, and height is checked only when the width fits. Each branch
			// builds two candidates: one with a shorter layout height and one with a narrower
			// layout width.
			if (DrawUtility.DoesViolateLayoutWidth(parameters.LayoutSize, boundingWidth))
			{
				// Reduce the height of the layout area
				//
				exceeding = unrotatedLayoutArea;
				constraining = unrotatedLayoutArea;

				ReduceLayoutHeightForWidth(parameters.LayoutSize, ref constraining, unrotatedTextSize, absSinValue, absCosValue);

				ReduceLayoutWidthForWidth(parameters.LayoutSize, ref exceeding, unrotatedTextSize, absSinValue, absCosValue);
			}
			else if (DrawUtility.DoesViolateLayoutHeight(parameters.LayoutSize, boundingHeight))
			{
				// Reduce the width of the layout area
				//
				exceeding = unrotatedLayoutArea;
				constraining = unrotatedLayoutArea;

				ReduceLayoutHeightForHeight(parameters.LayoutSize, ref constraining, unrotatedTextSize, absSinValue, absCosValue);

				ReduceLayoutWidthForHeight(parameters.LayoutSize, ref exceeding, unrotatedTextSize, absSinValue, absCosValue);
			}
			else
			{
				// No constraints in our layout area are being violated.
				//
				if (unrotatedLayoutArea.Height == MaxLayoutDimension)
				{
					unrotatedLayoutArea.Height = 0;
				}

				if (unrotatedLayoutArea.Width == MaxLayoutDimension)
				{
					unrotatedLayoutArea.Width = 0;
				}

				return new SizeF((float)boundingWidth, (float)boundingHeight);
			}

			// If neither candidate has any usable space left, the text cannot fit, and everything
			// is reported as empty.
			if (exceeding.Width <= 0 && constraining.Height <= 0)
			{
				// Degenerate case
				//
				unrotatedTextSize = SizeF.Empty;
				unrotatedLayoutArea = SizeF.Empty;

				return new SizeF(0, 0);
			}
			else if (constraining.Height <= 0)
			{
				unrotatedLayoutArea = exceeding;
				return MeasureStringHorizontalFlowHelper(ref parameters, trackCharactersFitted,
					out charactersFitted, out linesFilled,
					ref unrotatedLayoutArea, out unrotatedTextSize);

			}
			else if (exceeding.Width <= 0)
			{
				unrotatedLayoutArea = constraining;
				return MeasureStringHorizontalFlowHelper(ref parameters, trackCharactersFitted,
					out charactersFitted, out linesFilled,
					ref unrotatedLayoutArea, out unrotatedTextSize);
			}

			int charactersFittedE, linesFilledE;
			SizeF exceedingTextSize;
			SizeF exceedingWidthArea = MeasureStringHorizontalFlowHelper(ref parameters, trackCharactersFitted,
				out charactersFittedE, out linesFilledE, 
				ref exceeding, out exceedingTextSize);

			int charactersFittedC, linesFilledC;
			SizeF constrainingTextSize;
			SizeF constrainingHeightArea = MeasureStringHorizontalFlowHelper(ref parameters, trackCharactersFitted,
				out charactersFittedC, out linesFilledC, 
				ref constraining, out constrainingTextSize);

			// Use the candidate layout whose measured text covers the larger area.
			//

			double boundingAreaExceeding = exceedingTextSize.Width * exceedingTextSize.Height;
			double boundingAreaConstraining = constrainingTextSize.Width * constrainingTextSize.Height;

			if (boundingAreaExceeding < boundingAreaConstraining)
			{
				charactersFitted = charactersFittedC;
				linesFilled = linesFilledC;
				unrotatedTextSize = constrainingTextSize;
				unrotatedLayoutArea = constraining;
				return constrainingHeightArea;
			}
			else
			{
				charactersFitted = charactersFittedE;
				linesFilled = linesFilledE;
				unrotatedTextSize = exceedingTextSize;
				unrotatedLayoutArea = exceeding;
				return exceedingWidthArea;
			}
		}

		// Helper methods
		//

		internal static bool DoesViolateLayoutWidth(SizeF layoutArea, double width)
		{
			// A layout width of 0 means unconstrained and never counts as a violation.
			return layoutArea.Width > 0f && layoutArea.Width < width;
		}

		private static void ReduceLayoutWidthForWidth(
			SizeF originalLayoutArea, ref SizeF layoutArea, 
			SizeF size, 
			double absSinValue, double absCosValue)
		{

			double withinLayoutWidth = size.Height * absSinValue;
			double remainingLayoutWidth = originalLayoutArea.Width - withinLayoutWidth;

			// Solves W·cos + H·sin = layoutWidth for W. Example: layout 80, height 20, 30° gives
			// (80 − 10) / 0.866 ≈ 80.8. If this would not shrink the current width, 1 is
			// subtracted so each recursion makes progress.
			double newWNormalized = remainingLayoutWidth / absCosValue;
			if (layoutArea.Width > 0 && Math.Floor(newWNormalized) >= Math.Floor(layoutArea.Width))
				newWNormalized = layoutArea.Width - 1f;

			layoutArea.Width = (float)	newWNormalized;
		}

		private static void ReduceLayoutWidthForHeight(
			SizeF originalLayoutArea, ref SizeF layoutArea,
			SizeF size,
			double absSinValue, double absCosValue)
		{

			double withinLayoutHeight = size.Height * absCosValue;
			double remainingLayoutHeight = originalLayoutArea.Height - withinLayoutHeight;

			// Solves W·sin + H·cos = layoutHeight for W, holding the text height fixed. If the
			// result would not shrink the current width, it is reduced by 1 instead.
			double newWNormalized = remainingLayoutHeight / absSinValue;
			if (layoutArea.Width > 0 && Math.Floor(newWNormalized) >= Math.Floor(layoutArea.Width))
				newWNormalized = layoutArea.Width - 1f;

			layoutArea.Width = (float)	newWNormalized;
		}

		private static void ReduceLayoutHeightForHeight(
			SizeF originalLayoutArea, ref SizeF layoutArea,
			SizeF size,
			double absSinValue, double absCosValue)
		{

			double withinLayoutHeight = size.Width * absSinValue;
			double remainingLayoutHeight = originalLayoutArea.Height - withinLayoutHeight;

			// Solves W·sin + H·cos = layoutHeight for H, holding the text width fixed. If the
			// result would not shrink the current height, it is reduced by 1 instead.
			double newHNormalized = remainingLayoutHeight / absCosValue;
			if (layoutArea.Height > 0 && Math.Floor(newHNormalized) >= Math.Floor(layoutArea.Height))
				newHNormalized = layoutArea.Height - 1f;

			layoutArea.Height = (float)	newHNormalized;
		}

		private static void ReduceLayoutHeightForWidth(
			SizeF originalLayoutArea, ref SizeF layoutArea,
			SizeF size,
			double absSinValue, double absCosValue)
		{

			double withinLayoutWidth = size.Width * absCosValue;
			double remainingLayoutWidth = originalLayoutArea.Width - withinLayoutWidth;

			// Solves W·cos + H·sin = layoutWidth for H, holding the text width fixed. If the
			// result would not shrink the current height, it is reduced by 1 instead.
			double newHNormalized = remainingLayoutWidth / absSinValue;
			if (layoutArea.Height > 0 && Math.Floor(newHNormalized) >= Math.Floor(layoutArea.Height))
				newHNormalized = layoutArea.Height - 1f;

			layoutArea.Height = (float)	newHNormalized;
		}

		#endregion //MeasureString

		#region misc functions....
		/// <summary>
		/// Calls must pair with IncrementReferenceFormCounter. The fallback image and the reference
		/// form are released only when the count drops to zero or below.
		/// </summary>
		internal static void DecrementReferenceFormCounter()
		{
			referenceFormCounter--;

            if (0 < referenceFormCounter)
                return;

			if (null != imageForGraphicsFallback)
			{
				imageForGraphicsFallback.Dispose();
				imageForGraphicsFallback = null;
			}

			if (null == s_referenceForm)
				return;

			s_referenceForm = null;			
		}

		internal static void IncrementReferenceFormCounter()
		{
			referenceFormCounter++;
		}
		#endregion //misc functions


        #region Office 2010 drawing methods

        /// <summary>
        /// [LOB-specific]  Draws only a glow overlay across the specified element in the given orientation.
        /// </summary>
        /// <param name="control">The control to draw on.</param>
        /// <param name="graphics">The <see cref="System.Drawing.Graphics"/> object in which to draw.</param>
        /// <param name="orientation">Orientation of the glow.</param>
        /// <param name="percentage">Percentage of the element to glow(20, 37, or 50%).</param>
        /// <param name="bright"><c>True</c> to use an luminous glow percentage; otherwise the subtle glow percentage.</param>
        /// <param name="rect">The <see cref="System.Drawing.Rectangle"/> in which to draw the glow overlay.</param>
        /// <param name="alpha">The alpha level at which to apply the glow.  The valid range is 0-255; all other values will be converted to the default(150).</param>
        /// <param name="invalidRect">The <see cref="System.Drawing.Rectangle"/> which needs its UI drawn.</param>
        /// <remarks>
        /// <para class="body">This method does not perform a clip on the supplied <see cref="System.Drawing.Graphics"/> object.  The user is responsible for clipping the graphics object to ensure that the glow overlay only draws in the intended area.</para>
        /// </remarks>
        public static void DrawGlassOverlay(Control control, System.Drawing.Graphics graphics, GlowOrientation orientation, GlassPercentage percentage, bool bright, short alpha, System.Drawing.Rectangle rect, System.Drawing.Rectangle invalidRect)
        {
            // Empty target or invalid rectangles draw nothing.
            if (rect.Width <= 0 || rect.Height <= 0 || invalidRect.Width <= 0 || invalidRect.Height <= 0)
                return;

            AppearanceData appearance = new AppearanceData();
            appearance.BackColor = Color.White;
            appearance.BackColor2 = Color.Transparent;
            appearance.BackColorAlpha = Alpha.UseAlphaLevel;
            // Any alpha outside 0 to 255 falls back to 150.
            appearance.AlphaLevel = (alpha > 255 || alpha < 0) ? (short)150 : alpha;
           
            // set up the correct gradient for the glass overlay if one was supplied
            // 
            switch (orientation)
            {
                case GlowOrientation.Top:
                    switch (percentage)
                    {
                        case GlassPercentage.Glass20:
                            appearance.BackGradientStyle = bright ? GradientStyle.VerticalGlassBright20_ : GradientStyle.VerticalGlassNormal20;
                            break;
                        case GlassPercentage.Glass37:
                            appearance.BackGradientStyle = bright ? GradientStyle.VerticalGlassBright37_ : GradientStyle.VerticalGlassNormal37;
                            break;
                        case GlassPercentage.Glass50:
                            appearance.BackGradientStyle = bright ? GradientStyle.VerticalGlassBright50_ : GradientStyle.VerticalGlassNormal50;
                            break;
                    }
                    break;

                case GlowOrientation.Bottom:
                    switch (percentage)
                    {
                        case GlassPercentage.Glass20:
                            appearance.BackGradientStyle = bright ? GradientStyle.VerticalGlassBrightInverted20_ : GradientStyle.VerticalGlassNormalInverted20;
                            break;
                        case GlassPercentage.Glass37:
                            appearance.BackGradientStyle = bright ? GradientStyle.VerticalGlassBrightInverted37_ : GradientStyle.VerticalGlassNormalInverted37;
                            break;
                        case GlassPercentage.Glass50:
                            appearance.BackGradientStyle = bright ? GradientStyle.VerticalGlassBrightInverted50_ : GradientStyle.VerticalGlassNormalInverted50;
                            break;
                    }
                    break;

                case GlowOrientation.Left:
                    switch (percentage)
                    {
                        case GlassPercentage.Glass20:
                            appearance.BackGradientStyle = bright ? GradientStyle.HorizontalGlassBright20_ : GradientStyle.HorizontalGlassNormal20;
                            break;
                        case GlassPercentage.Glass37:
                            appearance.BackGradientStyle = bright ? GradientStyle.HorizontalGlassBright37_ : GradientStyle.HorizontalGlassNormal37;
                            break;
                        case GlassPercentage.Glass50:
                            appearance.BackGradientStyle = bright ? GradientStyle.HorizontalGlassBright50_ : GradientStyle.HorizontalGlassNormal50;
                            break;
                    }
                    break;

                case GlowOrientation.Right:
                    switch (percentage)
                    {
                        case GlassPercentage.Glass20:
                            appearance.BackGradientStyle = bright ? GradientStyle.HorizontalGlassBrightInverted20_ : GradientStyle.HorizontalGlassNormalInverted20;
                            break;
                        case GlassPercentage.Glass37:
                            appearance.BackGradientStyle = bright ? GradientStyle.HorizontalGlassBrightInverted37_ : GradientStyle.HorizontalGlassNormalInverted37;
                            break;
                        case GlassPercentage.Glass50:
                            appearance.BackGradientStyle = bright ? GradientStyle.HorizontalGlassBrightInverted50_ : GradientStyle.HorizontalGlassNormalInverted50;
                            break;
                    }
                    break;
            }

            // No clip is applied here. The caller must clip the Graphics, as the remarks state.
            DrawBackColor(control, graphics, ref appearance, rect, invalidRect, true, AlphaBlendMode.Optimized, false);
        }

        /// <summary>
        /// Combine a bitmap with an alpha bitmap into a single image
        /// </summary>
        /// <param name="image">The image supplying the color values</param>
        /// <param name="alphaMap">The alpha bitmap to use.  This bitmap should be completely transparent with alpha values supplied on the pixel level.</param>
        /// <returns>A new 32bpp image combining the colors of the image with the alpha values of the alpha map.</returns>
        public static System.Drawing.Bitmap CombineImageWithAlphaMap(System.Drawing.Bitmap image, System.Drawing.Bitmap alphaMap)
        {
            // The result takes its colour channels from image and its alpha from alphaMap. Both
            // bitmaps are expected to have the same dimensions, because rows follow the source
            // height and columns follow the alpha stride.
            System.Drawing.Bitmap returnImage = new Bitmap(image.Width, image.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            System.Drawing.Imaging.BitmapData srcData = null;
            System.Drawing.Imaging.BitmapData alphaData = null;
            System.Drawing.Imaging.BitmapData destData = null;

            try
            {
                srcData = image.LockBits(new Rectangle(Point.Empty, image.Size), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                alphaData = alphaMap.LockBits(new Rectangle(Point.Empty, alphaMap.Size), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                byte[] iBytes = new byte[(srcData.Height * srcData.Stride)];
                byte[] aBytes = new byte[(alphaData.Height * alphaData.Stride)];

                System.Runtime.InteropServices.Marshal.Copy(srcData.Scan0, iBytes, 0, iBytes.Length);
                System.Runtime.InteropServices.Marshal.Copy(alphaData.Scan0, aBytes, 0, aBytes.Length);

                for (int y = 0; y < srcData.Height; y++)
                {
                    int srcIdx = y * srcData.Stride;
                    int alpIdx = y * alphaData.Stride;
                    // Each 24bpp source pixel is 3 bytes and each 32bpp destination pixel is 4,
                    // with alpha last in memory. Copying 3 bytes keeps the alpha map's alpha byte.
                    // Example: pixel 2 reads source offset 6 and writes destination offset 8.
                    for (int x = 0, x1 = 0; x < alphaData.Stride; x += 4, x1 += 3)
                        System.Buffer.BlockCopy(iBytes, srcIdx + x1, aBytes, alpIdx + x, 3);
                }

                // The destination is locked only after the merge, and the whole merged buffer is
                // copied in at once.
                destData = returnImage.LockBits(new Rectangle(Point.Empty, alphaMap.Size), System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                System.Runtime.InteropServices.Marshal.Copy(aBytes, 0, destData.Scan0, aBytes.Length);
            }
            catch (System.Security.SecurityException)
            {
                // if we do not have permission to elevate, we need to use is generalized GetPixel and SetPixel
                for (int x = 0; x < image.Width; x++)
                {
                    for (int y = 0; y < image.Height; y++)
                    {
                        Color alpha = alphaMap.GetPixel(x, y);
                        Color img = image.GetPixel(x, y);
                        returnImage.SetPixel(x, y, Color.FromArgb(alpha.A, img));
                    }
                }
            }
            finally
            {
                // Only bitmaps that were actually locked are unlocked, so a failure partway
                // through still releases each lock once.
                if (srcData != null)
                    image.UnlockBits(srcData);
                if (alphaData != null)
                    alphaMap.UnlockBits(alphaData);
                if (destData != null)
                    returnImage.UnlockBits(destData);
            }

            return returnImage;
        }

        #endregion // Office 2010 drawing methods

        #region Office 2010 Button Borders

        /// <summary>
        /// Draws the border for a control or element in office 2010 non-ribbon pre-determined colors. 
        /// Used for borders connected to ribbon elements.
        /// </summary>
        /// <param name="drawParams">The UIElementDrawParams used to draw the border</param>
        /// <param name="buttonState">State of the button with which to determine the correct colors</param>
        /// <param name="enabled">True if the border is enabled, otherwise false.</param>
        public static void DrawOffice2010ButtonBorders(ref UIElementDrawParams drawParams, UIElementButtonState buttonState, bool enabled)
        {
            DrawOffice2010ButtonBorders(ref drawParams, buttonState, enabled, Corners.All);
        }

        /// <summary>
        /// Draws the border for a control or element in office 2010 non-ribbon pre-determined colors. 
        /// Used for borders connected to ribbon elements.
        /// </summary>
        /// <param name="drawParams">The UIElementDrawParams used to draw the border</param>
        /// <param name="buttonState">State of the button with which to determine the correct colors</param>
        /// <param name="enabled">True if the border is enabled, otherwise false.</param>
        /// <param name="corners">The corners to be rounded</param>
        public static void DrawOffice2010ButtonBorders(ref UIElementDrawParams drawParams, UIElementButtonState buttonState, bool enabled, Corners corners)
        {
            bool buttonDown = (buttonState & UIElementButtonState.StateButtonDown) == UIElementButtonState.StateButtonDown;
            bool mouseDown = (buttonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown;
            bool mouseOver = (buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver;

            Color borderColor = Color.Empty;
            Color borderColorInner = Color.Empty;

            // we only care about mouse down and button down for the purposes of ribbon button states.  Button down = checked state
            //
            if (mouseDown)
            {
                borderColor = Office2010ColorTable.Colors.ButtonPressedBorderColor;
                borderColorInner = Office2010ColorTable.Colors.ButtonPressedBorderInner;
            }
            else if (buttonDown)
            {
                if (mouseOver)
                {
                    borderColor = Office2010ColorTable.Colors.ButtonHighlightCheckedBorderColor;
                    borderColorInner = Office2010ColorTable.Colors.ButtonHighlightCheckedBorderInner;
                }
                else
                {
                    borderColor = Office2010ColorTable.Colors.ButtonCheckedBorderColor;
                }
            }
            else if (mouseOver)
            {
                borderColor = Office2010ColorTable.Colors.ButtonHighlightBorderColor;
                borderColorInner = Office2010ColorTable.Colors.ButtonHighlightBorderInner;
            }
            else
            {
                // In the idle state both borders are transparent. Depending on overrides, this can
                // make the colour overload skip drawing.
                borderColor = Color.Transparent;
                borderColorInner = Color.Transparent;
            }

            // Explicit appearance border colours override the colours taken from the state table.
            if (!drawParams.AppearanceData.BorderColor.IsEmpty)
                borderColor = drawParams.AppearanceData.BorderColor;

            if (!drawParams.AppearanceData.BorderColor2.IsEmpty)
                borderColorInner = drawParams.AppearanceData.BorderColor2;

            DrawOffice2010ButtonBorders(ref drawParams, corners, borderColor, borderColorInner);
        }

        /// <summary>
        /// Draws the outer and inner borders for an office 2010 ribbon element.
        /// </summary>
        /// <param name="drawParams">The UIElementDrawParams used to draw the border.</param>
        /// <param name="corners">Corners of the element to round</param>
        /// <param name="borderColor">The color of the outer border.</param>
        /// <param name="borderColorInner">The color of the inner border.</param>
        public static void DrawOffice2010ButtonBorders(ref UIElementDrawParams drawParams, Corners corners, Color borderColor, Color borderColorInner)
        {
            Pen outerBorderPen = null;
            Pen innerBorderPen = null;

            // Pens are created inside the try block so a failure on the second pen still disposes
            // the first.
            try
            {
                outerBorderPen = new Pen(borderColor);
                innerBorderPen = new Pen(borderColorInner);

                DrawOffice2010ButtonBorders(drawParams.Graphics, drawParams.ElementDrawingRect, drawParams.InvalidRect, corners, outerBorderPen, innerBorderPen);
            }
            finally
            {
                if (outerBorderPen != null)
                    outerBorderPen.Dispose();

                if (innerBorderPen != null)
                    innerBorderPen.Dispose();
            }
        }


        /// <summary>
        /// Draws the outer and inner borders for an office 2010 ribbon element.
        /// </summary>
        /// <param name="g">The Graphics associated with the containing element used for drawing.</param>
        /// <param name="rect">The rect where the UI needs to be drawn.</param>
        /// <param name="invalidRect">The invalid rectangle passed into the containing elements draw method</param>
        /// <param name="corners">Corners of the element to round</param>
        /// <param name="borderColor">The color of the outer border.</param>
        /// <param name="borderColorInner">The color of the inner border.</param>
        public static void DrawOffice2010ButtonBorders(Graphics g, Rectangle rect, Rectangle invalidRect, Corners corners, Color borderColor, Color borderColorInner)
        {
            // Nothing to draw when both borders are transparent.
            //
            if (borderColor == Color.Transparent && borderColorInner == Color.Transparent)
                return;

            Pen outerBorderPen = null;
            Pen innerBorderPen = null;

            try
            {
                innerBorderPen = new Pen(borderColor);
                outerBorderPen = new Pen(borderColorInner);

                DrawOffice2010ButtonBorders(g, rect, invalidRect, corners, innerBorderPen, outerBorderPen);
            }
            finally
            {
                if (innerBorderPen != null)
                    innerBorderPen.Dispose();

                if (outerBorderPen != null)
                    outerBorderPen.Dispose();
            }
        }

        /// <summary>
        /// Draws the outer and inner borders for an office 2010 ribbon element.
        /// </summary>
        /// <param name="g">The Graphics associated with the containing element used for drawing.</param>
        /// <param name="rect">The rect where the UI needs to be drawn.</param>
        /// <param name="invalidRect">The invalid rectangle passed into the containing elements draw method</param>
        /// <param name="roundedCorners">Corners of the element to round</param>
        /// <param name="outerPen">The Pen colored for the outer border of the element.</param>
		/// <param name="innerPen">The Pen colored for the inner border of the element.</param>
        public static void DrawOffice2010ButtonBorders(Graphics g, Rectangle rect, Rectangle invalidRect, Corners roundedCorners, Pen outerPen, Pen innerPen)
        {
            //draw the outer border
            DrawRounded1Border(g, Border3DSide.All, outerPen, rect, invalidRect, roundedCorners, true);

            // The inner border is inset 1 unit on every side of the outer border, so the rectangle
            // needs at least 2 units in each dimension to stay non-negative.
            Rectangle innerRect = new Rectangle(rect.X + 1, rect.Y + 1, rect.Width - 2, rect.Height - 2);

            DrawRounded1Border(g, Border3DSide.All, innerPen, innerRect, invalidRect, roundedCorners, true);
        }

        #endregion // Office 2010 Button Borders

        #region Office 2013 Button Borders

        /// <summary>
        /// Draws the border for a control or element in office 2013 non-ribbon pre-determined colors. 
        /// Used for borders connected to ribbon elements in the LOB QAT.
        /// </summary>
        /// <param name="drawParams">The UIElementDrawParams used to draw the border</param>
        /// <param name="buttonState">State of the button with which to determine the correct colors</param>
        /// <param name="enabled">True if the border is enabled, otherwise false.</param>
        public static void DrawOffice2013ButtonBorders(ref UIElementDrawParams drawParams, UIElementButtonState buttonState, bool enabled)
        {
            DrawOffice2013ButtonBorders(ref drawParams, buttonState, enabled, Corners.All);
        }

        /// <summary>
        /// Draws the border for a control or element in office 2013 non-ribbon pre-determined colors. 
        /// Used for borders connected to ribbon elements in the LOB QAT.
        /// </summary>
        /// <param name="drawParams">The UIElementDrawParams used to draw the border</param>
        /// <param name="buttonState">State of the button with which to determine the correct colors</param>
        /// <param name="enabled">True if the border is enabled, otherwise false.</param>
        /// <param name="corners">The corners to be rounded</param>
        public static void DrawOffice2013ButtonBorders(ref UIElementDrawParams drawParams, UIElementButtonState buttonState, bool enabled, Corners corners)
        {
            bool buttonDown = (buttonState & UIElementButtonState.StateButtonDown) == UIElementButtonState.StateButtonDown;
            bool mouseDown = (buttonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown;
            bool mouseOver = (buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver;

            Color borderColor = Color.Empty;
            Color borderColorInner = Color.Empty;

            // we only care about mouse down and button down for the purposes of ribbon button states.  Button down = checked state
            //
            if (mouseDown)
            {
                borderColor = Office2013ColorTable.Colors.ButtonPressedBorderColor;
                borderColorInner = Office2013ColorTable.Colors.ButtonPressedBorderInner;
            }
            else if (buttonDown)
            {
                if (mouseOver)
                {
                    borderColor = Office2013ColorTable.Colors.ButtonHighlightCheckedBorderColor;
                    borderColorInner = Office2013ColorTable.Colors.ButtonHighlightCheckedBorderInner;
                }
                else
                {
                    borderColor = Office2013ColorTable.Colors.ButtonCheckedBorderColor;
                }
            }
            else if (mouseOver)
            {
                borderColor = Office2013ColorTable.Colors.ButtonHighlightBorderColor;
                borderColorInner = Office2013ColorTable.Colors.ButtonHighlightBorderInner;
            }
            else
            {
                borderColor = Color.Transparent;
                borderColorInner = Color.Transparent;
            }

            // Explicit appearance border colours override the colours taken from the state table.
            if (!drawParams.AppearanceData.BorderColor.IsEmpty)
                borderColor = drawParams.AppearanceData.BorderColor;

            if (!drawParams.AppearanceData.BorderColor2.IsEmpty)
                borderColorInner = drawParams.AppearanceData.BorderColor2;

            DrawOffice2013ButtonBorders(ref drawParams, corners, borderColor, borderColorInner);
        }

        /// <summary>
        /// Draws the outer and inner borders for an office 2013 ribbon element.
        /// </summary>
        /// <param name="drawParams">The UIElementDrawParams used to draw the border.</param>
        /// <param name="corners">Corners of the element to round</param>
        /// <param name="borderColor">The color of the outer border.</param>
        /// <param name="borderColorInner">The color of the inner border.</param>
        public static void DrawOffice2013ButtonBorders(ref UIElementDrawParams drawParams, Corners corners, Color borderColor, Color borderColorInner)
        {
            Pen outerBorderPen = null;
            Pen innerBorderPen = null;

            try
            {
                outerBorderPen = new Pen(borderColor);
                innerBorderPen = new Pen(borderColorInner);

                DrawOffice2013ButtonBorders(drawParams.Graphics, drawParams.ElementDrawingRect, drawParams.InvalidRect, corners, outerBorderPen, innerBorderPen);
            }
            finally
            {
                if (outerBorderPen != null)
                    outerBorderPen.Dispose();

                if (innerBorderPen != null)
                    innerBorderPen.Dispose();
            }
        }


        /// <summary>
        /// Draws the outer and inner borders for an office 2013 ribbon element.
        /// </summary>
        /// <param name="g">The Graphics associated with the containing element used for drawing.</param>
        /// <param name="rect">The rect where the UI needs to be drawn.</param>
        /// <param name="invalidRect">The invalid rectangle passed into the containing elements draw method</param>
        /// <param name="corners">Corners of the element to round</param>
        /// <param name="borderColor">The color of the outer border.</param>
        /// <param name="borderColorInner">The color of the inner border.</param>
        public static void DrawOffice2013ButtonBorders(Graphics g, Rectangle rect, Rectangle invalidRect, Corners corners, Color borderColor, Color borderColorInner)
        {
            // Nothing to draw when both borders are transparent.
            //
            if (borderColor == Color.Transparent && borderColorInner == Color.Transparent)
                return;

            Pen outerBorderPen = null;
            Pen innerBorderPen = null;

            try
            {
                innerBorderPen = new Pen(borderColor);
                outerBorderPen = new Pen(borderColorInner);

                DrawOffice2013ButtonBorders(g, rect, invalidRect, corners, innerBorderPen, outerBorderPen);
            }
            finally
            {
                if (innerBorderPen != null)
                    innerBorderPen.Dispose();

                if (outerBorderPen != null)
                    outerBorderPen.Dispose();
            }
        }

        /// <summary>
        /// Draws the outer and inner borders for an office 2013 ribbon element.
        /// </summary>
        /// <param name="g">The Graphics associated with the containing element used for drawing.</param>
        /// <param name="rect">The rect where the UI needs to be drawn.</param>
        /// <param name="invalidRect">The invalid rectangle passed into the containing elements draw method</param>
        /// <param name="roundedCorners">Corners of the element to round</param>
        /// <param name="outerPen">The Pen colored for the outer border of the element.</param>
		/// <param name="innerPen">The Pen colored for the inner border of the element.</param>
        public static void DrawOffice2013ButtonBorders(Graphics g, Rectangle rect, Rectangle invalidRect, Corners roundedCorners, Pen outerPen, Pen innerPen)
        {
            //draw the outer border
            DrawRounded1Border(g, Border3DSide.All, outerPen, rect, invalidRect, roundedCorners, true);

            // The inner border is inset 1 unit inside the outer one, so the rectangle needs at
            // least 2 units in each dimension.
            Rectangle innerRect = new Rectangle(rect.X + 1, rect.Y + 1, rect.Width - 2, rect.Height - 2);

            DrawRounded1Border(g, Border3DSide.All, innerPen, innerRect, invalidRect, roundedCorners, true);
        }

        #endregion // Office 2013 Button Borders
    }

}
