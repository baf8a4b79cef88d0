/*
 * Feeds the color palette's alpha trackbar its editor, its 0–255 range, its current value and the
 * images it paints, all taken from the alpha of the palette's Color. GetTrackImage caches one
 * strip and rebuilds it through GenerateTrackImage when the size or the color changes. Each slice
 * of that strip gets its alpha from GetAFromPoint, which goes through
 * ColorPickerUtils.GetPercentageFromPoint. GetThumbImage paints a new circle on each call and
 * borders it with ColorPickerUtils.DrawSelectorBorders.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.Win.UltraColorPalette.UIElements;

namespace Infragistics.Win.UltraColorPalette
{
	#region AlphaTrackBarEditorOwner Class

	internal class AlphaTrackBarEditorOwner : ColorPaletteTrackBarEditorOwnerBase
	{
		#region Constants
		private const int minA = 0;
		internal const int maxA = 255;
		#endregion //Constants

		#region Fields

		/// <summary>
		/// Palette color the cached trackImage was built from; GetTrackImage compares against it to
		/// detect a stale strip.
		/// </summary>
		private Color lastTrackColor = Color.Empty;

		#endregion //Fields

		#region Constructor

		public AlphaTrackBarEditorOwner(UltraColorPalette colorPalette) : base(colorPalette) { }

		#endregion //Constructor

		#region Methods

		#region Public Methods

		public override EmbeddableEditorBase GetEditor(object ownerContext)
		{
			return this.ColorPalette.AlphaTrackBarEditor;
		}

		/// <summary>
		/// Walks from the main element to the AlphaSliderUIElement, then to the descendant of the
		/// editor's embeddable element type; returns null if the main or slider element is absent.
		/// </summary>
		public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
		{
			UIElement parentElement = ((IUltraControlElement)this.ColorPalette).MainUIElement;
			if (parentElement == null)
				return null;

			parentElement = (UIElement)parentElement.GetDescendant(typeof(AlphaSliderUIElement));
			if (parentElement == null)
				return null;

			Type elementType = this.GetEditor(ownerContext).GetEmbeddableElementType();

			return parentElement.GetDescendant(elementType) as EmbeddableUIElementBase;
		}

		public override object GetMaxValue(object ownerContext)
		{
			return maxA;
		}

		public override object GetMinValue(object ownerContext)
		{
			return minA;
		}

		#endregion //Public Methods

		#region Protected Methods

		protected override Image GetThumbImage(Size size, bool focused)
		{
			Bitmap bmp = new Bitmap(size.Width, size.Height);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				Rectangle rect = new Rectangle(Point.Empty, size);
				// Draw backdrop image.
				g.FillEllipse(this.ColorPalette.CheckerboardBrushLarge, rect);

				// Draw color image.
				byte a = (byte)this.GetValue(null);
				// GetValue yields Color.A boxed as a byte, which is why it is unboxed as byte;
				// that alpha replaces the palette color's own, e.g. 64 over opaque red gives
				// ARGB(64, 255, 0, 0).
				Color colorWithAlpha = Color.FromArgb(a, this.ColorPalette.Color);
				using (Brush brush = new SolidBrush(colorWithAlpha))
				{
					g.FillEllipse(brush, rect);
				}

				Rectangle circlemarkerRect = rect;

				// Draw border.
				ColorPickerUtils.DrawSelectorBorders(g, circlemarkerRect, focused, true);
			}
			return bmp;
		}

		protected override Image GetTrackImage(Size size)
		{
			// Rebuilds only when nothing is cached, the size differs or the palette color changed
			// since the last build; otherwise the same Image instance is returned.
			if (this.trackImage == null || this.trackImage.Size != size || this.ColorPalette.Color != this.lastTrackColor)
			{
				this.trackImage = this.GenerateTrackImage(size);
				this.lastTrackColor = this.ColorPalette.Color;
			}

			return this.trackImage;
		}

		#endregion //Protected Methods

		#region Private Methods

		public override object GetValue(object ownerContext)
		{
			TrackBarEditor sliderEditor = (TrackBarEditor)this.GetEditor(ownerContext);
			return this.ColorPalette.Color.A;
		}

		private byte GetAFromPoint(System.Drawing.PointF p, RectangleF trackRect)
		{

			TrackBarEditor sliderEditor = (TrackBarEditor)this.ColorPalette.AlphaTrackBarEditor;
			bool horizantal = sliderEditor.Orientation == Orientation.Horizontal;

			return GetAFromPoint(p, trackRect, horizantal);

		}

		private byte GetAFromPoint(System.Drawing.PointF p, RectangleF trackRect, bool horizontal = true)
		{		
			// The fraction is clamped to 0–1 and scaled by 255 with truncation, so a point halfway
			// along gives 127.5, stored as 127.
			float percentage = ColorPickerUtils.GetPercentageFromPoint(ref p, ref trackRect, horizontal);
			return (byte)(percentage * maxA);
		}

		private System.Drawing.Image GenerateTrackImage(System.Drawing.Size size)
		{
			// The strip is always drawn left to right; a tall target has its sides swapped, e.g.
			// 20x200 is drawn as 200x20 and rotated back at the end.
			bool rotateImage = size.Height > size.Width;
			if (rotateImage)
				size = new Size(size.Height, size.Width);

			Bitmap bmp = new Bitmap(size.Width, size.Height);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				int rcMin = minA;
				int rcMax = maxA;
				ColorPaletteMetrics metrics = this.ColorPalette.Metrics;
				// Leaves a margin of half the trackbar thickness at each end: with thickness 10
				// and width 200 the gradient covers x = 5 to 195.
				Rectangle rect = new Rectangle(metrics.TrackbarThickness / 2, 0, size.Width - metrics.TrackbarThickness, size.Height);
				if (!rect.IsEmpty)
				{
					// Draw backdrop image.
					g.FillRectangle(this.ColorPalette.CheckerboardBrushSmall, rect);

					//Draw track
					int range = rcMax - rcMin;
					float operatingTotal = (float)rect.Width;

					// One slice per alpha step but never more slices than pixels: width 510 gives
					// 255 slices of 2 px, width 100 gives 100 slices of 1 px.
					float rectOperatingSize = Math.Min(range, operatingTotal); // For a color range, each integer is produce a rectangle. 
					float operatingPercent = operatingTotal / rectOperatingSize;

					float rectOtherSector = rect.Top;
					float rectOtherSectorSize = rect.Height;
					float rectOperatingSectorSize;
					float rectOperatingSector;

					for (int i = 0; i < rectOperatingSize; i++)
					{
						// Sets location for rotation operating element
						rectOperatingSector = rect.Left + operatingPercent * i;

						// Sets size for rotation operating element
						rectOperatingSectorSize = operatingPercent;

						// Create rectangle
						RectangleF r = new RectangleF(rectOperatingSector, rectOtherSector, rectOperatingSectorSize, rectOtherSectorSize);

						// Get color from value.
						byte a = this.GetAFromPoint(r.Location, rect, true);

						// Alpha comes from the slice's left edge measured along X, which matches
						// the unrotated horizontal strip; the first slice gets 0.
						Color colorWithAlpha = Color.FromArgb(a, this.ColorPalette.Color);
						using (Brush brush = new SolidBrush(colorWithAlpha))
						{
							g.FillRectangle(brush, r);
						}
					}
				}
			}

			// Rotate270FlipNone turns the strip vertical again, putting its transparent left end
			// at the bottom.
			if (rotateImage)
				bmp.RotateFlip(RotateFlipType.Rotate270FlipNone);

			return bmp;
		}

		#endregion //Private Methods

		#endregion //Methods

	}

	#endregion //AlphaTrackBarEditorOwner Class
}
