/*
 * Gives the caption for the window-state toggle: IC_Maximize for Normal or Minimized windows, and
 * IC_Restore for a Maximized one. Both are localized resource strings.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace BrideFen.Converters
{
    [ValueConversion(typeof(WindowState), typeof(string))]
    public class NextWindowStateToStringConverter : OneWayValueConverterBase
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (WindowState)value != WindowState.Maximized
                       ? Properties.Resources.IC_Maximize
                       : Properties.Resources.IC_Restore;
        }
    }
}
