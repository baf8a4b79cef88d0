/*
 * Draws a pannable, zoomable millimetre grid with world Y pointing up, and overlays a list of
 * PathInfo profiles through an offscreen bitmap. Scale, the view point and ZoomToFit are shared
 * state: setters invalidate the control, and OnPaint reads them to build the world transform.
 * OnPaint then picks a grid step through CheckGridWidth, draws minor lines and the two axes, then
 * the profiles and their per-segment warning strokes. Mouse dragging and DoMouseWheel change the
 * view point and Scale, using GetGraphics to map pixels to world coordinates. When ZoomToFit is
 * set and profiles exist, a paint centres and scales on their combined bounds and then clears the
 * flag.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GarnoLix.Controls.Design;
using ALDATO.PluginDefs;
using System.Linq;

namespace GarnoLix.Controls
{
	[Designer(typeof(CanvasDesigner))]
	public class Canvas : Control, INotifyPropertyChanged, INotifyPropertyChanging
	{
		private IContainer components;

		public Canvas()
		{
			BackColor = System.Drawing.Color.DarkBlue;
			ForeColor = System.Drawing.Color.White;
			InitializeComponent();

			// Opaque with AllPaintingInWmPaint skips the background erase, so OnPaint must fill
			// the whole client area itself; ResizeRedraw repaints on every resize.
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.ContainerControl, false);
			SetStyle(ControlStyles.FixedWidth | ControlStyles.FixedHeight, false);
			SetStyle(ControlStyles.Opaque, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.Selectable, true);
			SetStyle(ControlStyles.StandardClick, false);
			SetStyle(ControlStyles.SupportsTransparentBackColor, false);
			SetStyle(ControlStyles.UserMouse, true);
			SetStyle(ControlStyles.UserPaint, true);
		}
		#region MinorGridLineColor
		[DefaultValue(1f)]
		[Category("Appearance")]
		public Color MinorGridLineColor
		{
			get { return minorGridLineColor; }
			set
			{
				this.OnPropertyChanging("MinorGridLineColor");
				minorGridLineColor = value;
				this.OnMinorGridLineColorChanged(EventArgs.Empty);
				this.OnPropertyChanged("MinorGridLineColor");
			}
		}
		Color minorGridLineColor = System.Drawing.Color.GreenYellow;

		[Category("Appearance")]
		public event EventHandler MinorGridLineColorChanged;

		protected void OnMinorGridLineColorChanged(EventArgs e)
		{
			Invalidate();
			if (MinorGridLineColorChanged != null) MinorGridLineColorChanged(this, e);
		}
		#endregion
		#region MajorGridLineColor
		[DefaultValue(1f)]
		[Category("Appearance")]
		public Color MajorGridLineColor
		{
			get { return majorGridLineColor; }
			set
			{
				this.OnPropertyChanging("MajorGridLineColor");
				majorGridLineColor = value;
				this.OnMajorGridLineColorChanged(EventArgs.Empty);
				this.OnPropertyChanged("MajorGridLineColor");
			}
		}
		Color majorGridLineColor = System.Drawing.Color.Yellow;

		[Category("Appearance")]
		public event EventHandler MajorGridLineColorChanged;

		protected void OnMajorGridLineColorChanged(EventArgs e)
		{
			Invalidate();
			if (MajorGridLineColorChanged != null) MajorGridLineColorChanged(this, e);
		}
		#endregion
		#region ViewPointX
		/// <summary>
		/// World point shown at the centre of the client area; the ViewPointX and ViewPointY
		/// setters write its fields in place, which works because it is a field rather than a
		/// property copy.
		/// </summary>
		PointF viewPoint = new PointF(0f, 0f);

		[DefaultValue(0f)]
		[Category("Appearance")]
		public float ViewPointX
		{
			get { return viewPoint.X; }
			set
			{
				this.OnPropertyChanging("ViewPointX");
				viewPoint.X = value;
				this.OnViewPointChanged(EventArgs.Empty);
				this.OnPropertyChanged("ViewPointX");
			}
		}

		#endregion
		#region ViewPointY
		[DefaultValue(0f)]
		[Category("Appearance")]
		public float ViewPointY
		{
			get { return viewPoint.Y; }
			set
			{
				this.OnPropertyChanging("ViewPointY");
				viewPoint.Y = value;
				this.OnViewPointChanged(EventArgs.Empty);
				this.OnPropertyChanged("ViewPointY");
			}
		}
		#endregion
		#region ViewPointChanged
		[Category("Appearance")]
		public event EventHandler ViewPointChanged;
		protected void OnViewPointChanged(EventArgs e)
		{
			Invalidate();
			if (ViewPointChanged != null) ViewPointChanged(this, e);
		}
		#endregion
		#region Scale
		float scale = 1f;

		[DefaultValue(1f)]
		[Category("Appearance")]
		public float Scale
		{
			get { return scale; }
			set
			{
				// A zero or negative scale would collapse or mirror the transform, and OnPaint
				// divides pen widths by it.
				if (value <= 0.0) throw new ArgumentException("Scale must be positive.", "value");
				this.OnPropertyChanging("Scale");
				scale = value;
				this.OnScaleChanged(EventArgs.Empty);
				this.OnPropertyChanged("Scale");
			}
		}

		[Category("Appearance")]
		public event EventHandler ScaleChanged;
		protected void OnScaleChanged(EventArgs e)
		{
			Invalidate();
			if (ScaleChanged != null) ScaleChanged(this, e);
		}

		#endregion
		#region GridWidth
		/// <summary>
		/// The grid step is gridWidth × 10^gridFactor, with gridWidth switched between 5 and 1 by
		/// CheckGridWidth; minGrid and maxGrid bound the device-space spacing between adjacent
		/// lines.
		/// </summary>
		float minGrid = 15f;
		float maxGrid = 80f;
		int gridWidth = 5;
		int gridFactor = 0;

		[Category("Appearance")]
		public float GridWidth { get { return gridWidth * (float)Math.Pow(10.0, gridFactor); } }

		[Category("Appearance")]
		public event EventHandler GridWidthChanged;

		protected void OnGridWidthChanged(EventArgs e)
		{
			Invalidate();
			if (GridWidthChanged != null) GridWidthChanged(this, e);
		}

		#endregion
		#region DefaultCursor
		protected override Cursor DefaultCursor { get { return Cursors.Cross; } }
		#endregion
		#region DefaultSize
		protected override Size DefaultSize { get { return new Size(320, 200); } }
		#endregion
		#region ZoomToFit
		bool zoomToFit = true;

		/// <summary>
		/// Setting this to true makes the next paint that has profiles recentre and rescale the
		/// view.
		/// </summary>
		public bool ZoomToFit { get { return zoomToFit; } set { zoomToFit = value; Invalidate(); } }
		#endregion

		#region OnPaint
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// The background is filled in pixel units so ClientRectangle maps one-to-one before
			// the millimetre transform is set up.
			g.PageUnit = GraphicsUnit.Pixel;
			g.ResetTransform();
			using (SolidBrush backgroundBrush = new SolidBrush(this.BackColor))
			{
				g.FillRectangle(backgroundBrush, this.ClientRectangle);
			}
			PointF[] pts;
			PointF viewOrigin = new PointF(0, 0);
			PointF viewCenter = new PointF(this.ClientSize.Width / 2f, this.ClientSize.Height / 2f);
			PointF viewMax = new PointF(this.ClientSize.Width, this.ClientSize.Height);
			// Two-pixel margin so grid lines reach just past the visible edges.
			SizeF viewEps = new SizeF(2, 2);
			g.PageUnit = GraphicsUnit.Millimeter;
			g.CompositingQuality = CompositingQuality.HighQuality;
			g.SmoothingMode = SmoothingMode.HighQuality;

			// The negative Y factor makes world Y increase upward on screen.
			g.ScaleTransform(scale, -scale);
			int iterations = 0;
			float space;
			// Measures the device length of one grid step and lets CheckGridWidth adjust the step
			// until it fits; the step persists across paints, so usually one pass is enough.
			do
			{
				pts = new PointF[] { new PointF(0, 0), new PointF(GridWidth, 0) };
				g.TransformPoints(CoordinateSpace.Device, CoordinateSpace.World, pts);
				space = pts[1].X - pts[0].X;
				iterations++;
			} while (!CheckGridWidth(space));

			// More than one pass means the step changed during this paint.
			if (iterations > 1) this.OnGridWidthChanged(EventArgs.Empty);

			// Maps the client centre into world space, then translates so viewPoint lands on it.
			pts = new PointF[] { viewCenter };
			g.TransformPoints(CoordinateSpace.World, CoordinateSpace.Device, pts);
			g.TranslateTransform(pts[0].X - viewPoint.X, pts[0].Y - viewPoint.Y);
			// Because Y is flipped, the top-left corner pts[0] yields yMax and the bottom-right
			// pts[2] yields yMin.
			pts = new PointF[] { viewOrigin - viewEps, viewCenter, viewMax + viewEps };
			g.TransformPoints(CoordinateSpace.World, CoordinateSpace.Device, pts);
			// Bounds snap outward to multiples of the step; with step 10, a left edge of -23 gives
			// xMin -30 and a right edge of 47 gives xMax 50.
			float xMin = ((float)Math.Floor(pts[0].X / GridWidth)) * GridWidth;
			float xMax = ((float)Math.Ceiling(pts[2].X / GridWidth)) * GridWidth;
			float yMax = ((float)Math.Ceiling(pts[0].Y / GridWidth)) * GridWidth;
			float yMin = ((float)Math.Floor(pts[2].Y / GridWidth)) * GridWidth;
			// Dividing widths by scale keeps line thickness constant on screen at any zoom.
			Pen dashPen = new Pen(minorGridLineColor, 0.1f / scale);
			for (float x = xMin; x <= xMax; x += GridWidth)
			{
				g.DrawLine(dashPen, x, yMin, x, yMax);
			}
			for (float y = yMin; y <= yMax; y += GridWidth)
			{
				g.DrawLine(dashPen, xMin, y, xMax, y);
			}
			dashPen.Dispose();
			dashPen = new Pen(MajorGridLineColor, 0.5f / scale);
			dashPen.Alignment = PenAlignment.Center;
			// The major lines are the world axes x = 0 and y = 0.
			g.DrawLine(dashPen, 0f, yMin, 0f, yMax);
			g.DrawLine(dashPen, xMin, 0f, xMax, 0f);
			dashPen.Dispose();
			RectangleF? boundaries = null;
			if (profiles.Count > 0)
			{
				// Profiles go to a bitmap cleared to transparent, so their fills can overwrite
				// each other before the result is blended onto the grid.
				Bitmap bmp = new Bitmap(ClientSize.Width, ClientSize.Height, g);
				Graphics bmpg = Graphics.FromImage(bmp);
				bmpg.PageUnit = GraphicsUnit.Pixel;
				bmpg.ResetTransform();
				using (SolidBrush clearBrush = new SolidBrush(System.Drawing.Color.Transparent))
				{
					bmpg.FillRectangle(clearBrush, this.ClientRectangle);
				}
				bmpg.PageUnit = GraphicsUnit.Millimeter;
				bmpg.CompositingQuality = CompositingQuality.HighQuality;
				bmpg.SmoothingMode = SmoothingMode.HighQuality;

				// The bitmap uses the same world transform as g; currentTransform restores g after
				// the pixel-space image draw.
				Matrix currentTransform = bmpg.Transform = g.Transform;
				Pen blackPen = new Pen(Color.Black, 0.5f / scale);
				blackPen.LineJoin = LineJoin.Round;
				// These arrays are indexed by (int)path.type, so the type must lie from 0 to 3.
				Brush[] validBrushes = new Brush[]{
					new SolidBrush(Color.FromArgb(128, 92,205,92)),
					new SolidBrush(Color.FromArgb(128, 92,92,205)),
					new SolidBrush(Color.FromArgb(128, 205,205,92)),
					new SolidBrush(Color.FromArgb(128, 205,92,92))
				};
				Pen[] invalidPens = new Pen[]{
					new Pen(Color.FromArgb(46,102,46), 0.5f / scale),
					new Pen(Color.FromArgb(46,46,102), 0.5f / scale),
					new Pen(Color.FromArgb(102,102,46), 0.5f / scale),
					new Pen(Color.FromArgb(102,46,46), 0.5f / scale)
				};
				Pen[] warningPens = new Pen[]{
					new Pen(Color.FromArgb(128, 92,205,92), 2f / scale),
					new Pen(Color.FromArgb(128, 92,92,205), 2f / scale),
					new Pen(Color.FromArgb(128, 205,205,92), 2f / scale),
					new Pen(Color.FromArgb(128, 205,92,92), 2f / scale)
				};
				for (int i = 0; i < invalidPens.Length; i++)
				{
					invalidPens[i].LineJoin = LineJoin.Round;
					warningPens[i].SetLineCap(LineCap.Round, LineCap.Round, DashCap.Round);
				}
				Brush transparentBrush = new SolidBrush(System.Drawing.Color.Transparent);
				foreach (var path in profiles)
				{
					bool isValid = path.direction == gdml.Nodes.ArcDirection.PRT;
					int type = (int)path.type;
					// SourceCopy makes a fill replace bitmap pixels instead of blending, so later
					// profiles overwrite earlier ones and profiles that are not valid punch
					// transparent holes; outlines then blend with SourceOver.
					bmpg.CompositingMode = CompositingMode.SourceCopy;
					bmpg.FillPath(isValid ? validBrushes[type] : transparentBrush, path.gp);
					bmpg.CompositingMode = CompositingMode.SourceOver;
					Pen drawPen = isValid ? blackPen : invalidPens[type];
					bmpg.DrawPath(drawPen, path.gp);
					// The identity matrix gives world-space bounds including pen width; the union
					// feeds zoom-to-fit.
					RectangleF restrictedBounds = path.gp.GetBounds(new Matrix(), drawPen);
					if (boundaries == null) boundaries = restrictedBounds;
					else boundaries = RectangleF.Union(boundaries.Value, restrictedBounds);
					//draw warning?
					int ptrIndex = 0;
					foreach (MessageType messageType in path.elementTypes)
					{
						List<PointF> pts2 = new List<PointF>();
						List<byte> ptsTypes = new List<byte>();
						//gather points until the next marked point is found
						for (bool first = true; first || (path.gp.PathTypes[ptrIndex] & (byte)PathPointType.PathMarker) == 0; ptrIndex++, first = false)
						{
							pts2.Add(path.gp.PathPoints[ptrIndex]);
							ptsTypes.Add(path.gp.PathTypes[ptrIndex]);
						}
						//make it a start point since they are all separate paths
						ptsTypes[0] = 0;
						//add last point without its marker and close flags
						pts2.Add(path.gp.PathPoints[ptrIndex]);
						// 0xa0 clears PathMarker (0x20) and CloseSubpath (0x80).
						ptsTypes.Add((byte)(path.gp.PathTypes[ptrIndex] & ~0xa0));
						GraphicsPath gp2 = new GraphicsPath(pts2.ToArray(), ptsTypes.ToArray());
						// Information is drawn without a warning highlight; others index
						// warningPens and must be 0 to 3.
						if (messageType != MessageType.Information) bmpg.DrawPath(warningPens[(int)messageType], gp2);
						gp2.Dispose();
					}
				}
				transparentBrush.Dispose();
				blackPen.Dispose();
				for (int i = 0; i < invalidPens.Length; i++)
				{
					invalidPens[i].Dispose();
					validBrushes[i].Dispose();
					warningPens[i].Dispose();
				}
				bmpg.Dispose();
				// Identity transform in pixels so bitmap pixel (0,0) lands on the client origin.
				g.ResetTransform();
				g.PageUnit = GraphicsUnit.Pixel;
				g.DrawImageUnscaled(bmp, 0, 0);
				bmp.Dispose();
				g.PageUnit = GraphicsUnit.Millimeter;
				g.Transform = currentTransform;
			}

			pts = new PointF[] { viewOrigin, viewCenter, viewMax };
			g.TransformPoints(CoordinateSpace.World, CoordinateSpace.Device, pts);
			// Example: client 320×200 and bounds 80×20 give ratios 4 and 10, so scale becomes 4 /
			// 4 = 1. Scale is written to the field, so no ScaleChanged event fires; the ViewPoint
			// setters and clearing ZoomToFit invalidate, causing one more paint that does not
			// refit.
			if (zoomToFit)
			{
				if (boundaries != null)
				{
					ViewPointX = (boundaries.Value.Left + boundaries.Value.Right) / 2f;
					ViewPointY = (boundaries.Value.Top + boundaries.Value.Bottom) / 2f;
					float scaleAuto = (viewMax.X - viewOrigin.X) / boundaries.Value.Width;
					float scaleAuto2 = (viewMax.Y - viewOrigin.Y) / boundaries.Value.Height;
					scale = (float)Math.Min(scaleAuto, scaleAuto2) / 4f;
					ZoomToFit = false;
				}
			}
			base.OnPaint(e);
		}

		/// <summary>
		/// Steps move through 1, 5, 10, 50 as they grow and 10, 5, 1, 0.5 as they shrink: 6 -
		/// gridWidth toggles 5 and 1, and the exponent changes only when crossing a power of ten.
		/// </summary>
		private bool CheckGridWidth(float dist)
		{
			if (dist < minGrid)
			{
				gridWidth = 6 - gridWidth;
				if (gridWidth == 1) gridFactor++;
				return false;
			}
			if (dist > maxGrid)
			{
				gridWidth = 6 - gridWidth;
				if (gridWidth == 5) gridFactor--;
				return false;
			}
			return true;
		}
		#endregion
		#region Drag
		/// <summary>
		/// World point grabbed on the left press, or null when not dragging; Capture keeps move
		/// events arriving while the cursor is outside the control.
		/// </summary>
		private PointF? dragPoint = null;
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left && dragPoint == null)
			{
				using (Graphics g = GetGraphics())
				{

					// GetGraphics scales Y positively, so the pixel Y is flipped here by hand.
					PointF[] pts = new PointF[]{
					new PointF(e.X, this.ClientSize.Height - e.Y)
					};
					g.TransformPoints(CoordinateSpace.World, CoordinateSpace.Device, pts);
					dragPoint = pts[0];
					Capture = true;
				}
			}
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (dragPoint != null)
			{
				Capture = false;
				dragPoint = null;
			}
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (dragPoint != null)
			{
				using (Graphics g = GetGraphics())
				{
					PointF[] pts = new PointF[]{
					new PointF(e.X, this.ClientSize.Height - e.Y)
					};
					g.TransformPoints(CoordinateSpace.World, CoordinateSpace.Device, pts);
					// Shifting the view by the difference between the grabbed point and the
					// current world point keeps the grabbed point under the cursor.
					this.ViewPointX += dragPoint.Value.X - pts[0].X;
					this.ViewPointY += dragPoint.Value.Y - pts[0].Y;
				}
				this.Invalidate();
			}
		}
		public PointF MousePositionF
		{
			get
			{
				Point pt = PointToClient(Control.MousePosition);
				PointF[] pts = new PointF[]{
					new PointF(pt.X, this.ClientSize.Height - pt.Y)
				};
				using (Graphics g = GetGraphics())
				{
					g.TransformPoints(CoordinateSpace.World, CoordinateSpace.Device, pts);
				}
				return pts[0];
			}
		}
		public void DoMouseWheel(object sender, MouseEventArgs e)
		{
			// Each 120-unit wheel notch multiplies the scale by 1.05, clamped to 0.003–800; a
			// delta of 240 gives × 1.1025.
			Scale = (float)Math.Max(0.003d, Math.Min(Scale * (float)Math.Pow(1.05, e.Delta / 120d), 800d));
			Invalidate();
		}
		/// <summary>
		/// Builds the same centring translation as OnPaint but without the Y flip; the caller owns
		/// and must dispose the returned Graphics.
		/// </summary>
		private Graphics GetGraphics()
		{
			PointF viewCenter = new PointF(this.ClientSize.Width / 2f, this.ClientSize.Height / 2f);
			Graphics g = CreateGraphics();
			g.PageUnit = GraphicsUnit.Millimeter;
			g.ScaleTransform(scale, scale);
			PointF[] pts = new PointF[] { viewCenter };
			g.TransformPoints(CoordinateSpace.World, CoordinateSpace.Device, pts);
			g.TranslateTransform(pts[0].X - viewPoint.X, pts[0].Y - viewPoint.Y);
			return g;
		}
		#endregion

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion INotifyPropertyChanged Members

		#region INotifyPropertyChanging Members

		public event PropertyChangingEventHandler PropertyChanging;

		protected void OnPropertyChanging(string propertyName)
		{
			if (PropertyChanging != null)
				PropertyChanging(this, new PropertyChangingEventArgs(propertyName));
		}

		#endregion INotifyPropertyChanging Members

		#region Profiles
		/// <summary>
		/// Callers change this list in place; List&lt;T&gt; raises no notification, so they must
		/// invalidate the control to show changes.
		/// </summary>
		List<PathInfo> profiles = new List<PathInfo>();

		public List<PathInfo> Profiles
		{
			get
			{
				return profiles;
			}
		}
		#endregion
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// Canvas
			// 
			this.ResumeLayout(false);
		}
	}
}
