using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win
{
	/// <summary>
	/// Repeatedly captures a screen area of ImageSize centred on the mouse pointer, and marks it
	/// with a reversible (XOR) frame that must be drawn a second time to be erased.
	/// </summary>
	internal class ScreenSnapshot : DisposableObject
	{
		#region Events

		public event EventHandler BeforeDrawScreenFrame;
		public event EventHandler AfterDrawScreenFrame;
		public event EventHandler ImageChanged;
		public event BeforeImageCaptureEventHandler BeforeImageCapture;

		#endregion // Events

		#region Member Variables

		private bool captureStarted = false;
		private Bitmap image = null;
		private bool inProcessCapture;
		private Rectangle lastRect = Rectangle.Empty;
		/// <summary>
		/// Default capture size used when none is given.
		/// </summary>
		private Size imageSize = new Size( 16, 16 );
		private Rectangle lastImageRect = Rectangle.Empty;

		#endregion // Member Variables

		#region Constructors

		public ScreenSnapshot ()
		{
		}

		public ScreenSnapshot ( Size imageSize )
			: this()
		{
			this.imageSize = imageSize;
		}

		#endregion //Constructors

		#region Properties

		public Size ImageSize
		{
			get
			{
				return this.imageSize;
			}
			set
			{
				this.imageSize = value;
			}
		}

		public bool IsCapturing
		{
			get
			{
				return this.captureStarted;
			}
		}

		public Bitmap Image
		{
			get
			{
				return this.image;
			}
		}

		public Rectangle LastImageRect
		{
			get
			{
				return this.lastImageRect;
			}
		}

		#endregion //Properties

		#region Methods

		#region Public

		public void BeginCapture ( )
		{
			this.BeginCapture( this.imageSize );
		}

		public void BeginCapture ( Size imageSize )
		{
			if ( this.IsCapturing )
			{
				// Restarting with the same size while capturing does nothing, not even a
				// recapture.
				if ( imageSize == this.imageSize )
					return;

				// Ending first erases the frame drawn at the old size before the new size is
				// applied.
				this.EndCapture( );
				this.imageSize = imageSize;
			}
			else
			{
				this.imageSize = imageSize;
			}

			this.captureStarted = true;
			this.ProcessCapture( false );
		}

		public void EndCapture ( )
		{
			if ( !this.IsCapturing )
				return;

			// The flag is cleared before the final pass so ProcessCapture treats it as a clearing
			// pass.
			this.captureStarted = false;

			this.ProcessCapture( true );
		}

		public void UpdateCapture ( )
		{
			if ( this.IsCapturing )
				this.ProcessCapture( false );
		}

		#endregion //Public

		#region Private

		private void ProcessCapture ( bool clear )
		{
            // Guard against re-entry, since the events raised below run outside code that may call
            // UpdateCapture or EndCapture.
            if (inProcessCapture)
                return;

			this.inProcessCapture = true;

			try
			{
				Rectangle bounds = ScreenSnapshot.GetRect( Control.MousePosition, this.imageSize );

                // Capture and the events happen only when the pointer area moved or the size
                // changed.
                if (lastRect != bounds)
                {
                    // A reversible frame is erased by drawing the same rectangle again, so the
                    // previous frame is removed before the capture, keeping it out of the image.
                    // On the first pass lastRect is Rectangle.Empty.
                    ControlPaint.DrawReversibleFrame(this.lastRect, Color.Transparent, FrameStyle.Thick);

                    // issue event
                    this.OnBeforeImageCapture(new BeforeImageCaptureEventArgs(bounds));

                    this.image = Utilities.CaptureScreen(bounds);
                    lastImageRect = bounds;
                    this.OnImageChanged(EventArgs.Empty);

                    // After EndCapture, clear is true and IsCapturing is false, so the old frame
                    // is erased and no new one is drawn.
                    if (false == clear && this.IsCapturing)
                    {
                        // The frame is drawn outside the captured pixels. Bounds of (10,10,16,16)
                        // become (9,9,18,18) after Inflate, then (9,9,19,19) after the width and
                        // height increments.
                        bounds.Inflate(1, 1);
                        bounds.Width += 1;
                        bounds.Height += 1;

                        this.OnBeforeDrawScreenFrame(EventArgs.Empty);

                        ControlPaint.DrawReversibleFrame(bounds, Color.Transparent, FrameStyle.Thick);

                        this.OnAfterDrawScreenFrame(EventArgs.Empty);

                        // Records the frame rectangle as drawn, so the next pass can erase exactly
                        // that frame.
                        this.lastRect = bounds;
                    }
                    else
                        this.lastRect = Rectangle.Empty;

                }

			}
			finally
			{
				this.inProcessCapture = false;
			}
		}

		#endregion //Private

		#region Static

		private static Rectangle GetRect ( Point centerPt, Size size )
		{
			// A non-positive size yields Rectangle.Empty instead of a rectangle with a negative
			// extent.
			if ( size.Width <= 0 || size.Height <= 0 )
				return Rectangle.Empty;

			// The pointer becomes the centre. Pointer (100,100) and size 16x16 give a top-left of
			// (92,92); an odd width of 15 shifts by 7.
			centerPt.Offset( -size.Width / 2, -size.Height / 2 );
			return new Rectangle( centerPt, size );
		}

		#endregion // Static

		#endregion // Methods

		#region Base Class Overrides

		protected override void OnDispose ( )
		{
			// Ending the capture on dispose removes any frame still drawn on the screen.
			if ( this.IsCapturing )
				this.EndCapture( );
		}

		#endregion // Base Class Overrides

		#region Event Raisers

		protected virtual void OnBeforeDrawScreenFrame ( EventArgs e )
		{
			if ( this.BeforeDrawScreenFrame != null )
				this.BeforeDrawScreenFrame( this, e );
		}

		protected virtual void OnAfterDrawScreenFrame ( EventArgs e )
		{
			if ( this.AfterDrawScreenFrame != null )
				this.AfterDrawScreenFrame( this, e );
		}

		protected virtual void OnImageChanged ( EventArgs e )
		{
			if ( null != this.ImageChanged )
				this.ImageChanged( this, e );
		}

		protected virtual void OnBeforeImageCapture ( BeforeImageCaptureEventArgs e )
		{
			if ( this.BeforeImageCapture != null )
				this.BeforeImageCapture( this, e );
		}

		#endregion //Event Raisers

	}

	/// <summary>
	/// Carries the screen rectangle about to be captured.
	/// </summary>
	internal class BeforeImageCaptureEventArgs
	{
		Rectangle rect;

		public BeforeImageCaptureEventArgs( Rectangle rect )
		{
			this.rect = rect;
		}

		public Rectangle RectangleToCapture
		{
			get
			{
				return this.rect;
			}
		}

	}

}


namespace Infragistics.Win
{
	/// <summary>
	/// Represents an image for non-rectangular controls.
	/// </summary>
	public class ImageRegion : DisposableObject
	{
		#region Private Members

		private Region region;
		private Image shapeImage;
		private Color transparentColor = Color.Empty;
		private Size shapeSize;
		private List<Region> borderRegions;

		#endregion Private Members

		#region Constructors

		/// <summary>
		/// Constructs an instance of the ImageRegion class.
		/// </summary>
		/// <param name="image">An image to use for the shape (cannot be null).</param>
		/// <param name="transparentColor">Color to treat as transparent.</param>
		/// <param name="shapeSize">Size of the shape or Empty to use the size of the specified image.</param>
		public ImageRegion( Image image, Color transparentColor, Size shapeSize )
		{
			this.shapeImage = image;
			this.transparentColor = transparentColor;
			this.shapeSize = shapeSize;
		}

		/// <summary>
		/// Constructs an instance of the ImageRegion class.
		/// </summary>
		/// <param name="image">An image to use for the shape (cannot be null).</param>
		/// <param name="shapeSize">Size of the shape or Empty to use the size of the specified image.</param>
		public ImageRegion( Image image, Size shapeSize ) : this( image, Color.Empty, shapeSize )
		{
		}

		/// <summary>
		/// Constructs an instance of the ImageRegion class.
		/// </summary>
		/// <param name="image">An image to use for the shape (cannot be null).</param>
		/// <param name="transparentColor">Color to treat as transparent.</param>
		public ImageRegion( Image image, Color transparentColor ) : this( image, transparentColor, Size.Empty ) 
		{
		}

		/// <summary>
		/// Constructs an instance of the ImageRegion class.
		/// </summary>
		/// <param name="image">An image to use for the shape (cannot be null).</param>
		public ImageRegion( Image image ) : this( image, Color.Empty, Size.Empty )
		{
		}

		/// <summary>
		/// Constructs a new instance of the <see cref="ImageRegion"/> class.
		/// </summary>
		public ImageRegion()
		{
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Returns the <see cref="System.Drawing.Region"/> for the ImageRegion.
		/// </summary>
		public Region Region
		{
			get
			{
				// The region is built on first access and cached until a property change or
				// dispose clears it.
				this.VerifyNotDisposed();

				this.VerifyShapeRegion();

				return this.region;
			}
		}

		/// <summary>
		/// Returns or sets the color within the underlying image that should be returned as transparent.
		/// </summary>
		/// <remarks>
		/// <p class="body">If the color is empty, the pixel in the lower, leftmost corner of the image is used as the transparent pixel.</p>
		/// </remarks>
		public Color TransparentColor
		{
			get
			{
				return this.transparentColor;
			}
			set
			{
				if ( transparentColor == value )
					return;

				this.transparentColor = value;
				// Changing the colour invalidates the cached region; it is rebuilt lazily on the
				// next Region access.
				this.DisposeRegion();
			}
		}


		/// <summary>
		/// Returns or sets the size of the region. If the default size (Size.Empty) is used, the size within the image will be used.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">The <paramref name="value"/> has a negative value for height or width. </exception>
		public Size ShapeSize
		{
			get
			{
				return this.shapeSize;
			}
			set
			{
				if ( this.shapeSize == value )
					return;

				if ( value.Width < 0 || value.Height < 0 )
					throw new ArgumentOutOfRangeException( "value", value, "Width and Height must be at least 0." );

				this.shapeSize = value;
				// Invalidates the cached region; a size of Size.Empty means the image size is
				// used.
				this.DisposeRegion();
			}
		}

		/// <summary>
		/// Returns or sets the underlying image used to derive the nonrectangular shape. 
		/// </summary>
		public Image ShapeImage
		{
			get
			{
				return this.shapeImage;
			}
			set
			{
				if ( this.shapeImage == (Image)value )
					return;

				// The cached region belongs to the old image, so it is dropped before the image is
				// replaced.
				this.DisposeRegion();
				this.shapeImage = value;
			}
		}

		#endregion // Properties

		#region Methods

		private void DisposeRegion()
		{
			if ( this.region != null )
			{
				this.region.Dispose();
				this.region = null;
				// RegionDestroyed is raised only when a region actually existed.
				this.OnRegionDestroyed( EventArgs.Empty );
			}

			// Border regions are derived from the main region, so they are discarded with it. The
			// list keeps its slots as nulls so they can be rebuilt on demand.
			if ( this.borderRegions != null )
			{
				for ( int i = 0; i < this.borderRegions.Count; i++ )
				{
					if ( null != this.borderRegions[i] )
					{
						this.borderRegions[i].Dispose();
						this.borderRegions[i] = null;
					}
				}
			}
		}

		private void VerifyShapeRegion()
		{
			// only create the region when there is an image and no region yet
			if ( this.shapeImage != null && this.region == null )
				this.CreateShapeRegion();
		}

		private void CreateShapeRegion()
		{
			this.DisposeRegion();

			// see if we can create a region
			if ( this.shapeImage == null || this.Disposed )
				return;

			// validate shapeSize
			Size shapeSize = this.shapeSize;
			// IsEmpty holds only when both dimensions are 0, so a size with just one zero
			// dimension produces no region at all.
			if ( false == shapeSize.IsEmpty )
			{
				if ( 0 == shapeSize.Width || 0 == shapeSize.Height )
					return;
			}

			// use the image size if no size was specified
			if ( shapeSize.IsEmpty )
				shapeSize = this.shapeImage.Size;

			// determine if a Bitmap was passed in
			Bitmap imageToRegionize = this.shapeImage as Bitmap;

			// if no transparent color was specified, use the lower-left pixel of the input bitmap
			Color useTransparentPixel = this.transparentColor;
			// When no colour is set, the lower-left pixel of the original bitmap is taken before
			// any resize. For non-Bitmap images, the resized or converted copy is sampled below
			// instead.
			if ( true == useTransparentPixel.IsEmpty )
				if ( imageToRegionize != null )
					useTransparentPixel = imageToRegionize.GetPixel( 0, imageToRegionize.Height - 1 );

			// if different size, create a resized bitmap
			if ( shapeSize != this.shapeImage.Size )
				imageToRegionize = ResizeImage( this.shapeImage, shapeSize );

			else if ( null == imageToRegionize )						// convert images to bitmaps, if nec.
				imageToRegionize = new Bitmap( this.shapeImage );

			// If transparent pixel was not set by user, use temp image
			//
			if (true == useTransparentPixel.IsEmpty)
				useTransparentPixel = imageToRegionize.GetPixel(0, imageToRegionize.Height - 1);

			// create the region
			this.region = ImageManager.CreateBitmapRegion( imageToRegionize, useTransparentPixel );

			// cleanup 
			if ( this.shapeImage != imageToRegionize )
				imageToRegionize.Dispose();

			imageToRegionize = null;

			// notify others that the region has been created
			this.OnRegionCreated( EventArgs.Empty );
		}

		private static Bitmap ResizeImage( System.Drawing.Image original, System.Drawing.Size newSize )
		{
			// Create a new output image with the specified size
			Bitmap bitmap = new Bitmap( newSize.Width, newSize.Height );

			// Get a graphics instance for rendering
			using ( Graphics g = Graphics.FromImage( bitmap ) )
			{
				// This causes a very crisp edge to be drawn, which is most appropriate since the result
				// is used for shape calculation, so we don't want anything rendered antialiased.
				g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;

				// Transfer the original image directly to the output image, resizing as appropriate
				g.DrawImage (
					original,
					new Rectangle( Point.Empty, newSize ),
					0, 0, original.Width - 1, original.Height - 1,
					GraphicsUnit.Pixel );
			}

			return bitmap;
		}

		/// <summary>
		/// Returns a region for an inset border (left/top or right/bottom).
		/// </summary>
		/// <param name="insetLevel">The border inset level</param>
		/// <param name="leftTop">True if called only for left/top border.</param>
		/// <returns>A region for the border</returns>
		internal Region GetBorderRegion( byte insetLevel, bool leftTop )
		{
			// make sure is not disposed
			this.VerifyNotDisposed();

			// see if any border at all
			if ( null == this.Region )
				return null;

			// calculate the index
			int index = insetLevel * 2;
			if ( false == leftTop )
				index++;

			// create list if necessary
			if ( this.borderRegions == null )
				this.borderRegions = new List<Region>( 4 );

			// make sure the list is big enough
			while ( index >= this.borderRegions.Count )
				this.borderRegions.Add( null );

			// see if that one is there
			if ( null == this.borderRegions[index] )
				this.borderRegions[index] = this.CreateRegion( -insetLevel, leftTop );

			return this.borderRegions[index];
		}

		#endregion Methods

		#region Base Class Overrides

		#region OnDispose

		/// <summary>
		/// Releases resources used by the ImageRegion.
		/// </summary>
		protected override void OnDispose( )
		{
			this.DisposeRegion();
		}

		#endregion // OnDispose

		#endregion Base Class Overrides

		#region Event Handling

		#region Region Create / Destroy

		/// <summary>
		/// Raised when a region has been created.
		/// </summary>
		public EventHandler RegionCreated;

		/// <summary>
		/// Raised when a region has been destroyed.
		/// </summary>
		public EventHandler RegionDestroyed;

		/// <summary>
		/// Raises the <see cref="RegionCreated"/> event.
		/// </summary>
		/// <param name="e">An EventArgs instance that contains the event data.</param>
		protected virtual void OnRegionCreated( EventArgs e )
		{
			if ( this.RegionCreated != null )
				this.RegionCreated( this, e );
		}

		/// <summary>
		/// Raises the <see cref="RegionDestroyed"/> event.
		/// </summary>
		/// <param name="e">An EventArgs instance that contains the event data.</param>
		protected virtual void OnRegionDestroyed( EventArgs e )
		{
			if ( this.RegionDestroyed != null )
				this.RegionDestroyed( this, e );
		}

		#endregion Region Create / Destroy

		#endregion Event Handling


		#region Private Methods

		Region CreateRegion ( int initialAdjustment, bool upperLeft )
		{
			// The region is shrunk by the inset level, then a copy shrunk by one more pixel on
			// only two sides is cut out of it. The result is a one-pixel band along the left/top
			// or the right/bottom edge.
			Region clone = this.Region.Clone( );

			// adjust the clone
			if (0 != initialAdjustment)
				DrawUtility.AdjustRegion(clone, initialAdjustment);

			// clone2 keeps the unshrunk shape that the band is taken from.
			using ( Region clone2 = clone.Clone() )
			{
				// reduce the size by one
				DrawUtility.AdjustRegion(clone, -1, upperLeft, upperLeft, !upperLeft, !upperLeft);

				// clip it out from the border
				clone.Complement( clone2 );
			}

			return clone;
		}

		#endregion //Private Methods

	}
}
