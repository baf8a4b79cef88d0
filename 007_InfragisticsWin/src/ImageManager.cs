using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Security.Permissions;
using System.Security;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using Infragistics.Shared;



namespace Infragistics.Win
{
	/// <summary>
	/// The ImageManager class provides access to set of methods 
	/// that provide global functionality to the application for the Infragistics assemblies.
	/// </summary>
	public class ImageManager
	{
		#region Constructor
		/// <summary>
		/// The class only exposes static members and cannot be instantiated.
		/// </summary>		
		private ImageManager()
		{
		}
		#endregion //Constructor

		#region CreateAdjustedBitmap

		/// <summary>
		/// Converts the specified bitmap to the specified hue and saturation.
		/// </summary>
		/// <param name="image">Original image.</param>
		/// <param name="hue">Hue of the bitmap.</param>
		/// <param name="saturation">Set the saturation for the bitmap.</param>
		/// <returns>A new image containing the adjusted bitmap.</returns>
		public static Bitmap CreateAdjustedBitmap( Image image, float hue, float saturation )
		{
			if ( image == null )
				throw new ArgumentNullException( "image", SR.GetString("LE_ArgumentNullException_188") );

			// Hue is in degrees 0 to 360, saturation a fraction 0 to 1.
			if ( hue < 0 || hue > 360 )
				throw new ArgumentOutOfRangeException( "hue", hue, SR.GetString("LE_ArgumentOutOfRangeException_184") );

			if ( saturation < 0 || saturation > 1 )
				throw new ArgumentOutOfRangeException( "saturation", saturation, SR.GetString("LE_ArgumentOutOfRangeException_185") );

			// The source is first copied onto a new bitmap so the caller's image is never
			// modified; the copy is in the default 32bpp ARGB format, which allows the fast path
			// below.
			Bitmap working = new Bitmap( image.Width, image.Height );
			using ( Graphics g = Graphics.FromImage( working ) )
			{
				g.Clear( Color.Transparent );

				Rectangle rect = new Rectangle( 0, 0, image.Width, image.Height );
				g.DrawImage( image, rect, 0, 0, rect.Width, rect.Height, GraphicsUnit.Pixel );
			}

			AdjustBitmap( working, hue, saturation );

			return working;
		}

		#endregion //CreateAdjustedBitmap

		#region CreateBitmapRegion

		/// <summary>
		/// Creates <see cref="Region"/> from an image.
		/// </summary>
		/// <param name="bitmap"><see cref="Bitmap"/> to use.</param>
		/// <param name="transparentColor"><see cref="Color"/> to use when calculating the region. All other colors will be included except those that are transparent.</param>
		public static Region CreateBitmapRegion( Bitmap bitmap, Color transparentColor )
		{
			if ( bitmap == null )
				throw new ArgumentNullException( "bitmap", "A valid 'Bitmap' instance must be specified." );

			PixelFormat pixelFormat = bitmap.PixelFormat;

			// Only these formats have the 3 or 4 bytes per pixel in blue, green, red, alpha order
			// that the byte-level readers assume.
			if ( pixelFormat == PixelFormat.Format24bppRgb ||
				pixelFormat == PixelFormat.Format32bppRgb ||
				pixelFormat == PixelFormat.Format32bppArgb
				)
			{
				try
				{
					// The fast path copies raw pixel memory; without the unmanaged code permission
					// a SecurityException falls through to the per-pixel path.
					SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
					if (Utilities.CanAssert)
						perm.Assert();

					return CreateBitmapRegionInterop( bitmap, transparentColor );
				}
				catch( SecurityException )
				{
					// DO NOT REMOVE! We will try using the slow way if the
					// bitmap data approach fails because we don't have unmanaged code permission.
					//
					return CreateBitmapRegionSimple( bitmap, transparentColor );
				}
			}

			return CreateBitmapRegionSimple( bitmap, transparentColor );
		}

		#endregion //CreateBitmapRegion

		#region AdjustBitmap

		/// <summary>
		/// Inserts the custom color into the original bitmap.
		/// </summary>
		/// <param name="bitmap">The bitmap to modify.</param>
		/// <param name="hue">The hue to set for the bitmap given its saturation.</param>
		/// <param name="saturation">The saturation of the image.</param>
		private static void AdjustBitmap( Bitmap bitmap, float hue, float saturation )
		{
			PixelFormat pixelFormat = bitmap.PixelFormat;

			if ( pixelFormat == PixelFormat.Format24bppRgb ||
				pixelFormat == PixelFormat.Format32bppRgb ||
				pixelFormat == PixelFormat.Format32bppArgb
				)
			{
				try
				{
					SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
                    if (Utilities.CanAssert)
					    perm.Assert();

					AdjustBitmapInterop( bitmap, hue, saturation );
				}
				catch( SecurityException )
				{
					// DO NOT REMOVE! We will try using the slow way if the
					// bitmap data approach fails because we don't have unmanaged code permission.
					//
					AdjustBitmapSimple( bitmap, hue, saturation );
				}
			}
			else
				AdjustBitmapSimple( bitmap, hue, saturation );
		}

		// This method does not require the unmanaged code permission since it 
		// will not be used if the bitmap is not a supported one.
		//
		private static void AdjustBitmapInterop( Bitmap bitmap, float hue, float sat )
		{
			int height = bitmap.Height;
			int width = bitmap.Width;

			using ( InteropBitmapData bmpData = new InteropBitmapData( bitmap, ImageLockMode.ReadWrite, bitmap.PixelFormat ) )
			{
				int rowWidth = bmpData.ImageRowWidth;
				int pixelSize = bmpData.PixelSize;

				byte[] buffer = new byte[ height * rowWidth ];

				IntPtr baseAddress = bmpData.BaseImageAddress;
				Marshal.Copy( baseAddress, buffer, 0, rowWidth * height );

				for ( int row = 0; row < height; row ++ )
				{
					int offset = row * rowWidth;

					for ( int c = 0; c < width; c ++ )
					{
						// Pixel bytes are stored blue, green, red, so the red channel sits at
						// offset 2.
						Color orig = Color.FromArgb( 
							buffer[ offset + 2 ],				// Red 
							buffer[ offset + 1 ],				// Green
							buffer[ offset ] );					// Blue
                        
						// Only the brightness of the original survives; hue and saturation are
						// replaced, so every pixel becomes a shade of the one color.
						Color adjusted = XPItemColor.ColorFromHLS( hue, orig.GetBrightness(), sat );

						// The alpha byte is left untouched, preserving transparency.
						buffer[ offset + 2 ] = adjusted.R; 
						buffer[ offset + 1 ] = adjusted.G;
						buffer[ offset ] = adjusted.B;

						offset += pixelSize;
					}
				}

				Marshal.Copy( buffer, 0, baseAddress, buffer.Length );
			}
		}

		private static void AdjustBitmapSimple( Bitmap bitmap, float hue, float sat )
		{
			int height = bitmap.Height;
			int width = bitmap.Width;

			for ( int row = 0; row < height; row ++ )
			{
				for ( int c = 0; c < width; c ++ )
				{
					Color orig = bitmap.GetPixel( c, row );
					Color adjusted = XPItemColor.ColorFromHLS( hue, orig.GetBrightness(), sat );

					// Keeps the original alpha, and the write is skipped when the pixel already
					// matches to avoid a slow SetPixel.
					adjusted = Color.FromArgb( orig.A, adjusted );

					if ( adjusted != orig )
						bitmap.SetPixel( c, row, adjusted );
				}
			}

		}

		#endregion //AdjustBitmap

		#region CreateBitmapRegion

		// This method does not require the unmanaged code permission since it 
		// will not be used if the bitmap is not a supported one.
		//
		private static Region CreateBitmapRegionInterop( Bitmap bitmap, Color transparentColor )
		{
			// An empty transparent color means only alpha decides transparency.
			bool includeAll = transparentColor.IsEmpty;

			int height = bitmap.Height;
			int width = bitmap.Width;

			Rectangle r = Rectangle.Empty;
			Color tc = Color.FromArgb( transparentColor.R, transparentColor.G, transparentColor.B );
			bool includePixel = true;
			Region rgn = new Region();

			rgn.MakeEmpty();

			r.Height = 1;

			using ( InteropBitmapData bmpData = new InteropBitmapData( bitmap ) )
			{
				int rowWidth = bmpData.ImageRowWidth;
				int pixelSize = bmpData.PixelSize;
				bool useAlpha = pixelSize == 4;

				byte[] buffer = new byte[ height * rowWidth ];

				IntPtr baseAddress = bmpData.BaseImageAddress;
				Marshal.Copy( baseAddress, buffer, 0, rowWidth * height );

				for ( int row = 0; row < height; row ++ )
				{
					includePixel = true;
					int offset = row * rowWidth;

					for ( int c = 0; c < width; c ++ )
					{
						// The transparent color is compared on RGB only; its own alpha is ignored.
						bool isTransparentPixel = includeAll == false && tc.R == buffer[ offset + 2 ] && tc.G == buffer[ offset + 1 ] && tc.B == buffer[ offset ];

						// In 4-byte formats a fully transparent alpha also excludes a pixel, even
						// when the colors differ.
						if ( isTransparentPixel == false && useAlpha == true )
							isTransparentPixel = buffer[ offset + 3 ] == 0;

						offset += pixelSize;

						// Each run of opaque pixels in a row becomes one 1-pixel-high rectangle:
						// it starts when the state turns opaque and is closed by the first
						// transparent pixel.
						if ( isTransparentPixel != includePixel )
						{
							if ( isTransparentPixel == false )
							{
								r.X = c;
								r.Y = row;
							}
							else
							{
								r.Width = c - r.X;
								rgn.Union( r );
							}

							includePixel = isTransparentPixel;
						}
					}

					// A run still open at the end of a row extends to the right edge.
					if ( includePixel == false )
					{
						r.Width = width - r.X;
						rgn.Union( r );
					}
				}

				if ( includePixel && r.Width > 0 )
					rgn.Union( r );

				return rgn;
			}
		}

		/// <summary>
		/// Same run-building as the fast path, using GetPixel so it works for any pixel format.
		/// </summary>
		private static Region CreateBitmapRegionSimple( Bitmap bitmap, Color transparentColor )
		{
			int height = bitmap.Height;
			int width = bitmap.Width;

			Rectangle r = Rectangle.Empty;
			Color tc = Color.FromArgb( transparentColor.R, transparentColor.G, transparentColor.B );
			bool includePixel = true;
			Region rgn = new Region();

			rgn.MakeEmpty();

			r.Height = 1;

			for ( int row = 0; row < height; row ++ )
			{
				for ( int c = 0; c < width; c ++ )
				{
					Color orig = bitmap.GetPixel( c, row );

					bool isTransparentPixel = transparentColor.IsEmpty == false && orig.R == tc.R && orig.G == tc.G && orig.B == tc.B;

					if ( isTransparentPixel == false && orig.A == 0 )
						isTransparentPixel = true;

					if ( isTransparentPixel != includePixel )
					{
						if ( isTransparentPixel == false )
						{
							r.X = c;
							r.Y = row;
						}
						else
						{
							r.Width = c - r.X;
							rgn.Union( r );
						}

						includePixel = isTransparentPixel;
					}
				}

				if ( includePixel == false )
				{
					r.Width = width - r.X;
					rgn.Union( r );
				}

				// reset for the next line
				includePixel = true;
			}

			if ( r.Width > 0 )
				rgn.Union( r );

			return rgn;
		}
		#endregion //CreateBitmapRegion

		#region InteropBitmapData Class

		/// <summary>
		/// Wrapper class to get the base address, row width and pixel size of the
		/// bitmap object.
		/// </summary>
		private class InteropBitmapData : IDisposable
		{
			private Bitmap bitmap;
			private BitmapData bitmapData;

			private int rowWidth;
			private int pixelSize;

			/// <summary>
			/// Initializes a new <see cref="InteropBitmapData"/>
			/// </summary>
			/// <param name="bitmap"></param>
			internal InteropBitmapData( Bitmap bitmap ) : this(bitmap, ImageLockMode.ReadOnly, bitmap.PixelFormat)
			{
			}

			/// <summary>
			/// Initializes a new <see cref="InteropBitmapData"/>
			/// </summary>
			/// <param name="bitmap"></param>
			/// <param name="lockMode"></param>
			/// <param name="pixelFormat"></param>
			internal InteropBitmapData( Bitmap bitmap, ImageLockMode lockMode, PixelFormat pixelFormat )
			{
				this.bitmap = bitmap;

				GraphicsUnit pixel = GraphicsUnit.Pixel;
				// Locks the whole bitmap in pixel units; Ceiling avoids a fractional rect.
				Rectangle r = Rectangle.Ceiling( bitmap.GetBounds( ref pixel ) );

				bitmapData = this.bitmap.LockBits( r, lockMode, pixelFormat );

				baseAddress = bitmapData.Scan0;
				// The stride may exceed width times pixel size because rows are padded, so rows
				// are addressed by stride.
				this.rowWidth = bitmapData.Stride;
				// Bits per pixel divided by eight, e.g. 24bpp gives 3 bytes and 32bpp gives 4.
				this.pixelSize = Image.GetPixelFormatSize( pixelFormat ) / 8;
			}

			IntPtr baseAddress = System.IntPtr.Zero;

			internal IntPtr BaseImageAddress
			{
				get
				{
					return this.baseAddress;
				}
			}

			internal int ImageRowWidth
			{
				get
				{
					return this.rowWidth;
				}
			}

			internal int PixelSize
			{
				get
				{
					return this.pixelSize;
				}
			}

			#region IDisposable Members

			void IDisposable.Dispose()
			{
				// The bitmap must be unlocked before it can be used again; clearing the fields
				// makes a second Dispose harmless.
				if ( bitmap != null )
				{
					bitmap.UnlockBits( bitmapData );
					bitmap = null;
					bitmapData = null;
				}
			}

			#endregion
		}

		#endregion //InteropBitmapData Class
	}
}
