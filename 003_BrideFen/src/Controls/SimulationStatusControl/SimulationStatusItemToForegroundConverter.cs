/*
 * Chooses the text brush for one status variable. It returns black unless the collection is
 * present, the one-based index is in range and that variable has IsRapid set. For a rapid
 * variable, the third bound value is used when it is a Brush; otherwise a SolidColorBrush is
 * looked up by key in the application's color dictionary.
 */
namespace BrideFen.Controls.SimulationStatusControl
{
    using System;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;

    using BrideFen.Converters;

    [ValueConversion(typeof(StatusItemViewModel), typeof(Brush))]
    public class SimulationStatusItemToForegroundConverter : OneWayMultiValueConverterBase
    {
        // values[0]: Collection of items
        // values[1]: Index of value (one based)
        // values[2]: Brush to use if IsRapid
        public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(values[0] is ObservableCollection<StatusVariableViewModel> statusVariables))
            {
                return Brushes.Black;
            }

            var index = (int)values[1] - 1;
            // The range checks come first so that short-circuiting keeps statusVariables[index]
            // from being read with an out-of-range index.
            if (index < 0 || index >= statusVariables.Count || statusVariables[index].IsRapid == false)
            {
                return Brushes.Black;
            }

            return values[2] as Brush ?? Helpers.GetBrush<SolidColorBrush>("pack://application:,,,/BrideFen;component/Colors/Colors.xaml", "MidaRen");
        }
    }
}
