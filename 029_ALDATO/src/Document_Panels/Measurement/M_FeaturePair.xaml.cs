/*
 * Shows a pair of measured features and the offset between them. When the bound value changes,
 * each feature's center is taken into the main frame with Global.ApplyTransformation, each title
 * is set from its feature type, and the offset and its length are published through
 * change-notifying properties for the view. The button raises UnselectEvent.
 */
using System.Windows;
using BrateTor.SimNCApiBasics;
using MatingLib;
using ALDATO.Properties;

namespace ALDATO.Document_Panels.Measurement
{
    public partial class M_FeaturePair
    {
        private SPoint3 _distance;

        private double _distance3d;

        public M_FeaturePair()
        {
            InitializeComponent();
        }

        protected override void ValueChangedCallback(DependencyPropertyChangedEventArgs e)
        {
            // Only the transformed point is kept; the two direction results for the X and Y axes
            // are discarded.
            Global.ApplyTransformation(FeaturePair.Transformation1, FeaturePair.Center1, SVector3.X_AXIS_POS, SVector3.Y_AXIS_POS, out var centerPointInMainframe, out _, out _);
            Title1.Text = FeatureTitle(FeaturePair.FeatureType1); 

            Global.ApplyTransformation(FeaturePair.Transformation2, FeaturePair.Center2, SVector3.X_AXIS_POS, SVector3.Y_AXIS_POS, out var centerPointInMainframe2, out _, out _);
            Title2.Text = FeatureTitle(FeaturePair.FeatureType2); 

            // The offset points from the first center to the second, so swapping them flips its
            // sign. For example, centers (1,0,0) and (4,4,0) give (3,4,0), and the length is 5.
            Distance = centerPointInMainframe2 - centerPointInMainframe;
            // This must run after Distance is set, because it reads the new value back through the
            // getter.
            Distance3d = Distance.Norm;
        }

        private string FeatureTitle(FeatureType featureType)
        {
            switch (featureType)
            {
                case FeatureType.Face:
                    return Properties.Resources.FEAT_Face;

                case FeatureType.Edge:
                    return Properties.Resources.FEAT_Edge;

                case FeatureType.Vertex:
                    return Properties.Resources.FEAT_Vertex;

                case FeatureType.Arc:
                    return Properties.Resources.FEAT_Arc;

                case FeatureType.Circle:
                    return Properties.Resources.FEAT_Circle;

                default:
                    // Any other feature type gets a plain coordinate label rather than a resource
                    // string.
                    return "X Y Z";
            }
        }

        public SPoint3 Distance
        {
            get => _distance;
            set
            {
                _distance = value;
                // The name passed here must match the property name exactly, or bindings to
                // Distance won't refresh.
                OnPropertyChanged("Distance");
            }
        }

        public double Distance3d
        {
            get => _distance3d;
            set
            {
                _distance3d = value;
                OnPropertyChanged("Distance3d");
            }
        }

        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(UnselectEvent));
        }
    }
}
