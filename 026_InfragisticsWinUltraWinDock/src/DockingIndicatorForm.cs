/*
 * Draws the docking indicator as a layered window with per-pixel alpha when layered windows are
 * available. CreateParams adds the layered extended style, and CreateHandle and the base form's
 * mouse-move handling call UpdateTransparency. That method renders the form into a 24-bit bitmap
 * and has the indicator definition paint an alpha map. It merges the two into a 32-bit ARGB bitmap
 * and pushes it to the window with UpdateLayeredWindow. The window procedure enforces a 16 by 16
 * minimum track size and reports hit-tests as transparent, so mouse input passes to the windows
 * beneath.
 */
using System;

using System.Drawing;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraWinDock
{
	internal class DockingIndicatorForm : DockingIndicatorFormUntrusted
	{
		internal DockingIndicatorForm( DockingIndicatorManager manager, DockingIndicatorPosition position, DockingIndicatorFormUntrusted centerIndicatorForm ) : base( manager, position, centerIndicatorForm )
		{
		}

		// ---------------------------------------------------------------------------------
		protected override void CreateHandle( )
		{
			// Once the handle exists, the layered content is pushed at once when the definition
			// supports transparency.
			base.CreateHandle( );

			if ( this.IndicatorDefinition.SupportsTransparency )
				this.UpdateTransparency( );
		}

		// ---------------------------------------------------------------------------------
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams ret = base.CreateParams;
				// WS_EX_LAYERED is added only when the definition supports transparency and the
				// system supports layered windows, the same conditions UpdateTransparency relies
				// on.
				if ( null != this.IndicatorDefinition 
					&& this.IndicatorDefinition.SupportsTransparency 
					&& LayeredWindowsSupported )
					ret.ExStyle |= NativeWindowMethods.WS_EX_LAYERED;

				return ret;
			}
		}

		// ---------------------------------------------------------------------------------
		protected override void UpdateTransparency( )
		{
			if ( false == LayeredWindowsSupported )
				return;

			// Native handles start at zero so the finally block releases only those actually
			// obtained.
			Bitmap alphaImage = null;
			IntPtr desktopDC = IntPtr.Zero;
			IntPtr hBitmap = IntPtr.Zero;
			IntPtr memDC = IntPtr.Zero;
			IntPtr hOldBitmap = IntPtr.Zero;

			Point location = this.Location;
			Size size = this.Size;

			try
			{
				// The 24-bit bitmap receives the form's painted colors and the 32-bit one the
				// definition's alpha map. Both are disposed before the native calls, leaving only
				// the merged alphaImage.
				using ( Bitmap image = new Bitmap( size.Width, size.Height, PixelFormat.Format24bppRgb ) )
				using ( Bitmap drawingImage = new Bitmap( size.Width, size.Height, PixelFormat.Format32bppArgb ) )
				{
					Infragistics.Win.Utilities.DrawControlToBitmap( this, image, new Rectangle( Point.Empty, image.Size ) );

					using ( Graphics graphics = Graphics.FromImage( drawingImage ) )
						this.IndicatorDefinition.DrawAlphaMap( this, graphics );

					alphaImage = CombineImageWithAlphaMap( image, drawingImage );
				}

				// The layered window is placed at the form's current Location and Size, copying
				// from the origin of the memory DC.
				NativeWindowMethods.SIZE psize = NativeWindowMethods.SIZE.FromSize( size );
				NativeWindowMethods.POINT pos = NativeWindowMethods.POINT.FromPoint( location );
				NativeWindowMethods.POINT src = new NativeWindowMethods.POINT( 0, 0 );
				IntPtr windowHandle = this.Handle;
				NativeWindowMethods.BLENDFUNCTION blend = new NativeWindowMethods.BLENDFUNCTION( );
				blend.BlendOp = NativeWindowMethods.AC_SRC_OVER;
				blend.BlendFlags = 0;
				blend.SourceConstantAlpha = 0xFF; // Do not preform uniform alpha blending. We have per-pixel alpha.
				blend.AlphaFormat = NativeWindowMethods.AC_SRC_ALPHA;

				// The merged bitmap is selected into a memory DC compatible with the screen DC,
				// which UpdateLayeredWindow reads with ULW_ALPHA.
				desktopDC = NativeWindowMethods.GetDC( IntPtr.Zero );
				hBitmap = alphaImage.GetHbitmap( Color.FromArgb( 0 ) );
				memDC = NativeWindowMethods.CreateCompatibleDC( desktopDC );
				hOldBitmap = NativeWindowMethods.SelectObject( memDC, hBitmap );

				NativeWindowMethods.UpdateLayeredWindow( windowHandle, desktopDC, ref pos, ref psize, memDC, ref src, 0,
					ref blend, NativeWindowMethods.ULW_ALPHA ); 
			}
			finally
			{
				// Cleanup runs in reverse order of acquisition. The old bitmap is reselected
				// before the DC is deleted, so hBitmap is no longer selected when DeleteObject
				// releases it.
				if ( memDC != IntPtr.Zero )
				{
					// Delete the selected bitmap.
					NativeWindowMethods.SelectObject( memDC, hOldBitmap );

					NativeWindowMethods.DeleteDC( memDC );
				}
				if ( hBitmap != IntPtr.Zero )
				{
					NativeWindowMethods.DeleteObject( hBitmap );
				}
				if ( desktopDC != IntPtr.Zero )
				{
					NativeWindowMethods.ReleaseDC( IntPtr.Zero, desktopDC );
				}

				if ( null != alphaImage )
					alphaImage.Dispose( );
			}
		}

		// ---------------------------------------------------------------------------------
		internal override bool IsFullyTrusted
		{
			// Reporting full trust keeps the base constructor from fixing MinimumSize to the
			// indicator size.
			get
			{
				return true;
			}
		}
		
		// ---------------------------------------------------------------------------------
		protected override void WndProc( ref Message m )
		{
			switch ( m.Msg )
			{
				// Default processing fills the structure first; only the minimum track size is
				// then replaced and written back to the caller's memory.
				case NativeWindowMethods.WM_GETMINMAXINFO:
				{
					base.WndProc( ref m );

					NativeWindowMethods.MINMAXINFO mmi = ( NativeWindowMethods.MINMAXINFO )Marshal.PtrToStructure(m.LParam, typeof(NativeWindowMethods.MINMAXINFO));
					// Without the below minimum, the indicators might seem very visually blurred out especially if 
					// some of the indicators are popped beyond the boundaries of the screen.
					// 
					Size min = new Size( 16, 16 );
					mmi.ptMinTrackSize = new NativeWindowMethods.POINT(min.Width,min.Height);
					Marshal.StructureToPtr( mmi, m.LParam, true );
					m.Result = IntPtr.Zero;
					return;
				}
				// HTTRANSPARENT makes the indicator ignore hit-testing, so mouse messages go to
				// the window beneath it during a drag.
				case NativeWindowMethods.WM_NCHITTEST:
					m.Result = new IntPtr( NativeWindowMethods.HTTRANSPARENT );
					return;
			}
			
			base.WndProc (ref m);
		}

		// ---------------------------------------------------------------------------------
		private static Bitmap CombineImageWithAlphaMap( Bitmap image, Bitmap alphaMap )
		{
			// Builds a 32-bit ARGB image that takes its color bytes from image and its alpha byte
			// from alphaMap.
			Bitmap result = new Bitmap( image.Width, image.Height, PixelFormat.Format32bppArgb );

			try
			{
				BitmapData baseData = image.LockBits( new Rectangle( Point.Empty, image.Size ),
					ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb );

				BitmapData alphaData = alphaMap.LockBits( new Rectangle( Point.Empty, alphaMap.Size ),
					ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb );

				byte[] baseBytes = new byte[ baseData.Height * baseData.Stride ];
				byte[] alphaBytes = new byte[ alphaData.Height * alphaData.Stride ];

				Marshal.Copy( baseData.Scan0, baseBytes, 0, baseBytes.Length );
				Marshal.Copy( alphaData.Scan0, alphaBytes, 0, alphaBytes.Length );

				for ( int y = 0; y < baseData.Height; y++ )
				{
					int baseOffset = y * baseData.Stride;
					int transOffset = y * alphaData.Stride;

					int x = 0;
					int ix = 0;
					// The alpha map buffer is reused. Each 3-byte pixel of the base row overwrites
					// the first three bytes of the matching 4-byte pixel, so only the map's alpha
					// byte survives. For example, pixel 2 reads base bytes 6 to 8 and writes map
					// bytes 8 to 10, keeping byte 11 as alpha.
					while ( x < alphaData.Stride )
					{
						Buffer.BlockCopy( baseBytes, baseOffset + ix, alphaBytes, transOffset + x, 3 );

						x += 4;
						ix += 3;
					}
				}

				// alphaMap and result have the same size and format, so the merged bytes, row
				// padding included, are copied in one block.
				BitmapData resultData = result.LockBits( new Rectangle( Point.Empty, alphaMap.Size ),
					ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb );

				Marshal.Copy( alphaBytes, 0, resultData.Scan0, alphaBytes.Length );

				result.UnlockBits( resultData );
			}
			catch ( SecurityException )
			{
				// Access to the image pixel data may not be allowed in partially trusted 
				// environments. So if we catch a SecurityException we call GetPixel 
				// / SetPixel.
				//
				for ( int x = 0; x < image.Width; x++ )
					for ( int y = 0; y < image.Height; y++ )
					{
						// The per-pixel path applies the same rule: alpha from the map, color from
						// the image.
						Color alpha = alphaMap.GetPixel( x, y );
						Color image1 = image.GetPixel( x, y );
						result.SetPixel( x, y, Color.FromArgb( alpha.A, image1 ) );
					}
			}
			return result;
		}

		#region LayeredWindowsSupported

		// ---------------------------------------------------------------------------------
		static internal bool LayeredWindowsSupported
		{
			get
			{
				return OSFeature.Feature.IsPresent( OSFeature.LayeredWindows );
			}
		}
		// ---------------------------------------------------------------------------------

		#endregion // LayeredWindowsSupported

		
	}
}
