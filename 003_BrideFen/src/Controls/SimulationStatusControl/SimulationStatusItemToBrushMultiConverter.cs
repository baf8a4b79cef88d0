/*
 * Picks the icon brush of one status variable from a bound collection, addressed by a one-based
 * index bound alongside it. A missing collection or an index outside the collection yields null.
 */
namespace BrideFen.Controls.SimulationStatusControl
{
    using System;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Data;
    using System.Windows.Media;

    using BrideFen.Converters;

    [ValueConversion(typeof(StatusItemViewModel), typeof(Brush))]
    internal class SimulationStatusItemToBrushMultiConverter : OneWayMultiValueConverterBase
    {
        // values[0]: Collection
        // values[1]: Index of value (one based)
        public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            CheckValuesLength(values, 2);

            if (!(values[0] is ObservableCollection<StatusVariableViewModel> statusVariables))
            {
                return null;
            }

            // Converts the one-based binding index to a zero-based list position: index 1 reads
            // element 0, while 0 becomes -1 and is rejected below.
            var index = (int)values[1] - 1;
            if (index < 0 || index >= statusVariables.Count)
            {
                return null;
            }

            var variable = statusVariables[index];
            return variable.IconBrush;
        }
    }
}
