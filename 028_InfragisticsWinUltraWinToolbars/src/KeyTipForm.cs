/*
 * Hosts key tips in a borderless, disabled, topmost window whose bounds and clip region are the
 * union of the visible key tips. Where layered windows are supported, it paints by pushing a
 * per-pixel alpha bitmap through UpdateLayeredWindow. RefreshVisibleKeyTips recomputes bounds and
 * region from the manager's current key tips, dirties the main UI element so its children are
 * rebuilt, and then re-renders the layered bitmap. OnLoad runs it before the form first shows, and
 * Show raises the window to topmost without activating it. Mouse clicks and app activation changes
 * hide the key tips through the manager, while hit tests report transparent so input passes to
 * windows beneath.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
    /// Transparent window for hosting KeyTips on top of the application's UI.
	/// </summary>
    internal class KeyTipForm : Form, IUltraControlElement, IUltraControl
	{
		#region Private Members
        /// <summary>
        /// Created lazily by MainUIElement and reused afterwards, so it is built with the manager
        /// that was set in the constructor.
        /// </summary>
        KeyTipFormUIElement controlUIElement;
        /// <summary>
        /// Supplies the current key tips for layout and receives HideKeyTips calls from WndProc; it
        /// is assigned once, in the constructor.
        /// </summary>
        KeyTipManager keyTipManager;

        private const int WM_ACTIVATEAPP = 0x001C;
        private const int WM_NCHITTEST = 0x0084;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_MBUTTONDOWN = 0x0207;
        /// <summary>
        /// Added to the window style in CreateParams so Windows never sends mouse or keyboard input
        /// to this window.
        /// </summary>
        private const int WS_DISABLED = 0x08000000;
		#endregion Private Members
		#region Infrastructure

		#region Constructor
        /// <summary>
        /// Creates a new instance of the KeyTipForm class
        /// </summary>
        /// <param name="manager">The owning KeyTipManager instance</param>
		public KeyTipForm( KeyTipManager manager )
		{
            this.keyTipManager = manager;
            this.FormBorderStyle = FormBorderStyle.None;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // Keeps the form from taking focus as a control, so focus stays in the application
            // whose key tips are shown.
            this.SetStyle(ControlStyles.Selectable, false);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // Setting a transparent BackColor only works because SupportsTransparentBackColor was
            // enabled on the line above; without it WinForms throws.
            this.BackColor = Color.Transparent;
           
		}
		#endregion Constructor

        #region RefreshVisibleKeyTips

        public void RefreshVisibleKeyTips()
        {
            // An empty visibleRect marks that no visible key tip has been seen yet, and the first
            // visible tip seeds both the rectangle and the region.
            Region visibleRegion = null;
            Rectangle visibleRect = Rectangle.Empty;

            foreach (KeyTip keyTip in this.keyTipManager.CurrentKeyTips)
            {
                // The cached rectangle is cleared before IsVisible and Rect are read, so positions
                // reflect the current layout rather than a previous pass.
                keyTip.ResetCachedRect();
                if (keyTip.IsVisible)
                {
                    if (visibleRect.IsEmpty)
                    {
                        visibleRect = keyTip.Rect;
                        // The region is cloned so the Union calls below grow a private copy
                        // instead of changing the key tip's own region.
                        visibleRegion = keyTip.Region.Clone();
                    }
                    else
                    {
                        // For example, tips at (10,10,20,15) and (50,10,20,15) give a union of
                        // (10,10,60,15), which becomes the form's bounds.
                        visibleRect = Rectangle.Union(visibleRect, keyTip.Rect);
                        visibleRegion.Union(keyTip.Region);
                    }
                }
            }

            // With no visible tip, the region and bounds stay empty, and InitializeLayeredWindow
            // then hides the form because its size is zero.
            if (visibleRegion == null)
                visibleRegion = new Region(Rectangle.Empty);
            else
                visibleRegion.Translate(-visibleRect.X, -visibleRect.Y);

            this.Region = visibleRegion;
            this.Bounds = visibleRect;
            // Dirtying the children makes the UI element rebuild them from the visible key tips
            // before the next draw.
            this.MainUIElement.DirtyChildElements();
            // This must follow the Bounds assignment, because it reads Size and Location to size
            // and place the layered bitmap.
            this.InitializeLayeredWindow();
        }

        #endregion RefreshVisibleKeyTips

        #region Show

        public void Show()
        {
            // A SecurityException from the native call is swallowed, and the form then stays
            // hidden.
            try
            {
                this.NativeShowWindow();
            }
            catch (SecurityException)
            {
            }
        } 

        #endregion Show

        #endregion Infrastructure

        #region Private Methods

        #region Draw Transparency Mask

        private void DrawTransparencyMask(Graphics grfx)
        {
            // Draws the whole element tree over the full client area, not just a clip rectangle,
            // because the layered bitmap replaces the window's entire image.
            this.MainUIElement.Draw(grfx, new Rectangle(Point.Empty, this.Size), true, AlphaBlendMode.Standard);
        }

        #endregion Draw Transparency Mask

        #region InitializeLayeredWindow

        private void InitializeLayeredWindow()
        {
            Size size = this.Size;

            // A zero-sized window cannot be given a layered bitmap, so the form is hidden instead.
            if (size.Width == 0 || size.Height == 0)
            {
                this.Visible = false;
                return;
            }

            // Without layered window support, WS_EX_LAYERED is not set either, and the form relies
            // on OnPaint.
            if ( !LayeredWindowsSupported)
                return;

            Bitmap bitmap = null; 

            IntPtr screenDC = IntPtr.Zero;
            IntPtr memDC = IntPtr.Zero;
            IntPtr hBitmap = IntPtr.Zero;
            IntPtr hOldBitmap = IntPtr.Zero;

            Point location = this.Location;

            try
            {
                // A 32 bits-per-pixel ARGB bitmap keeps the per-pixel alpha that
                // UpdateLayeredWindow blends with AC_SRC_ALPHA.
                bitmap = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);

                using (Graphics grfx = Graphics.FromImage(bitmap))
                {
                    this.DrawTransparencyMask(grfx);
                }

                NativeWindowMethods.SIZE windowSize =  NativeWindowMethods.SIZE.FromSize(size);
                // ptSrc is the window's screen position, while srcPosition is the bitmap's
                // top-left corner at (0,0).
                NativeWindowMethods.POINT ptSrc = NativeWindowMethods.POINT.FromPoint(location);
                NativeWindowMethods.POINT srcPosition = new NativeWindowMethods.POINT( 0, 0);

                IntPtr myHandle = this.Handle;

                NativeWindowMethods.BLENDFUNCTION blendFunction = new NativeWindowMethods.BLENDFUNCTION();

                blendFunction.BlendOp = NativeWindowMethods.AC_SRC_OVER;
                blendFunction.BlendFlags = 0;
                // A constant alpha of 255 means only the bitmap's own per-pixel alpha controls how
                // see-through each pixel is.
                blendFunction.SourceConstantAlpha = (byte)255;
                blendFunction.AlphaFormat = NativeWindowMethods.AC_SRC_ALPHA;

                screenDC = NativeWindowMethods.GetDC(IntPtr.Zero);



                // Transparent black is passed as the background for the GDI bitmap copy.
                hBitmap = bitmap.GetHbitmap(Color.FromArgb(0));
                memDC = NativeWindowMethods.CreateCompatibleDC(screenDC);
                // The previous bitmap is kept so it can be selected back into the DC before the DC
                // is deleted.
                hOldBitmap = NativeWindowMethods.SelectObject(memDC, hBitmap);

                NativeWindowMethods.UpdateLayeredWindow(
                    myHandle, screenDC, ref ptSrc, ref windowSize, memDC, ref srcPosition,
                    0, ref blendFunction, NativeWindowMethods.ULW_ALPHA);
            }
            catch (Exception)
            {
            }
            finally
            {
                // GDI objects are released in reverse order: first the old bitmap is selected back
                // and the memory DC is deleted, and only then is hBitmap deleted, since it is no
                // longer selected into any DC.
                if (memDC != IntPtr.Zero)
                {
                    NativeWindowMethods.SelectObject(memDC, hOldBitmap);
                    NativeWindowMethods.DeleteDC(memDC);
                }

                if (hBitmap != IntPtr.Zero)
                {
                    NativeWindowMethods.DeleteObject(hBitmap);
                }
         
                if (screenDC != IntPtr.Zero)
                    NativeWindowMethods.ReleaseDCApi(IntPtr.Zero, screenDC);

                if (bitmap != null)
                    bitmap.Dispose();
            }
        } 

        #endregion InitializeLayeredWindow

        #region NativeShowWindow

        private void NativeShowWindow()
        {
            // HWND_TOPMOST raises the window above others, while NOMOVE and NOSIZE keep the bounds
            // set by RefreshVisibleKeyTips and NOACTIVATE leaves focus where it is.
            NativeWindowMethods.SetWindowPosApi(
                this.Handle,
                NativeWindowMethods.HWND_TOPMOST,
                0, 0, 0, 0,
                NativeWindowMethods.SWP_NOACTIVATE |
                NativeWindowMethods.SWP_NOMOVE |
                NativeWindowMethods.SWP_NOOWNERZORDER |
                NativeWindowMethods.SWP_NOSIZE |
                NativeWindowMethods.SWP_NOSENDCHANGING | NativeWindowMethods.SWP_SHOWWINDOW);

            // Keeps the WinForms Visible state in step with the window that SetWindowPos has just
            // shown.
            this.Visible = true;
        } 

        #endregion NativeShowWindow

        #endregion Private Methods

        #region Properties

        #region LayeredWindowsSupported

        internal static bool LayeredWindowsSupported
        {
            get { return ToolbarsManagerUtilities.AreLayeredWindowsSupported; }
        }

        #endregion LayeredWindowsSupported

        #region CreateParams

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // WS_EX_LAYERED is set under the same condition that InitializeLayeredWindow
                // checks, so UpdateLayeredWindow is only called on a layered window.
                if (KeyTipForm.LayeredWindowsSupported)
                    cp.ExStyle |= NativeWindowMethods.WS_EX_LAYERED;

                cp.Style |= WS_DISABLED;

                return cp;
            }
        } 
        #endregion CreateParams

        #endregion Properties

        #region Method Overrides

        #region OnLoad

        protected override void OnLoad(EventArgs e) 
        {
            // Bounds and region are computed before base.OnLoad, so the form is sized to its key
            // tips before it first appears.
            this.RefreshVisibleKeyTips();
            base.OnLoad(e);
        }		
		#endregion OnLoad

		#region OnPaint

		/// <summary>
		/// Overridden. Draws the KeyTips through the main UIElement.
		/// </summary>
		/// <param name="e">A PaintEventArgs object that holds the information that is required to paint the element.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			this.MainUIElement.Draw( e.Graphics, e.ClipRectangle, true, AlphaBlendMode.Standard);
		}
		
		#endregion OnPaint

		#region WndProc

		/// <summary>
		/// Overridden. Hides the KeyTips in response to certain Win32 messages and
		/// lets mouse hit tests pass through the form.
		/// </summary>
		/// <param name="m"></param>
		protected override void WndProc(ref Message m) 
		{
			switch (m.Msg)
			{
				// Key tips are hidden whenever the application is activated or deactivated, and
				// the message still goes on to the base handler.
				case WM_ACTIVATEAPP:
					{
						this.keyTipManager.HideKeyTips();
						break;
					}

				// Any mouse button press hides the key tips and is then consumed, without reaching
				// the base handler.
				case NativeWindowMethods.WM_NCLBUTTONDOWN:
				case NativeWindowMethods.WM_NCRBUTTONDOWN:
				case NativeWindowMethods.WM_NCMBUTTONDOWN:
				case WM_LBUTTONDOWN:
				case WM_MBUTTONDOWN:
				case WM_RBUTTONDOWN:
					{
						this.keyTipManager.HideKeyTips();
						return;
					}
                case WM_NCHITTEST:
                {

                    // A result of -1 is HTTRANSPARENT, so Windows sends the hit test to the window
                    // underneath.
                    m.Result = (IntPtr)(-1);
                    return;
                }
			}
			// Call the base implementation.
			base.WndProc(ref m);
		}

        #endregion WndProc

        #endregion Method Overrides

        #region IUltraControlElement Members

        public ControlUIElementBase MainUIElement
        {
            get
            {
                // Created on first access; RefreshVisibleKeyTips, OnPaint and DrawTransparencyMask
                // all draw through this single element.
                if (controlUIElement == null)
                    controlUIElement = new KeyTipFormUIElement(this, keyTipManager);
                return controlUIElement;
            }
        }
        public AppStyling.ComponentRole ComponentRole
        {
            get
            {
                // This property and the IUltraControl members below return null, false or do
                // nothing, so the form supplies no role, filters, cursor, selection manager or
                // themes.
                return null;
            }
        }
        #endregion


        #region IUltraControl Members
        #region CreationFilter
        public IUIElementCreationFilter CreationFilter
        {
            get { return null; }
        }

        #endregion

        #region CursorFilter
        public IUIElementCursorFilter CursorFilter
        {
            get { return null; }
        }

        #endregion

        #region DefaultCursor
        public Cursor DefaultCursor
        {
            get { return null; }
        }

        #endregion

        #region DrawFilter
        public IUIElementDrawFilter DrawFilter
        {
            get { return null; }
        }

        #endregion

        #region FireMouseEnterElement
        public void FireMouseEnterElement(UIElementEventArgs e)
        {

        }

        #endregion

        #region FireMouseLeaveElement
        public void FireMouseLeaveElement(UIElementEventArgs e)
        {

        }

        #endregion

        #region IsFlatMode
        public bool IsFlatMode
        {
            get { return false; }
        }

        #endregion

        #region SelectionManager
        public ISelectionManager SelectionManager
        {
            get { return null; }
        }

        #endregion

        #region SupportThemes
        public bool SupportThemes
        {
            get { return false; }
        }

        #endregion
        #endregion IUltraControl Members

    } // End of KeyTipForm
}
