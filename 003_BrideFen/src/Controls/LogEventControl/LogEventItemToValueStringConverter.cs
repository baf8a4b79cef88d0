/*
 * Turns a log event into display text for its Seconds value. A non-empty per-item format string
 * wins; otherwise the shared seconds-to-time converter produces the text.
 */
namespace BrideFen.Controls.LogEventControl
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    using BrideFen.Converters;

    /// <summary>
    /// Converts a log event to a string representing its timestamp.
    /// </summary>
    [ValueConversion(typeof(LogEventItem), typeof(string))]
    public class LogEventItemToValueStringConverter : OneWayValueConverterBase
    {
        /// <inheritdoc/>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return "";
            }

            // Any non-null input must be a LogEventItem, or this cast throws.
            var item = (LogEventItem)value;

            if (string.IsNullOrEmpty(item.FormatValueString) == false)
            {
                // Invariant culture keeps the text independent of the UI culture, e.g. format
                // "{0:F1} s" with Seconds 12.34 gives "12.3 s".
                return string.Format(CultureInfo.InvariantCulture, item.FormatValueString, item.Seconds);
            }

            return new SecondsToStringTimeConverter().Convert(item.Seconds, targetType, parameter, culture);
        }
    }
}
