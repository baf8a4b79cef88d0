/*
 * Circle measurement view: a Feature change copies the circle's transformed center, global normal
 * and radius into notifying properties for the XAML, and its button raises the bubbling Unselect
 * event.
 */
using System;
using System.Windows;
using BrateTor.SimNCApiBasics;
using MatingLib;

namespace ALDATO.Document_Panels.Measurement
{
    /// <summary>
    /// Interaction logic for M_FeatureCircle.xaml
    /// </summary>
    public partial class M_FeatureCircle
    {
        public M_FeatureCircle()
        {
            InitializeComponent();
        }

        private SVector3 _normal;
        public SVector3 Normal
        {
            get => _normal;
            set
            {
                _normal = value;
                OnPropertyChanged(nameof(Normal));
            }
        }

        private double _radius;

        public double Radius
        {
            get => _radius;
            set
            {
                _radius = value;
                OnPropertyChanged(nameof(Radius));
            }
        }
        /// <summary>
        /// Raises Unselect so that the handler attached from Base runs.
        /// </summary>
        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(UnselectEvent));
        }
        protected override void ValueChangedCallback(DependencyPropertyChangedEventArgs e)
        {
            // Throws InvalidCastException for any Feature that is not a FeatureCircle.
            if (!(Feature is FeatureCircle circle))
            {
                throw new InvalidCastException();
            }
            
            // Only the transformed center from ApplyTransformation is used; the normal and radius
            // come directly from the circle.
            var result = circle.Transformation.ApplyTransformation(circle.Center, SVector3.X_AXIS_POS, SVector3.Y_AXIS_POS, out var center, out _, out _);
            Center = center;
            Normal = circle.NormalGlobal;
            Radius = circle.Radius;
            
        }
    }
}
