/*
 * Abstract base for measurement views that show one feature or feature pair. Three dependency
 * properties carry the Feature, the FeaturePair and the owning M_Base. Their static callbacks
 * forward non-null Feature or FeaturePair changes to the subclass's ValueChangedCallback, and when
 * Base is set they subscribe the base's Feature_Unselect handler to the bubbling Unselect event.
 * Line styles are built once and registered per instance under fixed resource keys for XAML to
 * use.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;
using BrateTor.SimNCApiBasics;
using EspritTNGCustomDataIO.Annotations;
using MatingLib;

namespace ALDATO.Document_Panels.Measurement
{
    public abstract class M_Feature : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Built once in the static constructor and shared by every instance; the four other styles
        /// derive from it through BasedOn.
        /// </summary>
        private static readonly Style lineStyle;
        private static readonly Style horizontalLineStyle;
        private static readonly Style verticalLineStyle;
        private static readonly Style horizontalLineStyleTop;
        private static readonly Style verticalLineStyleLeft;

        public static readonly DependencyProperty FeatureProperty =
            DependencyProperty.Register("Feature", typeof(Feature), typeof(M_Feature), new FrameworkPropertyMetadata(FeatureChangedCallback));

        public static readonly DependencyProperty FeaturePairProperty =
            DependencyProperty.Register("FeaturePair", typeof(FeaturePair), typeof(M_Feature), new FrameworkPropertyMetadata(FeaturePairChangedCallback));

        public static readonly DependencyProperty BaseProperty =
            DependencyProperty.Register("Base", typeof(M_Base), typeof(M_Feature), new FrameworkPropertyMetadata(BaseChangedCallback));

        /// <summary>
        /// Bubbles, so a handler attached on this control or on any ancestor sees the event raised
        /// by a subclass's button.
        /// </summary>
        public static readonly RoutedEvent UnselectEvent = EventManager.RegisterRoutedEvent("Unselect", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(M_Feature));

        public event RoutedEventHandler Unselect
        {
            add => AddHandler(UnselectEvent, value);
            remove => RemoveHandler(UnselectEvent, value);
        }

        static M_Feature()
        {
            lineStyle = new Style
            {
                TargetType = typeof(Line),
                Setters =
                {
                    new Setter(Shape.StretchProperty, Stretch.Fill),
                    new Setter(Panel.ZIndexProperty, 100)
                }
            };
            // A line from (0,0) to (1,0) with Stretch.Fill spans the full cell width, and
            // bottom-aligned it draws as a bottom border. Its column span comes from the nearest
            // ancestor Grid through a binding; if that binding yields no value, the span stays at
            // its default of 1.
            horizontalLineStyle = new Style
            {
                TargetType = typeof(Line),
                BasedOn = lineStyle,
                Setters =
                {
                    new Setter(Line.X2Property, 1d),
                    new Setter(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Bottom),
                    new Setter(Grid.ColumnSpanProperty, new Binding("ColumnSpanSourcePath")
                    {
                        RelativeSource = new RelativeSource {Mode = RelativeSourceMode.FindAncestor, AncestorType = typeof(Grid)}
                    })
                }
            };
            // Mirror of the horizontal style: a Y2 of 1 stretched to full height and right-aligned
            // gives a right border, with the row span bound the same way.
            verticalLineStyle = new Style
            {
                TargetType = typeof(Line),
                BasedOn = lineStyle,
                Setters =
                {
                    new Setter(Line.Y2Property, 1d),
                    new Setter(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Right),
                    new Setter(Grid.RowSpanProperty, new Binding("RowSpanSourcePath")
                    {
                        RelativeSource = new RelativeSource {Mode = RelativeSourceMode.FindAncestor, AncestorType = typeof(Grid)}
                    })
                }
            };
            // These two styles override only the alignment, giving top and left borders that keep
            // the same span bindings.
            horizontalLineStyleTop = new Style
            {
                TargetType = typeof(Line),
                BasedOn = horizontalLineStyle,
                Setters = {new Setter(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Top)}
            };
            verticalLineStyleLeft = new Style
            {
                TargetType = typeof(Line),
                BasedOn = verticalLineStyle,
                Setters = {new Setter(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Left)}
            };
        }

        /// <summary>
        /// Runs before a subclass constructor calls InitializeComponent, so the keys exist when the
        /// XAML resolves them. Each instance has its own resource dictionary, so these Add calls do
        /// not collide across instances.
        /// </summary>
        protected M_Feature()
        {
            Resources.Add("LineStyle", lineStyle);
            Resources.Add("HorizontalLineStyle", horizontalLineStyle);
            Resources.Add("VerticalLineStyle", verticalLineStyle);
            Resources.Add("HorizontalLineStyleTop", horizontalLineStyleTop);
            Resources.Add("VerticalLineStyleLeft", verticalLineStyleLeft);
        }

        /// <summary>
        /// Called by the property callbacks to refresh a subclass's display values from the new
        /// Feature or FeaturePair.
        /// </summary>
        protected abstract void ValueChangedCallback(DependencyPropertyChangedEventArgs e);

        private static void FeatureChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Cleared values are skipped, so a subclass can assume Feature is non-null when the
            // hook runs.
            if (d is M_Feature c && c.Feature != null)
            {
                c.ValueChangedCallback(e);
            }
        }

        private static void FeaturePairChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only M_FeaturePair instances react to a FeaturePair change; for any other control
            // the change is ignored.
            if (d is M_FeaturePair c && c.FeaturePair != null)
            {
                c.ValueChangedCallback(e);
            }
        }

        private static void BaseChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Both branches attach the same handler; the M_FeaturePair case is tested first, and a
            // null Base attaches nothing.
            if (d is M_FeaturePair c && c.Base != null)
            {
                c.Unselect += c.Base.Feature_Unselect;
            }
            else if (d is M_Feature feature && feature.Base != null)
            {
                feature.Unselect += feature.Base.Feature_Unselect;
            }
        }

        public Feature Feature
        {
            get => (Feature) GetValue(FeatureProperty);
            set => SetValue(FeatureProperty, value);
        }

        public FeaturePair FeaturePair
        {
            get => (FeaturePair) GetValue(FeaturePairProperty);
            set => SetValue(FeaturePairProperty, value);
        }

        public M_Base Base
        {
            get => (M_Base) GetValue(BaseProperty);
            set => SetValue(BaseProperty, value);
        }
        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even when the value is unchanged.
        /// </summary>
        private SPoint3 _center;
        public SPoint3 Center
        {
            get => _center;
            set
            {
                _center = value;
                OnPropertyChanged(nameof(Center));
            }
        }
    }
}
