/*
 * Lists the selectable color schemes, with Default first as the zero value.
 */
namespace Infragistics.Win
{
	public enum Office2013ColorScheme
	{
		Default,
		White,
		DarkGray,
		LightGray
	}
}
