using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinEditors;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;

#region Infrastructure

namespace Infragistics.Win
{
	#region DesktopAlertWindowFormBase Class



    /// <summary>
    /// The base for <see cref="DesktopAlertWindowForm"/> - a form that hosts the <see cref="Win.UltraWinEditors.DesktopAlertWindow"/> control.
    /// </summary>
    [ToolboxItem(false)]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class DesktopAlertWindowFormBase : Form
    {
        #region Constants

        private const int WS_EX_TOOLWINDOW = 0x00000080;
        private const int SWP_NOSIZE = 0x0001;
        private const int SWP_NOACTIVATE = 0x0010;
        private const int SW_SHOWNA = 8;

        #endregion //Constants

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DesktopAlertWindowFormBase"/> class.
        /// </summary>
        /// <param name="desktopAlertWindow">The desktop alert window.</param>
        /// <exception cref="ArgumentNullException">Thrown if <paramref name="desktopAlertWindow"/> is null (<b>Nothing</b> in VB). </exception>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DesktopAlertWindowFormBase(Control desktopAlertWindow)
        {
            if (null == desktopAlertWindow)
                throw new ArgumentNullException("desktopAlertWindow");


            // Uses the legacy font-based scaling base so the hosted control is not rescaled by the
            // form's auto scaling.
            this.AutoScaleBaseSize = new Size(5, 13);


            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Name = "DesktopAlertWindow";
            this.Text = "DesktopAlertWindow";
            // The form starts collapsed at zero size; ShowWindow sets the real bounds before it
            // becomes visible.
            this.ClientSize = Size.Empty;
            // Minimum size should be 1x1 for RTL.
            this.MinimumSize = new Size(1, 1);
            // Needed for the Opacity value set in ShowWindow to take effect.
            this.AllowTransparency = true;

            desktopAlertWindow.Dock = DockStyle.Fill;
            // The hosted control must be the first child, because the DesktopAlertWindow property
            // always reads Controls[0].
            this.Controls.Add(desktopAlertWindow);


        }

        #endregion //Constructor

        #region OnClosed
        /// <summary>
        /// Raises the <see cref="Form.Closed"/> event.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        } 
        #endregion //OnClosed

        #region Base class overrides

        #region OnSizeChanged
        /// <summary>
        /// Raises the <see cref="Form.SizeChanged"/> event.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        } 
        #endregion //OnSizeChanged

        #region OnLocationChanged
        /// <summary>
        /// Raises the <see cref="Form.LocationChanged"/> event.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data that contains the event data.</param>
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
        } 
        #endregion //OnLocationChanged

        #region ShowWindow
        /// <summary>
        /// Displays the window.
        /// </summary>
        /// <param name="bounds">The bounds.</param>
        /// <param name="opacity">The opacity.</param>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ShowWindow(Rectangle bounds, float opacity)
        {
            if (!IsHandleCreated)
            {
                // Setting opacity to 0 before the handle is created keeps the first frame
                // invisible until the real opacity and bounds are applied.
                this.Opacity = 0;
            }

            
            Control desktopAlertWindowControl = this.DesktopAlertWindow;
            if (null != desktopAlertWindowControl)
                desktopAlertWindowControl.Visible = true;

            // Limit the opacity 0 <= opacity <= 1.
            //
            opacity = Math.Min(opacity, 1.0f);
            // Clamps to the valid Opacity range; for example 1.5 becomes 1 and -0.2 becomes 0.
            opacity = Math.Max(opacity, 0.0f);

            
            this.Opacity = opacity;
            

            this.SetBoundsCore(bounds.Left, bounds.Top, bounds.Width, bounds.Height, BoundsSpecified.All);

            if (!this.Visible)
            {

                // Showing through the native calls instead of Show or Visible keeps the alert from
                // taking focus from the active window.
                ShowNoActivate(bounds.Location, true);
            }
        }
        #endregion //ShowWindow

        #region ShowNoActivate

        private void ShowNoActivate(Point location, bool topMost)
        {
            IntPtr insert = topMost ? NativeWindowMethods.HWND_TOPMOST : IntPtr.Zero;
            // SWP_NOSIZE keeps the bounds already set above and only moves the window and sets its
            // z-order; SWP_NOACTIVATE keeps it from becoming the active window.
            NativeWindowMethods.SetWindowPos(this.Handle, insert, location.X, location.Y, 0, 0, SWP_NOSIZE | SWP_NOACTIVATE);
            NativeWindowMethods.ShowWindow(this.Handle, SW_SHOWNA);
        }

        #endregion // ShowNoActivate	

        #region Dispose
        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="Form"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Control desktopAlertWindowControl = this.DesktopAlertWindow;
                // The hosted control is detached before the form is disposed, so base disposal
                // does not dispose it along with the form.
                if (null != desktopAlertWindowControl)
                    this.Controls.Remove(desktopAlertWindowControl);
            }

            base.Dispose(disposing);
        } 
        #endregion //Dispose

        #endregion //Base class overrides

        #region Properties

        #region Public Properties

        #region DefaultSize
        /// <summary>
        /// Retreives the default size from the parent class and overrides it to 0, 0. This makes the form 'collapsed'.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Size DefaultSize
        {
            get
            {
                return Size.Empty;
            }
        }
        #endregion //DefaultSize

        #region IsFullTrust

        /// <summary>
        /// Gets a value indicating whether this instance has full trust.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has full trust; otherwise, <c>false</c>.
        /// </value>
        protected internal virtual bool IsFullTrust
        {
            get { return false; }
        }

        #endregion //IsFullTrust

        #region DesktopAlertWindow
        internal Control DesktopAlertWindow
        {
            get
            {
                Control.ControlCollection controls = this.Controls;
                if (null == controls || controls.Count <= 0)
                    return null;

                return controls[0];
            }
        } 
        #endregion //DesktopAlertWindow
		#endregion //Public Properties

		#region Protected and Internal Properties

		#region CreateParams
		/// <summary>
		/// Retrieves create parameters.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
            {
                CreateParams createParams = base.CreateParams;

                // A tool window does not appear in the Alt+Tab list.
                createParams.ExStyle |= WS_EX_TOOLWINDOW;

                return createParams;
            }
        } 
		#endregion //CreateParams

		#endregion //Protected and Internal Properties

		#endregion //Properties
    } 

	#endregion // DesktopAlertWindowFormBase Class

	#region DesktopAlertWindowForm Class
    /// <summary>
    /// A form that hosts the <see cref="Win.UltraWinEditors.DesktopAlertWindow"/> control.
    /// </summary>
    [ToolboxItem(false)]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class DesktopAlertWindowForm : DesktopAlertWindowFormBase
    {
        #region Constants

        private const int WM_MOUSEACTIVATE = 0x0021;
        private const int WM_GETMINMAXINFO = 0x0024;
        private const int WM_NCCALCSIZE = 0x0083;
        private const int MA_NOACTIVATE = 3;
        private const int CS_SAVEBITS = 0x0800;
        private const int WS_EX_TOOLWINDOW = 0x00000080;

        #endregion //Constants

        /// <summary>
        /// Used internally by the <see cref="Infragistics.Win.UltraWinEditors.DesktopAlert"/> class.
        /// </summary>
        /// <param name="desktopAlertWindow">The control to be hosted in the form.</param>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DesktopAlertWindowForm(Control desktopAlertWindow)
            : base(desktopAlertWindow)
        {
        }

        #region Base Class Overrides
        #region WndProc
        /// <summary>
        /// Processes Windows messages.
        /// </summary>
        /// <param name="message">The Windows message to process.</param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref Message message)
        {
            if (WM_MOUSEACTIVATE == message.Msg)
            {
				// Clicking the alert does not activate the form, so focus stays with whatever
				// window had it.
				message.Result = (IntPtr)MA_NOACTIVATE;
                return;
            }

            if (WM_GETMINMAXINFO == message.Msg)
            {
                base.WndProc(ref message);

                // This helps in RTL mode. Basically it allows the alert window to be moved
                // offscreen to the left.
                //
                NativeWindowMethods.MINMAXINFO minMaxInfo = (NativeWindowMethods.MINMAXINFO)(Marshal.PtrToStructure(message.LParam, typeof(NativeWindowMethods.MINMAXINFO)));

                // Lowering the minimum track size lets the window be sized down to 1x1 without the
                // system minimum getting in the way.
                minMaxInfo.ptMinTrackSize = new NativeWindowMethods.POINT(1, 1);

                Marshal.StructureToPtr(minMaxInfo, message.LParam, true);

                message.Result = IntPtr.Zero;
                return;
            }

            if (WM_NCCALCSIZE == message.Msg)
            {
                if ( 1 == message.WParam.ToInt64( )
                    && !(this.WindowState == FormWindowState.Minimized) )
                {
                    // since WM_NCCALCSIZE is sent with TRUE via WPARAM the following structure is passed
                    // by LPARAM instead of RECT.
                    NativeWindowMethods.NCCALCSIZE_PARAMS pncsp = (NativeWindowMethods.NCCALCSIZE_PARAMS)(message.GetLParam(typeof(NativeWindowMethods.NCCALCSIZE_PARAMS)));

                    // Process the message after collecting the state of the structure and then
                    // write the collected state back into the parameter.
                    // 
                    base.WndProc(ref message);

                    // Writing back the captured structure undoes the changes base processing made
                    // to it.
                    Marshal.StructureToPtr(pncsp, message.LParam, false);

                    return;
                }
            }
            else
                base.WndProc(ref message);
        }
        #endregion //WndProc
        #region CreateParams
        /// <summary>
        /// Retrieves create parameters.
        /// </summary>
        protected override CreateParams CreateParams
        {
            [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
            get
            {
                CreateParams createParams = base.CreateParams;

                // CS_SAVEBITS asks the system to save the screen under the window so it can be
                // restored without repainting when the alert goes away.
                createParams.ClassStyle |= CS_SAVEBITS;
                createParams.ExStyle |= WS_EX_TOOLWINDOW;

                return createParams;
            }
        }
        #endregion //CreateParams
        #endregion //Base Class Overrides

        #region Properties

        #region Public Properties

        #region IsFullTrust
        /// <summary>
        /// Indicates whether the <see cref="DesktopAlert"/> is running in full trust or partial trust.
        /// </summary>
        protected internal override bool IsFullTrust
        {
            get { return true; }
        }

        #endregion //IsFullTrust

        #endregion //Public Properties

        #endregion //Properties
    }  
	#endregion // DesktopAlertWindowForm Class

}
#endregion //Infrastructure
