/*
 * Chooses the font weight for one status variable, found in a bound collection by a one-based
 * index, from its IsInTarget flag via BooleanToFontWeightConverter. A missing collection or an
 * out-of-range index falls back to normal weight, so those cases still return a usable weight.
 */
namespace BrideFen.Controls.SimulationStatusControl
{
    using System;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Data;

    using BrideFen.Converters;

    [ValueConversion(typeof(StatusItemViewModel), typeof(FontWeight))]
    internal class SimulationStatusItemToFontWeightMultConverter : OneWayMultiValueConverterBase
    {
        // values[0]: Collection
        // values[1]: Index of value (one based)
        public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(values[0] is ObservableCollection<StatusVariableViewModel> statusVariables))
            {
                return FontWeights.Normal;
            }

            // One-based to zero-based: index 3 reads element 2, and 0 or anything above the count
            // falls back to normal weight.
            var index = (int)values[1] - 1;
            if (index < 0 || index >= statusVariables.Count)
            {
                return FontWeights.Normal;
            }

            var variable = statusVariables[index];
            return BooleanToFontWeightConverter.Convert(variable.IsInTarget);
        }
    }
}
