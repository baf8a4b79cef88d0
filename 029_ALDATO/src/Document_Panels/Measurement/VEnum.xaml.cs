/*
 * Shows an enum value as the name of its member. The dependency property stores an Enum, and its
 * change callback writes Enum.GetName(EnumType, value) into SV. The CLR Value property exposes the
 * number as a double. Its setter truncates that number to a long and boxes it as EnumType, so
 * EnumType has to be set before Value is assigned. A unit-settings change re-runs the callback
 * with the stored value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ALDATO.Design;
using LengthConverter = ALDATO.Design.LengthConverter;

namespace ALDATO.Document_Panels.Measurement
{
    /// <summary>
    /// Interaction logic for VEnum.xaml
    /// </summary>
    public partial class VEnum : TextBlock
    {
        protected static readonly LengthConverter LengthConverter = new LengthConverter();
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value),
            typeof(Enum),
            typeof(VEnum),
            new PropertyMetadata(null, ChangedCallback));

        public static readonly DependencyProperty EnumTypeProperty = DependencyProperty.Register(
            nameof(EnumType),
            typeof(Type),
            typeof(VEnum),
            new PropertyMetadata());

        /// <summary>
        /// The key itself is public, and SV has a public setter, so any code can overwrite the
        /// shown name.
        /// </summary>
        public static readonly DependencyPropertyKey SVProperty = DependencyProperty.RegisterReadOnly(
            nameof(SV),
            typeof(string),
            typeof(VEnum),
            new PropertyMetadata());


        public VEnum()
        {
            InitializeComponent();
            // The stored value is read through GetValue, because the Value property would return a
            // double rather than an Enum.
            UnitConverter.SettingsChanged += (sender, args) => ChangedCallback(this,
                new DependencyPropertyChangedEventArgs(ValueProperty, GetValue(ValueProperty), GetValue(ValueProperty)));
        }

        private static void ChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A null value leaves SV unchanged. Enum.GetName returns null for numbers that have no
            // named member, such as flag combinations.
            if (e.NewValue is Enum dv)
                if (d is VEnum vEnum)
                    vEnum.SV = Enum.GetName(vEnum.EnumType, dv);
        }

        public double Value
        {
            get => Convert.ToDouble(GetValue(ValueProperty));
            // A fraction is truncated by the cast, e.g. 2.9 becomes member 2. A null EnumType
            // makes Enum.ToObject throw.
            set => SetValue(ValueProperty, Enum.ToObject(EnumType, (long)value));
        }

        public Type EnumType
        {
            get => (Type)GetValue(EnumTypeProperty);
            set => SetValue(EnumTypeProperty, value);
        }

        public string SV
        {
            get => (string)GetValue(SVProperty.DependencyProperty);
            set => SetValue(SVProperty, value);
        }
    }
}
