/*
 * Days-per-week choices; the only member, Seven, has value 0.
 */
namespace Infragistics.Win
{
	public enum TimeSpanDaysPerWeek
	{
		Seven
	}
}
