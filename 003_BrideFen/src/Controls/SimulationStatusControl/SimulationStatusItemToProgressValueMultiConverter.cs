namespace BrideFen.Controls.SimulationStatusControl
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Data;

    using BrideFen.Converters;

    [ValueConversion(typeof(StatusItemViewModel), typeof(double))]
    internal class SimulationStatusItemToProgressValueMultiConverter : OneWayMultiValueConverterBase
    {
        // values[0]: Status item viewmodel.
        // values[1]: Index of variable inside collection of variables.
        // values[2]: (int) Count of digits to fraction if value is floating point number.
        public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Feeds a progress bar; only operation progress items produce a value, every other
            // type gives 0.
            CheckValuesLength(values, EXPECTED_VALUES_COUNT);

            var statusItem = values[0] as StatusItemViewModel;
            // A null item also lands here, because the null conditional gives null, which differs
            // from OperationProgress.
            if (statusItem?.StatusItemType != StatusItemType.OperationProgress)
            {
                return 0d;
            }

            var index = (int)values[1] - 1;
            if (index < 0 || index >= statusItem.Values.Count)
            {
                return 0d;
            }

            var fractionDigits = (int)values[2];

            // Operation progress is formatted with "F0" in the current culture and parsed back
            // with the current culture, so 42.7 becomes "43" and then 43.0.
            return double.Parse(statusItem.GetDisplayValueText(index, fractionDigits));
        }

        /// <summary>
        /// The expected values count.
        /// </summary>
        private const int EXPECTED_VALUES_COUNT = 3;
    }
}
