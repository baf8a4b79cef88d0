/*
 * Implements a circular HSV color picker. Hue is the angle on the wheel, saturation is the
 * distance from the center, and brightness comes from a vertical bar on the right. OnResize lays
 * out the wheel and bar, builds hit-test regions and a cached gradient bitmap, then maps the
 * current HSV to pointer positions. Mouse input and the Color/SetColor setters all go through
 * SynchronizeColors. That method stores RGB and HSV, recomputes the pointers, invalidates the
 * control and raises ColorChanged. OnPaint redraws the cached bitmap, the bar and the pointers.
 */
namespace Infragistics.Win.UltraImageEditor
{

	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing.Imaging;
	using Infragistics.Win;


	/// <summary>
	/// Represent a circular HSV color selection control.
	/// <para> The angle on the wheel represents hue, the distance from the center represents saturation and the bar beside it represents brightness.</para>
	/// </summary>
	[ToolboxItem( false )]
	internal class ColorWheelControl :  System.Windows.Forms.Control
	{

		#region Private Enumerations
		
		#region MouseState
		/// <summary>
		/// Tracks the left-button gesture. The Drag states are set on mouse down. The Click states
		/// are used only on mouse up to apply the final point.
		/// </summary>
		private enum MouseState
		{
			/// <summary>
			/// mouse not down
			/// </summary>
			None,
			/// <summary>
			/// over brightness bar
			/// </summary>
			ClickOnBrightness,
			/// <summary>
			/// down and dragging over brightness bar
			/// </summary>
			DragInBrightness,
			/// <summary>
			/// down and over the color ring
			/// </summary>
			ClickOnColor,
			/// <summary>
			/// down and dragging over the color ring
			/// </summary>
			DragInColor
		}
		#endregion MouseState
		#endregion Private Enumerations

		#region Private Fields

		#region cacheVariables

		/// <summary>
		/// Elliptical hit-test area for the wheel. It is null before layout or when the wheel area
		/// is empty.
		/// </summary>
		private System.Drawing.Region colorRegion;
		/// <summary>
		/// Pre-rendered wheel image in wheel-local coordinates. It is drawn at colorRectangle on
		/// every paint instead of being re-filled.
		/// </summary>
		private Bitmap colorImage;
		/// <summary>
		/// Bar rectangle enlarged to include the pointer triangles, so clicks on the pointers also
		/// adjust brightness.
		/// </summary>
		private System.Drawing.Region brightnessRegion;
		/// <summary>
		/// While this is None, mouse moves and the mouse-up handler do not change the color.
		/// </summary>
		private MouseState currentState = MouseState.None;
		/// <summary>
		/// Starts empty so that the first assignment in the constructor is never treated as "same
		/// color".
		/// </summary>
		private Color selectedColor = Color.Empty;

		#endregion cacheVariables

		#region Constants

		/// <summary>
		/// Roughly 57.3, used to convert between radians and the degree angles used on the wheel.
		/// </summary>
		private const double DEGREES_PER_RADIAN = 180.0 / Math.PI; 
		/// <summary>
		/// Number of rim points and rim colors given to the path gradient, about 0.23 degrees
		/// apart.
		/// </summary>
		private const int COLOR_COUNT = 1536;

		#endregion Constants

		#region coordinates

		/// <summary>
		/// Wheel center in client coordinates, where zero saturation maps.
		/// </summary>
		private Point centerPoint;
		/// <summary>
		/// Wheel radius in pixels, which is full saturation. Clicks beyond it are clamped to 255.
		/// </summary>
		private int radius;
		private Rectangle colorRectangle;
		private Rectangle brightnessRectangle;
		/// <summary>
		/// Right edge of the bar, where the brightness pointer's X stays fixed.
		/// </summary>
		private int brightnessX;
		/// <summary>
		/// Brightness units per pixel of bar height. It is 255 divided by the usable pixel span.
		/// </summary>
		private double brightnessScaling;
		/// <summary>
		/// Current hue and saturation at full brightness. It is used as the top color of the bar
		/// gradient.
		/// </summary>
		private Color fullColor;

		#endregion coordinates
		
		#region mouse

		/// <summary>
		/// Last synchronized RGB and HSV, exposed through the RGB and HSV properties.
		/// </summary>
		private ColorHandler.RGB rgb;
		private ColorHandler.HSV hsv;
		
		#endregion mouse

		#region points

		/// <summary>
		/// Client position of the square pointer on the wheel.
		/// </summary>
		private Point colorPoint;
		/// <summary>
		/// Tip of the right-hand brightness triangle. Its Y maps to brightness.
		/// </summary>
		private Point brightnessPoint;
		/// <summary>
		/// Current brightness (0-255). A wheel click reuses it so that picking a hue does not reset
		/// brightness.
		/// </summary>
		private int brightness;
		/// <summary>
		/// Top pixel of the bar, which maps to brightness 255.
		/// </summary>
		private int brightnessMin;
		/// <summary>
		/// Bottom usable pixel of the bar, which maps to brightness 0.
		/// </summary>
		private int brightnessMax;

		#endregion points

		#region size

		/// <summary>
		/// Layout constants in pixels, used by OnResize to leave room for the bar and its pointers.
		/// </summary>
		private const int PreBrightnessBarSpace = 8;
		private const int BrightnessBarWidth = 16;
		private const int BrightnessPointerWidth = 5;
		private const int BrightnessPointerHeight = 10;

		#endregion size
		#endregion Private Fields

		#region Constructor
		public ColorWheelControl()
		{
			// control styles
			this.SetStyle(ControlStyles.Selectable, false);
			// The control paints itself and handles mouse input directly. ResizeRedraw makes any
			// resize repaint the whole client area.
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.UserMouse, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

			// start with white as the selected color
			this.Color = Color.White;
		}
		#endregion Constructor

		#region Implementation
		#region Overrides

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			// Frees the wheel region, bar region and cached bitmap. Nothing else owns them.
			if (disposing) this.DisposeRegions();
			
			base.Dispose(disposing);
		}
		#endregion Dispose

		#region OnMouseDown

		protected override void OnMouseDown(MouseEventArgs e)
		{
		
			if(e.Button == MouseButtons.Left)
			{
				// The bar is tested first. Its region is null before layout, so early clicks fall
				// through.
				if(this.brightnessRegion != null && this.brightnessRegion.IsVisible(e.X, e.Y))
				{
					this.currentState = MouseState.DragInBrightness;
				}
				else if(this.colorRectangle.Contains(e.X,e.Y) && this.colorRegion != null && this.colorRegion.IsVisible(e.X, e.Y))
				{
					// colorRectangle.Contains is a cheap box test. The region test then excludes
					// the corners outside the circle.
					this.currentState = MouseState.DragInColor;
				}
				else
				{
					this.currentState = MouseState.None;
				}

				// With state None, UpdateSelectedColor does nothing, so a click on empty space
				// changes no color.
				this.UpdateSelectedColor(new Point(e.X, e.Y));
			}
			else
			{
				// Any other button cancels a gesture in progress.
				this.currentState = MouseState.None;
			}

			base.OnMouseDown(e);
		}
		#endregion OnMouseDown

		#region OnMouseMove

		protected override void OnMouseMove(MouseEventArgs e)
		{
	
			if((this.currentState == MouseState.DragInBrightness) || (this.currentState == MouseState.DragInColor))
			{
				// The button can be released outside the control, so a move without the left
				// button ends the drag without changing the color.
				if(e.Button != MouseButtons.Left)
				{
					this.currentState = MouseState.None;
				}
				else
				{
					this.UpdateSelectedColor(new Point(e.X, e.Y));
				}
			}

			base.OnMouseMove(e);
		}
		#endregion OnMouseMove

		#region OnMouseUp

		/// <summary>
		/// Switches to the matching Click state, applies the release point once more, then returns
		/// to None so later moves are ignored.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
	
			if((this.currentState == MouseState.DragInBrightness) || this.currentState == MouseState.DragInColor)
			{
				if(this.currentState == MouseState.DragInBrightness)
				{
					this.currentState = MouseState.ClickOnBrightness;
				}
				else
				{
					this.currentState = MouseState.ClickOnColor;
				}

				this.UpdateSelectedColor(new Point(e.X, e.Y));

				this.currentState = MouseState.None;
			}	

			base.OnMouseUp(e);
		}
		#endregion OnMouseUp

		#region OnPaint

		/// <summary>
		/// Painting only draws the cached state. All geometry is computed in OnResize and
		/// CalcCoordsAndUpdate.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			this.UpdateDisplay(e.Graphics, e.ClipRectangle);

			base.OnPaint(e);
		}
		#endregion OnPaint

		#region OnResize

		protected override void OnResize(System.EventArgs e)
		{
			// The bar sits 8 px from the right edge and is inset 5 px top and bottom, so the 10 px
			// pointers fit at both ends. The wheel area loses 16+8+5 px of width. Example: a
			// 200x150 client gives the bar (176,5,16,140). The wheel area is 171 wide, so the
			// wheel becomes a 150x150 square centered at x=10.
			Rectangle clientRectangle = this.ClientRectangle;

			// brightness bar
			Rectangle brightRect = new Rectangle(
				clientRectangle.Right - ColorWheelControl.PreBrightnessBarSpace - ColorWheelControl.BrightnessBarWidth,
				clientRectangle.Top + ColorWheelControl.BrightnessPointerHeight / 2,
				ColorWheelControl.BrightnessBarWidth,
				clientRectangle.Height - ColorWheelControl.BrightnessPointerHeight);

			// wheel size
			clientRectangle.Width -= brightRect.Width + ColorWheelControl.PreBrightnessBarSpace + ColorWheelControl.BrightnessPointerWidth;
            
			// create square rect
			Rectangle wheelRect = clientRectangle;

			// The wheel square takes the smaller of the two sides so that the ellipse is a circle.
			if(wheelRect.Width > wheelRect.Height)
			{
				wheelRect.Width = wheelRect.Height;
			}
			else if(wheelRect.Height > wheelRect.Width)
			{
				wheelRect.Height = wheelRect.Width;
			}

			// just center it
			DrawUtility.AdjustHAlign(HAlign.Center, ref wheelRect, clientRectangle);
			DrawUtility.AdjustVAlign(VAlign.Middle, ref wheelRect, clientRectangle);
            
			// 2 rect ( 1 for color wheel, 1 for brightness)
			this.CreateColorWheel(wheelRect, brightRect);

			// we must recalc our coords because of the change in display.
			this.CalcCoordsAndUpdate(hsv);

			// Pointer positions depend on radius, center and the bar's pixel range. For that
			// reason they are recomputed from the same HSV after every layout.
			base.OnResize(e);
		}
		#endregion OnResize
		#endregion Overrides
			
		#region Properties

		#region HSV
		internal ColorHandler.HSV HSV
		{
			get
			{
				return this.hsv;
			}
		}
		#endregion HSV
		
		#region RGB
		internal ColorHandler.RGB RGB
		{
			get
			{
				return this.rgb;
			}
		}
		#endregion RGB
		
		#region Color
		/// <summary>
		/// Setting this converts the color to RGB and HSV and raises ColorChanged unless the ARGB
		/// value is unchanged.
		/// </summary>
		public Color Color
		{
			get
			{
				return this.selectedColor;
			}
			set
			{
				this.SynchronizeColors(value);
			}
		}
		#endregion Color

		#endregion Properties

		#region Methods

		#region CalcBrightnessPoint
		/// <summary>
		/// This is the inverse of the brightness formula in UpdateSelectedColor. Example: with a
		/// bar of top 5 and bottom 105, min is 5, max is 104 and scaling is 255/99. Brightness 255
		/// gives 99-99+5 = 5, the top. Brightness 0 gives 104, the bottom.
		/// </summary>
		private Point CalcBrightnessPoint(int brightness)
		{
			// calc the Y coord off the brightness (0-255)
			// brightnessScaling = 255 / (y1 - y2)
			int y = (int)(this.brightnessMax - this.brightnessMin - brightness / this.brightnessScaling);

			// offset
			y += this.brightnessMin;

			// X never moves
			return new Point(this.brightnessX, y);
		}

		#endregion CalcBrightnessPoint

		#region CalcCoordsAndUpdate

		/// <summary>
		/// Converts stored HSV (each 0-255) back to screen positions. Hue is scaled to 0-360
		/// degrees and saturation to 0-radius pixels, which inverts the mapping in
		/// UpdateSelectedColor.
		/// </summary>
		private void CalcCoordsAndUpdate(ColorHandler.HSV hsv)
		{
			// calc pointish coords
			this.colorPoint = GetPoint(
				hsv.Hue/255.0 * 360.0,
				hsv.Saturation/255.0 * (double)this.radius,
				this.centerPoint);

			this.brightnessPoint = this.CalcBrightnessPoint(hsv.value);
			
			// set the brightness and color for the brightness display
			this.brightness = hsv.value;
			// The bar gradient runs from this color at the top down to black.
			this.fullColor = ColorHandler.HSVtoColor(hsv.Hue, hsv.Saturation, 255);
		}

		#endregion CalcCoordsAndUpdate

		#region CreateColorWheel

		/// <summary>
		/// Rebuilds all cached geometry for a new layout. Old regions and the bitmap are released
		/// first, because each call allocates new ones.
		/// </summary>
		private void CreateColorWheel(Rectangle colorRectangle, Rectangle brightnessRectangle)
		{
		
			this.DisposeRegions();
			
			// set the local rects
			this.colorRectangle = colorRectangle;
			this.brightnessRectangle = brightnessRectangle;

			// For an empty wheel area the caches stay null. Painting and hit-testing then skip the
			// wheel, and the bar region stays null too.
			if(this.colorRectangle.Width <= 0 || this.colorRectangle.Height <= 0) 
				return;
            
			// temp shape
			using(GraphicsPath shape = new GraphicsPath())
			{
                
				// radius
				this.radius = Math.Min(colorRectangle.Width, colorRectangle.Height) / 2;

				// center
				this.centerPoint = colorRectangle.Location;
				// The center lies radius pixels right of and below the square's top-left corner.
				this.centerPoint.Offset(this.radius, this.radius);

				this.colorPoint = this.centerPoint;

				// set the shape to a circle
				shape.AddEllipse(colorRectangle);

				// create a color ring mask with it
				this.colorRegion = new Region(shape);
                
				// reset the shape for the bright bar
				shape.Reset();
                
				// calc the brightness min and max vals
				this.brightnessMin = this.brightnessRectangle.Top;
                
				// the -1 means you can never go over 255 even round error
				this.brightnessMax = this.brightnessRectangle.Bottom - 1;

				// add the shape (extra space for the pointer(s))
				shape.AddRectangle(new Rectangle(brightnessRectangle.Left - ColorWheelControl.BrightnessPointerWidth,
					brightnessRectangle.Top - ColorWheelControl.BrightnessPointerHeight,
					brightnessRectangle.Width + ColorWheelControl.BrightnessPointerHeight,
					brightnessRectangle.Height + ColorWheelControl.BrightnessPointerHeight*2));

				// create a display mask with it
				this.brightnessRegion = new Region(shape);
                
				// calc the value facts
				this.brightnessX = brightnessRectangle.Left + brightnessRectangle.Width;
				// The divisor is the pixel span from top to the last usable row. With a span of 99
				// px, each pixel is about 2.58 brightness units.
				this.brightnessScaling = 255.0 / (double)(this.brightnessMax - this.brightnessMin);
                
				// set brightness cache
				this.brightnessPoint = new Point(this.brightnessX, this.brightnessMax);
                
				// make a gradient now
				this.CreateGradient();
			}
		}

		#endregion CreateColorWheel

		#region CreateGradient

		/// <summary>
		/// Fills a circle whose center is white and whose rim runs through COLOR_COUNT fully
		/// saturated hues. The result is hue by angle and saturation by radius. The points are
		/// built around (radius, radius) because the bitmap is in wheel-local coordinates.
		/// </summary>
		private void CreateGradient()
		{
			
			// prepare points
			Point[] points = GetPoints(this.radius, new Point(this.radius, this.radius));

			// create the gradients
			using(PathGradientBrush pathGrBrush = new PathGradientBrush(points))
			{
				// configure
				pathGrBrush.CenterColor = Color.White;
				pathGrBrush.CenterPoint = new PointF((float)this.radius, (float)this.radius);
				// Rim color i has hue i*255/1536, from 0 up to 254. Its matching point lies at
				// i*360/1536 degrees, so hue rises counter-clockwise in the same direction that
				// CalcDegrees measures.
				pathGrBrush.SurroundColors = GetColors();

				// copy to image for future updates
				this.colorImage = new Bitmap(this.colorRectangle.Width, this.colorRectangle.Height, PixelFormat.Format32bppArgb);

				// Must run after colorRectangle is set, because the bitmap takes its size from it.
				using(Graphics g = Graphics.FromImage(this.colorImage))
				{
					
					g.FillEllipse(
						pathGrBrush,
						0,
						0,
						this.colorRectangle.Width,
						this.colorRectangle.Height);
				}
			}
		}
		#endregion CreateGradient

		#region CalcDegrees
		/// <summary>
		/// Returns the counter-clockwise angle of a center-relative point, with screen Y pointing
		/// down. Example: (10,-10), up-right, gives 45. (-10,-10) gives -45+180 = 135. (10,10)
		/// gives -45, normalized to 315.
		/// </summary>
		private static int CalcDegrees(Point pt)
		{
			
			int degrees;

			// A vertical line has no defined slope, so straight below is 270 and straight above is
			// 90. The center itself (0,0) also gives 90.
			if (pt.X == 0)
			{
				if (pt.Y > 0)
					degrees = 270;
				else
					degrees = 90;
			}
			else 
			{
				// Atan only covers -90 to 90. The sign is negated because screen Y grows downward.
				degrees = (int)(-Math.Atan( pt.Y / (double) pt.X ) * DEGREES_PER_RADIAN);
			    
				// The left half-plane is shifted into the 90-270 range.
				if (pt.X < 0)
					degrees += 180;

				// Folds negative angles into 0-359.
				degrees = (degrees + 360) % 360;
			}

			return degrees;
			
		}

		#endregion CalcDegrees

		#region DisposeRegions

		/// <summary>
		/// Each cached object is disposed once and then nulled, so repeated calls from resize and
		/// Dispose do nothing extra.
		/// </summary>
		private void DisposeRegions()
		{
			
			if(this.colorRegion != null) 
				this.colorRegion.Dispose();
			
			if(this.colorImage != null) 
				this.colorImage.Dispose();
			
			if(this.brightnessRegion != null) 
				this.brightnessRegion.Dispose();

			this.colorRegion = null;
			this.colorImage = null;
			this.brightnessRegion = null;
		}

		#endregion DisposeRegions

		#region DrawBrightnessPointer

		/// <summary>
		/// pt is the bar's right edge at the current brightness row. A left-pointing triangle is
		/// drawn there, and a mirrored one at the bar's left edge. Each is 5 px wide and 10 px
		/// tall, in ForeColor.
		/// </summary>
		private void DrawBrightnessPointer(Graphics g, Point pt)
		{

			using(SolidBrush brush = new SolidBrush(this.ForeColor))
			{
				Point[] points = new Point[3];

				// <
				points[0] = pt;
				points[2] = new Point(pt.X + ColorWheelControl.BrightnessPointerWidth, pt.Y + ColorWheelControl.BrightnessPointerHeight / 2);
				points[1] = new Point(pt.X + ColorWheelControl.BrightnessPointerWidth, pt.Y - ColorWheelControl.BrightnessPointerHeight / 2);

				g.FillPolygon(brush, points);

				// >
				pt = new Point(pt.X - this.brightnessRectangle.Width, pt.Y);

				points[0] = pt;
				points[1] = new Point(pt.X - ColorWheelControl.BrightnessPointerWidth, pt.Y + ColorWheelControl.BrightnessPointerHeight / 2);
				points[2] = new Point(pt.X - ColorWheelControl.BrightnessPointerWidth, pt.Y - ColorWheelControl.BrightnessPointerHeight / 2);

				g.FillPolygon(brush, points);
			}
		}
		#endregion DrawBrightnessPointer
	
		#region DrawColorPointer

		/// <summary>
		/// A 6x6 black outline centered on the wheel point. It is drawn on top of the bitmap, so it
		/// stays visible over any hue.
		/// </summary>
		private static void DrawColorPointer(Graphics g, Point pt)
		{

			g.DrawRectangle(Pens.Black,  pt.X - 3, pt.Y - 3, 6, 6);
		}
		#endregion DrawColorPointer
	
		#region DrawLinearGradient

		/// <summary>
		/// Vertical gradient from the full-brightness color at the top to black at the bottom,
		/// matching how bar position maps to brightness.
		/// </summary>
		private void DrawLinearGradient(Graphics g, Color TopColor)
		{
			using(LinearGradientBrush brush = new LinearGradientBrush(

				   this.brightnessRectangle,
				   TopColor,
				   Color.Black,
				   LinearGradientMode.Vertical))
			{
				g.FillRectangle(brush, this.brightnessRectangle); 
			}
		}
		
		
		#endregion DrawLinearGradient
	
		#region GetColors

		/// <summary>
		/// Builds the rim colors for the path gradient, all at full saturation and brightness. The
		/// array is index-aligned with GetPoints.
		/// </summary>
		private static Color[] GetColors()
		{
			Color[] colors = new Color[COLOR_COUNT];
			
			for (int i = 0; i <= COLOR_COUNT - 1; i++)
				colors[i] = ColorHandler.HSVtoColor((int)(i * 255 / (double)(COLOR_COUNT)), 255, 255);

			return colors;
		}
		#endregion GetColors
		
		#region GetPoint

		/// <summary>
		/// Polar to screen coordinates with Y flipped, which is the counterpart of CalcDegrees.
		/// Example: 90 degrees at radius 50 gives the point 50 px above the center.
		/// </summary>
		private static Point GetPoint(double degrees, double radius, Point centerPoint)
		{
			
			double phi = degrees / DEGREES_PER_RADIAN;

			return new Point(
				(int)(centerPoint.X + Math.Floor(radius * Math.Cos(phi))),
				(int)(centerPoint.Y - Math.Floor(radius * Math.Sin(phi))));
		}
		#endregion GetPoint

		#region GetPoints

		private static Point[] GetPoints(double radius, Point centerPoint)
		{
			
			Point[] points = new Point[COLOR_COUNT];

			// Evenly spaced points on the circle, starting at 0 degrees (to the right of center)
			// and going counter-clockwise.
			for (int i = 0; i <= COLOR_COUNT - 1; i++)
				points[i] = GetPoint(
					i * 360.0 / COLOR_COUNT, radius, centerPoint);

			return points;
		}
		#endregion GetPoints

		#region SetColor
        /// <summary>
        /// Displays the specified Hue, Saturation and Brightness values in the chooser.
        /// </summary>
        /// <param name="hue">The hue value (must be between 0-255)</param>
        /// <param name="saturation">The saturation value (must be between 0-255)</param>
        /// <param name="brightness">The brightness value (must be between 0-255)</param>
		public void SetColor(int hue, int saturation, int brightness)
		{
		
			// Values are passed unchanged to the HSV conversion. ColorChanged fires unless they
			// equal the current HSV.
			this.SynchronizeColors(new ColorHandler.HSV(hue, saturation, brightness));
		}
		#endregion SetColor
	
		#region SynchronizeColors

		#region ColorOverload
		/// <summary>
		/// The alpha channel does not affect RGB/HSV, but selectedColor keeps the input's alpha
		/// through ToArgb.
		/// </summary>
		private void SynchronizeColors(Color color)
		{
		
			// quick out on same color
			if(!this.selectedColor.IsEmpty && color.ToArgb() == this.selectedColor.ToArgb()) return;

			// convert
			ColorHandler.RGB rgb = new ColorHandler.RGB(color.R, color.G, color.B);
			ColorHandler.HSV hsv = ColorHandler.RGBtoHSV(rgb);

			// sync
			this.SynchronizeColorsHelper(color, rgb, hsv);
		}
		#endregion ColorOverload

		#region HsvOverload
		/// <summary>
		/// Returns early when the new HSV equals the stored one. Dragging over the same pixel
		/// therefore raises no repeated ColorChanged.
		/// </summary>
		private void SynchronizeColors(ColorHandler.HSV hsv)
		{

			// quick out on hsv changes
			if(object.Equals(hsv, this.hsv)) return;

			// sync
			SynchronizeColorsHelper(
				ColorHandler.HSVtoColor(hsv),
				ColorHandler.HSVtoRGB(hsv),
				hsv);
		}
		#endregion HsvOverload

		#region Helper
		/// <summary>
		/// The shared end point of every color change. It stores all representations, invalidates,
		/// recomputes the pointers and then raises ColorChanged. Invalidate only queues a repaint,
		/// so the coordinates computed after it are ready before painting, and event handlers see
		/// consistent state.
		/// </summary>
		private void SynchronizeColorsHelper(Color color, ColorHandler.RGB rgb, ColorHandler.HSV hsv)
		{

			// setup the color so it does not carry a known color name
			this.selectedColor = System.Drawing.Color.FromArgb(color.ToArgb());

			// setup the change cache
			this.rgb = rgb;
			this.hsv = hsv;

			// update display
			this.Invalidate();

			// calc point-ish coords and set
			this.CalcCoordsAndUpdate(this.hsv);

			// complete with event
			this.OnColorChanged(EventArgs.Empty);
		}
		#endregion Helper
	
		#endregion SynchronizeColors

		#region UpdateDisplay

		/// <summary>
		/// Each part is skipped when it does not intersect the clip rectangle. The brightness
		/// pointer is drawn unconditionally.
		/// </summary>
		private void UpdateDisplay(Graphics g, Rectangle clipRect)
		{
			
			using(SolidBrush selectedColorBrush = new SolidBrush(this.selectedColor))
			{
				
				// color ring
				if(this.colorImage != null && this.colorRectangle.IntersectsWith(clipRect))
				{
					// The bitmap is drawn at the size it was created with, so wheel-local points
					// map directly onto colorRectangle.
					g.DrawImage(this.colorImage, this.colorRectangle);
					DrawColorPointer(g, this.colorPoint);
				}
					
				// brightness bar
				if(this.brightnessRectangle.Height > 0 && this.brightnessRectangle.IntersectsWith(clipRect))
				{
					// The bar is drawn only after layout has given it a positive height.
					DrawLinearGradient(g, this.fullColor);
				}

				// brightness
				DrawBrightnessPointer(g, this.brightnessPoint);
			}
		}

		#endregion UpdateDisplay

		#region UpdateSelectedColor

		/// <summary>
		/// The current state picks the target. The bar case changes only brightness. The wheel case
		/// changes hue and saturation and keeps the current brightness.
		/// </summary>
		private void UpdateSelectedColor(Point mousePoint)
		{

			switch(this.currentState)
			{

				case MouseState.DragInBrightness:
				case MouseState.ClickOnBrightness:
                    
					// limit the y coord to within the brightness bar
					Point pt = mousePoint;

					// Clamping to the usable pixel range keeps brightness within 0-255 when
					// dragging above or below the bar.
					if(pt.Y < this.brightnessMin)
					{
						pt.Y = this.brightnessMin;

					}
					else if(pt.Y > this.brightnessMax)
					{
						pt.Y = this.brightnessMax;
					}
                    
					// calc position
					this.brightness = (int)((brightnessMax - pt.Y) * brightnessScaling);

					// update immediatly
					ColorHandler.HSV hsv = new ColorHandler.HSV(this.hsv.Hue, this.hsv.Saturation, this.brightness);
					// Hue and saturation are taken from the stored HSV, so moving the bar never
					// changes the chosen hue.
					this.SynchronizeColors(hsv);
					break;
			
				case MouseState.ClickOnColor:
				case MouseState.DragInColor:

					// Translates the mouse point so that the wheel center becomes the origin for
					// the angle and distance calculations.
					Point pt2 = new Point(mousePoint.X - this.centerPoint.X, mousePoint.Y - this.centerPoint.Y);

					// angle in degrees
					int degrees = CalcDegrees(pt2);

					// distance from center to pt
					double r = Math.Sqrt(pt2.X * pt2.X + pt2.Y * pt2.Y) / this.radius;
					
					// The distance is a fraction of the radius. Drags outside the circle are
					// clamped to full saturation.
					if(r > 1)
						r = 1;

					// Integer scaling to 0-255. Example: 180 degrees becomes 180*255/360 = 127,
					// and half the radius becomes saturation 127.
					ColorHandler.HSV hsv2 = new ColorHandler.HSV((degrees*255)/360, (int)(r * 255), this.brightness);
					this.SynchronizeColors(hsv2);

					break;
			}
		}
		#endregion UpdateSelectedColor
		#endregion Methods

		#region Events

		#region ColorChanged
		
		/// <summary>
		/// Called when the color changes.
		/// </summary>
		public event EventHandler ColorChanged;

		/// <summary>
		/// Raises the <see cref="ColorChanged"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnColorChanged(EventArgs e)
		{
			// Raised from SynchronizeColorsHelper after all state is updated.
			if (this.ColorChanged != null)
				this.ColorChanged(this, e);
		}
		#endregion ColorChanged

		#endregion Events
	
		#endregion Implementation
	}
}
