using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using Win32=Microsoft.Win32;
using System.Drawing.Text;
using System.Security.Permissions;

#pragma warning disable 1591

// Hide from Intellisense in VS Designer mode.
#if !Get_Help
namespace Infragistics.Win
{

	internal class ToolTipFormEx : ToolTipForm
	{
		public ToolTipFormEx(ToolTip toolTip, Control owningControl)
			:base(toolTip, owningControl)
		{
		}

		#region Constants
		private const int CS_DROPSHADOW = 0x00020000;
		#endregion Constants
		#region Member Variables

		private bool displayShadow;

		#endregion //Member Variables

		#region OnHandleCreated
        /// <summary>
		/// Override for OnHandleCreated
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			NativeWindowMethods.MakeTopMost(this, true, false);
		}
		#endregion // OnHandleCreated

		#region WndProc
		/// <summary>
		/// Processes Windows messages.
		/// </summary>
		/// <param name="m">The Windows Message to process.</param>
		protected override void WndProc(ref Message m)
		{
			int msg = m.Msg;
			switch(msg) 
			{
				// the WM_ACTIVATEAPP case is really for when we lose focus to the
				// second monitor
				case NativeWindowMethods.WM_ACTIVATEAPP:	
				{
					this.Hide();
					break;
				}
				case NativeWindowMethods.WM_NCLBUTTONDOWN:
				case NativeWindowMethods.WM_NCRBUTTONDOWN:
				case NativeWindowMethods.WM_NCMBUTTONDOWN:
				case NativeWindowMethods.WM_LBUTTONDOWN:
				case NativeWindowMethods.WM_RBUTTONDOWN:
				case NativeWindowMethods.WM_MBUTTONDOWN:
				{
					this.Hide();
					return;
				}
				case NativeWindowMethods.WM_NCHITTEST:
				{
					if (this.canAddMessageFilter)
					{
						m.Result = (IntPtr)(NativeWindowMethods.HTTRANSPARENT);
						return;
					}
					break;
				}
				case NativeWindowMethods.WM_GETMINMAXINFO:
				{
					base.WndProc(ref m);

					// minimum size of 1 x 1.
					NativeWindowMethods.MINMAXINFO minmax = (NativeWindowMethods.MINMAXINFO)Marshal.PtrToStructure(
						m.LParam, typeof(NativeWindowMethods.MINMAXINFO));

					minmax.ptMinTrackSize = new NativeWindowMethods.POINT(1, 1);

					// set the updated data back to the pointer
					Marshal.StructureToPtr(minmax, m.LParam, true);

					// return 0
					m.Result = IntPtr.Zero;
					return;
				}
			}

			base.WndProc(ref m);
		}
		#endregion // WndProc

		#region IsFullTrust
		/// <summary>
		/// Returns true if the app is running in full trust
		/// </summary>
		protected override bool IsFullTrust
		{
			get {return true;}
		}
		#endregion // IsFullTrust

		#region CreateParams
        /// <summary>
		/// Gets the required creation parameters when the control handle is created.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;

				if (this.displayShadow)
				{
				OperatingSystem os = Environment.OSVersion;
				
				if ( os.Platform == PlatformID.Win32NT )
				{
					if ( os.Version.Major > 5 || 
						( (5 == os.Version.Major) && 1 <= os.Version.Minor ) )
					{
						cp.ClassStyle |= CS_DROPSHADOW;
					}
				}
				}

				return cp;
			}
		}
		#endregion // CreateParams

		#region DisplayShadow
        /// <summary>
		/// Internal method to set and retrieve a value indicating whether the tooltip should be displayed with a light shadow on the right and bottom.
		/// </summary>
		protected internal override bool DisplayShadow
		{
			get
			{
				return this.displayShadow;
			}
			set
			{
				if (this.displayShadow == value)
					return;

				this.displayShadow = value;

				// recreate the handle is the displayShadow property changes since
				// we can only set that on the create params
				if (this.IsHandleCreated)
					this.RecreateHandle();
			}
		}
		#endregion 

	}

internal class ToolTipForm : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
{
		

	/// <summary>
	/// Initializes a new instance of the ToolTipForm class.
	/// </summary>
	public ToolTipForm(ToolTip toolTip, Control owningControl)
	{
		this.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolTip;
		this.AccessibleName = toolTip.ToolTipText;

		this.toolTip = toolTip;
		this.owningControl = owningControl;
		
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		// NOTE: Even though for NT, we can turn off ShowInTaskbar, for Win9x its ignored so
		// we should force the minimize/maximize/controlbox of the form to be false which
		// will disable the min-maxing behavior
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		this.MinimizeBox = false;
		this.MaximizeBox = false;
		this.ControlBox = false;

		// for non-fulltrust scenarios, we shouldn't allow the MinimumSize to be non-0
		if (!this.IsFullTrust)
			this.MinimumSize = Size.Empty;

		this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
		this.SetStyle(ControlStyles.UserPaint, true);
		this.SetStyle(ControlStyles.Selectable, false);
		this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
		this.Visible = false;

		// give the form a handle so the filter will not be removed when the code
		// later on hides us
		this.CreateControl();
		this.Hide();

				// Set the RightToLeft of this child tooltip form object based on the owning control's
				// RightToLeft setting.
				//
				IUltraControlElement ultraOwningControl = this.owningControl as IUltraControlElement;
				
		if ( null != ultraOwningControl )
		{
					UIElement owningElem = ultraOwningControl.MainUIElement;

					if ( null != owningElem )
						this.RightToLeft = owningElem.RightToLeft;
		}
	}

	#region Constructor

	internal ToolTip ToolTip
	{
		get{return this.toolTip;}
	}

	protected override void OnPaintBackground(PaintEventArgs e)
	{
		toolTip.ToolTipMetrics.DrawToolTip(e.Graphics, toolTip.ToolTipMetrics.GetDrawToolTipInfo(false));
	}

	/// <summary>
	/// Processes mouse down events.
	/// </summary>
	/// <param name="e">A MouseEventArgs that contains the event data.</param>
	protected override void OnMouseDown(MouseEventArgs e)
	{
		if ( null != this.toolTip )
			this.toolTip.Hide();
	}
	#endregion //Constructor

	protected override void OnPaint(PaintEventArgs e )
	{		
	}

	private ToolTip				toolTip;
	private Control owningControl;


	private bool filterAdded;
	protected bool canAddMessageFilter = true;

	public Control OwningControl
	{
		get{return this.owningControl;}
	}


	private void AddFilter()
	{
		if (this.filterAdded)
			return;

		if (!this.canAddMessageFilter)
			return;

		if (this.IsDisposed || this.Disposing)
			return;

		
		try
		{
			SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
			sp.Assert();

			Utilities.AddMessageFilter(this);
		}
		catch
		{
			this.canAddMessageFilter = false;
			return;
		}		

		this.filterAdded = true;
		
	}

	private void RemoveFilter()
	{
		if (!this.filterAdded)
			return;

		this.filterAdded = false;
		Utilities.RemoveMessageFilter(this);
	}
	bool System.Windows.Forms.IMessageFilter.PreFilterMessage(ref System.Windows.Forms.Message m)
	{
		switch ( m.Msg )
		{
			case NativeWindowMethods.WM_NCLBUTTONDOWN:
			case NativeWindowMethods.WM_NCRBUTTONDOWN:
			case NativeWindowMethods.WM_NCMBUTTONDOWN:
			case NativeWindowMethods.WM_LBUTTONDOWN:
			case NativeWindowMethods.WM_RBUTTONDOWN:
			case NativeWindowMethods.WM_MBUTTONDOWN:
				this.Hide();
				break;
		}
		return false;
	}

	protected override void OnClosed(EventArgs e)
	{
		this.RemoveFilter();
		base.OnClosed (e);
	}

	protected override void OnLoad(EventArgs e)
	{
		this.AddFilter();
		base.OnLoad (e);
	}

	protected override void OnVisibleChanged(EventArgs e)
	{
		if ( this.Visible )
			this.AddFilter();
		else if ( this.filterAdded && this.IsHandleCreated )
			this.BeginInvoke ( new MethodInvoker( RemoveFilter ) );

		base.OnVisibleChanged (e);
	}

	protected override void OnHandleDestroyed(EventArgs e)
	{
		this.RemoveFilter();
		
		base.OnHandleDestroyed (e);
	}

	/// <summary>
	/// Override for OnHandleCreated
	/// </summary>
	/// <param name="e">EventArgs</param>
	protected override void OnHandleCreated(EventArgs e)
	{
		base.OnHandleCreated (e);

		this.AddFilter();
	}


	// virtual property so that a derived class can 
	// prevent the clearing of the Form border
	/// <summary>
	/// Indicates whether the call is running in fulltrust
	/// </summary>
	protected virtual bool IsFullTrust
	{
		get {return false;}
	}

	protected internal virtual bool DisplayShadow
	{
		get { return false; }
		set {}
	}

	/// <summary>
	/// Returns the creation parameters of the tooltip form.
	/// </summary>
	protected override CreateParams CreateParams
	{
		get
		{
			CreateParams cp = base.CreateParams;

			// The popup style makes the tooltip a popup window, as the dropdown form is: under
			// Mono's X11 driver a popup without a caption is created override-redirect, so no
			// window manager frames it as a top-level window.
			cp.Style |= unchecked( (int)NativeWindowMethods.WindowStyle.WS_POPUP );

			return cp;
		}
	}

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
    }

    protected override void CreateHandle()
    {
        base.CreateHandle();

		if (!this.RecreatingHandle)
		{
			// Setting the region can cause a security exception, so it is
			// wrapped in a try-catch block.
			//
			try
			{

				// Either the Balloon or Office2007, or Vista tooltips need non-rect regions.
				//
				if (toolTip.IsBalloon || toolTip.IsOffice2007 || toolTip.IsWindowsVista)
				{
					this.Region = toolTip.ToolTipMetrics.GetToolTipRegion();
				}
				else
					this.Region = null;
			}
			catch (System.Security.SecurityException)
			{
			}

			Opacity = toolTip.Opacity;
		}
	}
}
}
#endif
#pragma warning restore 1591
