/*
 * Shows a length value as text. Setting Value runs the change callback, which rounds the value to
 * six decimals and formats it with a shared LengthConverter. The result goes into the read-only SV
 * property. When unit settings change, the callback runs again with the current value, so SV picks
 * up the new units. WPF doesn't call the callback for the default value, so SV stays null until
 * Value is set or the settings change.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ALDATO.Design;
using LengthConverter = ALDATO.Design.LengthConverter;

namespace ALDATO.Document_Panels.Measurement
{
    /// <summary>
    /// Interaction logic for VDouble.xaml
    /// </summary>
    public partial class VDouble : TextBoxEx
    {
        /// <summary>
        /// One converter instance is shared by every VDouble.
        /// </summary>
        protected static readonly LengthConverter LengthConverter = new LengthConverter();
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value),
            typeof(double),
            typeof(VDouble),
            new PropertyMetadata(0d, ChangedCallback));

        /// <summary>
        /// The key is private, so only this class can write SV, while the public SVProperty lets
        /// bindings read it.
        /// </summary>
        private static readonly DependencyPropertyKey SVPropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(SV),
                typeof(string),
                typeof(VDouble),
                new PropertyMetadata());
        public static readonly DependencyProperty SVProperty = SVPropertyKey.DependencyProperty;

        private Brush _defaultForeground;


        public VDouble()
        {
            InitializeComponent();
            _defaultForeground = Foreground;

            // The old and new values passed here are both the current Value, because the callback
            // reads only NewValue.
            UnitConverter.SettingsChanged += (sender, args) => ChangedCallback(this,
                new DependencyPropertyChangedEventArgs(ValueProperty, Value, Value));
        }

        /// <summary>
        /// Does nothing unless the new value is a double and the target is a VDouble.
        /// </summary>
        private static void ChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is double dv)
                if (d is VDouble vdouble)
                    vdouble.SV = LengthConverter.ConvertToString(Math.Round(dv, 6, MidpointRounding.AwayFromZero));
        }

        public double Value
        {
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public string SV
        {
            get => (string)GetValue(SVPropertyKey.DependencyProperty);
            private set => SetValue(SVPropertyKey, value);
        }
    }
}
