using System;
using System.Drawing;
using System.Globalization;

namespace Infragistics.Win.Printing
{
	#region RulerTextMarker

	/// <summary>
	/// A label of the ruler, one an inch, and its measured size.
	/// </summary>
	internal class RulerTextMarker
	{
		internal readonly string Text;
		internal SizeF TextSize;

		internal RulerTextMarker(string text)
		{
			this.Text = text;
		}
	}

	#endregion // RulerTextMarker

	#region RulerLineMarker

	/// <summary>
	/// The ticks of one inch of the ruler: its length in pixels and, for each tick, whether it is
	/// a long one.
	/// </summary>
	internal class RulerLineMarker
	{
		internal readonly float SingleMarkerExtent;
		internal readonly bool[] Lines;

		internal RulerLineMarker(float singleMarkerExtent, bool[] lines)
		{
			this.SingleMarkerExtent = singleMarkerExtent;
			this.Lines = lines;
		}
	}

	#endregion // RulerLineMarker

	#region RulerInfo

	/// <summary>
	/// The rulers of the print preview, in inches: a label and a long tick at each inch, a long
	/// tick at each half inch and short ticks at the quarters.
	/// </summary>
	internal class RulerInfo
	{
		private static readonly bool[] QuarterInchLines = new bool[] { false, true, false, true };

		private PreviewMetrics metrics;
		private PointF dpi = new PointF(96f, 96f);
		private PointF rulerUnitDpi = new PointF(96f, 96f);
		private double zoom = 1.0;
		private int maxExtentInHundredthsOfInch;
		private RulerTextMarker[] markers = new RulerTextMarker[0];
		private bool textSizeDirty = true;

		internal RulerInfo(PreviewMetrics metrics)
		{
			this.metrics = metrics;
		}

		internal PointF Dpi
		{
			get { return this.dpi; }
			set { this.dpi = value; }
		}

		/// <summary>
		/// The resolution the preview pages were generated at.
		/// </summary>
		internal PointF RulerUnitDpi
		{
			get { return this.rulerUnitDpi; }
			set { this.rulerUnitDpi = value; }
		}

		internal double Zoom
		{
			get { return this.zoom; }
			set { this.zoom = value; }
		}

		/// <summary>
		/// The width or height of the largest page; the labels run to it.
		/// </summary>
		internal int MaxExtentInHundredthsOfInch
		{
			get { return this.maxExtentInHundredthsOfInch; }
			set
			{
				if (this.maxExtentInHundredthsOfInch == value)
					return;

				this.maxExtentInHundredthsOfInch = value;
				int count = (int)Math.Ceiling(value / 100.0);
				this.markers = new RulerTextMarker[Math.Max(0, count)];
				for (int i = 0; i < this.markers.Length; i++)
					this.markers[i] = new RulerTextMarker((i + 1).ToString(CultureInfo.CurrentCulture));

				this.textSizeDirty = true;
			}
		}

		/// <summary>
		/// True while the sizes of the labels must be measured again.
		/// </summary>
		internal bool IsTextSizeCalculated
		{
			get { return this.textSizeDirty; }
		}

		internal RulerTextMarker[] TextMarkersHorz
		{
			get { return this.markers; }
		}

		internal RulerTextMarker[] TextMarkersVert
		{
			get { return this.markers; }
		}

		internal void DirtyTextSizeInfo()
		{
			this.textSizeDirty = true;
		}

		internal void CalculateTextSizes(Font font, Graphics graphics)
		{
			foreach (RulerTextMarker marker in this.markers)
				marker.TextSize = graphics.MeasureString(marker.Text, font);

			this.textSizeDirty = false;
		}

		/// <summary>
		/// The ticks of one inch at the current zoom.
		/// </summary>
		internal RulerLineMarker GetLineMarkerInfo(bool isHorizontal)
		{
			float pixelsPerInch = (float)((isHorizontal ? this.dpi.X : this.dpi.Y) * this.zoom);
			return new RulerLineMarker(pixelsPerInch, QuarterInchLines);
		}

		/// <summary>
		/// The number of inches the ruler shows for a page of the given extent.
		/// </summary>
		internal int GetMarkersCount(bool isHorizontal, int pageExtentInHundredthsOfInch)
		{
			return (int)Math.Ceiling(pageExtentInHundredthsOfInch / 100.0);
		}
	}

	#endregion // RulerInfo
}
