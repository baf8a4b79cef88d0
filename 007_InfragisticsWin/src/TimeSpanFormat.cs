/*
 * Time span display formats; Days is value 0, the value of unset fields.
 */
namespace Infragistics.Win
{
	public enum TimeSpanFormat
	{
		Days,
		Standard,
		Weeks,
		Hours,
		Minutes
	}
}
