/*
 * A button that takes its visual state from State and swaps between NormalContent and
 * MouseOverContent as the mouse enters and leaves. It also carries popup texts and sizing values
 * for its style. On Loaded it fills Content from NormalContent if none was given and applies the
 * current state again. It also copies a RoutedUICommand's text and first key gesture into Header
 * and Description. Every State change goes through UpdateStates, which maps the enum to a named
 * visual state without transitions.
 */
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace BrideFen.Controls
{
    public class DPButton : System.Windows.Controls.Button
    {
        /// <summary>
        /// Passed to GoToState, so every state switch is immediate instead of animated.
        /// </summary>
        private const bool useTransitions = false;

        /// <summary>
        /// Both sizes default to NaN. Through LengthConverter, XAML can give them with units or as
        /// Auto, which also becomes NaN.
        /// </summary>
        public static DependencyProperty ContentWidthProperty = DependencyProperty.Register(
            "ContentWidth", typeof(double), typeof(DPButton), new PropertyMetadata(double.NaN));

        public static DependencyProperty ContentHeightProperty = DependencyProperty.Register(
            "ContentHeight", typeof(double), typeof(DPButton), new PropertyMetadata(double.NaN));

        public static DependencyProperty FillProperty = DependencyProperty.Register(
            "Fill", typeof(Brush), typeof(DPButton));

        public static DependencyProperty HeaderProperty = DependencyProperty.Register(
            "Header", typeof(string), typeof(DPButton));

        public static DependencyProperty DescriptionProperty = DependencyProperty.Register(
            "Description", typeof(string), typeof(DPButton));

        public static DependencyProperty PopupContentProperty = DependencyProperty.Register(
            "PopupContent", typeof(object), typeof(DPButton));

        public static DependencyProperty NormalContentProperty = DependencyProperty.Register(
            "NormalContent", typeof(object), typeof(DPButton));

        public static DependencyProperty MouseOverContentProperty = DependencyProperty.Register(
            "MouseOverContent", typeof(object), typeof(DPButton));

        /// <summary>
        /// Each State change calls UpdateStates. A change made before the template exists finds no
        /// visual states, and Loaded applies the state again.
        /// </summary>
        public static DependencyProperty StateProperty = DependencyProperty.Register(
            "State", typeof(BSButtonState), typeof(DPButton), new PropertyMetadata(OnStateChanged));


        private static void OnStateChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ((DPButton)sender).UpdateStates();
        }

        [Localizability(LocalizationCategory.None, Readability = Readability.Unreadable),
                    TypeConverter(typeof(LengthConverter))]
        public double ContentWidth
        {
            get { return (double)GetValue(ContentWidthProperty); }
            set { SetValue(ContentWidthProperty, value); }
        }

        [Localizability(LocalizationCategory.None, Readability = Readability.Unreadable),
                    TypeConverter(typeof(LengthConverter))]
        public double ContentHeight
        {
            get { return (double)GetValue(ContentHeightProperty); }
            set { SetValue(ContentHeightProperty, value); }
        }

        public Brush Fill
        {
            get { return (Brush)GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }

        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        public object PopupContent
        {
            get { return GetValue(PopupContentProperty); }
            set { SetValue(PopupContentProperty, value); }
        }

        public object NormalContent
        {
            get { return GetValue(NormalContentProperty); }
            set { SetValue(NormalContentProperty, value); }
        }

        public object MouseOverContent
        {
            get { return GetValue(MouseOverContentProperty); }
            set { SetValue(MouseOverContentProperty, value); }
        }

        public BSButtonState State
        {
            get { return (BSButtonState)GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        public DPButton()
        {
            DefaultStyleKey = typeof(DPButton);

            Loaded += (a, b) =>
            {
                // A Content set in XAML wins; NormalContent is used only while Content is still
                // null.
                if (Content == null)
                    Content = NormalContent;

                UpdateStates();

                // Only a RoutedUICommand carries display text; any other command leaves Header and
                // Description as they were set.
                var command = Command as RoutedUICommand;
                if (command == null)
                    return;
           
                // Overwrites any Header or Description set earlier. A key gesture becomes its
                // display string for the current UI culture.
                Header = command.Text;
                // The first input gesture is cast to KeyGesture; any other gesture type leaves
                // the description empty.
                Description = command.InputGestures.Count > 0 && command.InputGestures[0] is KeyGesture
                                  ? ((KeyGesture)command.InputGestures[0]).GetDisplayStringForCulture(
                                      CultureInfo.CurrentUICulture)
                                  : string.Empty;
            };

            MouseEnter += (a, b) =>
            {
                // A null MouseOverContent keeps the current content while hovering. Likewise, a
                // null NormalContent leaves the hover content in place after the mouse leaves.
                if (MouseOverContent != null)
                    Content = MouseOverContent;
            };

            MouseLeave += (a, b) =>
            {
                if (NormalContent != null)
                    Content = NormalContent;
            };
        }

        private void UpdateStates()
        {
            // Normal maps to StateNormal and Active to StateActive; every other value maps to
            // StateDisabled.
            var state = (State == BSButtonState.Normal)
                            ? "StateNormal"
                            : (State == BSButtonState.Active)
                                  ? "StateActive"
                                  : "StateDisabled";

            VisualStateManager.GoToState(this, state, useTransitions);
        }
    }
}
