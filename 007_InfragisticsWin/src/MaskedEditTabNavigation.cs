/*
 * Whether Tab in a masked edit moves to the next control or section.
 */
namespace Infragistics.Win
{
	public enum MaskedEditTabNavigation
	{
		NextControl,
		NextSection
	}
}
