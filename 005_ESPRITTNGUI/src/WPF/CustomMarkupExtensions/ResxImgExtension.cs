using ESPRIT_TNG.Properties;
using System;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Markup;
using System.Windows;


namespace ESPRIT_TNG.UI.WPF.CustomMarkupExtensions
{
	/// <summary>
	/// Markup extension that turns a named bitmap from the project resources into a WPF image, only
	/// when the target is an ImageSource property.
	/// </summary>
	class ResxImgExtension : MarkupExtension
	{
		private string _name;
		/// <summary>
		/// Init for the MarkupExtension for getting Ressource images
		/// </summary>
		/// <param name="name">Name of the Ressource Image</param>
		public ResxImgExtension(string name)
		{
			_name = name;
		}
		/// <summary>
		/// Returns null when there is no target service, the target is not a dependency property,
		/// its type is not ImageSource, or the resource is missing or not a Bitmap.
		/// </summary>
		public override object ProvideValue(System.IServiceProvider serviceProvider)
		{
			IProvideValueTarget ipvt = (IProvideValueTarget)serviceProvider.GetService(typeof(IProvideValueTarget));
			if (ipvt == null)
			{
				return null;
			}

			DependencyProperty dp = ipvt.TargetProperty as DependencyProperty;

			if (dp != null)
			{
				// arghh...this is hideous but haven't worked out a way to 
				// call this method in a generic way - (ChangeType 
				// doesn't handle it)
					// WPF types
				if (dp.PropertyType == typeof(ImageSource))
				{
					var i = Properties.Resources.ResourceManager.GetObject(_name) as Bitmap;
					if (i == null)
					{
						return null;
					}
					// convert to something WPF can cope with, png will maintain the 
					// transparency of the bitmaps
					MemoryStream ms = new MemoryStream();
					// Saving as PNG keeps the bitmap's transparency when WPF decodes it.
					i.Save(ms, ImageFormat.Png);

					// back to the beginning for reading by the BitmapImage
					ms.Seek(0, SeekOrigin.Begin);

					BitmapImage bi = new BitmapImage();
					bi.BeginInit();
					// The stream is left open because BitmapImage reads it during EndInit;
					// rewinding first is required or it reads from the end.
					bi.StreamSource = ms;
					bi.EndInit();

					return bi;
				}
			}
			return null;
		}
	}
}
