/*
 * Property identifiers numbered 0 to 9 in declared order; each unit's display strings come in
 * pairs, plural before singular.
 */
namespace Infragistics.Win
{
	public enum TimeSpanFormatInfoPropertyIds
	{
		TimeSpanFormatInfo,
		DayDisplayStringPlural,
		DayDisplayStringSingular,
		DaysPerWeek,
		HourDisplayStringPlural,
		HourDisplayStringSingular,
		MinuteDisplayStringPlural,
		MinuteDisplayStringSingular,
		WeekDisplayStringPlural,
		WeekDisplayStringSingular
	}
}
