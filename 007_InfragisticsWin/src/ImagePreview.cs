using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Diagnostics.CodeAnalysis;


using Microsoft.Win32;

using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// An infragistics control that displays an image at a scale 1:1.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface", Justification="Don't care")]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Don't care")]
	[SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification="Don't care")]
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification="Don't care")]
	[SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors", Justification="Don't care")]
	[SuppressMessage("Microsoft.Design", "CA1057:StringUriOverloadsCallSystemUriOverloads", Justification="Don't care")]
	[ToolboxItem(false)]
	public class ImagePreview : Control, ISupportInitialize
    {
		#region Private members

		private bool initializing;
		private BorderStyle borderStyle;
		private bool drawGrid		 = DrawGridDefault;
		private Size imageSize		 = DefaultImageSize;
		private Image image;
		private bool autoSize		 = AutoSizeDefault;

		#endregion // Private members
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the ImagePreview class.
		/// </summary>
		public ImagePreview() : 
			base() 
		{
			// Fixed width and height stop the layout from resizing the control; its size comes
			// from the image and scale.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.FixedHeight, true);
			this.SetStyle(ControlStyles.FixedWidth, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.Selectable, false);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, false);
			this.SetStyle(ControlStyles.UserPaint, true);

			this.UpdateStyles();
		}

		#endregion // Constructor
		#region IsInitializing

		private bool IsInitializing
		{
			get
			{
				return this.initializing;
			}
		}

		#endregion // IsInitializing
		#region Public properties

		#region AutoSize

		/// <summary>
		/// Gets/sets whether the size of the element is automatically adjusted
		/// so that the image is displayed at 1:1.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(AutoSizeDefault)]
		public override bool AutoSize
		{
			get
			{
				return this.autoSize;
			}
			set
			{
				if ( this.autoSize == value)
					return;

				this.autoSize = value;

				if (this.autoSize)
					this.PerformAutoSize();

				this.Invalidate();

				this.OnAutoSizeChanged(EventArgs.Empty);
			}
		}

		#endregion // AutoSize
		#region ImageRectangle

		/// <summary>
		/// Returns the rectangle inside the border (if any) in which the image is drawn.
		/// </summary>
		protected Rectangle ImageRectangle
		{
			get
			{
				Rectangle rect = this.DisplayRectangle;

				switch (this.BorderStyle)
				{
					case BorderStyle.FixedSingle:
						rect.Inflate(-1, -1);
						break;

					case BorderStyle.Fixed3D:
						rect.Inflate(-2, -2);
						break;
				}

				return rect;
			}
		}

		#endregion // ImageRectangle
		#region BorderStyle

		/// <summary>
		/// Indicates the style of border that will be used to frame the control.
		/// </summary>
		[DefaultValue(BorderStyle.None)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public BorderStyle BorderStyle
		{
			get
			{
				return this.borderStyle;
			}
			set
			{
				if ( this.borderStyle == value )
					return;

				// During initialization the size is left alone and recomputed in EndInit.
				if ( this.IsInitializing )
				{
					this.borderStyle = value;
					return;
				}

				// We want to adjust the size of the control to reflect the new border style.
				Rectangle rect = this.ImageRectangle;
				this.borderStyle = value;
				this.Size = this.CalculatePreferredSize(value, this.ImageSize, rect.Size);
			}
		}

		#endregion // BorderStyle
		#region DrawGrid

		/// <summary>
		/// Gets/sets whether the grid will be drawn around image pixels.
		/// </summary>
		/// <remarks>
		/// <p class="body">Drawing the grid can only be done at larger scales.</p>
		/// </remarks>
		[DefaultValue(DrawGridDefault)]
		public bool DrawGrid
		{
			get
			{
				return this.drawGrid;
			}
			set
			{
				if ( this.drawGrid != value )
				{
					this.drawGrid = value;
					this.Invalidate();
				}
			}
		}

		#endregion // DrawGrid
		#region ImageSize

		/// <summary>
		/// Gets/sets the size of the image.
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		public Size ImageSize
		{
			get 
			{ 
				if ( this.image != null )
					return this.image.Size;

				return this.imageSize; 
			}
			set 
			{ 
				if (imageSize != value)
				{
					imageSize = value;
					this.PerformAutoSize();
				}
			}
		}

		#endregion // ImageSize
		#region Image

		/// <summary>
		/// Gets/sets the image that the control will display.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		public Image Image
		{
			get
			{
				return this.image;
			}
			set
			{
				if ( this.image == value )
					return;

				this.image = value;

				if ( this.image != null )
				{
					this.imageSize = this.image.Size;
					this.PerformAutoSize();
				}

				this.Invalidate();
			}
		}

		#endregion // Image

		#endregion // Public properties
		#region Methods

		/// <summary>
		/// Calculates the required size of a control that will display an image at 1:1.
		/// </summary>
		/// <param name="borderStyle">Border style of the control.</param>
		/// <param name="imageSize">Dimensions of the image to display.</param>
		/// <param name="scaleX">X-scale of the control.</param>
		/// <param name="scaleY">Y-scale of the control.</param>
		/// <returns>A new size.</returns>
		public Size CalculateRequiredSize(BorderStyle borderStyle, Size imageSize, int scaleX, int scaleY)
		{
			// Scales below one are raised to one so the control is never smaller than the image.
			if (scaleX <= 1) { scaleX = 1; }
			if (scaleY <= 1) { scaleY = 1; }

			// Calculate the inner drawing area
			Size result = new Size(imageSize.Width * scaleX, imageSize.Height * scaleY);

			switch (borderStyle)
			{
				case BorderStyle.FixedSingle:
					result.Width  += 1 + 1;
					result.Height += 1 + 1;
					break;

				case BorderStyle.Fixed3D:
					result.Width  += 2 + 2;
					result.Height += 2 + 2;
					break;
			}

			return result;
		}


		/// <summary>
		/// Calculates the size the control will take given the size of the displayed image and the size of the display area.
		/// </summary>
		/// <param name="borderStyle">Border style of the control.</param>
		/// <param name="imageSize">Dimensions of the image to be displayed.</param>
		/// <param name="imageAreaSize">Size of the area in which the image is displayed.</param>
		public Size CalculatePreferredSize(BorderStyle borderStyle, Size imageSize, Size imageAreaSize)
		{
			// Don't try to size an object that has an empty size.
			if (imageSize.Width <= 0 || imageSize.Height <= 0)
				return Size.Empty;

			// Don't try to size an object against nothing
			if (imageAreaSize.Width <= 0 || imageAreaSize.Height <= 0)
				return Size.Empty;

			// Calculate the X and Y scale we'll need to draw the image at
			// scale 1:1 in the specified area size
			int scaleX = imageAreaSize.Width / imageSize.Width;
			// Integer division keeps the largest whole scale that fits, e.g. a 70 wide area over a
			// 16 wide image gives 4.
			int scaleY = imageAreaSize.Height / imageSize.Height;

			return this.CalculateRequiredSize(borderStyle, imageSize, scaleX, scaleY);
		}

		/// <summary>
		/// Resizes the control to the size calculated from the image and the current display area.
		/// </summary>
		public void PerformAutoSize()
		{
			// With AutoSize off the size is left alone; while initializing, sizing waits for
			// EndInit, when the image and border are known.
			if ( this.IsInitializing || !this.AutoSize )
				return;

			this.Size = this.CalculatePreferredSize(borderStyle, this.ImageSize, this.ImageRectangle.Size);
		}

		#endregion // Methods

		#region Base class overrides

		#region SetBoundsCore

		/// <summary>
		/// Constrains the bounds of the control and (if <see cref="AutoSize"/> is set to true) and then sizes the control.
		/// </summary>
		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			if (this.AutoSize)
			{
				// Sizes passed in by layout or the user are snapped to a whole multiple of the
				// image plus the border.
				Size autoSize = this.CalculatePreferredSize(this.borderStyle, this.ImageSize, new Size(width,height));
				width  = autoSize.Width;
				height = autoSize.Height;
			}

			base.SetBoundsCore(x, y, width, height, specified);
		}

		#endregion // SetBoundsCore

		#region OnPaint

		/// <summary>
		/// Paints the region invalidated in the control.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			switch ( this.BorderStyle )
			{
				case BorderStyle.Fixed3D:
					ControlPaint.DrawBorder(e.Graphics, this.DisplayRectangle, this.BackColor, ButtonBorderStyle.Inset);
					break;

				case BorderStyle.FixedSingle:
					ControlPaint.DrawBorder(e.Graphics, this.DisplayRectangle, this.ForeColor, ButtonBorderStyle.Solid);
					break;
			}

			Image img = this.image;

			if ( img == null )
				return;

			int imgWidth = img.Width;
			int imgHeight = img.Height;

			Rectangle renderRect = this.ImageRectangle;

			// we only need to do smooth/stretch if the autosize is false
			if ( this.AutoSize )
			{
				// find out the scaling factor in both axes
				int scaleX = renderRect.Width / imgWidth;
				int scaleY = renderRect.Height / imgHeight;

				Size scaleSize = new Size(scaleX, scaleY);
				Rectangle rect = new Rectangle(renderRect.Location, scaleSize);

				// if they're the same size - just draw
				if (renderRect.Size == img.Size )
				{
					e.Graphics.DrawImage( img, renderRect, 0, 0, imgWidth, imgHeight, GraphicsUnit.Pixel);
					return;
				}
				else
				{
					// The image is rendered normally unless it is a bitmap with a
					// 32bppargb pixel format, in which case it is rendered pixel by pixel.
					//
					bool bitmapPixelRender = img is Bitmap && img.PixelFormat == PixelFormat.Format32bppArgb;

					if ( !bitmapPixelRender )
					{
						// finally draw the stretched image
						e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
						e.Graphics.PixelOffsetMode	 = PixelOffsetMode.HighQuality;
						e.Graphics.SmoothingMode	 = SmoothingMode.None;
						// Nearest-neighbor with half-pixel offset keeps each image pixel a sharp
						// block instead of blurring it.
						e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;

						e.Graphics.DrawImage(image, renderRect.Left, renderRect.Top, renderRect.Width, renderRect.Height);
					}
					else
					{
						// We have to call GetPixel on the bitmap to avoid the GDI+ dimension limitations.
						Bitmap bitmap = (Bitmap)img;

				        SolidBrush brush = new SolidBrush(Color.Transparent);
						for (int sy = 0; sy < imgHeight; sy ++)
						{
							rect.Y  = (sy * scaleY) + renderRect.Y;
							rect.X  = renderRect.X;
							for (int sx = 0; sx < imgWidth; sx ++)
							{
								// Only pixel blocks inside the invalidated area are filled,
								// avoiding a GetPixel for every block on partial repaints.
								if (e.ClipRectangle.IntersectsWith(rect))
								{
									Color pixel = bitmap.GetPixel(sx, sy);
									// Pixels equal to Transparent are skipped, leaving the
									// already-painted background.
									if (pixel != Color.Transparent)
									{
										brush.Color = Utilities.GetNonSystemColor(pixel);
										e.Graphics.FillRectangle(brush, rect);
									}
								}
								rect.X += scaleX;
							}
						}
						brush.Dispose();
					}
				}

				// Don't draw the gridlines for fractional renderings.
				//
				if (this.DrawGrid && scaleX > 2 && scaleY > 2 && Math.IEEERemainder(renderRect.Width, scaleX) == 0 && Math.IEEERemainder(renderRect.Height, scaleY) == 0)
				{
					// The grid is drawn from the origin, so the graphics is moved to the image
					// corner and the rect offset to match.
					e.Graphics.TranslateTransform((float)renderRect.Left, (float)renderRect.Top);

					renderRect.Offset(-renderRect.Left, -renderRect.Top);
					ControlPaint.DrawGrid(e.Graphics, renderRect, scaleSize, Color.Transparent);
				}
			}
			else
				e.Graphics.DrawImage( img, renderRect, 0, 0, imgWidth, imgHeight, GraphicsUnit.Pixel);
		}

		#endregion // OnPaint

		#endregion // Base class overrides

		#region ISupportInitialize implementation

		void ISupportInitialize.BeginInit()
		{
			this.initializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			// The flag is cleared before sizing, or PerformAutoSize would return early.
			this.initializing = false;
			this.PerformAutoSize();
		}

		#endregion // ISupportInitialize implementation

		#region Constants

		private static readonly Size DefaultImageSize	 = new Size(16, 16);
		private const BorderStyle	BorderStyleDefault	 = BorderStyle.None;
		private const bool			DrawGridDefault		 = true;
		private const bool			AutoSizeDefault		 = true;
 

		#endregion // Constants
    }
}
