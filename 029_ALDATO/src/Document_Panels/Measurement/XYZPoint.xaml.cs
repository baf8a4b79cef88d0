/*
 * Shows a point as a formatted string. The SPoint3 change callback copies the coordinates into an
 * MVector3 and formats it with a shared converter built on LengthConverter. It stores the result
 * in the read-only SPoint property. A unit-settings change re-runs the callback with the current
 * point so the text follows the new units. WPF doesn't call the callback for the ORIGIN default,
 * so SPoint stays null until a point is set or the settings change.
 */
using System.Windows;
using System.Windows.Controls;
using BrateTor.SimNCApiBasics;
using ALDATO.Design;
using LengthConverter = ALDATO.Design.LengthConverter;

namespace ALDATO.Document_Panels.Measurement
{
    /// <summary>
    ///     Interaction logic for XYZPoint.xaml
    /// </summary>
    public partial class XYZPoint : StackPanel
    {
        /// <summary>
        /// Static, so a single converter formats the points of every XYZPoint.
        /// </summary>
        private static readonly UnitVector3Converter<LengthConverter, MVector3> PointConverter =
            new UnitVector3Converter<LengthConverter, MVector3>();

        public static readonly DependencyProperty SPoint3Property = DependencyProperty.Register(
            nameof(SPoint3),
            typeof(SPoint3),
            typeof(XYZPoint),
            new PropertyMetadata(SPoint3.ORIGIN, ChangedCallback));

        /// <summary>
        /// The key is private, so only this class writes SPoint, while bindings read it through
        /// SPointProperty.
        /// </summary>
        private static readonly DependencyPropertyKey SPointPropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(SPoint),
                typeof(string),
                typeof(XYZPoint),
                new PropertyMetadata());

        public static readonly DependencyProperty SPointProperty = SPointPropertyKey.DependencyProperty;

        public XYZPoint()
        {
            InitializeComponent();

            // Both old and new values are the current point, since the callback reads only
            // NewValue.
            UnitConverter.SettingsChanged += (sender, args) => ChangedCallback(this,
                new DependencyPropertyChangedEventArgs(SPoint3Property, SPoint3, SPoint3));
        }

        private static void ChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is SPoint3 dv)
            {
                if (d is XYZPoint xyz)
                {
                    // The coordinates are copied into an MVector3 because that is the type the
                    // converter formats.
                    var v = new MVector3(dv.X, dv.Y, dv.Z);
                    xyz.SPoint = PointConverter.ConvertToString(v);
                }
            }
        }

        public SPoint3 SPoint3
        {
            get => (SPoint3)GetValue(SPoint3Property);
            set => SetValue(SPoint3Property, value);
        }

        public string SPoint
        {
            get => (string)GetValue(SPointPropertyKey.DependencyProperty);
            private set => SetValue(SPointPropertyKey, value);
        }
    }
}
