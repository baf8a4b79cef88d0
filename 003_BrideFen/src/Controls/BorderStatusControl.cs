/*
 * Holds header, main status, unit and content values for a styled content control, with flags that
 * say which of them to show. IsShowMainStatus and IsShowContent start true and IsShowUnit starts
 * false. The Unit change callback keeps IsShowUnit tied to whether Unit holds text, so callers
 * normally set Unit rather than the flag.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrideFen.Controls
{
    public class BorderStatusControl : ContentControl
    {
        public static DependencyProperty HeaderProperty = DependencyProperty.Register(
            "Header", typeof(string), typeof(BorderStatusControl));

        public static DependencyProperty MainStatusProperty = DependencyProperty.Register(
            "MainStatus", typeof(string), typeof(BorderStatusControl));

        public static DependencyProperty IsShowMainStatusProperty = DependencyProperty.Register(
            "IsShowMainStatus", typeof(bool), typeof(BorderStatusControl), new PropertyMetadata(true));

        public static DependencyProperty UnitProperty = DependencyProperty.Register(
            "Unit", typeof(string), typeof(BorderStatusControl), new PropertyMetadata(OnUnitChanged));

        public static DependencyProperty IsShowUnitProperty = DependencyProperty.Register(
            "IsShowUnit", typeof(bool), typeof(BorderStatusControl));

        public static DependencyProperty IsShowContentProperty = DependencyProperty.Register(
            "IsShowContent", typeof(bool), typeof(BorderStatusControl), new PropertyMetadata(true));

        /// <summary>
        /// Runs on every Unit change: null or empty hides the unit, and any text such as "mm" shows
        /// it. A value written to IsShowUnit directly holds only until Unit changes again.
        /// </summary>
        private static void OnUnitChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ((BorderStatusControl)sender).IsShowUnit = !string.IsNullOrEmpty(e.NewValue as string);
        }

        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public string MainStatus
        {
            get { return (string)GetValue(MainStatusProperty); }
            set { SetValue(MainStatusProperty, value); }
        }

        public bool IsShowMainStatus
        {
            get { return (bool)GetValue(IsShowMainStatusProperty); }
            set { SetValue(IsShowMainStatusProperty, value); }
        }

        public string Unit
        {
            get { return (string)GetValue(UnitProperty); }
            set { SetValue(UnitProperty, value); }
        }

        public bool IsShowUnit
        {
            get { return (bool)GetValue(IsShowUnitProperty); }
            set { SetValue(IsShowUnitProperty, value); }
        }

        public bool IsShowContent
        {
            get { return (bool)GetValue(IsShowContentProperty); }
            set { SetValue(IsShowContentProperty, value); }
        }

        public BorderStatusControl()
        {
            // Makes WPF look up the theme style keyed by this type instead of the ContentControl
            // default.
            DefaultStyleKey = typeof(BorderStatusControl);
        }
    }
}
