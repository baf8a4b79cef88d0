/*
 * Provides static helpers that convert between era numbers, era names and positions for the
 * calendar of a DateTimeFormatInfo. Era order always follows the Calendar.Eras array, and
 * neighbouring eras are found by index in it. Binary searches find the first and last date of an
 * era and cache the results per thread, keyed by the Calendar object and then by era number. Those
 * caches are ThreadStatic, so each thread builds its own.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	internal static class EraSupportUtils
	{
		#region Member Variables and Properties

		/// <summary>
		/// Each thread starts with these fields null; they are read only through the EraMinDates
		/// and EraMaxDates properties, which create them on first use.
		/// </summary>
		[ThreadStatic]
		private static Dictionary<Calendar, Dictionary<int, DateTime>> eraMinDates;
		[ThreadStatic]
		private static Dictionary<Calendar, Dictionary<int, DateTime>> eraMaxDates;

		#endregion Member Variables and Properties

		#region GetDateTimeFormatInfo

		private static DateTimeFormatInfo GetDateTimeFormatInfo(IFormatProvider formatProvider)
		{
			return EditorWithMask.GetDateTimeFormatInfo(formatProvider);
		}

		#endregion GetDateTimeFormatInfo

		#region GetCalendar

		internal static Calendar GetCalendar(DateTimeFormatInfo formatInfo)
		{
			return formatInfo.Calendar;
		}

		internal static Calendar GetCalendar(IFormatProvider formatProvider)
		{
			return EraSupportUtils.GetCalendar(EraSupportUtils.GetDateTimeFormatInfo(formatProvider));
		}

		#endregion GetCalendar

		#region GetEra

		internal static int GetEra(IFormatProvider provider, string searchString)
		{
			return EraSupportUtils.GetEra(EraSupportUtils.GetDateTimeFormatInfo(provider), searchString);
		}

		internal static int GetEra(DateTimeFormatInfo formatInfo, string searchString)
		{
			return formatInfo.GetEra(searchString);
		}

		#endregion GetEra

		#region GetEraCount

		internal static int GetEraCount(DateTimeFormatInfo formatInfo)
		{
			return GetCalendar(formatInfo).Eras.Length;
		}

		#endregion GetEraCount

		#region GetEraName

		/// <summary>
		/// Picks the abbreviated or full name based on the section's IsAbreviated setting.
		/// </summary>
		internal static string GetEraName(EraSection eraSection, DateTimeFormatInfo formatInfo, int eraNumber)
		{
			if (eraSection.IsAbreviated)
				return formatInfo.GetAbbreviatedEraName(eraNumber);

			return formatInfo.GetEraName(eraNumber);
		}

		/// <summary>
		/// Turns the date into its era through the calendar, then names it as the other overload
		/// does.
		/// </summary>
		internal static string GetEraName(EraSection eraSection, DateTimeFormatInfo formatInfo, DateTime date)
		{
			int eraNumber = formatInfo.Calendar.GetEra(date);
			return GetEraName(eraSection, formatInfo, eraNumber);
		}

		#endregion GetEraName

		#region GetFirstEra

		/// <summary>
		/// Returns the first era according to the provided format provider
		/// </summary>
		internal static int GetFirstEra(IFormatProvider provider)
		{
			return EraSupportUtils.GetFirstEra(EraSupportUtils.GetDateTimeFormatInfo(provider));
		}

		/// <summary>
		/// Returns the first era according to the provided format info
		/// </summary>
		internal static int GetFirstEra(DateTimeFormatInfo formatInfo)
		{
			// Returns -1 when the calendar has no eras; callers such as GetFirstEraName then get
			// no name.
			Calendar calendar = EraSupportUtils.GetCalendar(formatInfo);
			if (calendar.Eras.Length != 0)
				return calendar.Eras[0];

			return -1;
		}

		#endregion GetFirstEra

		#region GetFirstEraName

		/// <summary>
		/// Returns the first era name according to the provided format provider
		/// </summary>
		internal static string GetFirstEraName(IFormatProvider provider)
		{
			return GetFirstEraName(EraSupportUtils.GetDateTimeFormatInfo(provider));
		}

		/// <summary>
		/// Returns the first era name according to the provided format info
		/// </summary>
		internal static string GetFirstEraName(DateTimeFormatInfo formatInfo)
		{
			// An empty string means the first era has no valid name, or no era exists.
			string eraName;
			if (TryGetEraName(formatInfo, GetFirstEra(formatInfo), out eraName))
				return eraName;

			return String.Empty;
		}

		#endregion GetFirstEraName

		#region GetLastEra

		/// <summary>
		/// Returns the last era according to the provided format provider
		/// </summary>
		internal static int GetLastEra(IFormatProvider provider)
		{
			return EraSupportUtils.GetLastEra(EraSupportUtils.GetDateTimeFormatInfo(provider));
		}

		/// <summary>
		/// Returns the last era according to the provided format info
		/// </summary>
		internal static int GetLastEra(DateTimeFormatInfo formatInfo)
		{
			Calendar calendar = EraSupportUtils.GetCalendar(formatInfo);
			int count = calendar.Eras.Length;
			if (count > 0)
				return calendar.Eras[count - 1];

			return -1;
		}

		#endregion GetLastEra

		#region GetLastEraName

		/// <summary>
		/// Returns the last era name according to the provided format provider
		/// </summary>
		internal static string GetLastEraName(IFormatProvider provider)
		{
			return EraSupportUtils.GetLastEraName(EraSupportUtils.GetDateTimeFormatInfo(provider));
		}

		/// <summary>
		/// Returns the last era name according to the provided format info
		/// </summary>
		internal static string GetLastEraName(DateTimeFormatInfo formatInfo)
		{
			string eraName;
			if (TryGetEraName(formatInfo, GetLastEra(formatInfo), out eraName))
				return eraName;

			return String.Empty;
		}

		#endregion GetLastEraName

		#region TryGetEraName

		internal static bool TryGetEraName(IFormatProvider provider, string searchString, out string eraName)
		{
			DateTimeFormatInfo formatInfo = EraSupportUtils.GetDateTimeFormatInfo(provider);
			return TryGetEraName(formatInfo, searchString, out eraName);
		}

		/// <summary>
		/// Digits are read as an era number, e.g. "2" gives era 2; other text is looked up as a
		/// name, and an unknown name gives -1, which fails the range check below.
		/// </summary>
		internal static bool TryGetEraName(DateTimeFormatInfo formatInfo, string searchString, out string eraName)
		{
			int eraNumber;
			if (!int.TryParse(searchString, out eraNumber))
				eraNumber = formatInfo.GetEra(searchString);

			return TryGetEraName(formatInfo, eraNumber, out eraName);
		}

		internal static bool TryGetEraName(DateTimeFormatInfo formatInfo, int eraNumber, out string eraName)
		{
			// Only numbers from 1 to the era count pass; e.g. with 2 eras only 1 and 2 do. The
			// name returned is always the full one, never the abbreviation.
			if (eraNumber > 0 && eraNumber <= EraSupportUtils.GetEraCount(formatInfo))
			{
				eraName = formatInfo.GetEraName(eraNumber);
				return !String.IsNullOrEmpty(eraName);
			}

			eraName = String.Empty;
			return false;
		}

		#endregion TryGetEraName

		#region GetRelatedEra

		/// <summary>
		/// Moves one position in Calendar.Eras: "up" goes to the lower index, "down" to the higher.
		/// E.g. with Eras {3, 2, 1} and era 2 at index 1, "up" gives 3 and "down" gives 1. On
		/// failure the output keeps the input number.
		/// </summary>
		internal static bool GetRelatedEra(DateTimeFormatInfo formatInfo, int eraNumber, bool up, out int relatedEraNumber)
		{
			Calendar calendar = formatInfo.Calendar;

			int eraIndex;
			bool validCurrEra = GetEraIndex(calendar, eraNumber, out eraIndex);
			if (!validCurrEra)
			{
				relatedEraNumber = eraNumber;
				return false;
			}

			int desiredIndex = up ? eraIndex - 1 : eraIndex + 1;
			if (desiredIndex < 0 || desiredIndex >= calendar.Eras.Length)
			{
				relatedEraNumber = eraNumber;
				return false;
			}

			relatedEraNumber = calendar.Eras[desiredIndex];
			return true;
		}

		private static bool GetEraIndex(DateTimeFormatInfo formatInfo, int eraNumber, out int eraIndex)
		{
			Calendar calendar = formatInfo.Calendar;
			return GetEraIndex(calendar, eraNumber, out eraIndex);
		}

		/// <summary>
		/// Runs a linear search through Calendar.Eras and returns -1 as the index when the era is
		/// absent.
		/// </summary>
		private static bool GetEraIndex(Calendar calendar, int eraNumber, out int eraIndex)
		{
			for (int i = 0; i < calendar.Eras.Length; i++)
			{
				if (eraNumber == calendar.Eras[i])
				{
					eraIndex = i;
					return true;
				}
			}

			eraIndex = -1;
			return false;
		}

		#endregion GetRelatedEra

		#region GetEraMax/MinDate

		private static Dictionary<Calendar, Dictionary<int, DateTime>> EraMinDates
		{
			get
			{
				if (eraMinDates == null)
					eraMinDates = new Dictionary<Calendar, Dictionary<int, DateTime>>();
				
				return eraMinDates;
			}
		}

		internal static Dictionary<Calendar, Dictionary<int, DateTime>> EraMaxDates
		{
			get 
			{
				if (eraMaxDates == null)
					eraMaxDates = new Dictionary<Calendar, Dictionary<int, DateTime>>();

				return eraMaxDates;
			}
		}

		/// <summary>
		/// After a cache miss, this bisects between the calendar's supported minimum and maximum,
		/// treating higher era numbers as later dates. A midpoint in the target era pulls max down
		/// while the era at max is not below the target. When the gap is at most one millisecond,
		/// max is cached and returned as the era's first date. A calendar missing from the cache
		/// gets its inner dictionary before the search starts.
		/// </summary>
		internal static DateTime GetEraMinDate(Calendar calendar, int eraNumber)
		{
			Dictionary<int, DateTime> eraMinDates;
			bool containsKey = EraSupportUtils.EraMinDates.TryGetValue(calendar, out eraMinDates);

			if (containsKey)
			{
				DateTime dateTime;
				containsKey = eraMinDates.TryGetValue(eraNumber, out dateTime);

				if (containsKey)
					return dateTime;
			}
			else
			{
				eraMinDates = new Dictionary<int, DateTime>();
				EraSupportUtils.EraMinDates[calendar] = eraMinDates;
			}

			DateTime min = calendar.MinSupportedDateTime;
			DateTime max = calendar.MaxSupportedDateTime;

			while (min != max)
			{
				DateTime middleDate = EraSupportUtils.FindMiddleDate(min, max);
				int era = calendar.GetEra(middleDate);
				if (era > eraNumber)
				{
					max = middleDate;
				}
				else if (era < eraNumber)
				{
					min = middleDate;
				}
				else if (era == eraNumber)
				{
					int maxEraNumber = calendar.GetEra(max);
					int minEraNumber = calendar.GetEra(min);

					if (maxEraNumber >= era)
					{
						max = middleDate;
					}
				}

				if ((max - min).TotalMilliseconds <= 1)
				{
					eraMinDates[eraNumber] = max;
					return max;
				}
			}

			// Reached only when min and max meet before the gap test succeeds.
			return calendar.MaxSupportedDateTime;
		}

		/// <summary>
		/// Mirrors GetEraMinDate, but a midpoint inside the target era pushes min up. The final min
		/// is cached as the era's last date.
		/// </summary>
		internal static DateTime GetEraMaxDate(Calendar calendar, int eraNumber)
		{
			Dictionary<int, DateTime> eraMaxDates;
			bool containsKey = EraSupportUtils.EraMaxDates.TryGetValue(calendar, out eraMaxDates);

			if (containsKey)
			{
				DateTime dateTime;
				containsKey = eraMaxDates.TryGetValue(eraNumber, out dateTime);

				if (containsKey)
					return dateTime;
			}
			else
			{
				eraMaxDates = new Dictionary<int, DateTime>();
				EraSupportUtils.EraMaxDates[calendar] = eraMaxDates;
			}

			DateTime min = calendar.MinSupportedDateTime;
			DateTime max = calendar.MaxSupportedDateTime;

			while (min != max)
			{
				DateTime middleDate = EraSupportUtils.FindMiddleDate(min, max);
				int era = calendar.GetEra(middleDate);
				if (era > eraNumber)
				{
					max = middleDate;
				}
				else if (era < eraNumber)
				{
					min = middleDate;
				}
				else if (era == eraNumber)
				{
					int maxEraNumber = calendar.GetEra(max);
					int minEraNumber = calendar.GetEra(min);

					if (minEraNumber <= era)
					{
						min = middleDate;
					}
				}

				if ((max - min).TotalMilliseconds <= 1)
				{
					eraMaxDates[eraNumber] = min;
					return min;
				}
			}

			return calendar.MinSupportedDateTime;
		}

		/// <summary>
		/// Adds half the distance, in minutes, to dateTime1; e.g. 00:00 and 00:10 give 00:05.
		/// Callers pass min first, so the result moves toward max.
		/// </summary>
		private static DateTime FindMiddleDate(DateTime dateTime1, DateTime dateTime2)
		{
			TimeSpan ticks = dateTime1 < dateTime2 ? dateTime2 - dateTime1 : dateTime1 - dateTime2;
			DateTime middle = dateTime1.AddMinutes(ticks.TotalMinutes / 2);
			return middle;
		}

		#endregion GetEraMax/MinDate
	}
}
