/*
 * Two close reasons; CloseButton is zero and MiddleMouseButton one.
 */
namespace Infragistics.Win.UltraWinTabs
{
	public enum TabCloseReason
	{
		CloseButton,
		MiddleMouseButton
	}
}
