/*
 * Where spin buttons are placed; Default is value 0, which unset fields hold.
 */
namespace Infragistics.Win
{
	public enum SpinButtonDisplayStyle
	{
		Default,
		None,
		OnRight,
		OnLeft
	}
}
