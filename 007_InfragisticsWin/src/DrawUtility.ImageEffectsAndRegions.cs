using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using Infragistics.Shared;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;

namespace Infragistics.Win
{
	/// <summary>
	/// Utility class for performing drawing operations.
	/// </summary>
	public partial class DrawUtility
	{
		#region DrawBorderShadow
		/// <summary>
		/// Draws a gradient shadow along the right and bottom edges of the specified rectangle.
		/// </summary>
		/// <param name="g">Graphics object to draw into</param>
		/// <param name="invalidRect">Area that needs to be painted</param>
		/// <param name="imgRect">Rectangle that casts the shadow</param>
		/// <param name="shadowColor">Color of the shadow</param>
		/// <param name="startAlpha">Alpha level at the start of the shadow gradient</param>
		/// <param name="endAlpha">Alpha level at the end of the shadow gradient</param>
		/// <param name="shadowDepth">Depth of the shadow</param>
		public static void DrawBorderShadow(System.Drawing.Graphics g, System.Drawing.Rectangle invalidRect, System.Drawing.Rectangle imgRect, System.Drawing.Color shadowColor, byte startAlpha, byte endAlpha, byte shadowDepth)
		{
			// With a shadow this deep compared with both sides of the rectangle, no shadow is
			// drawn at all. For example, a depth of 5 needs width or height above 11.
			if (2*shadowDepth+1 > imgRect.Width
				&& 2*shadowDepth+1 > imgRect.Height)
			{
				return;
			}

			if (shadowDepth > 0)
			{
				System.Drawing.Region origClip = null;
				// The clip is only narrowed when the shadow would spill past the invalid area. The
				// original clip is restored and disposed at the end, so every path below must
				// reach that restore.
				if (imgRect.Right+shadowDepth > invalidRect.Right ||
					imgRect.Bottom+shadowDepth > invalidRect.Bottom)
				{
					origClip = g.Clip;
					g.IntersectClip(invalidRect);
				}

				Color sc = Color.FromArgb((int)startAlpha, (int)shadowColor.R, (int)shadowColor.G, (int)shadowColor.B);
				Color ec = Color.FromArgb((int)endAlpha, (int)shadowColor.R, (int)shadowColor.G, (int)shadowColor.B);
				// x2 is draw end to end
				if (2*shadowDepth >= imgRect.Width && 2*shadowDepth >= imgRect.Height)
				{
					using(GraphicsPath gp = new GraphicsPath())
					{
                        // The ellipse is built at the origin and moved into place by the
                        // translation. That keeps the brush centre in the same local coordinates
                        // as the path.
                        gp.AddEllipse(0, 0, imgRect.Width, imgRect.Height);
						System.Drawing.Drawing2D.PathGradientBrush pgb = new System.Drawing.Drawing2D.PathGradientBrush(gp);
						pgb.CenterPoint = new Point(imgRect.Width/2,imgRect.Height/2);
						pgb.CenterColor = sc;
						pgb.SurroundColors = new Color[]{ec};
                        
						GraphicsState gst = g.Save();
                        g.TranslateTransform(shadowDepth + imgRect.Left, shadowDepth + imgRect.Top);
						g.FillRectangle(pgb, 0,0, imgRect.Width,  imgRect.Height);
						g.Restore(gst);
						pgb.Dispose();
					}

				}
				else
				{
					//non x2
	
					bool fDoneAlready = false;
					// 3 rectangles then, ellipse for the corners
					if (2*shadowDepth < imgRect.Width && 2*shadowDepth < imgRect.Height)
					{
						//Middle section for right
						Rectangle rMiddle = new Rectangle(
							imgRect.Right-1,
							imgRect.Top+2*shadowDepth,
							shadowDepth+1, 
							imgRect.Height-2*shadowDepth);

						System.Drawing.Drawing2D.LinearGradientBrush brush =
							new System.Drawing.Drawing2D.LinearGradientBrush(
								rMiddle, sc, ec, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
						g.FillRectangle(brush,rMiddle);
						brush.Dispose();
					}
					else if (2*shadowDepth>= imgRect.Width)
					{
						// This is how far the doubled depth exceeds the width. For example, a
						// depth of 6 on a width of 10 gives 2, and half of it shortens and shifts
						// the strips so the rounded ends still meet.
						int remainder = 2*shadowDepth-imgRect.Width;
						fDoneAlready = true;

						//Middle section for right
						RectangleF rMiddle = new RectangleF(
							imgRect.Right+shadowDepth-imgRect.Width/2 - 0.5f,
							imgRect.Top+imgRect.Width/2 + shadowDepth + remainder/2,
							imgRect.Width/2+0.5f,
							imgRect.Height-imgRect.Width - remainder);

						System.Drawing.Drawing2D.LinearGradientBrush brush =
							new System.Drawing.Drawing2D.LinearGradientBrush(
							rMiddle, sc, ec, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
						g.FillRectangle(brush,rMiddle);
						brush.Dispose();

						// This moves the strip half a width to the left and draws it with the
						// colours reversed. The two strips fade outward from a shared centre line.
						rMiddle.Offset(-imgRect.Width/2,0);
						brush = new System.Drawing.Drawing2D.LinearGradientBrush(
							rMiddle, ec, sc, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
						g.FillRectangle(brush,rMiddle);
						brush.Dispose();

						Rectangle arcRect = new Rectangle(
							-imgRect.Width/2+1,
							-imgRect.Width/2+1, 
							imgRect.Width+1, 
							imgRect.Width+1+remainder/2);
						Rectangle dispRect = new Rectangle(
							-imgRect.Width/2+1,
							0,
							imgRect.Width+1, 
							imgRect.Width/2+1+remainder/2);

						using(GraphicsPath gp = new GraphicsPath())
						{
                            gp.AddEllipse(arcRect);
							System.Drawing.Drawing2D.PathGradientBrush pgb = new System.Drawing.Drawing2D.PathGradientBrush(gp);
							pgb.CenterPoint = new Point(-1,-1);
							pgb.CenterColor = sc;
							pgb.SurroundColors = new Color[]{ec};
							GraphicsState gst = g.Save();
							g.TranslateTransform(
								imgRect.Right+shadowDepth-imgRect.Width/2,
								imgRect.Bottom+shadowDepth-imgRect.Width/2 - remainder/2);
							g.FillRectangle(pgb, dispRect);
							// After the first half-ellipse, the origin moves up to the far end of
							// the strip. Rotating by 180 degrees draws the same brush as the
							// opposite cap.
							g.TranslateTransform(0,-(imgRect.Height - imgRect.Width)+remainder);
							g.RotateTransform(180f);
							g.FillRectangle(pgb, dispRect);
							g.Restore(gst);
							pgb.Dispose();
						}
					}	

					if (2*shadowDepth < imgRect.Height && 2*shadowDepth < imgRect.Width)
					{
						//Middle section for bottom
						Rectangle rMiddle = new Rectangle(
							imgRect.Left+2*shadowDepth,
							imgRect.Bottom-1,
							imgRect.Width-2*shadowDepth,
							shadowDepth+1);

						System.Drawing.Drawing2D.LinearGradientBrush brush =
							new System.Drawing.Drawing2D.LinearGradientBrush(
							rMiddle, sc, ec, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
						g.FillRectangle(brush,rMiddle);
						brush.Dispose();
					}
					else if (2*shadowDepth >= imgRect.Height)
					{
						int remainder = 2*shadowDepth-imgRect.Height;
						fDoneAlready = true;

						//Middle section for bottom
						RectangleF rMiddle = new RectangleF(
							imgRect.Left+imgRect.Height/2 + shadowDepth + remainder/2,
							imgRect.Bottom+shadowDepth-imgRect.Height/2-0.5f,
							imgRect.Width-imgRect.Height - remainder,
							imgRect.Height/2+0.5f);

						System.Drawing.Drawing2D.LinearGradientBrush brush =
							new System.Drawing.Drawing2D.LinearGradientBrush(
							rMiddle, sc, ec, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
						g.FillRectangle(brush,rMiddle);
						brush.Dispose();

						rMiddle.Offset(0,-imgRect.Height/2);
						brush = new System.Drawing.Drawing2D.LinearGradientBrush(
							rMiddle, ec, sc, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
						g.FillRectangle(brush,rMiddle);
						brush.Dispose();

						Rectangle arcRect = new Rectangle(
							-imgRect.Height/2+1,
							-imgRect.Height/2+1, 
							imgRect.Height+1+remainder/2, 
							imgRect.Height+1);
						Rectangle dispRect = new Rectangle(
							0,
							-imgRect.Height/2+1,
							imgRect.Height/2+1+remainder/2, 
							imgRect.Height+1);
						using(GraphicsPath gp = new GraphicsPath())
						{
                            gp.AddEllipse(arcRect);
							System.Drawing.Drawing2D.PathGradientBrush pgb = new System.Drawing.Drawing2D.PathGradientBrush(gp);
							pgb.CenterPoint = new Point(-1,-1);
							pgb.CenterColor = sc;
							pgb.SurroundColors = new Color[]{ec};
							GraphicsState gst = g.Save();
							g.TranslateTransform(
								imgRect.Right+shadowDepth-imgRect.Height/2 - remainder/2,
								imgRect.Bottom+shadowDepth-imgRect.Height/2);
							g.FillRectangle(pgb, dispRect);
							g.TranslateTransform(-(imgRect.Width - imgRect.Height)+remainder,0);
							g.RotateTransform(180f);
							g.FillRectangle(pgb, dispRect);
							g.Restore(gst);
							pgb.Dispose();
						}
					}	

					// Corners are drawn only when neither edge used the half-ellipse path. Each
					// corner is one quadrant of a circle of radius shadowDepth, centred at the
					// local origin and rotated into place.
					if (!fDoneAlready)
					{
						//Handle Corners - Quadrants of the circle
						RectangleF arcRect = new RectangleF(
							-(shadowDepth+.5f),-(shadowDepth+.5f)
							,(2*shadowDepth+.5f),2*shadowDepth+.5f);
						
						Rectangle dispRect = new Rectangle(0,0,(int)shadowDepth,(int)shadowDepth);
						using(GraphicsPath gp = new GraphicsPath())
						{
                            gp.AddEllipse(arcRect);
							System.Drawing.Drawing2D.PathGradientBrush pgb = new System.Drawing.Drawing2D.PathGradientBrush(gp);
							pgb.CenterPoint = new Point(-1,-1);
							pgb.CenterColor = sc;
							pgb.SurroundColors = new Color[]{ec};
							GraphicsState gst = g.Save();
							g.TranslateTransform((float)imgRect.Right,(float)imgRect.Bottom);
							g.FillRectangle(pgb, dispRect);
							// The corner at the top of the right strip is reached by translating
							// up and rotating -90 degrees. The bottom-left corner uses +90
							// degrees.
							g.TranslateTransform(0,-(imgRect.Height - 2*shadowDepth));
							g.RotateTransform(-90f);
							g.FillRectangle(pgb, dispRect);
							g.Restore(gst);
							gst = g.Save();
							g.TranslateTransform(imgRect.Left+2*shadowDepth,imgRect.Bottom);
							g.RotateTransform(90f);
							g.FillRectangle(pgb, dispRect);
							g.Restore(gst);
							pgb.Dispose();
						}
					}
				}

				if (origClip != null)
				{
					g.Clip = origClip;
					origClip.Dispose();
				}
			}
		}
		#endregion //DrawBorderShadow

		#region CreateDisabledImage

		/// <summary>
		/// Creates a 'disabled' version of a bitmap. 
		/// </summary>
		/// <param name="original">Image to be 'disabled'</param>
		/// <param name="backColor">Color behind the original image.</param>
		/// <returns>Image having same dimensions as the <paramref name="original"/> image</returns>
		public static Image CreateDisabledImage(Image original, Color backColor)
		{
			return DrawUtility.CreateDisabledImage(original, backColor, null);
		}

		/// <summary>
		/// Creates a 'disabled' version of a bitmap applying the specified image attributes
		/// </summary>
		/// <param name="original">Image to be 'disabled'</param>
		/// <param name="backColor">Color behind image</param>
		/// <param name="imgAttributes">Image attributes to be applied when rendering <paramref name="original"/> image</param>
		/// <returns>Image that was created</returns>
		/// <remarks>See related <see cref="CopyImage(Image,ImageAttributes)"/> method.</remarks>
		/// <seealso cref="CopyImage(Image,ImageAttributes)"/>
		public static Image CreateDisabledImage(Image original, Color backColor, System.Drawing.Imaging.ImageAttributes imgAttributes)
		{
			if (null == original)
				return null;

			Bitmap img = new Bitmap(original.Width, original.Height);
			Graphics g = Graphics.FromImage(img);

			// An empty back colour is treated as transparent before being passed on.
			Color		c		= backColor.IsEmpty 
				? Color.Transparent
				: backColor;

			// first apply the attrs to the image
			if (null != imgAttributes) 
			{
				// The attributes are baked into a temporary copy first, so the disabled rendering
				// sees the already altered pixels. The copy is disposed right after use.
				Image imgMod = DrawUtility.CopyImage(original, imgAttributes);
				DrawUtility.DrawImageDisabled(g, imgMod, 0, 0, c);
				imgMod.Dispose();
			}
			else
				DrawUtility.DrawImageDisabled(g, original, 0, 0, c);

			g.Dispose();

			return img;
		}
		#endregion //CreateDisabledImage

		#region CopyImage
		/// <summary>
		/// Returns an <see cref="System.Drawing.Image"/> that has the specified image attributes applied
		/// </summary>
		/// <param name="original">Image to copy</param>
		/// <param name="imgAttributes">Attributes to apply to <paramref name="original"/> image</param>
		/// <returns>New image having the specified attributes applied</returns>
		public static Image CopyImage(Image original, ImageAttributes imgAttributes)
		{
			// first apply the attrs to the image
			return DrawUtility.CopyImage(original, imgAttributes, original.Size);
		}

		/// <summary>
		/// Returns an <see cref="System.Drawing.Image"/> that has the specified image attributes applied and is of a specified size
		/// </summary>
		/// <param name="original">Image to copy</param>
		/// <param name="imgAttributes">Attributes to apply to <paramref name="original"/> image</param>
		/// <param name="destinationSize">Size of the image that was returned</param>
		/// <returns>New image of the specified size having the specified attributes applied</returns>
		public static Image CopyImage(Image original, ImageAttributes imgAttributes, Size destinationSize)
		{
			Size size = original.Size;
			Bitmap img = new Bitmap(destinationSize.Width, destinationSize.Height);
			Graphics g = Graphics.FromImage(img);

			// The whole source image is stretched to the destination size. For example, a 16x16
			// source copied to 32x32 doubles it.
			Size	copySize = destinationSize;

			g.DrawImage(original, 
				new Rectangle(Point.Empty, copySize), 
				0, 0, size.Width, size.Height, 
				GraphicsUnit.Pixel,
				imgAttributes);

			g.Dispose();

			return img;
		}
		#endregion CopyImage

		#region CreateShadowImage
		/// <summary>
		/// Copies an image to a new image, creating a shadow dropped from the image
		/// </summary>
		/// <param name="original">Image (bitmap)to be copied</param>
		/// <param name="backColor">Color behind image</param>
		/// <param name="imgAttributes">Attributes to apply to the original image.</param>
		/// <returns>The new image or <b>null</b> if no image was specified.</returns>
		public static Image CreateShadowImage(Image original, Color backColor, ImageAttributes imgAttributes)
		{
			if (null == original)
				return null;

			Size	size = original.Size;

			Size destSize = size;
			// The bitmap grows by 2 pixels each way so the shadow can sit at (2,2) while the image
			// itself is drawn at (0,0) on top of it.
			size.Width+=2;
			size.Height+=2;

			Bitmap img = new Bitmap(size.Width, size.Height);
			Graphics g = Graphics.FromImage(img);
			Color		c		= backColor.IsEmpty 
				? Color.Transparent
				: backColor;

			// first apply the attrs to the image
			if (null != imgAttributes) 
			{
				Image imgMod = DrawUtility.CopyImage(original, imgAttributes);
				DrawUtility.DrawImageDisabled(g, imgMod, 2, 2, c);

				if (null != imgMod)
					imgMod.Dispose();
			}
			else
				DrawUtility.DrawImageDisabled(g, original, 2, 2, c);

			// now draw the original untouched - Since we offset the original
			// by +2,+2 then draw this image at 0,0 to make it a -2,-2 offset
			g.DrawImage(original, 
				new Rectangle(Point.Empty, destSize), 
				0, 0, destSize.Width, destSize.Height, 
				GraphicsUnit.Pixel,
				imgAttributes);

			g.Dispose();

			return img;
		}
		#endregion //CreateShadowImage

		#region CreateScaledImage
		/// <summary>
		/// Copies an image to a new image at a specified scale.
		/// </summary>
		/// <param name="original">Image (bitmap) to be copied</param>
		/// <param name="destinationSize">Size of the resulting image</param>
		/// <param name="srcRect">Source rectangle to copy </param>
		/// <returns>The new image or <b>null</b> if the image could not be created.</returns>
		public static Image CreateScaledImage(Image original, Size destinationSize, Rectangle srcRect)
		{
			if (null == original)
				return null;

			if (destinationSize.Width <= 0 || destinationSize.Height <= 0)
				return null;

			Rectangle imgRect = new Rectangle(Point.Empty, original.Size);

			// make sure the rect is valid
			imgRect.Intersect(srcRect);

			// A source rectangle that lies fully outside the image gives an empty intersection,
			// and no image is created.
			if (imgRect.Width == 0 || imgRect.Height == 0)
				return null;

			// This bitmap is built from the original at the target size, then overdrawn with just
			// the chosen source area.
			Image img = new Bitmap(original, destinationSize);
			Rectangle		destRect	= new Rectangle(Point.Empty, destinationSize);

			Graphics g = Graphics.FromImage(img);

			g.DrawImage(original, destRect, 
				imgRect.X, imgRect.Y,
				imgRect.Width, imgRect.Height, 
				GraphicsUnit.Pixel);

			g.Dispose();

			return img;
		}
		#endregion CreateScaledImage

		#region GetAlphaLevel
		/// <summary>
		/// Returns the effective alpha level.
		/// </summary>
		/// <param name="mode">Alpha mode</param>
		/// <param name="alpha">Alpha</param>
		/// <param name="alphaLevel">Alpha level to use if <paramref name="alpha"/> is <b>Default</b>.</param>
		/// <returns>The alpha level to use when rendering.</returns>
		public static short GetAlphaLevel(AlphaBlendMode mode, Alpha alpha, short alphaLevel)
		{
			// An explicit Opaque or Transparent setting takes precedence over the blend mode and
			// the level.
			switch (alpha)
			{
				case Alpha.Opaque:	
					return (short)255;

				case Alpha.Transparent:
					return 0;
			}

			// in Disabled mode, just return full opacity
			//
			if (mode == AlphaBlendMode.Disabled)
				return 255;

			// must be a valid level, otherwise, just return full opacity
			if ((short)0 < alphaLevel)
				return alphaLevel;
			else
				return (short)255;
		}
		#endregion //GetAlphaLevel

		#region DrawImage
		private static void DrawImage(Graphics g, Image image, Rectangle destRect, Rectangle srcRect, short alphaLevel, ImageAttributes imgAttributes, bool tile, ColorRenderMode colorRenderMode)
		{
			DrawUtility.DrawImage(g, image, destRect, srcRect, alphaLevel, imgAttributes, tile, colorRenderMode, null);
		}
		private static void DrawImage(Graphics g, Image image, Rectangle destRect, Rectangle srcRect, short alphaLevel, ImageAttributes imgAttributes, bool tile, ColorRenderMode colorRenderMode, ImageBackgroundStretchMargins margins)
		{
			if (null == image)
				return;

			// if level is -1, then don't let the element change the transparency
			if (alphaLevel < (short)0)
				return;

			// Levels are clamped to 255 here. A negative level means the image is not drawn at
			// all.
			if (alphaLevel > (short)255)
				alphaLevel = (short)255;

			Rectangle boundsRect = new Rectangle(Point.Empty, image.Size);

			if (!srcRect.IntersectsWith(boundsRect))
				return;

			// The source rectangle is clipped to the image bounds. For example, a source of
			// (-5,0,20,20) on a 10x10 image becomes (0,0,10,10).
			srcRect.Intersect(boundsRect);

			// only alter if we are using some custom alpha level or rendering mode
			ImageAttributes		effectiveImgAttribs		= imgAttributes;
			// This flag tracks whether this method created the attributes, so that only those are
			// disposed at the end. Attributes supplied by the caller are left to the caller.
			bool					ownsImgAttribs			= false;

			if (alphaLevel < (short)255 || ColorRenderMode.Normal != colorRenderMode)
			{
				if (null == imgAttributes)
				{
					effectiveImgAttribs	= new ImageAttributes();
					ownsImgAttribs			= true;
				}

				ColorMatrix	matrix		= new ColorMatrix();

				// reset the alpha to the default
				matrix.Matrix00 = 1.0f;
				matrix.Matrix11 = 1.0f;
				matrix.Matrix22 = 1.0f;
				// Matrix33 scales the alpha channel. For example, a level of 128 gives about
				// 0.502.
				matrix.Matrix33 = (float)alphaLevel / (float)255;
				matrix.Matrix44 = 1.0f;

				// average the color channels for any non-normal rendering mode
				if (ColorRenderMode.Normal != colorRenderMode)
				{
					// Averaging the three channels turns the image grey. For example, a source of
					// (200,100,0) gives 150 for each channel, with the result clamped to 255.
					matrix.Matrix00 = 0.5f;
					matrix.Matrix01 = 0.5f;
					matrix.Matrix02 = 0.5f;
					matrix.Matrix10 = 0.5f;
					matrix.Matrix11 = 0.5f;
					matrix.Matrix12 = 0.5f;
					matrix.Matrix20 = 0.5f;
					matrix.Matrix21 = 0.5f;
					matrix.Matrix22 = 0.5f;

					if (ColorRenderMode.Monochrome == colorRenderMode)
						effectiveImgAttribs.SetThreshold(0.5f);
				}

				effectiveImgAttribs.SetColorMatrix(matrix);
			}

			// tiling is easy - just create a texture brush from the src image
			// and fill the area
			if (tile)
			{
				// Tiling changes the wrap mode. Caller attributes are then not reused, so that the
				// caller's object is not changed.
				if (!ownsImgAttribs)
				{
					if (null == imgAttributes)
						effectiveImgAttribs = new ImageAttributes();
					else
						effectiveImgAttribs = (ImageAttributes)imgAttributes.Clone();

					ownsImgAttribs = true;
				}

				effectiveImgAttribs.SetWrapMode(WrapMode.Tile);
				Rectangle		bounds		= srcRect;

				TextureBrush tb = new TextureBrush(image, bounds, effectiveImgAttribs);
				tb.TranslateTransform(destRect.Left, destRect.Top);
				g.FillRectangle(tb, destRect);

				tb.Dispose();
			}
			else
			{
				// when the destination is larger than the source, use a flipped
				// wrap mode so the border area of the image is not smeared
				// into the stretched output.
				//
				if (destRect.Width > srcRect.Width || destRect.Height > srcRect.Height)
				{
					if (null == effectiveImgAttribs)
					{
						effectiveImgAttribs = new ImageAttributes();
						ownsImgAttribs = true;
					}

					// Mirrored wrapping means the edge pixels sampled during stretching come from
					// the image itself rather than from transparent space.
					effectiveImgAttribs.SetWrapMode(WrapMode.TileFlipXY);
				}

				if (null != margins && !margins.IsEmpty)
				{
					DrawUtility.DrawImage(g, image, destRect, effectiveImgAttribs, margins);
				}
				else if (image is System.Drawing.Imaging.Metafile)
				{
					// Metafiles are drawn whole into the destination, ignoring the source
					// rectangle and the attributes.
					g.DrawImage(image, destRect);
				}
				else
				{
					g.DrawImage(image, destRect, srcRect.X, srcRect.Y, srcRect.Width, srcRect.Height, GraphicsUnit.Pixel, effectiveImgAttribs);
				}
			}

			if (ownsImgAttribs && effectiveImgAttribs != null)
				effectiveImgAttribs.Dispose();
		}

		#endregion //DrawImage

		#region AlphaBlendImageAPI
		private static bool AlphaBlendImageAPI(Graphics g, Image image, Rectangle destRect, Rectangle srcRect, int alphaLevel)
		{
			SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
			// Any failure during the native blend, including a denied permission, is reported as
			// false rather than thrown.
			try
			{
				sp.Assert();
				return UnsafeAlphaBlendImage(g, image, destRect, srcRect, alphaLevel);
			}
			catch
			{
				// ignore the exception and just return false
				return false;
			}
		}

		private static bool UnsafeAlphaBlendImage(Graphics gDest, Image image, Rectangle destRect, Rectangle srcRect, int alphaLevel)
		{
			// A zero level is sent as full opacity (255), not as fully transparent. The level is
			// shifted into bits 16-23, the constant-alpha byte of the blend function; for example
			// 128 becomes 0x800000.
			int	constantAlpha = (alphaLevel == 0) ? (0xff << 16) : (alphaLevel << 16);

			Graphics		gSrc		= null;
			IntPtr			srcHdc		= IntPtr.Zero;
			IntPtr			hdcDest		= IntPtr.Zero;

			try
			{
				gSrc = Graphics.FromImage(image);
				srcHdc = gSrc.GetHdc();
				hdcDest = gDest.GetHdc();

				// The native call works in device pixels, so the destination origin goes through
				// the world transform first. The width and height are not transformed.
				Point[]	pts = new Point[]{destRect.Location};
				gDest.TransformPoints(System.Drawing.Drawing2D.CoordinateSpace.Device, 
					System.Drawing.Drawing2D.CoordinateSpace.World, pts);

				NativeWindowMethods.AlphaBlend(
					hdcDest, pts[0].X, pts[0].Y, destRect.Width, destRect.Height,
					srcHdc, srcRect.X, srcRect.Y, srcRect.Width, srcRect.Height,
					constantAlpha);
				return true;
			}
			catch
			{
				// ignore the exception and just return false
				return false;
			}
			finally
			{
				// Each device context is released before its Graphics object is disposed, and only
				// if it was actually obtained.
				if (IntPtr.Zero != hdcDest)
					Utilities.ReleaseGraphicsHdc(gDest, hdcDest);

				if (null != gSrc)
				{
					if (IntPtr.Zero != srcHdc)
						Utilities.ReleaseGraphicsHdc(gSrc, srcHdc);

					gSrc.Dispose();
				}
			}
		}
		#endregion //AlphaBlendImageAPI

		#region GetImageBackgroundRect
		internal static System.Drawing.Rectangle GetImageBackgroundRect(Control control, Rectangle relativeRect, ImageBackgroundOrigin origin)
		{
			if (null == control)
				return relativeRect;

			Rectangle bgRect;

			switch (origin)
			{
				case ImageBackgroundOrigin.Form:
					try
					{
						UIPermission sp = new UIPermission(UIPermissionWindow.AllWindows);
						if (Utilities.CanAssert)
							sp.Assert();

						Form form = control.FindForm();
						// The assertion is reverted right after FindForm, so only that call runs
						// with the raised permission.
						System.Security.CodeAccessPermission.RevertAssert();

						// default to the container
						if (null == form)
						{
							bgRect = GetImageBackgroundRect(control, relativeRect, ImageBackgroundOrigin.Container);
						}
						else
						{
							Rectangle formRect = form.RectangleToScreen(form.ClientRectangle);
							bgRect = control.RectangleToClient(formRect);
						}
					}
					catch
					{
						//Ignore exception and default to client rectangle
						bgRect = GetImageBackgroundRect(control, relativeRect, ImageBackgroundOrigin.Client);
					}
					break;
				case ImageBackgroundOrigin.Container:
					try
					{
						// If there is no parent, the exception thrown here is caught and the
						// method falls back to the client rectangle.
						Control container = Utilities.GetParent(control);

						Rectangle containerRect = container.RectangleToScreen(container.ClientRectangle);
						bgRect = control.RectangleToClient(containerRect);
					}
					catch
					{
						//Ignore exception and default to client rectangle
						bgRect = GetImageBackgroundRect(control, relativeRect, ImageBackgroundOrigin.Client);
					}
					break;
				case ImageBackgroundOrigin.Relative:
					return relativeRect;
                case ImageBackgroundOrigin.Client:
				default:
					return control.ClientRectangle;
			}

			return bgRect;
		}
		#endregion //GetImageBackgroundRect

		#region "Fake Color" methods

		/// <summary>
		/// Returns a color that is a darker shade of the color parameter (an even more subtle variation of <see cref="Dark"/>). 
		/// </summary>
		/// <param name="baseColor">The <see cref="Color"/> from which to create the new Color.</param>
		/// <returns>A <see cref="Color"/> <b>DarkDark</b> of passed color.</returns>
		public static Color DarkDark(System.Drawing.Color baseColor)
		{
			// ControlPaint may change the alpha value, so the input alpha is put back. The same
			// applies to the three methods below.
			Color cC = ControlPaint.DarkDark(baseColor);

			if (baseColor.A != cC.A)
				return Color.FromArgb(baseColor.A, cC);
			else
				return cC;
		}

		/// <summary>
		/// Returns a color that is a darker shade of the color parameter (subtle variation of dark highlight). 
		/// </summary>
		/// <param name="baseColor">The <see cref="Color"/> from which to create the new Color.</param>
		/// <returns><see cref="Color"/> <b>Dark</b> of passed color</returns>
		public static Color Dark(System.Drawing.Color baseColor)
		{
			Color cC = ControlPaint.Dark(baseColor);

			if (baseColor.A != cC.A)
				return Color.FromArgb(baseColor.A, cC);
			else
				return cC;
		}

		/// <summary>
		/// Returns a color that is a lighter version (subtle variation) of the color parameter. 
		/// </summary>
		/// <param name="baseColor">The <see cref="Color"/> from which to create the new Color.</param>
		/// <returns><see cref="Color"/> <b>LightLight</b> of the passed color.</returns>
		public static Color LightLight(System.Drawing.Color baseColor)
		{
			Color cC = ControlPaint.LightLight(baseColor);

			if (baseColor.A != cC.A)
				return Color.FromArgb(baseColor.A, cC);
			else
				return cC;
		}

		/// <summary>
		/// Creates a color that is a light version of the color specified in the baseColor parameter.
		/// </summary>
		/// <param name="baseColor">The <see cref="Color"/> from which to create the new Color.</param>
		/// <returns><see cref="Color"/> <b>light</b> of the passed color.</returns>
		public static Color Light(System.Drawing.Color baseColor)
		{
			Color cC = ControlPaint.Light(baseColor);

			if (baseColor.A != cC.A)
				return Color.FromArgb(baseColor.A, cC);
			else
				return cC;
		}

		#endregion

        #region GetRoundedRectPath

        public static System.Drawing.Drawing2D.GraphicsPath GetRoundedRectPath(System.Drawing.Rectangle rect, int radius)
        {
            return GetRoundedRectPath(rect, radius, Corners.All);
        }

        public static System.Drawing.Drawing2D.GraphicsPath GetRoundedRectPath(System.Drawing.Rectangle rect, int radius, Corners corners)
        {
            // A negative radius is treated as 0. A radius larger than half the shorter side is
            // clamped. For example, a 20x10 rectangle allows at most 5.
            if (radius < 0)
            {
                radius = 0;
            }

            int halfWidth = rect.Width / 2;
            int halfHeight = rect.Height / 2;
            int maxRadius = System.Math.Min(halfWidth, halfHeight);

            int effectiveRadius = radius;

            if (radius > maxRadius)
            {
                effectiveRadius = maxRadius;
            }

            System.Drawing.Drawing2D.GraphicsPath roundedRectsPath = new System.Drawing.Drawing2D.GraphicsPath();

            // A zero radius or an empty corner set produces a plain rectangle path.
            if (effectiveRadius == 0 || corners == 0)
            {
                roundedRectsPath.AddRectangle(rect);
                return roundedRectsPath;
            }

            // Only the radius of each unrounded corner is zeroed; every arc that is drawn uses the
            // full effective diameter.
            int doubleRadius = effectiveRadius * 2;

            bool topLeft;
            bool topRight;
            bool bottomLeft;
            bool bottomRight;
            int topLeftRadius;
            int topRightRadius;
            int bottomLeftRadius;
            int bottomRightRadius;

            if (corners == Corners.All)
            {
                topLeft = topRight = bottomLeft = bottomRight = true;
                topLeftRadius = topRightRadius = bottomLeftRadius = bottomRightRadius = effectiveRadius;
            }
            else
            {
                topLeft = (corners & Corners.TopLeft) == Corners.TopLeft;
                topRight = (corners & Corners.TopRight) == Corners.TopRight;
                bottomLeft = (corners & Corners.BottomLeft) == Corners.BottomLeft;
                bottomRight = (corners & Corners.BottomRight) == Corners.BottomRight;

                topLeftRadius = topLeft ? effectiveRadius : 0;
                topRightRadius = topRight ? effectiveRadius : 0;
                bottomLeftRadius = bottomLeft ? effectiveRadius : 0;
                bottomRightRadius = bottomRight ? effectiveRadius : 0;
            }

            // Top Horizontal segment and next corners
            roundedRectsPath.AddLine(
                 rect.Left + topLeftRadius + 1, rect.Top,
                 rect.Right - topRightRadius - 1, rect.Top);

            if (topRight)
                roundedRectsPath.AddArc(rect.Right - doubleRadius - 1, rect.Top, doubleRadius, doubleRadius, 270, 90);

            // Right vertical
            roundedRectsPath.AddLine(rect.Right - 1, rect.Top + topRightRadius - 1, rect.Right - 1, rect.Bottom - bottomRightRadius);
            if (bottomRight)
                roundedRectsPath.AddArc(rect.Right - doubleRadius - 1, rect.Bottom - doubleRadius - 1, doubleRadius, doubleRadius, 0, 90);

            // Bottom horizontal segment and next corners
            roundedRectsPath.AddLine(rect.Right - bottomRightRadius - 1, rect.Bottom - 1, rect.Left + bottomLeftRadius + 1, rect.Bottom - 1);
            if (bottomLeft)
                roundedRectsPath.AddArc(rect.Left, rect.Bottom - doubleRadius - 1, doubleRadius, doubleRadius, 90, 90);

            // Left vertical
            roundedRectsPath.AddLine(rect.Left, rect.Top + topLeftRadius - 1, rect.Left, rect.Bottom - bottomLeftRadius);
            if (topLeft)
                roundedRectsPath.AddArc(rect.Left, rect.Top, doubleRadius, doubleRadius, 180, 90);

            return roundedRectsPath;
        }
        #endregion //GetRoundedRectPath

        #region FrameRegion

        internal static void FrameRegion(Graphics g, Region region, Brush brush)
        {
            DrawUtility.FrameRegion(g, region, brush, -1);
        }

        internal static void FrameRegion(Graphics g, Region region, Brush brush, int adjustment)
        {
            // The region passed in is never modified; only the clone is shrunk. The complement of
            // the shrunk region within the original leaves just the band of pixels that forms the
            // frame.
            using (Region workingRegion = region.Clone())
            {
                // move the entire region in by the specified adjustment so the fill
                // doesn't include the left/right/bottom edges
                //
                DrawUtility.AdjustRegion(workingRegion, adjustment);

                // determine the area of the framing on the left, right, top and bottom
                // by excluding the center from the moved region
                //
                workingRegion.Complement(region);

                g.FillRegion(brush, workingRegion);
            }
        }
        #endregion //FrameRegion

        #region AdjustRegion
        internal static void AdjustRegion(Region region, int adjustment)
        {
            DrawUtility.AdjustRegion(region, adjustment, true, true, true, true);
        }

        internal static void AdjustRegion(Region region, int adjustment, bool adjustLeft, bool adjustTop, bool adjustRight, bool adjustBottom)
        {
            if (null == region)
                throw new ArgumentNullException("region", "A valid 'Region' must be specified.");

            if (0 == adjustment)
                return;

            bool needsOperation = adjustLeft || adjustRight || adjustTop || adjustBottom;

            if (!needsOperation)
                return;

            // Negating the adjustment turns a negative value (shrink) into a positive translation
            // combined by intersection, and a positive value (grow) into a negative translation
            // combined by union. With the default of -1, each copy is shifted 1 pixel inward and
            // intersected, so the region loses 1 pixel on every adjusted side.
            adjustment *= -1;

            int left = adjustLeft ? adjustment : 0;
            int top = adjustTop ? adjustment : 0;
            int bottom = adjustBottom ? adjustment : 0;
            int right = adjustRight ? adjustment : 0;

            bool intersect = adjustment > 0;

            // The region is combined with four diagonally shifted copies, one per corner, rather
            // than four axis shifts. The copy is moved back after each step so that every shift
            // starts from the original position.
            using (Region copy = region.Clone())
            {
                if (adjustLeft || adjustTop)
                {
                    // move the region by +left, +top and combine it
                    copy.Translate(left, top);

                    if (intersect)
                        region.Intersect(copy);
                    else
                        region.Union(copy);

                    // move it back
                    copy.Translate(-left, -top);
                }

                if (adjustRight || adjustTop)
                {
                    // move the region -right in the x axis and +top in the y and combine it
                    copy.Translate(-right, top);

                    if (intersect)
                        region.Intersect(copy);
                    else
                        region.Union(copy);

                    // now reset the pos;
                    copy.Translate(right, -top);
                }

                if (adjustRight || adjustBottom)
                {
                    // move the region -right in the x axis and -bottom in the y and combine it
                    copy.Translate(-right, -bottom);

                    if (intersect)
                        region.Intersect(copy);
                    else
                        region.Union(copy);

                    // now reset the pos;
                    copy.Translate(right, +bottom);
                }

                if (adjustLeft || adjustBottom)
                {
                    // move the region +left in the x axis and -bottom in the y and combine it
                    copy.Translate(left, -bottom);

                    if (intersect)
                        region.Intersect(copy);
                    else
                        region.Union(copy);

                    // now reset the pos;
                    copy.Translate(-left, bottom);
                }
            }
        }
        #endregion //AdjustRegion

        internal static Color MakeOpaque( Color color )
        {
            // An empty colour is returned as it is, not made opaque black.
            if ( 255 == color.A || color.IsEmpty )
                return color;

            return Color.FromArgb( 255, color.R, color.G, color.B );
        }

		#region DrawBorders
		internal static void DrawBorders(Graphics gr, UIElementBorderStyle style, Border3DSide sides, 
			Color borderColor,
			Color borderColor2, Color borderColor3DBase,
			Rectangle rect, Rectangle invalidRect, bool flatMode, IDrawCache drawCache, bool isPrint)
		{
			// This overload rounds all corners.
			DrawBorders(gr, style, sides, Corners.All, borderColor,
				 borderColor2, borderColor3DBase,
				 rect, invalidRect, flatMode, drawCache, isPrint);
		}
        #endregion //DrawBorders
    }
}
