/*
 * Shows the about dialog and, once the XAML has loaded, sets the view's image to a logo bitmap
 * taken from the MeasurementExtension assembly's resources.
 */
using System;
using System.Windows.Media.Imaging;

namespace ALDATO.Dialogs
{
    /// <summary>
    ///     Interaction logic for AboutBoxView.xaml
    /// </summary>
    public partial class AboutBoxView
    {
        public AboutBoxView()
        {
            InitializeComponent();

            var logo = new BitmapImage();
            // The source URI has to be set between BeginInit and EndInit, because the bitmap is
            // only loaded when EndInit is called.
            logo.BeginInit();
            logo.UriSource = new Uri("pack://application:,,,/MeasurementExtension;component/Images/" +
                                     "ALDATO_4.1_Logo.png");
            logo.EndInit();
            aboutView.Image = logo;
        }
    }
}
