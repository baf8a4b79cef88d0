/*
 * Loads the face-vertex view's XAML; the value-change hook has an empty body, so changes reaching
 * it update nothing.
 */
using System.Windows;

namespace ALDATO.Document_Panels.Measurement
{
    /// <summary>
    /// Interaction logic for M_FaceVertexData.xaml
    /// </summary>
    public partial class M_FaceVertexData
    {
        public M_FaceVertexData()
        {
            InitializeComponent();
        }

        protected override void ValueChangedCallback(DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
