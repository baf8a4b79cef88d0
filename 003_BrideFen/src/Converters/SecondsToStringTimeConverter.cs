/*
 * Formats a number of seconds as text. Under a minute it shows seconds. Otherwise it shows
 * hh:mm:ss, with a day count in front from one day up. Negative or NaN input gives "-".
 */
using System;
using System.Globalization;
using System.Windows.Data;

using BrideFen.Properties;

namespace BrideFen.Converters
{
	/// <summary>
	/// Converter between Seconds and a String representing a time difference between two date times.
	/// </summary>
	[ValueConversion(typeof(double), typeof(string))]
	public class SecondsToStringTimeConverter : OneWayValueConverterBase
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is double)
			{
				var ht = (double)value;
				// A parameter becomes the whole format string, and the NaN and range checks are
				// skipped.
				if (parameter != null)
					return string.Format(CultureInfo.InvariantCulture, (string)parameter, value);

				if (!double.IsNaN(ht)
					&& ht >= 0)
				{
					// 45.26 gives "45.3 s"; 3725 goes to GetTimeSpanText and gives "01:02:05".
					if (ht < 60)
						return string.Format(CultureInfo.DefaultThreadCurrentUICulture, "{0:0.0} s", Math.Round(ht, 1));

					return GetTimeSpanText(TimeSpan.FromSeconds(ht));
				}
				else
					return "-";
			}
			else
			{
				// Any value that is not a double must be a boxed long here, because unboxing a
				// boxed int to long throws.
				var ht = (long)value;
				if (ht >= 0)
				{
					if (ht < 60)
						return string.Format(CultureInfo.DefaultThreadCurrentUICulture, "{0:0} s", ht);

					return GetTimeSpanText(TimeSpan.FromSeconds(ht));
				}
				else
					return "-";
			}
		}

		private static string GetTimeSpanText(TimeSpan timeSpan)
		{
			var result = timeSpan.ToString("hh\\:mm\\:ss", CultureInfo.InvariantCulture.DateTimeFormat);

			// hh counts only the hours left after whole days, so 90000 seconds gives 1 day
			// followed by "01:00:00", using the singular day resource.
			if (timeSpan.Days >= 1)
			{
				if (timeSpan.Days != 1)
					return String.Format(CultureInfo.InvariantCulture,"{0} {1} - {2}", timeSpan.Days, Resources.IC_Days, result);
				else
					return String.Format(CultureInfo.InvariantCulture, "{0} {1} - {2}", timeSpan.Days, Resources.IC_Day, result);
			}

			return result;
		}
	}
}
