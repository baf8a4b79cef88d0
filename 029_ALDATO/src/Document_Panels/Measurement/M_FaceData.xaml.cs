/*
 * Code-behind for a face-data row: clicking its toggle canvas flips the bound FaceData's Expanded
 * flag and swaps the canvas's icon geometry to match. The feature-change hook is left empty.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace ALDATO.Document_Panels.Measurement
{
    /// <summary>
    /// Interaction logic for M_FaceData.xaml
    /// </summary>
    public partial class M_FaceData
    {
        public M_FaceData()
        {
            InitializeComponent();
        }

        private void Toggle_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // All three checks must pass: a Canvas sender, a FaceData context and a Path child. If
            // any check fails, the click is ignored.
            if (sender is Canvas canvas && canvas.DataContext is FaceData data &&
                canvas.Children.OfType<Path>().FirstOrDefault() is {} path)
            {
                data.Expanded = !data.Expanded;
                path.Data = new PathGeometry {Figures = PathFigureCollection.Parse(data.Expanded ? "F1 M21,29L24,37L32,40L24,43L21,51L18,43L11,40L18,37L21,29 Z" : "F1 M40,29L37,37L29,40L37,43L40,51L43,43L51,40L43,37L40,29 Z")};
            }
        }

        protected override void ValueChangedCallback(DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
