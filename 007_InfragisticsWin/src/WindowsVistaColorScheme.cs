/*
 * Declares the two color schemes for the Windows Vista look.
 */
namespace Infragistics.Win
{
	public enum WindowsVistaColorScheme
	{
		Default,
		BlueGreen
	}
}
