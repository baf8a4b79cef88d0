/*
 * Which message box look to use: Default, Vista or Standard.
 */
namespace Infragistics.Win
{
	public enum MessageBoxStyle
	{
		Default,
		Vista,
		Standard
	}
}
