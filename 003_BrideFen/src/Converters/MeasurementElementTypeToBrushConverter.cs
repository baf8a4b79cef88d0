/*
 * Picks the drawing brush for a measurement element type. Each type has an enabled and a disabled
 * variant, chosen by a boolean converter parameter. All fourteen brushes are resolved once from
 * application resources when the converter is created, so later conversions only read fields. Each
 * of the seven handled types maps to its own pair.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace BrideFen.Converters
{
    [ValueConversion(typeof(MeasurementElementType), typeof(System.Windows.Media.Brush))]
    public class MeasurementElementTypeToBrushConverter : OneWayValueConverterBase
    {
        /// <summary>
        /// Each pair holds a normal brush and its Disabled counterpart. Wall, max wall and gap use
        /// the WallThickness, MaxWallThickness and GapDistance resource keys.
        /// </summary>
        private readonly Brush pointDrawingBrush;
        private readonly Brush disabledPointDrawingBrush;
        private readonly Brush edgeDrawingBrush;
        private readonly Brush disabledEdgeDrawingBrush;
        private readonly Brush circleDrawingBrush;
        private readonly Brush disabledCircleDrawingBrush;
        private readonly Brush planeDrawingBrush;
        private readonly Brush disabledPlaneDrawingBrush;
        private readonly Brush wallDrawingBrush;
        private readonly Brush disabledWallDrawingBrush;
        private readonly Brush maxWallDrawingBrush;
        private readonly Brush disabledMaxWallDrawingBrush;
        private readonly Brush gapDrawingBrush;
        private readonly Brush disabledGapDrawingBrush;

        /// <summary>
        /// Runs when XAML instantiates the converter, so every key must already be reachable from
        /// Application.Current. FindResource throws on the first missing key, and the converter is
        /// then not created.
        /// </summary>
        public MeasurementElementTypeToBrushConverter()
        {
            pointDrawingBrush =
                (Brush)Application.Current.FindResource("PointDrawingBrush");

            disabledPointDrawingBrush =
                (Brush)Application.Current.FindResource("DisabledPointDrawingBrush");

            edgeDrawingBrush =
                (Brush)Application.Current.FindResource("EdgeDrawingBrush");

            disabledEdgeDrawingBrush =
                (Brush)Application.Current.FindResource("DisabledEdgeDrawingBrush");

            circleDrawingBrush =
                (Brush)Application.Current.FindResource("CircleDrawingBrush");

            disabledCircleDrawingBrush =
                (Brush)Application.Current.FindResource("DisabledCircleDrawingBrush");

            planeDrawingBrush =
                (Brush)Application.Current.FindResource("PlaneDrawingBrush");

            disabledPlaneDrawingBrush =
                (Brush)Application.Current.FindResource("DisabledPlaneDrawingBrush");

            wallDrawingBrush =
                (Brush)Application.Current.FindResource("WallThicknessDrawingBrush");

            disabledWallDrawingBrush =
                (Brush)Application.Current.FindResource("DisabledWallThicknessDrawingBrush");

            gapDrawingBrush =
                (Brush)Application.Current.FindResource("GapDistanceDrawingBrush");

            disabledGapDrawingBrush =
                (Brush)Application.Current.FindResource("DisabledGapDistanceDrawingBrush");

            maxWallDrawingBrush =
                (Brush)Application.Current.FindResource("MaxWallThicknessDrawingBrush");

            disabledMaxWallDrawingBrush =
                (Brush)Application.Current.FindResource("DisabledMaxWallThicknessDrawingBrush");
        }

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter must be a boxed bool, for example from x:Static or a typed resource. A
            // plain string written in XAML makes the cast throw. True selects the normal brush and
            // false the disabled one.
            var isLeft = (bool)parameter;
            // Matching is on exact values: Vertex with true returns the point brush, and Arc with
            // false returns the disabled circle brush.
            switch ((MeasurementElementType)value)
            {
                case MeasurementElementType.Vertex:
                    return isLeft ? pointDrawingBrush : disabledPointDrawingBrush;
                case MeasurementElementType.Edge:
                    return isLeft ? edgeDrawingBrush : disabledEdgeDrawingBrush;
                case MeasurementElementType.Arc:
                    return isLeft ? circleDrawingBrush : disabledCircleDrawingBrush;
                case MeasurementElementType.Face:
                    return isLeft ? planeDrawingBrush : disabledPlaneDrawingBrush;
                case MeasurementElementType.Wall:
                    return isLeft ? wallDrawingBrush : disabledWallDrawingBrush;
                case MeasurementElementType.MaxWall:
                    return isLeft ? maxWallDrawingBrush : disabledMaxWallDrawingBrush;
                case MeasurementElementType.Gap:
                    return isLeft ? gapDrawingBrush : disabledGapDrawingBrush;
                default:
                    // Any value outside the seven cases throws. A new enum member therefore needs
                    // a case here and a pair of brush resources.
                    throw new NotImplementedException();
            }
        }
    }
}
