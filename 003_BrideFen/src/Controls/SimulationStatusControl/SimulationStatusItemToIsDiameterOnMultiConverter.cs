/*
 * Reports whether one variable of a status item is shown as a diameter. Unlike the
 * collection-based converters, it takes the status item itself. It answers false when the first
 * input is not a status item, when the item's type cannot use diameter, or when the index is out
 * of range.
 */
namespace BrideFen.Controls.SimulationStatusControl
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Data;

    using BrideFen.Converters;

    [ValueConversion(typeof(StatusItemViewModel), typeof(bool))]
    internal class SimulationStatusItemToIsDiameterOnMultiConverter : OneWayMultiValueConverterBase
    {
        // values[0]: Status item viewmodel.
        // values[1]: Index of variable inside collection of variables.
        public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(values[0] is StatusItemViewModel statusItem) || !Extension.GetIsDiameterPossible(statusItem.StatusItemType))
            {
                return false;
            }

            var variables = statusItem.Values;
            // The index is one-based, as in the sibling converters: 1 reads the first variable.
            var index = (int)values[1] - 1;
            if (index < 0 || index >= variables.Count)
            {
                return false;
            }

            return variables[index].IsDiameter;
        }
    }
}
