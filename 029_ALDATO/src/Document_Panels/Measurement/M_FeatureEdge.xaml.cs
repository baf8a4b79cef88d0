/*
 * Edge measurement view: a Feature change transforms the edge's start and end vertices, stores
 * them as Point1 and Point2, and derives Center as their midpoint. It also copies the edge length,
 * and all of these are notifying properties for the XAML.
 */
using System;
using System.Windows;
using BrateTor.SimNCApiBasics;
using MatingLib;

namespace ALDATO.Document_Panels.Measurement
{
    /// <summary>
    /// Interaction logic for M_FeatureEdge.xaml
    /// </summary>
    public partial class M_FeatureEdge
    {
        public M_FeatureEdge()
        {
            InitializeComponent();
        }

        private SPoint3 _point1;
        public SPoint3 Point1
        {
            get => _point1;
            set
            {
                _point1 = value;
                OnPropertyChanged(nameof(Point1));
            }
        }

        private SPoint3 _point2;
        public SPoint3 Point2
        {
            get => _point2;
            set
            {
                _point2 = value;
                OnPropertyChanged(nameof(Point2));
            }
        }
        
        private double _length;

        public double Length
        {
            get => _length;
            set
            {
                _length = value;
                OnPropertyChanged(nameof(Length));
            }
        }

        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(UnselectEvent));
        }

        protected override void ValueChangedCallback(DependencyPropertyChangedEventArgs e)
        {
            // Any Feature other than a FeatureEdge throws; the variable named circle holds the
            // edge.
            if (!(Feature is FeatureEdge circle))
            {
                throw new InvalidCastException();
            }
            
            _ = circle.Transformation.ApplyTransformation(circle.StartVertex, SVector3.X_AXIS_POS, SVector3.Y_AXIS_POS, out var point1, out _, out _);
            Point1 = point1;
            _ = circle.Transformation.ApplyTransformation(circle.EndVertex, SVector3.X_AXIS_POS, SVector3.Y_AXIS_POS, out var point2, out _, out _);
            Point2 = point2;
            // Midpoint of the transformed endpoints, so it must follow both assignments above; for
            // example, (0,0,0) and (10,4,2) give (5,2,1).
            Center = (Point1 + Point2) / 2;
            // Length is taken from the edge itself, not computed from Point1 and Point2.
            Length = circle.Length;
        }
    }
}
