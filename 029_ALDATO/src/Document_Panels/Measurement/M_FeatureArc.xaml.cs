/*
 * Arc measurement view: when the bound Feature changes, it copies the arc's transformed center,
 * start and end points into notifying properties that the XAML binds to. It also copies the arc's
 * global normal, radius and rotation direction. Its button raises the bubbling Unselect event.
 */
using System;
using System.Windows;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCCoreApi;
using MatingLib;

namespace ALDATO.Document_Panels.Measurement
{
    /// <summary>
    /// Interaction logic for M_FeatureArc.xaml
    /// </summary>
    public partial class M_FeatureArc
    {
        public M_FeatureArc()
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

        private SPoint3 _start;

        public SPoint3 Start
        {
            get => _start;
            set
            {
                _start = value;
                OnPropertyChanged(nameof(Start));
            }
        }

        private SPoint3 _end;

        public SPoint3 End
        {
            get => _end;
            set
            {
                _end = value;
                OnPropertyChanged(nameof(End));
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

        private ERotationDirection _direction;

        public ERotationDirection Direction
        {
            get => _direction;
            set
            {
                _direction = value;
                OnPropertyChanged(nameof(Direction));
            }
        }

        /// <summary>
        /// Raises Unselect, which bubbles to the M_Base handler that the base class attached when
        /// Base was set.
        /// </summary>
        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(UnselectEvent));
        }
        protected override void ValueChangedCallback(DependencyPropertyChangedEventArgs e)
        {
            // Any Feature that is not a FeatureArc throws, and the exception leaves the property
            // callback.
            if (!(Feature is FeatureArc arc))
            {
                throw new InvalidCastException();
            }
            
            // ApplyTransformation is given the point with the positive X and Y axes. Only the
            // transformed point is kept; the other outputs and the return value are discarded.
            _ = arc.Transformation.ApplyTransformation(arc.Center, SVector3.X_AXIS_POS, SVector3.Y_AXIS_POS, out var center, out _, out _);
            Center = center;
            _ = arc.Transformation.ApplyTransformation(arc.StartVertex, SVector3.X_AXIS_POS, SVector3.Y_AXIS_POS, out var start, out _, out _);
            Start = start;
            _ = arc.Transformation.ApplyTransformation(arc.EndVertex, SVector3.X_AXIS_POS, SVector3.Y_AXIS_POS, out var end, out _, out _);
            End = end;
            // Normal, radius and direction are read straight from the arc, not passed through the
            // transformation, and each assignment raises its own PropertyChanged.
            Normal = arc.NormalGlobal;
            Radius = arc.Radius;
            Direction = arc.Orientation;
        }
    }
}
