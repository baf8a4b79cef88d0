/*
 * Shows the diameter toggle button only when the first bound flag is true and the second input is
 * a status item whose type passes Extension.GetIsDiameterPossible; every other combination
 * collapses it.
 */
namespace BrideFen.Controls.SimulationStatusControl
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    using BrideFen.Converters;

    [ValueConversion(typeof(StatusItemViewModel), typeof(Visibility))]
    public class SimulationStatusItemToDiameterToggleButtonVisibilityMultiConverter : OneWayMultiValueConverterBase
    {
        public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // values[0] must be a boxed bool, and it is checked before the status item is looked
            // at.
            if (!(bool)values[0])
            {
                return Visibility.Collapsed;
            }

            return values[1] is StatusItemViewModel statusItem && Extension.GetIsDiameterPossible(statusItem.StatusItemType) ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
