/*
 * A double-buffered Panel that, while auto-scrolling is possible, hooks its own native window so
 * that scrollbar and mouse-wheel scrolling run with redrawing switched off and end in one full
 * repaint. VerifyAutoScroll runs when AutoScroll is set, when the control is created and when
 * visibility changes. It turns the hook on or off under asserted unmanaged-code permission, and
 * after the first SecurityException it stops trying. ScrollToControl invalidates only when the
 * scroll position really moves. PaintTransparentBackground draws the parent's background and
 * content, offset to this panel's coordinates, when BackColor is fully opaque.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Security;
using System.Security.Principal;
using System.Drawing.Drawing2D;

namespace Infragistics.Win
{	
	/// <summary>
	/// Our base panel class that derives from System.Windows.Forms.Panel. It paints double-buffered.
	/// </summary>
	[ToolboxItem(false)]
	[Docking(DockingBehavior.Never)]
	public class IGPanel : Panel
    {
        /// <summary>
        /// Holds the PanelSubClasser, created on first activation and afterwards only switched on
        /// or off; it is cleared in Dispose.
        /// </summary>
        private object subClasser;
        /// <summary>
        /// Once set, VerifyAutoScroll returns at once and CanSubclass reports false for the rest of
        /// the panel's life.
        /// </summary>
        private bool securityExceptionEncountered;
        /// <summary>
        /// The point last returned by ScrollToControl, compared on each call so the panel repaints
        /// only on a change.
        /// </summary>
        private Point lastAutoScrollPoint;

		#region Construction & Destruction

		/// <summary>
		/// Constructor.
		/// </summary>
		public IGPanel()
		{
			// used to set the control styles on the control
			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			this.SetStyle( ControlStyles.UserPaint, true );
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			// Together with UserPaint and AllPaintingInWmPaint, this routes painting through an
			// off-screen buffer.
			this.SetStyle( ControlStyles.OptimizedDoubleBuffer, true );
		}		

		#endregion Construction & Destruction	

		#region AutoScroll

        public override bool AutoScroll
        {
            get { return base.AutoScroll; }
            set
            {
                base.AutoScroll = value;
                // CanScroll depends on AutoScroll, so the hook is re-evaluated on every
                // assignment.
                this.VerifyAutoScroll();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only on the managed dispose path; a SecurityException is swallowed so that
            // base.Dispose still runs.
            if (disposing && subClasser != null)
            {
                try
                {
                    SecurityPermission unmanagedCodePermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                    if (Utilities.CanAssert)
                        unmanagedCodePermission.Assert();
                    this.DeactivateSubClasser();
                    this.subClasser = null;
                    CodeAccessPermission.RevertAssert();
                }
                catch (SecurityException) { }
            }

            base.Dispose(disposing);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            this.VerifyAutoScroll();
        }

        protected override Point ScrollToControl(Control activeControl)
        {
            Point p = base.ScrollToControl(activeControl);
            // For example, if the base returns (0,-120) after (0,0), the point is stored and the
            // panel invalidated; a second identical call does nothing.
            if (this.LastAutoScrollPoint != p)
            {
                this.LastAutoScrollPoint = p;
                this.Invalidate();
            }
            return p;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            this.VerifyAutoScroll();
        }

        /// <summary>
        /// All of these must hold, so a hidden, design-time or handle-less panel never gets an
        /// active hook.
        /// </summary>
        protected virtual bool CanScroll { get { return !this.DesignMode && !this.IsDisposed && !this.Disposing && this.Visible && this.IsHandleCreated && this.AutoScroll; } }

        protected bool CanSubclass { get { return !this.securityExceptionEncountered; } }

        [SuppressUnmanagedCodeSecurity, ComVisible(false), SecurityCritical]
        private class PanelSubClasser : NativeWindow
        {
            // RDW_INVALIDATE | RDW_INTERNALPAINT | RDW_ERASE | RDW_ALLCHILDREN | RDW_UPDATENOW | RDW_FRAME
            private const uint RedrawFlags = 0x0001 | 0x0002 | 0x0004 | 0x0080 | 0x0100 | 0x0400;

            private IGPanel panel;
            private bool active;

            /// <summary>
            /// Callers reach this only when CanScroll is true, so panel.Handle already exists when
            /// it is assigned.
            /// </summary>
            internal PanelSubClasser(IGPanel panel)
            {
                this.panel = panel;
                this.AssignHandle(panel.Handle);
                this.active = true;
            }

            internal bool Active
            {
                get { return active; }
                set { active = value; }
            }

            [SecurityPermissionAttribute(SecurityAction.LinkDemand, UnmanagedCode = true)]
            protected override void WndProc(ref Message m)
            {
                // An inactive hook passes every message straight to the default handling.
                if (active)
                {
                    switch (m.Msg)
                    {
                        case NativeWindowMethods.WM_VSCROLL:
                        case NativeWindowMethods.WM_HSCROLL:
                        case NativeWindowMethods.WM_MOUSEWHEEL:
                            {
                                // Scroll messages qualify whenever full-window drag is enabled;
                                // the wheel qualifies only if the window also has a vertical or
                                // horizontal scrollbar style.
                                if ((m.Msg != NativeWindowMethods.WM_MOUSEWHEEL || (NativeWindowMethods.GetWindowStyle(m.HWnd) & (NativeWindowMethods.WindowStyle.WS_VSCROLL | NativeWindowMethods.WindowStyle.WS_HSCROLL)) != 0)
                                    && Utilities.IsFullDragWindowsEnabled())
                                {
                                    // With redraw off, the default scroll handling moves content
                                    // and children without painting each step; redraw is then
                                    // switched back on.
                                    NativeWindowMethods.SendMessageApi(m.HWnd, NativeWindowMethods.WM_SETREDRAW, NativeWindowMethods.FALSE, IntPtr.Zero);
                                    base.WndProc(ref m);
                                    NativeWindowMethods.SendMessageApi(m.HWnd, NativeWindowMethods.WM_SETREDRAW, NativeWindowMethods.TRUE, IntPtr.Zero);

                                    NativeWindowMethods.RECT rect = NativeWindowMethods.RECT.FromXYWH(0, 0, this.panel.Width, this.panel.Height);
                                    // Invalidates, erases and repaints the whole panel-sized area,
                                    // including children and frame, immediately as one pass.
                                    NativeWindowMethods.RedrawWindowApi(m.HWnd, ref rect, IntPtr.Zero, RedrawFlags);
                                    // Returning here keeps the message from reaching the default
                                    // handling a second time below.
                                    return;
                                }
                                break;
                            }
                    }
                }

                base.WndProc(ref m);
            }
        }

        internal Point LastAutoScrollPoint
        {
            get { return this.lastAutoScrollPoint; }
            set { this.lastAutoScrollPoint = value; }
        }

        protected void VerifyAutoScroll()
        {
            if (this.securityExceptionEncountered)
                return;
            bool canScroll = this.CanScroll;
            // There is nothing to switch off when no hook was ever created.
            if (!canScroll && this.subClasser == null)
                return;
            try
            {
                PermissionSet permissions = new PermissionSet(null);
                permissions.AddPermission(new SecurityPermission(SecurityPermissionFlag.UnmanagedCode));
                permissions.AddPermission(new UIPermission(UIPermissionWindow.SafeTopLevelWindows));
                if (Utilities.CanAssert)
                    permissions.Assert();
                // Deactivating only clears the Active flag; the native handle stays assigned.
                if (!canScroll)
                    this.DeactivateSubClasser();
                else
                    this.ActivateSubClasser();
                CodeAccessPermission.RevertAssert();
                CodeAccessPermission.RevertAssert();
            }
            catch (SecurityException)
            { this.securityExceptionEncountered = true; }
        }

        private void ActivateSubClasser()
        {
            // Created lazily once and reused on later activations.
            if (this.subClasser == null)
                this.subClasser = new PanelSubClasser(this);
            PanelSubClasser sc = this.subClasser as PanelSubClasser;
            sc.Active = true;
        }

        private void DeactivateSubClasser()
        {
            PanelSubClasser sc = this.subClasser as PanelSubClasser;
            if (sc != null)
                sc.Active = false;
        }

		#endregion AutoScroll

        protected void PaintTransparentBackground(Graphics g, Rectangle clipRectangle)
        {
            if (this.BackColor.A == 255)
            {
                GraphicsState s = g.Save();
                Matrix oldTransform = g.Transform;

                try
                {
                    Rectangle translatedClipRect = clipRectangle;

                    // Moves the clip rectangle into parent coordinates; e.g. with Left 10 and Top
                    // 20, a clip of (0,0,50,50) becomes (10,20,50,50).
                    translatedClipRect.X += this.Left;
                    translatedClipRect.Y += this.Top;

                    using (PaintEventArgs pevent = new PaintEventArgs(g, translatedClipRect))
                    {
                        // The negative offset makes the parent's pixel (10,20) land at this
                        // panel's (0,0).
                        g.TranslateTransform(-this.Left, -this.Top, MatrixOrder.Prepend);
                        this.InvokePaintBackground(this.Parent, pevent);

                        // Restores the saved transform before translating again, so the offset is
                        // not applied twice and nothing left by the background pass carries over.
                        g.Transform = oldTransform;
                        g.TranslateTransform(-this.Left, -this.Top, MatrixOrder.Prepend);
                        this.InvokePaint(this.Parent, pevent);
                        return;
                    }
                }
                finally
                {
                    // Runs on the early return as well, leaving the Graphics transform and state
                    // as the caller passed them.
                    g.Transform = oldTransform;
                    oldTransform.Dispose();
                    g.Restore(s);
                }
            }

            // When BackColor is not fully opaque, the normal Panel background painting is used
            // instead.
            using (PaintEventArgs pevent = new PaintEventArgs(g, clipRectangle))
            {
                base.OnPaintBackground(pevent);
            }
        }

    }

}
