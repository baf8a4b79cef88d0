/*
 * Chooses between two application drawing brushes by a boolean, with true giving the selected
 * brush and false the unselected one.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace BrideFen.Converters
{
    [ValueConversion(typeof(bool), typeof(System.Windows.Media.Brush))]
    public class BooleanToDrawingBrushConverter : OneWayValueConverterBase
    {
        private readonly Brush selectedDrawingBrush;
        private readonly Brush unselectedDrawingBrush;

        /// <summary>
        /// Both resources are looked up once here. Application.Current must therefore exist and
        /// hold both keys when XAML creates the converter, because FindResource throws if a key is
        /// missing.
        /// </summary>
        public BooleanToDrawingBrushConverter()
        {
            selectedDrawingBrush =
                (Brush)Application.Current.FindResource("IsSelectedDrawingBrush");

            unselectedDrawingBrush =
                (Brush)Application.Current.FindResource("UnSelectedDrawingBrush");
        }

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return
                !(bool)value ? unselectedDrawingBrush : selectedDrawingBrush;
        }
    }
}
