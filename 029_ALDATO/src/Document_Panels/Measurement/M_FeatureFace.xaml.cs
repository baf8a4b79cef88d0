/*
 * Shows a face feature as a collapsible list of its faces. Whenever the bound feature changes, the
 * callback rebuilds one FaceData per face and publishes the face count. It then sets Center to the
 * average of the per-face vertex centroids, mapped through the feature's transformation. The two
 * toggle handlers flip the panel's or a face's expansion state and redraw the arrow glyph from one
 * of two path strings. The button raises UnselectEvent so that a parent can drop the feature.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using BrateTor.SimNCApiBasics;
using MatingLib;

namespace ALDATO.Document_Panels.Measurement
{
    /// <inheritdoc />
    /// <summary>
    ///     Interaction logic for M_FeatureFace.xaml
    /// </summary>
    public partial class M_FeatureFace : M_Feature
    {
        /// <summary>
        /// Backing field for NumFaces, so that every set can raise a change notification.
        /// </summary>
        private uint _numFaces;
        /// <summary>
        /// Path markup for the collapsed and expanded arrow glyphs; each toggle parses one of these
        /// into figures.
        /// </summary>
        public const string PathCollaped = @"M4,12l6,-6l-6,-6Z";
        public const string PathExpanded = @"M1.75,10.24l8.48,0l0,-8.48Z";


        /// <summary>
        /// The collection is get-only and observable, so bindings keep one instance and see each
        /// Clear and Add.
        /// </summary>
        public ObservableCollection<FaceData> Faces { get; } = new ObservableCollection<FaceData>();

        public M_FeatureFace()
        {
            this.InitializeComponent();
        }

        public bool Expanded { get; set; }

        protected override void ValueChangedCallback(DependencyPropertyChangedEventArgs e)
        {
            // Only FaceFace features are accepted; a null or other feature type throws
            // InvalidCastException.
            if (!(Feature is FeatureFace feature))
                throw new InvalidCastException();

            NumFaces = feature.NumberOfFaces;

            // The list is cleared first so that faces from the previous feature don't remain.
            Faces.Clear();
            for (uint i = 0; i < NumFaces; i++)
            {
                Faces.Add(new FaceData(feature, i));
            }

            // A face's centroid is the sum of its vertices divided by their count, e.g. (0,0,0),
            // (2,0,0) and (0,2,0) give (2/3, 2/3, 0).
            var centroids = Faces.Select((f) =>
                f.FaceVertices
                    .Aggregate(SPoint3.ORIGIN, (a, b) => a + b) / f.FaceVertices.Length
            ).ToArray();

            // This is an unweighted mean of the face centroids, so a face with many vertices
            // counts the same as a small one.
            Center = centroids.Aggregate(SPoint3.ORIGIN, (a, b) => a + b) / centroids.Length;
            // Only the transformed point is kept; both axis outputs are discarded.
            Global.ApplyTransformation(
                feature.Transformation,
                Center,
                SVector3.X_AXIS_POS,
                SVector3.Y_AXIS_POS,
                out var p,
                out _,
                out _);
            Center = p;
        }


        public uint NumFaces
        {
            get => _numFaces;
            set
            {
                _numFaces = value;
                OnPropertyChanged(nameof(NumFaces));
            }
        }


        private void ButtonBase_OnClick(object sender, RoutedEventArgs e) =>
            RaiseEvent(new RoutedEventArgs(UnselectEvent));

        /// <summary>
        /// Expanded is a plain auto-property, so the change is announced here by hand before the
        /// glyph is redrawn.
        /// </summary>
        private void Toggle_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Expanded = !Expanded;
            OnPropertyChanged(nameof(Expanded));

            Toggle.Data = new PathGeometry
            {
                Figures = PathFigureCollection.Parse(!Expanded ? PathCollaped : PathExpanded)
            };
        }

        /// <summary>
        /// Acts only when the sender is a Canvas whose DataContext is a FaceData and which holds a
        /// Path; in any other case the click is ignored.
        /// </summary>
        private void ToggleVertices_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (sender is Canvas c)
            {
                if (c.DataContext is FaceData fd)
                {
                    if (c.Children.OfType<Path>().FirstOrDefault() is Path path)
                    {
                        fd.Expanded = !fd.Expanded;
                        path.Data = new PathGeometry
                        {
                            Figures = PathFigureCollection.Parse(fd.Expanded ? PathExpanded : PathCollaped)
                        };
                    }
                }
            }
        }
    }
}
