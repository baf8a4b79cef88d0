using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BrideFen.Controls.Backstage
{
    /// <summary>
    /// About page: the host sets the logo through Image and the about data as data context.
    /// </summary>
    public partial class AboutView : UserControl
    {
        public static readonly DependencyProperty ImageProperty = DependencyProperty.Register(
            "Image", typeof(ImageSource), typeof(AboutView));

        public ImageSource Image
        {
            get { return (ImageSource)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }

        public AboutView()
        {
            InitializeComponent();
        }
    }
}
