using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;

namespace Infragistics.Win.UltraColorPalette.UIElements
{
    /// <summary>
    /// The UIElement used to preform the functionality of the Color Grabber button.
    /// </summary>
    public class ColorGrabberUIElement : ColorPaletteButtonUIElementBase
    {
        #region Constants

        /// <summary>
        /// Each captured pixel is drawn as a block this many pixels wide in the magnifier.
        /// </summary>
        private const int DEFAULT_SCALE_FACTOR = 8;
        /// <summary>
        /// Width and height, in screen pixels, of the square grabbed around the pointer; kept odd
        /// so one pixel sits exactly in the center.
        /// </summary>
        private const int DEFAULT_CAPTURE_SIZE = 15;
        /// <summary>
        /// Width of the grid lines drawn between the magnified pixels.
        /// </summary>
        private const int DEFAULT_BARS_WIDTH = 1;

        #endregion // Constants

        #region Member Variables

        private ColorGrabberZoomAreaWindow colorGrabberZoomAreaWindow;        
        private Image screenCapture;
        private Cursor offsetCursor;
        private Cursor centeredCursor;
        private int scaleFactor = DEFAULT_SCALE_FACTOR;
        /// <summary>
        /// Kept odd by the CaptureSize setter, which rounds even values up by one.
        /// </summary>
        private int captureSize = DEFAULT_CAPTURE_SIZE; // must be an odd number
        private int barsWidth = DEFAULT_BARS_WIDTH;
        private Color selectedColor = Color.Empty;
        private Rectangle dragBounds;
        /// <summary>
        /// Color of the palette before grabbing started, restored when Escape cancels the grab.
        /// </summary>
        private Color oldColor = Color.Empty;
        /// <summary>
        /// Set on a left mouse down so the zoom window is shown only once, on the first move that
        /// leaves the drag zone.
        /// </summary>
        private bool colorGrabberInitializing;

        #endregion // Member Variables

        #region Constructor

        /// <summary>
        /// Initializes a new instance of ColorGrabberUIElement
        /// </summary>
        /// <param name="parent">The parent element</param>
        public ColorGrabberUIElement(UIElement parent) : this(parent, DEFAULT_SCALE_FACTOR, DEFAULT_CAPTURE_SIZE, DEFAULT_BARS_WIDTH)
        {
        }

        /// <summary>
        /// Initializes a new instance of ColorGrabberUIElement
        /// </summary>
        /// <param name="parent">The parent element</param>
        /// <param name="scaleFactor">The zoom factor</param>
        /// <param name="captureSize">The amount of data to capture</param>
        /// <param name="barsWidth">The width of space between pixels</param>
        public ColorGrabberUIElement(UIElement parent, int scaleFactor, int captureSize, int barsWidth) : base(parent)
        {
            // These go through the setters, so a value below 1 becomes the default and an even
            // capture size becomes odd.
            this.ScaleFactor = scaleFactor;
            this.CaptureSize = captureSize;
            this.BarsWidth = barsWidth;
            // Remembers the palette color so Escape can restore it.
            this.oldColor = this.ColorPalette.Color;
        }
        #endregion // Constructor

        #region Properties

        internal int BarsWidth
        {
            get
            {
                return this.barsWidth;
            }
            set
            {
                // Zero or negative widths fall back to the default of 1.
                if (value < 1)
                {
                    this.barsWidth = DEFAULT_BARS_WIDTH;
                    return;
                }
                if (value != this.barsWidth)
                {
                    this.barsWidth = value;
                }
            }
        }

        internal int CaptureSize
        {
            get
            {
                return this.captureSize;
            }
            set
            {
                if (value != this.captureSize)
                {
                    if (value < 1)
                    {
                        this.captureSize = DEFAULT_CAPTURE_SIZE;
                    }
                    else
                    {
                        this.captureSize = value;
                        // An even size has no single center pixel; e.g. 14 becomes 15, whose
                        // center index is 7.
                        if (this.captureSize % 2 == 0)
                        {
                            this.captureSize++;
                        }
                    }
                }
            }
        }

        internal ColorGrabberZoomAreaWindow ColorGrabberZoomAreaWindow
        {
            get
            {
                // The window is disposed at the end of every grab, so a fresh one is built from
                // the current settings on next use.
                if (this.colorGrabberZoomAreaWindow == null || this.colorGrabberZoomAreaWindow.IsDisposed)
                {
                    this.colorGrabberZoomAreaWindow = new ColorGrabberZoomAreaWindow(this.ScaleFactor, this.CaptureSize, this.BarsWidth);
                }
                return this.colorGrabberZoomAreaWindow;
            }
        }

        internal int ScaleFactor
        {
            get
            {
                return this.scaleFactor;
            }
            set
            {
                if (value != this.scaleFactor)
                {
                    if (value < 1)
                    {
                        this.scaleFactor = DEFAULT_SCALE_FACTOR;
                    }
                    else
                    {
                        this.scaleFactor = value;
                    }
                }
            }
        }

        internal Image ScreenCapture
        {
            get
            {
                if (this.screenCapture == null)
                {
                    // Covers the whole virtual screen across all monitors; its origin can be
                    // negative when a monitor sits left of or above the primary one.
                    Rectangle bounds = new Rectangle(SystemInformation.VirtualScreen.Left, SystemInformation.VirtualScreen.Top, SystemInformation.VirtualScreen.Width, SystemInformation.VirtualScreen.Height);
                    // Taken once per grab and reused for every mouse move; setting the property to
                    // null makes the next read take a new capture.
                    this.screenCapture = Utilities.CaptureScreen(bounds);
                }
                return this.screenCapture;
            }
            set
            {
                if (this.screenCapture != value)
                {
                    // Disposes the previous image before replacing the reference.
                    if (this.screenCapture != null)
                    {
                        this.screenCapture.Dispose();
                    }
                    this.screenCapture = value;
                }
            }
        }

        internal Color SelectedColor
        {
            get
            {
                return this.selectedColor;
            }
            set
            {
                if (this.selectedColor != value)
                {
                    this.selectedColor = value;
                    // Each change is pushed straight to the palette, so the palette follows the
                    // pointer live during a grab.
                    this.ColorPalette.SetColor(value, true, true);
                }
            }
        }
        #endregion // Properties

        #region Private Properties

        private Cursor CenteredCursor
        {
            get
            {
                if (this.centeredCursor == null)
                {
                    // A 1x1 blank bitmap gives an almost invisible cursor, leaving the centered
                    // magnifier itself to mark the pointer.
                    using (Bitmap bmp = new Bitmap(1, 1))
                    {
                        this.centeredCursor = new Cursor(bmp.GetHicon());
                    }
                }
                return this.centeredCursor;
            }
        }

        private Cursor OffsetCursor
        {
            get
            {
                if (this.offsetCursor == null)
                {
                    // 17x17 crosshair with a 3-pixel gap around the center pixel (8,8), so the
                    // pixel being picked stays visible.
                    using (Bitmap bmp = new Bitmap(17, 17))
                    {
                        using (Graphics g = Graphics.FromImage(bmp))
                        {
                            // White centered lines
                            g.DrawRectangle(Pens.White, new Rectangle(0, 7, 6, 2));
                            // White outlines under the black lines keep the crosshair visible on
                            // dark and light backgrounds.
                            g.DrawRectangle(Pens.White, new Rectangle(10, 7, 6, 2));
                            g.DrawRectangle(Pens.White, new Rectangle(7, 0, 2, 6));
                            g.DrawRectangle(Pens.White, new Rectangle(7, 10, 2, 6));

                            // Black offset lines
                            g.DrawLine(Pens.Black, 1, 8, 5, 8);
                            g.DrawLine(Pens.Black, 11, 8, 15, 8);
                            g.DrawLine(Pens.Black, 8, 1, 8, 5);
                            g.DrawLine(Pens.Black, 8, 11, 8, 15);
                        }
                        this.offsetCursor = new Cursor(bmp.GetHicon());
                    }
                }
                return this.offsetCursor;
            }
        }

        #endregion // Private Properties

        #region Overridden Properties

        /// <summary>
        /// Gets a value indicating whether the escape key should cancel the current capture.
        /// </summary>
        /// <value>Returns true if this control is using the escape key </value>
        public override bool CancelCaptureOnEscape
        {
            get
            {
                // If the color grabber is using the escape key to cancel, reset the color to the original color found before the color grabber started;
                this.ColorPalette.SetColor(this.oldColor, true, true);
                return true;
            }
        }

        /// <summary>
        /// Override to change the state to mouse down when the color grabber is being used.
        /// </summary>
        /// <returns>The current button state</returns>
        public override UIElementButtonState ButtonState
        {
            get
            {
                UIElementButtonState newState = base.ButtonState;

                if (this.HasCapture)
                {
                    // While the mouse is captured the button keeps drawing as pressed, even when
                    // the pointer is away from it.
                    newState |= UIElementButtonState.MouseDown;
                }
                return newState;
            }
            set 
            {
                base.ButtonState = value;
            }
        }
        
        #endregion // Override Properties

        #region Overridden Methods

        /// <summary>
        /// Initializes the appearance of this ui element
        /// </summary>
        /// <param name="appearance">The appearance object to initialize with data.</param>
        /// <param name="requestedProps">The properties being requested.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.ColorPalette.ResolveColorGrabberAppearance(ref appearance, ref requestedProps, this.ButtonState);
            base.InitAppearance(ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Called when mouse capture is aborted.
        /// </summary>
        protected internal override void OnCaptureAborted()
        {
            // Keeps the color picked so far as the value to restore on a later cancel.
            this.oldColor = this.ColorPalette.Color;
            this.ColorGrabIsOver();
            base.OnCaptureAborted();
        }

        /// <summary>
        /// Override to Dispose of resources if necessary
        /// </summary>
        protected override void OnDispose()
        {
            // If we have a color grabber window and it is not disposed, dispose of it here:
            if (this.colorGrabberZoomAreaWindow != null && !this.colorGrabberZoomAreaWindow.Disposing)
            {
                this.colorGrabberZoomAreaWindow.Dispose();
            }
            if (this.screenCapture != null)
            {
                this.screenCapture.Dispose();
            }
            if (this.offsetCursor != null)
            {
                this.offsetCursor.Dispose();
            }
            if (this.centeredCursor != null)
            {
                this.centeredCursor.Dispose();
            }
            base.OnDispose();
        }

        /// <summary>
        /// Override this method to be notified when the user has pressed on the mouse down portion of a mouse click.
        /// </summary>
        /// <param name="e">The MouseEventArgs ini</param>
        /// <param name="adjustableArea">True if we are dragging the borders</param>
        /// <param name="captureMouseForElement">we will capture mouse</param>
        /// <returns></returns>
        protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            if (e.Button == MouseButtons.Left)
            {
                Size dragSize = SystemInformation.DragSize;
                // Square of the system drag size centered on the press point; the grab starts only
                // once the mouse leaves it, so a plain click does not open the magnifier.
                this.dragBounds = new Rectangle(e.X - dragSize.Width / 2, e.Y - dragSize.Height / 2, dragSize.Width, dragSize.Height);
                this.colorGrabberInitializing = true;
                // Remembers the palette color at the start of this grab so Escape can restore it.
                this.oldColor = this.ColorPalette.Color;
                // Captures the mouse so moves over the whole screen keep reaching this element.
                captureMouseForElement = this;
            }
            base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
            // Always reports the mouse down as handled, whatever the button.
            return true;
        }

        /// <summary>
        /// Override this method to be notified when the mouse has been moved over the control.
        /// </summary>
        /// <param name="e">The MouseEventArgs object passed to the method.</param>
        protected internal override void OnMouseMove(MouseEventArgs e)
        {
            bool outsideOfDragZone = !this.dragBounds.Contains(e.Location);
            
            // If we are outside our original drag bounds and we have captured a mouse drag event, start it
             if (outsideOfDragZone && this.HasCapture)
            {
                // Do initialization if necessary:
                if (this.colorGrabberInitializing)
                {
                    this.SetCursorIfNecessary();
                    // Owning the zoom window by the form keeps it above that form; ShowNoActivate
                    // keeps focus where it was.
                    this.ColorGrabberZoomAreaWindow.Owner = Utilities.FindForm(this.Control);
                    this.ColorGrabberZoomAreaWindow.ShowNoActivate();
                    this.colorGrabberInitializing = false;
                }
                // Get the mouse location on screen:
                Point mouseLocation = this.Control.PointToScreen(e.Location);
                // Get the scaled portion of the screen capture around the mouse pointer.
                Image zoomRegion = this.GetScaledScreenCapture(mouseLocation);
                // Set our popup window up with the new data and paint it:
                this.ColorGrabberZoomAreaWindow.ZoomedImage = zoomRegion;

                FixZoomWindowLocation(ref mouseLocation, this.ColorGrabberZoomAreaWindow.Size);
                this.ColorGrabberZoomAreaWindow.Location = mouseLocation;
                this.ColorGrabberZoomAreaWindow.Invalidate();
            }
            else
            {
                base.OnMouseMove(e);
            }
        }

        /// <summary>
        /// Override to be notified when the user has released their mouse from this control.
        /// </summary>
        protected internal override bool OnMouseUp(MouseEventArgs e)
        {
            if (this.HasCapture)
            {
                // Ends the grab, leaving the color picked at the last move as the palette color.
                this.ColorGrabIsOver();
                return true;
            }
            return base.OnMouseUp(e);
        }
        #endregion // Overridden Methods

        #region Methods

        private void ColorGrabIsOver()
        {
            // Undoes the custom cursor, frees the capture so the next grab sees the screen as it
            // is then, and closes the zoom window.
            Cursor.Current = Cursors.Default;
            this.ScreenCapture = null;
            this.ColorGrabberZoomAreaWindow.Dispose();
        }

        private void FixZoomWindowLocation(ref Point location, Size colorGrabberWindowSize)
        {
            switch (this.ColorPalette.ColorGrabberZoomAreaLocationResolved)
            {
                case ColorGrabberZoomAreaLocation.Centered:
                    {
                        // Centers the window on the pointer, e.g. a 136x136 window moves 68 pixels
                        // up and left.
                        location.Offset(-colorGrabberWindowSize.Width / 2, -colorGrabberWindowSize.Height / 2);
                        break;
                    }
                case ColorGrabberZoomAreaLocation.Offset:
                    {
                        Screen screen = Screen.FromPoint(location);
                        Rectangle screenBounds = screen.Bounds;

                        // Places the window below and right of the pointer, flipping above or left
                        // when it would pass the bottom or right edge of that screen.
                        if (screenBounds.Top - colorGrabberWindowSize.Height + screenBounds.Height < location.Y)
                        {
                            location.Offset(0, -colorGrabberWindowSize.Height);
                        }
                        if (screenBounds.Left - colorGrabberWindowSize.Width + screenBounds.Width < location.X)
                        {
                            location.Offset(-colorGrabberWindowSize.Width, 0);
                        }
                        break;
                    }
            }
        }

        private Image GetScaledScreenCapture(Point location)
        {
            // Square of CaptureSize pixels centered on the pointer, shifted into capture
            // coordinates by subtracting the virtual screen origin.
            Rectangle grabAreaRectangle = new Rectangle(new Point(location.X - this.CaptureSize / 2 - SystemInformation.VirtualScreen.Left, location.Y - this.CaptureSize / 2 - SystemInformation.VirtualScreen.Top), new Size(this.CaptureSize, this.CaptureSize));
            Bitmap capture = new Bitmap(grabAreaRectangle.Width, grabAreaRectangle.Height);

            using (Graphics g = Graphics.FromImage(capture))
            {
                // Drawing the full capture at the negative offset leaves just the grab area in the
                // small bitmap; parts off the screen stay transparent.
                g.DrawImage(this.ScreenCapture, -grabAreaRectangle.X, -grabAreaRectangle.Y);
            }
            // Each pixel takes ScaleFactor plus one bar, plus one closing bar; with defaults 15 *
            // (8 + 1) + 1 = 136.
            int sizeOfScaledImage = this.CaptureSize * (this.ScaleFactor + this.BarsWidth) + BarsWidth;

            Bitmap zoomedCapture = new Bitmap(sizeOfScaledImage, sizeOfScaledImage);

            using (Graphics g = Graphics.FromImage(zoomedCapture))
            {
                g.SmoothingMode = SmoothingMode.HighQuality;
                
                GraphicsPath circle = new GraphicsPath();

                // Clips drawing to a circle inset by half a cell, so the magnifier looks round.
                circle.AddEllipse(this.barsWidth + this.scaleFactor / 2, this.barsWidth + this.scaleFactor / 2, sizeOfScaledImage - this.scaleFactor - this.barsWidth * 2, sizeOfScaledImage - this.scaleFactor - this.barsWidth * 2);
                g.Clip = new Region(circle);
                circle.Dispose();

                Rectangle centerBorder = Rectangle.Empty;
                using (Pen gridPen = new Pen(Color.FromArgb(51, Color.Black), this.barsWidth))
                {

                    for (int x = 0; x < this.CaptureSize; x++)
                    {
                        int xdraw = (this.ScaleFactor + this.BarsWidth) * x;
                        for (int y = 0; y < this.CaptureSize; y++)
                        {
                            int ydraw = (this.ScaleFactor + this.BarsWidth) * y;
                            Color thisPixel = capture.GetPixel(x, y);

                            // Each cell is filled including its bar, and the grid line is then
                            // drawn over the bar.
                            Rectangle scaledArea = new Rectangle(xdraw, ydraw, this.ScaleFactor + this.BarsWidth, this.ScaleFactor + this.BarsWidth);

                            using (SolidBrush sb = new SolidBrush(thisPixel))
                            {
                                g.FillRectangle(sb, scaledArea);


                                // Shifting by half the bar width centers the grid line on the cell
                                // edge.
                                scaledArea.Offset(-this.BarsWidth / 2, -this.BarsWidth / 2);
                                g.DrawRectangle(gridPen, scaledArea);
                            }
                            // The middle cell, e.g. index 7 when CaptureSize is 15, is the pixel
                            // under the pointer.
                            if (x == this.CaptureSize / 2 && y == this.CaptureSize / 2)
                            {
                                // Picking happens while drawing, so every mouse move updates the
                                // palette color.
                                this.SelectedColor = thisPixel;
                                centerBorder = scaledArea;
                            }
                        }
                    }
                    capture.Dispose();

                    gridPen.Color = Color.Black;
                    // Black then white outlines, one pixel apart, mark the center cell on any
                    // background.
                    g.DrawRectangle(gridPen, centerBorder);
                    gridPen.Color = Color.White;
                    centerBorder.Inflate(1, 1);
                    g.DrawRectangle(gridPen, centerBorder);
                }
            }

            return zoomedCapture;
        }

        private void SetCursorIfNecessary()
        {
            switch (this.ColorPalette.ColorGrabberZoomAreaLocationResolved)
            {
                case ColorGrabberZoomAreaLocation.Default:
                case ColorGrabberZoomAreaLocation.Centered:
                    {
                        Cursor.Current = this.CenteredCursor;
                        break;
                    }
                case ColorGrabberZoomAreaLocation.Offset:
                    {
                        Cursor.Current = this.OffsetCursor;
                        break;
                    }
                default:
                    break;
            }
        }
        #endregion
    }
}
