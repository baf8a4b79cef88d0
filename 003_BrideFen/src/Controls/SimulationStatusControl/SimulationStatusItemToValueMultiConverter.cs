namespace BrideFen.Controls.SimulationStatusControl
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Data;

    using BrideFen.Converters;

    /// <summary>
    /// Formats one variable of a status item as display text using the bound fraction digit count.
    /// </summary>
    [ValueConversion(typeof(StatusItemViewModel), typeof(string))]
    internal class SimulationStatusItemToValueMultiConverter : OneWayMultiValueConverterBase
    {
        // values[0]: Status item viewmodel.
        // values[1]: Index of variable inside collection of variables.
        // values[2]: (int) Count of digits to fraction if value is floating point number.
        public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            CheckValuesLength(values, EXPECTED_VALUES_COUNT);

            if (!(values[0] is StatusItemViewModel statusItem))
            {
                // A missing item shows a dash, while a bad index yields null, so the two cases
                // render differently.
                return "-";
            }

            // One based index: values[1] of 1 selects Values[0].
            var index = (int)values[1] - 1;
            if (index < 0 || index >= statusItem.Values.Count)
            {
                return null;
            }

            var fractionDigits = (int)values[2];

            return statusItem.GetDisplayValueText(index, fractionDigits);
        }

        /// <summary>
        /// The expected values count.
        /// </summary>
        private const int EXPECTED_VALUES_COUNT = 3;
    }
}
