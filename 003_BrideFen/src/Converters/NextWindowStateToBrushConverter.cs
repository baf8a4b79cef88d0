/*
 * Shows the icon for the state the window would switch to. Normal and Minimized give the maximize
 * brush, and Maximized gives the normal brush.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace BrideFen.Converters
{
    [ValueConversion(typeof(WindowState), typeof(System.Windows.Media.DrawingBrush))]
    public class NextWindowStateToBrushConverter : OneWayValueConverterBase
    {
        private readonly Brush normalWindowStateDrawingBrush;
        private readonly Brush maxWindowStateDrawingBrush;

        /// <summary>
        /// Both brushes are looked up once at construction. Application.Current and both resource
        /// keys must exist when the converter is created, or FindResource throws.
        /// </summary>
        public NextWindowStateToBrushConverter()
        {
            normalWindowStateDrawingBrush =
                (Brush)Application.Current.FindResource("NormalWindowStateDrawingBrush");

            maxWindowStateDrawingBrush =
                (Brush)Application.Current.FindResource("MaxWindowStateDrawingBrush");
        }

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (WindowState)value != WindowState.Maximized
                       ? maxWindowStateDrawingBrush
                       : normalWindowStateDrawingBrush;
        }
    }
}
