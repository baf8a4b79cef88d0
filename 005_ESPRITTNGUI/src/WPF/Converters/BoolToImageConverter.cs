/*
 * Picks one of two images for a bool, for use in WPF bindings. The two images are dependency
 * properties, so they can be set or bound in XAML. Convert returns null unless the input is a bool
 * and the requested type is exactly ImageSource. ConvertBack throws, so the converter only works
 * in one direction.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;



namespace ESPRIT_TNG.UI.WPF.Converters
{
	/// <summary>
	/// Deriving from DependencyObject lets TrueImage and FalseImage be registered as dependency
	/// properties, stored through GetValue and SetValue.
	/// </summary>
	public class BoolToImageConverter : DependencyObject, IValueConverter
	{
		public BoolToImageConverter()
		{
		}
		public static  readonly DependencyProperty TrueImageProperty =
			DependencyProperty.Register("TrueImage", typeof(ImageSource), typeof(BoolToImageConverter));

		public static readonly DependencyProperty FalseImageProperty =
			DependencyProperty.Register("FalseImage", typeof(ImageSource), typeof(BoolToImageConverter));

		public ImageSource TrueImage
		{
			get
			{
				return this.GetValue(TrueImageProperty) as ImageSource;
			}
			set
			{
				this.SetValue(TrueImageProperty, value);
			}
		}

		public ImageSource FalseImage
		{
			get
			{
				return this.GetValue(FalseImageProperty) as ImageSource;
			}
			set
			{
				this.SetValue(FalseImageProperty, value);
			}
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (!(value is bool))
				return null;

			if (targetType != typeof(ImageSource))
				return null;

			return ((bool)value)?  this.TrueImage : this.FalseImage;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
