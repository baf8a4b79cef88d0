/*
 * Options for what a track click does, from Default through UseSmallChange.
 */
namespace Infragistics.Win
{
	public enum TrackClickAction
	{
		Default,
		LargeChange,
		UseLargeChange,
		SetValue,
		UseSmallChange
	}
}
