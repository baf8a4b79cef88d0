/*
 * Loads the navigation bar's glyph bitmaps from embedded resources on first request and caches one
 * bitmap per ImageName slot until disposal. It also gives each glyph's fixed pixel size and the
 * color remaps to draw it with: white becomes transparent, black becomes the caller's fore color,
 * and marker colors become translucent shades.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	internal class NavigationBarImageManager : IDisposable
	{
		private static readonly string imageFolderName = "UltraNavigationBar.Images";
		/// <summary>
		/// One less than the number of ImageName names, so the cache array has a slot for each name
		/// except one; GetBitmap returns null for Undefined before indexing.
		/// </summary>
		private static int ImageCount { get { return Enum.GetNames(typeof(ImageName)).Length - 1; } }
		
		private Bitmap[] bitmaps = new Bitmap[ImageCount];

		internal NavigationBarImageManager()
		{
		}

		public Bitmap GetBitmap(ImageName imageName)
		{
			if (imageName == ImageName.Undefined)
				return null;

			int iName = (int)imageName;

			// Lazy load: the resource is read only on the first request for a name, and later
			// calls return the same cached Bitmap instance.
			if (bitmaps[iName] == null)
			{
				string imageFullName = string.Format("{0}.{1}.bmp", imageFolderName, imageName.ToString());
				Type type = typeof(UltraNavigationBar);
				// This overload scopes the resource name by the namespace of UltraNavigationBar,
				// so the full name is that namespace plus "UltraNavigationBar.Images.<name>.bmp".
				// The stream is left open, as Image.FromStream requires while the bitmap is in
				// use.
				System.IO.Stream stream = type.Module.Assembly.GetManifestResourceStream(type, imageFullName);
				this.bitmaps[iName] = Image.FromStream(stream) as Bitmap;	
			}
			

			return this.bitmaps[iName];
		}

		/// <summary>
		/// Names without a case, such as Undefined, get Size.Empty.
		/// </summary>
		public static Size GetImageSize(ImageName imageName)
		{
			Size size = Size.Empty;

			switch (imageName)
			{
				case ImageName.ChevronLeft: size = new Size(8, 5); break;
				case ImageName.DropDownButtonDown: size = new Size(8, 5); break;
				case ImageName.DropDownButtonRight: size = new Size(5, 7); break;
				case ImageName.PreviousLocationsDropDown: size = new Size(9, 6); break;
				case ImageName.PreviousLocationsDropDownEditMode: size = new Size(9, 6); break;
				case ImageName.Folder: size = new Size(16, 16); break;
			}

			return size;
		}

		/// <summary>
		/// Returns null for Folder and for any unlisted name, meaning the image is drawn without
		/// remapping. For DropDownButtonDown, pure red becomes black at alpha 16 of 255.
		/// </summary>
		public static System.Drawing.Imaging.ColorMap[] GetColorMaps(ImageName imageName, Color foreColor)
		{
			ColorMap[] colorMaps = null;

			// With an empty fore color, black maps to black, so the glyph keeps its own color.
			if (foreColor.IsEmpty)
				foreColor = Color.Black;

			switch (imageName)
			{
				case ImageName.ChevronLeft:
				case ImageName.PreviousLocationsDropDownEditMode:
					colorMaps = new ColorMap[] { NavigationBarImageManager.WhiteToTransparentColorMap, NavigationBarImageManager.ColorMapFromColors(Color.Black, foreColor) };
					break;
				case ImageName.DropDownButtonDown:
				case ImageName.DropDownButtonRight:
					colorMaps = new ColorMap[] { NavigationBarImageManager.WhiteToTransparentColorMap, NavigationBarImageManager.ColorMapFromColors(Color.Red, Color.FromArgb(16, Color.Black)), NavigationBarImageManager.ColorMapFromColors(Color.Black, foreColor) };
					break;
				case ImageName.PreviousLocationsDropDown:
					colorMaps = new ColorMap[] { 
						NavigationBarImageManager.WhiteToTransparentColorMap, 
						NavigationBarImageManager.ColorMapFromColors(Color.Red, Color.FromArgb(240, Color.White)), 
						NavigationBarImageManager.ColorMapFromColors(Color.FromArgb(0, 255, 0), Color.FromArgb(192, Color.White)), 
						NavigationBarImageManager.ColorMapFromColors(Color.FromArgb(0, 0, 255), Color.FromArgb(128, Color.White)), 
						NavigationBarImageManager.ColorMapFromColors(Color.Black, foreColor) };
					break;
				case ImageName.Folder:
					break;
			}

			return colorMaps;
		}

		private static ColorMap ColorMapFromColors(Color oldColor, Color newColor)
		{
			ColorMap colorMap = new ColorMap();
			colorMap.OldColor = oldColor;
			colorMap.NewColor = newColor;
			return colorMap;
		}

		private static ColorMap WhiteToTransparentColorMap
		{
			// Builds a new ColorMap on each read, so separate arrays never share one instance.
			get 
			{
				ColorMap colorMap = new ColorMap();
				colorMap.OldColor = Color.White;
				colorMap.NewColor = Color.Transparent;
				return colorMap;
			}
		}

		/// <summary>
		/// Explicit implementation, reachable only through an IDisposable reference. Slots are
		/// nulled, so a later GetBitmap call reloads from the resource.
		/// </summary>
		void IDisposable.Dispose()	// Dispose()
		{
			for (int i = 0, count = NavigationBarImageManager.ImageCount; i < count; i++)
			{
				if (this.bitmaps[i] != null)
				{
					this.bitmaps[i].Dispose(); this.bitmaps[i] = null;
				}
			}
		}
	}
}
