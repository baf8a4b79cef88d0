/*
 * Shows a vector as a formatted string. The SVector3 change callback formats the vector with a
 * shared MUnitVector3Converter and stores the text in the read-only SVector property. When unit
 * settings change, the callback runs again with the current vector to refresh the text. WPF
 * doesn't call the callback for the ZERO default, so SVector stays null until a vector is set or
 * the settings change.
 */
using System.Windows;
using System.Windows.Controls;
using BrateTor.SimNCApiBasics;
using ALDATO.Design;

namespace ALDATO.Document_Panels.Measurement
{
    /// <summary>
    ///     Interaction logic for XYZVector.xaml
    /// </summary>
    public partial class XYZVector : StackPanel
    {
        private static readonly MUnitVector3Converter VectorConverter = new MUnitVector3Converter();

        public static readonly DependencyProperty SVector3Property = DependencyProperty.Register(
            nameof(SVector3),
            typeof(SVector3),
            typeof(XYZVector),
            new PropertyMetadata(SVector3.ZERO, ChangedCallback));

        /// <summary>
        /// The key is private, so only this class writes SVector, while SVectorProperty lets
        /// bindings read it.
        /// </summary>
        private static readonly DependencyPropertyKey SVectorPropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(SVector),
                typeof(string),
                typeof(XYZVector),
                new PropertyMetadata());

        public static readonly DependencyProperty SVectorProperty = SVectorPropertyKey.DependencyProperty;

        public XYZVector()
        {
            InitializeComponent();

            // The current vector is passed as both old and new value, because the callback uses
            // only NewValue.
            UnitConverter.SettingsChanged += (sender, args) => ChangedCallback(this,
                new DependencyPropertyChangedEventArgs(SVector3Property, SVector3, SVector3));
        }

        private static void ChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Does nothing unless the new value is an SVector3 and the target is an XYZVector.
            if (e.NewValue is SVector3 dv)
                if (d is XYZVector xyz)
                    xyz.SVector = VectorConverter.ConvertToString(dv);
        }

        public SVector3 SVector3
        {
            get => (SVector3)GetValue(SVector3Property);
            set => SetValue(SVector3Property, value);
        }

        public string SVector
        {
            get => (string)GetValue(SVectorPropertyKey.DependencyProperty);
            private set => SetValue(SVectorPropertyKey, value);
        }
    }
}
