using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using BrideFen.Interaction;

namespace BrideFen.Controls
{
    /// <summary>
    /// Shows where the current value of a drive lies between its minimum and maximum: the
    /// template's ellipse is placed on the template's canvas.
    /// </summary>
    [TemplatePart(Name = "Part_Canvas", Type = typeof(Canvas))]
    [TemplatePart(Name = "Part_CurrentValueEllipse", Type = typeof(Ellipse))]
    public class DriveStatus : Control
    {
        protected Canvas canvas;
        private Ellipse currentValueEllipse;

        public static DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(DriveStatus), new PropertyMetadata(0d, OnRangeChanged));
        public static DependencyProperty MinValueProperty = DependencyProperty.Register("MinValue", typeof(double), typeof(DriveStatus), new PropertyMetadata(0d, OnRangeChanged));
        public static DependencyProperty MaxValueProperty = DependencyProperty.Register("MaxValue", typeof(double), typeof(DriveStatus), new PropertyMetadata(0d, OnRangeChanged));

        /// <summary>
        /// Number of fraction digits of the shown values; the template's texts are refreshed when it
        /// changes.
        /// </summary>
        public static DependencyProperty DigitsProperty = DependencyProperty.Register("Digits", typeof(int), typeof(DriveStatus), new PropertyMetadata(3, OnDigitsChanged));

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public double MinValue
        {
            get { return (double)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }

        public double MaxValue
        {
            get { return (double)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        public int Digits
        {
            get { return (int)GetValue(DigitsProperty); }
            set { SetValue(DigitsProperty, value); }
        }

        private static void OnRangeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ((DriveStatus)sender).SetCurrentValuePosEllipse();
        }

        private static void OnDigitsChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ((DriveStatus)sender).UpdateTextDigits();
        }

        public DriveStatus()
        {
            SizeChanged += (a, b) => SetCurrentValuePosEllipse();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            canvas = Template.FindName("Part_Canvas", this) as Canvas;
            currentValueEllipse = Template.FindName("Part_CurrentValueEllipse", this) as Ellipse;
        }

        /// <summary>
        /// Centres the ellipse on the position of the current value; missing template parts are
        /// skipped.
        /// </summary>
        protected void SetCurrentValuePosEllipse()
        {
            if (canvas == null || currentValueEllipse == null)
                return;

            Canvas.SetLeft(currentValueEllipse, ComputeCanvasPosition(canvas.ActualWidth, Value) - currentValueEllipse.ActualWidth / 2);
        }

        /// <summary>
        /// Maps the value linearly from MinValue..MaxValue onto 0..canvasLength; values outside the
        /// range stay at its ends, and an empty range gives 0.
        /// </summary>
        protected virtual double ComputeCanvasPosition(double canvasLength, double machineValue)
        {
            var range = MaxValue - MinValue;
            if (range <= 0)
                return 0;

            var value = Math.Max(MinValue, Math.Min(MaxValue, machineValue));
            return (value - MinValue) * (canvasLength / range);
        }

        protected virtual void UpdateTextDigits()
        {
        }

        protected static void UpdateBindingTarget(FrameworkElement frameworkElement, DependencyProperty dependencyProperty)
        {
            BindingHelpers.UpdateBindingTarget(frameworkElement, dependencyProperty);
        }
    }
}
