/*
 * Declares an enum whose only member, EnterEditModeAndClick, has value 0.
 */
namespace Infragistics.Win.UltraWinEditors
{
	public enum EnterEditModeMouseBehavior
	{
		EnterEditModeAndClick
	}
}
