using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using Infragistics.Shared;

#pragma warning disable 1591

namespace Infragistics.Win
{
	/// <summary>
	/// Provides information about a time zone.
	/// </summary>
	public class TimeZoneInfo : IComparable
	{
		#region Constants

		/// <summary>
		/// Registry path that lists the system time zones on NT-family Windows; each zone is a
		/// subkey.
		/// </summary>
		internal const string WIN_NT_REG_KEY_PATH = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Time Zones";
		/// <summary>
		/// Equivalent registry path on Win9x systems.
		/// </summary>
		internal const string WIN_9X_REG_KEY_PATH = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Time Zones";

		/// <summary>
		/// Name of the per-zone subkey whose values are named by year and hold that year's
		/// transition rules.
		/// </summary>
		internal const string DYNAMIC_DST_REGISTRY_KEY_NAME = "Dynamic DST";

		/// <summary>
		/// Size of the binary rule blob: three 32-bit biases plus two 16-byte SYSTEMTIME-style
		/// blocks. Blobs of any other length are rejected when loading yearly entries.
		/// </summary>
		internal const int TZI_BYTES = 44;

		#endregion // Constants

		#region Structures

		// based on the TIME_ZONE_INFORMATION structure
		internal struct TZI
		{
			/// <summary>
			/// Minutes to add to local time to get UTC, so zones west of Greenwich are positive
			/// (UTC-5 gives 300).
			/// </summary>
			public int		bias;
			public int		standardBias;
			/// <summary>
			/// Extra minutes added to bias while daylight time is in effect, typically -60.
			/// </summary>
			public int		daylightBias;

			/// <summary>
			/// Zero means the month, day and day-of-week fields form a recurring rule; non-zero
			/// means a fixed calendar date in the year held by 'year'.
			/// </summary>
			public short	standardYear;
			public short	standardMonth;
			public short	standardDayOfWeek;
			public short	standardDay;
			public short	standardHour;
			public short	standardMinute;
			public short	standardSecond;

			/// <summary>
			/// Same rule as standardYear, for the switch into daylight time.
			/// </summary>
			public short	daylightYear;
			public short	daylightMonth;
			public short	daylightDayOfWeek;
			public short	daylightDay;
			public short	daylightHour;
			public short	daylightMinute;
			public short	daylightSecond;

			/// <summary>
			/// The year the transition dates are resolved for. It is not read from the byte stream.
			/// </summary>
			public short	year; // user extension...not part of structure

			/// <summary>
			/// Reads the little-endian blob field by field. The shorts at offsets 26 and 42
			/// (milliseconds) are skipped, so transition dates always have zero milliseconds.
			/// </summary>
			internal TZI(short year, byte[] timeZoneInfo)
			{
				// Longer arrays are accepted here and only the first 44 bytes are read.
				if ( null == timeZoneInfo || timeZoneInfo.Length < TZI_BYTES )
					throw new Exception("Invalid byte stream specified in TimeZoneInfo.TZI constructor.");

				this.year = year;
				this.bias = BitConverter.ToInt32(timeZoneInfo, 0);
				this.standardBias = BitConverter.ToInt32(timeZoneInfo, 4);
				this.daylightBias = BitConverter.ToInt32(timeZoneInfo, 8);
				this.standardYear = BitConverter.ToInt16(timeZoneInfo, 12);
				this.standardMonth = BitConverter.ToInt16(timeZoneInfo, 14);
				this.standardDayOfWeek = BitConverter.ToInt16(timeZoneInfo, 16);
				this.standardDay = BitConverter.ToInt16(timeZoneInfo, 18);
				this.standardHour = BitConverter.ToInt16(timeZoneInfo, 20);
				this.standardMinute = BitConverter.ToInt16(timeZoneInfo, 22);
				this.standardSecond = BitConverter.ToInt16(timeZoneInfo, 24);
				this.daylightYear = BitConverter.ToInt16(timeZoneInfo, 28);
				this.daylightMonth = BitConverter.ToInt16(timeZoneInfo, 30);
				this.daylightDayOfWeek = BitConverter.ToInt16(timeZoneInfo, 32);
				this.daylightDay = BitConverter.ToInt16(timeZoneInfo, 34);
				this.daylightHour = BitConverter.ToInt16(timeZoneInfo, 36);
				this.daylightMinute = BitConverter.ToInt16(timeZoneInfo, 38);
				this.daylightSecond = BitConverter.ToInt16(timeZoneInfo, 40);
			}

			/// <summary>
			/// Copies every rule field but resolves the dates for a different year. This lets one
			/// rule set be reused across years.
			/// </summary>
			internal TZI(short year, TZI source)
			{
				this.year = year;
				this.bias = source.bias;
				this.standardBias = source.standardBias;
				this.daylightBias = source.daylightBias;
				this.standardYear = source.standardYear;
				this.standardMonth = source.standardMonth;
				this.standardDayOfWeek = source.standardDayOfWeek;
				this.standardDay = source.standardDay;
				this.standardHour = source.standardHour;
				this.standardMinute = source.standardMinute;
				this.standardSecond = source.standardSecond;
				this.daylightYear = source.daylightYear;
				this.daylightMonth = source.daylightMonth;
				this.daylightDayOfWeek = source.daylightDayOfWeek;
				this.daylightDay = source.daylightDay;
				this.daylightHour = source.daylightHour;
				this.daylightMinute = source.daylightMinute;
				this.daylightSecond = source.daylightSecond;
			}

			/// <summary>
			/// A zero month or day means the zone has no daylight transitions. Both dates then come
			/// back as DateTime.MinValue.
			/// </summary>
			public bool IsValid 
			{ 
				get 
				{ 
					return 0 != this.daylightMonth && 
						   0 != this.daylightDay && 
						   0 != this.standardMonth && 
						   0 != this.standardDay;
				} 
			}

			/// <summary>
			/// True when at least one transition is a recurring rule, so it still holds in a year
			/// other than the one it was stored for.
			/// </summary>
			public bool CanCalculate
			{
				get { return this.standardYear == 0 || this.daylightYear == 0; }
			}

			public DateTime StandardDate
			{
				get 
				{
					if ( !this.IsValid )
						return DateTime.MinValue;

					DateTime result;
					GetStandardDate( this, out result );
					return result;
				}
			}

			public DateTime DaylightDate
			{
				get 
				{
					if ( !this.IsValid )
						return DateTime.MinValue;

					DateTime result;
					GetDaylightDate( this, out result );
					return result;
				}
			}

			private static bool GetStandardDate( TZI tzi, out DateTime date )
			{
				return GetDateHelper( tzi, true, out date );
			}
			
			private static bool GetDaylightDate( TZI tzi, out DateTime date )
			{
				return GetDateHelper( tzi, false, out date );
			}
			
			/// <summary>
			/// Returns false and DateTime.MinValue when there is no valid rule or a fixed date
			/// cannot be built. Recurring rules always return true.
			/// </summary>
			private static bool GetDateHelper( TZI tzi, bool standard, out DateTime date )
			{
				date = DateTime.MinValue;
				if ( !tzi.IsValid )
					return false;

				int month = standard ? tzi.standardMonth : tzi.daylightMonth;
				int day = standard ? tzi.standardDay : tzi.daylightDay;
				int dayOfWeek = standard ? tzi.standardDayOfWeek : tzi.daylightDayOfWeek;
				int hour = standard ? tzi.standardHour : tzi.daylightHour;
				int minute = standard ? tzi.standardMinute : tzi.daylightMinute;
				int second = standard ? tzi.standardSecond : tzi.daylightSecond;

				// A fixed date is built in tzi.year, not in the year stored in the rule, so the
				// stored year only acts as a flag here.
				bool fixedDate = (standard ? tzi.standardYear : tzi.daylightYear) != 0;
				
				bool success;

				if ( fixedDate )
				{
					try
					{
						// Month, day or time values out of range throw. The exception is caught
						// and the result becomes MinValue.
						date = new DateTime((int)tzi.year, month, day, hour, minute, second);
						success = true;
					}
					catch
					{
						success = false;
					}
				}
				else
				{
					// if it is a variable transition, determine the dst based at 
					// based on this year, simply take the first occurrence as defined
					// where most of the days of that week occur
					int possibles = Math.Min((int)day, 5);
					// 'day' is the week occurrence (1 to 5), with 5 meaning the last one in the
					// month. Example: day 2, Sunday, March 2024 steps from Fri 1 Mar to Sun 3 Mar,
					// then adds 7 to get 10 Mar.
					DayOfWeek desiredDayOfWeek = (DayOfWeek)dayOfWeek;

					date = new DateTime((int)tzi.year, month, 1, hour, minute, second);

					// find the first occurrence of the day of the week
					for (int i = 1; i <= 7; ++i)
					{
						if ( date.DayOfWeek == desiredDayOfWeek )
							break;

						date = date.AddDays(1);
					}

                    // A first occurrence needs no further stepping and skips the month check
                    // below.
                    if (possibles == 1)
                        return true;
                    else
                    {
                        // Example for day 5, Sunday, October 2024: Sun 6 Oct plus 28 days is 3
                        // Nov. That is the next month, so it steps back to Sun 27 Oct, the last
                        // Sunday.
                        for (int ii = 2; ii <= possibles; ++ii)
                            date = date.AddDays(7);
                    }

					// if this in in next month, take the last one
					if ( (short)date.Month != month )
						date = date.AddDays(-7);

					return true;
				}

				return success;
			}
		}

		#endregion // Structures

		#region Member vars

		/// <summary>
		/// Process-wide cache of system zones keyed by standard name, ignoring case. It is filled
		/// on first lookup.
		/// </summary>
		internal static class TimeZoneInfoList
		{
			private static void Initialize()
			{
				try
				{
					// The lock keeps two first callers from filling the dictionary twice.
					Monitor.Enter(list);
					// Only an empty cache is filled. If the system returned no zones, every lookup
					// scans again.
					if (list.Count == 0)
					{
						ArrayList resultList = Utilities.GetTimeZones();

						for (int i = 0, count = resultList.Count; i < count; i++)
						{
							TimeZoneInfo timeZoneInfo = resultList[i] as TimeZoneInfo;
							string standardName = timeZoneInfo.StandardName;
							// When two zones share a standard name, the first one listed wins and
							// later ones are unreachable by name.
							if (!list.ContainsKey(standardName))
								list.Add(timeZoneInfo.StandardName, timeZoneInfo);
						}
					}
				}
				finally
				{
					Monitor.Exit(list);
				}
			}

			internal static TimeZoneInfo FromStandardName(string standardName, bool throwException)
			{
				Initialize();

				TimeZoneInfo result = null;
				list.TryGetValue(standardName, out result);

				// With throwException false, an unknown name gives null rather than an error.
				if (result == null && throwException)
					throw new ArgumentOutOfRangeException("standardName", SR.GetString("TimeZoneInfoList_Exception_StandardNameDoesNotExist", standardName));

				return result;
			}

			private static Dictionary<string, TimeZoneInfo> list = new Dictionary<string, TimeZoneInfo>(StringComparer.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// Per-year rules read from the yearly subkey. It stays null when that subkey is absent,
		/// unreadable or has no usable values.
		/// </summary>
		private TimeZoneInfo.TZI[] dynamicDSTEntries;
		private TZI tzi;
		private TimeSpan			utcOffset = System.TimeSpan.Zero;
		private TimeSpan			standardUtcOffset = System.TimeSpan.Zero;
		private TimeSpan			daylightUtcOffset = System.TimeSpan.Zero;		
		private String				displayName = string.Empty;
		private String				standardName = string.Empty;
		private String				daylightName = string.Empty;
		private Int32				index = -1;
		private DateTime			standardDate = DateTime.MinValue;
		private DateTime			daylightDate = DateTime.MinValue;

		#endregion //Member vars

		#region Constructor

		/// <summary>
		/// Builds a zone from precomputed values with no byte rules. tzi stays default, so it has
		/// no daylight transitions.
		/// </summary>
		internal TimeZoneInfo( int utcOffsetInMinutes, int standardUtcOffsetInMinutes, int daylightUtcOffsetInMinutes, string displayName, string standardName, string daylightName, DateTime standardDate, DateTime daylightDate, int index )
		{
			this.utcOffset = new TimeSpan(0, utcOffsetInMinutes, 0);
			this.standardUtcOffset = new TimeSpan(0, standardUtcOffsetInMinutes, 0);
			this.daylightUtcOffset = new TimeSpan(0, daylightUtcOffsetInMinutes, 0);
			this.displayName = displayName;
			this.standardName = standardName;
			this.daylightName = daylightName;
			this.daylightDate = daylightDate;
			this.standardDate = standardDate;
			this.index = index;
		}
		internal TimeZoneInfo( string displayName, string standardName, string daylightName, int index, byte[] timeZoneInfo )
		{
			this.displayName = displayName;
			this.standardName = standardName;
			this.daylightName = daylightName;
			this.index = index;
			
			// The cached StandardDate and DaylightDate are resolved for the current year only.
			// Other years go through IsDaylightSavingTime.
			tzi = new TZI((short)DateTime.Today.Year, timeZoneInfo);

			this.utcOffset = new TimeSpan(0, tzi.bias, 0);
			this.standardUtcOffset = new TimeSpan(0, tzi.standardBias, 0);
			this.daylightUtcOffset = new TimeSpan(0, tzi.daylightBias, 0);
			
			this.standardDate = tzi.StandardDate;
			this.daylightDate = tzi.DaylightDate;
		}

		#endregion //Constructor
	
		#region Properties

		/// <summary>
		/// Returns the offset of the time zone from Greenwich Mean Time (GMT). (Read Only)
		/// </summary>
		public TimeSpan UtcOffset
		{
			get	{ return this.utcOffset; }
		}

		/// <summary>
		/// Returns the offset in standard time, of the time zone from Greenwich Mean Time (GMT). (Read Only)
		/// </summary>
		public TimeSpan StandardUtcOffset
		{
			get	{ return this.standardUtcOffset; }
		}

		/// <summary>
		/// Returns the offset in daylight time, of the time zone from Greenwich Mean Time (GMT). (Read Only)
		/// </summary>
		public TimeSpan DaylightUtcOffset
		{
			get	{ return this.daylightUtcOffset; }
		}

		/// <summary>
		/// Returns the name of the time zone including the UTC offset. (Read Only)
		/// </summary>
		public String DisplayName
		{
			get	{ return this.displayName; }
		}

		/// <summary>
		/// Returns the index of the time zone in the system time zone table. (Read Only)
		/// </summary>
		public Int32 Index
		{
			get	{ return this.index; }
		}

		/// <summary>
		/// Returns a DateTime object specifying the date and time at which the time zone switches to standard time. (Read Only)
		/// </summary>
		public DateTime StandardDate
		{
			get	{ return this.standardDate; }
		}

		/// <summary>
		/// Returns a DateTime object specifying the date and time at which the time zone switches to daylight time. (Read Only)
		/// </summary>
		public DateTime DaylightDate
		{
			get	{ return this.daylightDate; }
		}

		/// <summary>
		/// Returns the current time for this Time Zone in local time. (Read Only)
		/// </summary>
		public DateTime Now
		{
			get { return this.ToLocalTime( DateTime.UtcNow ); }
		}

		/// <summary>
		/// Returns the current date for this Time Zone in local time. (Read Only)
		/// </summary>
		public DateTime Today
		{
			get { return this.Now.Date; }
		}

		/// <summary>
		/// Gets the name of the time zone when it's not in daylight savings time.
		/// </summary>
		public string StandardName
		{
			get { return this.standardName; }
		}

		/// <summary>
		/// Gets the name of the time zone when it's in daylight savings time.
		/// </summary>
		public string DaylightName
		{
			get { return this.daylightName; }
		}

		/// <summary>
		/// Returns the TimeZoneInfo that represents the time zone used with the CurrentTimeZone.
		/// </summary>
		public static TimeZoneInfo CurrentTimeZone
		{
			// Returns null instead of throwing when the system zone's standard name is not in the
			// cache or the lookup fails.
			get
			{
				try
				{
					return TimeZoneInfo.FromStandardName(System.TimeZone.CurrentTimeZone.StandardName);
				}
				catch
				{
					return null;
				}
			}
		}

		#endregion // Properties
	
		#region Methods

		/// <summary>
		/// Returns this TimeZoneInfo as a string (uses the DisplayName property)
		/// </summary>
		public override string ToString()
		{
			return this.displayName;
		}

		/// <summary>
		/// Converts a DateTime instance to a time zone time.
		/// </summary>
		/// <param name="time">The time to be converted.</param>
		/// <returns>A DateTime instance that represents the time in the desired time zone.</returns>
		public DateTime ToLocalTime( DateTime time )
		{
			return this.ToLocalTime(time, System.DateTimeKind.Unspecified);
		}

		/// <summary>
		/// Converts a DateTime instance to a time zone time.
		/// </summary>
		/// <param name="time">The time to be converted.</param>
		/// <param name="kind">Indicates the time zone of the time to convert. When unspecified, the Kind of the time is used.</param>
		/// <returns>A DateTime instance that represents the time in the desired time zone.</returns>
		public DateTime ToLocalTime(DateTime time, DateTimeKind kind)
		{
			// An explicit kind overrides time.Kind. A time already marked Local is returned
			// unchanged.
			kind = kind == DateTimeKind.Unspecified ? time.Kind : kind;
			if (kind == DateTimeKind.Local)
				return time;

			DateTime result = time;

			// Local equals UTC minus the biases. Example: bias 300, daylightBias -60, 12:00 in
			// daylight time gives 12:00 + 60 - 300 = 08:00.
			if ( this.IsDaylightSavingTime(time) )
				result = time.Subtract(this.DaylightUtcOffset);

			result = result.Subtract(this.UtcOffset);
			return result;
		}

		/// <summary>
		/// Returns a bool indicating whether a time is in the daylight savings time zone.
		/// </summary>
		/// <param name="time">The time to check to see if it is in daylight savings time for this TimeZoneInfo.</param>
		/// <returns>True if the time in question lies in the daylight saving period of its year.</returns>
		public bool IsDaylightSavingTime(DateTime time)
		{
			DateTime standardDate = DateTime.MinValue;
			DateTime daylightDate = DateTime.MinValue;

			TZI tzi;

			// A matching per-year rule takes priority. Otherwise the base rule is resolved for the
			// requested year.
			object tziObject = this.TZIFromYear(time.Year);
			if (tziObject != null)
			{
				tzi = (TZI)tziObject;
			}
			else
			{
				tzi = new TZI((short)time.Year, this.tzi);
			}

			standardDate = tzi.StandardDate;
			daylightDate = tzi.DaylightDate;

			// A zone with no daylight rule is never in daylight time.
			if (daylightDate == DateTime.MinValue)
				return false;

			// When standard time starts later in the year than daylight time, the daylight span
			// lies inside the year. Otherwise it wraps across the year boundary, as in the
			// southern hemisphere.
			if (standardDate > daylightDate)
				return (time >= daylightDate && time < standardDate);
			else
				return (time < standardDate || time >= daylightDate);
		}

		/// <summary>
		/// Returns a boxed TZI or null; object is used so null can mean "no per-year rule".
		/// </summary>
		private object TZIFromYear(int year)
		{
			if ( year < DateTime.MinValue.Year ||
				 year > DateTime.MaxValue.Year)
				 return null;
			

			if (this.dynamicDSTEntries == null ||
				this.dynamicDSTEntries.Length == 0)
				return null;

			// Tracks the earliest valid year and its index. minIndex equal to Length means no
			// valid entry was found.
			short min = (short)DateTime.MaxValue.Year;
			int minIndex = this.dynamicDSTEntries.Length;
			
			for (int i = 0; i < this.dynamicDSTEntries.Length; i++)
			{
				TimeZoneInfo.TZI entry = this.dynamicDSTEntries[i];
				
				if ( !entry.IsValid )
					continue;

				if (entry.year == year)
					return entry;

				min = Math.Min(entry.year, min);
				if (min == entry.year)
					minIndex = i;
					
			}

			// Years before the earliest entry reuse that entry's rule when it is recurring. Later
			// years with no exact entry return null and fall back to the base rule.
			if ( year < min && minIndex < this.dynamicDSTEntries.Length)
			{
				TimeZoneInfo.TZI entry = this.dynamicDSTEntries[minIndex];
				if ( entry.CanCalculate )
					return new TZI((short)year, entry);
			}

			return null;
		}

		/// <summary>
		/// Returns a time zone that uses the specified information.
		/// </summary>
		/// <param name="standardName">The name of the time zone when not in daylight saving time.</param>
		/// <param name="throwException">A bool indicating whether an exception should be thrown if the Time Zone cannot be found.</param>
		/// <returns>A TimeZoneInfo object that uses the specified information.</returns>
		public static TimeZoneInfo FromStandardName( string standardName, bool throwException)
		{
			return TimeZoneInfoList.FromStandardName(standardName, throwException);
		}

		/// <summary>
		/// Returns a time zone that uses the specified information.
		/// </summary>
		/// <param name="standardName">The name of the time zone when not in daylight saving time.</param>
		/// <returns>A TimeZoneInfo object that uses the specified information.</returns>
		public static TimeZoneInfo FromStandardName(string standardName)
		{
			return TimeZoneInfoList.FromStandardName(standardName, false);
		}

		/// <summary>
		/// Emits a C# statement that calls the minute-based constructor with this zone's values.
		/// Names are quoted without escaping.
		/// </summary>
		internal string Dump( string arrayListVariableName )
		{
			System.Text.StringBuilder sb = new StringBuilder(256);

			if ( null != arrayListVariableName && arrayListVariableName.Length > 0 )
			{
				sb.Append(arrayListVariableName + ".Add( ");
			}

			sb.Append("new TimeZoneInfo( ");
			sb.Append(this.UtcOffset.TotalMinutes); sb.Append(", ");
			sb.Append(this.StandardUtcOffset.TotalMinutes); sb.Append(", ");
			sb.Append(this.DaylightUtcOffset.TotalMinutes); sb.Append(", ");
			sb.Append("\""); sb.Append(this.DisplayName); sb.Append("\""); sb.Append(", ");
			sb.Append("\""); sb.Append(this.StandardName); sb.Append("\""); sb.Append(", ");
			sb.Append("\""); sb.Append(this.DaylightName); sb.Append("\""); sb.Append(", ");
			sb.Append("new DateTime( ");
			sb.Append(this.StandardDate.Year.ToString() + ", ");
			sb.Append(this.StandardDate.Month.ToString() + ", ");
			sb.Append(this.StandardDate.Day.ToString() + ", ");
			sb.Append(this.StandardDate.Hour.ToString() + ", ");
			sb.Append(this.StandardDate.Minute.ToString() + ", ");
			sb.Append(this.StandardDate.Second.ToString() + ", ");
			sb.Append(this.StandardDate.Millisecond.ToString() + " ), ");
			sb.Append("new DateTime( ");
			sb.Append(this.DaylightDate.Year.ToString() + ", ");
			sb.Append(this.DaylightDate.Month.ToString() + ", ");
			sb.Append(this.DaylightDate.Day.ToString() + ", ");
			sb.Append(this.DaylightDate.Hour.ToString() + ", ");
			sb.Append(this.DaylightDate.Minute.ToString() + ", ");
			sb.Append(this.DaylightDate.Second.ToString() + ", ");
			sb.Append(this.DaylightDate.Millisecond.ToString() + " ), ");
			sb.Append(this.Index);
			sb.Append(" )");

			if ( null != arrayListVariableName && arrayListVariableName.Length > 0 )
			{
				sb.Append(" )"); // close the Add
			}

			sb.Append(";");
			sb.Append("\r\n");

			return sb.ToString();
		}

		/// <summary>
		/// Any failure, including a denied registry read, is swallowed and leaves the per-year
		/// rules unchanged.
		/// </summary>
		internal void SetDynamicDSTEntries(RegistryKey dynamicDSTKey)
		{
			try
			{
				RegistryPermission rp = null;
				string keyName = dynamicDSTKey.Name;
				rp = new RegistryPermission(RegistryPermissionAccess.Read, keyName);
				rp.Demand();

				this.SetDynamicDSTEntriesUnsafe(dynamicDSTKey);
			}
			catch
			{
			}
		}

		private void SetDynamicDSTEntriesUnsafe(RegistryKey dynamicDSTKey)
		{
			if (dynamicDSTKey == null)
				return;

			string[] values = dynamicDSTKey.GetValueNames();
			
			// make sure we have some values
			if (values == null || values.Length == 0)
				return;

			ArrayList tziList = new ArrayList(values.Length - 2);

			for (int i = 0; i < values.Length; i++)
			{
				string valueName = values[i];
				short year;

				// Only value names that parse as a year are used. Other names are skipped.
				if (!short.TryParse(valueName, out year))
					continue;

				if (year < DateTime.MinValue.Year ||
					 year > DateTime.MaxValue.Year)
					continue;

				object val = dynamicDSTKey.GetValue(valueName);

				byte[] timeZoneInfo = val as byte[];
				if (timeZoneInfo == null || timeZoneInfo.Length != TZI_BYTES)
					continue;

				try
				{
					TimeZoneInfo.TZI tzi = new TZI(year, timeZoneInfo);
					
					tziList.Add(tzi);
				}
				catch
				{
				}
			}

			// An empty result leaves dynamicDSTEntries as it was rather than clearing it.
			if (tziList.Count > 0)
				this.dynamicDSTEntries = tziList.ToArray(typeof(TimeZoneInfo.TZI)) as TZI[];
		}

		#endregion // Methods

		#region IComparable Members

		/// <summary>
		/// Sorts larger bias first (west before east). Equal offsets are ordered by display name. A
		/// non-zone argument compares as equal.
		/// </summary>
		int IComparable.CompareTo( object obj )
		{
			TimeZoneInfo tzi2 = obj as TimeZoneInfo;

			if ( null == tzi2 )
				return 0;

			if ( tzi2.UtcOffset.TotalMinutes == this.UtcOffset.TotalMinutes )
				return this.DisplayName.CompareTo(tzi2.DisplayName);

			if ( this.utcOffset > tzi2.utcOffset )
				return -1;
			else if ( this.utcOffset < tzi2.utcOffset ) 
				return 1;			

			return this.Index.CompareTo(tzi2.Index);
		}

		#endregion
	}
}

#pragma warning restore 1591
