/*
 * Supplies the hue slider of the color palette with its editor, its 0 to 359 value range and the
 * bitmaps for its thumb and track. Reads go through GetValue, which takes the palette's current
 * hue and mirrors it to 359 minus the hue when the editor is vertical. GetThumbImage undoes that
 * mirroring before it colors the thumb. The track bitmap is always drawn as a horizontal strip,
 * rotated for tall sizes, and cached until the requested size changes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace Infragistics.Win.UltraColorPalette
{
	#region HueTrackBarEditorOwner
	internal class HueTrackBarEditorOwner : ColorPaletteTrackBarEditorOwnerBase
	{
		const int minH = 0;
		internal const int maxH = 360 - 1;
		public HueTrackBarEditorOwner(UltraColorPalette colorPalette)
			: base(colorPalette)
		{
		}
		public override EmbeddableEditorBase GetEditor(object ownerContext)
		{
			return ColorPalette.HueTrackBarEditor;
		}
		public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
		{
			// Walks from the palette's main element down to the hue slider element, then down to
			// the editor's own element type; if either lookup finds nothing, the result is null.
			UIElement mainUIElement = ((IUltraControlElement)ColorPalette).MainUIElement;
			if (mainUIElement == null) return null;

			mainUIElement = mainUIElement.GetDescendant(typeof(Infragistics.Win.UltraColorPalette.UIElements.HueSliderUIElement));
			if (mainUIElement == null) return null;

			Type editorElementType = this.GetEditor(ownerContext).GetEmbeddableElementType();
			return mainUIElement.GetDescendant(editorElementType) as EmbeddableUIElementBase;

		}
		public override object GetMaxValue(object ownerContext)
		{
			return maxH;
		}
		public override object GetMinValue(object ownerContext)
		{
			return minH;
		}
		protected override Image GetThumbImage(Size size, bool focused)
		{
			Bitmap b = new Bitmap(size.Width, size.Height);
			using (Graphics g = Graphics.FromImage(b))
			{
				Rectangle thumbRect = new Rectangle(Point.Empty, size);

				int h = (int)this.GetValue(null);

				TrackBarEditor editor = this.GetEditor(null) as TrackBarEditor;

				// GetValue already mirrored the hue for a vertical editor, so mirroring again
				// gives back the palette's real hue. For example, hue 100 reads as 259, and 359 -
				// 259 gives 100.
				if (editor.Orientation == System.Windows.Forms.Orientation.Vertical)
					h = maxH - h;

				Color c = ColorPickerUtils.GetColor(h, 0.5f, 1);

				using (Brush br = new SolidBrush(c))
				{
					g.FillEllipse(br, thumbRect);
				}

				Rectangle drawRect = thumbRect;
				ColorPickerUtils.DrawSelectorBorders(g, drawRect, focused, true);
			}

			return b;
		}
		protected override Image GetTrackImage(Size size)
		{
			// Regenerates only when nothing is cached or the size has changed, so repeated paints
			// at one size reuse one bitmap.
			if (this.trackImage == null || this.trackImage.Size != size)
			{
				this.trackImage = GenerateTrackImage(size);
			}
			return this.trackImage;
		}
		public override object GetValue(object ownerContext)
		{
			TrackBarEditor editor = this.GetEditor(ownerContext) as TrackBarEditor;

			int hue = ColorPalette.GetHue();

			if (editor.Orientation == System.Windows.Forms.Orientation.Vertical)
				return maxH - hue;

			return hue;
		}
		private float GetHFromPoint(PointF p, RectangleF trackRect)
		{
			TrackBarEditor editor = this.GetEditor(null) as TrackBarEditor;

			bool horizontal = editor.Orientation == System.Windows.Forms.Orientation.Horizontal;

			return GetHFromPoint(p, trackRect, horizontal);
		}
		private float GetHFromPoint(PointF p, RectangleF trackRect, bool horizontal = true)
		{
			float xPercentage = ColorPickerUtils.GetPercentageFromPoint(ref p, ref trackRect, horizontal);

			return xPercentage * (float)maxH;
		}
		private Image GenerateTrackImage(Size size)
		{
			// Tall sizes are drawn with width and height swapped, as a horizontal strip, and
			// turned 90 degrees at the end, so one drawing loop serves both orientations.
			bool rotated = size.Height > size.Width;
			if (rotated)
				size = new Size(size.Height, size.Width);

			Bitmap bmp = new Bitmap(size.Width, size.Height);

			using (Graphics g = Graphics.FromImage(bmp))
			{

				int minHue = minH;
				int maxHue = maxH;
				float minSat = 0.5f;
				float maxSat = 1;

				ColorPaletteMetrics cpm = ColorPalette.Metrics;

				Rectangle gradient = new Rectangle(cpm.TrackbarThickness / 2, 0, size.Width - cpm.TrackbarThickness, size.Height);
				
				if (!gradient.IsEmpty)
				{
					int valueRange = maxHue - minHue;
					float pixelCount = gradient.Width;
					// Draws at most one band per hue step and at most one per pixel. A 200-pixel
					// gradient gives 200 bands of width 1; a 718-pixel gradient gives 359 bands of
					// width 2.
					float effectiveDataCount = Math.Min(valueRange, pixelCount);
					
				    float stepLength = pixelCount / effectiveDataCount;

					float top = gradient.Top;
					float height = gradient.Height;

					for (int x = 0; x < effectiveDataCount; ++x)
					{
						float left = gradient.Left + stepLength * x;

						RectangleF trackBit = new RectangleF(left, top, stepLength, height);

						float hue = GetHFromPoint(trackBit.Location, gradient, true);

						Color c = ColorPickerUtils.GetColor(hue, minSat, maxSat);
						using (Brush b = new SolidBrush(c))
							g.FillRectangle(b, trackBit);
					}
				}
			}
			if (rotated)
			{
				// Rotate90FlipNone turns the strip clockwise, so the left end of the horizontal
				// strip ends up at the top.
				bmp.RotateFlip(RotateFlipType.Rotate90FlipNone);
			}
			return bmp;
		}
	}
	#endregion HueTrackBarEditorOwner
}
