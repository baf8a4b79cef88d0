using System;
using System.Globalization;

using BrideFen.Converters;

namespace BrideFen.Controls.SimulationStatusControl
{
    /// <summary>
    /// This MultiValueConverter convert two values <see cref="StatusItemViewModel"/> and value to string
    /// </summary>
    [System.Windows.Data.ValueConversion(typeof(StatusItemViewModel), typeof(System.String))]
    internal class SimulationStatusLimitToValueMultiConverter : OneWayMultiValueConverterBase
    {
        /// <summary>
        /// Converts values to string.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Binding order matters: values[0] is the status item, values[1] is the value and
            // values[2] is the culture LCID. A missing status item gives empty text.
            StatusItemViewModel status = values[0] as StatusItemViewModel;
            if (status == null)
            {
                return string.Empty;
            }

            object value = values[1];

            // A null value shows as empty text rather than reaching GetDisplayValueText.
            if (value == null)
            {
                return string.Empty;
            }

            // This is an unboxing cast, so values[2] must be a boxed int, or InvalidCastException
            // is thrown.
            int cultureLcid = (int)values[2];

            return status.GetDisplayValueText(value, cultureLcid);
        }
    }
}
