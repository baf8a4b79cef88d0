using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using Infragistics.Shared;
using System.ComponentModel;
using System.Security;
using System.Security.Permissions;
using Infragistics.Win.Layout;
using Infragistics.Win;
using System.Drawing.Drawing2D;


namespace Infragistics.Win
{
    /// <summary>
    /// FormGlowManager
    /// </summary>
    /// <remarks />
    public class FormGlowManager : SubObjectBase
    {
		#region Constants

		private const int DEFAULT_NONLAYERED_SHADOW_DEPTH = 5;

		private const int WH_CALLWNDPROC = 4;
		private const int WM_SETCURSOR = 0x0020;
		private const int WM_RBUTTONDOWN = 0x0204;
		/// <summary>
		/// The low-word hit-test value that WM_SETCURSOR carries when the click lands on a disabled
		/// window.
		/// </summary>
		private const long HTERROR_LOWORD = 0xFFFE;

		#endregion Constants

		#region Members

        private bool hideOnNonActiveForm;
		private GlowEdge rightShadow, leftShadow, bottomShadow, topShadow;
		private Form formToShadow;
        private Form owningForm;
        private int shadowDepth = DEFAULT_NONLAYERED_SHADOW_DEPTH;
        private bool show;
		private Rectangle shadowRect = Rectangle.Empty;
        /// <summary>
        /// The field starts as false rather than null, so the lazy check in UseLayeredWindows never
        /// runs, and ShadowDepthResolved always returns the raw depth unless this value is changed.
        /// </summary>
        private static bool? useLayeredWindows = false;
		private Color glowColor = Color.DimGray;
		private double opacity = 0.5;

        private DefaultableBoolean isFormSizable;

        private IntPtr hookHandle = IntPtr.Zero;
        private NativeWindowMethods.HookProc hookProc;

		#endregion Members

        #region Constructor

        /// <summary>
        /// A borderless, non-selectable helper form that draws one side of the glow. It is owned by
        /// the shadowed form, so it moves in z-order together with it.
        /// </summary>
        private class GlowEdge : Form
        {
            #region Nested Types

            internal enum GlowSide { Top, Bottom, Left, Right }

            #endregion Nested Types

            #region Member Variables

            private GlowSide side;
            private FormGlowManager manager;

            private static bool? cachedIsLayeredWindowSupported;

            #endregion Member Variables

            #region Constructor

            internal GlowEdge(FormGlowManager manager, GlowSide side)
            {
                this.manager = manager;
                this.side = side;

                SetStyle(ControlStyles.Selectable, false);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, false);
                SetStyle(ControlStyles.SupportsTransparentBackColor, false);

                AutoScaleMode = AutoScaleMode.None;
                Visible = false;

                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.ControlBox = false;
                this.Text = null;

                this.FormBorderStyle = FormBorderStyle.None;
                this.StartPosition = FormStartPosition.Manual;
                this.ShowInTaskbar = false;

                // Set a larger minimum size in partial trust.
                if (!this.IsFullTrust)
                    this.MinimumSize = new Size(1, 1);
            }

            #endregion Constructor

            #region Base Class Overrides

            /// <summary>
            /// Only the thickness of the edge is set here. Its length comes from the Bounds that
            /// PositionShadowWindows assigns.
            /// </summary>
            protected override void OnLoad(EventArgs e)
            {
                Size size = this.Size;
                if (GlowSide.Bottom == side || GlowSide.Top == side)
                {
                    // shadow/glow depth
                    size.Height = manager.ShadowDepthResolved;
                }
                else
                {
                    // shadow/glow depth
                    size.Width = manager.ShadowDepthResolved;
                }
                this.Size = size;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                // We don't want to do a clear if we are using layered windows since it always clears the area.
                if (!this.IsFullTrust || !IsLayeredWindowSupported)
                {
                    e.Graphics.Clear(SystemColors.ControlDark);
                }
            }

            // Prevent OnPaintBackground since it will be taken care of in the OnPaint.
            protected override void OnPaintBackground(PaintEventArgs e)
            {
                // Do nothing.
            }

            #endregion Base Class Overrides

            #region Private Properties

            private int DarkAlpha
            {
                // Opacity is mapped to a byte alpha, with truncation. For example, 0.5 gives 127
                // and 1.0 gives 255.
                get { return (int)(255f * manager.Opacity); }
            }

            #endregion Private Properties

            #region Protected Properties

            // Virtual so it can be overridden.
            protected virtual bool IsFullTrust
            {
                
                get
                {
                    return false;
                }
            }

            protected FormGlowManager Manager
            {
                get
                {
                    return manager;
                }
            }

            protected GlowSide Side
            {
                get
                {
                    return side;
                }
            }

            #endregion Protected Properties

            #region Internal Methods

            internal void ShowNoActivate()
            {
                Utilities.SetOwner(this, manager.formToShadow);
                // The topmost state is read from the target form, so a topmost form keeps its glow
                // above other windows.
                bool topmost = DropDownManager.IsTopMost(manager.formToShadow);

                try
                {
                    this.ShowNoActivateHelper(topmost);
                }
                catch (Exception)
                {
                }
            }

            private void ShowNoActivateHelper(bool topmost)
            {
                // An insert-after handle of zero places the window at the top of the normal
                // z-order. HWND_TOPMOST is used only when the form itself is topmost.
                IntPtr hWnd = topmost ? NativeWindowMethods.HWND_TOPMOST : IntPtr.Zero;

                NativeWindowMethods.SetWindowPos(
                    this.Handle, 
                    hWnd, 
                    this.Location.X, 
                    this.Location.Y, 
                    0, 
                    0, 
                    NativeWindowMethods.SWP_NOACTIVATE | NativeWindowMethods.SWP_NOSIZE);
                
                // SW_SHOWNA shows the edge without activating it, so the form keeps focus.
                NativeWindowMethods.ShowWindow(this.Handle, NativeWindowMethods.SW_SHOWNA);
            }

            #endregion Internal Methods

            #region Protected Methods

            protected void DrawShadows(Graphics g, Rectangle screenRect)
            {
                if (!Manager.ShouldRenderGlow)
                {
                    // Paint the glow window as a semi-transparent white, since it is a layered window created to cover a
                    // transparent form owned by the parent, so we don't want to see the glow window positioned on top of
                    // the parent form after the transparent form hides itself.
                    g.Clear(Color.FromArgb(1, Color.White));
                    return;
                }

                switch (side)
                {
                    case GlowSide.Bottom:
                        this.PaintBottomShadow(g, screenRect);
                        break;
                    case GlowSide.Top:
                        this.PaintTopShadow(g, screenRect);
                        break;
                    case GlowSide.Left:
                        this.PaintLeftShadow(g, screenRect);
                        break;
                    case GlowSide.Right:
                        this.PaintRightShadow(g, screenRect);
                        break;
                }
            }

            /// <summary>
            /// The bottom edge is a straight gradient strip between two quarter-circle corner
            /// pieces. Each corner uses an ellipse of diameter 2×depth+1 centred just outside the
            /// corner, so the fade meets the left and right edges. For example, with depth 10 each
            /// corner is 10×10 and the middle strip is width−20 pixels wide.
            /// </summary>
            private void PaintBottomShadow(Graphics g, Rectangle screenRect)
            {
                Rectangle rect = new Rectangle(0, 0, screenRect.Width, screenRect.Height);
                Rectangle drawRect = rect;
                Color darkColor = Color.FromArgb(DarkAlpha, manager.glowColor);
                Color lightColor = Color.Transparent;
                int shadowDepth = manager.ShadowDepthResolved;
                if (shadowDepth <= 0)
                    return;

                Rectangle circleRect;
                drawRect.Width = shadowDepth;
                drawRect.Height = shadowDepth;
                using (GraphicsPath path = new GraphicsPath())
                {
                    circleRect = drawRect;
                    // The ellipse is moved up by depth+1, so its centre sits just above the
                    // top-left corner of the corner cell, which is the form's bottom-left corner.
                    circleRect.Y -= (shadowDepth + 1);
                    circleRect.Width = 2 * shadowDepth + 1;
                    circleRect.Height = 2 * shadowDepth + 1;
                    path.AddEllipse(circleRect);
                    using (PathGradientBrush gradientBrush = new PathGradientBrush(path))
                    {
                        gradientBrush.CenterColor = darkColor;
                        gradientBrush.SurroundColors = new Color[] { lightColor };
                        gradientBrush.CenterPoint = new Point(drawRect.Right + 1, drawRect.Top - 1);
                        g.FillRectangle(gradientBrush, drawRect);
                    }
                }

                drawRect = rect;
                drawRect.Height = shadowDepth;
                drawRect.X += shadowDepth;
                drawRect.Width -= (shadowDepth * 2);
                // When the edge is no wider than twice the depth, the corners cover it and no
                // strip is drawn. Drawing it would give LinearGradientBrush an empty rectangle.
                if (drawRect.Width > 0)
                {
                    using (LinearGradientBrush gradientBrush = new LinearGradientBrush(drawRect, darkColor, lightColor, LinearGradientMode.Vertical))
                    {
                        g.FillRectangle(gradientBrush, drawRect);
                    }
                }

                drawRect.X = rect.Right - shadowDepth;
                drawRect.Y = 0;
                drawRect.Width = shadowDepth;
                drawRect.Height = shadowDepth;
                using (GraphicsPath path = new GraphicsPath())
                {
                    circleRect = drawRect;
                    circleRect.X -= (shadowDepth + 1);
                    circleRect.Y -= (shadowDepth + 1);
                    circleRect.Width = 2 * shadowDepth + 1;
                    circleRect.Height = 2 * shadowDepth + 1;
                    path.AddEllipse(circleRect);
                    using (PathGradientBrush gradientBrush = new PathGradientBrush(path))
                    {
                        gradientBrush.CenterColor = darkColor;
                        gradientBrush.SurroundColors = new Color[] { lightColor };
                        gradientBrush.CenterPoint = new Point(drawRect.Left - 1, drawRect.Top - 1);
                        g.FillRectangle(gradientBrush, drawRect);
                    }
                }
            }

            /// <summary>
            /// The side edges are only a horizontal gradient. Their corners come from the top and
            /// bottom edges, which extend depth pixels past the form on both sides.
            /// </summary>
            private void PaintLeftShadow(Graphics g, Rectangle screenRect)
            {
                Rectangle rect = new Rectangle(0, 0, screenRect.Width, screenRect.Height);
                Rectangle drawRect = rect;
                Color lightColor = Color.Transparent;
                Color darkColor = Color.FromArgb(DarkAlpha, manager.glowColor);
                int shadowDepth = manager.ShadowDepthResolved;
                if (shadowDepth <= 0)
                    return;

                drawRect.Width = shadowDepth;
                if (drawRect.Height > 0)
                {
                    // Left is light-to-dark from left to right, so the dark end lies against the
                    // form. The right edge uses the reverse order.
                    using (LinearGradientBrush gradientBrush = new LinearGradientBrush(drawRect, lightColor, darkColor, LinearGradientMode.Horizontal))
                    {
                        g.FillRectangle(gradientBrush, drawRect);
                    }
                }
            }

            private void PaintRightShadow(Graphics g, Rectangle screenRect)
            {
                Rectangle rect = new Rectangle(0, 0, screenRect.Width, screenRect.Height);
                Rectangle drawRect = rect;
                Color darkColor = Color.FromArgb(DarkAlpha, manager.glowColor);
                Color lightColor = Color.Transparent;
                int shadowDepth = manager.ShadowDepthResolved;
                if (shadowDepth <= 0)
                    return;

                drawRect.Width = shadowDepth;
                if (drawRect.Height > 0)
                {
                    using (LinearGradientBrush gradientBrush = new LinearGradientBrush(drawRect, darkColor, lightColor, LinearGradientMode.Horizontal))
                    {
                        g.FillRectangle(gradientBrush, drawRect);
                    }
                }
            }

            private void PaintTopShadow(Graphics g, Rectangle screenRect)
            {
                Rectangle rect = new Rectangle(0, 0, screenRect.Width, screenRect.Height);
                Rectangle drawRect = rect;
                Rectangle circleRect;
                Color lightColor = Color.Transparent;
                Color darkColor = Color.FromArgb(DarkAlpha, manager.glowColor);
                int shadowDepth = manager.ShadowDepthResolved;
                if (shadowDepth <= 0)
                    return;

                drawRect.Width = shadowDepth;
                drawRect.Height = shadowDepth;
                using (GraphicsPath path = new GraphicsPath())
                {
                    circleRect = drawRect;
                    circleRect.Width = 2 * shadowDepth + 1;
                    circleRect.Height = 2 * shadowDepth + 1;
                    path.AddEllipse(circleRect);
                    using (PathGradientBrush gradientBrush = new PathGradientBrush(path))
                    {
                        gradientBrush.CenterColor = darkColor;
                        gradientBrush.SurroundColors = new Color[] { lightColor };
                        gradientBrush.CenterPoint = new Point(drawRect.Right + 1, drawRect.Bottom + 1);
                        g.FillRectangle(gradientBrush, drawRect);
                    }
                }

                drawRect = rect;
                drawRect.Height = shadowDepth;
                drawRect.X += shadowDepth;
                drawRect.Width -= (shadowDepth * 2);
                if (drawRect.Width > 0)
                {
                    using (LinearGradientBrush gradientBrush = new LinearGradientBrush(drawRect, lightColor, darkColor, LinearGradientMode.Vertical))
                    {
                        g.FillRectangle(gradientBrush, drawRect);
                    }
                }

                drawRect.X = rect.Right - shadowDepth;
                drawRect.Y = 0;
                drawRect.Width = shadowDepth;
                drawRect.Height = shadowDepth;
                using (GraphicsPath path = new GraphicsPath())
                {
                    circleRect = drawRect;
                    circleRect.X -= (shadowDepth + 1);
                    circleRect.Width = 2 * shadowDepth + 1;
                    circleRect.Height = 2 * shadowDepth + 1;
                    path.AddEllipse(circleRect);
                    using (PathGradientBrush gradientBrush = new PathGradientBrush(path))
                    {
                        gradientBrush.CenterColor = darkColor;
                        gradientBrush.SurroundColors = new Color[] { lightColor };
                        gradientBrush.CenterPoint = new Point(drawRect.Left - 1, drawRect.Bottom + 1);
                        g.FillRectangle(gradientBrush, drawRect);
                    }
                }
            }

            // The shadow forms are true forms, so we need to handle the WM_NCHITTEST on the
            // shadow forms to handle the resizing of the parent form, that way the parent form doesn't have to 
            // handle the message itself.
            protected int GetHitTest(Point point)
            {
                if (this.Manager.IsFormSizableResolved == false)
                    return -1;

                switch (this.Side)
                {
                    case GlowSide.Left:
                        return NativeWindowMethods.HTLEFT;

                    case GlowSide.Right:
                        return NativeWindowMethods.HTRIGHT;

                    case GlowSide.Bottom:
                        int shadowDepth = this.Manager.ShadowDepthResolved;

                        // Give a larger area around the corner depending on the shadow depth.
                        if (point.X < shadowDepth)
                            return NativeWindowMethods.HTBOTTOMLEFT;

                        if (point.X > this.Width - shadowDepth)
                            return NativeWindowMethods.HTBOTTOMRIGHT;

                        return NativeWindowMethods.HTBOTTOM;

                    case GlowSide.Top:
                        shadowDepth = this.Manager.ShadowDepthResolved;

                        // Give a larger area around the corner depending on the shadow depth.
                        if (point.X < shadowDepth)
                            return NativeWindowMethods.HTTOPLEFT;

                        if (point.X > this.Width - shadowDepth)
                            return NativeWindowMethods.HTTOPRIGHT;

                        return NativeWindowMethods.HTTOP;
                }

                return -1;
            }

            #endregion Protected Methods

            #region Protected Static Properties

            /// <summary>
            /// Cached in a static field, so the OS feature query runs once per process and is
            /// shared by all edges.
            /// </summary>
            protected static bool IsLayeredWindowSupported
            {
                get
                {
                    // Cache this so we are not allocating objects all the time.
                    if (cachedIsLayeredWindowSupported == null)
                        cachedIsLayeredWindowSupported = OSFeature.Feature.IsPresent(OSFeature.LayeredWindows);

                    return cachedIsLayeredWindowSupported.Value;
                }
            }

            #endregion Protected Static Properties
        }

        /// <summary>
        /// The full-trust edge. It uses a layered window for per-pixel alpha and turns hits on
        /// itself into resize operations on the shadowed form.
        /// </summary>
        private class GlowEdgeEx : GlowEdge
        {
            internal GlowEdgeEx(FormGlowManager manager, GlowSide side)
                : base(manager, side)
            {}

            protected override void WndProc(ref Message message)
            {
                switch (message.Msg)
                {
                    case NativeWindowMethods.WM_GETMINMAXINFO:
                        // The default minimum tracking size is overwritten after the base handler
                        // runs, so the OS lets the edge be as small as one pixel.
                        base.WndProc(ref message);
                        NativeWindowMethods.MINMAXINFO minmaxinfo = (NativeWindowMethods.MINMAXINFO)System.Runtime.InteropServices.Marshal.PtrToStructure(
                            message.LParam, typeof(NativeWindowMethods.MINMAXINFO));
                        minmaxinfo.ptMinTrackSize = new NativeWindowMethods.POINT(1, 1);

                        System.Runtime.InteropServices.Marshal.StructureToPtr(minmaxinfo, message.LParam, true);
                        message.Result = IntPtr.Zero;
                        break;

                    case NativeWindowMethods.WM_NCHITTEST:
                        switch (this.Side)
                        {
                            case GlowSide.Left:
                            case GlowSide.Right:
                                // Left and right hit results do not depend on the point, so the
                                // cursor position is not decoded for them.
                                message.Result = (IntPtr)this.GetHitTest(Point.Empty);
                                break;

                            case GlowSide.Top:
                            case GlowSide.Bottom:
                                Point point = this.PointFromLParam(message.LParam);
                                message.Result = (IntPtr)this.GetHitTest(point);
                                break;
                        }
                        break;

                    case NativeWindowMethods.WM_NCLBUTTONDOWN:
                        if (this.Manager.IsFormSizableResolved)
                        {
                            Point lParamPoint = Point.Empty;
                            if (this.Side == GlowSide.Bottom || this.Side == GlowSide.Top)
                            {
                                lParamPoint = this.PointFromLParam(message.LParam);
                            }

                            // The press is forwarded to the shadowed form with the edge's hit
                            // code, which starts the OS's own resize loop on that form. The
                            // message is not passed to base, so the edge itself never starts a
                            // move or an activation.
                            NativeWindowMethods.SendMessage(this.Manager.FormToShadow.Handle, NativeWindowMethods.WM_NCLBUTTONDOWN, (IntPtr)this.GetHitTest(lParamPoint), IntPtr.Zero);
                        }
                        break;

                    default:
                        base.WndProc(ref message);
                        break;
                }
            }

            protected override bool IsFullTrust
            {
                get
                {
                    // GlowEdgeEx is unmanaged always, so it is always full trust.
                    return true;
                }
            }

            protected override CreateParams CreateParams
            {
                get
                {
                    CreateParams cp = base.CreateParams;

                    if (GlowEdge.IsLayeredWindowSupported)
                        cp.ExStyle |= NativeWindowMethods.WS_EX_LAYERED;

                    return cp;
                }
            }

            protected override void CreateHandle()
            {
                // The size is saved and restored around handle creation, so the edge keeps the
                // bounds it was given before its handle existed.
                Size size = this.Size;
                base.CreateHandle();
                this.Size = size;

                this.InitializeLayeredWindowSafe();
            }

            internal void InitializeLayeredWindowSafe()
            {
                if (this.IsHandleCreated == false)
                    return;

                if (GlowEdge.IsLayeredWindowSupported)
                {
                    // The unmanaged code permission is asserted only when Utilities.CanAssert
                    // allows it. A SecurityException is swallowed and leaves the edge as a plain
                    // window.
                    SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

                    try
                    {
                        if (Utilities.CanAssert)
                        {
                            sp.Assert();
                        }

                        this.InitializeLayeredWindow();
                    }
                    catch (SecurityException)
                    {
                        // If something goes wrong and we can't initialize, the glow edge forms
                        // will be windows without the WS_EX_LAYERED style.  When the Invalidate()
                        // is called on these windows, the windows will be drawn even if the owner 
                        // is inactive.  Recalcing the form should remove them.
                    }
                }
            }

            /// <summary>
            /// Renders the glow into a 32-bit ARGB bitmap and hands it to UpdateLayeredWindow with
            /// per-pixel alpha. This call sets both the window's content and its screen position.
            /// </summary>
            private void InitializeLayeredWindow()
            {
                Bitmap drawBuffer = null;
                IntPtr screenDC = IntPtr.Zero;
                IntPtr drawBufferDC = IntPtr.Zero;
                IntPtr drawBitmap = IntPtr.Zero;
                IntPtr previousBitmap = IntPtr.Zero;

                Point location = this.Location;
                Size size = this.Size;

                try
                {
                    drawBuffer = new Bitmap(size.Width, size.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                    using (Graphics drawBitmapGraphics = Graphics.FromImage(drawBuffer))
                    {
                        // Only the size of this.Bounds is used, because each paint routine
                        // rebuilds a rectangle at the origin.
                        this.DrawShadows(drawBitmapGraphics, this.Bounds);
                    }

                    NativeWindowMethods.SIZE windowSize = NativeWindowMethods.SIZE.FromSize(size);
                    NativeWindowMethods.POINT sourcePoint = NativeWindowMethods.POINT.FromPoint(location);
                    NativeWindowMethods.POINT destPoint = new NativeWindowMethods.POINT(0, 0);
                    IntPtr hWnd = this.Handle;
                    NativeWindowMethods.BLENDFUNCTION blendFunction = new NativeWindowMethods.BLENDFUNCTION();
                    blendFunction.BlendOp = NativeWindowMethods.AC_SRC_OVER;
                    blendFunction.BlendFlags = (byte)0;
                    // A constant alpha of 255 leaves the transparency to each pixel's own alpha.
                    // AC_SRC_ALPHA requires premultiplied pixels, and GetHbitmap produces them.
                    blendFunction.SourceConstantAlpha = (byte)255;
                    blendFunction.AlphaFormat = NativeWindowMethods.AC_SRC_ALPHA;

                    screenDC = NativeWindowMethods.GetDC(IntPtr.Zero);
                    drawBitmap = drawBuffer.GetHbitmap(Color.FromArgb(0));
                    drawBufferDC = NativeWindowMethods.CreateCompatibleDC(screenDC);
                    previousBitmap = NativeWindowMethods.SelectObject(drawBufferDC, drawBitmap);

                    NativeWindowMethods.UpdateLayeredWindow(hWnd, screenDC, ref sourcePoint, ref windowSize, drawBufferDC, ref destPoint, 0, ref blendFunction, NativeWindowMethods.ULW_ALPHA);
                }
                finally
                {
                    // The original bitmap is selected back into the memory DC before anything is
                    // deleted, because a GDI bitmap must not be deleted while it is still
                    // selected.
                    if (drawBufferDC != IntPtr.Zero)
                    {
                        NativeWindowMethods.SelectObject(drawBufferDC, previousBitmap);
                        NativeWindowMethods.DeleteDC(drawBufferDC);
                    }

                    if (drawBitmap != IntPtr.Zero)
                    {
                        NativeWindowMethods.DeleteObject(drawBitmap);
                    }

                    if (screenDC != IntPtr.Zero)
                        NativeWindowMethods.ReleaseDC(IntPtr.Zero, screenDC);

                    if (drawBuffer != null)
                        drawBuffer.Dispose();
                }
            }

            protected override void OnSizeChanged(EventArgs e)
            {
                // Only initialize during a SizeChanged event. If the handle is currently being recreated, we
                // don't want the layered window to be initialized before it is completely created.
                if (this.RecreatingHandle == false)
                    this.Manager.RedrawGlow();

                base.OnSizeChanged(e);
            }

            private Point PointFromLParam(IntPtr lParam)
            {
                int value = unchecked((int)lParam.ToInt64());
                // Each coordinate is cast to short, so negative screen coordinates on monitors
                // left of or above the primary monitor sign-extend correctly. The screen point is
                // then converted to edge client coordinates for GetHitTest.
                Point p = new Point((short)(value & 0xffff), (short)((value >> 0x10) & 0xffff));
                return this.PointToClient(p);
            }
        }

        /// <summary>
        /// Initializes a new FormGlowManager.
        /// </summary>
        /// <param name="formToShadow">The <see cref="Form"/> to glow..</param>
        /// <remarks>
        /// <p class="body">The specified form is the form to be glowed. Once you create a FormGlowManager object, you can interact with
        /// it via its methods and properties.</p>
        /// </remarks>
        public FormGlowManager(Form formToShadow)
        {
            if (formToShadow == null)
                throw new ArgumentNullException(Infragistics.Shared.SR.GetString("LE_ArgumentNullException_148"));

            if (formToShadow.IsDisposed)
                throw new ArgumentException(Infragistics.Shared.SR.GetString("LE_ArgumentException_149"));

            this.formToShadow = formToShadow;

            // Events are hooked before the edges are created, so if creation throws and is
            // swallowed below, the manager still tracks the form with null edges. Every later
            // access checks the edges for null.
            HookEvents();

            // Unmanaged code permission decides which edge class is used. GlowEdgeEx needs it for
            // layered windows, hit-test forwarding and resize forwarding.
            bool fullTrust = false;
            SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
            try
            {
                Utilities.VerifyPermission(sp);
                fullTrust = true;
            }
            catch
            {
            }

            try
            {
                // Create the unmanaged shadow forms when unmanaged code is permitted, so resizing works.
                if (fullTrust)
                {
                    rightShadow = this.CreateUnmanagedShadowForm(GlowEdge.GlowSide.Right);
                    leftShadow = this.CreateUnmanagedShadowForm(GlowEdge.GlowSide.Left);
                    bottomShadow = this.CreateUnmanagedShadowForm(GlowEdge.GlowSide.Bottom);
                    topShadow = this.CreateUnmanagedShadowForm(GlowEdge.GlowSide.Top);
                }
                else
                {
                    rightShadow = new GlowEdge(this, GlowEdge.GlowSide.Right);
                    leftShadow = new GlowEdge(this, GlowEdge.GlowSide.Left);
                    bottomShadow = new GlowEdge(this, GlowEdge.GlowSide.Bottom);
                    topShadow = new GlowEdge(this, GlowEdge.GlowSide.Top);
                }

                this.PositionShadowWindows();
            }
            catch
            {
            }
        }

        private GlowEdge CreateUnmanagedShadowForm(GlowEdge.GlowSide side)
        {
            return new GlowEdgeEx(this, side);
        }

        #endregion Constructor
		
		#region Properties

        /// <summary>
        /// Returns the form on whose shadows are painted.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use the FormToShadow property to determine the form on whose shadows are painted.</p>
        /// </remarks>
        public Form FormToShadow
        {
            get { return this.formToShadow; }
        }

        /// <summary>
        /// Returns or sets the <see cref="Color"/> of the glow.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use the GlowColor property to specify the <see cref="Color"/>
        /// of the glow.</p>
        /// </remarks>
        public Color GlowColor
        {
            get { return this.glowColor; }

            set
            {
                if (this.glowColor != value)
                {
                    this.glowColor = value;
                    this.RedrawGlow();
                }
            }
        }

		/// <summary>
        /// Return/set whether the form glow should be shown when the form is not active.
		/// </summary>
        /// <remarks>
        /// <p class="body">Use the HideOnNonActiveForm property to return or set whether the form glow should be shown when the form is not active.</p>
        /// </remarks>
        [DefaultValue(false)]
        public bool HideOnNonActiveForm 
        {
            get { return this.hideOnNonActiveForm; }

            set
            {
                if (this.hideOnNonActiveForm == value)
                    return;

                this.hideOnNonActiveForm = value;
                this.PositionShadowWindows();
            }
        }

		/// <summary>
		/// Returns or sets whether the form's resizable when the form's border style is fixed single.
		/// </summary>
		/// <remarks>For Forms with FormBorderStyle of Sizable, FormGlowManager resizing depends on the .NET implementation and works irregardless of this setting. For Forms with fixed border, the FormGlowManager controls resizing and by default it is not allowed.</remarks>

		public DefaultableBoolean IsFormSizable
        {
            get { return isFormSizable; }

            set
            {
                this.isFormSizable = value;
            }
        }

		// Helper function to determine the resolved value of the IsFormSizable property.
        internal bool IsFormSizableResolved
        {
            get
            {
                // FixedSingle is sizable only when IsFormSizable is True. Other fixed border
                // styles are never sizable. Any other style is sizable unless
                // IsFormSizable is explicitly False, so Default counts as true.
                switch (formToShadow.FormBorderStyle)
                {
                    case FormBorderStyle.FixedSingle:
                        return this.isFormSizable == DefaultableBoolean.True;

                    case FormBorderStyle.Fixed3D:
                    case FormBorderStyle.FixedDialog:
                    case FormBorderStyle.FixedToolWindow:
                        return false;

                    default:
                        return this.isFormSizable == DefaultableBoolean.False ? false : true;
                }
            }
        }

        /// <summary>
        /// Returns or sets the opacity of the glow.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use the Opacity property to return or set the opacity of the glow.</p>
        /// </remarks>
        public double Opacity
        {
            get { return this.opacity; }

            set
            {
                // The comparison is made before clamping, so setting the same out-of-range value
                // again still runs the clamp and redraws with the same result.
                if (this.opacity != value)
                {
                    // Opacity is clamped to the range 0 to 1, because DarkAlpha scales it to a
                    // byte alpha. For example, 0.5 gives an alpha of 127.
                    value = Math.Max(value, 0.0);
                    value = Math.Min(value, 1.0);
                    this.opacity = value;
                    this.RedrawGlow();
                }
            }
        }

		/// <summary>
		/// Returns or sets the shadow depth.
		/// </summary>
        /// <remarks>
        /// <p class="body">Use the ShadowDepth property to return or set the shadow depth.</p>
        /// </remarks>
		public int ShadowDepth
		{
			get	{ return this.shadowDepth; }
			set
			{
				// Negative depths are ignored without any error. A depth of zero is accepted and
				// makes every paint routine return without drawing.
				if (value < 0)
					return;

                if (this.shadowDepth != value)
				{
					this.shadowDepth = value;
					// The windows are only moved and repainted while the glow is showing. A hidden
					// glow picks up the new depth the next time it is positioned.
					if ( this.show )
					{
						this.PositionShadowWindows();

                        // We need a refresh here so that the glow regions will be recalced
                        this.RedrawGlow();
					}
				}
			}
		}

        /// <summary>
        /// In layered mode the glow is drawn at twice the configured depth, to leave room for the
        /// gradient fade. All sizing, painting and hit-testing must use this resolved value, not
        /// the raw shadowDepth.
        /// </summary>
        internal int ShadowDepthResolved
	    {
		    get 
            {
                if (!UseLayeredWindows)
                    return shadowDepth;

                return shadowDepth * 2;
            }
	    }

		/// <summary>
		/// Returns or sets the rect of the shadow.
		/// </summary>
        /// <remarks>
        /// <p class="body">Use the ShadowRect property to return or set the rect of the shadow.</p>
        /// </remarks>
		public Rectangle ShadowRect
		{
			get { return this.shadowRect; }
			set
			{
                if (value != this.shadowRect)
                {
                    this.shadowRect = value;
                    this.PositionShadowWindows();
                }
			}
		}

	    
        /// <summary>
        /// The result is computed once per process and cached in a static field. It is true only if
        /// the OS supports layered windows and unmanaged code permission can be verified.
        /// </summary>
        private static bool UseLayeredWindows
        {
            get
            {
                if ( useLayeredWindows == null )
                {
                    useLayeredWindows = false;
                    if (OSFeature.Feature.IsPresent(OSFeature.LayeredWindows))
                    {
                        try
                        {
                            SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                            Utilities.VerifyPermission(sp);
                            useLayeredWindows = true;
                        }
                        catch
                        {
                        }
                    }
                }
                return ((bool)useLayeredWindows);
            }
        }

        /// <summary>
        /// Child (non-top-level) forms get no glow. With HideOnNonActiveForm set, the glow is drawn
        /// only while the form is active. Otherwise DrawShadows paints an almost fully transparent
        /// fill.
        /// </summary>
        internal bool ShouldRenderGlow
        {
            get
            {
                if (!this.formToShadow.TopLevel)
                    return false;

                return !this.HideOnNonActiveForm || Utilities.IsFormActive(this.formToShadow);
            }
        }

	    #endregion Properties

        #region Methods

        #region Public

        /// <summary>
        /// Hides the shadow windows. 
        /// </summary>
        /// <remarks>
        /// <p class="body">Use the Hide method to hide the shadow windows.</p>
        /// </remarks>
        public void Hide()
        {
            this.show = false;

            // Use private Shadow members and check for null
            if (this.rightShadow != null)
            {
                // The owner is cleared before hiding, so the hidden edges no longer follow the
                // form, and they stop counting toward its OwnedForms.
                Utilities.SetOwner(this.rightShadow, null);
                this.rightShadow.Hide(); 
            }

            if (this.leftShadow != null)
            {
                Utilities.SetOwner(this.leftShadow, null);
                this.leftShadow.Hide(); 
            }

            if (this.bottomShadow != null)
            {
                Utilities.SetOwner(this.bottomShadow, null);
                this.bottomShadow.Hide(); 
            }

            if (this.topShadow != null)
            {
                Utilities.SetOwner(this.topShadow, null);
                this.topShadow.Hide(); 
            }
        }

        #region NA 9.1 - Taskbar Preview

        /// <summary>
        /// Calls the Refresh method to redraw the Form Glow.
        /// </summary>
        /// <remarks>
        /// <p class="body">This method calls the Refresh method of the ultra form glow objects.</p>
        /// </remarks>
        public void Refresh()
        {
            if (this.rightShadow != null)
                this.rightShadow.Refresh();

            if (this.leftShadow != null)
                this.leftShadow.Refresh();

            if (this.bottomShadow != null)
                this.bottomShadow.Refresh();

            if (this.topShadow != null)
                this.topShadow.Refresh();
        }

        #endregion //NA 9.1 - Taskbar Preview

        /// <summary>
        /// Shows the form glow manager.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use the Show method to show the form glow manager.</p>
        /// </remarks>
        public void Show()
        {
			// show the glow with the priorly set shadowRect
			this.Show(this.shadowRect);
		}

        /// <summary>
        /// Shows the form glow manager.
        /// </summary>
        /// <param name="shadowRect">Identifies the shadow rect to set to the <see cref="ShadowRect"/> property and then use in the show.</param>
        /// <remarks>
        /// <p class="body">Use the Show method to show the form glow manager.</p>
        /// </remarks>
        public void Show(Rectangle shadowRect)
        {
            // sets the shadow rect using the shadowRect argument and reposition shadow windows accordingly
            bool shadowRayChanged = shadowRect != this.shadowRect || !this.show;

            if (shadowRayChanged)
            {
                this.shadowRect = shadowRect;
                this.show = true;
                this.PositionShadowWindows();
            }
        }

        #endregion Public

        #region Overrides

        /// <summary>
        /// Called to dispose the subobject
        /// </summary>
		protected override void OnDispose()
		{
			// clean up right shadow window
            if (this.rightShadow != null)
			{
				this.rightShadow.Hide();
                this.rightShadow.Dispose();
				this.rightShadow = null;
			}

			// clean up left shadow window
            if (this.leftShadow != null)
			{
				this.leftShadow.Hide();
                this.leftShadow.Dispose();
				this.leftShadow = null;
			}

			// clean up bottom shadow window
            if (this.bottomShadow != null)
			{
				this.bottomShadow.Hide();
                this.bottomShadow.Dispose();
				this.bottomShadow = null;
			}

			// clean up top shadow window
            if (this.topShadow != null)
			{
				this.topShadow.Hide();
                this.topShadow.Dispose();
				this.topShadow = null;
			}

            this.UnhookEvents();
            // UnhookEvents has already cleared this field. This assignment covers the case where
            // UnhookEvents returned early.
            this.formToShadow = null;
        }

        #endregion Overrides

		#region Event Handlers
        
        #region OnFormActivated

        private void OnFormActivated(object sender, EventArgs e)
        {
            this.RedrawGlow();
        }

        #endregion

        #region OnFormDeactivate

        private void OnFormDeactivate(object sender, EventArgs e)
        {
            this.RedrawGlow();
        }


        #endregion

        #region OnFormDisposed

        /// <summary>
        /// When the shadowed form is disposed, the manager disposes itself too, which disposes the
        /// edge windows and removes the hooks.
        /// </summary>
        private void OnFormDisposed(object sender, EventArgs e)
        {
            this.Dispose();
        }
        
        #endregion

        #region OnFormMove

		private void OnFormLocationChanged(object sender, EventArgs e)
		{
			this.PositionShadowWindows();
		}

		#endregion

        #region OnFormResize

		private void OnFormSizeChanged(object sender, EventArgs e)
		{
			this.PositionShadowWindows();
		}

		#endregion

        #region OnFormVisibleChanged

        private void OnFormVisibleChanged(object sender, EventArgs e)
		{
			this.PositionShadowWindows();
		}

        #endregion

        #endregion Event Handlers

        #region Utilities

        #region HookEvents

		private void HookEvents()
		{
			if (this.formToShadow != null)
			{
				// Also listen to the disposed event in which case we should respond
				// as if Dispose was called
				//
				this.formToShadow.Disposed += new EventHandler( this.OnFormDisposed );

				this.formToShadow.LocationChanged += new EventHandler( this.OnFormLocationChanged );
				this.formToShadow.SizeChanged += new EventHandler( this.OnFormSizeChanged );
                this.formToShadow.VisibleChanged += new EventHandler(this.OnFormVisibleChanged);
                this.formToShadow.Deactivate += new EventHandler(this.OnFormDeactivate);
                this.formToShadow.Activated += new EventHandler(this.OnFormActivated);

                // If we are modal and the Form isn't being activated properly, we can set a win hook to monitor the window
                // messages sent by the OS (like a mouse button being clicked on a disabled window).
                if (this.formToShadow.Modal && this.hookHandle == IntPtr.Zero)
                {
                    // The delegate is kept in a field so the garbage collector cannot collect it
                    // while native code still holds the hook pointer.
                    this.hookProc = new NativeWindowMethods.HookProc(this.HookProcImp);

                    try
                    {
                        // WH_CALLWNDPROC (4) is a thread-local hook on the current thread. If
                        // installation fails, the exception is swallowed and hookHandle stays
                        // zero, so the modal flashing is simply unavailable.
                        this.hookHandle = NativeWindowMethods.SetWindowsHookEx(WH_CALLWNDPROC, this.hookProc, IntPtr.Zero, NativeWindowMethods.GetCurrentThreadIdApi());
                    }
                    catch
                    {
                    }
                }
            }
		}

		#endregion //HookEvents

        #region UnhookEvents

		private void UnhookEvents()
		{
			if (this.formToShadow != null)
			{
				// Also stop listening to the disposed event
				//
				this.formToShadow.Disposed -= new EventHandler( this.OnFormDisposed );

				this.formToShadow.LocationChanged -= new EventHandler( this.OnFormLocationChanged );
				this.formToShadow.SizeChanged -= new EventHandler( this.OnFormSizeChanged );
                this.formToShadow.VisibleChanged -= new EventHandler(this.OnFormVisibleChanged);
                this.formToShadow.Deactivate -= new EventHandler(this.OnFormDeactivate);
                this.formToShadow.Activated -= new EventHandler(this.OnFormActivated);

                // hookHandle is reset only when unhooking succeeds. If the call throws, the handle
                // is kept.
                if (this.hookHandle != IntPtr.Zero)
                {
                    try
                    {
                        NativeWindowMethods.UnhookWindowsHookEx(this.hookHandle);
                        this.hookHandle = IntPtr.Zero;
                    }
                    catch
                    {
                    }
                }

				// Clearing formToShadow here makes a second call a no-op, and
				// PositionShadowWindows then falls back to the owningForm/shadowRect path.
				this.formToShadow = null;
			}
        }
        #endregion //UnhookEvents

        #region PositionShadowWindows

        private void PositionShadowWindows()
		{
			Rectangle shadowBounds;

			if (this.formToShadow != null)
			{
                // The glow is hidden for invisible forms, MDI children and minimized or maximized
                // windows, because a glow only makes sense around a free-floating top-level window
                // in its normal state.
                if (
				    // important to test for IsMdiChild for windows
				    !this.formToShadow.Visible ||
				    this.formToShadow.IsMdiChild || 
				    NativeWindowMethods.GetWindowState(this.formToShadow) != FormWindowState.Normal)
				{
					this.Hide();
					return;
				}
				this.show = true;
				shadowBounds = this.formToShadow.Bounds;
			}
            else
            {
                // With no target form, positioning uses shadowRect, but only when owningForm is
                // set. Otherwise nothing is moved.
                if ( this.owningForm == null )
                    return;

                shadowBounds = this.shadowRect;
            }
			
			// cX is the resolved depth, which is doubled when layered windows are used. For
			// example, ShadowDepth 5 gives cX 10 with layered windows and 5 without.
			int cX = this.ShadowDepthResolved;

			// One Rectangle is reused for all four edges. Each block sets every field it relies
			// on, so the order of the blocks does not matter.
			Rectangle rect = new Rectangle();

            if (this.rightShadow != null)
			{
				rect.X      = shadowBounds.Right;
				rect.Y      = shadowBounds.Top;
				rect.Width  = cX;
				// Height is clamped to zero or more, so that a degenerate bounds rectangle never
				// gives a negative window size.
				rect.Height = Math.Max(0, shadowBounds.Height);

                this.rightShadow.Bounds = rect;
				if (show)
				{
					// Invalidate may not work if the form has been resized to transparent size
					// so call Refresh which immediately redraws glow to parent's size
					this.rightShadow.ShowNoActivate();
                    this.rightShadow.Refresh();
				}
			}

            if (this.leftShadow != null)
			{
				rect.X      = shadowBounds.Left - cX;
				rect.Y      = shadowBounds.Top;
				rect.Width  = cX;
				rect.Height = Math.Max(0, shadowBounds.Height);

                this.leftShadow.Bounds = rect;
				if (show)
				{
					// Invalidate may not work if the form has been resized to transparent size
					// so call Refresh which immediately redraws glow to parent's size
					this.leftShadow.ShowNoActivate();
                    this.leftShadow.Refresh();
				}
			}

            if (this.bottomShadow != null)
			{
				rect.X      = shadowBounds.Left - cX;
				rect.Y      = shadowBounds.Bottom;
				rect.Height = cX;
				// The top and bottom edges are wider than the form by cX on each side, so they
				// also cover the corners. For example, a 300-pixel-wide form with cX 10 gives a
				// 320-pixel edge that starts 10 pixels left of the form.
				rect.Width  = Math.Max(0, shadowBounds.Width + (cX * 2));
				this.bottomShadow.Bounds = rect;
				if (show)
				{
					// Invalidate may not work if the form has been resized to transparent size
					// so call Refresh which immediately redraws glow to parent's size
					this.bottomShadow.ShowNoActivate();
                    this.bottomShadow.Refresh();
				}
			}

            if (this.topShadow != null)
			{
				rect.X      = shadowBounds.Left - cX;
				rect.Y      = shadowBounds.Top - cX;
				rect.Height = cX;
				rect.Width  = Math.Max(0, (shadowBounds.Width + (cX * 2)));
				this.topShadow.Bounds = rect;
				if (show)
				{
					// Invalidate may not work if the form has been resized to transparent size
					// so call Refresh which immediately redraws glow to parent's size
					this.topShadow.ShowNoActivate();
                    this.topShadow.Refresh();
				}
			}
		}

        #endregion //PositionShadowWindows
		
		#region RedrawGlow

		/// <summary>
		/// Only GlowEdgeEx windows have layered content that must be pushed again with
		/// UpdateLayeredWindow. Plain GlowEdge windows repaint through the normal paint path
		/// instead.
		/// </summary>
		private void RedrawGlow()
		{
            // Our layered windows are actually Forms, so we don't need to do anything special for them.
            if (rightShadow is GlowEdgeEx)
                ((GlowEdgeEx)rightShadow).InitializeLayeredWindowSafe();

            if (leftShadow is GlowEdgeEx)
                ((GlowEdgeEx)leftShadow).InitializeLayeredWindowSafe();

            if (bottomShadow is GlowEdgeEx)
                ((GlowEdgeEx)bottomShadow).InitializeLayeredWindowSafe();

            if (topShadow is GlowEdgeEx)
                ((GlowEdgeEx)topShadow).InitializeLayeredWindowSafe();
        }
        #endregion //RedrawGlow

        #region HookProcImp

        /// <summary>
        /// Runs on the modal form's thread for every message sent to a window procedure. When the
        /// OS reports a mouse-button press on a window that the modal form has disabled, it flashes
        /// the modal form and activates it on a later message. Every other message, and any case it
        /// does not handle, is passed on to the next hook in the chain.
        /// </summary>
        private IntPtr HookProcImp(int ncode, IntPtr wParam, IntPtr lParam)
        {
            if (this.formToShadow != null && this.formToShadow.CanFocus)
            {
                NativeWindowMethods.CWPSTRUCT cwpStruct = (NativeWindowMethods.CWPSTRUCT)Marshal.PtrToStructure(lParam, typeof(NativeWindowMethods.CWPSTRUCT));
                if (cwpStruct.message == WM_SETCURSOR)
                {
                    // For WM_SETCURSOR the low word of lParam is the hit-test code. The value
                    // 0xFFFE is the error code the OS reports when the click lands on a window
                    // that is disabled by a modal form.
                    if ((cwpStruct.lParam.ToInt64() & 0x0000FFFF) == HTERROR_LOWORD) // low word is the hit-test code
                    {
                        // high word is the mouse message
                        short highNotifyMessage = (short)((cwpStruct.lParam.ToInt64() >> 16) & 0xFFFF);
                        if (highNotifyMessage == WM_RBUTTONDOWN ||
                            highNotifyMessage == NativeWindowMethods.WM_LBUTTONDOWN ||
                            highNotifyMessage == NativeWindowMethods.WM_MBUTTONDOWN)
                        {
                            Control window = null;

                            try
                            {
                                window = Control.FromHandle(cwpStruct.hwnd);
                            }
                            catch
                            {
                            }

                            // Clicks on windows that are not Windows Forms controls in this
                            // process are left to the normal hook chain, so they are never
                            // flashed.
                            if (window == null)
                                return NativeWindowMethods.CallNextHookEx(this.hookHandle, ncode, wParam, lParam);

                            Form formActive = Form.ActiveForm;
                            Form formToFlash = this.formToShadow;

                            // The four glow edges are owned by the shadowed form, so four owned
                            // forms are always its own glow windows. A count above four means the
                            // modal form owns at least one other window.
                            int ownedFormsCount = this.formToShadow.OwnedForms.Length;
                            if (ownedFormsCount > 4)
                            {
                                // The search only happens when the active form is a glow edge. It
                                // walks the owned forms from last to first and picks the first
                                // non-glow form that can take focus. If some other form is active,
                                // the click is passed on without flashing anything.
                                if (formActive is GlowEdge)
                                {
                                    for (int i = ownedFormsCount - 1; i >= 0; i--)
                                    {
                                        Form form = this.formToShadow.OwnedForms[i];

                                        if (form is GlowEdge == false && form.CanFocus)
                                        {
                                            formToFlash = form;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    return NativeWindowMethods.CallNextHookEx(this.hookHandle, ncode, wParam, lParam);
                                }
                            }

                            NativeWindowMethods.FlashWindow(formToFlash, true, 6, 75);
                            // The form is activated through BeginInvoke, so activation happens
                            // after the hook returns rather than while the OS is inside the hook
                            // callback.
                            this.formToShadow.BeginInvoke(
                                (Action)
                                (
                                    delegate()
                                    {
                                        Utilities.ActivateForm(formToFlash);
                                    }
                                )
                            );

                            // Returning zero here without calling CallNextHookEx means later hooks
                            // never see this message.
                            return IntPtr.Zero;
                        }
                    }
                }
            }

            return NativeWindowMethods.CallNextHookEx(this.hookHandle, ncode, wParam, lParam);
        }

        #endregion HookProcImp

        #endregion Utilities

        #endregion Methods
    }
}
