/*
 * Takes a single value, not an array, and shows the progress bar only for a status item of type
 * OperationProgress; anything else, including null, collapses it.
 */
namespace BrideFen.Controls.SimulationStatusControl
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    [ValueConversion(typeof(StatusItemViewModel), typeof(Visibility))]
    internal class SimulationStatusItemToProgressBarVisibilityMultiConverter : BrideFen.Converters.OneWayValueConverterBase
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is StatusItemViewModel statusItem && statusItem.StatusItemType == StatusItemType.OperationProgress ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
