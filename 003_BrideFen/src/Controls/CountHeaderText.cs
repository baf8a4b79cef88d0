/*
 * A WPF Label subclass that adds an integer count, a line brush and a double value as dependency
 * properties, so templates and bindings can read them, and looks up its default style by its own
 * type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BrideFen.Controls
{
    public class CountHeaderText : Label
    {
        /// <summary>
        /// Registered without metadata, so Number defaults to 0 and DoubleNumber to 0.0.
        /// </summary>
        public static DependencyProperty NumberProperty = DependencyProperty.Register("Number", typeof(int), typeof(CountHeaderText));
        /// <summary>
        /// Unless set, LineBrush is black.
        /// </summary>
        public static DependencyProperty LineBrushProperty = DependencyProperty.Register("LineBrush", typeof(Brush), typeof(CountHeaderText), new PropertyMetadata(Brushes.Black));
        public static DependencyProperty DoubleNumberProperty = DependencyProperty.Register("DoubleNumber", typeof(double), typeof(CountHeaderText));

        public int Number
        {
            get { return (int)GetValue(NumberProperty); }
            set { SetValue(NumberProperty, value); }
        }

        public Brush LineBrush
        {
            get { return (Brush)GetValue(LineBrushProperty); }
            set { SetValue(LineBrushProperty, value); }
        }

        public double DoubleNumber
        {
            get { return (double)GetValue(DoubleNumberProperty); }
            set { SetValue(DoubleNumberProperty, value); }
        }

        public CountHeaderText() : base()
        {
            // Without this key, WPF would apply Label's default style instead.
            this.DefaultStyleKey = typeof(CountHeaderText);
        }
    }
}
