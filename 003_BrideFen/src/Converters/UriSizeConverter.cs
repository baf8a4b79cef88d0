/*
 * Loads a BitmapFrame from the bound Uri and searches its decoder's frames, so every frame the
 * decoder holds is a candidate.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Text;

namespace BrideFen.Converters
{
	/// <summary>
	///   Selects the 32-bit frame with the requested pixel height from an image.
	/// </summary>
	[ValueConversion(typeof(string), typeof(BitmapFrame))]
	public class UriSizeConverter : OneWayValueConverterBase
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var bi = BitmapFrame.Create((Uri)value);
			// The parameter is parsed before the try, so a non-numeric value throws out of Convert
			// instead of reaching the message box.
			var size = Int32.Parse((string)parameter);
			try
			{
				// First throws when no frame matches. The catch then shows the requested size in a
				// message box and returns null.
				return bi.Decoder.Frames.First(x => x.PixelHeight == size && x.Format.BitsPerPixel == 32);
			}
			catch (Exception)
			{
				MessageBox.Show("Image is missing requested format " + size.ToString(CultureInfo.InvariantCulture));
				return null;
			}
		}
	}
}
