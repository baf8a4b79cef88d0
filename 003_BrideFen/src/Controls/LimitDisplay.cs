/*
 * Shows a drive's lower and upper limit texts, which the host sets through MinText and MaxText;
 * the control's default style supplies the visuals.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrideFen.Controls
{
    /// <summary>
    /// Shows the lower and upper limit of a drive as text.
    /// </summary>
    public class LimitDisplay : Control
    {
        public static DependencyProperty MinTextProperty = DependencyProperty.Register("MinText", typeof(string), typeof(LimitDisplay));

        public static DependencyProperty MaxTextProperty = DependencyProperty.Register("MaxText", typeof(string), typeof(LimitDisplay));

        public string MinText
        {
            get { return (string)GetValue(MinTextProperty); }
            set { SetValue(MinTextProperty, value); }
        }

        public string MaxText
        {
            get { return (string)GetValue(MaxTextProperty); }
            set { SetValue(MaxTextProperty, value); }
        }

        public LimitDisplay()
        {
            // Makes WPF look up the theme style keyed by LimitDisplay; otherwise the lookup would
            // use the base class's key.
            DefaultStyleKey = typeof(LimitDisplay);
        }
    }
}
