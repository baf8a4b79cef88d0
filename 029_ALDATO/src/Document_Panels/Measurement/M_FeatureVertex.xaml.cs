/*
 * Shows one vertex feature. When the bound value changes, the vertex is taken into the main frame
 * and stored in Center. The button raises UnselectEvent.
 */
using System.Windows;
using BrateTor.SimNCApiBasics;
using MatingLib;
using ALDATO.Properties;

namespace ALDATO.Document_Panels.Measurement
{
    public partial class M_FeatureVertex
    {
        public M_FeatureVertex()
        {
            InitializeComponent();
        }

        protected override void ValueChangedCallback(DependencyPropertyChangedEventArgs e)
        {
            // A Feature that isn't a FeatureVertex, including null, throws InvalidCastException.
            if (!(Feature is FeatureVertex feature))
            {
                throw new System.InvalidCastException();
            }

            // The return value and both direction results are unused; only the transformed vertex
            // is kept.
            var result = Global.ApplyTransformation(feature.Transformation, feature.Vertex, SVector3.X_AXIS_POS, 
                SVector3.Y_AXIS_POS, out var centerPointInMainframe, out _, out _);
            Center = centerPointInMainframe;
        }

        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(UnselectEvent));
        }
    }
}
