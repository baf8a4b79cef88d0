using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace Infragistics.Win.LayeredForm
{
	/// <summary>
	/// Borderless form that is shown without activation and draws its own content.
	/// </summary>
	public class LayeredWindowForm: Form
	{
		/// <summary>
		/// Null until first queried; the OS feature check then runs only once per process.
		/// </summary>
		private static bool? cachedIsLayeredWindowSupported = null;

		private Bitmap cachedBackground = null;
		private Bitmap cachedCompositeImage = null;
		private IntPtr hbitmap = IntPtr.Zero;

		/// <summary>
		/// Initializes a new instance of the <see cref="LayeredWindowForm"/> class.
		/// </summary>
		public LayeredWindowForm()
		{
			// prevent the form from accepting keyboard focus
			this.SetStyle( ControlStyles.Selectable, false );

			// Double buffering is off; the layered subclass pushes its content through
			// UpdateLayeredWindow rather than through WM_PAINT.
			this.SetStyle( ControlStyles.OptimizedDoubleBuffer, false );

			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );

			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

			// our layered windows are not DPI aware. to verify that we use the same coordinates
			// as the form we should turn off autoscaling
			//
			this.AutoScaleMode = AutoScaleMode.None;

			this.Visible = false;

			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ControlBox = false;
			this.Text = null;
			this.FormBorderStyle = FormBorderStyle.None;
			this.StartPosition = FormStartPosition.Manual;
			this.ShowInTaskbar = false;

			this.BackColor = Color.Transparent;

			// we don't have to force the size if we're in fulltrust which is where we'll use the UpdateLayeredWindow call
			// to support per-pixel transparency.
			// 
			if ( !this.IsFullTrust )
				this.MinimumSize = new Size( 1, 1 );
		}

		/// <summary>
		/// Releases the cached images.
		/// </summary>
		/// <param name="disposing"></param>		
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				this.DisposeCachedBackground( );

				if ( null != this.cachedCompositeImage )
				{
					this.cachedCompositeImage.Dispose( );
					this.cachedCompositeImage = null;
				}
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Paints the form by calling <see cref="Draw"/>.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint( PaintEventArgs e )
		{
			this.Draw( e.Graphics );
		}

		/// <summary>
		/// Does nothing so that the background is not painted.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaintBackground( PaintEventArgs e )
		{
			// do nothing so we don't paint the back color or any other background
			// paint processing...we simply want to keep the layered
			// window content
		}

		#region CanActivate

		/// <summary>
		/// Indicates whether the form may be activated.
		/// </summary>
		public virtual bool CanActivate
		{
			get { return true; }
		}
		#endregion //CanActivate

		#region IsFullTrust

		/// <summary>
		/// Indicates whether the form runs with full trust.
		/// </summary>
		protected virtual bool IsFullTrust
		{
			get { return false; }
		}

		#endregion //IsFullTrust

		#region ShowNoActivate

		/// <summary>
		/// Shows the form without activating it.
		/// </summary>
		public void ShowNoActivate()
		{
			// Taken from the owner so the popup is not placed below a topmost owner.
			bool isTopMostForm = DropDownManager.IsTopMost( Utilities.GetOwner( this ) );

			try
			{
				this.ShowNoActivateHelper( isTopMostForm );
			}
			catch ( System.Exception )
			{
			}
		}
		#endregion //ShowNoActivate

		#region ShowNoActivateHelper

		private void ShowNoActivateHelper( bool topmost )
		{
			const int SW_SHOWNA = 8;

			// IntPtr.Zero is HWND_TOP, which puts the window at the top of the non-topmost
			// z-order.
			IntPtr hWndInsertAfter = topmost
				? NativeWindowMethods.HWND_TOPMOST
				: IntPtr.Zero;

			// Set the position of the window in the z-order
			// and specify it should not be activated.
			//
			// NOTE: this needs to be done BEFORE you call
			// ShowWindow( ) since ShowWindow( ) will not 
			// automatically apply the TOPMOST settings if
			// the window was not previously visible.
			//
			NativeWindowMethods.SetWindowPos(
				this.Handle,
				hWndInsertAfter,
				this.Location.X,
				this.Location.Y,
				0,
				0,
				NativeWindowMethods.SWP_NOSIZE
				| NativeWindowMethods.SWP_NOACTIVATE
				);

			// Bring the window to visibility without activating it.
			NativeWindowMethods.ShowWindow(
				this.Handle,
				( short )SW_SHOWNA
				);
		}

		#endregion //ShowNoActivateHelper

		#region DisposeCachedBackground

		private void DisposeCachedBackground( )
		{
			if ( null != this.cachedBackground )
			{
				this.cachedBackground.Dispose( );
				this.cachedBackground = null;

				if ( this.hbitmap != IntPtr.Zero )
				{
					try
					{
						// we need to assert that we have unmanaged code permissions
						//                    
						SecurityPermission sec = new SecurityPermission( System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode );
						// The assert lets the native DeleteObject call succeed in partial trust;
						// any failure is swallowed and leaves the handle set.
						sec.Assert( );

						this.DisposeNativeBitmap( );
					}
					catch
					{
					}
				}
			}
		}

		#endregion //DisposeCachedBackground

		#region DisposeNativeBitmap

		private void DisposeNativeBitmap( )
		{
			if ( this.hbitmap != IntPtr.Zero )
			{
				NativeWindowMethods.DeleteObject( this.hbitmap );
				this.hbitmap = IntPtr.Zero;
			}
		}

		#endregion //DisposeNativeBitmap

		#region CachedIsLayeredWindowSupported

		/// <summary>
		/// Indicates whether the operating system supports layered windows.
		/// </summary>
		protected static bool IsLayeredWindowSupported
		{
			get
			{
				if ( false == LayeredWindowForm.cachedIsLayeredWindowSupported.HasValue )
				{
					LayeredWindowForm.cachedIsLayeredWindowSupported =
						OSFeature.Feature.IsPresent( OSFeature.LayeredWindows );
				}

				return LayeredWindowForm.cachedIsLayeredWindowSupported.Value;
			}
		}

		#endregion //CachedIsLayeredWindowSupported

		/// <summary>
		/// Override to draw an image on the layered window.
		/// </summary>
		public virtual void Draw( Graphics g )
		{
			Rectangle clientRect = this.ClientRectangle;

			// clear the whole thing with a semi-transparent color
			//
			g.Clear( Color.FromArgb( 128, Color.White ) );

			// Width and height are reduced by 1 because DrawRectangle's outline extends one pixel
			// past the given size.
			g.DrawRectangle( System.Drawing.Pens.Black, new Rectangle( 0, 0, clientRect.Width - 1, clientRect.Height - 1 ) );

			clientRect.Inflate( -2, -2 );

			System.Drawing.StringFormat sf = (System.Drawing.StringFormat)System.Drawing.StringFormat.GenericDefault.Clone();

			sf.Alignment = System.Drawing.StringAlignment.Center;
			sf.LineAlignment = System.Drawing.StringAlignment.Center;

			g.DrawString( "Override the 'Draw' method to draw something here.", this.Font, Brushes.Black, clientRect, sf );
		}
	}

	/// <summary>
	/// Layered form that renders its content with per-pixel alpha through UpdateLayeredWindow.
	/// </summary>
	public class LayeredWindowFormWithUIPermissions : LayeredWindowForm
	{
		private const int WM_NCHITTEST = 0x0084;
		/// <summary>
		/// Returning HTTRANSPARENT on hit-tests passes mouse input through to the windows
		/// underneath.
		/// </summary>
		private const int HTTRANSPARENT = -1;

		/// <summary>
		/// Processes the window messages.
		/// </summary>
		protected override void WndProc( ref Message message )
		{
			switch ( message.Msg )
			{
				case NativeWindowMethods.WM_MOUSEACTIVATE:
					if ( !this.CanActivate )
					{
						// prevent us from activating
						//
						message.Result = ( System.IntPtr )NativeWindowMethods.MA_NOACTIVATE;
					}
					// Returns without calling base, so the default activation handling never runs
					// for this message.
					return;
				case NativeWindowMethods.WM_GETMINMAXINFO:
					base.WndProc( ref message );

					// allow the window to be sized down to a single pixel
					NativeWindowMethods.MINMAXINFO minMaxInfo = (NativeWindowMethods.MINMAXINFO)Marshal.PtrToStructure( message.LParam, typeof( NativeWindowMethods.MINMAXINFO ) );
					minMaxInfo.ptMinTrackSize = new NativeWindowMethods.POINT( 1, 1 );
					// The base handler fills the struct first; only the minimum track size is then
					// overridden and written back.
					Marshal.StructureToPtr( minMaxInfo, message.LParam, true );
					message.Result = IntPtr.Zero;
					break;
				case WM_NCHITTEST:
					message.Result = ( System.IntPtr )HTTRANSPARENT;
					return;
			}

			base.WndProc( ref message );
		}

		/// <summary>
		/// Indicates whether the form runs with full trust.
		/// </summary>
		protected override bool IsFullTrust
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Adds the layered window style when supported.
		/// </summary>
		protected override System.Windows.Forms.CreateParams CreateParams
		{
			get
			{
				System.Windows.Forms.CreateParams cp = base.CreateParams;

				if ( LayeredWindowForm.IsLayeredWindowSupported )
				{
					// Layered window
					cp.ExStyle |= NativeWindowMethods.WS_EX_LAYERED;
				}

				return cp;
			}
		}

		#region CreateHandle
		/// <summary>
		/// Creates the handle and initializes the layered window.
		/// </summary>
		protected override void CreateHandle()
		{
			// get the size before the base call so that it is not lost
			Size currentSize = this.Size;
			// Creating the handle can reset Size, so the saved size is put back before the layered
			// content is built at that size.
			base.CreateHandle();
			this.Size = currentSize;

			// Do this after the handle is created.
			this.InitializeLayeredWindowSafe();
		}
		#endregion //CreateHandle

		#region OnPaint

		/// <summary>
		/// Updates the layered window instead of painting.
		/// </summary>
		sealed protected override void OnPaint( PaintEventArgs e )
		{
			this.InitializeLayeredWindowSafe();
		}
		#endregion //OnPaint

		#region OnSizeChanged
		/// <summary>
		/// Updates the layered window when the size changes.
		/// </summary>
		protected override void OnSizeChanged( EventArgs e )
		{
			// Skipped while the handle is being recreated; CreateHandle rebuilds the content once
			// the new handle exists.
			if ( !this.RecreatingHandle )
			{
				this.InitializeLayeredWindowSafe();
			}

			base.OnSizeChanged( e );
		}
		#endregion //OnSizeChanged

		#region InitializeLayeredWindowSafe

		/// <summary>
		/// Updates the layered window, ignoring security exceptions.
		/// </summary>
		internal void InitializeLayeredWindowSafe()
		{
			if ( !this.IsHandleCreated )
				return;

			if ( LayeredWindowForm.IsLayeredWindowSupported )
			{
				try
				{
					// we need to assert that we have unmanaged code permissions
					//                    
					SecurityPermission sec = new
					SecurityPermission( System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode );

					if ( Utilities.CanAssert )
					{
						sec.Assert();
					}

					this.InitializeLayeredWindow();
				}
				catch ( System.Security.SecurityException )
				{
				}
			}
		}

		#region InitializeLayeredWindow
		/// <summary>
		/// Renders Draw into a 32bpp ARGB bitmap and pushes it to the window with per-pixel alpha.
		/// Every GDI object is released in the finally block, whether or not the update succeeds.
		/// </summary>
		private void InitializeLayeredWindow()
		{
			Bitmap bitmap = null;

			IntPtr hdcScreen = IntPtr.Zero;
			IntPtr hdcSource = IntPtr.Zero;
			IntPtr hbitmapScreen = IntPtr.Zero;
			IntPtr hbitmapPreviousScreen = IntPtr.Zero;
			Point destLocation = this.Location;
			Size destSize = this.Size;

			try
			{
				bitmap = new Bitmap( destSize.Width, destSize.Height, PixelFormat.Format32bppArgb );

				// draw the bitmap
				using ( Graphics graphics = Graphics.FromImage( bitmap ) )
				{
					this.Draw( graphics );
				}
				NativeWindowMethods.SIZE size = NativeWindowMethods.SIZE.FromSize( destSize );
				NativeWindowMethods.POINT pointDestination = NativeWindowMethods.POINT.FromPoint( destLocation );
				NativeWindowMethods.POINT pointSource = new NativeWindowMethods.POINT( 0, 0 );
				IntPtr hwnd = this.Handle;

				// per-pixel alpha properties
				NativeWindowMethods.BLENDFUNCTION blend = new NativeWindowMethods.BLENDFUNCTION();
				blend.BlendOp = NativeWindowMethods.AC_SRC_OVER;
				blend.BlendFlags = 0;
				// A constant alpha of 255 leaves the bitmap's own per-pixel alpha as the only
				// source of transparency.
				blend.SourceConstantAlpha = 255;
				blend.AlphaFormat = NativeWindowMethods.AC_SRC_ALPHA;

				// Get the screen context
				hdcScreen = NativeWindowMethods.GetDC( IntPtr.Zero );

				hbitmapScreen = bitmap.GetHbitmap( Color.FromArgb( 0 ) );

				// and the global window context
				hdcSource = NativeWindowMethods.CreateCompatibleDC( hdcScreen );

				// select it into the source window context
				hbitmapPreviousScreen = NativeWindowMethods.SelectObject( hdcSource, hbitmapScreen );

				const int ULW_ALPHA = 0x00000002;

				// Update the window with the bitmap
				NativeWindowMethods.UpdateLayeredWindow( 
					hwnd, hdcScreen, ref pointDestination, ref size, 
					hdcSource, ref pointSource, 
					0,
					ref blend, ULW_ALPHA );
			}
			finally
			{
				// clean up
				if ( hdcSource != IntPtr.Zero )
				{
					// The previous bitmap must be selected back into the DC before it is deleted,
					// or the bitmap handle would still be in use when it is freed.
					NativeWindowMethods.SelectObject( hdcSource, hbitmapPreviousScreen );
					NativeWindowMethods.DeleteDC( hdcSource );
				}

				if ( hbitmapScreen != IntPtr.Zero )
					NativeWindowMethods.DeleteObject( hbitmapScreen );

				if ( hdcScreen != IntPtr.Zero )
					NativeWindowMethods.ReleaseDC( IntPtr.Zero, hdcScreen );

				if ( null != bitmap )
					bitmap.Dispose();
			}
		}

		#endregion //InitializeLayeredWindow

		#endregion //InitializeLayeredWindowSafe
	}
}
