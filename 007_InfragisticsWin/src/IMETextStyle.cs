/*
 * Input method text styles. Default is first and zero, so an unset value means Default.
 */
namespace Infragistics.Win
{
	public enum IMETextStyle
	{
		Default,
		Normal,
		LineMode,
		IMENotConverted,
		IMEConverted
	}
}
